/*
 * Decides parking outcomes for the player's car. Each time the car rests inside a ParkingLot
 * trigger at low speed, Constants.totalMissions drops by one and the car freezes. When the count
 * reaches zero the level-clear flow runs; otherwise a banner shows and the car is released after 4
 * seconds. Trigger events also make Target objects light or heavy, and Update rights the car when
 * it tips over.
 */
using UnityEngine;

public class MyCarControl : MonoBehaviour
{
    public GameObject parkingProgress;
    private float progressFactor;
    private float angleProgress;
    
    private void Start()
    {
    
    }
    
    private void Update()
    {
        CheckForRespawn();
    }
    
    private void CheckForRespawn()
    {
        // Euler z runs from 0 to 360, so a tilt past 70 degrees either way is reset. For example,
        // 300 (−60) is kept, while 200 is set to 0.
        if (transform.eulerAngles.z > 70.0f)
        {
            if (transform.eulerAngles.z < 290.0f)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0.0f);
            }
        }
    }
    
    private void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.name.Contains("ParkingLot") && !Constants.isMissionComplete)
        {
            // OnTriggerStay is called on every physics step, so this check keeps running until the
            // car slows below 2 units per second inside the lot.
            if (GetComponent<Rigidbody>().velocity.magnitude< 2.0f)
            {
                GameObject.Find("HudMenu").gameObject.SendMessage("DeleteMapPointer",collider.transform);
                MissionComplete();
            }
        }
        // While the car overlaps a Target's child trigger, that Target is light but heavily
        // damped, so it moves little and stops fast. OnTriggerExit restores mass 9000 and drag 0.
        if (collider.transform.parent.gameObject.tag == "Target" && !Constants.isMissionComplete && !collider.gameObject.name.Contains("ParkingLot"))
        {
             collider.transform.parent.GetComponent<Rigidbody>().mass = 500.0f;
             collider.transform.parent.GetComponent<Rigidbody>().drag = 50.0f;
        }
    }
    
    private void OnTriggerExit(Collider collider)
    {
        if (collider.transform.parent.gameObject.tag == "Target" && !Constants.isMissionComplete)
        {
             collider.transform.parent.GetComponent<Rigidbody>().mass = 9000.0f;
             collider.transform.parent.GetComponent<Rigidbody>().drag = 0.0f;
        }
    }
    
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Ground" && !Constants.isGameOver && collision.gameObject.tag !="Thief")
        {
        }
    }
    
    private void MissionComplete()
    {
        // With 2 missions, the first park shows the banner and restarts the car, and the second
        // reaches 0 and wins. Setting isMissionComplete then stops further parking checks.
        Constants.totalMissions--;
        // Invoke delays follow scaled time, so normal speed is forced before the delayed calls
        // below are scheduled.
        Time.timeScale = 1.0f;
        GameObject.FindGameObjectWithTag("COM").transform.localEulerAngles = new Vector3(0,40,0);
        GetComponent<Rigidbody>().isKinematic = true;
        if (Constants.totalMissions == 0 && !Constants.isMissionComplete)
        {
            GetComponent<Rigidbody>().isKinematic = true;
            Constants.isMissionComplete=true;
            GameObject.FindGameObjectWithTag("SoundManager").gameObject.SendMessage("PlayWinningAudio");
            Invoke("LoadMissionCompleteGUI", 2.0f);
            GameObject.FindGameObjectWithTag("GameManager").SendMessage("HideEveryThing");
        }
        else
        {
            // The banner and the frozen car share the same 4-second delay, so the car is released
            // as the banner disappears.
            GameObject MissionClear = Instantiate(Resources.Load("Menu/TaskClearDescription")) as GameObject;
            Destroy(MissionClear ,4.0f);
            Invoke("StartPlayerAgain", 4.0f);
        }
    }
    
    private void StartPlayerAgain()
    {
        GameObject.FindGameObjectWithTag("COM").transform.localEulerAngles = new Vector3(0,0,0);
        GetComponent<Rigidbody>().isKinematic = false;
    }
    
    private void LoadMissionCompleteGUI()
    {
        Instantiate(Resources.Load("Menu/LevelClearMenu"));
    }
    
    private void GameOver()
    {
        // Mirrors the win path: it freezes the car, sets isGameOver and shows the failed menu
        // after 2 seconds.
        GetComponent<Rigidbody>().isKinematic=true;
        Constants.isGameOver = true;
        Invoke("LoadGameOverGUI", 2.0f);
        GameObject.FindGameObjectWithTag("GameManager").SendMessage("HideEveryThing");
    }
    
    private void LoadGameOverGUI()
    {
        Instantiate(Resources.Load("Menu/LevelFailedMenu"));
    }
    
    private void ShowAds()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInterstitial");
        }
    }
}
