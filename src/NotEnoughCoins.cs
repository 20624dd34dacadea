/*
 * Panel offering three coin packs when the player lacks coins. Each pack click forwards to the
 * OpenIABTest component found at start on the object tagged "InApp", and the back button destroys
 * the panel.
 */
using UnityEngine;

public class NotEnoughCoins : MonoBehaviour {

	OpenIABTest openIAB;

	// Use this for initialization
	void Start () {
		GameObject InAppObj= GameObject.FindGameObjectWithTag("InApp");
		if(InAppObj!=null)
		{
			openIAB = InAppObj.GetComponent<OpenIABTest>();
		}
	}
	public void InitializeCoinsPanel()
	{
		GameObject coinsPanel = Instantiate(Resources.Load("UIPrefab/NotEnoughCoinsPanel")) as GameObject;
		// The new panel is placed under the object named "UI Root" with its scale reset to one.
		coinsPanel.transform.parent=GameObject.Find("UI Root").transform;
		coinsPanel.transform.localScale=Vector3.one;
	}

	public void BackBtn_Clicked()
	{
		Destroy (gameObject);
	}
	public void Coins_Pack1_Clicked()
	{
		openIAB.purchaseCoinsPack1();
		Debug.Log ("click ok");
	}

	public void Coins_Pack2_Clicked()
	{
		openIAB.purchaseCoinsPack2();
		Debug.Log ("click ok");
	}

	public void Coins_Pack3_Clicked()
	{
		openIAB.purchaseCoinsPack3();
		Debug.Log ("click ok");
	}
}
