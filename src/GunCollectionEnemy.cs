using UnityEngine;

/// <summary>
/// On an enemy's weapon: at every shot the fire effect shows toward the target for a moment and the
/// shot sound plays.
/// </summary>
public class GunCollectionEnemy : MonoBehaviour {

	public GameObject fire_effect;
	public AudioSource shot_sound;
	public float effect_time = 0.1f;

	public void GunFiredShowEffects (Transform target) {
		if (fire_effect != null) {
			fire_effect.transform.LookAt (target.position);
			fire_effect.SetActive (true);
			CancelInvoke ("HideEffect");
			Invoke ("HideEffect", effect_time);
		}
		if (shot_sound != null && Constants.isAudioOn ()) {
			shot_sound.Play ();
		}
	}

	void HideEffect () {
		fire_effect.SetActive (false);
	}
}
