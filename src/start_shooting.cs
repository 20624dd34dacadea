/*
 * call_enemy_shooting sends player_Shooter to every object tagged soldier that is not named
 * RayAlert.
 */
using UnityEngine;

public class start_shooting : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	public void call_enemy_shooting()
	{
		GameObject[] soldier = GameObject.FindGameObjectsWithTag("soldier");
		
		foreach(GameObject child in soldier){
			if(child.name!="RayAlert")
				child.SendMessage("player_Shooter");
		}
	}
}
