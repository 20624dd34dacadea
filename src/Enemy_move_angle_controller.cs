/*
 * Watches a set of enemies and raises a general alert when one of them is dead while this object's
 * Y rotation lies within 10 degrees of alaram_angle. The alert sends player_Shooter to every
 * Enemy-tagged object except one named RayAlert, and to every active soldier-tagged object.
 * Check_sequence sends the same alert once for each living enemy in enemies_arr.
 */
using UnityEngine;

public class Enemy_move_angle_controller : MonoBehaviour {

	Enemy_Damage my_damage;

	public float alaram_angle = 90;
	private float min_threshold , max_threshold  ;
	public Enemy_Damage[] ref_enemies;

	
	bool is_send_for_fire;
	// Use this for initialization
	void Start () {
		 my_damage  = gameObject.GetComponent<Enemy_Damage>();
		 // The window is computed only once here: with alaram_angle 90 it runs from 80 to 100, and
		 // changing alaram_angle later has no effect.
		 min_threshold = alaram_angle -10;
		 max_threshold = alaram_angle +10;
		 
	}
	
	bool is_chack;
	public GameObject[] enemies_arr;
	bool is_died;
	
	// Update is called once per frame
	void Update (){
	  if(is_send_for_fire==false){
		  check_if_enemy_died();
		  print("angle: "+ transform.eulerAngles.y);
	  }
	
	}
	
	
	public void  check_if_enemy_died(){
		foreach(Enemy_Damage enemy_dam in ref_enemies){
		   if(enemy_dam.is_ALive==false){
		     if(transform.eulerAngles.y >= min_threshold){
		       if(transform.eulerAngles.y <= max_threshold){
			   	   if(is_send_for_fire==false){
				      // The flag is set before sending, so this path alerts only once, and Update
				      // stops checking from then on.
				      is_send_for_fire = true;
					  send_msg();
				   }
			     }
		     }
		   }
		}
    }
	
	public void Check_sequence()
	{
		foreach(GameObject enemy in enemies_arr)
		{
		   Enemy_Damage damage= enemy.GetComponent<Enemy_Damage>();
		   if(damage.is_ALive)
		   {
		     print("chack_sequence");
		     send_msg();
		   }
		}
	}
	public void send_msg()
	{
		GameObject[] civilians = GameObject.FindGameObjectsWithTag("soldier");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		 foreach(GameObject enemy in enemies){
		   if(enemy.name!="RayAlert"){
		     enemy.SendMessage("player_Shooter",SendMessageOptions.DontRequireReceiver);
		   }
		}
            foreach (GameObject civilian in civilians)
            {
                if (civilian.activeInHierarchy)
                {
                    civilian.SendMessage("player_Shooter", SendMessageOptions.DontRequireReceiver);
                }
            }
	}
}
