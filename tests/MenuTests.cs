/*
 * Drives the main menu, the store, the wallet, the purchase callbacks and the quit panel through
 * the Play helpers. Those helpers boot the MainMenu scene, seed PlayerPrefs before the first
 * frame, click named handlers and step frames. Each test reads its results back from scene objects
 * found by path and from PlayerPrefs keys, so renaming an object or a key breaks these tests.
 * Frames(30) calls give sliding panels time to settle before their local positions are compared.
 * Tests run one at a time because they share PlayerPrefs and the engine host.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The main menu, the debug level picker, the wallet, the store, purchases and the quit panel.</summary>
public class MenuTests
{
	[Fact]
	public void MainMenuOpensStampsSeedsAndLogsOneSessionPerRun()
	{
		Boot();
		Frames(30);
		Assert.True(PlayerPrefs.HasKey("InitialTimeInSeconds"));
		// A fresh run starts with mission 1 at one unlocked level, a coin label of "0" and eight
		// active energy slots. The slot filter only counts names of exactly eight characters that
		// begin with "Energy_", such as "Energy_3", so other objects that share the prefix are not
		// counted.
		Assert.Equal(1, Int("unlockedLevelsOfMission1"));
		Assert.Equal(Vector3.zero, Find("UI Root/BottomBar").transform.localPosition);
		Assert.Equal("0", Text("UI Root/TopBar/Coin_Lbl"));
		Assert.Equal(8, EngineHost.Objects.Count(g => g.name.StartsWith("Energy_") && g.name.Length == 8 && g.activeInHierarchy));
		// Reloading the main menu shows it a second time but must not open a second analytics
		// session: sessions stays at 1 while the show event is counted twice.
		Application.LoadLevel("MainMenu");
		Frames(2);
		var analytics = Service<GoogleAnalyticsV3>("Analytics");
		Assert.Equal(1, analytics.sessions);
		Assert.Equal(2, analytics.events.Count(e => e == "Mainmenu: show"));
		NoErrors();
	}

	[Fact]
	public void RemovedAdsLowerTheBarAndDisableTheButtonOnTheNextLoad()
	{
		// The remove-ads flag is seeded before the first frame, so the menu reads it while
		// loading. The menu then drops the bottom bar by 60 units and makes the button
		// unclickable.
		Boot("MainMenu", ("RemoveAdsStatus", 1));
		Frames(30);
		Assert.Equal(new Vector3(0, -60, 0), Find("UI Root/BottomBar").transform.localPosition);
		Assert.False(Find("UI Root/BottomBar/RemoveAdsBtn").GetComponent<BoxCollider>().enabled);
		Assert.Equal("remove_ads_disable", SpriteOf("UI Root/BottomBar/RemoveAdsBtn/RemoveAds"));
	}

	[Fact]
	public void DebugLevelPickerLoadsTheTappedLevel()
	{
		Boot();
		// This tap point is expected to hit the debug picker entry that loads the scene named
		// "10".
		EngineHost.Tap(250 + 10, 225 + 10);
		Frames(2);
		Assert.Equal("10", Application.loadedLevelName);
	}

	[Fact]
	public void TopBarShowsTheWalletAndThePlusButtonOpensTheStore()
	{
		Boot("MainMenu", ("Coins", 120), ("Jems", 3));
		Assert.Equal("120", Text("UI Root/TopBar/Coin_Lbl"));
		Assert.Equal("3", Text("UI Root/TopBar/Jem_Lbl"));
		// Opening the store must hide the plus button and the quit button, so neither can be
		// pressed behind the panel.
		Click("UI Root", "StorePlusBtnClicked");
		Assert.True(Shown("Store_Panel(Clone)"));
		Assert.False(Shown("UI Root/TopBar/StorePlusBtn"));
		Assert.False(Shown("UI Root/QuitBtn"));
	}

	[Fact]
	public void StorePanelsTabsBacksAndUnpaidPacks()
	{
		Boot("MainMenu", ("Coins", 5));
		Click("UI Root", "StorePlusBtnClicked");
		Frames(30);
		Assert.Equal(new Vector3(-300, 0, 0), Find("Store_Panel(Clone)/CoinImg").transform.localPosition);
		Click("Store_Panel(Clone)", "DiamondImgClicked");
		Frames(30);
		Assert.Equal(Vector3.zero, Find("Store_Panel(Clone)/diamond_pack_panel").transform.localPosition);
		Assert.Equal(new Vector3(1500, 0, 0), Find("Store_Panel(Clone)/DiamondImg").transform.localPosition);
		Assert.True(Shown("Store_Panel(Clone)/Back2"));
		Assert.False(Shown("Store_Panel(Clone)/Back1"));
		Click("Store_Panel(Clone)", "CoinBtnClicked");
		Frames(30);
		Assert.Equal(Vector3.zero, Find("Store_Panel(Clone)/coin_pack_panel").transform.localPosition);
		Assert.Equal(new Vector3(0, -800, 0), Find("Store_Panel(Clone)/diamond_pack_panel").transform.localPosition);
		// With only 5 coins and no purchase flow behind them, the pack buttons must leave both
		// balances unchanged.
		Click("Store_Panel(Clone)", "CoinPack3BtnClicked");
		Click("Store_Panel(Clone)", "DiamondPack1BtnClicked");
		Assert.Equal(5, Int("Coins"));
		Assert.Equal(0, Int("Jems"));
		// Back2 returns from a pack list to the tab view: the coin image slides back to -300 and
		// the coin pack panel slides off to -800. Back1 then closes the store and brings back the
		// buttons it hid.
		Click("Store_Panel(Clone)", "Back2BtnClick");
		Frames(30);
		Assert.Equal(new Vector3(-300, 0, 0), Find("Store_Panel(Clone)/CoinImg").transform.localPosition);
		Assert.Equal(new Vector3(0, -800, 0), Find("Store_Panel(Clone)/coin_pack_panel").transform.localPosition);
		Assert.False(Shown("Store_Panel(Clone)/CoinTab"));
		Assert.True(Shown("Store_Panel(Clone)/Back1"));
		Click("Store_Panel(Clone)", "Back1BtnClick");
		Assert.False(Shown("Store_Panel(Clone)"));
		Assert.True(Shown("UI Root/TopBar/StorePlusBtn"));
		Assert.True(Shown("UI Root/QuitBtn"));
	}

	[Fact]
	public void PurchaseCallbacksRefreshTheBarAndRemoveAdsRewardsOnce()
	{
		Boot();
		Frames(30);
		// Callbacks 1 and 2 refresh the coin or gem label from PlayerPrefs, so the value is
		// written first and must appear verbatim.
		PlayerPrefs.SetInt("Coins", 1000);
		OpenIABEventManager.uiCallBack(1);
		Assert.Equal("1000", Text("UI Root/TopBar/Coin_Lbl"));
		PlayerPrefs.SetInt("Jems", 20);
		OpenIABEventManager.uiCallBack(2);
		Assert.Equal("20", Text("UI Root/TopBar/Jem_Lbl"));

		// Callback 0 is the remove-ads result. It opens a reward panel offering 200 coins and 2
		// gems, disables the button and lowers the bar just as a seeded flag does. Collecting adds
		// the reward, so 1000 + 200 = 1200 coins and 20 + 2 = 22 gems.
		OpenIABEventManager.uiCallBack(0);
		Frames();
		Assert.Equal("200", Text("UI Root/CongratulationPanel(Clone)/Coin/CoinLbl"));
		Assert.Equal("2", Text("UI Root/CongratulationPanel(Clone)/Jem/JemLbl"));
		Assert.False(Find("UI Root/BottomBar/RemoveAdsBtn").GetComponent<BoxCollider>().enabled);
		Assert.Equal(new Vector3(0, -60, 0), Find("UI Root/BottomBar").transform.localPosition);
		Click("UI Root/CongratulationPanel(Clone)", "CollectRewards");
		Assert.Equal(1200, Int("Coins"));
		Assert.Equal(22, Int("Jems"));
		Assert.Equal("1200", Text("UI Root/TopBar/Coin_Lbl"));
		Assert.False(Shown("UI Root/CongratulationPanel(Clone)"));

		// A repeated remove-ads callback must not unlock the achievement again; exactly one
		// "unlock_ach 0" message is expected.
		OpenIABEventManager.uiCallBack(0);
		Assert.Equal(1, Service<AdsManager>("ads_manager").received.Count(m => m == "unlock_ach 0"));
	}

	[Fact]
	public void NoClickRaisesAPurchaseOrCreditsTheWallet()
	{
		Boot();
		// ExampleHost.Click returns false when a handler cannot be reached by a click, so neither
		// the purchase success callback nor the coin grant can be triggered from the UI.
		// Afterwards no remove-ads key exists and the balance is still 0.
		Assert.False(ExampleHost.Click("UI Root", "inAppSuccessCB", 0));
		Assert.False(ExampleHost.Click("-SingletonManager", "AddCoins", 5000));
		Frames();
		Assert.False(PlayerPrefs.HasKey("RemoveAdsStatus"));
		Assert.Equal(0, Int("Coins"));
	}

	[Fact]
	public void WalletRefusesAPriceAboveTheBalance()
	{
		Boot("MainMenu", ("Coins", 99), ("Jems", 10));
		// Affordability is inclusive: with 99 coins, a price of 99 passes and 100 fails. After all
		// 10 gems are spent, even a price of 1 fails.
		Assert.False(StoreManager.Instance.canBuyCoinsItem(100));
		Assert.True(StoreManager.Instance.canBuyCoinsItem(99));
		Assert.False(StoreManager.Instance.canBuyJemsItem(11));
		StoreManager.Instance.DecrementJems(10);
		Assert.False(StoreManager.Instance.canBuyJemsItem(1));
	}

	[Fact]
	public void NotEnoughPanelsOpenWhereMoneyIsShortAndClose()
	{
		// Buying a rifle with 10 coins opens the not-enough-coins panel; its pack button must not
		// credit coins, and its back button must close it. The gem path behaves the same way and
		// must leave no confirmation panel open.
		Boot("GunSelection", ("Coins", 10));
		Click("UI Root", "ArsenalBtnClicked");
		Click("BottomBarArsenal", "RifleBBtnClicked");
		Click("BottomBarArsenal", "CoinBuyBtnClicked");
		Click("UI Root/NotEnoughCoinsPanel(Clone)", "Coins_Pack2_Clicked");
		Assert.Equal(10, Int("Coins"));
		Click("UI Root/NotEnoughCoinsPanel(Clone)", "BackBtn_Clicked");
		Assert.False(Shown("UI Root/NotEnoughCoinsPanel(Clone)"));
		Click("BottomBarArsenal", "JemBuyBtnClicked");
		Click("UI Root/NotEnoughJemsPanel(Clone)", "Jems_Pack1_Clicked");
		Click("UI Root/NotEnoughJemsPanel(Clone)", "BackBtn_Clicked");
		Assert.False(Shown("UI Root/NotEnoughJemsPanel(Clone)"));
		Assert.False(Shown("ConfirmationPanel(Clone)"));
		NoErrors();
	}

	[Fact]
	public void QuitPanelOpensClosesLinksSharesAndQuits()
	{
		Boot();
		// The quit panel opens from both Escape and the quit button, and closes from No and from a
		// held Escape.
		EngineHost.Key(KeyCode.Escape);
		Frames();
		Assert.True(Shown("UI Root/QuitPanel"));
		Click("UI Root/QuitPanel", "NoPressed");
		Assert.False(Shown("UI Root/QuitPanel"));
		Click("UI Root", "QuitButtonClicked");
		Assert.True(Shown("UI Root/QuitPanel"));
		EngineHost.Hold(KeyCode.Escape, 3);
		Assert.False(Shown("UI Root/QuitPanel"));
		Click("UI Root", "QuitButtonClicked");
		Click("UI Root", "ShareBtnClicked");
		// Each Share click counts one share; Yes sets the host's quit request.
		Assert.Equal(1, Find("UI Root").GetComponent<Share>().shared);
		Click("UI Root/QuitPanel", "YesPressed");
		Assert.True(EngineHost.QuitRequested);
		// The achievements button sits on the gun selection scene and sends "show_ach" to the ads
		// manager.
		Application.LoadLevel("GunSelection");
		Frames(2);
		Click("UI Root", "ach_btn_click");
		Assert.Contains("show_ach", Service<AdsManager>("ads_manager").received);
	}
}
