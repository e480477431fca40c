/*
 * Routes main-menu clicks by GameObject name. Play and Setting replace the MainMenu-tagged root
 * with the level selection or settings prefab from Resources. The other two buttons open store
 * pages through Application.OpenURL.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour
{
    private void Start()
    {
    
    }
    
    private void Update()
    {
    
    }
    
    private void OnClick()
    {
        switch(gameObject.name)
        {
        case "PlayButton":
            // Destroying the root first leaves only one menu screen in the scene.
            Object.Destroy(GameObject.FindGameObjectWithTag("MainMenu").gameObject);
            Object.Instantiate(Resources.Load("Menu/LevelSelection"));
            break;
            
        case "RateUsButton":
            Application.OpenURL("market://details?id=com.example.parkinggame");
            break;
            
        case "MoreAppsButton":
            Application.OpenURL("market://search?q=pub:Example+Publisher");
            break;
            
        case "SettingButton":
            Object.Destroy(GameObject.FindGameObjectWithTag("MainMenu").gameObject);
            Object.Instantiate(Resources.Load("Menu/SettingMenu"));
            break;
            
        default:
            break;
        }
    }
}
