/*
 * Relays a hit on a body part: got_hitted sends hit with part_no to the root, adds head-shot coins
 * for part 1, and ends the game 2 seconds later if the root is an ally.
 */
using UnityEngine;

public class ontrigger : MonoBehaviour {
	public int part_no;
	
	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
	}
	
	public void got_hitted(){
		transform.root.SendMessage("hit", part_no);
		if(part_no == 1){
		   GameObject.FindGameObjectWithTag("ingamegui").GetComponent<ingame_gui>().inc_head_shot_coins();
		}
		if(transform.root.GetComponent<Enemy_Damage>().is_ally== true){
			Invoke("calling_gameover",2f);
		}
	}
	
	public void calling_gameover()
	{
	   GameObject gameStatus = GameObject.FindGameObjectWithTag("game_status");
	   gameStatus.SendMessage("game_end");
	}
}
