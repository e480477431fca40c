using UnityEngine;

public class ControlManager : MonoBehaviour {
	public GameObject[] carControls;
	public GameObject[] characterControls;
	
	
	// Use this for initialization
	void Start () {
		// Character mode is shown first, then the activation button is hidden, so the level starts
		// on foot without it.
		ActivateCharaterControls();
		HideActivationButton();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void ActivateCharaterControls ()
	{
		// deactivate all car controls
		for (int i = 0; i < carControls.Length; i++) 
		{
			carControls[i].SetActive(false);
		}
		
		// activate all character controls
		for (int i = 0; i < characterControls.Length; i++) 
		{
			characterControls[i].SetActive(true);
		}
	}
	
	void ActivateCarControls ()
	{
		//active all car controls
		for (int i = 0; i < carControls.Length; i++) 
		{
			carControls[i].SetActive(true);
		}
		
		// deactivate all character controls
		for (int i = 0; i < characterControls.Length; i++) 
		{
			characterControls[i].SetActive(false);
		}
	}
	
	void ViewActivationButton () 
	{
		// view activation button specified in the character control array
		characterControls[ characterControls.Length - 1 ].SetActive(true);
	}
	
	void HideActivationButton () 
	{
		// hide activation button specified in the character control array
		characterControls[ characterControls.Length - 1 ].SetActive(false);
	}
}
