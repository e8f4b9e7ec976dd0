/*
 * Runs one hunting level as a small state machine of flags. Start takes the level's time limit and
 * deer quota from two ten-entry arrays indexed by scene number minus one. Update moves between
 * intro, play, pause and game over from input and the countdown. A repeating LevelClearCheck turns
 * a zero deer count into a cleared level. OnGUI draws whichever state comes first in its else-if
 * order and turns button presses into flag changes or scene loads, writing once-per-scene
 * PlayerPrefs flags and unlock keys along the way.
 */
using UnityEngine; 

public class GamePlayScript : MonoBehaviour
{
	
	/// <summary>
	/// Entry i belongs to scene i+1, so the scene index must lie between 1 and 10; for example,
	/// scene 3 gets 60 seconds and 4 deer.
	/// </summary>
	private int[] levelTimers = new int[]{30,45,60,70,90,105,110,125,140,120};
	private int[] levelDeer = new int[]{2,3,4,8,10,12,14,16,18,20};
	private float currentLevelTimer;
	private int minutes;
	private int seconds;
	[HideInInspector]
	public int  currentDeerToKill;
	
	public GUISkin guiSkin;
	[HideInInspector]
	public bool isGameOver, isPause, isLevelClear, isGamePlay, isIntro;
	public Texture GameOverTex,PauseTex,LevelClearTex,IntroTex,bgTex;
	/// <summary>
	/// Each one guards a single PlayerPrefs write so that it happens at most once per scene load.
	/// </summary>
	private bool levelClearAdFlag, gameOverAdFlag, gamePauseAdFlag;
	public Texture LoadScreen;
	private bool isLoadScreen;
	
	void Start()
	{
		levelClearAdFlag = false;
		gameOverAdFlag = false;
		gamePauseAdFlag  = false;
		isLoadScreen = false;
		
		// Polls every two seconds after a five-second delay, so a cleared level can be noticed up
		// to two seconds after the count reaches zero.
		InvokeRepeating("LevelClearCheck",5,2);
		currentLevelTimer = levelTimers[(Application.loadedLevel-1)];
		currentDeerToKill = levelDeer[(Application.loadedLevel-1)];
		
		isIntro = true;
		isGameOver = false;
		isPause = false;
		isLevelClear = false;
		isGamePlay = false;

		// Stores the current scene under the key LevelSel plus its index, the same key scheme the
		// level-clear panel uses to unlock the next scene.
		PlayerPrefs.SetInt("LevelSel"+Application.loadedLevel.ToString(),Application.loadedLevel);
	}

	// Update is called once per frame
	void Update () 
	{
		// In development builds only, pressing A forces the level-clear state.
		if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.A))
		{
			isLevelClear = true; //For Debugging
			isGamePlay = false;
		}
		
		if(isGamePlay)
		{
			// Pausing skips the rest of this else-if chain, so the same Escape press can't reach
			// the pause branch and undo itself in this frame.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				isPause = true;
				isGamePlay = false;
			}
			
			currentLevelTimer -= Time.deltaTime;
			// Truncation means 75.4 seconds shows as 01:15, and the level ends once less than one
			// second is left, because both parts are then 0.
			minutes = ((int)currentLevelTimer) / 60;
			seconds = ((int)currentLevelTimer) % 60;
			
			if(minutes <= 0 && seconds <= 0)
			{
				isGameOver = true;
				isGamePlay = false;
				
				if(!gameOverAdFlag)
				{
					PlayerPrefs.SetInt("GameOver",1);
					gameOverAdFlag = true;
				}
				
				Debug.Log("Game Over");
			}
		
		}
		else if(isIntro)
		{
			if(Input.anyKeyDown)
			{
				isIntro = false;
				isGamePlay = true;
			}
		}
		else if(isPause)
		{
			// Only the first pause in a scene stores the Pause flag; later pauses skip the write.
			if(!gamePauseAdFlag)
			{
				PlayerPrefs.SetInt("Pause",1);
				gamePauseAdFlag = true;
			}
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				isPause = false;
				isGamePlay = true;
			}
		}
	}
	
	void OnGUI()
	{
		// A depth of -1 draws this GUI in front of OnGUI calls that use a higher depth.
		GUI.depth = -1;
		// The else-if order decides which state is drawn when several flags are true; after the
		// debug key, isIntro can still be set, but the level-clear panel comes first.
		if(isLoadScreen)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),LoadScreen);
			// Font size follows screen height, so a height of 720 pixels gives 108.
			guiSkin.customStyles[39].fontSize = (int)(0.15f * Screen.height);
			GUI.Label(new Rect(Screen.width * 0.35f,Screen.height * 0.85f ,0,0),"LOADING",guiSkin.customStyles[39]);
		}
		else if(isGamePlay)
		{
			string strTimer,strDeerCount;
			strTimer = "Timer: "+string.Format("{0:00}:{1:00}",minutes,seconds);
			strDeerCount = "Deer Left: "+currentDeerToKill.ToString();
		
			GUI.DrawTexture(new Rect(0,Screen.height * 0.03f,Screen.width * 0.3f,Screen.height * 0.2f),bgTex);
			GUI.Label(new Rect(Screen.width * 0.01f,Screen.height * 0.0375f,Screen.width * 3f	,Screen.height * 3f),strTimer,guiSkin.customStyles[15]);
			GUI.Label(new Rect(Screen.width * 0.01f,Screen.height * 0.1f,Screen.width * 3f,Screen.height * 3f),strDeerCount,guiSkin.customStyles[15]);
			// This on-screen button has the same effect as pressing Escape in Update.
			if(GUI.Button(new Rect(Screen.width * 0.9f,Screen.height * 0.02f	,Screen.width * 0.08f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[31]))
			{
				isGamePlay = false;
				isPause = true;
			}
		}
		else if(isGameOver)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.15f,Screen.width * 0.4f,Screen.height * 0.7f),GameOverTex);
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.6f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[10]))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.73f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[9]))
			{
				Application.LoadLevel(0);
			}
		}
		else if(isPause)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.15f,Screen.width * 0.4f,Screen.height * 0.7f),PauseTex);
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.35f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[30]))
			{
				isPause = false;
				isGamePlay = true;
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[10]))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.65f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[9]))
			{
				Application.LoadLevel(0);
			}
		}
		else if(isLevelClear)
		{
			// Scenes below 10 get next, retry, menu and rating buttons; scene 10, which is the
			// last array entry, gets a promotion panel instead.
			if(Application.loadedLevel < 10)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.15f,Screen.width * 0.4f,Screen.height * 0.7f),LevelClearTex);
				
				if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.35f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[36]))
				{
					// Load() switches OnGUI to the loading branch on its next pass, and the next
					// scene is unlocked before it is loaded.
					Load();
					PlayerPrefs.SetInt("LevelSel"+(Application.loadedLevel+1).ToString(),(Application.loadedLevel+1));//Unlock Next Stage
					Application.LoadLevel(Application.loadedLevel + 1);
				}
				else if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.48f	,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[10]))
				{
					Load();
					Application.LoadLevel(Application.loadedLevel);
				}
				
				if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.61f	,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[9]))
				{
					Load();
					Application.LoadLevel(0);
				}
				
				if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.74f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[38]))
				{
					// Logs an analytics event before opening the store page.
					GoogleAnalyticsV3.instance.LogEvent("Deer Sniper Hunter 2015", "In-App Promotion", "Rate US", 1);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.deer.sniper.hunter");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.15f,Screen.width * 0.4f,Screen.height * 0.7f),LevelClearTex);
				
				GUI.Label(new Rect(Screen.width * 0.38f,Screen.height * 0.35f	,0,0),"Congratulations",guiSkin.customStyles[15]);
				GUI.Label(new Rect(Screen.width * 0.35f,Screen.height * 0.43f	,0,0),"To Keep Hunting",guiSkin.customStyles[15]);
				GUI.Label(new Rect(Screen.width * 0.35f,Screen.height * 0.51f	,0,0),"Download our new",guiSkin.customStyles[15]);
				GUI.Label(new Rect(Screen.width * 0.35f,Screen.height * 0.59f	,0,0),"Deer Hunter",guiSkin.customStyles[15]);
				
				if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.7f,Screen.width * 0.2f,Screen.height * 0.1f),string.Empty,guiSkin.customStyles[37]))
				{
					GoogleAnalyticsV3.instance.LogEvent("Deer Sniper Hunter 2015", "In-App Promotion", "Deer Hunter 2016", 1);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.deerhunt2016");
				}
			}
		}
		else if(isIntro)
		{
			string tapToStart = "Tap to Start Hunting";
			string huntDeer = "Hunt down "+currentDeerToKill.ToString()+" deer";
			string time = "in "+currentLevelTimer.ToString()+" seconds";
			GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.15f,Screen.width * 0.4f,Screen.height * 0.7f),IntroTex);
			GUI.Label(new Rect(Screen.width * 0.35f,Screen.height * 0.45f,Screen.width * 0.1f,Screen.height * 3f),tapToStart,guiSkin.customStyles[15]);
			GUI.Label(new Rect(Screen.width * 0.4f,Screen.height * 0.6f,Screen.width * 0.1f,Screen.height * 3f),huntDeer,guiSkin.customStyles[15]);
			GUI.Label(new Rect(Screen.width * 0.4f,Screen.height * 0.7f,Screen.width * 0.1f,Screen.height * 3f),time,guiSkin.customStyles[15]);
		}
		else
		{
			// Reached only when no state flag is set.
			Debug.Log("Error");
		}
	}
	
	private void Load()
	{
		isLoadScreen = true;
	}
	
	private void LevelClearCheck()
	{
		// The current state is not checked here, so meeting the quota also replaces a game-over
		// state with level clear.
		if(currentDeerToKill <= 0)
		{
			isGameOver = false;
			isGamePlay = false;
			isLevelClear = true;
			if(!levelClearAdFlag)
			{
				// The LevelClear flag is stored only for even scene indices (for example scene 4
				// but not scene 5), while the guard is set either way.
				if(Application.loadedLevel % 2 ==0)
				{
					PlayerPrefs.SetInt("LevelClear",1);
				}
				levelClearAdFlag = true;
			}
		}
	}
}
