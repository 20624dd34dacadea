/*
 * Runs the start of a numbered level. Awake freezes game time and reads the level number from the
 * scene name. Start fills the intro panel and hides the in-game controls. start_the_game then
 * swaps the panel for the in-game GUI and restores normal time.
 */
using UnityEngine;

public class game_starter : MonoBehaviour {
	private GameObject ingame_components;
	public GameObject[] starter_active_array;
	public int level_no;
	/// <summary>
	/// The reference resolution used to scale GUI drawing to the real screen.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	public GUISkin skin;
public GUISkin skin_1;

	public	Texture2D	level_start_bg;
	private string[]	level_start_heading;
	public Rect			level_start_headingR;
	private string[]	level_subject_text;
	public Rect			level_subject_textR;
	private string[]	level_desc_text;
	public Rect			level_desc_textR;
	public	Texture2D	start_label_bg;
	public Rect start_label_bgR;
	public GUIStyle		start_btn;
	public Rect			start_btnR;

	public ingame_gui  refGUi;
	
	public GameObject starter;

	void Awake()
	{
		golden_bullet_mover.is_golden_bullet=false;
		// Time stays frozen until start_the_game sets it back to 1.
		Time.timeScale =0;
		string level_num = Application.loadedLevelName;
		// Scene names must be plain integers, as in the "1" to "15" names main_menu loads; any
		// other name makes int.Parse throw.
		level_no = int.Parse(level_num);
	}


	void Start () {
		GameStarterDescription gameStarterDesc=starter.GetComponent<GameStarterDescription>();
		// level_no indexes the level_description arrays directly, so each array needs an entry at
		// every level number in use.
		gameStarterDesc.setInitialData(Singleton<level_description>.Instance.level_start_headings[level_no],Singleton<level_description>.Instance.level_start_subjects[level_no],Singleton<level_description>.Instance.level_des_texts[level_no]);

		 // The controls are found and hidden here so that start_the_game can show the same object
		 // again later.
		 ingame_components = GameObject.FindGameObjectWithTag("gui_component");
		ingame_components.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI ()	
	{
		// On a 1920x1200 screen both factors are 1.5, so GUI coordinates written for 1280x800 fill
		// the screen.
		float rx = Screen.width/native_width;
		float ry = Screen.height/native_height;
		GUI.matrix=Matrix4x4.TRS(new Vector3(0,0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
	}

	public void start_the_game ()
	{
		starter.SetActive(false);
		refGUi.enabled = true;
		
		if(ingame_components != null)
		{
			ingame_components.SetActive(true);
		}
		
		if(GameObject.FindGameObjectWithTag("texture_panel") != null)
		{
			GameObject obj = GameObject.FindGameObjectWithTag("texture_panel");
			obj.SetActive(false);

		}
		
		Time.timeScale =1;
		// Disabling this component stops its OnGUI once play begins.
		this.enabled = false;
		
	}


}
