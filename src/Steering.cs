using UnityEngine;

/// <summary>
/// Steering wheel driven by touch on Android or by the mouse elsewhere; it springs back to centre
/// when released and publishes its angle as Constants.steeringInput.
/// </summary>
public class Steering : MonoBehaviour
{
		private float wheelAngle;
		private bool wheelBeingHeld;
		private Rect wheelPosition;
		private Vector2 wheelCenter;
		private float lastPointerAngle;
		/// <summary>
		/// Limit in degrees either way, so the wheel can turn more than one full revolution before
		/// it clamps.
		/// </summary>
		public float maximumAngle = 500f; 
		float wheelSize = 360f;
		public float wheelFreeSpeed = 200f;
		private int touchId = -1;
		bool isMobile;
		public Camera cam;

		void Start ()
		{
				// Platforms other than Windows and Android keep the default false and use mouse
				// steering.
				if (Application.platform == RuntimePlatform.WindowsPlayer) {
						isMobile = false;
	
				} else if (Application.platform == RuntimePlatform.Android) {
						isMobile = true;
				}

				wheelBeingHeld = false;
				wheelSize = (Screen.width) * 0.27f;
				// The rect is in GUI coordinates, with y measured from the top, so the wheel's
				// screen y is flipped here and in every hit test.
				wheelPosition = new Rect (Screen.width * 0.028f, Screen.height - (cam.WorldToScreenPoint (transform.position).y) - (wheelSize / 2), wheelSize, wheelSize);
				// The centre stays in screen coordinates, with y from the bottom, to match touch
				// and mouse positions.
				wheelCenter = new Vector2 (cam.WorldToScreenPoint (transform.position).x, cam.WorldToScreenPoint (transform.position).y);
				// the wheel's current rotation
				wheelAngle = 0.0f;

				CheckforActivation ();
		
		}

		void CheckforActivation ()
		{
				if (PlayerPrefs.GetInt ("SteeringType", 0) == 1) {
						// SteeringType 1 selects another control scheme, so the whole wheel object
						// is hidden.
						transform.parent.gameObject.SetActive (false);

				}
		}

		public float GetAngle ()
		{
				return wheelAngle;
		}
	 

		// Update is called once per frame
		void Update ()
		{

				if (isMobile) {
						ForMobileSteering ();
				} else {
						ForComputerSteering ();
				}
		}

		void OnGUI ()
		{
                   
		}

		void ForMobileSteering ()
		{
				if (wheelBeingHeld) {
						// find the position of the touch that holds the wheel
						Vector2 wheelDir = Vector2.zero;
						// Only the finger that grabbed the wheel steers; other touches are
						// ignored.
						for (int i = 0; i < Input.touchCount; i++) {
								if (Input.GetTouch (i).fingerId == touchId) {
										wheelDir = Input.GetTouch (i).position;

										if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
												wheelBeingHeld = false;
										}
								}
						}

						// get the angle the touch is pointed at / the rotation the wheel should be at
						float pointerAngle = Vector2.Angle (Vector2.up, wheelDir - wheelCenter);



						//  only if the touch is far enough from the center do we actually change the rotation of the wheel
						if (Vector2.Distance (wheelDir, wheelCenter) > 20) {
								// Vector2.Angle gives an unsigned angle from 0 to 180, so the side
								// of the centre sets the sign. Only the change since last frame is
								// applied, which lets the wheel pass 180 and wind up to
								// maximumAngle.
								if (wheelDir.x > wheelCenter.x) {
										wheelAngle -= (pointerAngle - lastPointerAngle);
								} else {
										wheelAngle += (pointerAngle - lastPointerAngle);
								}
						}
	
						// limit the wheel's rotation to the maximum angle in both directions
						if (wheelAngle > maximumAngle) {
								wheelAngle = maximumAngle;
						} else if (wheelAngle < -maximumAngle) {
								wheelAngle = -maximumAngle;
						}


						// update the last pointer angle
						lastPointerAngle = pointerAngle;
				} else {
						// Only a touch that begins inside the wheel rect takes hold; a finger
						// sliding in from outside does not.
						for (int i = 0; i < Input.touchCount; i++) {

								if (Input.GetTouch (i).phase == TouchPhase.Began) {
										if (wheelPosition.Contains (new Vector2 (Input.GetTouch (i).position.x, Screen.height - Input.GetTouch (i).position.y))) {
												wheelBeingHeld = true;
												// The starting angle is stored so the first drag
												// frame turns by the change, not by the absolute
												// angle.
												lastPointerAngle = Vector2.Angle (Vector2.up, Input.GetTouch (i).position - wheelCenter);
												touchId = Input.GetTouch (i).fingerId;
										}
								}
						}
						// if the wheel is not centered, turn it back towards the center
						if (!Mathf.Approximately (0, wheelAngle)) {

								// calculate how much the wheel should be rotating
								float turnAmount = wheelFreeSpeed * Time.deltaTime;
	
								// check if  will make the wheel go past 0, and if it will, then just set the wheel angle to 0.
								if (Mathf.Abs (turnAmount) > Mathf.Abs (wheelAngle)) {
										// Snapping avoids overshooting zero. At 200 per second and
										// 0.02 s frames, the wheel moves 4 degrees a frame, so any
										// angle under 4 snaps to 0.
										wheelAngle = 0;
										return;
								} else {
										// otherwise check if we need to add or subtract to the rotation
										if (wheelAngle > 0) {
												wheelAngle -= turnAmount;
										} else {
												wheelAngle += turnAmount;
										}
								}
						} 
				}
				// rotate the wheel
				gameObject.transform.localEulerAngles = new Vector3 (gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, wheelAngle);

				// store the wheel rotation for later use by external scripts
				Constants.steeringInput = -wheelAngle / maximumAngle;

		}

		void ForComputerSteering ()
		{
				// Mouse version of the same logic. The 20 pixel dead zone avoids wild angle jumps
				// near the centre.
				if (wheelBeingHeld) {
						// calculate the direction the mouse is from the center of the wheel
						Vector2 wheelDir = Input.mousePosition;
	
						// get the angle the mouse is pointed at / the rotation the wheel should be at
						float pointerAngle = Vector2.Angle (Vector2.up, wheelDir - wheelCenter);
	
	
						//  only if the mouse is far enough from the center do we actually change the rotation of the wheel
						if (Vector2.Distance (wheelDir, wheelCenter) > 20) {
								if (wheelDir.x > wheelCenter.x) {
										wheelAngle -= (pointerAngle - lastPointerAngle);
								} else {
										wheelAngle += (pointerAngle - lastPointerAngle);
								}
						}
	
						// limit the wheel's rotation to the maximum angle in both directions
						if (wheelAngle > maximumAngle) {
								wheelAngle = maximumAngle;
						} else if (wheelAngle < -maximumAngle) {
								wheelAngle = -maximumAngle;
						}
	
						// update the last pointer angle
						lastPointerAngle = pointerAngle;
	
	
	
						// check for the release of the mouse
						if (Input.GetMouseButtonUp (0)) {
								wheelBeingHeld = false;
						}
				} else {
						// otherwise, check for if the left mouse button has been clicked within the wheel
						if (Input.GetMouseButtonDown (0)) {
								if (wheelPosition.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
										wheelBeingHeld = true;
										lastPointerAngle = Vector2.Angle (Vector2.up, new Vector2 (Input.mousePosition.x, Input.mousePosition.y) - wheelCenter);
								}
						}

						// if the wheel is not centered, turn it back towards the center
						if (!Mathf.Approximately (0, wheelAngle)) {
								
								// calculate how much the wheel should be rotating
								float turnAmount = wheelFreeSpeed * Time.deltaTime;
	
								// check if  will make the wheel go past 0, and if it will, then just set the wheel angle to 0.
								if (Mathf.Abs (turnAmount) > Mathf.Abs (wheelAngle)) {
										wheelAngle = 0;
										return;
								} else {
										// otherwise check if we need to add or subtract to the rotation
										if (wheelAngle > 0) {
												wheelAngle -= turnAmount;
										} else {
												wheelAngle += turnAmount;
										}
								}
						} 
				}
				// rotate the wheel
				gameObject.transform.localEulerAngles = new Vector3 (gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, wheelAngle);

				// store the wheel rotation for later use by external scripts
				Constants.steeringInput = -wheelAngle / maximumAngle;
		}
}
