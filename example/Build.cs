/*
 * Creates named game objects under an optional parent, then layers NGUI widgets, buttons, position
 * tweens and sounds onto them through Obj, so every helper shares its parenting, tagging and
 * deactivation.
 */
using UnityEngine;

/// <summary>Small helpers the scene and prefab builders share: objects, widgets and blank art.</summary>
public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		// Switched off only after it is created, so it exists but starts inactive.
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	public static GameObject Label(string name, GameObject parent, string text = "", bool active = true)
	{
		GameObject go = Obj(name, parent, null, active);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	public static GameObject Sprite(string name, GameObject parent, string sprite, bool active = true)
	{
		GameObject go = Obj(name, parent, null, active);
		go.AddComponent<UISprite>().spriteName = sprite;
		return go;
	}

	/// <summary>An NGUI button: a sprite with the collider that takes the press.</summary>
	public static GameObject Button(string name, GameObject parent, bool active = true, bool clickable = true)
	{
		// The sprite name is the object's name in lower case: "Play" gives "play".
		GameObject go = Sprite(name, parent, name.ToLowerInvariant(), active);
		// With clickable false the collider is disabled, so the button shows but takes no press.
		go.AddComponent<BoxCollider>().enabled = clickable;
		return go;
	}

	/// <summary>Blank art: a texture with a name and no pixels.</summary>
	public static Texture2D Tex(string name) { return new Texture2D { name = name }; }

	public static TweenPosition Tween(GameObject go, Vector3 from, Vector3 to, float duration = 0.5f)
	{
		var t = go.AddComponent<TweenPosition>();
		t.from = from;
		t.to = to;
		t.duration = duration;
		// Disabled until Play is called, so it does not move yet; the object waits at from.
		t.enabled = false;
		go.transform.localPosition = from;
		return t;
	}

	public static AudioSource Sound(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		// The clip is blank and carries the object's name.
		go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		return go.GetComponent<AudioSource>();
	}
}
