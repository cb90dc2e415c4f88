/*
 * Room script for a hallway with two numbered doors, a window and stairs. The verb dispatchers
 * (LookH, Mode8H, InteractH and so on) take a hotspot or object id and call the matching handler.
 * Ids they do not list go to Unhandled. room_Load places the player according to cEgo.PreviousRoom
 * before the fade. room_AfterFadeIn then plays the entry walk and ends with RoomHasFadedIn and
 * AutoSave. Handlers read persistent flags through GBV._GBV and write them with SetVariable and a
 * string path. The window flag, object 1 (the opened window), object 0 (the open door 2) and
 * whether room 14 has been visited decide which branch a click takes.
 */
using System;
using UnityEngine;

public class room5_hr1 : RoomScriptBase
{
    public room5_hr1()
    {

    }

    /// <summary>
    /// Only the base setup runs here, and no object references are looked up. Reset calls this
    /// again, so a reset goes through the same setup.
    /// </summary>
    public void DirtyStart() // $AUTOCOMPLETESTART$
    {
	
        base.DirtyStart(); // $AUTOCOMPLETEEND$
		
		// Create References
    }
	
    public void Reset()
    {
        DirtyStart();
    }

    
	/// <summary>
	/// Hotspot ids 1, 2, 3, 4 and 6 have look handlers. No hotspot dispatcher in this class handles
	/// id 5, so it always goes to Unhandled.
	/// </summary>
	public void LookH(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) hStairsUp_Look(); // Hotspot of hStairsUp // $AUTOCOMPLETEEND$
        else if (id == 2) hDoor1_Look(); // Hotspot of hDoor1 // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor2_Look(); // Hotspot of hDoor2 // $AUTOCOMPLETEEND$
        else if (id == 4) hWindow_Look(); // Hotspot of hWindow // $AUTOCOMPLETEEND$
        else if (id == 6) hStairsDown_Look(); // Hotspot of hStairsDown // $AUTOCOMPLETEEND$
		else Unhandled();
    }

    
	/// <summary>
	/// Only the two doors and the window respond to this mode. The door handlers check UsedMode
	/// themselves and fall back to Unhandled for other verbs.
	/// </summary>
	public void Mode8H(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 2) hDoor1_Mode8(); // Hotspot of hDoor1 // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor2_Mode8(); // Hotspot of hDoor2 // $AUTOCOMPLETEEND$
        else if (id == 4) hWindow_Mode8(); // Hotspot of hWindow // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void UseInvH(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 4) hWindow_UseInv(); // Hotspot of hWindow // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor2_UseInv(); // Hotspot of hDoor2 // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    /// <summary>
    /// Interact on either door is sent to that door's Mode8 handler. That handler only acts when
    /// UsedMode(OPEN) or UsedMode(USE) holds. The window has its own Interact handler.
    /// </summary>
    public void InteractH(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 4) hWindow_Interact(); // Hotspot of hWindow // $AUTOCOMPLETEEND$
        else if (id == 2) hDoor1_Mode8(); // Hotspot of hDoor1 // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor2_Mode8(); // Hotspot of hDoor2 // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void Mode9H(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 6) hStairsDown_Mode9(); // Hotspot of hStairsDown // $AUTOCOMPLETEEND$
        else if (id == 1) hStairsUp_Mode9(); // Hotspot of hStairsUp // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    /// <summary>
    /// Object id 0 is the open door 2 and id 1 is the opened window. These match the ObjectOn(0)
    /// and ObjectOn(1) calls in the handlers.
    /// </summary>
    public void Mode8O(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 0) oDoor2_Mode8(); // Object oDoor2 // $AUTOCOMPLETEEND$
        else if (id == 1) oWindow_Mode8(); // Object oWindow // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void LookO(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 0) oDoor2_Look(); // Object oDoor2 // $AUTOCOMPLETEEND$
        else if (id == 1) oWindow_Look(); // Object oWindow // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void Mode9O(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 0) oDoor2_Mode9(); // Object oDoor2 // $AUTOCOMPLETEEND$
        else if (id == 1) oWindow_Mode9(); // Object oWindow // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void InteractO(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) oWindow_Interact(); // Object oWindow // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void UseInvO(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) oWindow_UseInv(); // Object oWindow // $AUTOCOMPLETEEND$
        else Unhandled();
    }

/// <summary>
/// The room is marked as visited first. The normal after-fade-in sequence then runs, so a first
/// entry also gets the entry walk, the cutscene wrapper and the autosave.
/// </summary>
private void room_FirstLoad() 
{
  gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
  room_AfterFadeIn();

}

/// <summary>
/// Only arrivals from rooms 2, 6, 14 and 1 change the player's state. From any other room the
/// position is left as it was.
/// </summary>
private void room_Load()
{
 
  if (cEgo.PreviousRoom == 2)
  {
    cEgo.x = 40; 
    cEgo.y = 100;
  }
  else if (cEgo.PreviousRoom == 6)
  {
    cEgo.ManualScaling = false;
    cEgo.UnlockView();
	cEgo.ChangeView(3);
    cEgo.FaceLocation(159, 160, eBlock);
	cEgo.SetWalkSpeed(7, 3);
    cEgo.x = 156; 
    cEgo.y = 25;
  }
  else if (cEgo.PreviousRoom == 14)
  {
    cEgo.x = 205; 
    cEgo.y = 91;      
    cEgo.FaceLocation(205, 800, eBlock);
    // Arriving back from room 14, object 0 (door 2 shown open) is turned on. Clicks on the door
    // then reach the oDoor2 handlers instead of the hotspot ones.
    ObjectOn(0);
  } 
  else if (cEgo.PreviousRoom == 1)
  {
    cEgo.x = 222; 
    cEgo.y = 96;     
    cEgo.FaceLocation(0, 96, eBlock);
    cEgo.ChangeView(3);
    cEgo.SetWalkSpeed(7, 2);
	cEgo.SpeechView = VIEW4;
	PlayMusic(2);
   } 
}



/// <summary>
/// The whole entry is wrapped in a cutscene. Walk speed goes back to (7, 2) after each blocking
/// entry walk, so the stair speed (7, 3) only applies to the walk itself. Every entry, including
/// one from an unlisted room, ends with RoomHasFadedIn and AutoSave.
/// </summary>
private void room_AfterFadeIn()
{
  StartCutscene(1);
  if (cEgo.PreviousRoom == 2)
  {
    cEgo.FaceLocation(308, 80, eBlock);
    cEgo.Walk(88, 102, eBlock, eAnywhere);
	cEgo.SetWalkSpeed(7, 2);
  } 
  else if (cEgo.PreviousRoom == 6)
  {
	cEgo.Walk(156, 98, eBlock, eAnywhere);
	cEgo.SetWalkSpeed(7, 2);
  } 
  else if (cEgo.PreviousRoom == 14)
  {
	PlayMusic(2);
  } 
  EndCutscene();
  RoomHasFadedIn();  
  AutoSave();
}

/// <summary>
/// The walk is non-blocking, so Wait(35) lets it play for 35 game loops before the player is moved
/// to room 6. The speed (7, 3) matches the speed room_Load uses for the stairs.
/// </summary>
private void room_LeaveTop()
{
  StartCutscene(1);
  cEgo.StopMoving();
  cEgo.SetWalkSpeed(7, 3);
  cEgo.Walk(156, 60, eNoBlock);
  Wait(35);
  cEgo.ChangeRoom(6);
  EndCutscene();
}

/// <summary>
/// The walk to (35, 103) blocks, so the room change to 2 happens only after the player reaches the
/// left edge.
/// </summary>
private void room_LeaveLeft()
{
  StartCutscene(1);
  cEgo.Walk(35, 103, eBlock, eAnywhere);
  cEgo.ChangeRoom(2);
  EndCutscene();
}

  private void hDoor1_Look()
  {
    cEgo.FaceLocation(108, 51, eBlock);
    SayBg("That's room number one.");
  }

private void hDoor2_Look()
{
  cEgo.FaceLocation(205, 50, eBlock);
  SayBg("Room number two.");
}

private void hWindow_Look()
{
 
 
  // Before the player has tried the window, they walk over and look out. Afterwards they stay in
  // place and hint that a tool is needed.
  if (!GBV._GBV.room5_hasFesterTriedToOpenWindow)
  {
    MovePlayer(232, 98);
	MonkeyJob();
    cEgo.FaceLocation(317, 59, eBlock);
    SayBg("I can see to the street from here.");
	EndMovePlayer();
  } else if (GBV._GBV.room5_hasFesterTriedToOpenWindow)
  {
    cEgo.FaceLocation(260, 78, eBlock);
    cEgo.Say("The window's stuck.");
    SayBg("I need to pry it open with something.");
  }
}

private void hStairsUp_Look()
{
  cEgo.FaceLocation(155, 40, eBlock);
  SayBg("That's the way upstairs.");
}

private void hStairsDown_Look()
{
  cEgo.FaceLocation(10, 60, eBlock);
  SayBg("That leads back to the saloon.");
}

private void hDoor1_Mode8()
{
	 if (UsedMode(OPEN) || UsedMode(USE))
	  {
		MovePlayer(106, 91);
		MonkeyJob();
		StartCutscene();
		cEgo.FaceLocation(106, 7, eBlock);
		Wait(15);
		
		if (GBV._GBV.room5_room1 == 0)
		{
			cEgo.Say("I'll knock.");
			Wait(15);			
		}
		  
        cEgo.LockView(44);
        PlaySound(2);
        cEgo.Animate(3, 7, eOnce, eBlock);
        cEgo.UnlockView();
        Wait(20);
        
        
        // A counter value outside 0 to 7 matches no branch. The knock still plays, but no reply is
        // spoken and the counter stays unchanged.
        if (GBV._GBV.room5_room1 == 0)
        {
          cRoom1.Say("What?");
          SetVariable("GBV._GBV.room5_room1", 1); 
        } 
        else if (GBV._GBV.room5_room1 == 1)
        {
          cRoom1.Say("What now?");
          SetVariable("GBV._GBV.room5_room1", 2);
        } 
        else if (GBV._GBV.room5_room1 == 2)
        {
          cRoom1.Say("WHAT?!");
          SetVariable("GBV._GBV.room5_room1", 3);
        } 
        else if (GBV._GBV.room5_room1 == 3)
        {
          cRoom1.Say("Leave me alone!");
          SetVariable("GBV._GBV.room5_room1", 4);
        } 
        else if (GBV._GBV.room5_room1 == 4)
        {
          cRoom1.Say("Stop bugging me!");
          SetVariable("GBV._GBV.room5_room1", 5);
        } 
        else if (GBV._GBV.room5_room1 == 5)
        {
          cRoom1.Say("Stop it or I'll call the sheriff!");
          SetVariable("GBV._GBV.room5_room1", 6);
        } 
        else if (GBV._GBV.room5_room1 == 6)
        {
          cRoom1.Say("I'm warning you!");
          SetVariable("GBV._GBV.room5_room1", 7);
        } 
        else if (GBV._GBV.room5_room1 == 7)
        {
          cRoom1.Say("Go away!");
          SetVariable("GBV._GBV.room5_room1", 3);
        }
        Wait(20);
        EndCutscene();
        // The dialog starts after EndCutscene, so the player can pick options in it. EndMovePlayer
        // comes last.
        dRoom1a.StartDialog();
		EndMovePlayer();
      }
      else
      {
        Unhandled();
      }

}

/// <summary>
/// After room 14 has been visited, opening the door shows object 0 and goes straight into room 14.
/// Before that, the first try knocks, waits and sets room5_room2 to 1. Later tries only say "Still
/// locked.". A room5_room2 value other than 0 or 1 plays no lines.
/// </summary>
private void hDoor2_Mode8()
{
      if (UsedMode(OPEN) || UsedMode(USE))
      {
        MovePlayer(205, 91);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(205, 7, eBlock);
        Wait(15);
        
        if (HasPlayerBeenInRoom(14))
        {
          cEgo.LockView(16);
          Wait(25);
          ObjectOn(0);
          cEgo.UnlockView();
          PlaySound(0);
          Wait(5);
          StopMusic();
          cEgo.ChangeRoom(14);
        } 
        else if (!HasPlayerBeenInRoom(14))
        {  

          if (GBV._GBV.room5_room2 == 0)
          {
            cEgo.Say("I'll knock.");
            Wait(15);
            cEgo.LockView(44);
            PlaySound(2);
            cEgo.Animate(3, 7, eOnce, eBlock);
            cEgo.UnlockView();
            Wait(120);
            cEgo.Say("Nobody home, I guess.");
            Wait(15);
            cEgo.LockView(16);
            Wait(25);
            cEgo.UnlockView();
            Wait(15);
            SayBg("And the door's locked too.");
            SetVariable("GBV._GBV.room5_room2", 1);
          } 
          else if (GBV._GBV.room5_room2 == 1)
          {
            cEgo.LockView(16);
            Wait(25);
            cEgo.UnlockView();
            Wait(15);
            SayBg("Still locked.");
          }
        }
        EndCutscene();
        EndMovePlayer();
      }
      else if (UsedMode(KICK) && !HasPlayerBeenInRoom(14))
      {
        MovePlayer(205, 91);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(205, 0, eBlock);
        Wait(17);
        cEgo.LockView(FESTERKICK);
        cEgo.Animate(3, 4);
        // This sound is played through an audio field on GBV._GBV with the script's name, not
        // through a numbered PlaySound.
        GBV._GBV.aKick_door.Play(name);
        cEgo.Animate(4, 5);
        cEgo.LockViewFrame(3, 3, 0);
        cEgo.UnlockView();
        Wait(25);
        SayBg("I need a different approach.");
        EndCutscene();
        EndMovePlayer();
      } else {
        Unhandled();
      }
}

private void hWindow_Mode8()
{
  // The cutscene opens before the mode checks and closes after them. Every branch, including
  // Unhandled, therefore runs inside it.
  StartCutscene();
  if (UsedMode(OPEN))
  {
    MovePlayer(232, 98);
	MonkeyJob();
    cEgo.FaceLocation(500, 97, eBlock);
    Wait(15);
    // Scaling is held at 100 while view 120 plays. x is nudged to 233 for the animation and set
    // back to 232 afterwards. The player then faces loop 2.
    cEgo.ManualScaling = true;
    cEgo.Scaling = 100;
    cEgo.LockView(120);
    cEgo.x = 233;      
    cEgo.Animate(1, 8, eOnce, eBlock);
    cEgo.ManualScaling = false;
    cEgo.UnlockView();
    cEgo.Loop = 2;      
    cEgo.x = 232;
    Wait(15);
        
    // The first attempt sets room5_hasFesterTriedToOpenWindow. The look, close, move and interact
    // handlers all read this flag to choose their later lines.
    if (!GBV._GBV.room5_hasFesterTriedToOpenWindow)
    {
      SayBg("Hmmm. It appears to be stuck.");
      SetVariable("GBV._GBV.room5_hasFesterTriedToOpenWindow", true);
    } else if (GBV._GBV.room5_hasFesterTriedToOpenWindow)
    {
      SayBg("Nope. I don't think I can get it open this way.");
    }   
    EndMovePlayer();
  } else if (UsedMode(CLOSE))
  {
    cEgo.FaceLocation(260, 78, eBlock);
    // Both branches say the same words. Before the first try it is a background line, and after it
    // a blocking Say. The closing line follows in both cases.
    if (!GBV._GBV.room5_hasFesterTriedToOpenWindow)
    {
      SayBg("What do you mean? It is closed!");
    }
        
    if (GBV._GBV.room5_hasFesterTriedToOpenWindow)
    {
      cEgo.Say("What do you mean? It is closed!");  
    }
        
    SayBg("And closed real good too, it seems.");
  } else if (UsedMode(MOVE))
  {
    // After the window has been tried, moving it produces the hint that a tool is needed.
    cEgo.FaceLocation(260, 78, eBlock);
    if (!GBV._GBV.room5_hasFesterTriedToOpenWindow)
    {
      cEgo.Say("I don't think I'm capable of repositioning the window.");
    } else if (GBV._GBV.room5_hasFesterTriedToOpenWindow)
    {
      cEgo.Say("I don't think I can get it open with my bare hands.");
      SayBg("I need some kind of a tool.");
    }
  } else if (UsedMode(KICK))
  {
    cEgo.FaceLocation(260, 78, eBlock);  
    SayBg("I could hurt myself it I did that!");
  } else
  {
    Unhandled();
  }
  EndCutscene();
}

/// <summary>
/// Only iKnife does anything. It plays view 126 and turns on object 1, the opened window. No flag
/// is written, so the open state lives in object 1.
/// </summary>
private void hWindow_UseInv()
{
 
  if (cEgo.ActiveInventory == iKnife)
  {
    StartCutscene(1);
    MovePlayer(232, 98);
	MonkeyJob();
    cEgo.FaceLocation(500, 97, eBlock);
    Wait(15);
    cEgo.Say("Hmmm, let's see if this works.");
    Wait(15);
    cEgo.ManualScaling = true;
    cEgo.Scaling = 100;
    cEgo.LockView(126);
    cEgo.Animate(0, 7, eOnce, eBlock);
    cEgo.ManualScaling = false;
    cEgo.UnlockView();
    cEgo.Loop = 2;
    ObjectOn(1);
    Wait(25);
    SayBg("Success!");   
    EndMovePlayer();
    EndCutscene();

    
  } else
  {
    Unhandled();
  }
}

/// <summary>
/// The same open animation runs as in the OPEN mode. Here the flag is set before the line is
/// spoken. Scaling is put back to 92 before manual scaling is turned off.
/// </summary>
void hWindow_Interact()
{
 
 
  if (!GBV._GBV.room5_hasFesterTriedToOpenWindow)
  {
    StartCutscene(1);
    MovePlayer(232, 98);
	MonkeyJob();
    cEgo.FaceLocation(500, 97, eBlock);
    Wait(15);
    cEgo.ManualScaling = true;
    cEgo.Scaling = 100;
    cEgo.LockView(120);
    cEgo.x = 233;      
    cEgo.Animate(1, 8, eOnce, eBlock);
    cEgo.FaceLocation(500, 97, eBlock);      
    cEgo.UnlockView();
    cEgo.x = 232;      
    cEgo.Scaling = 92;
    cEgo.ManualScaling = false;
    Wait(15);
    SetVariable("GBV._GBV.room5_hasFesterTriedToOpenWindow", true);  
    SayBg("Hmmm. It appears to be stuck.");
    EndCutscene();   
	EndMovePlayer();
  } else if (GBV._GBV.room5_hasFesterTriedToOpenWindow)
  {
    cEgo.FaceLocation(260, 78, eBlock);
    cEgo.Say("I think I could squeeze myself through that window...");
    SayBg("If only I managed to open it first.");
  }
}

/// <summary>
/// These walks are non-blocking, so control returns as soon as the player starts moving toward the
/// stairs.
/// </summary>
private void hStairsDown_Mode9()
{
  cEgo.Walk(54, 99, eNoBlock);
}

private void hStairsUp_Mode9()
{
  cEgo.Walk(156, 78, eNoBlock);
}



private void hDoor2_UseInv()
{
  // The USE check is repeated inside the inventory handler. Both ID cards give the same line, and
  // any other item or mode goes to Unhandled.
  if (UsedMode(USE))
  {
    if (cEgo.ActiveInventory == iIDCard || cEgo.ActiveInventory == iBudsIDCard)
    {
      cEgo.FaceLocation(205, 52, eBlock);
      SayBg("That only works in movies.");
    } else
    {
      Unhandled();
    }    
  } else
  {
    Unhandled();
  }
}

/// <summary>
/// Closing turns object 0 off and plays sound 1. Later door clicks then go back to hOhDoor2_Mode8,
/// where a visited room 14 makes the door reopen and enter. Opening an already open door only gets
/// a remark.
/// </summary>
private void oDoor2_Mode8()
{
  if (UsedMode(CLOSE))
  {
    MovePlayer(205, 91);
    MonkeyJob();
    StartCutscene();
    cEgo.FaceLocation(205, 7, eBlock);
    Wait(15);
    cEgo.LockView(16);
    Wait(25);
    ObjectOff(0);
    cEgo.UnlockView();
    PlaySound(1);
    EndCutscene();     
    EndMovePlayer();
  } else if (UsedMode(OPEN))
  {
    cEgo.FaceLocation(205, 40, eBlock) ;
    SayBg("It is open!");
  } else
  {
    Unhandled();
  }
}

private void oDoor2_Look()
{
  cEgo.FaceLocation(205, 40, eBlock);
  SayBg("The door is open.");
}

/// <summary>
/// The player walks through the open door into room 14 with no cutscene. The music stops before the
/// room change.
/// </summary>
private void oDoor2_Mode9()
{
      MovePlayer(205, 91);
      MonkeyJob();
      cEgo.FaceLocation(205, 0, eBlock);
      StopMusic();  
      cEgo.ChangeRoom(14);
      EndMovePlayer();
}


private void oWindow_Mode9()
{
  // The player turns toward the window in both branches. The climb out to room 1 is offered only
  // until room 14 has been visited.
  cEgo.FaceLocation(500, 97, eBlock);
    if (!HasPlayerBeenInRoom(14))
    {
	  MovePlayer(232, 98);
      MonkeyJob();
      StartCutscene();
      Wait(15);
      cEgo.ManualScaling = true;
      cEgo.Scaling = 100;
      cEgo.LockView(FESTERUSEWIND);
      cEgo.Loop = 2;  
      Wait(10);
      EndCutscene();  
      StopMusic();
      cEgo.ChangeRoom(1);
	  EndMovePlayer();
    } else if (HasPlayerBeenInRoom(14))
    {
      SayBg("I'd rather use the door now.");      
    }
}

private void oWindow_Look()
{
  cEgo.FaceLocation(260, 78, eBlock); 
  SayBg("I opened it. Yay!");
}

//
// Start of ObjectHandlers region                    // $REGION=ObjectHandlers$
//---------------------------------------------------

void oWindow_Interact() {
    // This matches oWindow_Mode9 except that it does not stop the music before changing to room 1.
    cEgo.FaceLocation(500, 97, eBlock);
    if (!HasPlayerBeenInRoom(14)) {
        MovePlayer(232, 98);
        MonkeyJob();
        StartCutscene();
        Wait(15);
        cEgo.ManualScaling = true;
        cEgo.Scaling = 100;
        cEgo.LockView(FESTERUSEWIND);

        cEgo.Loop = 2;
        Wait(10);
        EndCutscene();
        cEgo.ChangeRoom(1);
		EndMovePlayer();
    }
    else if (HasPlayerBeenInRoom(14)) {
        SayBg("I'd rather use the door now.");
    }
}

/// <summary>
/// There is no else branch here. Modes other than CLOSE, MOVE, KICK and OPEN produce no response
/// and do not call Unhandled.
/// </summary>
void oWindow_Mode8() {
    if (UsedMode(CLOSE)) {
        cEgo.FaceLocation(260, 78, eBlock);
        SayBg("Nah. Let the fresh air breathe in.");
    }
    else if (UsedMode(MOVE)) {
        cEgo.FaceLocation(260, 78, eBlock);
        SayBg("I don't think I'm capable of repositioning the window.");
    }
    else if (UsedMode(KICK)) {
        cEgo.FaceLocation(260, 78, eBlock);
        SayBg("The window's open now. No need to use force.");
    }
    else if (UsedMode(OPEN)) {
        cEgo.FaceLocation(260, 78, eBlock);
        SayBg("It's already open!");
    }
}

void oWindow_UseInv() {
    // The knife only gets a remark once object 1 is on. Any other item goes to Unhandled.
    if (cEgo.ActiveInventory == iKnife) {
        cEgo.FaceLocation(260, 78, eBlock);
        SayBg("Ummm, in case you didn't notice, I already opened the window.");
    }
    else {
        Unhandled();
    }
}
//{REGION_END}



//---------------------------------------------------
// End of ObjectHandlers region                      // $REGION=ObjectHandlers$
//
}
