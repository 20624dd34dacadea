/*
 * Walks through mission selection, level selection, level start and the energy system. Most tests
 * reach the level list through Go.ToLevels, which loads gun selection and mission selection, picks
 * a city and presses next. Progress is seeded in PlayerPrefs before each scene load, because the
 * scenes read it while loading: unlocked levels, energy, gems and the energy timestamp. The
 * helpers below read a texture name, build a past energy timestamp and count the visible energy
 * slots.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Mission selection, level selection, starting a level and energy.</summary>
public class MissionTests
{
	static string TextureOf(string path) { return Find(path).GetComponent<UITexture>().mainTexture.name; }
	/// <summary>
	/// Counts the seconds from 08:00 UTC on 1 January 1970 to now, rounded, then subtracts the
	/// given amount. SecondsAgo(5) is the stamp five seconds before now on that scale; the tests
	/// write it to InitialTimeInSeconds to fake elapsed time.
	/// </summary>
	static int SecondsAgo(int seconds) { return (int)Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds) - seconds; }
	/// <summary>
	/// Counts active objects named "Energy_" plus one character, such as "Energy_7".
	/// </summary>
	static int Slots() { return EngineHost.Objects.Count(g => g.name.StartsWith("Energy_") && g.name.Length == 8 && g.activeInHierarchy); }

	[Fact]
	public void MissionSelectionShowsUnlockedCitiesAndTheSelectedOne()
	{
		Boot("MissionSelection");
		Assert.Equal("city0_idle", TextureOf("City0"));
		Assert.Equal("city1_locked", TextureOf("City1"));
		Assert.False(Find("City1").GetComponent<BoxCollider>().enabled);
		Click("UI Root", "City_0_Clicked");
		Assert.Equal("city0_selected", TextureOf("City0"));
		Assert.Equal("Stratsberg City", Text("City_Heading_Lbl"));
		Assert.Equal("SAINT CITY", Text("CityName_Lbl"));
		// City index 0 maps to mission number 1 in the controller.
		Assert.Equal(1, MissionController.Instance.selectedMission);
		Click("UI Root", "NextBtnClicked");
		Assert.Equal("MissionSubSelection", Application.loadedLevelName);
		Go.To("MissionSelection");
		Click("UI Root", "BackBtnClicked");
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionUnlocksPagesDescribesAndMarksCompletedLevels()
	{
		// With three levels unlocked, level 3 takes clicks and level 4 does not; level 4's handler
		// cannot even be reached.
		Boot("MainMenu", ("unlockedLevelsOfMission1", 3));
		Go.ToLevels();
		Assert.True(Find("Level_3").GetComponent<BoxCollider>().enabled);
		Assert.False(Find("Level_4").GetComponent<BoxCollider>().enabled);
		Assert.False(ExampleHost.Click("Level_4", "LevelClicked"));
		Click("Level_2", "LevelClicked");
		Assert.Equal("250", Text("RewardCoins"));
		Click("Level_3", "LevelClicked");
		Assert.Equal("Catwalk", Text("Level_Heading_Lbl"));
		Assert.Equal("1100", Text("RewardCoins"));
		Assert.Equal(1f, Find("LevelsDescription_Panel").GetComponent<UIPanel>().alpha);
		Assert.True(Shown("Level_3_pressed"));
		Assert.False(Shown("Level_2_pressed"));
		Assert.Equal("check_icon", SpriteOf("Zoom_CheckBox"));
		Assert.False(Shown("Warning"));
		// The right arrow pages the mission's level list from panel_1 to panel_2.
		Click("UI Root", "RightArrowClicked");
		Assert.True(Shown("City_1/panel_2"));
		Assert.False(Shown("City_1/panel_1"));

		// Mission 2's list holds Level_17 and Level_18. Setting random_level_2 marks Level_17 done
		// while Level_18 stays unmarked, and this list shows its reward on RewardCoins1.
		PlayerPrefs.SetInt("random_level_2", 1);
		Go.ToLevels(2);
		Assert.True(Shown("Level_17_done"));
		Assert.False(Shown("Level_18_done"));
		Click("Level_17", "LevelClicked");
		Assert.Equal("250", Text("RewardCoins1"));
		Assert.True(Shown("Level_17_pressed"));

		// Mission 3 needs TotalMissionsUnlocked raised to 3 before its city can be picked.
		PlayerPrefs.SetInt("TotalMissionsUnlocked", 3);
		PlayerPrefs.SetInt("unlockedLevelsOfMission3", 3);
		Go.ToLevels(3);
		Click("Level_32", "LevelClicked");
		Assert.Equal("250", Text("RewardCoins1"));
		Click("Level_33", "LevelClicked");
		Assert.Equal("2600", Text("RewardCoins1"));
	}

	[Fact]
	public void StartingALevelSpendsOneEnergyOrOpensTheRefillPanel()
	{
		Boot();
		Go.ToLevels();
		// Starting level 1 with the full eight energy loads scene "1" and leaves 7.
		Click("Level_1", "LevelClicked");
		Click("UI Root", "NextBtnClicked");
		Frames(2);
		Assert.Equal("1", Application.loadedLevelName);
		Assert.Equal(7, Int("Energy"));

		// At zero energy, starting a level opens the refill panel and keeps the level list loaded.
		PlayerPrefs.SetInt("Energy", 0);
		Go.ToLevels();
		Click("Level_1", "LevelClicked");
		Click("UI Root", "NextBtnClicked");
		Assert.True(Shown("EnergyRefill_Panel(Clone)"));
		Assert.Equal("MissionSubSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EnergySlotsCountdownAndRefillForTenGems()
	{
		// Energy 3 seeded together with InitializeEnergy gives three slots, not the eight of a
		// fresh run.
		Boot("MainMenu", ("Energy", 3), ("InitializeEnergy", 1));
		Assert.Equal(3, Slots());
		PlayerPrefs.SetInt("Energy", 0);
		PlayerPrefs.SetInt("Jems", 15);
		PlayerPrefs.SetInt("InitialTimeInSeconds", SecondsAgo(5));
		Go.ToLevels();
		Assert.Equal(0, Slots());
		// The pattern accepts 09:50 through 09:59, which leaves slack around the roughly five
		// seconds already elapsed.
		Assert.Matches("^09:5[0-9]$", Text("EnergyTimerLbl"));
		Click("Level_1", "LevelClicked");
		Click("UI Root", "NextBtnClicked");
		Assert.Matches("^09:5[0-9]$", Text("EnergyRefillTimer"));
		// The refill costs 10 gems: 15 − 10 leaves 5, and energy returns to the maximum of 8.
		Click("EnergyRefill_Panel(Clone)", "EnergyRefillBtnClicked");
		Assert.Equal("10", Text("ConfirmationLabel"));
		Click("UI Root/ConfirmationPanel(Clone)", "ConfirmationBtnClicked");
		Assert.Equal(5, Int("Jems"));
		Assert.Equal(8, Int("Energy"));
		Assert.Equal(8, Slots());
		Assert.False(Shown("EnergyRefill_Panel(Clone)"));

		// A second refill with only 5 gems left must open the not-enough-gems panel instead.
		PlayerPrefs.SetInt("Energy", 0);
		Go.ToLevels();
		Click("UI Root", "NextBtnClicked");
		Click("EnergyRefill_Panel(Clone)", "EnergyRefillBtnClicked");
		Assert.True(Shown("NotEnoughJemsPanel(Clone)"));
	}

	[Fact]
	public void EnergyRulesKeepZeroToEightAndGrantEarnedPoints()
	{
		Boot();
		PlayerPrefs.SetInt("Energy", 0);
		// Energy stays within 0 to 8: from 0, passing -1 still reads 0, and from 7, passing 8
		// reads 8.
		EnergyHandler.SetEnergy(-1);
		Assert.Equal(0, EnergyHandler.GetEnergy());
		PlayerPrefs.SetInt("Energy", 7);
		EnergyHandler.SetEnergy(8);
		Assert.Equal(8, EnergyHandler.GetEnergy());

		// Twenty-five minutes since the stamp raise energy from 5 to 7 on the main menu load. From
		// 0, the same span gives only 1 and hides the countdown label. A further Run(11) must then
		// log no errors.
		PlayerPrefs.SetInt("Energy", 5);
		PlayerPrefs.SetInt("InitialTimeInSeconds", SecondsAgo(25 * 60));
		Go.To("MainMenu");
		Assert.Equal(7, Int("Energy"));
		Assert.Equal(7, Slots());

		PlayerPrefs.SetInt("Energy", 0);
		PlayerPrefs.SetInt("InitialTimeInSeconds", SecondsAgo(25 * 60));
		Go.To("MainMenu");
		Frames();
		Assert.Equal(1, Int("Energy"));
		Assert.Equal(1, Slots());
		Assert.False(Shown("EnergyTimerLbl"));
		EngineHost.Run(11);
		NoErrors();
	}
}
