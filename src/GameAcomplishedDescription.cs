/*
 * Shows the end-of-level success panel by copying four caller-built strings into its labels; it
 * has no logic of its own.
 */
using UnityEngine;

public class GameAcomplishedDescription : MonoBehaviour {

	public UILabel subject;
    public UILabel reward;
	public UILabel head_shots;
    public UILabel total;

	void Start ()
	{
	}



	/// <summary>
	/// Each string replaces the whole label text, so any formatting has to be done by the caller.
	/// </summary>
	public void setInitialData(string subjectText,string rewardText,string headShotsText,string totalText)
	{
		subject.text = subjectText;
        reward.text = rewardText;
		head_shots.text = headShotsText;
		
        total.text = totalText;
	}



}
