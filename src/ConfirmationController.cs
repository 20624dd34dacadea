/*
 * Drives a purchase confirmation dialog. It spawns the panel prefab under "UI Root" and fills its
 * text and sprite. On confirm it spends coins or gems and applies the purchase. PlayerPrefs set
 * elsewhere decide what happens: "ButtonName" and "updateValue" pick the currency and amount, and
 * "ComingFromWhichScreen" picks a gun purchase, a stat upgrade or an energy refill. Confirm and
 * cancel both play a click sound and then destroy this component's own GameObject.
 */
using UnityEngine;

public class ConfirmationController : MonoBehaviour {
	
	/// <summary>
	/// Found by name in AssigningReferences and null until it runs, so SetLabelText and SetImage
	/// need it to run first.
	/// </summary>
	GameObject label, image;
    [HideInInspector]
    public int update_val;
    [HideInInspector]
	public string button_name;
    MusicControllerUI musicControllerInstance;
    TopBar topBarInstance;
    ArsenalTypeController arsenalTypeControllerInstance;
    UpgradeUIController upgradeUIControllerInstance;

	/// <summary>
	/// Caches scene objects by name. The arsenal and upgrade controllers are set only when an
	/// object named "BottomBarArsenal" exists; otherwise they stay null, and the "GunSelection" and
	/// "Upgrade" paths rely on them.
	/// </summary>
	void Start () {
        musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
        topBarInstance=GameObject.Find("UI Root").GetComponent<TopBar>();

        if (GameObject.Find("BottomBarArsenal")!=null) {

            arsenalTypeControllerInstance=GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>();
            upgradeUIControllerInstance=GameObject.Find("BottomBarUpgrade").GetComponent<UpgradeUIController>();
        }
	}
	
	public void AssigningReferences(){
		
        label = GameObject.Find("ConfirmationLabel").gameObject;
        image = GameObject.Find("ConfirmationImage").gameObject;
    }
	
	
	/// <summary>
	/// Parents the new panel to "UI Root" at unit scale and the parent's origin, then looks up the
	/// label and image only after the panel exists.
	/// </summary>
	public void InitializeConfirmationPanel(){
		
        GameObject instantiatedObj = Instantiate(Resources.Load("UIPrefab/ConfirmationPanel")) as GameObject;
        instantiatedObj.transform.parent = GameObject.Find("UI Root").transform;
        instantiatedObj.transform.localScale = Vector3.one;
        instantiatedObj.transform.localPosition = Vector3.zero;

        AssigningReferences();

    }
	
	public void SetLabelText(string val){
		
        label.GetComponent<UILabel>().text = val;
    }
	
	
	public void SetImage(string val){
		
        image.GetComponent<UISprite>().spriteName = val;
    }
	
	public void CancelBtnClicked(){
		
        musicControllerInstance.playBtnClickSound();
        Destroy(this.gameObject);
    }
	
	
	/// <summary>
	/// The spend and its screen-specific update run first, then the energy refill check, then this
	/// object is removed; each step reads PlayerPrefs on its own.
	/// </summary>
	public void ConfirmationBtnClicked(){
        musicControllerInstance.playBtnClickSound();

        UpdateCoinsOrJems();
		UpdateUIAndPlayerPrefsOfEnergyRefill();
        Destroy(this.gameObject);

    }
	
	/// <summary>
	/// Acts only when "ComingFromWhichScreen" is "EnergyRefill". It charges a fixed 10 gems
	/// whatever "ButtonName" holds, sets energy to 8, refreshes the energy display, hides the
	/// refill timer label and removes the refill panel by its clone name.
	/// </summary>
	public void UpdateUIAndPlayerPrefsOfEnergyRefill(){
		
		string comingFromWhichScreen=PlayerPrefs.GetString("ComingFromWhichScreen");
		
		if(comingFromWhichScreen=="EnergyRefill"){
			
			Singleton<StoreManager>.Instance.DecrementJems(10);
			topBarInstance.UpdateJemsUI();
			EnergyHandler.SetEnergy(8);
			GameObject.Find("TopBar").gameObject.transform.FindChild("Energy_Panel").GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
			GameObject.Find("TopBar").gameObject.transform.FindChild("Energy_Panel").GetComponent<EnergyTimer>().EnergyRefillTimerLbl.SetActive(false);
			
			Destroy(GameObject.Find("EnergyRefill_Panel(Clone)"));
			
		}
		
	}

    /// <summary>
    /// For "GunSelection" it hides the buy button and marks the gun on screen as bought and
    /// selected. It then passes the selected gun's index to the achievement, the congratulation
    /// panel and "CollectRewardIndex". "Upgrade" delegates to UpgradeUpdate, and any other value
    /// does nothing.
    /// </summary>
    public void UpdateUIsAndPlayerPrefValue() {
        string comingFromWhichScreen = PlayerPrefs.GetString("ComingFromWhichScreen");
        if (comingFromWhichScreen == "GunSelection")
        {
            arsenalTypeControllerInstance.gun_buy_btn.SetActive(false);
            Singleton<WeaponsController>.Instance.SetIsGunBuy(arsenalTypeControllerInstance.GetCurrentGunOnScreen(), 1);

            Singleton<WeaponsController>.Instance.SetSelectedGun(arsenalTypeControllerInstance.GetCurrentGunOnScreen());
            int gunindex = Singleton<WeaponsController>.Instance.GetGunIndex();
            AchievementUnlocked(gunindex);
            InitializeCongratsPanel(gunindex);
            PlayerPrefs.SetInt("CollectRewardIndex", gunindex);
            if (RecommendationUIController.isPointerWarningShow)
            {
                GunSelectionUIController controller = GameObject.Find("UI Root").GetComponent<GunSelectionUIController>();
                int length = controller.guns_highlighter.Length;
                // Starting at 1 leaves element 0 as it was, while every other highlighter is
                // turned off before the highlights are reapplied.
                for (int i = 1; i < length; i++)
                {
                    controller.guns_highlighter[i].SetActive(false);
                }
                controller.high_light_recommended_gun();
                controller.high_light_upgrade();
            }
        }
        else if (comingFromWhichScreen == "Upgrade") {
            UpgradeUpdate();
            if (RecommendationUIController.isPointerWarningShow)
            {
                GunSelectionUIController controller = GameObject.Find("UI Root").GetComponent<GunSelectionUIController>();
                int gun_length = controller.upgrades_highlighter.Length;
                // Same reset for the upgrade highlighters, with element 0 untouched, and then only
                // the upgrade highlight is reapplied.
                for (int i = 1; i < gun_length; i++)
                {
                    controller.upgrades_highlighter[i].SetActive(false);
                }
                controller.high_light_upgrade();
            }
            
        }
    }

    /// <summary>
    /// The "ach_" flag limits this to once per gun index; the object tagged "ads_manager" then
    /// receives "unlock_ach" with that index.
    /// </summary>
    void AchievementUnlocked(int gunindex) {
        if (PlayerPrefs.GetInt("ach_" + gunindex, 0) == 0)
        {
            PlayerPrefs.SetInt("ach_" + gunindex, 1);
            PlayerPrefs.SetInt("ach_unlocked_" + gunindex, 1);
            GameObject ads_manager_script = GameObject.FindGameObjectWithTag("ads_manager");
           ads_manager_script.SendMessage("unlock_ach",gunindex);
        }
    }

    /// <summary>
    /// Shows both the gem and the coin entries with label texts "1" and "300", placed side by side.
    /// </summary>
    void InitializeCongratsPanel(int gunindex) {
        GameObject instantiatedObj = Instantiate(Resources.Load("UIPrefab/CongratulationPanel")) as GameObject;
        instantiatedObj.transform.parent = GameObject.Find("UI Root").transform;
        instantiatedObj.transform.localScale = Vector3.one;
        instantiatedObj.GetComponent<CongratulationPanel>().jem.SetActive(true);
        instantiatedObj.GetComponent<CongratulationPanel>().coin.SetActive(true);
        instantiatedObj.GetComponent<CongratulationPanel>().jem_lbl.GetComponent<UILabel>().text = "1";
        instantiatedObj.GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text = "300";
        instantiatedObj.GetComponent<CongratulationPanel>().jem.transform.localPosition = new Vector3(115f, -36f,0f);
        instantiatedObj.GetComponent<CongratulationPanel>().coin.transform.localPosition = new Vector3(-50f, -36f,0f);
    }

    /// <summary>
    /// "UpgradeCurrentButtonClick" picks the stat: 1 zoom, 2 range, 3 stability, 4 clip size. Each
    /// branch increments the stored level, gives the gun the previous bar value and shows the next
    /// bar and cost. Example: zoom index 2 with 5 bars becomes 3, so the UI shows bar 3 and
    /// ZoomCost[3], and the gun gets bar 2.
    /// </summary>
    void UpgradeUpdate() {
        
        GunsModel gunGameObj = Singleton<WeaponsController>.Instance.GunModelArray[upgradeUIControllerInstance.GetGunIndex()].GetComponent<GunsModel>();
        if (PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 1)
        {
            int index = gunGameObj.GetZoomIndex();
            index++;
            
            if (index < gunGameObj.ZoomProgBarUI.Length)
            {
                UnityEngine.Debug.Log("gunGameObj.ZoomProgBarUI.Length < 1=== " + index);
                gunGameObj.SetZoomIndex(index);
                upgradeUIControllerInstance.ZoomUI(gunGameObj.ZoomProgBarUI[index]);
                upgradeUIControllerInstance.Cost(gunGameObj.ZoomCost[index].ToString());
                gunGameObj.SetGunZoom(gunGameObj.ZoomProgBarUI[index- 1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
            }
            // Reaching the array length means the last level was bought. The gun gets the final
            // bar, the index is stored as the length, and the upgrade button and foreground are
            // hidden. Continuing the example, index 4 becomes 5 and the gun gets bar 4.
            if (index == gunGameObj.ZoomProgBarUI.Length)
            {
                UnityEngine.Debug.Log("gunGameObj.ZoomProgBarUI.Length==1=== " + index);
                gunGameObj.SetGunZoom(gunGameObj.ZoomProgBarUI[index-1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
                gunGameObj.SetZoomIndex(index);
                upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
                upgradeUIControllerInstance.ForeGroundBGShowOrHide(false, false, false, false);
            }

        }
        else if (PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 2)
        {
            int index = gunGameObj.GetRangeIndex();
            index++;

            if (index < gunGameObj.RangeProgBarUI.Length)
            {
                gunGameObj.SetRangeIndex(index);
                upgradeUIControllerInstance.RangeUI(gunGameObj.RangeProgBarUI[index]);
                upgradeUIControllerInstance.Cost(gunGameObj.RangeCost[index].ToString());
                gunGameObj.SetGunRange(gunGameObj.RangeProgBarUI[index- 1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
            }
            if (index == gunGameObj.RangeProgBarUI.Length)
            {
                gunGameObj.SetGunRange(gunGameObj.RangeProgBarUI[index-1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
                gunGameObj.SetRangeIndex(index);
                upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
                upgradeUIControllerInstance.ForeGroundBGShowOrHide(false, false, false, false);
                
            }
        }
        else if (PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 3)
        {
            // Stability and clip size follow the same pattern but update the cost label after the
            // stats.
            int index = gunGameObj.GetStabilityIndex();
            index++;

            if (index < gunGameObj.StabilityProgBarUI.Length)
            {
                gunGameObj.SetStabilityIndex(index);
                upgradeUIControllerInstance.StabilityUI(gunGameObj.StabilityProgBarUI[index]);
                gunGameObj.SetGunStability(gunGameObj.StabilityProgBarUI[index - 1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
                upgradeUIControllerInstance.Cost(gunGameObj.StabilityCost[index].ToString());
            }
            if (index == gunGameObj.StabilityProgBarUI.Length)
            {
                gunGameObj.SetGunStability(gunGameObj.StabilityProgBarUI[index-1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
                gunGameObj.SetStabilityIndex(index);
                upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
                upgradeUIControllerInstance.ForeGroundBGShowOrHide(false, false, false, false);
            }
        }
        else if (PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 4)
        {
            int index = gunGameObj.GetClipSizeIndex();
            index++;
            if (index < gunGameObj.ClipSizeProgBarUI.Length)
            {
                gunGameObj.SetClipSizeIndex(index);
                upgradeUIControllerInstance.ClipSizeUI(gunGameObj.ClipSizeProgBarUI[index]);
                gunGameObj.SetGunClipSize(gunGameObj.ClipSizeProgBarUI[index - 1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
                upgradeUIControllerInstance.Cost(gunGameObj.ClipSizeCost[index].ToString());
            }
            if (index == gunGameObj.ClipSizeProgBarUI.Length)
            {
                gunGameObj.SetGunClipSize(gunGameObj.ClipSizeProgBarUI[index-1]);
                Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
                
                gunGameObj.SetClipSizeIndex(index);
                upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
                upgradeUIControllerInstance.ForeGroundBGShowOrHide(false, false, false, false);
            }
        }
    }

    private void UpdateUI() {
        topBarInstance.coin_Lbl.GetComponent<UILabel>().text = Singleton<StoreManager>.Instance.GetCoinsCount().ToString();
        topBarInstance.jem_Lbl.GetComponent<UILabel>().text = Singleton<StoreManager>.Instance.GetJemsCount().ToString();
    }

    /// <summary>
    /// Only "jem_button" and "coin_button" spend and run the screen-specific update; any other name
    /// skips both.
    /// </summary>
    private void UpdateCoinsOrJems() {
        button_name = PlayerPrefs.GetString("ButtonName");
        update_val = PlayerPrefs.GetInt("updateValue");
        if (button_name == "jem_button")
        {
            Singleton<StoreManager>.Instance.DecrementJems(update_val);
            UpdateUI();
            UpdateUIsAndPlayerPrefValue();
        }
        else if (button_name == "coin_button")
        {
            Singleton<StoreManager>.Instance.DecrementCoins(update_val);
            UpdateUI();
            UpdateUIsAndPlayerPrefValue();
        }
        // Clearing both prefs keeps a later confirm from charging again unless they are set anew.
        PlayerPrefs.SetString("ButtonName", string.Empty);
        PlayerPrefs.SetInt("updateValue",0);
    }
       

}
