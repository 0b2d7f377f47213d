using UnityEngine;

/// <summary>
/// Script del control del menú principal
/// </summary>
public class ControlMenus : MonoBehaviour
{
	private Vector3 escala;

	public GUIStyle estiloFondoGeneral;
	//Estilos para los botones Jugar, Ranking y Web
	public GUIStyle estiloBoton1;
	public GUIStyle estiloBoton2;
	public GUIStyle estiloBoton3;

	public GUIStyle estiloNumeros;

	//Estilos botones en Inglés
	public GUIStyle estiloBoton1En;
	public GUIStyle estiloBoton3En;

	public GUIStyle banderaEs;
	public GUIStyle banderaEn;

	//----------para la resolucion 
	private float originalWidth = 800f; 
	/// <summary>
	/// This menu uses an 800x600 design size, unlike the 640 height elsewhere.
	/// </summary>
	private float originalHeight = 600f;


	/// <summary>
	/// Only IdiomaSeleccionado 0 or 1 draws the menu; any other value leaves just the flags.
	/// </summary>
	void OnGUI ()
	{
		escala.x = Screen.width / originalWidth; // calculate hor scale
		escala.y = Screen.height / originalHeight; // calculate vert scale
		escala.z = 1;
		//-------------------------------------------------

		Matrix4x4 matriz = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, escala);

		//con las banderas elegiremos el idioma
		if(PlayerPrefs.GetInt("IdiomaSeleccionado")==0){

			GUI.Label(new Rect(0, 0, 800, 600)," ",estiloFondoGeneral);


		// A group at the origin with the full size leaves button coordinates unchanged.
		GUI.BeginGroup(new Rect(0,0,800,600));
		
		//--------------
		//Botón Jugar
		if (GUI.Button (new Rect(240, 160, 345, 110),  " ", estiloBoton1))
		{
			Application.LoadLevel ("menuNiveles");
		}
		
		//--------------
		//Botón Ranking
		if (GUI.Button (new Rect (240, 270, 345, 110),  " ", estiloBoton2)) 
		{
			Application.LoadLevel ("menuRanking");
		}
		
		//--------------
		//Botón Web
		if (GUI.Button (new Rect (240, 370, 345, 110),  " ", estiloBoton3)) 
		{
			Application.OpenURL("http://www.studio.example");
		}
				
		GUI.EndGroup();
		}else if(PlayerPrefs.GetInt("IdiomaSeleccionado")==1){
			GUI.Label(new Rect(0, 0, 800, 600)," ",estiloFondoGeneral);
			
			
			GUI.BeginGroup(new Rect(0,0,800,600));
			
			//--------------
			//Botón Jugar
			if (GUI.Button (new Rect(240, 160, 345, 110), " ", estiloBoton1En))
			{
				Application.LoadLevel ("menuNiveles");
			}
			
			//--------------
			//Botón Ranking
			if (GUI.Button (new Rect (240, 270, 345, 110), " ", estiloBoton2)) 
			{
				Application.LoadLevel ("menuRanking");
			}
			
			//--------------
			//Botón Web
			if (GUI.Button (new Rect (240, 370, 345, 110), " ", estiloBoton3En)) 
			{
				Application.OpenURL("http://www.studio.example");
			}
			
			GUI.EndGroup();

}

		// The flags sit outside both branches so the language can always be switched; the new
		// choice shows on the next pass.
		if (GUI.Button (new Rect(610, 410, 70, 50),  " ", banderaEs))
		{
			PlayerPrefs.SetInt("IdiomaSeleccionado",0);
		}

		if (GUI.Button (new Rect(690, 410, 70, 50),  " ", banderaEn))
		{
			PlayerPrefs.SetInt("IdiomaSeleccionado",1);
		}

		//ponemos la matriz a su valor original
		GUI.matrix = matriz;
		

	}

}
