// Stands in for the Unity engine (it is not the engine): the frame loop and the scene loading that the host drives.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerLoop {
		// The current scene's objects, in the order they were made
		public static readonly List<GameObject> objects = new List<GameObject> ();
		// The host builds the named scene into objects
		public static Action<string> buildScene;
		internal static readonly List<string> scenesToLoad = new List<string> ();

		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static int frame;
		static double time;

		// One frame: Start for new behaviours, the host's input events, Update, due coroutines, OnGUI for
		// a layout and a repaint event, then each scene that LoadScene asked for
		public static void Frame (float deltaTime, Action inputEvents = null) {
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;

			SendToActive (null);
			if (inputEvents != null)
				inputEvents ();
			SendToActive ("Update");
			foreach (Coroutine coroutine in coroutines.ToArray ())
				if (coroutine.frame < frame && coroutine.resumeAt <= time)
					Step (coroutine);
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event { type = type };
				SendToActive ("OnGUI");
			}

			foreach (string sceneName in scenesToLoad.ToArray ())
				Load (sceneName);
		}

		// Ends the current scene and builds the named one
		public static void Load (string sceneName) {
			scenesToLoad.Clear ();
			foreach (GameObject obj in objects)
				obj.destroyed = true;
			objects.Clear ();
			coroutines.Clear ();
			buildScene (sceneName);
		}

		static void SendToActive (string message) {
			foreach (GameObject obj in objects.ToArray ())
				foreach (Component component in obj.components.ToArray ()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour == null || !obj.activeInHierarchy)
						continue;
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Send ("Start");
					}
					if (message != null)
						behaviour.Send (message);
				}
		}

		// Runs a coroutine up to its next yield and sets when it is due again
		internal static void Step (Coroutine coroutine) {
			coroutines.Remove (coroutine);
			if (!coroutine.routine.MoveNext ())
				return;
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = frame;
			coroutine.resumeAt = time + (wait != null ? wait.seconds : 0);
			coroutines.Add (coroutine);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scene changes at the end of the frame, once for each request
		public static void LoadScene (string sceneName) {
			PlayerLoop.scenesToLoad.Add (sceneName);
		}
	}
}
