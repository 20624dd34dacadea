/*
 * Walks a NavMeshAgent through waypoints the same way as the speaker walker, with pauses, officer
 * waits and end_protocol broadcasts. At stops it picks animations by role: target1, knife, pistol,
 * lever puller or default. At the second-to-last point it can start LookAround and reveal the
 * knife. At the final point one ending action runs: bomb_effect sends do_ending_action; knife
 * plays KnifeHit, hits knife_victim after 1 s and sends Run_After_Shoot after 2.5 s; pistol faces
 * the victim and shoots after 2.5 s; a lever puller triggers the lever. game_ending_power sends
 * game_end one second later.
 */
using UnityEngine;

public class KnifeAtcker : MonoBehaviour {
  NavMeshAgent agent;
  Animator anim;

  /// <summary>
  /// True while a leg is under way; it gates the arrival check in Update.
  /// </summary>
  bool move_to_next_target;
  /// <summary>
  /// Index of the waypoint being walked to; it grows after each intermediate arrival.
  /// </summary>
  int current_target_no;

  /// <summary>
  /// Set at a flagged stop when giving_protocol is on; only end_protocol clears it.
  /// </summary>
  bool waiting_for_officer;
  /// <summary>
  /// At the final point, sets isLeverPull and sends play_anim to lever.
  /// </summary>
  public bool lever_puller;
  public GameObject lever;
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
  public float[] invoke_time;
  public Transform[] target_pts;

  public GameObject[] enemy_obj;
  public bool having_protocol;
  public bool giving_protocol;
  public bool[] wait_for_officer;
  /// <summary>
  /// Suppresses the cover pose for target1 at intermediate stops and the run on the final leg.
  /// </summary>
  public bool should_not_run;
  public GameObject bomb_effect;
  public GameObject knife_victim;
  public GameObject knife;
  public GameObject pistol;
  public bool isBombLevel;
  Vector3 next_target = Vector3.zero;

  /// <summary>
  /// set_next_target lowers this to 0.65 for a running final leg, and the value stays changed.
  /// </summary>
  public float speed = 1.5f;

  void OnDisable () {
    CancelInvoke ("set_next_target");
    CancelInvoke ("pistol_vivtum_sendMsg");
    CancelInvoke ("Knife_vivtum_sendMsg");
  }

  // Use this for initialization
  void Start () {
    if (GetComponent<NavMeshAgent> () != null) {
      agent = GetComponent<NavMeshAgent> ();
    }

    if ((type_of_entity == entity_type.is_human) && (GetComponent<Animator> () != null)) {
      anim = GetComponent<Animator> ();
      anim.SetFloat ("Speed", 0.2f);
      // target1 entities begin in the Run state; set_next_target sets it again for each leg.
      if (gameObject.CompareTag ("target1")) {
        anim.SetBool ("Run", true);
      }
    }

    if (target_pts.Length > 0) {
      set_next_target ();
    }

    if (enemy_obj.Length == 0) {
      enemy_obj = new GameObject[target_pts.Length];
    }
  }

  // Update is called once per frame
  void Update () {
    // Golden-bullet mode freezes the agent and slows the animation, and nothing below runs while
    // it lasts. The animation's speed is set again on the next normal frame.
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
      if (dist <= 0.2f) {
        move_to_next_target = false;
        if ((current_target_no + 1) < target_pts.Length) {
          agent.ResetPath ();
          agent.Stop (true);
          if (anim != null) {
            // The first matching branch wins. Knife, pistol, lever and default all zero Speed;
            // only the knife branch also clears Run.
            if (gameObject.CompareTag ("target1") && !should_not_run) {
              print ("target1 stop cover true");
              anim.SetBool ("Cover", true);
              anim.SetBool ("Run", false);
            }
            else if (knife != null) {
              print ("knife");
              anim.SetFloat ("Speed", 0.0f);
              if (anim.GetBool ("Run")) {
                anim.SetBool ("Run", false);
              }
            }
            else if (pistol != null) {
              print ("pistol");
              anim.SetFloat ("Speed", 0.0f);
            }
            else if (lever_puller) {
              anim.SetFloat ("Speed", 0.0f);
            }
            else {
              anim.SetFloat ("Speed", 0.0f);
            }
          }

          // With 4 waypoints this fires on arriving at index 2 (2 + 1 < 4 and 2 == 4 - 2), just
          // before the final leg.
          if (current_target_no == target_pts.Length - 2) {
            if (isBombLevel && anim != null) {
              anim.SetBool ("LookAround", true);
            }

            if (knife != null) {
              if (anim != null) {
                anim.SetBool ("LookAround", true);
              }
              // The knife is revealed before the last leg starts.
              knife.gameObject.SetActive (true);
            }
          }

          // The index still names the point just reached; it grows afterwards, so the delayed
          // set_next_target reads the next point.
          if (giving_protocol && wait_for_officer [current_target_no]) {
            waiting_for_officer = true;
          }
          else {
            Invoke ("set_next_target", invoke_time [current_target_no]);
          }
          if ((current_target_no < enemy_obj.Length) && enemy_obj [current_target_no] != null) {
            enemy_obj [current_target_no].SetActive (true);
          }

          current_target_no++;
          if (having_protocol) {
            // Every Enemy-tagged object receives end_protocol, releasing any entity that is
            // waiting.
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
            if (anim.GetBool ("Run")) {
              anim.SetBool ("Run", false);
            }
            // bomb_effect takes priority, and only one ending branch runs.
            if (bomb_effect != null) {
              SendMessage ("do_ending_action");
            }
            else if (knife != null) {
              anim.SetBool ("KnifeHit", true);
              Invoke ("Knife_vivtum_sendMsg", 1.0f);
              Invoke ("pistol_vivtum_sendMsg", 2.5f);
            }
            else if (pistol != null) {
              anim.SetBool ("LookAround", true);
              // The pistol branch needs knife_victim to be assigned.
              transform.LookAt (knife_victim.transform);
              Invoke ("pistol_shoot_anim", 2.5f);
            }
            else if (lever_puller) {
              anim.SetBool ("isLeverPull", true);
              lever.SendMessage ("play_anim");
            }
          }

          if (game_ending_power == can_game_end.yes) {
            if (agent.hasPath) {
              agent.ResetPath ();
              agent.Stop (true);
            }
            // game_end goes out 1 s later through calling_gameOver.
            Invoke ("calling_gameOver", 1.0f);
          }
        }
      }
    }
  }

  public void set_next_target () {
    if (anim != null) {
      if (gameObject.CompareTag ("target1")) {
        anim.SetBool ("Cover", false);
        anim.SetBool ("Run", true);
      }

      else {
        // The final leg runs (Speed 1, Run true, agent speed 0.65) unless should_not_run or a
        // pistol is set. With 3 points that is the leg toward index 2.
        if (current_target_no == target_pts.Length - 1 && !should_not_run && pistol == null) {
          anim.SetFloat ("Speed", 1.0f);
          anim.SetBool ("Run", true);
          speed = 0.65f;
        }
        else {
          anim.SetFloat ("Speed", 0.2f);
        }
        if (anim.GetBool ("LookAround")) {
          anim.SetBool ("LookAround", false);
        }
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

  public void calling_gameOver () {
    print ("calling gameover");
    GameObject game_status = GameObject.FindGameObjectWithTag ("game_status");
    game_status.SendMessage ("game_end");
  }

  /// <summary>
  /// The shot sequence hits the victim at 1.7 s and sends Run_After_Shoot at 2.5 s.
  /// </summary>
  public void pistol_shoot_anim () {
    pistol.gameObject.SetActive (true);
    anim.SetBool ("pistolShoot", true);
    Invoke ("Knife_vivtum_sendMsg", 1.7f);
    Invoke ("pistol_vivtum_sendMsg", 2.5f);
  }

  public void Knife_vivtum_sendMsg () {
    if (knife_victim != null) {
      // The hit is skipped once ingame_gui.is_game_end is set, but every Enemy and special_9
      // object still receives make_full_speed_anim; all of this needs knife_victim.
      if (!ingame_gui.is_game_end) {
        knife_victim.SendMessage ("hit", 1, SendMessageOptions.DontRequireReceiver);
      }
      GameObject[] collectibles = GameObject.FindGameObjectsWithTag ("special_9");
      GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
      foreach (GameObject enemy in enemies) {
        enemy.SendMessage ("make_full_speed_anim", SendMessageOptions.DontRequireReceiver);
      }
      foreach (GameObject collectible in collectibles) {
        collectible.SendMessage ("make_full_speed_anim", SendMessageOptions.DontRequireReceiver);
      }
    }
  }

  public void pistol_vivtum_sendMsg () {
    // The message goes to this object's own components, and it is sent twice when both pistol and
    // knife are set.
    if (pistol != null) {
      gameObject.SendMessage ("Run_After_Shoot", SendMessageOptions.DontRequireReceiver);
    }
    if (knife != null) {
      gameObject.SendMessage ("Run_After_Shoot", SendMessageOptions.DontRequireReceiver);
    }
  }
}
