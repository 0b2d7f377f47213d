using System.IO;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through the start's scenes and typed commands, and checks what a player sees or keeps.
/// </summary>
public class JuegoTests
{
	readonly StringWriter salida = new StringWriter ();

	public JuegoTests ()
	{
		File.Delete ("PlayerPrefs.txt");
		Input.axes.Clear ();
		InputManager.axes.Clear ();
		System.Console.SetOut (salida);
		Inicio.Arrancar ();
	}

	static void Jugar (params string[] comandos) => comandos.ToList ().ForEach (Inicio.Comando);

	static string Dibujado => string.Join ("\n", GUI.drawn);

	static ArbitroGuardar Arbitro => GameObject.Find ("ArbitroGuardar").GetComponent<ArbitroGuardar> ();

	static void Nivel (int numero)
	{
		Application.LoadLevel ("nivelJuego" + numero);
		Jugar ("wait 0.04");
	}

	[Fact]
	public void ArbitroGuardarAbreElSiguienteNivelSumaElTiempoYDaElRank ()
	{
		Nivel (1);
		Assert.Equal (new[] { 1 }.Concat (new int[20]), Arbitro.lecturaNiveles);

		Arbitro.GuardarPartida (1, 1799);
		Assert.Equal (1, Arbitro.lecturaNiveles[1]);
		Assert.Equal ("A", Arbitro.textoRank);

		Nivel (1);
		Assert.Equal (new[] { 1, 1 }.Concat (new int[19]), Arbitro.lecturaNiveles);
		Arbitro.GuardarPartida (2, 1);
		Assert.Equal ("B", Arbitro.textoRank);
		Arbitro.GuardarPartida (3, 1799);
		Assert.Equal ("B", Arbitro.textoRank);
		Arbitro.GuardarPartida (21, 1);
		Assert.Equal ("C", Arbitro.textoRank);
		Assert.Equal (3600, PlayerPrefs.GetFloat ("tiempoFinal"));
		Assert.Equal (4, Arbitro.lecturaNiveles.Sum ());
	}
}
