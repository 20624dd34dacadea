/*
 * Sets up the example's engine host and gives it a text front end. Boot resets the host, then
 * registers every prefab before any scene, because scene builders look up assets while they build.
 * It then maps scene names to builders and loads the first scene. Click imitates a button press,
 * and Screen and Prefs render the current UI and the stored preferences as text lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Registers the game's scenes and prefabs and plays the engine's part for the commands of the README.</summary>
public static class ExampleHost
{
	/// <summary>
	/// The default prefs path sits in a hidden folder under the user's home; Program creates that
	/// folder before calling Boot.
	/// </summary>
	public static readonly string DefaultPrefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".sniper-example", "prefs.txt");

	/// <summary>Resets the engine, registers everything in build order and loads the first scene.</summary>
	public static void Boot(string prefsFile, string firstScene = "MainMenu")
	{
		EngineHost.Reset(prefsFile, typeof(MainMenuUIController).Assembly);
		Menus.RegisterPrefabs();
		Level.RegisterPrefabs();
		EngineHost.RegisterScene("MainMenu", Menus.MainMenu);
		EngineHost.RegisterScene("GunSelection", Menus.GunSelection);
		EngineHost.RegisterScene("MissionSelection", Menus.MissionSelection);
		EngineHost.RegisterScene("MissionSubSelection", Menus.MissionSubSelection);
		// Levels are registered under their numbers as strings, "1" to "45", all with the same
		// builder, so every level loads an identical scene.
		for (int i = 1; i <= 45; i++) EngineHost.RegisterScene(i.ToString(), Level.Scene);
		EngineHost.LoadScene(firstScene);
	}

	/// <summary>An NGUI button press: METHOD sent to the active object OBJECT, unless its collider is off.
	/// A player has no button for billing's success callback or for the singletons' object.</summary>
	public static bool Click(string objectName, string method, int? arg = null)
	{
		if (method == "inAppSuccessCB" || objectName == "-SingletonManager") { Console.WriteLine("refused: no button sends " + method + " to " + objectName); return false; }
		EngineHost.StartPending();
		GameObject go = GameObject.Find(objectName);
		if (go == null) { Console.WriteLine("no active object " + objectName); return false; }
		BoxCollider box = go.GetComponent<BoxCollider>();
		// An object without a BoxCollider is still clicked; only a collider that exists and is
		// disabled refuses the press.
		if (box != null && !box.enabled) { Console.WriteLine("refused: " + objectName + " is not clickable"); return false; }
		if (arg.HasValue) go.SendMessage(method, arg.Value); else go.SendMessage(method);
		return true;
	}

	/// <summary>
	/// Builds the slash-separated path from the root down, e.g. PlayBtn under BottomBar under UI
	/// Root gives "UI Root/BottomBar/PlayBtn".
	/// </summary>
	static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	public static IEnumerable<string> Screen()
	{
		yield return "scene " + EngineHost.CurrentScene;
		foreach (GameObject go in EngineHost.Objects.Where(g => g.transform.parent == null).ToList())
			foreach (string line in Widgets(go)) yield return line;
		foreach (string drawn in EngineHost.Drawn) yield return "gui: " + drawn;
	}

	static IEnumerable<string> Widgets(GameObject go)
	{
		// Stopping at an inactive object also hides its whole subtree; otherwise each enabled
		// label, sprite, texture and audio source gets one line, then the children follow
		// depth-first.
		if (!go.activeInHierarchy) yield break;
		string at = go.GetComponent<TweenPosition>() != null ? " at " + go.transform.localPosition : "";
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && label.enabled) yield return PathOf(go) + ": label \"" + label.text + "\"" + at;
		UISprite sprite = go.GetComponent<UISprite>();
		// A width is shown only for sprites named ...Bar or ...ForeGround, the names the menu
		// builders give the stat and upgrade progress bars.
		if (sprite != null && sprite.enabled)
			yield return PathOf(go) + ": sprite " + sprite.spriteName + (go.name.EndsWith("Bar") || go.name.EndsWith("ForeGround") ? " width " + sprite.width : "") + at;
		UITexture tex = go.GetComponent<UITexture>();
		if (tex != null && tex.enabled) yield return PathOf(go) + ": texture " + (tex.mainTexture == null ? "none" : tex.mainTexture.name);
		// A tweened object with neither label nor sprite still reports its position on a line of
		// its own.
		if (label == null && sprite == null && at != "") yield return PathOf(go) + ":" + at;
		AudioSource a = go.GetComponent<AudioSource>();
		if (a != null && a.enabled)
			yield return PathOf(go) + ": audio " + (a.clip == null ? "none" : a.clip.name) + (a.isPlaying ? " playing" : " stopped")
				+ ", played " + a.timesPlayed + (a.mute ? ", muted" : a.volume != 1 ? ", volume " + a.volume : "");
		foreach (Transform child in go.transform)
			foreach (string line in Widgets(child.gameObject)) yield return line;
	}

	public static IEnumerable<string> Prefs()
	{
		// Ordinal ordering keeps the listing the same whatever the culture.
		return EngineHost.Prefs.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + "=" + kv.Value);
	}
}
