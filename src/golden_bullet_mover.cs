/*
 * Moves a golden bullet to a set point while slowing game time for a cinematic effect. Start drops
 * time to 0.1, and each frame eases it back toward 1. Within 1 unit of the target it pulls time
 * down toward 0.25 instead. On arrival it restores time, sets the animations back to full speed,
 * sends "hit" to the target and destroys itself. The static flag tells other scripts that a golden
 * bullet is in flight.
 */
using UnityEngine;

public class golden_bullet_mover : MonoBehaviour {

[HideInInspector]public GameObject target_object;
/// <summary>
/// A zero point means no target was set, and Update treats that as an immediate hit.
/// </summary>
[HideInInspector]public Vector3 target_point=Vector3.zero;
	public GameObject blood_effect;
public float speed =20;
public static bool  is_golden_bullet=false;

void Awake()
{
		is_golden_bullet = true;

}

void Start () {
	Time.timeScale = 0.1f;
	transform.LookAt(target_point);	
}

void Update () {


		if(target_point ==Vector3.zero)
		{
				Time.timeScale = 1f;
				 is_golden_bullet = false;
				
				if(target_object!=null)
				target_object.SendMessage("hit",0f);
				
				Destroy(gameObject);
		}

		transform.LookAt(target_point);	
		
		// deltaTime here is itself scaled, so the recovery gets faster as time speeds up.
		Time.timeScale = Mathf.MoveTowards(Time.timeScale,1,speed*Time.deltaTime);

		if(transform.position != target_point)
		{
				transform.position = Vector3.MoveTowards(transform.position,target_point,speed*Time.deltaTime);
				float distance = Vector3.Distance(transform.position,target_point);
				if(distance < 1)
				{
						// The closer the bullet gets, the nearer time moves to 0.25: at 0.5 units
						// it moves halfway there, and at 0 units it reaches 0.25.
						Time.timeScale = Mathf.Lerp(Time.timeScale,0.25f,1-distance);
				}
		}
		else
		{
				Time.timeScale =1;
		 		is_golden_bullet = false;
				
				if(target_object!=null)
				{

						Camera.main.SendMessage("play_hit_sound");
						
						string level_num = Application.loadedLevelName;
						int level = int.Parse(level_num);
						GameObject[] soldiers;

						GameObject[] enemies;
		
						// In level 9, tag "special_9" takes the place of the usual "soldier" tag.
						if(level== 9)
						{
								soldiers = GameObject.FindGameObjectsWithTag("special_9");
								enemies =  GameObject.FindGameObjectsWithTag("Enemy");
						}
						else
						{
								soldiers = GameObject.FindGameObjectsWithTag("soldier");
								enemies =  GameObject.FindGameObjectsWithTag("Enemy");
						}

						foreach(GameObject enemy in enemies)
						{
								enemy.SendMessage( "make_full_speed_anim",SendMessageOptions.DontRequireReceiver);		
						}
			
						foreach(GameObject soldier in soldiers)
						{
								soldier.SendMessage( "make_full_speed_anim",SendMessageOptions.DontRequireReceiver);			
						}

						// DontRequireReceiver keeps the call from logging an error when the target
						// has no hit handler.
						target_object.SendMessage("hit",0f,SendMessageOptions.DontRequireReceiver);
					
				}

				if(blood_effect!=null && Constants.isBloodOn())
				{
						Instantiate(blood_effect,target_point,Quaternion.identity);
				}
				Destroy(gameObject);
		}
}
}
