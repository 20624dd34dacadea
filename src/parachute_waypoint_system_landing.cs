/*
 * Moves a parachuting figure through parachute_way_points in order, then lands it. Unless it was
 * killed on the way, it then fires on its victim and ends the game a second later. Update steps
 * toward target_point and calls next_waypoint on arrival. next_waypoint advances current_waypoint
 * and calls set_deactive once the points run out. Movement freezes while
 * golden_bullet_mover.is_golden_bullet is set.
 */
using UnityEngine;

public class parachute_waypoint_system_landing : MonoBehaviour {
	public Transform[] parachute_way_points;
	public float speed =1;
	public GameObject[] objects_enable;
	int current_waypoint;
	bool is_running;
	public bool is_active;
	Animator anim;
	
	public GameObject parachute;
	public GameObject victum;
	Vector3 target_point = Vector3.zero;
	public bool is_dead;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		
		next_waypoint();
			
	}
	
	// Update is called once per frame
	void Update () {
		
		if(golden_bullet_mover.is_golden_bullet==true)
			return;
		
	if(is_running==true)
	{
			float distance = 0;
			distance = Vector3.Distance(transform.position, target_point);
			
			
			
			if(distance<0.05f||transform.position == target_point)
			{
				transform.position = target_point;
				is_running=false;
				next_waypoint();
			}
			else
				transform.position = Vector3.MoveTowards(transform.position, target_point, Time.deltaTime * speed);
		
	}//is_run
	
	}

	/// <summary>
	/// Example with three points. Start targets point 0 and leaves the index at 1. Arriving there
	/// targets point 1, and the index becomes 2, which equals Length − 1, so set_active runs one
	/// second later. Arriving at point 1 targets point 2, and the index becomes 3. The next arrival
	/// finds 3 not below 3, so the figure lands.
	/// </summary>
	public void next_waypoint()
	{
		print("length: " + parachute_way_points.Length);
		print("current_waypoint: " + current_waypoint);
		
		if(current_waypoint<parachute_way_points.Length)
		{
			target_point = parachute_way_points[current_waypoint].position;
			is_running = true ;
			
			current_waypoint++;
		}
		else
		{
			set_deactive();
		}
		
		// it means its last way point
		if(current_waypoint == (parachute_way_points.Length-1))
		{
			Invoke("set_active",1);
		}
		
	}
	
	void set_active()
	{
		if(objects_enable!=null&&is_active==false)	
		foreach(GameObject child in objects_enable)
		{
			child.SetActive(true);
			is_active=true;
		}
		
	}
	
	void set_deactive()
	{
		parachute.SetActive(false);
		shoot_active();
		if(anim!=null)
		anim.SetBool("Die_onEarth",true);
		  
	}

	
	public void  shoot_active()
	{
		// Enemy_dead sets is_dead. A figure shot before landing therefore neither fires nor
		// triggers game over.
		if(is_dead==true)
			return;
		
		transform.SendMessage("player_Shooter");
		victum.SendMessage("hit",1,SendMessageOptions.DontRequireReceiver);
		Invoke("calling_gameOver",1);
	}

	public void	Enemy_dead()
	{
		is_dead=true;
		speed = 1;
	}
	
	public void calling_gameOver()
	{
		print("calling gameover");
		GameObject game_status = GameObject.FindGameObjectWithTag("game_status");
		game_status.SendMessage("game_end");
	}

}
