/*
 * Settings panel with four toggles: audio, music, blood and inverted Y axis. Each toggle flips its
 * setting through Constants, then redraws its checkbox sprite, which is shown when the setting
 * reads on and hidden when off, and writes a matching PlayerPrefs value. Audio and music changes
 * are also pushed to every active audio_pause. Start needs an object named "SoundManager" and one
 * tagged "MainMenuRoot". The back button plays a click, runs the fade, restores the main menu's
 * bottom bar and destroys the panel.
 */
using UnityEngine;

public class SettingOptions : MonoBehaviour {

	public	TweenAlpha PanelAlpha;
	
	public UISprite AudioCheckbox;
	public UISprite MusicCheckbox;
	public UISprite BloodCheckbox;
	public UISprite InvertYaxisCheckbox;
	
	MainMenuUIController mainMenuUIControllerInstance;
	MusicControllerUI musicControllerInstance;
	
	void EnablePanelAlpha()
	{
		PanelAlpha.Play(true);
	}
	// Use this for initialization
	void Start () {
		musicControllerInstance=GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();

		EnablePanelAlpha();
		AllSettingOptionUIUpdate();

		mainMenuUIControllerInstance=GameObject.FindGameObjectWithTag("MainMenuRoot").GetComponent<MainMenuUIController>();
	}
	
	void OnDestroy()
	{
		Debug.Log ("OnDestroy == "+Constants.isAudioOn());
	}


	void DestroySelf()
	{
		Destroy(gameObject);
	}
	
	public void BackButtonClicked()
	{
		musicControllerInstance.playBtnClickSound();

		EnablePanelAlpha();

		mainMenuUIControllerInstance.ShowBottonBar();

		DestroySelf();
	}
	
	void AllSettingOptionUIUpdate()
	{
		AudioUIUpdate();
		MusicUIUpdate();
		BloodUIUpdate();
		InvertYaxisUIUpdate();
	}
	
	void AudioUIUpdate()
	{
		// Off writes 1 and on writes 0 under "audio"; the other three toggles use the same mapping
		// under their own keys.
		if(Constants.isAudioOn()==false) 
			{
				AudioCheckbox.enabled=false; 
				PlayerPrefs.SetInt("audio",1);
			}
		else 
			{
				AudioCheckbox.enabled=true;
				PlayerPrefs.SetInt("audio",0);
			}
	}
	
	void MusicUIUpdate()
	{
		if(Constants.isMusicOn()==false) 
			{
				MusicCheckbox.enabled=false;
				PlayerPrefs.SetInt("music",1);
			}
		else
			{
				MusicCheckbox.enabled=true;
				PlayerPrefs.SetInt("music",0);
			}
	}
	
	void BloodUIUpdate()
	{
		if(Constants.isBloodOn()==false) 
		{
			BloodCheckbox.enabled=false;
			PlayerPrefs.SetInt("blood",1);
		}
			
		else
		{
			BloodCheckbox.enabled=true;
			PlayerPrefs.SetInt("blood",0);
		}
	}
	
	void InvertYaxisUIUpdate()
	{
		if(Constants.isInvertYaxisOn()==false) 
		{
			InvertYaxisCheckbox.enabled=false;
			PlayerPrefs.SetInt("invertyaxis",1);
		}
		else 
		{
			InvertYaxisCheckbox.enabled=true;
			PlayerPrefs.SetInt("invertyaxis",0);
		}
	}
	
	public void AudioClicked()
	{
		musicControllerInstance.playBtnClickSound();

		// The setting is flipped before the redraw, so the checkbox reflects the new value.
		Constants.setAudio();
		AudioUIUpdate();
		// Each audio_pause found re-reads the setting; FindObjectsOfType returns only active
		// objects, so inactive ones are not updated.
		audio_pause[] _audio = FindObjectsOfType(typeof(audio_pause)) as audio_pause[];
		foreach(audio_pause audioObj in _audio)
		{
			audioObj.change_sound_setting();
		}
	}
	
	public void MusicClicked()
	{
		musicControllerInstance.playBtnClickSound();

		Constants.setMusic();
		MusicUIUpdate();
		// For music, the sound manager also re-checks background music before each audio source is
		// updated.
		musicControllerInstance.CheckBackgroundMusic();
		audio_pause[] _audio = FindObjectsOfType(typeof(audio_pause)) as audio_pause[];
		foreach(audio_pause audioObj in _audio)
		{
			audioObj.change_sound_setting();
		}
	}
	
	public void BloodClicked()
	{
		musicControllerInstance.playBtnClickSound();

		Constants.setBlood();
		BloodUIUpdate();
	}
	
	public void InvertYaxisClicked()
	{
		musicControllerInstance.playBtnClickSound();

		Constants.setInvertYaxis();
		InvertYaxisUIUpdate();
	}
}
