// Stand-in for the Unity engine: immediate-mode GUI, screen, input and the value types, only as far
// as the game's scripts and the example host use them.
namespace UnityEngine {

	public static class GUI {
		public static int depth;
		public static Color backgroundColor;

		public static void Label (Rect position, Texture image) {
			Engine.Draw(false, image.name, position);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.Draw(false, text, position);
		}

		public static bool Button (Rect position, Texture image) {
			return Engine.Draw(true, image.name, position);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Engine.Draw(true, text, position);
		}
	}

	public class GUIStyle {
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color(1, 1, 1, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed in this stub, while Unity reports the actual screen size.
		/// </summary>
		public const int width = 800;
		public const int height = 480;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) {
			// True only in the frame the host set the key, as Engine.Frame clears it; Unity's
			// GetKey stays true while the key is held.
			return Engine.key == key;
		}
	}

	public enum DeviceType { Handheld, Desktop }

	public static class SystemInfo {
		public static DeviceType deviceType = DeviceType.Desktop;
	}
}
