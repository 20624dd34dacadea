/*
 * Holds the movement data that Civilision_move_in_Protocol reads from each waypoint: a speed
 * copied at Start, a child target, and a destination set by on_change_destination.
 */
using UnityEngine;



public class Enemy_Properties : MonoBehaviour
{

	
	// Use this for initialization
		
		
	void Start ()
	{
		
		// Overwrites the 0.25 default, so the object needs a move_towards_not_lookat component.
		speed_value = GetComponent <move_towards_not_lookat > ().speed;
		
		
				
	}
	
	
	
	public GameObject child;
	
	public Vector3 current_destination_value;
	
	public float speed_value =0.25f;
		
		
		
	public void on_change_destination (Vector3 target)
	{
		print ("on_change_direction");
		
		current_destination_value = target;
		
	}
}
