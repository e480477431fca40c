using UnityEngine;

public class Description : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// show description of current level
		GameObject.FindGameObjectWithTag("DescriptionLabel").transform.GetComponent<UILabel>().text = Constants.DescriptionPerLevel[PlayerPrefs.GetInt("CurrentLevel", 0) - 1];
	}
	
	void OnClick () {
		// Only an object named "NextButton" reacts to clicks.
		switch (transform.gameObject.name) 
		{
		case "NextButton":
			
			// Pass control to the Player
			Constants.isMissionComplete = false;
			GameObject.FindGameObjectWithTag("GameManager").SendMessage("ActivateCharacterPlayMode");
			GameObject.FindGameObjectWithTag("SoundManager").SendMessage("PlaycharacterBGSound");
			
			// get time when level starts
			Constants.missionScreenTime = Time.timeSinceLevelLoad;  
			
			// This destroys the whole description screen from its root, not just the button.
			Destroy(this.gameObject.transform.root.gameObject);
			break;			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
