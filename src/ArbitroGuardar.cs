using UnityEngine;

/// <summary>
/// Script que guarda los niveles abiertos, el tiempo total y el rank
/// </summary>
public class ArbitroGuardar : MonoBehaviour
{
	/// <summary>
	/// Entry i is 1 when level i+1 is open, else 0. Saved as "nivelAbierto" + level, apart from the
	/// best times that ControlCamion saves under each scene's name.
	/// </summary>
	public int[] lecturaNiveles = new int[21];

	public string textoRank;

	void Awake ()
	{
		for (int i = 0; i < lecturaNiveles.Length; i++) {
			lecturaNiveles[i] = PlayerPrefs.GetInt ("nivelAbierto" + (i + 1));
		}
		//el nivel 1 siempre esta abierto
		lecturaNiveles[0] = 1;
	}

	/// <summary>
	/// Opens the next level (level 21 opens none), adds the time to the saved total and ranks that
	/// total: A under 30 minutes, B under 60, else C.
	/// </summary>
	public void GuardarPartida (int numeroNivel, float tiempoFinal)
	{
		if (numeroNivel < lecturaNiveles.Length) {
			PlayerPrefs.SetInt ("nivelAbierto" + (numeroNivel + 1), 1);
			lecturaNiveles[numeroNivel] = 1;
		}

		float tiempoTotal = PlayerPrefs.GetFloat ("tiempoFinal") + tiempoFinal;
		PlayerPrefs.SetFloat ("tiempoFinal", tiempoTotal);

		if (tiempoTotal < 30 * 60) {
			textoRank = "A";
		} else if (tiempoTotal < 60 * 60) {
			textoRank = "B";
		} else {
			textoRank = "C";
		}
	}
}
