/*
 * Shows its first child as a splash only on the first scene load of a run, since the static flag
 * survives reloads. The splash holds for half a second, then fades out over the next half second
 * and is hidden.
 */
using UnityEngine;

public class OnStart : MonoBehaviour {
	static bool isStartUp = true;
	// Use this for initialization
	void Start () {
		VersionControl.Init();
		if (isStartUp) {
			transform.GetChild(0).gameObject.SetActive(true);
		} else {
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	private float timeTick = 0f;
	// Update is called once per frame
	void Update () {
		if (isStartUp) {
			timeTick += Time.deltaTime;
			if (timeTick >= 0.5f && timeTick < 1f) {
				// For example, timeTick 0.75 gives alpha 0.5.
				transform.GetChild(0).GetComponent<exSprite>().color = new Color(1f, 1f, 1f, 1f - (timeTick - 0.5f) * 2f);
			} else if (timeTick >= 1f) {
				isStartUp = false;
				transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
}
