using UnityEngine;

public class ConfirmationPanelGamePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void CancelBtnClick ()
	{
		Destroy (this.gameObject);
	}

	public void ConfirmBtnClick ()
	{
		// Costs 10 gems and sets energy to 8, then asks the in-game GUI to hide its refill panel
		// before this panel removes itself.
		Singleton<StoreManager>.Instance.DecrementJems (10);
		EnergyHandler.SetEnergy (8);

		GameObject.FindGameObjectWithTag ("ingamegui").GetComponent <ingame_gui>().SendMessage ("energy_refill_panel_active_false");
	
		Destroy (this.gameObject);
	}
	
}
