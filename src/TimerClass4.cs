/*
 * Counts down 60 seconds for one level, draws the clock, and switches between mission-complete,
 * failure and next-objective screens. Update copies Score.kills, checks the kill goal and ticks
 * the timer down. OnGUI then draws whatever the flags call for and handles the buttons, which
 * change those flags or load scenes. State is shared with Score and Status5 through static fields,
 * and progress is written to PlayerPrefs.
 */
using UnityEngine;

public class TimerClass4 : MonoBehaviour 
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
			GoogleAnalyticsV3.instance.LogScreen ("Level 5");

		// Static fields keep their values across scene loads, so each restart has to clear them
		// here before the first Update.
		levelRestart = false;
		kills = 0;
		isInMyTimer = true;
		next = true;
		player.SetActive (true);
		cam.SetActive (false);

		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 60f;	

		MissionComplete_bool = false;
		GameOver_bool = false;
		displayAD = false;
	}

	void Update()
	{
		// displayAD lets only the first of the GameOver or LevelClear writes happen in a scene.
		if(GameOver_bool && !displayAD)
		{
			PlayerPrefs.SetInt("GameOver", 1);
			displayAD = true;
		}

		kills = Score.kills;


		// A count of 8 or more sets nex. Once set, nex stays true until the next-objective screen
		// clears it.
		if (kills >= 8 && !level_second) 
		{
			print("LevelClear");
			nex = true;
			
		}

		// The clock halts while paused and once OnGUI has set GameOver_bool, so it freezes from
		// the frame after failure.
		if(!Score.isPaused && !GameOver_bool)
			myTimer -= Time.deltaTime;

		// The cast binds to myTimer before dividing, so this is integer math: at 59.37 seconds,
		// minutes is 59 / 60 = 0, seconds is 59 % 60 = 59 and fraction is 5937 % 100 = 37, drawn
		// as 00:59:37.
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
			GUI.Label (new Rect(Screen.width * 0.4f,Screen.height * 0.3f, Screen.width * 20, Screen.height * 20), "4 Seconds Added", guiSkin.customStyles[15]);
			// OnGUI can run several times a frame; the IsInvoking check queues a single hide,
			// which clears the label 3 seconds later.
			if (!IsInvoking("hideSecondsAdded"))
				Invoke("hideSecondsAdded",3f);
		}
		
	

		if (nex)
		{
			if(!displayAD) { PlayerPrefs.SetInt("LevelClear", 1); displayAD = true; }

			PlayerPrefs.SetInt("Level5Completed",1);
			MissionComplete_bool = true;
			// Setting the timer to 1 on every call keeps it above zero, so the failure branch
			// below stays off while this screen shows.
			myTimer = 1f;
			isInMyTimer = false;
			cam.SetActive(true);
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
		// Fails once time is up, unless Status5.died holds 8, the value a watched reward video
		// sets below.
		if (myTimer <= 0 && Status5.died!=8) 
		{
			myTimer = 0;
			isInMyTimer =false;
			GameOver_bool = true;
			Score.gameOver = true;
			GameObject gameObj = GameObject.FindGameObjectWithTag("Player_Bullet_Gun");
			if(gameObj!=null)
				gameObj.GetComponentInChildren<AudioListener>().enabled = false;
			Score.showPauseButton=false;
			PlayerPrefs.SetInt("GameOver",0);
			cam.SetActive(true);
			player.SetActive (false);
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height * 0.05f,Screen.width * 0.42f,Screen.height * 0.9f),levelfail);
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[10]))
			{
                levelRestart = true;	
				Application.LoadLevel (Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[9])) 
			{
				Application.LoadLevel(0);
			}

			if(GUI.Button(new Rect(Screen.width * 0.32f,Screen.height * 0.375f, Screen.width * 0.4f, Screen.height * 0.2f), "",guiSkin.customStyles[35]))
			{
				// A watched reward video turns the loss into a win: myTimer at 1 and died at 8
				// keep this branch off, and nex brings up the mission-complete screen on the next
				// OnGUI call.
				if(GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo())
				{
					PlayerPrefs.SetInt("Reward Video",1);
					myTimer = 1f;
					nex = true;
					Status5.died = 8;
				}
				else
				{
					GameObject.Find("Score-Script").GetComponent<Score>().DisplayRewardNotTex();
				}
				
			}

			
		}
		// Drawn last, so it sits on top. Clearing nex and pinning the timer on each call keep the
		// complete and failure screens from returning, and Update no longer sets nex.
		if (level_second)
		{
			next=false;
			nex=false;
			myTimer=1f;
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height * 0.05f,Screen.width * 0.42f,Screen.height * 0.9f),objective_level2);
			GUI.DrawTexture(new Rect(Screen.width * 0.33f,Screen.height * 0.4f,Screen.width * 0.3f,Screen.height * 0.04f),objective2);
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[8]))
			{
				// Resets the reward value to 0 so it matches no later failure check; load runs 2
				// seconds later.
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
		// Stores LevelSel6 as 6, then loads the scene one build index past the current one.
		PlayerPrefs.SetInt ("LevelSel6",6);
		Application.LoadLevel(Application.loadedLevel + 1);		
	}
}
