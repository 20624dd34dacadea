/*
 * Shows the level intro panel by writing a heading, subject and description into its labels.
 */
using UnityEngine;

public class GameStarterDescription : MonoBehaviour {
	
	public UILabel heading;
	public UILabel subject;
	public UILabel descrip;
	
void Start ()
{
	
}
	
	public void setInitialData(string headingText,string subjectText,string descriptionText)
	{
		heading.text = headingText;
		subject.text = subjectText;
		descrip.text = descriptionText;
	}
	
	
	
	
}
