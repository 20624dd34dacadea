/*
 * Mission (city) picker. Start builds the description list and gives each unlocked city its
 * unlocked texture and an enabled collider. Clicking a city resets the unlocked cities' textures,
 * stores mission 1, 2 or 3 in MissionController, and swaps that city to its selected texture. It
 * then shows its heading, description and name label. Next loads MissionSubSelection, while Back
 * and Escape load GunSelection.
 */
using UnityEngine;

public class MissionSelectionUIController : MonoBehaviour
{
	public GameObject city_Description_Panel;
	public GameObject city_Heading_Lbl;
	public GameObject city_Des_Lbl;
	
	public GameObject[] AllCities;
	
	public Texture[] textures;
	
	public GameObject cityName_Lbl;
	
	private string[] cityDesArray;
	
	private string[] cityHeadingArray = new string[]{"Stratsberg City","Wanted","Albertsville"};
	
	private string city0_des = "A beautiful border city, is under threat of invasion by the enemy forces. HQ has deployed a division to fend off the attack, though major portions of the city are falling in the enemies hands. You have been assigned to eliminate the enemies through any way possible. We wish you luck soldier! ";
	private string city1_des = "Undertake special missions to earn coin for upgrades and buy state of the art weaponry to turn yourself into a walking weapon of destruction. ";
	
	private string city2_des = "The long war continues. With multiple fronts opening up, Albertsville was the first to bear the brunt of the enemy’s invasion. Our forces are holding up, until now. Make the country proud by bringing down the enemies one after the other. God speed!";
	
	private GameObject last_mission_click;

	void Start ()
	{
		// Built here because C# field initializers cannot read other instance fields.
		cityDesArray = new string[]{city0_des,city1_des,city2_des};
		CitiesUIsToUnlock();
	}

	void Update()
	{
		// GetKeyDown fires on the first frame Escape is held alone, so LoadLevel is called once.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		   Application.LoadLevel("GunSelection");
		}
	}
	
	public void NextBtnClicked()
	{
		Application.LoadLevel("MissionSubSelection");
	}
	
	public void BackBtnClicked()
	{
		Application.LoadLevel("GunSelection");
	}
	
	public void City_0_Clicked()
	{
		DeSelectMissionImage();
		Singleton<MissionController>.Instance.selectedMission = 1;
		// The textures array needs at least 7 entries: indices 3, 0 and 5 are the unlocked looks
		// of cities 0, 1 and 2, and 4, 1 and 6 their selected looks.
		AllCities[0].GetComponent<UITexture>().mainTexture = textures[4];
		CityDescriptionShow(0);
		AssignCityName("SAINT CITY");

	}
	
	public void City_1_Clicked()
	{
		DeSelectMissionImage();
		Singleton<MissionController>.Instance.selectedMission = 2;
		AllCities[1].GetComponent<UITexture>().mainTexture = textures[1];
		CityDescriptionShow(1);
		AssignCityName("CITY 2");
	}
	
	
	public void City_2_Clicked()
	{
		DeSelectMissionImage();
		Singleton<MissionController>.Instance.selectedMission = 3;
		AllCities[2].GetComponent<UITexture>().mainTexture = textures[6];
		CityDescriptionShow(2);
		AssignCityName("CITY 3");
	}
	
	
	
	
	private void CityDescriptionShow(int cityIndex)
	{
		city_Description_Panel.SetActive(true);
		// All three cases do the same lookup; any other index shows the panel with its labels
		// unchanged.
		switch(cityIndex)
		{
		case 0:
			city_Heading_Lbl.GetComponent<UILabel>().text = cityHeadingArray[cityIndex];
			city_Des_Lbl.GetComponent<UILabel>().text = cityDesArray[cityIndex];
			break;
		case 1:
			city_Heading_Lbl.GetComponent<UILabel>().text = cityHeadingArray[cityIndex];
			city_Des_Lbl.GetComponent<UILabel>().text = cityDesArray[cityIndex];
			break;
		case 2:
			city_Heading_Lbl.GetComponent<UILabel>().text = cityHeadingArray[cityIndex];
			city_Des_Lbl.GetComponent<UILabel>().text = cityDesArray[cityIndex];
			break;
		}
	}
	
	private void CitiesUIsToUnlock()
	{
		int totalCitiesToUnlock = Singleton<MissionController>.Instance.GetTotalUnlockedMissions();
		print("totalCitiesToUnlock: " + totalCitiesToUnlock);
		// The count comes from TotalMissionsUnlocked, so AllCities must have at least that many
		// entries; locked cities keep their Inspector texture and collider state.
		for(int i = 0 ; i < totalCitiesToUnlock ; i++)
		{
		if(i == 0) {
			AllCities[i].GetComponent<UITexture>().mainTexture= textures[3] ;
			}
		else if(i==2){
			AllCities[i].GetComponent<UITexture>().mainTexture = textures[5];
			}
		else 
		{
			AllCities[i].GetComponent<UITexture>().mainTexture = textures[0] ;
		}
		AllCities[i].GetComponent<BoxCollider>().enabled= true ;	
		}
		
	}
	
	private void AssignCityName(string cityName)
	{
		cityName_Lbl.GetComponent<UILabel>().text = cityName ;
	}
	
	private void DeSelectMissionImage()
	{
		for(int i = 0 ; i < AllCities.Length ; i++ )
		{
			// Only unlocked cities go back to their unlocked texture, so locked ones keep their
			// locked look.
			if(Singleton<MissionController>.Instance.GetTotalUnlockedMissions() > i)
			{
				if(i == 0 ){
					AllCities[i].GetComponent<UITexture>().mainTexture= textures[3] ;
				}
				else if(i==2){
					AllCities[i].GetComponent<UITexture>().mainTexture = textures[5];
				}
				else {
					AllCities[i].GetComponent<UITexture>().mainTexture = textures[0] ;
				}
			}
		}
	}
}
