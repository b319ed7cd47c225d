// Stand-in for the Unity engine's value types: vectors, colours, sprites, touches and enums.
namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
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

		public static Color black {
			get { return new Color { a = 1 }; }
		}
	}

	public struct Color32 {
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object {
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// Unity's TouchPhase also has Stationary, Ended and Canceled; this stub keeps only Began and
	/// Moved.
	/// </summary>
	public enum TouchPhase {
		Began,
		Moved,
	}

	public enum Space {
		World,
		Self,
	}

	public enum FullScreenMovieControlMode {
		Hidden,
	}
}
