/*
 * InitStance makes a TouchUpdate object if no active one exists. Each frame, that object reads the
 * left mouse button into the static touchState and raycasts from the pointer. The nearest hit's
 * LORVEVIK_ButtonBase gets onClickup on release and onHover on press or hold, and frames without
 * mouse activity call nothing.
 */
using UnityEngine;

public class LORVEVIK_TouchUpdate : MonoBehaviour {
	public static LORVEVIK_TouchState touchState = LORVEVIK_TouchState.KeyUp;

	public static void InitStance () {
		touchState = LORVEVIK_TouchState.KeyUp;
		if (GameObject.Find("TouchUpdate") == null) {
			new GameObject("TouchUpdate").AddComponent<LORVEVIK_TouchUpdate>();
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			touchState = LORVEVIK_TouchState.KeyDown;
		} else if (Input.GetMouseButton(0)) {
			touchState = LORVEVIK_TouchState.KeyMove;
		} else if (Input.GetMouseButtonUp(0)) {
			touchState = LORVEVIK_TouchState.KeyUp;
		} else {
			return;
		}
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000f)) {
			LORVEVIK_ButtonBase button = hit.collider.GetComponent<LORVEVIK_ButtonBase>();
			if (button == null) {
				return;
			}
			if (touchState == LORVEVIK_TouchState.KeyUp) {
				button.onClickup();
			} else {
				button.onHover();
			}
		}
	}
}
