/*
 * Drives the buttons of the pause, level-complete, game-over and rate-us menus, choosing each
 * button's action from its GameObject name. A button starting outside a rate-us menu freezes time,
 * mutes audio and asks the GameManager to hide everything; Resume, Restart, Menu and Next lift
 * that freeze. The scene-changing buttons destroy the open menu, unload unused assets, set
 * Constants.scenetoload and spawn the loading prefab.
 */
using UnityEngine;

public class SubMenuListener : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				// When the Next button starts and the unlocked count trails the current level, it
				// rises by one: unlocked 2 with current 3 becomes 3, and a later start changes
				// nothing since 3 is not below 3.
				if( gameObject.name == "NextButton" ) {
						if( PlayerPrefs.GetInt( "UnlockedLevels" , 0) < PlayerPrefs.GetInt( "CurrentLevel" , 0) )	
								PlayerPrefs.SetInt("UnlockedLevels" , PlayerPrefs.GetInt ("UnlockedLevels" , 0 ) +1 );
				}

				// Rate-us buttons skip the freeze; every other button pauses the game as soon as
				// it starts.
				if( !gameObject.transform.root.name.Contains("RateUsMenu")) {
						StopEverything ();
						GameObject.FindGameObjectWithTag ("GameManager").SendMessage ("HideEveryThing");
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnClick ()
		{
				// Dispatch is by GameObject name, so a renamed button falls into the default case
				// and does nothing.
				switch (this.gameObject.name) {
				case "ResumeButton":
						Constants.isGamePause = false;
						StartEverything ();
						GameObject.FindGameObjectWithTag ("GameManager").SendMessage ("ShowEveryThing");
						Destroy (GameObject.FindGameObjectWithTag ("PauseMenu").gameObject);
						Resources.UnloadUnusedAssets ();

				
						break;
				case "RestartButton":
						StartEverything ();
						ShowAds ();
						RestartGame ();
						break;
				case "MenuButton":
						StartEverything ();
						InitializeMainMenu ();
						ShowAds ();
						break;
				case "NextButton":
						StartEverything ();
						ShowAds ();
						LoadNextLevel ();
						break;
				case "LikeButton":
						Like ();
						break;
				case "DisLikeButton":
						DisLike ();
						break;
				default:
						break;

				}
		}

		/// <summary>
		/// Both rating choices store 10 under RateUsStatus and remove the rate-us menu; only Like
		/// opens the store page first.
		/// </summary>
		void Like ()
		{
				Application.OpenURL ("market://details?id="+"com.example.game");
				PlayerPrefs.SetInt ("RateUsStatus", 10);
				Destroy (GameObject.FindGameObjectWithTag ("RateUsMenu").gameObject);
		}

		void DisLike ()
		{
				
				PlayerPrefs.SetInt ("RateUsStatus", 10);
				Destroy (GameObject.FindGameObjectWithTag ("RateUsMenu").gameObject);
		}

		void RestartGame ()
		{
				Time.timeScale = 1;

				// Only the first menu found among pause, level-complete and game-over is
				// destroyed, checked in that order.
				if (GameObject.FindGameObjectWithTag ("PauseMenu") != null) {
						Destroy (GameObject.FindGameObjectWithTag ("PauseMenu").gameObject);

				} else if (GameObject.FindGameObjectWithTag ("LevelCompleteMenu") != null) {

						Destroy (GameObject.FindGameObjectWithTag ("LevelCompleteMenu").gameObject);
				} else if (GameObject.FindGameObjectWithTag ("GameOverMenu") != null) {

						Destroy (GameObject.FindGameObjectWithTag ("GameOverMenu").gameObject);
				}

				Resources.UnloadUnusedAssets ();
				// Loading Screen 
				Instantiate (Resources.Load ("Menu/Loading"));
		}

		void InitializeMainMenu ()
		{
				Time.timeScale = 1;

				if (GameObject.FindGameObjectWithTag ("PauseMenu") != null) {
						Destroy (GameObject.FindGameObjectWithTag ("PauseMenu").gameObject);
				} else if (GameObject.FindGameObjectWithTag ("LevelCompleteMenu") != null) {		
						Destroy (GameObject.FindGameObjectWithTag ("LevelCompleteMenu").gameObject);
				} else if (GameObject.FindGameObjectWithTag ("GameOverMenu") != null) {
						Destroy (GameObject.FindGameObjectWithTag ("GameOverMenu").gameObject);
				}
		
				Resources.UnloadUnusedAssets ();
		
				// Unlike LoadNextLevel, which sets 1, this sets 0 and leaves CurrentLevel
				// untouched.
				Constants.scenetoload = 0;
				// Loading Screen 
				Instantiate (Resources.Load ("Menu/Loading"));

		}

		void LoadNextLevel ()
		{			
				Time.timeScale = 1;
				if (GameObject.FindGameObjectWithTag ("PauseMenu") != null) {
						Destroy (GameObject.FindGameObjectWithTag ("PauseMenu").gameObject);

				} else if (GameObject.FindGameObjectWithTag ("LevelCompleteMenu") != null) {		
						Destroy (GameObject.FindGameObjectWithTag ("LevelCompleteMenu").gameObject);
				} else if (GameObject.FindGameObjectWithTag ("GameOverMenu") != null) {
						Destroy (GameObject.FindGameObjectWithTag ("GameOverMenu").gameObject);
				}
		
				Resources.UnloadUnusedAssets ();

				// Advances the saved level and wraps past the last: with totalLevels 10, level 10
				// becomes 11 and then resets to 1.
				PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel", 0) + 1);
				if (PlayerPrefs.GetInt ("CurrentLevel", 0) > Constants.totalLevels) {
						PlayerPrefs.SetInt ("CurrentLevel", 1);
				}
				Constants.scenetoload = 1;
				// Loading Screen 
				Instantiate (Resources.Load ("Menu/Loading"));

		}

		void StopEverything ()
		{
				Time.timeScale = 0f;
				AudioListener.volume = 0;
		}

		void StartEverything ()
		{
				Time.timeScale = 1f;
				// Volume comes back only when MusicStatus is 0; otherwise the mute set by
				// StopEverything stays in place.
				if (PlayerPrefs.GetInt ("MusicStatus", 0) == 0) {
						AudioListener.volume = 1;
				}
		}

		void ShowAds ()
		{
				// Interstitials are requested only on Android, by message to the object tagged
				// AdsManager.
				if (Application.platform == RuntimePlatform.Android) {
						GameObject.FindGameObjectWithTag ("AdsManager").gameObject.SendMessage ("ShowInterstitial");
				}
		}




}
