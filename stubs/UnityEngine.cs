// Stand-in for Unity's engine (UnityEngine), not Unity itself: only the members that the scripts of
// src/ and the start call. The scene is a list of objects; Unity's messages (Awake, Start, Update,
// OnGUI, OnTriggerEnter) are sent by name; OnGUI's draws are recorded as lines of text; PlayerPrefs
// live in a file of the working folder. Members marked "not Unity's" are the start's hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero => new Vector3 ();
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };

		/// <summary>
		/// Degrees, turned about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			double r = Math.PI / 360;
			double cx = Math.Cos (x * r), sx = Math.Sin (x * r), cy = Math.Cos (y * r), sy = Math.Sin (y * r), cz = Math.Cos (z * r), sz = Math.Sin (z * r);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}
	}

	/// <summary>
	/// Only the 2D part that the GUI uses: x' = m00 x + m01 y + m03, y' = m10 x + m11 y + m13.
	/// </summary>
	public struct Matrix4x4
	{
		public float m00, m01, m03, m10, m11, m13;

		public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };

		/// <summary>
		/// The scripts pass Quaternion.identity, so only the position and the scale count.
		/// </summary>
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { m00 = s.x, m03 = pos.x, m11 = s.y, m13 = pos.y };

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) => new Matrix4x4 {
			m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
			m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13
		};
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		public static void Destroy (Object o)
		{
			if (o is GameObject objeto) {
				objeto.destroyed = true;
				Engine.scene.Remove (objeto);
			}
		}

		/// <summary>
		/// The original is a prefab, kept outside the scene; the copy's scripts keep its field values
		/// and wake once the copy is in the scene. The copy keeps the prefab's name.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject prefab = original as GameObject;
			GameObject copia = new GameObject (prefab.name) { tag = prefab.tag };
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			foreach (Component script in prefab.components) {
				Component clon = (Component)script.MemberwiseClone ();
				clon.gameObject = copia;
				copia.components.Add (clon);
			}
			Engine.scene.Add (copia);
			copia.SendMessage ("Awake");
			return copia as T;
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// The rotation as degrees from 0 to 360, the angles that Quaternion.Euler takes.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				Quaternion q = rotation;
				double r = 180 / Math.PI;
				double x = Math.Asin (Math.Clamp (2 * (q.w * q.x - q.y * q.z), -1, 1)) * r;
				double y = Math.Atan2 (2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y)) * r;
				double z = Math.Atan2 (2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z)) * r;
				return new Vector3 { x = (float)((x + 360) % 360), y = (float)((y + 360) % 360), z = (float)((z + 360) % 360) };
			}
		}
	}

	/// <summary>
	/// A new GameObject stays outside the scene, as a prefab, until Object.Instantiate puts a copy in.
	/// </summary>
	public class GameObject : Object
	{
		public string tag;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
		}

		public static GameObject Find (string name) => Engine.scene.FirstOrDefault (o => o.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.scene.FirstOrDefault (o => o.tag == tag);

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new ()
		{
			T script = new T { gameObject = this };
			components.Add (script);
			return script;
		}

		public void SendMessage (string method, object value = null) => components.ToList ().ForEach (s => s.Enviar (method, value));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal bool started;

		/// <summary>
		/// Calls the method, public or not, when the script has it and its object is not destroyed.
		/// </summary>
		internal void Enviar (string method, object value = null)
		{
			MethodInfo metodo = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (metodo != null && !gameObject.destroyed) {
				metodo.Invoke (this, metodo.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// Not Unity's: the frame loop that the start drives in Unity's place.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject> ();

		/// <summary>
		/// Start for new scripts, then every Update, then every OnGUI, as Unity calls it: a Layout
		/// event, a MouseUp when a click is waiting, and a Repaint; a requested scene loads after.
		/// </summary>
		public static void Frame ()
		{
			List<Component> scripts = scene.SelectMany (o => o.components).ToList ();
			foreach (Component script in scripts.Where (s => !s.started)) {
				script.started = true;
				script.Enviar ("Start");
			}
			scripts.ForEach (s => s.Enviar ("Update"));
			GUI.drawn.Clear ();
			foreach (Component script in scripts) {
				foreach (EventType tipo in new[] { EventType.Layout, EventType.MouseUp, EventType.Repaint }) {
					if (tipo != EventType.MouseUp || GUI.click.HasValue) {
						Event.current = new Event { type = tipo };
						GUI.matrix = Matrix4x4.identity;
						GUI.skin = null;
						script.Enviar ("OnGUI");
					}
				}
			}
			GUI.click = null;
			Application.LoadPending ();
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 640;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// In pixels from the bottom-left, as the start holds them.
		/// </summary>
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
	}

	public class Texture2D : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public enum EventType
	{
		MouseUp,
		Repaint,
		Layout
	}

	public class Event
	{
		public static Event current;
		public EventType type;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		/// <summary>
		/// Not Unity's: the frame's click in screen pixels from the top-left, and the last frame's draws.
		/// </summary>
		public static Vector2? click;
		public static List<string> drawn = new List<string> ();
		static Vector2 grupo;

		public static void BeginGroup (Rect r) => grupo = new Vector2 (r.x, r.y);

		public static void EndGroup () => grupo = new Vector2 ();

		public static void DrawTexture (Rect r, Texture2D imagen) => Dibujar ("DrawTexture", r, imagen?.name, null);

		public static void Label (Rect r, string texto, GUIStyle estilo) => Dibujar ("Label", r, texto, estilo);

		public static void Label (Rect r, Texture2D imagen, GUIStyle estilo) => Dibujar ("Label", r, imagen?.name, estilo);

		public static bool Button (Rect r, string texto, GUIStyle estilo = null) => Dibujar ("Button", r, texto, estilo);

		public static bool Button (Rect r, Texture2D imagen, GUIStyle estilo) => Dibujar ("Button", r, imagen?.name, estilo);

		/// <summary>
		/// Records the draw with its rect on screen in a Repaint; in a MouseUp, true when the click falls
		/// in it, and the first button that it falls in takes it.
		/// </summary>
		static bool Dibujar (string tipo, Rect r, string contenido, GUIStyle estilo)
		{
			float x = r.x + grupo.x, y = r.y + grupo.y;
			Rect pantalla = new Rect (matrix.m00 * x + matrix.m01 * y + matrix.m03, matrix.m10 * x + matrix.m11 * y + matrix.m13,
				r.width * MathF.Sqrt (matrix.m00 * matrix.m00 + matrix.m10 * matrix.m10), r.height * MathF.Sqrt (matrix.m01 * matrix.m01 + matrix.m11 * matrix.m11));
			float giro = MathF.Atan2 (matrix.m10, matrix.m00) * 180 / MathF.PI;
			if (Event.current.type == EventType.Repaint) {
				drawn.Add (string.Format ("{0} ({1:0.#},{2:0.#} {3:0.#}x{4:0.#}){5} '{6}' {7} {8}", tipo, pantalla.x, pantalla.y, pantalla.width, pantalla.height,
					giro == 0 ? "" : string.Format (" turned {0:0.#}", giro), contenido, estilo?.name ?? skin?.name ?? "-", estilo?.normal.background?.name ?? "-"));
			}
			bool pulsado = tipo == "Button" && Event.current.type == EventType.MouseUp && click.HasValue && pantalla.Contains (click.Value);
			if (pulsado) {
				click = null;
			}
			return pulsado;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Turns what is drawn next by the angle in degrees about the pivot, in screen pixels.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivot)
		{
			float c = MathF.Cos (angle * MathF.PI / 180), s = MathF.Sin (angle * MathF.PI / 180);
			GUI.matrix = new Matrix4x4 { m00 = c, m01 = -s, m03 = pivot.x - c * pivot.x + s * pivot.y, m10 = s, m11 = c, m13 = pivot.y - s * pivot.x - c * pivot.y } * GUI.matrix;
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, a "key=value" a line, read at each call.
	/// </summary>
	public static class PlayerPrefs
	{
		const string archivo = "PlayerPrefs.txt";

		static Dictionary<string, string> Leer () => File.Exists (archivo) ? File.ReadAllLines (archivo).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();

		static void Escribir (string key, string value)
		{
			Dictionary<string, string> claves = Leer ();
			claves[key] = value;
			File.WriteAllLines (archivo, claves.Select (p => p.Key + "=" + p.Value));
		}

		public static int GetInt (string key) => Leer ().TryGetValue (key, out string v) ? int.Parse (v) : 0;

		public static float GetFloat (string key, float defaultValue = 0) => Leer ().TryGetValue (key, out string v) ? float.Parse (v) : defaultValue;

		public static void SetInt (string key, int value) => Escribir (key, value.ToString ());

		public static void SetFloat (string key, float value) => Escribir (key, value.ToString ());
	}

	public static class Application
	{
		/// <summary>
		/// Not Unity's: the build order, and what builds a scene's objects; the start sets both.
		/// </summary>
		public static string[] levels;
		public static Action<string> build;
		public static int loadedLevel;
		static string pendiente;

		public static string loadedLevelName => levels[loadedLevel];

		public static void LoadLevel (string name) => pendiente = name;

		public static void LoadLevel (int index) => pendiente = levels[index];

		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);

		internal static void LoadPending ()
		{
			if (pendiente == null) {
				return;
			}
			Engine.scene.ForEach (o => o.destroyed = true);
			Engine.scene.Clear ();
			GUI.drawn.Clear ();
			loadedLevel = Array.IndexOf (levels, pendiente);
			pendiente = null;
			Console.WriteLine ("Scene loaded: " + loadedLevelName);
			build (loadedLevelName);
		}
	}
}
