/*
 * Checks the level timers: meeting the kill target shows mission complete, saves the level as
 * completed and unlocks the next one, while running out of time shows level fail with retry and
 * menu. Kills come from Play.Kill or from setting Score.kills directly. Buttons on these screens
 * are tapped by position through ClickTimerButton, with y 0.65 for next or retry and 0.78 for the
 * menu.
 */
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class TimerTests
{
	// The timers' buttons share their rects with the level screen's; their right edge is theirs alone.
	static void ClickTimerButton(float y) { Play.Tap(0.63f, y); }

	[Fact]
	public void LevelOneCompletesOnTwoKillsAndFailsWhenTimeRunsOut()
	{
		// Level 1 completes on its second kill; the remaining count then reads 0 and the score
		// panel hides.
		Play.Start(1);
		Play.Tap(0.2f, 0.3f);
		Assert.False(Play.Drew("missioncomplete"));
		GameObject panel = GameObject.Find("ScorePanel");
		Play.Kill("Deer0");
		Play.Kill("Deer1");
		Play.Wait(0.1f);
		Assert.True(Play.Drew("missioncomplete"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Completed"));
		Assert.Equal(0, Play.Find<GamePlayScript>("GamePlayObject").currentDeerToKill);
		Assert.False(panel.activeSelf);

		ClickTimerButton(0.78f);
		Assert.Equal(0, Application.loadedLevel);
		// Level 1, replayed from the menu, again needs both kills before mission complete shows.
		Application.LoadLevel(1);
		Play.Wait(0.1f);
		Play.Tap(0.2f, 0.3f);
		Play.Kill("Deer0");
		Play.Wait(0.1f);
		Assert.False(Play.Drew("missioncomplete"));
		Play.Kill("Deer1");
		Play.Wait(0.1f);
		Assert.True(Play.Drew("missioncomplete"));
		// The first 0.65 tap shows the next objective; the second saves LevelSel2, resets
		// Status5.died and loads level 2 about two seconds later: still scene 1 at 1.8, scene 2 by
		// 2.1.
		ClickTimerButton(0.65f);
		Assert.True(Play.Drew("objective_level2"));
		ClickTimerButton(0.65f);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelSel2"));
		Assert.Equal(0, Status5.died);
		Play.Wait(1.8f);
		Assert.Equal(1, Application.loadedLevel);
		Play.Wait(0.3f);
		Assert.Equal(2, Application.loadedLevel);

		Play.Start(1);
		Play.Tap(0.2f, 0.3f);
		// Level 1's clock runs out between 29 and 30.1 seconds.
		Play.Wait(29f);
		Assert.False(Play.Drew("levelfail"));
		Play.Wait(1.1f);
		Assert.True(Play.Drew("levelfail"));
		// Retry reloads scene 1, which is logged a second time, and keeps the score of 77.
		Score.score = 77;
		ClickTimerButton(0.65f);
		Assert.Equal(2, Host.Log.FindAll(l => l == "Loaded scene 1").Count);
		Assert.Equal(77, Score.score);
		// Another 30.1 seconds fail the retried level, and the 0.78 tap goes to the menu.
		Play.Wait(30.1f);
		ClickTimerButton(0.78f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AKillCountLevelWinsOnItsSixthKill()
	{
		Play.Start(4);
		Play.Tap(0.2f, 0.3f);
		// Setting kills to 5 puts level 4 one short; the sixth kill completes it, and two taps on
		// next unlock and load level 5.
		Score.kills = 5;
		Play.Wait(0.1f);
		Assert.False(Play.Drew("missioncomplete"));
		Play.Kill("Deer0");
		Play.Wait(0.1f);
		Assert.True(Play.Drew("missioncomplete"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level4Completed"));
		ClickTimerButton(0.65f);
		Assert.True(Play.Drew("objective_level2"));
		Assert.False(Play.Drew("missioncomplete"));
		ClickTimerButton(0.65f);
		Play.Wait(2.1f);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelSel5"));
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void LevelNineHidesItsCountdownOnItsMissionCompleteScreen()
	{
		Play.Start(9);
		Play.Tap(0.2f, 0.3f);
		Assert.True(Play.Drew("time"));
		// Level 9 completes at 16 kills, and its time texture is then no longer drawn.
		Score.kills = 16;
		Play.Wait(0.1f);
		Assert.True(Play.Drew("missioncomplete"));
		Assert.False(Play.Drew("time"));
	}

	[Fact]
	public void TheRewardButtonContinuesWithTheGamesRewardedVideoUntilTheVideosAreUsedUp()
	{
		Play.Start(2);
		// Level 2 fails at 40 seconds here; clicking 35 plays Chartboost's rewarded video and
		// turns the failure into completion.
		Play.Wait(40.1f);
		Assert.True(Play.Drew("levelfail"));
		Play.Click("35");
		Play.Wait(0.1f);
		Assert.True(Play.Drew("missioncomplete"));
		Assert.False(Play.Drew("levelfail"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Completed"));
		Assert.Contains("Chartboost: showing rewarded video at Default", Host.Log);

		Play.Start(2);
		// Both networks' rewarded videos are used first, so 35 draws rewardNotTex and the level
		// stays failed.
		Chartboost.showRewardedVideo(CBLocation.Default);
		HZIncentivizedAd.show("default");
		Play.Wait(40.1f);
		Play.Click("35");
		Assert.True(Play.Drew("rewardNotTex"));
		Assert.True(Play.Drew("levelfail"));
	}

	[Fact]
	public void ZSavesAScreenshot()
	{
		// The file is deleted before and after, so only this run's Z press can create it.
		File.Delete("ScreenShot0.png");
		Play.Start(4);
		Host.Hold(KeyCode.Z);
		Host.Frame(Play.Step);
		Host.Release(KeyCode.Z);
		Assert.True(File.Exists("ScreenShot0.png"));
		File.Delete("ScreenShot0.png");
	}
}
