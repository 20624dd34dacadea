/*
 * Sends an agent running between points, stopping it at each one. player_Shooter starts a run to a
 * random entry of targets, or to target when that array is empty. Update detects arrival within
 * 0.4 units; it then stops the run animation, disables the sibling movement scripts and the
 * NavMeshAgent, and schedules hit messages to enemy1 and enemy2. One second after each arrival it
 * calls start_at_next_target again, which re-enables the agent and starts another run. Die_Enemy_2
 * also ends the game through the game_status object.
 */
using UnityEngine;

public class Enemy_idle_animation : MonoBehaviour {
  NavMeshAgent agent;
  Animator anim;

  move_bwn_points two_pt_script;
  EnemyController enemy_controller_script;
  move_towards move_towards_script;

  public GameObject enemy1;
  public GameObject enemy2;
  bool is_running;
  public float speed = 0.5f;
  public Transform target;
  public Transform[] targets;
  Vector3 target_point;
  // Use this for initialization
  void Start () {
    anim = GetComponent<Animator> ();
    agent = GetComponent<NavMeshAgent> ();
    get_all_scripts ();
  }

  void OnDisable () {
    CancelInvoke ("Die_Enemy_2");
    CancelInvoke ("Die_Enemy_1");
    CancelInvoke ("start_at_next_target");
  }

  int last_point=-1;
  // Update is called once per frame
  void Update () {
    if (is_running) {
      float dist = Vector3.Distance (target_point, transform.position);
      if (dist <= 0.4f) {
        is_running = false;
        anim.SetBool ("Run", false);
        anim.SetFloat ("Speed", 0.0f);
        agent.ResetPath ();
        agent.Stop (true);
        print ("agent resetpath");
        idle_anim_called ();
        // Each arrival schedules another run, so the entity keeps cycling between points.
        Invoke ("start_at_next_target", 1.0f);
      }
    }
  }

  public void player_Shooter () {
    start_at_next_target ();
  }

  public void start_at_next_target () {
    if (agent != null) {
      // The agent is re-enabled here because idle_anim_called disabled it on arrival.
      agent.enabled = true;
      if (targets.Length > 0) {
        // The integer Random.Range excludes its upper bound, so rand runs from 0 to targets.Length
        // - 1.
        int rand = Random.Range (0, targets.Length);

        agent.SetDestination (targets [rand].position);
        target_point = targets [rand].position;

        last_point = rand;
      }
      else {
        agent.SetDestination (target.position);
        target_point = target.position;
      }

      agent.speed = (0.6f);

      is_running = true;
      anim.SetFloat ("Speed", 1.0f);
      anim.SetBool ("Run", true);
    }
  }

  void idle_anim_called () {
    if (two_pt_script != null) {
      two_pt_script.enabled = false;
    }

    if (enemy_controller_script != null) {
      enemy_controller_script.enabled = false;
    }

    if (move_towards_script != null) {
      move_towards_script.enabled = false;
    }
    if (GetComponent<NavMeshAgent> () != null) {
      // The speed is lowered before the agent is switched off.
      agent.speed = 0.001f;
      GetComponent<NavMeshAgent> ().enabled = false;
    }
    if (GetComponent<Animator> () != null) {
      anim.SetFloat ("Speed", 0.0f);
    }
    // These are scheduled on every arrival, so the enemies receive another hit message, and
    // game_end is sent again, after each leg.
    if (enemy1 != null) {
      Invoke ("Die_Enemy_1", 4.0f);
    }
    if (enemy2 != null) {
      Invoke ("Die_Enemy_2", 10.2f);
    }
  }

  public void get_all_scripts () {
    if (gameObject.GetComponent<move_bwn_points> () != null) {
      two_pt_script = gameObject.GetComponent<move_bwn_points> ();
    }

    if (gameObject.GetComponent<EnemyController> () != null) {
      enemy_controller_script = gameObject.GetComponent<EnemyController> ();
    }

    if (gameObject.GetComponent<move_towards> () != null) {
      move_towards_script = gameObject.GetComponent<move_towards> ();
    }
  }

  public void Die_Enemy_1 () {
    enemy1.SendMessage ("hit", 10);
  }

  public void Die_Enemy_2 () {
    enemy2.SendMessage ("hit", 10);

    // An object tagged game_status must exist when this runs.
    GameObject game_status = GameObject.FindGameObjectWithTag ("game_status");
    game_status.SendMessage ("game_end");
  }
}
