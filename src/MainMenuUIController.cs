/*
 * Main menu screen. Start fixes landscape orientation, stores a first-launch timestamp and starts
 * the analytics session once per run. It also logs a menu event, initializes MissionController,
 * applies any stored remove-ads state, and shows the bottom bar after 0.2 seconds. While the menu
 * is enabled it listens to the in-app purchase UI callback: purchase id 0 unlocks an achievement,
 * shows a congratulation panel, stores the remove-ads status and notifies the ads manager. The
 * other public methods are button handlers that load scenes, open the settings prefab, the quit
 * panel or the share feature.
 */
using UnityEngine;

public class MainMenuUIController : MonoBehaviour {
	
	
	 public TweenPosition BottonBarTweener;
	 private MusicControllerUI musicControllerInstance;
	
	
	/// <summary>
	/// Static, so it outlives scene reloads and the session is started only by the first Start.
	/// </summary>
	static bool is_googleAnylytics = false;
	
	private OpenIABTest openIAB;
   
	public GameObject RemoveAds;

	public GameObject quitPanel ;
	public static bool IsQuitPanelActive = false;

	public GoogleAnalyticsV3 ref_googleAnalytics;
	
	
	void OnEnable() {
		// Subscribing here and unsubscribing in OnDisable keeps the static event from calling a
		// disabled or destroyed menu.
		OpenIABEventManager.uiCallBack += inAppSuccessCB;
	}
	
	
	
	void OnDisable() {
		OpenIABEventManager.uiCallBack -= inAppSuccessCB;
	}
	public void inAppSuccessCB(int id)
	{
		switch (id)
		{
		case 0:
			Debug.Log(" CB Succces removeAdds");
			AchievementUnlocked();
			InitializeCongratsPanel();
			// This must be set before UIRemoveAds, which reads it to disable the button.
			PlayerPrefs.SetInt("RemoveAdsStatus",1);
			PlayerPrefs.SetInt("CollectRewardIndex", 0);
			UIRemoveAds();
			GameObject analyticsObj = GameObject.FindGameObjectWithTag("ads_manager");
			// SendMessage with default options logs an error if no component on that object has
			// Remove_ads.
			analyticsObj.SendMessage("Remove_ads");
			// The bar moves to (0,-60,0) straight away, the same target BottomBarPosChange gives
			// the tween.
			BottonBarTweener.transform.localPosition = new Vector3(0,-60,0);
			break;	
		default:	
			break;						
		}
		
	}
	
	
	private void AchievementUnlocked()
	{
		// The flag defaults to 0, so the achievement is sent only the first time.
		if(PlayerPrefs.GetInt("ach_0" , 0) == 0 )
		{
			PlayerPrefs.SetInt("ach_0",1) ;
			PlayerPrefs.SetInt("ach_unlocked_0" ,1 ) ;
			GameObject analyticsObj = GameObject.FindGameObjectWithTag("ads_manager");
			analyticsObj.SendMessage("unlock_ach",0,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	private void InitializeCongratsPanel()
	{
		// The prefab is parented under the menu and its scale reset to one so it matches the
		// menu's UI scale.
		GameObject congratObj  = Instantiate(Resources.Load("UIPrefab/CongratulationPanel")) as GameObject;
		congratObj.transform.parent = gameObject.transform;
		congratObj.transform.localScale = Vector3.one;
		congratObj.GetComponent<CongratulationPanel>().jem.SetActive(true);
		congratObj.GetComponent<CongratulationPanel>().coin.SetActive(true);
		congratObj.GetComponent<CongratulationPanel>().jem_lbl.GetComponent<UILabel>().text = "2"  ;
		congratObj.GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text = "200" ;
		congratObj.GetComponent<CongratulationPanel>().jem.transform.localPosition = new Vector3(115,-36,0) ;
		congratObj.GetComponent<CongratulationPanel>().coin.transform.localPosition = new Vector3(-50,-36,0) ;
	}
	
	private void UIRemoveAds ()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus",0) == 1 )
		{
			RemoveAds.transform.parent.GetComponent<BoxCollider>().enabled = false ;
			RemoveAds.GetComponent<UISprite>().spriteName = "remove_ads_disable";
		}
	}

	void Awake()
	{
	}

	void BottomBarPosChange()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 1 )
		{
			// Only the tween target changes, so the later ShowBottonBar moves the bar to -60.
			BottonBarTweener.to = new Vector3(0,-60,0);
		}
	}

	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		IsQuitPanelActive = false;

		// Written only when missing, so it keeps the first launch time.
		if(!PlayerPrefs.HasKey("InitialTimeInSeconds"))
		{
			Debug.Log("HasKey init");
			PlayerPrefs.SetInt("InitialTimeInSeconds" , System.Convert.ToInt32(TimeInSeconds()));
		}
		if(GameObject.FindGameObjectWithTag("Analytics") != null)
		{
			ref_googleAnalytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		
		if(!is_googleAnylytics)
		{
			is_googleAnylytics =true;

			if(ref_googleAnalytics != null)
			{
				ref_googleAnalytics.StartSession();
			}
		}

		if(ref_googleAnalytics != null)
		{
			ref_googleAnalytics.LogEvent (new EventHitBuilder()
			                              .SetEventCategory("Mainmenu:")
			              .SetEventAction("show") );
		}
		Singleton<MissionController>.Instance.Initialize();
        UIRemoveAds(); 
		BottomBarPosChange();
		// Invoke finds the method by name, so the string must match ShowBottonBar exactly.
		Invoke("ShowBottonBar",0.2f);

		musicControllerInstance =GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();

		GameObject inAppObj = GameObject.FindGameObjectWithTag("InApp");

		if(inAppObj != null){
			openIAB = inAppObj.GetComponent<OpenIABTest>();
		}
	}
	
	void Update()
	{
		// GetKeyDown is true on the first frame the key is held alone, so each press toggles the
		// panel once. IsQuitPanelActive stops toggling once this opens the panel, and Start or the
		// panel's No button resets it.
		if(Input.GetKeyDown(KeyCode.Escape) && !IsQuitPanelActive)
		{
			if(quitPanel.activeInHierarchy)
			{
				quitPanel.SetActive(false);
			}
			else
			{
				quitPanel.SetActive(true);
				IsQuitPanelActive = true; 
			}
		}
	}

	public double TimeInSeconds()
	{
		// The epoch is set at 08:00 UTC, so the result is Unix seconds minus 28800. Start passes
		// it through Convert.ToInt32, which rounds to the nearest integer.
		var epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		return timestamp;
	}
	
	public void OptionMenuShow()
	{
		musicControllerInstance.playBtnClickSound();
		OptionMenuInitialize();
		HideBottonBar();
	}

	public void PlayBtnClicked()
	{
		musicControllerInstance.playBtnClickSound();
		Application.LoadLevel("GunSelection");
	}
	
	public void HideBottonBar()
	{
		BottonBarTweener.Play(false);
	}
	
	public void ShowBottonBar()
	{
		BottonBarTweener.Play(true);
	}


	
	private void OptionMenuInitialize()
	{
		GameObject optionMenuObj = Instantiate(Resources.Load("UIPrefab/SettingsOptions"), transform.position, transform.rotation) as GameObject;
		optionMenuObj.gameObject.transform.parent = gameObject.transform;
		optionMenuObj.gameObject.transform.localScale = Vector3.one;
	}
	

	public void  removeAds(){
		// openIAB is only set when Start found an object tagged "InApp".
		openIAB.purchaseRemoveAdds();
	}
	
	public void QuitButtonClicked()
	{
		quitPanel.SetActive(true);
	}

	public void more_game_clicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
	}

	public void ShareBtnClicked()
	{
		print("share");
		GameObject.FindGameObjectWithTag("MainMenuRoot").GetComponent<Share>().share_calling();

	}
}
