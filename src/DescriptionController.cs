/*
 * Looks up recommended zoom, stability and clip size values for a level from fixed tables.
 */
using UnityEngine;

public class DescriptionController : Singleton<DescriptionController> {
	[HideInInspector]
	public int[] zoomRecommended={31,31,31,31,62,62,62,62,62,93,93,93,93,93,124};
	[HideInInspector]
	public int[] stabilityRecommended={19,19,19,19,19,38,38,38,38,57,57,57,57,57,76};	
	[HideInInspector]
	public int[] clipsizeRecommended={38,38,38,38,38,76,76,76,76,114,114,114,114,114,114};
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Each table has 15 entries read at lvlNo-1, so lvlNo runs 1 to 15; level 5 gives 62, 19 and
	/// 38. Values are filled only for mission 1; otherwise all three stay 0.
	/// </summary>
	public DescriptionModel getDescModel(int lvlNo)
	{

		DescriptionModel description = new DescriptionModel();
		print("level_no:"+lvlNo);	
		if(Singleton<MissionController>.Instance.selectedMission==1)
		{
			description.zoom_recommended=zoomRecommended[lvlNo-1];
			description.stability_recommended=stabilityRecommended[lvlNo-1];
			description.clipsize_recommended =clipsizeRecommended[lvlNo-1];
			
		}
		

		return description;
	}
}
