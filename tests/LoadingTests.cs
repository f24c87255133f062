/*
 * Starts from the Loading level and checks that the Menu loads only after about six seconds, with
 * the bar partly filled on some frame in between and gone afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadsTheMenuAfterSixSecondsWhileTheBarFills()
	{
		Program.Start(960, 640, null);
		var bar = Play.Find("LoadingBar").GetComponent<Image>();
		Program.Do("wait 5.9");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, bar.fillAmount);
		float filled = 0;
		for (int i = 0; i < 50 && Application.loadedLevel == 0; i++)
		{
			Program.Do("wait 0.02");
			filled = Math.Max(filled, bar.fillAmount);
		}
		Assert.InRange(filled, 0.1f, 0.9f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Null(Play.Find("LoadingBar"));
	}
}
