/*
 * Shows a per-level image on this object's NGUI UITexture, choosing from level_textures by the
 * current scene's name read as an integer. For example, scene "12" uses slot 12. A non-numeric
 * name makes int.Parse throw.
 */
using UnityEngine;

public class level_load_textures : MonoBehaviour {
	
	public Texture [] level_textures;
	UITexture texture_panel;
	// Use this for initialization
	void Start () {
	
		texture_panel = GetComponent<UITexture>();
		
		string curr_level	=	Application.loadedLevelName;
		
		int nameToInt = int.Parse(curr_level);
		
		// A null slot leaves the widget's existing texture unchanged.
		if(level_textures[nameToInt]!=null)
			texture_panel.mainTexture = level_textures[nameToInt];
		
	}
	

}
