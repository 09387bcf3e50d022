// Stands in for the Unity engine (it is not the engine): there is no renderer, so nothing is drawn.
using System;
using System.IO;

namespace UnityEngine {
	public static class GUI {
		public static Color color = new Color (1, 1, 1, 1);
		public static int depth;

		public static void DrawTexture (Rect position, Texture2D image) {
		}
	}

	public enum EventType { Layout, Repaint }

	// The GUI event that OnGUI is being called for
	public class Event {
		public static Event current { get; internal set; }
		public EventType type;
	}

	// A blank placeholder
	public class Texture2D {
		public Texture2D (int width, int height) {
		}
	}

	public class LineRenderer : Component {
		Vector3[] positions = new Vector3[0];

		// Growing or shrinking keeps the points already there
		public int numPositions {
			get { return positions.Length; }
			set { Array.Resize (ref positions, value); }
		}

		public int GetPositions (Vector3[] result) {
			int count = Math.Min (result.Length, positions.Length);
			Array.Copy (positions, result, count);
			return count;
		}

		public void SetPosition (int index, Vector3 position) {
			positions[index] = position;
		}
	}

	public class RectTransform : Component {
		public enum Axis { Horizontal, Vertical }

		public Rect rect;

		public void SetSizeWithCurrentAnchors (Axis axis, float size) {
			if (axis == Axis.Horizontal)
				rect.width = size;
			else
				rect.height = size;
		}
	}

	public class TextAsset {
		public string text;
	}

	public static class Resources {
		// Reads Resources/<path>.<any extension> beside the program
		public static T Load<T> (string path) where T : TextAsset, new () {
			string[] files = Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), path + ".*");
			return files.Length == 0 ? null : new T { text = File.ReadAllText (files[0]) };
		}
	}
}
