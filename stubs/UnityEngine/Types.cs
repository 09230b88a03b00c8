// Stand-in for the Unity 4 engine: values, input, time, application, screen and GUI, set by the host
// (see Engine.cs) where Unity would take them from the device.
using System.Collections.Generic;

namespace UnityEngine {
	public enum RuntimePlatform {OSXEditor, WindowsEditor, IPhonePlayer, Android}
	public enum SystemLanguage {English, Spanish}
	public enum SendMessageOptions {RequireReceiver, DontRequireReceiver}
	public enum KeyCode {Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, RightArrow = 275, LeftArrow = 276}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Time {
		public static float deltaTime, time, realtimeSinceStartup;
		public static float timeScale = 1f;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld, multiTouchEnabled;
		public static int touchCount;
		public static List<KeyCode> keys = new List<KeyCode>();
		internal static bool wasHeld;

		public static bool anyKeyDown {
			get { return keys.Count > 0 || GetMouseButtonDown(0); }
		}

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains(key);
		}

		/// <summary>
		/// The button number is ignored and every button reads the one held flag, while Unity tells
		/// the buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return mouseHeld && !wasHeld;
		}

		public static bool GetMouseButtonUp (int button) {
			return !mouseHeld && wasHeld;
		}

		public static bool GetMouseButton (int button) {
			return mouseHeld;
		}
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static SystemLanguage systemLanguage;
		public static int targetFrameRate;

		public static bool isEditor {
			get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; }
		}

		public static void LoadLevel (int index) {
			Host.nextLevel = index;
		}

		/// <summary>
		/// This sets quit on every platform; Unity ignores Application.Quit in the editor.
		/// </summary>
		public static void Quit () {
			Host.quit = true;
			Host.log.Add("quit");
		}
	}

	public static class Screen {
		public static int width = 1024, height = 768;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			Host.log.Add("resolution " + width + "x" + height + (fullscreen ? " full screen" : ""));
		}
	}

	public static class GUI {
		public static void Label (Rect position, string text) {
			Host.labels.Add(new KeyValuePair<Rect, string>(position, text));
		}
	}
}
