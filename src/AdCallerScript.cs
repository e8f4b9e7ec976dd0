/*
 * Shows ads from several networks when other code asks for one through PlayerPrefs flags. Start
 * preloads the Admob banner and interstitial and primes the Heyzap and Chartboost caches. To
 * request an ad, code sets one of the integer flags "Load", "Pause", "GameOver", "LevelClear" or
 * "Reward Video" to 1. Each frame Update turns every raised flag into a slot number for showAds
 * and then clears all flags. showAds reads the network code stored for that slot, which DB writes,
 * and tries that network first before falling back through the others in a fixed order.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdCallerScript : MonoBehaviour {
	public bool launchAd;
	public bool displayBanner;
	public AdPosition intendedAdPosition;

	/// <summary>
	/// Slot numbers match the first switch in showAds: 1 is "onPause", 2 "onGameOver", 3
	/// "onLevelClear", 4 "onRewardVideo".
	/// </summary>
	private int pauseAdValue = 1;
	private int gameOverAdValue = 2;
	private int levelClearAdValue = 3;
	private int rewardVideoAdValue = 4;
	private int numberOfAds = 4;
	/// <summary>
	/// Never assigned, so it stays 0, which showAds maps to "onLoad".
	/// </summary>
	private int launchAdValue;

	/// <summary>
	/// Static, so every instance of this component shares one interstitial and one banner.
	/// </summary>
	private static InterstitialAd interstitial;
	private static BannerView bannerView;

	public void displayLaunchAd(){
		// Only raises the "Load" flag; the next Update shows the ad and clears the flag.
		if (launchAd == true) {
			PlayerPrefs.SetInt ("Load", 1);
			Debug.Log ("Calling the launch ad");
		}
	}

	public void RequestBanner() {
		// The old banner is destroyed before it is replaced, so at most one banner is kept.
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		bannerView = new BannerView (PlayerPrefs.GetString ("AdmobBanner"), AdSize.Banner, intendedAdPosition);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
	}

	public void RequestInterstitial() {
		// Each show in showAds is followed by a call here, so a fresh Admob interstitial is always
		// loading after one is used.
		interstitial = new InterstitialAd (PlayerPrefs.GetString ("AdmobInter"));
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	public void destroyBanner() {
		bannerView.Destroy ();
	}

	private void Start () {
		initAds ();
	}

	private void Update () {
		// Every flag is checked on its own. If several are raised in the same frame, several ads
		// are attempted in this order.
		if (PlayerPrefs.GetInt ("Load") == 1) {
			showAds (launchAdValue);
		}
		if (PlayerPrefs.GetInt ("Pause") == 1) {
			showAds (pauseAdValue); 
		}
		if (PlayerPrefs.GetInt ("GameOver") == 1) {
			showAds (gameOverAdValue);
		}
		if (PlayerPrefs.GetInt ("LevelClear") == 1) {
			showAds (levelClearAdValue);
		}
		if (PlayerPrefs.GetInt ("Reward Video") == 1) {
			showAds (rewardVideoAdValue);
		}
		// Clearing after the checks makes each request fire once; a flag raised after this runs is
		// seen on the next frame.
		resetPrefs ();
	}

	private void resetPrefs() {
		PlayerPrefs.SetInt ("Load", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("Reward Video", 0);
	}

	public bool isRewardVideo() {
		// Checks only Chartboost and Heyzap rewarded videos; Unity Ads readiness is not
		// considered.
		if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.Default) || HZIncentivizedAd.isAvailable ("default")) {
			return true;
		} else {
			return false;
		}
	}

	private void initAds() {
		Debug.Log ("Initializing ADs");
		if (displayBanner == true) {
			RequestBanner ();
		}
		RequestInterstitial ();
		// Fetching and caching here lets the availability checks in showAds succeed later.
		HZInterstitialAd.fetch ("default");
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		HZVideoAd.fetch ("default");
		ChartboostSDK.Chartboost.cacheRewardedVideo (ChartboostSDK.CBLocation.Default);
		HZIncentivizedAd.fetch ("default");
		// Each of the five keys must hold an integer string, as DB's defaults or server reply
		// supply.
		int[] adNetworkValues = {int.Parse (PlayerPrefs.GetString ("onLoad")), int.Parse (PlayerPrefs.GetString ("onPause")), int.Parse (PlayerPrefs.GetString ("onGameOver")), int.Parse (PlayerPrefs.GetString ("onLevelClear")),int.Parse(PlayerPrefs.GetString("onRewardVideo"))};
		// Runs last, after every network has started loading.
		displayLaunchAd ();
	}

	private void showAds (int adPosition) {

		string ADPosition = null;

		// Turns the slot number into the PlayerPrefs key that stores the network code for that
		// slot.
		switch (adPosition) {
		case 0:
			ADPosition = "onLoad";
			break;
		case 1:
			ADPosition = "onPause";
			break;
		case 2:
			ADPosition = "onGameOver";
			break;
		case 3:
			ADPosition = "onLevelClear";
			break;
		case 4:
			ADPosition = "onRewardVideo";
			break;
		default:
			Debug.Log ("Invalid value from server");
			break;
		}

		// The stored code uses the same numbering as DB.AdNetworks. For example, "onPause" holding
		// "3" tries Chartboost, then Admob, then Heyzap, then Unity Ads.
		switch (int.Parse (PlayerPrefs.GetString (ADPosition))) {
		case 0:
			Debug.Log ("No ad here");
			break;
		case 1:
			Debug.Log ("Show Admob interstitial");
			// Admob and Chartboost are reloaded right after showing; Heyzap and Unity Ads are not
			// fetched again here.
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				RequestInterstitial ();
			} else if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			} else if (HZInterstitialAd.isAvailable ("default")) {
				HZInterstitialAd.show ("default");
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			}
			break;
		case 2:
			Debug.Log ("Show Heyzap interstitial");
			if (HZInterstitialAd.isAvailable ("default")) {
				HZInterstitialAd.show ("default");
			} else if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			} else if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				RequestInterstitial ();
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			}
			break;
		case 3:
			Debug.Log ("Show Chartboost interstitial");
			if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			} else if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				RequestInterstitial ();
			} else if (HZInterstitialAd.isAvailable ("default")) {
				HZInterstitialAd.show ("default");
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			}
			break;
		case 4:
			Debug.Log ("Show Heyzap video ad");
			if (HZVideoAd.isAvailable ("default")) {
				HZVideoAd.show ("default");
			} else if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			} else if (HZInterstitialAd.isAvailable ("default")) {
				HZInterstitialAd.show ("default");
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			} else if(interstitial.IsLoaded()) {
				interstitial.Show ();
				RequestInterstitial ();
			}
			break;
		case 5:
			Debug.Log ("Show Unity Video AD");
			if (Advertisement.isReady ()) {
				Advertisement.Show ();
			} else if (HZVideoAd.isAvailable ("default")) {
				HZVideoAd.show ("default");
			} else if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			}
			break;
		case 6:
			Debug.Log ("Show chartboost reward video");
			// The rewarded codes 6 and 7 fall back only to the other rewarded network and then to
			// Unity Ads.
			if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.Default);
			} else if (HZIncentivizedAd.isAvailable ("default")) {
				HZIncentivizedAd.show ("default");
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			}
			break;
		case 7:
			Debug.Log ("Show Heyzap reward video");
			if (HZIncentivizedAd.isAvailable ("default")) {
				HZIncentivizedAd.show ("default");
			} else if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.Default);
			} else if (Advertisement.isReady ()) {
				Advertisement.Show ();
			}
			break;
		default:
			// Codes outside 0–7 only log a message and show no ad.
			Debug.Log ("Invalid value from server, so show Admob");
			break;
		}
	}
}
