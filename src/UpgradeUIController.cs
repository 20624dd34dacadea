/*
 * Shows and sells the next upgrade step of one stat of the gun on screen. A stat button stores its
 * stat number in PlayerPrefs and looks up that stat's steps and current step on the gun model.
 * When the stat is already at its last step, it hides the bars and the upgrade button. Otherwise
 * it shows only that stat's bar, sized to the next step, with its cost in the label. The upgrade
 * button reads that cost back and opens either the confirmation panel or the not-enough-coins
 * panel.
 */
using UnityEngine;

/// <summary>
/// The upgrade bar of the gun selection screen: a stat button shows that stat's next step and its
/// cost, and the upgrade button buys it with coins through the confirmation panel.
/// </summary>
public class UpgradeUIController : MonoBehaviour
{
	public GameObject GunUpgradeBtn;
	public GameObject UpgradeCostLbl;
	public UISprite ZoomForeGround;
	public UISprite RangeForeGround;
	public UISprite StabilityForeGround;
	public UISprite ClipSizeForeGround;

	private GameObject RunTimePanelsShow;
	private MusicControllerUI musicControllerInstance;

	void Start ()
	{
		musicControllerInstance = GameObject.Find ("SoundManager").GetComponent<MusicControllerUI> ();
		// Both lookups happen only here, so the objects named SoundManager and RunTimePanelsShow
		// must be active when the screen starts, before any click.
		RunTimePanelsShow = GameObject.Find ("RunTimePanelsShow").gameObject;
	}

	public int GetGunIndex ()
	{
		return WeaponsController.Instance.GetGunIndex ();
	}

	public void ZoomBtnClicked ()
	{
		StatBtnClicked (1);
	}

	public void RangeBtnClicked ()
	{
		StatBtnClicked (2);
	}

	public void StabilityBtnClicked ()
	{
		StatBtnClicked (3);
	}

	public void ClipSizeBtnClicked ()
	{
		StatBtnClicked (4);
	}

	/// <summary>
	/// 1 zoom, 2 range, 3 stability, 4 clip size, as ConfirmationController reads it back.
	/// </summary>
	private void StatBtnClicked (int stat)
	{
		musicControllerInstance.playBtnClickSound ();
		PlayerPrefs.SetInt ("UpgradeCurrentButtonClick", stat);
		GunsModel gun = WeaponsController.Instance.GetGunModel ();
		// Both lookups use stat - 1 with the same order: zoom, range, stability, clip size. For
		// example, stat 3 picks StabilityProgBarUI and GetStabilityIndex.
		int[] steps = new int[][] {gun.ZoomProgBarUI, gun.RangeProgBarUI, gun.StabilityProgBarUI, gun.ClipSizeProgBarUI} [stat - 1];
		int index = new int[] {gun.GetZoomIndex (), gun.GetRangeIndex (), gun.GetStabilityIndex (), gun.GetClipSizeIndex ()} [stat - 1];
		// Past the last step there is nothing left to buy.
		if (index >= steps.Length) {
			ForeGroundBGShowOrHide (false, false, false, false);
			GunUpgradeBtn.SetActive (false);
			return;
		}
		// The next step is read back as "ui-cost".
		gun.SplitGunStatsValue (stat - 1);
		// For a read value of "120-500", the bar is drawn 120 wide and the label shows 500.
		string[] values = gun.GetGunArrayReadValues ().Split ('-');
		int nextStep = int.Parse (values [0]);
		ForeGroundBGShowOrHide (stat == 1, stat == 2, stat == 3, stat == 4);
		if (stat == 1) {
			ZoomUI (nextStep);
		} else if (stat == 2) {
			RangeUI (nextStep);
		} else if (stat == 3) {
			StabilityUI (nextStep);
		} else {
			ClipSizeUI (nextStep);
		}
		Cost (values [1]);
		GunUpgradeBtn.SetActive (true);
	}

	public void UpgradeBtnClicked ()
	{
		musicControllerInstance.playBtnClickSound ();
		PlayerPrefs.SetString ("ComingFromWhichScreen", "Upgrade");
		// The label is the only place the cost is kept, so the price charged is whatever the last
		// stat click put on screen.
		string getCoinValue = UpgradeCostLbl.GetComponent<UILabel> ().text;
		if (StoreManager.Instance.canBuyCoinsItem (int.Parse (getCoinValue))) {
			RunTimePanelsShow.GetComponent<ConfirmationController> ().InitializeConfirmationPanel ();
			RunTimePanelsShow.GetComponent<ConfirmationController> ().SetLabelText (getCoinValue);
			RunTimePanelsShow.GetComponent<ConfirmationController> ().SetImage ("coin_icon");
			PlayerPrefs.SetString ("ButtonName", "coin_button");
			PlayerPrefs.SetInt ("updateValue", int.Parse (getCoinValue));
		} else {
			RunTimePanelsShow.GetComponent<NotEnoughCoins> ().InitializeCoinsPanel ();
		}
	}

	public void ZoomUI (int val)
	{
		ZoomForeGround.width = val;
	}

	public void RangeUI (int val)
	{
		RangeForeGround.width = val;
	}

	public void StabilityUI (int val)
	{
		StabilityForeGround.width = val;
	}

	public void ClipSizeUI (int val)
	{
		ClipSizeForeGround.width = val;
	}

	public void Cost (string val)
	{
		UpgradeCostLbl.GetComponent<UILabel> ().text = val;
	}

	public void ForeGroundBGShowOrHide (bool zoom, bool range, bool stability, bool clipSize)
	{
		ZoomForeGround.gameObject.SetActive (zoom);
		RangeForeGround.gameObject.SetActive (range);
		StabilityForeGround.gameObject.SetActive (stability);
		ClipSizeForeGround.gameObject.SetActive (clipSize);
	}
}
