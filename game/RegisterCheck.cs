using UnityEngine;

public class RegisterCheck : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The Java classes exist only on Android, so other platforms skip the call.
		if (Application.platform == RuntimePlatform.Android) {
			RegisterGame.RestartSerVice();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
