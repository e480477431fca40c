using UnityEngine;

/// <summary>
/// On the Menu/Loading prefab: loads the scene that Constants.scenetoload names, 0 the menu and 1
/// the game.
/// </summary>
public class Loading : MonoBehaviour {

	void Start () {
		Application.LoadLevel(Constants.scenetoload);
	}
}
