using UnityEngine;

public static  class EnergyHandler {

	public static bool isTimerActive = true;

	/// <summary>
	/// 10 * 60 gives 600 seconds, one refill interval of ten minutes.
	/// </summary>
	public static int TotalTimeInSecond = 10 * 60;//600 sec=10m
	// Each energy time will take time 10 minutes
	public static int EachEnergyTimeInMinutes = 10;

	public static string EnergyRefillPanelTimer = string.Empty;

	/// <summary>
	/// Adds val to the stored energy and keeps the result within 0 to 8.
	/// </summary>
	public static void SetEnergy (int val)
	{
		PlayerPrefs.SetInt ("Energy", Mathf.Clamp (GetEnergy () + val, 0, 8));
	}

	public static int GetEnergy ()
	{
		// A player with no saved value starts with 8 energy.
		int energy = PlayerPrefs.GetInt ("Energy", 8);
		return energy;
	}

}
