/*
 * After a random 0.1 to 1.1 second delay, starts the Animator's hammering loop at a random 0.85 to
 * 1.15 playback speed, so copies do not play in lockstep.
 */
using UnityEngine;

public class Enemy_Hammering : MonoBehaviour {

	private Animator anim;
	
	// Use this for initialization
	void Start () {		

		Invoke ("start_hammering", Random.Range (0.1f, 1.1f));
	}

	public void start_hammering ()
	{
			if (GetComponent <Animator>() != null) {
			
			anim = GetComponent <Animator>();
		
		anim.SetBool ("isHammering", true);
		
		anim.speed = Random.Range (0.85f, 1.15f);
		
			}

	
	}
}
