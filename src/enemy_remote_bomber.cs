/*
 * Walks a NavMeshAgent through target_pts in order, pausing at each intermediate point for a set
 * time before set_next_target starts the next leg. Update watches the distance to the current
 * target, and when it reaches the last point it stops the agent. It can then send game_end to the
 * object tagged game_status, and can spawn new_prefab at heli's position and hide heli. When
 * is_enemy_die_with_bomb is set, snd_msg then hits every Enemy-tagged object.
 */
using UnityEngine;

public class enemy_remote_bomber : MonoBehaviour {

	private NavMeshAgent agent;
	
	private Vector3 next_target = Vector3.zero;
	private Animator anim;
	private bool move_to_next_target;
	private int current_target_no;
	public float speed = 0.7f;
	public Transform[] target_pts;

	/// <summary>
	/// Indexed by the point just reached, so it needs at least target_pts.Length - 1 entries; with
	/// 3 points, invoke_time[0] and [1] are read.
	/// </summary>
	public float[] invoke_time;
	public bool should_run_in_end; 
	public bool is_enemy_die_with_bomb; 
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
		// While the golden bullet is active the agent is frozen and the animation slowed; speed is
		// restored on the next frame movement resumes, the animation's on the next normal frame.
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
		// Vector3.zero means no target has been set yet, so a target point placed exactly at the
		// world origin would never be tracked.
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
				// With 3 points, reaching index 0 or 1 schedules the next leg, and reaching index
				// 2 falls through to the end branch.
				if(current_target_no + 1 < target_pts.Length)
				{
					agent.ResetPath();
					agent.Stop(true);
					if (anim != null){
						anim.SetFloat("Speed", 0);
						anim.SetBool("LookAround",true);
					}
					Invoke("set_next_target",invoke_time[current_target_no]);
					// The index advances at once, so set_next_target, when it runs after the
					// delay, reads the following point.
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
						if(is_enemy_die_with_bomb)
						{
							snd_msg();
						}
					}
				}
			}
		}
		
		
	}

	public void set_next_target()
	{
		if (anim != null){ 
			// Only the final leg (index Length - 1) switches to the run animation and overrides
			// speed with 0.65; earlier legs use the slow walk value.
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
		// The speed is applied again here because Update also resets it on each moving frame.
		agent.speed = speed;
	}

/// <summary>
/// Sends hit with damage 1 to every object tagged Enemy, including this one if it carries that tag.
/// </summary>
public void  snd_msg(){
GameObject[] list = GameObject.FindGameObjectsWithTag ("Enemy");

		foreach (GameObject enemy in list)
		{
			enemy.SendMessage ("hit",1);
		}
}
}
