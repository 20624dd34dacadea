/*
 * Warning dialog that compares the equipped gun with the selected level's recommended stats.
 * WarningRecommendation shows one image for each stat that falls short and raises a matching
 * static flag, and Start clears all four flags. The start button hides the menu objects and loads
 * the level scene by number. The upgrade and gun buttons set isPointerWarningShow and switch to
 * the GunSelection scene.
 */
using UnityEngine;
using System.Collections;

public class RecommendationUIController : MonoBehaviour {

	public GameObject zoom_image;
	public GameObject stability_image;
	public GameObject clipSize_image;

	/// <summary>
	/// These are static, so their values persist across the load of GunSelection; this class clears
	/// them only in Start.
	/// </summary>
	public static bool isPointerWarningShow=false;

	public static bool is_zoom_WarningAlert=false;
	public static bool is_stability_WarningAlert=false;
	public static bool is_clipsize_WarningAlert=false;

	private GameObject city_obj;

	public GameObject loading_bg;

	public GameObject energy_Panel;

	public GameObject recommendation_panel;

	public GameObject[] objs;


	// Use this for initialization
	void Start () {
		isPointerWarningShow=false;
		is_zoom_WarningAlert=false;
		is_stability_WarningAlert=false;
		is_clipsize_WarningAlert=false;
	}
	
	public void BackButtonClicked()
	{
		gameObject.SetActive(false);
	}
	
	public void CancelButtonClicked()
	{
		gameObject.SetActive(false);
	}
	
	public void StartButtonClicked()
	{
		string name= PlayerPrefs.GetString("CurrentLevelClicked");
		
		string[] nameParts=name.Split('_');
		
		// Same parsing as the mission screen: "Level_4" yields 4, and the scene named "4" is
		// loaded.
		int levelNumber= int.Parse(nameParts[1]);

		print (Singleton<MissionController>.Instance.selectedLevel);

		foreach(GameObject obj in objs){

			obj.SetActive(false);
		}
		loading_bg.SetActive(true);
		energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
		Debug.Log ("energy "+EnergyHandler.GetEnergy());
		
		StartCoroutine("load_level", levelNumber);
	}
	
	public void UpgradeWeaponButtonClicked()
	{	
		isPointerWarningShow=true;
		Application.LoadLevel("GunSelection");	
	}
	
	public void GunButtonClicked()
	{
		isPointerWarningShow=true;
		Application.LoadLevel("GunSelection");	
	}
	
	public void WarningRecommendation()
	{
		DescriptionModel descModelInstance=Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
		
		// Only a strictly lower value triggers the alert, so a gun that exactly meets the
		// recommendation shows no image. For example, zoom 3 against a recommended 4 shows
		// zoom_image.
		if(Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom()<descModelInstance.zoom_recommended)
		{
			zoom_image.SetActive(true);
			Debug.Log ("zoom alert show on");
			// The else branch does not reset the flag, so once set it stays true until Start runs
			// again.
			is_zoom_WarningAlert=true;
		}
		else
		{
			zoom_image.SetActive(false);
			Debug.Log ("zoom alert NOT show ==== ");
		}
		
		if(Singleton<WeaponsController>.Instance.GetGunModel().GetGunStability()<descModelInstance.stability_recommended)
		{
			Debug.Log ("stability alert  show ");
			stability_image.SetActive(true);
			is_stability_WarningAlert=true;
		}
		else
		{
			Debug.Log ("stability alert NOT show ");
			stability_image.SetActive(false);
		}
		
		if(Singleton<WeaponsController>.Instance.GetGunModel().GetGunClipSize()<descModelInstance.clipsize_recommended)
		{
			Debug.Log ("clipsize alert  show ");
			clipSize_image.SetActive(true);
			is_clipsize_WarningAlert=true;
		}
		else
		{
			Debug.Log ("clipsize alert NOT show ");
			clipSize_image.SetActive(false);
		}
	}
	IEnumerator load_level(int no) { 
		AsyncOperation async = Application.LoadLevelAsync(no.ToString());
		yield return async; 
	}
}
