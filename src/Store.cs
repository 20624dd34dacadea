/*
 * Store screen with two stages. At first it shows a coin image and a diamond image. Clicking
 * either plays the image tweens in reverse, shows the tab buttons and the second back button, and
 * tweens in the matching pack panel; Back2 undoes this stage. Back1 has the TopBar on "UI Root"
 * destroy the store, restores its plus button and re-enables the quit button if one is found. Pack
 * buttons forward to the OpenIABTest on the "InApp" object, with diamond packs mapped to its gem
 * purchases. Start logs a store view event when an analytics component is available.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	public GameObject coin_pack_panel;
	public GameObject diamond_pack_panel;
	public GameObject coinBtn;
	public GameObject diamondBtn;
	public GameObject diamondImg;
	public GameObject coinImg;
	public GameObject back1;
	public GameObject back2;
	
	TopBar topBarInstance;
	
	public	TweenPosition diamondImgTweenPos;
	public TweenPosition coinImgTweenPos;

	QuitHandler quit;

	public GoogleAnalyticsV3 ref_googleAnalytics;

	OpenIABTest openIAB;

	// Use this for initialization
	void Start () {
		topBarInstance=GameObject.Find("UI Root").GetComponent<TopBar>();

		GameObject InAppObj= GameObject.FindGameObjectWithTag("InApp");
		if(InAppObj!=null)
		{
			openIAB = InAppObj.GetComponent<OpenIABTest>();
		}
			
		// The component is looked up only when a tagged object exists; otherwise any value
		// assigned in the inspector stays in place.
		if(GameObject.FindGameObjectWithTag("Analytics")!=null)
		{
			ref_googleAnalytics=GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		
		if(ref_googleAnalytics!=null)
		{
			ref_googleAnalytics.LogEvent(new EventHitBuilder()
			                             .SetEventCategory("Store:").SetEventAction("show"));
		}
	}
	
	public void DiamondImgClicked()
	{
		LeftRightImgBtnAnim(false);
		ShowOrHideBackBtn(false,true);
		ShowOrHideButtons(true);
		
		HidePackagesPanel(coin_pack_panel);
		ShowPackagesPanel(diamond_pack_panel);
	}
	
	public void CoinImgClicked()
	{
		// Passing false plays both image tweens in reverse, and Back2 plays them forward again
		// with true.
		LeftRightImgBtnAnim(false);
		ShowOrHideBackBtn(false,true);
		ShowOrHideButtons(true);
		
		ShowPackagesPanel(coin_pack_panel);		
		HidePackagesPanel(diamond_pack_panel);
	}
	void LeftRightImgBtnAnim(bool val)
	{
		diamondImgTweenPos.Play(val);
		coinImgTweenPos.Play(val);
	}
	
	public void Back1BtnClick()
	{
		topBarInstance.DestroyStorePanelObject();
		topBarInstance.ShowOrHideStorePlusBtn(true);

		// The quit button that TopBar hid when the store opened is shown again, but only if a
		// "QuitBtnHandle" object exists.
		if(GameObject.Find("QuitBtnHandle")!=null) {

			quit = GameObject.Find ("QuitBtnHandle").GetComponent<QuitHandler> ();
			quit.quitBtn.SetActive (true);
		}
	}
	
	void ShowOrHideBackBtn(bool showBack1,bool showBack2)
	{
		back1.SetActive(showBack1);
		back2.SetActive(showBack2);
	}
	
	public void Back2BtnClick()
	{
		ShowOrHideBackBtn(true,false);
		HidePackagesPanel(coin_pack_panel);
		HidePackagesPanel(diamond_pack_panel);
		
		LeftRightImgBtnAnim(true);
		
		ShowOrHideButtons(false);
	}
	void ShowOrHideButtons(bool val)
	{
		coinBtn.SetActive(val);
		diamondBtn.SetActive(val);
	}
	
	public void CoinBtnClicked()
	{
		ShowPackagesPanel(coin_pack_panel);		
		HidePackagesPanel(diamond_pack_panel);
	}
	
	public void DiamondBtnClicked()
	{
		HidePackagesPanel(coin_pack_panel);
		ShowPackagesPanel(diamond_pack_panel);
	}
	
	void ShowPackagesPanel(GameObject packName)
	{
		// The tween is enabled before playing in case it was left disabled; hiding only plays it
		// in reverse.
		packName.GetComponent<TweenPosition>().enabled=true;
		packName.GetComponent<TweenPosition>().Play(true);
	}
	void HidePackagesPanel(GameObject packName)
	{
		packName.GetComponent<TweenPosition>().Play(false);
	}
	
	public void CoinPack1BtnClicked(){
		openIAB.purchaseCoinsPack1();
		Debug.Log ("coin_pack1 click");
	}
	
	public void CoinPack2BtnClicked(){
		openIAB.purchaseCoinsPack2();
		Debug.Log ("coin_pack2 click");
	}
	
	public void CoinPack3BtnClicked(){
		openIAB.purchaseCoinsPack3();
		Debug.Log ("coin_pack3 click");
	}
	
	public void DiamondPack1BtnClicked(){
		openIAB.purchaseJemsPack1();
		Debug.Log ("Diamond_pack1 click");
	}
	
	public void DiamondPack2BtnClicked(){
		openIAB.purchaseJemsPack2();
		Debug.Log ("Diamond_pack2 click");
	}
	
	public void DiamondPack3BtnClicked(){
		openIAB.purchaseJemsPack3();
		Debug.Log ("Diamond_pack3 click");
	}
	
	
}
