/*
 * Drives the game's pointer every frame. It places the cursor: clamped to the play area on
 * desktop, or driven by taps with a fading marker on mobile. It then works out what lies under the
 * pointer, builds the action text shown to the player, and turns clicks into BroadcastMessage
 * calls that item, character and room scripts answer. DirtyStart must run on room start; after
 * that UpdateCall is the per-frame entry and hands the frame to one of four paths chosen by room
 * number and close-up state. Each path calls handleSay, which combines the Gui's selected command
 * and item, the hovered Gui entries and checkHotspots into an eight-slot int array that the path's
 * dispatch chain reads. Click state lives in static fields, so other scripts poll it through
 * clicked(), clickedButton2(), clickedButton3(), getMousePos() and getInputCommand() after
 * UpdateCall has run.
 */
using UnityEngine;

public class Cursor : BaseObjectClass {
	/// <summary>
	/// Member order matters: SetAppearance passes the member's integer value straight to the sprite
	/// as its animation loop ID. So ARROW_DOWN plays loop 0 and DEFAULT_CURSOR plays loop 9, and
	/// adding or reordering members shifts every loop after the change.
	/// </summary>
	public enum Appearance {
		ARROW_DOWN,
		ARROW_LEFT,
		ARROW_RIGHT,
		ARROW_UP,
		ARROW_DOWNRIGHT,
		ARROW_UPRIGHT,
		ARROW_DOWNLEFT,
		ARROW_UPLEFT,
		GET_INSIDE,
		DEFAULT_CURSOR
	}


	/// <summary>
	/// Set to this GameObject by DirtyStart and null until that has run.
	/// </summary>
	public static GameObject instance;
	public static bool onlyCursor;

	private float _mouseYscale;
	private float _mouseXscale;
	private bool cursorEnabled;
	/// <summary>
	/// World position under the pointer with y negated, so the stored y runs the opposite way to
	/// world y; the room tests in clicked(), clickedButton2() and clickedButton3() compare it
	/// against ranges such as 0 to 144. Its z is reused as a hit flag: those methods write 1 when
	/// their click falls inside their area and 0 otherwise, so z is only meaningful right after one
	/// of them ran.
	/// </summary>
	private static Vector3 _realMouseCoords = new Vector3 (0f, 0f, 0f);
	private static Vector3 screenCoords = new Vector3 ();
	/// <summary>
	/// Per-frame click flags. On mobile they are read on release of the primary button and on
	/// desktop on its press. The secondary button feeds _clickedButton2 on desktop only.
	/// </summary>
	private static bool _clicked = false;
	private static bool _clickedButton2 = false;
	private static bool _clickedButton3 = false;
	public static bool _clickedButton4 = false;
	private static string defaultSay = "Walk to ";
	/// <summary>
	/// inputCommand is stored by setInputCommand. inputGained is raised when InputManager reports
	/// input and lowered by getInputCommand, so each gained input is handed out once.
	/// </summary>
	private static string inputCommand;
	private static bool inputGained = false;
	/// <summary>
	/// Room-space point of the latest click that clicked() accepted, with z always 0.
	/// </summary>
	private static Vector3 _lastClickedCoords;
	/// <summary>
	/// Room size given to DirtyStart. Only the x border is read, as the right edge in
	/// clickedButton2() and clickedButton3().
	/// </summary>
	private static float _roomBorderX;
	private static float _roomBorderY;

	/// <summary>
	/// Primary action text built by handleSay (command plus hovered description, for example),
	/// shown on desktop and in the room 13 path.
	/// </summary>
	private string saying;
	/// <summary>
	/// Alternative action text: the highlighted second command with its target, or the walk text.
	/// Mobile shows it instead of saying, MobileMousePositioner picks the tap icon from its words,
	/// and it is emptied when the marker hides.
	/// </summary>
	private string secondarySay = string.Empty;
	/// <summary>
	/// Action-text font, fetched from the Gui's UI font on the first handleSay call; its top and
	/// bottom colours carry the click flash.
	/// </summary>
	private exSpriteFont _font;
	private exSpriteFont uiFont;
	private exSpriteFont festerFont;
	private Gui _gui;
	private InputManager _input;
	/// <summary>
	/// True while handleSay has asked the Gui to highlight a command, so the highlight can be reset
	/// once the hovered target no longer wants one.
	/// </summary>
	private bool lastCommandHighlighted = false;
	private bool colored = false;
	private bool activatedCommand = false;
	/// <summary>
	/// Normal and flash colours of the action text; handleSay swaps between them.
	/// </summary>
	private Color actionColor = new Color (0.44921875f, 0.34765625f, 0.16015625f, 0.99609375f);
	private Color actionColorHighlight = new Color (0.640625f, 0.5546875f, 0.3515625f, 0.99609375f);
	/// <summary>
	/// Flash timer for the action text, in seconds. -2 means idle and ready to flash, a positive
	/// value is the flash time left, and -1 means a flash has just ended; no new flash starts until
	/// the character stops moving or a button is pressed.
	/// </summary>
	private float counter = -1f;
	private static bool inMapRoom = false;
	private static bool clearSayNow = false;
	
	private Object_Cursor mySprite;

	public MeshRenderer myRenderer;

	/// <summary>
	/// Separate renderer for the mobile tap marker. Its texture is picked by index from
	/// mobileCursorTextures, with the indices chosen in MobileMousePositioner.
	/// </summary>
	public Renderer myMobileCursor;
	public Texture[] mobileCursorTextures;
	
	private Appearance currentAppearance;
	/// <summary>
	/// Starts at -10, an index no texture uses, so the first SetMobileAppearance call is never
	/// skipped as a repeat.
	/// </summary>
	private int currentMobileSprite = -10;
	/// <summary>
	/// Screen-space pointer that UpdateCall converts to world space. On desktop it is a clamped
	/// copy of Input.mousePosition; on mobile it is the touch point, or (-1000, -1000) while the
	/// marker is idle.
	/// </summary>
	public Vector3 myMousePosition;

	/// <summary>
	/// Seconds left in the mobile marker's fade. It is held at visibilityLength (1 second) while
	/// the button is down and counts down after release.
	/// </summary>
	private float visibilityCounter;
	private float visibilityLength = 1f;

	
	//Initialized on room start.
	public void DirtyStart(int width , int height){
		// The sprite and renderer are cached only when still unset, so later room starts reuse
		// them. width and height become the room borders read by the button-2 and button-3 hit
		// tests.
		instance = this.gameObject;
		if (!mySprite) mySprite = this.gameObject.GetComponent<Object_Cursor>();
		if (!myRenderer) myRenderer = mySprite.GetComponent<MeshRenderer>();
		mySprite.DirtyStart();
		
		_roomBorderX = width;
		_roomBorderY = height;

		// currentAppearance starts as ARROW_DOWN, the enum's zero value, so this first
		// DEFAULT_CURSOR request is not discarded as a repeat by SetAppearance.
		SetAppearance(Appearance.DEFAULT_CURSOR);	// start with default cursor

		if (!MainMenuController.instance.isMobileDevice){
			myMobileCursor.enabled = false;
		}else{
			// On mobile the tap marker takes over whether the desktop sprite was visible. The
			// desktop renderer is then hidden, and cursorEnabled copies it and becomes false until
			// UpdateCall re-enables it.
			SetMobileAppearance(0);
			myMobileCursor.enabled = myRenderer.enabled;
			myRenderer.enabled = false;
			cursorEnabled = myRenderer.enabled;
		}

	}

	/// <summary>
	/// Clamps Input.mousePosition into the visible game area inside the letterbox offsets, pulled
	/// in by a small margin. For example, with screenWidth 1000, Screen.width 1200 and xOffset 100,
	/// borderOffsetX is 2, so x is kept between 102 and 1098.
	/// </summary>
	private void MakeMouseInsideBoundaries(){ // keeps mouse cursor inside screen when mouse wanders to edges
		myMousePosition = Input.mousePosition;

		float borderOffsetX = AspectUtility.screenWidth*0.002f; //border just a bit smaller than edge
		float borderOffsetY = AspectUtility.screenHeight*0.004f;

		float borderL = AspectUtility.xOffset + borderOffsetX;
		float borderR = Screen.width - AspectUtility.xOffset - borderOffsetX;

		// Input.mousePosition counts y upward from the bottom, so borderT is the lower limit on y
		// and borderB the upper one.
		float borderT = AspectUtility.yOffset + borderOffsetY;
		float borderB = Screen.height - AspectUtility.yOffset - borderOffsetY;

		if (myMousePosition.x < borderL){
			myMousePosition.x = borderL;
		}else if (myMousePosition.x > borderR) {
			myMousePosition.x = borderR;
		}

		if (myMousePosition.y > borderB){
			myMousePosition.y = borderB;
		}else if (myMousePosition.y < borderT){
			myMousePosition.y = borderT;
		}
	}

	/// <summary>
	/// Runs the tap marker in three states. While the primary button is held, the marker follows
	/// the touch at full opacity and scale 5. For up to visibilityLength seconds after release it
	/// grows and fades. After that it hides and parks myMousePosition off screen. While a dialog
	/// shows, the marker stays hidden and the raw pointer passes through unchanged.
	/// </summary>
	private void MobileMousePositioner(){ // controls the cursor on mobile, duplicates what the mouse does on desktop versions.

		if (GBV._GBV._gui.showingDialogs){ //hide cursor when dialog is playing
			myMobileCursor.enabled = false;
			myMousePosition = Input.mousePosition;
			return;
		}

		if (Input.GetButtonDown("Mouse0") || Input.GetButton("Mouse0")){ //when button is pressed, show and set it up
			myMobileCursor.enabled = true;
			myMousePosition=Input.mousePosition; //sets position according to where the click began, 'cause that's where the cursor is working
			visibilityCounter = visibilityLength; // give it enough time to be visible, won't fade out if button is pressed / while dragging
			myMobileCursor.transform.localScale = new Vector3(5,5,5); // initial scale for neat expanding effect, increasing faster at the begining
			Color alphaModif = new Color(myMobileCursor.material.color.r,myMobileCursor.material.color.g,myMobileCursor.material.color.b,1f); //visibility
			myMobileCursor.material.color = alphaModif;
		}else if (visibilityCounter > 0f){ // fading out, expanding slow animations when button is released
			// Icons are chosen only while visibilityCounter is above 0.7, which is roughly the
			// first 0.3 seconds after release, and from the words in secondarySay.
			if(_gui != null && visibilityCounter > 0.7f){ // not the first frames, updates icons only
					if (secondarySay.Contains("Walk")){ // determines what actually happens on release / second command
						SetMobileAppearance(0);
					}else if (secondarySay.Contains("Look")){ // looking
						SetMobileAppearance(1);
					}else if (secondarySay.Contains("Kick")){ // kick
						SetMobileAppearance(2);
					}else if (secondarySay.Contains("Talk")){ // talk
						SetMobileAppearance(4);
					}else{ // stock getinside cursor image
						SetMobileAppearance(3);
					}
					// get bottom screen section

					if (currentMobileSprite == 0){ //it is walk to
						// horizonPart compares the screen height with the tap's height above the
						// lower offset. A value above 3.5 means the tap lies below about 29
						// percent of screenHeight. For example, with screenHeight 700, yOffset 0
						// and a tap at y 150, the value is 4.67, so the walk icon gives way to
						// icon 3. A tap exactly at yOffset divides a float by zero, which gives
						// infinity and also passes; a tap below it gives a negative value and does
						// not.
						float horizonPart = AspectUtility.screenHeight /(Input.mousePosition.y - AspectUtility.yOffset);
						if (horizonPart> 3.5f){
							SetMobileAppearance(3);
						}
					}

			}

			visibilityCounter -= Time.deltaTime;
			// Growth and fade both run per frame. The scale rises 5 percent each frame, so the
			// final size depends on the frame rate. Alpha drops by the frame time, so from full
			// opacity it reaches 0 after about one second.
			myMobileCursor.transform.localScale *= 1.05f;  // the longer is the process of it fading out, the bigger it grows and faster
			Color alphaModif = new Color(myMobileCursor.material.color.r,myMobileCursor.material.color.g,myMobileCursor.material.color.b,Mathf.Max(0f,myMobileCursor.material.color.a - Time.deltaTime));//smoothly disappears
			myMobileCursor.material.color = alphaModif;
			
		}else if (!Input.GetButtonDown("Mouse0") && !Input.GetButton("Mouse0")){ // no reason to keep stuff active, so it hides behind, stops moving
			myMobileCursor.enabled = false;		
			// The parked position lies off the screen, so the converted world point no longer
			// lands on a target and a stale touch cannot trigger anything.
			myMousePosition =new Vector3(-1000,-1000 , Input.mousePosition.z);// kills input, prevents miss inputs
			secondarySay = string.Empty;
		}
	}

	/// <summary>
	/// Simpler variant that scales this object instead of the separate marker. The scale is 1.25
	/// while pressed. On release visibilityCounter restarts at 1 and the scale follows 1 -
	/// cos(counter), which is about 0.46 just after release and shrinks toward 0 as the counter
	/// runs out.
	/// </summary>
	private void OLDMobileMousePositioner(){ // a simpler alternate version of the cursor for mobile
		if (Input.GetButtonDown("Mouse0") || Input.GetButton("Mouse0")){ //when button is pressed, but the cursor will reanimate and set back due to release.
			myMousePosition=Input.mousePosition; // follows the input
			visibilityCounter = 0f; // start the counting once you release your button, or else it will shrink
			transform.localScale = new Vector3(1.25f,1.25f,1.25f);
		}
		if (Input.GetButtonUp("Mouse0")){ //once pressed/released
			visibilityCounter = visibilityLength;
		}
		if (visibilityCounter > 0f){
			visibilityCounter -= Time.deltaTime;
			float scaleModif = 1f-Mathf.Cos(visibilityCounter); //smoothing animation

			transform.localScale = new Vector3(scaleModif,scaleModif,scaleModif);
		}
	}

	/// <summary>
	/// With a 1280 by 720 screen, a release at x 50, y 700 qualifies, because 50 is under 128 and
	/// 700 is above 648. A release at x exactly 0 does not.
	/// </summary>
	private void CheckForPausePress() { // checks for a release in the top left corner of the screen
		if (Input.mousePosition.x > 0.0f && Input.mousePosition.x < Screen.width * 0.1f && Input.mousePosition.y < Screen.height && Input.mousePosition.y > Screen.height*0.9f && Input.GetMouseButtonUp(0)){
			MainScript.instance.PauseGame(true);
		}
	}

	/// <summary>
	/// Per-frame entry. Pointer placement and the sprite update always run first, then exactly one
	/// path handles the frame: the map room 11, the inventory close-up, room 13 while
	/// GBV.isHiccupPassedOut is false, or the general room path below. Only the room 13 path
	/// returns early, so it skips the final mobile renderer hide.
	/// </summary>
	public void UpdateCall() {
		if (MainMenuController.instance.isMobileDevice){
			CheckForPausePress();
			MobileMousePositioner(); // controls mobile cursor
		}else{
			MakeMouseInsideBoundaries();
		}


		mySprite.UpdateView();

		// The map room test comes first, so room 11 uses its own path even if the close-up flag is
		// set.
		if(RoomManager.ActiveRoom == 11) {
			MapRoomUpdateCall();
		} else if(GBV._GBV._rm.inventoryCloseUpOpen) {
			CloseUpUpdateCall();	
		} else if(!GBV._GBV.isHiccupPassedOut && RoomManager.ActiveRoom == 13) {
			HickUpNotPassedOutUpdateCall();
			return;
		}else{
			if(MainMenuController.instance.isMobileDevice) {
				// _clickedButton4 tracks the primary button every frame, whether or not the cursor
				// is enabled, unlike the flags set further down.
				_clickedButton4 = Input.GetButtonUp("Mouse0");
			} else {
				_clickedButton4 = Input.GetButtonDown("Mouse0");
			}

			// The cursor is hidden while the cursor timer runs outside a half-blocking script, or
			// during a cutscene. If neither this test nor the next one holds, cursorEnabled keeps
			// last frame's value.
			if((MainScript.instance._cursorTimerEnabled && !ScriptManager._sm._halfBlocking) || ScriptManager._sm._insideCutscene) {
				myRenderer.enabled = false;
				cursorEnabled = false;
			} else if(GBV._GBV._gui.canClickOnWorld() || GBV._GBV._gui.showingDialogs) {
				// This branch toggles the Object_Cursor component rather than myRenderer.
				if(!MainMenuController.instance.isMobileDevice) {
					mySprite.enabled = true;	
				} else {
					mySprite.enabled = false;	
				}
				cursorEnabled = true;
			}

			if(cursorEnabled) {
				// The Gui is looked up by name when needed. If it is not in the scene yet, all
				// input handling for the frame is skipped and retried on the next frame.
				if(_gui == null) {
					GameObject g = GameObject.Find("Gui");
					if(g != null) {
						_gui = g.GetComponent<Gui>();
					}
					if(_gui == null) {
						return;	
					}
				}
				// The InputManager on this GameObject is fetched and started once, the first time
				// the cursor is enabled here.
				if(_input == null) {
					_input = this.gameObject.GetComponent<InputManager>();
					_input.StartNow();
				}
				// Converts the screen pointer to world space and moves the cursor there, keeping
				// its own depth, then negates y for the room-space tests.
				_realMouseCoords = Camera.main.ScreenToWorldPoint(myMousePosition);
				transform.position = new Vector3(_realMouseCoords.x, _realMouseCoords.y, transform.position.z);
				_realMouseCoords.y *= -1;
				// Click flags are refreshed only while the world can be clicked; otherwise they
				// keep their last values.
				if(GBV._GBV._gui.canClickOnWorld()) {
					if(MainMenuController.instance.isMobileDevice) {
						_clicked = Input.GetButtonUp("Mouse0");
						_clickedButton2 = false;
					} else {
						_clicked = Input.GetButtonDown("Mouse0");
						_clickedButton2 = Input.GetButtonDown("Mouse1");
					}
				}

				// _clickedButton3 is refreshed even when the world is not clickable, so the
				// button-3 band stays live outside room clicks.
				if(MainMenuController.instance.isMobileDevice) {
					_clickedButton3 = Input.GetButtonUp("Mouse0");
				} else {
					_clickedButton3 = Input.GetButtonDown("Mouse0");
				}

				// A click during a half-blocking script cancels the queued scripts, and the same
				// click is still processed below.
				if(ScriptManager._sm._halfBlocking && (_clicked || _clickedButton2)){
					ScriptManager._sm.CancelScripts();
				}

				// handleSay returns null when nothing actionable is under the pointer or when
				// scripts are queued. Otherwise slot 0 is the command mode, 1 the selected item
				// ID, 2 the hovered inventory item ID, 3 the room target ID, 4, 5 and 6 are 1 when
				// that target is a hotspot, object or character, and 7 is the secondary command's
				// mode. Unset slots hold -1.
				int[] arr = handleSay();

				// Mobile shows the secondary text, because a tap with Walk to selected runs the
				// secondary command.
				if(MainMenuController.instance.isMobileDevice) {
					MainScript.Say(secondarySay);
				} else {
					MainScript.Say(saying);
				}

				if(arr != null) {
					if(_clicked || _clickedButton2) {
						activatedCommand = true;

						// Set for every click that reaches the dispatch chain, whatever the mode.
						GBV.cEgo._notJustEnteredRoom = true;

						// A right click, or a mobile tap with Walk to selected, swaps in the
						// secondary command. For example, over a hotspot whose description ends in
						// '>l', slot 7 holds the Look at command's mode, so the click looks
						// instead of walking. With an item selected, slot 7 is 0, so a right click
						// goes to the mode-0 branches.
						if (_clickedButton2 || (MainMenuController.instance.isMobileDevice && _gui._command.command == "Walk to")){
							arr[0] = arr[7];
							MainScript.Say(secondarySay);
							saying = secondarySay;
						}


						// Any mode other than 0 clears _clicked, so the clicked() checks below see
						// no click and _lastClickedCoords is not updated. A mode-0 command keeps
						// the click, so its position is recorded.
						if(arr[0] != 0) {
							EmptyClicked();	
						}

						/* SPECIFICATION INTERACTION
	
						Objecttypes:
						1:  Hotspot
						2:  Characters
						3:  RoomObject
						4:  Invobject
						*/

						if((arr[0] == 0) && /* LOOK AT */ (arr[2] != -1)) {	// INVENTORY item
							// Every branch broadcasts ActionType, then ObjectType, then the
							// handler message, in that order. Inventory items and characters are
							// reached through GBV's GameObject with a message made from the item's
							// or character's GameObject name plus a suffix. Room objects and
							// hotspots get a fixed message name with the ID from slot 3, sent
							// through the room manager.
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							// Mode-0 messages to room objects and hotspots use
							// DontRequireReceiver, so rooms without a Mode9 handler ignore them.
							// The other messages in this chain use Unity's default option, which
							// reports an error when no component handles them.
							GBV._GBV._rm.BroadcastMessage("Mode9O",arr[3], SendMessageOptions.DontRequireReceiver);
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode9H",arr[3], SendMessageOptions.DontRequireReceiver);		// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							// getCharacter searches the Characters hierarchy each time, so the
							// message name follows the matched character's GameObject name.
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode9");
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[2] != -1)) {										// NO ACTION
							// Reached with slots 2 and 3 both set and no kind slot matched; the
							// click only clears the Gui selection.
							resetSelected();
	
	
	
						}else if((arr[0] == 1) && (arr[2] != -1)) {	// INVENTORY item
							// Modes 1 to 7 repeat one pattern per target kind. Modes 4 to 7 all
							// reach the same Mode8 handlers, and the ActionType value sent first
							// is what tells them apart.
							int objectType = 4;																				
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("LookO",arr[3]);
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("LookH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Look");
							resetSelected();
	
	
	
						}else if((arr[0] == 2) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;																				
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Talk");
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							int actionType = 2;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("TalkO",arr[3]);
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("TalkH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Talk");
							resetSelected();
	
	
	
						}else if((arr[0] == 3) && (arr[2] != -1)) {	// INVENTORY item
							// Mode 3 on an inventory item sends nothing and only clears the
							// selection.
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("PickUpO",arr[3]);
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("PickUpH",arr[3]);												// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_PickUp");
							resetSelected();
	
	
	
						}else if((arr[0] == 4) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 5) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 6) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 7) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[5] == 1)) {
							// Mode 8 reaches the Interact handlers for room targets. Inventory
							// items under modes 8 and 9 are handled by the next two branches.
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("InteractO",arr[3]);
							resetSelected();
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("InteractH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Interact");
							resetSelected();
	
	
						}else if(((arr[0] == 8) || (arr[0] == 9)) && (arr[2] != -1) && (arr[1] == -1)) {	// INVENTORY item
							// Without a selected item (slot 1 is -1), only inventory IDs 15, 16,
							// 21, 27 and 29 respond, each with its _Interact message. ID 16
							// responds to mode 8 only here. Any other ID sends nothing and leaves
							// the selection as it is.
							int objectType = 4;
							
							if(arr[2] == 15) {			//	Folder
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							} else if(arr[2] == 16) {	//	Itemreport
								if(arr[0] == 8) {
									GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
									GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
									GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
									resetSelected();
								}
							}else if(arr[2] == 21) {	//	furnitures
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 27) {	//	itembox
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 29) {	//	filingcabinet
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}
						}else if((arr[0] == 8) && (arr[1] != -1) && (arr[2] != -1)) {
							// Mode 8 with a selected item over a different hovered inventory item
							// fires the hovered item's _UseInv message.
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_UseInv");
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[2] == -1) && (arr[5] == 1)) {
							// Slot 0 of -1 with slot 1 set is the selected-item-on-room-target
							// case, because handleSay leaves slot 0 unset when an item is carried
							// over a room target. The action type is therefore read back from the
							// Gui's current command.
							int objectType = 3;
							int actionType = _gui._command.mode;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("UseInvO", arr[3]);
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;
							int actionType = _gui._command.mode;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("UseInvH", arr[3]);
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;
							int actionType = _gui._command.mode;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", actionType);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_UseInv");
							resetSelected();
	
	
						}else if((arr[0] == 9) && (arr[2] != -1)) {
							// Mode 9 sends Unhandled through the room manager for inventory items,
							// objects and characters.
							int objectType = 4;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[4] == 1)) {
							// A hotspot under mode 9 gets no message, only a selection reset.
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						} else {
							// Any other combination still clears the selection, so the next click
							// starts fresh.
							resetSelected();
						}
					}
				}
	
				// A right click always clears the selection, even when handleSay found nothing
				// actionable.
				if(_clickedButton2) {
					resetSelected();
				}
	
				// clicked() rewrites the z of _realMouseCoords, so it is called again rather than
				// its result being reused; both calls agree within a frame because neither clears
				// _clicked.
				if(clicked().z > 0f) {
					_lastClickedCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 0f);
				}
				if(clicked().z > 0f && arr == null) {
					// Empty clicks in the room area move the character only while Walk to is the
					// current command; other commands just clear the selection.
					if(_gui._command.command == "Walk to") {
						// Exception with ladder in room 21.
						if(GBV._GBV.room21_festerOnLadder == 0) {
							// A walk already under way is stopped before the new one starts, and
							// the target is truncated to whole room units.
							if (GBV.cEgo.Moving) GBV.cEgo.StopMoving();
							GBV.cEgo.Walk((int)_realMouseCoords.x, (int)_realMouseCoords.y);
						}
						int actionType = 0;
						// ActionType 0 goes to both GBV and the current room, so listeners on
						// either side receive it.
						GBV._GBV.gameObject.BroadcastMessage("ActionType", actionType);
						GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", actionType);
						if(MainScript.instance.festerStartedInside) {
							MainScript.instance.festerStartedInside = false;	
						}
					}
					resetSelected();
				}
				// InputManager is polled only on frames without any click flag. On click frames
				// inputGained is cleared, so getInputCommand returns an empty string.
				if(_clicked == false && _clickedButton2 == false && _clickedButton3 == false) {
					inputGained = _input.checkInput();
					if(inputGained) {
						_input.handleInput();
					}
				} else {
					inputGained = false;
				}
			}
		}


		// On mobile the desktop cursor sprite must stay hidden, whatever the branches above
		// switched on.
		if (MainMenuController.instance.isMobileDevice && myRenderer.enabled){
			myRenderer.enabled = false;
		}
	}

		/// <summary>
		/// Same flow as the general path, used in room 13 while GBV.isHiccupPassedOut is false.
		/// Mode-0 clicks on room targets and clicks on empty room area broadcast noNeedToGetUp
		/// instead of walking. The text shown is always saying, even on mobile.
		/// </summary>
		private void HickUpNotPassedOutUpdateCall() {
			if(MainMenuController.instance.isMobileDevice) {
				_clickedButton4 = Input.GetButtonUp("Mouse0");
			} else {
				_clickedButton4 = Input.GetButtonDown("Mouse0");
			}

			if((MainScript.instance._cursorTimerEnabled && !ScriptManager._sm._halfBlocking) || ScriptManager._sm._insideCutscene) {
				myRenderer.enabled = false;
				cursorEnabled = false;
			} else if(GBV._GBV._gui.canClickOnWorld() || GBV._GBV._gui.showingDialogs) {
				if(!MainMenuController.instance.isMobileDevice) {
					mySprite.enabled = true;	
				} else {
					mySprite.enabled = false;
				}
				cursorEnabled = true;
			}

			if(cursorEnabled) {
				if(_gui == null) {
					GameObject g = GameObject.Find("Gui");
					if(g != null) {
						_gui = g.GetComponent<Gui>();
					}
					if(_gui == null) {
						return;	
					}
				}
				if(_input == null) {
					_input = this.gameObject.GetComponent<InputManager>();
					_input.StartNow();
				}

				_realMouseCoords = Camera.main.ScreenToWorldPoint(myMousePosition);
				transform.position = new Vector3(_realMouseCoords.x, _realMouseCoords.y, transform.position.z);
				_realMouseCoords.y *= -1;
				if(GBV._GBV._gui.canClickOnWorld()) {
					if(MainMenuController.instance.isMobileDevice) {
						_clicked = Input.GetButtonUp("Mouse0");
						_clickedButton2 = false;
					} else {
						_clicked = Input.GetButtonDown("Mouse0");
						_clickedButton2 = Input.GetButtonDown("Mouse1");
					}
				}

				if(MainMenuController.instance.isMobileDevice) {
					_clickedButton3 = Input.GetButtonUp("Mouse0");
				} else {
					_clickedButton3 = Input.GetButtonDown("Mouse0");
				}

				// handleSay runs before the script cancel here. It returns null while scripts are
				// queued, unless a button was released this frame.
				int[] arr = handleSay();

				MainScript.Say(saying);

				if(ScriptManager._sm._halfBlocking && (_clicked || _clickedButton2)){
					ScriptManager._sm.CancelScripts();
				}

				if(arr != null) {
					if(_clicked || _clickedButton2) {
						activatedCommand = true;
	
						// The secondary swap works as in the general path, but saying is not
						// replaced by secondarySay.
						if (_clickedButton2 || (MainMenuController.instance.isMobileDevice && _gui._command.command == "Walk to")){
							arr[0] = arr[7];
						}

						if(arr[0] != 0) {
							EmptyClicked();	
						}
	
	
						/* SPECIFICATION INTERACTION
	
						Objecttypes:
						1:  Hotspot
						2:  Characters
						3:  RoomObject
						4:  Invobject
						*/
	
						if((arr[0] == 0) && /* LOOK AT */ (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							// Room objects, hotspots and characters under mode 0 all get the same
							// noNeedToGetUp message, without an ID.
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("noNeedToGetUp", SendMessageOptions.DontRequireReceiver);
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("noNeedToGetUp", SendMessageOptions.DontRequireReceiver);		// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("noNeedToGetUp", SendMessageOptions.DontRequireReceiver);
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[2] != -1)) {										// NO ACTION
							resetSelected();
	
	
	
						}else if((arr[0] == 1) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;																				
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("LookO",arr[3]);
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("LookH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Look");
							resetSelected();
	
	
	
						}else if((arr[0] == 2) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;																				
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Talk");
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", objectType);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("TalkO",arr[3]);
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("TalkH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Talk");
							resetSelected();
	
	
	
						}else if((arr[0] == 3) && (arr[2] != -1)) {	// INVENTORY item
							// In this path, mode 3 on an inventory item sends that item's _PickUp
							// message.
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_PickUp");
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("PickUpO",arr[3]);
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("PickUpH",arr[3]);												// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_PickUp");
							resetSelected();
	
	
	
						}else if((arr[0] == 4) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 5) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 6) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 7) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();
	
	
	
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("InteractO",arr[3]);
							resetSelected();
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("InteractH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Interact");
							resetSelected();
	
	
						}else if(((arr[0] == 8) || (arr[0] == 9)) && (arr[2] != -1) && (arr[1] == -1)) {	// INVENTORY item
							// Here ID 16 answers both mode 8 and mode 9.
							int objectType = 4;
							
							if(arr[2] == 15) {			//	Folder
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							} else if(arr[2] == 16) {	//	Itemreport
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 21) {	//	furnitures
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 27) {	//	itembox
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 29) {	//	filingcabinet
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}
						}else if((arr[0] == 8) && (arr[1] != -1) && (arr[2] != -1)) {
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_UseInv");
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[2] == -1) && (arr[5] == 1)) {
							int objectType = 3;
							int actionType = _gui._command.mode;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("UseInvO", arr[3]);
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;
							int actionType = _gui._command.mode;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("UseInvH", arr[3]);
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;
							int actionType = _gui._command.mode;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", actionType);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_UseInv");
							resetSelected();
	
	
						}else if((arr[0] == 9) && (arr[2] != -1)) {
							int objectType = 4;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[4] == 1)) {
							// In this path a hotspot under mode 9 also receives Unhandled.
							int objectType = 1;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;
							
							GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.BroadcastMessage("Unhandled");
							resetSelected();
						} else {
							resetSelected();
						}
					}
				}

				if(_clickedButton2) {
					resetSelected();
				}
	
				if(clicked().z > 0f) {
					_lastClickedCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 0f);
				}
				if(clicked().z > 0f && arr == null) {

						// An empty click inside the room area only clears the selection and
						// broadcasts noNeedToGetUp through the room manager.
						resetSelected();
						GBV._GBV._rm.BroadcastMessage("noNeedToGetUp", SendMessageOptions.DontRequireReceiver);
						if(MainScript.instance.festerStartedInside) {
							MainScript.instance.festerStartedInside = false;	
						}
				}
				if(_clicked == false && _clickedButton2 == false && _clickedButton3 == false) {
					inputGained = _input.checkInput();
					if(inputGained) {
						_input.handleInput();
					}
				} else {
					inputGained = false;
				}
			}
		}
	
	/// <summary>
	/// Handles the map room. Unlike the other paths, it runs pointer and click handling whether or
	/// not the cursor is enabled, and it switches myRenderer itself. The action text is drawn by
	/// the Gui's map font beside the pointer instead of through MainScript.Say, and only mode-0
	/// commands are dispatched.
	/// </summary>
	private void MapRoomUpdateCall() {
		if((MainScript.instance._cursorTimerEnabled && !ScriptManager._sm._halfBlocking) || ScriptManager._sm._insideCutscene) {
			myRenderer.enabled = false;
			cursorEnabled = false;
		} else {
				if(!MainMenuController.instance.isMobileDevice) {
				myRenderer.enabled = true;
			} else {
				myRenderer.enabled = false;
			}
			cursorEnabled = true;
		}
		// The Gui lookup runs even while the cursor is hidden; without a Gui the frame ends here.
		if(_gui == null) {
			GameObject g = GameObject.Find("Gui");
			if(g != null) {
				_gui = g.GetComponent<Gui>();
			}
			if(_gui == null) {
				return;	
			}
		}
		if(_input == null) {
			_input = this.gameObject.GetComponent<InputManager>();
			_input.StartNow();
		}
		
		_realMouseCoords = Camera.main.ScreenToWorldPoint(myMousePosition);
		transform.position = new Vector3(_realMouseCoords.x, _realMouseCoords.y, transform.position.z);
		_realMouseCoords.y *= -1;
		inMapRoom = true;

		if(MainMenuController.instance.isMobileDevice) {
			_clicked = Input.GetButtonUp("Mouse0");
			_clickedButton2 = false;
			_clickedButton3 = Input.GetButtonUp("Mouse0");
		} else {
			_clicked = Input.GetButtonDown("Mouse0");
			_clickedButton2 = Input.GetButtonDown("Mouse1");
			_clickedButton3 = Input.GetButtonDown("Mouse0");
		}
		
		// A pending clearSay() request empties the text once before handleSay rebuilds it.
		if(clearSayNow) {
			clearSayNow = false;
			saying = string.Empty;
		}
		int[] arr = handleSay();

		// Apply some workarounds to fix visual bugs.
		saying = saying.Replace("Walk to ", "");
		// The first replace removes the walk verb with its trailing space and this one removes any
		// bare form left, so 'Walk to exit' becomes 'exit' and a lone 'Walk to' becomes empty.
		saying = saying.Replace("Walk to", "");
		
		// The text is set and the renderer enabled every frame, so the bounds read below match the
		// current text.
		exSpriteFont mapFont = GBV._GBV._gui._mapFont.GetComponent<exSpriteFont>();
		mapFont.text = saying;
		mapFont.renderer.enabled = true;
		
		float xpos;
		float ypos;
		// The label is kept on screen. Its centre x is clamped between half its width and 320
		// minus half its width minus 10. Its y, which is 1.1 times the world y, is clamped between
		// -200 plus half its height and minus half its height. For a label 60 wide and 10 high
		// with the pointer at world (20, -50), x becomes 30 and y becomes -55.
		if(_realMouseCoords.x < 0.5f * mapFont.renderer.bounds.size.x) {
			xpos = 0.5f * mapFont.renderer.bounds.size.x;
		} else if(_realMouseCoords.x + 0.5f * mapFont.renderer.bounds.size.x + 10f > 320f) {
			xpos = 320f - (0.5f * mapFont.renderer.bounds.size.x + 10f);
		} else {
			xpos = _realMouseCoords.x;
		}
		
		if(_realMouseCoords.y * -1.1f + 0.5f * mapFont.renderer.bounds.size.y > 0f) {
			ypos = -0.5f * mapFont.renderer.bounds.size.y;
		} else if(_realMouseCoords.y * -1.1f + -1f * (0.5f *mapFont.renderer.bounds.size.y) < -200f) {
			ypos = -200f + 0.5f * mapFont.renderer.bounds.size.y;
		} else {
			ypos = _realMouseCoords.y * -1.1f;
		}
		
		mapFont.transform.position = new Vector3(xpos, ypos, mapFont.transform.position.z);
		
		if(arr != null) {
			// Only mode 0 is dispatched here. Other modes fall through with no message and no
			// selection reset, and the click was already cleared by EmptyClicked.
			if(_clicked || _clickedButton2) {
				activatedCommand = true;

				if (_clickedButton2 || (MainMenuController.instance.isMobileDevice && _gui._command.command == "Walk to")){
					arr[0] = arr[7];
				}

				// Set for every dispatched click in the map room.
				GBV.cEgo._notJustEnteredRoom = true;
						
				if(arr[0] != 0) {
					EmptyClicked();	
				}

				/* SPECIFICATION INTERACTION

				Objecttypes:
				1:  Hotspot
				2:  Characters
				3:  RoomObject
				4:  Invobject
				*/
				
				if((arr[0] == 0) && /* LOOK AT */ (arr[2] != -1)) {	// INVENTORY item
					int objectType = 4;
					
					GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
					GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
					GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
					resetSelected();
				}else if((arr[0] == 0) && (arr[3] != -1) && (arr[5] == 1)) {
					int objectType = 3;																				// OBJECT in the room
					
					GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
					GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
					GBV._GBV._rm.BroadcastMessage("Mode9O",arr[3], SendMessageOptions.DontRequireReceiver);
					resetSelected();
				}else if((arr[0] == 0) && (arr[3] != -1) && (arr[4] == 1)) {
					int objectType = 1;																				// HOTSPOT in the room
					
					GBV._GBV._rm.BroadcastMessage("ActionType", arr[0]);
					GBV._GBV._rm.BroadcastMessage("ObjectType", objectType);
					GBV._GBV._rm.BroadcastMessage("Mode9H",arr[3], SendMessageOptions.DontRequireReceiver);		// NON-CHARACTER object in the room
					resetSelected();
				}else if((arr[0] == 0) && (arr[3] != -1) && (arr[6] == 1)) {
					int objectType = 2;																				// CHARACTER in the room
					
					GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
					GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
					GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode9");
					resetSelected();
				}else if((arr[0] == 0) && (arr[3] != -1) && (arr[2] != -1)) {										// NO ACTION
					resetSelected();
				}
			}
		}
		
		if(_clicked == false && _clickedButton2 == false && _clickedButton3 == false) {
			inputGained = _input.checkInput();
			if(inputGained) {
				_input.handleInput();
			}
		} else {
			inputGained = false;
		}
	}
	
	/// <summary>
	/// Assumes _gui has been found; every caller runs after the Gui lookup has succeeded.
	/// </summary>
	private void resetSelected() {
		_gui.resetSelected();	
	}
	
	/// <summary>
	/// Handles the inventory close-up. The text shows Look at where the Gui says Walk to, and a
	/// mode-0 click on any target becomes a look with ActionType 1. Object and hotspot messages go
	/// through the current room object instead of the room manager. A click in the room area with
	/// nothing under the pointer closes the close-up.
	/// </summary>
	private void CloseUpUpdateCall() {
		if((MainScript.instance._cursorTimerEnabled && !ScriptManager._sm._halfBlocking) || ScriptManager._sm._insideCutscene) {
			myRenderer.enabled = false;
			cursorEnabled = false;
		} else if(GBV._GBV._gui.canClickOnWorld() || GBV._GBV._gui.showingDialogs) {
			// Both branches enable the Object_Cursor component, so the close-up shows it on mobile
			// as well.
			if(!MainMenuController.instance.isMobileDevice) {
				mySprite.enabled = true;	
			} else {
				mySprite.enabled = true;
			}
			cursorEnabled = true;
		}

		if(MainMenuController.instance.isMobileDevice) {
			_clickedButton4 = Input.GetButtonUp("Mouse0");
		} else {
			_clickedButton4 = Input.GetButtonDown("Mouse0");
		}
		
		if(cursorEnabled) {
			if(_gui == null) {
				GameObject g = GameObject.Find("Gui");
				if(g != null) {
					_gui = g.GetComponent<Gui>();
				}
				if(_gui == null) {
					return;	
				}
			}
			if(_input == null) {
				_input = this.gameObject.GetComponent<InputManager>();
				_input.StartNow();
			}

			_realMouseCoords = Camera.main.ScreenToWorldPoint(myMousePosition);
			transform.position = new Vector3(_realMouseCoords.x, _realMouseCoords.y, transform.position.z);
			_realMouseCoords.y *= -1;

			if(MainMenuController.instance.isMobileDevice) {
				_clicked = Input.GetButtonUp("Mouse0");
				_clickedButton2 = false;
				_clickedButton3 = Input.GetButtonUp("Mouse0");
			} else {
				_clicked = Input.GetButtonDown("Mouse0");
				_clickedButton2 = Input.GetButtonDown("Mouse1");
				_clickedButton3 = Input.GetButtonDown("Mouse0");
			}

			int[] arr = handleSay();
			// The walk verb is displayed as Look at, in line with the mode-0 handling below that
			// sends Look messages.
			saying = saying.Replace("Walk to", "Look at");
			MainScript.Say(saying);

			// Closing consumes the click with EmptyClicked and returns, skipping input polling for
			// this frame.
			if(clicked().z > 0f && arr == null) {
				RoomManager.CloseInventoryCloseUp();
				EmptyClicked();
				return;
			} else {
				if(arr != null) {
					if(_clicked || _clickedButton2) {

						// No _notJustEnteredRoom update and no EmptyClicked happen before dispatch
						// here; the click is consumed after the chain by the clicked() check near
						// the end.
						if (_clickedButton2 || (MainMenuController.instance.isMobileDevice && _gui._command.command == "Walk to")){
							arr[0] = arr[7];
						}
						if((arr[0] == 0) && /* LOOK AT */ (arr[2] != -1)) {	// INVENTORY item
							// Mode 0 is treated as Look for every target kind: ActionType is
							// forced to 1 and each kind gets its Look handler.
							int objectType = 4;
							int actionType = 1;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", actionType);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							int actionType = 1;
							
							// Room objects and hotspots are messaged through the object returned
							// by getCurrentRoom() instead of the room manager.
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("LookO",arr[3]);
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							int actionType = 1;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("LookH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							int actionType = 1;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", actionType);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 0) && (arr[3] != -1) && (arr[2] != -1)) {										// NO ACTION
							resetSelected();




						}else if((arr[0] == 1) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;																				
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Look");
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("LookO",arr[3]);
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("LookH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 1) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Look");
							resetSelected();



						}else if((arr[0] == 2) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;																				
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Talk");
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							int actionType = 2;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("TalkO",arr[3]);
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("TalkH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 2) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Talk");
							resetSelected();



						}else if((arr[0] == 3) && (arr[2] != -1)) {	// INVENTORY item
							// Mode 3 on an inventory item only clears the selection in the
							// close-up.
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("PickUpO",arr[3]);
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("PickUpH",arr[3]);												// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 3) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_PickUp");
							resetSelected();



						}else if((arr[0] == 4) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 4) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();



						}else if((arr[0] == 5) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 5) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();



						}else if((arr[0] == 6) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 6) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();



						}else if((arr[0] == 7) && (arr[2] != -1)) {	// INVENTORY item
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Mode8");
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8O",arr[3]);
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Mode8H",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 7) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Mode8");
							resetSelected();



						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;																				// OBJECT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("InteractO",arr[3]);
							resetSelected();
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;																				// HOTSPOT in the room
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("InteractH",arr[3]);													// NON-CHARACTER object in the room
							resetSelected();
						}else if((arr[0] == 8) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;																				// CHARACTER in the room
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_Interact");
							resetSelected();


						}else if(((arr[0] == 8) || (arr[0] == 9)) && (arr[2] != -1) && (arr[1] == -1)) {	// INVENTORY item
							int objectType = 4;
							
							if(arr[2] == 15) {			//	Folder
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							} else if(arr[2] == 16) {	//	Itemreport
								if(arr[0] == 8) {
									GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
									GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
									GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
									resetSelected();
								}
							}else if(arr[2] == 21) {	//	furnitures
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 27) {	//	itembox
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}else if(arr[2] == 29) {	//	filingcabinet
								
								GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
								GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
								GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_Interact");
								resetSelected();
							}
						}else if((arr[0] == 8) && (arr[1] != -1) && (arr[2] != -1)) {
							int objectType = 4;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", arr[0]);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getItem(arr[2]).name+"_UseInv");
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[2] == -1) && (arr[5] == 1)) {
							int objectType = 3;
							int actionType = _gui._command.mode;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("UseInvO", arr[3]);
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[3] != -1) && (arr[4] == 1)) {
							int objectType = 1;
							int actionType = _gui._command.mode;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", actionType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("UseInvH", arr[3]);
							resetSelected();
						}else if((arr[0] == -1) && (arr[1] != -1) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;
							int actionType = _gui._command.mode;
							
							GBV._GBV.gameObject.BroadcastMessage("ActionType", actionType);
							GBV._GBV.gameObject.BroadcastMessage("ObjectType", objectType);
							GBV._GBV.gameObject.BroadcastMessage(getCharacter(arr[3]).name+"_UseInv");
							resetSelected();


						}else if((arr[0] == 9) && (arr[2] != -1)) {
							int objectType = 4;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[5] == 1)) {
							int objectType = 3;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Unhandled");
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[4] == 1)) {
							resetSelected();
						}else if((arr[0] == 9) && (arr[3] != -1) && (arr[6] == 1)) {
							int objectType = 2;
							
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ActionType", arr[0]);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("ObjectType", objectType);
							GBV._GBV._rm.getCurrentRoom().BroadcastMessage("Unhandled");
							resetSelected();
						} else {
							resetSelected();
						}
					}
				}
			}
			
			// Any click that clicked() still accepts is consumed, so later calls to clicked() in
			// this frame report no click.
			if(clicked().z > 0f) {
				EmptyClicked();
			}
			if(_clicked == false && _clickedButton2 == false && _clickedButton3 == false) {
				inputGained = _input.checkInput();
				if(inputGained) {
					_input.handleInput();
				}
			} else {
				inputGained = false;
			}
		}
	}
	
	/// <summary>
	/// Returns room-space coordinates with y negated from world space; z holds whatever the latest
	/// clicked(), clickedButton2() or clickedButton3() call wrote.
	/// </summary>
	public static Vector3 getMousePos() {
		return _realMouseCoords;
	}

	/// <summary>
	/// Returns the stored command once per gained input, then an empty string until InputManager
	/// reports input again.
	/// </summary>
	public static string getInputCommand() {
		if(inputGained) {
			inputGained = false;
			return inputCommand;
		}
		return string.Empty;
	}

	public static void setInputCommand(string com) {
		inputCommand = com;
	}

	/// <summary>
	/// Accepts a primary click only inside a 320-unit window centred on the camera's x and within
	/// the first 144 rows of y. With the camera at x 200, a click at (100, 50) gets z 1, because 40
	/// &lt;= 100 &lt; 360 and 0 &lt;= 50 &lt; 144; a click at y 150 gets z 0. It leaves _clicked
	/// set, so repeated calls in a frame agree.
	/// </summary>
	public static Vector3 clicked() {
		if(_clicked) {
			if(_realMouseCoords.x >= Camera.main.transform.position.x - 160  && _realMouseCoords.x < Camera.main.transform.position.x + 160 && _realMouseCoords.y >= 0 && _realMouseCoords.y < 144) {
				_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 1f);
			} else {
				_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 0f);
			}
		} else {
			_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 0f);
		}
		return _realMouseCoords;
	}

	/// <summary>
	/// Accepts a secondary click with x from 0 to the room width (not relative to the camera) and y
	/// from 0 to 144. It then clears the flag, so only the first call after a click reports it.
	/// </summary>
	public static Vector3 clickedButton2() {
		if(_clickedButton2 && _realMouseCoords.x >= 0 && _realMouseCoords.x < _roomBorderX && _realMouseCoords.y >= 0 && _realMouseCoords.y < 144) {
			_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 1f);
		} else {
			_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 0f);
		}
		_clickedButton2 = false;
		return _realMouseCoords;
	}

	/// <summary>
	/// Works like clickedButton2 for the primary-button flag, but over y from 133 to 220. That band
	/// overlaps the room band by 11 rows. The flag is cleared after reading.
	/// </summary>
	public static Vector3 clickedButton3() {
		if(_clickedButton3 && _realMouseCoords.x >= 0 && _realMouseCoords.x < _roomBorderX && _realMouseCoords.y >= 133 && _realMouseCoords.y < 220) {
			_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 1f);
		} else {
			_realMouseCoords = new Vector3(_realMouseCoords.x, _realMouseCoords.y, 0f);
		}
		_clickedButton3 = false;
		return _realMouseCoords;
	}

	/// <summary>
	/// Builds the action text from the Gui's selected item and command, any hovered Gui item or
	/// command, and the room target found by checkHotspots. It also drives the text's flash colour
	/// and updates the cursor sprite. The eight-slot array is returned only when something
	/// actionable was found (update is true); otherwise the result is null.
	/// </summary>
	private int[] handleSay() {

		int v0 = -1;
		int v1 = -1;
		int v2 = -1;
		int v3 = -1;
		int v4 = -1;
		int v5 = -1;
		int v6 = -1;
		int v7 = -1;
		bool update = false;
		bool resetSay = false;
		bool botStuff = false;
		bool glow = false;
		// a keeps the previous text so it can be restored while a flash runs; the text then holds
		// still for the flash's 0.15 seconds.
		string a = saying;

		if(_font == null) {
				_font = GBV._GBV._gui._fontUI.GetComponent<exSpriteFont>();
		}

		// A press on desktop, or a release on mobile, re-arms the flash: counter goes to -2 and
		// the normal colour returns.
		if (MainMenuController.instance.isMobileDevice){
			if (Input.GetButtonUp("Mouse0") || Input.GetButtonUp("Mouse1")){
				counter = -2f;
				colored = false;
				_font.topColor = actionColor;
				_font.botColor = actionColor;
			}
		}else{
			if (Input.GetButtonDown("Mouse0") || Input.GetButtonDown("Mouse1")){
				counter = -2f;
				colored = false;
				_font.topColor = actionColor;
				_font.botColor = actionColor;
			}
		}


		
		// Flash trace: when the character is moving and counter is -2, counter becomes 0.15. The
		// countdown below lowers it by the frame time, to about 0.133 at 60 frames per second, and
		// keeps the highlight and the old text until it reaches 0, when counter becomes -1.
		if(GBV.cEgo.Moving && counter < -1f) {
			counter = 0.15f;
			colored = true;
			_font.topColor = actionColorHighlight;
			_font.botColor = actionColorHighlight;
		}
		
		// A flash started by a click at the end of the previous call is counted down here.
		if(counter >= 0) {
			counter -= Time.deltaTime;
			if(counter <= 0f) {
				counter = -1f;
				colored = false;
				_font.topColor = actionColor;
				_font.botColor = actionColor;
			} else {
				colored = true;
				_font.topColor = actionColorHighlight;
				_font.botColor = actionColorHighlight;
				botStuff = true;
			}
		}
		
		// While scripts are queued, hovering only updates the cursor sprite and highlights the
		// text, and returning null stops any dispatch. A frame in which a button is released skips
		// this, so a mobile tap, which acts on release, still reaches the code below.
		if(!Input.GetButtonUp("Mouse0") && !Input.GetButtonUp("Mouse1") && ScriptManager._sm.scriptQueue.Count > 0) {
			colored = true;
			_font.topColor = actionColorHighlight;
			_font.botColor = actionColorHighlight;
			
			object[] hotspotInfo = checkHotspots();
			if(hotspotInfo != null) {
				SetAppearance((Appearance)(int)hotspotInfo[3]);
			} else {
				SetAppearance(Appearance.DEFAULT_CURSOR);
			}
			return null;
		}

		// After a flash ends (counter -1), counter goes back to -2 only once the character has
		// stopped, so one continuous walk gives a single flash.
		if(counter < 0f) {
			if(!GBV.cEgo.Moving) {
				counter = -2f;
			}
			colored = false;
			_font.topColor = actionColor;
			_font.botColor = actionColor;
		}

		// With an inventory item selected, slot 1 holds its ID and slot 7 is 0, so a right click
		// on a target falls back to mode 0. Slot 0 stays -1 over room targets, which the dispatch
		// chains read as using the selected item on that target.
		if(_gui._selectedItem != null){
			v1 = _gui._selectedItem.ID;
			v4 = 0;
			string to = string.Empty;
			// The joining word comes from the command's name: Give adds to, Use adds with, and
			// other commands add none. With Use, item 'key' and hotspot 'door', the text reads
			// '<command> key with door'.
			if(_gui._command.name == "Give") {
				to = "to";
			} else if(_gui._command.name == "Use") {
				to = "with";
			}
			if(_gui._hooverItem != null) {
				// Hovering the selected item itself shows the command name and joining word
				// without a target and returns no array. A different item fills slot 2 and puts
				// the command's mode in slot 0.
				if(_gui._selectedItem.description != _gui._hooverItem.description) {
					saying = _gui._command.command + " " + _gui._selectedItem.description + " " + to + " " + _gui._hooverItem.description;
					v2 = _gui._hooverItem.ID;
					v0 = _gui._command.mode;
					update = true;
				} else {
					saying = _gui._command.name + " " + _gui._selectedItem.description + " " + to;
				}
				resetSay = true;
			} else if(_gui._hooverCommand != null) {
				saying = _gui._command.command + " " + _gui._selectedItem.description + " " + to;
				resetSay = true;
			} else {
				object[] hotspotInfo = checkHotspots();
				if(hotspotInfo != null) {
					string hotspotDes = (string)hotspotInfo[0];
					// Only the part before '>' is shown. The part after it is a highlight hint,
					// read in the branch without a selected item.
					if(hotspotDes.Contains(">")) {
						int cut = hotspotDes.IndexOf('>');
						hotspotDes = hotspotDes.Remove(cut);
					}
					
					saying = _gui._command.command + " " + _gui._selectedItem.description + " " + to + " " + hotspotDes;
					// The kind string turns into a 1 in v5, v6 or v7, which end up in slots 4, 6
					// and 5 of the result.
					if(((string)hotspotInfo[2]).Equals("hotspot")) {
						v5 = 1;
					} else if(((string)hotspotInfo[2]).Equals("character")) {
						v6 = 1;
					} else if(((string)hotspotInfo[2]).Equals("object")) {
						v7 = 1;
					}
					v3 = (int)hotspotInfo[1];
					update = true;
					resetSay = false;
				} else {
					resetSay = true;
					saying = _gui._command.command + " " + _gui._selectedItem.description + " " + to;
				}
			}
		} else {
			if(_gui._hooverItem != null) {
				// With Walk to active outside the map room, hovering an inventory item turns into
				// Look at: slots 0 and 7 are 1, the Look at command is highlighted, and the text
				// uses the LookAt object's command. In the map room nothing is set and null is
				// returned.
				if(_gui._command.command == "Walk to") {
					if(RoomManager.ActiveRoom != 11) {
						saying = GameObject.Find("LookAt").GetComponent<CommandItem>().command + " " + _gui._hooverItem.description;
						v2 = _gui._hooverItem.ID;
						update = true;
						
						v0 = 1;
						v4 = 1;
					
						secondarySay = "Look at " + _gui._hooverItem.description;
						lastCommandHighlighted = true;
						_gui.highlightCommand("Look at");
					}
				} else if(_gui._command.command == "Pick up") {
					// Pick up over an inventory item keeps the current text but still returns the
					// item and the mode.
					v2 = _gui._hooverItem.ID;
					update = true;
					v0 = _gui._command.mode;
					lastCommandHighlighted = true;
				} else {
					saying = _gui._command.command + " " + _gui._hooverItem.description;
					update = true;
					v0 = _gui._command.mode;
					v2 = _gui._hooverItem.ID;
					lastCommandHighlighted = true;
					resetSay = true;
				}
			} else if(_gui._hooverCommand != null) {
				// Hovering a Gui command shows just the current command and returns null.
				saying = _gui._command.command ;
				resetSay = true;
			} else {
				// No item selected and no Gui element hovered: the room target decides the cursor
				// sprite, the shown text and the second command.
				object[] hotspotInfo = checkHotspots();
				if(hotspotInfo != null) {
					if(((string)hotspotInfo[2]).Equals("hotspot")) {
						v5 = 1;
					} else if(((string)hotspotInfo[2]).Equals("character")) {
						v6 = 1;
					} else if(((string)hotspotInfo[2]).Equals("object")) {
						v7 = 1;
					}

					SetAppearance((Appearance)(int)hotspotInfo[3]);

					string hotspotDes = (string)hotspotInfo[0];

					string higlight = string.Empty;

					if(hotspotDes.Contains(">")) {
						

						// The description must have a character after '>'. That letter picks the
						// command to highlight: o Open, l Look at, c Close, t Talk to. w gives
						// Walk to on mobile; on desktop it gives Look at for hotspots and objects
						// and Talk to for characters. Any other letter highlights nothing. For
						// example, 'cupboard>o' shows 'cupboard' and highlights Open.
						int cut = hotspotDes.IndexOf('>');

						// Experimental: first letter of hotspot description AFTER '>' to determine highlighting

						if(hotspotDes[cut+1] == 'o') {
							higlight = "Open";	// will always write "open"
						} else if(hotspotDes[cut+1] == 'l') {
							higlight = "Look at";
						} else if(hotspotDes[cut+1] == 'c') {
							higlight = "Close"; // will always write "close"
						}else if(hotspotDes[cut+1] == 't') {
							higlight = "Talk to"; // will always write "talk to"
						}else if (hotspotDes[cut+1] == 'w') {
							if (MainMenuController.instance.isMobileDevice){
								higlight = "Walk to";
							}else{
								if(v5 == 1) {
									higlight = "Look at";
								} else if(v6 == 1) {
									higlight = "Talk to";	// will always write "talk to"
								} else if(v7 == 1) {
									higlight = "Look at";
								}
							}
						}
						
							hotspotDes = hotspotDes.Remove(cut);
							lastCommandHighlighted = true;
					}else if (_gui._command.command == "Walk to"){
						if(v5 == 1) {
							higlight = "Look at";
						} else if(v6 == 1) {
							higlight = "Talk to";	// will always write "talk to"
						} else if(v7 == 1) {
							higlight = "Look at";
						}
					}
					// Clears an earlier highlight when this target asks for none.
					if(lastCommandHighlighted && higlight == string.Empty) {
						lastCommandHighlighted = false;
						_gui.resetHighlighting();
					}
					
					saying = _gui._command.command + " " + hotspotDes;
					v0 = _gui._command.mode;
					
					// A highlighted command supplies the secondary mode and text. Otherwise the
					// secondary action is a walk with mode 0. Walk to from a mobile hint takes
					// this second route and is not highlighted.
					if (higlight != string.Empty && higlight != "Walk to"){
						// two commands to show
						_gui.highlightCommand(higlight);
						v4 = _gui.getCommand(higlight).mode;
						secondarySay = _gui.getCommand(higlight).command + " " + hotspotDes;
					}else{ //nothing to highlight, no second command
						v4 = 0;
						secondarySay = "Walk to " + hotspotDes;
					}
					
					v3 = (int)hotspotInfo[1];
					update = true;
					resetSay = false;
				} else {
					// Nothing under the pointer. Outside the close-up the default sprite returns.
					// Inside it, a pointer in the bottom band (horizonPart above 3.5, as in
					// MobileMousePositioner) gets the default sprite and the command text.
					// Anywhere higher keeps the GET_INSIDE sprite that Room22CheckHotSpot set and
					// shows Exit.
					bool bottomFake = false;
					if(!GBV._GBV._rm.inventoryCloseUpOpen) {
						SetAppearance(Appearance.DEFAULT_CURSOR);
					}else{ // inventory close-up is open
						float horizonPart = AspectUtility.screenHeight /(Input.mousePosition.y - AspectUtility.yOffset);

						if (horizonPart> 3.5f){ // cursor at bottom of screen, not in inventory rows
							SetAppearance(Appearance.DEFAULT_CURSOR);
						}else{
							bottomFake = true;
						}
					}
					if(_gui != null && _gui._command != null) {
						if (!bottomFake){
							saying = _gui._command.command;
						}else{
							saying = "Exit";// prevent exit miss-setup
						}
					}
					resetSay = true;
				}
			}
			if(resetSay) {
				_gui.resetHighlighting();
			}
		}

		// Restores the text saved at the start while the flash runs.
		if(botStuff) {
			saying =a;
		}
				
		if(update) {
			// Slot order differs from the local names: v5 (hotspot) goes to slot 4, v7 (object) to
			// slot 5, v6 (character) to slot 6, and v4 (secondary mode) to slot 7.
			int[] returnArr = new int[8];
			returnArr[0] = v0;
			returnArr[1] = v1;
			returnArr[2] = v2;
			returnArr[3] = v3;
			returnArr[4] = v5;
			returnArr[5] = v7;
			returnArr[6] = v6;
			returnArr[7] = v4;

			//flashing colors!
			if(MainMenuController.instance.isMobileDevice) {
				// A click on an actionable target starts the 0.15-second flash at once; the
				// countdown runs on the next calls.
				if(Input.GetButtonUp("Mouse0") || Input.GetButtonUp("Mouse1")) {
					counter = 0.15f;
					colored = true;
					_font.topColor = actionColorHighlight;
					_font.botColor = actionColorHighlight;
				}
			}else {
				if(Input.GetButtonDown("Mouse0") || Input.GetButtonDown("Mouse1")) {
					counter = 0.15f;
					colored = true;
					_font.topColor = actionColorHighlight;
					_font.botColor = actionColorHighlight;
				}
			}
			if (MainMenuController.instance.isMobileDevice){
				// On mobile, secondarySay copies saying unless saying is a walk with a target. So
				// 'Look at door' is copied, 'Walk to door' keeps the second command built above,
				// and a bare 'Walk to' is copied.
				if (!saying.Contains("Walk") || saying == "Walk to"){
					secondarySay = saying;
				}
			}

			return returnArr;
		}else{

			if (MainMenuController.instance.isMobileDevice){
				if (!saying.Contains("Walk") || saying == "Walk to"){
					secondarySay = saying;
				}
			}
		}

		

		
		return null;
	}
	
	/// <summary>
	/// Finds what lies under the cursor and returns its description, ID, kind ('character',
	/// 'object' or 'hotspot') and cursor appearance, or null. Characters win over objects and
	/// objects over hotspots. In the inventory close-up only Room22CheckHotSpot is consulted.
	/// </summary>
	private object[] checkHotspots() {
		GameObject[] charactersInRoom = GameObject.FindGameObjectsWithTag("character");
		GameObject[] objectsInRoom = GameObject.FindGameObjectsWithTag("object");
		Hotspot[] hotspots = GBV._GBV._rm.GetComponent<RoomManager>().getCurrentRoom().GetComponentsInChildren<Hotspot>();
		object[] ret = new object[4];
		
		// The cursor's transform position is truncated to whole units before any hit test.
		Vector2 pos = transform.position;
		pos.x = (int)(pos.x);
		pos.y = (int)(pos.y);
		if(!GBV._GBV._rm.inventoryCloseUpOpen) {
			// The first active character on the CHARACTER layer under the pointer is taken, in the
			// order FindGameObjectsWithTag returns them.
			for(int i = 0; i < charactersInRoom.Length; i++) {
				if(charactersInRoom[i].active) {
					if(charactersInRoom[i].GetComponent<Character>().mouseOver((Vector3)pos)) {
						if(charactersInRoom[i].GetComponent<Character>()._renderLayer == RenderLayer.CHARACTER) {
							ret[0] = charactersInRoom[i].GetComponent<Character>().RealName;
							ret[1] = charactersInRoom[i].GetComponent<Character>().Id;
							ret[2] = "character";
							ret[3] = Appearance.DEFAULT_CURSOR;	// Character
							return ret;
						}
					}
				}
			}
		
			// Among hovered objects the highest Baseline wins. Because of '>=', a later object
			// wins a tie, and because bl starts at 0, an object with a negative Baseline is never
			// chosen.
			int bl = 0;
			int v = -1;
			for(int i = 0; i < objectsInRoom.Length; i++) {
				if(objectsInRoom[i].active) {
					if(objectsInRoom[i].GetComponent<Object_o>().mouseOver((Vector3)pos)) {
						if(objectsInRoom[i].GetComponent<Object_o>()._renderLayer == RenderLayer.OBJECT) {
							if(objectsInRoom[i].GetComponent<Object_o>().Baseline >= bl) {
								v = i;	
								bl = objectsInRoom[i].GetComponent<Object_o>().Baseline;
							}
						}
					}
				}
			}

			if(v != -1) {
				ret[0] = objectsInRoom[v].GetComponent<Object_o>().Description;
				ret[1] = objectsInRoom[v].GetComponent<Object_o>().Id;
				ret[2] = "object";
				ret[3] = objectsInRoom[v].GetComponent<Object_o>().cursorAppearance;
				// Special treatment of elevators.
				if((RoomManager.ActiveRoom == 13 || RoomManager.ActiveRoom == 14) && (int)ret[1] == 1 && objectsInRoom[v].GetComponent<Object_o>().Visible) {
					// In rooms 13 and 14, a visible object with ID 1 that also lies over hotspot 1
					// gets the right-arrow cursor instead of its own.
					for(int i = 0; i < hotspots.Length; i++) {
						if(hotspots[i].HotspotID == 1) {
							if(hotspots[i].mouseOver((Vector3)pos)) {
								ret[3] = Appearance.ARROW_RIGHT;
							}
						}
					}
				}
				return ret;
			}
			
			// Hotspots are tried last and the first match wins, without the active check used for
			// characters and objects.
			for(int i = 0; i < hotspots.Length; i++) {
				if(hotspots[i].mouseOver((Vector3)pos)) {
					ret[0] = hotspots[i].Description;
					ret[1] = hotspots[i].HotspotID;
					ret[2] = "hotspot";
					ret[3] = hotspots[i].cursorAppearance;	// Interaction
					return ret;
				}
			}
		} else {
			return Room22CheckHotSpot();
		}
		
		return null;
	}
	
	/// <summary>
	/// Close-up version of the hit test, using the unrounded transform position. It picks the
	/// clickable OBJECT-layer close-up object under the pointer with the highest Baseline, and
	/// because the test is strict the first one wins a tie. r starts at int.MinValue, so any
	/// Baseline qualifies. With nothing under the pointer it switches the sprite to GET_INSIDE and
	/// returns null.
	/// </summary>
	private object[] Room22CheckHotSpot() {
		Object_o[] hotspotsOBJ = GBV._GBV._rm._inventoryCloseUp.GetComponentsInChildren<Object_o>();
		object[] ret = new object[4];
		
		int r = int.MinValue;
		int obj = 0;
		bool ch = false;
		for(int i = 0; i < hotspotsOBJ.Length; i++) {
			if(hotspotsOBJ[i].Clickable && hotspotsOBJ[i].mouseOver22(this.transform.position) && hotspotsOBJ[i]._renderLayer == RenderLayer.OBJECT) {
				ch = true;
				if(r < hotspotsOBJ[i].Baseline) {
					r = hotspotsOBJ[i].Baseline;
					obj = i;
				}
			}
		}
		
		if(ch) {
			ret[0] = hotspotsOBJ[obj].Description;
			ret[1] = hotspotsOBJ[obj].Id;
			ret[2] = "object";
			ret[3] = Appearance.DEFAULT_CURSOR;
			return ret;
		}else{
			SetAppearance(Appearance.GET_INSIDE);
		}
		return null;
	}
	
	/// <summary>
	/// Searches the children of the Characters object on every call and returns the first with a
	/// matching Id, or null.
	/// </summary>
	public static Character getCharacter(int i) {
		Character[] chars = GameObject.Find("Characters").GetComponentsInChildren<Character>();
		
		foreach(Character c in chars) {
			if(c.Id == i)
				return c;
		}
		
		return null;
	}
	
	/// <summary>
	/// Searches the children of the Items object on every call and returns the first with a
	/// matching ID, or null.
	/// </summary>
	public static Item getItem(int i) {
		Item[] items = GameObject.Find("Items").GetComponentsInChildren<Item>();
		
		foreach(Item item in items) {
			if(item.ID == i)
				return item;
		}
		
		return null;	
	}
	
	/// <summary>
	/// Clears only the primary click flag; the other flags stay as they are.
	/// </summary>
	public static void EmptyClicked() {
		_clicked = false;
	}

	/// <summary>
	/// Skips texture swaps for a repeated index. The index must lie within mobileCursorTextures.
	/// </summary>
	public void SetMobileAppearance(int mobileSprite){
		if (mobileSprite == currentMobileSprite){
			return;
		}
		currentMobileSprite = mobileSprite;
		myMobileCursor.material.mainTexture = mobileCursorTextures[mobileSprite];
	}
	
	/// <summary>
	/// ARROW_UPRIGHT requests are always ignored, as are repeats of the current appearance. While a
	/// dialog shows, loop 9 (DEFAULT_CURSOR) plays and is recorded as current, so the first other
	/// appearance requested after the dialog is applied rather than skipped.
	/// </summary>
	public void SetAppearance(Appearance newAppearance) {
		if (newAppearance == Appearance.ARROW_UPRIGHT || newAppearance == currentAppearance){
			return;
		}
		int loopID;
		if(GBV._GBV._gui != null && GBV._GBV._gui.showingDialogs) {
			loopID = 9; //always show the default cursor
			currentAppearance = Appearance.DEFAULT_CURSOR; //change default cursor in case player moves the mouse after dialogue
		}else{
			loopID = (int)newAppearance;
			currentAppearance = newAppearance;
		}

		mySprite.SetAnimationLoopID(loopID);
	}

	/// <summary>
	/// Only MapRoomUpdateCall reads the flag, on its next frame, and resets it there.
	/// </summary>
	public static void clearSay() { clearSayNow = true; }
}
