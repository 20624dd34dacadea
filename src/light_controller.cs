/*
 * Watches one enemy's move_bwn_points component. The first time that component is found disabled
 * while this light has not been shot, the script alerts every Enemy and soldier object once.
 * Shooting the light through got_hitted turns it off and stops that alert from ever happening.
 */
using UnityEngine;

public class light_controller : MonoBehaviour {
		
	bool	is_hitted 	= 	false;
	bool	is_msg_send =	false;
	
	public	GameObject		my_enemy;
	public	GameObject		my_light;
	
	 move_bwn_points move_btn_script;
	
	// Use this for initialization
	void Start () {
		move_btn_script = my_enemy.GetComponent<move_bwn_points>();
	}
	
	
	// Update is called once per frame
	void Update () {
		if(is_msg_send==false&&is_hitted==false&&move_btn_script.enabled==false)
		{
			is_msg_send = true;
			send_msg();
		}	
	}
	
	public void got_hitted()
	{
		if(is_hitted==false){
			is_hitted=true;
			my_light.SetActive(false);
		}
	}
	
	public void send_msg()
	{
		GameObject[] soldier 	= 	GameObject.FindGameObjectsWithTag("soldier");
		GameObject[] enemy 		= 	GameObject.FindGameObjectsWithTag("Enemy");
		
		foreach(GameObject enemy_child in enemy)
		{
			// This skips objects named RayAlert and this object itself. DontRequireReceiver lets
			// objects with no player_Shooter method pass without error.
			if(enemy_child.name!="RayAlert"&&enemy_child!=gameObject)
				enemy_child.SendMessage("player_Shooter", SendMessageOptions.DontRequireReceiver);
		}
		
		
		foreach(GameObject soldier_child in soldier)
		{
			if(soldier_child.activeInHierarchy&&soldier_child!=gameObject)
				soldier_child.SendMessage("player_Shooter", SendMessageOptions.DontRequireReceiver);
		}
		
		
	}//end function
}
