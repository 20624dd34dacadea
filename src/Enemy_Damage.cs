/*
 * Handles a hit on a character. For a cautious character hit anywhere but part 1, it only
 * redirects that character's shooter back to the player. Otherwise the first such hit kills it:
 * the agent stops, Die plays and its AI and movement scripts are disabled. Soldier and knife tags
 * also spawn blood and add to game_status.enemy_killed. disable_scripts also fires follow-up
 * messages: retarget other enemies, throw a pipe, or make the character run.
 */
using UnityEngine;
public class Enemy_Damage : MonoBehaviour
{
	move_bwn_points two_pt_script;
	
	EnemyController enemy_controller_script;

	move_towards move_towards_script;
	
	/// <summary>
	/// Makes only the first cautious hit schedule change_the_target; later ones are ignored.
	/// </summary>
	private bool hitted;
    public bool is_ALive = true;
    private Animator anim;
    private NavMeshAgent agent;

    public GameObject blodEffect;
    public Transform bloodAnimPoint;
	public bool is_health_catious;
	
	public bool should_cntr_disable;

	public bool special_eight_level;
	public bool special_3_level;
	public bool snd_msg_to_chage_target;
	
		public bool pipe_enable;
	
		public GameObject Pipe;

		public bool run_after_end;

		public bool is_ally;

		public bool special_train_stopper;

		public bool special_parachute_enemy;

	public bool blood_not_Show;

		// Use this for initialization
		void Start ()
		{
				
		anim = GetComponent <Animator>();
		
		agent = GetComponent <NavMeshAgent>();
		
		get_all_scripts ();
			
		}

	
	public void hit (int part_no)
	{
		
			print ("enemy damage GO Name: " + gameObject.name);
			
			
			// A cautious character survives non-part-1 hits until change_the_target clears
			// is_health_catious. For example, a part-2 hit redirects it, and a part-2 hit after
			// the 0.2 s delay kills it.
			if (is_health_catious && part_no != 1) {
					if (!hitted) {
					hitted = true;
					Invoke ("change_the_target", 0.2f);
				}
				return;
			
			}
			
			
			if (is_ALive) {
				
				is_ALive = false;
				print ("*********** " + is_ALive);
				
				if (agent != null) {	
					agent.speed = 0.001f;
					agent.enabled = false;
				}
				
				// A golden bullet can leave the Animator at 0.2, so the death animation is brought
				// back to full speed.
				if (anim.speed < 1.0f) {
					anim.speed = 1.0f;
				}
				
				
				anim.SetBool ("Die", true);
			
				
				disable_scripts ();
				
				if(gameObject.CompareTag ("soldier")){
					
					if(Constants.isBloodOn() && !blood_not_Show)
						Instantiate (blodEffect, bloodAnimPoint.position, Quaternion.identity);
					
					game_status.enemy_killed++;
					
					if(special_parachute_enemy){ gameObject.SendMessage( "Enemy_dead");}
					
				}
				if(gameObject.CompareTag ("knife_Attack")){
					
					if(Constants.isBloodOn())
						
						Instantiate (blodEffect, bloodAnimPoint.position, Quaternion.identity);
					
					game_status.enemy_killed++;
					
				}
				
				if(gameObject.CompareTag ("target_hit_with_knife")){
					
					if(Constants.isBloodOn())
						
						Instantiate (blodEffect,  bloodAnimPoint.position, Quaternion.identity);
					
					game_status.enemy_killed++;
					
				}
				
				
				if(gameObject.CompareTag ("Enemy")){
					
					
				}
				
				
			
			
			}
	}

	public void get_all_scripts ()
	{  
	
	if (gameObject.GetComponent <move_bwn_points>() != null) {
		
		two_pt_script = gameObject.GetComponent <move_bwn_points>();
			
		}



		if (gameObject.GetComponent <EnemyController>() != null) {
			
		enemy_controller_script = gameObject.GetComponent <EnemyController>();
			
			}


			if (gameObject.GetComponent <move_towards>() != null) {
			
			move_towards_script = gameObject.GetComponent <move_towards>();
			
			}

	
	}


	public void disable_scripts ()
	{  
		// True unless both special flags are set and the character is alive; from hit, is_ALive is
		// already false, so the block always runs on that path.
		if(!special_eight_level || !special_3_level || !is_ALive ){

		if (two_pt_script != null) {
			
			two_pt_script.enabled = false;
			
		}
		
		
		
		
		// The controller is disabled while the game is running, or after game end if
		// should_cntr_disable or special_train_stopper is set.
		if (enemy_controller_script != null && (!ingame_gui.is_game_end||should_cntr_disable)) {
			
			
							enemy_controller_script.enabled = false;
			}else if (special_train_stopper && enemy_controller_script != null) {

			enemy_controller_script.enabled = false;
				
		}
			
		if (move_towards_script != null) {
				
				move_towards_script.enabled = false;
				
			}
				
		if (gameObject.GetComponent <KnifeAtcker>() != null) {
			
			gameObject.GetComponent <KnifeAtcker>().enabled = false;
			}
				
		if (GetComponent <NavMeshAgent>() != null) {
				
				agent.speed = 0.001f;
		
			GetComponent <NavMeshAgent>().enabled = false;
			}
				
		
				if (GetComponent <Animator>() != null) {
					anim.SetFloat ("Speed", 0.0f);
			anim.SetBool ("Shoot", false);
					
			}
				
		

		if (GetComponent <chopper_hitter>() != null) {
			GetComponent <chopper_hitter>().enabled = false;
		}
		
		
		
		if (GetComponent <Enemy_idle_animation>() != null) {
			
			GetComponent <Enemy_idle_animation>().enabled = false;
			
		}
		if (GetComponent <Train_Blast>() != null) {
			GetComponent <Train_Blast>().enabled = false;
		}
		
		if (GetComponent <Enemy_Shoot_After_Run>() != null) {
			GetComponent <Enemy_Shoot_After_Run>().enabled = false;
		}
		
		if (GetComponent <Chat_And_Shoot>() != null) {
			GetComponent <Chat_And_Shoot>().enabled = false;
		}
		
		
		if (GetComponent <Enemy_Speaker_movetowords>() != null) {
			GetComponent <Enemy_Speaker_movetowords>().enabled = false;
		}
		
		if (GetComponent <move_bwn_points_special>() != null) {
			GetComponent <move_bwn_points_special>().enabled = false;
		}
		
		
			// Check_sequence is called before the component is turned off.
			if (GetComponent <Enemy_move_angle_controller>() != null) {
				GetComponent <Enemy_move_angle_controller>().Check_sequence(); 
				GetComponent <Enemy_move_angle_controller>().enabled = false;
			}
			
			
			if (GetComponent <Civilision_move_in_Protocol>() != null) {
				GetComponent <Civilision_move_in_Protocol>().enabled = false;
			}
			
		}

		if (GetComponent <enemy_remote_bomber>() != null) {
			GetComponent <enemy_remote_bomber>().enabled = false;
		}
		


		if (snd_msg_to_chage_target) {
		send_msg_to_all ();
		}
		
		if (Pipe != null && pipe_enable) {
			Pipe.gameObject.SendMessage ("pipe_ThroughAway", SendMessageOptions.DontRequireReceiver);
		}
		
			// Called from hit, is_ALive is false, so you_should_run is sent only when
			// disable_scripts runs on a living character.
			if (run_after_end && is_ALive) {
			gameObject.SendMessage ("you_should_run", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void change_the_target ()
	{
		hitted = true;
		
		is_health_catious = false;
		
		gameObject.SendMessage ("target_changed", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Only for the two special levels: restores normal time and animation speed, then starts this
	/// object's player_Shooter reaction.
	/// </summary>
	public void make_full_speed_anim()
	{print ("called");
		if (special_eight_level || special_3_level) {
		
		Time.timeScale = 1.0f;
		
		anim.speed = 1.0f;
		
		gameObject.SendMessage ("player_Shooter");
		}
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Every Enemy-tagged object gets make_soldier_target, so their EnemyControllers aim at the
	/// soldier.
	/// </summary>
	public void send_msg_to_all ()
	{
		GameObject[] all_enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		
		foreach (GameObject go in all_enemies) {
			
			go.SendMessage ("make_soldier_target", SendMessageOptions.DontRequireReceiver);
			
		}
		
	}

	public bool get_is_alive ()
	{
		return is_ALive;
		
	}
}
