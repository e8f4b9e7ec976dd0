/*
 * Runs level 1's 30-second countdown and its result panels. Update counts myTimer down while the
 * game is neither paused (Score.isPaused) nor over, and splits it into minutes, seconds and
 * hundredths. OnGUI draws the clock. It shows a win panel once Status5.died reaches 2 with time
 * left, and a fail panel when time runs out first. After the win's continue button it shows an
 * objective panel for the next level. Static fields carry the timer, restart and result flags to
 * Score and other scripts, and PlayerPrefs flags record the outcome.
 */
using UnityEngine;

public class TimerClass : MonoBehaviour {

	public GameObject player;
	public static float myTimer;
	public Texture timerframe;

	public bool isGameOver;
	public string textTime;

	public static bool levelRestart;
	private int minutes;
	private int seconds;
	private int fraction;
	private bool isInMyTimer;

	public bool next = true;

	public bool indication;

	public bool startnow;

	public static int died;

	public static bool achieved;
	public Texture time;
	public GUISkin guiSkin; 
	public Texture missioncomplete;
	public Texture missioncomplete1;
	public Texture levelfail;
	public Texture levelfail1;
	public GameObject cam;
	
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;

	public static bool Death_Ad = true;
	public static bool MissionComplete_bool;
	public static bool GameOver_bool;

	bool displayAD;

	/// <summary>
	/// Resets the countdown and flags for a fresh run; the end panels later swap the player object
	/// for cam.
	/// </summary>
	void Start()
	{
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen ("Level 1");	
		}

			next = true;
			player.SetActive (true);
			cam.SetActive (false);
		
			minutes = 0;
			seconds = 0;
			fraction = 0;
			myTimer = 30;
			levelRestart = false;

		MissionComplete_bool = false;
		GameOver_bool = false;
		isInMyTimer = true;
		displayAD = false;
	}	
	void Update()
	{
		// displayAD is set false only in Start, so at most one of GameOver=1 here or LevelClear=1
		// in OnGUI is written per load.
		if (GameOver_bool == true && displayAD == false) {
			PlayerPrefs.SetInt ("GameOver", 1);
			displayAD = true;
		}

		if (Score.isPaused == false  && GameOver_bool == false)
			{
			myTimer -= Time.deltaTime;
			}

		// The casts apply before the division: 75.37 s gives 75/60 = 1 minute, 75 % 60 = 15
		// seconds and 7537 % 100 = 37 hundredths, shown as 01:15:37.
		minutes = (int) myTimer / 60;
		seconds = (int) myTimer % 60;
		fraction = (int)((myTimer * 100f)) % 100;

	}

	void dead()
	{
	}
	void delay()
	{
		achieved = true;
	}
	void timestart()
	{
		indication = false;
		startnow = true;
	}

	void OnGUI()
	{

	

		if (isInMyTimer == true)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);
			
			textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			
			GUI.Label (new Rect(Screen.width*0.23f  , Screen.height*0.0375f ,Screen.width*3 ,Screen.height*3), textTime, guiSkin.customStyles[15]);
		}
		// A win needs the goal count of 2 while time is left; next turns false once the objective
		// panel opens, which hides this panel.
		if (Status5.died == 2 && myTimer > 0 && next == true) 
		{
			if (displayAD == false) {
				PlayerPrefs.SetInt ("LevelClear", 1);
				displayAD = true;
			}
				PlayerPrefs.SetInt ("Level1Completed", 1);
				MissionComplete_bool = true;
				isInMyTimer = false;
				// Pinning the timer at 1 on each GUI pass keeps it above zero, so the fail branch
				// below stays off while this panel shows.
				myTimer = 1;
				cam.SetActive (true);
				player.SetActive (false);
				GUI.DrawTexture (new Rect (Screen.width*0.31f ,Screen.height*0.05f ,Screen.width*0.42f ,Screen.height*0.9f), missioncomplete);
				
				GUI.DrawTexture (new Rect (Screen.width*0.34f ,Screen.height*0.37f ,Screen.width*0.3f ,Screen.height*0.13f), missioncomplete1);
				
				if (GUI.Button (new Rect (Screen.width*0.4f ,Screen.height*0.6f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[11])) 
				{
					level_second = true;
				}
				
				if (GUI.Button (new Rect (Screen.width*0.4f ,Screen.height*0.73f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[9])) 
				{
					Application.LoadLevel (0);
				}
			
			
		}
		//*=================GAME OVER OPERATIONS=====================
		if (myTimer <= 0 && Status5.died != 2)
		{
			// Time ran out without the goal: the clock stops at zero, Score's pause button is
			// hidden and the player is swapped for cam.
			Death_Ad = true;

		GameOver_bool = true;
			Score.gameOver = true;
			isInMyTimer = false;

		GameObject playerBulletGun = GameObject.FindGameObjectWithTag ("Player_Bullet_Gun");
		if (playerBulletGun) {
			playerBulletGun.GetComponentInChildren<AudioListener> ().enabled = false;
		}
		myTimer = 0;
		PlayerPrefs.SetInt ("GameOver", 0);
		Score.showPauseButton = false;

		cam.SetActive(true);
		player.SetActive (false);
		
		GUI.DrawTexture (new Rect (Screen.width*0.31f ,Screen.height*0.05f ,Screen.width*0.42f ,Screen.height*0.9f), levelfail);

		if (GUI.Button (new Rect (Screen.width*0.4f ,Screen.height*0.6f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[10])) 
		{
			// Score.Start checks this flag when deciding whether to reset the score.
			Application.LoadLevel (Application.loadedLevel);
			levelRestart = true;	
		}

		if (GUI.Button (new Rect (Screen.width*0.4f ,Screen.height*0.73f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[9])) 
		{
			Application.LoadLevel (0);
		}

		if (GUI.Button (new Rect (Screen.width*0.32f ,Screen.height*0.375f ,Screen.width*0.4f ,Screen.height*0.2f), string.Empty, guiSkin.customStyles[35])) 
		{
			// The reward path asks the scene's AdCallerObject for a video; when none is available,
			// Score's fading notice is shown instead.
			if (GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().isRewardVideo ()) {
				PlayerPrefs.SetInt ("Reward Video", 1);
				// A reward video puts the timer back above zero and meets the goal, so the win
				// branch shows next.
				myTimer = 1;
				Status5.died = 2;
						
			} else {
				GameObject.Find ("Score-Script").GetComponent<Score> ().DisplayRewardNotTex ();
			}		
		}
		}
						
		
		// Pins the timer at 1 like the win panel. Continuing records LevelSel2 = 2, clears the
		// goal count and loads the next scene two seconds later through load.
		if (level_second) 
		{
			next = false;

			myTimer = 1;
			
			GUI.DrawTexture (new Rect (Screen.width*0.31f ,Screen.height*0.05f ,Screen.width*0.42f ,Screen.height*0.9f), objective_level2);
			
			GUI.DrawTexture (new Rect (Screen.width*0.33f ,Screen.height*0.4f ,Screen.width*0.3f ,Screen.height*0.04f), objective2);
			
			if (GUI.Button (new Rect (Screen.width*0.4f ,Screen.height*0.6f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[8])) 
			{
				PlayerPrefs.SetInt("LevelSel2", 2);
				Status5.died = 0;
				Invoke ("load", 2f);
			}
			
			if (GUI.Button (new Rect (Screen.width*0.4f ,Screen.height*0.73f ,Screen.width*0.26f ,Screen.height*0.11f), string.Empty, guiSkin.customStyles[9])) 
			{
				Application.LoadLevel (0);
			}
			
		}	

	}
	void load()
	{
	Application.LoadLevel (Application.loadedLevel + 1);
}
}
