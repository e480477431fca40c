/*
 * Clamps the saved UnlockedLevels index to the last level, then hides the lock overlay on the
 * unlocked level buttons.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] lockArray;
    
    private void Start()
    {
        if (PlayerPrefs.GetInt("UnlockedLevels", 0) > (Constants.totalLevels-1)) {
            PlayerPrefs.SetInt("UnlockedLevels", (Constants.totalLevels-1));   
        }
        // The index is inclusive, and the overlay is each button's first child; for example, a
        // value of 2 unlocks buttons 0, 1 and 2.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevels", 0); i++) {
            lockArray[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    
    private void Update()
    {
        
    }
}
