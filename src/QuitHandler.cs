using UnityEngine;

/// <summary>
/// Sits on QuitBtnHandle and holds the main menu's quit button, which the store hides while it is open.
/// </summary>
public class QuitHandler : MonoBehaviour {

	public GameObject quitBtn;
}
