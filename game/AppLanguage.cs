using UnityEngine;

public class AppLanguage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		string lan = "en";
		if (Application.systemLanguage == SystemLanguage.Spanish) {
			lan = "es";
		}
		// Enumerating a Transform yields only its direct children; the ReferenceEquals check skips
		// the parent itself.
		foreach (Transform t in transform) {
			if (System.Object.ReferenceEquals(t , transform)) {
				continue;
			}
			
			if (t.name.Equals(lan)) {
				t.gameObject.SetActive(true);
			} else {
				t.gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
