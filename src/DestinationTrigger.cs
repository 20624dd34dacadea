/*
 * When a collider enters, sends its object a command chosen by this trigger's own tag: LeftRotate,
 * RightRotate or SitDown. The trigger then disables its BoxCollider so that it acts once. Any
 * other tag does nothing and leaves the collider on.
 */
using UnityEngine;
using System.Collections.Generic;
public class DestinationTrigger : MonoBehaviour
{
	public ActivityEnemy enemy;
	private static Dictionary<string, int> gl;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

	void OnTriggerEnter (Collider collider)
	{
		print ("collider: " + collider.gameObject.name);
		// The enemy field is replaced on every entry by the entering object's ActivityEnemy, and
		// the message goes to that object.
		enemy = collider.gameObject.GetComponent <ActivityEnemy>();
		switch (this.gameObject.tag) {
			
		case "LeftRotate":
			enemy.SendMessage ("LeftRotate");
			
			this.gameObject.GetComponent <BoxCollider>().enabled = false;
			
			break;
		
		case "RightRotate":
			enemy.SendMessage ("RightRotate");
			
			this.gameObject.GetComponent <BoxCollider>().enabled = false;
			
			break;
		
		case "Sit":
			enemy.SendMessage ("SitDown");
			
			this.gameObject.GetComponent <BoxCollider>().enabled = false;
			
			break;
		
		
		}
		
	


	
	}
	
	
	
}
