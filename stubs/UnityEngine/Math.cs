// Stands in for the Unity engine (it is not the engine): vectors, colours, rectangles and the screen.
namespace UnityEngine {
	public struct Vector2 {
		public static readonly Vector2 zero = new Vector2 (0, 0);
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float sqrMagnitude {
			get { return x * x + y * y; }
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return System.Math.Clamp (value, 0f, 1f);
		}

		public static float Max (float a, float b) {
			return System.Math.Max (a, b);
		}

		public static int CeilToInt (float f) {
			return (int)System.Math.Ceiling (f);
		}
	}

	/// <summary>
	/// This stub fixes the screen at 1080 by 1920 and lets the fields be assigned, unlike Unity,
	/// where Screen.width and Screen.height are read-only and give the current window's size in
	/// pixels.
	/// </summary>
	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}
}
