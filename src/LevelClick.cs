/*
 * Level button behaviour for the level grid. Start finds the description panels and labels for the
 * selected mission and hides both panels. It then reads this button's level number from its own
 * object name, works out the coin reward and looks up the heading and description texts.
 * LevelClicked depends on the fields Start fills: it stores the chosen level in PlayerPrefs and in
 * MissionController, shows the description, and highlights the pressed image through the mission's
 * LevelsUIController. For mission 1 only, it also checks the current gun against the level's
 * recommended stats.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour
{
	public GameObject level_heading_lbl;
	public GameObject level_des_lbl;
	public GameObject reward_coins;
	public string levelHeading = string.Empty;
	public string levelDes = string.Empty;
	public string LevelNumber = string.Empty;
	public string RewardCoins = string.Empty;

	public GameObject Level_Des_Panel;
	private LevelsUIController levelUIControllerInstance;

	private GameObject warning;
	private GameObject zoom_CheckBox;
	private GameObject stability_CheckBox;
	private GameObject clipsize_Checkbox;
	
	public static bool check_warning;

	public GameObject ref_levelDescription;
	
	// Use this for initialization
	void Start ()
	{
		// The controller sits on an object named "City_" plus the mission number, e.g. "City_2"
		// for mission 2.
		levelUIControllerInstance =  GameObject.Find("City_"+Singleton<MissionController>.Instance.selectedMission).GetComponent<LevelsUIController>();
		Level_Des_Panel = GameObject.Find("LevelsDescription_Panel").gameObject;
		ref_levelDescription = GameObject.Find("LevelsDescription_Panel_witout_Rec").gameObject ;
		// Mission 1 uses the unsuffixed labels, while missions 2 and 3 share the "1"-suffixed
		// ones; any other mission value leaves these fields as the Inspector set them.
		if (Singleton<MissionController>.Instance.selectedMission == 1) 
		{
			level_heading_lbl = GameObject.Find("Level_Heading_Lbl").gameObject;
			level_des_lbl = GameObject.Find("Level_Des_Lbl").gameObject;
			reward_coins = GameObject.Find("RewardCoins").gameObject;
		}

		else if (Singleton<MissionController>.Instance.selectedMission == 2)
		{
			level_heading_lbl = GameObject.Find("Level_Heading_Lbl1").gameObject;
			level_des_lbl = GameObject.Find("Level_Des_Lbl1").gameObject;
			reward_coins = GameObject.Find("RewardCoins1").gameObject;
		}	
		else if (Singleton<MissionController>.Instance.selectedMission == 3)
		{
			level_heading_lbl = GameObject.Find("Level_Heading_Lbl1").gameObject;
			level_des_lbl = GameObject.Find("Level_Des_Lbl1").gameObject;
			reward_coins = GameObject.Find("RewardCoins1").gameObject;
		}

		// Both panels start transparent, and AssignLevelDescription raises one of them to alpha 1
		// on click.
		Level_Des_Panel.GetComponent<UIPanel>().alpha = 0.0f;
		ref_levelDescription.GetComponent<UIPanel>().alpha = 0.0f;

		int RewardCoinsInt = 0 ;

		// The object name must hold an integer after its first underscore, e.g. "Level_17" gives
		// 17. A name with no underscore throws IndexOutOfRangeException, and a non-integer part
		// throws FormatException.
		string strObjectName =  gameObject.name;
		string[] arrObjectName = strObjectName.Split('_');
		int iNumberOfLevel = int.Parse(arrObjectName[1]);

		// GetInt returns 0 when the key is absent.
		int iUnlockedLevelOFMission = PlayerPrefs.GetInt ("unlockedLevelsOfMission"+Singleton<MissionController>.Instance.selectedMission);

		// Levels at or above the unlocked count, both counted within the mission (15 a mission),
		// pay the scaled reward, e.g. mission 1 level 5 gives (5-1)*50+1000 = 1200. Mission 2 and
		// lower levels pay a flat 250.
		if(iNumberOfLevel - (Singleton<MissionController>.Instance.selectedMission - 1) * 15 >= iUnlockedLevelOFMission )
		{
			if(Singleton<MissionController>.Instance.selectedMission == 1 || Singleton<MissionController>.Instance.selectedMission == 3  )
			{
				// The level number counts across missions, so mission 3 level 31 gives
				// (31-1)*50+1000 = 2500.
				RewardCoinsInt = ((iNumberOfLevel - 1)* 50 ) + 1000;
			}
			else
			{
				RewardCoinsInt = 250 ;
			}


		}
		else 
		{
			RewardCoinsInt = 250 ;
		}

		RewardCoins = (RewardCoinsInt.ToString());

		// The global level number indexes these arrays directly, so each array needs an entry at
		// every level number used.
		levelHeading = Singleton<level_description>.Instance.level_start_headings[iNumberOfLevel];
		levelDes = Singleton<level_description>.Instance.level_des_texts[iNumberOfLevel];
		// The full object name is kept because LevelClicked splits it again and stores it as is.
		LevelNumber = gameObject.name;

		warning = GameObject.Find("Warning");
		zoom_CheckBox = GameObject.Find("Zoom_CheckBox");
		stability_CheckBox = GameObject.Find("Stability_CheckBox");
		clipsize_Checkbox = GameObject.Find("ClipSize_CheckBox");
}
	
	public void LevelClicked()
	{
		string[] SelectedLevel =  LevelNumber.Split('_');
		PlayerPrefs.SetString("CurrentLevelClicked",LevelNumber);
		// selectedLevel is the global level number taken from the name, e.g. 17 for "Level_17".
		Singleton<MissionController>.Instance.selectedLevel = System.Convert.ToInt32(SelectedLevel[1]);

		AssignLevelDescription();

		if (Singleton<MissionController>.Instance.selectedMission == 1) 
		{
			levelUIControllerInstance.DisableAllPressedImg();
			int levelIndex = Singleton<MissionController>.Instance.selectedLevel;
			levelIndex--;
			// The pressed-image array is per mission, so the index is level minus one, minus 15
			// per earlier mission: mission 1 level 3 gives 2, and mission 2 level 17 gives 16-15 =
			// 1.
			levelUIControllerInstance.LevelBtnPressedArray[levelIndex].gameObject.SetActive(true);
			CheckRecommendations();
		}
		else if (Singleton<MissionController>.Instance.selectedMission == 2)
		{
			levelUIControllerInstance.DisableAllPressedImg();
			int levelIndex = Singleton<MissionController>.Instance.selectedLevel;
			levelIndex--; 
			levelUIControllerInstance.LevelBtnPressedArray[levelIndex-15].gameObject.SetActive(true);
		}	
		else if (Singleton<MissionController>.Instance.selectedMission == 3)
		{
			levelUIControllerInstance.DisableAllPressedImg();
			int levelIndex = Singleton<MissionController>.Instance.selectedLevel;
			levelIndex--; 
			print("level_number: " + levelIndex);
			levelUIControllerInstance.LevelBtnPressedArray[levelIndex-30].gameObject.SetActive(true);
		}
	}
	
	
	
	/// <summary>
	/// Compares zoom, stability and clip size of the current gun with the DescriptionModel for
	/// selectedLevel. Any stat below its recommendation gets an exclamation icon and sets
	/// check_warning; otherwise it gets a check icon. The warning object is shown only when at
	/// least one stat is low.
	/// </summary>
	private void CheckRecommendations()
	{
		DescriptionModel descModel = Singleton<DescriptionController>.Instance.getDescModel (Singleton<MissionController>.Instance.selectedLevel);
		
		// Reset first, because the static flag would otherwise keep a low-stat result from a
		// previous click.
		check_warning = false;
		
		if(Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom() < descModel.zoom_recommended)
		{
			check_warning = true;
			zoom_CheckBox.GetComponent<UISprite>().spriteName = "exclamation_icon";
		}
		else
		{
			zoom_CheckBox.GetComponent<UISprite>().spriteName = "check_icon";
		}
		
		if(Singleton<WeaponsController>.Instance.GetGunModel().GetGunStability() < descModel.stability_recommended)
		{
			check_warning = true;
			stability_CheckBox.GetComponent<UISprite>().spriteName = "exclamation_icon";
		}
		else
		{
			stability_CheckBox.GetComponent<UISprite>().spriteName = "check_icon";
			Debug.Log("stability alert NOT show ");
		}
		
		if(Singleton<WeaponsController>.Instance.GetGunModel().GetGunClipSize() < descModel.clipsize_recommended)
		{
			check_warning = true;
			
			clipsize_Checkbox.GetComponent<UISprite>().spriteName = "exclamation_icon";
		}
		else
		{
			clipsize_Checkbox.GetComponent<UISprite>().spriteName = "check_icon";
		}
		
		
		if(check_warning)
		{
			warning.SetActive(true);
			
		}
		else
		{
			warning.SetActive(false);
		}
	}
	/// <summary>
	/// Mission 1 uses the panel that has the recommendation checkboxes; every other mission uses
	/// the panel without them.
	/// </summary>
	private void AssignLevelDescription()
	{
		if (Singleton<MissionController>.Instance.selectedMission == 1) 
		{
			Level_Des_Panel.GetComponent<UIPanel>().alpha = 1.0f ;
		}
		else
		{
			ref_levelDescription.GetComponent<UIPanel>().alpha = 1.0f ;
		}
		level_heading_lbl.GetComponent<UILabel>().text = levelHeading ;
		level_des_lbl.GetComponent<UILabel>().text = levelDes ;
		reward_coins.GetComponent<UILabel>().text = RewardCoins ;
	}
}
