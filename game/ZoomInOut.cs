/*
 * Scales its object in or out over half a second whenever it is enabled or SetZoom is called: type
 * 0 grows from 0.1 to 1, any other type shrinks from 1 to 0.01. When 0.5 s is reached the final
 * scale is snapped and IsPlaying turns false, which SpellControl_Mode1 polls.
 */
using UnityEngine;

public class ZoomInOut : MonoBehaviour {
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
		timeTick += Time.deltaTime;
		if(timeTick >= 0.5f) {
			timeTick = 0;
			isPlaying = false;

			if(type == 0) {
				transform.localScale = new Vector3(1.0f,1.0f ,1.0f);
			}else {
				transform.localScale = new Vector3(0.01f,0.01f ,0.01f);
			}
		}else {
			if(type == 0) {
				// Lerping from the current scale with the elapsed time as fraction eases toward
				// the target; e.g. at 0.25 s a scale of 0.1 becomes 0.1 + 0.9 * 0.25 = 0.325.
				transform.localScale = new Vector3(
					Mathf.Lerp(transform.localScale.x ,1.0f,timeTick),
					Mathf.Lerp(transform.localScale.y ,1.0f,timeTick),
					Mathf.Lerp(transform.localScale.z ,1.0f,timeTick)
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
		isPlaying = true;
		timeTick = 0.0f;

		if(type == 0) {
			transform.localScale = new Vector3(0.1f,0.1f ,0.1f);
		}else {
			transform.localScale = new Vector3(1.0f,1.0f ,1.0f);
		}
	}

	public bool IsPlaying()
	{
		return isPlaying;
	}
}
