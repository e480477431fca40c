using UnityEngine;

/// <summary>
/// On the player car's door trigger: while the cop is on foot, walking into it shows the door
/// button and walking out hides it again.
/// </summary>
public class DoorTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		if (Constants.isCharacterMode && other.gameObject.tag == "Cop") {
			GameObject.FindGameObjectWithTag("GameManager").SendMessage("ViewActivationButton");
		}
	}

	void OnTriggerExit (Collider other) {
		if (Constants.isCharacterMode && other.gameObject.tag == "Cop") {
			GameObject.FindGameObjectWithTag("GameManager").SendMessage("HideActivationButton");
		}
	}
}
