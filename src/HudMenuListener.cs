/*
 * One copy of this script sits on each HUD button, and OnClick picks its action from the
 * GameObject's name. Pause and Settings freeze time by setting Time.timeScale to 0 and spawn a
 * menu prefab from Resources. The camera and door buttons pass the click on to other objects by
 * SendMessage. The siren button flips a per-instance flag that controls both the sound and the
 * button's sprites.
 */
using UnityEngine;

public class HudMenuListener : MonoBehaviour
{
    /// <summary>
    /// Only the SirenButton's copy of this flag is used. It starts true, so the first click turns
    /// the siren off.
    /// </summary>
    private bool sirenStatus;

    
    private void Start()
    {
        sirenStatus = true;
    }
    
    private void Update()
    {
    
    }
    
    private void OnClick()
    {
        // Renaming a button in the scene sends its clicks to the default case, which does nothing.
        switch(gameObject.name)
        {
        case "PauseButton":
            // Refused while already paused or after the game is over or the mission is complete,
            // so pause menus can't stack.
            if (!Constants.isGamePause && !Constants.isGameOver && !Constants.isMissionComplete) {
                PauseGame();
            }
            break;
            
        case "CameraButton":
            GameObject.FindGameObjectWithTag("MainCamera").gameObject.SendMessage("ChangeCamera");
            break;
            
        case "ActivateDoorButton":
            GameObject.FindGameObjectWithTag("GameManager").SendMessage("ActivateGamePlayMode");
            break;
            
        case "SirenButton":
            UpdateSirenSound();
            break;
            
        case "SettingButton":
            // Unlike pausing, this leaves isGamePause unset, so the pause guard still lets the
            // pause button open a pause menu on top.
            Time.timeScale = 0.0f;
            Object.Instantiate(Resources.Load("Menu/SettingMenuGamePlay"));
            break;
            
        default:
            break;
        }
    }
    
    private void PauseGame()
    { 
        // This flag is what the guard in OnClick tests to block a second pause.
        Constants.isGamePause = true;
        Time.timeScale = 0.0f;
        Object.Instantiate(Resources.Load("Menu/PauseMenu"));
    }
    
    private void UpdateSirenSound()
    {
        // All three button states get the same sprite, so hovering or pressing doesn't bring back
        // the old icon.
        if(sirenStatus)
        {
            GameObject.FindGameObjectWithTag("SoundManager").SendMessage("StopSirenSound");
            gameObject.GetComponentInChildren<UISprite>().spriteName = "sirenoff";
            gameObject.GetComponent<UIImageButton>().normalSprite = "sirenoff";
            gameObject.GetComponent<UIImageButton>().hoverSprite = "sirenoff";
            gameObject.GetComponent<UIImageButton>().pressedSprite = "sirenoff";
            sirenStatus = false;
        }
        else
        {
            GameObject.FindGameObjectWithTag("SoundManager").SendMessage("PlaySirenSound");
            gameObject.GetComponentInChildren<UISprite>().spriteName = "sirenon";
            gameObject.GetComponent<UIImageButton>().normalSprite = "sirenon";
            gameObject.GetComponent<UIImageButton>().hoverSprite = "sirenon";
            gameObject.GetComponent<UIImageButton>().pressedSprite = "sirenon";
            sirenStatus = true;
        }
    }
}
