/*
 * Moves this object in straight lines through heli_way_points at speed units per second. It snaps
 * onto each point once it is within 0.05 and then heads for the next one, and after the last point
 * it stays where it is.
 */
using UnityEngine;

public class heli_waypoint_system : MonoBehaviour {

	public Transform[] heli_way_points;
	private int current_waypoint;
	private Vector3 target_point = Vector3.zero;
	public float speed = 1;
	private bool is_running;



	// Use this for initialization
	void Start () {
		next_waypoint();
	}
	
	// Update is called once per frame
	void Update () {
		if(is_running)
		{
			float dist = Vector3.Distance(transform.position , target_point);
			if(dist < 0.05f || transform.position == target_point)
			{
				transform.position = target_point;
				is_running = false;
				next_waypoint();
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position , target_point,(speed  * Time.deltaTime));
			}
		}
	}

	public void next_waypoint()
	{
		// current_waypoint counts the points already handed out, so once it equals the array
		// length no target is set and is_running stays false.
		if(current_waypoint < heli_way_points.Length)
		{
			target_point = heli_way_points[current_waypoint].position;
			is_running = true;
			current_waypoint ++;
		}

	}
}
