/*
 * Declares a static event that reports a named button being pressed down or released.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public enum ButtonStates { pressedDown, pressedUp }
	public delegate void ButtonEvent(string buttonName, ButtonStates buttonState);
	public static event ButtonEvent buttonEvent;
}
