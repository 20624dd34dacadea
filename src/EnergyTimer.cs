using UnityEngine;
using System;

/// <summary>
/// Shows the refill countdown while energy is zero, and grants one energy point when the countdown
/// has run out.
/// </summary>
public class EnergyTimer : MonoBehaviour {

	public GameObject EnergyRefillTimerLbl;
	public GameObject energy_Panel;
	private bool IsEnergyRefillTimerStop;
	
	void Start () {
		IsEnergyRefillTimerStop = false;
	}
	
	// Update is called once per frame
	void Update () {
		StartTimer ();
	}
	
	public void StartTimer(){
			if(EnergyHandler.GetEnergy() == 0){
				EnergyRefillTimerLbl.SetActive (true);

			// While time remains, the countdown is drawn and isTimerActive is cleared, so the
			// periodic refill check in EnergyUI stays idle. A countdown that ran out unseen, while
			// the app was closed or paused, goes through here once more to set the flag.
			if(GetTotalIntervalForEnergyRefill() > -1 || !IsEnergyRefillTimerStop){
				EnergyHandler.isTimerActive = false;
				TimeShowIntoMinutesAndSecond();
		    }else if(IsEnergyRefillTimerStop && GetTotalIntervalForEnergyRefill() < 0){

						// The start time is reset before the point is granted, so the next
						// interval counts from now, and EnergyUI's check restarts with it.
						PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
						IsEnergyRefillTimerStop = false;
			
						EnergyHandler.SetEnergy(1);
						EnergyHandler.isTimerActive = true;
						EnergyRefillTimerLbl.SetActive(false);
						gameObject.GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
						gameObject.GetComponent<EnergyUI>().CancelInvoke("TimeCheckToIncreaseEnergy");
						gameObject.GetComponent<EnergyUI>().InvokeRepeating("TimeCheckToIncreaseEnergy", 0, 10);
			}
						
				}

			}

	/// <summary>
	/// Seconds left equal TotalTimeInSecond minus the seconds since the stored start. For example,
	/// total 600, start 1000 and now 1450 give 150. With no stored start, the base is 0 and the
	/// result is far below zero.
	/// </summary>
	int GetTotalIntervalForEnergyRefill(){
		int preTime = PlayerPrefs.GetInt("InitialTimeInSeconds", 0);
		int currTime = Convert.ToInt32(TimeInSeconds());

		int DiffTime = currTime - preTime;

		int TotalInterval = EnergyHandler.TotalTimeInSecond - DiffTime;
			
		
		
		return TotalInterval;
	}
	
	private void TimeShowIntoMinutesAndSecond(){
		
		int remaining = GetTotalIntervalForEnergyRefill();

		if(remaining >=0){
			
			// For example, 125 seconds shows as "02:05".
			int Min = remaining / 60;
			int sec = remaining % 60;
			
			string MINUTES = string.Empty;
			string SECOND = string.Empty;
			
			if(Min < 10)
			{
				MINUTES = "0"+ Min;
			}else {
				MINUTES = Min.ToString();
			}
			
			if(sec < 10)
			{
				SECOND = "0"+ sec;
			}else {
				SECOND = sec.ToString();
			}
			
			
			EnergyRefillTimerLbl.GetComponent<UILabel>().text = MINUTES +":"+ SECOND + string.Empty;
			EnergyHandler.EnergyRefillPanelTimer = MINUTES +":"+ SECOND + string.Empty;
			
			// The flag lets the grant branch in StartTimer fire once the remaining time drops
			// below zero.
			if(remaining ==0){
				IsEnergyRefillTimerStop = true;
			}

		}else {
			Debug.Log("+++++++++++++++ "+IsEnergyRefillTimerStop);
			IsEnergyRefillTimerStop = true;
		}

	}
	
	/// <summary>
	/// Seconds since a fixed UTC base. EnergyUI uses the same base, so stored start times compare
	/// between the two classes.
	/// </summary>
	public double TimeInSeconds(){
		DateTime result = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
		double totalseconds = (DateTime.UtcNow - result).TotalSeconds;
		return totalseconds;
	}
}
