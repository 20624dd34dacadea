/*
 * Carries the three recommended stat values that getDescModel fills in.
 */
using UnityEngine;

public class DescriptionModel {
	
	public int zoom_recommended;
	public int stability_recommended;
	public int clipsize_recommended;
	
	public DescriptionModel()
	{
		
	}
}
