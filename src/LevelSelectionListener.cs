/*
 * Handles clicks on the level selection screen. Numbered buttons store their level as CurrentLevel
 * in PlayerPrefs and move a shared highlighter onto themselves. The Back and Next buttons destroy
 * the LevelSelection-tagged screen and spawn the main menu or the loading prefab instead.
 */
using UnityEngine;

public class LevelSelectionListener : MonoBehaviour
{
    private Transform levelHighLighter;

    
    private void Start()
    {
        // A stored 0 means nothing has been chosen yet, so level 1 becomes the default.
        if (PlayerPrefs.GetInt("CurrentLevel", 0) == 0) {
            PlayerPrefs.SetInt("CurrentLevel", 1);
         }
        levelHighLighter = GameObject.FindGameObjectWithTag("SelectedLevel").transform;
        // At start, only the button named after the current level moves the highlighter.
        if (gameObject.name == (PlayerPrefs.GetInt("CurrentLevel", 0)).ToString()) {
            levelHighLighter.position = transform.position;
        }
    }
    
    private void Update()
    {
        
    }
    
    private void OnClick()
    {
        switch(gameObject.name)
        {
        case "BackButton":
            InitializeMenu();
            break;
            
        case "NextButton":
            InitializeMission();
            break;  
            
        default:
            SelectLevel(gameObject.name);
            break;
        }
    }
    
    private void SelectLevel(string buttonName)
    {
        for (int level = 1; level <= Constants.totalLevels; level++)
        {
            if (buttonName == level.ToString())
            {
                // Levels count from 1 here, but UnlockedLevels is a 0-based index, so adding 2
                // allows up to UnlockedLevels+1. For example, a value of 0 allows only level 1.
                // Clicking a locked level changes nothing.
                if ((PlayerPrefs.GetInt("UnlockedLevels", 0)+2) > level)
                {
                    PlayerPrefs.SetInt("CurrentLevel", level);
                    levelHighLighter.position = transform.position;
                }
                break;
            }
        }
    }
    
    private void InitializeMission()
    {
        Object.Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);
        // This runs after the Destroy call so that the screen's assets, once no longer referenced,
        // can be freed before loading.
        Resources.UnloadUnusedAssets();
        Constants.scenetoload = 1;
        Object.Instantiate(Resources.Load("Menu/Loading"));
    }
    
    private void InitializeMenu()
    {
        Object.Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);
        Object.Instantiate(Resources.Load("Menu/MainMenu"));
    }
}
