// The start: plays Unity's part for the scripts of src/. It builds each scene's objects in code, runs
// the frames and takes typed commands, one a line, until the input ends.
using System;
using System.Linq;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Inicio
{
	public static void Main ()
	{
		Arrancar ();
		for (string linea; (linea = Console.ReadLine ()) != null;) {
			Comando (linea);
		}
	}

	/// <summary>
	/// Sets the build order and loads its first scene, menuPrincipal: the first frame loads it, the
	/// second draws it.
	/// </summary>
	public static void Arrancar ()
	{
		Application.levels = new[] { "menuPrincipal", "menuNiveles", "menuRanking" }.Concat (Enumerable.Range (1, 21).Select (n => "nivelJuego" + n)).ToArray ();
		Application.build = Construir;
		Application.LoadLevel (0);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>
	/// What the scene files hold in Unity; menuRanking holds nothing.
	/// </summary>
	static void Construir (string escena)
	{
		if (escena == "menuPrincipal") {
			Poner (Con<ControlMenus> (new GameObject ("ControlMenus")));
		} else if (escena == "menuNiveles") {
			Poner (Con<ArbitroGuardar> (new GameObject ("ArbitroGuardar")));
			Poner (Con<MenuNiveles> (new GameObject ("MenuNiveles")));
		} else if (escena.StartsWith ("nivelJuego")) {
			GameObject coche = new GameObject ("Car") { tag = "Player" };
			Con<JControlledCar> (coche);
			Con<ControlCamion> (coche).numeroNivel = int.Parse (escena.Substring ("nivelJuego".Length));
			coche.AddComponent<Collider> ();

			Poner (Con<ArbitroGuardar> (new GameObject ("ArbitroGuardar")));
			Poner (Con<GoogleMobileAdsDemoScript> (new GameObject ("AdMob")));
			VehicleLoader cargador = Con<VehicleLoader> (new GameObject ("VehicleLoader"));
			cargador.Vehicle = new[] { coche };
			Poner (cargador);
			Poner (Con<InterfazPantalla> (new GameObject ("InterfazPantalla")));
			ControlVolante volante = Con<ControlVolante> (new GameObject ("InterfazVolante"));
			volante.giroMaximo = 40;
			Con<VolantePantalla> (volante.gameObject);
			Poner (volante);
			Poner (Con<Trigger> (new GameObject ("Meta")));
		}
	}

	static void Poner (Component script) => Object.Instantiate (script.gameObject, Vector3.zero, Quaternion.identity);

	/// <summary>
	/// Adds the script with what the inspector would give it: a blank placeholder, named after its
	/// field, for each public texture, style (also in arrays) and skin.
	/// </summary>
	static T Con<T> (GameObject objeto) where T : Component, new ()
	{
		T script = objeto.AddComponent<T> ();
		foreach (FieldInfo campo in typeof (T).GetFields ()) {
			if (campo.FieldType == typeof (Texture2D)) {
				campo.SetValue (script, new Texture2D { name = campo.Name });
			} else if (campo.FieldType == typeof (GUISkin)) {
				campo.SetValue (script, new GUISkin { name = campo.Name });
			} else if (campo.FieldType == typeof (GUIStyle)) {
				campo.SetValue (script, new GUIStyle { name = campo.Name });
			} else if (campo.GetValue (script) is GUIStyle[] estilos) {
				for (int i = 0; i < estilos.Length; i++) {
					estilos[i] = new GUIStyle { name = campo.Name + "[" + i + "]" };
				}
			}
		}
		return script;
	}

	public static void Comando (string linea)
	{
		string[] p = linea.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (p[0]) {
			case "click":
				GUI.click = new Vector2 (float.Parse (p[1]), float.Parse (p[2]));
				Engine.Frame ();
				return;
			case "touch":
				Input.touches = new[] { new Touch { position = new Vector2 (float.Parse (p[1]), float.Parse (p[2])) } };
				Esperar (float.Parse (p[3]));
				Input.touches = new Touch[0];
				return;
			case "axis":
				(p[1] == "SteeringWheel0" ? InputManager.axes : Input.axes)[p[1]] = float.Parse (p[2]);
				return;
			case "wait":
				Esperar (float.Parse (p[1]));
				return;
			case "send":
			case "enter":
				GameObject objeto = GameObject.Find (p[1]);
				if (!objeto) {
					Console.WriteLine ("No object named " + p[1] + " in the scene");
				} else if (p[0] == "send") {
					objeto.SendMessage (p[2]);
				} else {
					objeto.SendMessage ("OnTriggerEnter", GameObject.Find ("Car").GetComponent<Collider> ());
				}
				return;
			case "show":
				Console.WriteLine ("Scene " + Application.loadedLevelName);
				GUI.drawn.ForEach (Console.WriteLine);
				GameObject coche = GameObject.Find ("Car");
				if (coche) {
					JControlledCar camion = coche.GetComponent<JControlledCar> ();
					Console.WriteLine ("Car velocidadActiva {0:0.###} direccionVolante {1:0.###}", camion.velocidadActiva, camion.direccionVolante);
				}
				return;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
		}
		Console.WriteLine ("Not a command: " + linea);
	}

	static void Esperar (float segundos)
	{
		for (int i = 0; i < Math.Round (segundos / Time.deltaTime); i++) {
			Engine.Frame ();
		}
	}
}
