/*
 * When an object tagged target1 enters, sends player_Shooter to the assigned enemy and zeroes that
 * enemy's Animator Speed parameter if it has an Animator.
 */
using UnityEngine;
public class Detect_Trigger : MonoBehaviour
{
	public GameObject enemy;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

	void OnTriggerEnter ( Collider other)
	{
		if (other.gameObject.CompareTag ("target1") && enemy != null) {
			enemy.gameObject.SendMessage ("player_Shooter");
			if (enemy.GetComponent <Animator>() != null)
				enemy.GetComponent <Animator>().SetFloat ("Speed", 0.0f);
		}
	}

	
	void OnCollisionEnter (Collision col)
	{
		print ("is collision");
	}
	
}
