/*
 * Handles the quit dialog's buttons. Yes exits the application, and No hides the dialog, frees
 * unused assets and clears MainMenuUIController.IsQuitPanelActive. The remaining buttons open
 * store listings in the browser.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	public void YesPressed()
	{
		Application.Quit();
	}
	public void NoPressed()
	{
		// The dialog is deactivated rather than destroyed, so the same object can be shown again
		// later.
		gameObject.SetActive(false);
		Resources.UnloadUnusedAssets();
		MainMenuUIController.IsQuitPanelActive=false;
	}
	public void MoreGamesPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	
	public void RateUsPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game");
	}
	
	public void Game1Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game1&hl=en");
	}
	
	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game2&hl=en");
	}
	
	public void Game3Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game3");
	}
}
