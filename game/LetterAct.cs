using UnityEngine;

/// <summary>
/// One letter of a spelling card: state 1 in the word, 2 flying out, 0 waiting in its slot, 3 turning back, 4 placed.
/// </summary>
public class LetterAct : MonoBehaviour {
	private SpellControl_Mode1 card;
	private int letterIdx;
	private int state = 1;
	private Vector3 orgPos;
	private Vector3 fromPos;
	private Vector3 toPos;
	private float timeTick;

	// Use this for initialization
	void Start () {
		card = transform.parent.GetComponent<SpellControl_Mode1>();
		orgPos = transform.localPosition;
	}

	// Update is called once per frame
	void Update () {
		if (com_public.IsPause()) {
			return;
		}
		if (state == 2 || state == 3) {
			timeTick += Time.deltaTime;
			transform.localPosition = fromPos + (toPos - fromPos) * Mathf.Clamp(timeTick / 0.5f, 0f, 1f);
			if (timeTick >= 0.5f) {
				if (state == 2) {
					state = 0;
				} else {
					state = 4;
					card.OnFlyOver(letterIdx);
				}
			}
		} else if (state == 0 && Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			if (collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000f)
			    && card.TestAnswer(GetComponent<exSpriteFont>().text)) {
				card.OnRightAnswer(letterIdx);
			}
		}
	}

	void Fly (Vector3 pos, int st) {
		fromPos = transform.localPosition;
		toPos = pos;
		timeTick = 0f;
		state = st;
	}

	public void SetLetterIdx (int idx) {
		letterIdx = idx;
	}

	public Vector3 GetOrgPos () {
		return orgPos;
	}

	public int GetState () {
		return state;
	}

	/// <summary>
	/// slot.x is the shuffled slot, slot.y the row, slot.z the letter count; slots are 700 split over the letters, at most 80 apart.
	/// </summary>
	public void SetLetterMove (Vector3 slot) {
		float width = 700f / slot.z;
		if (width > 80) {
			width = 80;
		}
		Fly(new Vector3((slot.x - (slot.z - 1f) / 2f) * width, slot.y, orgPos.z), 2);
	}

	public void SetLetterTurnBack () {
		Fly(orgPos, 3);
	}

	public void SetLetterTurnBack (Vector3 pos) {
		Fly(pos, 3);
	}
}
