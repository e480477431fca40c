using UnityEngine;

/// <summary>
/// On-screen car buttons. NGUI sends OnPress when a button is pressed and released; the button's
/// name picks the input it sets. CarMain reads these every frame.
/// </summary>
public class InputControls : MonoBehaviour {

	public static float accelInput;
	public static float reverseInput;
	public static float brakeInput;

	void OnPress (bool isPressed) {
		switch (gameObject.name) 
		{
		case "AccelButton":
			accelInput = isPressed ? 1f : 0f;
			break;
		case "ReverseButton":
			reverseInput = isPressed ? -1f : 0f;
			break;
		case "BrakeButton":
			brakeInput = isPressed ? 1f : 0f;
			break;
		case "LeftButton":
			// The arrows stand in for the steering wheel when SteeringType is 1.
			Constants.steeringInput = isPressed ? -1f : 0f;
			break;
		case "RightButton":
			Constants.steeringInput = isPressed ? 1f : 0f;
			break;
		}
	}
}
