using UnityEngine;

/// <summary>
/// On the level's main camera: the sounds the level asks for, each played only while audio is on.
/// </summary>
public class camera_sounds : MonoBehaviour {

	public AudioSource click_sound;
	public AudioSource hit_sound;
	public AudioSource enemy_down_sound;
	public AudioSource mission_failed_sound;

	void play_if_audio_on(AudioSource sound)
	{
		if(Constants.isAudioOn())
		{
			sound.Play();
		}
	}

	public void play_click_sound()
	{
		play_if_audio_on(click_sound);
	}

	public void play_hit_sound()
	{
		play_if_audio_on(hit_sound);
	}

	public void play_enemy_down()
	{
		play_if_audio_on(enemy_down_sound);
	}

	public void play_mission_failed_sound()
	{
		play_if_audio_on(mission_failed_sound);
	}
}
