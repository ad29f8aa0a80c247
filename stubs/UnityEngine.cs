// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members this game calls, with the engine's behaviour where the game rests on it. Nothing is drawn
// or heard; Player runs the frames that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// false for null and for destroyed objects, as in Unity
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		/// <summary>
		/// Destruction is immediate in this stub and sends no OnDestroy; Unity defers it to the end
		/// of the frame and sends OnDestroy.
		/// </summary>
		public static void Destroy (Object o) {
			if (!o) return;
			Component c = o as Component;
			if (c != null) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (GameObject d in g.transform.Tree ().ToArray ()) {
				d.destroyed = true;
				d.components.ForEach (k => k.destroyed = true);
				GameObject.all.Remove (d);
			}
			g.transform.SetParent (null);
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.kept = true;
		}

		// prefabs are blank placeholders: the clone carries the same components, with no fields set
		public static T Instantiate<T> (T original) where T : Object {
			GameObject prefab = original as GameObject, clone = new GameObject (prefab.name + "(Clone)");
			foreach (Component c in prefab.components)
				if (clone.GetComponent (c.GetType ()) == null) clone.AddComponent (c.GetType ());
			return clone as T;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			activeSelf = true;
			all.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only Awake is sent here; Unity also sends OnEnable and OnDisable when activation
		/// changes.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			Wake ();
		}

		// Awake runs once, when a component first sits on an active object
		void Wake () {
			foreach (GameObject g in transform.Tree ().Where (g => g.activeInHierarchy).ToArray ())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToArray ())
					if (!m.awoken && m) {
						m.awoken = true;
						m.Send ("Awake");
					}
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.type) == null) AddComponent (r.type);
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (activeSelf) Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }

		public Component GetComponent (Type type) { return components.Find (type.IsInstanceOfType); }

		public static GameObject Find (string name) { return all.Find (g => g.name == name && g.activeInHierarchy); }

		/// <summary>
		/// A name with no receiver is skipped silently here, whereas Unity's default logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToArray ()) m.Send (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		// this object and its active descendants
		public T[] GetComponentsInChildren<T> () {
			return transform.Tree ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform root { get { return parent == null ? this : parent.root; } }

		/// <summary>
		/// worldPositionStays is ignored here and local values always stay, whereas Unity, given
		/// true, recomputes them to hold the world pose.
		/// </summary>
		public void SetParent (Transform p, bool worldPositionStays = true) {
			if (parent != null) parent.children.Remove (this);
			parent = p;
			if (p != null) p.children.Add (this);
		}

		internal IEnumerable<GameObject> Tree () {
			return new[] { gameObject }.Concat (children.ToArray ().SelectMany (c => c.Tree ()));
		}

		public IEnumerator GetEnumerator () { return children.GetEnumerator (); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain flag here: disabled behaviours still get Start, Update and OnGUI, which Unity
		/// withholds from them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// engine messages, SendMessage and Invoke reach private methods by name
		internal void Send (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && this) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine, owner = this };
			c.Step ();
			return c;
		}

		public void StopCoroutine (Coroutine routine) { Player.routines.Remove (routine); }

		public void Invoke (string methodName, float time) { StartCoroutine (InvokeLater (methodName, time)); }

		IEnumerator InvokeLater (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Send (methodName);
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int frame;
		internal double at;

		// runs to the next yield: null or a number waits a frame, WaitForSeconds waits game time
		internal void Step () {
			Player.routines.Remove (this);
			if (!routine.MoveNext ()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			frame = Time.frameCount;
			at = Player.now + (wait == null ? 0 : wait.seconds);
			Player.routines.Add (this);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	// The host's player loop: one Frame() is one frame of the game.
	public static class Player {
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static double now;

		public static void Frame () {
			// Each frame here lasts exactly 1/targetFrameRate s, or 1/60 s when unset (0.0333 s at
			// 30, for example); Unity measures real time and also sends FixedUpdate and
			// LateUpdate.
			Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			now += Time.deltaTime;
			Time.frameCount++;
			Behaviours (m => {
				if (!m.started) {
					m.started = true;
					m.Send ("Start");
				}
			});
			Behaviours (m => m.Send ("Update"));
			// Coroutines of an inactive owner wait here and resume on reactivation; Unity stops
			// them for good.
			foreach (Coroutine c in routines.ToArray ()) {
				if (!c.owner) routines.Remove (c);
				else if (routines.Contains (c) && c.owner.gameObject.activeInHierarchy && c.frame < Time.frameCount && now >= c.at - 1e-4) c.Step ();
			}
			GUILayout.labels.Clear ();
			Behaviours (m => m.Send ("OnGUI"));
		}

		public static void Run (float seconds) {
			for (double end = now + seconds - 1e-4; now < end;) Frame ();
		}

		public static void Pause (bool pause) { Behaviours (m => m.Send ("OnApplicationPause", pause)); }

		public static void Quit () { Behaviours (m => m.Send ("OnApplicationQuit")); }

		// a clean scene: every object goes, kept ones too
		public static void Clear () {
			GameObject.all.ToList ().ForEach (Object.Destroy);
			routines.Clear ();
			Application.targetFrameRate = -1;
			SceneManagement.SceneManager.loadedScene = null;
		}

		static void Behaviours (Action<MonoBehaviour> message) {
			foreach (MonoBehaviour m in GameObject.all.ToArray ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ())
				if (m && m.gameObject.activeInHierarchy) message (m);
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
		public static int frameCount;
	}

	public static class Application {
		public static int targetFrameRate = -1;

		public static string persistentDataPath {
			get { return Directory.CreateDirectory (Path.Combine (AppContext.BaseDirectory, "persistentData")).FullName; }
		}

		// no renderer runs: the capture is a blank 1x1 PNG
		public static void CaptureScreenshot (string filename) {
			File.WriteAllBytes (Path.Combine (persistentDataPath, filename), Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
		}
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
		public static bool fullScreen = true;
	}

	public static class Resources {
		// TextAsset: Resources/path.json beside the program; AudioClip: a blank clip; GameObject: a
		// blank placeholder prefab carrying the project's MonoBehaviour of that name, if there is one
		public static T Load<T> (string path) where T : Object {
			// Each call that finds an asset builds a new one here, so two loads of one path never
			// give the same object, as Unity's would.
			Object asset = null;
			if (typeof (T) == typeof (TextAsset)) {
				string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".json");
				if (File.Exists (file)) asset = new TextAsset { text = File.ReadAllText (file) };
			} else if (typeof (T) == typeof (AudioClip)) {
				asset = new AudioClip ();
			} else {
				GameObject prefab = new GameObject (path);
				GameObject.all.Remove (prefab);
				prefab.SetActive (false);
				Type type = typeof (Resources).Assembly.GetType (path);
				if (type != null && type.IsSubclassOf (typeof (MonoBehaviour))) prefab.AddComponent (type);
				asset = prefab;
			}
			if (asset != null) asset.name = path;
			return (T)asset;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1.0f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop here; in Unity it turns false when a clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Debug.Log ("AudioSource: plays " + clip.name + " once"); }
	}

	public class Texture2D : Object {
		public int width, height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}

		// only the size is read, from the PNG header
		public bool LoadImage (byte[] data) {
			width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian (data.AsSpan (16));
			height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian (data.AsSpan (20));
			return true;
		}
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t) {
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1.0f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Caching {
		public static bool CleanCache () { return true; }
	}

	public static class Handheld {
		public static void Vibrate () { Debug.Log ("Handheld: the phone vibrates"); }
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle (), button = new GUIStyle ();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin ();
		public static Color color;
	}

	public static class GUILayout {
		// the labels of the last frame, so the screen can be read
		public static List<string> labels = new List<string> ();
		public static void BeginArea (Rect screenRect) { }
		public static void Label (string text) { labels.Add (text); }
		public static void EndArea () { }
	}
}

namespace UnityEngine.UI {

	public class Graphic : MonoBehaviour {
		public Color color = new Color (1, 1, 1);
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}

	public class InputField : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static string loadedScene;

		// every object not kept by DontDestroyOnLoad goes; scenes are engine assets, not written here
		public static void LoadScene (string sceneName) {
			foreach (GameObject g in GameObject.all.ToArray ())
				if (!g.transform.root.gameObject.kept) Object.Destroy (g);
			loadedScene = sceneName;
		}
	}
}
