// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the scripts call and the
// few that the example needs to do the host's part. Nothing is drawn; what would leave the game is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject {
		static readonly List<GameObject> objects = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			objects.Add (this);
		}

		// Over the active objects; the last made wins, as the one of the scene built last.
		public static GameObject Find (string name) => objects.FindLast (o => o.activeSelf && o.name == name);

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			if (activeSelf)
				awake (component);
			return component;
		}

		public void SetActive (bool value) {
			activeSelf = value;
			if (value)
				components.ForEach (awake);
		}

		// Unity calls Awake, public or not, once: when the object is first active.
		static void awake (Component component) {
			if (component.awoken)
				return;
			component.awoken = true;
			component.GetType ().GetMethod ("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, null);
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index) => children[index];

		/// <summary>
		/// The child stays listed under any earlier parent, unlike Unity, which moves it.
		/// </summary>
		public void SetParent (Transform parent) => parent.children.Add (this);
	}

	public class Sprite {
		public string name;
	}

	// Remembers the clip it plays, so that what plays can be seen.
	public class Animation : Component {
		public string played { get; private set; }

		public void Play (string animation) => played = animation;
	}

	public static class Debug {
		public static void Log (object message) => Console.Error.WriteLine ("Debug.Log: " + message);
	}

	public static class Application {
		public static void Quit () => Console.WriteLine ("Application.Quit: the game would close");

		public static void OpenURL (string url) => Console.WriteLine ("Application.OpenURL: " + url);
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current { get; } = new EventSystem ();
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject (GameObject selected) => currentSelectedGameObject = selected;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene () => active;

		/// <summary>
		/// The scene changes at once here; Unity finishes loading in the next frame.
		/// </summary>
		public static void LoadScene (string sceneName) => active.name = sceneName;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();
}
