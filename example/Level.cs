/*
 * Builds the one level scene shared by all 45 level numbers and registers the prefabs it needs.
 * Scene wires the HUD and the in-game GUI panels, the briefing, the kill goal, the camera with
 * rifle and sounds, and the player's target collider. It then adds two soldiers and sets one of
 * them up as the alarm watcher. Soldier and HitPart give each soldier a shooting animator, a
 * weapon and two hit colliders. Its blood effect is looked up in the prefab registry, so
 * RegisterPrefabs must run before Scene.
 */
using UnityEngine;
using static Build;

/// <summary>The level scenes "1" to "45" (one builder; the scene's name is the level number) and their prefabs.</summary>
public static class Level
{
	/// <summary>
	/// Drives both the number of soldiers spawned and game_status's kill goal, so the two stay
	/// equal.
	/// </summary>
	public const int Soldiers = 2;

	public static void Scene()
	{
		GameObject root = Obj("UI Root");

		// The HUD: bullets (slot 0 unused), their backgrounds, the fire button and the zoom slider.
		GameObject hud = Obj("HUD", null, "gui_component");
		var bullets = new GameObject[4];
		var bulletBgs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Bullets and their backgrounds are all created inactive.
			bullets[i] = Sprite("Bullet_" + i, hud, "bullet", false);
			bulletBgs[i] = Sprite("BulletBg_" + i, hud, "bullet_bg", false);
		}
		Button("FireBtn", hud);
		GameObject slider = Obj("ZoomSlider", hud);
		var zoom = Add<zoom_lebel>(slider);
		zoom.slider_script = Add<UISlider>(slider);
		zoom.label_of_zoom = Label("ZoomLbl", slider).GetComponent<UILabel>();

		GameObject guiObj = Obj("InGameGUI", null, "ingamegui");
		var gui = Add<ingame_gui>(guiObj);
		// The in-game GUI component starts disabled; game_starter holds it through refGUi.
		gui.enabled = false;
		gui.bullet_gui = bullets;
		gui.bullet_bg = bulletBgs;
		gui.ingame_obj = hud;
		gui.skin = new GUISkin { customStyles = new GUIStyle[4] };
		gui.pause_btnR = new Rect(1180, 20, 80, 80);
		gui.black_trans_bg = Tex("black_trans_bg");
		gui.reward_bg = Tex("reward_bg");
		gui.reward_bgR = new Rect(340, 150, 600, 500);
		gui.collect_reward_btnR = new Rect(540, 560, 200, 80);
		// The three reward textures and their rects pair up by index: coins at x 590 in the
		// middle, energy to its left at 440, gems to its right at 740.
		gui.reward_textures = new[] { Tex("coins_reward"), Tex("energy_reward"), Tex("jems_reward") };
		gui.reward_texturesR = new[] { new Rect(590, 300, 100, 100), new Rect(440, 300, 100, 100), new Rect(740, 300, 100, 100) };
		gui.game_over_obj = Obj("GameOver", guiObj, null, false);
		gui.paused = Obj("PausePanel", guiObj, null, false);
		var pause = Add<GamePauseDescription>(gui.paused);
		pause.subject = Label("Subject", gui.paused).GetComponent<UILabel>();
		pause.descrip = Label("Description", gui.paused).GetComponent<UILabel>();
		gui.game_failed = Obj("GameFailedPanel", guiObj, null, false);
		var failed = Add<GameFailedDescription>(gui.game_failed);
		failed.subject = Label("Subject", gui.game_failed).GetComponent<UILabel>();
		failed.descrip = Label("Tip", gui.game_failed).GetComponent<UILabel>();
		gui.game_accoplished = Obj("GameAccomplishedPanel", guiObj, null, false);
		var won = Add<GameAcomplishedDescription>(gui.game_accoplished);
		won.subject = Label("Subject", gui.game_accoplished).GetComponent<UILabel>();
		won.reward = Label("Reward", gui.game_accoplished).GetComponent<UILabel>();
		won.head_shots = Label("HeadShots", gui.game_accoplished).GetComponent<UILabel>();
		won.total = Label("Total", gui.game_accoplished).GetComponent<UILabel>();
		// The end's background: should_show_glass picks black or broken glass when the game-over screen opens.
		var glass = Add<should_show_glass>(Obj("Backgrounds", gui.game_over_obj));
		glass.black_bg = Sprite("BlackBg", glass.gameObject, "black_bg");
		// The broken-glass sprite is shared with ingame_gui and starts hidden, while the black
		// background starts shown.
		glass.glass_bg = gui.broken_glass = Sprite("GlassBg", glass.gameObject, "broken_glass", false);
		gui.energy_refill_panel = Obj("EnergyRefillPanel", guiObj, null, false);
		Add<EnergyGamePlay>(gui.energy_refill_panel).energy_refill_timer_lbl = Label("EnergyRefillTimer", gui.energy_refill_panel);

		GameObject starterObj = Obj("GameStarter");
		var starter = Add<game_starter>(starterObj);
		starter.refGUi = gui;
		starter.starter = Obj("Briefing", starterObj);
		var brief = Add<GameStarterDescription>(starter.starter);
		brief.heading = Label("Heading", starter.starter).GetComponent<UILabel>();
		brief.subject = Label("Subject", starter.starter).GetComponent<UILabel>();
		brief.descrip = Label("Description", starter.starter).GetComponent<UILabel>();

		Add<game_status>(Obj("GameStatus", null, "game_status")).enemy_to_kill = Soldiers;

		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 1.5f, 0);
		Add<Camera>(cam);
		Add<sniper_rifle>(cam);
		var sounds = Add<camera_sounds>(cam);
		sounds.click_sound = Sound("ClickSound", cam);
		sounds.hit_sound = Sound("HitSound", cam);
		sounds.enemy_down_sound = Sound("EnemyDownSound", cam);
		sounds.mission_failed_sound = Sound("MissionFailedSound", cam);
		// What the enemies shoot at: below the camera, so the rifle's own rays leave it behind.
		GameObject player = Obj("Player", null, "Player");
		player.transform.position = new Vector3(0, 0.5f, 0);
		Add<BoxCollider>(player);
		Add<Camera>(Obj("UiCamera", null, "UiCamera"));
		Add<UITexture>(Obj("ScopeTexture", null, "scope_texture")).mainTexture = Tex("scope");
		GameObject texPanel = Obj("TexturePanel", null, "texture_panel");
		Add<UITexture>(texPanel);
		var textures = Add<level_load_textures>(texPanel);
		// 46 slots let the level number index directly: slot 0 stays empty and level_textures[45]
		// holds level_45.
		textures.level_textures = new Texture[46];
		for (int i = 1; i < 46; i++) textures.level_textures[i] = Tex("level_" + i);

		// Soldiers stand 40 units ahead, 6 apart around x 0: Soldier_1 at x -3, Soldier_2 at x 3.
		for (int i = 0; i < Soldiers; i++) Soldier("Soldier_" + (i + 1), new Vector3(-3 + 6 * i, 0, 40));
		// The alarm, as the game's levels hold it: Soldier_2 faces the player and watches Soldier_1, so
		// killing Soldier_1 in its sight alerts the soldiers.
		GameObject watcher = GameObject.Find("Soldier_2");
		watcher.transform.LookAt(player.transform);
		var alarm = Add<Enemy_move_angle_controller>(watcher);
		// The alarm angle is read after LookAt, so it records the yaw at which Soldier_2 faces the
		// player; only Soldier_1 is listed as watched.
		alarm.alaram_angle = watcher.transform.eulerAngles.y;
		alarm.ref_enemies = new[] { GameObject.Find("Soldier_1").GetComponent<Enemy_Damage>() };
	}

	/// <summary>A soldier who shoots at the player once alerted (EnemyController; while its Shoot is on and Die off,
	/// the shooting clip's event sends EnemyShoot 2 about once a second) and dies on a hit: Enemy_Damage with hit
	/// parts (part 1 the head, part 2 the body).</summary>
	public static GameObject Soldier(string name, Vector3 position)
	{
		GameObject s = Obj(name, null, "soldier");
		s.transform.position = position;
		EngineHost.AddAnimationEvent(Add<Animator>(s), a => a.GetBool("Shoot") && !a.GetBool("Die"), "EnemyShoot", 2, 1f);
		var shooter = Add<EnemyController>(s);
		shooter.instanceOfEnumEnemy = EnemyController.EnemyType.IdleEnemy;
		// The shooting point sits 1.5 up in the soldier's local space, the same height as the
		// camera above the ground.
		shooter.enemyShootingPoint = Obj("ShootingPoint", s);
		shooter.enemyShootingPoint.transform.localPosition = new Vector3(0, 1.5f, 0);
		shooter.weapons = Obj("Rifle", s);
		var gun = Add<GunCollectionEnemy>(shooter.weapons);
		gun.fire_effect = Sprite("MuzzleFlash", shooter.weapons, "muzzle_flash", false);
		gun.shot_sound = Sound("Shot", shooter.weapons);
		var damage = Add<Enemy_Damage>(s);
		// Fetched by name from the registry that RegisterPrefabs fills.
		damage.blodEffect = EngineHost.FindAsset("Effects/Blood");
		damage.bloodAnimPoint = Obj("BloodPoint", s).transform;
		Obj("center_point", s).transform.localPosition = new Vector3(0, 1.2f, 0);
		// The head box spans y 1.5 to 1.9 and the body box 0.5 to 1.5 above the soldier, so the
		// two meet at 1.5 without overlapping.
		HitPart("Head", s, 1, new Vector3(0, 1.7f, 0), new Vector3(0.4f, 0.4f, 0.4f));
		HitPart("Body", s, 2, new Vector3(0, 1.0f, 0), new Vector3(0.6f, 1.0f, 0.4f));
		return s;
	}

	/// <summary>
	/// Makes a child of owner at the local offset, with ontrigger set to the part number and a
	/// BoxCollider of the given size; Soldier passes 1 for the head and 2 for the body.
	/// </summary>
	static void HitPart(string name, GameObject owner, int part, Vector3 offset, Vector3 size)
	{
		GameObject go = Obj(name, owner);
		go.transform.localPosition = offset;
		Add<ontrigger>(go).part_no = part;
		Add<BoxCollider>(go).size = size;
	}

	public static void RegisterPrefabs()
	{
		// Prefabs are registered as builder functions under their asset paths; the blood effect is
		// a lone sprite.
		EngineHost.RegisterAsset("Effects/Blood", () => Sprite("Blood", null, "blood"));
		EngineHost.RegisterAsset("UIPrefab/ConfirmationPanel_GamePlay", () =>
		{
			GameObject p = Obj("ConfirmationPanel_GamePlay");
			Add<ConfirmationPanelGamePlay>(p);
			// The gameplay confirmation panel comes with a label reading 10 and a jem_icon sprite.
			Label("ConfirmationLabel", p, "10");
			Sprite("ConfirmationImage", p, "jem_icon");
			return p;
		});
	}
}
