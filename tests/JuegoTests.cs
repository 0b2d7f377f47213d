/*
 * Drives the game through Inicio's scenes and typed commands and checks what the player sees
 * (GUI.drawn), what is printed and what PlayerPrefs keeps. The constructor resets the shared
 * static state before each test. Nivel and Jugar advance whole frames of 0.02 s, so each expected
 * time is a frame count times 0.02. Clicks are in top-left pixels; touches are in bottom-left
 * pixels.
 */
using System.IO;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game through the start's scenes and typed commands, and checks what a player sees or keeps.
/// </summary>
public class JuegoTests
{
	readonly StringWriter salida = new StringWriter ();

	public JuegoTests ()
	{
		// Without this, levels opened and times saved by an earlier test would still be on disk,
		// because PlayerPrefs reads the file at every call.
		File.Delete ("PlayerPrefs.txt");
		Input.axes.Clear ();
		InputManager.axes.Clear ();
		System.Console.SetOut (salida);
		// Arrancar's first frame runs every script still in the scene before the pending load
		// clears it, so a previous test's objects would otherwise act once more.
		Engine.scene.Clear ();
		Inicio.Arrancar ();
	}

	/// <summary>
	/// An unknown or malformed command does not throw; it only prints "Not a command", so a typo
	/// shows up in Impreso, not as a failure.
	/// </summary>
	static void Jugar (params string[] comandos) => comandos.ToList ().ForEach (Inicio.Comando);

	string[] Impreso => salida.ToString ().Split ('\n');

	/// <summary>
	/// Only the last frame's Repaint draws. A frame that loads a scene clears them after drawing,
	/// so it leaves this empty.
	/// </summary>
	static string Dibujado => string.Join ("\n", GUI.drawn);

	static JControlledCar Camion => GameObject.Find ("Car").GetComponent<JControlledCar> ();

	static ArbitroGuardar Arbitro => GameObject.Find ("ArbitroGuardar").GetComponent<ArbitroGuardar> ();

	/// <summary>
	/// LoadLevel only sets the pending scene. Two frames (0.04 s) pass: the first loads and builds
	/// the scene, and the second runs its Start, Update and OnGUI.
	/// </summary>
	static void Nivel (int numero)
	{
		Application.LoadLevel ("nivelJuego" + numero);
		Jugar ("wait 0.04");
	}

	/// <summary>
	/// The end screen of a level: its background, one interstitial asked for, the pedals removed.
	/// </summary>
	void PantallaFinal (string fondo)
	{
		Assert.Contains ("'" + fondo + "'", Dibujado);
		// Single means the interstitial is asked for once, even when Meta is entered twice.
		Assert.Single (Impreso, l => l.StartsWith ("Interstitial"));
		Assert.DoesNotContain ("texturaPedalAcelerar", Dibujado);
	}

	[Fact]
	public void ArbitroGuardarAbreElSiguienteNivelSumaElTiempoYDaElRank ()
	{
		Nivel (1);
		// Only entry 0 is set on a fresh prefs file, because Awake forces level 1 open.
		Assert.Equal (new[] { 1 }.Concat (new int[20]), Arbitro.lecturaNiveles);

		Arbitro.GuardarPartida (1, 1799);
		Assert.Equal (1, Arbitro.lecturaNiveles[1]);
		Assert.Equal ("A", Arbitro.textoRank);

		// The reload makes a new ArbitroGuardar, whose Awake reads the saved nivelAbierto2.
		Nivel (1);
		Assert.Equal (new[] { 1, 1 }.Concat (new int[19]), Arbitro.lecturaNiveles);
		// The total is 1799 + 1 = 1800, which is not under 30 * 60, so the rank is B. After the
		// next call it is 3599, still B. Then 3600 gives C, and level 21 opens nothing, so levels
		// 1 to 4 are open.
		Arbitro.GuardarPartida (2, 1);
		Assert.Equal ("B", Arbitro.textoRank);
		Arbitro.GuardarPartida (3, 1799);
		Assert.Equal ("B", Arbitro.textoRank);
		Arbitro.GuardarPartida (21, 1);
		Assert.Equal ("C", Arbitro.textoRank);
		Assert.Equal (3600, PlayerPrefs.GetFloat ("tiempoFinal"));
		Assert.Equal (4, Arbitro.lecturaNiveles.Sum ());
	}

	[Fact]
	public void MenuPrincipalCambiaDeIdiomaYAbreCadaBoton ()
	{
		Assert.Contains ("' ' estiloBoton1 -", Dibujado);
		Assert.Contains ("' ' estiloBoton3 -", Dibujado);

		Jugar ("click 720 460", "wait 0.02");
		Assert.Equal (1, PlayerPrefs.GetInt ("IdiomaSeleccionado"));
		Assert.Contains ("' ' estiloBoton1En -", Dibujado);
		Assert.Contains ("' ' estiloBoton2 -", Dibujado);
		Assert.Contains ("' ' estiloBoton3En -", Dibujado);

		Jugar ("click 640 460", "click 400 450");
		Assert.Equal (0, PlayerPrefs.GetInt ("IdiomaSeleccionado"));
		Assert.Contains ("OpenURL http://www.studio.example", salida.ToString ());

		Jugar ("click 400 300");
		Assert.Equal ("menuRanking", Application.loadedLevelName);
		Inicio.Arrancar ();
		Jugar ("click 400 200");
		Assert.Equal ("menuNiveles", Application.loadedLevelName);
	}

	[Fact]
	public void MenuNivelesIgnoraUnNivelCerradoYCargaUnoAbierto ()
	{
		Jugar ("click 720 460", "click 400 200", "wait 0.02");
		// After a fresh start only level 1 is open, so 20 of the 21 buttons use the padlock style.
		Assert.Equal (21, GUI.drawn.Count (l => l.StartsWith ("Button")));
		Assert.Equal (20, GUI.drawn.Count (l => l.Contains ("estiloCandado")));

		Jugar ("click 220 240");
		Assert.DoesNotContain ("iconoCargando", Dibujado);

		// After 0.9 s (45 frames) the loading icon shows and the scene is unchanged. The load
		// lands within the next 0.2 s.
		Jugar ("click 140 240", "wait 0.9");
		Assert.Contains ("'iconoCargandoEn'", Dibujado);
		Assert.DoesNotContain ("Button", Dibujado);
		Assert.Equal ("menuNiveles", Application.loadedLevelName);
		Jugar ("wait 0.2");
		Assert.Equal ("nivelJuego1", Application.loadedLevelName);
	}

	[Fact]
	public void PedalesYCajaDeCambiosMuevenElCamion ()
	{
		Nivel (1);
		// A touch held for 1 s is 50 frames of pedal.
		Jugar ("touch 750 100 1");
		Assert.Equal (0.9, Camion.velocidadActiva, 2);
		Assert.Contains ("texturaPedalAcelerar texturaAceleradorMediano", Dibujado);
		Jugar ("wait 0.3");
		Assert.Contains ("texturaPedalAcelerar texturaAceleradorGrande", Dibujado);

		Jugar ("touch 750 100 5");
		Assert.InRange (Camion.velocidadActiva, 2, 2.01);
		Jugar ("touch 650 60 0.5");
		Assert.Equal (1, Camion.velocidadActiva, 1);
		Assert.Contains ("texturaPedalFreno texturaFrenoMediano", Dibujado);

		// In reverse, a 0.5 s brake leaves the speed at about 1. Accelerating then drives it
		// negative.
		Jugar ("click 740 350", "touch 650 60 0.5");
		Assert.Contains ("texturaCajaCambios texturaCajaCambiosAtrasImagen", Dibujado);
		Assert.Equal (1, Camion.velocidadActiva, 1);
		Jugar ("touch 750 100 1");
		Assert.Equal (-0.9, Camion.velocidadActiva, 2);
		Jugar ("touch 650 60 0.3");
		Assert.Equal (-0.3, Camion.velocidadActiva, 2);

		Jugar ("click 740 350", "wait 0.02");
		Assert.Contains ("texturaCajaCambios texturaCajaCambiosAlanteImagen", Dibujado);
	}

	[Fact]
	public void VolanteGiraElCamion ()
	{
		Nivel (1);
		// SteeringWheel0 goes to InputManager.axes and Horizontal goes to Input.axes. Two frames
		// pass before the check.
		Jugar ("axis SteeringWheel0 1", "axis Horizontal 0.5", "wait 0.04");
		Assert.Equal (15, Camion.direccionVolante);
		Assert.Contains ("turned 15 'texturaVolante'", Dibujado);
	}

	[Fact]
	public void LaMetaGanaElNivelYGuardaElProgreso ()
	{
		Nivel (1);
		// Nivel's second frame plus 125 waiting frames gives 126 Updates × 0.02 = 2.52 s. The
		// second Meta entry saves nothing more.
		Jugar ("wait 2.5", "enter Meta", "wait 0.04", "enter Meta");
		PantallaFinal ("fondoGanarEs");
		Assert.Contains ("'0:02' estiloLetras", Dibujado);
		Assert.Equal (2.52, PlayerPrefs.GetFloat ("tiempoFinal"), 2);
		Assert.Equal (2.52, PlayerPrefs.GetFloat ("nivelJuego1"), 2);

		// After the replay, 155 frames give 3.10 s. The total becomes 5.62, and the slower run
		// leaves the best time at 2.52.
		Jugar ("click 400 400", "wait 3.1", "enter Meta", "wait 0.04");
		Assert.Equal ("nivelJuego1", Application.loadedLevelName);
		Assert.Contains ("'0:03' estiloLetras", Dibujado);
		Assert.Equal (5.62, PlayerPrefs.GetFloat ("tiempoFinal"), 2);
		Assert.Equal (2.52, PlayerPrefs.GetFloat ("nivelJuego1"), 2);

		Jugar ("click 520 400");
		Assert.Equal ("nivelJuego2", Application.loadedLevelName);
		Inicio.Arrancar ();
		Jugar ("click 400 200", "wait 0.02");
		Assert.Contains ("estilosNiveles[1]", Dibujado);
	}

	[Theory]
	[InlineData (3720, "1:02:01", "C")]
	[InlineData (600, "10:01", "A")]
	public void ElNivel21MuestraElTiempoTotalYElRank (float tiempoGuardado, string total, string rank)
	{
		PlayerPrefs.SetFloat ("tiempoFinal", tiempoGuardado);
		Nivel (21);
		// With 76 frames the level time is 1.52 s, shown as 0:01. The total 3721.52 shows as
		// 1:02:01 and ranks C, since it is at least 3600.
		Jugar ("wait 1.5", "enter Meta", "wait 0.04");
		Assert.Contains ("'fondoGanar21'", Dibujado);
		Assert.Contains ("'0:01' estiloLetras", Dibujado);
		Assert.Contains ("'" + total + "' estiloLetras", Dibujado);
		Assert.Contains ("'" + rank + "' estiloLetras", Dibujado);

		Jugar ("click 550 450");
		Assert.Equal ("menuPrincipal", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverReiniciaElNivelYExcluyeLaVictoria ()
	{
		Nivel (1);
		// With GameOver first, the later Meta entry neither wins nor saves time.
		Jugar ("send Car GameOver", "enter Meta", "wait 0.04");
		PantallaFinal ("fondoGameOverEs");
		Assert.DoesNotContain ("fondoGanar", Dibujado);
		Assert.Equal (0, PlayerPrefs.GetFloat ("tiempoFinal"));

		Jugar ("click 470 400", "wait 0.5");
		Assert.Contains ("'iconoCargando'", Dibujado);
		Assert.Single (Impreso, l => l == "Scene loaded: nivelJuego1");
		Jugar ("wait 0.6");
		Assert.Equal (2, Impreso.Count (l => l == "Scene loaded: nivelJuego1"));

		// With Meta first, the later GameOver does not replace the win.
		Jugar ("wait 0.04", "enter Meta", "send Car GameOver", "wait 0.04");
		Assert.Contains ("'fondoGanarEs'", Dibujado);
		Assert.DoesNotContain ("fondoGameOver", Dibujado);

		Nivel (2);
		Jugar ("send Car GameOver", "click 300 400");
		Assert.Equal ("menuPrincipal", Application.loadedLevelName);
	}

	[Fact]
	public void VehicleLoaderSoloCreaElCamionSiNoHayPlayer ()
	{
		Nivel (1);
		GameObject cargador = GameObject.Find ("VehicleLoader");
		Object.Instantiate (cargador, new Vector3 { x = 5, z = 7 }, Quaternion.identity);
		Assert.Single (Engine.scene, o => o.name == "Car");

		Object.Destroy (GameObject.Find ("Car"));
		// No frame runs before the check, so only Awake, which Instantiate sends, has acted.
		// Destroy removed the Player, so this copy creates the truck at its z of 7.
		Object.Instantiate (cargador, new Vector3 { x = 5, z = 7 }, Quaternion.identity);
		Assert.Equal (7, GameObject.Find ("Car").transform.position.z);
	}
}
