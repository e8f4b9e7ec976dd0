/*
 * Plays levels through Play's taps, clicks and frames, and reads the results back from the last
 * GUI pass, the log, PlayerPrefs and the game's own fields. Every test begins with Play.Start,
 * which wipes PlayerPrefs and resets some statics, so nothing saved in one test reaches the next.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void HuntLevelRunsFromIntroThroughPauseToGameOverAndClear()
	{
		Play.Start(2);
		Assert.True(Play.Said("Hunt down 3 deer"));
		Assert.True(Play.Said("in 45 seconds"));
		// The intro text stays until the first tap, after which the HUD shows the deer count and a
		// timer that has not yet lost a whole second.
		Play.Tap(0.5f, 0.5f);
		Assert.True(Play.Said("Deer Left: 3"));
		Assert.True(Play.Said("Timer: 00:44"));

		Play.Click("31");
		Assert.True(Play.Drew("PauseTex"));
		// Five seconds with the pause screen up leave the timer at 00:44 once play resumes, so the
		// countdown stops while paused.
		Play.Wait(5f);
		Play.Click("30");
		Assert.True(Play.Said("Timer: 00:44"));

		// The 44 seconds left run the clock out; clicking 10 on the game over screen reloads level
		// 2 from its intro.
		Play.Wait(44f);
		Assert.True(Play.Logged("Game Over"));
		Assert.True(Play.Drew("GameOverTex"));
		Assert.True(Play.Find<GamePlayScript>("GamePlayObject").isGameOver);
		Play.Click("10");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Play.Said("Hunt down 3 deer"));

		Play.Tap(0.5f, 0.5f);
		Play.Kill("Deer0");
		Play.Kill("Guard0");
		Play.Kill("Guard1");
		Assert.True(Play.Until(() => Play.Drew("LevelClearTex"), 10f));
		Play.Click("36");
		// Clearing level 2 saves 3 under LevelSel3, and clicking 36 loads level 3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelSel3"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ScoreHudShowsScoreAndPauseKeysResumeRestartAndLeave()
	{
		Play.Start(0);
		// Sscore is saved before level 2 loads; the HUD shows it with a leading space, and
		// bestscore takes the same 250.
		PlayerPrefs.SetInt("Sscore", 250);
		Application.LoadLevel(2);
		Play.Wait(0.1f);
		Assert.True(Play.Said(" 250"));
		Assert.Equal(250, PlayerPrefs.GetInt("bestscore"));

		Play.Key(KeyCode.Escape);
		Assert.True(Play.Drew("pas"));
		// With the pause screen opened by Escape, E resumes, R restarts and M leaves for the menu.
		Play.Key(KeyCode.E);
		Assert.False(Play.Drew("pas"));

		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.R);
		Play.Wait(2.1f);
		// Scene 2 has loaded twice, once from LoadLevel above and once from R, which takes effect
		// within 2.1 seconds.
		Assert.Equal(2, Host.Log.FindAll(l => l == "Loaded scene 2").Count);
		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.M);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ThePanelIsHiddenOnceTheMissionIsComplete()
	{
		Play.Start(3);
		GameObject panel = GameObject.Find("ScorePanel");
		Play.Wait(1f);
		Assert.True(panel.activeSelf);
		// died is set straight to 4 instead of shooting four deer; within a tenth of a second the
		// mission is complete and the panel hides.
		Status5.died = 4;
		Play.Wait(0.1f);
		Assert.True(TimerClass2.MissionComplete_bool);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void DeerRunToANewRandomSpotEveryFewSeconds()
	{
		Play.Start(2);
		var deer = Play.Find<Enemy>("Deer0");
		Vector3 start = deer.transform.position;
		Vector3 firstTarget = deer.targetPosition;
		Play.Wait(1f);
		Assert.True(deer.GetComponent<Animation>().IsPlaying("Run"));
		// One second of running covers 2.5 to 3.1 units; by ten seconds in all, the deer has
		// chosen a new target.
		Assert.InRange(Vector3.Distance(start, deer.transform.position), 2.5f, 3.1f);
		Play.Wait(9f);
		Assert.NotEqual(firstTarget, deer.targetPosition);
	}

	[Fact]
	public void TheArrowTurnsTowardTheSavedObjective()
	{
		Play.Start(2);
		// Objectives is set after the level has loaded; a dot product above 0.99 means the arrow
		// points within about 8 degrees of target 2.
		PlayerPrefs.SetInt("Objectives", 2);
		var arrow = Play.Find<ArrowDirection>("Arrow");
		Play.Wait(5f);
		Vector3 toTarget = (arrow.target[2].position - arrow.transform.position).normalized;
		Assert.True(Vector3.Dot(arrow.transform.forward, toTarget) > 0.99f);
	}
}
