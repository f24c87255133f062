/*
 * Plays the Menu level by clicks and Escape. It checks the sound and music toggles against
 * PlayerPrefs, the audio sources and AudioListener.volume, checks the quit dialog, and checks that
 * a saved sound-off survives a restart through the prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SoundTogglesAndTheQuitDialogGoesBackOrQuits()
	{
		Play.Level(1);
		// Once y is flipped, 80,80 is inside the shared SoundOn and SoundOff spot, which covers 40
		// to 120 both ways.
		Program.Do("click 80 80");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Play.Shown("SoundOff"));
		Assert.False(Play.Shown("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
		Program.Do("click 80 80");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Play.Shown("SoundOn"));
		Assert.Equal(1, AudioListener.volume);
		Program.Do("key Escape");
		Assert.True(Play.Shown("QuitPanel"));
		Assert.False(Play.Shown("MenuPanel"));
		// With y flipped, 620,560 becomes y 80, which is inside No. Later, 340,560 lands inside
		// Yes.
		Program.Do("click 620 560");
		Assert.True(Play.Shown("MenuPanel"));
		Assert.Equal(1, Time.timeScale);
		Program.Do("key Escape");
		Program.Do("click 340 560");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundStartsOnAndASavedOffStaysOffWithTheMusicStopped()
	{
		var file = Path.GetTempFileName();
		Play.Level(1, prefsFile: file);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Play.Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Program.Do("click 80 80");
		// Starting again with the same file re-reads the saved prefs, so sound must now start off.
		Play.Level(1, prefsFile: file);
		File.Delete(file);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.False(Play.Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void MusicDialogsWriteTheSoundPrefAndStopOrPlayTheMusic()
	{
		Play.Level(1);
		var music = Play.Find("Menu").GetComponent<AudioSource>();
		// 880,80 hits the music toggles: the first click turns the music off and the second turns
		// it back on.
		Program.Do("click 880 80");
		Program.Do("click 880 80");
		Assert.Equal("1", PlayerPrefs.GetString("sound"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(music.isPlaying);
		Assert.True(Play.Shown("MusicOn"));
		Program.Do("click 880 80");
		Assert.Equal("0", PlayerPrefs.GetString("sound"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Program.Do("wait 0.02");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(music.isPlaying);
		Assert.True(Play.Shown("MusicOff"));
		Assert.False(Play.Shown("MusicOn"));
	}
}
