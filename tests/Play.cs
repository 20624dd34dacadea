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
}
