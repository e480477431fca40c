using UnityEngine;

/// <summary>
/// On the root of each Levels/Level0N prefab: the number of tasks that finish the level.
/// </summary>
public class LevelMissions : MonoBehaviour {

	public int missions;

	void Awake () {
		Constants.totalMissions = missions;
	}
}
