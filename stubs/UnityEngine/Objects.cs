// Stands in for the Unity engine (it is not the engine): objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		// This object first, then its children, depth first
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T> ();
			// Inactive children are searched too, unlike Unity, whose GetComponentInChildren()
			// returns only components on active objects.
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		// Only active objects are found
		public static GameObject Find (string name) {
			return PlayerLoop.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return PlayerLoop.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		// True while the object exists, as `if (obj)` tests it in Unity
		public static implicit operator bool (GameObject obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// This stub only appends to the new parent's list and fails on null, unlike Unity, which
		/// removes the transform from its old parent's children and accepts null to detach it.
		/// </summary>
		public void SetParent (Transform newParent) {
			parent = newParent;
			newParent.children.Add (this);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine };
			PlayerLoop.Step (coroutine);
			return coroutine;
		}

		// Calls the script's own Start, Update or OnGUI, private or not, when it has one
		internal void Send (string message) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal int frame;
		internal double resumeAt;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
