using UnityEngine;

/// <summary>
/// Script de control del menú de niveles y de los niveles superados
/// </summary>
public class MenuNiveles : MonoBehaviour
{
	private Vector3 escala;

	public GUIStyle estiloCandado;
	public GUIStyle estiloFondoGeneral;

	public Texture2D iconoCargando;
	public Texture2D iconoCargandoEn;

	private static GameObject objetoArbitro;
	private static ArbitroGuardar controlArbitro;

	/// <summary>
	/// Index i opens scene "nivelJuego" + (i+1); lecturaNiveles must have at least as many entries.
	/// </summary>
	public GUIStyle[] estilosNiveles = new GUIStyle[21];

	private float tiempoInvocar = 0;
	private bool nivelInvocado;
	private bool invocadoReal;
	private string cadenaInvocar;

	//----------para la resolucion 
	private float originalWidth = 800f; 
	private float originalHeight = 640f;

	void Start ()
	{
		objetoArbitro = GameObject.Find ("ArbitroGuardar");
		controlArbitro = objetoArbitro.GetComponent<ArbitroGuardar>();
	}

	void OnGUI ()
	{
		escala.x = Screen.width / originalWidth; // calculate hor scale
		escala.y = Screen.height / originalHeight; // calculate vert scale
		escala.z = 1;
		//-------------------------------------------------

		Matrix4x4 matriz = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, escala);

		//-----------------------

		GUI.Label(new Rect(0, 0, 800, 640)," ",estiloFondoGeneral);

		// The grid is hidden once a level is picked, so no second pick can overwrite
		// cadenaInvocar.
		if (!nivelInvocado) {
			for (int i=0 ; i< estilosNiveles.Length; i++){
			
				// Seven per row: 0-6, 7-13, 14-20. Example: i=9 sits in the second row, third
				// column, at (274,305).
				int altura = 0;
				int columna =i;

				if(i >= 7){
					altura = 105;
					columna = i-7;
				}

				if(i >= 14){
					altura = 210;
					columna = i-14;
				}
			
				// 0 marks a locked level; its padlock button ignores clicks.
				if(controlArbitro.lecturaNiveles[i] == 0){
					GUI.Button(new Rect(100 + (columna * 87),200 + altura,80,80), " ", estiloCandado);
				}else if (GUI.Button(new Rect(100 + (columna * 87),200 + altura,80,80), " ", estilosNiveles[i])){
					nivelInvocado = true;
					cadenaInvocar = "nivelJuego" + (i+1);
				}
			}
		}



		if(nivelInvocado){
			if(PlayerPrefs.GetInt("IdiomaSeleccionado") == 0){
				GUI.DrawTexture(new Rect(0,0,800,640), iconoCargando);
			}else{
				GUI.DrawTexture(new Rect(0,0,800,640), iconoCargandoEn);
			}
			
			if(Event.current.type == EventType.Repaint){
				tiempoInvocar += (1 * Time.deltaTime);
			}
			
			// invocadoReal stops a second LoadLevel while the load is pending.
			if(tiempoInvocar>1.0f && !invocadoReal){
			
				Application.LoadLevel (cadenaInvocar ); //pongo el numero exacto del nivel no el actual pa que no me de problemas de que vuelva pa tras y me llevo al anterior
				invocadoReal = true;
			}
		}

	}
}
