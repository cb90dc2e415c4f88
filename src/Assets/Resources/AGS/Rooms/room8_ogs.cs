/*
 * Drives one adventure-game room with a general store, a gallows rope, an alley exit and a cat
 * that can follow the player. DirtyStart caches the room's scene objects and the store-doorway
 * hotspot. The ID-based dispatchers route each verb to a private handler. room_Load sets up the
 * scene from inventory, the previous room and the shared photo-puzzle stage, and room_AfterFadeIn
 * then plays the matching cutscene. Exit handlers set one-shot flags in the shared GBV store, and
 * room_Leave reads those flags to decide where the cat goes next.
 */
using UnityEngine;

/// <summary>
/// My UntitledGame room script class.
/// </summary>
public class room8_ogs : RoomScriptBase
{ 
	/// <summary>
	/// Each object field below is filled in DirtyStart by looking up a scene GameObject with the
	/// same name, so renaming a scene object breaks that lookup.
	/// </summary>
	private Object_o oCamera;
	private Object_o oDoorClosed;
	private Object_o oDoorOpen;
	private Object_o oLipstick;
	private Object_o oRope;
	private Object_o oSign;
	private Object_o oSignBackground;
	private Object_o oSuckaSign;
	
	/// <summary>
	/// Hotspot 4 is the store doorway, which room_Load enables or disables depending on whether the
	/// player holds the ID card.
	/// </summary>
	private Hotspot hGStoreDoorway;
	
	/// <summary>
	/// Use this for initialization.
	/// </summary>
	public void DirtyStart ()
	{
		// The base setup runs first, then the lookups by name, then the hotspot search.
		base.DirtyStart();
		oCamera = GameObject.Find("oCamera").GetComponent<Object_o>();
		oDoorClosed = GameObject.Find("oDoorClosed").GetComponent<Object_o>();
		oDoorOpen = GameObject.Find("oDoorOpen").GetComponent<Object_o>();
		oLipstick = GameObject.Find("oLipstick").GetComponent<Object_o>();
		oRope = GameObject.Find("oRope").GetComponent<Object_o>();
		oSign = GameObject.Find("oSign").GetComponent<Object_o>();
		oSignBackground = GameObject.Find("oSignBackground").GetComponent<Object_o>();
		oSuckaSign = GameObject.Find("oSuckaSign").GetComponent<Object_o>();
		
		Room _room = this.gameObject.GetComponent<Room>();
		Hotspot[] _hotspots = _room.GetComponentsInChildren<Hotspot>();
		// The loop stops at the first child hotspot whose HotspotID is 4, so any later hotspots
		// with that ID are ignored.
		foreach (Hotspot _h in _hotspots)
		{
			if (_h.HotspotID == 4)
			{
				hGStoreDoorway = _h;
				return;
			}	
		}
	}
	
	/// <summary>
	/// Use this to reset any persistent variables you may have.
	/// This is called just before the room is unloaded, and again when the script
	/// is re-compiled within the editor.
	/// </summary>
	public void Reset ()
	{
		// Resetting just repeats the lookups, so the cached references are refreshed from the
		// current scene rather than cleared.
		DirtyStart();
	}

	/// <summary>
	/// Executed when the user uses the Examine cursor mode on a hotspot.
	/// </summary>
	/// <param name='id'>
	/// The ID of the hotspot
	/// </param>
	public void LookH (int id)
	{
		// Hotspot 8 has no look handler here, so looking at it falls through to Unhandled.
		if (id == 1) hPathDown_Look();
		else if (id == 2) hGeneralStoreSign_Look();
		else if (id == 3) hAlley_Look();
		else if (id == 4) hGStoreDoorway_Look();
		else if (id == 5) hWindow_Look();
		else if (id == 6) hGallows_Look();
		else if (id == 7) hSign_Look();
		else if (id == 9) hPathLeft_Look();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when a player uses the WALK control mode on a hotspot.
	/// </summary>
	/// <param name='id'>
	/// The ID of the hotspot
	/// </param>
	public void Mode9H (int id)
	{
		if (id == 4) hGStoreDoorway_Mode9(); 
		else if (id == 1) hPathDown_Mode9();
		else if (id == 9) hPathLeft_Mode9();
		else if (id == 3) hAlley_Mode9();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when a player uses the OPEN control mode on a hotspot.
	/// </summary>
	/// <param name='id'>
	/// The ID of the hotspot
	/// </param>
	public void Mode8H (int id)
	{
		// The open verb here also covers the close verb, since the doorway handler tests UsedMode
		// for both CLOSE and OPEN.
		if (id == 4) hGStoreDoorway_Mode8();
		else if (id == 5) hWindow_Mode8();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when a player uses the PICK UP control mode on a hotspot.
	/// </summary>
	/// <param name='id'>
	/// The ID of the hotspot
	/// </param>
	public void PickUpH (int id)
	{
		if (id == 7) hSign_PickUp();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when the player uses the Examine cursor mode on an object.
	/// </summary>
	/// <param name='id'>
	/// The ID of the object
	/// </param>
	public void LookO (int id)
	{
		// Object IDs are not in field order: 0 is the rope, 1 the camera, 2 the closed door, 4 the
		// sign, 5 the Sucka sign and 7 the lipstick.
		if (id == 7) oLipstick_Look();
		else if (id == 0) oRope_Look();
		else if (id == 1) oCamera_Look();
		else if (id == 2) oDoorClosed_Look();
		else if (id == 4) oSign_Look();
		else if (id == 5) oSuckaSign_Look();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when the player uses the Pick Up control mode on an object.
	/// </summary>
	/// <param name='id'>
	/// The ID of the object
	/// </param>
	public void PickUpO (int id)
	{
		if (id == 7) oLipstick_PickUp();
		else if (id == 0) oRope_PickUp();
		else if (id == 1) oCamera_PickUp();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when the player uses an inventory item on an object.
	/// </summary>
	/// <param name='id'>
	/// The ID of the object hotspot
	/// </param>
	public void UseInvO (int id)
	{
		if (id == 0) oRope_UseInv();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when the player interacts with an object (uses the Use control mode).
	/// </summary>
	/// <param name='id'>
	/// The ID of the object
	/// </param>
	public void InteractO (int id)
	{
		if (id == 0) oRope_Interact();
		else Unhandled ();
	}
	
	/// <summary>
	/// Executed when the player uses the Open control mode on an object.
	/// </summary>
	/// <param name='id'>
	/// The ID of the object
	/// </param>
	public void Mode8O (int id)
	{
		if (id == 2) oDoorClosed_Mode8();
		else Unhandled ();
	}
	
	/// <summary>
	/// Method that takes care of the script for the specified region.
	/// </summary>
	/// <param name='id'>
	/// The ID of the region.
	/// </param>
	private void OverRegion (int id)
	{
		// Regions other than 1 and 6 are ignored here without calling Unhandled.
		if (id == 1) region1_WalksOnto();
		else if (id == 6) region6_WalksOnto();
	}

	/// <summary>
	/// This is executed when the room is loaded the first time through a room transition.
	/// </summary>
	private void room_FirstLoad()
	{
		// Marks the room as visited, then runs the fade-in logic directly so the first visit gets
		// the same arrival cutscene.
		this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
		room_AfterFadeIn();
	}

	/// <summary>
	/// This is executed when the room is loaded. This is AFTER the Room Entering Point script is run, but before the fade in and after the location is set.
	/// </summary>
	private void room_Load()
	{
		// Arriving from room 22 skips all of the setup below, leaving the room in whatever state
		// it already has.
		if (cEgo.PreviousRoom != 22)
		{
			// Without the ID card the store stays shut: the doorway hotspot and region 6 are
			// disabled and walkable area 8 is removed, so region6_WalksOnto cannot send the player
			// to room 15.
			if (!cEgo.HasInventory(iIDCard))
			{
				oDoorClosed.Visible = true;
				oDoorOpen.Visible = false;
				oSign.Graphic = 1669;  //views/oSign/view/1/frame/1 - Closed sign
				hGStoreDoorway.Enabled = false;
				DisableRegion(6);
				RemoveWalkableArea(8);
			}
			else if (cEgo.HasInventory(iIDCard))
			{
				oDoorClosed.Visible = false;
				oDoorOpen.Visible = true;
				// Once the open door and sign background are merged into the background, they are
				// no longer handled as separate objects.
				oDoorOpen.MergeIntoBackground();
				oSign.Graphic = 1670; //views/oSign/view/2/frame/1 - Open sign
				hGStoreDoorway.Enabled = true;
				oSuckaSign.Visible = true;
				oSignBackground.Visible = true;
				oSignBackground.MergeIntoBackground();
				RemoveWalkableArea(6);
				RestoreWalkableArea(8);
				EnableRegion(6);
			}
			// Stage 1 of the photo puzzle places the reporter, photographer and camera here for
			// the interview that room_AfterFadeIn plays. It also sets the lipstick flag, which a
			// later load reads at stage 0 or 2.
			if (GBV._GBV.photoPuzzleProgression == 1)
			{
				cReporter.ChangeRoom(8);
				cReporter.PX = 20;
				cReporter.SetSolid();
				
				cPhotog.ChangeRoom(8);
				cPhotog.PX = 20;
				cPhotog.SetSolid();
				
				oCamera.Visible = true;
				// Walkable area 7 is removed while the camera is shown and restored when it is
				// hidden at stages 0 and 2.
				RemoveWalkableArea(7);
				oCamera.PX = 20;
				
				cReporter.LockView(REPORTERWRITE);
				
				cReporter.ManualScaling = true;
				cPhotog.ManualScaling = true;
				cReporter.Scaling = 100;
				cPhotog.Scaling = 100;
				SetVariable("GBV._GBV.room8_lipstickAppears",true);
				GUIOff(0);
				GUIOff(1);
			}
			else if (GBV._GBV.photoPuzzleProgression == 0 || GBV._GBV.photoPuzzleProgression == 2)
			{
				cReporter.ChangeRoom(-1);
				cPhotog.ChangeRoom(-1);
				oCamera.Visible = false;
				RestoreWalkableArea(7);
				// The lipstick appears only once: showing it clears the flag, and it is not shown
				// if the player already holds it.
				if (GBV._GBV.room8_lipstickAppears && !cEgo.HasInventory(iLipstick))
				{
					oLipstick.Visible = true;
					SetVariable("GBV._GBV.room8_lipstickAppears",false);
				}
			}
			if (cEgo.PreviousRoom == 1)
			{
				cEgo.x = 125;
				cEgo.y = 157;
				cEgo.FaceLocation(117,10,eBlock);
			}
			else if (cEgo.PreviousRoom == 10)
			{
				// When the player has the ID card on arrival from room 10, the beggar is moved out
				// of room 10 to room -1.
				if (cEgo.HasInventory(iIDCard) && cBeggar.Room == 10)
				{
					cBeggar.ChangeRoom(-1);
				}
				cEgo.x = 1;
				cEgo.y = 100;
				cEgo.FaceLocation(347,77,eBlock);
				// Region 1 sends the player back to room 10, so it stays disabled while the player
				// enters from that edge. room_AfterFadeIn re-enables it after the walk-in.
				DisableRegion(1);
				if (cCat.Room == 8)
				{
					// A cat already in this room is placed just off the left edge beside the
					// player, ready to follow in.
					cCat.x = -2;
					cCat.y = 100;
					cCat.ManualScaling = false;
				}
			}
			else if (cEgo.PreviousRoom == 15)
			{
				cEgo.x = 164;
				cEgo.y = 111;
				cEgo.FaceLocation(164,500,eBlock);
			}
			else if (cEgo.PreviousRoom == 19)
			{
				cEgo.x = -20;
				cEgo.y = 125;
				cEgo.FaceLocation(300,125,eBlock);
			}
			// This GUI shutdown prepares for the whispered-call cutscene in room_AfterFadeIn,
			// which has the same stage, room and bouncer checks and turns the GUI back on.
			if (GBV._GBV.photoPuzzleProgression == 2 && cEgo.PreviousRoom != 10 && GBV._GBV.hasBouncerAskedForID)
			{
				GUIOff(0);
				GUIOff(1);
			}
		}
	}

	/// <summary>
	/// Executed after the screen has faded in.
	/// </summary>
	private void room_AfterFadeIn()
	{
		if (cEgo.PreviousRoom != 22)
		{
			// The outer cutscene is closed by the EndCutscene near the end of this method. The
			// whispered-call block below opens and closes its own cutscene inside it.
			StartCutscene(1);
			if (GBV._GBV.photoPuzzleProgression == 1)
			{
				cPhotog.Loop = 2;
				if (cEgo.PreviousRoom == 1)
				{
					// From room 1 the walk-in does not block, so the wait and reporter setup below
					// overlap it. From room 19 the walk completes first.
					cEgo.Walk(125,137,eNoBlock,eAnywhere);
				}
				if (cEgo.PreviousRoom == 19)
				{
					cEgo.Walk(17,127,eBlock,eAnywhere);
				}
				Wait(30);
				cReporter.UnlockView();
				if (cEgo.PreviousRoom == 1)
				{	
					cReporter.Loop = 0;
					Wait(10);
					cReporter.Loop = 2;
					Wait(25);
					cEgo.FaceLocation(0,137,eBlock);
					cReporter.Say("Liberator of Loamsmouth!");
					Wait(15);
					cEgo.FaceLocation(125,300,eBlock);
					Wait(5);
					cEgo.FaceLocation(300,137,eBlock);
					Wait(15);
					cEgo.FaceLocation(125,300,eBlock);
					Wait(5);
					cEgo.FaceLocation(0,137,eBlock);
				}
				if (cEgo.PreviousRoom == 19)
				{
					Wait(25);
					cReporter.Say("Liberator of Loamsmouth!");
					Wait(15);
					cEgo.FaceLocation(17,500,eBlock);
					Wait(5);
					cEgo.FaceLocation(-200,127,eBlock);
					Wait(15);
					cEgo.FaceLocation(17,500,eBlock);
					Wait(5);
					cEgo.FaceLocation(200,127,eBlock);
				}
				Wait(15);
				cEgo.Say("Who? Me?");
				Wait(5);			
				cReporter.Say("Birgitte Scoopsworth. Pleased to meet you.");
				cReporter.Say("I work for Loamsmouth Express.");
				Wait(5);
				cReporter.Say("Care to share a few comments about the recent chain of events that took place at the local bank?");
				Wait(25);
				cEgo.SpeechView = SCRATCH;
				cEgo.Say("Well, uh-");
				cEgo.SpeechView = VIEW4;
				cReporter.Say("Great!");
				if (cEgo.PreviousRoom == 19)
				{
					Wait(5);
					cReporter.Say("Could you step over here, please?");
					cReporter.Loop = 0;
					Wait(10);
					cReporter.Loop = 2;
					cReporter.SetIdleView(REPORTERWRITE,0);
					Wait(5);
					cEgo.Walk(102,127,eBlock,eAnywhere);
					cEgo.Walk(125,137,eBlock,eAnywhere);
					cEgo.FaceLocation(0,137,eBlock);
				}
				if (cEgo.PreviousRoom == 1)
				{
					cReporter.SetIdleView(REPORTERWRITE,0);
					Wait(65);
				}
				cReporter.Say("As you entered the bank to stop the heinous crime, were you aware that you would be severely outnumbered?");
				Wait(25);
				cEgo.Say("Actually-");
				cReporter.Say("Uh-huh, very interesting.");
				Wait(65);
				cReporter.Say("How long did it take for you to figure out that aiming for the chandelier was the optimal solution to handle the situation?");
				Wait(25);
				cEgo.Say("I, uh-");
				cReporter.Say("Fascinating.");
				Wait(65);
				cReporter.Say("What gave you the courage to face the notorious Stumbleton Brothers all alone?");
				Wait(25);
				cEgo.Say("Well, I-");
				cReporter.Say("Thank you very much! I think that pretty much covers it all.");
				Wait(65);
				cReporter.Say("Gilbert, could you snap a photo of the fine gentleman?");
				cPhotog.Say("Sure thing, Ms. Scoopsworth.");
				cPhotog.Say("Which way is the camera?");
				cReporter.Say("It's to your left, Gilbert.");
				cPhotog.LockView(PHOTOGSCRABBLE);
				cPhotog.Animate(2,5,eOnce,eBlock);
				// Shifting the photographer by (14, 1) while the camera object is hidden makes him
				// appear to hold it. The opposite shift of (-14, -1) near the end restores his
				// position when the camera is shown again.
				cPhotog.PX = 14;
				cPhotog.PY = 1;
				oCamera.Visible = false;
				cPhotog.LockView(PHOTOGUSECAM);
				cPhotog.Animate(2,5,eOnce,eBlock);
				Wait(45);
				cPhotog.SpeechView = PHOTOGTALKCAM;
				cPhotog.Say("Is he already in front of the camera?");
				cReporter.Say("Yes, Gilbert. Go ahead.");
				Wait(30);
				cPhotog.LockView(PHOTOGFLASH);
				cEgo.LockView(FESTERFLASH);
				// The flash sound, the player's flash view and the reporter's flash view start
				// together, so they line up with the photographer's flash animation.
				GBV._GBV.aCameraFlash.Play(this.name);
				cReporter.LockView(REPORTERFLASH);
				cPhotog.Animate(1,5,eOnce,eBlock);
				cEgo.UnlockView();
				cReporter.UnlockView();
				cPhotog.Animate(2,5,eOnce,eBlock);
				cPhotog.LockViewFrame(PHOTOGUSECAM,2,5);
				Wait(40);
				cReporter.Say("Thanks, Gilbert.");
				Wait(40);
				cReporter.SetIdleView(-1,0);
				Wait(25);
				cPhotog.LockView(PHOTOGEXITCAM);
				cPhotog.Animate(2,5,eOnce,eNoBlock);
				cReporter.Say("You can go now.");
				Wait(25);
				cReporter.Loop = 0;
				Wait(5);
				cReporter.Loop = 1;
				cReporter.SetIdleView(REPORTERWRITE,0);
				Wait(15);
				cPhotog.UnlockView();
				cPhotog.SpeechView = PHOTOGTALK;
				cPhotog.PX = -14;
				cPhotog.PY = -1;
				oCamera.Visible = true;
				// Moving the puzzle to stage 2 stops this interview from playing again, because
				// room_Load then sends the reporter and photographer to room -1.
				SetVariable("GBV._GBV.photoPuzzleProgression",2);
			}
		
			else if (cEgo.PreviousRoom == 1)
			{
				cEgo.Walk(125,137,eBlock,eAnywhere);
			}
			else if (cEgo.PreviousRoom == 19)
			{
				cEgo.Walk(17,127,eBlock,eAnywhere);
			}
			
			else if (cEgo.PreviousRoom == 10)
			{
				if (cCat.Room != 8)
				{
					// The player walks in with blocking unless the cat is here. With the cat, the
					// player walks without blocking so the cat can follow 15 frames later.
					cEgo.Walk(47,112,eBlock);
				}
				else if (cCat.Room == 8)
				{
					cEgo.Walk(47,112,eNoBlock);
					Wait(15);
					cCat.Walk(43,122,eBlock);
					// Walkable area 5 stays removed while the cat sits here. Every place where the
					// cat leaves, including the exits and the cat cutscenes, restores it.
					RemoveWalkableArea(5);
					catFollowing(false);
				}
				EnableRegion(1);
			}
			else if (cEgo.PreviousRoom == 15)
			{
				// The cast applies before the multiply, so Time.time 3.7 gives (int)3 * 1000 =
				// 3000. Random.Range with integer bounds excludes the upper bound and returns 0 or
				// 1, so music 6 or 8 is picked at random.
				Random.seed = (int)Time.time * 1000;
				int musicProgression = Random.Range(0,2);
				if (musicProgression == 0)
				{
					PlayMusic(6);
				}
				else if (musicProgression == 1)
				{
					PlayMusic(8);
				}
			}
			// This needs stage 2, the reporter gone to room -1, the bouncer's request, and an
			// arrival from anywhere except room 10. Setting stage 3 at the end keeps the whispered
			// call from repeating.
			if (GBV._GBV.photoPuzzleProgression == 2 && cEgo.PreviousRoom != 10 && cReporter.Room == -1 && GBV._GBV.hasBouncerAskedForID)
			{
				StartCutscene(1);
				cPsst.SayBackground("PSST.");
				Wait(20);
				cEgo.FaceLocation(333,130,eBlock);
				Wait(20);
				cEgo.FaceLocation(151,500,eBlock);
				Wait(5);
				cEgo.FaceLocation(3,131,eBlock);
				Wait(20);
				cEgo.FaceLocation(151,500,eBlock);
				Wait(5);
				cEgo.FaceLocation(333,130,eBlock);
				Wait(15);
				cEgo.Say("Huh?");
				Wait(20);
				cPsst.SayBackground("Over here!");
				Wait(30);
				// The player turns toward a different point depending on the entry edge, before
				// the last whispered line.
				if (cEgo.PreviousRoom == 1)
				{
					cEgo.FaceLocation(149,3,eBlock);
				}
				else if (cEgo.PreviousRoom == 15)
				{
					cEgo.FaceLocation(-200,100,eBlock);
				}
				else if (cEgo.PreviousRoom == 19)
				{
					cEgo.FaceLocation(17,0,eBlock);
				}
				Wait(50);
				cPsst.SayBackground("In the alley!");
				Wait(80);
				SetVariable("GBV._GBV.photoPuzzleProgression",3);
				GUIOn(0);
				GUIOn(1);
				EndCutscene();
			}
			EndCutscene();
			GUIOn(0);
			GUIOn(1);
		}
		// RoomHasFadedIn and AutoSave run even when the player arrives from room 22.
		RoomHasFadedIn();
		AutoSave();
	}

	/// <summary>
	/// Executed when the player goes off the bottom of the screen.
	/// </summary>
	private void room_LeaveBottom()
	{
		StartCutscene(1);
		if (!GBV._GBV.isCatFollowing)
		{
			// The player walks off without blocking, and after 40 frames the room change cuts the
			// walk short off-screen.
			cEgo.Walk(104,300,eNoBlock,eAnywhere);
			Wait(40);
			cEgo.ChangeRoom(1);
		}
		else if (GBV._GBV.isCatFollowing)
		{
			StartCutscene();
			cCat.SetIdleView(-1,0);
			cCat.Walk(104,300,eNoBlock,eAnywhere);
			cEgo.Walk(104,300,eNoBlock,eAnywhere);
			Wait(40);
			RestoreWalkableArea(5);
			// Because the cat leaves on screen together with the player, this flag tells
			// room_Leave to place the cat in room 1 instead of sending it back to room 10.
			SetVariable("GBV._GBV.room8_catLeaveBottom",true);
			EndCutscene();
			cEgo.ChangeRoom(1);
		}
		EndCutscene();
	}

	/// <summary>
	/// Executed when the player goes off the left of the screen.
	/// </summary>
	private void room_LeaveLeft()
	{
		StartCutscene(1);
		if (GBV._GBV.isCatFollowing)
		{
			StartCutscene();
			cCat.SetIdleView(-1,0);
			cCat.Walk(-400,125,eNoBlock,eAnywhere);
			cEgo.Walk(-400,125,eNoBlock,eAnywhere);
			Wait(40);
			RestoreWalkableArea(5);
			// Same pattern as the bottom exit: the flag makes room_Leave move the cat into room 19
			// alongside the player.
			SetVariable("GBV._GBV.room8_catLeaveLeft",true);
			EndCutscene();
			cEgo.ChangeRoom(19);
		}
		else
		{
			cEgo.Walk(-400,125,eNoBlock,eAnywhere);
			Wait(40);
			cEgo.ChangeRoom(19);
		}
		EndCutscene();
	}
	
	/// <summary>
	/// Executed when the player leaves the current room.
	/// </summary>
	private void room_Leave()
	{
		// A cat that is not following and is left in this room is sent home to room 10 first. A
		// set exit flag below then overrides that choice.
		if (!GBV._GBV.isCatFollowing && cCat.Room != -1 && cCat.Room != 10)
		{
			cCat.ChangeRoom(10);
		}
		if (GBV._GBV.room8_catLeaveLeft)
		{
			// cat has already walked off screen left
			SetVariable("GBV._GBV.room8_catLeaveLeft",false);
			cCat.ChangeRoom(19);
		}
		else if (GBV._GBV.room8_catLeaveBottom)
		{
			// cat has already walked off screen
			SetVariable("GBV._GBV.room8_catLeaveBottom",false);
			cCat.ChangeRoom(1);
		}
		else if (GBV._GBV.room8_catLeaveToAlley)
		{
			SetVariable("GBV._GBV.room8_catLeaveToAlley",false);
			cCat.ChangeRoom(10);
		}
		// Every exit clears the following state, and the interview pair is deleted, so neither
		// carries over to the next room.
		catFollowing(false);
		DeleteCharacter("cReporter");
		DeleteCharacter("cPhotog");
	}
	
	/// <summary>
	/// Executed repeatedly, every game loop, when the screen has faded in.
	/// </summary>
	private void room_RepExec()
	{
		// While the cat is here and standing still, it turns toward the player every loop.
		if (cCat.Room == 8 && !cCat.Moving)
		{
			cCat.FaceCharacter(cEgo,eNoBlock);
		}
	}
	
	/******************
	 * Hot Spot Logic *
	 ******************/
	
	private void hPathDown_Look()
	{
		cEgo.FaceLocation(100,500,eBlock);
		SayBg("The saloon's that way.");
	}
	
	private void hGeneralStoreSign_Look()
	{
		cEgo.FaceLocation(120,40,eBlock);
		SayBg("\"General Store.\"");
	}
	
	private void hGallows_Look()
	{
		cEgo.FaceLocation(309,36,eBlock);
		SayBg("Nothing like a good hanging to cheer up a boring day!");
	}
	
	private void hAlley_Look()
	{
		cEgo.FaceLocation(22,62,eBlock);
		SayBg("Looks like an alley.");
	}
	
	private void hWindow_Look()
	{
		cEgo.FaceLocation(102,78,eBlock);
		SayBg("Look at all that awesome stuff in there!");
	}
	
	private void hGStoreDoorway_Look()
	{
		cEgo.FaceLocation(163,64,eBlock);
		SayBg("The door's open.");
	}
	
	private void hSign_Look()
	{
		cEgo.FaceLocation(74,70,eBlock);
		SayBg("Looks like the store is open.");
	}
	
	private void hPathLeft_Look()
	{
		cEgo.FaceLocation(-500,109,eBlock);
		SayBg("I can see Guns N' Balloons that way.");
	}
	
	private void hGStoreDoorway_Mode9()
	{
		cEgo.Walk(164,105,eNoBlock);
	}
	
	private void hGStoreDoorway_Mode8()
	{
		if (this.UsedMode(CLOSE))
		{
			cEgo.FaceLocation(163,64,eBlock);
			SayBg("Nah. The owner obviously prefers to have it open.");
		}
		else if (this.UsedMode(OPEN))
		{
			cEgo.FaceLocation(163,64,eBlock);
			SayBg("Uh, the door IS open.");
		}
		else
		{
			Unhandled();
		}
	}
	
	private void hWindow_Mode8()
	{
		if (this.UsedMode(OPEN))
		{
			cEgo.FaceLocation(102,78,eBlock);
			SayBg("It's not the kind of window that opens.");
		}
		else
		{
			Unhandled();
		}
	}
	
	private void hSign_PickUp()
	{
		cEgo.FaceLocation(74,70,eBlock);
		SayBg("It's on the other side... and why would I want it anyway?");
	}
	
	private void hGallows_UseInv()
	{
		if (cEgo.ActiveInventory == iRope && this.UsedMode(USE))
		{
			cEgo.FaceLocation(309,29,eBlock);
			SayBg("After all the trouble, why on earth would I want to put it back?");
		}
		else
		{
			Unhandled();
		}
	}
	
	private void hPathDown_Mode9()
	{
		// Walking down keeps the player's own column when x is below 190, otherwise it clamps to
		// 198. For example x 120 goes to (120,144) and x 250 goes to (198,144).
		if (cEgo.x < 190)
		{
			cEgo.Walk(cEgo.x,144,eNoBlock);
		}
		else
		{
			cEgo.Walk(198,144,eNoBlock);
		}
	}
	
	private void hPathLeft_Mode9()
	{
		cEgo.Walk(-100,121,eNoBlock);
	}
	
	private void hAlley_Mode9()
	{
		cEgo.Walk(11,100,eNoBlock);
	}
	
	
	/*********************
	 * Object Logic  *
	 * *******************/
	
	private void oLipstick_Look()
	{
		cEgo.FaceLocation(118,119,eBlock);
		SayBg("It looks like a stick of lipstick.");
	}
	
	private void oLipstick_PickUp()
	{
		// The pickup is bracketed by MovePlayer/MonkeyJob and EndMovePlayer, a pattern shared by
		// the other walk-then-act handlers here. The lipstick is hidden in the same step that puts
		// it into the inventory.
		MovePlayer(103,131);
		MonkeyJob();
		StartCutscene();
		cEgo.FaceLocation(0,131,eBlock);
		cEgo.LockView(FESTERHANDLOW);
		Wait(15);
		oLipstick.Visible = false;
		cEgo.AddInventory(iLipstick);
		cEgo.UnlockView();
		EndCutscene();
		EndMovePlayer();
	}
	
	private void oRope_UseInv()
	{
		if (cEgo.ActiveInventory == iCutters && this.UsedMode(USE))
		{
			// While a cat that is not following sits here, the cutters just walk the player toward
			// the rope and no cut is played.
			if (cCat.Room == 8 && !GBV._GBV.isCatFollowing)
			{
				cEgo.Walk(316,73,eNoBlock);
			}
			else
			{
				MovePlayer(316,73);
				MonkeyJob();
				cEgo.FaceLocation(316,0,eBlock);
				StartCutscene(1);
				GUIOff(0);
				GUIOff(1);
				Wait(10);
				cEgo.LockView(52);
				cEgo.Animate(3,5,eOnce,eBlock);
				Wait(25);
				cEgo.LockView(51);
				cEgo.x = 318;
				cEgo.y = 78;
				cEgo.Animate(2,3,eOnce,eBlock);
				// The rope's baseline is raised while the player's arm is in front and dropped to
				// 1 once the cut animation starts, which changes how the rope is layered against
				// the player.
				oRope.Baseline = 200;
				cEgo.Animate(3,3,eOnce,eBlock);
				PlaySound(10);
				oRope.SetView(71);
				oRope.Animate(0,3,eOnce,eNoBlock);
				oRope.Baseline = 1;
				cEgo.Animate(3,3,eOnce,eBlock,eBackwards);
				cEgo.Animate(2,3,eOnce,eBlock,eBackwards);
				cEgo.LockViewFrame(3,3,0);
				cEgo.UnlockView();
				cEgo.x = 316;
				cEgo.y = 77;
				Wait(10);
				cEgo.LockView(18);
				Wait(15);
				cEgo.UnlockView();
				cEgo.AddInventory(iRope);
				// Object 0 is the rope in this room's object IDs, so this removes the rope after
				// it goes into the inventory.
				ObjectOff(0);
				Wait(10);
				GUIOn(0);
				GUIOn(1);
				EndCutscene();
				EndMovePlayer();
			}
		}
		else if (cEgo.ActiveInventory == iKnife && this.UsedMode(USE))
		{
			cEgo.FaceLocation(310,33,eBlock);
			SayBg("Not a chance. This knife is outrageously dull.");
		}
		else
		{
			Unhandled();
		}
	}
	
	private void oRope_PickUp()
	{
		cEgo.FaceLocation(310,33,eBlock);
		SayBg("I don't think I can get it down with my bare hands.");
	}
	
	private void oRope_Look()
	{
		cEgo.FaceLocation(310,33,eBlock);
		cEgo.Say("A noose without a corpse hanging from it...");
		SayBg("Such a boring sight!");
	}
	
	private void oRope_Interact()
	{
		cEgo.FaceLocation(310,33,eBlock);
		SayBg("Ummm, no, I'm not going to hang myself.");
	}
	
	private void oCamera_Look()
	{
		cEgo.FaceLocation(46,117,eBlock);
		SayBg("Nice camera.");
	}
	
	private void oCamera_PickUp()
	{
		cEgo.FaceLocation(46,117,eBlock);
		SayBg("I don't think Gilbert would appreciate that.");
	}
	
	private void oDoorClosed_Look()
	{
		cEgo.FaceLocation(164,69,eBlock);
		SayBg("The door's closed.");
	}
	
	private void oSign_Look()
	{
		cEgo.FaceLocation(76,69,eBlock);
		// The reply depends on the graphic that room_Load chose. If the graphic is neither 1669
		// nor 1670, nothing is said.
		if (oSign.Graphic == 1670)
		{
			//Open sign
			SayBg("Apparently the General Store is open.");
		}
		if (oSign.Graphic == 1669)
		{
			//Closed sign
			SayBg("Apparently the General Store is closed.");
		}
	}
	
	private void oDoorClosed_Mode8()
	{
		if (this.UsedMode(OPEN))
		{
			MovePlayer(161,107);
			MonkeyJob();
			StartCutscene();
			cEgo.FaceLocation(164,0,eBlock);
			Wait(15);
			cEgo.LockView(16);
			Wait(25);
			cEgo.UnlockView();
			Wait(5);
			SayBg("Apparently the General Store is closed.");
			EndCutscene();
			EndMovePlayer();
		}
		else if (this.UsedMode(CLOSE))
		{
			cEgo.FaceLocation(161,67,eBlock);
			SayBg("It's already closed.");
		}
		else
		{
			Unhandled();
		}
	}
	
	private void oSuckaSign_Look()
	{
		// When a cat that is not following is here, reading the sign scares it off to room 10
		// first and restores walkable area 5.
		if (cCat.Room == 8 && !GBV._GBV.isCatFollowing)
		{
			StartCutscene();
			cCat.SetIdleView(-1,0);
			cEgo.FaceCharacter(cCat,eBlock);
			cCat.Walk(25,105,eBlock,eAnywhere);
			cEgo.FaceCharacter(cCat,eBlock);
			cCat.Walk(-30,97,eBlock,eAnywhere);
			cCat.ChangeRoom(10);
			RestoreWalkableArea(5);
			EndCutscene();
		}
		MovePlayer(127,117);
		MonkeyJob();
		cEgo.FaceLocationPlus(0,-100,eBlock);
		SayBg("\"Come inside to get your FREE Sucka Super Sponge;!\"");
		EndMovePlayer();
	}
	
	/// <summary>
	/// Region 1 is the alley exit to room 10. A cat in this room runs ahead into room 10 before the
	/// player follows.
	/// </summary>
	private void region1_WalksOnto()
	{
		if (cCat.Room == 8)
		{
			StartCutscene();
			cCat.SetIdleView(-1,0);
			cEgo.FaceCharacter(cCat,eBlock);
			cCat.Walk(25,105,eBlock,eAnywhere);
			cEgo.FaceCharacter(cCat,eBlock);
			cCat.Walk(-30,97,eBlock,eAnywhere);
			cCat.ChangeRoom(10);
			RestoreWalkableArea(5);
			cEgo.Walk(-20,97,eBlock,eAnywhere);
			catFollowing(false);
			EndCutscene();
			cEgo.ChangeRoom(10);
		}
		else
		{
			cEgo.Walk(-20,97,eBlock,eAnywhere);
			cEgo.ChangeRoom(10);
		}
	}
	
	private void region6_WalksOnto()
	{
		// The store can be entered only while the open door is shown, which room_Load ties to
		// holding the ID card.
		if (oDoorOpen.Visible)
		{
			StartCutscene();
			cEgo.Walk(164,105,eBlock);
			cEgo.FaceLocation(164,0,eBlock);
			if (cCat.Room == 8)
			{
				// A cat in this room is sent to room 10 by room_Leave through this flag, not by
				// walking out here.
				SetVariable("GBV._GBV.room8_catLeaveToAlley",true);
			}
			EndCutscene();
			StopMusic();
			cEgo.ChangeRoom(15);
		}
	}
	
	private void region5_WalksOff()
	{
		// Leaving region 5 while an unfollowing cat is here stops the player and plays the same
		// run-off-to-room-10 sequence used in oSuckaSign_Look.
		if (cCat.Room == 8 && !GBV._GBV.isCatFollowing)
		{
			StartCutscene();
			cEgo.StopMoving();
			cCat.SetIdleView(-1,0);
			cEgo.FaceCharacter(cCat,eBlock);
			cCat.Walk(25,105,eBlock,eAnywhere);
			cEgo.FaceCharacter(cCat,eBlock);
			cCat.Walk(-30,97,eBlock,eAnywhere);
			cCat.ChangeRoom(10);
			RestoreWalkableArea(5);
			EndCutscene();
		}
	}

}
