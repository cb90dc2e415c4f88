/*
 * Runs room 1's script. It looks up the room's scene objects, sends each verb used on a hotspot or
 * object id to a handler, and plays the room's cutscenes. On entry, room_Load places Ego by
 * cEgo.PreviousRoom and switches walkable areas between a ground set (1 to 3) and a roof set (4 to
 * 10). room_AfterFadeIn then plays the arrival walk, or the outro once GBV._GBV.gameCompleted is
 * set. Most handlers branch on GBV._GBV.room1_isFesterOnRoof, which room_Load writes, and on
 * cCat.Room. Some steps are queued by method name through ScriptManager, so they run after the
 * surrounding lines.
 */
using UnityEngine;
using System.Collections.Generic;

public class room1_os : RoomScriptBase
{

	// object variables
	Object_o oDustCloud;
	/// <summary>
	/// Scene object handles, all filled by DirtyStart through GameObject.Find; they stay unset
	/// until DirtyStart has run, so any handler that touches them depends on that call.
	/// </summary>
	Object_o oFunnel;
	Object_o oFunnelDropped;
	Object_o oHat;
	Object_o oLoamsmouthText;
	Object_o oMarthaShade;
	Object_o oPharmacyDoor;
	Object_o oSaloonDoor;
	Object_o oWindow2;
	


	public room1_os() : base()
	{


	}
	
	
	/// <summary>
	/// Runs the base setup first, then binds each field to the Object_o on the scene object of the
	/// same name; a missing scene object makes Find return null and the GetComponent call throw.
	/// </summary>
	public void DirtyStart()
	{
		base.DirtyStart();
		
		// Look up the scene objects
		oDustCloud = GameObject.Find("oDustCloud").GetComponent<Object_o>();
		oFunnel = GameObject.Find("oFunnel").GetComponent<Object_o>();
		oFunnelDropped = GameObject.Find("oFunnelDropped").GetComponent<Object_o>();
		oHat = GameObject.Find("oHat").GetComponent<Object_o>();
		oLoamsmouthText = GameObject.Find("oLoamsmouthText").GetComponent<Object_o>();
		oMarthaShade = GameObject.Find("oMarthaShade").GetComponent<Object_o>();
		oPharmacyDoor = GameObject.Find("oPharmacyDoor").GetComponent<Object_o>();
		oSaloonDoor = GameObject.Find("oSaloonDoor").GetComponent<Object_o>();
		oWindow2 = GameObject.Find("oWindow2").GetComponent<Object_o>();
	}
	
	


	/// <summary>
	/// Re-running DirtyStart re-binds every object field, so a reset picks up the current scene
	/// objects rather than stale ones.
	/// </summary>
	public void Reset()
	{
		DirtyStart();
	}    
	
	







	

	/// <summary>
	/// Sends a Look on hotspot id to its handler; the first matching id returns, and ids with no
	/// handler here (for example 2, 4, 9, 10 or 12) fall through to Unhandled.
	/// </summary>
	public void LookH(int id)
	{
		if (id == 1) // rooms sign
		{
			hRoomsSign_Look();
			return; 
		} 

		if (id == 3) // open window
		{
			hOpenWindow_Look();
			return; 
		} 

		if (id == 5) // pharmacy sign
		{
			hPharmacySign_Look();
			return; 
		} 

		if (id == 6) // saloon sign
		{
			hSaloonSign_Look();
			return; 
		} 

		if (id == 7) // horses
		{
			hHorses_Look();
			return; 
		} 

		if (id == 8) // saloon doorway
		{
			hSaloonDoorway_Look();
			return; 
		} 

		if (id == 11) // path right
		{
			hPathRight_Look();
			return; 
		} 

		if (id == 13) // trash can
		{
			hTrashCan_Look();
			return; 
		} 

		if (id == 14) // pharmacy doorway
		{
			hPharmacyDoorway_Look();
			return; 
		} 

		if (id == 15) // path left
		{
			hPathLeft_Look();
			return; 
		} 

		if (id == 16) // path down
		{
			hPathDown_Look();
			return; 
		}
		Unhandled();
	}


	/// <summary>
	/// Pick-up on the horses (id 7) goes to hHorses_Interact, so it shows the same refusal lines as
	/// Interact.
	/// </summary>
	public void PickUpH(int id)
	{
		if (id == 13) // trash can
		{
			hTrashCan_PickUp();
			return; 
		} 

		if (id == 7) // horses
		{
			hHorses_Interact();
			return; 
		}
		Unhandled();
	}


	public void TalkH(int id)
	{
		if (id == 7) // horses
		{
			hHorses_Talk();
			return; 
		}
		Unhandled();
	}


	public void InteractH(int id)
	{
		if (id == 7) // horses
		{
			hHorses_Interact();
			return; 
		} 

		if (id == 8) // saloon doorway
		{
			hSaloonDoorway_Interact();
			return; 
		}
		Unhandled();
	}


	/// <summary>
	/// Mode8 handlers read UsedMode to tell the modes apart, so one id can answer OPEN, CLOSE or
	/// MOVE differently.
	/// </summary>
	public void Mode8H(int id)
	{
		if (id == 14) // pharmacy doorway
		{
			hPharmacyDoorway_Mode8();
			return; 
		} 

		if (id == 8) // saloon doorway
		{
			hSaloonDoorway_Mode8();
			return; 
		} 

		if (id == 13) // trash can
		{
			hTrashCan_Mode8();
			return; 
		}
		Unhandled();
	}


	/// <summary>
	/// Mode9 ids here lead to walks or room exits, while 3 (open window) is how Ego climbs back in
	/// from the roof.
	/// </summary>
	public void Mode9H(int id)
	{
		if (id == 11) // path right
		{
			hPathRight_Mode9();
			return; 
		} 

		if (id == 14) // pharmacy doorway
		{
			hPharmacyDoorway_Mode9();
			return; 
		} 

		if (id == 15) // path left
		{
			hPathLeft_Mode9();
			return; 
		} 

		if (id == 3) // open window
		{
			hOpenWindow_Mode9();
			return; 
		} 

		if (id == 16) // path down
		{
			hPathDown_Mode9();
			return; 
		} 

		if (id == 8) // saloon doorway
		{
			hSaloonDoorway_Mode9();
			return; 
		}
		Unhandled();
	}







	

	/// <summary>
	/// Object ids are a separate numbering from hotspot ids: object 1 is the pharmacy door here,
	/// while hotspot 1 is the rooms sign.
	/// </summary>
	public void LookO(int id)
	{
		if (id == 1) // pharmacy door
		{
			oPharmacyDoor_Look();
			return; 
		} 

		if (id == 2) // window2
		{
			oWindow2_Look();
			return; 
		} 

		if (id == 5) // funnel
		{
			oFunnel_Look();
			return; 
		} 

		if (id == 6) // funnel_dropped
		{
			oFunnelDropped_Look();
			return; 
		}
		Unhandled();
	}


	public void Mode8O(int id)
	{
		if (id == 1) // pharmacy door
		{
			oPharmacyDoor_Mode8();
			return; 
		} 

		if (id == 2) // window2
		{
			oWindow2_Mode8();
			return; 
		}
		Unhandled();
	}


	public void Mode9O(int id)
	{
		if (id == 2) // window2
		{
			oWindow2_Mode9();
			return; 
		}
		Unhandled();
	}


	public void PickUpO(int id)
	{
		if (id == 5) // funnel
		{
			oFunnel_PickUp();
			return; 
		} 

		if (id == 6) // funnel_dropped
		{
			oFunnelDropped_PickUp();
			return; 
		}
		Unhandled();
	}


	public void UseInvO(int id)
	{
		if (id == 5) // funnel
		{
			oFunnel_UseInv();
			return; 
		}
		Unhandled();
	}






	
	/// <summary>
	/// No return after each match, but an id can equal only one value, so at most one region
	/// handler runs per call.
	/// </summary>
	void OverRegion(int id)
	{
		if (id == 5) // Region
		{
			region5_WalksOnto();
		}

		if (id == 6) // Region
		{
			region6_WalksOnto();
		}
	}












		


	/// <summary>
	/// First-visit intro cutscene. It marks the Room as visited, turns off GUIs 0 and 1, and starts
	/// Ego and Martha off screen at x -50 and -40. It walks Martha in, shows the title animation,
	/// and ends by calling room_AfterFadeIn itself so the normal arrival logic and autosave still
	/// run.
	/// </summary>
	void  room_FirstLoad()
	{
		base.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
		cEgo.Baseline = 0;
		cMartha.ManualScaling = true;
		// The shade is hidden until Martha settles, then shown at the later step so it appears
		// only under the stopped Martha.
		oMarthaShade.Visible = false;
		cMartha.SetWalkSpeed(3, 3);
		GUIOff(0);
		GUIOff(1);
		StartCutscene(1);
		cEgo.x = -50;
		cEgo.y = 142;
		StopMusicInstant();
		// The saloon door is made unclickable for this first visit.
		oSaloonDoor.Clickable = false;
		cEgo.ChangeView(3);
		cEgo.LockView(80);
		cMartha.ChangeRoom(1);
		cMartha.UnlockView();
		cMartha.Scaling = 100;
		cMartha.ChangeView(89);
		cMartha.x = -40;
		cMartha.y = 142;
		Wait(50);
		oLoamsmouthText.SetView(127);
		oLoamsmouthText.Animate(0, 8, eOnce, eBlock);
		// Tweed starts walking without blocking while the title animation keeps blocking, so both
		// play at once.
		cTweed.Walk(390, 145, eNoBlock, eAnywhere);
		oLoamsmouthText.Animate(1, 8, eOnce, eBlock);
		oLoamsmouthText.Visible = false;
		PlayMusic(7);
		PlaySound(41);
		cMartha.Walk(56, 138, eBlock, eAnywhere);
		Wait(50);
		cEgo.FaceLocation(500, 140);
		cMartha.FaceLocation(500, 140);
		cMartha.x = 116;
		cMartha.LockView(90);
		cMartha.Animate(2, 5, eOnce, eBlock);
		// The dust cloud is moved to Martha's landing spot (130,134) and plays once without
		// blocking while Martha's own blocking loop 4 runs.
		oDustCloud.X = 130;
		oDustCloud.Y = 134;
		oDustCloud.Visible = true;
		oDustCloud.SetView(DUSTCLOUD);
		oDustCloud.Animate(0, 4, eOnce, eNoBlock);
		cMartha.Animate(4, 6, eOnce, eBlock);
		oMarthaShade.Visible = true;
		oDustCloud.Visible = false;
		Wait(70);
		cMartha.LockView(91);
		cMartha.Animate(2, 5, eRepeat, eNoBlock);
		// Ego and Martha are teleported to their end positions after the arrival animation instead
		// of walking there.
		cEgo.x = 160;
		cEgo.y = 134;
		cMartha.x = 69;
		cEgo.LockView(18);
		Wait(35);
		cEgo.UnlockView();
		Wait(50);
		StopMusicInstant();
		SetMusicRepeat(1);
		PlayMusic(6);
		// Ego alternates between facing down (160,500), left and right with short waits, which
		// plays as looking around before the line.
		cEgo.FaceLocation(160, 500, eBlock);
		Wait(7);
		cEgo.FaceLocation(- 500, 140, eBlock);
		Wait(20);
		cEgo.FaceLocation(160, 500, eBlock);
		Wait(7);
		cEgo.FaceLocation(500, 140);
		Wait(30);
		cEgo.FaceLocation(160, 500, eBlock);
		Wait(35);
		cEgo.Say("This must be Loamsmouth!");
		cMartha.Baseline = 130;
		// Room -1 takes Tweed out of every room.
		cTweed.ChangeRoom(-1);
		Wait(10);
		// show_tutorial only queues an event, so the tutorial launches later through
		// ScriptManager, after these lines have been issued.
		show_tutorial();
		Wait(3);
		GUIOn(0);
		GUIOn(1);
		Wait(30);
		EndCutscene();
		room_AfterFadeIn();
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Rebuilds room state on every entry. Doorman and Martha are re-initialised first, then either
	/// the outro cast is placed (game completed) or Ego is placed by PreviousRoom. Last, walkable
	/// areas and the roof flag are set from whether Ego came from room 5.
	/// </summary>
	void  room_Load()
	{
		GBV.cDman.DirtyStart();
		GBV.cMartha.DirtyStart();
		
		if((GBV._GBV.gameCompleted)) {
			// Transition back from the running (ending cutscene) with Bob and Martha
			oSaloonDoor.Graphic = 166;
			oLoamsmouthText.Visible = false;
			
			// The dropped funnel left over from waking Martha would otherwise show during the
			// outro.
			if((oFunnelDropped.Visible)) {
				oFunnelDropped.Visible = false;
			}
			
			cEgo.x = 214;
			cEgo.y = 116;
			cEgo.ChangeView(80);
			// Martha is removed and cMarthaOutro, cFesterMartha and cLance are placed at fixed
			// spots with manual scaling at 100, so the outro does not depend on the walkable-area
			// scaling.
			cMartha.ChangeRoom(-1);
			cMarthaOutro.ChangeRoom(1);
			cMarthaOutro.ManualScaling = true;
			cMarthaOutro.Scaling = 100;
			cMarthaOutro.Baseline = 150;
			cMarthaOutro.Loop = 2;
			cMarthaOutro.SetWalkSpeed(14, 8);
			cMarthaOutro.ChangeView(80);
			cMarthaOutro.x = 192;
			cMarthaOutro.y = 138;
			cMarthaOutro.UnlockView();
			
			cFesterMartha.ChangeRoom(1);
			cFesterMartha.x = 177;
			cFesterMartha.y = 138;
			cFesterMartha.Loop = 2;
			cFesterMartha.ManualScaling = true;
			cFesterMartha.Scaling = 100;
			
			cLance.dialogueOffsetYProperty = 82f;
			cLance.Baseline = 0;
			cLance.ChangeRoom(1);
			cLance.ManualScaling = true;
			cLance.Scaling = 100;
			cLance.x = 242;
			cLance.y = 137;
			cLance.Loop = 1;
			cLance.ChangeView(BOBHORSE);
			cLance.SpeechView = BOBHORSETALK;
		}
		else if(!(GBV._GBV.gameCompleted)) {		
			if (cEgo.PreviousRoom == 2) // returning to Loamsmouth from saloon
			{
				cEgo.x = 152;
				cEgo.y = 122;   
				cEgo.FaceLocation(152, 500, eBlock);
				// Region 5 stays off while Ego stands at the saloon doorway spot 152,122, so
				// arriving there does not fire region5_WalksOnto; room_AfterFadeIn turns it back
				// on after Ego walks to 152,131.
				DisableRegion(5);
				oSaloonDoor.SetView(26, 0, 0);
			}
			else if (cEgo.PreviousRoom == 3) // returning from rooms
			{
				cEgo.ManualScaling = true;
				cEgo.Scaling = 84;
				cEgo.x = 390;
				cEgo.y = 117;
			}
			else if (cEgo.PreviousRoom == 11) // returning from the lake
			{
				cEgo.x = - 50;
				cEgo.y = 133;
				GUIOn(0);
				GUIOn(1);
			}
			else if (cEgo.PreviousRoom == 8) // returning from general store
			{
				cEgo.x = 185;
				cEgo.y = 156;
				cEgo.FaceLocation(185, 0);
					
				// The cat is only repositioned if it is still in this room; room_AfterFadeIn then
				// walks it and sits it down.
				if((cCat.Room == 1)) { // Cat is still in Loamsmouth
					cCat.x = 225;
					cCat.y = 152;
					cCat.Loop = 3;
				}
			}
			else if (cEgo.PreviousRoom == 4) // returning from shop
			{
				cEgo.x = 318;
				cEgo.y = 110;
				cEgo.UnlockView();
			}
			else if (cEgo.PreviousRoom == 5) // returning from roof
			{
				cEgo.x = 37;
				cEgo.y = 53;
				cEgo.ManualScaling = true;
				cEgo.Scaling = 82;
				cEgo.FaceLocation(500, 53);
				cEgo.SetWalkSpeed(5, 1);
				cEgo.SpeechViewN = 119;
				// Coming back from the roof room, Ego is shown leaning out of the window at 37,53
				// in view FESTERWINDOW loop 2 frame 1, and the reverse animation in
				// room_AfterFadeIn climbs him out.
				cEgo.LockViewFrame(FESTERWINDOW, 2, 1);
				oWindow2.Visible = true;
				oSaloonDoor.SetView(26, 0, 3);
			}
		}
		
		
		// Roof and ground use disjoint walkable areas: from room 5, areas 4 to 10 are on and 1 to
		// 3 off, otherwise the reverse. The flag set here is what every roof check in the handlers
		// reads.
		if (cEgo.PreviousRoom == 5) // returning from roof
		{                  
			// Setting up the roof properly again
			RestoreWalkableArea(4);
			RestoreWalkableArea(5);
			RestoreWalkableArea(6);
			RestoreWalkableArea(7);
			RestoreWalkableArea(8);
			RestoreWalkableArea(9);
			RestoreWalkableArea(10);
			RemoveWalkableArea(1);
			RemoveWalkableArea(2);
			RemoveWalkableArea(3);
			SetVariable("GBV._GBV.room1_isFesterOnRoof", true);
		} 
		else 
		{
			// Setting up ground floor properly again

			RestoreWalkableArea(1);
			RestoreWalkableArea(2);
			RestoreWalkableArea(3);

			RemoveWalkableArea(4);
			RemoveWalkableArea(5);
			RemoveWalkableArea(6);
			RemoveWalkableArea(7);
			RemoveWalkableArea(8);
			RemoveWalkableArea(9);
			RemoveWalkableArea(10);

			SetVariable("GBV._GBV.room1_isFesterOnRoof", false);
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Plays the arrival after fade-in. Arriving from room 22 skips all scripted motion. After the
	/// game is completed, the outro runs and ends with Ego moving to room 28. Otherwise the walk-in
	/// for the previous room plays, and the music check is queued. RoomHasFadedIn is reached in
	/// every case, and AutoSave runs only when the game is not completed.
	/// </summary>
	void  room_AfterFadeIn()
	{
		if (cEgo.PreviousRoom != 22) // FesterOutroAlt room continues ... from the previous cutscene now.
		{
			if((GBV._GBV.gameCompleted)) {
				 // Call the Running Scene ! 
				 SetMusicRepeat(0);
				 PlayMusic(19);
				
				 StartCutscene(1);
				 Wait(50);
				 cLance.Say("That's an impressive, umm, steed you've got there.");
				 Wait(5);
				 cFesterMartha.Say("Thanks!");
				 Wait(10);
				 cFesterMartha.Say("So, I guess we should get going, then?");
				 cLance.Say("Yes. Let's not waste any more time...");
				 cLance.Say("This is clearly going to take longer than I expected.");
				 Wait(15);
				 cLance.Say("Try to keep up.");
				 Wait(5);
				 cLance.SayBackground("Heeyah!");
				 cLance.LockView(BOBHORSETURN);
				 GBV._GBV.aHorse_neigh.Play(this.name); 
				 cLance.Animate(1, 6, eOnce, eBlock);
				 cLance.Scaling = 93;
				 cLance.ChangeView(BOBHORSERUN);
				 cLance.Loop = 2;
				 cLance.UnlockView();
				 cLance.SetWalkSpeed(17, 8);
				 cLance.Walk(425, 137, eNoBlock, eAnywhere);
				 GBV._GBV.aHorse_run.Play(this.name); 
				 Wait(42);
				 cFesterMartha.Baseline = 160;
				 cFesterMartha.LockView(FESTFLY);
				 // Each PX/PY change shifts Fester's drawing offset to line the new animation up
				 // with the previous pose; the values are tied to these views.
				 cFesterMartha.x -= 36;
				 cFesterMartha.Animate(0, 4, eOnce, eBlock);
				 oHat.Visible = true;
				 oHat.SetView(HATFLY, 0, 0);
				 oHat.Animate(0, 6, eOnce, eNoBlock);
				 cFesterMartha.Animate(1, 1, eOnce, eBlock);
				 GBV._GBV.aMartha_run.Play(this.name); 
				 GBV._GBV.aCartoon_whoop.Play(this.name); 
				 cMarthaOutro.Walk(425, 138, eNoBlock, eAnywhere);
				 cMarthaOutro.ChangeView(MARTHARUN);
				 cFesterMartha.Animate(2, 5, eOnce, eBlock);
				 cFesterMartha.PX = -31;
				 cFesterMartha.PY = 6;
				 GBV._GBV.aFester_hit_ground.Play(this.name); 
				 oDustCloud.X = 95;
				 oDustCloud.Y = 139;
				 oDustCloud.Visible = true;
				 oDustCloud.SetView(DUSTCLOUD);
				 oDustCloud.Animate(0, 4, eOnce, eNoBlock);
				 cFesterMartha.Animate(3, 7, eOnce, eBlock);
				 cFesterMartha.ChangeView(FESTNOHAT);
				 cFesterMartha.SpeechView = FESTNOHATT;
				 cFesterMartha.PX = -10;
				 cFesterMartha.PY = -5;
				 cFesterMartha.UnlockView();
				 Wait(10);
				 cFesterMartha.Say("Hey guys! Wait up!");
				 oHat.Visible = false;
				 cFesterMartha.PX = 40;
				 cFesterMartha.LockView(FESTGRABHAT);
				 cFesterMartha.Animate(2, 4, eOnce, eBlock);
				 cFesterMartha.ChangeView(FESTRUNHATHND);
				 cFesterMartha.SetWalkSpeed(10, 8);
				 cFesterMartha.PX = 43;
				 cFesterMartha.PY = -4;
				 cFesterMartha.Walk(400, 134, eBlock, eAnywhere);
				 // The outro leaves the room here, so nothing after it in the cutscene branch
				 // needs EndCutscene.
				 cEgo.ChangeRoom(28);
			}
			else if(!(GBV._GBV.gameCompleted)) {
				StartCutscene(1);
				if (cEgo.PreviousRoom == 2) // return from Saloon
				{
					cEgo.Walk(152, 131, eBlock);
					// Region 5 is re-enabled only after Ego has walked down to 152,131, off the
					// doorway spot, and the saloon door then swings closed without blocking.
					EnableRegion(5);
					oSaloonDoor.Animate(0, 5, eOnce, eNoBlock);
				}
				else if (cEgo.PreviousRoom == 3) // return from rooms
				{
					// Turning manual scaling off lets the walkable area scale Ego again as he
					// walks in from the rooms.
					cEgo.ManualScaling = false;
					cEgo.Walk(352, 117, eBlock, eAnywhere);
				}
				else if (cEgo.PreviousRoom == 11) // return from lake
				{
					cEgo.Walk(30, 136, eBlock, eAnywhere);
				}
				else if (cEgo.PreviousRoom == 8) // return from general store
				{
					// The cat walks to 225,136 with the blocking walk, so Ego's non-blocking walk
					// and the cat's run together. Then the cat sits with view 78 loop 1, and
					// walkable area 3 is removed while it sits there; the leave handlers restore
					// area 3 when the cat goes.
					if((cCat.Room == 1)) { // If the cat is still in Loamsmouth, then he's following you still.
						// This requires a special case here, because we're not expecting him to follow you.
						cEgo.Walk(185, 136, eNoBlock, eAnywhere);
						cCat.Walk(225, 136, eBlock, eAnywhere);
						cCat.LockView(78);
						cCat.Animate(1, 5, eOnce, eBlock);
						cCat.UnlockView();
						cCat.SetIdleView(77, 0);
						RemoveWalkableArea(3);
					}
					else {                                             
						cEgo.Walk(185, 136, eBlock, eAnywhere);                    
					}
				}
				else if (cEgo.PreviousRoom == 5) // from roof
				{
					cEgo.LockView(FESTERWINDOW);
					// FESTERWINDOW loop 2 played backwards undoes the climb, then Ego returns to
					// normal scaling and view 118.
					cEgo.Animate(2, 5, eOnce, eBlock, eBackwards);
					cEgo.PX = 1;
					cEgo.ManualScaling = false;
					cEgo.ChangeView(118);
					cEgo.UnlockView();
					PlayMusic(24);
				}
				// The music check is queued, not run now, so it sees the music state after this
				// cutscene's own PlayMusic calls.
				checkIsMusicPlaying();
				EndCutscene();
			}
		}
		RoomHasFadedIn();
		
		if (!(GBV._GBV.gameCompleted)) {
			AutoSave();
		}
	}
	
	
	/// <summary>
	/// Runs from the queued event. If no music is playing and Ego did not come from the roof (room
	/// 5), Random.Range(0, 2) gives 0 or 1, choosing music 6 or 8 with even odds. The seed is reset
	/// from Time.time before the draw.
	/// </summary>
	void  checkIsMusicPlaying(List<string> prams)
	{
		
		if ( (!(IsMusicPlaying()) && (cEgo.PreviousRoom != 5))) // returning from roof
		{
			Random.seed = (int) Time.time * 1000; // make sure the RNG is good at this point ... 
			
			int cnt =  Random.Range(0, 2);
			if( cnt == 0) // 50/50 chance...
			{
				PlayMusic(6);
			}
			else if (cnt == 1)
			{
				PlayMusic(8);
			}
			
		}
	}
	
	/// <summary>
	/// Queues the List&lt;string&gt; overload by name; the string must keep matching that method's
	/// name.
	/// </summary>
	void  checkIsMusicPlaying()
	{
		ScriptManager._sm.addScriptEvent("checkIsMusicPlaying", this.name, _dummyParam);
	}
	
	
	
		
	
	
		
	/// <summary>
	/// Leaving right goes to room 3. If the cat is following, it walks out alongside Ego, and the
	/// room1_catLeaveRight flag makes room_Leave move the cat into room 3.
	/// </summary>
	void  room_LeaveRight()
	{
		StartCutscene(1);
		if(GBV._GBV.isCatFollowing) {
			cCat.SetIdleView(-1, 0);
			cCat.Walk(390, 125, eNoBlock, eAnywhere);
			cEgo.Walk(390, 125, eBlock, eAnywhere);
			RestoreWalkableArea(3);
			GUIOff(0);
			GUIOff(1);
			SetVariable("GBV._GBV.room1_catLeaveRight", true);
			cEgo.ChangeRoom(3);
		}
		else {
			cEgo.Walk(390, 125, eBlock, eAnywhere);
			cEgo.ChangeRoom(3);
		}
		EndCutscene();
	}
	
	
	
	
	/// <summary>
	/// Ego walks off the left edge first. Only when the lake location is active does he go on to
	/// room 11, flagging the cat for the alley if it is still here; otherwise he walks back to
	/// 15,137 and refuses.
	/// </summary>
	void  room_LeaveLeft()
	{
		StartCutscene(1);
		cEgo.Walk(- 30, 130, eBlock, eAnywhere);
		if(GBV._GBV.isLocationLakeActive) {
			StopMusic();
			
			if((cCat.Room == 1)) {
				SetVariable("GBV._GBV.room1_catLeaveToAlley", true);
			}
			cEgo.ChangeRoom(11);
		}
		else if(!(GBV._GBV.isLocationLakeActive)) {
			cEgo.Walk(15, 137, eBlock, eAnywhere);
			SayBg("I have no reason to leave the town just yet.");
		}
		EndCutscene();
	}
	
	
	
	/// <summary>
	/// If the cat is here, it is sent to room 10 and stops following before Ego leaves for room 8;
	/// Ego's walk toward 192,300 does not block, so the 40-tick wait covers the walk before the
	/// room change.
	/// </summary>
	void  room_LeaveBottom()
	{
		StartCutscene(1);
		if((cCat.Room == 1)) {
			cEgo.FaceCharacter(cCat, eBlock);
			cCat.Walk(217, 170, eBlock, eAnywhere);
			cCat.ChangeRoom(10);
			catFollowing(false);
			cEgo.Walk(192, 300, eNoBlock, eAnywhere);
			Wait(40);
			RestoreWalkableArea(3);
			cEgo.ChangeRoom(8);
		}
		else {
			cEgo.Walk(192, 300, eNoBlock, eAnywhere);
			Wait(40);
			cEgo.ChangeRoom(8);
		}
		EndCutscene();
	}

						
	/// <summary>
	/// Runs on every exit and settles the cat. A cat that is not following and sits in a room other
	/// than -1 or 10 goes to 10. The catLeaveRight and catLeaveToAlley flags then override this and
	/// are cleared. For example, a following cat with catLeaveRight set skips the first check and
	/// ends in room 3.
	/// </summary>
	void  room_Leave()
	{
		if((!(GBV._GBV.isCatFollowing) && (cCat.Room != - 1) && (cCat.Room != 10))) {
			// Make sure the Cat is not still following, and is not in the process of leaving.
			cCat.ChangeRoom(10);
		}
		if((GBV._GBV.room1_catLeaveRight)) {
			SetVariable("GBV._GBV.room1_catLeaveRight", false);
			cCat.ChangeRoom(3);
		}
		if((GBV._GBV.room1_catLeaveToAlley)) {
			SetVariable("GBV._GBV.room1_catLeaveToAlley", false);
			cCat.ChangeRoom(10);
		}
		
		catFollowing(false);
		
		// If Martha is in her awake idle view, she is put at 66,130 in a repeating saddle loop, so
		// she shows in that pose on later visits.
		if((cMartha.View == MARTHAWAKEIDL.ID)) {
			cMartha.x = 66;
			cMartha.y = 130;
			cMartha.LockView(MARTHASADDLE);
			cMartha.Animate(2, 6, eRepeat, eNoBlock);
		}
		
		DeleteCharacter("cTweed");
	}
		
	
	void  WaitForMarthaFrame(List<string> pram) {
		if (cMartha.Frame == 0) {
			ScriptManager._sm.stopBlocking(this.name);
		}
	}
	
	void  WaitForMarthaFrame()
	{
		ScriptManager._sm.addScriptEventWhileFunction("WaitForMarthaFrame", this.name, _dummyParam);
	}
	
	

		
	/// <summary>
	/// With the cat in the room and the can not yet searched, Ego only walks to the can. Without
	/// the cat, the first look plays the search and adds iExpiredDrug. The
	/// room1_hasFesterLookedAtTrashCan flag keeps the drug from being given twice, and later looks
	/// say there is nothing else.
	/// </summary>
	void  hTrashCan_Look()
	{
		if(cCat.Room == 1) { 
			if (!GBV._GBV.room1_hasFesterLookedAtTrashCan) {
				cEgo.Walk(342, 111, eNoBlock);
			}
			else {
				cEgo.FaceLocation(342, 98);
				SayBg("Nothing else of interest in there.");
			}
		}
		else if (!GBV._GBV.room1_hasFesterLookedAtTrashCan) {
			
			MovePlayer(342, 111);
			
			MonkeyJob();
			StartCutscene();
			cEgo.FaceLocation(342, 9);
			cEgo.Say("Let's see what we've got here...");
			cEgo.LockView(16);
			Wait(30);
			cEgo.UnlockView();
			Wait(5);
			cEgo.Say("What's this...?");
			Wait(5);
			cEgo.LockView(16);
			Wait(20);
			cEgo.UnlockView();
			cEgo.AddInventory(iExpiredDrug);
			Wait(5);
			cEgo.Say("It's some kind of a drug...");
			Wait(30);
			// The flag is set before the last line, so it is already stored when the cutscene
			// ends.
			SetVariable("GBV._GBV.room1_hasFesterLookedAtTrashCan", true);
			SayBg("Wow, it expired twenty years ago!");
			EndCutscene();
			EndMovePlayer();
		}
		else if (GBV._GBV.room1_hasFesterLookedAtTrashCan) {
			cEgo.FaceLocation(342, 98);
			SayBg("Nothing else of interest in there.");
		}
		
	}


	/// <summary>
	/// From the roof Ego only turns and says he cannot see the doorway.
	/// </summary>
	void  hPharmacyDoorway_Look()
	{               
		if(GBV._GBV.room1_isFesterOnRoof) { 
			cEgo.FaceLocation(311, 84);
			SayBg("I can't see it from here.");
		}
		else {
			cEgo.FaceLocation(311, 84);
			SayBg("The door is open.");
		}
	}

	
	void  hPathLeft_Look()
	{
		cEgo.FaceLocation(0, 106);
		SayBg("That's the way out of the town.");
	}
	
	
	
	
	void  hPathDown_Look()
	{
		cEgo.FaceLocation(192, 600, eBlock);
		SayBg("There's a General Store and a gallow that way.");
	}
	
	
	void  hHorses_Look()
	{
		cEgo.FaceLocation(21, 90, eBlock);
		SayBg("Horses smell!");
	}
	
	
	/// <summary>
	/// On the ground, Ego first walks to 95,137 under MovePlayer, and EndMovePlayer closes that
	/// block; from the roof he only turns and speaks.
	/// </summary>
	void  hOpenWindow_Look()
	{
		
		if (GBV._GBV.room1_isFesterOnRoof) {
			cEgo.FaceLocation(96, 12, eBlock);
			SayBg("It's open.");
		}
		else {
			MovePlayer(95, 137);
			
			MonkeyJob();
			cEgo.FaceLocation(95, 0, eBlock);
			SayBg("It appears to be open.");
			EndMovePlayer();
		}
	}
	
	
	void  hRoomsSign_Look()
	{
		
		if (GBV._GBV.room1_isFesterOnRoof) {
			cEgo.FaceLocation(17, 17, eBlock);
			SayBg("\"Rooms.\"");
		}
		else {
			MovePlayer(28, 133);
			
			MonkeyJob();
			cEgo.FaceLocation(17, 17, eBlock);
			SayBg("\"Rooms.\"");

			EndMovePlayer();
		}
	}
	
	
	void  hPharmacySign_Look()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			cEgo.FaceLocation(350, 30);
			SayBg("I can't see it from here.");
		}
		else {
			
			MovePlayer(353, 116);
			
			MonkeyJob();
			cEgo.FaceLocation(350, 30);
			SayBg("\"Doug Store.\"");
			
			EndMovePlayer();
		}
	}
	
	
	void  hSaloonSign_Look()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			cEgo.FaceLocation(146, 38, eBlock);
			SayBg("Can't read it from here.");
		}
		else {
			
			MovePlayer(153, 134);
			
			MonkeyJob();
			cEgo.FaceLocation(148, 2, eBlock);
			
			SayBg("\"The Torn Blister.\"");
			
			EndMovePlayer();
		}
	}
	
	
	void  hSaloonDoorway_Look()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I can't see it from here.");
		}
		else {
			cEgo.FaceLocation(153, 83, eBlock);
			SayBg("It's the swingin' kind of a door.");
		}
	}
	
	
	void  hPathRight_Look()
	{
		cEgo.FaceLocation(800, 85);
		SayBg("There's a bank and a sheriff's office that way.");
	}
	
	
	void  hTrashCan_PickUp()
	{
		cEgo.FaceLocation(341, 98);
		SayBg("Why would I want to carry a trash can around?");
	}
	
	
	/// <summary>
	/// The target x 500 is past the room's right side; the non-blocking walk lets a room-edge exit
	/// take over, as room_LeaveRight does.
	/// </summary>
	void  hPathRight_Mode9()
	{
		cEgo.Walk(500, 120, eNoBlock);
	}



	/// <summary>
	/// oPharmacyDoor being visible means the door is drawn closed: CLOSE shows it and turns off
	/// region 6, the walk-in region that enters the pharmacy while the door object is hidden.
	/// </summary>
	void  hPharmacyDoorway_Mode8()
	{
		
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I can't do that from up here.");
		}
		else if (UsedMode(CLOSE)) {
			MovePlayer(313, 110);
			
			MonkeyJob();
			DisableRegion(6);
			cEgo.FaceLocation(311, 1, eBlock);
			
			cEgo.LockView(16);
			Wait(20);
			oPharmacyDoor.Visible = true;
			PlaySound(1);
			cEgo.UnlockView();
			EndMovePlayer();
		}
		else if (UsedMode(OPEN)) {
			cEgo.FaceLocation(311, 84);
			SayBg("It's already open!");
		}
		else {
			Unhandled();
		}
	}
	
	
	/// <summary>
	/// The walk starts without blocking, so the position check right after it passes only when Ego
	/// already stands at 313,109; then music stops, the cat is flagged for the alley and Ego enters
	/// room 4.
	/// </summary>
	void  hPharmacyDoorway_Mode9()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I should get down from here first.");
		}
		else if (!(oPharmacyDoor.Visible)) {
			cEgo.Walk(313, 109, eNoBlock);
			if ((cEgo.x == 313) && (cEgo.y == 109)) {
				StopMusic();
				if (cCat.Room == 1) {
					SetVariable("GBV._GBV.room1_catLeaveToAlley", true);
				}
				cEgo.ChangeRoom(4);
			}
		}
		else {
			Unhandled();
		}
	}
	
	
	void  hPathLeft_Mode9()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I should get down first.");
		}
		else {
			cEgo.Walk(- 50, 140, eNoBlock);
		}
	}
	
	
	void  hHorses_PickUp()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("Whatever it is you want me to do, I can't do it from up here.");
		}
		else {
			cEgo.Say("No, I can't leave Martha behind!");
			Wait(70);
			cEgo.Say("Actually I just don't know how to get up on a horse.");
		}
	}
	
	
		
	/// <summary>
	/// Interact gives the same lines as hHorses_PickUp, except the second line is shown with SayBg.
	/// </summary>
	void  hHorses_Interact()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("Err, no. I'm not going to jump down.");
		}
		else {
			cEgo.Say("No, I can't leave Martha behind!");
			SayBg("Actually I just don't know how to get up on a horse.");
		}
	}
	
	
	/// <summary>
	/// From the roof, Ego is snapped to 92,54 at scale 100 and plays the climb (FESTERWINDOW loop 2
	/// forwards). Then the roof flag is cleared and Ego moves to room 14.
	/// </summary>
	void  hOpenWindow_Mode9()
	{

		if (GBV._GBV.room1_isFesterOnRoof) {
			MovePlayer(90, 49);
			
			MonkeyJob();
			cEgo.x = 92;
			cEgo.y = 54;
			cEgo.ManualScaling = true;
			cEgo.LockView(FESTERWINDOW);
			cEgo.LockViewFrame(FESTERWINDOW, 2, 1);
			cEgo.Scaling = 100;
			cEgo.Animate(2, 5, eOnce, eBlock, eForwards);
			SetVariable("GBV._GBV.room1_isFesterOnRoof", false);
			
			cEgo.ChangeRoom(14);
			EndMovePlayer();
		}
		else {
			cEgo.FaceLocation(95, 15, eBlock);
			SayBg("I can't get to it from down here.");
		}
	}
	
	
	/// <summary>
	/// MOVE and OPEN share one path. Away from 152,122, Ego only starts walking there without
	/// blocking; already there, the saloon entry in region5_WalksOnto runs.
	/// </summary>
	void  hSaloonDoorway_Mode8()
	{
		
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I can't do that from here.");
		}
		else if (UsedMode(MOVE) || UsedMode(OPEN)) {
			if ((cEgo.x != 152) || (cEgo.y != 122)) {
				cEgo.Walk(152, 122, eNoBlock);
			}
			else {
				region5_WalksOnto();
			}
		}
		else {
			Unhandled();
		}
	}
	
	
	void  hSaloonDoorway_Interact()
	{
		hSaloonDoorway_Mode8();
	}
	
	
	void  hSaloonDoorway_Mode9()
	{
		if ((cEgo.x != 152) || (cEgo.y != 122)) {
			cEgo.Walk(152, 122, eNoBlock);
		}
		else {
			region5_WalksOnto();
		}
	}
	
	
	/// <summary>
	/// Keeping Ego's current x and targeting y 199 sends him straight down toward the bottom edge,
	/// where room_LeaveBottom takes over.
	/// </summary>
	void  hPathDown_Mode9()
	{
		cEgo.Walk(cEgo.x, 199, eNoBlock);
	}
	
	
	void  hHorses_Talk()
	{
		cEgo.FaceLocation(21, 90, eBlock);
		SayBg("How's it hanging, horsies?");
	}
	
	
	void  hTrashCan_Mode8()
	{
		if (UsedMode(OPEN)) {
			cEgo.FaceLocation(340, 95, eBlock);
			SayBg("It's already open.");
		}
		else if (UsedMode(CLOSE)) {
			cEgo.FaceLocation(340, 95, eBlock);
			SayBg("Nah.");
		}
		else {
			Unhandled();
		}
	}
	
	
	/// <summary>
	/// OPEN first sends away a cat that is still here, restoring walkable area 3. Then Ego opens
	/// the door, ObjectOff(1) hides object 1 (the pharmacy door in LookO), region 6 is re-enabled,
	/// and Ego enters room 4.
	/// </summary>
	void  oPharmacyDoor_Mode8()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I should get down first.");
		}
		else if (!(GBV._GBV.room1_isFesterOnRoof)) {
			if (UsedMode(OPEN)) {
				if (cCat.Room == 1) {
					StartCutscene();
					cEgo.FaceCharacter(cCat, eBlock);
					cCat.Walk(217, 180, eBlock, eAnywhere);
					cCat.ChangeRoom(10);
					catFollowing(false);
					RestoreWalkableArea(3);
					EndCutscene();
				}
				
				MovePlayer(313, 110);
				MonkeyJob();
				StartCutscene();
				cEgo.FaceLocation(311, 1, eBlock);
				
				cEgo.LockView(16);
				Wait(20);
				PlaySound(0);
				cEgo.UnlockView();
				ObjectOff(1);
				Wait(5);
				EndCutscene();
				StopMusic();
				EnableRegion(6);
				cEgo.ChangeRoom(4);
				
				EndMovePlayer();
			}
			else if (UsedMode(CLOSE)) {
				cEgo.FaceLocation(311, 84);
				SayBg("It is closed!");
			}
			else {
				Unhandled();
			}
		}
	}
	
	
	void  oPharmacyDoor_Look()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("I can't see it from here.");
		}
		else {
			cEgo.FaceLocation(311, 84);
			SayBg("The door is closed.");
		}
	}
	
	
	/// <summary>
	/// Any mode other than CLOSE or OPEN gets no reply here.
	/// </summary>
	void  oWindow2_Mode8()
	{
		if (UsedMode(CLOSE)) {
			cEgo.FaceLocation(260, 78, eBlock);
			SayBg("Nah, it would probably get stuck again.");
		}
		else if (UsedMode(OPEN)) {
			cEgo.FaceLocation(260, 78, eBlock);
			SayBg("It's already open!");
		}
	}
	
	
	void  oWindow2_Mode9()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			SayBg("Why go back in?");
		}
		else {
			cEgo.FaceLocation(41, 22, eBlock);
			SayBg("I can't get to it from down here.");
		}
	}
	
	void  oWindow2_Look()
	{
		if (GBV._GBV.room1_isFesterOnRoof) {
			cEgo.FaceLocation(41, 22, eBlock);
			SayBg("That's where I came from.");
			
		}
		else {
			MovePlayer(95, 137);
			MonkeyJob();
			cEgo.FaceLocation(95, 0, eBlock);
			SayBg("It's the window I pried open.");
			EndMovePlayer();
		}
	}
	
	void  oFunnel_Look()
	{
		cEgo.FaceLocation(78, 124, eBlock);
		SayBg("It's sticking out of Martha's mouth.");
	}
	
	
	/// <summary>
	/// Picks up the funnel Martha dropped when she woke; it adds iFunnel and hides the dropped
	/// funnel object.
	/// </summary>
	void  oFunnelDropped_PickUp()
	{
		MovePlayer(107, 131);
		
		MonkeyJob();
		cEgo.FaceLocation(0, 131, eBlock);
		Wait(15);
		cEgo.LockView(FESTERHANDLOW);
		Wait(25);
		cEgo.UnlockView();
		cEgo.AddInventory(iFunnel);
		oFunnelDropped.Visible = false;
		
		EndMovePlayer();
	}
	
	
	void  oFunnelDropped_Look()
	{
		cEgo.FaceLocation(78, 124, eBlock);
		SayBg("It dropped out of Martha's mouth.");

	}
	
	/// <summary>
	/// Taking the funnel from sleeping Martha adds iFunnel, hides the funnel object and puts Martha
	/// into a repeating sleep loop.
	/// </summary>
	void  oFunnel_PickUp()
	{
		
		MovePlayer(102, 131);
		
		MonkeyJob();
		cEgo.FaceLocation(0, 131, eBlock);
		Wait(15);
		cEgo.LockView(FESTERHANDLOW);
		Wait(25);
		cEgo.UnlockView();
		cEgo.AddInventory(iFunnel);
		
		cMartha.LockView(MARTHASLEEP);
		cMartha.Animate(2, 5, eRepeat, eNoBlock);
		
		oFunnel.Visible = false;
		
		EndMovePlayer();
	}
	
	
	/// <summary>
	/// Only iBoostAMule wakes Martha. Baseline 1 draws the funnel behind her, and
	/// WaitForMarthaFrame holds until her current frame is 0 before her view changes. After that,
	/// the booster is removed, the funnel drops, Martha wakes into her idle loop and the woken flag
	/// is set. The close-up check is queued to run after the cutscene.
	/// </summary>
	void  oFunnel_UseInv()
	{
		
		// Presenting the Mule Booster to Martha
		if (cEgo.ActiveInventory == iBoostAMule) { //We got the booster

			MovePlayer(102, 131);


			MonkeyJob();
			StartCutscene(1);
			
			GUIOff(0);
			GUIOff(1);
			
			cEgo.FaceLocation(0, 131, eBlock);
			Wait(15);
			oFunnel.Baseline = 1; // Slips down the throat
			WaitForMarthaFrame();
			cMartha.LockView(MARTHAFUNNOZ);
			cMartha.Animate(2, 6, eRepeat, eNoBlock);
			cEgo.LockView(FESTPOURBOOST);
			cEgo.Animate(1, 9, eOnce, eBlock);
			cEgo.UnlockView();
			
			cEgo.LoseInventory(iBoostAMule);
			Wait(50);
			oFunnel.Visible = false;
			
			cMartha.PY = -2;
			cMartha.PX = -1;
			cMartha.LockView(MARTHAWAKEUP);
			cMartha.Animate(0, 8, eOnce, eBlock);
			Wait(25);
			oMarthaShade.Visible = false;
			cMartha.Animate(1, 7, eOnce, eBlock);
			oFunnelDropped.Visible = true;
			oFunnelDropped.Baseline = 1;

			cMartha.Animate(2, 7, eOnce, eBlock);
			cMartha.LockView(MARTHAWAKEIDL);
			cMartha.Animate(2, 6, eRepeat, eNoBlock);		

			SetVariable("GBV._GBV.room1_hasFesterWokenUpMartha", true);
			EndCutscene();
			GUIOn(0);
			GUIOn(1);
			ScriptManager._sm.addScriptEvent("marthaHasWokenInventoryCloseUp", this.name, _dummyParam);
			EndMovePlayer();
		}
		else if (cEgo.ActiveInventory == iPill || cEgo.ActiveInventory == iExpiredDrug || cEgo.ActiveInventory == iHandBottle) {
			cEgo.FaceCharacter(cMartha, eBlock);
			SayBg("I can't wake her up with that.");


		}
		else {
			Unhandled();
		}
	}
	
	
	/// <summary>
	/// Runs from the queued event after Martha wakes. Only if Ego holds iShoppingList is
	/// hasFesterFoundRide set and inventory close-up 1 shown.
	/// </summary>
	void  marthaHasWokenInventoryCloseUp(List<string> prams)
	{
		if (cEgo.HasInventory(iShoppingList)) {	
			Wait(20);
			
			GBV._GBV.hasFesterFoundRide = true;
			InventoryCloseUp(1);
		}
	}
	
	
	/// <summary>
	/// Saloon entry. Ego always walks to 152,122 and faces up first. With permission, the door
	/// swings, music stops, a cat still here is flagged for the alley, and Ego enters room 2.
	/// Without permission, the first try sets hasFesterTalkedWithBouncer and opens one of two
	/// doorman dialogs, chosen by iIDCard. Every later try gives only a short refusal.
	/// </summary>
	void  region5_WalksOnto()
	{
		cEgo.Walk(152, 122, eBlock);
		cEgo.FaceLocation(152, 0, eBlock);
		cEgo.LockView(16);
		if(GBV._GBV.permissionToEnterSaloon) {
			PlaySound(40);
			oSaloonDoor.SetView(25);
			oSaloonDoor.Animate(0, 5);
			Wait(15);
			StopMusic();
			if(cCat.Room == 1) {
				SetVariable("GBV._GBV.room1_catLeaveToAlley", true);
			}
			cEgo.ChangeRoom(2);
		}
		else if(!(GBV._GBV.permissionToEnterSaloon)) {
			if(!(GBV._GBV.hasFesterTalkedWithBouncer)) {
				Wait(10);
				SetVariable("GBV._GBV.hasFesterTalkedWithBouncer", true);
				
				if(!(cEgo.HasInventory(iIDCard))) {
					// The GUI is turned off before this dialog and is not turned back on within
					// this method.
					GUIOff(0);
					GUIOff(1);
					dDoorman4.StartDialog();
				}
				else if(cEgo.HasInventory(iIDCard)) { // Has the ID card
					StartCutscene();
					cDman.Say("Not so fast, buddy!");
					cEgo.UnlockView();
					cEgo.Say("Huh?");
					cEgo.Walk(157, 126, eBlock);
					cEgo.FaceLocation(105, 120, eBlock);
					EndCutscene();
					dDoorman_KnowID.StartDialog();
				}
			}
			else if(GBV._GBV.hasFesterTalkedWithBouncer) {
				StartCutscene();
				Wait(10);
				cDman.Say("Not so fast, buddy!");
				cEgo.UnlockView();
				cEgo.Say("Rats.");
				cEgo.Walk(152, 122, eBlock);
				EndCutscene();
			}
		}
	}
	
	
	/// <summary>
	/// Enters the pharmacy only while the door object is hidden, meaning open; when it is drawn
	/// closed, walking onto region 6 does nothing.
	/// </summary>
	void  region6_WalksOnto()
	{
		
		if (!(oPharmacyDoor.Visible)) {
			cEgo.FaceLocation(310, 1, eBlock);
			StopMusic();
			if (cCat.Room == 1) {
				SetVariable("GBV._GBV.room1_catLeaveToAlley", true);
			}
			cEgo.ChangeRoom(4);
		}
	}
	
	
	/// <summary>
	/// When Ego walks off region 4 while the cat is here but not following, the cat leaves for room
	/// 10, stops following, and walkable area 3 is restored.
	/// </summary>
	void  region4_WalksOff()
	{
		if (cCat.Room == 1 && !(GBV._GBV.isCatFollowing)) { 
			StartCutscene();
			cEgo.StopMoving();
			cEgo.FaceCharacter(cCat, eBlock);
			cCat.Walk(217, 180, eBlock, eAnywhere);
			cCat.ChangeRoom(10);
			catFollowing(false);
			RestoreWalkableArea(3);
			EndCutscene();
		}
	}
	
	
	/// <summary>
	/// Called by the event queued in show_tutorial, so the tutorial launches only when
	/// ScriptManager runs that event.
	/// </summary>
	void  show_tutorial(List<string> prams)
	{
		MainScript.instance.LaunchTutorial(true);
	}	
	
	void  show_tutorial()
	{
		ScriptManager._sm.addScriptEvent("show_tutorial", this.name, _dummyParam);
	}
	
	
	/// <summary>
	/// Runs every game loop: an idle cat in this room with y below 143 turns to face Ego without
	/// blocking, so it keeps tracking him while he walks.
	/// </summary>
	void  room_RepExec()
	{
		
		// Have the idle cat face the player
		if((cCat.Room == 1 && !(cCat.Moving) && cCat.y < 143)) {
			cCat.FaceCharacter(cEgo, eNoBlock);
		}
		
	}
}
