using UnityEngine;

/// <summary>
/// The guns: their models, which one is on screen, which one is equipped, which ones are bought, and
/// the current gun's stat bars on the gun selection screen.
/// </summary>
public class WeaponsController : Singleton<WeaponsController> {

	/// <summary>
	/// The gun prefabs Gun0 to Gun3, each carrying GunsModel, in index order.
	/// </summary>
	public GameObject[] GunModelArray;

	public UISprite zoomBar;
	public UISprite rangeBar;
	public UISprite stabilityBar;
	public UISprite clipSizeBar;

	/// <summary>
	/// The gun selection screen opens with the stats of the gun on screen; one made on demand has no bars.
	/// </summary>
	void Start()
	{
		if(zoomBar != null)
		{
			UpdateGunStatsUI();
		}
	}

	/// <summary>
	/// The gun on screen, bought or not.
	/// </summary>
	public void SaveSelectedGun(string gunName)
	{
		PlayerPrefs.SetString("SelectedGun", gunName);
	}

	/// <summary>
	/// The equipped gun, always a bought one; Gun0 until another is bought.
	/// </summary>
	public void SetSelectedGun(string gunName)
	{
		PlayerPrefs.SetString("EquippedGun", gunName);
	}

	public string GetSelectedGun()
	{
		return PlayerPrefs.GetString("EquippedGun", "Gun0");
	}

	/// <summary>
	/// The number of the gun on screen: "Gun2" gives 2.
	/// </summary>
	public int GetGunIndex()
	{
		return int.Parse(PlayerPrefs.GetString("SelectedGun", "Gun0").Substring(3));
	}

	public GunsModel GetGunModel()
	{
		if(GunModelArray == null || GunModelArray.Length == 0)
		{
			return null;
		}
		return GunModelArray[GetGunIndex()].GetComponent<GunsModel>();
	}

	/// <summary>
	/// Gun0 is the starting gun and counts as bought.
	/// </summary>
	public bool IsGunBuyAlready(string gunName)
	{
		return gunName == "Gun0" || PlayerPrefs.GetInt(gunName + "Buy", 0) == 1;
	}

	public void SetIsGunBuy(string gunName, int val)
	{
		PlayerPrefs.SetInt(gunName + "Buy", val);
	}

	/// <summary>
	/// The reachable maximum of a stat is the last entry of its ProgBarUI array, or its Min value
	/// when the gun has no upgrade steps.
	/// </summary>
	int MaxOf(int[] steps, int min)
	{
		if(steps.Length > 0)
		{
			return steps[steps.Length - 1];
		}
		return min;
	}

	public int get_max_zoom(int i)
	{
		GunsModel gun = GunModelArray[i].GetComponent<GunsModel>();
		return MaxOf(gun.ZoomProgBarUI, gun.gunZoomMin);
	}

	public int get_max_stability(int i)
	{
		GunsModel gun = GunModelArray[i].GetComponent<GunsModel>();
		return MaxOf(gun.StabilityProgBarUI, gun.gunStabilityMin);
	}

	public int get_max_clip_size(int i)
	{
		GunsModel gun = GunModelArray[i].GetComponent<GunsModel>();
		return MaxOf(gun.ClipSizeProgBarUI, gun.gunClipSizeMin);
	}

	public void GetGunStatsUI()
	{
		UpdateGunStatsUI();
	}

	public void UpdateGunStatsUI()
	{
		GunsModel gun = GetGunModel();
		zoomBar.width = gun.GetGunZoom();
		rangeBar.width = gun.GetGunRange();
		stabilityBar.width = gun.GetGunStability();
		clipSizeBar.width = gun.GetGunClipSize();
	}
}
