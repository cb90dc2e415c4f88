/*
 * Scripts one room that has a bank door, a sheriff's door and a bottle-return machine. It binds
 * eight scene objects and sends verb-and-id events from hotspots, objects and regions to private
 * handlers. Puzzle and story state lives in shared GBV._GBV fields: handlers read those fields
 * directly and change them through SetVariable by field name. room_Load places the player and the
 * cat according to the previous room. room_AfterFadeIn then runs the arrival cutscenes, picks
 * music and autosaves. Each door keeps a closed/open object pair and a walkable area in step, so
 * all three must change together.
 */
using UnityEngine;

public class room3_osbaso : RoomScriptBase 
{
	// Properties

	private Object_o oBankDoorClosed;
	/// <summary>
	/// Door objects come in closed/open pairs, and the handlers keep one of each pair visible.
	/// region2 and region7 test the open one to decide whether stepping on the region takes the
	/// player out.
	/// </summary>
	private Object_o oBankDoorOpen;
	private Object_o oBottle;
	private Object_o oClosedSign;
	private Object_o oHorseshoe;
	/// <summary>
	/// oNote's visibility acts as the lock on the sheriff's door: while it shows, OPEN only reports
	/// the note. room_Load hides it once talkedWithBob holds at photoPuzzleProgression 3 or more.
	/// </summary>
	private Object_o oNote;
	private Object_o oSheriffDoorClosed;
	private Object_o oSheriffDoorOpen;

	public room3_osbaso ()
	{
	}

	/// <summary>
	/// Runs base setup first, then binds each field by finding a scene GameObject of the same name.
	/// GameObject.Find returns null for a missing or inactive object, and GetComponent on that null
	/// throws. All eight objects must therefore exist and be active when this runs.
	/// </summary>
	public void DirtyStart ()
	{
		base.DirtyStart ();

		// Asset Assignments

		oBankDoorClosed = UnityEngine.GameObject.Find ("oBankDoorClosed").GetComponent<Object_o>();
		oBankDoorOpen = UnityEngine.GameObject.Find ("oBankDoorOpen").GetComponent<Object_o>();
		oBottle = UnityEngine.GameObject.Find ("oBottle").GetComponent<Object_o>();
		oClosedSign = UnityEngine.GameObject.Find ("oClosedSign").GetComponent<Object_o>();
		oHorseshoe = UnityEngine.GameObject.Find ("oHorseshoe").GetComponent<Object_o>();
		oNote = UnityEngine.GameObject.Find ("oNote").GetComponent<Object_o>();
		oSheriffDoorClosed = UnityEngine.GameObject.Find ("oSheriffDoorClosed").GetComponent<Object_o>();
		oSheriffDoorOpen = UnityEngine.GameObject.Find ("oSheriffDoorOpen").GetComponent<Object_o>();
	}

	/// <summary>
	/// Resetting only rebinds the object fields; no GBV state is touched here.
	/// </summary>
	public void Reset ()
	{
		DirtyStart ();
	}

	/// <summary>
	/// Hotspot ids map as follows: 1 sheriff sign, 3 return hole, 4 label, 5 bank doorway, 6
	/// button, 7 tray, 8 sheriff doorway, 9 left path, 10 machine, 11 right path. Id 2 and any
	/// other value go to Unhandled.
	/// </summary>
	public void LookH (int id)
	{
		if (id == 1)
		{
			hSheriffSign_Look();
		}
		else if (id == 3)
		{
			hBottleReturnHole_Look();
		}
		else if (id == 4)
		{
			hBottleReturnLabel_Look();
		}
		else if (id == 5)
		{
			hBankDoorway_Look();
		}
		else if (id == 6)
		{
			hBottleReturnButton_Look();
		}
		else if (id == 7)
		{
			hBottleReturnTray_Look();
		}
		else if (id == 8)
		{
			hSheriffDoorway_Look();
		}
		else if (id == 9)
		{
			hPathLeft_Look();
		}
		else if (id == 10)
		{
			hBottleReturnMachin_Look();
		}
		else if (id == 11)
		{
			hPathRight_Look();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Only the four exits answer this mode (left path, sheriff doorway, bank doorway and right
	/// path), each with a non-blocking walk. The machine parts get Unhandled.
	/// </summary>
	public void Mode9H (int id)
	{
		if (id == 9)
		{
			hPathLeft_Mode9();
		}
		else if (id == 8)
		{
			hSheriffDoorway_Mode9();
		}
		else if (id == 5)
		{
			hBankDoorway_Mode9();
		}
		else if (id == 11)
		{
			hPathRight_Mode9();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Inventory use is handled only on the hole, the tray and the machine body; each handler
	/// checks which item was used.
	/// </summary>
	public void UseInvH (int id)
	{
		if (id == 3)
		{
			hBottleReturnHole_UseInv();
		}
		else if (id == 7)
		{
			hBottleReturnTray_UseInv();
		}
		else if (id == 10)
		{
			hBottleReturnMachin_UseInv();
		}
		else{
			Unhandled();
		}
	}

	public void InteractH (int id)
	{
		if (id == 6)
		{
			hBottleReturnButton_Interact();
		}
		else if (id == 3)
		{
			hBottleReturnHole_Interact();
		}
		else if (id == 10)
		{
			hBottleReturnMachin_Interact();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// For hotspots this mode reaches the machine's kick/move logic. For the bank doorway it
	/// reaches the same code as the open bank-door object.
	/// </summary>
	public void Mode8H (int id)
	{
		if (id == 10)
		{
			hBottleReturnMachin_Mode8();
		}
		else if (id == 5)
		{
			hBankDoorway_Mode8();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Only the horseshoe (3), the bottle (0) and the note (6) can be picked up; the doors and the
	/// sign get Unhandled.
	/// </summary>
	public void PickUpO (int id)
	{
		if (id == 3)
		{
			oHorseshoe_PickUp();
		}
		else if (id == 0)
		{
			oBottle_PickUp();
		}
		else if (id == 6)
		{
			oNote_PickUp();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Object ids: 0 bottle, 2 closed sign, 3 horseshoe, 4 and 5 sheriff door closed/open, 6 note,
	/// 7 and 8 bank door closed/open.
	/// </summary>
	public void LookO (int id)
	{
		if (id == 0)
		{
			oBottle_Look();
		}
		else if (id == 2)
		{
			oClosedSign_Look();
		}
		else if (id == 3)
		{
			oHorseshoe_Look();
		}
		else if (id == 6)
		{
			oNote_Look();
		}
		else if (id == 4)
		{
			oSheriffDoorClosed_Look();
		}
		else if (id == 5)
		{
			oSheriffDoorOpen_Look();
		}
		else if (id == 7)
		{
			oBankDoorClosed_Look();
		}
		else if (id == 8)
		{
			oBankDoorOpen_Look();
		}
		else{
			Unhandled();
		}
	}

	public void UseInvO (int id)
	{
		if (id == 0)
		{
			oBottle_UseInv();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Door objects route here so their handlers can tell OPEN from CLOSE through UsedMode. The
	/// bottle only answers OPEN.
	/// </summary>
	public void Mode8O (int id)
	{
		if (id == 4)
		{
			oSheriffDoorClosed_Mode8();
		}
		else if (id == 5)
		{
			oSheriffDoorOpen_Mode8();
		}
		else if (id == 7)
		{
			oBankDoorClosed_Mode8();
		}
		else if (id == 8)
		{
			oBankDoorOpen_Mode8();
		}
		else if (id == 0)
		{
			oBottle_Mode8();
		}
		else{
			Unhandled();
		}
	}

	public void PickUpH (int id)
	{
		if (id == 3)
		{
			hBottleReturnHole_PickUp();
		}
		else if (id == 7)
		{
			hBottleReturnTray_PickUp();
		}
		else if (id == 10)
		{
			hBottleReturnMachin_PickUp();
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Unlike the other dispatchers there is no Unhandled fallback, so regions other than 1, 2, 3
	/// and 7 do nothing.
	/// </summary>
	public void OverRegion (int id)
	{
		if (id == 1)
		{
			region1_WalksOnto();
		}
		else if (id == 2)
		{
			region2_WalksOnto();
		}
		else if (id == 3)
		{
			region3_WalksOnto();
		}
		else if (id == 7)
		{
			region7_WalksOnto();
		}
	}



	/// <summary>
	/// Marks the room as visited on the Room component, then calls room_AfterFadeIn directly. The
	/// first visit thus gets the same arrival sequence, music pick and autosave as later ones.
	/// </summary>
	private void room_FirstLoad ()
	{
		base.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
		room_AfterFadeIn ();
	}

	private void room_Load ()
	{
		GBV.cDoggie.DirtyStart ();
		// Arriving from room 22 skips all placement and state changes below; only the dog solidity
		// check at the end still runs.
		if (cEgo.PreviousRoom != 22 )
		{
			// Once room 23 has been visited, each load shows the horseshoe and sets
			// photoPuzzleProgression to 1. This repeats until room_AfterFadeIn sets
			// room3_hasHorseshoeBeenDropped, which it does only on an arrival straight from room
			// 23.
			if (HasPlayerBeenInRoom ( 23 ) && ! GBV._GBV.room3_hasHorseshoeBeenDropped )
			{
				oHorseshoe.Visible = true;
				SetVariable( "GBV._GBV.photoPuzzleProgression", 1 );
			}

			// From photoPuzzleProgression 3 on, the bank's closed sign is hidden once
			// hasBouncerAskedForID holds. The note is hidden only once, because
			// room3_hasSheriffReturned is flipped in the same step.
			if (GBV._GBV.photoPuzzleProgression >= 3 )
			{
				if (GBV._GBV.hasBouncerAskedForID)
				{
					oClosedSign.Visible = false;
				}
				if (GBV._GBV.talkedWithBob && ! GBV._GBV.room3_hasSheriffReturned )
				{
					oNote.Visible = false;
					SetVariable( "GBV._GBV.room3_hasSheriffReturned", true );
				}
			}

			// Spawn points by origin: 23 puts the player at the bank door (101,100), 19 at the
			// right side (330,133), 1 just off the left edge (-35,135) and 16 at the sheriff door
			// (265,105). Any other origin leaves the coordinates as they are.
			if (cEgo.PreviousRoom == 23 )
			{
				cEgo.x = 101;
				cEgo.y = 100;
				cEgo.FaceLocation ( 101, 500, eBlock );
			}
			else if (cEgo.PreviousRoom == 19 )
			{
				cEgo.x = 330;
				cEgo.y = 133;
				cEgo.FaceLocation ( 0, 133, eBlock );

				// A cat in the room is placed just behind the player and both GUIs are switched
				// off for the chase in room_AfterFadeIn, which switches them back on at its end.
				if (cCat.Room == 3 )
				{
					cCat.x = 350;
					cCat.y = 139;
					GUIOff( 0 );
					GUIOff( 1 );
				}
			}
			else if (cEgo.PreviousRoom == 1 )
			{
				cEgo.x = -35;
				cEgo.y = 135;
				if (cCat.Room == 3 )
				{
					cCat.x = -55;
					cCat.y = 118;
					GUIOff( 0 );
					GUIOff( 1 );
				}
			}
			else if (cEgo.PreviousRoom == 16 )
			{
				cEgo.x = 265;
				cEgo.y = 105;
				cEgo.FaceLocation ( 265, 500, eBlock );
				// Coming out of room 16 advances prisonerProgression from 1 to 2. At 4, cPrisoner
				// is sent to room -1 and both GUIs are switched on here.
				if (GBV._GBV.prisonerProgression == 1 )
				{
					SetVariable( "GBV._GBV.prisonerProgression", 2 );
				}
				else if (GBV._GBV.prisonerProgression == 4 )
				{
					cPrisoner.ChangeRoom ( -1 );
					GUIOn( 0 );
					GUIOn( 1 );
				}

			}
		}
		if (cDoggie.Room == 3)
		{
			cDoggie.SetSolid();
		}
	}

	private void room_AfterFadeIn ()
	{
		// Arriving from room 22 skips everything except the fade notice and the autosave at the
		// end.
		if (cEgo.PreviousRoom != 22 )
		{
			StartCutscene( 1 );
			// First return from the bank: after Wait(12) the bank door swaps to closed and the
			// closed sign shows. Walkable area 4 comes back, undoing its removal when the door was
			// opened.
			if (cEgo.PreviousRoom == 23 && ! GBV._GBV.room3_hasHorseshoeBeenDropped )
			{
				SetVariable( "GBV._GBV.room3_hasHorseshoeBeenDropped", true );
				Wait ( 12 );
				oBankDoorOpen.Visible = false;
				oBankDoorClosed.Visible = true;
				oClosedSign.Visible = true;
				GBV._GBV.aSound1.Play ( name );
				RestoreWalkableArea ( 4 );
			}

			// With the cat here, the player's walk does not block, so the cat's blocking walks set
			// the pace. The dog animates and barks, cat and dog run off left to (-100,165), and
			// after Wait(100) following is switched off. Both then leave the room and walkable
			// area 2 is removed. Without the cat the player simply walks to (17,127), blocking.
			if (cEgo.PreviousRoom == 1 )
			{
				if (cCat.Room == 3 )
				{
					cEgo.Walk ( 17, 127, eNoBlock, eAnywhere );
					cCat.Walk ( 40, 120, eBlock, eAnywhere );
					cCat.Walk ( 59, 125, eBlock, eAnywhere );
					Wait ( 7 );
					cCat.FaceLocation ( 59, 500, eBlock );
					Wait ( 7 );
					cCat.FaceLocation ( -300, 123, eBlock );
					Wait ( 7 );
					cCat.LockView ( 78 );
					cCat.Animate ( 1, 5, eOnce, eNoBlock );
					cDoggie.FaceLocation ( 162, 400, eBlock );
					cDoggie.LockView ( 87 );
					cDoggie.Animate ( 0, 5, eOnce, eBlock );
					cDoggie.FaceLocation ( -500, 123 );
					GBV._GBV.aSound4.Play ( name );
					cDoggie.Animate ( 1, 5, eOnce, eNoBlock );
					cCat.UnlockView ();
					cCat.FaceLocation ( 59, 500, eBlock );
					Wait ( 5 );
					cCat.FaceLocation ( 500, 123, eBlock );
					Wait ( 20 );
					cCat.FaceLocation ( 59, 500, eBlock );
					Wait ( 5 );
					cCat.FaceLocation ( -300, 123, eBlock );
					cCat.SetWalkSpeed ( 12, 12 );
					cCat.Walk ( -100, 165, eNoBlock, eAnywhere );
					Wait ( 5 );
					cDoggie.LockView ( 88 );
					cDoggie.Walk ( -100, 165, eNoBlock, eAnywhere );
					Wait ( 100 );
					catFollowing ( false );
					cCat.ChangeRoom ( -1 );
					cDoggie.ChangeRoom ( -1 );
					RemoveWalkableArea ( 2 );
					Wait ( 10 );
				}
				else
				{
					cEgo.Walk ( 17, 127, eBlock, eAnywhere );
				}
			}
			// Mirror of the room 1 chase for entries from the right, with the pair running toward
			// (500,180). Here the dog gets ChangeView(352), where the left exit uses LockView(88).
			if (cEgo.PreviousRoom == 19 )
			{
				if (cCat.Room == 3 )
				{
					cCat.SetIdleView ( -1, 0 );
					cEgo.Walk ( 298, 133, eNoBlock, eAnywhere );
					cCat.Walk ( 290, 139, eBlock, eAnywhere );
					cCat.Walk ( 260, 131, eBlock, eAnywhere );
					cCat.FaceLocation ( 500, 131, eBlock );
					cCat.LockView ( 78 );
					cCat.Animate ( 2, 5, eOnce, eNoBlock );
					cDoggie.FaceLocation ( 500, 126, eBlock );
					cDoggie.LockView ( 87 );
					cDoggie.Animate ( 2, 5, eOnce, eBlock );
					GBV._GBV.aSound4.Play ( name );
					cDoggie.Animate ( 3, 5, eOnce, eBlock );
					cCat.UnlockView ();
					cCat.FaceLocation ( 260, 500, eBlock );
					Wait ( 5 );
					cCat.FaceLocation ( 0, 131, eBlock );
					Wait ( 20 );
					cCat.FaceLocation ( 260, 500, eBlock );
					Wait ( 5 );
					cCat.FaceLocation ( 500, 131, eBlock );
					cCat.SetWalkSpeed ( 12, 12 );
					cCat.Walk ( 500, 180, eNoBlock, eAnywhere );
					Wait ( 5 );
					cDoggie.ChangeView ( 352 );
					cDoggie.Walk ( 500, 180, eNoBlock, eAnywhere );
					Wait ( 100 );
					catFollowing ( false );
					cCat.ChangeRoom ( -1 );
					cDoggie.ChangeRoom ( -1 );
					RemoveWalkableArea ( 2 );
					Wait ( 10 );
				}
				else
				{
					cEgo.Walk ( 298, 133, eBlock, eAnywhere );
				}
			}
			EndCutscene ();
			// Music starts only when nothing is playing. Random.Range with int bounds excludes the
			// upper bound, so the draw is 0 or 1, choosing track 6 or 8.
			if (!IsMusicPlaying () && cEgo.PreviousRoom != 22 )
			{
				// The int cast applies to the time before the multiply, so 12.7 seconds gives a
				// seed of 12000.
				UnityEngine.Random.seed = (int)UnityEngine.Time.time * 1000;
				int randomNumber = UnityEngine.Random.Range(0, 2);
				if (randomNumber == 0)
				{
					PlayMusic ( 6 );
				}
				else if (randomNumber == 1)
				{
					PlayMusic ( 8 );
				}
			}
			// Switches back on the GUIs that the cat arrivals in room_Load switched off.
			GUIOn( 0 );
			GUIOn( 1 );
		}
		// These two calls run on every arrival, including from room 22.
		RoomHasFadedIn ();
		AutoSave ();
	}

	/// <summary>
	/// Walks off-screen to the left inside a cutscene, blocking, and only then changes to room 1.
	/// </summary>
	private void room_LeaveLeft ()
	{
		StartCutscene ( 1 );
		cEgo.Walk ( -35, 127, eBlock, eAnywhere );
		cEgo.ChangeRoom ( 1 );
		EndCutscene ();
	}

	/// <summary>
	/// The walk to (400,132) does not block, so the change to room 19 happens after Wait(40) rather
	/// than when the walk ends.
	/// </summary>
	private void room_LeaveRight ()
	{
		cEgo.Walk ( 400, 132, eNoBlock, eAnywhere );
		Wait ( 40 );
		cEgo.ChangeRoom ( 19 );
	}

	private void hPathRight_Look ()
	{
		cEgo.FaceLocation ( 800, 113, eBlock );
		SayBg ( "I can see a storage that way." );
	}

	/// <summary>
	/// The text depends only on whether room3_bottleMachineProgression is still 0; a value of 1 or
	/// 2 means a bottle has gone in.
	/// </summary>
	private void hBottleReturnHole_Look ()
	{
		MovePlayer ( 211, 105 );
		MonkeyJob ();
		cEgo.FaceLocation ( 211, 0, eBlock );
		if (GBV._GBV.room3_bottleMachineProgression == 0 )
		{
			SayBg ( "It's empty." );
		}
		else
		{
			SayBg ( "It swallowed my precious bottle." );
		}
		EndMovePlayer ();
	}

	private void hBottleReturnLabel_Look ()
	{
		MovePlayer ( 228, 105 );
		MonkeyJob ();
		StartCutscene ();
		cEgo.FaceLocation ( 228, 0, eBlock );
		cEgo.Say ( "\"After inserting all of your bottles into the round hole, press the button.\"" );
		SayBg ( "\"For each bottle you will receive 20 cents.\"" );
		EndCutscene ();
		EndMovePlayer ();
	}

	private void hBottleReturnButton_Look ()
	{
		MovePlayer ( 228, 105 );
		MonkeyJob ();
		cEgo.FaceLocation ( 228, 0, eBlock );
		SayBg ( "Nice button." );
		EndMovePlayer ();
	}

	/// <summary>
	/// At progression 0 the tray is reported empty. Otherwise the reply follows the puzzle step:
	/// button not pressed, coin stuck deep, or coin moved near the tray.
	/// </summary>
	private void hBottleReturnTray_Look ()
	{
		if (GBV._GBV.room3_bottleMachineProgression == 0 )
		{
			MovePlayer ( 228, 105 );
			MonkeyJob ();
			cEgo.FaceLocation ( 228, 0, eBlock );
			SayBg ( "It's empty." );
			EndMovePlayer ();
		}
		else if (GBV._GBV.room3_bottleMachineProgression > 0 )
		{
			MovePlayer ( 228, 105 );
			MonkeyJob ();
			cEgo.FaceLocation ( 228, 0, eBlock );
			if (!GBV._GBV.room3_hasButtonBeenPressed )
			{
				SayBg ( "I should press the button." );
			}
			else if (GBV._GBV.room3_hasButtonBeenPressed )
			{
				if (!GBV._GBV.room3_hasCoinBeenMoved )
				{
					SayBg ( "The coin is somewhere deep inside... I can't see it." );
				}
				else if (GBV._GBV.room3_hasCoinBeenMoved )
				{
					SayBg ( "The coin is out of reach, but it's really close to the tray." );
				}
			}
			EndMovePlayer ();
		}
	}

	private void hBottleReturnMachin_Look ()
	{
		SayBg ( "There's a small label with instructions on it." );
	}

	private void hSheriffSign_Look ()
	{
		cEgo.FaceLocation ( 244, 20 );
		SayBg ( "\"Sheriff.\"" );
	}

	private void hBankDoorway_Look ()
	{
		cEgo.FaceLocation ( 102, 71 );
		SayBg ( "It leads to the bank." );
	}

	private void hSheriffDoorway_Look ()
	{
		cEgo.FaceLocation ( 283, 75 );
		SayBg ( "Looks like the door is open." );
	}

	private void hPathLeft_Look ()
	{
		cEgo.FaceLocation ( 0, 97 );
		SayBg ( "The saloon and the drug store are that-a-way." );
	}

	private void hPathLeft_Mode9 ()
	{
		cEgo.Walk ( -35, 135, eNoBlock );
	}

	private void hSheriffDoorway_Mode9 ()
	{
		cEgo.Walk ( 265, 101, eNoBlock );
	}

	/// <summary>
	/// Item cases are checked in order. The horseshoe after a bottle went in only gives a hint, the
	/// empty bottle is inserted, and the hand bottle is refused. The horseshoe before any bottle
	/// gets Unhandled.
	/// </summary>
	private void hBottleReturnHole_UseInv ()
	{
		if (UsedMode ( USE ) && cEgo.ActiveInventory == iHorseshoe && GBV._GBV.room3_bottleMachineProgression > 0 )
		{
			MovePlayer ( 228, 105 );
			MonkeyJob ();
			cEgo.FaceLocation ( 228, 0, eBlock );
			Wait ( 10 );
			if (GBV._GBV.room3_hasButtonBeenPressed )
			{
				SayBg ( "I should probably try using this on the coin tray." );
			}
			else if (!GBV._GBV.room3_hasButtonBeenPressed )
			{
				SayBg ( "I should press the button." );
			}
			EndMovePlayer ();
		}
		else if (UsedMode ( USE ) && cEgo.ActiveInventory == iBottle )
		{
			MovePlayer ( 211, 105 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 211, 0, eBlock );
			Wait ( 10 );
			cEgo.LockView ( 16 );
			Wait ( 20 );
			GBV._GBV.aReturn_bottle.Play ( name );
			cEgo.UnlockView ();
			// Dropping iBottle and setting progression to 1 is the only shown path from 0 to 1,
			// and the button handler needs it before the coin jams.
			cEgo.LoseInventory ( iBottle );
			Wait ( 20 );
			SetVariable( "GBV._GBV.room3_bottleMachineProgression", 1 );
			EndCutscene ();
			EndMovePlayer ();
		}
		else if (UsedMode ( USE ) && cEgo.ActiveInventory == iHandBottle )
		{
			SayBg ( "I don't want to return this... There's still booze in it!" );
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Shares the bank door object's handler, so the doorway and the door object behave the same in
	/// this mode.
	/// </summary>
	private void hBankDoorway_Mode8 ()
	{
		oBankDoorOpen_Mode8();
	}

	private void hBottleReturnButton_Interact ()
	{
		MovePlayer ( 228, 105 );
		MonkeyJob ();
		StartCutscene ();
		cEgo.FaceLocation ( 228, 0, eBlock );
		Wait ( 10 );
		GBV._GBV.aPress_button.Play ( name );
		cEgo.LockView ( 16 );
		Wait ( 10 );
		cEgo.UnlockView ();
		// Progression 1 plays the jam sequence once: three more presses, then progression 2 and
		// room3_hasButtonBeenPressed, which unlock the kick and tray steps. At 2 the button only
		// gets a complaint, and at 0 a request for a bottle.
		if (GBV._GBV.room3_bottleMachineProgression == 1 )
		{
			Wait ( 80 );
			cEgo.Say ( "Well, where's my twenty cents?" );
			Wait ( 20 );
			GBV._GBV.aPress_button.Play ( name );
			cEgo.LockView ( 16 );
			Wait ( 10 );
			cEgo.UnlockView ();
			Wait ( 15 );
			GBV._GBV.aPress_button.Play ( name );
			cEgo.LockView ( 16 );
			Wait ( 10 );
			cEgo.UnlockView ();
			Wait ( 15 );
			GBV._GBV.aPress_button.Play ( name );
			cEgo.LockView ( 16 );
			Wait ( 10 );
			cEgo.UnlockView ();
			Wait ( 40 );
			SetVariable( "GBV._GBV.room3_bottleMachineProgression", 2 );
			cEgo.Say ( "For crying out loud..." );
			SayBg ( "The coin must've gotten stuck inside the machine!" );
			SetVariable( "GBV._GBV.room3_hasButtonBeenPressed", true );
		}
		else if (GBV._GBV.room3_bottleMachineProgression == 2 )
		{
			Wait ( 20 );
			SayBg ( "Gimme my money, you stupid machine!" );
		}
		else if (GBV._GBV.room3_bottleMachineProgression == 0 )
		{
			Wait ( 50 );
			SayBg ( "Ummm, I should probably insert a bottle first." );
		}
		EndCutscene ();
		EndMovePlayer ();
	}

	private void hBottleReturnMachin_Mode8 ()
	{
		// Only KICK with a bottle inserted does anything physical. KICK at progression 0 gets
		// Unhandled, and MOVE gets a fixed reply.
		if (UsedMode ( KICK ) && GBV._GBV.room3_bottleMachineProgression > 0 )
		{
			MovePlayer ( 211, 105 );
			MonkeyJob ();
			StartCutscene ();
			if (!GBV._GBV.room3_hasCoinBeenMoved )
			{
				// The first useful kick needs the button press first. It plays the kick and
				// coin-drop sounds and sets room3_hasCoinBeenMoved, which the tray needs before it
				// pays out.
				if (GBV._GBV.room3_hasButtonBeenPressed )
				{
					cEgo.FaceLocation ( 211, 0, eBlock );
					Wait ( 17 );
					cEgo.LockView ( FESTERKICK );
					cEgo.Animate ( 3, 4, eBlock );
					GBV._GBV.aKick_bottle_machine.Play ( name );
					cEgo.Animate ( 4, 5, eBlock );
					cEgo.LockViewFrame ( 3, 3, 0 );
					cEgo.UnlockView ();
					Wait ( 27 );
					GBV._GBV.aCoin_drops.Play ( name );
					Wait ( 44 );
					SayBg ( "I think the coin dropped closer to the tray!" );
					SetVariable( "GBV._GBV.room3_hasCoinBeenMoved", true );
				}
				else if (!GBV._GBV.room3_hasButtonBeenPressed )
				{
					SayBg ( "I should press the button." );
				}
			}
			else if (GBV._GBV.room3_hasCoinBeenMoved )
			{
				// Later kicks replay the animation without changing any state.
				cEgo.FaceLocation ( 211, 0, eBlock );
				Wait ( 17 );
				cEgo.LockView ( FESTERKICK );
				cEgo.Animate ( 3, 4, eBlock );
				GBV._GBV.aKick_bottle_machine.Play ( name );
				cEgo.Animate ( 4, 5, eBlock );
				cEgo.LockViewFrame ( 3, 3, 0 );
				cEgo.UnlockView ();
				Wait ( 10 );
				cBottlemachine.SayBackground ( " " );
				Wait ( 17 );
				SayBg ( "It doesn't seem like the coin is going to move any further like this." );
			}
			EndCutscene ();
			EndMovePlayer ();
		}
		else if (UsedMode ( MOVE ) )
		{
			SayBg ( "What good would that do?" );
		}
		else{
			Unhandled();
		}
	}

	private void hBottleReturnHole_Interact ()
	{
		SayBg ( "I should probably insert a bottle in there." );
	}

	private void hBottleReturnTray_UseInv ()
	{
		// Either bottle gets the wrong-hole reply before the horseshoe case is tried.
		if (UsedMode ( USE ) && (cEgo.ActiveInventory == iBottle || cEgo.ActiveInventory == iHandBottle) )
		{
			SayBg ( "Uh, that's probably not the correct hole." );
		}
		else if (UsedMode ( USE ) && cEgo.ActiveInventory == iHorseshoe && GBV._GBV.room3_bottleMachineProgression > 0 )
		{
			MovePlayer ( 228, 105 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 228, 0, eBlock );
			// Paying out needs both the button press and the moved coin. Otherwise the first
			// failed reach sets room3_triedHorseshoeOnTray, and later tries get the shorter
			// dialogue.
			if (GBV._GBV.room3_hasButtonBeenPressed )
			{
				if (GBV._GBV.room3_hasCoinBeenMoved )
				{
					Wait ( 10 );
					cEgo.LockView ( 16 );
					Wait ( 28 );
					GBV._GBV.aGet_coin.Play ( name );
					Wait ( 7 );
					cEgo.UnlockView ();
					// With iDollars held, the coin is merged with them: the dollars are swapped
					// for iCash. Without dollars, iCoin is added.
					if (!cEgo.HasInventory ( iDollars ) )
					{
						cEgo.AddInventory ( iCoin );
					}
					else if (cEgo.HasInventory ( iDollars ) )
					{
						cEgo.AddInventory ( iCash );
						cEgo.LoseInventory ( iDollars );
					}
					// Only the progression goes back to 0; room3_hasButtonBeenPressed and
					// room3_hasCoinBeenMoved keep their values here.
					SetVariable( "GBV._GBV.room3_bottleMachineProgression", 0 );
					Wait ( 15 );
					SayBg ( "Ha! I got it!" );
				}
				else if (!GBV._GBV.room3_hasCoinBeenMoved )
				{
					if (!GBV._GBV.room3_triedHorseshoeOnTray )
					{
						Wait ( 10 );
						cEgo.LockView ( 16 );
						Wait ( 35 );
						cEgo.UnlockView ();
						Wait ( 10 );
						cEgo.Say ( "Oh bugger..." );
						cEgo.Say ( "The coin is too deep inside the machine..." );
						SayBg ( "I need to get it closer to the tray somehow." );
						SetVariable( "GBV._GBV.room3_triedHorseshoeOnTray", true );
					}
					else if (GBV._GBV.room3_triedHorseshoeOnTray )
					{
						cEgo.Say ( "The coin is too deep inside the machine..." );
						SayBg ( "I need to get it closer to the tray somehow." );
					}
				}
			}
			else if (!GBV._GBV.room3_hasButtonBeenPressed )
			{
				SayBg ( "I should press the button." );
			}
			EndCutscene ();
			EndMovePlayer ();
		}
		else{
			Unhandled();
		}
	}

	private void hBottleReturnMachin_UseInv ()
	{
		// Gives the same hints as the hole for the horseshoe.
		if (UsedMode ( USE ) && cEgo.ActiveInventory == iHorseshoe && GBV._GBV.room3_bottleMachineProgression > 0 )
		{
			MovePlayer ( 228, 105 );
			MonkeyJob ();
			cEgo.FaceLocation ( 228, 0, eBlock );
			Wait ( 10 );
			if (GBV._GBV.room3_hasButtonBeenPressed )
			{
				SayBg ( "I should probably try using this on the coin tray." );
			}
			else if (!GBV._GBV.room3_hasButtonBeenPressed )
			{
				SayBg ( "I should press the button." );
			}
			EndMovePlayer ();
		}
		else if (UsedMode ( USE ) && cEgo.ActiveInventory == iBottle || UsedMode ( USE ) && cEgo.ActiveInventory == iHandBottle )
		{
			SayBg ( "I should probably insert this into the round hole." );
		}
		else{
			Unhandled();
		}
	}

	private void hBottleReturnMachin_Interact ()
	{
		cEgo.Say ( "Hmmm, no, it doesn't work that way." );
		SayBg ( "There's a small label with instructions on it." );
	}

	private void hBottleReturnHole_PickUp ()
	{
		MovePlayer ( 211, 105 );
		MonkeyJob ();
		cEgo.FaceLocation ( 211, 0, eBlock );
		SayBg ( "There's nothing in the hole." );
		EndMovePlayer ();
	}

	private void hBottleReturnTray_PickUp ()
	{
		MovePlayer ( 228, 105 );
		MonkeyJob ();
		cEgo.FaceLocation ( 228, 0, eBlock );
		SayBg ( "There's nothing in the tray." );
		EndMovePlayer ();
	}

	private void hBottleReturnMachin_PickUp ()
	{
		SayBg ( "I don't know... It looks kind of heavy." );
	}

	private void hBankDoorway_Mode9 ()
	{
		cEgo.Walk ( 101, 97, eNoBlock );
	}

	private void hPathRight_Mode9 ()
	{
		cEgo.Walk ( 360, 135, eNoBlock );
	}

	private void oBottle_Mode8 ()
	{
		if (UsedMode ( OPEN ) )
		{
			cEgo.FaceLocation ( 188, 122 );
			SayBg ( "It's already open." );
		}
		else{
			Unhandled();
		}
	}

	private void oBottle_PickUp ()
	{
		// While the dog is in the room, a short reach plays and only hasFesterWalkedCloseToDog is
		// set. Otherwise the bottle is taken and walkable area 2, removed when the dog left, is
		// restored.
		if (cDoggie.Room == 3 )
		{
			MovePlayer ( 210, 125 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 10, 112 );
			cEgo.LockView ( 18 );
			Wait ( 10 );
			cEgo.UnlockView ();
			SetVariable( "GBV._GBV.hasFesterWalkedCloseToDog", true );
			EndCutscene ();
			EndMovePlayer ();
		}
		else
		{
			MovePlayer ( 210, 125 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 0, 110, eBlock );
			cEgo.Say ( "You're coming with me." );
			cEgo.LockView ( 18 );
			Wait ( 20 );
			oBottle.Visible = false;
			cEgo.AddInventory ( iBottle );
			cEgo.UnlockView ();
			RestoreWalkableArea ( 2 );
			EndCutscene ();
			EndMovePlayer ();
		}
	}

	private void oBottle_Look ()
	{
		cEgo.FaceLocation ( 188, 122 );
		SayBg ( "It appears to be a bottle." );
	}

	private void oClosedSign_Look ()
	{
		cEgo.FaceLocation ( 102, 57 );
		SayBg ( "It says \"closed.\"" );
	}

	private void oHorseshoe_Look ()
	{
		cEgo.FaceLocation ( 76, 125 );
		SayBg ( "That's the horseshoe that nearly fractured my skull." );
	}

	private void oHorseshoe_PickUp ()
	{
		MovePlayer ( 64, 122 );
		MonkeyJob ();
		StartCutscene ();
		cEgo.FaceLocation ( 300, 122, eBlock );
		cEgo.LockView ( 18 );
		Wait ( 20 );
		// The object is hidden and iHorseshoe added together; room_Load shows it again only while
		// room3_hasHorseshoeBeenDropped is false.
		oHorseshoe.Visible = false;
		cEgo.AddInventory ( iHorseshoe );
		cEgo.UnlockView ();
		SayBg ( "Something tells me this is no ordinary horseshoe." );
		EndCutscene ();
		EndMovePlayer ();
	}

	private void oSheriffDoorClosed_Mode8 ()
	{
		if (UsedMode ( OPEN ) )
		{
			MovePlayer ( 265, 105 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 265, 0, eBlock );
			cEgo.LockView ( FESTERHANDMID );
			Wait ( 20 );
			cEgo.UnlockView ();
			// OPEN is refused while oNote shows. Once the note is hidden, opening swaps the door
			// pair, removes walkable area 3 and enters room 16, stopping the music unless iDonut
			// is held.
			if (oNote.Visible )
			{
				cEgo.Say ( "It's locked..." );
				SayBg ( "There's a note on the door that says \"Gone arrestin'.\"" );
			}
			else if (!oNote.Visible )
			{
				GBV._GBV.aSound0.Play ( name );
				oSheriffDoorClosed.Visible = false;
				oSheriffDoorOpen.Visible = true;
				RemoveWalkableArea ( 3 );
				Wait ( 10 );
				if (!cEgo.HasInventory ( iDonut ) )
				{
					StopMusic ();
				}
				cEgo.ChangeRoom ( 16 );
			}
			EndCutscene ();
			EndMovePlayer ();
		}
		else if (UsedMode ( CLOSE ) )
		{
			SayBg ( "Duh? It's already closed." );
		}
		else{
			Unhandled();
		}
	}

	/// <summary>
	/// Reverses the opening: the pair swaps back and walkable area 3 is restored, so that area
	/// follows the open door.
	/// </summary>
	private void oSheriffDoorOpen_Mode8 ()
	{
		if (UsedMode ( CLOSE ) )
		{
			MovePlayer ( 265, 105 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 500, 103, eBlock );
			cEgo.LockView ( FESTERHANDMID );
			Wait ( 20 );
			cEgo.UnlockView ();
			GBV._GBV.aSound1.Play ( name );
			oSheriffDoorClosed.Visible = true;
			oSheriffDoorOpen.Visible = false;
			RestoreWalkableArea ( 3 );
			EndCutscene ();
			EndMovePlayer ();
		}
		else if (UsedMode ( OPEN ) )
		{
			SayBg ( "Silly you. It's already open." );
		}
		else{
			Unhandled();
		}
	}

	private void oNote_Look ()
	{
		MovePlayer ( 265, 103 );
		MonkeyJob ();
		cEgo.FaceLocation ( 265, 70, eBlock );
		SayBg ( "It says \"Gone arrestin'.\"" );
		EndMovePlayer ();
	}

	private void oNote_PickUp ()
	{
		cEgo.FaceLocation ( 265, 70, eBlock );
		SayBg ( "I doubt I'd have any use for it." );
	}

	private void oSheriffDoorClosed_Look ()
	{
		cEgo.FaceLocation ( 265, 70, eBlock );
		SayBg ( "It's the door to the sheriff's office." );
	}

	private void oSheriffDoorOpen_Look ()
	{
		cEgo.FaceLocation ( 265, 70, eBlock );
		SayBg ( "It's the door to the sheriff's office." );
	}

	private void oBottle_UseInv ()
	{
		if (cEgo.ActiveInventory == iHorseshoe && UsedMode ( USE ) )
		{
			cEgo.FaceLocation ( 188, 122, eBlock );
			SayBg ( "The bottle's made of glass... not metal." );
		}
		else{
			Unhandled();
		}
	}

	private void oBankDoorClosed_Mode8 ()
	{
		if (UsedMode ( OPEN ) )
		{
			MovePlayer ( 101, 100 );
			MonkeyJob ();
			cEgo.FaceLocation ( 100, 2 );
			// Opening needs oClosedSign hidden, which room_Load does at photoPuzzleProgression 3
			// or more once the bouncer has asked for ID. Then the pair swaps, area 4 is removed,
			// music stops and the player enters room 23.
			if (!oClosedSign.Visible )
			{
				StartCutscene ();
				cEgo.LockView ( FESTERHANDMID );
				Wait ( 15 );
				GBV._GBV.aSound0.Play ( name );
				oBankDoorClosed.Visible = false;
				oBankDoorOpen.Visible = true;
				RemoveWalkableArea ( 4 );
				cEgo.UnlockView ();
				Wait ( 10 );
				EndCutscene ();
				StopMusic ();
				cEgo.ChangeRoom ( 23 );
			}
			else
			{
				SayBg ( "The sign says \"closed.\"" );
			}
			EndMovePlayer ();
		}
		else if (UsedMode ( KICK ) )
		{
			SayBg ( "Regular opening too old-fashioned for you?" );
		}
		else if (UsedMode ( CLOSE ) )
		{
			SayBg ( "Hello? It is closed, you silly person." );
		}
		else{
			Unhandled();
		}
	}

	private void oBankDoorClosed_Look ()
	{
		cEgo.FaceLocation ( 102, 53, eBlock );
		SayBg ( "It leads to the bank." );
	}

	/// <summary>
	/// Restores area 4 along with the door swap, matching its removal in oBankDoorClosed_Mode8.
	/// </summary>
	private void oBankDoorOpen_Mode8 ()
	{
		if (UsedMode ( CLOSE ) )
		{
			MovePlayer ( 101, 100 );
			MonkeyJob ();
			StartCutscene ();
			cEgo.FaceLocation ( 100, 2 );
			cEgo.LockView ( FESTERHANDMID );
			Wait ( 15 );
			oBankDoorOpen.Visible = false;
			oBankDoorClosed.Visible = true;
			RestoreWalkableArea ( 4 );
			GBV._GBV.aSound1.Play ( name );
			cEgo.UnlockView ();
			EndCutscene ();
			EndMovePlayer ();
		}
		else if (UsedMode ( OPEN ) )
		{
			SayBg ( "The door is open already." );
		}
		else{
			Unhandled();
		}
	}

	private void oBankDoorOpen_Look ()
	{
		cEgo.FaceLocation ( 120, 59, eBlock );
		SayBg ( "The door is open." );
	}

	/// <summary>
	/// With the dog in the room, a growl pushes the player back to (258,128) and sets the same dog
	/// flag as the bottle pickup. With no dog, stepping here does nothing.
	/// </summary>
	private void region1_WalksOnto ()
	{
		if (cDoggie.Room == 3 )
		{
			StartCutscene ();
			PlaySound ( 4 );
			cDoggie.SayBackground ( "GRRR!" );
			cDoggie.LockView ( 41 );
			cDoggie.Animate ( 0, 5, eOnce, eNoBlock );
			cEgo.Walk ( 258, 128, eBlock, eAnywhere );
			cEgo.FaceLocation ( 137, 114 );
			cDoggie.UnlockView ();
			cEgo.Say ( "Eep!" );
			SetVariable( "GBV._GBV.hasFesterWalkedCloseToDog", true );
			EndCutscene ();
		}
	}

	/// <summary>
	/// Stepping onto the region while the sheriff's door is open enters room 16, using the same
	/// music rule as opening the door. While the door is closed the player stays here.
	/// </summary>
	private void region2_WalksOnto ()
	{
		if (oSheriffDoorOpen.Visible )
		{
			cEgo.FaceLocation ( 265, 0, eBlock );
			Wait ( 10 );
			if (!cEgo.HasInventory ( iDonut ) )
			{
				StopMusic ();
			}
			cEgo.ChangeRoom ( 16 );
		}
	}

	/// <summary>
	/// Stepping here enables region 2; nothing in this class disables it again.
	/// </summary>
	private void region3_WalksOnto ()
	{
		EnableRegion ( 2 );
	}

	/// <summary>
	/// Stepping onto the region while the bank door is open enters room 23. Unlike region 2, the
	/// music stops in every case.
	/// </summary>
	private void region7_WalksOnto ()
	{
		if (oBankDoorOpen.Visible )
		{
			cEgo.FaceLocation ( 100, 2 );
			StopMusic ();
			cEgo.ChangeRoom ( 23 );
		}
	}
}
