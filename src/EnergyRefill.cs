using UnityEngine;
public class EnergyRefill : MonoBehaviour
{
	
	//This script for EnergyRefill and sould be attached to the Energy Refill panel .
	public GameObject energy_refill_timer;
	private GameObject RuntimePanelShow;
	private ConfirmationController confirmationPanelInstance;   
	private TopBar topBarInstance; 
	
	void Start ()
	{
		// These references are set only when RunTimePanelsShow exists; otherwise a refill click
		// fails on a null panel.
		if (GameObject.Find ("RunTimePanelsShow") != null) {
			RuntimePanelShow = GameObject.Find ("RunTimePanelsShow").gameObject;
			confirmationPanelInstance = RuntimePanelShow.GetComponent<ConfirmationController> ();
			topBarInstance = GameObject.Find ("TopBar").GetComponent<TopBar> ();
		}
	}
	
	void Update ()
	{
		// The label is copied every frame, so it shows whatever text the shared timer string
		// holds.
		EnergyRefillTimer ();
	}
	// This is the timer for energy, here we get from different class through class' name and set value accordingly.
	private void EnergyRefillTimer ()
	{
		energy_refill_timer.GetComponent<UILabel> ().text = EnergyHandler.EnergyRefillPanelTimer;
	}
	
	public void EnergyRefillBtnClicked ()
	{
		PlayerPrefs.SetString ("ComingFromWhichScreen", "EnergyRefill");
		// A refill always costs 10 gems, both in the check and on the confirmation label.
		if (StoreManager.Instance.canBuyJemsItem (10)) {
			
			confirmationPanelInstance.InitializeConfirmationPanel ();
			confirmationPanelInstance.SetLabelText ("10");
			confirmationPanelInstance.SetImage ("jem_icon");
			Debug.Log ("buy with diamond");
				
		} else {
			
			GameObject.Find ("RunTimePanelsShow").gameObject.GetComponent<NotEnoughJems> ().InitializeJemsPanel ();
			Debug.Log ("buy coins or diamonds");
		}
	}
	
	public void BackBtnClicked ()
	{
		// Back removes the whole refill panel object.
		Destroy (gameObject);
	}


}
