using UnityEngine;

/// <summary>
/// Script de movimiento del volante para movil
/// </summary>
public class VolantePantalla : MonoBehaviour
{
	private Vector3 escala;

	//ESTILOS DE LA INTERFAZ
	public Texture2D texturaVolante;
	public GUISkin skinInterfazPantalla;

	private int posicionVolante;
	private int posicionCajaCambios;
	public float velocidadGiro;
	public float giroMaximo;
	public float velocidadCamion;
	private float tiempoEntreVolante;


	public float rotAngle;
	 Vector2 pivotPoint;

	//----------para la resolucion 
	private float originalWidth = 800f; 
	private float originalHeight = 640f;

	void OnGUI ()
	{
		
		escala.x = Screen.width / originalWidth; // calculate hor scale
		escala.y = Screen.height / originalHeight; // calculate vert scale
		escala.z = 1;
		//-------------------------------------------------
		
		Rect coordenadasVolante = new Rect (0, 340, 230, 300);
		// Example: on an 800x640 screen the pivot is about (110,485), near the centre of the wheel
		// Rect.
		Vector2 pivotVolante= new Vector2(Screen.width/7.3f,Screen.height/1.32f);

		GUI.skin = skinInterfazPantalla;
		Matrix4x4 matriz = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, escala);

		
		pivotPoint = pivotVolante;
		
		// Rotation is folded into GUI.matrix, so it must come before the draw; the restore below
		// undoes it.
		GUIUtility.RotateAroundPivot (rotAngle, pivotVolante);
		GUI.DrawTexture (coordenadasVolante, texturaVolante);

		//ponemos la matriz a su valor original
		GUI.matrix = matriz;

	}
	
}
