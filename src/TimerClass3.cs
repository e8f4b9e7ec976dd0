/*
 * Runs a 55-second countdown for a level that is won by kills rather than by Status5.died. Update
 * copies Score.kills, and reaching 6 sets nex, which OnGUI turns into the mission-complete panel.
 * Update also ticks the timer and saves a screenshot on the Z key. OnGUI draws the timer, an
 * optional "4 Seconds Added" label, then the win, fail or next-objective screen. For this level, a
 * Status5.died value of 6 marks a rescued loss.
 */
using UnityEngine;

public class TimerClass3 : MonoBehaviour
{
	public static bool levelRestart;
	public GameObject player;
	/// <summary>
	/// Copied from Score.kills every frame. Start zeroes it only until the first Update overwrites
	/// it.
	/// </summary>
	public static int kills;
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

	public bool next=true;
	public bool nex;

	public static bool  MissionComplete_bool;
	public static bool GameOver_bool;
	private bool displayAD;
	
	void Start()
	{
		if (GoogleAnalyticsV3.instance)
			GoogleAnalyticsV3.instance.LogScreen ("Level 4");

		levelRestart = false;
		kills = 0;
		next=true;
		isInMyTimer = true;
		
		{
			player.SetActive(true);
			cam.SetActive(false);
			minutes = 0;
			seconds = 0;
			fraction = 0;
			// Limit in seconds. The display starts at 00:55:00.
			myTimer=55;
			MissionComplete_bool = false;
			GameOver_bool = false;
			displayAD = false;
			
		}
	}
	/// <summary>
	/// Static, so a value set during one scene carries into the next. Start does not reset it.
	/// </summary>
	public static bool showSecondsAdded;
	public int i;
	
	void Update()
	{
		// This runs once, on the first Update after GameOver_bool turns true, and then displayAD
		// blocks it. A LevelClear write that already set displayAD also blocks it.
		if (GameOver_bool && !displayAD)
		{
			PlayerPrefs.SetInt("GameOver", 1);
			displayAD = true;
		}
		// A count of 6 or more sets nex, until the next-objective screen shows.
		kills = Score.kills;
		if (kills >= 6 && !level_second)
		{
			print ("LevelClear");
			nex = true;
		}
	// The countdown halts while Score.isPaused is set or the game is over.
	if (Score.isPaused == false && GameOver_bool == false)
			myTimer-=Time.deltaTime;
		
		// For myTimer 54.5: minutes 0, seconds 54, fraction 5450 % 100 = 50, shown as 00:54:50.
		minutes = (int)myTimer / 60;
		seconds = (int)myTimer % 60;
		fraction = (int) (myTimer * 100) % 100;
		
		if (Input.GetKeyDown(KeyCode.Z))
		{
			// A supersize factor of 2 saves the image at twice the screen resolution. i numbers
			// the files, starting from its current value and rising by one per press.
			Application.CaptureScreenshot("ScreenShot"+i+".png",2);
			i++;
		}
	}
	
	void hideSecondsAdded()
	{
		showSecondsAdded=false;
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

			if (isInMyTimer) {
						GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);
						textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
						GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.0375f, Screen.width * 3, Screen.height * 3), textTime, guiSkin.customStyles [15]);
				}

		// Invoke is queued once while showSecondsAdded is set, so hideSecondsAdded clears it about
		// three seconds after the first call.
		if (showSecondsAdded) {
			GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20, Screen.height * 20), "4 Seconds Added", guiSkin.customStyles [15]);	
			if (!IsInvoking("hideSecondsAdded"))
				Invoke("hideSecondsAdded",3);
		}

		// nex comes from the kill count or from the reward button. The objective screen clears it.
		if( nex ){	
			//Display missioncomplete guitexture
			if (displayAD == false)
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				displayAD = true;
			}
			PlayerPrefs.SetInt("Level4Completed",1);
			MissionComplete_bool = true;
			// Pinned at 1 so the timer stays positive and the fail branch below is skipped.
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
		
		// Holds every OnGUI pass once time is up, unless died is 6, so the clamp and panel are
		// reapplied each pass.
		if (myTimer <= 0 && Status5.died !=6) {	
			myTimer = 0;
			isInMyTimer=false;
			{
			GameOver_bool = true;
			Score.gameOver = true;
			GameObject go = GameObject.FindGameObjectWithTag ("Player_Bullet_Gun");
			if (go)
			{
				go.GetComponentInChildren<AudioListener>().enabled = false;
			}
			Score.showPauseButton = false;	
			PlayerPrefs.SetInt("GameOver", 0);
			cam.SetActive(true);
			player.SetActive(false);
			GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),levelfail);	
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[10]) ) {
				levelRestart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[9])) {
				Application.LoadLevel(0);
			}
			if (GUI.Button (new Rect (Screen.width * 0.32f, Screen.height * 0.375f, Screen.width * 0.4f, Screen.height * 0.2f), "", guiSkin.customStyles [35])) {
						// Unlike the other levels, this one also sets nex directly, because its
						// win panel follows nex, not died. died = 6 and myTimer = 1 keep the fail
						// branch closed from the next pass on.
						if(GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo()){
							PlayerPrefs.SetInt("Reward Video",1);
							myTimer=1;
							Status5.died=6;
							nex = true;
						}
						else{
							GameObject.Find("Score-Script").GetComponent<Score>().DisplayRewardNotTex();
						}				
					}
			
		}
		}
		
		if (level_second) {
			// Once level_second is true, Update no longer sets nex, so the mission-complete panel
			// stays hidden.
			nex = false;
			myTimer = 1;
			GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective_level2);	
			GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.3f, Screen.height * 0.04f),objective2);
			if (GUI.Button (new Rect (Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles [8])) {
				
				// Resets died to 0 before load runs two seconds later.
				Status5.died = 0;
				Invoke ("load", 2f);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles [9])) {
				Application.LoadLevel (0);
			}
			
		}
	}
	void load()
	{
		// Stores 5 under LevelSel5, then loads the following build index.
		PlayerPrefs.SetInt("LevelSel5", 5);
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
