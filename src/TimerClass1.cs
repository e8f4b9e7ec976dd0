/*
 * Runs a 40-second countdown for one level and draws its timer, win, fail and next-objective
 * screens with immediate-mode GUI. Update lowers myTimer while the game is neither paused nor
 * over, then splits it into minutes, seconds and hundredths. OnGUI reads those values and checks
 * Status5.died: 3 with time left wins the level, and time running out first loses it. The
 * end-screen buttons either restart the scene, return to scene 0, or wait two seconds and load the
 * next scene.
 */
using UnityEngine;

public class TimerClass1 : MonoBehaviour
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
	public bool next=true;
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
	public static bool Death_Ad=true;
	public static bool  MissionComplete_bool;
	public static bool GameOver_bool;
	private bool displayAD;

	void Start()
	{
		if (GoogleAnalyticsV3.instance)
			GoogleAnalyticsV3.instance.LogScreen ("Level 2");

		// Static fields outlive a scene load, so Start resets them. The fail panel sets
		// levelRestart just before reloading, and the reloaded scene clears it here.
		levelRestart = false;
		
		{
			next=true;
			displayAD = false;
			player.SetActive(true);
			cam.SetActive(false);
			minutes = 0;
			seconds = 0;
			fraction = 0;
			// Time limit in seconds. OnGUI's fail branch fires once this reaches 0.
			myTimer=40;
			MissionComplete_bool = false;
			GameOver_bool = false;
			isInMyTimer=true;
		}
	}

	
	void Update()
	{
		// Runs on the first Update after OnGUI sets GameOver_bool. displayAD is shared with the
		// mission-complete branch, so if that branch already set it, this write is skipped.
		if (GameOver_bool && !displayAD)
		{
			PlayerPrefs.SetInt("GameOver", 1);
			displayAD = true;
		}
		if (Score.isPaused == false && GameOver_bool == false)
			myTimer-=Time.deltaTime;
		
		// The cast applies before the division. For myTimer 75.456: minutes 1, seconds 15,
		// fraction 7545 % 100 = 45, drawn as 01:15:45.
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

				if (isInMyTimer) {
						GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);
						textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
						GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.0375f, Screen.width * 3, Screen.height * 3), textTime, guiSkin.customStyles [15]);
				}

		
		// The objective screen below clears next, which stops this panel from drawing on later
		// passes.
		if( Status5.died == 3 && myTimer>0 && next ){
			if (displayAD == false)
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				displayAD = true;
			}
			// Show missioncomplete guitexture
			PlayerPrefs.SetInt("Level2Completed",1);
			MissionComplete_bool= true;
			// Holding the timer at 1 keeps this condition true on every pass and keeps the fail
			// branch from firing.
			myTimer=1;			
			cam.SetActive(true);
			player.SetActive(false);
			isInMyTimer=false;
			GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),missioncomplete);	
			GUI.DrawTexture(new Rect(Screen.width * 0.34f, Screen.height * 0.37f, Screen.width * 0.3f, Screen.height * 0.13f),missioncomplete1);
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[11]))
			{
				level_second = true;
			}
			if( GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "",guiSkin.customStyles[9]) ) {
				Application.LoadLevel(0);
			}
		}
		
		// Checked on every OnGUI call, so these writes repeat each pass until a button leaves the
		// scene.
		if (myTimer <= 0 && Status5.died !=3) {
			Score.showPauseButton = false;	
			PlayerPrefs.SetInt("GameOver", 0);
			GameOver_bool = true;
			Score.gameOver = true;
			isInMyTimer = false;
			GameObject go = GameObject.FindGameObjectWithTag ("Player_Bullet_Gun");
			if (go)
			{
				go.GetComponentInChildren<AudioListener>().enabled = false;
			}
			myTimer = 0;
			cam.SetActive (true);
			player.SetActive (false);
			// Show levelfail guitexture	
			GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), levelfail);
			if (GUI.Button (new Rect (Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles [10])) {
				levelRestart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * 0.40f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles [9])) {
				Application.LoadLevel(0);
			}
			if (GUI.Button (new Rect (Screen.width * 0.32f, Screen.height * 0.375f, Screen.width * 0.4f, Screen.height * 0.2f), "", guiSkin.customStyles [35])) {
				// With a reward video, myTimer goes to 1 and died to 3, so on the next pass this
				// branch is skipped and the mission-complete panel shows. GameOver_bool stays
				// true, so Update leaves the timer at 1.
				if(GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo()){
					PlayerPrefs.SetInt("Reward Video",1);
					myTimer=1;
					Status5.died=3;
				}
				else{
					GameObject.Find("Score-Script").GetComponent<Score>().DisplayRewardNotTex();
				}				
			}
		}
		if(level_second)
		{
			// From the next pass on, only this screen draws, because next is now false.
			next=false;	
			myTimer=1;
			// Show objective_level2 guitexture
			GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),objective_level2);
			GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.3f, Screen.height * 0.04f),objective2);
			
			if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), "", guiSkin.customStyles[8]))
			{
				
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
		// Stores 3 under LevelSel3, then loads the scene at the next build index.
		PlayerPrefs.SetInt("LevelSel3", 3);
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
