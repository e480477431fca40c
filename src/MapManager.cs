using UnityEngine;

/// <summary>
/// On the HudMenu object: the map's pointers. Each target's pointer is kept at the target's index.
/// </summary>
public class MapManager : MonoBehaviour {

	public GameObject copPointer;
	public GameObject carPointer;
	public Transform[] targets;
	public GameObject[] targetPointers;

	void ActivatePlayerCar () {
		copPointer.SetActive(false);
		carPointer.SetActive(true);
	}

	void DeleteMapPointer (Transform target) {
		for (int i = 0; i < targets.Length; i++) {
			if (targets[i] == target) {
				targetPointers[i].SetActive(false);
			}
		}
	}
}
