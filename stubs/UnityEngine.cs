// Stand-in for the Unity engine, which is the host of these scripts and is not rebuilt here: only
// the members the scripts call, plus the Player class that does the engine's own part (frames,
// time, coroutines, the loaded scene) for the host example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
	}

	public class GameObject : Object {

		public string tag;
		public bool activeSelf { get; private set; }
		/// <summary>
		/// Told of every SetActive call before it takes effect, so a host can report it.
		/// </summary>
		public static Action<GameObject, bool> onSetActive;
		private List<Component> components = new List<Component> ();

		public GameObject (string name, bool active = true)
		{
			this.name = name;
			activeSelf = active;
			Player.scene.Add (this);
		}

		public void SetActive (bool value)
		{
			if (onSetActive != null)
				onSetActive (this, value);
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, public or private, on every component that has one, as
		/// Unity sends its messages. A method that returns IEnumerator runs as a coroutine.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				object result = method.Invoke (component, method.GetParameters ().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
					((MonoBehaviour)component).StartCoroutine ((IEnumerator)result);
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject;
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Runs the routine up to its first yield at once; Player.Frame resumes it later.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (routine);
			if (coroutine.Step ())
				Player.coroutines.Add (coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine {

		private IEnumerator routine;
		private float resumeAt;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
		}

		/// <summary>
		/// Runs to the next yield; false once the routine has ended.
		/// </summary>
		internal bool Step ()
		{
			if (!routine.MoveNext ())
				return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait != null ? wait.seconds : 0);
			return true;
		}

		internal bool Due ()
		{
			return Time.time >= resumeAt;
		}
	}

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float time;
		public static float deltaTime;
	}

	public class Rigidbody : Component {

		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Collision {

		public GameObject gameObject;
	}

	public static class PlayerPrefs {

		private static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Application {

		/// <summary>
		/// The level last asked for, by name or by index; the host loads it.
		/// </summary>
		public static string levelRequested;

		public static void LoadLevel (string name)
		{
			levelRequested = name;
		}

		public static void LoadLevel (int index)
		{
			levelRequested = index.ToString ();
		}

		/// <summary>
		/// There is no browser here, so the address is printed.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}
	}

	/// <summary>
	/// Not a Unity API: the engine's own part, for a host. It keeps the loaded scene's objects and
	/// running coroutines, and advances time frame by frame.
	/// </summary>
	public static class Player {

		/// <summary>
		/// 1/64 s, a power of two, so that whole frames add up to exact times.
		/// </summary>
		public const float frameTime = 1f / 64;
		public static List<GameObject> scene = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();

		/// <summary>
		/// Drops the scene's objects and their coroutines, as loading another level does.
		/// Statics and PlayerPrefs stay.
		/// </summary>
		public static void Unload ()
		{
			scene.Clear ();
			coroutines.Clear ();
		}

		/// <summary>
		/// One frame: time moves on (scaled), Update goes to each active object, then the
		/// coroutines whose wait is over resume.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds * Time.timeScale;
			foreach (GameObject gameObject in scene.ToArray ()) {
				if (gameObject.activeSelf)
					gameObject.SendMessage ("Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutine.Due () && !coroutine.Step ())
					coroutines.Remove (coroutine);
			}
		}

		/// <summary>
		/// Whole frames until at least that much time has passed.
		/// </summary>
		public static void Wait (float seconds)
		{
			for (int frames = (int)Math.Ceiling (seconds / frameTime - 0.001); frames > 0; frames--)
				Frame (frameTime);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text;
	}
}
