/*
 * Two-image button driven by the left mouse button. A press inside the Normal collider shows the
 * Pressed image, dragging off sets Leave, and dragging back presses it again. A release while
 * Pressed and over the Pressed collider sends OnButtonClick(msgData) to this object's components
 * and plays soundBtn. Input is ignored while disabled, while soundBtn plays, or with more than one
 * touch; when isPause is set, a paused game also resets the button to Normal.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {
	public enum ButtonState {Normal, Pressed,Leave};
	public Camera cam;
	public GameObject normal;
	public GameObject pressed;
	public int msgData;
	public bool isPause = true;
	public AudioSource soundBtn;
	private ButtonState buttonState;
	
	private bool enable = true;
	
	// Use this for initialization
	void Start () {
		if (cam == null) {
			cam = Camera.main;
		}
		
		if (normal == null) {
			// Unassigned images must exist as children named Normal and Pressed.
			normal = transform.FindChild("Normal").gameObject;
		}
		if (pressed == null) {
			pressed = transform.FindChild("Pressed").gameObject;
		}
		
		// The raycasts below need a collider on each image.
		if (normal.GetComponent<BoxCollider>() == null) {
			normal.AddComponent<BoxCollider>();
		}
		if (pressed.GetComponent<BoxCollider>() == null) {
			pressed.AddComponent<BoxCollider>();
		}

		normal.SetActive(true);
		pressed.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (isPause && com_public.IsPause()) {
				if (buttonState != ButtonState.Normal) {
					SetState(ButtonState.Normal);
				}
				return;
			}
		
		if (buttonState != ButtonState.Pressed) {
			normal.SetActive(true);
			pressed.SetActive(false);
		} else {
			normal.SetActive(false);
			pressed.SetActive(true);
		}
		
		if (!enable) {
			return;
		}
		if (soundBtn != null) {
			// New presses wait until the click sound ends.
			if(soundBtn.isPlaying)return;
		}
		if (Input.touchCount > 1) {
			return;
		}
		// Codes: 1 is press, 2 is release while Pressed, 3 is held while Pressed, 4 is held after
		// leaving, and 0 is nothing to test.
		int mouse = 0;
		Ray ray = new Ray();
		if (Input.GetMouseButtonDown(0)) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			mouse = 1;
		} else if(Input.GetMouseButtonUp(0)){
				if(buttonState == ButtonState.Pressed){
					ray = cam.ScreenPointToRay(Input.mousePosition);
					mouse = 2;
				}else if(buttonState == ButtonState.Leave){
					// A release after dragging off only resets and sends no click.
					buttonState = ButtonState.Normal;
				}
			}else if(Input.GetMouseButton(0)){
				if(buttonState == ButtonState.Pressed){
					ray = cam.ScreenPointToRay(Input.mousePosition);
					mouse = 3;
				}else if(buttonState == ButtonState.Leave){
						ray = cam.ScreenPointToRay(Input.mousePosition);
						mouse = 4;
					}	
			}
		
		RaycastHit hit;
		switch (mouse) {
		case 1:
			//down
			if (normal.collider.Raycast(ray, out hit, 1000.0f)) {
				
				buttonState = ButtonState.Pressed;
			}
			break;
		case 2:
			//up
			buttonState = ButtonState.Normal;
			if (pressed.collider.Raycast(ray, out hit, 1000.0f)) {
				SendMessage("OnButtonClick", msgData, SendMessageOptions.DontRequireReceiver);
				if(soundBtn)soundBtn.Play();
			}
			break;
		case 3:
			if(!pressed.collider.Raycast(ray,out hit, 1000.0f)){
			buttonState = ButtonState.Leave;
			}
			break;
		case 4:
			if(normal.collider.Raycast(ray, out hit, 1000.0f)){
				buttonState = ButtonState.Pressed;
			}
			break;
		}
	}

	public void SetButtonEnable(bool flag) {
		enable = flag;
	}

	public ButtonState GetState () {
		return buttonState;
	}

	/// <summary>
	/// Unlike Update, this switches the images at once.
	/// </summary>
	public void SetState (ButtonState state) {
		buttonState = state;
		if (buttonState != ButtonState.Pressed) {
			normal.SetActive(true);
			pressed.SetActive(false);
		} else {
			normal.SetActive(false);
			pressed.SetActive(true);
		}
	}
}
