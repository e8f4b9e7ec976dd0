/*
 * Keeps the ad network chosen for each of five placements in PlayerPrefs under "onLoad",
 * "onPause", "onGameOver", "onLevelClear" and "onRewardVideo". Start fills any missing key from
 * inspector defaults. GET and POST start a web request and return it at once, while the
 * WaitForRequest coroutine stores the comma-separated reply in those keys and shows the buttons.
 * AdCallerScript reads the same keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DB : MonoBehaviour {
	/// <summary>
	/// Field positions in the split reply; onLoadPlace is left at 0.
	/// </summary>
	private int onLoadPlace;
	private int onPausePlace = 1;
	private int onGameOverPlace = 2;
	private int onLevelClearPlace = 3;
	private int onRewardVideoPlace = 4;
	/// <summary>
	/// Indexed by network code, so code 0 is the empty entry, meaning no ad. The codes match the
	/// cases in AdCallerScript.showAds.
	/// </summary>
	private string[] AdNetworks = {
		string.Empty, "Admob", "Heyzap Interstitial", "Chartboost Interstitial", "Heyzap Video", "Unity Ads", "Chartboost Reward", "Heyzap Reward"};
	private bool noConn;
	public GameObject buttonsObject;
	/// <summary>
	/// Every default is parsed as an integer and used as an AdNetworks index, so each must be a
	/// digit from 0 to 7.
	/// </summary>
	public string DefaultLoad;
	public string DefaultPause;
	public string DefaultGameOver;
	public string DefaultLevelClear;
	public string DefaultReward;

	private void Start () {
		// Writes only when a key is missing, so values from an earlier reply persist across
		// launches.
		if (!keyExists ("onLoad")) {
			PlayerPrefs.SetString ("onLoad", DefaultLoad);
		}

		if (!keyExists ("onPause")) {
			PlayerPrefs.SetString ("onPause", DefaultPause);
		}

		if (!keyExists ("onGameOver")) {
			PlayerPrefs.SetString ("onGameOver", DefaultGameOver);
		}

		if (!keyExists ("onLevelClear")) {
			PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear);
		}

		if (!keyExists ("onRewardVideo")) {
			PlayerPrefs.SetString ("onRewardVideo", DefaultReward);
		}
	}
	
	private void Update () {
	}

	public WWW GET(string url){
		// Returns before the request finishes. The reply is handled by WaitForRequest, not by the
		// caller.
		WWW www = new WWW(url);
		StartCoroutine(WaitForRequest(www));
		return www;
	}

	public WWW POST(string url, Dictionary<string,string> post){
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string,string> post_arg in post){
			// Each dictionary entry becomes one form field in the POST body.
			form.AddField(post_arg.Key,post_arg.Value);
		}
		WWW www = new WWW (url, form);

		StartCoroutine(WaitForRequest(www));
		return www;
	}

	private IEnumerator WaitForRequest (WWW www) {
		// wait until www request is finished
		yield return www;

		if (www.error == null) {
			// Split the data into strings of valid parameters
			// Fields 0 to 4 fill onLoad, onPause, onGameOver, onLevelClear and onRewardVideo in
			// that order. "1,2,3,0,6" gives Admob, Heyzap Interstitial, Chartboost Interstitial,
			// none, Chartboost Reward. Fewer than five fields throws before the buttons are shown.
			string[] splitDataString = www.text.Split (',');

			// Parse all the AD values separately
			PlayerPrefs.SetString ("onLoad", splitDataString [onLoadPlace]);
			PlayerPrefs.SetString ("onPause", splitDataString [onPausePlace]);
			PlayerPrefs.SetString ("onGameOver", splitDataString [onGameOverPlace]);
			PlayerPrefs.SetString ("onLevelClear", splitDataString [onLevelClearPlace]);
			PlayerPrefs.SetString ("onRewardVideo", splitDataString [onRewardVideoPlace]);

			// Check data was received
			Debug.Log ("Connection Successful!");
			Debug.Log ("Received data = " + www.text);
			// Every stored code must parse to 0–7 to index AdNetworks. On success these lines run
			// before the buttons are activated.
			Debug.Log ("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log ("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log ("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log ("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log ("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);

			// Activate Buttons
			buttonsObject.SetActive (true);
		} else {
			// Enter Default Values
			if (!keyExists ("onLoad")) {
				// On failure only missing keys get defaults, so the last good reply stays in
				// effect.
				PlayerPrefs.SetString ("onLoad", DefaultLoad);
			}

			if (!keyExists ("onPause")) {
				PlayerPrefs.SetString ("onPause", DefaultPause);
			}

			if (!keyExists ("onGameOver")) {
				PlayerPrefs.SetString ("onGameOver", DefaultGameOver);
			}

			if (!keyExists ("onLevelClear")) {
				PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear);
			}

			if (!keyExists ("onRewardVideo")) {
				PlayerPrefs.SetString ("onRewardVideo", DefaultReward);
			}

			// No connection available
			Debug.Log ("Connection Failed!");
			Debug.Log("WWW Error: " + www.error);
			Debug.Log ("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log ("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log ("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log ("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log ("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
		}
	}

	bool keyExists (string keyID) {
		// PlayerPrefs.HasKey tells whether a key is stored, whatever its value.
		return PlayerPrefs.HasKey (keyID);
	}
}
