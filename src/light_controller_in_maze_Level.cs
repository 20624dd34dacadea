using UnityEngine;

public class light_controller_in_maze_Level : MonoBehaviour {
	
	bool	is_hitted 	= 	false;
	bool	is_msg_send =	false;
	
	public 	GameObject		my_object;
	public	GameObject		my_light;
	
	public bool is_soldier;
    
    
	// Use this for initialization
	void Start () {
	
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// is_hitted makes this run only once, so a soldier adds to enemy_killed a single time.
	/// </summary>
	public void got_hitted()
	{
		if(is_hitted==false){
			
			print("got_hitted");
			is_hitted=true;
			my_light.SetActive(false);
			my_object.SetActive(false);		
			
			if(is_soldier==true){
				print("is_soldier true");
				game_status.enemy_killed++;
				}
		}
	}
    
    /// <summary>
    /// Shares the is_hitted guard with got_hitted, so a soldier adds to enemy_killed once whichever
    /// path reaches it. part_no is not read.
    /// </summary>
    public void hit(int part_no)
    {
        
        if(is_soldier==true && is_hitted==false){
            is_hitted=true;
            print("is_soldier true");
            game_status.enemy_killed++;
            my_light.SetActive(false);
            my_object.SetActive(false);		
            }
    }
	
	public void send_msg()
	{
		GameObject[] soldier 	= 	GameObject.FindGameObjectsWithTag("soldier");
		GameObject[] enemy 		= 	GameObject.FindGameObjectsWithTag("Enemy");
		
		// The Enemy loop passes no DontRequireReceiver, so each Enemy-tagged object reached here
		// must handle player_Shooter.
		foreach(GameObject enemy_child in enemy)
		{
			if(enemy_child.name!="RayAlert"&&enemy_child!=gameObject)
				enemy_child.SendMessage("player_Shooter");
		}
		
		
		foreach(GameObject soldier_child in soldier)
		{
			if(soldier_child.activeInHierarchy&&soldier_child!=gameObject)
				soldier_child.SendMessage("player_Shooter", SendMessageOptions.DontRequireReceiver);
		}
		
		
	}//end function
}
