using UnityEngine;

public class Test : MonoBehaviour {

	private exSpriteFont font;
	// Use this for initialization
	void Start () {
		// Requires an exSpriteFont on the same object.
		font = GetComponent<exSpriteFont>();
		font.text = font.text + " o n";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
