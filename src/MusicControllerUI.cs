using UnityEngine;

/// <summary>
/// Sits on SoundManager in every menu scene: the button click sound and the background music.
/// </summary>
public class MusicControllerUI : MonoBehaviour {

	public AudioSource btnClickSound;
	public AudioSource backgroundMusic;

	void Start () {
		// The music object lives across scenes, so the one kept alive is found by its tag.
		if(GameObject.FindGameObjectWithTag("background_music") != null)
		{
			backgroundMusic = GameObject.FindGameObjectWithTag("background_music").GetComponent<AudioSource>();
		}
		CheckBackgroundMusic();
	}

	public void playBtnClickSound()
	{
		if(Constants.isAudioOn())
		{
			btnClickSound.Play();
		}
	}

	public void CheckBackgroundMusic()
	{
		if(backgroundMusic == null)
		{
			return;
		}
		if(Constants.isMusicOn())
		{
			if(!backgroundMusic.isPlaying)
			{
				backgroundMusic.Play();
			}
		}
		else
		{
			backgroundMusic.Stop();
		}
	}
}
