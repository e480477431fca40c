/// <summary>
/// Game state shared by the scripts. The fields are static, so they keep their values across scene
/// loads; GameManager resets the per-level ones when a level starts.
/// </summary>
public static class Constants
{
	public static bool isGameOver;
	public static bool isMissionComplete;
	public static bool isGamePause;
	public static bool isCharacterMode;
	public static int totalMissions;
	public static float steeringInput;
	public static float missionScreenTime;
	// 2 when the level timer ran out.
	public static int gameOverReason;
	// Scene the loading screen opens: 0 the menu, 1 the game.
	public static int scenetoload;
	public static int totalLevels = 20;

	// Seconds allowed for each level, indexed by CurrentLevel - 1.
	public static int[] timePerLevel = {
		120, 120, 120, 120, 120,
		150, 150, 150, 150, 150,
		180, 180, 180, 180, 180,
		210, 210, 210, 210, 210
	};

	// Mission briefing for each level, indexed by CurrentLevel - 1.
	public static string[] DescriptionPerLevel = {
		"Get into the police car and park it in the marked spot.",
		"Drive to the station and park in the marked spot.",
		"Park the police car between the parked cars.",
		"Reach the parking lot across town and park there.",
		"Park the police car in the narrow spot by the road.",
		"Drive through the traffic and park in the marked spot.",
		"Park the police car on the hill before time runs out.",
		"Find the parking lot behind the station and park there.",
		"Park the police car in each of the marked spots.",
		"Drive around the block and park in the marked spot.",
		"Park the police car in the tight corner spot.",
		"Reach the parking lot by the bridge and park there.",
		"Park the police car between the trucks.",
		"Drive to the harbour and park in the marked spot.",
		"Park the police car in each of the marked spots.",
		"Drive up the ramp and park in the marked spot.",
		"Park the police car on the upper road before time runs out.",
		"Drive across town and park in each of the marked spots.",
		"Park the police car on the hill road in the marked spot.",
		"Drive through the city and park in the last marked spot."
	};
}
