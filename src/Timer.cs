/*
 * Counts down the level's time limit each frame while play is active, showing minutes, seconds and
 * hundredths and filling a bar with the remaining share. The limit comes from a per-level table
 * indexed by the saved current level. Once under one second remains, it sends GameOver to the
 * player, zeroes the display, sets gameOverReason to 2 and stops counting.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
		public float GameStartTime;
		public UIFilledSprite timerBar;
		float minutes;
		float seconds;
		float fraction;
		bool isTimeUp;
		int currentLevelTime;
		public GameObject timerLabel;
		private UILabel timerText;

		void Start ()
		{
				isTimeUp = false;

				// Levels are numbered from 1, so level 1 reads table entry 0.
				currentLevelTime = Constants.timePerLevel [PlayerPrefs.GetInt ("CurrentLevel", 0) - 1];

				timerText = timerLabel.GetComponent<UILabel> ();
		}

		void FixedUpdate ()
		{

		}

		void Update ()
		{

				if (!Constants.isGameOver && !Constants.isMissionComplete && !Constants.isGamePause && !isTimeUp) {
						CountDown ();


						if (GameStartTime < 1) {
								GameObject.FindGameObjectWithTag ("Player").gameObject.SendMessage ("GameOver");
								timerLabel.GetComponent<UILabel> ().text = string.Format ("{0:00}:{1:00}:{2:00}", 0, 0, 0);
								timerBar.fillAmount = 0;
								Constants.gameOverReason = 2;
								isTimeUp = true;

						}
				}
		}

		void CountDown ()
		{
				
				// Remaining time: with a limit of 90, a mission screen time of 5 and 20 seconds
				// since load, |20 - 90 - 5| = 75, shown as 01:15:00 with the bar at 75/90.
				GameStartTime = Mathf.Abs (Time.timeSinceLevelLoad - currentLevelTime - Constants.missionScreenTime);

				minutes = Mathf.FloorToInt (GameStartTime / 60F);
				seconds = Mathf.FloorToInt (GameStartTime % 60F);
				fraction = Mathf.FloorToInt ((GameStartTime * 100) % 100);

				timerText.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);

				timerBar.fillAmount = GameStartTime / currentLevelTime;
		}
}
