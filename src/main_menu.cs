/*
 * Draws a level-select grid of 15 numbered buttons scaled from 1280x800, and loads the scene whose
 * name is the button number.
 */
using UnityEngine;

public class main_menu : MonoBehaviour {
private float native_width = 1280;
private float native_height = 800;
public static int level_no = 1;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {

	float rx = Screen.width/native_width;
	float ry = Screen.height/native_height;
	GUI.matrix=Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1));

	for(int i=1;i<=15;i++)
	{
		// Eight buttons per row, 125 units apart: button 9 is at (125, 225), under button 1 at
		// (125, 100).
		if(GUI.Button(new Rect((i-1)%8*125+125,(i-1)/8*125+100,100,100),i.ToString()) )
		{
			Application.LoadLevel(i.ToString()); 
		}
	}		

	}
}
