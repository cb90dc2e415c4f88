/*
 * Room script for the upstairs hallway, with doors 3 and 4 and the stairs down. DirtyStart looks
 * up five scene objects by name, and the verb dispatchers send ids to the handlers. Door 4 leads
 * into the tooth puzzle through GBV._GBV flags. room_RepExec queues the drunkenFester sequence
 * when hiccupInt is 3 and the click flag is set. WhileFesterMoves registers a ScriptManager
 * while-callback that ends a block once the player stops moving.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class room6_hr2 : RoomScriptBase
{

	/// <summary>
	/// These fields are filled only by DirtyStart, so handlers that use them need it to have run.
	/// GameObject.Find returns null for a missing name, and GetComponent on that null throws a
	/// NullReferenceException.
	/// </summary>
	private Object_o oBulletHole1;
	private Object_o oBulletHole2;
	private Object_o oBulletHole3;
	private Object_o oDoor4;
	private Object_o oFloorMask;
	
    public room6_hr2()
    {

    }

    /// <summary>
    /// Each reference is resolved by its exact GameObject name. Renaming a scene object breaks the
    /// lookup for that field.
    /// </summary>
    public void DirtyStart() // $AUTOCOMPLETESTART$
    {
	
        base.DirtyStart(); // $AUTOCOMPLETEEND$
		
		// Create References
		oBulletHole1 = GameObject.Find("oBulletHole1").GetComponent<Object_o>();
		oBulletHole2 = GameObject.Find("oBulletHole2").GetComponent<Object_o>();
		oBulletHole3 = GameObject.Find("oBulletHole3").GetComponent<Object_o>();
		oDoor4 = GameObject.Find("oDoor4").GetComponent<Object_o>();
		oFloorMask = GameObject.Find("oFloorMask").GetComponent<Object_o>();
    }
	
    public void Reset()
    {
        DirtyStart();
    }

    
    public void LookH(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) hStairsDown_Look(); // Hotspot of hStairsDown // $AUTOCOMPLETEEND$
        else if (id == 2) hDoor3_Look(); // Hotspot of hDoor3 // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor4_Look(); // Hotspot of hDoor4 // $AUTOCOMPLETEEND$
		else Unhandled();
    }

    
    public void Mode9H(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) hStairsDown_Mode9(); // Hotspot of hStairsDown // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    /// <summary>
    /// Interact and Mode8 route the same hotspot ids to the same door handlers. The handlers decide
    /// the verb through UsedMode.
    /// </summary>
    public void InteractH(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 2) hDoor3_Mode8(); // Hotspot of hDoor3 // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor4_Mode8(); // Hotspot of hDoor4 // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    public void Mode8H(int id) // $AUTOCOMPLETESTART$
    {
	 
        if (id == 2) hDoor3_Mode8(); // Hotspot of hDoor3 // $AUTOCOMPLETEEND$
        else if (id == 3) hDoor4_Mode8(); // Hotspot of hDoor4 // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    public void Mode8O(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) oDoor4_Mode8(); // Object oDoor4 // $AUTOCOMPLETEEND$
        else Unhandled();
    }

    
    public void Mode9O(int id) // $AUTOCOMPLETESTART$
    {
	
        if (id == 1) oDoor4_Mode9(); // Object oDoor4 // $AUTOCOMPLETEEND$
        else Unhandled();
    }

/// <summary>
/// This is the while-callback. Each time ScriptManager runs it, it ends the block registered under
/// this script's name as soon as cEgo is no longer moving.
/// </summary>
private void WhileFesterMoves(List<string> pram) 
{
  if (!cEgo.Moving)
    ScriptManager._sm.stopBlocking(name);
}

  /// <summary>
  /// The callback is registered by the string "WhileFesterMoves", so it must match the method name
  /// above.
  /// </summary>
  private void WhileFesterMoves()
  {
    ScriptManager._sm.addScriptEventWhileFunction("WhileFesterMoves", name, _dummyParam);
  }

private void room_FirstLoad()
{
  gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
    room_AfterFadeIn();

}

/// <summary>
/// Arrivals from room 22 change nothing. From room 13 with hiccupInt 3, the interface is disabled
/// and the player is set in view 116 at (156, 107) with objects 0 and 1 off. If isHiccupPassedOut
/// is set, the player is placed at door 4 and oDoor4 is shown. Both checks can apply on the same
/// entry.
/// </summary>
private void room_Load()
{
  MainScript.instance.festerStartedInside = true;
  
  if (cEgo.PreviousRoom != 22)
  {
    if (cEgo.PreviousRoom == 13)
    {
       
      if (GBV._GBV.hiccupInt == 3)
      {
        DisableInterface();
        cEgo.SpeechViewN = 4;      
        cEgo.x = 156;
        cEgo.y = 107;                 
        cEgo.FaceLocation(159, 800, eBlock);
        cEgo.ChangeView(116);
        cEgo.SetIdleView(-1, 0);
        cEgo.Loop = 0; 
        ObjectOff(0);
        ObjectOff(1);                          
      }
        
        
      if (GBV._GBV.isHiccupPassedOut)
      {
        cEgo.x = 205;
        cEgo.y = 91;
        cEgo.FaceLocation(205, 800, eBlock);
        
        oDoor4.Visible = true;
      }
    } else if (cEgo.PreviousRoom == 5)
    {
      cEgo.SetWalkSpeed(7, 2);
      cEgo.x = 156;
      cEgo.y = 92;
      cEgo.ChangeView(42);    
    }
  }
}


/// <summary>
/// Coming up from room 5, object 0 is turned off between the two blocking walks, so it disappears
/// partway up the stairs. From room 13, the floor mask is hidden and music 2 starts. There is an
/// extra 60-loop wait when hiccupInt is 3.
/// </summary>
private void room_AfterFadeIn()
{
  if (cEgo.PreviousRoom == 5)
  {
    StartCutscene(1);
    cEgo.Walk(155, 84, eBlock, eAnywhere);
    ObjectOff(0);
    cEgo.Walk(156, 98, eBlock, eAnywhere);
    cEgo.FaceLocation(157, 160, eBlock);
    cEgo.ChangeView(3);
    cEgo.UnlockView();
    EndCutscene();

  } else if (cEgo.PreviousRoom == 13)
  {
      
    if (GBV._GBV.hiccupInt == 3)
    {
      Wait(60);
    }
    oFloorMask.Visible=false;
    PlayMusic(2);
  }
  RoomHasFadedIn();
  AutoSave();
}

/// <summary>
/// The floor mask is shown again and scaling is fixed at 85 for the walk down. room_Leave turns
/// manual scaling back off.
/// </summary>
private void room_LeaveTop()
{
  StartCutscene(1);
  cEgo.ChangeView(43);
  oFloorMask.Visible=true;
  cEgo.ManualScaling = true;
  cEgo.Scaling = 85;
  cEgo.Walk(156, 104, eBlock, eAnywhere);
  cEgo.ChangeRoom(5);
  EndCutscene();
}


private void room_Leave()
{
  cEgo.ManualScaling = false;
}

   /// <summary>
   /// _RepeatedlyExecute is off for the whole sequence, so room_RepExec cannot queue it again while
   /// it plays. Setting hiccupInt to 0 makes the trigger condition false before it is turned back
   /// on.
   /// </summary>
   private void drunkenFester(List<string> prams)
    {
      ScriptManager._sm._RepeatedlyExecute = false;
      cEgo.LockView(116);
      cEgo.Animate(1, 9, eOnce, eBlock);
      cEgo.x = 158;
      cEgo.y = 104;
      cEgo.ChangeView(3);
      cEgo.UnlockView();
      Wait(15);
      cEgo.Say("Ay caramba!");
      EnableInterface();
      SetVariable("GBV._GBV.hiccupInt", 0);
      ScriptManager._sm._RepeatedlyExecute = true;
    }


  /// <summary>
  /// Each pass with hiccupInt at 3 and _clickedButton4 set adds another drunkenFester event.
  /// drunkenFester itself clears the condition.
  /// </summary>
  private void room_RepExec()
  {
		if (GBV._GBV.hiccupInt == 3 && Cursor._clickedButton4)
		{
		  ScriptManager._sm.addScriptEvent("drunkenFester", name, _dummyParam);
		}
  }

private void hStairsDown_Look()
{
  cEgo.FaceLocation(156, 39, eBlock);
  SayBg("That's where I came from. Downstairs.");
}

private void hDoor3_Look()
{
  cEgo.FaceLocation(107, 50, eBlock);
  SayBg("Room three.");
}

private void hDoor4_Look()
{
  cEgo.FaceLocation(205, 52, eBlock);
  SayBg("This one's number four.");
}

private void hStairsDown_Mode9()
{
  cEgo.Walk(157, 83, eNoBlock);
}

/// <summary>
/// If isHiccupPassedOut is set, the door opens and the player enters room 13. Otherwise cWildbill
/// comes to the door. His greeting depends on room6_hasFesterTalkedWithHiccup and on whether room
/// 13 has been visited. After a visit, dHiccup5 starts instead of dHiccup1.
/// </summary>
private void hDoor4_Mode8()
{
 if (UsedMode(OPEN) || UsedMode(USE))
      {
        MovePlayer(205, 91);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(205, 7, eBlock);
        Wait(15);
        
        if (GBV._GBV.isHiccupPassedOut)
        {
          cEgo.LockView(16);
          Wait(25);
          oDoor4.Visible = true;
          PlaySound(0);
          Wait(5);
          cEgo.UnlockView();
          Wait(1);
          EndCutscene();  
		  StopMusic();
          cEgo.ChangeRoom(13);
        } else if (!GBV._GBV.isHiccupPassedOut)
        {
          // These cWildbill settings are applied before any branch, so every knock shows him with
          // the same scale, speech offset and loop.
          cWildbill.ManualScaling = true;
          cWildbill.Scaling = 78;
          cWildbill.dialogueOffsetYProperty = 54;
		  cWildbill.Loop = 0;
          if (!HasPlayerBeenInRoom(13))
          {  
            if (!GBV._GBV.room6_hasFesterTalkedWithHiccup)
            {
              // The flag is written before the knock, so any later knock takes the "What now?"
              // branch.
              SetVariable("GBV._GBV.room6_hasFesterTalkedWithHiccup", true);
              cEgo.Say("I'll knock.");
              cEgo.LockView(44);  
              PlaySound(2);  
              cEgo.Animate(3, 7, eOnce, eBlock);                
              cEgo.UnlockView();
              Wait(45);
              ObjectOn(1);
              cWildbill.ChangeRoom(6, 209, 84);
              PlaySound(0);
              Wait(30);
             
              cWildbill.Say("Yeah?");
              Wait(10);
              EndCutscene();
              dHiccup1.StartDialog();       
            } else if (GBV._GBV.room6_hasFesterTalkedWithHiccup)
            {
              cEgo.LockView(44);
              PlaySound(2);
              cEgo.Animate(3, 7, eOnce, eBlock);
              cEgo.UnlockView();
              Wait(45);
              ObjectOn(1);
              cWildbill.ChangeRoom(6, 209, 84);
              PlaySound(0);
              Wait(30);
              
              cWildbill.Say("What now?");
              Wait(10);
              EndCutscene();
              dHiccup1.StartDialog();            
            }
            
          } else if (HasPlayerBeenInRoom(13))
          {
            
            cEgo.LockView(44);
            PlaySound(2);
            cEgo.Animate(3, 7, eOnce, eBlock);
            cEgo.UnlockView();
            Wait(45);
            cWildbill.ChangeRoom(6, 209, 84);
            cWildbill.UnlockView(); 
            cWildbill.SpeechViewN = 100;
            ObjectOn(1);
            PlaySound(0);      
            Wait(30);
            
            cWildbill.Say("The champion returns!");
            cWildbill.Say("Ha ha ha ha!");
            cWildbill.Say("I mean what the heck was that all about?");
            cWildbill.Say("One sip and down we go?");      
            EndCutscene();
            dHiccup5.StartDialog();       
          }          

        }
        EndCutscene();
		EndMovePlayer();

      }
      else
      {
        
        Unhandled();
      }


}

/// <summary>
/// The shooting sequence plays only once. The bullet holes are shown one by one with a shot sound,
/// then merged into the background. room6_hasPlayerKnockedOnDoor3 is set so later tries only get a
/// refusal.
/// </summary>
private void hDoor3_Mode8()
{
  if (UsedMode(OPEN) || UsedMode(USE))
  {
    if (!GBV._GBV.room6_hasPlayerKnockedOnDoor3)
    {
      MovePlayer(106, 91);
      MonkeyJob();
      StartCutscene();
      cEgo.FaceLocation(106, 7, eBlock);
      cEgo.Say("I'll knock.");
      Wait(15);
      cEgo.LockView(44);
      PlaySound(2);
      cEgo.Animate(3, 7, eOnce, eBlock);
      cEgo.UnlockView();
      Wait(30);
      oBulletHole1.Visible = true;
      GBV._GBV.aShoot_gun.Play(name);
      
      
      cEgo.LockView(FESTERDOOR3);
      Wait(17);
      oBulletHole2.Visible = true;
      GBV._GBV.aShoot_gun.Play(name);
	  cEgo.Loop = 2;
      cEgo.ChangeView(FESTSCAREWALK);  
	  // While the scared view is on, speed (15, 2) is used for the non-blocking retreat. The third
	  // shot is timed to land while the player is still walking.
	  cEgo.SetWalkSpeed(15, 2);
      cEgo.Walk(152, 98, eNoBlock);
      Wait(17);
      oBulletHole3.Visible = true;
      GBV._GBV.aShoot_gun.Play(name);     

	  
      // The script blocks here until the retreat to (152, 98) has finished. Only then is the
      // normal speed (7, 2) restored and view FESTERDOOR3 locked.
      WhileFesterMoves();
	  cEgo.SetWalkSpeed(7, 2);  
      cEgo.LockView(FESTERDOOR3);      
      Wait(10);
      cEgo.Loop = 0;                
	  Wait(10);
      cEgo.Loop = 1;                     
      Wait(25);
      
        
      cEgo.ChangeView(VIEW3);
      cEgo.Loop = 1;          
      Wait(10);
      oBulletHole1.MergeIntoBackground();
      oBulletHole2.MergeIntoBackground();
      oBulletHole3.MergeIntoBackground();
      SetVariable("GBV._GBV.room6_hasPlayerKnockedOnDoor3", true);
      SayBg("Yikes!");
      EndCutscene();
      EndMovePlayer();
    } else if (GBV._GBV.room6_hasPlayerKnockedOnDoor3)
    {
      cEgo.FaceLocation(108, 64, eBlock);
      SayBg("No way I'm knocking on that door again.");
      
    }
  } else
  {
    Unhandled();
  }
}

/// <summary>
/// Closing door 4 has three outcomes. With isHiccupAttached set and isToothLoose clear, the tooth
/// pulls and isToothLoose becomes true. With isHiccupAttached clear and isToothAttached set, the
/// body drags and isHiccupInPosition becomes false. Any other case, including one where the tooth
/// is already loose, only closes the door. Every outcome hides oDoor4 and plays sound 1.
/// </summary>
private void oDoor4_Mode8()
{
  if (UsedMode(CLOSE))
  {
    MovePlayer(205, 91);
    MonkeyJob();
    StartCutscene();
    cEgo.FaceLocation(205, 7, eBlock);
    Wait(15);
    cEgo.LockView(16);

    if (GBV._GBV.isHiccupAttached && !GBV._GBV.isToothLoose)
    {
      Wait(10);
      GBV._GBV.aTooth_pull.Play(name);
      Wait(40);
      GBV._GBV.aTooth_pop.Play(name);
      Wait(8);
      SetVariable("GBV._GBV.isToothLoose", true);      
      oDoor4.Visible = false;
      cEgo.UnlockView();
      PlaySound(1);      
      Wait(15);
      SayBg("The sound of success!");      
    } else if (!GBV._GBV.isHiccupAttached && GBV._GBV.isToothAttached)
    {
      
        Wait(25);
        GBV._GBV.aBody_drag.Play(name);
        Wait(15);
        SetVariable("GBV._GBV.isHiccupInPosition", false);
        oDoor4.Visible = false;
        cEgo.UnlockView();
        PlaySound(1);      
        Wait(15);

      // The failure line is spoken and the flag set only on the first failed attempt. Later
      // failures pass silently.
      if (!GBV._GBV.room6_hasPlayerFailedToothPuzzle)
      {
        SayBg("Hmmm. That didn't sound right...");
        SetVariable("GBV._GBV.room6_hasPlayerFailedToothPuzzle", true);
      }
    } else {
           
        Wait(25);
        
        oDoor4.Visible = false;
        cEgo.UnlockView();
        PlaySound(1);    
         Wait(15);
    }
    EndCutscene();
    EndMovePlayer();
  } else if (UsedMode(OPEN))
  {
    cEgo.FaceLocation(205, 40, eBlock);
    SayBg("It is open!");
  } else
  {
    Unhandled();
  }


}

private void oDoor4_Mode9()
{
  // The player walks through the open door into room 13 with no cutscene. The music stops before
  // the room change.
  MovePlayer(205, 91);
  MonkeyJob();
  cEgo.FaceLocation(205, 0, eBlock);
  StopMusic();
  cEgo.ChangeRoom(13);
  EndMovePlayer();
}

//
// Start of ObjectHandlers region                    // $REGION=ObjectHandlers$
//---------------------------------------------------


//{REGION_END}



//---------------------------------------------------
// End of ObjectHandlers region                      // $REGION=ObjectHandlers$
//
}
