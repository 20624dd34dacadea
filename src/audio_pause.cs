using UnityEngine;

/// <summary>
/// On a sound source that follows the settings: the music setting when is_music is set, the audio
/// setting otherwise. The pause silences it and leaving the pause restores it.
/// </summary>
public class audio_pause : MonoBehaviour {

	public bool is_music;
	private float volume_before_pause = 1;

	void Start () {
		change_sound_setting();
	}

	public void change_sound_setting()
	{
		bool is_on = is_music ? Constants.isMusicOn() : Constants.isAudioOn();
		GetComponent<AudioSource>().mute = !is_on;
	}

	public void mute_volume()
	{
		volume_before_pause = GetComponent<AudioSource>().volume;
		GetComponent<AudioSource>().volume = 0;
	}

	public void recover_volume()
	{
		GetComponent<AudioSource>().volume = volume_before_pause;
	}
}
