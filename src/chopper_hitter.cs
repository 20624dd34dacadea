/*
 * Walks a soldier by NavMeshAgent to target, then has him sit, face chopper_lookAt and, after
 * hit_time seconds, fire a rocket at it. 1.5 seconds later a bomb effect appears at the chopper
 * and heli and Soldier are hidden, and 1.4 seconds after that game_end is sent to the game_status
 * object. With the default hit_time of 5, game over follows arrival by 7.9 seconds.
 */
using UnityEngine;

public class chopper_hitter : MonoBehaviour {
	public float speed=1f;
	public Transform target;
	public Transform chopper_lookAt;
	private NavMeshAgent agent;
	private Animator anim;
	public float hit_time=5;
	private bool move_towards_target,wait_for_shoot, waiting_for_shoot, reached;
	
	public GameObject bomb_prefeb,heli,Soldier,rocket_prefab;
	public Transform rocket_pos;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		anim.SetFloat("Speed", 1f);
		anim.SetBool("Run",true);
		agent.SetDestination(target.position);
		agent.speed = speed;
		move_towards_target =true;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	    // While the golden bullet is active, this soldier slows to 0.2 animation speed and stops
	    // moving; a soldier still on his way gets both speeds back afterwards.
	    if(golden_bullet_mover.is_golden_bullet){
			if(anim!=null){
				anim.speed = 0.2f;
			}
			
			if(agent!=null){
				agent.speed = 0;
			}
		}else{
			if(move_towards_target){
				anim.speed = 1f;
				agent.speed = speed;
				check_target_reached();
			}
		}
	}
	
	/// <summary>
	/// Arrival means being within 0.3 units. reached keeps this block from running twice, and the
	/// path is cleared so the agent stays put.
	/// </summary>
	void  check_target_reached (){
		float distance  = Vector3.Distance(transform.position, target.position);
		if(distance < 0.3f && !reached){
			move_towards_target =false;
			reached = true ;
			agent.ResetPath();
			anim.SetBool("Run",false);
			anim.SetFloat("Speed", 0f);
			anim.SetBool("Sitting",true);
			waiting_for_shoot=true;
			transform.LookAt(chopper_lookAt.position);
			Invoke("hit_the_chopper",hit_time);
		}
	}
	
	public void hit_the_chopper()
	{
		// Once the game has ended, the shot and the whole bomb and game-over chain are skipped.
		if(!ingame_gui.is_game_end){
			anim.speed = 0.3f;
		   anim.SetBool("Shoot" , true);
		   transform.LookAt(chopper_lookAt.position);
		   
		   if(rocket_prefab!=null){
			   print("*****************nnn***********");
			   Instantiate(rocket_prefab, rocket_pos.position, Quaternion.identity);
			}
		   
		Invoke("calling_bomb_effect",1.5f);
		}
	}
		
	
	public void calling_gameOver()
	{
	   GameObject gameStatus = GameObject.FindGameObjectWithTag("game_status");
	   gameStatus.SendMessage("game_end");
	}
	
	void calling_bomb_effect()
	{
		// Without a bomb prefab nothing is hidden, but game over is still scheduled.
		if(bomb_prefeb!=null)
		{
		   Instantiate(bomb_prefeb, chopper_lookAt.position, Quaternion.identity);
		   if(heli!=null)
		   {
		      heli.SetActive(false);
		   }
		   if(Soldier!=null)
		   {
		      Soldier.SetActive(false);
		   }
		}	
		Invoke("calling_gameOver",1.4f);
	}
}
