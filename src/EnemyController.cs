/*
 * Drives one enemy's reaction after it receives player_Shooter: depending on instanceOfEnumEnemy
 * it shoots in place, or runs by NavMeshAgent to the nearest hide point and then shoots, stops or
 * ends the game. in_action_mode is the state that Update reads. MoveToHideTarget and MoveToTarget
 * set a running mode, and run_sheeda_run checks for arrival every frame. PerformShooting
 * reschedules itself and raises the Animator's Shoot flag. EnemyShoot raycasts at shooting_target
 * and sends game_end after enough hits. While a golden bullet is active, all of this pauses.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour
{
	public enum EnemyType
	{
		IdleEnemy,
		MoveEnemy,
		HideAndShoot,
		NoShoot,
		StopToMove_And_Shoot
	}
	
	public EnemyType instanceOfEnumEnemy;
	[HideInInspector]
	public Transform center_point;
	public Transform[] targetHidePositions;

	public GameObject enemyShootingPoint;
	[HideInInspector]
	public GameObject player;
	public GameObject weapons;
	
	private int target_pt_no;
	
	/// <summary>
	/// True while the enemy is still more than 0.3 units from running_target; Update only applies
	/// run speed and animation while it is set.
	/// </summary>
	private bool iS_Hide_Position;

	private Animator anim;
	
	private NavMeshAgent agent;
	
	private Vector3 running_target = Vector3.zero;

	/// <summary>
	/// 0 idle (no Update case), 1 arrived and holding, 2 running as MoveEnemy, 3 running as
	/// HideAndShoot, 4 running as NoShoot.
	/// </summary>
	private int in_action_mode;



	public bool is_enemy_Run_Speed_special;
	
	public string shoot_target_tag = "Player";
	public string gameover_target = "Player";
	
	private  GameObject shooting_target;
	/// <summary>
	/// EnemyShoot sends game_end once this many raycast hits have been counted against a target
	/// tagged gameover_target.
	/// </summary>
	public int fire_lose_count = 7;
	  private int shoot_count;

	public bool is_player_shooter;

	public bool special_look_object_taget;

	public GameObject Special_look_at_target;

	/// <summary>
	/// Once set, MoveToHideTarget and MoveToTarget end without moving, even after the component is
	/// enabled again.
	/// </summary>
	bool isCalledDisable;
	void OnDisable(){
		isCalledDisable = true;
		CancelInvoke("PerformShooting");
	}

	
	void Start ()
	{
	
		anim = GetComponent <Animator>();
		
		agent = GetComponent <NavMeshAgent>();
		
		player = GameObject.FindGameObjectWithTag ("Player");
		
		if (transform.Find ("center_point") != null) {
		
			center_point = transform.Find ("center_point");
		}
			
		
		
		// With special_look_object_taget, Special_look_at_target is used only if some object
		// carries shoot_target_tag; otherwise shooting_target stays unassigned.
		if (special_look_object_taget) {
			if(GameObject.FindGameObjectWithTag (shoot_target_tag) != null){
				shooting_target = Special_look_at_target;
			}
		}else if(GameObject.FindGameObjectWithTag (shoot_target_tag) != null){
			shooting_target = GameObject.FindGameObjectWithTag (shoot_target_tag);
			print("gameobject : " + shooting_target.name + "tage :" + shooting_target.transform.root.gameObject.name);
		} else {
			shooting_target = GameObject.FindGameObjectWithTag ("Player");
		}
	}
	
	void Update ()
	{
		if (golden_bullet_mover.is_golden_bullet) {
			anim.speed = 0.2f;
			if (iS_Hide_Position  && agent != null) {
				iS_Hide_Position = false;
				agent.speed = 0.01f;
				agent.Stop (true);
			
			}
			// Dropping to mode 0 means a run cut off by the golden bullet does not resume by
			// itself afterwards.
			in_action_mode = 0;
			return;
		}
		
		switch (in_action_mode) {
			case 1:
			break;
	
		case 2:
			run_sheeda_run () ;
			if(iS_Hide_Position){
				if (is_enemy_Run_Speed_special) {
						agent.speed = 0.7f;
				}	
				else{
					agent.speed = 1.1f;
				}
				anim.SetBool ("Run", true) ;
			}
			break;

		case 3:
				run_sheeda_run();
				if(iS_Hide_Position){
					agent.speed = 0.6f;
					anim.SetFloat ("Speed",0.7f) ;
					anim.SetBool ("Run", true) ;
				}
			break;

		case 4:
				run_sheeda_run();
				if(iS_Hide_Position){
					agent.speed = 0.6f;
				anim.SetFloat ("Speed",0.7f) ;
				anim.SetBool ("Run", true) ;
				}
			break;


		}

	}

	public void run_sheeda_run ()
	{
		
		float targetDist = Vector3.Distance (transform.position,running_target);
		
		// The 0.3-unit threshold decides arrival; what happens next depends only on the enemy
		// type, not on the current mode.
		if (targetDist > 0.3f) {
					iS_Hide_Position = true;
		}else if (instanceOfEnumEnemy == EnemyType.HideAndShoot) {
				print("Reached Hide & Shoot ");
				in_action_mode = 1;
				
				iS_Hide_Position = false;

				if (anim != null) {
						anim.SetFloat ("Speed", 0.0f);
					anim.SetBool ("Run", false);
				}
				
				if (agent != null) {	
					agent.Stop (true);
				}
				
				PerformShooting ();
		}else if (instanceOfEnumEnemy == EnemyType.MoveEnemy) {
			print("Reached  ");
			
			iS_Hide_Position = false;
			
			in_action_mode = 0;

			if (anim != null) {
				anim.SetFloat ("Speed", 0.0f);
				
				anim.SetBool ("Run", false);
			}
			
			if (agent != null) {
				
				agent.Stop (true);
			}

				// A MoveEnemy that reaches its hide point ends the game.
				GameObject game_status = GameObject.FindGameObjectWithTag ("game_status");

				game_status.SendMessage ("game_end");
			
			if (agent.hasPath) {
				agent.ResetPath ();
			}
			
		}else if (instanceOfEnumEnemy == EnemyType.NoShoot) {
			print ("Reached Hide & no Shoot ");
			in_action_mode = 1;
			iS_Hide_Position = false;
			if (anim != null) {
				anim.SetFloat ("Speed", 0.0f);
				anim.SetBool ("Run", false);
			}
			
			if (agent != null) {
				agent.Stop (true);
			}
		}
		
	}


	/// <summary>
	/// Entry point, reached by SendMessage from triggers and other enemies. is_player_shooter turns
	/// it into a no-op. After the switch, DisableScripts runs for every type, so the waypoint
	/// movers stop whichever branch was taken.
	/// </summary>
	public void player_Shooter ()
	{
		if (is_player_shooter) {
			return;
		}
		
		print ("shoot");
		switch (instanceOfEnumEnemy) {
		case EnemyType.IdleEnemy:
			PerformShooting ();
			break;
		case EnemyType.StopToMove_And_Shoot:
			DisableScripts ();
			PerformShooting ();
			print("StopToMove_And_Shoot");
			break;
			
		case EnemyType.MoveEnemy:
				
				StartCoroutine (MoveToHideTarget ());
				
				
			
			break;
			
			
		case EnemyType.HideAndShoot:
				StartCoroutine (MoveToHideTarget ());
			print("hide& shoot");

			break;
			
			
		case EnemyType.NoShoot:
			
			// NoShoot only runs if the first hide point is set; it also sends Box_ThroughAway to
			// every Box-tagged object.
			if (targetHidePositions.Length > 0 && targetHidePositions [0] != null) {
				GameObject[] all_boxes = GameObject.FindGameObjectsWithTag ("Box");
				foreach (GameObject go in all_boxes) {
					go.SendMessage ("Box_ThroughAway", SendMessageOptions.DontRequireReceiver);
				}
					
					StartCoroutine (MoveToTarget ());
			} else {
					print ("no shoot ");
			}
			break;
			
			
		default:
			
			
			break;
			
		}
		
		DisableScripts ();
	}

	
	public IEnumerator MoveToHideTarget ()
	{if (!isCalledDisable) {
		// Waits one frame before taking over movement.
		yield return null;
		
	print ("going to move in certain direction");

		if (agent != null && !gameObject.GetComponent <NavMeshAgent>().enabled) {
			gameObject.GetComponent <NavMeshAgent>().enabled = true;
		}
	
		if (gameObject.GetComponent <move_bwn_points>() != null) {
	
			gameObject.GetComponent <move_bwn_points>().enabled = false;
		
	}
	
	
	// Starts from a random index and then picks the nearest non-null point. For example, with
	// points 5 and 3 units away, min_distance goes 10000→5→3 and index 1 is chosen. Points farther
	// than 10000 units leave the random pick. With one entry index 0 is used, so at least one
	// entry is needed.
	target_pt_no = UnityEngine.Random.Range (0, targetHidePositions.Length);
	float min_distance = 10000f;

	if (targetHidePositions.Length > 1) {
		for (int i =0; i<targetHidePositions.Length; i++) {
		
			if (targetHidePositions [i] != null) {
				float distance_is = Vector3.Distance (transform.position, targetHidePositions [i].position);
				
				if (distance_is < min_distance) {
					target_pt_no = i;
					min_distance = distance_is;
				}
			}
		}
	} else {
		target_pt_no = 0;
	}
		
		running_target = targetHidePositions [target_pt_no].position;
		
		agent.SetDestination (running_target);
		
		// HideAndShoot runs in mode 3 and shoots on arrival; every other caller runs in mode 2 and
		// also has its movers disabled.
		if (instanceOfEnumEnemy == EnemyType.HideAndShoot) {
			in_action_mode = 3;
		}
		else {
			
		
			in_action_mode = 2;
			
			DisableScripts ();
		}
		
				}
	
	}


	public IEnumerator MoveToTarget ()
	{	if (!isCalledDisable) {
		yield return null;
		
		print ("going to move in certain direction");
		
		if (agent != null && !gameObject.GetComponent <NavMeshAgent>().enabled) {
			gameObject.GetComponent <NavMeshAgent>().enabled = true;
		}
		
		if (gameObject.GetComponent <move_bwn_points>() != null) {
			
			gameObject.GetComponent <move_bwn_points>().enabled = false;
			
		}
		
		
		// Same selection as in MoveToHideTarget, except that no entry is checked for null, so
		// every hide point must be set; mode 4 stops without shooting on arrival.
		target_pt_no = UnityEngine.Random.Range (0, targetHidePositions.Length);
		float min_distance = 10000f;
		
				if (targetHidePositions.Length > 1) {
					for (int i =0; i<targetHidePositions.Length; i++) {
						float distance_is = Vector3.Distance (transform.position, targetHidePositions [i].position);
						
						if (distance_is < min_distance) {
							target_pt_no = i;
							min_distance = distance_is;
					}
				}
				} else {
					target_pt_no = 0;
				}
		
		running_target = targetHidePositions [target_pt_no].position;
		
		agent.SetDestination (running_target);
		
		
		
		
		in_action_mode = 4;
			}
		
	}


	/// <summary>
	/// Does nothing once ingame_gui.is_game_end is set, and that also ends the chain. It turns the
	/// NavMeshAgent off so the enemy stands still while shooting. It then calls itself again after
	/// 1.5 to 2 seconds until OnDisable cancels it.
	/// </summary>
	public void PerformShooting ()
	{
		if (ingame_gui.is_game_end) {
			return;
		}
		
		
		
		if (gameObject.GetComponent <Animator>() != null) {
				gameObject.GetComponent <Animator>().enabled = true;
		}
		if (agent != null) {
			gameObject.GetComponent <NavMeshAgent>().enabled = false;
		}
		
		
		anim.SetBool ("Shoot", true);
		

		Invoke ("PerformShooting", UnityEngine.Random.Range (1.5f, 2f));
	
	}



	/// <summary>
	/// Acts only when num is 2. Any raycast hit within 300 units counts, whatever its tag. With the
	/// default fire_lose_count of 7, the 7th hit sends game_end, and so does each later hit,
	/// because the count is not reset here.
	/// </summary>
	private void EnemyShoot (int num)
	{
if (num == 2) {
			transform.LookAt (shooting_target.transform.position);
			
			enemyShootingPoint.transform.LookAt (shooting_target.transform.position);
			
			
			Debug.DrawRay (enemyShootingPoint.transform.position, enemyShootingPoint.transform.forward * 300f, Color.blue);
			RaycastHit hit;
			if (Physics.Raycast (enemyShootingPoint.transform.position, enemyShootingPoint.transform.forward, out hit, 300f)) {
					weapons.GetComponent <GunCollectionEnemy > ().GunFiredShowEffects (shooting_target.transform);
					if (hit.transform.tag == "Player") {
					}
					shoot_count++;
				if (shoot_count >= fire_lose_count && shooting_target.CompareTag(gameover_target)) {
							GameObject game_status = GameObject.FindGameObjectWithTag ("game_status");
							game_status.SendMessage ("game_end");
				}
					
				}
			}
		}

	private void DisableScripts ()
	{
	if (gameObject.GetComponent <move_bwn_points>() != null) {
		gameObject.GetComponent <move_bwn_points>().enabled = false;
	}
	if (gameObject.GetComponent <move_towards_not_lookat>() != null) {
		gameObject.GetComponent <move_towards_not_lookat>().enabled = false;
	}
	if (gameObject.GetComponent <move_towards>() != null) {
		gameObject.GetComponent <move_towards>().enabled = false;
	}
	if (gameObject.GetComponent <KnifeAtcker>() != null) {
			gameObject.GetComponent <KnifeAtcker>().enabled = false;
		}

		if (gameObject.GetComponent <Train_Blast>() != null) {
			gameObject.GetComponent <Train_Blast>().enabled = false;
		}
	}


	 

	/// <summary>
	/// Sent by Enemy_Damage after a cautious first hit; points the enemy back at the player and
	/// restarts the hit count.
	/// </summary>
	public void target_changed ()
	{
		if (player != null) {
			
			shooting_target = player;
			
			shoot_count = 0;
		}
	
	}
	
	
	/// <summary>
	/// Retargets this enemy to the soldier tag, so hits on a soldier now count toward game end;
	/// shooting_target changes only if a soldier exists, and shoot_count is kept.
	/// </summary>
	public void make_soldier_target ()
	{
		gameover_target = "soldier";
		shoot_target_tag = "soldier";
if (GameObject.FindGameObjectWithTag (shoot_target_tag)) {
			shooting_target = GameObject.FindGameObjectWithTag (shoot_target_tag);
			print ("gameobject : " + shooting_target.name + "tage :" + shooting_target.transform.root.gameObject.name);
		} 
		
	}
	
	
}
