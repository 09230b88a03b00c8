/*
 * Keeps this object active only on the iOS player, recording Manager.platform as Mode0 there and
 * as Mode1 elsewhere.
 */
using UnityEngine;

public class EnableMode0 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive(true);
			Manager.platform = Manager.Platform.Mode0;
		} else {
			gameObject.SetActive(false);
			Manager.platform = Manager.Platform.Mode1;
		}
	}
}
