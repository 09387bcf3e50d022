// Stands in for the Unity engine (it is not the engine): the input that the host sets for each frame.
namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		// Held while the left button is down; pressed and released only in the frame they happen
		public static bool mouseHeld;
		public static bool mousePressed;
		public static bool mouseReleased;
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mousePressed;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && mouseReleased;
		}
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public float deltaTime;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
