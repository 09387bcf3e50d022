// Stands in for the Unity engine (it is not the engine): the UI components and the events the host wires.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		// As in Unity, a listener that throws is logged and the next still runs
		public void Invoke () {
			foreach (UnityAction call in listeners) {
				try {
					call ();
				} catch (Exception e) {
					Console.Error.WriteLine (e);
				}
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Button : Component {
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent ();
	}

	public class Toggle : Component {
		public bool isOn;
		public readonly UnityEvent onValueChanged = new UnityEvent ();
	}

	public class InputField : Component {
		public string text = "";
		public readonly UnityEvent onValueChanged = new UnityEvent ();
	}

	public class Scrollbar : Component {
		public float value;
		public readonly UnityEvent onValueChanged = new UnityEvent ();
	}
}
