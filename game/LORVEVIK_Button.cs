/*
 * A LORVEVIK_ButtonBase whose hover and click-up callbacks do nothing.
 */
using UnityEngine;

public class LORVEVIK_Button : LORVEVIK_ButtonBase {
	override public void onHover() {
		
	}
	override public void onClickup() {
		
	}
}
