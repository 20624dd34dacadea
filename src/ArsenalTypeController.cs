/*
 * Drives a gun preview and purchase screen. Each rifle button replaces the previewed model with a
 * prefab loaded from Resources, records the choice, and refreshes the stats UI. It then shows the
 * buy button with coin and diamond prices, unless the gun is already owned. The two buy handlers
 * read the price back from those labels. If the player can afford it, they store the purchase
 * details in PlayerPrefs and open a confirmation panel; otherwise they open a not-enough-currency
 * panel. Start must run before any handler, since it finds the sound manager and the runtime panel
 * object the handlers use.
 */
using UnityEngine;

public class ArsenalTypeController : MonoBehaviour
{
	public GameObject gunInitParent;
	public GameObject gun_buy_btn;
	public GameObject GunBuy_CoinLbl;
	public GameObject GunBuy_DiamondLbl;
	
	private GameObject RunTimePanelsShow;
	private MusicControllerUI musicControllerInstance;  
	/// <summary>
	/// The preview currently shown; it is destroyed before the next one is created.
	/// </summary>
	private GameObject SavePreGunObj;
	
	void Start ()
	{
		musicControllerInstance = GameObject.Find ("SoundManager").GetComponent<MusicControllerUI> ();
		RunTimePanelsShow = GameObject.Find ("RunTimePanelsShow").gameObject;
	}
	
	private void ConfirmationPanelShow (string lblVal, string imgVal)
	{
		RunTimePanelsShow.GetComponent<ConfirmationController> ().InitializeConfirmationPanel ();
		RunTimePanelsShow.GetComponent<ConfirmationController> ().SetLabelText (lblVal);
		RunTimePanelsShow.GetComponent<ConfirmationController> ().SetImage (imgVal);
	}
	private void CoinPanelShow ()
	{
		RunTimePanelsShow.GetComponent<NotEnoughCoins> ().InitializeCoinsPanel ();
	}
	private void JemsPanelShow ()
	{
		RunTimePanelsShow.GetComponent<NotEnoughJems> ().InitializeJemsPanel ();
	}
	
	public void RifleABtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		// Runs before InitializeGun because InitializeGun overwrites SavePreGunObj; in the other
		// order the old model's reference would be lost and it would stay on screen.
		DestroyPreGun (SavePreGunObj);
		InitializeGun ("Gun0");
		WeaponsController.Instance.GetGunStatsUI ();
		// The index doubles as the name suffix, so 0 here must match "Gun0" above.
		AssignBuyingValue (0);
	}
	
	public void RifleBBtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		DestroyPreGun (SavePreGunObj);
		InitializeGun ("Gun1");
		WeaponsController.Instance.GetGunStatsUI ();
		AssignBuyingValue (1);
	}
	
	public void RifleCBtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		DestroyPreGun (SavePreGunObj);
		InitializeGun ("Gun2");
		WeaponsController.Instance.GetGunStatsUI ();
		AssignBuyingValue (2);
	}
	
	public void RifleDBtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		DestroyPreGun (SavePreGunObj);
		InitializeGun ("Gun3");
		WeaponsController.Instance.GetGunStatsUI ();
		AssignBuyingValue (3);
	}
	
	public void CoinBuyBtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		PlayerPrefs.SetString ("ComingFromWhichScreen", "GunSelection");
		// The label holds either the price written by AssignBuyingValue or "0" from
		// BuyBtnshowOrHide, and that text is parsed as the cost.
		string getCoinValue = GunBuy_CoinLbl.GetComponent<UILabel> ().text;
		if (StoreManager.Instance.canBuyCoinsItem (int.Parse (getCoinValue))) {
			ConfirmationPanelShow (getCoinValue, "coin_icon");
			// ButtonName and updateValue are left in PlayerPrefs for the confirmation step to
			// read.
			PlayerPrefs.SetString ("ButtonName", "coin_button");
			PlayerPrefs.SetInt ("updateValue", int.Parse (getCoinValue));
			Debug.Log ("buy with coin");
		} else {
			CoinPanelShow ();
			Debug.Log ("buy coins ");
		}
	}
	
	public void JemBuyBtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		PlayerPrefs.SetString ("ComingFromWhichScreen", "GunSelection");
		string getDiamondValue = GunBuy_DiamondLbl.GetComponent<UILabel> ().text;
		
		if (StoreManager.Instance.canBuyJemsItem (int.Parse (getDiamondValue))) {
			ConfirmationPanelShow (getDiamondValue, "jem_icon");
			PlayerPrefs.SetString ("ButtonName", "jem_button");
			PlayerPrefs.SetInt ("updateValue", int.Parse (getDiamondValue));
			Debug.Log ("buy with diamond");
		} else {
			JemsPanelShow ();
			Debug.Log ("buy coins or diamonds");
		}
	}
	
	public void BuyBtnshowOrHide (bool val)
	{
		gun_buy_btn.SetActive (val);
		GunBuy_CoinLbl.GetComponent<UILabel> ().text = "0";
		GunBuy_DiamondLbl.GetComponent<UILabel> ().text = "0";
	}
	
	public void AssignBuyingValue (int val)
	{
		// For val 2 this checks "Gun2" and reads prices from GunModelArray[2], so the array order
		// must follow the prefab names.
		if (!WeaponsController.Instance.IsGunBuyAlready ("Gun" + val)) {
			gun_buy_btn.SetActive (true);
			GunBuy_CoinLbl.GetComponent<UILabel> ().text = WeaponsController.Instance.GunModelArray [val].GetComponent<GunsModel> ().CoinRateOfGunBuy.ToString ();
			GunBuy_DiamondLbl.GetComponent<UILabel> ().text = WeaponsController.Instance.GunModelArray [val].GetComponent<GunsModel> ().DiamondRateOfGunBuy.ToString ();
		} else {
			gun_buy_btn.SetActive (false);
		}
	}
	
	private void SaveCurrentGunOnScreen (string gunName)
	{
		PlayerPrefs.SetString ("SaveCurrentGunOnScreen", gunName);
	}
	
	public string GetCurrentGunOnScreen ()
	{
		return PlayerPrefs.GetString ("SaveCurrentGunOnScreen");
	}

	public void InitializeGun (string gunName)
	{

		// Spawned at this controller's pose and then reparented; the local position set below
		// replaces that placement.
		GameObject gunObj = Instantiate (Resources.Load ("UIPrefab/" + gunName), transform.position, transform.rotation) as GameObject;
		gunObj.transform.parent = gunInitParent.transform;
		// Gun3 sits higher and further back (y 0.38, z -1.21) than the others (y 0.18, z -1.1).
		if (gunName == "Gun3") {
			gunObj.transform.localPosition = new Vector3 (-0.02f, 0.38f, -1.21f);
		} else {
			gunObj.transform.localPosition = new Vector3 (-0.02f, 0.18f, -1.1f);
		}
		// Assigning transform.parent keeps the world scale, so the local scale is reset to one
		// under the new parent.
		gunObj.transform.localScale = Vector3.one;
		SavePreGunObj = gunObj;
		SaveCurrentGunOnScreen (gunName);
		WeaponsController.Instance.SaveSelectedGun (gunName);
	}
	
	private void DestroyPreGun (GameObject preGunObj)
	{
		Destroy (preGunObj);
	}
	
	public void CheckToDestroyPreGunIfNotBuy ()
	{
		// SavePreGunObj still points at the destroyed object afterwards.
		Destroy (SavePreGunObj);
	}
}
