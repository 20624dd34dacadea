/*
 * Runs a level's HUD and end-of-level flow. It draws a pause button and the reward screen with
 * IMGUI, opens the pause, success and failure panels, tracks bullet icons and pays out coins.
 * Other objects report in through public calls such as end_the_game, player_shooted,
 * player_reloaded and inc_head_shot_coins. An ending goes in stages: end_the_game stops enemies
 * and settles coins, make_game_end_true runs after a delay and checks achievements, and then OnGUI
 * shows any reward panel before opening the success or failure panel once. The static is_game_end
 * flag is cleared on each Awake, and chopper_hitter reads it.
 */
using UnityEngine;

public class ingame_gui : MonoBehaviour {
	
	/// <summary>
	/// Shared by all scripts. It is set only by end_the_game and cleared in Awake when a level
	/// loads.
	/// </summary>
	public static bool is_game_end;
	/// <summary>
	/// game_status_is holds the win result passed to end_the_game. show_game_end turns true only
	/// after the end delay and gates the end screens in OnGUI.
	/// </summary>
	bool game_status_is , show_game_end, is_game_paused;
	
	/// <summary>
	/// Stays -1 until an achievement grants a reward; when it is above 1, OnGUI gives each reward
	/// its own slot starting at 1.
	/// </summary>
	int number_of_rewards = -1;
	bool should_show_reward;
	int reward_number=-1;
	int rewarded_coins, rewarded_jems, rewarded_energy;
	/// <summary>
	/// Indexed from 1 up to the icon count worked out in Start; index 0 is never lit.
	/// </summary>
	public GameObject[] bullet_gui,bullet_bg; 
	public GUISkin skin;
	public GameObject game_over_obj, ingame_obj;
	//*************************PAUSED
	public GameObject paused;
	public bool is_calling_paused;
	
	
	//*****************END
	public UILabel final_statement ;
	[HideInInspector]
	public bool is_win;
	int level_no;
	
	
	
	string[] level_end_tip , level_subject_text, level_desc_text, game_over_text, game_fail_subject;
	int current_bullet_number ;
	public GameObject bg_music;
	
	
	int[] level_end_rewards;
	int game_end_coins;
	int head_shot_coins ;
	int level_end_total_coins;
	string mission_success_label_text;
	//*********Backgrounds
	//**playGUI
	public GUIStyle pause_btn;
	public Rect pause_btnR;
	public Texture2D black_trans_bg;
	//**pause gui
	public Texture2D game_pause_bg;
	public Rect game_pause_bgR;
	public GUIStyle resume_btn;
	public Rect resume_btnR;
	public GUIStyle replay_btn;
	public Rect replay_btnR;
	public GUIStyle quit_btn;
	public Rect quit_btnR;
	//**gameEnd GUI
	public Texture2D game_over_bg;
	public Rect game_over_bgR;
	public GUIStyle next_btn;
	public Rect next_btnR;
	
	//*****************failed GUI
	public Rect  level_fail_textR;
	public Texture2D level_fail_bg;
	public Rect level_fail_bgR;
	public Rect level_fail_quitR;
	public Rect level_fail_replayR;
	
	
	public Rect level_subject_textR;
	public Rect level_desc_textR;
	public Rect game_over_textR;
	public Rect game_fail_subjectR;

    int zoom_value_is = 1;
	/// <summary>
	/// Design resolution; OnGUI scales every Rect from it to the real screen.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;

	//**Reward GUI
	public Texture2D reward_bg;
	public Rect reward_bgR;
	public GUIStyle collect_reward_btn;
	public Rect collect_reward_btnR;
	public Texture2D[] reward_textures;
	public Rect[] reward_texturesR;
	public Rect end_coins_labelR;
	public Rect end_head_shot_labelR;
	public Rect level_end_total_coinsR;
	
	
	//********gui 
	#region game_end_script
   public GameObject game_failed;
   public bool is_calling_game_over;
   public GameObject game_accoplished;
   //*******GOOGLE ANALATYTICS SCRIPT
   public GoogleAnalyticsV3 ref_googleAnalytics;
    #endregion

	//**********Ref other guis 
	public GameObject have_been_spotted, running_away;
	//***************GLASS DESTROY
	public GameObject broken_glass;
	public bool should_show_broken_glass=true;
	/// <summary>
	/// Seconds before the end screens appear: index 0 after a win, index 1 after a loss.
	/// </summary>
	public  float[] level_end_delay_time= {5.0f,0.1f};
	
	public GameObject energy_refill_panel;
	
	/// <summary>
	/// Clearing the static end flag here stops a reloaded level from starting with the previous
	/// level's end state.
	/// </summary>
	void  Awake (){
		is_game_end = false;
		game_status_is = false;
		
		game_end_coins = 0;
		head_shot_coins  =0;
		level_end_total_coins = 0;
		is_win = false;
	}
	
	// Use this for initialization
	void  Start (){
		// The scene name must be a whole number, since int.Parse throws otherwise. level_no then
		// indexes the reward table and the description tables.
		string str_level_no = Application.loadedLevelName ;
		level_no = int.Parse(str_level_no);
		// Fills level_end_rewards, which set_gui_value reads at the end of the level.
		set_string ();
		
		GunsModel guns = Singleton<WeaponsController>.Instance.GetGunModel(); 
		if(guns!=null)
		{
		  current_bullet_number = guns.GetGunClipSize();
		}
		else
		{
		   current_bullet_number=38;
		}
		// Integer division of the clip size by 38 gives the icon count: the fallback of 38 gives
		// 1, and a clip of 76 gives 2, lighting bullet_gui[1] and [2].
		current_bullet_number = current_bullet_number/38;
	    for(int i=1; i<=current_bullet_number; i++)
		{
		   bullet_gui[i].SetActive(true);
		   bullet_bg[i].SetActive(true);
		}
		
		if(GameObject.FindGameObjectWithTag("background_music")!=null){
			bg_music  = GameObject.FindGameObjectWithTag("background_music");
		}
		//**GOOGLE ANALATYTICS SCRIPT
		if(GameObject.FindGameObjectWithTag("Analytics")!=null){
			ref_googleAnalytics  = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;		
	}
	
	void  OnGUI (){
         // Lets every Rect be given in design pixels: on a 1920 by 1200 screen both factors are
         // 1.5.
         float scaleX = Screen.width / native_width;
    	 float scaleY = Screen.height / native_height;
    	 GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(scaleX, scaleY, 1));
		// The pause button exists only while playing and not already paused.
		if(!is_game_end && !is_game_paused){
		   if(GUI.Button(pause_btnR, string.Empty,pause_btn)){
			  ingame_obj.SetActive(false);
			  Camera.main.SendMessage("play_click_sound");
			  if(bg_music!=null){
			     bg_music.SendMessage("mute_volume");
			  }
			 // A timeScale of 0 also halts Invoke timers until resume, replay or quit sets it back
			 // to 1.
			 Time.timeScale = 0;
			 is_game_paused = true;
			 
			 if(GameObject.FindGameObjectWithTag("ads_manager")!=null){
				GameObject ads_manager_script = GameObject.FindGameObjectWithTag("ads_manager") ;
				ads_manager_script.SendMessage("show_leadbolt_ads");
			 }
			 
		   }
		}
		
		// is_calling_paused makes game_paused run once per pause; the resume, replay and quit
		// buttons clear it.
		if(is_game_paused && !is_calling_paused){
		   is_calling_paused = true;
		   game_paused();
		}
		
		//**WINNING & FAILED GUI
		if(is_game_end){
			if(show_game_end){
				   if(should_show_reward){
						GUI.DrawTexture(new Rect(0,0,native_width,native_height) , black_trans_bg); 
				        GUI.DrawTexture(reward_bgR, reward_bg); 
						// With more than one reward, each present reward takes the next slot from
						// 1, so coins and gems land in slots 1 and 2. With a single reward,
						// whatever is present draws in slot 0.
						int slot = 1;
						if(rewarded_coins>0){
							if(number_of_rewards>1){
								GUI.Label(reward_texturesR[slot], rewarded_coins+ " ", skin.customStyles[3]);
								GUI.DrawTexture(reward_texturesR[slot], reward_textures[0]);
								slot +=1;
							}else{
							  GUI.Label(reward_texturesR[0], rewarded_coins+ " ", skin.customStyles[3]);
								GUI.DrawTexture(reward_texturesR[0], reward_textures[0]);
							}
						}
						
						if(rewarded_jems>0){
							if(number_of_rewards>1){
							   GUI.Label(reward_texturesR[slot], rewarded_jems+ " ", skin.customStyles[3]);
							   GUI.DrawTexture(reward_texturesR[slot], reward_textures[2]);
							   slot +=1;
							}else{
							  GUI.Label(reward_texturesR[0], rewarded_jems+ " ", skin.customStyles[3]);
							  GUI.DrawTexture(reward_texturesR[0], reward_textures[2]);
							}
						}
						
						if(rewarded_energy>0){
						   if(number_of_rewards>1){
							  GUI.DrawTexture(reward_texturesR[slot], reward_textures[1]);  
							  slot +=1;
						   }else{
							 GUI.DrawTexture(reward_texturesR[0], reward_textures[1]); 
						   }
						}
						
						// Credits only coins and gems. Clearing should_show_reward lets later
						// passes fall through to the success or failure panel.
						if(GUI.Button(collect_reward_btnR, string.Empty , collect_reward_btn)){
							Singleton<StoreManager>.Instance.AddCoins(rewarded_coins);
							Singleton<StoreManager>.Instance.AddJems(rewarded_jems);
							should_show_reward =false;
						}
						
				   }else{
				     if(game_status_is){
						 // OnGUI can run several times per frame, so this flag makes the panel
						 // setup run once; the after_ buttons clear it before loading another
						 // scene.
						 if(!is_calling_game_over){
							 is_calling_game_over = true;
							 is_game_accomplished ();
						 }
					 }
					 else
					 {
					    if(!is_calling_game_over){
							 is_calling_game_over = true;
							 is_game_failed ();
						 }
					 }
				   }
			}
				}
	}
	
	/// <summary>
	/// Only the first call acts. It hides the HUD root, shows the game-over root, stops enemies and
	/// settles coins. It then schedules make_game_end_true after the win or loss delay, so the end
	/// screens wait for that delay.
	/// </summary>
	public void  end_the_game ( bool win_status  ){
		if(!is_game_end){
		is_game_end = true;
		game_status_is = win_status;
		is_win = game_status_is;
		
		ingame_obj.SetActive(false);
		game_over_obj.SetActive(true);
		
		disable_enemy_scripts ();
		set_gui_value();
		
		// Broken glass shows only on a loss, when it is enabled and assigned.
		if(!game_status_is && should_show_broken_glass && broken_glass!=null){
			print("8888888");
			broken_glass.SetActive(true);
		}else{
		   print("********");
		}
		
		if(game_status_is){
			Invoke("make_game_end_true",level_end_delay_time[0]);
		}else{
			Invoke("make_game_end_true",level_end_delay_time[1]);
		}
		
		//******GOOGLE ANALATYTICS SCRIPT
		if(ref_googleAnalytics!=null){
			// Analytics logs only levels up to 15, with the win flag as the action text, for
			// example "  True".
			if(level_no<=15){
				ref_googleAnalytics.LogEvent(new EventHitBuilder()
				    .SetEventCategory("LevelStatus")
			        .SetEventAction("  " + game_status_is)
			        .SetEventValue(level_no));
			}
		}
		  if(GameObject.FindGameObjectWithTag("scope_texture")!=null){
		  	 GameObject scope_tex = GameObject.FindGameObjectWithTag("scope_texture") ;
		  	 scope_tex.SetActive(false);
		  }
	   }
	}
	
	/// <summary>
	/// On a win this unlocks the next level, adds one to the consecutive-clear count that
	/// check_levels_clear_ach reads later, and pays out; a loss resets the count to 0.
	/// unlocked_level is read before UnLockedNextLevel, so it holds the value from before this win.
	/// </summary>
	public void  set_gui_value (){
	  if(game_status_is){
		 int unlocked_level=PlayerPrefs.GetInt("unlockedLevelsOfMission"+Singleton<MissionController>.Instance.selectedMission);
		 if(Singleton<MissionController>.Instance.selectedMission==2){
		    // Mission 2 levels are numbered after the first 15, so level 17 marks random_level_2.
		    int random_level_no = level_no-15;
			PlayerPrefs.SetInt("random_level_"+random_level_no, 1);
		 }
		 Singleton<MissionController>.Instance.UnLockedNextLevel();
		 
		 //**********For Consecutive Level Achievements
		 int cons_clear = PlayerPrefs.GetInt("cons_clear",0);
		 cons_clear +=1;
		 PlayerPrefs.SetInt("cons_clear",cons_clear);
		 int total_coins	=0;
	     // The table reward applies to levels up to 15 that are not below the stored unlock value:
	     // clearing level 3 with 3 unlocked pays 1100. Otherwise the int Random.Range gives 250 to
	     // 324, because its upper bound is exclusive. Head-shot coins, 40 each, are added on top,
	     // so two head shots make 1180.
	     if(level_no <=15  && level_no >= unlocked_level){
			 game_end_coins = level_end_rewards[level_no];
			  
		 }
		 else{
			  game_end_coins = Random.Range(250, 325);
		 }
			total_coins = game_end_coins +  head_shot_coins;
		    Singleton<StoreManager>.Instance.AddCoins(total_coins);
		    level_end_total_coins =total_coins;
			// Picks an index from 1 to 4.
			mission_success_label_text = Singleton<level_description>.Instance.level_success_subjects[Random.Range(1, 5)];
	  }
	  else{
		PlayerPrefs.SetInt("cons_clear",0); 
	  }
	}
	
	/// <summary>
	/// Asks every Enemy- and soldier-tagged object to disable its scripts; a receiver is optional.
	/// </summary>
	public void  disable_enemy_scripts (){
		GameObject[] enemy_gameObj = GameObject.FindGameObjectsWithTag("Enemy") ;
		foreach(GameObject enemy_obj in enemy_gameObj){
			enemy_obj.SendMessage("disable_scripts", SendMessageOptions.DontRequireReceiver);
		}
		//**********************CIVALIANS Script
		GameObject[] civilians= GameObject.FindGameObjectsWithTag("soldier");
		foreach(GameObject civilian_obj in civilians)
		{
		   civilian_obj.SendMessage("disable_scripts", SendMessageOptions.DontRequireReceiver);
		}
		//****target TARGET-1
		if(GameObject.FindGameObjectWithTag("target1")!=null){
			GameObject target_obj = GameObject.FindGameObjectWithTag("target1"); 
			// On a loss, the target's root is hit with part 1 before its scripts are disabled.
			if(!game_status_is){
				target_obj.gameObject.transform.root.SendMessage("hit",1,SendMessageOptions.DontRequireReceiver);
			}
			target_obj.SendMessage("disable_scripts", SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	/// <summary>
	/// Indexed by level number from 0 to 30; set_gui_value reads only entries up to 15.
	/// </summary>
	public void  set_string (){
		level_end_rewards = new int[31]; 
		
		level_end_rewards[0] = 0;
		level_end_rewards[1] = 1000 ;
		level_end_rewards[2] = 1050 ;
		level_end_rewards[3] = 1100 ;
		level_end_rewards[4] = 1150 ;
		level_end_rewards[5] = 1200 ;
		level_end_rewards[6] = 1250 ;
		level_end_rewards[7] = 1300 ;
		level_end_rewards[8] = 1350 ;
		level_end_rewards[9] = 1400 ;
		level_end_rewards[10] = 1450 ;
		level_end_rewards[11] = 1500 ;
		level_end_rewards[12] = 1550 ;
		level_end_rewards[13] = 1600 ;
		level_end_rewards[14] = 1650 ;
		level_end_rewards[15] = 1700 ;
		level_end_rewards[16] = 1605 ;
		level_end_rewards[17] = 1605 ;
		level_end_rewards[18] = 1605 ;
		level_end_rewards[19] = 1605;
		level_end_rewards[20] = 1605;
		level_end_rewards[21] = 1605;
		level_end_rewards[22] = 1605 ;
		level_end_rewards[23] = 1605 ;
		level_end_rewards[24] = 1605;
		level_end_rewards[25] = 1605;
		level_end_rewards[26] = 1605 ;
		level_end_rewards[27] = 1605;
		level_end_rewards[28] = 1605;
		level_end_rewards[29] = 1605;
		level_end_rewards[30] = 1605 ;
		
		
	}
	
	/// <summary>
	/// Runs after the end delay. Setting show_game_end lets OnGUI draw the end screens. On a win,
	/// achievements are checked here, so any reward they grant is shown before the success panel.
	/// </summary>
	public void  make_game_end_true (){
		show_game_end = true;
		
		 //********enable ads
		 if (GameObject.FindGameObjectWithTag("ads_manager") != null)
		 {
			GameObject ads_manager_script = GameObject.FindGameObjectWithTag("ads_manager") ;
			ads_manager_script.SendMessage("show_leadbolt_ads");
		 }
		
		if (!game_status_is)
		{
		  Camera.main.SendMessage("play_mission_failed_sound"); 
		  // On a loss every remaining Enemy is deactivated.
		  GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy") ; 
		   foreach(GameObject enemy in enemies){
		      if(enemy !=null){
		        enemy.SetActive(false) ;
			  }
		   }
		}else{
		 Camera.main.SendMessage("play_enemy_down"); 
		 //check acheivemnets
		 check_levels_clear_ach();
		}
	}
	
	
	/// <summary>
	/// Hides the icon for the current count, then counts down: with 2 icons, the first shot hides
	/// bullet_gui[2] and leaves 1. At 0 nothing is hidden, yet the count still drops below 0.
	/// </summary>
	public void   player_shooted ( ){
		if(current_bullet_number>0){
		   bullet_gui[current_bullet_number].SetActive(false);
		}
		current_bullet_number = current_bullet_number -1;
	}
	
	/// <summary>
	/// Recomputes the icon count as Start does and relights icons 1 to that count; the backgrounds
	/// are left as they are.
	/// </summary>
	public void   player_reloaded ( ){
		GunsModel guns = Singleton<WeaponsController>.Instance.GetGunModel();
		if(guns!=null)
		{
		  current_bullet_number = guns.GetGunClipSize();
		}
		else
		{
		   current_bullet_number=38;
		}
		
		current_bullet_number = current_bullet_number/38;
	    for(int i=1; i<=current_bullet_number; i++)
		{
		   bullet_gui[i].SetActive(true);
		}
	}
   // ***************Achievements 
   
   public void   check_levels_clear_ach ( ){
	   
	   // Nothing is checked or granted without an ads_manager object. Achievements 7, 8 and 9, for
	   // levels 5, 6 and 15, exclude each other, and each is granted once as tracked in
	   // PlayerPrefs.
	   if(GameObject.FindGameObjectWithTag("ads_manager") ==null) return ;
	    GameObject ads_manager_script = GameObject.FindGameObjectWithTag("ads_manager") ;
		if(PlayerPrefs.GetInt("ach_7")==0 && level_no == 5){
			  PlayerPrefs.SetInt("ach_7",1);
			  PlayerPrefs.SetInt("ach_unlocked_7",1);
			  ads_manager_script.SendMessage("unlock_ach",7);
			  should_show_reward = true;
			  rewarded_coins = 1000;
			  rewarded_jems=1;
			  number_of_rewards = 2;
		}else if(PlayerPrefs.GetInt("ach_8")==0 && level_no == 6){
			  PlayerPrefs.SetInt("ach_8",1);
			  PlayerPrefs.SetInt("ach_unlocked_8",1);
			  ads_manager_script.SendMessage("unlock_ach",8);
			 should_show_reward = true;
			  reward_number = 8;
			  rewarded_coins = 3000;
			  rewarded_jems=1;
			  number_of_rewards = 2;
		}else if(PlayerPrefs.GetInt("ach_9")==0 && level_no == 15){
			  PlayerPrefs.SetInt("ach_9",1);
			  PlayerPrefs.SetInt("ach_unlocked_9",1);
		 
			  ads_manager_script.SendMessage("unlock_ach",9);
			  should_show_reward = true;
			  reward_number = 9;
			  rewarded_coins = 5000;
			  rewarded_jems=1;
			  number_of_rewards = 2;
			  
		}
		//*****for consecutive level _clear_ach
		int cons_clear = PlayerPrefs.GetInt("cons_clear",0);
		// Streak achievements use the count raised in set_gui_value, so a third win in a row
		// reaches 3 and marks ach_4. They are always recorded, but they send the unlock and grant
		// coins only when no level reward is already pending.
		if(PlayerPrefs.GetInt("ach_4")==0 && cons_clear == 3){
			  PlayerPrefs.SetInt("ach_4",1);
			  PlayerPrefs.SetInt("ach_unlocked_4",1);
			  if(!should_show_reward){
			     ads_manager_script.SendMessage("unlock_ach",4);
			     should_show_reward = true;
				 rewarded_coins = 1000;
				 rewarded_jems=1;
				  number_of_rewards = 2;
			  }
			  
		}else if(PlayerPrefs.GetInt("ach_5")==0 && cons_clear == 5){
			  PlayerPrefs.SetInt("ach_5",1);
			  PlayerPrefs.SetInt("ach_unlocked_5",1);
			  if(!should_show_reward){
			      ads_manager_script.SendMessage("unlock_ach",5);
			    
			      should_show_reward = true;
				  rewarded_coins = 3000;
				 rewarded_jems=1;
				  number_of_rewards = 2;
			  }
			  
		}else if(PlayerPrefs.GetInt("ach_6")==0 && cons_clear == 8){
			  PlayerPrefs.SetInt("ach_6",1);
			  PlayerPrefs.SetInt("ach_unlocked_6",1);
			  if(!should_show_reward){
			     ads_manager_script.SendMessage("unlock_ach",6);
			     should_show_reward = true;
				 
				 rewarded_coins = 5000;
				 rewarded_jems=1;
				  number_of_rewards = 2;
			  }
		}
	   
   }
   
   /// <summary>
   /// Adds 40 per head shot. Only shots counted before set_gui_value runs reach the payout.
   /// </summary>
   public void   inc_head_shot_coins ( ){
		head_shot_coins  = head_shot_coins + 40;
   }
   
   //*************PAUSE GUI METHODS
   void   game_paused ( ){
		// level_no indexes the description tables, so they need an entry for the current level.
		GamePauseDescription gamePauseDesc = paused.GetComponent<GamePauseDescription>();
		gamePauseDesc.setInitialData(Singleton<level_description>.Instance.level_start_subjects[level_no],Singleton<level_description>.Instance.level_des_texts[level_no]);
		paused.SetActive(true);
   }
   
   public void   click_resume_btn ( ){
	paused.SetActive(false);
	Time.timeScale = 1f;
	Camera.main.SendMessage("play_click_sound");
	if(bg_music!=null){
	   bg_music.SendMessage("recover_volume");
	}
	ingame_obj.SetActive(true);
	is_game_paused = false;
	is_calling_paused = false;
   }
	
	public void   click_replay_btn ( ){
		paused.SetActive(false);
		is_calling_paused = false;
		Time.timeScale = 1f;
		Camera.main.SendMessage("play_click_sound");
		if(bg_music!=null){
	      bg_music.SendMessage("recover_volume");
		}
		// With no energy left, replay during play returns to the main menu, and after the game end
		// it opens the refill panel. Otherwise it passes -1 to SetEnergy and reloads the current
		// scene.
		if(EnergyHandler.GetEnergy() == 0){
		   if(!is_game_end){
		     Application.LoadLevel("MainMenu");
		   }else{
		     energy_refill_panel.SetActive(true);
		   }
		}else{
		     int current_energy = EnergyHandler.GetEnergy();
			  if(current_energy!=0){
				 EnergyHandler.SetEnergy(-1);
			  }
		    Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	public void   click_quit_btn ( ){
	   paused.SetActive(false);
	   is_calling_paused = false;
	   Time.timeScale = 1f;
	   Camera.main.SendMessage("play_click_sound");
		if(bg_music!=null){
	      bg_music.SendMessage("recover_volume");
		}
	   Application.LoadLevel("MissionSelection");
	}
	
	
	//*****************GAME END GUI OPERATION
	public void   is_game_failed ( ){
		GameFailedDescription gameFailedDesc = game_failed.GetComponent<GameFailedDescription>();
		gameFailedDesc.setInitialData(Singleton<level_description>.Instance.level_failed_subjects[level_no],Singleton<level_description>.Instance.level_fail_tips[level_no]);
		game_failed.SetActive(true);
	}
	
	public void   after_game_failed_replay_btn ( ){
		is_calling_game_over = false;
		Camera.main.SendMessage("play_click_sound");
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void   after_game_failed_quit_btn ( ){
		is_calling_game_over = false;
		Camera.main.SendMessage("play_click_sound");   
		Application.LoadLevel("MissionSelection");
		
	}
	
	public void   is_game_accomplished ( ){
		GameAcomplishedDescription gameAcomplished = game_accoplished.GetComponent<GameAcomplishedDescription>();
		// Shows the coin figures that set_gui_value filled in at the game end.
		gameAcomplished.setInitialData(Singleton<level_description>.Instance.level_success_subjects[level_no], game_end_coins.ToString(), head_shot_coins.ToString(),level_end_total_coins.ToString());
		game_accoplished.SetActive(true);
	}
	
	public void   after_game_win_next_btn ( ){
		is_calling_game_over= false;
		Camera.main.SendMessage("play_click_sound");   
		
		Application.LoadLevel("MissionSubSelection");
	}
	
	
	public void  set_zoom_value(int zoom){
      zoom_value_is = zoom;
    }
	
	public void  make_spotted_enabled(){
	   if(have_been_spotted!=null){
	   }
	}
	
	public void  make_running_enabled(){
	   if(running_away!=null){
	   }
	}
	
	public void   energy_refill_panel_active_false ( ){
		print("energy_refill_panel_active_false");
		energy_refill_panel.SetActive(false);
	}
}
