/*
 * Runs the title screen of a Unity game as one immediate-mode GUI component. Start activates
 * Google Play Games as the Social backend and normalizes the MusicOn and SoundOn preferences.
 * OnGUI then redraws whichever screen the boolean flags select, on every GUI event. Control moves
 * from the main menu to the level grid, from a grid cell to that level's objective panel, and from
 * the panel's play button through a delayed Invoke of LoadLevelN, which raises the loading flag
 * and loads scene N. Unlock and completion state come from LevelSelN and LevelNCompleted keys in
 * PlayerPrefs, which this class only reads.
 */
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Main menu driven entirely from OnGUI. Boolean flags pick the screen: first is the main menu,
/// level is the level grid, start..start9 are objective panels, isQuit is the quit dialog and
/// isLoadScreen is the loading screen. Each panel sets first to false on every pass it draws, which
/// keeps the main menu hidden.
/// </summary>
public class Menucomplete : MonoBehaviour {
	/// <summary>
	/// Static, so the quit-dialog state is shared by every instance and survives scene loads. Start
	/// does not reset it, unlike isLoadScreen.
	/// </summary>
	public static bool isQuit = false;
    public AudioSource music;
    public bool sound_disable = true;
	public bool music_disable = true;
	/// <summary>
	/// Never assigned in this class, so it keeps its default of 0, and the level-1 cell in the
	/// top-left of the grid is drawn on every grid pass.
	/// </summary>
	private int i;
	public Texture sound;
	public Texture music1;
	/// <summary>
	/// Awake runs before Start and copies the inspector textures sound and music1 into
	/// TextureButton and TextureButton1.
	/// </summary>
	void Awake(){
		
		TextureButton = sound;
		TextureButton1 = music1;

	}
	
	public Texture TextureButton;
	public Texture TextureButton1;
	/// <summary>
	/// OnGUI indexes customStyles from 1 up to 39, so the skin must define at least 40 custom
	/// styles. A shorter array throws IndexOutOfRangeException partway through drawing.
	/// </summary>
	public GUISkin guiSkin;
	public Texture p;
	public GUIStyle play;
	public bool first = true;
	public bool issetting;
	public bool level;
	public Texture soundDialogue;
	public Texture BG;
	public Texture BG1;
	public Texture BG2;
	public Texture Quit;
	public Texture helpimage;
	public bool help;
	public bool start ;
	public bool start1;
	public bool start2;
	public bool start3;
	public bool start4;
	public bool start5;
	public bool start6;
	public bool start7;
	public bool start8;
	public bool start9;
	/// <summary>
	/// objective is the shared panel background, and objective1 to objective10 are the per-level
	/// strips. They are offset by one from the flags: start shows objective1, start1 shows
	/// objective2, and start9 shows objective10.
	/// </summary>
	public Texture objective, objective1,objective2,objective3,objective4,objective5,objective6,objective7,objective8,objective9,objective10;
	public Texture loadingScreen;
	/// <summary>
	/// Set only by Load. Once true, OnGUI draws nothing but the loading screen and no longer checks
	/// Escape.
	/// </summary>
	private bool isLoadScreen;
	void Start(){
		isLoadScreen = false;
		// Activate installs Play Games as Social.Active, so the later Social.localUser,
		// ShowAchievementsUI, ShowLeaderboardUI and ReportProgress calls all go through it. It has
		// to run before any of them.
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.DebugLogEnabled=true;
		first=true;
		// Normalizes the flag: any stored value other than "False", including a key that was never
		// set, is rewritten as "True". After this, OnGUI's checks see exactly one of the two
		// strings. For example, on a first launch with no key, "True" is stored.
		if (PlayerPrefs.GetString("MusicOn") == "False")
			{
				PlayerPrefs.SetString("MusicOn", "False");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("MusicOn", "True");
				PlayerPrefs.Save();
			}
		// Same normalization for SoundOn. OnGUI later flips this string but does not apply it to
		// any volume itself.
		if (PlayerPrefs.GetString("SoundOn") == "False")
			{
				PlayerPrefs.SetString("SoundOn", "False");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("SoundOn", "True");
				PlayerPrefs.Save();
			}

	}

	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event such as layout, repaint and
	/// input. Every side effect below, including the PlayerPrefs reads and achievement reports,
	/// therefore repeats on each call. The blocks run in a fixed order within one pass: main menu,
	/// quit dialog, objective panels, level grid. A flag changed by a button takes effect in the
	/// same pass for any block that comes after it.
	/// </summary>
	void OnGUI(){
		if (isLoadScreen) {
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), loadingScreen);
			// Font size scales with screen height: on a 1080-pixel-tall screen, 1080 * 0.15 gives
			// 162.
			guiSkin.customStyles [39].fontSize = (int)(Screen.height*0.15f);
			GUI.Label(new Rect (Screen.width * 0.35f, Screen.height * 0.85f,0,0), "LOADING", guiSkin.customStyles [39]);
		} 
		else {
			// Checked before the isQuit test, so the dialog appears in the same pass that Escape
			// is pressed. Pressing Escape again only sets the flag again, so it never closes the
			// dialog.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				isQuit = true;
			}
			if (isQuit == false) {
				if (first == true) {
					GUI.DrawTexture (new Rect (Screen.width * 0.0f, Screen.height * 0.00f, Screen.width, Screen.height), BG);
					GUI.skin.button = play;
					// GUILayout.Button is given no explicit style, so it uses the play style just
					// assigned to GUI.skin.button. Its click result is ignored.
					GUILayout.Button (p);

					//Start level button
					if (GUI.Button (new Rect (Screen.width * 0.065f, Screen.height * 0.57f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [1])) {
						level = true;
						PlayerPrefs.SetInt ("Load", 1);
					}
					if (GUI.Button (new Rect (Screen.width * 0.065f, Screen.height * 0.69f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [3])) {
						// When running in the Windows editor, pressing share opens nothing.
						if(Application.platform != RuntimePlatform.WindowsEditor)
							Application.OpenURL ("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.deer.sniper.hunter");
					}
					if (GUI.Button (new Rect (Screen.width * 0.065f, Screen.height * 0.82f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [18])) {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
					}
						

					//Music and sound controls
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						// Only one of the two music buttons exists in a pass, chosen by the stored
						// string: style 6 while music is on, style 7 while it is off, both in the
						// same rect. AudioListener.volume is global, so muting here silences every
						// AudioSource, sound effects included.
						if (GUI.Button (new Rect (Screen.width * 0.83f, Screen.height * 0.05f, Screen.width * 0.08f, Screen.height * 0.115f), string.Empty, guiSkin.customStyles [6])) {
							music_disable = false;
							sound_disable = true;
							PlayerPrefs.SetString ("MusicOn", "False");
							AudioListener.volume = 0.0f;  
						}
					} else if (GUI.Button (new Rect (Screen.width * 0.83f, Screen.height * 0.05f, Screen.width * 0.08f, Screen.height * 0.115f), string.Empty, guiSkin.customStyles [7])) {
						// Restores full volume; the listener volume runs from 0 to 1.
						AudioListener.volume = 1.0f; 
						PlayerPrefs.SetString ("MusicOn", "True");
						music_disable = true;
						sound_disable = true;
					}
					if (PlayerPrefs.GetString ("SoundOn") == "True") {
						// The sound toggle only flips the stored SoundOn string and saves it at
						// once. It changes no volume in this class.
						if (GUI.Button (new Rect (Screen.width * 0.83f, Screen.height * 0.2f, Screen.width * 0.08f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [4])) {
							PlayerPrefs.SetString ("SoundOn", "False");
							PlayerPrefs.Save ();
							sound_disable = true;
						}
					} else if (GUI.Button (new Rect (Screen.width * 0.83f, Screen.height * 0.2f, Screen.width * 0.08f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [5])) {
						PlayerPrefs.SetString ("SoundOn", "True");
						PlayerPrefs.Save ();
						sound_disable = true;
					}
			
					if(GUI.Button(new Rect(Screen.width*0.83f,Screen.height*0.35f,Screen.width*0.08f,Screen.height*0.11f),string.Empty,guiSkin.customStyles[32]))
					{
						// If the player is not signed in, the press only starts authentication and
						// discards the result. The achievements screen opens on a later press,
						// once authenticated.
						if(Social.localUser.authenticated)
						{
							Social.ShowAchievementsUI();
						}
						else
						{
							Social.localUser.Authenticate(success => {});
						}		
					}
					// Runs on every OnGUI call while the main menu shows and the user is signed
					// in. For each level whose LevelNCompleted key is 1, it reports 100 percent
					// again, which marks that achievement complete. The callbacks are empty, so a
					// failed report is neither logged nor retried here, only re-sent on the next
					// call.
					if(Social.localUser.authenticated)
					{
						if(PlayerPrefs.GetInt("Level1Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level2Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_2", 100, success => {});
						}
						if(PlayerPrefs.GetInt("Level3Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_3",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level4Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_4",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level5Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_5",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level6Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_6",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level7Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_7",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level8Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_8",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level9Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_9",100, success => {});
						}
						if(PlayerPrefs.GetInt("Level10Completed")==1)
						{
							Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_10",100, success => {});
						}
					}
				
					// Same sign-in-then-press-again pattern as the achievements button, opening
					// the leaderboard UI instead.
					if(GUI.Button(new Rect(Screen.width*0.83f,Screen.height*0.5f,Screen.width*0.08f,Screen.height*0.11f),string.Empty,guiSkin.customStyles[33]))
					{
						if(Social.localUser.authenticated)
						{
							Social.ShowLeaderboardUI();
						}
						else
						{
							Social.localUser.Authenticate(success => {});
						}		
					}

				}
				// Sits outside the first block, so the play-styled layout button is drawn on every
				// pass without the dialog, over panels and the grid too. While first is true it is
				// drawn twice in one pass.
				GUI.skin.button = play;
				GUILayout.Button (p);
			}
			if (isQuit == true) {
				// The quit dialog is drawn over whatever the main-menu block drew earlier in this
				// pass.
				GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.8f), Quit);
				if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.40f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [13])) {
					// Exits the built application; in the editor Application.Quit has no effect.
					Application.Quit ();
				}

				if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.57f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [12])) {
					// Cancel only clears isQuit. The screen flags were left untouched, so the
					// previous screen comes back on the next pass.
					isQuit = false;
				}
				GUI.skin.button = play;
				GUILayout.Button (p);
				// Returning here skips the panels and the grid while the dialog is up, so none of
				// their buttons can be pressed behind it.
				return;
			}

			// Objective panel for level 1. Every panel block has the same shape: the shared
			// background, the level's strip, a play button that schedules the load, and a back
			// button.
			if (start == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective1);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					// Invoke waits 2 seconds before LoadLevel1 runs, and the panel stays live in
					// the meantime, so each extra press schedules another call.
					Invoke ("LoadLevel1", 2);
				}
				// Back returns to the main menu, not to the level grid: level is cleared and first
				// is restored.
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start = false;
				}

			}
			if (start1 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.3f, Screen.height * 0.04f), objective2);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					// start1 maps to level 2. Each later flag startN maps to level N+1, up to
					// start9 and LoadLevel10.
					Invoke ("LoadLevel2", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start1 = false;
				}
			}
			if (start2 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.3f, Screen.height * 0.04f), objective3);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					// start2 shows objective3 and loads scene 3 after the same 2-second delay.
					Invoke ("LoadLevel3", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start2 = false;
				}
			}
			if (start3 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective4);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					Invoke ("LoadLevel4", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start3 = false;
				}
			}
			if (start4 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective5);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					Invoke ("LoadLevel5", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start4 = false;
				}
			}
			if (start5 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective6);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					Invoke ("LoadLevel6", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start5 = false;
				}
			}
			if (start6 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f),objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective7);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					// start6 shows objective7 and schedules LoadLevel7.
					Invoke ("LoadLevel7", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start6 = false;
				}
			}
			if (start7 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective8);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					Invoke ("LoadLevel8", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start7 = false;
				}
			}
			if (start8 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective9);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					Invoke ("LoadLevel9", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start8 = false;
				}
			}
			if (start9 == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), objective);
				GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.40f, Screen.width * 0.30f, Screen.height * 0.04f), objective10);
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [8])) {
					// Last panel: start9 shows objective10 and schedules LoadLevel10.
					Invoke ("LoadLevel10", 2);
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles [9])) {
					level = false;
					first = true;
					start9 = false;
				}

			}

			// The level grid has five cells per row, with rows at 20 and 55 percent of screen
			// height. The cells sit at 0.10, 0.27, 0.44, 0.61 and 0.78 of the width, so level 1
			// takes the top-left cell and level 10 the bottom-right.
			if (level == true) {
				first = false;
				GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0.00f, Screen.width, Screen.height), BG2);

				// Level N is unlocked only when LevelSelN holds exactly N. A missing key reads as
				// 0 and stays locked. For example, LevelSel4 = 4 opens the fourth cell, while
				// LevelSel4 = 3 leaves it locked.
				int l2 = PlayerPrefs.GetInt ("LevelSel2");
				int l3 = PlayerPrefs.GetInt ("LevelSel3");
				int l4 = PlayerPrefs.GetInt ("LevelSel4");
				int l5 = PlayerPrefs.GetInt ("LevelSel5");
				int l6 = PlayerPrefs.GetInt ("LevelSel6");
				int l7 = PlayerPrefs.GetInt ("LevelSel7");
				int l8 = PlayerPrefs.GetInt ("LevelSel8");
				int l9 = PlayerPrefs.GetInt ("LevelSel9");
				int l10 = PlayerPrefs.GetInt ("LevelSel10");
				
				// Locked cells are drawn as style-17 buttons whose click result is ignored, so
				// pressing them does nothing.
				if (l2 != 2) {
					GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l3 != 3) {
					GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l4 != 4) {
					GUI.Button (new Rect (Screen.width * 0.61f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l5 != 5) {
					GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l6 != 6) {
					GUI.Button (new Rect (Screen.width * 0.10f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l7 != 7) {
					GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l8 != 8) {
					GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l9 != 9) {
					GUI.Button (new Rect (Screen.width * 0.61f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				if (l10 != 10) {
					GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [17]);
				}
				// Level 1 has no LevelSel key; its cell depends only on i.
				if (i == 0) {
					if	(i == 0 && GUI.Button (new Rect (Screen.width * 0.10f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [19])) {
						start = true;
						level = false;
					}
				}
				if (l2 == 2) {
					// An unlocked cell sets the matching panel flag, here start1 for level 2. The
					// panel blocks sit above this block, so the panel first draws on the next
					// pass. first is already false, so the menu stays hidden.
					if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [21])) {
						start1 = true;
						level = false;
					}
				}
				if (l3 == 3) {
					if (GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [22])) {
						start2 = true;
						level = false;
					}
				}
				if (l4 == 4) {
					if (GUI.Button (new Rect (Screen.width * 0.61f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [23])) {
						start3 = true;
						level = false;
					}
				}
				if (l5 == 5) {
					if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.20f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [24])) {
						start4 = true;
						level = false;
					}
				}
				if (l6 == 6) {
					if (GUI.Button (new Rect (Screen.width * 0.10f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [25])) {
						start5 = true;
						level = false;
					}
				}
				if (l7 == 7) {
					if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [26])) {
						start6 = true;
						level = false;
					}
				}
				if (l8 == 8) {
					if (GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [27])) {
						start7 = true;
						level = false;
					}
				}
				if (l9 == 9) {
					if (GUI.Button (new Rect (Screen.width * 0.61f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [28])) {
						start8 = true;
						level = false;
					}
				}
				if (l10 == 10) {
					if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.26f), string.Empty, guiSkin.customStyles [29])) {
						start9 = true;
						level = false;
					}
				}
				
				
				// Back from the grid goes to the main menu; no panel flag is touched.
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.87f, Screen.width * 0.12f, Screen.height * 0.06f), string.Empty, guiSkin.customStyles [20])) {
					level = false;
					first = true;
				}
			}
		}

	}
	/// <summary>
	/// Scene loaders called by Invoke from the objective panels. LoadLevelN loads scene N. Load runs
	/// first so the next GUI pass draws the loading screen instead of the menu. A scene object named
	/// "AdCallerObject" with an AdCallerScript must exist. Otherwise Find or GetComponent yields
	/// null, the call throws, and the level never loads while the loading screen stays up.
	/// </summary>
	void LoadLevel1()
	{
		Load ();
		// destroyBanner is called before the scene switch is requested, inside the same Invoke
		// callback as Load.
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		// The argument is a build index, so build scenes 1 to 10 must be the levels in order,
		// matching LoadLevel1 to LoadLevel10.
		Application.LoadLevel (1);
	}
	void LoadLevel2()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (2);
	}
	void LoadLevel3()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (3);
	}
	void LoadLevel4()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (4);
	}
	void LoadLevel5()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (5);
	}
	void LoadLevel6()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (6);
	}
	void LoadLevel7()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (7);
	}
	void LoadLevel8()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (8);
	}
	void LoadLevel9()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (9);
	}
	void LoadLevel10()
	{
		Load ();
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
		Application.LoadLevel (10);
	}

	/// <summary>
	/// Nothing in this class clears the flag again; only Start on a newly started instance sets it
	/// back to false.
	/// </summary>
	void Load()
	{
		isLoadScreen = true;
	}
}
