/*
 * Keeps the score, kills and saved best score, draws the in-game HUD and pause menu, and stores
 * results when a level timer runs out. The score, kill count and pause and game-over flags are
 * static, so the level timers and other scripts read and set them directly. Start restores the
 * score from the PlayerPrefs key Sscore on later levels, and OnGUI writes it back at time-out. The
 * pause menu's restart reloads the scene through Restart. A fading notice drawn on top is what
 * TimerClass shows when its reward button finds no reward video.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	public static int score;
	public static bool isPaused;
	public static bool showPauseButton;
	public Texture pas;
	public Texture scoree;
	public Texture best;
	public Texture kill;

	public Texture2D rewardNotTex;

	/// <summary>
	/// Read from PlayerPrefs bestscore in Start and raised at time-out; this is the value sent to
	/// the leaderboard.
	/// </summary>
	private int bestScore;

	public static int kills;
	public static int previousscore;

	public static bool gameOver;
	public GUISkin guiSkin;

	/// <summary>
	/// Alpha of the pulsing notice; valUp says whether it is fading in or out.
	/// </summary>
	float alphaCol;
	bool displayRewardNot;
	bool valUp;

	/// <summary>
	/// Shows the notice from full alpha for one second. Cancelling the pending hide first means a
	/// repeat call restarts the full second instead of being cut short by the earlier timer.
	/// </summary>
	public void DisplayRewardNotTex()
	{
		CancelInvoke ("DontDisplayRewardNotTex");
		alphaCol = 1f;
		valUp = false;
		displayRewardNot = true;
		Invoke ("DontDisplayRewardNotTex", 1f);
	}

	void DontDisplayRewardNotTex()
	{
		displayRewardNot = false;
	}


	void Start()
	{
		isPaused = false;
		alphaCol = 1f;
		Time.timeScale = 1.0f;
		// Keeps the physics step at 0.02 s, scaled by the time scale just reset to 1.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		valUp = false;
		displayRewardNot = false;
		showPauseButton = true;
		GameObject.Find("Player").GetComponent<FPSInputController> ().enabled = true;


		gameOver = false;
		// The font size follows the screen width at 4% of it, so a 1280-pixel screen gives 51.
		guiSkin.customStyles[15].fontSize = Screen.width*40/1000;
		previousscore = 0;
		bestScore = PlayerPrefs.GetInt("bestscore");

		// On a retry (TimerClass.levelRestart) the static score is left as it is. Otherwise scene
		// 1 starts from zero, and later scenes resume the total saved at the previous level's
		// time-out.
		if (TimerClass.levelRestart == false) {
			if (Application.loadedLevel == 1) {
				score = 0;
			} 
			else {
				score = PlayerPrefs.GetInt ("Sscore");
			}
		}

		kills = 0;
		Status5.died = 0;

		// Scene index k clears the restart flag of TimerClass(k-1), which Restart set before
		// reloading, so the flag is false again once the reloaded scene's Score starts.
		if (Application.loadedLevel == 2) {
			TimerClass1.levelRestart = false;
		}
		if (Application.loadedLevel == 3) {
			TimerClass2.levelRestart = false;
		}
		if (Application.loadedLevel == 4) {
			TimerClass3.levelRestart = false;

		}
		if (Application.loadedLevel == 5) {
			TimerClass4.levelRestart = false;
		}
		if (Application.loadedLevel == 6) {
			TimerClass5.levelRestart = false;

		}
		if (Application.loadedLevel == 7) {
			TimerClass6.levelRestart = false;
		}
		if (Application.loadedLevel == 8) {
			TimerClass7.levelRestart = false;
		}
		if (Application.loadedLevel == 9) {
			TimerClass8.levelRestart = false;

		}
		if (Application.loadedLevel == 10) {
			TimerClass9.levelRestart = false;
		}

	}
	

	void Update ()
	{
		// Pulses the notice. Each frame alpha lerps 10% of the way toward 0.2 until it falls to
		// 0.4, then toward 1.2 until it reaches 1. Starting from 1, the first steps give 0.92 and
		// then 0.848.
		if (displayRewardNot) {
			if (valUp == true) {
				alphaCol = Mathf.Lerp (alphaCol, 1.2f, 0.099999994f);
				if (alphaCol >= 1f) {
					valUp = false;
				}
			} else {
				alphaCol = Mathf.Lerp (alphaCol, 0.2f, 0.099999994f);
				if (alphaCol <= 0.4f) {
					valUp = true;
				}
			}
		}

		// While any level's restart flag is set, previousscore is taken off the score on every
		// frame.
		if (TimerClass1.levelRestart == true || TimerClass2.levelRestart == true || TimerClass3.levelRestart == true
		    || TimerClass4.levelRestart == true || TimerClass5.levelRestart == true || TimerClass6.levelRestart == true
		    || TimerClass7.levelRestart == true || TimerClass8.levelRestart == true || TimerClass9.levelRestart == true) {
				score = score - previousscore;
		}
	}
	
	void OnGUI()
	{
		if(isPaused == false)
		{
			if(showPauseButton == true)
			{
				// Escape also pauses. The button is drawn only while showPauseButton is true, and the
				// timer sets it false on game over.
				if (GUI.Button (new Rect (Screen.width*0.01f  ,Screen.height*0.03f ,Screen.width*0.1f ,Screen.height*0.15f), string.Empty , guiSkin.customStyles[31])  ||	 Input.GetKeyDown(KeyCode.Escape))
				{
					PlayerPrefs.SetInt ("Pause", 1);
					isPaused = true;
				}
			}

				GUI.DrawTexture (new Rect (Screen.width*0.003f ,Screen.height*0.21f ,Screen.width*0.23f ,Screen.height*0.07f), scoree);
				GUI.DrawTexture (new Rect (Screen.width*0.003f ,Screen.height*0.29f ,Screen.width*0.23f ,Screen.height*0.07f), best);
				GUI.DrawTexture (new Rect (Screen.width*0.1f ,Screen.height*0.115f ,Screen.width*0.2f ,Screen.height*0.06f), kill);

				GUI.Label (new Rect((Screen.width*0.01f + Screen.width*0.23f)*0.5f, Screen.height*0.21125f, Screen.width*0.1f,Screen.height*0.1f), " " + score,guiSkin.customStyles[15]);
				GUI.Label (new Rect((Screen.width*0.01f + Screen.width*0.23f)*0.45f, Screen.height*0.2925f, Screen.width*0.1f,Screen.height*0.1f), " " + PlayerPrefs.GetInt("bestscore"),guiSkin.customStyles[15]);
				GUI.Label (new Rect(Screen.width*0.22f  , Screen.height*0.11f, Screen.width*0.1f,Screen.height*0.1f), " " +kills ,guiSkin.customStyles[15]);

		}
		// Any level timer at zero or below counts as time-out. The score is saved as Sscore for
		// the next scene, and bestscore is rewritten when it is matched or beaten.
		if (TimerClass.myTimer <= 0  ||	TimerClass1.myTimer <= 0  ||	TimerClass2.myTimer <= 0    
		    ||	TimerClass3.myTimer <= 0  ||	TimerClass4.myTimer <= 0  ||	TimerClass5.myTimer <= 0   
		    ||	TimerClass6.myTimer <= 0  ||	TimerClass7.myTimer <= 0  ||	TimerClass8.myTimer <= 0   
		    ||	TimerClass9.myTimer <= 0 )
		{
			PlayerPrefs.SetInt("Sscore", score);
			PlayerPrefs.Save();

			if (score >= PlayerPrefs.GetInt("bestscore"))
			{
				bestScore = score;
				PlayerPrefs.SetInt("bestscore", bestScore);
				PlayerPrefs.Save();
			}
			
			if(Social.localUser.authenticated)
			{
				Social.ReportScore (bestScore, "LEADERBOARD_ID_PLACEHOLDER", delegate (bool success) {

				});
			}

		}

		if(Social.localUser.authenticated)
		{
			Social.ReportScore (bestScore, "LEADERBOARD_ID_PLACEHOLDER", delegate (bool success) {

			});
		}
		
		
		if(isPaused == true)
		{
			GUI.DrawTexture (new Rect (Screen.width*0.3f ,Screen.height*0.13f ,Screen.width*0.4f ,Screen.height*0.8f), pas);

			// Restart runs two seconds after the press, not at once; R, E and M act the same as
			// the restart, resume and menu buttons.
			if (GUI.Button (new Rect (Screen.width*0.37f ,Screen.height*0.51f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[10]) || Input.GetKeyDown(KeyCode.R))
			{
				Invoke ( "Restart", 2f);
			}

			if (GUI.Button (new Rect (Screen.width*0.37f ,Screen.height*0.37f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[30])  ||	 Input.GetKeyDown(KeyCode.E))
			{
				isPaused = false;
			}

			if (GUI.Button (new Rect (Screen.width*0.37f ,Screen.height*0.66f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[9])  ||	 Input.GetKeyDown(KeyCode.M))
			{
				Application.LoadLevel(0);
			}
		}
		// The notice is drawn with a lower depth and the pulsing alpha so it sits over the other
		// GUI.
		if (displayRewardNot) {
			GUI.depth = -2;
			GUI.color = new Color(1f, 1f, 1f, alphaCol);
			GUI.DrawTexture(new Rect(Screen.width * 0.32f, Screen.height * 0.28f, Screen.width * 0.4f, Screen.height * 0.10f), rewardNotTex);
		}
	}

	/// <summary>
	/// Sets the restart flag on the TimerClassN that matches the current scene index, where 2 maps
	/// to TimerClass1 and 10 to TimerClass9, then reloads the scene.
	/// </summary>
	void Restart()
	{
		if( Application.loadedLevel == 2)
			{
				TimerClass1.levelRestart = true;
			}
			if( Application.loadedLevel == 3)
			{
				TimerClass2.levelRestart = true;
			}
			if( Application.loadedLevel == 4)
			{
				TimerClass3.levelRestart = true;
			}
			if( Application.loadedLevel == 5)
			{
				TimerClass4.levelRestart = true;
			}
			if( Application.loadedLevel == 6)
			{
				TimerClass5.levelRestart = true;
			}
			if( Application.loadedLevel == 7)
			{
				TimerClass6.levelRestart = true;
			}
			if( Application.loadedLevel == 8)
			{
				TimerClass7.levelRestart = true;
			}
			if( Application.loadedLevel == 9)
			{
				TimerClass8.levelRestart = true;
			}
			if( Application.loadedLevel == 10)
			{
				TimerClass9.levelRestart = true;
			}

		Application.LoadLevel(Application.loadedLevel);
		Invoke ( "Restart", 2f);
		Application.LoadLevel(Application.loadedLevel);

	}
}
