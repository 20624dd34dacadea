/*
 * Keeps the player's energy, held by EnergyHandler, refilled from elapsed real time and drawn as a
 * row of slot objects. The start of the current refill interval is a seconds count stored in
 * PlayerPrefs under "InitialTimeInSeconds", which EnergyTimer shares. Start grants full energy on
 * the first run and starts a repeating TimeCheckToIncreaseEnergy, which grants points only while
 * EnergyHandler.isTimerActive is set. While energy is zero, CheckIsTimerLblActive takes over each
 * LateUpdate. Every grant resets the stored start and redraws the slots.
 */
using UnityEngine;
using System;

public class EnergyUI : MonoBehaviour {

	[HideInInspector]
	public
	int EnergyCounter;
	
	public GameObject[] EnergyLevelList;
	public GameObject EnergyTimerLbl;
	
	/// <summary>
	/// Minutes per energy point. Start overwrites it from EnergyHandler.EachEnergyTimeInMinutes,
	/// and it divides the elapsed minutes, so it must not be zero.
	/// </summary>
	public int TimeOfEachEnergy = 1;
	/// <summary>
	/// Slot count redrawn and energy granted on the first run; EnergyLevelList needs at least this
	/// many entries.
	/// </summary>
	public int TotalEnergyLife = 8;
	public float CheckTimerToIncreaseEnergy = 10;
	
	void Start () {
		TimeOfEachEnergy = EnergyHandler.EachEnergyTimeInMinutes;
		InitializeEnergyLevel();
		CheckIsTimerLblActive ();

		// Runs once at once, then every CheckTimerToIncreaseEnergy seconds. EnergyTimer cancels
		// and restarts it by this method name, so the name must stay in step.
		InvokeRepeating("TimeCheckToIncreaseEnergy", 0, CheckTimerToIncreaseEnergy);
		PlusOrMinusEnergyLevel ();

	}

	void LateUpdate() {
		CheckIsTimerLblActive ();
	}
	
	public void InitializeEnergyLevel(){
		// The flag key reads 0 until it is set, so the full TotalEnergyLife is granted once only.
		if(PlayerPrefs.GetInt("InitializeEnergy") == 0){
			EnergyHandler.SetEnergy (TotalEnergyLife);
			PlayerPrefs.SetInt("InitializeEnergy",1);
		}
	}

	private void CheckIsTimerLblActive(){

		if(EnergyHandler.GetEnergy() == 0){
			// Clearing the flag keeps TimeCheckToIncreaseEnergy idle while the countdown drives
			// the refill.
			EnergyHandler.isTimerActive = false;
			// The label reads "00:00" only after EnergyTimer's countdown reached zero.
			if(EnergyTimerLbl.activeInHierarchy && EnergyTimerLbl.GetComponent<UILabel>().text.Equals("00:00")){
			
				int preTime = PlayerPrefs.GetInt("InitialTimeInSeconds", 0);
				int currTime = Convert.ToInt32(TimeInSeconds());
				
				int DiffTime = currTime - preTime;
				
				// Integer division drops partial minutes: 250 seconds gives 4.
				int Min = DiffTime/60;

				Debug.Log("TimeInMinutes/TimeOfEachEnergy "+ Min/TimeOfEachEnergy);
				
				// The amount earned is added to the energy, up to 8. Each grant resets the stored
				// start, so leftover minutes are dropped. For example, 5 min at 2 each gives 2
				// points, and 1 min is lost. Under one earned point, nothing changes.
				if(Min/TimeOfEachEnergy >= 8){
					EnergyHandler.SetEnergy(8);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}else if(Min/TimeOfEachEnergy == 7){
					EnergyHandler.SetEnergy(7);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}else if(Min/TimeOfEachEnergy == 6){
					EnergyHandler.SetEnergy(6);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}else if(Min/TimeOfEachEnergy == 5){
					EnergyHandler.SetEnergy(5);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}else if(Min/TimeOfEachEnergy == 4){
					EnergyHandler.SetEnergy(4);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}else if(Min/TimeOfEachEnergy == 3){
					EnergyHandler.SetEnergy(3);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}else if(Min/TimeOfEachEnergy == 2){
					EnergyHandler.SetEnergy(2);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
		        }else if(Min/TimeOfEachEnergy == 1){
					EnergyHandler.SetEnergy(1);
					PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
					PlusOrMinusEnergyLevel ();
				}
		
				// Once a point is earned, the countdown is hidden and the periodic check takes
				// over again.
				if(Min/TimeOfEachEnergy >= 1){
					Debug.Log(" timer is active then Set Energy 1");
					EnergyTimerLbl.SetActive(false);
					EnergyHandler.isTimerActive = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same earned-point bands as CheckIsTimerLblActive. Example: a start 600 seconds ago
	/// gives 10 minutes; at 1 minute per point that is 10, so the first branch passes 8.
	/// </summary>
	private void TimeCheckToIncreaseEnergy(){
		Debug.Log("isTimerActive ===== "+EnergyHandler.isTimerActive);
		if(EnergyHandler.isTimerActive){
		int preTime = PlayerPrefs.GetInt("InitialTimeInSeconds", 0);
		int currTime = Convert.ToInt32(TimeInSeconds());

		int DiffTime = currTime - preTime;

		int Min = DiffTime/60;

		Debug.Log ("preTime == "+preTime);
		Debug.Log ("currTime == "+currTime);
		Debug.Log ("DiffTime == "+DiffTime);
		Debug.Log ("DiffTime/60 == "+DiffTime/60);
		if(Min/TimeOfEachEnergy >= 8){
			EnergyHandler.SetEnergy(8);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 7){
			EnergyHandler.SetEnergy(7);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 6){
			EnergyHandler.SetEnergy(6);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 5){
			EnergyHandler.SetEnergy(5);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 4){
			EnergyHandler.SetEnergy(4);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 3){
			EnergyHandler.SetEnergy(3);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 2){
			EnergyHandler.SetEnergy(2);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
		}else if(Min/TimeOfEachEnergy == 1){
			EnergyHandler.SetEnergy(1);
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
			PlusOrMinusEnergyLevel ();
			}			
		}
	}

	/// <summary>
	/// Seconds since a fixed UTC instant; only differences between calls matter, and EnergyTimer
	/// uses the same base. Callers convert it with Convert.ToInt32, which rounds.
	/// </summary>
	public double TimeInSeconds(){
		DateTime result = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
		double totalseconds = (DateTime.UtcNow - result).TotalSeconds;
		return totalseconds;
	}
	
	/// <summary>
	/// Spends the one point a level costs and redraws the slots.
	/// </summary>
	public void UpdateEnergyLevel(){
		EnergyHandler.SetEnergy(-1);
		PlusOrMinusEnergyLevel();
	}
	
		
	
	/// <summary>
	/// Turns on slots 0 to energy minus 1 and turns off the rest up to TotalEnergyLife: with 3
	/// energy and 8 slots, slots 0–2 show and 3–7 hide. Energy must stay between 0 and
	/// TotalEnergyLife for both loops to stay inside the array.
	/// </summary>
	public void PlusOrMinusEnergyLevel(){
		
		EnergyCounter = EnergyHandler.GetEnergy();
		
		for(int i=1;i<=EnergyCounter;i++){
			EnergyLevelList[i-1].gameObject.SetActive(true);
		}
		
		for(int i=EnergyCounter;i < TotalEnergyLife;i++){
			EnergyLevelList[i].gameObject.SetActive(false);
		}
	}
}
