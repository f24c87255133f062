/*
 * Plays the Game level and checks three ways into and out of the pause. These are Escape with
 * SimpleGUI, GameUI taking over when SimpleGUI.pausefocused is set, and the controller's paused
 * panel. Resuming should bring back time scale 1 and the volume the SoundOn pref gives.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void EscapePausesAndSimpleGUIResumeResumes()
	{
		Play.Level(2);
		Assert.True(Play.Shown("Boat1"));
		Assert.False(Play.Shown("Boat2"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// This is set before pausing so that resuming has a pref to restore volume 1 from.
		PlayerPrefs.SetString("SoundOn", "True");
		Program.Do("key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Play.Shown("Pause"));
		Assert.Contains(Engine.drawn, d => d.what == "button Resume");
		Program.Do("click 700 300");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Play.Find("Pause").activeSelf);
	}

	[Fact]
	public void GameUIButtonsResumeRestartOrLeaveWhilePausefocusedHoldsSimpleGUIBack()
	{
		Play.Level(2);
		PlayerPrefs.SetString("SoundOn", "True");
		SimpleGUI.pausefocused = true;
		Program.Do("key Escape");
		Assert.False(SimpleGUI.IsPause);
		Assert.True(GameUI.isPause);
		Program.Do("click 686 331");
		Assert.False(GameUI.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		var game = Play.Find("Game");
		Program.Do("key Escape");
		Program.Do("click 292 331");
		// A level load happens at the start of the next frame, so one more frame runs before the
		// level is checked.
		Program.Do("wait 0.02");
		Assert.Equal(2, Application.loadedLevel);
		// A different Game object shows that the level was rebuilt, not just resumed.
		Assert.NotSame(game, Play.Find("Game"));
		SimpleGUI.pausefocused = true;
		Program.Do("key Escape");
		Program.Do("click 494 331");
		Program.Do("wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ControllerResumesAtTheVolumeOfTheSoundPref()
	{
		Play.Level(2);
		PlayerPrefs.SetString("SoundOn", "False");
		Program.Do("key Escape");
		Assert.True(Play.Shown("PausedPanel"));
		Assert.Equal(0, Time.timeScale);
		Program.Do("key Escape");
		Assert.False(Play.Shown("PausedPanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		PlayerPrefs.SetString("SoundOn", "True");
		Program.Do("key Escape");
		Program.Do("key Escape");
		Assert.Equal(1, AudioListener.volume);
	}
}
