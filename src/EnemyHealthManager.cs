/*
 * Damages an enemy vehicle when a faster Player-tagged body hits it, using a child Slider as its
 * health bar. At zero health it breaks apart: the wheels become loose physics objects, the body is
 * blasted, and the HUD, sound manager and player are told by SendMessage. DestroyedStatus keeps a
 * wrecked enemy from taking further hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthManager : MonoBehaviour 
{
	public Transform wheelsTransform;
	public GameObject wheelColliderTransform;
	public bool DestroyedStatus;
	public float destructionFactor;


	// Use this for initialization
	void Start () 
	{
		DestroyedStatus=false;
	}
	
	void Update ()
	{
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Player" && !DestroyedStatus && !Constants.isGameOver &&
		   !Constants.isMissionComplete)
		{
			// Damage counts only when the player is moving faster than this enemy, so an enemy
			// ramming a slower player loses nothing.
			if(this.GetComponent<Rigidbody>().velocity.magnitude < collision.gameObject.GetComponent<Rigidbody>().velocity.magnitude)
			{
				transform.GetComponentInChildren<Slider>().value -= destructionFactor;
			}

			if(transform.GetComponentInChildren<Slider>().value == 0)
			{
				ActivateDestructionMode();
			}

		}
	}

	void ActivateDestructionMode()
	{
		transform.GetComponent<AIScript>().enabled = false;
		// Each wheel child gets its Rigidbody and BoxCollider before DetachChildren, since
		// GetChild can no longer reach them once detached; children 0 and 1 are pushed along -x, 2
		// and 3 along +x, and wheelsTransform needs at least four children.
		wheelsTransform.GetChild(0).gameObject.AddComponent<Rigidbody>().AddForce(-100f,0f,0f);
		wheelsTransform.GetChild(1).gameObject.AddComponent<Rigidbody>().AddForce(-100f,0f,0f);
		wheelsTransform.GetChild(2).gameObject.AddComponent<Rigidbody>().AddForce(100f,0f,0f);
		wheelsTransform.GetChild(3).gameObject.AddComponent<Rigidbody>().AddForce(100f,0f,0f);
		wheelsTransform.GetChild(0).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.GetChild(1).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.GetChild(2).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.GetChild(3).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.DetachChildren();
		this.gameObject.GetComponent<Rigidbody>().AddExplosionForce(5000f,this.transform.position,20f);
		wheelColliderTransform.gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("SoundManager").SendMessage("PlayHumanHitAudio");
		DestroyedStatus = true;
		transform.GetComponent<EnemyHealthManager>().enabled = false;
		GameObject.FindGameObjectWithTag("HudMenu").gameObject.SendMessage("DeleteMapPointer",transform);
		GameObject.FindGameObjectWithTag("Player").SendMessage("MissionComplete");
	}


}
