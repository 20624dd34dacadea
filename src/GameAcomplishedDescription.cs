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
	/// Parameters map in order to subject, reward, head shots and total labels.
	/// </summary>
	public void setInitialData(string s,string r,string h,string t)
	{
		subject.text = s;
        reward.text = r;
		head_shots.text = h;
		
        total.text = t;
	}



}
