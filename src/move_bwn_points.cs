/*
 * Patrols an object around the positions array in a loop. Start places it on the first point and
 * picks a target. Update moves it toward that target each frame and, on arrival, schedules
 * next_position two seconds later. next_position advances the index, wrapping to zero, and turns
 * the object to face the new target. The is_invoked flag freezes movement and blocks repeat
 * scheduling during that wait. The Animator's Speed parameter is set to 0.2 while walking and to 0
 * near each point.
 */
using UnityEngine;

public class move_bwn_points : MonoBehaviour {

    public float speed = 5f;

	public Transform[] positions;
	private int current_position;
	private Vector3 next_pos = Vector3.zero;
	private float lerper_value;
    Animator anim;

    NavMeshAgent agent;

    bool is_invoked;

	/// <summary>
	/// Drops a pending next_position call scheduled by Update.
	/// </summary>
	void Disable()
		{
		CancelInvoke("next_position");
		}

	void Start()
    {
        if (GetComponent<Animator>() != null)
        {
            anim = GetComponent<Animator>();
            anim.SetFloat("Speed", 0.2f);
        }
        agent = GetComponent<NavMeshAgent>();
        // positions needs at least one element, or this index fails.
        transform.position = positions[0].position;
		// Raises current_position from 0 to 1, so the first target is positions[1], or
		// positions[0] again when there is only one point.
		next_position();
	}
	// Update is called once per frame
	void Update () {
        // While the slow-motion bullet flies, the animation slows and movement halts entirely;
        // the animation gets its normal speed back afterwards.
        if (golden_bullet_mover.is_golden_bullet)
        {
            if (anim != null)
            {
                anim.speed = 0.4f;
            }
            if (agent != null)
            {
                agent.speed = 0f;
            }
            return;
        }
        if (anim != null)
        {
            anim.speed = 1f;
        }
		if(next_pos == Vector3.zero){
			return;	
		}

        float dist = Vector3.Distance(transform.position, next_pos);

        if (dist <= 0.2f && anim != null)
        {
            anim.SetFloat("Speed", 0f);
        }

		// Movement continues while farther than 0.1 units; once within that distance, the advance
		// is scheduled only once.
		if(transform.position != next_pos && dist > 0.1f) {
            if(!is_invoked)
			    transform.position = Vector3.MoveTowards(transform.position, next_pos,speed * Time.deltaTime);
        }
        else if(!is_invoked)
        {
            is_invoked = true;
			Invoke("next_position",2);
		}
	}

	public void next_position()
    {
		current_position++;
        is_invoked = false;
        // When disabled, the index still advances and the flag clears, but the target stays
        // unchanged.
        if (!this.enabled)
            return;

        if (anim != null)
        {
            anim.SetFloat("Speed", 0.2f);
        }
        if (current_position >= positions.Length)
        {

            current_position = 0;
        }
        if (current_position < positions.Length)
        {
            next_pos = positions[current_position].position;
			lerper_value = 0f;
			transform.LookAt(next_pos);
		}
	}
}
