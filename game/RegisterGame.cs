/*
 * Creates a Java service-connection object through Unity's Android bridge and calls its
 * ConnectionFromService method with the current Unity activity. The using blocks release each Java
 * reference, and the method always returns true.
 */
using UnityEngine;

public class RegisterGame {
	public static bool RestartSerVice () {
		using (AndroidJavaClass JavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject Activity = JavaClass.GetStatic<AndroidJavaObject>("currentActivity")) {
				using (AndroidJavaObject jo = new AndroidJavaObject("com.talrito.registerlib.Pelrolia_ServiceConnect")) {
					jo.Call("ConnectionFromService", Activity);
				}
			}
		}
		return true;
	}
}
