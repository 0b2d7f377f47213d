using UnityEngine;

/// <summary>
/// Script de la meta: al llegar el camion se gana el nivel
/// </summary>
public class Trigger : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		// Matches by object name, so the truck must be named Car.
		if (other.name == "Car") {
			GameObject objetoCamion = GameObject.Find ("Car");
			ControlCamion controlCamion = objetoCamion.GetComponent<ControlCamion>();
			controlCamion.GanarNivel ();
		}
	}
}
