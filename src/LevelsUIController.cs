/*
 * Level grid controller for one mission. Start seeds the PlayerPrefs flags "random_level_1" to
 * "random_level_15" with 0 where they are missing. It then sets the page counter to 1 and unlocks
 * as many level buttons as MissionController reports, then shows completed marks for missions
 * other than 1. LevelClick calls DisableAllPressedImg and indexes LevelBtnPressedArray, while the
 * arrow buttons move panelCounter and UpdatePanel shows the matching page.
 */
using UnityEngine;

public class LevelsUIController : MonoBehaviour
{
	
	public GameObject mission_1_panel_1;
	public GameObject mission_1_panel_2;
	public GameObject mission_1_panel_3;
	
	private int panelCounter;
	
	public Texture UnlockLevelImg;
	
	public GameObject[] LevelBtnPressedArray;
	public GameObject[] LevelBtnArray;


	public GameObject[] levelBtncompleted;
	
	// Use this for initialization

	void Start ()
	{
		set_player_prefs();
		panelCounter = 1;
		UpdateLevelsToUnlocked();
		set_level_clear_sprite();
	}

	public void set_player_prefs()
	{
		// Only missing keys 1 to 15 are written, so stored completion flags survive each Start.
		for (int i = 1; i < 16 ; i++) 
		{
			if(!PlayerPrefs.HasKey("random_level_"+i.ToString()))
			{
				PlayerPrefs.SetInt("random_level_"+i.ToString(),0);
			}
		}
	}
	public void set_level_clear_sprite()
	{
		if(Singleton<MissionController>.Instance.selectedMission == 1)
		{
			return ;
		}
		// Indices 1 to 15 are used, so levelBtncompleted needs at least 16 slots and slot 0 is
		// never read.
		for (int i = 1; i < 16 ; i++) 
		{
			if(PlayerPrefs.GetInt("random_level_"+i.ToString()) == 1)
			{
				if(levelBtncompleted[i] != null){
					levelBtncompleted[i].SetActive(true);
				}
			}
		}
	}
	
	public void DisableAllPressedImg()
	{
		for (int i = 0; i <LevelBtnPressedArray.Length; i++)
		{
			LevelBtnPressedArray[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Both arrays are indexed the same way, so one index must name the same level in each.
	/// </summary>
	public void ShowSelectedLevel(int imgSelectedIndex)
	{
		DisableAllPressedImg();
		
		LevelBtnArray[imgSelectedIndex].GetComponent<UITexture>().mainTexture = UnlockLevelImg;
		LevelBtnPressedArray[imgSelectedIndex].SetActive(true);
	}
	
	
	private void UpdateLevelsToUnlocked()
	{
		// Mission 2 always gets 15 here, so all its buttons unlock; the loop needs LevelBtnArray
		// to hold at least that many entries.
		int TotalLevelsToUnlock = Singleton<MissionController>.Instance.GetTotalLevelsUnlockedOfSelectedMission();
		print("TotalLevelsToUnlock "+TotalLevelsToUnlock);
		if(Singleton<MissionController>.Instance.selectedMission == 1)
		{
			for (int i = 0; i <TotalLevelsToUnlock; i++)
			{
				LevelBtnArray[i].GetComponent<UITexture>().mainTexture = UnlockLevelImg;
				// Enabling the parent's collider is what makes an unlocked button clickable.
				LevelBtnArray[i].transform.parent.GetComponent<BoxCollider>().enabled =true;
			}
		}
		
		else if(Singleton<MissionController>.Instance.selectedMission == 2)
		{
			for (int i = 0; i < TotalLevelsToUnlock; i++)
			{
				LevelBtnArray[i].GetComponent<UITexture>().mainTexture = UnlockLevelImg;
				LevelBtnArray[i].transform.parent.GetComponent<BoxCollider>().enabled =true;
			}	
		}	
		else if(Singleton<MissionController>.Instance.selectedMission == 3)
		{
			for(int i=0;i<TotalLevelsToUnlock ; i++)
			{
				LevelBtnArray[i].GetComponent<UITexture>().mainTexture = UnlockLevelImg;
				LevelBtnArray[i].transform.parent.GetComponent<BoxCollider>().enabled = true ;

			}
		}
	}
	
	
	
    //========================Arrow Controller===========================
	public void RightArrowClickUpdatePanelCounterValue()
	{
		// Keeps the counter within pages 1 to 3.
		if(panelCounter != 3)
		{
			panelCounter += 1;
		}
	}
	
	public void LeftArrowClickUpdatePanelCounterValue()
	{
		if(panelCounter != 1)
		{
			panelCounter -= 1;
		}
	}
	
	/// <summary>
	/// Only pages next to the new one are hidden. Each arrow moves one step, so the page being left
	/// is always a neighbour; e.g. going from 2 to 3 hides only page 2.
	/// </summary>
	public void UpdatePanel()
	{
		if(panelCounter == 1)
		{
			ShowPanel(mission_1_panel_1);
			HidePanel(mission_1_panel_2);
		}
		else if(panelCounter == 2)
		{
			ShowPanel(mission_1_panel_2);
			HidePanel(mission_1_panel_1);
			HidePanel(mission_1_panel_3);
		}
		else if(panelCounter == 3)
		{
			ShowPanel(mission_1_panel_3);
			HidePanel(mission_1_panel_2);
		}
	}
	
	private void ShowPanel(GameObject missionPanelObj)   //For panel Tweener RightArrow
	{
		missionPanelObj.SetActive(true);
		missionPanelObj.GetComponent<TweenRotation>().Play(true);
	}
	
	private void HidePanel(GameObject missionPanelObj)
	{
      missionPanelObj.SetActive(false);
      missionPanelObj.GetComponent<TweenRotation>().Play(false);
	}
}
