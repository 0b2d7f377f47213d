/*
 * Runs the end of a level for the truck. Update counts play time, and GameOver or GanarNivel
 * (GanarNivel is called by the finish Trigger) sets one of two end flags. While a flag is set,
 * OnGUI draws the matching lose or win screen with its buttons. Winning freezes the time, passes
 * it to the ArbitroGuardar found in Start, and keeps a best time per scene in PlayerPrefs. Level
 * 21 gets its own screen with a total time and a rank.
 */
using UnityEngine;

/// <summary>
/// Script de control de los finales de cada nivel 
/// </summary>
public class ControlCamion : MonoBehaviour
{
	private Vector3 escala;

	//Estilos interiores en blanco
	public GUIStyle estiloEnBlanco;
	public GUIStyle estiloLetras;

	private bool finalJuego = false;
	public bool juegoGanado = false;

	public Texture2D fondoGameOver;
	public Texture2D fondoGanar;

	public Texture2D fondoGameOverEs;
	public Texture2D fondoGanarEs;
	public Texture2D fondoGanar21;
	public Texture2D botonCasa;
	public Texture2D botonReiniciar;
	public Texture2D botonContinuar;

	public int numeroNivel = 0; //numero de nivel

	private float tiempoInvocar = 0;
	private bool nivelInvocado;
	private bool invocadoReal;
	private string cadenaInvocar;
	public Texture2D iconoCargando;
	public Texture2D iconoCargandoEn;

	/// <summary>
	/// Static, so every instance shares this arbiter reference. Start must run before GanarNivel or
	/// the level 21 screen reads it.
	/// </summary>
	private static GameObject objetoArbitro;
	private static ArbitroGuardar controlArbitro;

	/// <summary>
	/// Seconds since Start. Update keeps adding to it even after the level ends, so tiempoFinal
	/// holds the frozen value that is shown and saved.
	/// </summary>
	private float tiempoJuego = 0;
	private float tiempoFinal;
	private bool guardarTiempo;

	public float rotacionEnY;

	//----------para la resolucion 
	private float originalWidth = 800f;
	/// <summary>
	/// The GUI is laid out on an 800x640 canvas. On a 1600x1280 screen the scale is 2, so a rect at
	/// x 265 is drawn at 530.
	/// </summary>
	private float originalHeight = 640f;

	void Start ()
	{
		transform.rotation = Quaternion.Euler (transform.eulerAngles.x, rotacionEnY, transform.eulerAngles.z);
		objetoArbitro = GameObject.Find ("ArbitroGuardar");
		controlArbitro = objetoArbitro.GetComponent<ArbitroGuardar>();
	}

	void Update ()
	{
		tiempoJuego += 1 * Time.deltaTime;
	}

	void OnGUI ()
	{
		escala.x = Screen.width / originalWidth; // calculate hor scale
		escala.y = Screen.height / originalHeight; // calculate vert scale
		escala.z = 1;
		//-------------------------------------------------

		Matrix4x4 matriz = GUI.matrix;

		// Every rect below is in canvas units. The previous matrix is put back at the end of
		// OnGUI, so later GUI code draws with its own matrix.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, escala);

		//MENUS DE PAUSA O SALIDA--------------------

		if (finalJuego) {
			if (PlayerPrefs.GetInt ("IdiomaSeleccionado") == 1) {
				GUI.DrawTexture (new Rect (0, 0, 800, 640), fondoGameOver);
			} else {
				GUI.DrawTexture (new Rect (0, 0, 800, 640), fondoGameOverEs);
			}



			Rect coordenadasCasa = new Rect (265, 360, 102, 78);
			Rect coordenadasReinicio = new Rect (420, 360, 103, 82);

			//------

			GUI.DrawTexture (coordenadasCasa, botonCasa);
			if (GUI.Button (coordenadasCasa, " ", estiloEnBlanco)) 
			{
				Application.LoadLevel ("menuPrincipal");
			}

			//------


			GUI.DrawTexture (coordenadasReinicio, botonReiniciar);
			if (GUI.Button (coordenadasReinicio, " ", estiloEnBlanco)) 
			{
				nivelInvocado = true;
			}

			// Restart waits for more than one second of repaint time and shows the loading image
			// meanwhile. Time is counted only in Repaint, so deltaTime is added once a frame even
			// though OnGUI runs for several events.
			if (nivelInvocado) {
				if (PlayerPrefs.GetInt ("IdiomaSeleccionado") == 0) {
					GUI.DrawTexture (new Rect (0, 0, 800, 640), iconoCargando);
				} else {
					GUI.DrawTexture (new Rect (0, 0, 800, 640), iconoCargandoEn);
				}
				if (Event.current.type == EventType.Repaint) {
					tiempoInvocar += (1 * Time.deltaTime);
				}
			
				// invocadoReal stops the reload from being requested again in the frames before
				// the scene changes.
				if (tiempoInvocar > 1.0f && !invocadoReal) {
					Application.LoadLevel (Application.loadedLevel);
					invocadoReal = true;
				}
			}
		}

		if (juegoGanado) {
			if(numeroNivel!=21){

				if (PlayerPrefs.GetInt ("IdiomaSeleccionado") == 1) {
					GUI.DrawTexture (new Rect (0, 0, 800, 640), fondoGanar);
				} else {
					GUI.DrawTexture (new Rect (0, 0, 800, 640), fondoGanarEs);
				}
			

				Rect coordenadasCasa = new Rect (230, 360, 100, 90);
				Rect coordenadasReinicio = new Rect (350, 360, 100, 100);
				Rect coordenadasSiguiente = new Rect (470, 360, 100, 100);



				//------

				GUI.DrawTexture (coordenadasCasa, botonCasa);
				if (GUI.Button (coordenadasCasa, " ", estiloEnBlanco)) 
				{
					Application.LoadLevel ("menuPrincipal");
				}

				GUI.DrawTexture (coordenadasReinicio, botonReiniciar);
				if (GUI.Button (coordenadasReinicio, " ", estiloEnBlanco)) 
				{
					Application.LoadLevel (Application.loadedLevel);
				}

				GUI.DrawTexture (coordenadasSiguiente, botonContinuar);
				if (GUI.Button (coordenadasSiguiente, " ", estiloEnBlanco)) 
				{
					// The next level is the scene at the following build index.
					Application.LoadLevel (Application.loadedLevel + 1);
				}

				// For a tiempoFinal of 125.7 this gives 2 and 5, which the padding branch below
				// shows as 2:05.
				int minuto = (int)(tiempoFinal / 60);
				int segundo = (int)(tiempoFinal % 60);
				if (segundo < 10) {
					GUI.Label (new Rect (400, 310, 150, 70), "" + minuto + ":0" + segundo, estiloLetras);
				} else {
					GUI.Label (new Rect (400, 310, 150, 70), "" + minuto + ":" + segundo, estiloLetras);
				}

				if(!guardarTiempo){
					// A missing key reads as float.MaxValue, so the first time is saved, and later
					// only a faster one.
					if(tiempoFinal<PlayerPrefs.GetFloat(Application.loadedLevelName,float.MaxValue)){
						PlayerPrefs.SetFloat(Application.loadedLevelName,tiempoFinal);
					}
					// Set after a single check, so the best time is compared and written once per
					// win, not on every OnGUI call.
					guardarTiempo = true;
				}
				//------

			}else if(numeroNivel == 21){

				GUI.DrawTexture (new Rect (0, 0, 800, 640), fondoGanar21);

				//------
				if (GUI.Button (new Rect (490, 405, 125, 105), botonCasa, estiloEnBlanco)) {
					Application.LoadLevel ("menuPrincipal");
				}

				int minuto = (int)(tiempoFinal / 60);
				int segundo = (int)(tiempoFinal % 60);
				if (segundo < 10) {
					GUI.Label (new Rect (395, 275, 150, 70), "" + minuto + ":0" + segundo, estiloLetras);
				} else {
					GUI.Label (new Rect (395, 275, 150, 70), "" + minuto + ":" + segundo, estiloLetras);
				}


				int horaTotal = 0;
				int minutoTotal;
				// The total time comes from the stored key tiempoFinal, and a missing key reads as
				// 0.
				minutoTotal = (int)(PlayerPrefs.GetFloat("tiempoFinal") / 60);
				int segundoTotal = (int)(PlayerPrefs.GetFloat("tiempoFinal") % 60);

				// For 3725 s, minutoTotal starts at 62 and segundoTotal at 5. The loop leaves 1
				// hour and 2 minutes, shown as 1:02:05.
				for(;minutoTotal>=60;){
					horaTotal = horaTotal+1;
					minutoTotal= minutoTotal-60;
				}

				if(horaTotal>0){
					//utilizo los if solo por si los segundos o los minutos son menor que 10 para que siempre aparezca el cero que faltaria
					//sino aparecia 1:2:3, sino que asi aparece 1:02:03
					if (minutoTotal < 10){
						if (segundoTotal < 10) {
							GUI.Label (new Rect (395, 325, 150, 70), "" + horaTotal + ":0" + minutoTotal + ":0" +segundoTotal, estiloLetras);
						} else {
							GUI.Label (new Rect (395, 325, 150, 70), "" + horaTotal + ":0" + minutoTotal + ":"+segundoTotal, estiloLetras);
						}
					}else{
						if (segundoTotal < 10) {
							GUI.Label (new Rect (395, 325, 150, 70), "" + horaTotal + ":" + minutoTotal + ":0"+segundoTotal, estiloLetras);
						} else {
							GUI.Label (new Rect (395, 325, 150, 70), "" + horaTotal + ":" + minutoTotal + ":"+segundoTotal, estiloLetras);
						}
					}
				}else{

					if (segundoTotal < 10) {
						GUI.Label (new Rect (395, 325, 150, 70), "" + minutoTotal + ":0" + segundoTotal, estiloLetras);
					} else {
						GUI.Label (new Rect (395, 325, 150, 70), "" + minutoTotal + ":" + segundoTotal, estiloLetras);
					}
				}

				//dibujo el rank
					GUI.Label (new Rect (355, 385, 150, 70), "" + controlArbitro.textoRank, estiloLetras);


				if(!guardarTiempo){
					if(tiempoFinal<PlayerPrefs.GetFloat(Application.loadedLevelName,float.MaxValue)){
						PlayerPrefs.SetFloat(Application.loadedLevelName,tiempoFinal);
					}
					guardarTiempo = true;
				}
			}
		}


		//ponemos la matriz a su valor original
		GUI.matrix = matriz;

	}

	public void GameOver ()
	{
		// Ignored once the level is won, so reaching the goal is never followed by the lose
		// screen.
		if(!juegoGanado){

			finalJuego = true;

			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowIntersitialNow();

			// Removes the object named InterfazPantalla once play has ended.
			Destroy(GameObject.Find("InterfazPantalla"));
		}
	}

	public void GanarNivel ()
	{
		// Both guards make the win run once, so the time snapshot, the save call and the ad happen
		// a single time even if the trigger fires again.
		if(!finalJuego && !juegoGanado){

			juegoGanado = true;

			// Freezes the play time at the moment of winning. This is the value that is displayed
			// and passed to GuardarPartida.
			tiempoFinal = tiempoJuego;	 
			controlArbitro.GuardarPartida(numeroNivel,tiempoFinal);
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowIntersitialNow();

			Destroy(GameObject.Find("InterfazPantalla"));
		}

	}
}
