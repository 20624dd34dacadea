/*
 * Runs this object along the navmesh to a target and then sets off a bomb. Calling player_Shooter
 * starts the run and requires the agent, animator and target to be set. Update then checks the
 * distance each frame until the object arrives. After a half-second delay, the bomb hits every
 * other enemy and soldier, plays Die and ends the game. While the static golden_bullet_mover flag
 * is set, the animator is slowed and the agent is held still.
 */
using UnityEngine;

public class player_shooter_script : MonoBehaviour 
{
	private bool is_running; 
	public Transform target;
	/// <summary>
	/// Copied once when the run starts, so arrival is measured against where the target was then,
	/// not where it is now.
	/// </summary>
	private Vector3 target_point;
	NavMeshAgent agent;
	
	Animator anim;

	public float speed = 0.5f;


	// Use this for initialization
	void Start () {

		if (GetComponent<NavMeshAgent>() != null) {
			agent = GetComponent<NavMeshAgent>();		
		} 

		if (GetComponent<Animator>() != null) 
		{
			anim = GetComponent<Animator>();		
		}
	}

	// Update is called once per frame
	void Update () {

		// Returning early also skips the arrival check, so the bomb cannot go off while the bullet
		// is in flight. A running shooter gets both speeds back afterwards.
		if(golden_bullet_mover.is_golden_bullet){
			if(anim != null){
				anim.speed = 0.2f;
				}
			if(agent != null) {
				agent.speed = 0.0f;
			}
			return;
				}


		if (is_running) {
		
			anim.speed = 1;
			agent.speed = speed;
			float distanceToTarget = Vector3.Distance (target_point, transform.position); 
		
			// Clearing is_running first means the ending action is scheduled only once per run.
			if (distanceToTarget <= 0.4f) {
				is_running = false;
				do_ending_action();
			}

		}
	
	}

	public void player_Shooter()
	{
		if(agent != null) 
		{
			disable_scripts ();

			if(agent.hasPath)
			{
				agent.ResetPath();
				agent.Stop(true);
			}


			agent.SetDestination(target.position); 

			agent.speed = speed;
			
			is_running = true;
			
			//start running human animation
			anim.SetFloat("Speed", 1);
			anim.SetBool ("Run", true);
			
			target_point = target.position;		
		}
		
	}

	public GameObject bomb_effect;
	public void do_ending_action()
	{
		// Invoke finds the method by its name string, so renaming After_delay_ending_action stops
		// the bomb silently.
		Invoke("After_delay_ending_action",0.5f);
	


	}

	public void After_delay_ending_action()
	{
		// Without bomb_effect nothing follows the run: no damage, no Die and no game end.
		if(bomb_effect!=null)
		{
			GameObject[] soldiers=GameObject.FindGameObjectsWithTag("soldier"); 
			GameObject[] enemies=GameObject.FindGameObjectsWithTag("Enemy");

			Instantiate(bomb_effect,transform.position,Quaternion.identity);
			
			foreach(GameObject enemy in enemies)
			{
				// Enemies named RayAlert are spared, and the shooter never hits itself.
				if(enemy.name != "RayAlert")
				if(enemy!= gameObject)
				{
					enemy.SendMessage("hit",10);
				}
			}

			foreach(GameObject soldier in soldiers)
			{
				if(soldier.activeInHierarchy)
				if(soldier!= gameObject)
				{
					soldier.SendMessage("hit",10);
				}
			}

		
			anim.SetBool("Die", true);
			GameObject game_manager =GameObject.FindGameObjectWithTag("game_status");
			game_manager.SendMessage("game_end");
		}
	}

	public void disable_scripts()
	{
		if (GetComponent<KnifeAtcker> () != null) {
			GetComponent<KnifeAtcker> ().enabled = false;		
		}
	}


}
