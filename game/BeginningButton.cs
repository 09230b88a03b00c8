/*
 * Handles the data from ButtonClick's OnButtonClick message: 0 opens card mode in scene 1, 1 opens
 * game mode in scene 2, and 2 quits.
 */
using UnityEngine;

public class BeginningButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnButtonClick(int data) {
		switch(data) {
		case 0:
			Manager.mode = Manager.Mode.CardMode;
			Application.LoadLevel(1);
			break;
		case 1:
			Manager.mode = Manager.Mode.GameMode;
			Application.LoadLevel(2);
			break;
		case 2:
			ZenrenoUtils.ZenrenoQuit();
			break;
		}
	}
}
