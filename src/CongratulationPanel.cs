/*
 * Grants a reward chosen by a stored index when the player collects it, refreshes the top bar's
 * coin and gem counts, and destroys the panel. Start must run first to find the top bar.
 */
using UnityEngine;

public class CongratulationPanel : MonoBehaviour
{
	
	public GameObject energy;
	public GameObject jem;
	public GameObject coin;
	public GameObject congratsPanel;
	public GameObject coin_lbl;
	public GameObject jem_lbl;
	
	private TopBar topBarInstance;
	
	void Start ()
	{
		topBarInstance = GameObject.Find ("UI Root").GetComponent<TopBar> ();
	}
	
	public void CollectRewards ()
	{
		CollectRewardIndex ();
		Destroy (congratsPanel);
	}
	
	private void CheckReward ()
	{
	}
	
	// This method is use to collect the reards according to index that's start from zero.
	private void CollectRewardIndex ()
	{
		
		// Index 0, which is also the default, gives 2 gems and 200 coins; 1 to 3 give 1 gem and
		// 300 coins. Any other value adds nothing but still refreshes the UI. The index is only
		// read here, never advanced.
		if (PlayerPrefs.GetInt ("CollectRewardIndex", 0) == 0) {
			StoreManager.Instance.AddJems (2);
			StoreManager.Instance.AddCoins (200);
		}
		
		if (PlayerPrefs.GetInt ("CollectRewardIndex", 0) == 1) {
			StoreManager.Instance.AddJems (1);
			StoreManager.Instance.AddCoins (300);
		}
		if (PlayerPrefs.GetInt ("CollectRewardIndex", 0) == 2) {
			StoreManager.Instance.AddJems (1);
			StoreManager.Instance.AddCoins (300);
		}
		if (PlayerPrefs.GetInt ("CollectRewardIndex", 0) == 3) {
			StoreManager.Instance.AddJems (1);
			StoreManager.Instance.AddCoins (300);
		}
		
		topBarInstance.UpdateCoinsUI ();  
		topBarInstance.UpdateJemsUI ();    
	}
}
