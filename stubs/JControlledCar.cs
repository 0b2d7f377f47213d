// Stand-in for JControlledCar, the truck's physics, which is the engine's: it only holds the speed
// and the steering that the pedals and the wheel set.
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
	public float velocidadActiva;
	public float direccionVolante;
}
