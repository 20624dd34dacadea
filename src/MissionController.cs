/*
 * Singleton that holds the selected mission and the global level number and keeps progress in
 * PlayerPrefs. "TotalMissionsUnlocked" defaults to 1, and "unlockedLevelsOfMission" plus a mission
 * number is read with a default of 1. UnLockedNextLevel raises a mission's unlocked count only
 * when the level just played is its newest unlocked one. Set levels within a mission may also
 * unlock the next mission.
 */
using UnityEngine;

public class MissionController : Singleton<MissionController>
{
	public int selectedMission = 1 ;
	public int selectedLevel = 1 ;

	/// <summary>
	/// Both arrays are indexed by selectedMission - 1.
	/// </summary>
	private  int[] TotalLevelsPerMission = {15, 5, 45 };
	
	private int[] LevelUnlockingNextMission = {5 , 1 ,6 } ;
	
	
	
	public void Initialize()
	{
		if(!PlayerPrefs.HasKey("unlockedLevelsOfMission") && GetTotalLevelsUnlockedOfSelectedMission() < 2)
		{
			PlayerPrefs.SetInt("unlockedLevelsOfMission"+1 , 1);
		}
	}
	
	void Update()
	{
		int totalMissionsUnlocked = GetTotalUnlockedMissions();
		print("totalMissionsUnlocked: " + totalMissionsUnlocked);
	}
	
	private void incrementUnlockedMissions()
	{
		int totalMissionsUnlocked = GetTotalUnlockedMissions();
		print("totalMissionsUnlocked: " + totalMissionsUnlocked);
		// A new mission opens only while playing the highest unlocked one, and it starts with one
		// unlocked level.
		if(selectedMission == totalMissionsUnlocked)
		{
			totalMissionsUnlocked += 1;
            PlayerPrefs.SetInt("TotalMissionsUnlocked", totalMissionsUnlocked);
            PlayerPrefs.SetInt("unlockedLevelsOfMission"+ totalMissionsUnlocked, 1);
		}
	}

	private void incrementUnlocked3rdMissions()
	{
		int totalMissionsUnlocked = GetTotalUnlockedMissions();
		print("totalMissionsUnlocked: " + totalMissionsUnlocked);
		if(totalMissionsUnlocked == 2)
		{
			totalMissionsUnlocked += 1;
			PlayerPrefs.SetInt("TotalMissionsUnlocked", totalMissionsUnlocked);
			PlayerPrefs.SetInt("unlockedLevelsOfMission"+ totalMissionsUnlocked, 1);
		}
	}
	
	
	public int GetTotalUnlockedMissions()
	{
		return PlayerPrefs.GetInt("TotalMissionsUnlocked", 1);
	}
	
	public int GetTotalLevelsUnlockedOfSelectedMission()
	{
		print("selectedMission: " + selectedMission);
		Debug.Log("Total "+PlayerPrefs.GetInt("unlockedLevelsOfMission"+   selectedMission , 1));

		if(selectedMission == 1)
		{
           return PlayerPrefs.GetInt("unlockedLevelsOfMission" +   selectedMission, 1);
		}
		else if(selectedMission == 3)
		{
			return PlayerPrefs.GetInt("unlockedLevelsOfMission" +   selectedMission, 1);
		}

		// Any mission other than 1 or 3 reports 15 unlocked levels.
		return 15;
	}
	
	
	
	private void IncrementLevelsUnlockedOfSelectedMission(int val)
	{
		int totalLevelUnlocked = GetTotalLevelsUnlockedOfSelectedMission();
		totalLevelUnlocked += val;
		PlayerPrefs.SetInt("unlockedLevelsOfMission"+ selectedMission , totalLevelUnlocked);
	}
	
	public void UnLockedNextLevel()
	{
		
		Debug.Log(" selectedMission " + selectedMission);
		print("LevelUnlockingNextMission length: " + LevelUnlockingNextMission.Length);
		print("selectedLevel: " + selectedLevel);
		Debug.Log(" LevelUnlockingNextMission[selectedMission-1] " + LevelUnlockingNextMission[selectedMission-1] );
		Debug.Log("GetTotalUnlockedMissions " + GetTotalUnlockedMissions());
		Debug.Log("GetTotalLevelsUnlockedOfSelectedMission " + GetTotalLevelsUnlockedOfSelectedMission());

		// Example: in mission 3 with 4 levels unlocked, level 34 equals 4 + 2*15, so it passes.
		// Because 34 is below 45, the count becomes 5. In mission 1 with 5 unlocked, level 5
		// passes and the count rises to 6, and because 5 equals the first
		// LevelUnlockingNextMission entry it also unlocks the next mission.
		if(selectedMission != 2 && selectedMission <= GetTotalUnlockedMissions() && selectedLevel == GetTotalLevelsUnlockedOfSelectedMission() + ( (selectedMission-1) * 15))
		{
			print("bhag gya");
			if(selectedLevel < TotalLevelsPerMission[selectedMission-1])
			{
				IncrementLevelsUnlockedOfSelectedMission(1);
				if(selectedLevel == LevelUnlockingNextMission[selectedMission-1])
				{
					print("icrement");
					incrementUnlockedMissions();
				}
			}

			else 
			{
				// Reached when the level is not below the mission's TotalLevelsPerMission entry;
				// this unlocks the third mission only when exactly two are unlocked.
				incrementUnlocked3rdMissions();
			}
		}
	}
}
