/*
 * Runs one room of an adventure game. Numeric hotspot, object and region ids are dispatched to
 * per-item handlers, and ids with no branch go to Unhandled. The room lifecycle methods place the
 * sheriff and prisoner on load, play an entry walk after fade-in and send exits through
 * room_LeaveLeft. State that lasts across visits lives in GBV._GBV fields, chiefly
 * prisonerProgression and room16_timesTriedToStealDonut, and is written through SetVariable. Timer
 * 1 and room_RepExec cycle the seated sheriff through view 135, and oDonut_PickUp reads that
 * animation state to decide whether a donut theft is caught or gets away.
 */
using UnityEngine;
public class room16_sheriffsoffice : RoomScriptBase {

    Object_o oChair;
    Object_o oDonut;
    Object_o oLamp;
    Object_o oPen;
    Object_o oUseBottle;

    public room16_sheriffsoffice () {
    }

    /// <summary>
    /// Calls the base setup, then caches the room's Object_o components by scene object name.
    /// Handlers such as room_Load and oDonut_PickUp read these fields, so this must run first.
    /// GameObject.Find returns null when no active object has the name, and the GetComponent call
    /// then throws.
    /// </summary>
    public void DirtyStart ()
    {
        base.DirtyStart ();
        oChair = GameObject.Find ("oChair").GetComponent<Object_o> ();
        oDonut = GameObject.Find ("oDonut").GetComponent<Object_o> ();
        oLamp = GameObject.Find ("oLamp").GetComponent<Object_o> ();
        oPen = GameObject.Find ("oPen").GetComponent<Object_o> ();
        oUseBottle = GameObject.Find ("oUseBottle").GetComponent<Object_o> ();
    }

    /// <summary>
    /// Re-runs the whole DirtyStart, including the base call, to re-cache the objects.
    /// </summary>
    public void Reset ()
    {
        DirtyStart ();
    }

    /// <summary>
    /// Hotspot ids 5 and 7 have no branch here, so looking at them falls through to Unhandled, as
    /// does any id above 12.
    /// </summary>
    public void LookH(int id) {
        if (id == 1) {
            // hDoor, look
            hDoor_Look();
        } else if (id == 2) {
            // hWindow, look
            hWindow_Look();
        } else if (id == 3) {
            // hFlag, look
            hFlag_Look();
        } else if (id == 4) {
            // hBulletinBoard, look
            hBulletinBoard_Look();
        } else if (id == 6) {
            // hDesk, look
            hDesk_Look();
        } else if (id == 8) {
            // hTrashCan, look
            hTrashCan_Look();
        } else if (id == 9) {
            // hTrash, look
            hTrash_Look();
        } else if (id == 10) {
            // hCell, look
            hCell_Look();
        } else if (id == 11) {
            // hCellDoor, look
            hCellDoor_Look();
        } else if (id == 12) {
            // hWantedPoster, look
            hWantedPoster_Look();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Only hotspot 1, the door, answers this mode.
    /// </summary>
    public void Mode9H(int id) {
        if (id == 1) {
            // hDoor, Mode9
            hDoor_Mode9();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Only the cell door (11) and the window (2) answer this mode, and each handler then checks
    /// OPEN or CLOSE through UsedMode.
    /// </summary>
    public void Mode8H(int id) {
        if (id == 11) {
            // hCellDoor, Mode8
            hCellDoor_Mode8();
        } else if (id == 2) {
            // hWindow, Mode8
            hWindow_Mode8();
        } else {
            Unhandled();
        }
    }

    public void PickUpH(int id) {
        if (id == 8) {
            // hTrashCan, PickUp
            hTrashCan_PickUp();
        } else if (id == 9) {
            // hTrash, PickUp
            hTrash_PickUp();

        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Object ids are numbered apart from hotspot ids. Object 0 is the donut, the same object that
    /// ObjectOff(0) hides after a successful theft.
    /// </summary>
    public void PickUpO(int id) {
        if (id == 0) {
            // oDonut, PickUp
            oDonut_PickUp();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Object 6, the gaping hole, is only switched on by room_Load when prisonerProgression is 4.
    /// </summary>
    public void LookO(int id) {
        if (id == 0) {
            // oDonut, Look
            oDonut_Look();
        } else if (id == 6) {
            // oGapingHole, Look
            oGapingHole_Look();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Unlike the other dispatchers this one has no Unhandled fallback, so entering any region
    /// other than 1 does nothing.
    /// </summary>
    void OverRegion(int id) {
        if (id == 1) {
            // region1, WalksOnto
            region1_WalksOnto();
        }
    }

    /// <summary>
    /// Marks the room as visited, then runs the fade-in sequence directly.
    /// </summary>
    void room_FirstLoad () {
        gameObject.GetComponent<Room> ().HasPlayerBeenInRoom = true;
        room_AfterFadeIn ();
    }

    void room_Load () {
        GBV.cSheriff.DirtyStart ();
        GBV.cPrisoner.DirtyStart ();

        // The lamp is only scenery: room_AfterFadeIn animates it on a repeating loop.
        oLamp.Clickable = false;

        cPrisoner.Baseline = 3;
        // Walkable area 3 is closed here and reopened only while the sheriff walks out during the
        // donut getaway.
        RemoveWalkableArea (3);

        // Region 1 triggers the exit walk. It stays off until room_AfterFadeIn has walked the
        // player in from the doorway at (30,144), where the player is placed next.
        DisableRegion (1);

        cEgo.x = 30;
        cEgo.y = 144;

        // 600 ticks until the sheriff's first view-135 animation cycle in room_RepExec.
        SetTimer (1, 600);

        // A visible donut means the theft has not happened yet. The getaway hides the donut and
        // sends the sheriff to room -1, so on later visits he is not seated again.
        if (oDonut.Visible) {
            cSheriff.ManualScaling = true;
            cSheriff.Scaling = 100;
            cSheriff.ChangeRoom (16);
            cSheriff.dialogueOffsetYProperty = 60f;
            cSheriff.dialogueOffsetXProperty = -10f;
            cSheriff.x = 222;
            cSheriff.y = 123;
            cSheriff.Loop = 1;
            cSheriff.ChangeView (SHERIFFSIT);
            cSheriff.SpeechView = SHERIFFSITTALK;
            cSheriff.Baseline = 112;
            cSheriff.SetIdleView (133, 0);
        }

        // Value 4 is written at the end of room_Leave2, so this scene shows only on the first
        // return after that exit. It swaps in the moved-prisoner objects and the hole, and hides
        // GUIs 0 and 1 until room_AfterFadeIn turns them back on.
        if (GBV._GBV.prisonerProgression == 4) {
            ObjectOff (3); // oPrisonerMoveStart
            ObjectOn (4); // oPrisonerMove01
            ObjectOn (5); // oPrisonerMove02
            ObjectOn (6); // oGapingHole
            GUIOff (0);
            GUIOff (1);
        }
    }

    /// <summary>
    /// Blocks on the walk from the doorway to (115,120) before enabling region 1. Music 10 plays
    /// only while the sheriff is present, matching the StopMusic checks on exit.
    /// </summary>
    void room_AfterFadeIn () {
        StartCutscene (1);

        oLamp.SetView (167);
        oLamp.Animate (0, 7, eRepeat, eNoBlock);

        cEgo.Walk (115, 120, eBlock, eAnywhere);

        EnableRegion (1);

        if (cSheriff.Room == 16) {
            PlayMusic (10);
        }

        // The reaction plays once: it moves progression from 4 to 5, and 5 changes the window's
        // look and open/close replies.
        if (GBV._GBV.prisonerProgression == 4) {
            Wait (30);
            cEgo.FaceLocation (115, 0, eBlock);
            Wait (60);
            cEgo.FaceLocation (115, 500, eBlock);
            Wait (10);
            cEgo.Say ("What the heck is going on?");
            SetVariable("GBV._GBV.prisonerProgression", 5);
        }

        EndCutscene ();

        // These are turned on unconditionally, which restores the GUIs hidden by room_Load at
        // progression 4.
        GUIOn (0);
        GUIOn (1);

        RoomHasFadedIn ();

        AutoSave ();
    }

    void room_LeaveLeft () {
        StartCutscene (1);
        cEgo.Walk (30, 144, eNoBlock, eAnywhere);
        Wait (30);

        if (cSheriff.Room == 16) {
            StopMusic ();
        }

        // Only progression 3 diverts to the prisoner scene in room_Leave2. Every other value
        // leaves straight to room 3.
        if (GBV._GBV.prisonerProgression != 3) {
            cEgo.ChangeRoom (3);
        } else {
            room_Leave2 ();
        }
        EndCutscene ();
    }

    /// <summary>
    /// Repeats the progression-3 check, so a call at any other stage does nothing. It plays the
    /// prisoner and bottle animations, sets progression to 4 so room_Load shows the aftermath, then
    /// changes to room 3.
    /// </summary>
    void room_Leave2 () {
        if (GBV._GBV.prisonerProgression == 3) {
            StartCutscene (1);

            GUIOff (0);
            GUIOff (1);

            cEgo.Walk (15, 147, eBlock, eAnywhere);

            Wait (15);

            cPrisoner.LockView (150);
            cPrisoner.Animate (0, 6, eOnce, eBlock);
            oUseBottle.SetView (150, 1);
            ObjectOn (3);
            oUseBottle.Animate (1, 8, eOnce, eBlock);
            SetVariable("GBV._GBV.prisonerProgression", 4);

            EndCutscene ();

            cEgo.ChangeRoom (3);
        }
    }

    /// <summary>
    /// The idle cycle runs only while the sheriff is in this room and the
    /// room16_isFesterTalkingWithSheriff flag is false.
    /// </summary>
    void room_RepExec () {
        if (cSheriff.Room == 16 && !GBV._GBV.room16_isFesterTalkingWithSheriff) {
            // When timer 1 runs out it is cleared, so it fires once. The idle view is dropped and
            // view 135 loop 1 is played without blocking.
            if (IsTimerExpired (1)) {
                SetTimerInstantly (1, 0);
                cSheriff.SetIdleView (-1, 0);
                cSheriff.LockView (135);
                cSheriff.Animate (1, 4, eOnce, eNoBlock);
            }

            // Reaching loop 4, frame 4 ends the cycle: the idle view returns and the timer is
            // re-armed for another 600 ticks.
            if (cSheriff.View == 135 && cSheriff.Loop == 4 && cSheriff.Frame == 4) {
                cSheriff.UnlockView ();
                cSheriff.SetIdleView (133, 0);
                SetTimerInstantly (1, 600);
            }

            // When loop 2 stops, loop 3 is started, and when loop 3 stops, loop 4 is started.
            // These are the loops oDonut_PickUp treats as safe or risky.
            if (cSheriff.View == 135 && !cSheriff.Animating) {
                if (cSheriff.Loop == 2) {
                    cSheriff.Animate (3,4, eOnce, eNoBlock);
                } else if (cSheriff.Loop == 3) {
                    cSheriff.Animate (4,4, eOnce, eNoBlock);
                }
            }
        }
    }

    // While sheriff animates
    void WhileSheriffAnimates(System.Collections.Generic.List<string> pram){
        // ScriptManager polls this method while blocking. Calling stopBlocking with this
        // component's name releases the script once the sheriff's animation has stopped.
        if (!cSheriff.Animating) {
            ScriptManager._sm.stopBlocking (name);
        }
    }

    void WhileSheriffAnimates(){
        // Registers the polled method above by its name string, so the string must match that
        // method. _dummyParam fills the list argument.
        ScriptManager._sm.addScriptEventWhileFunction ("WhileSheriffAnimates", name, _dummyParam);
    }

    // While sheriff moves
    void WhileSheriffMoves(System.Collections.Generic.List<string> pram){
        // On each poll the player keeps turning to face the moving sheriff. Blocking ends when he
        // stops.
        if (cSheriff.Moving) {
            cEgo.FaceCharacter (cSheriff);
        } else {
            ScriptManager._sm.stopBlocking (name);
        }
    }

    void WhileSheriffMoves(){
        ScriptManager._sm.addScriptEventWhileFunction ("WhileSheriffMoves", name, _dummyParam);
    }

    void hBulletinBoard_Look () {
        cEgo.FaceLocation (225, 60, eBlock);
        cEgo.Say ("Boring law papers and such.");
        SayBg ("Wanted posters are way cool, though.");
    }

    void hFlag_Look () {
        StartCutscene ();

        cEgo.FaceLocation (259, 72, eBlock);
        cEgo.Say ("All flags should have more pink in them.");
        SayBg ("It's a nice color.");

        EndCutscene ();
    }

    void hDesk_Look () {
        cEgo.FaceLocation (203, 94, eBlock);
        SayBg ("Desks remind me of working, so I'm not a big fan of them.");
    }

    void hWantedPoster_Look () {
        cEgo.FaceLocation (238, 74, eBlock);
        SayBg ("\"Wanted for sexual harassment: Zircon Jim Laffer. Reward: 10 dollars.\"");
    }

    void hCellDoor_Look() {
        cEgo.FaceLocation (114, 66, eBlock);
        SayBg ("I'm pretty sure it's locked.");
    }

    void hTrash_Look () {
        cEgo.FaceLocation (246, 119, eBlock);
        SayBg ("Litterbug, litterbug, shame on you!");
    }

    void hTrashCan_Look () {
        cEgo.FaceLocation (236, 106, eBlock);
        SayBg ("Someone needs a bigger trash can.");
    }

    void hCell_Look () {
        cEgo.FaceLocation (123, 68, eBlock);
        SayBg ("Drafty.");
    }

    void hWindow_Look () {
        // At progression 5 the player only comments from where they stand. At earlier stages they
        // walk to the window between MovePlayer and EndMovePlayer.
        if (GBV._GBV.prisonerProgression == 5) {
            StartCutscene ();

            cEgo.FaceLocation (195, 66, eBlock);
            cEgo.Say ("The prisoner must've fled through the window...");
            SayBg ("I'd better not be here when the sheriff returns.");

            EndCutscene ();
        } else {
            MovePlayer (166, 96);
            MonkeyJob ();

            cEgo.FaceLocation (500, 96, eBlock);
            SayBg ("Wow, there's a cloud outside that's shaped just like my grandma!");

            EndMovePlayer ();
        }
    }

    void hDoor_Look () {
        cEgo.FaceLocation (30, 144, eBlock);
        SayBg ("The door is that way.");
    }

    void hCellDoor_Mode8() {
        // Only OPEN and CLOSE get replies. Other modes reaching this handler go to Unhandled.
        if (UsedMode (OPEN)) {
            cEgo.FaceLocation (114, 66, eBlock);
            SayBg ("I don't have the key.");

        } else if (UsedMode (CLOSE)) {
            cEgo.FaceLocation (114, 66, eBlock);
            SayBg ("It's as closed as it can get.");

        } else {
            Unhandled ();
        }
    }

    void hTrashCan_PickUp () {
        cEgo.FaceLocation (236, 106, eBlock);
        SayBg ("Nah. It's probably just full of boring paperwork.");
    }

    void hTrash_PickUp () {
        cEgo.FaceLocation (246, 119, eBlock);
        SayBg ("Sorry, but crumbled paper is not my idea of a useful inventory item.");
    }

    /// <summary>
    /// The player turns to the window for every mode before the progression check.
    /// </summary>
    void hWindow_Mode8 () {
        cEgo.FaceLocation (200, 66, eBlock);

        if (GBV._GBV.prisonerProgression == 5) {
            if (UsedMode (OPEN)) {
                SayBg ("It is open, you silly person.");
            } else if (UsedMode (CLOSE)) {
                SayBg ("I don't mind it being open.");
            }

        } else if (GBV._GBV.prisonerProgression != 5) {
            if (UsedMode (OPEN)) {
                SayBg ("Nah, I don't wanna.");
            } else if (UsedMode (CLOSE)) {
                SayBg ("It is closed, you silly person.");
            }

        } else {
            Unhandled ();
        }
    }

    void hDoor_Mode9 () {
        // Walks, without blocking, to the same doorway point used by room_LeaveLeft and region 1.
        cEgo.Walk (30, 144, eNoBlock);
    }

    void oDonut_PickUp () {
        // The whole theft attempt runs between MovePlayer here and EndMovePlayer at the end,
        // whichever branch is taken.
        MovePlayer (168, 114);
        MonkeyJob ();

        cEgo.FaceLocation (500, 116, eBlock);

        // let's steal the donut

        if (cSheriff.View == 135 && ((cSheriff.Loop == 1 || cSheriff.Loop == 3) && cSheriff.Frame <= 6) || cSheriff.View == 133) {
            // Busted
            StartCutscene ();

            cEgo.LockView (49);
            Wait (5);

            cSheriff.LockView(134);
            cSheriff.Frame = 4;

            Wait (35);

            // custom sheriff dialogue based on how many times player tried to steal donut
            if (GBV._GBV.room16_timesTriedToStealDonut == 0) {
                cSheriff.Say ("What do you think you're doing?");
                Wait (15);
                cEgo.UnlockView ();

                Wait (30);
                cEgo.Say("I, uh...");

                Wait (10);
                cSheriff.Say ("Don't you even think about it!");
                Wait (15);
                cSheriff.Say ("It's my last donut!");

                SetVariable("GBV._GBV.room16_timesTriedToStealDonut", 1);

            } else if (GBV._GBV.room16_timesTriedToStealDonut == 1 || GBV._GBV.room16_timesTriedToStealDonut == 2) {
                cSheriff.Say ("Hands off!");
                cEgo.UnlockView ();

                SetVariable("GBV._GBV.room16_timesTriedToStealDonut", 2);
            }

            Wait (20);
            // The timer is re-armed at 400 rather than 600, so the next turn-away cycle comes
            // sooner after a catch.
            SetTimer (1, 400);
            cSheriff.UnlockView ();
            cSheriff.SetIdleView (133, 0);

            Wait (10);
            cEgo.Loop = 0;
            Wait (10);

            SayBg ("Hmmm... I need to be sneakier about this.");

            EndCutscene ();

        } else if (cSheriff.View == 135 && cSheriff.Loop == 1 && cSheriff.Frame > 6 || cSheriff.View == 135 && cSheriff.Loop > 1) {
            // Clean getaway
            StartCutscene (2);

            GUIOff (0);
            GUIOff (1);

            DisableRegion (1);

            cEgo.LockView (49);

            Wait (25);

            // Hiding object 0 makes oDonut.Visible false, which stops room_Load from seating the
            // sheriff again.
            ObjectOff (0);
            cEgo.AddInventory (iDonut);

            cEgo.UnlockView ();

            Wait (15);

            cEgo.FaceLocation (21, 131, eBlock);

            Wait (15);

            cEgo.Walk (21, 131, eNoBlock, eAnywhere);

            // Blocks until the sheriff's current animation finishes, while the player's
            // non-blocking walk toward the door carries on.
            WhileSheriffAnimates ();

            cSheriff.UnlockView ();

            Wait (15);

            cSheriff.LockView (134);
            cSheriff.Frame = 4;

            Wait (35);

            cEgo.StopMoving ();

            cSheriff.Say ("GET YOUR BUTT BACK HERE!");
            Wait (15);
            // The speech view is swapped only for this one line, and view 4 is restored
            // afterwards.
            cEgo.SpeechViewN = 32;
            cEgo.Say ("*gulp*");
            cEgo.SpeechViewN = 4;

            cEgo.Walk (168, 114, eBlock);
            cEgo.FaceLocation (500, 116, eBlock);

            Wait (15);

            // Sheriff talking to player
            cSheriff.Say ("Where's the donut!?");

            Wait (5);

            cSheriff.Say ("You took it, didn't you?");

            cEgo.SpeechViewN = 29;
            cEgo.Say ("What donut?");
            cSheriff.Say ("Don't get smart with me, pal!");
            cSheriff.Say ("Hand over the donut!");
            cEgo.Say ("I swear, I have no idea what you're talking about!");
            cSheriff.Say ("Why, you!!");

            Wait (15);

            cEgo.SpeechViewN = 31;
            cEgo.Say ("You didn't see me take it, now did you?");
            cEgo.SpeechViewN = 4;

            Wait (50);

            cSheriff.Say ("Well...");

            Wait (20);

            cSheriff.Say ("No, I didn't, but...");

            Wait (50);

            cSheriff.Say ("Actually, now that I think about it...");
            cSheriff.Say ("I guess I might've eaten it myself.");

            Wait (10);

            cSheriff.Say ("I remember I thought about eating it...");

            Wait (20);

            cSheriff.Say ("That sweet, delicious donut...");

            Wait (30);

            cSheriff.Say ("But I can't remember if I got to the actual eating part or not.");

            Wait (20);

            cSheriff.Say ("It's all this paperwork, you know?");
            cSheriff.Say ("Makes you lose focus on things.");

            Wait (20);

            cSheriff.Say ("I guess I have no choice but to go and buy a new box of donuts.");

            cSheriff.LockView (140);
            cSheriff.Animate (0, 4, eOnce, eBlock);

            Wait (5);

            ObjectOn (2); // SHADOW

            // Areas 3 to 5 open so the standing sheriff can walk out from behind the desk. They
            // are removed again once he has left.
            RestoreWalkableArea (3);
            RestoreWalkableArea (4);
            RestoreWalkableArea (5);

            cSheriff.IgnoreWalkbehinds = false;
            cSheriff.Baseline = 0;

            cSheriff.Loop = 1;
            ObjectOn (1); // walking sheriff object
            cSheriff.x = 206;
            cSheriff.y = 106;

            Wait (15);

            // Manual scaling was forced to 100 for the seated pose. It is switched off once he
            // stands so his walk scales with the area.
            cSheriff.ManualScaling = false;
            cSheriff.x = 204;
            cSheriff.y = 104;

            cSheriff.UnlockView ();
            cSheriff.ChangeView (137);

            Wait (20);

            cSheriff.Walk (172, 97, eNoBlock, eAnywhere);
            // Each WhileSheriffMoves blocks until that walk ends, so the second walk starts only
            // after the first finishes.
            WhileSheriffMoves ();

            cSheriff.Walk (76, 122, eNoBlock);
            WhileSheriffMoves ();

            Wait (10);

            cSheriff.Loop = 0;

            Wait (6);

            cSheriff.Loop = 2;

            Wait (15);

            // Returns the -10 X dialogue offset set in room_Load for the seated pose to 0 before
            // the standing sheriff speaks.
            ScriptManager._sm.addScriptEvent ("SetSheriffDialogueOffset", name, _dummyParam);

            cSheriff.SpeechViewN = 139;
            cEgo.FaceLocation (0, 114, eNoBlock);
            cSheriff.Say ("Why don't you keep an eye on the prisoner while I'm gone.");
            cSheriff.SpeechViewN = 138;

            Wait (5);

            cSheriff.Say ("I should be back by tomorrow morning.");

            cEgo.SpeechViewN = 142;

            Wait (5);

            cEgo.Say ("Actually-");

            cEgo.SpeechViewN = 4;

            cSheriff.Say ("That's the spirit. A real model citizen.");

            Wait (5);

            cSheriff.Loop = 0;

            Wait (6);

            cSheriff.FaceLocation (0, 114, eNoBlock);
            cSheriff.Walk (30, 144, eBlock, eAnywhere);
            // Room -1 takes the sheriff out of this room. From then on cSheriff.Room is not 16,
            // which stops room_RepExec's idle cycle and the exit StopMusic calls.
            cSheriff.ChangeRoom (-1);

            StopMusicInstant ();

            EnableRegion (1);

            RemoveWalkableArea (3);
            RemoveWalkableArea (4);
            RemoveWalkableArea (5);

            Wait (25);

            cPrisoner.Say ("Nice moves with the donut, man.");

            // With the sheriff gone, the chair and pen are baked into the background.
            oChair.MergeIntoBackground ();
            oPen.MergeIntoBackground ();

            GUIOn (0);
            GUIOn (1);

            EndCutscene ();

            PlayMusic (8);
        }
        EndMovePlayer ();
    }

    // This function is necessary because ScriptManager can only call functions that require parameters
    void SetSheriffDialogueOffset (System.Collections.Generic.List<string> prams) {
        // The list argument is ignored. The method only clears the sheriff's X dialogue offset.
        cSheriff.dialogueOffsetXProperty = 0f;
    }

    void oDonut_Look () {
        cEgo.FaceLocation (184, 88, eBlock);
        SayBg ("It's quite yummy lookin'.");
    }

    void oGapingHole_Look () {
        cEgo.FaceLocation (147, 79, eBlock);
        SayBg ("How did this get here?");
    }

    /// <summary>
    /// Same exit walk as room_LeaveLeft but without changing room. Music is stopped only while the
    /// sheriff is present, the same condition under which room_AfterFadeIn started it.
    /// </summary>
    void region1_WalksOnto () {
        cEgo.Walk (30, 144, eNoBlock, eAnywhere);
        Wait (30);

        if (cSheriff.Room == 16) {
            StopMusic ();
        }
    }
}
