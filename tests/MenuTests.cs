/*
 * Exercises the main menu in scene 0 and what it leaves for the levels: settings and choices saved
 * in PlayerPrefs, links and sign-in recorded by Host, and the ad table that DB fills from an HTTP
 * reply. That table maps each moment, such as pause or game over, to an ad network code, and the
 * log shows which network's ad was shown. Server from Play.cs answers DB's requests on a loopback
 * port, so both a good and a failed reply can be tried.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MusicAndSoundTogglesAreSavedAndMuteTheListener()
	{
		Play.Start(0);
		// Clicking 6 turns music off and the listener volume to 0; 7 then appears in its place and
		// turns both back on. Settings are stored as the strings True and False.
		Play.Click("6");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0f, AudioListener.volume);
		Play.Click("4");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Single(Play.Buttons("7"));
		Play.Click("7");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(1f, AudioListener.volume);

		// With sound saved off, the level's Sound listener starts disabled.
		Application.LoadLevel(2);
		Play.Wait(0.1f);
		Assert.False(Play.Find<AudioListener>("Sound").enabled);
	}

	[Fact]
	public void LevelSelectShowsLockedLevelsAndPlayLoadsTheLevelTwoSecondsLater()
	{
		Play.Start(0);
		PlayerPrefs.SetInt("LevelSel2", 2);
		Play.Click("1");
		// With level 2 unlocked, eight buttons use style 17, level 2 has its own style 21 and
		// level 1 uses 19; clicking 9 returns to the menu background.
		Assert.Equal(8, Play.Buttons("17").Length);
		Assert.Single(Play.Buttons("21"));
		Play.Click("21");
		Assert.True(Play.Drew("objective2"));
		Play.Click("9");
		Assert.True(Play.Drew("BG"));

		Play.Click("1");
		Play.Click("19");
		Assert.True(Play.Drew("objective1"));
		// Clicking 8 starts the level two seconds later: still scene 0 at 1.5 seconds, scene 1 by
		// 2.1, and the Admob banner is removed.
		Play.Click("8");
		Play.Wait(1.5f);
		Assert.Equal(0, Application.loadedLevel);
		Play.Wait(0.6f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Play.Logged("Admob: banner removed"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhereNoReturnsAndYesQuits()
	{
		Play.Start(0);
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Drew("Quit"));
		// Clicking 12 answers no and returns to the menu; 13 answers yes and sets
		// Host.QuitRequested.
		Play.Click("12");
		Assert.True(Play.Drew("BG"));
		Assert.False(Host.QuitRequested);
		Play.Key(KeyCode.Escape);
		Play.Click("13");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void LinksOpenTheirPagesAndSignInIsRefused()
	{
		Play.Start(0);
		Play.Click("3");
		Play.Click("18");
		// Clicking 3 opens the share link and 18 the developer page, in that order.
		Assert.Equal("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.deer.sniper.hunter", Host.OpenedURLs[0]);
		Assert.StartsWith("https://play.google.com/store/apps/developer", Host.OpenedURLs[1]);
		Play.Click("32");
		Play.Click("33");
		// Clicking 32 and 33 each asks the Social stub to sign in first; it refuses, so neither
		// the achievements UI nor the leaderboard UI is asked for.
		Assert.Equal(2, Host.Log.Count(l => l == "Social: sign-in refused"));
		Assert.DoesNotContain("Social: ShowAchievementsUI", Host.Log);
		Assert.DoesNotContain("Social: ShowLeaderboardUI", Host.Log);
	}

	[Fact]
	public void TapScreenLoadsTheNextSceneOnAnyKey()
	{
		// Scene 0 is built with only a TapScreen, so the key press is the only thing that can load
		// scene 1.
		Play.Start(0, level => { if (level == 0) new GameObject("Tap").AddComponent<TapScreen>(); else Scenes.Build(level); });
		Play.Wait(0.2f);
		Assert.Equal(0, Application.loadedLevel);
		Play.Key(KeyCode.Space);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AdTableHasDefaultsAndAServerResponseFillsItAndShowsTheButtons()
	{
		Play.Start(0);
		// The first menu frame in Play.Start stores the default table before any server answers.
		Assert.Equal("1", PlayerPrefs.GetString("onLoad"));
		Assert.Equal("6", PlayerPrefs.GetString("onRewardVideo"));
		GameObject buttons = GameObject.Find("DB").GetComponent<DB>().buttonsObject;
		// The reply's second to fourth codes land in onPause, onGameOver and onLevelClear, and a
		// good reply shows DB's buttons object.
		using (var server = new Server("200 OK", "1,2,3,0,6"))
		{
			WWW www = Play.Find<DB>("DB").GET(server.Url);
			Assert.True(Play.Until(() => buttons.activeSelf, 10f));
			Assert.StartsWith("GET /ads", server.Request);
		}
		Assert.Equal("2", PlayerPrefs.GetString("onPause"));
		Assert.Equal("3", PlayerPrefs.GetString("onGameOver"));
		Assert.Equal("0", PlayerPrefs.GetString("onLevelClear"));
		Assert.True(Play.Logged("On Level Clear = "));
	}

	[Fact]
	public void AFailedAdTableRequestKeepsWhatWasStored()
	{
		Play.Start(0);
		PlayerPrefs.SetString("onPause", "3");
		GameObject buttons = GameObject.Find("DB").GetComponent<DB>().buttonsObject;
		using (var server = new Server("500 Internal Server Error", "oops"))
		{
			// The stub WWW turns the 500 reply into an error, so DB logs the failure, leaves
			// onPause at the stored 3 and keeps its buttons hidden. The form body is URL-encoded
			// and ends in game=deer.
			Play.Find<DB>("DB").POST(server.Url, new System.Collections.Generic.Dictionary<string, string> { { "game", "deer" } });
			Assert.True(Play.Until(() => Play.Logged("Connection Failed!"), 10f));
			Assert.EndsWith("game=deer", server.Request);
		}
		Assert.Equal("3", PlayerPrefs.GetString("onPause"));
		Assert.False(buttons.activeSelf);
	}

	[Fact]
	public void AdMomentsShowTheNamedNetworkElseTheNextReadyOne()
	{
		Play.Start(0);
		// Loading the menu shows an Admob banner and an interstitial, and opening level select
		// shows another interstitial.
		Assert.True(Play.Logged("Admob: showing banner "));
		Assert.True(Play.Logged("Admob: showing interstitial "));
		Host.Log.Clear();
		Play.Click("1");
		Assert.True(Play.Logged("Admob: showing interstitial "));

		PlayerPrefs.SetString("onPause", "3");
		// Saving Pause as 1 triggers the pause moment within a few frames; code 3 shows
		// Chartboost.
		PlayerPrefs.SetInt("Pause", 1);
		Play.Wait(0.05f);
		Assert.True(Play.Logged("Chartboost: showing interstitial at Default"));

		Host.Log.Clear();
		PlayerPrefs.SetString("onPause", "2");
		// The direct Heyzap show comes first, so at the pause moment code 2 logs its Heyzap
		// attempt and Chartboost, the next ready network, shows instead. Lines beginning with
		// Heyzap are filtered out.
		HZInterstitialAd.show("default");
		PlayerPrefs.SetInt("Pause", 1);
		Play.Wait(0.05f);
		Assert.Equal(new[] { "Show Heyzap interstitial", "Chartboost: showing interstitial at Default" }, Host.Log.Where(l => !l.StartsWith("Heyzap")).ToArray());

		PlayerPrefs.SetString("onPause", "6");
		// Code 6 means a rewarded video: each pass needs one to be ready and shows it, Chartboost
		// first and then Heyzap, after which isRewardVideo is false.
		foreach (string video in new[] { "Chartboost: showing rewarded video at Default", "Heyzap: showing rewarded video default" })
		{
			Assert.True(Play.Find<AdCallerScript>("AdCallerObject").isRewardVideo());
			PlayerPrefs.SetInt("Pause", 1);
			Play.Wait(0.05f);
			Assert.True(Play.Logged(video));
		}
		Assert.False(Play.Find<AdCallerScript>("AdCallerObject").isRewardVideo());

		Play.Start(2);
		// With no tap, level 2 fails between 39.9 and 40.2 seconds; the log is cleared just
		// before, so the interstitial seen is the one shown at failure.
		Play.Wait(39.9f);
		Host.Log.Clear();
		Play.Wait(0.3f);
		Assert.True(Play.Drew("levelfail"));
		Assert.Contains("Admob: showing interstitial ", Host.Log);
	}

	[Fact]
	public void ANetworkCodeOutsideTheTableShowsNoAd()
	{
		Play.Start(0);
		Host.Log.Clear();
		// Code 9 names no network; the exact match means that message is the only line logged.
		PlayerPrefs.SetString("onGameOver", "9");
		PlayerPrefs.SetInt("GameOver", 1);
		Play.Wait(0.05f);
		Assert.Equal(new[] { "Invalid value from server, so show Admob" }, Host.Log.ToArray());
	}

	[Fact]
	public void AnalyticsLogTheMenuSessionEachLevelScreenAndPromotions()
	{
		Play.Start(0);
		Assert.True(Play.Logged("Analytics: session started"));
		Assert.True(Play.Logged("Analytics: screen Main Menu"));
		// Play.Start(10) runs a fresh menu again before logging level 10's screen.
		Play.Start(10);
		Assert.True(Play.Logged("Analytics: screen Level 10"));
		Play.Tap(0.5f, 0.5f);
		// Zeroing the deer still to kill ends the hunt without shooting; after five seconds,
		// clicking 37 logs the promotion event and opens its store page.
		Play.Find<GamePlayScript>("GamePlayObject").currentDeerToKill = 0;
		Play.Wait(5f);
		Play.Click("37");
		Assert.True(Play.Logged("Analytics: event Deer Sniper Hunter 2015 / In-App Promotion / Deer Hunter 2016 / 1"));
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.deerhunt2016", Host.OpenedURLs.Last());
	}
}
