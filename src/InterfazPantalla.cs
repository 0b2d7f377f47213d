using UnityEngine;
using System;
using TouchControlsKit;

/// <summary>
/// Script de control para movil de como mover el camnio y de como se aclera y frena
/// </summary>
public class InterfazPantalla : MonoBehaviour
{
	private Vector3 escala;

	//ESTILOS DE LA INTERFAZ
	public GUIStyle texturaPedalAcelerar;
	public GUIStyle texturaPedalFreno;
	public GUIStyle texturaPedalMarchas;
	public GUIStyle gearBoxForwardTexture;
	public GUIStyle gearBoxBackTexture;

	public GUISkin skinInterfazPantalla;

	public Texture2D texturaVacia;
	public Texture2D texturaAceleradorGrande;
	public Texture2D texturaAceleradorMediano;
	public Texture2D texturaFrenoGrande;
	public Texture2D texturaFrenoMediano;
	public Texture2D texturaCajaCambiosAlanteImagen;
	public Texture2D texturaCajaCambiosAtrasImagen;	
	public Texture2D texturaBotonAtras;

	public GUIStyle texturaCajaCambios;


	private bool cajaCambiosDisponible;

	private static GameObject objetoCamion;
	private static JControlledCar variableCamion;

	private int posicionVolante;
	private int posicionCajaCambios;
	public float giroMaximo;
	private float tiempoEntreVolante;

	private bool reiniciarAcelerador;
	private float tiempoReiniciarAcelerador;
	private bool reiniciarFreno;
	private float tiempoReiniciarFreno;


	private bool volantePosicionInicial;

	//----------para la resolucion 
	private float originalWidth = 800f; 
	private float originalHeight = 640f;
	/// <summary>
	/// Top speed in both directions and the base of the acceleration and braking rates.
	/// </summary>
	private float velocidadCamion = 2.0f;

	/// <summary>
	/// The gear image starts at forward to match posicionCajaCambios 0.
	/// </summary>
	void Start ()
	{
		objetoCamion = GameObject.Find("Car");
		variableCamion = objetoCamion.GetComponent<JControlledCar>();
		//--------------------------
		texturaCajaCambios.normal.background = texturaCajaCambiosAlanteImagen;



	}

	void OnGUI ()
	{
		escala.x = Screen.width / originalWidth; // calculate hor scale
		escala.y = Screen.height / originalHeight; // calculate vert scale
		escala.z = 1;
		//-------------------------------------------------
		GUI.skin =skinInterfazPantalla;
		Matrix4x4 matriz = GUI.matrix;

		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, escala);


		//botones pedales
		Rect coordenadasAcelerador= new Rect (720, 450, 65, 180);
		Rect coordenadasCajaCambios = new Rect (690, 280, 100, 140);
		Rect coordenadasFreno = new Rect (590, 545, 125, 75);

		GUI.Label ( coordenadasAcelerador,texturaVacia,texturaPedalAcelerar);
		GUI.Label (coordenadasFreno,texturaVacia,texturaPedalFreno);


		// Pedals read raw touches instead of GUI.Button so they act while held and together, in the
		// Repaint event only, which comes once a frame, so the speed changes once a frame.
		if(Event.current.type == EventType.Repaint)
		foreach(Touch touch in Input.touches){
			// Touches are in pixels from the bottom-left; this maps them to design units from the
			// top-left. Example: on 1600x1280, a touch at (1500,200) becomes (750,540), inside the
			// accelerator.
			Vector2 tap = new Vector2(touch.position.x  / escala.x,originalHeight - touch.position.y / escala.y);

			if(coordenadasAcelerador.Contains(tap)){
				texturaPedalAcelerar.normal.background = texturaAceleradorMediano;
				//solo si la caja de cambios esta en posicion de adelante
				if(posicionCajaCambios == 0){
					if(variableCamion.velocidadActiva < velocidadCamion ){ //velocidadmaxima de 2
						// Example: from rest the first touch jumps to 0.5, then holding adds 0.4
						// per second, reaching 2 after about 3.75 s.
						if(variableCamion.velocidadActiva < 0.5f){ //velocidad minima: si es menor que 0.5 arranca del todo y coge una velocidad bastante elevada
							variableCamion.velocidadActiva = 0.5f;
						}
						//velocidad de aumentacion de camion
						variableCamion.velocidadActiva = variableCamion.velocidadActiva + (velocidadCamion/5)*Time.deltaTime;
					}
				//caja de cambios en la posicion marcha atras----------
				}else if(posicionCajaCambios == 1){ //si la caja de cambios esta en posicion atras
					if(variableCamion.velocidadActiva > -velocidadCamion){ //velocidadmaxima de 2 en negativo
						// Mirrors the forward case with negative speeds; posicionCajaCambios 1 is
						// reverse.
						if(variableCamion.velocidadActiva > -0.5f){ //velocidad mínima al pulsar el botón aumenta en seco porque si es menos de 0.5 le aumenta en vez de allí

							variableCamion.velocidadActiva = -0.5f;
						}
						//velocidad de aumentacion de camion
						variableCamion.velocidadActiva = variableCamion.velocidadActiva - (velocidadCamion/5)*Time.deltaTime;
					}
				}

				// While held this is reset to 0.1 every frame, so the 0.3 limit below is reached
				// only about 0.2 s after release.
				tiempoReiniciarAcelerador = 0.1f; //hacemos que se active el reinicio del botón
				reiniciarAcelerador = false; //nos aseguramos de que el reinicio de la textura no se va a realizar

			}	


		

			if(coordenadasFreno.Contains(tap)){
				texturaPedalFreno.normal.background = texturaFrenoMediano;
				//solo si la caja de cambios esta en posicion de adelante
				if(posicionCajaCambios == 0){
					// Brakes only toward zero in the current gear, at 2 per second.
					if(variableCamion.velocidadActiva > 0 ){
						variableCamion.velocidadActiva = variableCamion.velocidadActiva - velocidadCamion*Time.deltaTime;
					}

				}else if(posicionCajaCambios == 1){
					if(variableCamion.velocidadActiva < 0){
						variableCamion.velocidadActiva = variableCamion.velocidadActiva + velocidadCamion*Time.deltaTime;
					}
				}

				tiempoReiniciarFreno = 0.1f;
				reiniciarFreno = false;
			}

		}//for each de los touches


		GUI.Label ( coordenadasCajaCambios,texturaVacia,texturaCajaCambios);

		// A tap toggles between 0 and 1, and the image follows the value.
		if(GUI.Button(coordenadasCajaCambios,"")){//han pulsado
			if(posicionCajaCambios == 0){ //esta delante y se pone para atras
				texturaCajaCambios.normal.background = texturaCajaCambiosAtrasImagen;
				posicionCajaCambios = 1;
			}else if(posicionCajaCambios == 1){ //esta para atras y se pone delante
				texturaCajaCambios.normal.background = texturaCajaCambiosAlanteImagen;
				posicionCajaCambios = 0;
			}
		}


		// The restore runs on the pass after the timer sets the flag.
		if(reiniciarAcelerador){
			texturaPedalAcelerar.normal.background = texturaAceleradorGrande;
			reiniciarAcelerador = false;
		}

		if(tiempoReiniciarAcelerador>0 && Event.current.type == EventType.Repaint){
			tiempoReiniciarAcelerador+=1* Time.deltaTime;
		}
		if(tiempoReiniciarAcelerador>=0.3f){ 
			tiempoReiniciarAcelerador = 0;
			reiniciarAcelerador = true;
		}




		if(reiniciarFreno){
			texturaPedalFreno.normal.background = texturaFrenoGrande;
			reiniciarFreno = false;
		}
		
		if(tiempoReiniciarFreno>0 && Event.current.type == EventType.Repaint){
			tiempoReiniciarFreno+=1* Time.deltaTime;
		}
		if(tiempoReiniciarFreno>=0.3f){ 
			tiempoReiniciarFreno = 0;
			reiniciarFreno = true;
		}

		//ponemos la matriz a su valor original
		GUI.matrix = matriz;



	}


}
