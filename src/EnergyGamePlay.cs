/*
 * Runs the energy refill countdown and the refill button. Each frame it copies
 * EnergyHandler.EnergyRefillPanelTimer into a UILabel. It recomputes the remaining time as
 * EnergyHandler.TotalTimeInSecond minus the seconds elapsed since a timestamp stored in
 * PlayerPrefs, written as mm:ss. Once the remaining time is negative it adds one energy, restarts
 * the stored timestamp, sets the timer flag again and tells the in-game GUI to close the refill
 * panel. The refill button opens a confirmation popup when 10 gems can be spent, and otherwise a
 * not-enough-gems popup.
 */
using System;
using UnityEngine;

public class EnergyGamePlay : MonoBehaviour {

  public GameObject energy_refill_timer_lbl;

  // Use this for initialization
  void Start () {
    TimeShowIntoMinutesAndSecond ();
  }

  // Update is called once per frame
  void Update () {
    // The label gets the string computed on the previous frame; Start has already computed one, so
    // the first frame is not blank.
    EnergyRefillTimer ();
    TimeShowIntoMinutesAndSecond ();
  }

  // Timer Update to the panel
  void EnergyRefillTimer () {
    energy_refill_timer_lbl.GetComponent<UILabel> ().text = EnergyHandler.EnergyRefillPanelTimer;
  }

  // Button Action for energyRefill panel
  public void EnergyRefillBtnClicked () {
    PlayerPrefs.SetString ("ComingFromWhichScreen", "EnergyRefill");
    print ("confirmation pop up show");

    // Both popups are loaded from Resources, placed under the object named "UI Root", and set to
    // unit scale at the local origin.
    if (Singleton<StoreManager>.Instance.canBuyJemsItem (10)) {
      GameObject tempPopUp = Instantiate (Resources.Load ("UIPrefab/ConfirmationPanel_GamePlay")) as GameObject;
      tempPopUp.transform.parent = GameObject.Find ("UI Root").transform;
      tempPopUp.transform.localScale = Vector3.one;
      tempPopUp.transform.localPosition = Vector3.zero;
      Debug.Log ("buy with diamond");
    }
    else {
      GameObject tempPopUp = Instantiate (Resources.Load ("UIPrefab/NotEnoughJemsPanel")) as GameObject;
      tempPopUp.transform.parent = GameObject.Find ("UI Root").transform;
      tempPopUp.transform.localScale = Vector3.one;
      tempPopUp.transform.localPosition = Vector3.zero;
      Debug.Log ("buy coins or diamonds");
    }
  }

  // Back Button Action
  public void BackBtnClicked () {
    this.gameObject.SetActive (false);
  }

  // Getting totalinterval of time
  int GetTotalIntervalForEnergyRefill () {
    // A missing key reads as 0, so elapsed time equals the whole TimeInSeconds value and the
    // result goes negative, which triggers an immediate refill.
    int initialTimeInSeconds = PlayerPrefs.GetInt ("InitialTimeInSeconds", 0);
    int timeNowInSeconds = Convert.ToInt32 (TimeInSeconds ());

    int intervalOftime = timeNowInSeconds - initialTimeInSeconds;

    // Example: TotalTimeInSecond 300, stored 1000, now 1130 gives 300 - 130 = 170 seconds left.
    int totalTimeIntervalinSeconds = EnergyHandler.TotalTimeInSecond - intervalOftime;

    return totalTimeIntervalinSeconds;
  }

  // Interval Time in minutes and seconds
  void TimeShowIntoMinutesAndSecond () {
    int totIntervalTimeInMinuteSec = GetTotalIntervalForEnergyRefill ();

    // Zero still shows "00:00"; only a negative value grants energy.
    if (totIntervalTimeInMinuteSec >= 0) {
      // get Minutes value
      int min = totIntervalTimeInMinuteSec / 60;
      // 170 gives min 2 and sec 50, shown as "02:50"; 605 gives "10:05". Minutes above 99 simply
      // print more digits.
      int sec = totIntervalTimeInMinuteSec % 60;

      string minuteString = string.Empty;
      string secString = string.Empty;
      // Checking minutes
      if (min < 10) {
        minuteString = "0" + min;
      }
      else {
        minuteString = min.ToString ();
      }

      // Checking Seconds
      if (sec < 10) {
        secString = "0" + sec;
      }
      else {
        secString = sec.ToString ();
      }

      EnergyHandler.EnergyRefillPanelTimer = minuteString + ":" + secString + string.Empty;
    }
    else {
      Debug.Log ("+++++++++++++++ timer " + EnergyHandler.GetEnergy ());

      // Increasing Energy by 1;
      EnergyHandler.SetEnergy (1);

      // savinigInitial time in seconds
      PlayerPrefs.SetInt ("InitialTimeInSeconds", Convert.ToInt32 (TimeInSeconds ()));

      // Again Timer is On;
      EnergyHandler.isTimerActive = true;

      GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<ingame_gui> ().SendMessage ("energy_refill_panel_active_false");
    }
  }

  // Coverting Current Time into Seconds
  public double TimeInSeconds () {
    // Seconds since a fixed UTC reference instant. Only differences are used, so the reference
    // cancels out when the stored value also came from this method, as on the refill path;
    // Convert.ToInt32 then rounds the result to a whole second.
    DateTime epochStart = new DateTime (1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);

    double secondsSinceEpoch = (DateTime.UtcNow - epochStart).TotalSeconds;

    return secondsSinceEpoch;
  }
}
