using UnityEngine;

/// <summary>
/// The player's rifle on the level's main camera: it turns the camera by the aim axes, fires along the
/// camera's forward at what is under the crosshair, and reloads when the clip is spent.
/// </summary>
public class sniper_rifle : MonoBehaviour {

	public float aim_speed = 1f;
	public float reload_time = 1.5f;
	public float range = 1000f;

	private int shots_left;
	private bool is_reloading;
	private ingame_gui gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<ingame_gui>();
		shots_left = clip_shots();
	}

	/// <summary>
	/// As many shots as the HUD draws bullets: one per 38 of the gun's clip size.
	/// </summary>
	int clip_shots () {
		GunsModel gun = Singleton<WeaponsController>.Instance.GetGunModel();
		if(gun != null)
		{
			return gun.GetGunClipSize()/38;
		}
		return 1;
	}

	void Update () {
		if(Time.timeScale == 0 || ingame_gui.is_game_end)
			return;
		float pitch = Input.GetAxis("Mouse Y") * aim_speed;
		if(!Constants.isInvertYaxisOn())
		{
			pitch = -pitch;
		}
		transform.eulerAngles = transform.eulerAngles + new Vector3(pitch, Input.GetAxis("Mouse X") * aim_speed, 0);
	}

	/// <summary>
	/// The HUD's fire button. Nothing fires during the briefing or the pause (time stands still),
	/// after the end or while reloading.
	/// </summary>
	public void fire () {
		if(Time.timeScale == 0 || ingame_gui.is_game_end || is_reloading || shots_left <= 0)
			return;
		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.forward, out hit, range))
		{
			hit.collider.gameObject.SendMessage("got_hitted", SendMessageOptions.DontRequireReceiver);
		}
		gui_script.player_shooted();
		shots_left--;
		if(shots_left <= 0)
		{
			is_reloading = true;
			Invoke("reload", reload_time);
		}
	}

	void reload () {
		shots_left = clip_shots();
		is_reloading = false;
		gui_script.player_reloaded();
	}
}
