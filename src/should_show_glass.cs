/*
 * On enable, shows the broken-glass background when the ingamegui object's ingame_gui asks for it;
 * otherwise it shows only the black background.
 */
using UnityEngine;

public class should_show_glass : MonoBehaviour {	

public	GameObject	black_bg;
public	GameObject	glass_bg;

	void OnEnable()
	{
		
		ingame_gui ingame_gui_script 	= GameObject.FindGameObjectWithTag("ingamegui").GetComponent<ingame_gui>();
			if(ingame_gui_script.should_show_broken_glass==true)
			{
				black_bg.SetActive(false);
			}
		else
			{
				black_bg.SetActive(true);
				glass_bg.SetActive(false);
			} 
		
	}

}
