/*
 * Holds a static pause state and one text line, which a com_public object draws each OnGUI as a
 * label at 40 and 45 percent of the screen's width and height while the text is set. InitPauseView
 * freezes time and shows PAUSE. setGameResume clears the pause and the text but leaves time frozen
 * until setTimeOne. InitStanceScore replaces the text with stars and total.
 */
using UnityEngine;

public class com_public : MonoBehaviour {
	static LORVEVIK_GameState gameState = LORVEVIK_GameState.GameNothing;
	static string view;

	public static bool IsPause () {
		return gameState == LORVEVIK_GameState.GamePauseing;
	}

	public static void InitStancePause () {
		gameState = LORVEVIK_GameState.GameRunning;
		view = null;
		if (GameObject.Find("com_public") == null) {
			new GameObject("com_public").AddComponent<com_public>();
		}
	}

	public static void InitPauseView () {
		Time.timeScale = 0f;
		gameState = LORVEVIK_GameState.GamePauseing;
		view = "PAUSE";
	}

	public static void setTimeOne () {
		Time.timeScale = 1f;
	}

	public static void setGameResume () {
		gameState = LORVEVIK_GameState.GameRunning;
		view = null;
	}

	public static void InitStanceScore (int star, int starShow, int total) {
		view = "Stars: " + star + "  Total: " + total;
	}

	void OnGUI () {
		if (view != null) {
			GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.5f, Screen.height * 0.1f), view);
		}
	}
}
