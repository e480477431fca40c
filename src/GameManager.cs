/*
 * Sets up a level scene. Awake resets the shared static flags in Constants, caches tagged scene
 * objects, places the player's car and character for the saved level, spawns that level's prefab
 * and the delayed menus, and on Android requests an interstitial ad. Start then hides the HUD and
 * joystick until a play mode is turned on. The other methods switch between character play, car
 * play and hidden or shown UI by toggling the cached objects and sending SendMessage calls to
 * other tagged objects. Constants.isCharacterMode decides whether the joystick follows those
 * toggles.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Scene objects are cached once in Awake and reused by the mode and show/hide methods.
	/// </summary>
	private GameObject hudMenu;
	private GameObject joyStick;
	private GameObject map;
	private Transform playerCar;
	private Transform playerCharacter;

	private void Awake()
	{
		//Initializing the required values
		Constants.isMissionComplete = false;
		Constants.isGameOver = false;
		Constants.isGamePause = false;
		Constants.isCharacterMode = true;
		Constants.totalMissions = 0;
		Constants.steeringInput = 0f;
		Constants.missionScreenTime = 0f;

		//Initializing the game objects
		hudMenu = GameObject.FindGameObjectWithTag("HudMenu");
		joyStick = GameObject.FindGameObjectWithTag("JoyStick");
		map = GameObject.FindGameObjectWithTag("Map");
		playerCar = GameObject.FindGameObjectWithTag("Player").transform;
		playerCharacter = GameObject.FindGameObjectWithTag("Cop").transform;

		// Must run after playerCar and playerCharacter are assigned above.
		SetPlayerPosition();
		InitializeLevel();
		InitializePopUp();
		CheckForControlSetting();
		CheckForRateUs();
		LoadAds();

	}
	// Use this for initialization
	void Start () 
	{
		ActivateMissionMode();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InitializeLevel()
	{
		// The prefab path is the level number appended to "Levels/Level0": level 3 loads
		// "Levels/Level03", level 12 loads "Levels/Level012", and with no saved level the default
		// 0 gives "Levels/Level00".
		Instantiate(Resources.Load("Levels/Level0"+PlayerPrefs.GetInt("CurrentLevel",0)));
	}

	void SetPlayerPosition()
	{
		// Each of levels 1 to 20 has a fixed car and character spawn position and yaw, and levels
		// 12 and 14 share the same spawn. Any other value, including the default 0, leaves both
		// where the scene placed them.
		switch (PlayerPrefs.GetInt("CurrentLevel",0))
		{
		case 1:
			playerCar.position = new Vector3(16.5f,-18.3f,142.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(28f,-18.69f,143.473f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		case 2:
			playerCar.position = new Vector3(254.5f,-18.3f,42.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(266.6f,-18.69f,42.93f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		case 3:
			playerCar.position = new Vector3(48.8f,-18.3f,318f);
			playerCar.eulerAngles = new Vector3(0f,90f,0f);
			playerCharacter.position = new Vector3(48.6f,-18.69f,330.08f);
			playerCharacter.eulerAngles = new Vector3(0f,180f,0f);
			break;
		case 4:
			playerCar.position = new Vector3(254.5f,-18.3f,177.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(240f,-18.69f,180f);
			playerCharacter.eulerAngles = new Vector3(0f,90f,0f);
			break;
		case 5:
			playerCar.position = new Vector3(15.5f,-18.3f,286.3f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(27.7f,-18.69f,287.4f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		case 6:
			playerCar.position = new Vector3(538.3f,-18.3f,318.92f);
			playerCar.eulerAngles = new Vector3(0f,270f,0f);
			playerCharacter.position = new Vector3(538.3f,-18.69f,306.1f);
			playerCharacter.eulerAngles = new Vector3(0f,0f,0f);
			break;
		case 7:
			playerCar.position = new Vector3(467.27f,-15.35542f,390.18f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(469.12f,-15.43449f,401.13f);
			playerCharacter.eulerAngles = new Vector3(0f,180f,0f);
			break;
		case 8:
			playerCar.position = new Vector3(576.5f,-18.3f,223.2f);
			playerCar.eulerAngles = new Vector3(0f,0f,0f);
			playerCharacter.position = new Vector3(565.89f,-18.69f,223.2f);
			playerCharacter.eulerAngles = new Vector3(0f,90f,0f);
			break;
		case 9:
			playerCar.position = new Vector3(242.1f,-18.3f,160.1f);
			playerCar.eulerAngles = new Vector3(0f,90f,0f);
			playerCharacter.position = new Vector3(242.68f,-18.69f,154.11f);
			playerCharacter.eulerAngles = new Vector3(0f,11.25f,0f);
			break;
		case 10:
			playerCar.position = new Vector3(25.5f,-18.3f,15.9f);
			playerCar.eulerAngles = new Vector3(0f,270f,0f);
			playerCharacter.position = new Vector3(25.5f,-18.69f,2.8f);
			playerCharacter.eulerAngles = new Vector3(0f,0f,0f);
			break;
		case 11:
			playerCar.position = new Vector3(250.5f,-18.3f,17.9f);
			playerCar.eulerAngles = new Vector3(0f,90f,0f);
			playerCharacter.position = new Vector3(241f,-18.69f,28.7f);
			playerCharacter.eulerAngles = new Vector3(0f,125.32f,0f);
			break;
		case 12:
			playerCar.position = new Vector3(469.5f,-18.3f,812.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(457.4f,-18.69f,800.8f);
			playerCharacter.eulerAngles = new Vector3(0f,45f,0f);
			break;
		case 13:
			playerCar.position = new Vector3(9.5f,-18.3f,76.5f);
			playerCar.eulerAngles = new Vector3(0f,0f,0f);
			playerCharacter.position = new Vector3(27.7f,-18.69f,78.5f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		case 14:
			playerCar.position = new Vector3(469.5f,-18.3f,812.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(457.4f,-18.69f,800.8f);
			playerCharacter.eulerAngles = new Vector3(0f,45f,0f);
			break;
		case 15:
			playerCar.position = new Vector3(253.5f,-18.3f,211.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(265.53f,-18.69f,214.14f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		case 16:
			playerCar.position = new Vector3(253.5f,-18.3f,12.9f);
			playerCar.eulerAngles = new Vector3(0f,90f,0f);
			playerCharacter.position = new Vector3(242.2f,-18.69f,27.6f);
			playerCharacter.eulerAngles = new Vector3(0f,135f,0f);
			break;
		case 17:
			playerCar.position = new Vector3(472.5f,-12f,455.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(475.49f,-12.39f,438.67f);
			playerCharacter.eulerAngles = new Vector3(0f,-12.5f,0f);
			break;
		case 18:
			playerCar.position = new Vector3(15.5f,-18.3f,274.9f);
			playerCar.eulerAngles = new Vector3(0f,0f,0f);
			playerCharacter.position = new Vector3(28.13f,-18.69f,280.5f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		case 19:
			playerCar.position = new Vector3(15.5f,-11.84f,509.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(15.5f,-12.5857f,521.08f);
			playerCharacter.eulerAngles = new Vector3(0f,180f,0f);
			break;
		case 20:
			playerCar.position = new Vector3(15.5f,-18.3f,782.9f);
			playerCar.eulerAngles = new Vector3(0f,180f,0f);
			playerCharacter.position = new Vector3(27.95f,-18.69f,782.93f);
			playerCharacter.eulerAngles = new Vector3(0f,270f,0f);
			break;
		default:
			break;
		}
	}

	void CheckForControlSetting()
	{
	}

	void CheckForRateUs()
	{
		// Shows the rate prompt only while RateUsStatus is still 0 or unset and the level number
		// is even, so it appears at the default level 0 as well as at 2, 4 and so on.
		if(PlayerPrefs.GetInt("RateUsStatus",0) == 0 && PlayerPrefs.GetInt("CurrentLevel",0) % 2 == 0)
		{
			Instantiate(Resources.Load("Menu/RateUsMenu"));
		}
	}

	void InitializePopUp()
	{
		// Invoke finds the method by name, so renaming InitializeDescription breaks this pop-up,
		// which is delayed by one second.
		Invoke("InitializeDescription",1f);
	}

	void InitializeDescription()
	{
		Instantiate(Resources.Load("Menu/Description"));
	}

	void InitializeStartUp()
	{
		Instantiate(Resources.Load("Menu/StartUpDescription"));
	}

	/// <summary>
	/// Called from Start, after every Awake has run, so the references cached in Awake are already
	/// set when the HUD and joystick are hidden.
	/// </summary>
	void ActivateMissionMode()
	{
		//Deactivating unwanted game objects
		hudMenu.SetActive(false);
		joyStick.SetActive(false);
	}

	void ActivateCharacterPlayMode()
	{
		//Activating game play game objects
		hudMenu.SetActive(true);
		joyStick.SetActive(true);

		// The camera is found by object name rather than tag and receives the call through
		// SendMessage.
		GameObject.Find("CharacterCamera").SendMessage("ActivateGamePlayCamera");
	}

	void ActivateGamePlayMode()
	{
		//Activating game objects
		hudMenu.SetActive(true);
		joyStick.SetActive(true);
		GameObject.Find("SoundManager").SendMessage("PlayGamePlaySounds");
		// ActivateCarControls and ActivatePlayerCar are not defined in this class; they reach
		// whichever components on the GameManager- and HudMenu-tagged objects define them.
		GameObject.FindGameObjectWithTag("GameManager").SendMessage("ActivateCarControls");
		GameObject.FindGameObjectWithTag("HudMenu").SendMessage("ActivatePlayerCar");
		// Once this flag is cleared, later hide and show calls leave the joystick as it is.
		Constants.isCharacterMode = false;
	}

	IEnumerator HideEveryThing()
	{
		// Waits for the end of the current frame before hiding anything, so the frame already
		// being drawn still shows the UI.
		yield return new WaitForEndOfFrame();
		hudMenu.SetActive(false);
		map.SetActive(false);
		// The joystick is hidden only in character mode, matching ShowEveryThing below.
		if(Constants.isCharacterMode)
		{
			joyStick.SetActive(false);
		}
	}

	void ShowEveryThing()
	{
		hudMenu.SetActive(true);
		map.SetActive(true);
		if(Constants.isCharacterMode)
		{
			joyStick.SetActive(true);
		}
	}

	void LoadAds()
	{
		// The interstitial request is sent only on Android builds; other platforms load no ads
		// here.
		if(Application.platform == RuntimePlatform.Android)
		{
			GameObject.FindGameObjectWithTag("AdsManager").gameObject.SendMessage("RequestInterstitial");
		}
	}
}
