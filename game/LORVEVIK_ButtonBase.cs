/*
 * Base for buttons that LORVEVIK_TouchUpdate calls on hover and on release.
 */
using UnityEngine;

public abstract class LORVEVIK_ButtonBase : MonoBehaviour {
	abstract public void onHover();
	abstract public void onClickup();
}
