/*
 * Runs the countdown and end screens for another level, here with a 50-second limit. Status5.died
 * reaching 4 while time remains counts as the win. Update runs the clock and splits it into
 * display parts. OnGUI draws the timer, then the mission-complete, fail or next-objective panel,
 * depending on died, myTimer, next and level_second. Static flags such as GameOver_bool and
 * MissionComplete_bool persist across scene loads, so Start resets them each time the scene
 * starts.
 */
using UnityEngine;

public class TimerClass2 : MonoBehaviour
{
	public static bool levelRestart;
	public GameObject player;
	public static float myTimer;
	public Texture timerframe;
	public bool isGameOver;
	public string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	private bool isInMyTimer;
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
	public static bool LevelClear = true;
	public static bool Death_Ad=true;
	public GameObject cam;
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;
	public static bool  MissionComplete_bool;
	public static bool GameOver_bool;
	private bool displayAD;

	public bool next=true;

	void Start()
	{
		if (GoogleAnalyticsV3.instance)
			GoogleAnalyticsV3.instance.LogScreen ("Level 3");

		// Cleared on every load. The fail panel's restart button sets it just before reloading the
		// scene.
		levelRestart = false;
		displayAD = false;
		{
			next=true;
			player.SetActive(true);
			cam.SetActive(false);
			minutes = 0;
			seconds = 0;
			fraction = 0;
			// Starting time in seconds. At 50 the display reads 00:50:00.
			myTimer=50;
			MissionComplete_bool = false;
			GameOver_bool = false;
			isInMyTimer=true;
			
		}
	}
	
	void Update()
	{	if (GameOver_bool && !displayAD)
		{
			PlayerPrefs.SetInt("GameOver", 1);
			displayAD = true;
		}
		// The clock stops while paused or once the game is over. It can dip below zero for a frame
		// before OnGUI clamps it.
		if (Score.isPaused == false && GameOver_bool == false)
			myTimer-=Time.deltaTime;
		
		// For myTimer 9.07: (int)9.07 gives 9, so 00 minutes and 09 seconds. 907 % 100 gives 07,
		// so the display reads 00:09:07.
		minutes = (int)myTimer / 60;
		seconds = (int)myTimer % 60;
		fraction = (int) (myTimer * 100) % 100;
	}
	
	void dead()
	{
	}

	void delay()
	{
		achieved=true;
	}

	void timestart()
	{
		indication=false;
		startnow=true;
	}
	
	void OnGUI()
	{
		if (isInMyTimer) 
		{
				GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);
		textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
		GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.0375f, Screen.width * 3f, Screen.height * 3f), textTime, guiSkin.customStyles [15]);
		}
		// next guards this panel, so it disappears once the objective screen has run.
		if( Status5.died == 4 && myTimer>0 && next){	
			//Display missioncomplete guitexture
			if (displayAD == false)
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				displayAD = true;
			}
			PlayerPrefs.SetInt("Level3Completed",1);
			MissionComplete_bool = true;
			// Fixing the timer at 1 keeps myTimer > 0, so the win check holds on later passes and
			// the fail check below stays false.
			myTimer=1;	
			
			isInMyTimer=false;
			cam.SetActive(true);
			player.SetActive(false);
			GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),missioncomplete);	
			GUI.DrawTexture(new Rect(Screen.width * 0.34f, Screen.height * 0.37f, Screen.width * 0.3f, Screen.height * 0.13f),missioncomplete1);
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[11]))
			{
				level_second = true;
			}
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[9])) {
				Application.LoadLevel(0);
			}
		
		}
		
		// The fail state is rebuilt on every OnGUI call while time is up and the win value is
		// absent.
		if (myTimer <= 0 && Status5.died != 4) {
			Score.showPauseButton = false;	
			PlayerPrefs.SetInt("GameOver", 0);
			GameOver_bool = true;
			Score.gameOver = true;
			GameObject go = GameObject.FindGameObjectWithTag ("Player_Bullet_Gun");
			if (go)
			{
				go.GetComponentInChildren<AudioListener>().enabled = false;
			}
			// Clamping to 0 holds the timer at zero. With GameOver_bool set, Update no longer
			// subtracts.
			myTimer = 0;
			
			isInMyTimer=false;
			cam.SetActive(true);
			player.SetActive(false);
			// Show levelfail guitexture
			GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),levelfail);	
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[10]) ) {
				levelRestart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[9])) {
				Application.LoadLevel(0);
			}
			if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.375f, Screen.width * 0.4f, Screen.height * 0.2f), "", guiSkin.customStyles[35])) {
				// A reward video converts the loss into a win: died becomes 4 and myTimer becomes
				// 1, so the next pass draws the mission-complete panel instead.
				if(GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo()){
					PlayerPrefs.SetInt("Reward Video",1);
					myTimer=1;
					Status5.died=4;
				}
				else{
					GameObject.Find("Score-Script").GetComponent<Score>().DisplayRewardNotTex();
				}				
			}
		}
		if(level_second)
		{
			// Clearing next stops the mission-complete panel from drawing next to this screen on
			// later passes.
			next=false;	
			myTimer=1;
			// Show objective_level2 guitexture
			GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),objective_level2);
			GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.3f, Screen.height * 0.04f),objective2);
			
			if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[8]))
			{
				
				// died goes back to 0 before load is queued to run two seconds later.
				Status5.died=0;
				Invoke("load",2f);
			}

			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[9]) ) {
				Application.LoadLevel(0);
			}
		}
	}
	void load()
	{
		// Marks LevelSel4 with 4 and advances to the next build index.
		PlayerPrefs.SetInt("LevelSel4", 4);
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
