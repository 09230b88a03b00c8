/*
 * Shows one card at a time from the card array in card mode, each card with its own AudioSource
 * and SpriteAnimate. Arrow keys read through LORVEVIK_Input, or CardPanelButton, step through the
 * cards with wrap-around, stopping the old card's sound and starting the new card's animation and
 * sound. A click on this object's collider replays the current card if it is silent, and global
 * pause pauses that sound and later resumes it.
 */
using UnityEngine;

public class CardControl : MonoBehaviour {
	public GameObject[] card;
	/// <summary>
	/// Index of the visible card, kept within 0 to card.Length-1.
	/// </summary>
	private int cardIdx = 0;
	private bool isPause = false;

	// Use this for initialization
	void Start () {
		if (Manager.mode == Manager.Mode.CardMode) {
			for (int i = 0; i < card.Length; i++) {
				if (i == cardIdx) {
					card[i].SetActive(true);
				} else {
					card[i].SetActive(false);
				}
			}
			// Needs a non-empty array; card 0 matches the starting cardIdx.
			card[0].GetComponent<AudioSource>().Play();
			card[0].GetComponent<SpriteAnimate>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (com_public.IsPause ()) {
			if(card[cardIdx].GetComponent<AudioSource>().isPlaying){
				isPause = true;
				card[cardIdx].GetComponent<AudioSource>().Pause();
			}
			return;
		}
		
		if (isPause) {
			isPause = false;
			card[cardIdx].GetComponent<AudioSource>().Play();
		}
		if (LORVEVIK_Input.GetKeyDown(KeyCode.LeftArrow)) {
			SetPrevCard();
		} else if (LORVEVIK_Input.GetKeyDown(KeyCode.RightArrow)) {
			SetNextCard();
		}
		
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;			
			if (collider.Raycast(ray, out hit, 1000f)) {
				AudioSource audio = card[cardIdx].GetComponent<AudioSource>();
				// Replays only when silent, so clicks do not restart a playing sound.
				if (audio != null && !audio.isPlaying) {
					card[cardIdx].GetComponent<SpriteAnimate>().Play();
					audio.Play();
				}
			}
		}
	}
	
	public void SetNextCard () {
		card[cardIdx].SetActive(false);
		AudioSource audio = card[cardIdx].GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying) {
			audio.Stop();
		}
		// With 5 cards, index 4 wraps to 0.
		if (cardIdx < card.Length - 1) {
			cardIdx ++;
		} else {
			cardIdx = 0;
		}
		card[cardIdx].SetActive(true);
		card[cardIdx].GetComponent<SpriteAnimate>().Play();
		audio = card[cardIdx].GetComponent<AudioSource>();
		if (audio != null) {
			audio.Play();
		}
	}
	
	public void SetPrevCard () {
		card[cardIdx].SetActive(false);
		AudioSource audio = card[cardIdx].GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying) {
			audio.Stop();
		}
		if (cardIdx > 0) {
			cardIdx --;
		} else {
			// From 0, this wraps to the last card, for example 4 with 5 cards.
			cardIdx = card.Length - 1;
		}
		card[cardIdx].SetActive(true);
		card[cardIdx].GetComponent<SpriteAnimate>().Play();
		audio = card[cardIdx].GetComponent<AudioSource>();
		if (audio != null) {
			audio.Play();
		}
	}
	/// <summary>
	/// Activates a card without changing cardIdx or starting its sound.
	/// </summary>
	public void ShowCard (int idx) {
		card [idx].SetActive (true);
	}
}
