/*
 * Animal sprite that, when something enters its trigger, switches Manager.state to ShowCard, shows
 * the card and its panel, and queues its animation and sound, which start only once the state is
 * back to Running. During global pause its playing sound is paused and later resumed, and the
 * animation stops once it is more than 712 units left or right of the main camera.
 */
using UnityEngine;

public class AnimalAct : MonoBehaviour {
	public GameObject card;
	public GameObject cardPanel;
	public GameObject bar;
	public AudioSource sound;
	private SpriteAnimate anim;
	private bool willPlay = false;
	private bool isPlay = false;

	private bool isPause = false;
	// Use this for initialization
	void Start () {
		anim = GetComponent<SpriteAnimate>();
		BoxCollider b = anim.sprite1.AddComponent<BoxCollider>();
		b.isTrigger = true;
		// A kinematic rigidbody lets the trigger collider on sprite1 raise trigger events without
		// physics moving the object.
		Rigidbody rig = gameObject.AddComponent<Rigidbody>();
		rig.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (com_public.IsPause ()) {
			if(sound.isPlaying){
				isPause = true;
				sound.Pause();
			}
			return;
		}
		
		if (isPause) {
			isPause = false;
			sound.Play();
		}
		
		if (isPlay) {
			// For example, with the camera at x=1000, playback stops outside x 288 to 1712.
			if (transform.position.x < Camera.main.transform.position.x - 512- 200
			    || transform.position.x > Camera.main.transform.position.x +512+ 200) {
				anim.Stop();
				isPlay = false;
			}
		}
		
		if (willPlay && Manager.state == Manager.RunningState.Running) {
			willPlay = false;
			isPlay = true;
			anim.Play();
			sound.Play();
		} 
	}
	
	void OnTriggerEnter (Collider other) {
		// Once playing, a new trigger is ignored, so the card is not shown again.
		if (isPlay) {
			return;
		}
		Manager.state = Manager.RunningState.ShowCard;
		Manager.animCount ++ ;
		GameObject.FindWithTag("Girl").SendMessage("OnCardShow");
		card.SetActive(true);
		cardPanel.SetActive(true);
		bar.SetActive(false);
		Invoke("SetBarActive", 0.5f);
		willPlay = true;
	}
	
	void SetBarActive () {
		bar.SetActive(true);
	}
}
