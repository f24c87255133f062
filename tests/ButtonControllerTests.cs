/*
 * Drives levels through Program.Do and checks the buttons' effects: Pause and Resume switching
 * time, volume and which button shows, the rect of a button on a wider screen, and hover growing a
 * button or swapping its art.
 */
using UnityEngine;
using Xunit;

public class ButtonControllerTests
{
	[Fact]
	public void PauseAndResumeButtonsCallTheControllerAndSwapOver()
	{
		Play.Level(2);
		// 900,60 from the top-left is inside Pause, which spans 860 to 940 across and 20 to 100
		// down on a 640-high screen.
		Program.Do("click 900 60");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Play.Shown("PausedPanel"));
		Assert.True(Play.Shown("Resume"));
		Assert.False(Play.Shown("Pause"));
		Program.Do("click 480 500");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("PausedPanel"));
		Assert.False(Play.Shown("Resume"));
		Assert.True(Play.Shown("Pause"));
	}

	[Fact]
	public void WiderScreensMoveButtonsRightByHalfTheExtraWidth()
	{
		Play.Level(2, 1136, 640);
		var rect = Engine.ScreenRect(Play.Find("Pause").GetComponent<GUITexture>());
		// At 1136 wide, 1136/640/1.5 - 1 is about 0.1833, and times 568 that adds about 104, so x
		// is near 964.
		Assert.Equal(860 + (1136 / 640.0 / 1.5 - 1) * 1136 / 2, rect.x, 2);
		Assert.Equal(540, rect.y, 2);
	}

	[Fact]
	public void HoverGrowsAroundTheAnchorOrShowsTheHoverImageAndGoesBack()
	{
		Play.Level(1);
		var more = Play.Find("More").GetComponent<GUITexture>();
		var play = Play.Find("Play").GetComponent<GUITexture>();
		Program.Do("move 240 440");
		Assert.Equal(130, Engine.ScreenRect(more).x, 2);
		Assert.Equal(220, Engine.ScreenRect(more).width, 2);
		Program.Do("move 480 300");
		Assert.Equal(140, Engine.ScreenRect(more).x, 2);
		Assert.Equal(200, Engine.ScreenRect(more).width, 2);
		Assert.Equal("Play hover", play.texture.name);
		Program.Do("move 0 0");
		Assert.Equal("Play", play.texture.name);
	}
}
