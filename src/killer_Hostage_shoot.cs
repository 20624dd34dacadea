/*
 * Controls a hostage taker who shoots the victim when alerted, or after 15 seconds, and then ends
 * the game. Once the golden bullet has been active, an alert is passed on to the victim instead,
 * after clearing its is_player_shooter.
 */
using UnityEngine;

public class killer_Hostage_shoot : MonoBehaviour {
	
	Animator anim;
	public GameObject victum;
	public bool is_return_enemt_shhoter;
	// Use this for initialization
	void Start () {
		if(GetComponent<Animator>() != null)
		{
		   anim = GetComponent<Animator>();
		}
		
		Invoke("After_Twenty_seconds", 15);
	}
	
 
	void Update () {
	  if(golden_bullet_mover.is_golden_bullet && !is_return_enemt_shhoter){
		   is_return_enemt_shhoter = true;
	  } 
	}
	
	void player_Shooter()
	{
	  if(is_return_enemt_shhoter){
		  victum.GetComponent<EnemyController>().is_player_shooter = false; 
		  victum.SendMessage("player_Shooter",SendMessageOptions.DontRequireReceiver);
	  }else{
		  print("hostage_player_shooter");
		  if(anim!=null){
			 anim.SetBool("pistolShoot", true);
		  }
		  victum.SendMessage("hit", 1,SendMessageOptions.DontRequireReceiver);
		  Invoke("Killer_enemy_die",2f);
	  }
	}
	
	/// <summary>
	/// Runs 2 seconds after the shot and needs a game_status-tagged object to end the game.
	/// </summary>
	void Killer_enemy_die()
	{
		if(anim!=null){
		   anim.SetBool("pistolShoot", false);
		   anim.SetBool("Die", true);
		}
	   GameObject gameStatus = GameObject.FindGameObjectWithTag("game_status");
	   gameStatus.SendMessage("game_end");
	}
	
	void After_Twenty_seconds()
	{
	   player_Shooter();
	}
}
