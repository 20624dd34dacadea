/*
 * Exercises the gun selection scene and the routes into and out of it. Click names an object and a
 * handler to invoke. Shown, Text, Int, SpriteOf and Width read back state, and PlayerPrefs holds
 * coins ("Coins"), gems ("Jems"), the selected gun and upgrade levels. The cases cover the
 * saved-gun preview, arsenal stats and prices, buying with cancel and confirm, backing out of an
 * unbought preview, stepping an upgrade to its last level, the route from a level warning, and
 * scene navigation.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Gun selection, the arsenal, buying, upgrades, recommendations and navigation.</summary>
public class GunTests
{
	/// <summary>
	/// Stat bars are compared by the pixel width of their UISprite.
	/// </summary>
	static int Width(string path) { return Find(path).GetComponent<UISprite>().width; }

	[Fact]
	public void GunSelectionOpensWithTheSavedGunAndTheBar()
	{
		Boot();
		PlayerPrefs.SetString("SelectedGun", "Gun2");
		Go.To("GunSelection");
		// Thirty frames let the bottom bar settle at localPosition zero.
		Frames(30);
		Assert.True(Shown("UI Root/GunPreview/Gun2(Clone)"));
		Assert.Equal(Vector3.zero, Find("UI Root/BottomBarGunSelection").transform.localPosition);
	}

	[Fact]
	public void ArsenalPreviewsStatsAndPricesOfUnboughtGuns()
	{
		Boot("GunSelection");
		Click("UI Root", "ArsenalBtnClicked");
		Click("BottomBarArsenal", "RifleBBtnClicked");
		Assert.True(Shown("UI Root/GunPreview/Gun1(Clone)"));
		// Gun1's preview must show a zoom bar of 62 and a clip bar of 76, and cost 5000 coins or
		// 50 gems.
		Assert.Equal(62, Width("GunStats/ZoomBar"));
		Assert.Equal(76, Width("GunStats/ClipSizeBar"));
		Assert.Equal("5000", Text("GunBuyBtn/GunBuy_CoinLbl"));
		Assert.Equal("50", Text("GunBuyBtn/GunBuy_DiamondLbl"));
		// Switching to RifleA hides the buy button and drops the Gun1 preview.
		Click("BottomBarArsenal", "RifleABtnClicked");
		Assert.False(Shown("GunBuyBtn"));
		Assert.False(Shown("UI Root/GunPreview/Gun1(Clone)"));
	}

	[Fact]
	public void BuyingAGunSpendsEquipsRewardsOnceAndCancelSpendsNothing()
	{
		// The tuples seed PlayerPrefs before the scene loads, here with 6000 coins and 100 gems.
		Boot("GunSelection", ("Coins", 6000), ("Jems", 100));
		Click("UI Root", "ArsenalBtnClicked");
		Click("BottomBarArsenal", "RifleCBtnClicked");
		Click("BottomBarArsenal", "JemBuyBtnClicked");
		Assert.Equal("100", Text("ConfirmationPanel(Clone)/ConfirmationLabel"));
		// Cancelling the 100-gem confirmation must leave the gems at 100 and close the panel.
		Click("UI Root/ConfirmationPanel(Clone)", "CancelBtnClicked");
		Assert.Equal(100, Int("Jems"));
		Assert.False(Shown("ConfirmationPanel(Clone)"));

		Click("BottomBarArsenal", "RifleBBtnClicked");
		Click("BottomBarArsenal", "CoinBuyBtnClicked");
		Assert.Equal("5000", Text("ConfirmationPanel(Clone)/ConfirmationLabel"));
		Assert.Equal("coin_icon", SpriteOf("ConfirmationPanel(Clone)/ConfirmationImage"));
		Click("UI Root/ConfirmationPanel(Clone)", "ConfirmationBtnClicked");
		// Buying with coins leaves 6000 − 5000 = 1000. The gun is owned and selected, and ach_1 is
		// set.
		Assert.Equal(1000, Int("Coins"));
		Assert.Equal("1000", Text("UI Root/TopBar/Coin_Lbl"));
		Assert.True(WeaponsController.Instance.IsGunBuyAlready("Gun1"));
		Assert.Equal("Gun1", WeaponsController.Instance.GetSelectedGun());
		Assert.Equal(1, Int("ach_1"));
		Assert.False(Shown("GunBuyBtn"));
		Assert.Equal("300", Text("CongratulationPanel(Clone)/Coin/CoinLbl"));
		Click("UI Root/CongratulationPanel(Clone)", "CollectRewards");
		// Collecting the 300-coin reward gives 1000 + 300 = 1300 coins, and the gem count goes
		// from 100 to 101.
		Assert.Equal(1300, Int("Coins"));
		Assert.Equal(101, Int("Jems"));
		Assert.Contains("unlock_ach 1", Service<AdsManager>("ads_manager").received);
	}

	[Fact]
	public void BackFromTheArsenalDropsAnUnboughtPreview()
	{
		Boot("GunSelection");
		Click("UI Root", "ArsenalBtnClicked");
		Click("BottomBarArsenal", "RifleDBtnClicked");
		Assert.True(Shown("UI Root/GunPreview/Gun3(Clone)"));
		Click("UI Root", "BackBtnArsenalClicked");
		Assert.False(Shown("UI Root/GunPreview/Gun3(Clone)"));
		Assert.True(Shown("UI Root/GunPreview/Gun0(Clone)"));
		// Backing out restores the selected Gun0, whose zoom bar is 31, and keeps "Gun0" saved.
		Assert.Equal(31, Width("GunStats/ZoomBar"));
		Assert.Equal("Gun0", PlayerPrefs.GetString("SelectedGun"));
	}

	[Fact]
	public void UpgradesStepAStatAndTheLastStepHidesTheButton()
	{
		Boot("GunSelection", ("Coins", 1500));
		Click("UI Root", "UpgradeBtnClicked");
		Click("BottomBarUpgrade", "ZoomBtnClicked");
		// Worked numbers for one step: the foreground previews 62 at a cost of 500, and confirming
		// leaves 1500 − 500 = 1000 coins with Gun0Zoom at 62. The next step previews 93 at a cost
		// of 1000.
		Assert.Equal(62, Width("BottomBarUpgrade/ZoomForeGround"));
		Assert.Equal("500", Text("GunUpgradeBtn/UpgradeCostLbl"));
		Click("BottomBarUpgrade", "UpgradeBtnClicked");
		Click("UI Root/ConfirmationPanel(Clone)", "ConfirmationBtnClicked");
		Assert.Equal(1000, Int("Coins"));
		Assert.Equal(62, Int("Gun0Zoom"));
		Assert.Equal(62, Width("GunStats/ZoomBar"));
		Assert.Equal(93, Width("BottomBarUpgrade/ZoomForeGround"));
		Assert.Equal("1000", Text("GunUpgradeBtn/UpgradeCostLbl"));

		Click("BottomBarUpgrade", "UpgradeBtnClicked");
		Click("UI Root/ConfirmationPanel(Clone)", "ConfirmationBtnClicked");
		// The second step spends the last 1000 coins. 93 is the final zoom step, so the upgrade
		// button and foreground stay hidden even after reselecting zoom.
		Assert.Equal(93, Int("Gun0Zoom"));
		Assert.False(Shown("GunUpgradeBtn"));
		Click("BottomBarUpgrade", "ZoomBtnClicked");
		Assert.False(Shown("GunUpgradeBtn"));
		Assert.False(Shown("BottomBarUpgrade/ZoomForeGround"));

		Click("BottomBarUpgrade", "RangeBtnClicked");
		Click("BottomBarUpgrade", "UpgradeBtnClicked");
		// With 0 coins left, a range upgrade opens the not-enough-coins panel instead of a
		// confirmation.
		Assert.True(Shown("UI Root/NotEnoughCoinsPanel(Clone)"));
	}

	[Fact]
	public void ALevelWarningPointsToTheUpgradesAndHighlightsGunAndStat()
	{
		// Unlocking five levels makes level 5 selectable. Its description shows a warning, and
		// Energy must read 8 after Next.
		Boot("MainMenu", ("unlockedLevelsOfMission1", 5));
		Go.ToLevels();
		Click("Level_5", "LevelClicked");
		Assert.True(Shown("LevelsDescription_Panel/Warning"));
		Click("UI Root", "NextBtnClicked");
		Assert.True(Shown("RecommendationPanel/ZoomWarning"));
		Assert.Equal(8, Int("Energy"));
		Click("RecommendationPanel", "UpgradeWeaponButtonClicked");
		Frames();
		Assert.Equal("GunSelection", Application.loadedLevelName);
		// Following the recommendation opens GunSelection with a glow pointer on the upgrades.
		// Entering upgrades later hides the pointer and highlights the stat.
		Assert.True(Shown("UpgradeGlowPointer"));
		Click("UI Root", "ArsenalBtnClicked");
		Assert.True(Shown("GunHighlighter_1"));
		Click("UI Root", "BackBtnArsenalClicked");
		Click("UI Root", "UpgradeBtnClicked");
		Assert.True(Shown("UpgradeHighlighter_1"));
		Assert.False(Shown("UpgradeGlowPointer"));
	}

	[Fact]
	public void MissionBackAndEscapeNavigate()
	{
		Boot("GunSelection");
		Click("UI Root", "MissionBtnClicked");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Go.To("GunSelection");
		Click("UI Root", "BackBtnGunSelectionClicked");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Go.To("GunSelection");
		EngineHost.Key(KeyCode.Escape);
		Frames();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Go.To("MissionSubSelection");
		// Escape is pressed once from GunSelection but held for 4 frames from MissionSubSelection
		// before MissionSelection is expected.
		EngineHost.Hold(KeyCode.Escape, 4);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}
}
