/*
 * Watches this rigidbody until it slows below 3 units per second within 9 units of the player,
 * then slows time and tells the player the mission is complete. A collision with an object tagged
 * "Bomb" instead explodes, sets the bus on fire and ends the game. The shared Constants flags gate
 * both paths.
 */
using UnityEngine;

public class BombBlastMission : MonoBehaviour {
	public GameObject BusFire; // Texture flame on bus 
	private Transform player;

	// Use this for initialization
	void Start () {		
		// Get Reference to the Player
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	// Update is called once per frame
	void Update () {
		if (!Constants.isGameOver && !Constants.isMissionComplete && !Constants.isGamePause) {
			CheckforLevelComplete();		
		}
	}
	
	void CheckforLevelComplete(){

		// Both limits must hold together: speed 2 at distance 8 passes, but speed 2 at distance 10
		// does not.
		if( GetComponent<Rigidbody>().velocity.magnitude < 3f && Vector3.Distance(transform.position, player.transform.position ) < 9f){
			Time.timeScale = 0.4f;	
			player.gameObject.SendMessage("MissionComplete");
		}
		
	}
	
	void OnCollisionEnter(Collision hitObject) {
		
		if (hitObject.gameObject.tag == "Bomb" && !Constants.isGameOver) {
			// Show Explosion
			GameObject explosion = (GameObject)Resources.Load("Prefabs/ExplosionMobile");
			// The position is set on the loaded prefab before Instantiate, so the copy appears at
			// the bomb; the same point is reused below as the blast centre.
			explosion.transform.position = hitObject.transform.position;
			
			Instantiate(explosion);
			
			GetComponent<Rigidbody>().AddExplosionForce(500000, explosion.transform.position, 20);
			
			Destroy(hitObject.gameObject);
			
			// Bus Burns
			BusFire.SetActive(true);
			
			// Setting this stops the completion check in Update and makes later bomb hits do
			// nothing.
			Constants.isGameOver = true;

			// Play Sound 
			GameObject.FindGameObjectWithTag("SoundManager").SendMessage("PlayBombBlastAudio");

			GameObject.FindGameObjectWithTag("Player").SendMessage("GameOver");
		}    
	}
}
