using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as a player would: through the example's scenes, its button presses and frames.</summary>
public static class Play
{
	public static void Boot(string scene = "MainMenu", params (string key, int value)[] prefs)
	{
		ExampleHost.Boot(null, "MainMenu");
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		EngineHost.Frame();
		if (scene == "MainMenu") return;
		EngineHost.LoadScene(scene);
		EngineHost.Frame();
	}

	public static void Click(string obj, string method, int? arg = null)
	{
		Assert.True(ExampleHost.Click(obj, method, arg), obj + " took no click");
		EngineHost.Frame();
	}

	public static void Frames(int n = 1) { for (int i = 0; i < n; i++) EngineHost.Frame(); }
	public static GameObject Find(string path) { return GameObject.Find(path); }
	public static bool Shown(string path) { return GameObject.Find(path) != null; }
	public static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	public static string SpriteOf(string path) { return GameObject.Find(path).GetComponent<UISprite>().spriteName; }
	public static int Int(string key) { return PlayerPrefs.GetInt(key); }
	public static T Service<T>(string tag) where T : Component { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }
	public static void NoErrors() { Assert.Empty(EngineHost.Errors); }
	public static string Errors() { return string.Join("|", EngineHost.Errors); }
}

public static class Go
{
	/// <summary>Loads a scene as Application.LoadLevel does and lets its objects start.</summary>
	public static void To(string scene)
	{
		Application.LoadLevel(scene);
		Play.Frames(2);
	}

	/// <summary>Main menu, gun selection (which sets the gun models), mission selection, then the levels of a mission.</summary>
	public static void ToLevels(int mission = 1)
	{
		To("GunSelection");
		To("MissionSelection");
		Play.Click("UI Root", "City_" + (mission - 1) + "_Clicked");
		Play.Click("UI Root", "NextBtnClicked");
		Play.Frames(2);
	}
}

/// <summary>Level scripts as a level scene holds them: built into a started level 1, then run.</summary>
public static class Stage
{
	public static void Level()
	{
		Play.Boot();
		Go.To("1");
		Play.Click("GameStarter", "start_the_game");
	}

	/// <summary>Builds objects as a scene load does: Awake waits until every value is set.</summary>
	public static void Spawn(System.Action build)
	{
		EngineHost.Spawn(build);
		Play.Frames();
	}

	public static GameObject Point(string name, float x, float z) { return At(Build.Obj(name), x, z); }

	public static GameObject At(GameObject go, float x, float z)
	{
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>A character: animator and nav-mesh agent.</summary>
	public static GameObject Walker(string name, string tag, float x, float z)
	{
		GameObject go = Point(name, x, z);
		go.tag = tag;
		go.AddComponent<Animator>();
		go.AddComponent<NavMeshAgent>();
		return go;
	}

	/// <summary>A golden bullet flown two units to no one, run until it is gone and a frame more: slow motion starts and ends.</summary>
	public static void GoldenBullet()
	{
		GameObject bullet = null;
		Spawn(() => { bullet = Point("GoldenBullet", 0, 60); bullet.AddComponent<golden_bullet_mover>().target_point = new Vector3(0, 0, 62); });
		Assert.True(golden_bullet_mover.is_golden_bullet);
		while (bullet) Play.Frames();
		Play.Frames();
	}

	public static bool Ended { get { return ingame_gui.is_game_end; } }
	public static Animator Anim(GameObject go) { return go.GetComponent<Animator>(); }
}
