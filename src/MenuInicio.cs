using UnityEngine;

/// <summary>
/// Script del menú inicio
/// </summary>
public class MenuInicio : MonoBehaviour
{
	private Vector3 escala;

	public GUIStyle estiloFondoGeneralEs;
	public GUIStyle estiloBotonJugarEs;

	public GUIStyle estiloFondoGeneralEn;
	public GUIStyle estiloBotonJugarEn;

	public GUIStyle estiloCampoNombre;
	public GUIStyle estiloIdiomaEs;
	public GUIStyle estiloIdiomaEn;

	//----------para la resolucion 
	private float originalWidth = 800f; 
	private float originalHeight = 640f;

	void OnGUI ()
	{
		escala.x = Screen.width / originalWidth; // calculate hor scale
		escala.y = Screen.height / originalHeight; // calculate vert scale
		escala.z = 1;
		//-------------------------------------------------
		
		Matrix4x4 matriz = GUI.matrix;
		
		// The matrix is set and restored with nothing drawn between, so this pass leaves the GUI
		// as it found it.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, escala);

		//ponemos la matriz a su valor original
		GUI.matrix = matriz;

	}
	
}
