/*
 * Main takes the platform from a --platform argument, or Android without one, and sets Spanish
 * when the UI culture is Spanish. It then reads commands until quit, and a failing command prints
 * its exception message while reading goes on. Pointer and key commands each set input and step
 * frames, and the log is printed and cleared after every frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: starts level 0, runs frames of 1/30 s on the engine stand-in and takes one command a line.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		int i = Array.IndexOf(args, "--platform");
		// The value after --platform must be a RuntimePlatform name in matching case, such as
		// IPhonePlayer or WindowsEditor.
		Application.platform = i < 0 ? RuntimePlatform.Android : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
		if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es") {
			Application.systemLanguage = SystemLanguage.Spanish;
		}
		// The invariant culture is set after the language check. It makes float.Parse read "1.5"
		// and makes Look print numbers with a dot on any system.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.buildLevel = Levels.Build;
		Host.Load(0);
		Print();
		string line;
		// Host.quit is checked before each read, so a command that quits ends the loop without
		// waiting for another line; end of input ends it too.
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				Command(w);
			} catch (Exception e) {
				Console.WriteLine(e.Message);
			}
		}
	}

	static void Command (string[] w) {
		// A blank line splits into no words and falls through to the help text.
		switch (w.Length == 0 ? "" : w[0]) {
		case "wait":
			// The frame count is the seconds times 30, rounded: wait 1.5 runs 45 frames and wait
			// 0.01 runs none. The loop stops early if the game quits.
			for (int f = (int)Math.Round(float.Parse(w[1]) * 30f); f > 0 && !Host.quit; f--) Frame();
			break;
		case "click":
			// A click takes two frames: one held, which reads as newly pressed, then one released,
			// which reads as let go.
			Pointer(w, true);
			Pointer(w, false);
			break;
		case "down":
		// Both commands set the button held; a frame reads as newly pressed only when the frame
		// before it was not held.
		case "move":
			Pointer(w, true);
			break;
		case "up":
			Pointer(w, false);
			break;
		case "key":
			// Key names match without regard to case, so key escape works; the key counts as
			// pressed for that one frame only.
			Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
			Frame();
			break;
		case "type":
			foreach (char c in w[1]) {
				// Each character gets its own key frame, so type cat takes three frames.
				Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), c.ToString(), true));
				Frame();
			}
			break;
		case "touches":
			// touches changes the count only and runs no frame.
			Input.touchCount = int.Parse(w[1]);
			break;
		case "look":
			Look();
			break;
		default:
			Console.WriteLine("commands: wait S, click X Y, down X Y, move X Y, up X Y, key NAME, type WORD, touches N, look, quit");
			break;
		}
	}

	static void Pointer (string[] w, bool held) {
		// X and Y are screen pixels measured from the bottom left, the same frame that
		// Camera.ScreenPointToRay uses.
		Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0f);
		Input.mouseHeld = held;
		Frame();
	}

	static void Frame () {
		Host.Step(1f / 30f);
		Print();
	}

	static void Print () {
		foreach (string s in Host.log) Console.WriteLine(s);
		Host.log.Clear();
	}

	static void Look () {
		// Look lists the active sprites and texts whose centres fall on screen, then this frame's
		// labels, then the sources now playing.
		foreach (GameObject g in Host.objects.Where(o => o.activeInHierarchy && (o.GetComponent<exSprite>() || o.GetComponent<exSpriteFont>()))) {
			Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position), scale = g.transform.lossyScale;
			if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
			string s = (g.transform.parent == null ? "" : g.transform.parent.name + "/") + g.name + " at " + Math.Round(p.x) + " " + Math.Round(p.y);
			if (g.GetComponent<exSpriteFont>()) s += " text \"" + g.GetComponent<exSpriteFont>().text + "\"";
			if (g.GetComponent<exSprite>() && g.GetComponent<exSprite>().color.a < 1f) s += " alpha " + g.GetComponent<exSprite>().color.a.ToString("0.00");
			if (scale.x != 1f || scale.y != 1f) s += " scale " + scale.x.ToString("0.00") + " " + scale.y.ToString("0.00");
			Console.WriteLine(s);
		}
		// Label rectangles use GUI coordinates, so their y counts down from the top, unlike the
		// sprite positions above.
		foreach (var l in Host.labels) Console.WriteLine("label \"" + l.Value + "\" at " + Math.Round(l.Key.x) + " " + Math.Round(l.Key.y) + " from the top left");
		Console.WriteLine("playing: " + string.Join(", ", Host.All<AudioSource>().Where(a => a.isPlaying).Select(a => a.name)));
	}
}
