/*
 * Builds the level-picker screen for the selected mission and decides what happens when a level is
 * started. Start spawns a city prefab chosen by the mission index and keeps its
 * LevelsUIController, which the arrow buttons then drive. The next button goes through
 * EnergyCount. With zero energy it spawns a refill panel. Otherwise, for missions 1 to 3, it
 * either shows the recommendation warning (missions 1 and 3 only) or hides the menu, shows the
 * loading backdrop and loads the level scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class MissionSubUIController : MonoBehaviour {

	/// <summary>
	/// Set only by InitializeCityMissions, so the arrow handlers depend on Start having run and on
	/// the city prefab carrying a LevelsUIController.
	/// </summary>
	LevelsUIController levelsUIControllerInstance;

	public GameObject TimerLbl;
	public GameObject LevelStartBtn;

	public GameObject energy_Panel;

	private GameObject city_obj;

	public GameObject[] objs;

	public GameObject loading_bg;

	public GameObject ref_Recommendation;

	// Use this for initialization
	void Start () {
		InitializeCityMissions ();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// GetKeyDown is true on the first frame the key is held alone, so a held key loads once
			// and the next scene does not see it as a new press.
			Application.LoadLevel("MissionSelection");
		}

	}

	void InitializeCityMissions()
	{
		int styleIndex=Singleton<MissionController>.Instance.selectedMission;

		Debug.Log("Mission number is "+styleIndex);

		// The mission index picks the prefab: index 2 loads Resources "UIPrefab/City_2", and the
		// instance is renamed "City_2" to drop the clone suffix.
		GameObject city=Instantiate(Resources.Load("UIPrefab/City_"+styleIndex)) as GameObject;

		city_obj=city;


		// Parenting under this object and then resetting the scale keeps the city at its prefab
		// size inside this UI hierarchy.
		city.transform.parent=gameObject.transform;
		city.transform.localScale=Vector3.one;

		city.name=("City_"+styleIndex);
		
		levelsUIControllerInstance=city.GetComponent<LevelsUIController>();
	}

	public void LeftArrowClicked()
	{
		// The counter changes first so that UpdatePanel reads the new value.
		levelsUIControllerInstance.LeftArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}

	public void RightArrowClicked()
	{
		levelsUIControllerInstance.RightArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}

	public void BackBtnClicked()
	{
		Application.LoadLevel ("MissionSelection");
	}

	public void NextBtnClicked()
	{
		EnergyCount ();
	}

	IEnumerator load_level(int no) 
	{ 
		// The scene is addressed by name, and that name is the level number as text: level 7 loads
		// the scene named "7".
		AsyncOperation async = Application.LoadLevelAsync(no.ToString());
		yield return async; 
	}
	
	void EnergyCount()
	{
		if(EnergyHandler.GetEnergy()==0)
		{
			InitializeEnergyPanel();
		}
		else
		{

			// The saved name is split on underscores and its second part parsed, so "Level_5"
			// gives level 5. A name without an underscore or with a non-numeric second part throws
			// here.
			string name= PlayerPrefs.GetString("CurrentLevelClicked");
			
			string[] nameParts=name.Split('_');
			
			int levelNumber= int.Parse(nameParts[1]);

			print (Singleton<MissionController>.Instance.selectedLevel);

			// Missions 1 and 3 show all three stat images and stop at the warning panel while
			// LevelClick.check_warning is set. Mission 2 hides the images and always starts
			// straight away.
			if(Singleton<MissionController>.Instance.selectedMission==1)
			{
				ref_Recommendation.GetComponent<RecommendationUIController>().zoom_image.SetActive(true);
				ref_Recommendation.GetComponent<RecommendationUIController>().clipSize_image.SetActive(true);
				ref_Recommendation.GetComponent<RecommendationUIController>().stability_image.SetActive(true);
				if(LevelClick.check_warning)
				{
					ref_Recommendation.SetActive(true);
					ref_Recommendation.GetComponent<RecommendationUIController>().WarningRecommendation();
				}
				else{
					
					energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
					foreach(GameObject obj in objs){
						
						obj.SetActive(false);
					}
					loading_bg.SetActive(true);
					city_obj.SetActive(false);
					Debug.Log ("energy "+EnergyHandler.GetEnergy());
					// The coroutine is started by its method name, so the string must match
					// load_level, and the int is passed as its argument.
					StartCoroutine("load_level", levelNumber);
				}
			}
			else if(Singleton<MissionController>.Instance.selectedMission==2)
			{
				ref_Recommendation.GetComponent<RecommendationUIController>().zoom_image.SetActive(false);
				ref_Recommendation.GetComponent<RecommendationUIController>().clipSize_image.SetActive(false);
				ref_Recommendation.GetComponent<RecommendationUIController>().stability_image.SetActive(false);
				
				{
					
					energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
					foreach(GameObject obj in objs){
						
						obj.SetActive(false);
					}
					loading_bg.SetActive(true);
					city_obj.SetActive(false);
					Debug.Log ("energy "+EnergyHandler.GetEnergy());
					StartCoroutine("load_level", levelNumber);
				}
			
			}
			if(Singleton<MissionController>.Instance.selectedMission==3)
			{
				ref_Recommendation.GetComponent<RecommendationUIController>().zoom_image.SetActive(true);
				ref_Recommendation.GetComponent<RecommendationUIController>().clipSize_image.SetActive(true);
				ref_Recommendation.GetComponent<RecommendationUIController>().stability_image.SetActive(true);
				if(LevelClick.check_warning)
				{
					ref_Recommendation.SetActive(true);
					ref_Recommendation.GetComponent<RecommendationUIController>().WarningRecommendation();
				}
				else{
					
					energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
					foreach(GameObject obj in objs){
						
						obj.SetActive(false);
					}
					loading_bg.SetActive(true);
					city_obj.SetActive(false);
					Debug.Log ("energy "+EnergyHandler.GetEnergy());
					StartCoroutine("load_level", levelNumber);
				}
			}
		}
	}
	void InitializeEnergyPanel()
	{
		GameObject recommendationPanel = Instantiate(Resources.Load("UIPrefab/EnergyRefill_Panel")) as GameObject;
		recommendationPanel.transform.parent=gameObject.transform;
		recommendationPanel.transform.localScale=Vector3.one;
	}
}
