using UnityEngine;

public class GameStarterDescription : MonoBehaviour {
	
	public UILabel heading;
	public UILabel subject;
	public UILabel descrip;
	
void Start ()
{
	
}
	
	/// <summary>
	/// Fills the briefing heading, subject and description labels in that order.
	/// </summary>
	public void setInitialData(string h,string s,string d)
	{
		heading.text = h;
		subject.text = s;
		descrip.text = d;
	}
	
	
	
	
}
