/*
 * Drives one button of a settings menu; each button carries this component and picks its behaviour
 * from its own GameObject name. Choices persist in PlayerPrefs: "SoundStatus" 1 means muted and 0
 * means audible, and "SteeringType" 1 is arrows and 2 is steering. Awake restores the muted look
 * on the sound button, Start finds the shared highlighter and moves it, and OnClick writes the new
 * choice. When the root object is the in-game settings menu, Start freezes time and picking a
 * steering type resumes it.
 */
using UnityEngine;

public class SettingMenuListener : MonoBehaviour {

	
	/// <summary>
	/// Shared highlighter found by tag in Start; OnClick and ChangeHighLighterPosition need it, so
	/// Start must run before any click.
	/// </summary>
	private Transform highLighter;

	private void Awake()
	{
		if( PlayerPrefs.GetInt( "SoundStatus" ) == 1  &&  gameObject.name.Contains("SoundButton") )
		{
			CheckForSound();	
		}
	}

	private void Start()
	{
		// Must come before ChangeHighLighterPosition, which dereferences this field.
		highLighter = GameObject.FindGameObjectWithTag( "SettingHighLighter" ).transform;
		ChangeHighLighterPosition();
		// Only the in-game copy of the menu pauses play; the main-menu copy leaves time running.
		if( transform.root.gameObject.name.Contains( "SettingMenuGamePlay" ) )
		{
			Time.timeScale = 0;
		}
	}

	private void Update()
	{
		Debug.LogError( "Status  " + AudioListener.pause );
	}

	private void OnClick()
	{
		switch( gameObject.name )
		{
			case "SettingBackButton" :
				// Removes the entire settings menu, not just this button.
				Destroy( GameObject.FindGameObjectWithTag( "SettingMenu" ).gameObject );
				if( GameObject.FindGameObjectWithTag( "MainMenu" ) == null )
				{
					// Recreates the main menu only when none is open, avoiding a duplicate.
					Instantiate( Resources.Load( "Menu/MainMenu" ) );
				}
			break;
			
			case "SoundButton" :
				ChangeSoundStatus();
				break;

			case "UseArrow" :
				PlayerPrefs.SetInt( "SteeringType", 1 );
				ChangeHighLighterPosition();
				// In-game, choosing a steering type also resumes time and closes the menu.
				if( transform.root.gameObject.name.Contains( "SettingMenuGamePlay" ) )
				{
					Time.timeScale = 1;
					Destroy( GameObject.FindGameObjectWithTag( "SettingMenuGamePlay" ).gameObject );
				}
				break;

			case "UseSteering"  :
				PlayerPrefs.SetInt( "SteeringType", 2 );
				ChangeHighLighterPosition();
				if( transform.root.gameObject.name.Contains( "SettingMenuGamePlay" ) )
				{	
					Time.timeScale = 1;
					Destroy( GameObject.FindGameObjectWithTag( "SettingMenuGamePlay" ).gameObject );
				}
				break;
		}
	}

	/// <summary>
	/// Each button runs this, but only the one matching the stored type moves the highlighter, so
	/// the highlighter lands on the selected option.
	/// </summary>
	private void ChangeHighLighterPosition()
	{
		if( PlayerPrefs.GetInt( "SteeringType" ) == 1 && gameObject.name.Contains( "UseArrow" ) )
		{
			highLighter.position = transform.position;
		}
		else if( PlayerPrefs.GetInt( "SteeringType" ) == 2 && gameObject.name.Contains( "UseSteering" ) )
		{
			highLighter.position = transform.position;
		}
	}

	private void CheckForSound()
	{
		AudioListener.pause = true;
		gameObject.GetComponentInChildren<UISprite> ().spriteName = "soundoff";
		gameObject.GetComponent<UIImageButton> ().normalSprite = "soundoff";
		gameObject.GetComponent<UIImageButton> ().hoverSprite = "soundoff";
		gameObject.GetComponent<UIImageButton> ().pressedSprite = "soundoff";
	}

	private void ChangeSoundStatus()
	{
		// Toggles between 0 and 1 and swaps all three button sprites to match; any other stored
		// value leaves everything unchanged.
		if( PlayerPrefs.GetInt( "SoundStatus" ) == 1 )
		{
			AudioListener.pause = false;
			gameObject.GetComponentInChildren<UISprite>().spriteName = "soundon";
			gameObject.GetComponent<UIImageButton>().normalSprite = "soundon";
			gameObject.GetComponent<UIImageButton>().hoverSprite = "soundon";
			gameObject.GetComponent<UIImageButton>().pressedSprite = "soundon";
			PlayerPrefs.SetInt("SoundStatus", 0);
		}
		else if(PlayerPrefs.GetInt("SoundStatus") == 0 )
		{
			AudioListener.pause = true;
			gameObject.GetComponentInChildren<UISprite>().spriteName = "soundoff";
			gameObject.GetComponent<UIImageButton>().normalSprite = "soundoff";
			gameObject.GetComponent<UIImageButton>().hoverSprite = "soundoff";
			gameObject.GetComponent<UIImageButton>().pressedSprite = "soundoff";
			PlayerPrefs.SetInt("SoundStatus", 1);
		}
	}
}
