/*
 * Builds the four menu scenes and registers the menu prefabs by asset path. Each scene builder
 * creates its objects with the names and inspector references its controller reads. TopBar,
 * EnergyPanel, SoundManager and RunTimePanels are reused for the pieces the scenes share.
 * RegisterPrefabs adds builder functions for the store, message, settings and energy panels, the
 * four guns with their stats and upgrade costs, and the three city level grids. GunSelection looks
 * up the gun prefabs while it builds, so these must be registered before that scene loads.
 */
using UnityEngine;
using static Build;

/// <summary>The menu scenes and the menu prefabs, built in code with the names and inspector values the scripts look up.</summary>
public static class Menus
{
	public static void MainMenu()
	{
		// The services and the music live across scenes under one kept root (dont_destroy keeps one copy).
		GameObject services = Obj("Services");
		Add<dont_destroy>(services);
		Add<OpenIABTest>(Obj("InApp", services, "InApp"));
		Add<GoogleAnalyticsV3>(Obj("Analytics", services, "Analytics"));
		Add<AdsManager>(Obj("AdsManager", services, "ads_manager"));
		AudioSource music = Sound("BackgroundMusic", services);
		// MusicControllerUI finds this source by the background_music tag in each menu scene's
		// Start.
		music.gameObject.tag = "background_music";
		music.loop = true;
		Add<audio_pause>(music.gameObject).is_music = true;

		// The root carries the MainMenuRoot tag as well as the menu controller, the TopBar
		// component and Share.
		GameObject root = Obj("UI Root", null, "MainMenuRoot");
		var menu = Add<MainMenuUIController>(root);
		TopBar(root, true);
		Add<Share>(root);
		GameObject bar = Obj("BottomBar", root);
		// The bar slides from 300 below up to its place at 0.
		menu.BottonBarTweener = Tween(bar, new Vector3(0, -300, 0), new Vector3(0, 0, 0));
		Button("PlayBtn", bar);
		Button("OptionsBtn", bar);
		GameObject removeAds = Obj("RemoveAdsBtn", bar);
		// The collider sits on RemoveAdsBtn, so Click can target that object, while the controller
		// keeps the RemoveAds sprite child.
		Add<BoxCollider>(removeAds);
		menu.RemoveAds = Sprite("RemoveAds", removeAds, "remove_ads");

		GameObject quit = Obj("QuitPanel", root, null, false);
		Add<QuitUIController>(quit);
		Label("QuitLbl", quit, "Do you want to quit?");
		menu.quitPanel = quit;
		// QuitHandler sits on its own object and references a quit button that is a separate child
		// of the root.
		Add<QuitHandler>(Obj("QuitBtnHandle", root)).quitBtn = Button("QuitBtn", root);
		SoundManager();
		Add<main_menu>(Obj("DebugLevelPicker"));
	}

	/// <summary>The top bar's wallet labels and plus button; TopBar itself sits on UI Root.</summary>
	public static GameObject TopBar(GameObject root, bool energy = false)
	{
		// The TopBar component is added to the given root, while its labels and button live on a
		// new TopBar child; the child is returned for callers that need to reach into it.
		var top = Add<TopBar>(root);
		GameObject bar = Obj("TopBar", root);
		top.coin_Lbl = Label("Coin_Lbl", bar, "0");
		top.jem_Lbl = Label("Jem_Lbl", bar, "0");
		top.storePlusBtn = Button("StorePlusBtn", bar);
		// Only the main menu and mission sub-selection pass energy, so GunSelection's top bar has
		// no Energy_Panel.
		if (energy) EnergyPanel(bar);
		return bar;
	}

	public static GameObject EnergyPanel(GameObject bar)
	{
		GameObject panel = Obj("Energy_Panel", bar);
		var ui = Add<EnergyUI>(panel);
		// Eight slots: array index i holds Energy_(i+1), so Energy_1 is slot 0 and Energy_8 is
		// slot 7.
		ui.EnergyLevelList = new GameObject[8];
		for (int i = 0; i < 8; i++) ui.EnergyLevelList[i] = Sprite("Energy_" + (i + 1), panel, "energy_slot");
		ui.EnergyTimerLbl = Label("EnergyTimerLbl", panel, "", false);
		var timer = Add<EnergyTimer>(panel);
		// EnergyUI and EnergyTimer share one timer label, which starts hidden.
		timer.EnergyRefillTimerLbl = ui.EnergyTimerLbl;
		timer.energy_Panel = panel;
		return panel;
	}

	public static void SoundManager()
	{
		GameObject sound = Obj("SoundManager");
		var music = Add<MusicControllerUI>(sound);
		// The click source is on the SoundManager object itself; backgroundMusic is left unset
		// here and is found by tag in MusicControllerUI.Start.
		music.btnClickSound = Add<AudioSource>(sound);
		music.btnClickSound.clip = new AudioClip { name = "btn_click" };
		Add<audio_pause>(sound);
	}

	public static GameObject RunTimePanels(GameObject root)
	{
		// All three controllers sit on one RunTimePanelsShow object under the root.
		GameObject panels = Obj("RunTimePanelsShow", root);
		Add<ConfirmationController>(panels);
		Add<NotEnoughCoins>(panels);
		Add<NotEnoughJems>(panels);
		return panels;
	}

	public static void GunSelection()
	{
		GameObject root = Obj("UI Root");
		var gs = Add<GunSelectionUIController>(root);
		TopBar(root);
		RunTimePanels(root);
		SoundManager();

		GameObject selection = Obj("BottomBarGunSelection", root);
		gs.BottonBarGunSelectionTweener = Tween(selection, new Vector3(0, -300, 0), new Vector3(0, 0, 0));
		Button("ArsenalBtn", selection);
		Button("UpgradeBtn", selection);
		Button("MissionBtn", selection);

		GameObject arsenalBar = Obj("BottomBarArsenal", root);
		gs.BottonBarArsenalTweener = Tween(arsenalBar, new Vector3(0, -300, 0), new Vector3(0, 0, 0));
		var arsenal = Add<ArsenalTypeController>(arsenalBar);
		foreach (string rifle in new[] { "RifleA", "RifleB", "RifleC", "RifleD" }) Button(rifle, arsenalBar);
		// The buy button starts inactive; the coin and gem price labels are its children, so they
		// show and hide with it.
		arsenal.gun_buy_btn = Button("GunBuyBtn", arsenalBar, false);
		arsenal.GunBuy_CoinLbl = Label("GunBuy_CoinLbl", arsenal.gun_buy_btn, "0");
		arsenal.GunBuy_DiamondLbl = Label("GunBuy_DiamondLbl", arsenal.gun_buy_btn, "0");
		arsenal.gunInitParent = Obj("GunPreview", root);

		GameObject upgradeBar = Obj("BottomBarUpgrade", root);
		gs.BottonBarUpgradeTweener = Tween(upgradeBar, new Vector3(0, -300, 0), new Vector3(0, 0, 0));
		var upgrade = Add<UpgradeUIController>(upgradeBar);
		foreach (string stat in new[] { "ZoomBtn", "RangeBtn", "StabilityBtn", "ClipSizeBtn" }) Button(stat, upgradeBar);
		upgrade.ZoomForeGround = Sprite("ZoomForeGround", upgradeBar, "next_step_bar", false).GetComponent<UISprite>();
		upgrade.RangeForeGround = Sprite("RangeForeGround", upgradeBar, "next_step_bar", false).GetComponent<UISprite>();
		upgrade.StabilityForeGround = Sprite("StabilityForeGround", upgradeBar, "next_step_bar", false).GetComponent<UISprite>();
		upgrade.ClipSizeForeGround = Sprite("ClipSizeForeGround", upgradeBar, "next_step_bar", false).GetComponent<UISprite>();
		// One upgrade button is shared by the upgrade controller and the gun selection controller.
		upgrade.GunUpgradeBtn = gs.GunUpgradeBtn = Button("GunUpgradeBtn", upgradeBar, false);
		upgrade.UpgradeCostLbl = Label("UpgradeCostLbl", upgrade.GunUpgradeBtn, "0");

		// Only the gun selection back button starts active; the arsenal and upgrade back buttons
		// start hidden.
		gs.backBtnGunSelection = Button("BackBtnGunSelection", root);
		gs.backBtnArsesal = Button("BackBtnArsenal", root, false);
		gs.backBtnUpgrade = Button("BackBtnUpgrade", root, false);
		gs.upgradeGlowPointer = Sprite("UpgradeGlowPointer", selection, "glow_pointer", false);
		gs.gunGlowPointer = Sprite("GunGlowPointer", selection, "glow_pointer", false);
		// There are four highlighters of each kind, all inactive: gun highlighter i sits on the
		// arsenal bar beside the rifle buttons, and upgrade highlighter i on the upgrade bar
		// beside the stat buttons.
		gs.guns_highlighter = new GameObject[4];
		gs.upgrades_highlighter = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			gs.guns_highlighter[i] = Sprite("GunHighlighter_" + i, arsenalBar, "highlight", false);
			gs.upgrades_highlighter[i] = Sprite("UpgradeHighlighter_" + i, upgradeBar, "highlight", false);
		}

		GameObject stats = Obj("GunStats", root);
		// WeaponsController sits on a root object outside UI Root; its gun models come from the
		// registry as UIPrefab/Gun0 to Gun3, so Menus.RegisterPrefabs must have run.
		var weapons = Add<WeaponsController>(Obj("WeaponsController"));
		weapons.GunModelArray = new GameObject[4];
		for (int i = 0; i < 4; i++) weapons.GunModelArray[i] = EngineHost.FindAsset("UIPrefab/Gun" + i);
		weapons.zoomBar = Sprite("ZoomBar", stats, "stat_bar").GetComponent<UISprite>();
		weapons.rangeBar = Sprite("RangeBar", stats, "stat_bar").GetComponent<UISprite>();
		weapons.stabilityBar = Sprite("StabilityBar", stats, "stat_bar").GetComponent<UISprite>();
		weapons.clipSizeBar = Sprite("ClipSizeBar", stats, "stat_bar").GetComponent<UISprite>();
	}

	public static void MissionSelection()
	{
		GameObject root = Obj("UI Root");
		var ms = Add<MissionSelectionUIController>(root);
		ms.AllCities = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			ms.AllCities[i] = Obj("City" + i, root);
			// Each city starts with its locked texture and a disabled collider, so Click refuses
			// it while the collider stays off.
			Add<UITexture>(ms.AllCities[i]).mainTexture = Tex("city" + i + "_locked");
			Add<BoxCollider>(ms.AllCities[i]).enabled = false;
		}
		// ms.textures keeps the order of this list, index i holding the texture named names[i];
		// moving an entry shifts the index of every texture after it.
		string[] names = { "city1_idle", "city1_selected", "city0_unused", "city0_idle", "city0_selected", "city2_idle", "city2_selected" };
		ms.textures = new Texture[7];
		for (int i = 0; i < 7; i++) ms.textures[i] = Tex(names[i]);
		ms.city_Description_Panel = Obj("CityDescription_Panel", root, null, false);
		ms.city_Heading_Lbl = Label("City_Heading_Lbl", ms.city_Description_Panel);
		ms.city_Des_Lbl = Label("City_Des_Lbl", ms.city_Description_Panel);
		ms.cityName_Lbl = Label("CityName_Lbl", root);
		Button("NextBtn", root);
		Button("BackBtn", root);
	}

	public static void MissionSubSelection()
	{
		GameObject root = Obj("UI Root");
		var sub = Add<MissionSubUIController>(root);
		GameObject bar = TopBar(root, true);
		// Found by name as a direct child of the bar, which exists only because TopBar was called
		// with energy true.
		sub.energy_Panel = bar.transform.Find("Energy_Panel").gameObject;
		RunTimePanels(root);
		SoundManager();

		GameObject des = Obj("LevelsDescription_Panel", root);
		Add<UIPanel>(des);
		Label("Level_Heading_Lbl", des);
		Label("Level_Des_Lbl", des);
		Label("RewardCoins", des);
		Sprite("Zoom_CheckBox", des, "check_icon");
		Sprite("Stability_CheckBox", des, "check_icon");
		Sprite("ClipSize_CheckBox", des, "check_icon");
		Sprite("Warning", des, "warning");
		GameObject des1 = Obj("LevelsDescription_Panel_witout_Rec", root);
		Add<UIPanel>(des1);
		Label("Level_Heading_Lbl1", des1);
		Label("Level_Des_Lbl1", des1);
		Label("RewardCoins1", des1);

		// NextBtn is stored as the start button and also goes into objs with the two description
		// panels and the top bar; the recommendation controller is given the same array.
		sub.LevelStartBtn = Button("NextBtn", root);
		sub.TimerLbl = Label("TimerLbl", root, "", false);
		sub.loading_bg = Sprite("LoadingBg", root, "loading", false);
		sub.objs = new[] { des, des1, sub.LevelStartBtn, bar };

		// Active from the scene's start, so its Start resets the warning flags once per visit, before any warning.
		GameObject rec = Obj("RecommendationPanel", root);
		var rc = Add<RecommendationUIController>(rec);
		rc.zoom_image = Sprite("ZoomWarning", rec, "zoom_warning", false);
		rc.stability_image = Sprite("StabilityWarning", rec, "stability_warning", false);
		rc.clipSize_image = Sprite("ClipSizeWarning", rec, "clipsize_warning", false);
		// The recommendation controller gets the same loading background, energy panel and objs as
		// the sub-selection controller, plus its own object as recommendation_panel.
		rc.loading_bg = sub.loading_bg;
		rc.energy_Panel = sub.energy_Panel;
		rc.recommendation_panel = rec;
		rc.objs = sub.objs;
		sub.ref_Recommendation = rec;
	}

	public static void RegisterPrefabs()
	{
		EngineHost.RegisterAsset("UIPrefab/Store_Panel", () =>
		{
			GameObject p = Obj("Store_Panel");
			var s = Add<Store>(p);
			s.coin_pack_panel = Sprite("coin_pack_panel", p, "coin_packs");
			// Both pack panels slide up from 800 below to the centre.
			Tween(s.coin_pack_panel, new Vector3(0, -800, 0), Vector3.zero);
			s.diamond_pack_panel = Sprite("diamond_pack_panel", p, "diamond_packs");
			Tween(s.diamond_pack_panel, new Vector3(0, -800, 0), Vector3.zero);
			// Both tabs and the second back button start inactive.
			s.coinBtn = Button("CoinTab", p, false);
			s.diamondBtn = Button("DiamondTab", p, false);
			s.coinImg = Button("CoinImg", p);
			// The images slide in when the store opens (their tweens start enabled) and out in reverse.
			s.coinImgTweenPos = Tween(s.coinImg, new Vector3(-1500, 0, 0), new Vector3(-300, 0, 0));
			s.coinImgTweenPos.enabled = true;
			s.diamondImg = Button("DiamondImg", p);
			s.diamondImgTweenPos = Tween(s.diamondImg, new Vector3(1500, 0, 0), new Vector3(300, 0, 0));
			s.diamondImgTweenPos.enabled = true;
			s.back1 = Button("Back1", p);
			s.back2 = Button("Back2", p, false);
			return p;
		});
		EngineHost.RegisterAsset("UIPrefab/NotEnoughCoinsPanel", () =>
		{
			GameObject p = Obj("NotEnoughCoinsPanel");
			Add<NotEnoughCoins>(p);
			Label("Message", p, "Not enough coins");
			return p;
		});
		EngineHost.RegisterAsset("UIPrefab/NotEnoughJemsPanel", () =>
		{
			GameObject p = Obj("NotEnoughJemsPanel");
			Add<NotEnoughJems>(p);
			Label("Message", p, "Not enough gems");
			return p;
		});
		EngineHost.RegisterAsset("UIPrefab/CongratulationPanel", () =>
		{
			GameObject p = Obj("CongratulationPanel");
			var c = Add<CongratulationPanel>(p);
			c.congratsPanel = p;
			Label("Title", p, "Congratulations");
			c.energy = Sprite("Energy", p, "energy_icon", false);
			c.jem = Sprite("Jem", p, "jem_icon", false);
			c.coin = Sprite("Coin", p, "coin_icon", false);
			c.jem_lbl = Label("JemLbl", c.jem);
			c.coin_lbl = Label("CoinLbl", c.coin);
			return p;
		});
		EngineHost.RegisterAsset("UIPrefab/ConfirmationPanel", () =>
		{
			GameObject p = Obj("ConfirmationPanel");
			Add<ConfirmationController>(p);
			Label("ConfirmationLabel", p);
			Sprite("ConfirmationImage", p, "");
			return p;
		});
		EngineHost.RegisterAsset("UIPrefab/SettingsOptions", () =>
		{
			GameObject p = Obj("SettingsOptions");
			var s = Add<SettingOptions>(p);
			Add<UIPanel>(p);
			// PanelAlpha fades from 0 and is left disabled.
			s.PanelAlpha = Add<TweenAlpha>(p);
			s.PanelAlpha.from = 0;
			s.PanelAlpha.enabled = false;
			s.AudioCheckbox = Sprite("AudioCheckbox", p, "checkbox").GetComponent<UISprite>();
			s.MusicCheckbox = Sprite("MusicCheckbox", p, "checkbox").GetComponent<UISprite>();
			s.BloodCheckbox = Sprite("BloodCheckbox", p, "checkbox").GetComponent<UISprite>();
			s.InvertYaxisCheckbox = Sprite("InvertYaxisCheckbox", p, "checkbox").GetComponent<UISprite>();
			return p;
		});
		EngineHost.RegisterAsset("UIPrefab/EnergyRefill_Panel", () =>
		{
			GameObject p = Obj("EnergyRefill_Panel");
			// The refill timer label is the panel's only child.
			Add<EnergyRefill>(p).energy_refill_timer = Label("EnergyRefillTimer", p);
			return p;
		});

		// Gun stats on the level recommendations' scale: zoom 31-124, stability 19-76, clip size 38-114.
		Gun(0, 0, 0, 31, new[] { 62, 93 }, 20, new[] { 30, 40 }, 19, new[] { 38, 57 }, 38, new[] { 76 });
		Gun(1, 5000, 50, 62, new[] { 93 }, 40, new[] { 50, 60 }, 38, new[] { 57 }, 76, new[] { 114 });
		Gun(2, 10000, 100, 93, new[] { 124 }, 60, new[] { 80 }, 57, new[] { 76 }, 76, new[] { 114 });
		// Gun 3 has no further steps, so all its upgrade cost arrays are empty.
		Gun(3, 20000, 200, 124, new int[0], 80, new int[0], 76, new int[0], 114, new int[0]);

		// Three cities of 15 levels give levels 1 to 45, the same numbers registered as level
		// scenes.
		for (int mission = 1; mission <= 3; mission++) City(mission);
	}

	/// <summary>
	/// Registers a builder for UIPrefab/Gun{i}. i must be 0 to 3, since the sprite name takes the
	/// i-th letter of ABCD (gun 2 gets rifle_C), and any other index throws when the builder runs.
	/// </summary>
	static void Gun(int i, int coins, int gems, int zoom, int[] zooms, int range, int[] ranges, int stability, int[] stabilities, int clip, int[] clips)
	{
		EngineHost.RegisterAsset("UIPrefab/Gun" + i, () =>
		{
			GameObject p = Sprite("Gun" + i, null, "rifle_" + "ABCD"[i]);
			var g = Add<GunsModel>(p);
			g.GunName = "Gun" + i;
			g.CoinRateOfGunBuy = coins;
			g.DiamondRateOfGunBuy = gems;
			g.gunZoomMin = zoom;
			g.gunRangeMin = range;
			g.gunStabilityMin = stability;
			g.gunClipSizeMin = clip;
			g.ZoomProgBarUI = zooms;
			g.RangeProgBarUI = ranges;
			g.StabilityProgBarUI = stabilities;
			g.ClipSizeProgBarUI = clips;
			// Each upgrade step gets one cost, so the step count sets the array length: gun 0's
			// two zoom steps cost 500 and 1000.
			g.ZoomCost = Costs(zooms.Length, 500);
			g.RangeCost = Costs(ranges.Length, 400);
			g.StabilityCost = Costs(stabilities.Length, 450);
			g.ClipSizeCost = Costs(clips.Length, 600);
			return p;
		});
	}

	/// <summary>
	/// Returns n costs rising by first at each step: n 3 with first 400 gives 400, 800, 1200, and n
	/// 0 gives an empty array.
	/// </summary>
	static int[] Costs(int n, int first)
	{
		var costs = new int[n];
		for (int i = 0; i < n; i++) costs[i] = first * (i + 1);
		return costs;
	}

	/// <summary>City_N: three panels of five level buttons, numbered on from the mission's first level.</summary>
	static void City(int mission)
	{
		EngineHost.RegisterAsset("UIPrefab/City_" + mission, () =>
		{
			GameObject city = Obj("City_" + mission);
			var levels = Add<LevelsUIController>(city);
			levels.UnlockLevelImg = Tex("level_unlocked");
			levels.LevelBtnArray = new GameObject[15];
			levels.LevelBtnPressedArray = new GameObject[15];
			// The completed markers are indexed from 1, so the array has 16 slots and slot 0 stays
			// empty.
			levels.levelBtncompleted = new GameObject[16];
			GameObject[] panels = new GameObject[3];
			for (int p = 0; p < 3; p++)
			{
				// Only panel_1 starts active; each panel's rotation tween starts disabled.
				panels[p] = Obj("panel_" + (p + 1), city, null, p == 0);
				Add<TweenRotation>(panels[p]).enabled = false;
			}
			levels.mission_1_panel_1 = panels[0];
			levels.mission_1_panel_2 = panels[1];
			levels.mission_1_panel_3 = panels[2];
			for (int i = 0; i < 15; i++)
			{
				// Level numbers run on across cities: mission 2 with i 0 gives 16, and mission 3
				// with i 14 gives 45. i / 5 puts buttons 0-4 on panel_1, 5-9 on panel_2 and 10-14
				// on panel_3.
				int number = (mission - 1) * 15 + i + 1;
				GameObject btn = Obj("Level_" + number, panels[i / 5]);
				Add<LevelClick>(btn);
				// Every level button starts with a disabled collider and the locked texture, and
				// its pressed and done sprites start hidden.
				Add<BoxCollider>(btn).enabled = false;
				levels.LevelBtnArray[i] = Obj("Level_" + number + "_tex", btn);
				Add<UITexture>(levels.LevelBtnArray[i]).mainTexture = Tex("level_locked");
				levels.LevelBtnPressedArray[i] = Sprite("Level_" + number + "_pressed", btn, "level_pressed", false);
				levels.levelBtncompleted[i + 1] = Sprite("Level_" + number + "_done", btn, "level_completed", false);
			}
			return city;
		});
	}
}
