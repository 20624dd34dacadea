/*
 * Decides when a level ends. Enemy kills go into a shared static counter, and Update ends the game
 * once the count equals the target. game_end can also be called from outside; it runs only once
 * and passes win or loss to the in-game GUI.
 */
using UnityEngine;

public class game_status : MonoBehaviour {
	/// <summary>
	/// Static, so other scripts can add kills without a reference; Awake sets it back to zero in
	/// each new scene.
	/// </summary>
	public static int enemy_killed;
	
	private ingame_gui gui_script;
	private bool is_game_end;
	public int enemy_to_kill;
	// Use this for initialization
	void Awake () {
		is_game_end=false;
		enemy_killed=0;
		golden_bullet_mover.is_golden_bullet=false;
	}
	
	void Start () {
		gui_script= GameObject.FindGameObjectWithTag("ingamegui").GetComponent<ingame_gui>();
	}
	
	// Update is called once per frame
	void Update () {
		if(is_game_end)
			return;
		print( enemy_killed+"  "+enemy_to_kill);
		// Only exact equality counts, so a count that passes the target without ever equalling it
		// does not end the game here.
		if(enemy_killed==enemy_to_kill)
		{
			game_end();
		}
	}
	
	public void game_end()
	{
		if(!is_game_end)
		{
			is_game_end=true;
				
			bool did_player_won;
			// When game_end is called before the target is reached, the player has lost.
			if(enemy_killed==enemy_to_kill)
				did_player_won=true;
			else
				did_player_won=false;
			
			gui_script.end_the_game(did_player_won);
		}
	}

}
