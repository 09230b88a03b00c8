/*
 * Forwards OnButtonClick: data 0 steps to the previous card, 1 to the next, and other values are
 * ignored.
 */
using UnityEngine;

public class CardPanelButton : MonoBehaviour {
	public CardControl cardCtrl;
	
	void OnButtonClick (int data) {
		switch (data) {
		case 0 :
			cardCtrl.SetPrevCard();
			break;
		case 1 :
			cardCtrl.SetNextCard();
			break;
		}
	}
}
