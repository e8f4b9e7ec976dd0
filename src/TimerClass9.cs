/*
 * Counts down a 100-second level limit and draws the clear, failure and next-objective panels.
 * Update mirrors Score.kills, raising nex at 30 kills, and reduces myTimer; OnGUI reads those
 * flags each call and moves between panels through nex, level_second and the static Status5.died.
 * From the objective panel, load runs two seconds after its first button and moves to the next
 * scene index.
 */
using UnityEngine;
public class TimerClass9 : MonoBehaviour {
	public static bool levelRestart;
	public GameObject player;
	public static bool LevelClear = true;
	public static bool Death_Ad = true;
	public static int kills = 0;
	public static float myTimer;
	public Texture timerframe;
	public bool isGameOver = false;
	public string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	private bool isInMyTimer = true;
	public bool next = true;
	public bool indication;
	public bool startnow=false;
	public static int died;
	public static bool achieved;
	public Texture time;
	public GUISkin guiSkin;
	public Texture missioncomplete,missioncomplete1;
	public Texture levelfail,levelfail1;
	/// <summary>
	/// Guard shared by the GameOver write in Update and the LevelClear write in OnGUI; the first of
	/// them to run sets it, so the other key is not written in this scene.
	/// </summary>
	bool displayAD;
	public GameObject cam;
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;
	/// <summary>
	/// True while the clear panel should show; set by the kill check or the reward button and
	/// cleared by the objective panel.
	/// </summary>
	public bool nex;
	public static bool showSecondsAdded;

	public static bool MissionComplete_bool;
	public static bool GameOver_bool;
	/// <summary>
	/// Numbers each Z-press screenshot, then advances so the next press gets a new file name.
	/// </summary>
	public int i;

	void Start () {
		if(GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogScreen("Level 10");
		}
		levelRestart = false;
		kills = 0;
		isInMyTimer = true;
		next = true;
		player.SetActive (true);
		cam.SetActive (false);
		minutes =  0;
		seconds =  0;
		fraction =  0;
		// 100 seconds splits into minutes 1 and seconds 40, so the clock first reads 01:40:00.
		myTimer = 100;
		MissionComplete_bool=false ;
		GameOver_bool=false ;
		displayAD = false;

	}
	
	void Update () {
		if (GameOver_bool == true && displayAD == false) {
			PlayerPrefs.SetInt ("GameOver", 1);
			displayAD = true;
		}
		kills = Score.kills;
		// Clear fires once Score.kills reaches 30, until the next-objective screen shows.
		if (kills >= 30 && !level_second){
			print ("LevelClear");
			nex = true;
		}
        // The countdown pauses with Score.isPaused and stops for good once GameOver_bool is set.
        if (!Score.isPaused && GameOver_bool == false)
            myTimer -= Time.deltaTime;
        // Casting before dividing truncates the time: at 99.75 this gives 1 minute, 39 seconds and
        // fraction (int)9975 % 100 = 75.
        minutes = (int) myTimer / 60;
		seconds = (int) myTimer % 60 ;
		fraction = (int) (myTimer * 100) % 100;
		// GetKeyDown is true on the frame Z goes down, writing one numbered file per press at twice
		// screen size.
		if (Input.GetKeyDown (KeyCode.Z)) {
			Application.CaptureScreenshot("ScreenShot"+i+".png",2);
			i++;
		}
	}
	void dead(){
	}
	void delay(){
		achieved = true;
	}
	void timestart(){
		indication = false;
		startnow=true;
	}
	/// <summary>
	/// Unity may call OnGUI several times per frame, so the PlayerPrefs writes, SetActive calls and
	/// myTimer pins below repeat on each call.
	/// </summary>
	void OnGUI()
	{
		if (isInMyTimer) {
			GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);
			textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.0375f, Screen.width * 3f, Screen.height * 3f), textTime, guiSkin.customStyles [15]);
		}
		
		if (showSecondsAdded == true) {
			GUI.Label (new Rect (Screen.width * 0.3f,Screen.height * 0.25f,Screen.width *20f, Screen.height * 20f)," 2 Seconds Added",guiSkin.customStyles[15]);
			// Queued once while showSecondsAdded is true; it clears the flag about 3 seconds later.
			if (!IsInvoking ("hideSecondsAdded"))
				Invoke ("hideSecondsAdded", 3);
		}
		
		if (nex == true) {
			if (displayAD == false) {
				PlayerPrefs.SetInt("LevelClear",1);
				displayAD = true;
			}
            PlayerPrefs.SetInt("Level10Completed", 1);
				MissionComplete_bool = true;
                // Keeping myTimer at 1 stops the failure branch below from firing alongside this
                // panel.
                myTimer = 1;
            isInMyTimer = false;
				cam.SetActive (true);
				player.SetActive (false);
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), missioncomplete);
				GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.37f, Screen.width * 0.3f, Screen.height * 0.13f),missioncomplete1);
			// Pressing this makes the final block draw the objective panel in this same call and
			// clear nex, so the clear panel ends.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [11])) {
					level_second = true;
				}
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					Application.LoadLevel (0);
				}
			}
		// A Status5.died of 30 blocks this branch; the reward path sets it and the objective
		// panel's first button resets it to 0.
		if (myTimer <= 0 && Status5.died!=30) {
            myTimer = 0;
            isInMyTimer = false;
            PlayerPrefs.SetInt("GameOver", 0);
			Score.showPauseButton = false;
			GameOver_bool = true;
			Score.gameOver = true;
			GameObject BulletGun = GameObject.FindGameObjectWithTag ("Player_Bullet_Gun"); 
			if (BulletGun) {
				BulletGun.GetComponentInChildren<AudioListener> ().enabled = false;
			}
			cam.SetActive (true);
			player.SetActive (false);
			GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), levelfail);
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [10])) {
				levelRestart = true;
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
				Application.LoadLevel (0);	
			}

			// A true isRewardVideo leaves GameOver_bool set but moves display to the clear panel
			// through nex, with myTimer held at 1.
			if (GUI.Button (new Rect (Screen.width * 0.32f, Screen.height * 0.375f, Screen.width * 0.4f,Screen.height*0.2f),string.Empty, guiSkin.customStyles[35])) {
				if (GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().isRewardVideo () == true) {
					PlayerPrefs.SetInt("Reward Video",1);
					myTimer = 1;
					nex = true;
					Status5.died = 30;
				} else
					GameObject.Find ("Score-Script").GetComponent<Score> ().DisplayRewardNotTex ();
			}
		}
		// Drawn after the clear branch, so on the call where level_second is first set both panels
		// appear once.
		if (level_second == true) {
			next = false;
			nex = false;
			myTimer=1;
			GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective_level2);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.36f, Screen.width * 0.3f, Screen.height * 0.11f), objective2);
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
				Status5.died = 0;
				Invoke ("load",2);
			}
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
				Application.LoadLevel (0);
			}
		}
	}
	void hideSecondsAdded(){
		showSecondsAdded = false;
	}
	void load(){
		// Loads the scene at the next build index; unlike the other levels, no PlayerPrefs key is
		// written first.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
