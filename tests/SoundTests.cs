/*
 * Checks the settings panel and the audio it controls, reading the tagged background music source
 * and the SoundManager click source. Settings are stored as 0/1 PlayerPrefs ints. For music and
 * audio, 1 means silenced, and the checkbox sprite is disabled.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The settings panel and the sounds that follow it.</summary>
public class SoundTests
{
	[Fact]
	public void SettingsToggleAndPersistWithCheckboxesMusicAndSources()
	{
		Boot();
		Frames(30);
		AudioSource music = Service<AudioSource>("background_music");
		Assert.True(music.isPlaying);
		Click("UI Root", "OptionMenuShow");
		Frames(30);
		// Opening settings slides the bottom bar down to -300; Back restores it to zero once the
		// slide frames have run.
		Assert.Equal(new Vector3(0, -300, 0), Find("UI Root/BottomBar").transform.localPosition);
		// Turning music off stops and mutes the source; a second click stores 0 and resumes
		// playback.
		Click("UI Root/SettingsOptions(Clone)", "MusicClicked");
		Assert.Equal(1, Int("music"));
		Assert.False(Find("SettingsOptions(Clone)/MusicCheckbox").GetComponent<UISprite>().enabled);
		Assert.False(music.isPlaying);
		Assert.True(music.mute);
		Click("UI Root/SettingsOptions(Clone)", "MusicClicked");
		Assert.Equal(0, Int("music"));
		Assert.True(music.isPlaying);
		Assert.False(music.mute);
		Click("UI Root/SettingsOptions(Clone)", "AudioClicked");
		Assert.Equal(1, Int("audio"));
		Assert.True(Find("SoundManager").GetComponent<AudioSource>().mute);
		Assert.False(Find("SettingsOptions(Clone)/AudioCheckbox").GetComponent<UISprite>().enabled);
		Click("UI Root/SettingsOptions(Clone)", "BloodClicked");
		Click("UI Root/SettingsOptions(Clone)", "InvertYaxisClicked");
		Assert.Equal(1, Int("blood"));
		Assert.Equal(1, Int("invertyaxis"));
		Click("UI Root/SettingsOptions(Clone)", "BackButtonClicked");
		Frames(30);
		Assert.False(Shown("SettingsOptions(Clone)"));
		Assert.Equal(Vector3.zero, Find("UI Root/BottomBar").transform.localPosition);
		NoErrors();
	}

	[Fact]
	public void ClicksSoundOnlyWithAudioOnAndThePauseMutesTheMusic()
	{
		Boot();
		AudioSource click = Find("SoundManager").GetComponent<AudioSource>();
		Click("UI Root", "OptionMenuShow");
		// Opening the menu plays one click. With audio stored as 1, the next button plays none, so
		// the count stays at 1. Audio is reset to 0 so the level below can play clicks.
		Assert.Equal(1, click.timesPlayed);
		PlayerPrefs.SetInt("audio", 1);
		Click("UI Root/SettingsOptions(Clone)", "BloodClicked");
		Assert.Equal(1, click.timesPlayed);
		PlayerPrefs.SetInt("audio", 0);

		Go.To("1");
		Click("GameStarter", "start_the_game");
		AudioSource music = Service<AudioSource>("background_music");
		// This tap is expected to hit the in-game pause control: time scale and music volume drop
		// to 0 and one click plays. Resuming restores both to 1 with a second click.
		EngineHost.Tap(1190, 30);
		Frames();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, music.volume);
		Assert.Equal(1, Find("Main Camera/ClickSound").GetComponent<AudioSource>().timesPlayed);
		Click("InGameGUI", "click_resume_btn");
		Assert.Equal(1, music.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Find("Main Camera/ClickSound").GetComponent<AudioSource>().timesPlayed);
	}
}
