/*
 * Each frame, adds the TouchControlsKit SteeringWheel0 axis to the standard Horizontal axis and
 * scales the sum. It writes the result both to the car as its steering and to the on-screen wheel
 * as its rotation. Start finds both objects by name and must run first.
 */
using UnityEngine;
using TouchControlsKit;

public class ControlVolante : MonoBehaviour
{
	private Vector3 escala;

	//ESTILOS DE LA INTERFAZ
	public GUIStyle texturaCajaCambiosAtras;
	public GUISkin skinInterfazPantalla;

	public Texture2D texturaVacia;

	private static GameObject objetoCamion;
	private static JControlledCar variableCamion;

	private static GameObject objetoVolante;
	private static VolantePantalla variableVolante;

	private int posicionVolante;
	private int posicionCajaCambios;
	public float velocidadGiro;
	public float giroMaximo;
	public float velocidadCamion;
	private float tiempoEntreVolante;

	private bool volantePosicionInicial;

	//----------para la resolucion 
	private float originalWidth = 800f; 
	private float originalHeight = 640f;

	void Start ()
	{

		objetoCamion = GameObject.Find("Car");
		variableCamion = objetoCamion.GetComponent<JControlledCar>();
		objetoVolante = GameObject.Find ("InterfazVolante");
		variableVolante = objetoVolante.GetComponent<VolantePantalla>();

	}

	void Update ()
	{

		// With both axes at 1 and giroMaximo 40 this gives (1+1)*40/4 = 20. The public field is
		// overwritten every frame.
		velocidadGiro = ((InputManager.GetAxis("SteeringWheel0", "Horizontal") + Input.GetAxis("Horizontal"))*giroMaximo/4); 
		variableCamion.direccionVolante = velocidadGiro;
		variableVolante.rotAngle = velocidadGiro;
		
	}


}
