using UnityEngine;

/// <summary>
/// A character that DestinationTrigger turns left or right and sits down.
/// </summary>
public class ActivityEnemy : MonoBehaviour {

	void LeftRotate () {
		transform.eulerAngles = transform.eulerAngles + new Vector3(0, -90, 0);
	}

	void RightRotate () {
		transform.eulerAngles = transform.eulerAngles + new Vector3(0, 90, 0);
	}

	void SitDown () {
		if (GetComponent <Animator>() != null) {
			GetComponent <Animator>().SetBool ("Sitting", true);
		}
	}
}
