/*
 * Drives the camera that rides the golden bullet. It reads its target from the golden_bullet_mover
 * on its root object. When it gets within 1 unit of the hit point, it detaches, drops game time to
 * slow motion and drifts toward up_child's position while turning toward the enemy. One second of
 * game time later, finish restores normal time.
 */
using UnityEngine;

public class golden_bullet_camera : MonoBehaviour {

public Transform start_pos;
public Transform end_pos;
private Vector3 bullet_target_point = Vector3.zero;
private bool is_child;
public Transform up_child;
public Vector3 up_pos;
private bool is_moving_up;
private float lerper;
	private GameObject enemy_obj;
	private EnemyController controller_script;

void Start () {

	// The mover's target must be set before this Start runs, or the camera keeps the zero point
	// and never detaches.
	bullet_target_point = transform.root.gameObject.GetComponent<golden_bullet_mover>().target_point;

	enemy_obj = transform.root.gameObject.GetComponent<golden_bullet_mover>().target_object;
		controller_script  = enemy_obj.GetComponent<EnemyController>();
	is_child=true;
		// Plays the follow animation at half speed.
		animation["cam_follow_anim"].speed=0.5f;
}

void Update () {

		if(is_moving_up)
		{
				// lerper grows by 0.01 each frame, so the move speeds up: after 100 frames the
				// factor is 1 times deltaTime.
				transform.position = Vector3.Lerp(transform.position,up_pos,lerper*Time.deltaTime);
				lerper+=0.01f;

				if(controller_script!= null)
				{
 					Quaternion look_rot = Quaternion.LookRotation(controller_script.center_point.position - transform.position);
						transform.rotation = Quaternion.Slerp(transform.rotation,look_rot,2*Time.deltaTime);
				}
		}


		// is_child goes false after detaching, so the detach step below runs only once.
		if(bullet_target_point == Vector3.zero || !is_child)
			return;

		float distance = Vector3.Distance(transform.position , bullet_target_point);

		if(distance < 1)
		{
				print("not calling");
				animation.Stop();		
				is_child=false;
				transform.parent = null;
				transform.LookAt(bullet_target_point);
		
				is_moving_up=true;
				up_pos=up_child.position;
				Time.timeScale =0.05f;
				// Invoke counts scaled time, so the delay depends on whatever time scale is in
				// force afterwards.
				Invoke("finish",1);

		}
}

public void finish()
{
		Time.timeScale=1;
		// Raising the UI camera's depth draws it over the scene camera again.
		GameObject.FindGameObjectWithTag("UiCamera").camera.depth=3;
}

}
