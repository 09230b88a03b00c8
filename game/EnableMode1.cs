/*
 * Keeps this object active only on Android or in the Windows editor, recording Manager.platform as
 * Mode1 there and as Mode0 on other platforms.
 */
using UnityEngine;

public class EnableMode1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) {
			gameObject.SetActive(true);
			Manager.platform = Manager.Platform.Mode1;
		} else {
			gameObject.SetActive(false);
			Manager.platform = Manager.Platform.Mode0;
		}
	}
}
