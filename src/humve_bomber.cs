/*
 * Walks a NavMeshAgent through target_pts with timed pauses, in the same way as the remote bomber.
 * On reaching the last point it stops the agent and can send game_end. If new_prefab is set, it
 * spawns that prefab at heli's position, hides heli, sends hit 1 to every object tagged Enemy_idle
 * and sends player_Shooter to every soldier.
 */
using UnityEngine;

public class humve_bomber : MonoBehaviour {

	private NavMeshAgent agent;
	
	private Vector3 next_target = Vector3.zero;
	private Animator anim;
	private bool move_to_next_target;
	private int current_target_no;
	public float speed = 0.7f;
	public Transform[] target_pts;

	/// <summary>
	/// Read with the index of the point just reached, so it needs at least target_pts.Length - 1
	/// entries.
	/// </summary>
	public float[] invoke_time;
	public bool should_run_in_end;  
	public can_game_end game_ending_power;
	public enum can_game_end
	{
		yes,
		no,
	}
	
	public GameObject new_prefab;
	public Transform heli;

	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		if(target_pts.Length > 0)
		{
			set_next_target();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(golden_bullet_mover.is_golden_bullet)
		{
			if(anim != null)
			{
				anim.speed =0.2f;
			}
			if(agent != null)
			{
				agent.speed = 0;
			}
			return;
			
		}
		if(anim != null)
		{
			anim.speed = 1.0f;
		}
		// Vector3.zero stands for no target yet, so a point at the world origin would stall the
		// walk.
		if(next_target == Vector3.zero || !move_to_next_target)
		{
			return;
		}
		
		if(move_to_next_target)
		{
			agent.speed = speed;
			float dist = Vector3.Distance(transform.position,next_target);
			if(dist <= 0.2f)
			{
				move_to_next_target = false;
				// With 4 points, indices 0 to 2 pause and continue, and index 3 runs the end
				// sequence.
				if(current_target_no + 1 < target_pts.Length)
				{
					agent.ResetPath();
					agent.Stop(true);
					if (anim != null){
						anim.SetFloat("Speed", 0);
						anim.SetBool("LookAround",true);
					}
					Invoke("set_next_target",invoke_time[current_target_no]);
					// Advanced before the delayed call, so set_next_target reads the next point.
					current_target_no ++;
				}
				else
				{
					move_to_next_target = false;
					if (agent.hasPath){
						agent.ResetPath();
						agent.Stop(true);
					}
					if (anim != null)
						anim.SetFloat("Speed", 0);
					
					if(game_ending_power == can_game_end.yes )
					{
						GameObject game_status = GameObject.FindGameObjectWithTag("game_status");
						game_status.SendMessage("game_end");
					}
					if(new_prefab != null){
						// heli must be assigned whenever new_prefab is set.
						Instantiate(new_prefab,heli.transform.position,Quaternion.identity );
						heli.gameObject.SetActive(false);


						GameObject[]enemy_list = GameObject.FindGameObjectsWithTag("Enemy_idle");
						foreach (GameObject  enemy in enemy_list)
						{

							enemy.SendMessage("hit",1);
						}



						GameObject[]player_list = GameObject.FindGameObjectsWithTag("soldier");
						foreach (GameObject  player in player_list)
						{
							// Soldiers lacking player_Shooter are skipped because a receiver is
							// not required.
							player.SendMessage("player_Shooter",SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
		
		
	}

	public void set_next_target()
	{
		if (anim != null){ 
			// Only the last leg runs at speed 0.65 when should_run_in_end is set.
			if(current_target_no == (target_pts.Length -1) && should_run_in_end)
			{
				anim.SetFloat("Speed", 1);
				anim.SetBool("Run",true);
				speed = 0.65f;
			}
			else{
			anim.SetFloat("Speed", 0.2f);
			}
			
			if(anim.GetBool("LookAround"))
			{
				anim.SetBool("LookAround",false);
			}
		}

		next_target = target_pts[current_target_no].position;
		if(agent == null)
		{
			agent = GetComponent<NavMeshAgent>();
		}
		if(agent != null)
		{
			agent.SetDestination(next_target);
		}
		else
		{
			print("agent is null");
		}
		move_to_next_target = true;
		agent.speed = speed;
	}
}
