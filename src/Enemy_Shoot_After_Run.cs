/*
 * Makes a character run to hide_pts and end the game there. Run_After_Shoot turns the NavMeshAgent
 * and Animator back on, starts the Run animation and sends the agent to hide_pts at speed 1.
 * Update watches the distance to running_target, and within 0.2 units it schedules
 * calling_gameover and disables itself.
 */
using UnityEngine;

public class Enemy_Shoot_After_Run : MonoBehaviour {

		// Use this for initialization
		
		private NavMeshAgent agent;
		
		private Animator anim;
		
		public  Transform hide_pts;
		
		/// <summary>
		/// Starts at the world origin, so Update's check also passes before any run if the
		/// character stands within 0.2 units of it.
		/// </summary>
		private Vector3 running_target = Vector3.zero;
		
		void Start ()
	{
			anim = GetComponent <Animator>();
			
			agent = GetComponent <NavMeshAgent>();
	
		}
	
	// Update is called once per frame
	void Update ()
	{
		
		float targetDist = Vector3.Distance (transform.position, running_target);
		
		if (targetDist <= 0.2f) {
			
			// Queues game end once: the script turns itself off, and the invoke still runs.
			Invoke ("calling_gameover", 0.1f);
			enabled = false;
		}
		
	
	}
	
	
	private void Run_After_Shoot ()
	{
				
		if (gameObject.GetComponent <NavMeshAgent>() != null) {
			
			gameObject.GetComponent <NavMeshAgent>().enabled = true;
		}
		if (gameObject.GetComponent <Animator>() != null) {
			
			gameObject.GetComponent <Animator>().enabled = true;
		}
		
		anim.SetBool ("Run", true);
		
		running_target = hide_pts.position;
				
		agent.speed = 1.0f;
		
		transform.LookAt(running_target);

		
		
		agent.SetDestination (running_target);
		



	}
	
	private void calling_gameover ()
	{
		
		GameObject game_status = GameObject.FindGameObjectWithTag ("game_status");
		
		// Sends game_end to the game_status object without DontRequireReceiver, so that object
		// needs a game_end method.
		game_status.SendMessage ("game_end");
	}
	
	
}
