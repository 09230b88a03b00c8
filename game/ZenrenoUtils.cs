/*
 * A static wrapper that quits the application through Application.Quit.
 */
using UnityEngine;

public class ZenrenoUtils {
	public static void ZenrenoQuit () {
		Application.Quit();
	}
}
