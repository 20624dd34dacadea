/*
 * Flies the same straight-line waypoint path as the plain helicopter system. Once the last point
 * is reached, it waits one second and then activates every object in objects_enable.
 */
using UnityEngine;

public class heli_waypoint_system_landing : MonoBehaviour {

	public Transform[] heli_way_points;
	public GameObject[] objects_enable;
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
		if(current_waypoint < heli_way_points.Length)
		{
			target_point = heli_way_points[current_waypoint].position;
			is_running = true;
			current_waypoint ++;
		}
		else
		{
			// Reached only after the last point, or from Start if the array is empty; is_running
			// is false by then, so Update never calls next_waypoint again and this fires once.
			Invoke("set_active",1);
		}
		
	}
	private void set_active()
	{
		foreach ( GameObject obj in objects_enable)
		{
			obj.SetActive(true);
		}
	}
}
