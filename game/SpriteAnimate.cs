/*
 * Flips between two sprite objects every 0.5 s while playing, skipping paused frames. Stop shows
 * sprite1 again and halts; Play only resumes flipping from where it was.
 */
using UnityEngine;

public class SpriteAnimate : MonoBehaviour {
	public GameObject sprite1;
	public GameObject sprite2;
	public bool isForever;
	private float timeTick;
	private int idx;
	private int timeCount;
	private bool isPlay;

	// Use this for initialization
	void Start () {
		sprite1.SetActive(true);
		sprite2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(com_public.IsPause() == true) {
			return;
		}
		if(isPlay == false) {
			return;
		}

		timeTick += Time.deltaTime;
		if(timeTick >= 0.5f) {
			timeTick = 0;

			if(isForever == false) {
				timeCount ++;
				// A non-looping play makes four flips, about 2 s; the fourth flip still happens,
				// so from sprite1 it ends showing sprite1.
				if(timeCount >= 4) {
					timeCount = 0;
					isPlay = false;
				}
			}
			
			if(idx == 0) {
				idx = 1;
				sprite1.SetActive(false);
				sprite2.SetActive(true);
			} else {
				idx = 0;
				sprite1.SetActive(true);
				sprite2.SetActive(false);
			}
		}
	}

	public void Stop()
	{
		isPlay = false;
		sprite1.SetActive(true);
		sprite2.SetActive(false);
	}

	public void Play()
	{
		isPlay = true;
	}
}
