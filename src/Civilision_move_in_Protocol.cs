/*
 * A NavMeshAgent character cycles through waypoint objects, each of which carries an
 * Enemy_Properties component. set_next_target advances the waypoint index and sends the agent
 * toward that waypoint's child transform at 1.75 times its speed_value. Update keeps steering
 * toward the child until the character is within 0.1 units. normalize_player then queues the next
 * advance 3.5 seconds later. Between those legs, Update follows the waypoint's
 * current_destination_value at its base speed_value.
 */
using UnityEngine;

public class Civilision_move_in_Protocol : MonoBehaviour
{
		private NavMeshAgent agent;

		private Animator anim;
         
        public GameObject[] target_pts;

        /// <summary>
        /// Index into target_pts. set_next_target cycles it 1→2→3→4→1, so only entries 1 to 4 are
        /// read and index 0 never is, which means target_pts needs at least five entries.
        /// </summary>
        private int current_index_no = 1;
      
        private bool move_to_next_target;
	     
         public Vector3 next_target = Vector3.zero;

         public float speed = 1.5f;
	
		private Transform current_required_transform;
		
	/// <summary>
	/// True while heading to a waypoint's child transform; cleared on arrival, after which Update's
	/// else branch takes over.
	/// </summary>
	private bool moving_along_dynamic;
		
		public float invoke_time;
		
		public GameObject[] test_target_pts;
		// Use this for initialization
	void Start ()
	{
			if (gameObject.GetComponent<NavMeshAgent> () != null) {
				agent = gameObject.GetComponent<NavMeshAgent> ();
			}

			if (gameObject.GetComponent<Animator> () != null) {
				anim = gameObject.GetComponent<Animator> ();

			}
				if (target_pts.Length > 0) {

					// The first advance comes half a second after Start and moves the index from 1
					// to 2.
					Invoke ("set_next_target", 0.5f);
				}
	}
	
	// Update is called once per frame
	void Update ()
	{
			// While the golden bullet plays, animation slows to a fifth and the agent stops in
			// place; normal speeds come back once the flag clears.
			if (golden_bullet_mover.is_golden_bullet) {
				
				if (anim != null) {
					anim.speed = 0.2f;
				
				}

				if (agent != null) {
					agent.speed = 0.0f;
				
				}
				return;
			
			}
			if (anim != null) {
				anim.speed = 1.0f;
			}
				

			// Speed is set again every frame, so the zero speed from the golden bullet branch is
			// overwritten once the flag clears.
			if (moving_along_dynamic) {

					
					agent.speed = target_pts [current_index_no].GetComponent <Enemy_Properties >().speed_value * 1.75f;
					agent.SetDestination (current_required_transform.position);

					float targetDist = Vector3.Distance (transform.position, current_required_transform.position);

					// On arrival the dynamic leg ends; until normalize_player's delayed advance
					// runs, the else branch steers by the waypoint's current_destination_value.
					if (targetDist <= 0.1f) {
							moving_along_dynamic = false;
							normalize_player ();
					}

			} else {
			
			
				Enemy_Properties properties_script = target_pts [current_index_no].GetComponent <Enemy_Properties >();

				agent.speed = properties_script.speed_value;

				agent.SetDestination(properties_script.current_destination_value);

		}
	}
	
	public void normalize_player ()
	{
		Invoke ("set_next_target", 3.5f);
	}

	public void set_next_target ()
	{  print ("Set_next _target.........");
		
	if (current_index_no < 4) {
			
			current_index_no = current_index_no + 1;
	} else
		
			current_index_no = 1;

			

			if (anim != null) {
				anim.SetFloat ("Speed", 0.2f);
			}
			
			if (agent == null) {

					agent = GetComponent<NavMeshAgent> ();
			}
				
			Enemy_Properties properties_script = target_pts[current_index_no].GetComponent <Enemy_Properties >();
			current_required_transform = properties_script.child.transform;

			moving_along_dynamic = true;
			print("properties_script.speed_value : " +properties_script.speed_value);
			agent.speed = properties_script.speed_value * 1.75f;
			
			agent.SetDestination(current_required_transform.position);

	}
public void Enemy_dead ()
	{
		// Sends player_Shooter to every Enemy-tagged object without DontRequireReceiver, so Unity
		// logs an error for any that has no such method.
		GameObject[] all_enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		
		foreach (GameObject go in all_enemies) {
			
			go.SendMessage ("player_Shooter");
			
		}
	}




}
