/*
 * Key queries that answer false until InitLORVEVIK_Input has been called; nothing here clears the
 * flag again.
 */
using UnityEngine;

public class LORVEVIK_Input {
	static bool isInit = false;

	public static void InitLORVEVIK_Input () {
		isInit = true;
	}

	public static bool GetKeyDown (KeyCode key) {
		return isInit && Input.GetKeyDown(key);
	}

	public static bool AnyKeyDown () {
		return isInit && Input.anyKeyDown;
	}
}
