/*
 * Runs the gun selection screen, whose three bottom bars for gun selection, the arsenal and
 * upgrades slide in and out through NGUI TweenPosition, each with its own back button. Start finds
 * the sound, arsenal and upgrade controllers by object name, loads the saved or default gun, shows
 * the gun selection bar and may light a glow pointer. Recommendations compare the selected
 * mission's DescriptionModel with gun stats under RecommendationUIController's warning flags.
 * Opening the arsenal or upgrade bar highlights a matching gun or upgrade, and leaving either
 * returns to the gun selection bar.
 */
using UnityEngine;

public class GunSelectionUIController : MonoBehaviour {

	public TweenPosition BottonBarGunSelectionTweener;
	public TweenPosition BottonBarArsenalTweener;
	public TweenPosition BottonBarUpgradeTweener;
	

	public GameObject backBtnGunSelection;
	public GameObject backBtnArsesal;
	public GameObject backBtnUpgrade;

	public GameObject GunUpgradeBtn;
	/// <summary>
	/// Found by object name in Start, so the scene must contain "SoundManager", "BottomBarArsenal"
	/// and "BottomBarUpgrade" before any button handler runs.
	/// </summary>
	private MusicControllerUI musicControllerInstance;
	private ArsenalTypeController arsenalTypeControllerInstance;
	private UpgradeUIController upgradeUIControllerInstance;

	public GameObject upgradeGlowPointer;
	public GameObject gunGlowPointer;

	public GameObject[] guns_highlighter;
	public GameObject[] upgrades_highlighter;


	// Use this for initialization

	void Start () {
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		arsenalTypeControllerInstance = GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>();
		upgradeUIControllerInstance = GameObject.Find("BottomBarUpgrade").GetComponent<UpgradeUIController>();
		InitilialGunShowAndSave();
		ShowBottonBar(BottonBarGunSelectionTweener);
		CheckRecommendation ();
	}

	/// <summary>
	/// For each stat, the gun's best reachable value is the last entry of its progress array, or
	/// its base minimum when that array is empty.
	/// </summary>
	private void CheckRecommendation(){
		DescriptionModel desc_model = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
		int max_zoom = 0;
		int max_stability = 0;
		int max_clipSize = 0;
		
		if(Singleton<WeaponsController>.Instance.GetGunModel().ZoomProgBarUI.Length > 0){
			max_zoom = Singleton<WeaponsController>.Instance.GetGunModel().ZoomProgBarUI[Singleton<WeaponsController>.Instance.GetGunModel().ZoomProgBarUI.Length-1];
		}else {
			max_zoom = Singleton<WeaponsController>.Instance.GetGunModel().gunZoomMin;
		}

		if(Singleton<WeaponsController>.Instance.GetGunModel().StabilityProgBarUI.Length > 0){
			max_stability = Singleton<WeaponsController>.Instance.GetGunModel().StabilityProgBarUI[Singleton<WeaponsController>.Instance.GetGunModel().StabilityProgBarUI.Length-1];
		}else{
			max_stability = Singleton<WeaponsController>.Instance.GetGunModel().gunStabilityMin;
		}

		if(Singleton<WeaponsController>.Instance.GetGunModel().ClipSizeProgBarUI.Length > 0){
			max_clipSize = Singleton<WeaponsController>.Instance.GetGunModel().ClipSizeProgBarUI[Singleton<WeaponsController>.Instance.GetGunModel().ClipSizeProgBarUI.Length-1];
		}else{
			max_clipSize = Singleton<WeaponsController>.Instance.GetGunModel().gunClipSizeMin;
		}

		Debug.Log("Zoom Max Val " + max_zoom);
		Debug.Log("stability Max Val " + max_stability);
		Debug.Log("clipsize Max Val " + max_clipSize);

		bool gun_glow_show = false;
		bool upgrade_glow_show = false;
		

		// Nothing lights unless isPointerWarningShow is set. Each warned stat then votes for
		// changing guns if the current gun can reach the recommendation, or for upgrading if it
		// cannot.
		if(RecommendationUIController.isPointerWarningShow){
			if(RecommendationUIController.is_zoom_WarningAlert){
				if(max_zoom >= desc_model.zoom_recommended){
					gun_glow_show = true;
				}else{
					upgrade_glow_show = true;
				}
			}

			if (RecommendationUIController.is_stability_WarningAlert){
				if(max_stability >= desc_model.stability_recommended){
					gun_glow_show = true;
				}else{
					upgrade_glow_show = true;
				}
			}

			if (RecommendationUIController.is_clipsize_WarningAlert){
				if(max_clipSize >= desc_model.clipsize_recommended){
					gun_glow_show = true;
				}else{
					upgrade_glow_show = true;
				}
			}

			// A shortfall in any warned stat wins over stats that are met, so at most one pointer
			// turns on.
			if(upgrade_glow_show){
				gunGlowPointer.SetActive(true);
			}else if (gun_glow_show){
				upgradeGlowPointer.SetActive(true);
			}
		}
	}

	void InitilialGunShowAndSave(){
		if(PlayerPrefs.HasKey("SelectedGun")){
			// Without a saved choice the arsenal starts on "Gun0".
			GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>().InitializeGun(PlayerPrefs.GetString("SelectedGun"));
		}else{
			GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>().InitializeGun("Gun0");
		}

	}

	/// <summary>
	/// Drops a previewed gun that was not bought, then restores the selected gun and refreshes its
	/// stat display.
	/// </summary>
	void InitializeAndDestroyPreGunIfNotBuy(){
		arsenalTypeControllerInstance.CheckToDestroyPreGunIfNotBuy();
		arsenalTypeControllerInstance.InitializeGun(Singleton<WeaponsController>.Instance.GetSelectedGun());
		Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
	}
	// Update is called once per frame
	void Update () {
		// On Android the hardware back button arrives as Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel ("MainMenu");
		}
	}

	public void MissionBtnClicked(){
		Application.LoadLevel ("MissionSelection");
	}

	public void ArsenalBtnClicked(){

		musicControllerInstance.playBtnClickSound();

		WhichBackBtnShowOrHide(false, true,false);

		HideBottonBar(BottonBarGunSelectionTweener);
	
		ShowBottonBar(BottonBarArsenalTweener);

		high_light_recommended_gun ();

		if(gunGlowPointer.activeInHierarchy){
			gunGlowPointer.SetActive(false);
		}

	}
	
	/// <summary>
	/// Searches from the gun after the current one, clamped to index 3, for the first gun whose
	/// maximum meets each warned stat. Each search starts where the previous one stopped, so later
	/// stats can only move the pick further along. Example: current gun 1 starts the search at 2;
	/// with a zoom warning where gun 2 falls short and gun 3 meets it, the pick becomes 3. If no
	/// gun meets a stat, the pick stays where it was.
	/// </summary>
	public void high_light_recommended_gun(){
		DescriptionModel desc_model = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
		int current_gun_index = Singleton<WeaponsController>.Instance.GetGunIndex();

		current_gun_index++;

		if(current_gun_index >= 4){
			current_gun_index = 3;
		}

		int gun_to_show_highlight = current_gun_index;

		if(RecommendationUIController.is_zoom_WarningAlert){
			for(int i=current_gun_index; i<4; i++){
				int max_zoom = Singleton<WeaponsController>.Instance.get_max_zoom(i);
				if (max_zoom >= desc_model.zoom_recommended){
					gun_to_show_highlight = i;
					break;
				}
					
			}
		}

		if(RecommendationUIController.is_stability_WarningAlert){
			for(int i=gun_to_show_highlight; i<4; i++){
				int max_stability = Singleton<WeaponsController>.Instance.get_max_stability(i);
				if (max_stability >= desc_model.stability_recommended){
					gun_to_show_highlight = i;
					break;
				}
				
			}
		}

		if(RecommendationUIController.is_clipsize_WarningAlert){
			for(int i=gun_to_show_highlight; i<4; i++){
				int max_clip_size = Singleton<WeaponsController>.Instance.get_max_clip_size(i);
				if (max_clip_size >= desc_model.clipsize_recommended){
					gun_to_show_highlight = i;
					break;
				}
				
			}
		}

		// No highlight when the pick is the current gun, as always happens when the current gun is
		// index 3; guns_highlighter needs at least four entries.
		if(gun_to_show_highlight != -1 && gun_to_show_highlight != Singleton<WeaponsController>.Instance.GetGunIndex()){
			guns_highlighter[gun_to_show_highlight].SetActive(true);
		}
	}

	public void UpgradeBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		WhichBackBtnShowOrHide(false, false,true);

		HideBottonBar(BottonBarGunSelectionTweener);
		ShowBottonBar(BottonBarUpgradeTweener);

		// Highlights only when at least one recommendation warning is set.
		if(RecommendationUIController.is_zoom_WarningAlert || RecommendationUIController.is_stability_WarningAlert || RecommendationUIController.is_clipsize_WarningAlert){
			high_light_upgrade ();
		}

		if(upgradeGlowPointer.activeInHierarchy){
			upgradeGlowPointer.SetActive(false);
		}
	}

	/// <summary>
	/// Compares the current saved stat values, not the maximums, and highlights only the first stat
	/// below its recommendation, in the order zoom, stability, clip size. Entry 0 of
	/// upgrades_highlighter is not touched here.
	/// </summary>
	public void high_light_upgrade(){
		DescriptionModel desc_model = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
		int current_gun_index = Singleton<WeaponsController>.Instance.GetGunIndex();
		int current_gun_zoom = Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom();
		int current_gun_clipSize = Singleton<WeaponsController>.Instance.GetGunModel().GetGunClipSize();
		int current_gun_stability = Singleton<WeaponsController>.Instance.GetGunModel().GetGunStability();

		if(current_gun_zoom < desc_model.zoom_recommended){
			upgrades_highlighter [1].SetActive(true);
		}
		else if(current_gun_stability < desc_model.stability_recommended){
			upgrades_highlighter [2].SetActive(true);
		}
		else if(current_gun_clipSize < desc_model.clipsize_recommended){
			upgrades_highlighter [3].SetActive(true);
		}
		else
			print("Sukar hai");
	}

	public void BackBtnGunSelectionClicked(){
		Debug.Log("total  Back unlock " + Singleton<MissionController>.Instance.GetTotalLevelsUnlockedOfSelectedMission());

		musicControllerInstance.playBtnClickSound();
		Application.LoadLevel ("MainMenu");

	}

	public void BackBtnArsenalClicked(){
		musicControllerInstance.playBtnClickSound();
		// Hides the buy button and reverts any unbought preview before the bar closes.
		arsenalTypeControllerInstance.BuyBtnshowOrHide(false);
		InitializeAndDestroyPreGunIfNotBuy();
		WhichBackBtnShowOrHide(true,false,false);
		
		HideBottonBar(BottonBarArsenalTweener);
		// Both sub-bars are closed, whichever one was open.
		HideBottonBar(BottonBarUpgradeTweener);
		ShowBottonBar(BottonBarGunSelectionTweener);
	}

	public void BackBtnUpgradeClicked(){
		musicControllerInstance.playBtnClickSound();
		upgradeUIControllerInstance.ForeGroundBGShowOrHide(false,false,false,false);
		GunUpgradeBtn.SetActive(false);
		WhichBackBtnShowOrHide(true,false,false);

		HideBottonBar(BottonBarArsenalTweener);
		HideBottonBar(BottonBarUpgradeTweener);
		ShowBottonBar(BottonBarGunSelectionTweener);
	}

	/// <summary>
	/// Every caller passes exactly one true, so one back button shows at a time.
	/// </summary>
	void WhichBackBtnShowOrHide(bool gunUI, bool arsenalUI, bool upgradeUI){
		backBtnGunSelection.SetActive(gunUI);
		backBtnArsesal.SetActive(arsenalUI);
		backBtnUpgrade.SetActive(upgradeUI);
	}

	public void HideBottonBar(TweenPosition tweenVal){
		// Playing backwards sends the bar toward the tween's from position.
		tweenVal.Play (false);
	}

	public void ShowBottonBar(TweenPosition tweenVal){

		// With ads removed, the end position is overwritten to (0, -60, 0) before playing, and
		// that change stays on the tween for later plays.
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 1){
			tweenVal.to = new Vector3(0, -60,0);
			tweenVal.Play (true);

		}else {
			tweenVal.Play (true);
		}
	}

	public void ach_btn_click(){

		// Does nothing when no object is tagged "ads_manager"; otherwise it asks that object, by
		// message name, to run show_ach.
		if(GameObject.FindGameObjectWithTag("ads_manager")!=null){
			GameObject ads = GameObject.FindGameObjectWithTag("ads_manager");
			ads.SendMessage("show_ach");
		}
	}
}
