/*
 * Moves a NavMeshAgent through an ordered list of waypoints. At each waypoint it pauses, then
 * either resumes after a per-waypoint delay or waits for an end_protocol message. Start calls
 * set_next_target for the first point; Update detects arrival, sets Animator parameters, schedules
 * the next leg with Invoke, switches on the object paired with that waypoint and advances
 * current_target_no. At the last point it stops and can schedule a clap, tell the game_status
 * object to end the game, or spawn new_prefab. In blind-birth mode Awake first replaces the route
 * with the tagged start and end points, or destroys the object if either is missing.
 */
using UnityEngine;

public class Enemy_Speaker_movetowords : MonoBehaviour {
  NavMeshAgent agent;
  Animator anim;

  /// <summary>
  /// True while a leg is under way; set_next_target sets it and arrival clears it, so Update only
  /// tracks distance between those two events.
  /// </summary>
  bool move_to_next_target;
  /// <summary>
  /// Index of the waypoint currently being walked to. It grows by one after each intermediate
  /// arrival and is never reset.
  /// </summary>
  int current_target_no;
  /// <summary>
  /// Set when a giving_protocol entity stops at a point flagged in wait_for_officer; only
  /// end_protocol clears it and starts the next leg.
  /// </summary>
  bool waiting_for_officer;
  public enum entity_type {
    is_human,
    is_vehicle
  }

  public enum can_game_end {
    yes,
    no
  }

  public entity_type type_of_entity;
  public can_game_end game_ending_power;

  /// <summary>
  /// Pause in seconds before the next leg, indexed by the waypoint just reached, so it needs at
  /// least target_pts.Length - 1 entries.
  /// </summary>
  public float[] invoke_time;
  public Transform[] target_pts;
  public GameObject[] enemy_obj;
  public bool having_protocol;
  public bool giving_protocol;
  /// <summary>
  /// Indexed like invoke_time and read only when giving_protocol is set.
  /// </summary>
  public bool[] wait_for_officer;
  public bool can_create_new;
  public GameObject new_prefab;
  public bool is_blind_birth;
  Transform start_point;
  Transform end_point;
  public bool is_dancing_enemy;
  public bool is_commander;
  /// <summary>
  /// Vector3.zero means no target yet and Update does nothing while it holds that value, so a
  /// waypoint exactly at the world origin is treated the same way.
  /// </summary>
  Vector3 next_target = Vector3.zero;

  public float speed = 1.5f;

  void OnDisable () {
    CancelInvoke ("set_next_target");
  }

  void Awake () {
    // Awake runs before Start, so Start and set_next_target use the route built here. The new
    // invoke_time holds two zeros, so the stop at the start point lasts zero seconds.
    if (is_blind_birth) {
      if (GameObject.FindGameObjectWithTag ("start_point") != null) {
        start_point = GameObject.FindGameObjectWithTag ("start_point").transform;
      }

      if (GameObject.FindGameObjectWithTag ("end_point") != null) {
        end_point = GameObject.FindGameObjectWithTag ("end_point").transform;
      }

      if ((start_point != null) && (end_point != null)) {
        invoke_time = new float[2];
        target_pts = new Transform[] { start_point, end_point };
        transform.position = start_point.position;

        // An EnemyController on the same object is required; its hide positions become the same
        // two points.
        EnemyController enemy = GetComponent<EnemyController> ();

        enemy.targetHidePositions = new Transform[] { start_point, end_point };
      }
      else {
        Destroy (gameObject);
      }
    }
  }

  // Use this for initialization
  void Start () {
    if (agent == null) {
      agent = GetComponent<NavMeshAgent> ();
    }

    if ((type_of_entity == entity_type.is_human) && (GetComponent<Animator> () != null)) {
      anim = GetComponent<Animator> ();
      anim.SetFloat ("Speed", 0.2f);
      print ("speed");
    }

    // With an empty route next_target stays zero and Update never moves the entity.
    if (target_pts.Length > 0) {
      set_next_target ();
    }

    // Without an assigned enemy_obj array, an array of nulls the size of the route is made, so the
    // activation step in Update enables nothing.
    if (enemy_obj.Length == 0) {
      enemy_obj = new GameObject[target_pts.Length];
    }
  }

  // Update is called once per frame
  void Update () {
    // Golden-bullet mode freezes the agent and slows the animation, and nothing below runs while
    // it lasts. Speed is set again in set_next_target and on the next normal frame, and so is
    // the animation's.
    if (golden_bullet_mover.is_golden_bullet) {
      if (anim != null) {
        anim.speed = 0.2f;
      }

      if (agent != null) {
        agent.speed = 0;
      }

      return;
    }
    if (anim != null) {
      anim.speed = 1.0f;
    }

    if ((next_target == Vector3.zero) || !move_to_next_target) {
      return;
    }

    if (move_to_next_target) {
      agent.speed = speed;
      float dist = Vector3.Distance (transform.position, next_target);
      // Arrival means coming within 0.2 units in straight-line distance of the target.
      if (dist <= 0.2f) {
        move_to_next_target = false;
        // With 3 waypoints, arriving at index 0 or 1 takes this branch (1 < 3, 2 < 3); arriving at
        // index 2 gives 3 < 3, which is false, so it falls to the final branch.
        if ((current_target_no + 1) < target_pts.Length) {
          agent.ResetPath ();
          agent.Stop (true);
          if (anim != null) {
            if (gameObject.CompareTag ("target1") || is_dancing_enemy) {
              print ("target1 stop cover true");
              anim.SetBool ("Cover", true);
              anim.SetBool ("Run", false);
            }
            else {
              anim.SetFloat ("Speed", 0.0f);
              anim.SetBool ("Run", false);
            }
          }

          // A commander reaching the second-to-last point starts LookAround and sets Talking 1.5 s
          // later; set_next_target clears both when the final leg begins.
          if ((current_target_no == target_pts.Length - 2) && is_commander) {
            if (anim != null) {
              anim.SetBool ("LookAround", true);
              Invoke ("play_talking_anim", 1.5f);
            }
          }

          // current_target_no still names the point just reached here, so both arrays are read for
          // that point.
          if (giving_protocol && wait_for_officer [current_target_no]) {
            waiting_for_officer = true;
          }
          else {
            Invoke ("set_next_target", invoke_time [current_target_no]);
          }
          if ((current_target_no < enemy_obj.Length) && enemy_obj [current_target_no] != null) {
            enemy_obj [current_target_no].SetActive (true);
          }

          // The index grows after the Invoke is scheduled, so the delayed set_next_target reads
          // the following waypoint.
          current_target_no++;
          if (having_protocol) {
            // Every Enemy-tagged object receives end_protocol, which releases any entity that is
            // waiting. Receivers that are not waiting ignore it.
            GameObject[] enemy_list = GameObject.FindGameObjectsWithTag ("Enemy");
            foreach (GameObject enemy in enemy_list) {
              enemy.SendMessage ("end_protocol", SendMessageOptions.DontRequireReceiver);
            }
          }
        }
        else {
          move_to_next_target = false;
          if (agent.hasPath) {
            agent.ResetPath ();
            agent.Stop (true);
          }
          if (anim != null) {
            anim.SetFloat ("Speed", 0.0f);
            // Non-commanders start clapping 13 s after the final stop; Enemy_clap_anim clears the
            // flag 3 s later.
            if(!is_commander)
              Invoke("Enemy_clap_anim",13.0f);
          }



          if (game_ending_power == can_game_end.yes) {
            agent.ResetPath ();
            agent.Stop (true);
            // An object tagged game_status must exist at this point.
            GameObject game_status = GameObject.FindGameObjectWithTag ("game_status");
            game_status.SendMessage ("game_end");
          }
          if (can_create_new && (new_prefab != null)) {
            // The spawn position comes from a fresh lookup of the start_point tag.
            Instantiate (new_prefab, GameObject.FindGameObjectWithTag ("start_point").transform.position, Quaternion.identity);
          }
        }
      }
    }
  }

  /// <summary>
  /// Begins a leg toward target_pts[current_target_no]. It restores the walking animation, sets the
  /// agent's destination and turns humans to face the point. It is called from Start, by Invoke
  /// after a pause, and from end_protocol.
  /// </summary>
  public void set_next_target () {
    if (anim != null) {
      if (gameObject.CompareTag ("target1") || is_dancing_enemy) {
        anim.SetBool ("Cover", false);
        anim.SetBool ("Run", true);
      }

      else {
        if (anim.GetBool ("Talking")) {
          anim.SetBool ("Talking", false);
        }
        if (anim.GetBool ("LookAround")) {
          anim.SetBool ("LookAround", false);
        }
        anim.SetFloat ("Speed", 0.2f);
      }
    }
    next_target = target_pts [current_target_no].position;

    if (agent == null) {
      agent = GetComponent<NavMeshAgent> ();
    }

    if (agent != null) {
      agent.SetDestination (next_target);
    }
    else {
      print ("agent is null");
    }
    move_to_next_target = true;

    if (type_of_entity == entity_type.is_human) {
      transform.LookAt (next_target);
    }
    // Speed is reapplied on every leg because golden-bullet mode sets it to zero.
    agent.speed = speed;
  }

  public void end_protocol () {
    if (waiting_for_officer) {
      waiting_for_officer = false;
      set_next_target ();
    }
  }

  public void play_talking_anim () {
    anim.SetBool("Talking", true);
  }

  public void Enemy_clap_anim()
  {
    print("clap true");
    anim.SetBool("Clap", true);
    Invoke("Enemy_clap_anim_false",3.0f);
  }
  public void Enemy_clap_anim_false()
  {
    print("Clap false");
    anim.SetBool("Clap", false);
  }
}
