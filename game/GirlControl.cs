/*
 * Each Running frame moves the girl and the main camera right by one shared step, keeping their
 * offset; once the camera reaches the manager's camPosMax, every such frame sends PassGame.
 * OnCardShow and OnSpellOver pause and resume her sprite animation.
 */
using UnityEngine;

public class GirlControl : MonoBehaviour {
	public float speed = 150f;
	private Manager manager;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find("Manager").GetComponent<Manager>();
	}

	// Update is called once per frame
	void Update () {
		if (Manager.state != Manager.RunningState.Running) {
			return;
		}
		Vector3 step = new Vector3(speed * Time.deltaTime, 0f, 0f);
		transform.position += step;
		Camera.main.transform.position += step;
		if (Camera.main.transform.position.x >= manager.camPosMax) {
			manager.SendMessage("PassGame");
		}
	}

	void OnCardShow () {
		GetComponent<exSpriteAnimation>().Pause();
	}

	void OnSpellOver () {
		GetComponent<exSpriteAnimation>().Resume();
	}
}
