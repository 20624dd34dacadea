using UnityEngine;

public class GameFailedDescription : MonoBehaviour {
	public UILabel subject;
	public UILabel descrip;

	void Start ()
	{
	}

	/// <summary>
	/// Sets the failure screen's subject and description labels.
	/// </summary>
	public void setInitialData(string s,string d)
	{
		subject.text = s;
		descrip.text = d;
	}

}
