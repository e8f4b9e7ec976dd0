/*
 * Counts down 78 seconds for one level, draws the clock, and chooses between mission-complete,
 * failure and next-objective screens. Update reads Score.kills, checks the kill goal and reduces
 * the timer. OnGUI draws the screen the flags select and handles buttons that set those flags or
 * load scenes. State passes through static fields shared with Score and Status5, and progress goes
 * to PlayerPrefs.
 */
using UnityEngine;

public class TimerClass6 : MonoBehaviour 
{
	public static bool levelRestart;
	public GameObject player;
	public static int kills;
	public bool next = true;
	public static float myTimer;
	public Texture timerframe;
	public bool isGameOver;
	public string textTime;
	int minutes, seconds, fraction;
	private bool isInMyTimer;
	public bool indication,startnow;
	public static int died;
	public static bool achieved;
	public Texture time;
	public GUISkin guiSkin;
	public Texture missioncomplete;
	public Texture missioncomplete1;
	public Texture levelfail;
	public Texture levelfail1;
	private bool displayAD;
	public GameObject cam;
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;
	public bool nex;
	public static bool showSecondsAdded;

	public static bool LevelClear=true;
	public static bool Death_Ad = true;

	public int i;

	public static bool MissionComplete_bool;
	public static bool GameOver_bool;
	
	void Start()
	{
		if(GoogleAnalyticsV3.instance)
			GoogleAnalyticsV3.instance.LogScreen ("Level 7");
		// Static fields survive scene loads, so they are cleared here to start each run fresh.
		levelRestart = false;
		kills = 0;
		isInMyTimer = true;
		next = true;
		player.SetActive (true);
		cam.SetActive (false);

		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 78f;	
		MissionComplete_bool = false;
		GameOver_bool = false;
		displayAD = false;
	}

	void Update()
	{
		// The single GameOver write; displayAD also gates the LevelClear write, so only the first
		// of the two happens.
		if(GameOver_bool && !displayAD)
		{
			PlayerPrefs.SetInt("GameOver", 1);
			displayAD = true;
		}

		kills = Score.kills;


		// A count of 12 or more sets nex, until the next-objective screen shows.
		if (kills >= 12 && !level_second) 
		{
			print("LevelClear");
			nex = true;
			
		}
		
		// The clock pauses with the game and stops after failure, from the frame after OnGUI sets
		// GameOver_bool.
		if(!Score.isPaused && !GameOver_bool)
			myTimer -= Time.deltaTime;
		
		// Casting myTimer before dividing makes this integer math: at 78.5 seconds, minutes is 78
		// / 60 = 1, seconds is 78 % 60 = 18 and fraction is 7850 % 100 = 50, drawn as 01:18:50.
		minutes = (int) myTimer / 60;
		seconds = (int) myTimer % 60;
		fraction = (int) (myTimer * 100) % 100;
        // Get input for screenshot.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            Application.CaptureScreenshot("ScreenShot" + i + ".png", 2);
            i++;
        }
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
			GUI.DrawTexture(new Rect(Screen.width * 0.1f,Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f),time);
			textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			GUI.Label (new Rect(Screen.width * 0.23f,Screen.height * 0.0375f, Screen.width * 3, Screen.height * 3), textTime, guiSkin.customStyles[15]);
	
		}

		if(showSecondsAdded) 
		{
			GUI.Label (new Rect(Screen.width * 0.3f,Screen.height * 0.25f, Screen.width * 20, Screen.height * 20), "4 Seconds Added", guiSkin.customStyles[15]);
			// OnGUI may run several times per frame; IsInvoking ensures only one hide is queued,
			// and it clears the label after 3 seconds.
			if (!IsInvoking("hideSecondsAdded"))
				Invoke("hideSecondsAdded",3f);
		}
		
	

		if (nex)
		{
			if(!displayAD) { PlayerPrefs.SetInt("LevelClear", 1); displayAD = true; }

			PlayerPrefs.SetInt("Level7Completed",1);
			MissionComplete_bool = true;
			// Holding the timer at 1 on each call keeps it from reaching zero, so the failure
			// block stays off during this screen.
			myTimer=1f;
			isInMyTimer = false;
			cam.SetActive (true);
			player.SetActive (false);
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height * 0.05f,Screen.width * 0.42f,Screen.height * 0.9f),missioncomplete);
			GUI.DrawTexture(new Rect(Screen.width * 0.34f,Screen.height * 0.37f,Screen.width * 0.3f,Screen.height * 0.13f),missioncomplete1);
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[11]))
			{
				level_second=true;
			}
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[9])) 
			{
				Application.LoadLevel(0);
			}
			
		}
		// Time is up and Status5.died is not 12, the value set below after a reward video plays.
		if (myTimer <= 0 && Status5.died!=12) 
		{
			myTimer = 0;
			isInMyTimer =false;
			PlayerPrefs.SetInt("GameOver",0);
			GameOver_bool = true;
			Score.gameOver = true;
			GameObject gameObj = GameObject.FindGameObjectWithTag("Player_Bullet_Gun");
			if(gameObj!=null)
				gameObj.GetComponentInChildren<AudioListener>().enabled = false;
			Score.showPauseButton=false;
			cam.SetActive (true);
			player.SetActive (false);
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height * 0.05f,Screen.width * 0.42f,Screen.height * 0.9f),levelfail);
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[10]))
			{
                levelRestart = true;	
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[9])) 
			{
				Application.LoadLevel(0);
			}

			if(GUI.Button(new Rect(Screen.width * 0.32f,Screen.height * 0.375f, Screen.width * 0.4f, Screen.height * 0.2f), "", guiSkin.customStyles[35]))
			{
				// With a reward video watched, the timer back at 1 and died at 12 keep this block
				// off, and nex switches to the mission-complete screen on the next OnGUI call.
				if(GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo())
				{
					PlayerPrefs.SetInt("Reward Video",1);
					myTimer = 1f;
					nex = true;
					Status5.died = 12;
				}
				else
				{
					GameObject.Find("Score-Script").GetComponent<Score>().DisplayRewardNotTex();
				}
			}
		}
		// Drawn last so it covers the rest. Clearing nex and pinning the timer on every call keep
		// the other screens away, and Update stops setting nex once level_second is set.
		if (level_second)
		{
			next=false;
			nex=false;
			myTimer=1f;
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height * 0.05f,Screen.width * 0.42f,Screen.height * 0.9f),objective_level2);
			GUI.DrawTexture(new Rect(Screen.width * 0.33f,Screen.height * 0.4f,Screen.width * 0.3f,Screen.height * 0.04f),objective2);
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[8]))
			{
				// Puts the reward value back to 0 so it matches no later failure check; load runs
				// after 2 seconds.
				Status5.died=0;
				Invoke ("load",2);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[9])) 
			{
				Application.LoadLevel(0);
			}
		}
	}
	void hideSecondsAdded()
	{
		showSecondsAdded = false;
	}
	void load()
	{	
		// Saves LevelSel8 as 8, then loads the scene at the next build index.
		PlayerPrefs.SetInt ("LevelSel8",8);
		Application.LoadLevel(Application.loadedLevel + 1);		
	}
}
