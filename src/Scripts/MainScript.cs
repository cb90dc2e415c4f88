/*
 * Sets up and runs the main loop of a room-based scene. DirtyAwake creates the manager prefabs
 * from Resources and starts them in a fixed order, and InitializeRom then wires up the rooms,
 * cursor, camera and GUI. Each frame, Update advances the script timers and runs ScriptManager.
 * When that returns true, UpdateRom branches on the FadeToBlack flags: normal play updates the
 * cursor, room and characters, while the wait phase of a fade carries out the room switch queued
 * by setRoom. The static instance, romStart, clearMemory and cameraControl flags are shared with
 * other code, and pausing works through isPaused together with Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

public class MainScript : MonoBehaviour {
    /// <summary>
    /// Copy of Time.deltaTime taken at the start of each Update, so the timers, the script wait and
    /// the rest of the frame all use the same delta.
    /// </summary>
    public static float _dt;
    /// <summary>
    /// Set true by InitializeRom and false by QuitTheGame; the render order and UpdateRom calls in
    /// Update run only while it is true.
    /// </summary>
    public static bool romStart = false;
    private Camera _cam;
    private Gui _gui;
    public RoomManager _rm;
    private Cursor _cursor;
    private int screenWidth;
    private int screenHeight;
    public FadeToBlack _fToB;
    /// <summary>
    /// Room switch state: setRoom clears both this and leaveCalled, the first fade wait frame runs
    /// the leave step and sets leaveCalled, and a later frame does the switch and sets changedRoom,
    /// so each setRoom leads to one switch.
    /// </summary>
    private bool changedRoom = false;
    private bool bCast = false;
    public bool festerStartedInside = false;
    public static bool stopBlocking = false;
    public static bool clearMemory = false;

    /// <summary>
    /// Screen shake state, set by ShakeScreenBackground and consumed frame by frame in
    /// updateCamera; ShakeCounter counts shake frames and ShakeDelay is only stored and cleared
    /// here.
    /// </summary>
    public bool ShakesScreen = false;
    public int ShakeDelay = 0;
    public int ShakeAmount = 0;
    public int ShakeLength = 0;
    public int ShakeCounter = 0;

    public int _cursorTimer = 0;
    public int _cursorTimerCount = 40;
    public bool _cursorTimerEnabled = false;
    static private bool RunningScript = false;
    /// <summary>
    /// Script wait state armed by Wait: _waitCount is the target in seconds and _waitTimer gathers
    /// _dt in MakeScriptsWait until it passes the target.
    /// </summary>
    private bool _wait = false;
    private float _waitTimer = 0;
    private float _waitCount = 0;
    public static string _waitBlockActor = "";
    /// <summary>
    /// Room id queued by setRoom and consumed during the fade wait phase; it is set back to -1
    /// right after the switch.
    /// </summary>
    private int _roomToChange = -1;
    /// <summary>
    /// When false, updateCamera stops following cEgo but still applies an active screen shake.
    /// </summary>
    public static bool cameraControl = true;
    
    private GameObject _guibase;

    public bool _gameJustStarted = true;

    /// <summary>
    /// Starts true; setRoom and resetLeaveCalled clear it so the next fade wait phase runs the
    /// leave step before the switch.
    /// </summary>
    private bool leaveCalled = true;

    private AudioListener myAudioListener;

    /// <summary>
    /// Only read by SaveSortedList, which writes each value followed by its key.
    /// </summary>
    private SortedList<int, string> _charNames = new SortedList<int, string>();

    public bool isPaused = false;

    public GameObject tutorialPrefab;

    /// <summary>
    /// Twenty timers: column 0 holds elapsed time and column 1 the limit. Update adds _dt to column
    /// 0 while the limit is nonzero and elapsed has not passed it, so a timer can overshoot by one
    /// frame: a limit of 1.0 with 0.99 elapsed and _dt 0.025 ends at 1.015.
    /// </summary>
    public float[,] _timers = new float[20,2];

    /// <summary>
    /// Seconds per script tick; Wait multiplies its tick count by this, so Wait(40) waits 40 ×
    /// 0.025 = 1 second.
    /// </summary>
    public static float basicTick = 0.025f;

    /// <summary>
    /// Assigned by the first DirtyAwake call; later calls leave the first instance in place.
    /// </summary>
    public static MainScript instance;
    public Transform LIMIT_LEFT;
    public Transform LIMIT_RIGHT;
    public Transform LIMIT_UP;
    public Transform LIMIT_DOWN;

	public GUISkin myHackSkin;
    public bool vsync = false;

    private static bool loggerEnabled;

    /// <summary>
    /// Sets the static instance if none exists yet, then runs the full setup in DirtyStart right
    /// away.
    /// </summary>
    public void DirtyAwake() {
        if (!instance) {
            instance = this;
        }
        DirtyStart();
    }

    void DirtyStart() {

        // Each manager prefab is instantiated under this object's parent and renamed to drop the
        // "(Clone)" suffix that Instantiate adds, because the lookups below and deleteEverything
        // find these objects by their exact names.
        GameObject charactersInstance = (GameObject)Instantiate(Resources.Load("prefabs/Characters", typeof(GameObject)));
        charactersInstance.transform.parent = this.transform.parent.transform;
        charactersInstance.name = "Characters";

        GameObject cursorInstance = (GameObject)Instantiate(Resources.Load("prefabs/Cursor", typeof(GameObject)));
        cursorInstance.transform.parent = this.transform.parent.transform;
        cursorInstance.name = "Cursor";

        GameObject dialogsInstance = (GameObject)Instantiate(Resources.Load("prefabs/Dialogs", typeof(GameObject)));
        dialogsInstance.transform.parent = this.transform.parent.transform;
        dialogsInstance.name = "Dialogs";

        GameObject fadeToBlackInstance = (GameObject)Instantiate(Resources.Load("prefabs/FadeToBlack", typeof(GameObject)));
        fadeToBlackInstance.transform.parent = this.transform.parent.transform;
        fadeToBlackInstance.name = "FadeToBlack";

        GameObject globalScriptInstance = (GameObject)Instantiate(Resources.Load("prefabs/GlobalScript", typeof(GameObject)));
        globalScriptInstance.transform.parent = this.transform.parent.transform;
        globalScriptInstance.name = "GlobalScript";

        GameObject itemsInstance = (GameObject)Instantiate(Resources.Load("prefabs/Items", typeof(GameObject)));
        itemsInstance.transform.parent = this.transform.parent.transform;
        itemsInstance.name = "Items";

        GameObject objectPathFinderInstance = (GameObject)Instantiate(Resources.Load("prefabs/ObjectPathFinder", typeof(GameObject)));
        objectPathFinderInstance.transform.parent = this.transform.parent.transform;
        objectPathFinderInstance.name = "ObjectPathFinder";

        GameObject roomsInstance = (GameObject)Instantiate(Resources.Load("prefabs/Rooms", typeof(GameObject)));
        roomsInstance.transform.parent = this.transform.parent.transform;
        roomsInstance.name = "Rooms";

        GameObject scriptManagerInstance = (GameObject)Instantiate(Resources.Load("prefabs/ScriptManager", typeof(GameObject)));
        scriptManagerInstance.transform.parent = this.transform.parent.transform;
        scriptManagerInstance.name = "ScriptManager";

        GameObject spritesInstance = (GameObject)Instantiate(Resources.Load("prefabs/Sprites", typeof(GameObject)));
        spritesInstance.transform.parent = this.transform.parent.transform;
        spritesInstance.name = "Sprites";

        GameObject viewsInstance = (GameObject)Instantiate(Resources.Load("prefabs/Views", typeof(GameObject)));
        viewsInstance.transform.parent = this.transform.parent.transform;
        viewsInstance.name = "Views";

        // The managers are started in this fixed order straight after creation, before the frame
        // rate, sprites, fade and InitializeRom steps that follow.
        GameObject.Find("GlobalScript").GetComponent<GBV>().DirtyAwake();
        GameObject.Find("Rooms").GetComponent<RoomManager>().DirtyAwake();
        GameObject.Find("Characters").GetComponent<CharacterManager>().DirtyStart();
        GameObject.Find("ScriptManager").GetComponent<ScriptManager>().DirtyStart();
        GBV._GBV.DirtyStart();

        // The 40 frames per second target gives 1 / 40 = 0.025 s per frame, the same length as
        // basicTick.
        Application.targetFrameRate = 40;        

        if (!myAudioListener)
        myAudioListener = GetComponent<AudioListener>();

        screenWidth = AspectUtility.screenWidth;
        screenHeight = AspectUtility.screenHeight;

        GameObject.Find("Sprites").GetComponent<SpriteManager>().DirtyStart();        
        
        _guibase = GameObject.Find("sprite_guibase");
        _fToB = GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>();
        _fToB.DirtyStart();
        
        // GetUpperBound(0) is 19, so this inclusive loop clears both columns of all 20 timer rows.
        for (int i = 0; i <= _timers.GetUpperBound(0); i++) {
            _timers[i,0] = 0;
            _timers[i,1] = 0;
        }
        InitializeRom();
        _gameJustStarted = true;
        // vsync records whether the quality settings sync every vertical blank; any other
        // vSyncCount leaves it false.
        if (QualitySettings.vSyncCount == 1) {
            vsync = true;
        } else {
            vsync = false;
        }
    }


    /// <summary>
    /// true spawns the tutorial prefab at the origin and freezes time with timeScale 0; false only
    /// clears isPaused and restores timeScale to 1.
    /// </summary>
    public void LaunchTutorial(bool val){
        if (val){
            GameObject tutorialInstance = (GameObject)Instantiate(tutorialPrefab, Vector3.zero, Quaternion.identity);
        }

         isPaused = val;
         if (val){
            Time.timeScale = 0f; 
         } else {
            Time.timeScale = 1f;
         }

    }

    void Update() {
        _dt = Time.deltaTime;
        // On non-mobile devices the system cursor is hidden again on every frame in which it
        // shows.
        if (Screen.showCursor && !MainMenuController.instance.isMobileDevice){ 
            Screen.showCursor = false;
        }
        // While paused, nothing below runs, including the timers and the ESC check, so unpausing
        // has to come from a call such as PauseGame(false).
        if (isPaused) {return;}
        if (_wait) { MakeScriptsWait(); }
        for (int T = 0; T < _timers.GetUpperBound(0); T++) {
            if (_timers[T,1] != 0 && _timers[T,0] <= _timers[T,1]) {
                _timers[T,0] += _dt;
            }
        }
        // The result of UpdateScriptManager picks the path: false updates only the camera and the
        // render order this frame, while true lets UpdateRom run the full room logic.
        if (!ScriptManager._sm.UpdateScriptManager()) {
            updateCamera();
            if (romStart) { RenderOrderManager.instance.UpdateOrderManager(); }
        }else {
            if (romStart) { UpdateRom(); }
        }
        Cursor.EmptyClicked();
        // ESC is ignored during any fade phase; otherwise it first closes an open inventory
        // close-up and pauses only when none is open.
        if (Input.GetButtonDown("ESC") && !_fToB.fadeIn && !_fToB.wait && !_fToB.fadeOut) {
            if (_rm.inventoryCloseUpOpen){
                RoomManager.CloseInventoryCloseUp();
            } else {
				PauseGame(true);
            }
        }
    }

    /// <summary>
    /// Toggles the cursor, camera, audio listener and music together; only pausing opens the pause
    /// menu, and timeScale 0 stops time-scaled code until PauseGame(false).
    /// </summary>
    public void PauseGame(bool val){
        _cursor.enabled = !val;
        camera.enabled = !val;
        isPaused = val;
        myAudioListener.enabled = !val;
        Audio.instance.PauseMusic(val);

        if (val){
            MainMenuController.instance.OpenPauseMenu();
            Time.timeScale = 0f; 
        } else {
            Time.timeScale = 1f; 
        }
    }

    /// <summary>
    /// Clears romStart and leaves the game paused with time frozen before handing control to the
    /// main menu; the music volume goes back to 1 unless audio is disabled.
    /// </summary>
    public void QuitTheGame(){
        isPaused = true;
        romStart = false;
        myAudioListener.enabled = false;
        Audio.instance.PauseMusic(true);
        if (!Audio.instance.disableAudio) {
            Audio.instance.audio.volume = 1;
        }
        MainMenuController.instance.QuitToMenu();
        Time.timeScale = 0f; 
    }

    void InitializeRom() {
        this.transform.FindChild("screen_frame").GetComponent<Sprite>().DirtyStart();
        romStart = true;

        GameObject.Find("Views").GetComponent<Views>().DirtyStart();
        // _rm must be assigned before the cursor setup, which gets the real width and height of
        // the current room's background sprite.
        _rm = GameObject.Find("Rooms").GetComponent<RoomManager>();
        _rm.DirtyStart();
        
        _cursor = GameObject.Find("Cursor").GetComponent<Cursor>();
        _cursor.DirtyStart(_rm.getCurrentRoom().Background.GetComponent<Sprite>()._RealWidth, _rm.getCurrentRoom().Background.GetComponent<Sprite>()._RealHeight);
        _cam = Camera.main;
        _gui = GameObject.Find("Gui").GetComponent<Gui>();
        _gui.StartNow();
        RenderOrderManager.instance.StartOrderManager();
        // One room update and a render order reset run before cEgo is moved into the active room
        // and the global state is reset.
        _rm.UpdateCall();
        RenderOrderManager.instance.Reset();
        GBV.cEgo.ChangeRoom(_rm.nonstaticActiveRoom);
        GBV.Reset();
        GameObject.Find("GlobalScript").GetComponent<GlobalScript>().DirtyStart();
        this.gameObject.GetComponent<AudioListener>().enabled = true;

        _gameJustStarted = true;
    }

    /// <summary>
    /// Runs one frame according to the FadeToBlack phase, checked in the order none, fadeIn, wait,
    /// fadeOut; FadeToBlack.UpdateCall runs last in every case to advance the fade.
    /// </summary>
    void UpdateRom() {
            // With no fade active this is normal play; while an inventory close-up is open only
            // cEgo is updated instead of every character.
            if (!_fToB.fadeIn && !_fToB.wait && !_fToB.fadeOut) {
                _cursor.UpdateCall();
                _rm.UpdateCall();
                checkIfFesterInsideRoomEdges();                
                if (!GBV._GBV._rm.inventoryCloseUpOpen) {
                    for (int i = 0; i < GBV._GBV.characters._characters.Count; i++) {
                        GBV._GBV.characters._characters.Values[i].UpdateCall();
                    }
                } else {
                    GBV.cEgo.UpdateCall();
                }
                _gui.UpdateCall();
                if (romStart) { RenderOrderManager.instance.UpdateOrderManager(); }
                updateCamera();
            }else if (_fToB.fadeIn) {                
                // An instant fade is finished at once by pushing fadeDTtimer past fadeTimer, to
                // fadeTimer + 1.
                if (_fToB.fadeInInstant) {
                    _fToB.fadeDTtimer = _fToB.fadeTimer + 1;
                }
            } else if (_fToB.wait) {
                //this is where the room change should take place
                if (!changedRoom) {
                    // Second pass of the wait phase, after the leave step has set leaveCalled: the
                    // camera and GUI base are moved, speech text is cleared, the queued room is
                    // loaded, and the cursor bounds, characters and render order are refreshed.
                    if (leaveCalled) {

						// we seem to have a camera bug that causes secondary cameras - let's warp these here, so that they're centered properly.
						_cam.transform.position = new Vector3(160.0f, -100.0f, _cam.transform.position.z);
                        _guibase.transform.position = new Vector3(160.0f, -200.0f, _guibase.transform.position.z);

						// clear the dialog bubbles before changing the room.
						exSpriteFont[] tempTexts = GBV._GBV.characters.gameObject.GetComponentsInChildren<exSpriteFont>();
						foreach (exSpriteFont textContainer in tempTexts) {
							textContainer.text = string.Empty;
						}
                        
							
						// changeRoom gets the id queued by setRoom; _roomToChange then goes back
						// to -1, so it holds a value only between the request and this switch.
						changeRoom(_roomToChange);
                        _rm.UpdateCall();
						_cursor.DirtyStart(_rm.getCurrentRoom().Background.GetComponent<Sprite>()._RealWidth, _rm.getCurrentRoom().Background.GetComponent<Sprite>()._RealHeight);
						_rm.AfterLoad();
                        changedRoom = true;
                        _roomToChange = -1;
                        for (int i = 0; i < GBV._GBV.characters._characters.Count; i++) {
                            GBV._GBV.characters._characters.Values[i].UpdateCall(); }
                            updateCamera();
						RenderOrderManager.instance.Reset();
						// Region state is worked out at once so cEgo's overRegion matches the spot
						// it starts on in the new room.
						checkIfFesterStartsOverRegion();
                        if (_fToB.fadeInInstant) { 
                            _fToB.fadeDTtimer = _fToB.fadeTimer + 1;
                        }
                        // Requests the view cleanup that runs further down once changedRoom is
                        // true.
                        clearMemory = true;
                    } else {
					    // First pass: unless the game has just started, the room's FadeInDone is
					    // cleared and it gets room_Leave; on a fresh start the saved timers are
					    // loaded instead. The switch itself waits for a later frame.
					    if (!_gameJustStarted)
				            _rm.getCurrentRoom().FadeInDone = false;
                        GBV.cEgo._notJustEnteredRoom = false;
                        if (!_gameJustStarted) {
                            _rm.getCurrentRoom().BroadcastMessage("room_Leave",SendMessageOptions.DontRequireReceiver);
						}
                        if (_gameJustStarted) {
                            IOManager.loadTimers();
                        }
						GBV._GBV._gui.resetSelected();
						leaveCalled = true;
                    }
                }

                // With an inventory close-up open, the leave step also runs here, apart from
                // changedRoom; once it has run and the close-up is no longer activating, the
                // close-up is closed and hidden.
                if (!leaveCalled && GBV._GBV._rm.inventoryCloseUpOpen) {
                    GBV.cEgo._notJustEnteredRoom = false;
                    if (!_gameJustStarted) {
                        _rm.getCurrentRoom().BroadcastMessage("room_Leave", SendMessageOptions.DontRequireReceiver);
                    }
                    if (_gameJustStarted) {
                        IOManager.loadTimers();
                    }
                    GBV._GBV._gui.resetSelected();
                    leaveCalled = true;
                } else if (leaveCalled && GBV._GBV._rm.inventoryCloseUpOpen && !_rm.activatingCloseUp) {
                    GBV._GBV._rm.inventoryCloseUpOpen = false;
                    GBV._GBV._rm._inventoryCloseUp.SetActive(false);

                }

                // After the switch, every wait frame updates the path grid for the active room and
                // updates the characters and tint regions; with a close-up open, AfterLoad runs
                // only once, guarded by closeUpLoadRoom.
                if (changedRoom) { 
                    if (!GBV._GBV._rm.inventoryCloseUpOpen) {
                        GBV._GBV._opf.changeGrid(RoomManager.ActiveRoom);
                        _rm.UpdateCall();

                        for (int i = 0; i < GBV._GBV.characters._characters.Count; i++) {
                            GBV._GBV.characters._characters.Values[i].UpdateCall();                            
                        }
                        GBV.cEgo.UpdateTintRegions();
                        

                    } else {
                        if (!_rm.closeUpLoadRoom) {
                            _rm.AfterLoad();
                            _rm.closeUpLoadRoom = true;
                        }
                        RenderOrderManager.instance.Reset();
                    }
                    // _fadeoutCompleted is set only when the script queue is empty, so queued
                    // scripts hold the screen in the wait phase.
                    if (ScriptManager._sm.scriptQueue.Count < 1) {
                        _fToB._fadeoutCompleted = true;
                    }
                    // clearMemory stays set until the cleanup gets past its early returns, so in
                    // the excluded rooms it is tried again on every later wait frame.
                    if (clearMemory) {
                        clearCharactersAndViewsFromMemory();
                    }
                }

            }else if (_fToB.fadeOut) {
    
                // During fade out, the room, characters, camera and render order keep updating; an
                // instant fade, or a RoomManager.lastRoom of 22, finishes the fade at once.
                _rm.UpdateCall();
                if (!GBV._GBV._rm.inventoryCloseUpOpen) {
                    for (int i = 0; i < GBV._GBV.characters._characters.Count; i++) {
                        GBV._GBV.characters._characters.Values[i].UpdateCall();
                    }
                }
                updateCamera();
                if (romStart) { RenderOrderManager.instance.UpdateOrderManager(); }
                if (_fToB.fadeInInstant || RoomManager.lastRoom == 22) { 
                    _fToB.fadeDTtimer = _fToB.fadeTimer + 1;
                }
                // fadeInInstant is cleared only here, so one instant request covers the fade in,
                // the wait and the fade out of a single switch.
                _fToB.fadeInInstant = false;

            }
        
        _fToB.UpdateCall();
    }
        

    /**
    * This function tests to see if Fester starts over a region
    * and sets GBV.cEgo.overRegion accordingly.
    */
    void checkIfFesterStartsOverRegion() {

        Region[] regions = _rm.getCurrentRoom().GetComponentsInChildren<Region>();
        bool found = false;
        int id = 0;
        // GetComponentsInChildren returns an empty array when no regions exist, so the loop finds
        // nothing and the else branch sets overRegion to 0.
        if (regions != null) {
            foreach (Region region in regions) {
                // A region matches only if it is enabled and cEgo's X and Y are both above 0 and
                // within its pixel table; if several match, the last one in child order wins. cEgo
                // at (0, 50) matches nothing because X must exceed 0.
                if (region.Enabled && GBV.cEgo.X > 0 && GBV.cEgo.Y > 0 && GBV.cEgo.X <= region._pixelTable.GetUpperBound(0) && GBV.cEgo.Y <= region._pixelTable.GetUpperBound(1) && region._pixelTable[GBV.cEgo.X, GBV.cEgo.Y]) {
                    found = true;
                    id = region.RegionID;
                }
            }
            if (found) {
                GBV.cEgo.overRegionOver = true;
                GBV.cEgo.overRegion = id;
            } else {
                GBV.cEgo.overRegion = 0;
                GBV.cEgo.overRegionOver = false;
            }
        }
    }

    /// <summary>
    /// Destroys view objects that no character or tagged object uses after a room switch, then lets
    /// Unity unload assets that nothing references anymore.
    /// </summary>
    void clearCharactersAndViewsFromMemory() {
        
        // In these active rooms the cleanup returns early without clearing clearMemory.
        if (RoomManager.ActiveRoom == 6 || RoomManager.ActiveRoom == 5 || RoomManager.ActiveRoom == 1 || RoomManager.ActiveRoom == 25 || RoomManager.ActiveRoom == 28 || RoomManager.ActiveRoom == 29 || RoomManager.ActiveRoom == 27 || RoomManager.ActiveRoom == 17 || RoomManager.ActiveRoom == 18)
            return;
        
        if (GBV._GBV.views._views.Count <= 0)
            return;
        // Walks backwards so that RemoveAt(j) does not shift entries that have not been visited
        // yet.
        for (int j = GBV._GBV.views._views.Count-1; j >= 0; j--) {
            bool currentlyInUse = false;
            // A view counts as in use if any character has it as its normal, current, speech or
            // idle view.
            for (int l = 0; l < GBV._GBV.characters._characters.Count; l++) {
                if (GBV._GBV.characters._characters.Values[l]._NormalViewID == GBV._GBV.views._views.Values[j].ID) {
                    currentlyInUse = true;
                    break;
                }
                if (GBV._GBV.characters._characters.Values[l]._currentViewID == GBV._GBV.views._views.Values[j].ID) {
                    currentlyInUse = true;
                    break;
                }
                if (GBV._GBV.characters._characters.Values[l]._SpeechViewID == GBV._GBV.views._views.Values[j].ID) {
                    currentlyInUse = true;
                    break;
                }
                if (GBV._GBV.characters._characters.Values[l]._IdleViewID == GBV._GBV.views._views.Values[j].ID) {
                    currentlyInUse = true;
                    break;
                }
            }
           
	        // keep views that are used by objects in the room.
	        GameObject[] tempObjects = GameObject.FindGameObjectsWithTag("object");
	        if (tempObjects != null) {
		        for (int m = 0; m < tempObjects.Length; m++) {
			        // An object tagged "object" keeps the view whose ID equals the object's Id.
			        if( tempObjects[m].GetComponent<Object_o>().Id == GBV._GBV.views._views.Values[j].ID ) {
			            currentlyInUse = true;
				        break;
			        }
		        }
	        }
			// Views 74 to 79, and 182 to 184, are kept even when unused while one of the listed
			// rooms is active.
			if( (GBV._GBV.views._views.Values[j].ID >= 74 && GBV._GBV.views._views.Values[j].ID <= 79) 
			   && (RoomManager.ActiveRoom == 8 || RoomManager.ActiveRoom == 10 || RoomManager.ActiveRoom == 1 || RoomManager.ActiveRoom == 3 || RoomManager.ActiveRoom == 19)){
				continue;
			}
            if( (GBV._GBV.views._views.Values[j].ID >= 182 && GBV._GBV.views._views.Values[j].ID <= 184)
			   && (RoomManager.ActiveRoom == 21 || RoomManager.ActiveRoom == 19)){
				continue;
			}
            if (!currentlyInUse) {
                DestroyImmediate(GBV._GBV.views._views.Values[j].gameObject);
                GBV._GBV.views._views.RemoveAt(j);
            }
        }
        Resources.UnloadUnusedAssets();
        clearMemory = false;
    }
 
    //Check if Fester started inside the boundaries of the room.
    void checkIfFesterInsideRoomEdges() {
        // Runs only until _notJustEnteredRoom is set; the leave step in UpdateRom clears it again
        // for the next room.
        if (!festerStartedInside && !GBV.cEgo._notJustEnteredRoom) {
            // Counts the edges cEgo is inside, and an edge set to 0 always counts. With
            // BottomEdgeY 180, TopEdgeY 0, RightEdgeX 300 and LeftEdgeX 20, cEgo at (100, 150)
            // scores 4 and is marked as entered; at Y 190 it scores 3 and the check repeats next
            // frame.
            int nrInsideEdges = 0;
            if (_rm.getCurrentRoom().BottomEdgeY != 0) {
                if (GBV.cEgo.Y < _rm.getCurrentRoom().BottomEdgeY) {
                    nrInsideEdges ++;
                }
            } else {
                nrInsideEdges ++;
            } 
            if (_rm.getCurrentRoom().TopEdgeY != 0) {

                if (GBV.cEgo.Y > _rm.getCurrentRoom().TopEdgeY) {
                    nrInsideEdges ++;
                }
            } else {
                nrInsideEdges ++;
            }
            if (_rm.getCurrentRoom().RightEdgeX != 0) {

                if (GBV.cEgo.X < _rm.getCurrentRoom().RightEdgeX) {
                    nrInsideEdges ++;
                }
            } else {
                nrInsideEdges ++;
            }
            if (_rm.getCurrentRoom().LeftEdgeX != 0) {
                if (GBV.cEgo.X > _rm.getCurrentRoom().LeftEdgeX) {
                    nrInsideEdges ++;
                }
            } else {
                nrInsideEdges ++;
            }
            if (nrInsideEdges >= 4) {
                GBV.cEgo._notJustEnteredRoom = true;
            }
        }
    }

    void MakeScriptsWait() {
        // While the script manager is skipping, the timer jumps to the target, so the _dt added
        // next pushes it past the target and the wait ends this frame.
        if (ScriptManager._sm._skip) { _waitTimer = _waitCount; }
        _waitTimer += _dt;
        // The timer must pass the target, not just reach it, so Wait(40) ends only after more than
        // 1 s of accumulated _dt.
        if (_waitTimer > _waitCount){
            _wait = false;
            _waitCount = 0;
            _waitTimer = 0;
            // Ends the block for the first entry of scriptActor.
            ScriptManager._sm.stopBlocking(ScriptManager._sm.scriptActor[0]);
        }
    }


    void CheckKeyInputs(){
		if (Input.GetKeyDown(KeyCode.Y)) {
            GBV.cEgo._notJustEnteredRoom = true;
        }
        if (Input.GetKeyDown(KeyCode.G)) {
            _gui.EnableGui();
        }
        if (Input.GetKeyDown(KeyCode.I)) {
            ScriptManager._sm.EmptyScripts();
        }
        if (Input.GetKeyDown(KeyCode.J)) {
            ScriptManager._sm._functionReady = true;
        }
    }
    
    /// <summary>
    /// Queues a room switch: starts a fade in with 60 as its argument and clears changedRoom and
    /// leaveCalled, so the next fade wait phase runs the leave step and then changeRoom with this
    /// id.
    /// </summary>
    public void setRoom(int id) {
        _fToB.startFadeIn(60);
        changedRoom = false;
        leaveCalled = false;
        _roomToChange = id;
    }
    /// <summary>
    /// Clears only leaveCalled, so the next fade wait phase repeats the leave step without touching
    /// changedRoom or the queued room.
    /// </summary>
    public void resetLeaveCalled() {
        leaveCalled = false;
    }
    private void changeRoom(int id) {
        // cEgo's scale is reset to 1 on every room load except the first one after the game
        // starts.
        if (!instance._gameJustStarted){
            GBV.cEgo.transform.localScale = new Vector3(1f,1f,1f);
        }
        RoomManager.setRoom(id);
    }

    /// <summary>
    /// In scrollable rooms the camera follows cEgo, then any active shake is applied. The camera X
    /// is kept between 160 and roomWidth - 160; a room 640 wide gives 160 to 480, so cEgo at X 500
    /// leaves the camera at 480.
    /// </summary>
    void updateCamera() {
        if (cameraControl) {
            if (!ShakesScreen) {
                if (_rm.getCurrentRoom()._scrollableRoomX) {
                    // Room width is the upper bound of the pixel table's first dimension plus one.
                    int roomWidth = _rm.getCurrentRoom()._pixelTable.GetUpperBound(0)+1;
                    

                    if (GBV.cEgo.X <= 160) {
                        _cam.transform.position = new Vector3(160,_cam.transform.position.y,_cam.transform.position.z);
                    }
                    else if (GBV.cEgo.X <= roomWidth - 320 + 160 && GBV.cEgo.X >= 160) {
                        // The move is cut to whole units, and the same CamMoveX is applied to the
                        // cursor below so both shift together.
                        int CamMoveX = (int)(GBV.cEgo.X- _cam.transform.position.x);
                        _cam.transform.position = new Vector3(_cam.transform.position.x + CamMoveX,_cam.transform.position.y,_cam.transform.position.z);
						
						// if not mobile, move cursor along with the camera, else recompute cursor position
						if (!MainMenuController.instance.isMobileDevice){
							_cursor.transform.position = new Vector3(_cursor.transform.position.x + CamMoveX, _cursor.transform.position.y, _cursor.transform.position.z);
						}
						else if( CamMoveX != 0){
							// On mobile the stored position shifts by twice the camera move in the
							// other direction: a CamMoveX of 3 moves myMousePosition.x by -6.
							_cursor.myMousePosition = new Vector3(_cursor.myMousePosition.x - CamMoveX*2, _cursor.myMousePosition.y, _cursor.myMousePosition.z);
						}
						
						
                        // cEgo's returned speech bubble is checked again through
                        // CheckSpeedBubbleBoundaries after each scroll step.
                        if (GBV.cEgo.bubbleReturned) {
                            GBV.cEgo.CheckSpeedBubbleBoundaries();                            
                        }
                        // Only in room 19 at photoPuzzleProgression 4 does cPaperboy's returned
                        // bubble get moved back above that character as the camera scrolls.
                        if (RoomManager.ActiveRoom == 19 && GBV._GBV.photoPuzzleProgression == 4) {
                            if (GBV.cPaperboy.bubbleReturned) {
                                GBV.cPaperboy.MoveBubbleAboveCharacter();
                            }
                        }
                    }
                    else if (GBV.cEgo.X > roomWidth - 320 + 160) {
                        _cam.transform.position = new Vector3(roomWidth - 320 + 160, _cam.transform.position.y, _cam.transform.position.z);
                    }
                }

                // Vertical following happens only while cEgo.Y lies between 200 - roomHeight / 2
                // and (roomHeight - 200) / 2 + 100, using integer division; roomHeight 400 gives 0
                // to 200, and outside that band the camera stays put.
                if (_rm.getCurrentRoom()._scrollableRoomY && _rm.getCurrentRoom()._pixelTable != null ) {
                    int roomHeight = _rm.getCurrentRoom()._pixelTable.GetUpperBound(1)+1;
                    if (GBV.cEgo.Y <= (roomHeight - 200) / 2 + 100 && GBV.cEgo.Y >= 200 - roomHeight / 2) {
                        int CamMoveY = (int)(GBV.cEgo.Y - _cam.transform.position.y);
                        _cam.transform.position = new Vector3(_cam.transform.position.x, _cam.transform.position.y + CamMoveY, _cam.transform.position.z);
                    }
                }
            }
        }

        // The shake alternates each frame: even counts move the camera up by ShakeAmount and its
        // screen_frame child down by the same amount, odd counts do the reverse, so the frame
        // keeps its world position while the view shakes.
        if (ShakesScreen) { 
            if (ShakeCounter % 2 == 0) {
				_cam.transform.position = new Vector3(_cam.transform.position.x , _cam.transform.position.y +  ShakeAmount ,_cam.transform.position.z);
				Vector3 tempVect = _cam.transform.FindChild("screen_frame").transform.position;
				tempVect.y -= ShakeAmount;
                _cam.transform.FindChild("screen_frame").transform.position = tempVect;
            } else {
				_cam.transform.position = new Vector3(_cam.transform.position.x , _cam.transform.position.y - ShakeAmount ,_cam.transform.position.z);                
				Vector3 tempVect = _cam.transform.FindChild("screen_frame").transform.position;
				tempVect.y += ShakeAmount;
                _cam.transform.FindChild("screen_frame").transform.position = tempVect;
            }            

            ShakeCounter++;
            // The shake ends after ShakeLength + 1 frames: ShakeLength 3 runs counts 0 to 3, so
            // four frames move the camera up, down, up and down back to its start; then the values
            // are zeroed and the frame is moved back onto the camera.
            if (ShakeCounter > ShakeLength) {
                ShakesScreen = false;
                ShakeCounter = 0;
                ShakeAmount = 0;
                ShakeDelay = 0;
                _cam.transform.FindChild("screen_frame").transform.position = _cam.transform.position;
            }
        }
    }


    /// <summary>
    /// Takes down what DirtyStart created by destroying each manager object by name after stopping
    /// and clearing the Audio source; Unity's Destroy acts at the end of the frame, so the objects
    /// still exist for the rest of this one.
    /// </summary>
    public void deleteEverything() {
        isPaused = true;
        GameObject.Find("Audio").GetComponent<AudioSource>().Stop();
        GameObject.Find("Audio").GetComponent<AudioSource>().clip = null;
        Destroy(GameObject.Find("Characters"));
        Destroy(GameObject.Find("Cursor"));
        Destroy(GameObject.Find("Dialogs"));
        Destroy(GameObject.Find("FadeToBlack"));
        Destroy(GameObject.Find("GlobalScript"));
        Destroy(GameObject.Find("Items"));
        Destroy(GameObject.Find("ObjectPathFinder"));
        Destroy(GameObject.Find("Rooms"));
        Destroy(GameObject.Find("ScriptManager"));
        Destroy(GameObject.Find("Sprites"));
        Destroy(GameObject.Find("Views"));
    }


    public RoomManager getRM() {
        return GetComponent<RoomManager>();
    }


    /// <summary>
    /// Arms a wait of wtime ticks that MakeScriptsWait releases; a second call restarts the wait
    /// from zero with the new count.
    /// </summary>
    void Wait(int wtime) {
        _waitCount = wtime*basicTick;
        _waitTimer = 0;
        _wait = true;
    }


    /// <summary>
    /// Stores the shake settings for updateCamera to use, starting from whatever ShakeCounter
    /// holds, which is 0 after a finished shake.
    /// </summary>
    public void ShakeScreenBackground(int delay, int amount, int lenght) {
        ShakeDelay = delay;
        ShakeAmount = amount;
        ShakeLength = lenght;
        ShakesScreen = true;
    }

    private static exSpriteFont commandLineFontThingie = null;

    /// <summary>
    /// Looks up font_ui_font on the first successful call and caches its font component; if the
    /// object is missing, the text is dropped and the lookup is tried again on the next call. Text
    /// is assigned only when it differs.
    /// </summary>
    public static void Say(string str){
        if (commandLineFontThingie == null){
            GameObject tempObject = GameObject.Find("font_ui_font");
            if (tempObject != null){
                commandLineFontThingie =  tempObject.GetComponent<exSpriteFont>();
            }
        }
        if (commandLineFontThingie != null && str != commandLineFontThingie.text){
            commandLineFontThingie.text = str;
        }
    }
	
	/// <summary>
	/// Draws the cached font's text as an IMGUI label with myHackSkin, inset by the AspectUtility
	/// offsets; nothing is drawn until Say has found the font.
	/// </summary>
	void OnGUI(){
		
		GUI.skin = myHackSkin;
		if (commandLineFontThingie != null){
			GUI.Label(new Rect(AspectUtility.xOffset, AspectUtility.yOffset, Screen.width - (AspectUtility.xOffset*2), Screen.height - AspectUtility.yOffset), commandLineFontThingie.text);
		}
	}

    /// <summary>
    /// Writes each value followed by its key, all separated by spaces, so entries {3: a, 7: b} give
    /// "a 3 b 7 ". The file goes into convertedImages one level above the data folder and
    /// overwrites any earlier file.
    /// </summary>
    public void SaveSortedList(){
        string allTheNames  = string.Empty;
        for (int o = 0; o < _charNames.Count; o++){
            allTheNames = allTheNames + _charNames.Values[o] + " ";
            allTheNames = allTheNames + _charNames.Keys[o].ToString() + " ";
        }
        File.WriteAllText(Application.dataPath + "/../convertedImages/characterNames.txt", allTheNames);
    }

    public static void Logger(string logText) {
    }
    void SaveNow() {
    }

    void LoadNow() {
    }


}
