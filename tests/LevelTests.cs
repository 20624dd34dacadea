/*
 * Plays level "1" and other levels in a booted game. The briefing keeps time at 0 until
 * start_the_game, and the player aims and fires through the main camera. The cases cover the pause
 * menu opened by a tap, win and loss screens with rewards and unlocks, the in-level energy refill,
 * the HUD zoom label and level texture, and the golden bullet shot. ShootHead aims the camera at a
 * soldier's head height and fires, and StartLevel loads a level and leaves its briefing. The win,
 * loss and refill cases then advance engine time past the delays before their panels appear.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The briefing, shooting, pause, winning, losing, the in-level refill and the HUD helpers.</summary>
public class LevelTests
{
	/// <summary>Turns the level camera to a soldier's head (1.7 up) and fires.</summary>
	static void ShootHead(string soldier)
	{
		Transform cam = Find("Main Camera").transform;
		// Aiming 1.7 above the soldier's origin targets the head, which these tests treat as a
		// one-shot kill.
		cam.LookAt(Find(soldier).transform.position + new Vector3(0, 1.7f, 0));
		Click("Main Camera", "fire");
	}

	static void StartLevel(string level = "1")
	{
		Go.To(level);
		Click("GameStarter", "start_the_game");
	}

	[Fact]
	public void BriefingHoldsTimeUntilStart()
	{
		Boot();
		Go.To("1");
		// Time is held at 0 during the briefing, and a shot fired then must not harm Soldier_1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Walking with the Reaper", Text("Briefing/Heading"));
		Assert.False(Shown("HUD"));
		Click("Main Camera", "fire");
		Assert.True(Find("Soldier_1").GetComponent<Enemy_Damage>().is_ALive);
		Click("GameStarter", "start_the_game");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("HUD"));
		Assert.False(Shown("Briefing"));
	}

	[Fact]
	public void AimingFiringHeadShotsAndReloading()
	{
		Boot();
		StartLevel();
		Assert.True(Shown("HUD/Bullet_1"));
		Transform cam = Find("Main Camera").transform;
		// An axis input of 2 pitches the camera to 2 degrees. With the y-axis inverted, the same
		// input brings it back from 2 to 0.
		EngineHost.Axes(0, 2);
		Frames();
		Assert.Equal(2f, cam.eulerAngles.x, 3);
		PlayerPrefs.SetInt("invertyaxis", 1);
		EngineHost.Axes(0, 2);
		Frames();
		Assert.Equal(0f, cam.eulerAngles.x, 3);

		ShootHead("Soldier_1");
		Assert.False(Find("Soldier_1").GetComponent<Enemy_Damage>().is_ALive);
		Assert.Equal(1, game_status.enemy_killed);
		Assert.False(Shown("HUD/Bullet_1"));
		Assert.True(Shown("Blood(Clone)"));
		// A second shot fired at once does nothing, because the bullet icon stays hidden until the
		// 1.6 s reload finishes.
		ShootHead("Soldier_2");
		Assert.True(Find("Soldier_2").GetComponent<Enemy_Damage>().is_ALive);
		EngineHost.Run(1.6f);
		Assert.True(Shown("HUD/Bullet_1"));
	}

	[Fact]
	public void PausingStopsTimeAndResumeReplayAndQuitLeaveIt()
	{
		Boot();
		StartLevel();
		// A tap at screen point (1190,30) opens the pause panel and stops time.
		EngineHost.Tap(1190, 30);
		Frames();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Take out the Commander", Text("PausePanel/Subject"));
		Click("InGameGUI", "click_resume_btn");
		Assert.False(Shown("PausePanel"));
		EngineHost.Tap(1190, 30);
		Frames();
		Click("InGameGUI", "click_replay_btn");
		// Replaying from pause leaves Energy at 7 and returns to the briefing with time stopped.
		// With Energy at 0, replay goes to MainMenu instead.
		Assert.Equal(7, Int("Energy"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Briefing"));
		Click("GameStarter", "start_the_game");
		PlayerPrefs.SetInt("Energy", 0);
		Click("InGameGUI", "click_replay_btn");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		StartLevel();
		Click("InGameGUI", "click_quit_btn");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void WinningShowsTheEndScreenCreditsAndUnlocks()
	{
		Boot();
		StartLevel();
		ShootHead("Soldier_1");
		// The 1.6 s wait covers the reload between the two head shots.
		EngineHost.Run(1.6f);
		ShootHead("Soldier_2");
		Frames();
		Assert.True(ingame_gui.is_game_end);
		Assert.False(Shown("GameAccomplishedPanel"));
		// The game-end flag is set at once, but the panel appears only after about 5 s. It shows a
		// reward of 1000 plus head-shot coins of 80, which makes 1080 coins, and it unlocks level
		// 2.
		EngineHost.Run(5.1f);
		Assert.Equal("1000", Text("GameAccomplishedPanel/Reward"));
		Assert.Equal("80", Text("GameAccomplishedPanel/HeadShots"));
		Assert.Equal("1080", Text("GameAccomplishedPanel/Total"));
		Assert.Equal(1080, Int("Coins"));
		Assert.Equal(2, Int("unlockedLevelsOfMission1"));
		Assert.Equal(1, Int("cons_clear"));
		Assert.Equal(1, Find("Main Camera/EnemyDownSound").GetComponent<AudioSource>().timesPlayed);
		Click("InGameGUI", "after_game_win_next_btn");
		Assert.Equal("MissionSubSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ClearedLevelsPayTheReplayRangeAndLevelFivePaysItsAchievement()
	{
		Boot("MainMenu", ("unlockedLevelsOfMission1", 3));
		StartLevel("2");
		// Setting the kill counter to the soldier count wins the level. Replaying the already
		// cleared level 2 pays between 250 and 324 coins and leaves the unlock at 3.
		game_status.enemy_killed = Level.Soldiers;
		EngineHost.Run(5.2f);
		int paid = Int("Coins");
		Assert.InRange(paid, 250, 324);
		Assert.Equal(3, Int("unlockedLevelsOfMission1"));

		PlayerPrefs.SetInt("Coins", 0);
		MissionController.Instance.selectedLevel = 5;
		StartLevel("5");
		game_status.enemy_killed = Level.Soldiers;
		EngineHost.Run(5.2f);
		// Level 5 pays 1200 and sets ach_7. Tapping (600,580) collects the drawn 1000 bonus, which
		// gives 2200 coins and 1 gem and removes the label.
		Assert.Equal(1200, Int("Coins"));
		Assert.Equal(1, Int("ach_7"));
		Assert.Contains("label \"1000 \"", EngineHost.Drawn);
		EngineHost.Tap(600, 580);
		Frames(2);
		Assert.Equal(2200, Int("Coins"));
		Assert.Equal(1, Int("Jems"));
		Assert.DoesNotContain("label \"1000 \"", EngineHost.Drawn);
	}

	[Fact]
	public void LosingShowsTheTipTheGlassAndHidesEnemies()
	{
		Boot();
		StartLevel();
		// An extra "Enemy"-tagged object checks that a loss hides enemies.
		GameObject enemy = Build.Obj("Rifleman", null, "Enemy");
		ShootHead("Soldier_1");
		// Soldier_2 fires 6 shots by 6.5 s without ending the game. The 7th shot by 7.7 s ends it,
		// with tip 1 and the glass background.
		EngineHost.Run(6.5f);
		Assert.Equal(6, Find("Soldier_2/Rifle/Shot").GetComponent<AudioSource>().timesPlayed);
		Assert.False(ingame_gui.is_game_end);
		EngineHost.Run(1.2f);
		Assert.Equal(7, Find("Soldier_2/Rifle/Shot").GetComponent<AudioSource>().timesPlayed);
		Assert.Equal(Singleton<level_description>.Instance.level_fail_tips[1], Text("GameFailedPanel/Tip"));
		Assert.True(Shown("Backgrounds/GlassBg"));
		Assert.False(Shown("Backgrounds/BlackBg"));
		Assert.False(enemy.activeInHierarchy);
		Assert.Equal(0, Int("cons_clear"));
		Assert.Equal(1, Find("Main Camera/MissionFailedSound").GetComponent<AudioSource>().timesPlayed);
		Click("InGameGUI", "after_game_failed_replay_btn");
		Assert.Equal(0, Time.timeScale);
		StartLevel();
		// With the broken glass turned off, a loss shows the black background instead.
		Find("InGameGUI").GetComponent<ingame_gui>().should_show_broken_glass = false;
		GameObject.FindGameObjectWithTag("game_status").SendMessage("game_end");
		EngineHost.Run(0.2f);
		Assert.True(Shown("Backgrounds/BlackBg"));
		Assert.False(Shown("Backgrounds/GlassBg"));
		Click("InGameGUI", "after_game_failed_quit_btn");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void InLevelRefillCostsTenGemsOrOpensTheGemsPanel()
	{
		Boot("MainMenu", ("Jems", 15));
		StartLevel();
		PlayerPrefs.SetInt("Energy", 0);
		GameObject.FindGameObjectWithTag("game_status").SendMessage("game_end");
		EngineHost.Run(0.2f);
		Click("InGameGUI", "click_replay_btn");
		Assert.True(Shown("EnergyRefillPanel"));
		// The refill timer must read 09:xx or 10:xx. Refilling costs 15 − 10 = 5 gems and brings
		// Energy to 8.
		Assert.Matches("^(09|10):[0-9][0-9]$", Text("EnergyRefillPanel/EnergyRefillTimer"));
		Click("EnergyRefillPanel", "EnergyRefillBtnClicked");
		Click("UI Root/ConfirmationPanel_GamePlay(Clone)", "ConfirmBtnClick");
		Assert.Equal(5, Int("Jems"));
		Assert.Equal(8, Int("Energy"));
		Assert.False(Shown("EnergyRefillPanel"));
		Find("InGameGUI").GetComponent<ingame_gui>().energy_refill_panel.SetActive(true);
		Frames();
		// With only 5 gems left, a second refill opens the not-enough-gems panel.
		Click("EnergyRefillPanel", "EnergyRefillBtnClicked");
		Assert.True(Shown("UI Root/NotEnoughJemsPanel(Clone)"));
	}

	[Fact]
	public void HudShowsZoomAndTheLevelTexture()
	{
		// Gun0Zoom at 93 is the top zoom step, so the slider at 1 is expected to read 5x with the
		// colour markup. GunSelection is visited before level 7 loads.
		Boot("MainMenu", ("Gun0Zoom", 93));
		Go.To("GunSelection");
		Go.To("7");
		Assert.Equal("level_7", Find("TexturePanel").GetComponent<UITexture>().mainTexture.name);
		Click("GameStarter", "start_the_game");
		Assert.False(Shown("TexturePanel"));
		Find("ZoomSlider").GetComponent<UISlider>().value = 1;
		Frames();
		Assert.Equal("5[FF0000]x[-]", Text("ZoomSlider/ZoomLbl"));
	}

	[Fact]
	public void GoldenBulletSlowsTimeFreezesEnemiesAndDeliversTheHit()
	{
		Boot();
		StartLevel();
		// This Rifleman has an Animator and an EnemyController so the golden bullet can slow it to
		// 0.2.
		GameObject rifleman = Build.Obj("Rifleman", null, "Enemy");
		rifleman.AddComponent<Animator>();
		rifleman.AddComponent<EnemyController>();
		GameObject target = Find("Soldier_1");
		GameObject bullet = Build.Obj("GoldenBullet");
		var mover = bullet.AddComponent<golden_bullet_mover>();
		mover.target_object = target;
		mover.target_point = target.transform.position + new Vector3(0, 1.7f, 0);
		// The bullet starts 6 units short of the head point and moves toward it over the frames
		// that follow.
		bullet.transform.position = mover.target_point - new Vector3(0, 0, 6);
		GameObject cam = Build.Obj("BulletCamera", bullet);
		cam.transform.localPosition = Vector3.zero;
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>().Play("cam_follow_anim");
		var follow = cam.AddComponent<golden_bullet_camera>();
		follow.up_child = Build.Obj("Up", cam).transform;
		follow.up_child.localPosition = new Vector3(0, 2, -2);
		Frames();
		Assert.True(golden_bullet_mover.is_golden_bullet);
		Assert.True(Time.timeScale < 1);
		Assert.Equal(0.2f, rifleman.GetComponent<Animator>().speed, 3);
		Assert.True(target.GetComponent<Enemy_Damage>().is_ALive);
		// Frames run until the bullet is destroyed, with a cap of 600. Unity's implicit bool is
		// false for a destroyed object.
		for (int i = 0; i < 600 && bullet; i++) Frames();
		Assert.False(bullet);
		Assert.False(target.GetComponent<Enemy_Damage>().is_ALive);
		Assert.False(golden_bullet_mover.is_golden_bullet);
		Assert.Null(cam.transform.parent);
		Assert.False(cam.GetComponent<Animation>().isPlaying);
		// After 25 s time is back to 1, the UI camera depth is 3, and the hit sound has played
		// once.
		EngineHost.Run(25);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, Find("UiCamera").GetComponent<Camera>().depth);
		Assert.Equal(1, Find("Main Camera/HitSound").GetComponent<AudioSource>().timesPlayed);
	}
}
