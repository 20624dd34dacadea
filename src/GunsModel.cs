/*
 * Holds one gun's per-level stat tables and keeps its upgrade progress in PlayerPrefs, under keys
 * that start with GunName, so guns with the same name share progress. Zoom, range, stability and
 * clip size each have a value array, a cost array, a saved level index that defaults to 0 and a
 * saved current value that defaults to the gun's minimum. SplitGunStatsValue takes the level index
 * from this instance but reads the arrays of the gun selected in WeaponsController. It then stores
 * value and cost together under one shared key for GetGunArrayReadValues.
 */
using UnityEngine;

public class GunsModel : MonoBehaviour {

	/// <summary>
	/// Prefix of every PlayerPrefs key this gun saves.
	/// </summary>
	public string GunName = string.Empty;
	
	public int gunZoomMin;
	public int gunRangeMin;
	public int gunStabilityMin;
	public int gunClipSizeMin;

	/// <summary>
	/// Entries follow upgrade levels, indexed by the saved level index; the matching cost array
	/// must be at least as long.
	/// </summary>
	public int[] ZoomProgBarUI;
	public int[] RangeProgBarUI;
	public int[] StabilityProgBarUI;
	public int[] ClipSizeProgBarUI;

	public int CoinRateOfGunBuy;
	public int DiamondRateOfGunBuy;

	public int[] ZoomCost;
	public int[] RangeCost;
	public int[] StabilityCost;
	public int[] ClipSizeCost;

	/// <summary>
	/// Codes 0 to 3 pick zoom, range, stability and clip size; any other code does nothing and
	/// leaves the shared key as it was.
	/// </summary>
	public void SplitGunStatsValue(int readReqValue){

		if(readReqValue == 0){
			ReadZoomArray(GetZoomIndex());
		}else if(readReqValue == 1){
			Debug.Log("GetRangeIndex(1) "+GetRangeIndex());
			ReadRangeArray(GetRangeIndex());
		}else if(readReqValue == 2){
			ReadStabilityArray(GetStabilityIndex());
		}else if(readReqValue == 3){
			ReadClipSizeArray(GetClipSizeIndex());
		}
	}

	/// <summary>
	/// The index must lie within both arrays of the selected gun, or the lookup throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void ReadZoomArray(int readArrayIndexVal){

		int UIval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ZoomProgBarUI[readArrayIndexVal];
		int Costval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ZoomCost[readArrayIndexVal];
		SaveGunArrayReadValues(UIval,Costval);
	}

	public void ReadRangeArray(int readArrayIndexVal){
		
		int UIval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().RangeProgBarUI[readArrayIndexVal];
		int Costval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().RangeCost[readArrayIndexVal];

		
		SaveGunArrayReadValues(UIval,Costval);
	}
	
	public void ReadStabilityArray(int readArrayIndexVal){
		
		int UIval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().StabilityProgBarUI[readArrayIndexVal];
		int Costval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().StabilityCost[readArrayIndexVal];
		
		SaveGunArrayReadValues(UIval,Costval);
	}
	
	public void ReadClipSizeArray(int readArrayIndexVal){
		
		int UIval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ClipSizeProgBarUI[readArrayIndexVal];
		int Costval = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ClipSizeCost[readArrayIndexVal];
		
		SaveGunArrayReadValues(UIval,Costval);
	}

	public void SaveGunArrayReadValues(int ui, int cost){
		// A value of 4 with a cost of 500 is saved as "4-500"; every read overwrites this one key,
		// whatever the gun or stat.
		PlayerPrefs.SetString("UIAndCostValues", ui+ "-" + cost);
	}

	public string GetGunArrayReadValues(){
		return PlayerPrefs.GetString("UIAndCostValues");
	}
	
	/***********************get and set array indices*************************/
	
	public void SetZoomIndex(int zoom){
		PlayerPrefs.SetInt(GunName+"ZoomIndex", zoom);
	}
	
	public int GetZoomIndex(){
		// Level 0 until an index has been saved for this gun.
		return PlayerPrefs.GetInt(GunName+"ZoomIndex", 0);
	}
	
	public void SetRangeIndex(int range){
		PlayerPrefs.SetInt(GunName + "RangeIndex", range);
	}
	
	public int GetRangeIndex(){
		return PlayerPrefs.GetInt(GunName+"RangeIndex", 0);
	}
	
	public void SetStabilityIndex(int stability){
		PlayerPrefs.SetInt(GunName + "StabilityIndex", stability);
	}
	
	public int GetStabilityIndex(){
		return PlayerPrefs.GetInt(GunName+"StabilityIndex", 0);
	}
	
	public void SetClipSizeIndex(int clipsize){
		PlayerPrefs.SetInt(GunName + "ClipSizeIndex", clipsize);
	}
	
	public int GetClipSizeIndex(){
		return PlayerPrefs.GetInt(GunName + "ClipSizeIndex", 0);
	}
	
	/***************************** set and get gun stats  **********************/
	
	public void SetGunZoom(int val){
		PlayerPrefs.SetInt(GunName + "Zoom", val);
	}
	
	public int GetGunZoom(){
		// Until a value is saved, each stat getter falls back to the gun's minimum for that stat,
		// as set on the component.
		return PlayerPrefs.GetInt(GunName + "Zoom", gunZoomMin);
	}
	
	public void SetGunRange(int val){
		PlayerPrefs.SetInt(GunName + "Range", val);
	}
	
	public int GetGunRange(){
		return PlayerPrefs.GetInt(GunName + "Range", gunRangeMin);
	}
	
	public void SetGunStability(int val){
		PlayerPrefs.SetInt(GunName + "Stability", val);
	}
	
	public int GetGunStability(){
		return PlayerPrefs.GetInt(GunName+"Stability", gunStabilityMin);
	}
	
	public void SetGunClipSize(int val){
		PlayerPrefs.SetInt(GunName + "ClipSize",val);
	}
	
	public int GetGunClipSize(){
		return PlayerPrefs.GetInt(GunName + "ClipSize", gunClipSizeMin);
	}
}
