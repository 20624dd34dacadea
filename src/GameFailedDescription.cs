/*
 * Shows the failure panel by writing a subject and a description into its two labels.
 */
using UnityEngine;

public class GameFailedDescription : MonoBehaviour {
	public UILabel subject;
	public UILabel descrip;

	void Start ()
	{
	}

	public void setInitialData(string subjectText,string descriptionText)
	{
		subject.text = subjectText;
		descrip.text = descriptionText;
	}

}
