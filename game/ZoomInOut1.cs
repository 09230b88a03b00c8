/*
 * Same half-second zoom as ZoomInOut, but type 0 only stretches vertically: SetZoom sets the scale
 * to (1, 0.1, 1), then each frame y lerps toward 1 by the elapsed time while z is held at 1 and x
 * is kept. Any other type shrinks all axes from 1 to 0.01. Once the final scale is snapped, Update
 * returns early, so the scale is left alone until SetZoom runs again.
 */
using UnityEngine;

public class ZoomInOut1 : MonoBehaviour {
	int type;
	bool isPlaying;
	float timeTick;
	
	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
		SetZoom(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(com_public.IsPause() == true) {
			return;
		}
		if(isPlaying == false) {
			return;
		}
		timeTick += Time.deltaTime;
		if(timeTick >= 0.5f) {

			timeTick = 0;
			isPlaying = false;

			if(type == 0) {

				transform.localScale = new Vector3(1.0f ,1.0f ,1.0f);
			}else {

				transform.localScale = new Vector3(0.01f,0.01f ,0.01f);
			}
		}else {
			if(type == 0) {
				transform.localScale = new Vector3(
					transform.localScale.x,
					Mathf.Lerp(transform.localScale.y ,1.0f,timeTick),
					1.0f
				);
			}else {
				transform.localScale = new Vector3(
					Mathf.Lerp(transform.localScale.x ,0.01f,timeTick),
					Mathf.Lerp(transform.localScale.y ,0.01f,timeTick),
					Mathf.Lerp(transform.localScale.z ,0.01f,timeTick)
				);
			}
		}
	}

	public void SetZoom(int t)
	{
		type = t;
		timeTick = 0.0f;
		isPlaying = true;

		if(type == 0) {

			transform.localScale = new Vector3(1.0f,0.1f ,1.0f);
		}else {

			transform.localScale = new Vector3(1.0f,1.0f ,1.0f);
		}
	}

	public bool IsPlaying()
	{
		return isPlaying;
	}
}
