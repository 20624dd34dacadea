/*
 * Gem version of the same panel: Start looks up OpenIABTest on the "InApp"-tagged object, the
 * three pack buttons forward to its gem purchases, and the back button destroys this panel.
 */
using UnityEngine;

public class NotEnoughJems : MonoBehaviour {

	OpenIABTest openIAB;
	// Use this for initialization
	void Start () {
		GameObject InAppObj= GameObject.FindGameObjectWithTag("InApp");
		if(InAppObj!=null)
		{
			openIAB = InAppObj.GetComponent<OpenIABTest>();
		}
	}
	public void InitializeJemsPanel()
	{
		GameObject jemsPanel = Instantiate(Resources.Load("UIPrefab/NotEnoughJemsPanel")) as GameObject;
		jemsPanel.transform.parent=GameObject.Find("UI Root").transform;
		jemsPanel.transform.localScale=Vector3.one;
		// Unlike the coins panel, this one also resets its position, so it sits at the local
		// origin of "UI Root".
		jemsPanel.transform.localPosition=Vector3.zero;
	}
	
	
	public void BackBtn_Clicked()
	{
		Destroy (gameObject);
	}
	public void Jems_Pack1_Clicked()
	{
		openIAB.purchaseJemsPack1();
		Debug.Log ("click ok");
	}
	public void Jems_Pack2_Clicked()
	{
		openIAB.purchaseJemsPack2();
		Debug.Log ("click ok");
	}
	public void Jems_Pack3_Clicked()
	{
		openIAB.purchaseJemsPack3();
		Debug.Log ("click ok");
	}
}
