using UnityEngine;

public class StartGame : MonoBehaviour {

	private void Awake(){
		// An unset key reads 0, so arrows (1) become the default.
		if (PlayerPrefs.GetInt ("SteeringType") == 0) {
			PlayerPrefs.SetInt("SteeringType",1);
		}
		// Reapply the saved mute on launch.
		if (PlayerPrefs.GetInt("SoundStatus") == 1) {
			AudioListener.pause = true;		
		}
	}

	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("AdsManager") == false)
		{
			Instantiate(Resources.Load("AdsManager"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
