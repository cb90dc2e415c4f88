/*
 * Runs the game's whole front end with Unity's immediate-mode OnGUI: splash logos, main menu,
 * settings, tutorial pages, save and load lists, and confirmation dialogs. It also builds, pauses,
 * resumes and tears down the in-game camera that carries MainScript. Screens are keys in the
 * menuState hashtable and are switched one at a time. ChangeMenuState records a destination in
 * theFinalState and an outgoing slide target through MoveEverything. Update then slides
 * MASTER_X/MASTER_Y to that target and calls StateChanged, which swaps the flags and sets an
 * incoming offset that Update eases back to zero. Every widget is drawn, hit-tested and dispatched
 * by string name each GUI event, and mouseNotPressed acts as a shared click debounce.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System;

/// <summary>
/// Uses the AudioSource (this.audio, the menu music) and the Camera on its own GameObject. It
/// deactivates that GameObject while a game is playing, and OpenPauseMenu or QuitToMenu activate it
/// again.
/// </summary>
public class MainMenuController : MonoBehaviour {

    /// <summary>
    /// Public, but Awake always recomputes it from the runtime platform, so a value set in the
    /// Inspector is overwritten.
    /// </summary>
    public bool isMobileDevice;
    
	/// <summary>
	/// Filled from the settings node by loadNow, replaced by
	/// optionDialogueSpeeds[optionDialogueSpeedSetting] when settings are confirmed, and written
	/// back by saveNow.
	/// </summary>
	public float textSpeed = 1.0f;

	public Texture backgroundTexture;
	public Texture blackPixel;
    public Texture whitePixel;
    public Texture publisherLogo;
    public Texture developerLogo;

	/// <summary>
	/// Sprite atlas drawn through PaintPart. Its source rects are in UV space with the origin at
	/// the bottom, so rows are addressed as buttons.height - gridSize*n: n = 1 is the top 32-pixel
	/// row, n = 2 the next one down.
	/// </summary>
	public Texture buttons;
	public Texture buttonTexts;
	public Texture tutorialTexts;
	public Texture loadingTexture;
	public Texture menuCursor;

	/// <summary>
	/// Stretched over the letterbox margins by DrawBoxes.
	/// </summary>
	public Texture boxPixel;

	//for moving the buttons along
	private float MASTER_X;
	/// <summary>
	/// MASTER_X/MASTER_Y form the slide offset added to every sliding widget; zero means the
	/// current screen is at rest.
	/// </summary>
	private float MASTER_Y;
	/// <summary>
	/// TARGET_MASTER_X/Y is where the outgoing screen slides to while a state change is running. A
	/// zero component is left untouched by Update's movement code.
	/// </summary>
	private float TARGET_MASTER_X;
	private float TARGET_MASTER_Y;

	//the sizes
	private int gridSize = 32;
    /// <summary>
    /// Virtual 320x200 canvas. All layout is in these units and GUI.matrix scales it to the real
    /// viewport; screenWidth is also the slide distance used by MoveEverything.
    /// </summary>
    private int screenWidth = 320;
    private int screenHeight = 200;
    private float screenWidthHalve = 160;
    private float screenHeightHalve = 100;

	//for the menu states
	private Hashtable menuState;
	private Hashtable menuButtons;
	/// <summary>
	/// currentState is the flag that is true in menuState. previousState is the screen left most
	/// recently, used by the No button and by ESC.
	/// </summary>
	private string currentState;
	private string previousState;

	//for help
	private int tutorialState = 1;
	/// <summary>
	/// NextTutorial returns to Options once tutorialState reaches tutorialAmount-1 (7).
	/// </summary>
	private int tutorialAmount = 8;

	//for the option slots
	private bool[] tempOption = new bool[3];
	public bool optionMusic = true;
	public bool optionSFX = true;
	public bool optionHidepause = false;

	/// <summary>
	/// Five multipliers filled in Awake; the dialogue speed setting (0..4) indexes into them.
	/// </summary>
	public float[] optionDialogueSpeeds = new float[5];
	public int optionDialogueSpeedSetting = 4;
	private int tempDialogueSpeedSetting = 4;

	//some small vars
	private float timeSinceStart;
	/// <summary>
	/// Seconds the left mouse button has been up, summed in Update. Most actions require it to
	/// exceed 0.05 and reset it to 0, so a single press cannot fire twice or carry over into the
	/// next screen.
	/// </summary>
	private float mouseNotPressed;
	private Vector2 mouseAt;
	/// <summary>
	/// fadeValue is the alpha of the black overlay drawn over the background. fadeDirection true
	/// raises it to 1 and false lowers it to 0, at 4 per second (0.25 s for a full fade).
	/// </summary>
	private float fadeValue;
	private bool fadeDirection;
	private int wideButtonWidth = 113;
	private int normalButtonWidth = 97;
	private int smallButtonWidth = 55;
	private int tinyButtonWidth = 43;
	/// <summary>
	/// Index of the first visible save row. UpdateSaveList sets it to Count-4, clamped at 0, so a
	/// refreshed list starts scrolled to the end; for example, 6 saves give 2.
	/// </summary>
	private int listIndex;
	/// <summary>
	/// TextInput stops appending at 17 characters, and AddNewSave truncates to the same length.
	/// </summary>
	private int saveNameMaxLength = 17;
	private bool savedGameExists;
	private int deleteID;

	//the save list
	private ArrayList saveGames;
	/// <summary>
	/// saveGames and saveNumbers are parallel lists filled by UpdateSaveList from columns 1 and 0
	/// of IOManager.getSaveFileNames. The same index gives a save's display name and the id that
	/// IOManager calls take.
	/// </summary>
	private ArrayList saveNumbers;

	//for the new save name
	private string newSaveName = " -- NEW SAVE -- ";

	//for the textures to be shown
	private float native_width = 320f;
	/// <summary>
	/// Divisors for rx/ry in OnGUI: real viewport size divided by 320x200.
	/// </summary>
	private float native_height = 200f;

	//audio
	public GUISkin menuSkin;
	public AudioClip sfxButtonNormal;
	public AudioClip sfxButtonScroll;
	public AudioClip sfxButtonError;
	public AudioClip sfxButtonBack;
	public AudioClip logoAppear;

	//for the change and final state
	private bool changingState = false;
	/// <summary>
	/// rx/ry are the horizontal and vertical scale from virtual units to real pixels, recomputed on
	/// every OnGUI call.
	/// </summary>
	private float rx;
	private float ry;

	/// <summary>
	/// Holds the first instance only; later instances leave it unchanged.
	/// </summary>
	public static MainMenuController instance;

	/// <summary>
	/// Destination of the running or most recent transition. ChangeMenuState ignores a request
	/// equal to it, and StateChanged switches to it on arrival.
	/// </summary>
	private string theFinalState;
	/// <summary>
	/// When true, StateChanged copies tempOption into the real options and calls saveNow.
	/// </summary>
	private bool saveChanges = false;
	/// <summary>
	/// Guards the loading screen so StartGame or LoadGame fires once per stay, and tells LoadGame
	/// whether a game is already built.
	/// </summary>
	private bool gameStarted = false;
	/// <summary>
	/// atBottom and atTop are recomputed on every draw by PrankListSave or PrankListLoad. Update
	/// reads them to block wheel scrolling past either end.
	/// </summary>
	private bool atBottom = false;
	private bool atTop = true;

	private AudioListener myAudioListener;

	/// <summary>
	/// True only when no transition is running and both slide offsets have settled at exactly zero;
	/// button clicks, ESC and wheel scrolling need it.
	/// </summary>
	private bool canClick = true;
	/// <summary>
	/// Allows one list step per wheel gesture. It is cleared once the wheel axis reads zero again
	/// or scrolling is not allowed.
	/// </summary>
	private bool wheelRegistered = false;

	/// <summary>
	/// True while a game camera (_cam) exists, either playing or paused behind this menu.
	/// </summary>
	private bool isGameRunning;

	/// <summary>
	/// Instance of the prefabs/Camera prefab that carries MainScript, created by StartGame or
	/// LoadGame and destroyed on quit, restart or reload.
	/// </summary>
	private GameObject _cam;
	public AudioSource sfxSource;

	/// <summary>
	/// On mobile the main menu buttons move down 18 units, since the quit button is not drawn
	/// there.
	/// </summary>
	private float mobilePushY;

	/// <summary>
	/// Seconds the loading screen stays up before the game is built. It is counted down in OnGUI
	/// and reset to 1 afterwards.
	/// </summary>
	private float loadingDelay = 1f;

	//for inScrollableState
	private bool inScrollableState;

	/// <summary>
	/// Order matters: settings are loaded before the temp copies are taken, so the Options screen
	/// opens with the stored values. Music volume starts at zero so the splash can fade it in.
	/// </summary>
	void Awake()
	{
		if(!instance)
		{
			instance = this;
		}

		isMobileDevice = false;

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			isMobileDevice = true;
		}

		if(!isMobileDevice)
		{
			// The hardware cursor is hidden on desktop; OnGUI draws menuCursor in its place while
			// showMouse is set.
			Screen.showCursor = false;
		}

		inScrollableState = false;

		isGameRunning = false;
		// Runs before loadNow and UpdateSaveList, which both query IOManager.
		IOManager.startNow();

		// 40 fps matches the fixed 0.025 s step Update uses while Time.timeScale is 0.
		Application.targetFrameRate = 40;

		if(!myAudioListener)
		{
			myAudioListener = this.gameObject.GetComponent<AudioListener>();
		}

		this.audio.volume = 0f;

		if(isMobileDevice)
		{
			mobilePushY = 18f;
		}
		else
		{
			mobilePushY = 0f;
		}

		//make the menustate comebackable thing
		menuState = new Hashtable();
		// Every state that OnGUI tests must be registered here. Hashtable returns null for a
		// missing key, and calling Equals on that null throws.
		menuState.Add("Splash", true);
		menuState.Add("Main", false);
		menuState.Add("Options", false);
		menuState.Add("Tutorial", false);
		menuState.Add("QuitConfirm", false);
		menuState.Add("OverwriteConfirm", false);
		menuState.Add("DeleteConfirm", false);
		menuState.Add("NewGameConfirm", false);
		menuState.Add("Load", false);
		menuState.Add("Save", false);
		menuState.Add("CannotSave", false);
		//invisible menustates
		menuState.Add("LoadingScreen", false);
		menuState.Add("GameSaved", false);
		menuState.Add("About", false);

		currentState = "Splash";

		optionDialogueSpeedSetting = 2;

		loadNow();

		// The working copies start equal to the loaded settings, so opening Options and cancelling
		// changes nothing.
		tempOption[0] = optionHidepause;
		tempOption[1] = optionMusic;
		tempOption[2] = optionSFX;
		tempDialogueSpeedSetting = optionDialogueSpeedSetting;

		// Each speed setting picks one of these five values; for example, setting 2 gives
		// textSpeed 1.
		optionDialogueSpeeds[0] = 2.75f;
		optionDialogueSpeeds[1] = 1.5f;
		optionDialogueSpeeds[2] = 1f;
		optionDialogueSpeeds[3] = 0.75f;
		optionDialogueSpeeds[4] = 0.5f;

		// Fills the save lists so the Continue and Load buttons can be enabled on the first menu
		// draw.
		UpdateSaveList();

		if(!optionMusic)
		{
			audio.Stop();
		}
	}

	/// <summary>
	/// Done in Start rather than Awake so every Awake in the scene has run first and Audio.instance
	/// can be assigned by then.
	/// </summary>
	private void Start()
	{
		if(Audio.instance)
		{
			Audio.instance.UpdateMutes();
		}
	}


	/// <summary>
	/// Rebuilds both parallel lists from scratch on each call. On a null or empty result the lists
	/// stay empty, and savedGameExists and listIndex keep their earlier values.
	/// </summary>
	private void UpdateSaveList()
	{
		saveGames = new ArrayList();
		saveNumbers = new ArrayList();
		
		string[,] theSaveAmounts = IOManager.getSaveFileNames();

		if(theSaveAmounts != null && theSaveAmounts.GetLength(0) > 0)
		{
			for(int i = 0; i<theSaveAmounts.GetLength(0); i++)
			{
				saveGames.Add(theSaveAmounts[i,1]);
				saveNumbers.Add(theSaveAmounts[i,0]);
			}
		}
		
		if(saveGames != null && saveGames.Count > 0)
		{
			savedGameExists = true;
			// Opens the list at its end: with 6 saves, listIndex is 2 and the Load screen shows
			// ids 2 to 5.
			listIndex = Mathf.Max(0, saveGames.Count-4);
		}
	}

	/// <summary>
	/// Called to bring the menu back over a running game. It reactivates this object, returns
	/// AspectUtility to this camera, refreshes the saves and restores music volume.
	/// </summary>
	public void OpenPauseMenu()
	{
		this.gameObject.SetActive(true);
		
		if(!isMobileDevice)
		{
			showMouse = true;
		}
		AspectUtility.ChangeCamera(this.camera);
		UpdateSaveList();
		
		isGameRunning = true;
		
		//counter to get the mouse pushdvalues working
		mouseNotPressed = 1f;
		this.audio.volume = 1f;

		if(!optionMusic)
		{
			audio.Stop();
		}
	}

	/// <summary>
	/// Returns from a running game to the title menu. Any game camera is cleared through
	/// MainScript.deleteEverything before it is destroyed.
	/// </summary>
	public void QuitToMenu()
	{
		this.gameObject.SetActive(true);
		
		AspectUtility.ChangeCamera(this.camera);

		if(isGameRunning && _cam)
		{
			_cam.GetComponent<MainScript>().deleteEverything();
			Destroy(_cam);
		}
		
		if(!isMobileDevice)
		{
			showMouse = true;
		}
		isGameRunning = false;
		gameStarted = false;
		// Setting the destination to the current screen makes ChangeMenuState ignore a request for
		// that screen and accept any other.
		theFinalState = currentState;

		UpdateSaveList();

		this.audio.volume = 1f;

		if(!optionMusic)
		{
			audio.Stop();
		}
	}

	/// <summary>
	/// Save-list row being clicked or edited. The value saveGames.Count or higher marks the
	/// new-save slot, as AddNewSave checks.
	/// </summary>
	private int editID;
	private bool editingSaveName;
	/// <summary>
	/// Draws the texture cursor in OnGUI. It stays off on mobile and on the loading screen.
	/// </summary>
	private bool showMouse;

	/// <summary>
	/// Frame time that keeps running while the game is paused (Time.timeScale 0), so menu animation
	/// and timers still advance.
	/// </summary>
	float myDeltaTime;

	/// <summary>
	/// fromLoadGame and fromLoadID choose what the loading screen does when its delay ends:
	/// LoadGame(fromLoadID) or StartGame.
	/// </summary>
	private bool fromLoadGame = false;
	private int fromLoadID;

	/// <summary>
	/// Per frame: advances the timers and fades, runs the splash white-flash timeline, handles ESC
	/// and save-name typing, drives the slide animation, and turns the wheel into list scrolling.
	/// OnGUI draws with the values set here.
	/// </summary>
	void Update () 
	{
		// Hidden again every frame on desktop, in case anything else shows the cursor.
		if(Screen.showCursor && !isMobileDevice)
		{
			Screen.showCursor = false;
		}

		//or do the deltaTime if we are not paused
		if(Time.timeScale != 0f)
		{
			myDeltaTime = Time.deltaTime;
		}
		else
		{
			// Time.deltaTime is scaled to 0 while paused, so a fixed 1/40 s matching the target
			// frame rate is used instead.
			myDeltaTime = 0.025f;
		}

		//for the mouseclicks
		if(!Input.GetButton("Mouse0"))
		{
			// Grows only while the button is up and is never reset here; the actions reset it. It
			// therefore measures release time since the last accepted action.
			mouseNotPressed += myDeltaTime;
		}

		//for fadein and out
		if(fadeDirection)
		{
			fadeValue = Mathf.Min(fadeValue+myDeltaTime*4, 1f);
		}
		else
		{
			fadeValue = Mathf.Max(fadeValue-myDeltaTime*4, 0f);
		}

		//check if splash is on, if so keep counting
		if(menuState["Splash"].Equals(true))
		{
			// White-flash timeline: clears over 0–1 s, whitens over 2–3, clears over 3–4, whitens
			// over 5–6 and clears over 6–7. At t = 2.5, whiteValue is 0.5. ShowSplashScreens swaps
			// images at 3 s and 6 s, when the screen is fully white. Between windows the last
			// value is kept.
			if(timeSinceStart < 1f)
			{
				whiteValue = Mathf.Max(1f-timeSinceStart, 0f);
			}
			else if(timeSinceStart > 2f && timeSinceStart < 3f)
			{
				whiteValue = Mathf.Min(timeSinceStart-2f, 1f);
			}
			else if(timeSinceStart > 3f && timeSinceStart < 4f)
			{
				whiteValue = Mathf.Max(4f-timeSinceStart, 0f);
			}
			else if(timeSinceStart > 5f && timeSinceStart < 6f)
			{
				whiteValue = Mathf.Min(timeSinceStart-5f, 1f);
			}
			else if(timeSinceStart > 6f && timeSinceStart < 7f)
			{
				whiteValue = Mathf.Max(7f-timeSinceStart, 0f);
			}

			timeSinceStart += myDeltaTime;
		}

		//for the ESC key
		if(editingSaveName)
		{
			// Typed characters are applied before the cancel check, so keys from this frame still
			// reach the buffer before a click or ESC cancels editing.
			TextInput();

			if(Input.GetButton("Mouse0") || Input.GetButton("Mouse1") || Input.GetButtonDown("ESC"))
			{
				CancelTextInput();
			}
		}
		else if(Input.GetButtonDown("ESC") && menuState["LoadingScreen"].Equals(false) && canClick)
		{
			// ESC only goes back when no transition is running and the loading screen is not up.
			GoPreviousState();
		}

		//for the sliding of the menus
		if(!changingState)
		{
			// if no overwrites
			if(MASTER_X > 0) 
			{
				// At rest, both offsets move toward zero at 1000 units per second, so a full
				// 320-unit slide-in takes 0.32 s. Clamping with Max/Min lands on exactly 0, which
				// the canClick equality test relies on.
				MASTER_X = Mathf.Max(0, MASTER_X-myDeltaTime*1000);
			}
			else if(MASTER_X < 0)
			{
				MASTER_X = Mathf.Min(0, MASTER_X+myDeltaTime*1000);
			}
			
			if(MASTER_Y > 0) 
			{
				MASTER_Y = Mathf.Max(0, MASTER_Y-myDeltaTime*1000);
			}
			else if(MASTER_Y < 0)
			{
				MASTER_Y = Mathf.Min(0, MASTER_Y+myDeltaTime*1000);
			}
			
			if(MASTER_X == 0 && MASTER_Y == 0)
			{
				canClick = true;
			}
			else
			{
				canClick = false;
			}
		}
		else
		{
			//if overwrites occur
			canClick = false;

			// Each axis moves only toward a non-zero target. For example, target (-320, 0) from
			// (0, 0) moves X down 1000 units per second and leaves Y alone.
			if(TARGET_MASTER_X < 0) 
			{
				if(MASTER_X > TARGET_MASTER_X)
				{
					MASTER_X = Mathf.Max(TARGET_MASTER_X, MASTER_X-myDeltaTime*1000);
				}
			}
			else if(TARGET_MASTER_X > 0)
			{
				if(MASTER_X < TARGET_MASTER_X)
				{
					MASTER_X = Mathf.Min(TARGET_MASTER_X, MASTER_X+myDeltaTime*1000);
				}
			}
			
			if(TARGET_MASTER_Y < 0) 
			{
				if(MASTER_Y > TARGET_MASTER_Y)
				{
					MASTER_Y = Mathf.Max(TARGET_MASTER_Y, MASTER_Y-myDeltaTime*1000);
				}
			}
			else if(TARGET_MASTER_Y > 0)
			{
				if(MASTER_Y < TARGET_MASTER_Y)
				{
					MASTER_Y = Mathf.Min(TARGET_MASTER_Y, MASTER_Y+myDeltaTime*1000);
				}
			}

			//check if movement is finished
			if(MASTER_X == TARGET_MASTER_X && MASTER_Y == TARGET_MASTER_Y)
			{
				// The same clamping makes the equality exact when the target is reached, so
				// StateChanged runs once and clears changingState.
				StateChanged();
			}
			else
			{
				inScrollableState = false;
			}
		}

		//for the mouse scrolls
		if(Input.GetAxis("Wheel") != 0 && canClick && inScrollableState)
		{
			//fore the mousewheel
			if(!wheelRegistered)
			{
				// Positive wheel input scrolls up (listIndex--) unless atTop; negative scrolls
				// down unless atBottom. Starting a scroll also cancels save-name editing.
				wheelRegistered = true;
				if(Input.GetAxis("Wheel") > 0)
				{
					if(atTop == false)
					{
						ScrollTheList("up");

						//if some text is written when this seen, cancel the textinput
						if(editingSaveName)
						{
							CancelTextInput();
						}
					}
				}
				else if(atBottom == false)
				{
					ScrollTheList("down");

					//if some text is written when this seen, cancel the textinput
					if(editingSaveName)
					{
						CancelTextInput();
					}
				}
			}
		}
		else
		{
			// Cleared whenever the wheel is idle or scrolling is blocked, so the next gesture
			// counts again.
			wheelRegistered = false;
		}
	}

	/// <summary>
	/// Switches straight to Main with no slide and no change to theFinalState or the offsets.
	/// Called from OnDisable so the menu reopens on Main.
	/// </summary>
	private void ForceMain()
	{
		menuState[currentState] = false;
		currentState = "Main";
		menuState[currentState] = true;
		
		fadeDirection = false;
	}

	/// <summary>
	/// Runs when the outgoing slide arrives. MoveEverything must run before currentState is
	/// updated, because the incoming direction depends on the screen being left. The Options
	/// commit-or-revert choice also reads the old currentState.
	/// </summary>
	private void StateChanged()
	{
		changingState = false;
	
		if(theFinalState == "Main")
		{
			// Main clears the black overlay; other screens except Save and Load fade it in to dim
			// the background behind them.
			fadeDirection = false;
			
			this.audio.volume = 1f;
		}
		else if(theFinalState == "Save" || theFinalState == "Load")
		{
			// Only Save and Load enable wheel scrolling.
			inScrollableState = true;
		}
		else
		{
			inScrollableState = false;
			fadeDirection = true;
		}
		
		// Stops a button still held from the last screen from firing on the new one.
		mouseNotPressed = 0f;
		
		MoveEverything(theFinalState, true);
		
		if(saveChanges)
		{
			// Ok from Options: commit the working copies, derive textSpeed (setting 4 gives 0.5),
			// persist and refresh the mutes.
			optionHidepause = tempOption[0];
			optionMusic = tempOption[1];
			optionSFX = tempOption[2];
			optionDialogueSpeedSetting = tempDialogueSpeedSetting;
			
			textSpeed = optionDialogueSpeeds[optionDialogueSpeedSetting];
			
			saveNow();	
			
			if(Audio.instance)
			{
				Audio.instance.UpdateMutes();
			}
		}
		else if(currentState == "Options" && theFinalState == "Main")
		{
			// Cancel or ESC from Options: if music was toggled, playback is set back to the stored
			// setting, and the working copies are reset to the stored values.
			if(optionMusic != tempOption[1])
			{
				MuteMusic(!optionMusic);
			}
			
			
			tempOption[0] = optionHidepause;
			tempOption[1] = optionMusic;
			tempOption[2] = optionSFX;
			tempDialogueSpeedSetting = optionDialogueSpeedSetting;
		}
		
		// An unregistered destination still slides in, but the flags and currentState stay as they
		// were.
		if(menuState.ContainsKey(theFinalState))
		{
			menuState[currentState] = false;
			menuState[theFinalState] = true;
			
			previousState = currentState;
			currentState = theFinalState;
		}
	}
	
	/// <summary>
	/// Turns the pair (screen being left, newState) into a direction word. With comingIn false it
	/// sets the outgoing TARGET; with comingIn true it sets the starting offset that Update eases
	/// to zero. Example, Main to Options gives "left": the old screen slides to X = +320, then
	/// Options starts at X = -320 and slides in. Unmatched pairs default to "right".
	/// </summary>
	private void MoveEverything(string newState, bool comingIn)
	{
		string incState = "right";
		
		if(newState == "Main")
		{
			incState = "up";
			
			if(currentState == "Options")
			{
				incState = "right";
			}
			else if(currentState == "Save")
			{
				incState = "upleft";
			}
			else if(currentState == "Load")
			{
				incState = "upright";
			}
			else if(currentState == "QuitConfirm")
			{
				incState = "down";
			}
			else if(currentState == "LoadingScreen")
			{
				incState = "";
			}
			else if(currentState == "CannotSave")
			{
				incState = "left";
			}
		}
		else if(newState == "Options")
		{
			incState = "left";
			
			if(currentState == "Tutorial")
			{
				incState = "";
			}
			
			if(currentState == "About")
			{
				incState = "right";
			}
		}
		else if(newState == "About")
		{
			incState = "left";
		}
		else if(newState == "Load")
		{
			incState = "leftdown";
			
			if(currentState.Contains("Confirm"))
			{
				incState = "up";
			}
		}
		else if(newState == "Save")
		{
			incState = "rightdown";
			
			if(currentState.Contains("Confirm"))
			{
				incState = "up";
			}
		}
		else if(newState.Contains("Confirm"))
		{
			incState = "down";
			
			if(newState == "QuitConfirm")
			{
				incState = "up";
			}
		}
		else if(newState == "Tutorial")
		{
			incState = "";
		}
		else if(newState == "LoadingScreen" || newState == "CannotSave")
		{
			incState = "right";
		}
		
		if(comingIn)
		{
			// Entry offsets. Update reduces each non-zero component to zero at 1000 units per
			// second.
			switch(incState)
			{
			case "left":
				MASTER_X = 0f-screenWidth;
				MASTER_Y = 0f;
				break;
			case "upleft":
				MASTER_X = 0f+screenWidth;
				MASTER_Y = 0f+screenWidth;
				break;
			case "upright":
				MASTER_X = 0f-screenWidth;
				MASTER_Y = 0f+screenWidth;
				break;
			case "right":
				MASTER_X = 0f+screenWidth;
				MASTER_Y = 0f;
				break;
			case "up":
				MASTER_Y = 0f+screenWidth;
				MASTER_X = 0f;
				break;
			case "down":
				MASTER_Y = 0f-screenWidth;
				MASTER_X = 0f;
				break;
			case "leftdown":
				MASTER_Y = 0f-screenWidth;
				MASTER_X = 0f+screenWidth;
				break;
			case "rightdown":
				MASTER_Y = 0f-screenWidth;
				MASTER_X = 0f-screenWidth;
				break;
			// An empty direction means no slide: everything snaps to zero.
			case "":
				MASTER_Y = 0f;
				MASTER_X = 0f;
				TARGET_MASTER_Y = 0f;
				TARGET_MASTER_X = 0f;
				break;
			}
		}
		else
		{
			// Exit targets. An empty direction makes target and position both zero, so Update sees
			// arrival on the next frame and switches at once (for example Options to Tutorial).
			switch(incState)
			{
			case "right":
				TARGET_MASTER_X = 0f-screenWidth;
				TARGET_MASTER_Y = 0f;
				break;
			case "left":
				TARGET_MASTER_X = 0f+screenWidth;
				TARGET_MASTER_Y = 0f;
				break;
			case "down":
				TARGET_MASTER_Y = 0f+screenWidth;
				TARGET_MASTER_X = 0f;
				break;
			case "up":
				TARGET_MASTER_Y = 0f-screenWidth;
				TARGET_MASTER_X = 0f;
				break;
			case "upleft":
				TARGET_MASTER_X = 0f-screenWidth;
				TARGET_MASTER_Y = 0f-screenHeight;
				break;
			case "upright":
				TARGET_MASTER_X = 0f+screenWidth;
				TARGET_MASTER_Y = 0f-screenHeight;
				break;
			case "leftdown":
				TARGET_MASTER_Y = 0f+screenWidth;
				TARGET_MASTER_X = 0f-screenWidth;
				break;
			case "rightdown":
				TARGET_MASTER_Y = 0f+screenWidth;
				TARGET_MASTER_X = 0f+screenWidth;
				break;
			case "":
				MASTER_Y = 0f;
				MASTER_X = 0f;
				TARGET_MASTER_Y = 0f;
				TARGET_MASTER_X = 0f;
				break;
			}
		}
	}



	/// <summary>
	/// Shown as is in a GUI.Box on the About screen, with each \n as a line break.
	/// </summary>
	private string aboutText = "Fester Mudd\nCurse of the Gold - Episode 1\n\nVersion 1.0.0\n\n(C) 2013 Example Studio Ltd.\nAll rights reserved.\nPublished by Sample Publishing.";
	
	/// <summary>
	/// ESC handling. By default it returns to previousState. Main asks QuitConfirm, or resumes a
	/// running game except on Android. Options, Load, Save and LoadingScreen go to Main. Splash and
	/// GameSaved map to "", which is ignored. Leaving Tutorial resets its page to 1.
	/// </summary>
	private void GoPreviousState()
	{
		string tempState = previousState;
		
		switch(currentState)
		{
		case "Main":
			tempState = "QuitConfirm";
			break;
		case "Tutorial":
			tutorialState = 1;
			break;
		case "Splash":
			tempState = "";
			break;
		case "GameSaved":
			tempState = "";
			break;
		case "LoadingScreen":
			tempState = "Main";
			break;
		case "Options":
			tempState = "Main";
			break;
		case "Load":
			tempState = "Main";
			break;
		case "Save":
			tempState = "Main";
			break;
		}
		
		if(currentState == "Main" && isGameRunning && Application.platform != RuntimePlatform.Android)
		{
			ContinueGame();
		}
		else if(tempState != "")
		{
			ChangeMenuState(tempState, false, true);
		}
	}

	/// <summary>
	/// While Options or Tutorial is shown, the unconfirmed SFX toggle tempOption[2] decides, so the
	/// toggle is heard at once; elsewhere the stored optionSFX decides. The &amp;&amp; terms bind
	/// before ||.
	/// </summary>
	private void PlaySFX(AudioClip theClip)
	{
		if((currentState == "Options" || currentState == "Tutorial") && tempOption[2] || (currentState != "Options" && currentState != "Tutorial" && optionSFX))
		{
			sfxSource.PlayOneShot(theClip);
		}
	}
	
	/// <summary>
	/// Takes this frame's Input.inputString one character at a time. Backspace removes the last
	/// character, Enter or Return submits a non-empty name through AddNewSave, and any other
	/// character is appended while the name is under saveNameMaxLength.
	/// </summary>
	private void TextInput()
	{
		char theKeyPressed;

		string myString = Input.inputString;

		for(int i = 0; i < myString.Length; ++i) 
		{
			theKeyPressed = myString[i];
			
			if(theKeyPressed == "\b"[0])
			{ //backspace
				if(newSaveName.Length != 0)
				{
					PlaySFX(sfxButtonError);
					newSaveName = newSaveName.Substring(0, newSaveName.Length-1);
				}
			}
			else if(theKeyPressed == "\n"[0] || theKeyPressed == "\r"[0] || Input.GetButtonDown("Enter"))
			{ 
				if(newSaveName.Length > 0)
				{
					AddNewSave(newSaveName);
				}
			}
			else if(newSaveName.Length < saveNameMaxLength && !Input.GetButtonDown("ESC"))
			{
				PlaySFX(sfxButtonScroll);
				newSaveName += theKeyPressed;
			}
		}//end for
	}
	
	/// <summary>
	/// Ends editing and puts the placeholder back in the buffer; the list shows the placeholder for
	/// the new slot and saved names for existing rows.
	/// </summary>
	private void CancelTextInput()
	{
		PlaySFX(sfxButtonError);
		
		newSaveName = "-- NEW SAVE --";
		editingSaveName = false;
	}
	
	/// <summary>
	/// Submits a typed name. A name longer than saveNameMaxLength is cut, for example 20 characters
	/// to 17. Which branch runs depends on whether editID is the new-save slot.
	/// </summary>
	private void AddNewSave(string saveName)
	{
		if(saveName.Length > saveNameMaxLength)
		{
			saveName = saveName.Substring(0, saveNameMaxLength);
		}

		//find it out here
		if(editID >= saveGames.Count)
		{
			//create new save
            IOManager.writeSaveFile(saveName, null);

            // New slot: the file is written without an existing id and the GameSaved notice
            // follows.
            ChangeMenuState("GameSaved", false, true); 
		}
		else
		{
			//overwrite an old
			ChangeMenuState("OverwriteConfirm", false, true);
		}
		
		// The overwrite branch only asks OverwriteConfirm; its Yes button later writes through
		// SaveGame using saveNumbers[editID].
		editingSaveName = false;
		
		UpdateSaveList();
	}
	
	/// <summary>
	/// Resets to Main whenever the object is deactivated, so the next activation starts there.
	/// </summary>
	private void OnDisable()
	{
		ForceMain();
	}

	/// <summary>
	/// AUx/AUy are AspectUtility's letterbox offsets converted to virtual units; draw positions add
	/// them so content lands inside the viewport after GUI.matrix scales it.
	/// </summary>
	private float AUx;
	private float AUy;
	/// <summary>
	/// Alpha of the full-screen white overlay used by the splash timeline.
	/// </summary>
	private float whiteValue;
	/// <summary>
	/// Called for every GUI event (layout, input, repaint). Hit-testing and state changes can run
	/// on any event, while PaintPart and the cursor and box drawing act only on Repaint.
	/// </summary>
	private void OnGUI()
	{
		if(!this.gameObject.activeInHierarchy)
		{
			return;
		}

		//for the display resolution thing
		{
			// Unity's mouse y counts from the bottom and GUI y from the top, so y is flipped
			// against the viewport height.
			mouseAt = new Vector2(AspectUtility.mousePosition.x, AspectUtility.screenHeight-AspectUtility.mousePosition.y);
			
			// For example, an 1280x800 viewport gives rx = ry = 4, so virtual (160, 100) draws at
			// pixel (640, 400).
			rx = AspectUtility.screenWidth / native_width;
			ry = AspectUtility.screenHeight / native_height;
			
			AUx = AspectUtility.xOffset / rx;
			AUy = AspectUtility.yOffset / ry;
		}
		
		GUI.skin = menuSkin;
		GUILayout.BeginArea(new Rect(0f, 0f, AspectUtility.screenWidth, AspectUtility.screenHeight));
		// Every later GUI call in this method is scaled from 320x200 units to the viewport.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		// The splash draws its own images; every other screen draws the background and then the
		// black overlay at fadeValue, before its widgets.
		if(menuState["Splash"].Equals(true))
		{
			ShowSplashScreens();
		}
		else
		{
			//MAIN BACK
			GUI.DrawTexture (new Rect(AUx, AUy, screenWidth, screenHeight), backgroundTexture);
			
			FadeTheBlack();
		}
		
		if(menuState["Main"].Equals(true))
		{
			// Continue is enabled while a game runs (resume) or when any save exists (loads id 0).
			// Save is enabled only while a game runs.
			if(isGameRunning)
			{
				PrankButton("continue", screenWidthHalve, 15f+mobilePushY, "center", true);
			}
			else
			{
				PrankButton("continue", screenWidthHalve, 15f+mobilePushY, "center", savedGameExists);
			}
		
			PrankButton("newGame", screenWidthHalve, 50f+mobilePushY, "center", true);
			PrankButton("save", screenWidthHalve, 85f+mobilePushY, "right", isGameRunning);
			PrankButton("load", screenWidthHalve+2, 85f+mobilePushY, "left", savedGameExists);
			PrankButton("settings", screenWidthHalve, 120f+mobilePushY, "center", true);
			
			if(!isMobileDevice)
			{
				PrankButton("quit", screenWidthHalve, 155f, "center", true);
			}

		}//end mainMenu
		else if(menuState["Options"].Equals(true))
		{
			// Panel backing from the top-left 296x192 region of the buttons atlas, centred and
			// moved by the slide offset.
			PaintPart(buttons, AUx+screenWidthHalve-148f+MASTER_X, AUy+16f+MASTER_Y, 0f, 0f, 296f, gridSize*6);
			
			PrankLabel("settingsTitle", screenWidthHalve, 12, "center");
			
			// Mobile shows a hide-pause toggle where desktop shows the music toggle.
			if(isMobileDevice)
			{
				PrankLabel("settingsPause", screenWidthHalve-92f, 101f, "left");
				PrankLabel("settingsDialogueSpeed", screenWidthHalve-92f, 70f, "left");
				PrankLabel("settingsSFX", screenWidthHalve-92f, 132f, "left");
			}
			else
			{
				PrankLabel("settingsDialogueSpeed", screenWidthHalve-92f, 70f, "left");
				PrankLabel("settingsMusic", screenWidthHalve-92f, 101f, "left");
				PrankLabel("settingsSFX", screenWidthHalve-92f, 132f, "left");
			}
			
			if(isMobileDevice)
			{	
				PrankButton("optionHidepause", screenWidthHalve+50f, 101f, "left", tempOption[0]);
				PrankButton("optionDialogueSpeed", screenWidthHalve+93, 70f, "right", true);
				PrankButton("optionSFX", screenWidthHalve+50f, 132f, "left", tempOption[2]);
			}
			else
			{
				PrankButton("optionDialogueSpeed", screenWidthHalve+93, 70f, "right", true);
				PrankButton("optionMusic", screenWidthHalve+50f, 101f, "left", tempOption[1]);
				PrankButton("optionSFX", screenWidthHalve+50f, 132f, "left", tempOption[2]);
			}
			
			if(isMobileDevice)
			{
				PrankButton("infoButton", 65f, 38f, "left", true);
				PrankButton("howToPlay", screenWidth-67, 38, "right", true);
			}
			else
			{
				PrankButton("infoButton", 65f, 38f, "left", true);
				PrankButton("howToPlay", (screenWidth-67), 38, "right", true);
			}
			
			PrankButton("Ok", screenWidthHalve-10, 165f, "right", true);
			PrankButton("Cancel", screenWidthHalve+10, 165f, "left", true);
		} //end options
		else if(menuState["Tutorial"].Equals(true))
		{
			PrankTutorial();
		} //end tutorial
		else if(menuState["QuitConfirm"].Equals(true))
		{
			PrankLabel("quitConfirmLabel", screenWidthHalve, 80, "center");
			
			PrankButton("Yes", screenWidthHalve-10, 165f, "right", true);
			PrankButton("No", screenWidthHalve+10, 165f, "left", true);
		} //end quitConfirm
		else if(menuState["CannotSave"].Equals(true))
		{
			PrankLabel("cannotSaveLabel", screenWidthHalve, 80, "center");
			
			PrankButton("Back", screenWidthHalve, 165f, "center", true);
		} //end cannotSave
		else if(menuState["NewGameConfirm"].Equals(true))
		{
			PrankLabel("newConfirmLabel", screenWidthHalve, 80, "center");
			
			PrankButton("Yes", screenWidthHalve-10, 165f, "right", true);
			PrankButton("No", screenWidthHalve+10, 165f, "left", true);
		} //end newGameConfirm
		else if(menuState["DeleteConfirm"].Equals(true))
		{
			PrankLabel("deleteConfirmLabel", screenWidthHalve, 80, "center");
			
			if(!changingState)
			{
				// deleteID was set by the trash button that opened this dialog. The name box is
				// hidden while a transition is running.
				GUI.Box (new Rect(AUx+screenWidthHalve-150 + MASTER_X, AUy+120+MASTER_Y, 300, 32), "\"" + saveGames[deleteID] + "\"");
			}
			
			PrankButton("Yes", screenWidthHalve-10, 165f, "right", true);
			PrankButton("No", screenWidthHalve+10, 165f, "left", true);
		} //end deleteConfirm
		else if(menuState["Load"].Equals(true))
		{
			PaintPart(buttons, AUx+screenWidthHalve-148f+MASTER_X, AUy+16f + MASTER_Y, 0f, 0f, 296f, gridSize*6);
			
			PrankLabel("loadTitle", screenWidthHalve, 12, "center");
			PrankButton("Back", screenWidthHalve, 165f, "center", true);
			
			PrankListLoad();
		} //end load
		else if(menuState["Save"].Equals(true))
		{
			PaintPart(buttons, AUx+screenWidthHalve-148f + MASTER_X, AUy+16f + MASTER_Y, 0f, 0f, 296f, gridSize*6);
			PrankLabel("saveTitle", screenWidthHalve, 12, "center");
			PrankButton("Back", screenWidthHalve, 165f, "center", true);
			
			PrankListSave();
		} //end save
		else if(menuState["OverwriteConfirm"].Equals(true))
		{
			PrankLabel("overwriteConfirmLabel", screenWidthHalve, 80, "center");
			
			PrankButton("Yes", screenWidthHalve-10, 165f, "right", true);
			PrankButton("No", screenWidthHalve+10, 165f, "left", true);
			
		} //end overwrite confirm
		else if(menuState["GameSaved"].Equals(true))
		{
			PrankLabel("gamesavedLabel", screenWidthHalve, 80, "center");
			
			if(!changingState)
			{
				GUI.Box (new Rect(AUx+screenWidthHalve-150 + MASTER_X, AUy+120+MASTER_Y, 300, 32), "\"" + newSaveName + "\"");
			}
			
			PrankButton("OkSave", screenWidthHalve, 165f, "center", true);
		}
		else if(menuState["About"].Equals(true))
		{
			GUI.Box (new Rect(AUx+screenWidthHalve-150 + MASTER_X, AUy+20+MASTER_Y, 300, 160), aboutText);
			
			PrankButton("BackInfo", screenWidthHalve, 165f, "center", true);
		}
		else if(menuState["LoadingScreen"].Equals(true))
		{
			// Fades music out at 1 per second while the loading image is shown.
			this.audio.volume = Mathf.Max(0, this.audio.volume-myDeltaTime);
			showMouse = false;
			GUI.DrawTexture (new Rect(AUx, AUy, screenWidth, screenHeight), loadingTexture);
	
			if(!gameStarted)
			{
				// After about loadingDelay, one start runs, guarded by gameStarted. fromLoadGame
				// decides between loading a save and starting fresh.
				if(loadingDelay > 0)
				{
					loadingDelay -= myDeltaTime;
				}
				else
				{
				loadingDelay = 1f;
				gameStarted = true;

					if(fromLoadGame)
					{
						LoadGame(fromLoadID);
					}
					else
					{
						StartGame();
					}
				}
			}
		}
		
		GUILayout.EndArea();
		
		//Cursor
		if(showMouse && Event.current.type.Equals(EventType.Repaint)) 
		{
			// The cursor is drawn after EndArea but still under GUI.matrix, so the pixel mouse
			// position is divided back into virtual units.
			GUI.DrawTexture(new Rect(mouseAt.x/rx+AUx, mouseAt.y/ry+AUy, menuCursor.width, menuCursor.height), menuCursor);
		}
		
		// The margin bars are drawn last so they cover anything that slides past the viewport
		// edges.
		if(Event.current.type.Equals(EventType.Repaint))
		{
			//Create the boxes
			DrawBoxes();
		}
	}
	
	//function for drawing the boxes over the screen. 
	private void DrawBoxes () 
	{
		// Left, right, top and bottom bars in virtual units, each reaching 5 units past the
		// canvas. With AUx = 20, the left bar spans -5 to 20 and the right bar starts at 340.
		GUI.DrawTexture(new Rect(-5, -5, AUx+5, native_height+10), boxPixel);
		GUI.DrawTexture(new Rect(native_width+AUx, -5, AUx+5, native_height+10), boxPixel);
		GUI.DrawTexture(new Rect(-5,-5,native_width+10, AUy+5), boxPixel);
		GUI.DrawTexture(new Rect(-5, native_height+AUy,native_width+10, AUy+5), boxPixel);
    }	

	/// <summary>
	/// Moves listIndex one step, debounced like a click. No bounds are checked here: callers pass
	/// "up" only when atTop is false and "down" only when atBottom is false.
	/// </summary>
	private void ScrollTheList(string direction)
	{
		if(direction == "")
		{
			return;
		}
		else if(mouseNotPressed < 0.05f)
		{
			return;
		}
		
		PlaySFX(sfxButtonScroll);
		mouseNotPressed = 0f;
		
		if(direction == "up")
		{
			listIndex--;
		}
		else
		{
			listIndex++;
		}
	}
	
	/// <summary>
	/// Draws up to four save rows, with ids i+listIndex for i from 1. The first id equal to
	/// saveGames.Count is drawn as the new-save slot. Example: three saves and listIndex 0 show ids
	/// 1 and 2, then the new slot at id 3. With no saves, no rows are drawn.
	/// </summary>
	private void PrankListSave()
	{
		int theWidth = gridSize*7;
		int theHeight = gridSize;
		
		//default slot

		int defSlotX = gridSize*7;
		// Slot background row. It is reset for every row because a pressed or edited row uses the
		// row below.
		int defSlotY = buttons.height-gridSize*4;
		
		int listAmount = Mathf.Min(4, saveGames.Count);
		
		int theYstart = 3;
		
		atBottom = false;
		atTop = true;
		
		if(listIndex != 0)
		{
			atTop = false;
		}
		
		if(saveGames.Count > 0)
		{
			for(int i = 1; i <= listAmount; i++)
			{
				float x = screenWidthHalve-130;
				float y = theYstart+(i*32);
				
				// Reset per row so one row's pressed state does not carry into the next.
				defSlotY = buttons.height-gridSize*4;
				
				int actualID = i+listIndex;

				x = AUx+x+MASTER_X;
				y = AUy+y+MASTER_Y;
				
				//text to be drawn
				float textX = x+12;
				float textY = y+4;
				
				// Hit test in real pixels: AUx is subtracted before scaling because mouseAt is
				// measured from the viewport origin. The row being edited counts as hovered even
				// without the mouse.
				if(mouseAt.x >= (x-AUx) * rx && mouseAt.x <= (x-AUx) * rx + theWidth * rx &&
				mouseAt.y >= (y-AUy) * ry && mouseAt.y <= (y-AUy) * ry + theHeight * ry ||
				editingSaveName && editID == actualID)
				{
					if(Input.GetButton("Mouse0") || (editingSaveName && editID == actualID))
					{
						// Pressed look: background taken one row lower in the atlas and text moved
						// 2 units. This also records which row is being edited.
						defSlotY -= gridSize;
						textX += 2;
						textY += 2;
						editID = actualID;
					}
					else if(Input.GetButtonUp("Mouse0"))
					{
						// Release starts editing with an empty buffer for the new slot, or the
						// existing name for an existing save. AddNewSave later sorts the two cases
						// by editID.
						if(!editingSaveName && mouseNotPressed > 0.05f)
						{
							if(i+listIndex == saveGames.Count)
							{ //for the new save in the list
								newSaveName = "";
							}
							else
							{
								//the other saves
								newSaveName = saveGames[i+listIndex].ToString();
							}
							
							editingSaveName = true;
							mouseNotPressed = 0f;
						}
					}
				}
				
				if(i+listIndex < saveGames.Count)
				{ //the rest of the saves
					PaintPart(buttons, x, y, defSlotX, defSlotY, theWidth, theHeight);

					// Shows "id: name", or the edit buffer with a trailing underscore as caret. Id
					// 0 and below show the name without a number.
					string theText = actualID +": "+ saveGames[i+listIndex].ToString();
					
					if(editingSaveName && editID == actualID)
					{
						theText = newSaveName + "_";
					}
					if(actualID <= 0)
					{
						theText = saveGames[i+listIndex].ToString();
					}

					GUI.Label(new Rect(textX, textY, 250, 20), ""+theText);	
				}
				else
				{ //the new save slot
					// The new slot is hidden once GameSaved is the destination.
					if(theFinalState != "GameSaved")
					{
					string placeHolderText = "-- NEW SAVE --";

					if(editingSaveName && editID == actualID)
					{
						placeHolderText = newSaveName + "_";
					}

					PaintPart(buttons, x, y, defSlotX, defSlotY, theWidth, theHeight);
					
					GUI.Label(new Rect(textX, textY, 250, 20), placeHolderText);

					// Reaching the new slot means nothing lies below it.
					atBottom = true;

					}
					
				}
			}
		}
		
		// The arrows are greyed at either end of the list; ButtonGraphics scrolls only when they
		// are active.
		PrankButton("scrollUp", screenWidthHalve+93, 35f, "left", !atTop);//top slider
		PrankButton("scrollDown", screenWidthHalve+93, 100f, "left", !atBottom);//bottom slider
	}
	
	/// <summary>
	/// Draws up to four rows with ids listIndex+i for i from 0, each clickable to load. Rows other
	/// than id 0 carry a trash button. Clicking a row schedules LoadGame(id) through the loading
	/// screen.
	/// </summary>
	private void PrankListLoad()
	{
		//SLOT
		int defSlotY = gridSize;
		int defSlotX = gridSize*7;

		int listAmount = Mathf.Min(4, saveGames.Count);
		
		int defSlotStartY = 35;
		
		atBottom = false;
		atTop = true;
		
		if(listIndex != 0)
		{
			atTop = false;
		}
		
		if(saveGames.Count > 0)
		{
			
			for(int i = 0; i<listAmount; i++)
			{
				if(i+listIndex < saveGames.Count)
				{
					int actualID = i+listIndex;
					
					//SLOT
					float x = screenWidthHalve-130;
					float y = defSlotStartY+(i*32);
					
					x = AUx+x+MASTER_X;
					y = AUy+y+MASTER_Y;
					
					// Six rows from the top of the atlas; pressing moves one row lower.
					defSlotY = buttons.height-gridSize*6;
					
					int theWidth = gridSize*6-16;
					
					// Id 0 gets no trash button. The button name carries the id after the
					// 10-character prefix, for example "deleteSave3", which ButtonGraphics parses
					// back to 3.
					if(actualID != 0)
					{
						//TrashCan
						PrankButton("deleteSave"+actualID, (screenWidthHalve+46), y-AUy, "left", true);
					}
					//all other but deletebutton
					
					float textX = x+12;
					float textY = y+4;
					
					//	AT SLOT
					if(mouseAt.x >= (x-AUx)*rx && mouseAt.x <= (x-AUx)*rx+theWidth*rx &&
					mouseAt.y >= (y-AUy)*ry && mouseAt.y <= (y-AUy)*ry+gridSize*ry)
					{
						//DOWN
						if(Input.GetButton("Mouse0"))
						{
							// Pressed look only; loading starts on release.
							defSlotY -= gridSize;
							textX += 2;
							textY += 2;
						}
						else if(Input.GetButtonUp("Mouse0"))
						{
							if(mouseNotPressed > 0.05f)
							{
								// The load id is stored for the loading screen, which calls
								// LoadGame once its delay ends.
								ChangeMenuState("LoadingScreen");
								gameStarted = false;
								fromLoadGame = true;
								fromLoadID = actualID;
							}
						}
					}
					
					//and we draw
					PaintPart(buttons, x, y, defSlotX, defSlotY, theWidth, gridSize);
					string theText = actualID +": "+ saveGames[actualID].ToString();
					
					if(actualID <= 0)
					{
						theText = saveGames[actualID].ToString();
					}
					GUI.Label(new Rect(textX, textY, 250, 20), ""+theText);	
					
					// Drawing the last saved id means the list cannot scroll further down.
					if(actualID == saveGames.Count-1)
					{
						atBottom = true;
					}
				}
				else
				{
					atBottom = true;
				}
			}
		}
		
		PrankButton("scrollUp", screenWidthHalve+93, 35f, "left", !atTop);//top slider
		PrankButton("scrollDown", screenWidthHalve+93, 100f, "left", !atBottom);//bottom slider
	}
	
	private bool logoSoundPlayed;

	/// <summary>
	/// Splash timeline: first logo for 0–3 s, second logo for 3–6 s, then the background and the
	/// game logo. The logo sound plays once at 5.75 s. Music fades in at 0.2 per second from 7 s,
	/// and the splash ends at 10 s or on ESC.
	/// </summary>
	private void ShowSplashScreens()
	{
		
		// Both logos fill the 320x200 canvas (x = 160 - 160 = 0).
		if(timeSinceStart < 3f)
		{
			GUI.DrawTexture(new Rect(AUx+screenWidthHalve-160f, AUy, 320f, 200f), publisherLogo);
		}
		else if(timeSinceStart < 6f)
		{
			GUI.DrawTexture(new Rect(AUx+screenWidthHalve-160f, AUy, 320f, 200f), developerLogo);
		}
		else
		{
			GUI.DrawTexture (new Rect(AUx, AUy, screenWidth, screenHeight), backgroundTexture);
			
			PrankLabel("gameLogo", screenWidthHalve, 20f, "center");
		}
		
		if(timeSinceStart > 5f+0.75f)
        {
            if(!logoSoundPlayed)
            {
                PlaySFX(logoAppear);
                logoSoundPlayed = true;
            }
        }
        
		// Volume is held at 0 until 7 s. At 10 s it has reached 0.6 and is then set straight to 1.
		if(timeSinceStart > 7f)
		{
			this.audio.volume = Mathf.Min(1f, this.audio.volume+myDeltaTime*0.2f);
		}
		else
		{
			this.audio.volume = 0f;
		}
		
		FadeTheWhite();
		
		//end the splash
		if(timeSinceStart > 10f || Input.GetButtonDown("ESC"))
		{
			// This block runs on every call while the condition holds, so a
			// ChangeMenuState("Main") rejected by the debounce or by canClick is retried on the
			// next call.
			this.audio.volume = 1f;
			
			
			if(!isMobileDevice)
			{
				showMouse = true;
			}
			
			ChangeMenuState("Main");
		}
	}
	
	/// <summary>
	/// Draws the full-canvas black overlay at alpha fadeValue. Alpha is then set back to 1 so later
	/// widgets draw opaque.
	/// </summary>
	private void FadeTheBlack()
	{
		Color myColor = GUI.color;
		
		myColor.a = fadeValue;
		
		GUI.color = myColor;
		
		GUI.DrawTexture (new Rect(AUx, AUy, screenWidth, screenHeight), blackPixel);
		
		myColor.a = 1f;
		
		GUI.color = myColor;
	}
	
	/// <summary>
	/// Same pattern as FadeTheBlack, with whiteValue and whitePixel for the splash flashes.
	/// </summary>
	private void FadeTheWhite()
	{
		Color myColor = GUI.color;
		
		myColor.a = whiteValue;
		
		GUI.color = myColor;
		
		GUI.DrawTexture (new Rect(AUx, AUy, screenWidth, screenHeight), whitePixel);
		
		myColor.a = 1f;
		
		GUI.color = myColor;
	}
	
	/// <summary>
	/// Plain transition with no option commit.
	/// </summary>
	public void ChangeMenuState(string newState)
	{
		ChangeMenuState(newState, false, false);
	}
	
	public void ChangeMenuState(string newState, bool saveOptions)
	{
		ChangeMenuState(newState, saveOptions, false);
	}
	
	//BUTTONFUNCTIONS!!
	public void ChangeMenuState(string newState, bool saveOptions, bool fromESC)
	{
		// Rejected while a transition is running, for an empty or unchanged destination, or within
		// 0.05 s of the last accepted action. An accepted call sets the outgoing slide target, and
		// Update then switches states.
		if(!canClick)
		{
			return;
		}
		else if(newState == "" || newState == theFinalState)
		{
			return;
		}
		else if(mouseNotPressed < 0.05f)
		{
			return;
		}
		
		changingState = true;
		
		theFinalState = newState;
		
		// Decides whether StateChanged commits or reverts the Options working copies; only the Ok
		// button passes true.
		saveChanges = saveOptions;
		
		MoveEverything(theFinalState, false);
		
		//SFX
		if(newState == "Main")
		{
			// Back sound when returning to Main from QuitConfirm, from Options without saving,
			// from Load, Save or NewGameConfirm. Coming from the splash is silent, and any other
			// source gets the normal click.
			if(currentState == "QuitConfirm" || currentState == "Options" && saveChanges == false ||
				currentState == "Load" || currentState == "Save" || currentState == "NewGameConfirm")
			{
				PlaySFX(sfxButtonBack);
			}
			else if(currentState != "Splash")
			{
				PlaySFX(sfxButtonNormal);
			}
		}
		else if(newState == "QuitConfirm" || newState == "Save" && currentState != "Main" ||
				newState == "Load" && currentState != "Main" || currentState == "NewGameConfirm")
		{
			// Back sound also for QuitConfirm, for Save or Load reached from a screen other than
			// Main, and for anything left from NewGameConfirm.
			PlaySFX(sfxButtonBack);
		}
		else
		{
			PlaySFX(sfxButtonNormal);
		}
	}
	
	/// <summary>
	/// Flips one working copy; nothing is stored until Ok. The music toggle is applied at once
	/// through MuteMusic so it can be heard. On mobile the SFX toggle also flips music, so one
	/// switch covers both. Dialogue speed cycles 0,1,2,3,4,0.
	/// </summary>
	private void ChangeSetting(string newOption)
	{
		if(newOption == "")
		{
			return;
		}
		else if(mouseNotPressed < 0.05f)
		{
			return;
		}
		
		mouseNotPressed = 0f;
		
		PlaySFX(sfxButtonScroll);
		
		if(newOption == "hidePause")
		{
			tempOption[0] = !tempOption[0];
		}
		else if(newOption == "hideMusic")
		{
			tempOption[1] = !tempOption[1];
			MuteMusic(!tempOption[1]);
		}
		else if(newOption == "hideSFX")
		{
			tempOption[2] = !tempOption[2];
			
			if(isMobileDevice)
			{
				tempOption[1] = !tempOption[1];
				MuteMusic(!tempOption[1]);
			}
		}
		
		if(newOption == "ChangeDialogueSpeed")
		{
			if(tempDialogueSpeedSetting < 4)
			{
				tempDialogueSpeedSetting++;
			}
			else
			{
				tempDialogueSpeedSetting = 0;
			}
		}
	}
	
	/// <summary>
	/// true stops the menu music; false starts it again with AudioSource.Play.
	/// </summary>
	private void MuteMusic(bool val)
	{
		if(val)
			audio.Stop();
		else
			audio.Play();
	}
	
	/// <summary>
	/// Advances one page, debounced. The test reads as (desktop and page 3) or page 5. Desktop
	/// therefore runs 1,2,3,5,7 and mobile 1,2,3,4,5,7. At page 7 it returns to Options.
	/// </summary>
	private void NextTutorial()
	{
		if(mouseNotPressed < 0.05f)
		{
			return;
		}
		
		mouseNotPressed = 0f;
		
		if(tutorialState < (tutorialAmount-1))
		{
			if(!isMobileDevice && tutorialState == 3 || tutorialState == 5)
			{
				tutorialState+=2;
			}
			else
			{
				tutorialState++;
			}
		
			if(tutorialState < tutorialAmount)
			{
				PlaySFX(sfxButtonNormal);
			}
		}
		else
		{
			// mouseNotPressed is forced above the debounce so the following ChangeMenuState is
			// accepted on the same click.
			mouseNotPressed = 1.0f; //goback fix, toinenkin olion mouse painettu pohjaan kun menun vaihto tapahtuu
			ChangeMenuState("Options");
			// The next visit starts at page 0; ESC sets 1 instead.
			tutorialState = 0;
		}
	}
	
	/// <summary>
	/// Draws the Tutorial screen without slide offsets, since it is entered with no slide. The page
	/// image comes from tutorialTexts and the next button's label from buttonTexts row
	/// 7+tutorialState.
	/// </summary>
	private void PrankTutorial()
	{
		//wick out
		PaintPart(buttons, AUx+screenWidthHalve-148f, AUy+16f, 0f, 0f, 296f, gridSize*6);
		
		int theWidth = wideButtonWidth;
		int theHeight = gridSize;
		
		float buttonX = screenWidthHalve-theWidth*0.5f;
		float buttonY = 165f;
		
		int tx = 0;
		int ty = buttons.height-gridSize;
		
		// Each page is a 288x160 cell.
		int btnWid = gridSize*9;
		int btnHei = gridSize*5;
		
		int ttsX = 0;
		int ttsY = tutorialTexts.height;
		
		float ttsCenterX = screenWidthHalve-btnWid*0.5f;
		float ttsY2 = 22f;
		
		// Page cells: pages 0–4 are rows 1–5 of column 0, pages 5–8 are in column 1 (page 7 in row
		// 4), and page 9 is in column 2. For example, page 2 reads at (0, height-480).
		switch(tutorialState)
		{
		case 0:
			ttsY -= btnHei;
			break;
			
		case 1:
			ttsY -= btnHei*2;
			break;
			
		case 2:
			ttsY -= btnHei*3;
			break;
			
		case 3:
			ttsY -= btnHei*4;
			break;
			
		case 4:
			ttsY -= btnHei*5;
			break;
			
		case 5:
			ttsX += btnWid;
			ttsY -= btnHei;
			break;
			
		case 6:
			ttsX += btnWid;
			ttsY -= btnHei*2;
			break;
			
		case 7:
			ttsX += btnWid;
			ttsY -= btnHei*4;
			break;
			
		case 8:
			ttsX += btnWid;
			ttsY -= btnHei*5;
			break;
			
		case 9:
			ttsX += btnWid*2;
			ttsY -= btnHei;
			break;
		}
		
		// On mobile, page 7 uses row 3 of column 1 instead.
		if(isMobileDevice && tutorialState == 7)
		{
			ttsX = btnWid;
			ttsY = tutorialTexts.height-btnHei*3;
		}
		
		// buttonX/buttonY contain neither AUx nor an offset, so the test is plain virtual position
		// times scale. The press shift affects only the drawing.
		if(mouseAt.x >= (buttonX)*rx && mouseAt.x <= (buttonX)*rx + theWidth*rx &&
		mouseAt.y >= (buttonY)*ry && mouseAt.y <= (buttonY)*ry + theHeight*ry) 
		{
			if(Input.GetButton("Mouse0"))
			{
				buttonX += 2;
				buttonY += 2;
			}
			else if(Input.GetButtonUp("Mouse0"))
			{
				NextTutorial();
			}
		}
		
		//texts behind
		PaintPart(tutorialTexts, AUx+ttsCenterX, AUy+ttsY2, ttsX, ttsY, btnWid, btnHei);
		
		//button
		PaintPart(buttons, AUx+buttonX, AUy+buttonY, tx, ty, theWidth, theHeight);
		//button texts
		PaintPart(buttonTexts, AUx+buttonX, AUy+buttonY, gridSize*6, buttonTexts.height-gridSize*(7+tutorialState), gridSize*3, gridSize);
	}
	
	/// <summary>
	/// Shorthand overload.
	/// </summary>
	private void PrankButton(string name, float x, float y, string alignment, bool isActive)
	{
		PrankButton(name, x, y, alignment, isActive, true);
	}
	
	private void PrankButton(string name, float x, float y, bool isActive)
	{
		PrankButton(name, x, y, "left", isActive, true);
	}
	
	/// <summary>
	/// Chooses a button size and atlas row from the name, then hands off to ButtonGraphics. Names
	/// not listed get the wide size, and any name containing "deleteSave" becomes tiny.
	/// </summary>
	private void PrankButton(string name, float x, float y, string alignment, bool isActive, bool direction)
	{
		string theButtonType = "wide";
		
		switch(name)
		{
		case "save":
			theButtonType = "small";
			break;
			
		case "load":
			theButtonType = "small";
			break;
			
		case "Ok":
			theButtonType = "normal";
			break;
			
		case "infoButton":
			theButtonType = "small";
			break;
			
		case "OkSave":
			theButtonType = "normal";
			break;
			
		case "Cancel":
			theButtonType = "normal";
			break;
			
		case "Yes":
			theButtonType = "normal";
			break;
			
		case "No":
			theButtonType = "normal";
			break;
			
		case "optionHidepause":
			theButtonType = "checker";
			break;
			
		case "optionMusic":
			theButtonType = "checker";
			break;
			
		case "optionSFX":
			theButtonType = "checker";
			break;
			
		case "scrollUp":
			theButtonType = "up";
			break;
			
		case "scrollDown":
			theButtonType = "down";
			break;
			
		case "optionDialogueSpeed":
			theButtonType = "normal";
			break;
		}
		
		if(name.Contains("deleteSave"))
		{
			theButtonType = "tiny";
		}
		
		ButtonGraphics(x, y, theButtonType, name, alignment, isActive, direction);
	}
	
	/// <summary>
	/// Draws a fixed text image from the buttonTexts atlas. By default the cell is 133x32 at column
	/// 160. Alignment shifts x by the cell width: for a centred settingsTitle, x = 160 - 66.5 =
	/// 93.5. The slide offset is then added.
	/// </summary>
	private void PrankLabel(string name, float x, float y, string alignment)
	{
		int tx = gridSize*5;
		int ty = 0;
		int tw = gridSize*4+5;
		int th = gridSize;
		
		switch(name)
		{
		case "loadTitle":
			ty = buttonTexts.height-gridSize*2;
			break;
			
		case "settingsTitle":
			ty = buttonTexts.height-gridSize*3;
			break;
			
		case "saveTitle":
			ty = buttonTexts.height-gridSize*4;
			break;
			
		case "settingsDialogueSpeed":
			ty = buttonTexts.height-gridSize*7;
			tx = gridSize*3+13;
			tw = gridSize*3;
			break;
			
		case "settingsPause":
			ty = buttonTexts.height-gridSize*3;
			tx = gridSize*10;
			break;
			
		case "settingsMusic":
			ty = buttonTexts.height-gridSize*4;
			tx = gridSize*10;
			break;
			
		case "settingsSFX":
			ty = buttonTexts.height-gridSize*5;
			tx = gridSize*10;
			break;
			
		case "gamesavedLabel":
			ty = buttonTexts.height-gridSize*8;
			tx = gridSize*10;
			tw = gridSize*5+5;
			break;
			
		case "quitConfirmLabel":
			ty = buttonTexts.height-gridSize*9;
			tx = gridSize*10;
			tw = gridSize*5+5;
			break;
			
		case "cannotSaveLabel":
			ty = 0;
			tx = gridSize*9;
			tw = gridSize*7;
			break;
			
		case "newConfirmLabel":
			ty = buttonTexts.height-gridSize*11;
			tx = gridSize*10;
			tw = gridSize*5+5;
			break;
			
		case "overwriteConfirmLabel":
			ty = buttonTexts.height-gridSize*13;
			tx = gridSize*10;
			tw = gridSize*5+15;
			break; 
			
		case "deleteConfirmLabel":
			ty = buttonTexts.height-gridSize*15;
			tx = gridSize*10;
			tw = gridSize*5+10;
			break;
			
		case "gameLogo":
			tw = 152;
			th = 174;
			ty = buttonTexts.height-th;
			tx = 0;
			break;
		}

		// Alignment uses the source width tw, since the label draws at 1:1 in virtual units.
		if(alignment == "center")
		{
			x -= tw*0.5f;
		}
		else if(alignment == "right")
		{
			x -= tw;
		}
		
		x += MASTER_X;
		y += MASTER_Y;
		
		PaintPart(buttonTexts, AUx+x, AUy+y, tx, ty, tw, th);
	}
	
	/// <summary>
	/// Main widget routine. type picks the background size and row in buttons, and text picks the
	/// label cell and the action. An inactive button uses greyed cells. The hit test runs before
	/// the slide offset is applied. On release the action is sent through ChangeMenuState or a
	/// direct call, and then both layers are drawn.
	/// </summary>
	private void ButtonGraphics(float x, float y, string type, string text, string alignment, bool isActive, bool direction)
	{
		int theWidth = gridSize;
		int theHeight = gridSize;
		int ty = 0;
		int xd = 0;
		
		// Background row from the top: wide 1, normal 2, small 3, tiny and checker 4, scroll up 6,
		// scroll down 8 (arrows are two rows tall).
		switch(type)
		{
		case "wide":
			theWidth = wideButtonWidth;
			ty = buttons.height-gridSize;
			break;
		case "normal":
			theWidth = normalButtonWidth;
			ty = buttons.height-gridSize*2;
			break;
		case "small":
			theWidth = smallButtonWidth;
			ty = buttons.height-gridSize*3;
			break;
		case "tiny":
			theWidth = tinyButtonWidth;
			ty = buttons.height-gridSize*4;
			break;
			
		case "up":
			theWidth = gridSize+6; //size is have more
			theHeight = gridSize*2;
			ty = buttons.height-gridSize*6;
			break;
		case "down":
			theWidth = gridSize+6; //size is have more
			theHeight = gridSize*2;
			ty = buttons.height-gridSize*8;
			break;
			
		case "checker":
			theWidth = tinyButtonWidth;
			ty = buttons.height-gridSize*4;
			break;
		}
		
		//for the button hold skin
		int tx = 0;
		// tx, textY, textX and textH form the label's source rect in buttonTexts. Defaults are
		// column 0, a 128x32 cell.
		int textY = 0;
		int textX = gridSize*4;
		int textH = gridSize;
		
		//this is the function name we will quietly call
		string theFuncCall = "";
		
		string theSettingType = "";
		string theDirection = "";//for the slider arrows
		
		//bools for direct state changes
		bool goToMain = false;
		// goToMain is set only by Ok and is passed as saveOptions, so only Ok commits settings.
		bool isArrow = false;
		
		//find the right texts and function calls
		switch(text)
		{
		// theFuncCall holds either a special action handled below or the name of a state passed to
		// ChangeMenuState.
		case "newGame":
			textY = buttonTexts.height-gridSize*7;
			textX = gridSize*3;
			theFuncCall = "StartGame";
			break;
		case "save":
			textY = buttonTexts.height-gridSize*12;
			textX = gridSize*2;
			theFuncCall = "Save";
			break;
		case "load":
			textY = buttonTexts.height-gridSize*13;
			textX = gridSize*2;
			theFuncCall = "Load";
			break;
		case "continue":
			textY = buttonTexts.height-gridSize*8;
			theFuncCall = "ContinueGame";
			break;
		case "settings":
			textY = buttonTexts.height-gridSize*10;
			theFuncCall = "Options";
			break;
		case "quit":
			textY = buttonTexts.height-gridSize*11;
			theFuncCall = "QuitConfirm";
			break;
		case "optionHidepause":
			textY = buttonTexts.height-gridSize*14;
			textX = gridSize+5;
			theSettingType = "hidePause";
			break;
		case "optionDialogueSpeed":
			//watch out!!
			textY = buttonTexts.height-gridSize*(12-tempDialogueSpeedSetting);
			tx = gridSize*3+17;
			textX = gridSize*2+25;
			theSettingType = "ChangeDialogueSpeed";
			break;
		case "optionMusic":
			textY = buttonTexts.height-gridSize*14;
			textX = gridSize+5;
			theSettingType = "hideMusic";
			break;
		case "optionSFX":
			textY = buttonTexts.height-gridSize*14;
			textX = gridSize+5;
			theSettingType = "hideSFX";
			break;
		case "howToPlay":
			textY = buttonTexts.height-gridSize*6;
			tx = gridSize*10;
			theFuncCall = "Tutorial";
			break;
		case "Ok":
			textY = gridSize;
			tx = gridSize*3;
			textX = gridSize*3;
			goToMain = true;
			theFuncCall = "Main";
			break;
		case "OkSave":
			textY = gridSize;
			tx = gridSize*3;
			textX = gridSize*3;
			theFuncCall = "ContinueGame";
			break;
		case "Cancel":
			textY = 0;
			tx = gridSize*3;
			textX = gridSize*3;
			theFuncCall = "Main";
			break;
		case "Yes":
			textY = gridSize;
			tx = 0;
			textX = gridSize*3;
			break;
		case "No":
			textY = 0;
			tx = 0;
			textX = gridSize*3;
			break;
		case "Back":
			textY = buttonTexts.height-gridSize*5;
			tx = gridSize*6;
			textX = gridSize*3;
			theFuncCall = "Main";
			break;
		case "BackInfo":
			textY = buttonTexts.height-gridSize*5;
			tx = gridSize*6;
			textX = gridSize*3;
			theFuncCall = "Options";
			break;
		case "infoButton":
			textY = buttonTexts.height-gridSize*2;
			tx = gridSize*10;
			textX = gridSize*2;
			theFuncCall = "About";
			break;
			
		case "scrollUp":
			isArrow = true;
			theDirection = "up";
			break;
		case "scrollDown":
			isArrow = true;
			theDirection = "down";
			break;
		}
		
		
		//for the saves!!
		if(text.Contains("deleteSave"))
		{
			// Trash buttons open DeleteConfirm; the id is parsed from the name on click.
			textY = buttonTexts.height-gridSize*14;
			tx = gridSize*4;
			textX = gridSize;
			theFuncCall = "DeleteConfirm";
		}
		
		//change the appearance of unactive things
		if(!isActive)
		{
			// Greyed look: continue uses the label row below and other labels move two cells
			// right. For a checker, isActive is its checked value, so an unchecked box uses column
			// 64; other inactive backgrounds use column 128.
			if(text == "continue")
			{
				textY -= gridSize;
			}
			else
			{
				tx += gridSize*2;
			}
			
			if(type == "checker")
			{
				tx = gridSize*2;
			}
			else
			{
				xd = gridSize*4;
			}
		}
		
		//to ensure these are right
		if(text == "Yes")
		{
			// Yes and No share cells. Yes's action depends on the dialog shown, and No returns to
			// the screen before it.
			if(currentState == "QuitConfirm")
			{
				theFuncCall = "ExitTheGame";
			}
			else if(currentState == "DeleteConfirm")
			{
				theFuncCall = "DeleteGame";
			}
			else if(currentState == "OverwriteConfirm")
			{
				theFuncCall = "OverwriteGame";
			}
			else if(currentState == "NewGameConfirm")
			{
				theFuncCall = "NewGameOnTheFly";
			}
			
		}
		else if(text == "No")
		{
			theFuncCall = previousState;
		}

		//checkHoverPosition
		if(alignment == "center")
		{
			// x becomes the left edge: centred subtracts half the width (wide: 56.5) and
			// right-aligned subtracts the full width.
			x -= theWidth*0.5f;
		}
		else if(alignment == "right")
		{
			x -= theWidth;
		}
		
		//and for the onMouse functionality: also to find the sizes
		if(mouseAt.x >= x*rx && mouseAt.x <= x*rx + theWidth*rx &&
		mouseAt.y >= y*ry && mouseAt.y <= y*ry + theHeight*ry)
		{
			// Checkers respond even when unchecked because isActive is their value, not their
			// availability.
			if(Input.GetButton("Mouse0") && (isActive || type == "checker"))
			{
				x += 2;
				y += 2;
			}
			else if(Input.GetButtonUp("Mouse0"))
			{	//check if the button is any kind of active funcCaal
				
				//for the canClick variable
				if(canClick)
				{
					// Clicking a disabled button only plays the error sound, debounced.
					if(!isActive && type != "checker")
					{
						PlayCancelSound();
					}
					else
					{
						if(theFuncCall != "")
						{
							//we dont want that text can appear after the state appears
							if(theFuncCall == "StartGame")
							{ //there can be something special in the future
								// New game while a game runs asks for confirmation first;
								// otherwise it goes straight to the loading screen.
								if(!isGameRunning)
								{
									ChangeMenuState("LoadingScreen");
								}
								else
								{
									ChangeMenuState("NewGameConfirm");
								}
							}
							else if(theFuncCall == "ContinueGame")
							{ //there can be something special in the future
								ContinueGame();
							}
							else if(theFuncCall == "ExitTheGame")
							{ //there can be something special in the future
								Application.Quit();
							}
							else if(theFuncCall == "OverwriteGame")
							{ //there can be something special in the future
								SaveGame();
							}
							else if(theFuncCall == "NewGameOnTheFly")
							{ //there can be something special in the future
								gameStarted = false;
								fromLoadGame = false;
								ChangeMenuState("LoadingScreen");
							}
							else if(theFuncCall == "DeleteGame")
							{ //there can be something special in the future
								DeleteSaveGame(deleteID);
								ChangeMenuState("Load");
							}
							else if(theFuncCall == "DeleteConfirm")
							{ //there can be something special in the future
								// "deleteSave" is 10 characters, so "deleteSave12" yields "12" and
								// deleteID 12. The id indexes saveGames/saveNumbers.
								string newID = text.Substring(10, text.Length-10);
								deleteID = int.Parse(newID);
								
								ChangeMenuState(theFuncCall);
							}
							else if(theFuncCall == "Save")
							{
								// Saving is refused during a cutscene, an open inventory close-up,
								// any fade phase, or while dialogs are showing.
								if(ScriptManager._sm._insideCutscene || MainScript.instance._rm.inventoryCloseUpOpen ||
								MainScript.instance._fToB.fadeIn || MainScript.instance._fToB.wait || MainScript.instance._fToB.fadeOut ||
								GBV._GBV._gui.showingDialogs)
								{
									ChangeMenuState("CannotSave", goToMain);
								}
								else
								{
									ChangeMenuState("Save", goToMain);
								}
							}
							else
							{
								ChangeMenuState(theFuncCall, goToMain);
							}
						}
						else if(theSettingType != "")
						{
							ChangeSetting(theSettingType);
						}
						else if(theDirection != "" && isActive)
						{
							ScrollTheList(theDirection);
						}
					}	
				} //end if canClick
			} 
		} 
		
		// The virtual and slide offsets are added only for drawing, after the hit test.
		x = AUx+x+MASTER_X;
		y = AUy+y+MASTER_Y;
		
		PaintPart(buttons, x, y, xd, ty, theWidth, theHeight);
		
		//the arrows have no text
		if(!isArrow)
		{
			// Arrows have no label layer.
			PaintPart(buttonTexts, x, y, tx, textY, textX, textH);
		}
	}
	
	/// <summary>
	/// Overwrites the save at editID with the current buffer, keeping its id from saveNumbers, then
	/// shows the GameSaved notice.
	/// </summary>
	private void SaveGame()
	{
		if(mouseNotPressed < 0.05f)
		{
			return;
		}
		
		//save or rewrite
		IOManager.writeSaveFile(newSaveName, saveNumbers[editID].ToString());
		
		editingSaveName = false;
		
		//show confirm
		ChangeMenuState("GameSaved");
	}
	
	/// <summary>
	/// With no game running it loads the file, builds the camera prefab under TheGameObjects, runs
	/// DirtyAwake, unpauses, hands AspectUtility the main camera and hides the menu. With a game
	/// running it only tears that game down and clears gameStarted. The loading screen then calls
	/// LoadGame again after the next delay and builds the game on that second pass.
	/// </summary>
	private void LoadGame(int loadID)
	{
		if(!isGameRunning)
		{
			isGameRunning = true;
			gameStarted = true;
			
			// Load data is read before the camera and MainScript are created.
			IOManager.loadSaveFile(saveNumbers[loadID].ToString());

			_cam = (GameObject)Instantiate(Resources.Load("prefabs/Camera", typeof(GameObject)));
			_cam.name = "Camera";
			_cam.transform.parent = GameObject.Find("TheGameObjects").transform;
			
			_cam.SetActive(true);
			
			_cam.GetComponent<MainScript>().DirtyAwake();
			
			this.audio.volume = 1f;
			
			loadingDelay = 1f;
			
			MainScript.instance.PauseGame (false);
			
			AspectUtility.ChangeCamera(Camera.main);
			// Hiding the menu triggers OnDisable, which resets the screen to Main for the next
			// time the menu opens.
			this.gameObject.SetActive(false);
		}
		else
		{
			if(_cam)
			{
				_cam.GetComponent<MainScript>().deleteEverything();
				Destroy(_cam);
			}
		
			isGameRunning = false;

			fromLoadGame = true;
			gameStarted = false;
		}
		
		
	}
	
	/// <summary>
	/// Same two-pass scheme as LoadGame. If a game exists it is torn down and the flags cleared, so
	/// the loading screen calls StartGame again and the second call builds the new game.
	/// createNewSave runs on both passes.
	/// </summary>
	private void StartGame()
	{
		loadingDelay = 1f;
		
		IOManager.createNewSave();
		
		if(isGameRunning && _cam)
		{
			_cam.GetComponent<MainScript>().deleteEverything();
			Destroy(_cam);
			isGameRunning = false;
			gameStarted = false;
		}
		else
		{
			_cam = (GameObject)Instantiate(Resources.Load("prefabs/Camera", typeof(GameObject)));
			_cam.name = "Camera";
			_cam.transform.parent = GameObject.Find("TheGameObjects").transform;
			
			_cam.SetActive(true);
			
			_cam.GetComponent<MainScript>().DirtyAwake();
			
			this.audio.volume = 1f;
			
			//counter to get the mouse pushdvalues working
			mouseNotPressed = 1f;
			
			isGameRunning = true;
			
			if(isGameRunning)
			{
				MainScript.instance.PauseGame (false);
			}
			
			AspectUtility.ChangeCamera(Camera.main);
			this.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resumes a paused game, or with no game running starts loading save id 0 through the loading
	/// screen.
	/// </summary>
	private void ContinueGame()
	{
		loadingDelay = 1f;
		
		if(isGameRunning)
		{
			//unpausegame
			MainScript.instance.PauseGame(false);
			
			AspectUtility.ChangeCamera(Camera.main);
			this.gameObject.SetActive(false);
		}
		else
		{
			//load the game
			ChangeMenuState("LoadingScreen");
			
			gameStarted = false;
			fromLoadGame = true;
			fromLoadID = 0;
			
		}
	}
	
	
	/// <summary>
	/// Debounced so one release plays the error sound once.
	/// </summary>
	private void PlayCancelSound()
	{
		if(mouseNotPressed > 0.05f)
		{
			mouseNotPressed = 0f;
			
			PlaySFX(sfxButtonError);
		}
	}
	
	/// <summary>
	/// Removes the save at list index saveID through its stored id, then refreshes both lists. It
	/// is skipped within the debounce window or while a transition is running.
	/// </summary>
	private void DeleteSaveGame(int saveID)
	{
		if(mouseNotPressed < 0.05f)
		{
			return;
		}
		
		if(!changingState)
		{
			IOManager.removeSaveGame(saveNumbers[saveID].ToString());
			UpdateSaveList();
		}
	}
	
	//drawing
	public Rect NormalizedRect( float x, float y, float width, float height, float size )
	{
		// Converts a pixel rect into texture UV by dividing by size; with size 256, a 32-pixel
		// cell becomes 0.125. Both axes use the same divisor (PaintPart passes tex.width), so y
		// maps correctly on textures whose height equals their width.
		float n = 1.0f / size;
			
		return new Rect(
			x * n,
			y * n,
			width * n,
			height * n
		);
	}
	
	private static Material currentMaterial = null;
	
	/// <summary>
	/// Draws the pixel region (tx, ty, width, height) of tex at (x, y) at its original size. OnGUI
	/// runs for every event, so drawing happens only on Repaint.
	/// </summary>
	public void PaintPart(Texture tex, float x, float y, float tx, float ty, float width, float height)
	{
		if(!Event.current.type.Equals(EventType.Repaint))
		{
			return;
		}
		
		Rect normated = NormalizedRect( tx, ty, width, height, tex.width );
		
		// The zero borders mean no nine-slice stretching; currentMaterial is passed through
		// unchanged.
		Graphics.DrawTexture(
			new Rect(x, y, width, height),
			tex,
			normated,
			0,
			0,
			0,
			0,
			currentMaterial
		);
	}
	
	/// <summary>
	/// Same as PaintPart, but the drawn size is multiplied by scale while the source region stays
	/// the same.
	/// </summary>
	private void PaintPartScaled(Texture tex, float x, float y, float tx, float ty, float width, float height, float scale)
	{
		if(!Event.current.type.Equals(EventType.Repaint))
		{
			return;
		}
		
		Rect normated = NormalizedRect( tx, ty, width, height, tex.width );
		
		Graphics.DrawTexture(
			new Rect(x, y, width*scale, height*scale),
			tex,
			normated,
			0,
			0,
			0,
			0,
			currentMaterial
		);
	}
	
	/// <summary>
	/// Same as PaintPart, with texColor passed to Graphics.DrawTexture to tint the image.
	/// </summary>
	private void PaintPartColored(Texture tex, float x, float y, float tx, float ty, float width, float height, Color texColor)
	{
		if(!Event.current.type.Equals(EventType.Repaint))
		{
			return;
		}
		
		Rect normated = NormalizedRect( tx, ty, width, height, tex.width );
		
		Graphics.DrawTexture(
			new Rect(x, y, width, height),
			tex,
			normated,
			0,
			0,
			0,
			0,
			texColor,
			currentMaterial
		);
	}
	
	/// <summary>
	/// Tinted and scaled together.
	/// </summary>
	private void PaintPartColoredScaled(Texture tex, float x, float y, float tx, float ty, float width, float height, float scale, Color texColor)
	{
		if(!Event.current.type.Equals(EventType.Repaint))
		{
			return;
		}
		
		Rect normated = NormalizedRect( tx, ty, width, height, tex.width );
		
		Graphics.DrawTexture(
			new Rect(x, y, width*scale, height*scale),
			tex,
			normated,
			0,
			0,
			0,
			0,
			texColor,
			currentMaterial
		);
	}
	
	////////-------_SAVES_--------------
	private void loadNow()
	{
		// Reads four attributes from IOManager's settings node. A missing attribute makes .Value
		// throw, and malformed text makes Parse throw.
		XmlNode theSettings = IOManager.getGameSettings();
		
		textSpeed = float.Parse(theSettings.Attributes["TextSpeed"].Value);
		optionMusic = bool.Parse(theSettings.Attributes["Music"].Value);
		optionSFX = bool.Parse(theSettings.Attributes["Sfx"].Value);
		optionDialogueSpeedSetting = int.Parse(theSettings.Attributes["TextSpeedSetting"].Value);
	}
	
	/// <summary>
	/// Writes the four settings back into the same node, then IOManager.saveSettings persists it.
	/// It runs when Ok commits the settings.
	/// </summary>
	public void saveNow()
	{
		XmlNode theSettings = IOManager.getGameSettings();
		
		theSettings.Attributes["TextSpeed"].Value = textSpeed.ToString();

		theSettings.Attributes["Music"].Value = optionMusic.ToString();
		theSettings.Attributes["Sfx"].Value = optionSFX.ToString();
		theSettings.Attributes["TextSpeedSetting"].Value = optionDialogueSpeedSetting.ToString();
	
		
		IOManager.saveSettings();
	}
}
