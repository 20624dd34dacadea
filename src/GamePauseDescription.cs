using UnityEngine;

public class GamePauseDescription : MonoBehaviour {
	
	public UILabel subject;
	public UILabel descrip;
	
void Start ()
{
	
}
	
	/// <summary>
	/// Sets the pause screen's subject and description labels.
	/// </summary>
	public void setInitialData(string s,string d)
	{
		subject.text = s;
		descrip.text = d;
	}
	
	
	
}
