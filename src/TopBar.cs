/*
 * Top bar that shows coin and gem counts from StoreManager, refreshed at start and when an in-app
 * purchase reports success. It subscribes to OpenIABEventManager.uiCallBack while enabled and
 * unsubscribes on disable, so a disabled bar gets no callbacks. The plus button hides itself and
 * the quit button and opens a store panel prefab as a child. Store later calls
 * DestroyStorePanelObject and ShowOrHideStorePlusBtn to undo this.
 */
using UnityEngine;

public class TopBar : MonoBehaviour {

    GameObject storePnlObj;
	
	public GameObject storePlusBtn;
	
	public GameObject coin_Lbl;
	public GameObject jem_Lbl;
	
	MusicControllerUI musicControllerInstance;

	QuitHandler quit;

	

    #region OpenIabCB
    void OnEnable()
    {
        OpenIABEventManager.uiCallBack += inAppSuccessCB;
    }

    void OnDisable()
    {
        OpenIABEventManager.uiCallBack -= inAppSuccessCB;
    }
    
    public void inAppSuccessCB(int id)
    {
        // Id 1 refreshes the coin label and id 2 the gem label, while id 0 only logs and any other
        // id is ignored.
        switch (id)
        {
        // remove add
        case 0:
                Debug.Log(" CB Succces removeAdds");
                break;
        // coins pack 1
        case 1:
                Debug.Log(" CB Succces coinspack1");
                UpdateCoinsUI();
                break;
        // jems pack
        case 2:
                Debug.Log(" CB Succces jemspack2");
                UpdateJemsUI();
                break;
        }
    }
    #endregion

    // Use this for initialization
    void Start () {
		musicControllerInstance=GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		UpdateCoinsUI();

		UpdateJemsUI();
	}
	
	public void UpdateCoinsUI()
	{
		coin_Lbl.GetComponent<UILabel>().text=Singleton<StoreManager>.Instance.GetCoinsCount().ToString();
	}
	
	public void UpdateJemsUI()
	{
		jem_Lbl.GetComponent<UILabel>().text=Singleton<StoreManager>.Instance.GetJemsCount().ToString();
	}
	
	public void StorePlusBtnClicked()
	{
		musicControllerInstance.playBtnClickSound();

		ShowOrHideStorePlusBtn(false);
		InitializeStorePanel();

		if(GameObject.Find("QuitBtnHandle")!=null) {
			
			quit = GameObject.Find ("QuitBtnHandle").GetComponent<QuitHandler> ();
			quit.quitBtn.SetActive (false);
		}
	}
	
	void InitializeStorePanel()
	{
		// Only the latest panel is kept in storePnlObj, so DestroyStorePanelObject removes that
		// one.
		storePnlObj=Instantiate(Resources.Load("UIPrefab/Store_Panel")) as GameObject;
		storePnlObj.transform.parent=gameObject.transform;
		storePnlObj.transform.localScale=Vector3.one;
	}
	
	public void DestroyStorePanelObject()
	{
		Destroy (storePnlObj);
	}
	
	public void ShowOrHideStorePlusBtn(bool val)
	{
		storePlusBtn.SetActive(val);
	}
}
