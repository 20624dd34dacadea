/*
 * Counts down a 30-second refill wait while energy is zero, showing it as mm:ss in place of the
 * mission button. When the wait ends, it grants one energy and restarts the energy panel's
 * repeating check. Each StartTimer call advances by one frame's time, so it needs calling every
 * frame.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour {
	
	private float TimerValue = 30;
	
	private float minutes;
	private float seconds;

	public GameObject Energy_Panel;
	
	public GameObject TimerLbl;

	public GameObject StartMissionBtn;
	
	
	// Use this for initialization
	void Start () {
		
	}

	void Update () {
	}

	public void StartTimer() {
		if(EnergyHandler.GetEnergy() == 0) {
			TimerLbl.SetActive(true);
			StartMissionBtn.SetActive(false);
			if(TimerValue >= 0) {

				TimerValue -= Time.deltaTime;
				minutes = TimerValue/60;
				seconds = TimerValue%60;
				
				// Values are truncated, so 29.6 seconds left shows 00:29.
				TimerLbl.GetComponent<UILabel>().text = ((int)minutes).ToString("00") + ":" + ((int)seconds).ToString("00");
				Energy_Panel.GetComponent<EnergyUI>().CancelInvoke("TimeCheckToIncreaseEnergy");
			} else if (TimerValue <= 0) {
				TimerLbl.SetActive(false);
				StartMissionBtn.SetActive(true);
				// Resets the countdown to 30 seconds, as it starts, for the next time energy runs out.
				TimerValue = 30;
				EnergyHandler.SetEnergy(1);
				Energy_Panel.GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
				// Restarts immediately, then repeats every 10 seconds.
				Energy_Panel.GetComponent<EnergyUI>().InvokeRepeating ("TimeCheckToIncreaseEnergy", 0, 10);
			}
		}
	}

	public void StartMission() {
		
	}
}
