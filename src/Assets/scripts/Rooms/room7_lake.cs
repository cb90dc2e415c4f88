//room7_lake.cs - 2D Engine Version

//Lake

public class room7_lake : RoomScriptBase
{
    #region Generated Script

    /// <summary>
    /// Both bubble objects are looked up by name in DirtyStart and stay null until it runs.
    /// room_RepExec reads their Animating flag on every tick, so DirtyStart must run before the
    /// first tick.
    /// </summary>
    private Object_o oEfish;
    private Object_o oEfish2;
    /// <summary>
    /// This is the object that the object-ID handlers reach with ID 0. Once the herbs are snipped,
    /// ObjectOff(0) hides it, and its Visible flag then selects the "don't need any more" replies.
    /// </summary>
    private Object_o oHerbs;

    /// <summary>
    /// Runs the base setup first, then resolves the three scene objects by their exact GameObject
    /// names. GameObject.Find returns null when no active object has that name, so a renamed or
    /// inactive object makes the chained GetComponent call throw here.
    /// </summary>
    public void DirtyStart()
    {
        base.DirtyStart();
        oEfish = UnityEngine.GameObject.Find("oEfish")
            .GetComponent<Object_o>();
        oEfish2 = UnityEngine.GameObject
            .Find("oEfish2").GetComponent<Object_o>();
        oHerbs = UnityEngine.GameObject.Find("oHerbs")
            .GetComponent<Object_o>();
    }

    /// <summary>
    /// Re-runs the name lookups, so the cached object references point at the current scene objects
    /// again.
    /// </summary>
    public void Reset()
    {
        DirtyStart();
    }

    /// <summary>
    /// Maps a hotspot ID to its look handler. ID 1 goes to hTree2_Look and ID 2 goes to
    /// hTree1_Look, and the other dispatchers below use the same pairing, so keep it consistent
    /// when adding hotspots. Any ID outside 1–7 falls through to Unhandled.
    /// </summary>
    public void LookH(int id)
    {
        //id = hotspot.ID
        switch (id)
        {
            case 1:
                hTree2_Look(); //pass id to more detailed event
                break;

            case 2:
                hTree1_Look();
                break;

            case 3:
                hBush_Look();
                break;

            case 4:
                hHerbs_Look();
                break;

            case 5:
                hLake_Look();
                break;

            case 6:
                hRock_Look();
                break;

            case 7:
                hPathLeft_Look();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// Only the path (7) and the lake (5) have a mode-9 action. Both are non-blocking walks, so
    /// control returns at once.
    /// </summary>
    public void Mode9H(int id)
    {
        //id = hotspot.ID
        switch (id)
        {
            case 7:
                hPathLeft_Mode9();
                break;

            case 5:
                hLake_Mode9();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// Each target handler checks UsedMode(USE) itself and calls Unhandled for any other mode.
    /// Dispatch alone does not guarantee a reply.
    /// </summary>
    public void InteractH(int id)
    {
        //id = hotspot.ID
        switch (id)
        {
            case 5:
                hLake_Interact();
                break;

            case 2:
                hTree1_Interact();
                break;

            case 1:
                hTree2_Interact();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// The lake, rock, herbs and bush have pick-up replies. The two trees (1, 2) and the path (7)
    /// go to Unhandled.
    /// </summary>
    public void PickUpH(int id)
    {
        //id = hotspot.ID
        switch (id)
        {
            case 5:
                hLake_PickUp();
                break;

            case 6:
                hRock_PickUp();
                break;

            case 4:
                hHerbs_PickUp();
                break;

            case 3:
                hBush_PickUp();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// Dispatch ignores the active item. Each handler compares cEgo.ActiveInventory itself, and it
    /// either replies, stays silent for the wrong mode, or calls Unhandled.
    /// </summary>
    public void UseInvH(int id)
    {
        //id = hotspot.ID
        switch (id)
        {
            case 3:
                hBush_UseInv();
                break;

            case 4:
                hHerbs_UseInv();
                break;

            case 5:
                hLake_UseInv();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// Only tree hotspot 2 handles mode 8, and hTree1_Mode8 answers only when the mode is MOVE.
    /// </summary>
    public void Mode8H(int id)
    {
        //id = hotspot.ID
        switch (id)
        {
            case 2:
                hTree1_Mode8();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// Object ID 0 is the herbs object, the same index that ObjectOff(0) hides once the herbs have
    /// been snipped.
    /// </summary>
    public void UseInvO(int id)
    {
        //id = object.ID
        switch (id)
        {
            case 0:
                oHerbs_UseInv();
                break;

            default:
                Unhandled();
                break;
        }
    }

    public void PickUpO(int id)
    {
        //id = object.ID
        switch (id)
        {
            case 0:
                oHerbs_PickUp();
                break;

            default:
                Unhandled();
                break;
        }
    }

    public void LookO(int id)
    {
        //id = object.ID
        switch (id)
        {
            case 0:
                oHerbs_Look();
                break;

            default:
                Unhandled();
                break;
        }
    }

    /// <summary>
    /// There is no default branch, so walking onto any region other than 1 does nothing at all
    /// instead of calling Unhandled.
    /// </summary>
    private void OverRegion(int id)
    {
        //id = region.ID
        switch (id)
        {
            case 1:
                region1_WalksOnto();
                break;
        }
    }


    #endregion

    /// <summary>
    /// The six fish and four bubble characters are re-initialised on every load. Their facing, idle
    /// views and timers are restored only when the player arrives from room 11.
    /// </summary>
    private void room_Load()
    {
        GBV.cFish1.DirtyStart();
        GBV.cFish2.DirtyStart();
        GBV.cFish3.DirtyStart();
        GBV.cFish4.DirtyStart();
        GBV.cFish5.DirtyStart();
        GBV.cFish6.DirtyStart();
        GBV.cBubble1.DirtyStart();
        GBV.cBubble2.DirtyStart();
        GBV.cBubble3.DirtyStart();
        GBV.cBubble4.DirtyStart();

        // This block runs only when the player arrives from room 11.
        if (cEgo.PreviousRoom == 11)
        {
            //Turn on IF:
            if (HasPlayerBeenInRoom(7))
            {
                // On this path the two GUIs are enabled only if HasPlayerBeenInRoom(7) is true.
                // room_FirstLoad turns on the same pair at the end of its own cutscene.
                GUIOn(0);
                GUIOn(1);
            }

            //Reposition Replay Character
            cEgo.x = -30;
            // This starts the player at the same off-screen-left spot room_FirstLoad uses.
            // room_AfterFadeIn then walks them in to (40,110).
            cEgo.y = 110;

            //Render Fish
            cFish1.FaceLocation(350, 297, eNoBlock);
            cFish2.FaceLocation(-100, 77, eNoBlock);
            cFish3.FaceLocation(350, 197, eNoBlock);
            cFish4.FaceLocation(-100, 77, eNoBlock);
            cFish5.FaceLocation(800, 197, eNoBlock);
            cFish6.FaceLocation(350, 197, eNoBlock);

            // Every fish shares view 45 and differs only by the second argument. room_RepExec
            // later swaps fish 1, 4 and 6 to other values of that argument when their timers
            // expire.
            cFish1.SetIdleView(45, 4);
            cFish2.SetIdleView(45, 7);
            cFish3.SetIdleView(45, 9);
            cFish4.SetIdleView(45, 11);
            cFish5.SetIdleView(45, 8);
            cFish6.SetIdleView(45, 10);

            //Render Bubbles
            cBubble1.FaceLocation(350, 297, eNoBlock);
            cBubble2.FaceLocation(-100, 77, eNoBlock);
            cBubble3.FaceLocation(350, 197, eNoBlock);
            cBubble4.FaceLocation(-100, 77, eNoBlock);

            cBubble1.SetIdleView(46, 3);
            cBubble2.SetIdleView(46, 4);
            cBubble3.SetIdleView(46, 5);
            cBubble4.SetIdleView(46, 6);

            // room_RepExec polls timers 10, 11 and 12. With these starting values, timer 12 (40)
            // expires first, then timer 10 (300), then timer 11 (550).
            SetTimer(1, 200);

            SetTimer(10, 300);

            SetTimer(11, 550);

            SetTimer(12, 40);
        }
    }


    /// <summary>
    /// This runs after the fade-in, and room_FirstLoad also calls it directly. The room-11 entry
    /// animation and walk sit inside a cutscene, and RoomHasFadedIn and the autosave run only after
    /// EndCutscene.
    /// </summary>
    private void room_AfterFadeIn()
    {
        //last room event
        StartCutscene(1);

        if (cEgo.PreviousRoom == 11)
        {
            // The bubble animation starts without blocking, so it keeps playing during the
            // blocking walk below. room_RepExec hides the object once the animation stops.
            oEfish2.SetView(45, 1);
            oEfish2.Visible = true;
            oEfish2.Animate(1, 10, eOnce, eNoBlock);
            Wait(20);
            // The walk uses eAnywhere, so it can start from the off-screen x of -30 set in
            // room_Load, which may lie outside the walkable area.
            cEgo.Walk(40, 110, eBlock, eAnywhere);
        }

        EndCutscene();

        //============ only custom code below ==============
        //==================================================
        RoomHasFadedIn();
        // The autosave comes after the cutscene has ended and the room has been marked as faded
        // in, so the saved state has no cutscene open.
        AutoSave(); //saves the game automatically
    }


    /// <summary>
    /// Marks the Room component as visited, then plays the opening cutscene. The player enters,
    /// chokes on the smell, retreats to (40,110) and comments. Clicks on the fish and bubble
    /// characters stay disabled from here on.
    /// </summary>
    private void room_FirstLoad()
    {
        //first player enter
        this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;

        //start of cutscene
        StartCutscene(1);

        // These ten characters are decoration. Making them unclickable lets clicks reach the lake
        // hotspot behind them.
        cFish1.Clickable = false;
        cFish2.Clickable = false;
        cFish3.Clickable = false;
        cFish4.Clickable = false;
        cFish5.Clickable = false;
        cFish6.Clickable = false;
        cBubble1.Clickable = false;
        cBubble2.Clickable = false;
        cBubble3.Clickable = false;
        cBubble4.Clickable = false;

        //Make region safe for later:
        DisableRegion(1);

        cEgo.x = -30;
        cEgo.y = 110;

        Wait(15);

        oEfish.SetView(45, 0);
        // The first bubble plays with eBlock, so the script waits for it and then hides it. The
        // second bubble starts without blocking, so it animates during the walk that follows.
        oEfish.Animate(0, 10, eOnce, eBlock);
        oEfish.Visible = false;

        oEfish2.SetView(45, 1);
        oEfish2.Visible = true;
        oEfish2.Animate(1, 10, eOnce, eNoBlock);

        cEgo.Walk(115, 110, eBlock, eAnywhere);
        // View 50 is the choking view that region1_WalksOnto also uses. View 3, set after the
        // wait, is the normal view that the leave and region code also restore.
        cEgo.ChangeView(50);
        cEgo.SetWalkSpeed(7, 2);
        cEgo.SayBackground("*choke*"); //festy's internal thought
        // This walk back to (40,110) is the same retreat point region1_WalksOnto uses when the
        // player wanders into the smell.
        cEgo.Walk(40, 110, eBlock, eAnywhere);
        cEgo.FaceLocation(344, 100, eBlock);

        oEfish2.Visible = false;

        Wait(60);

        cEgo.SetWalkSpeed(7, 2);
        cEgo.ChangeView(3);

        Wait(20);
        cEgo.Say("Holy crap!");
        Wait(20);
        cEgo.Say("Get a load of that smell!");

        // The region and the GUIs are turned back on before EndCutscene, so they are live as soon
        // as control returns.
        EnableRegion(1);
        GUIOn(0);
        GUIOn(1);

        // end of cutscene
        EndCutscene();

        //game first starts
        room_AfterFadeIn();
    }


    /// <summary>
    /// Both branches walk the player off to x = -30 and change to room 11. With the clothespin on,
    /// the player first steps to (40,110), plays loop 2 of view 53 backwards, restores speech view
    /// 4 and normal view 3, and clears the clothespin flag. The flag is cleared before leaving, so
    /// on return the smell checks apply again.
    /// </summary>
    private void room_LeaveLeft()
    {
        StartCutscene(1);

        if (!GBV._GBV.isFesterWearingClothespin)
        {
            cEgo.Walk(-30, 96, eBlock, eAnywhere);
            EndCutscene();
            StopMusic();
            cEgo.ChangeRoom(11);
        }
        else if (GBV._GBV.isFesterWearingClothespin)
        {
            // Unlike the other walks in this method, this one has no eAnywhere, so the path is
            // limited to the walkable area.
            cEgo.Walk(40, 110, eBlock);
            cEgo.FaceLocation(344, 100, eBlock);
            cEgo.LockView(53);
            cEgo.Animate(2, 4, eOnce, eBlock, eBackwards);
            cEgo.UnlockView();
            cEgo.SpeechViewN = 4;
            cEgo.ChangeView(3);
            // The flag is written through SetVariable using the field's path as a string, while
            // everywhere else it is read directly from GBV._GBV.
            SetVariable("GBV._GBV.isFesterWearingClothespin", false);
            cEgo.Walk(-30, 96, eBlock, eAnywhere);
            EndCutscene();
            StopMusic();
            cEgo.ChangeRoom(11);
        }

        EndCutscene();
    }


    /// <summary>
    /// Each timer branch resets its timer to 0 after it fires, so it runs once per SetTimer call in
    /// room_Load. The two checks at the end run after the timer branches on every tick.
    /// </summary>
    private void room_RepExec()
    {
        if (IsTimerExpired(10))
        {
            SetTimerInstantly(10, 0);
            cFish1.SetIdleView(45, 6);
        }

        if (IsTimerExpired(11))
        {
            // Fish 4 and 6 get new idle views, and the first bubble is made visible. If that
            // bubble is not animating at this moment, the check below hides it again in the same
            // tick.
            SetTimerInstantly(11, 0);
            cFish4.SetIdleView(45, 7);
            cFish6.SetIdleView(45, 5);

            oEfish.Visible = true;
        }

        if (IsTimerExpired(12))
        {
            SetTimerInstantly(12, 0);
            // This restarts the first bubble's animation without blocking. Visibility is left to
            // the other branches and the end-of-tick checks.
            oEfish.SetView(45, 0);
            oEfish.Animate(0, 10, eOnce, eNoBlock);
        }

        // Any eOnce animation on these two objects ends with the object hidden on the next tick
        // after it finishes, so callers only need to set Visible = true and start the animation.
        if (oEfish.Animating != true)
        {
            oEfish.Visible = false;
        }

        if (oEfish2.Animating != true)
        {
            oEfish2.Visible = false;
        }
    }


    /// <summary>
    /// The fish frames are set back to 0 on leaving, so each visit starts their animations from the
    /// first frame.
    /// </summary>
    private void room_Leave()
    {
        cFish1.Frame = 0;
        cFish2.Frame = 0;
        cFish3.Frame = 0;
        cFish4.Frame = 0;
        cFish5.Frame = 0;
        cFish6.Frame = 0;
    }


    private void hPathLeft_Look()
    {
        // The player faces a point far off-screen left, toward the path, before speaking.
        cEgo.FaceLocation(-300, 92, eBlock);
        SayBg("That's the way back to the plains.");
    }

    private void hLake_Look()
    {
        cEgo.FaceLocation(309, 99, eBlock);
        SayBg("I think I just figured out the most horrible imaginable way to die."
    	);
    }

    private void hRock_Look()
    {
        // The rock look uses a blocking Say for the first line and then a background line, with no
        // FaceLocation.
        cEgo.Say("I used to collect rocks as a kid.");
        SayBg("Thus the nickname 'Dumb As A Rock.'");
    }

    private void hTree1_Look()
    {
        cEgo.FaceLocation(115, 44, eBlock);
        cEgo.Say("All the years, all the smell...");
        SayBg("Must be tough being that tree.");
    }

    private void hTree2_Look()
    {
        cEgo.FaceLocation(2, 142, eBlock);

        cEgo.Say("Dry and old.");
        SayBg("Just like my grandma.");
    }

    private void hBush_Look()
    {
        cEgo.FaceLocation(324, 15, eBlock);
        SayBg("I can tell you that's a bush... and that's about it.");
    }

    private void hHerbs_Look()
    {
        cEgo.FaceLocation(320, 25, eBlock);
        SayBg("These must be the herbs the old man was talking about.");
    }

    private void hPathLeft_Mode9()
    {
        // A non-blocking walk to x = -50, past the -30 used for leaving, so control returns at
        // once.
        cEgo.Walk(-50, 105, eNoBlock);
    }

    private void hLake_Interact()
    {
        cEgo.FaceLocation(336, 104, eBlock);
    	SayBg("Yeah, sure! Let's go skinny dipping! The last one in the water is a rotten egg!");
    }

    /// <summary>
    /// Three outcomes depend on the clothespin flag and on progress. Without the clothespin, the
    /// smell blocks the action. With it, the player refuses once room 12 has been visited or iFish
    /// is held. Otherwise the player asks for a container. No fish is caught here; the catch
    /// happens only in hLake_UseInv with iJar.
    /// </summary>
    private void hLake_PickUp()
    {
        if (GBV._GBV.isFesterWearingClothespin == true)
        {
            // Either condition is enough. For example, a player holding iFish who has never been
            // in room 12 still gets the refusal.
            if ((HasPlayerBeenInRoom(12) == true) || (cEgo.HasInventory(iFish) == true))
            {
                cEgo.FaceLocation(328, 105, eBlock);

                SayBg("No way I'm going through the trouble of catching another one!");
            }
            else
            {
                // StartCutscene is called here without an argument, unlike the room events, which
                // pass 1.
                StartCutscene();

                cEgo.FaceLocation(328, 105, eBlock);
                cEgo.Say("You want me to catch one of those little bastards?");
                SayBg("Sure, but there's no way I'm carrying them around without a container!");

                EndCutscene();
            }
        }
        else if (GBV._GBV.isFesterWearingClothespin == false)
        {
            cEgo.FaceLocation(258, 105, eBlock);
            SayBg("The smell won't let me!");
        }
    }

    private void hRock_PickUp()
    {
        SayBg("I stopped collecting rocks at the age of seven. Sorry.");
    }

    private void hBush_UseInv()
    {
        // When the cutters are active but the mode is not USE, nothing happens, not even
        // Unhandled. Any other item goes to Unhandled.
        if ((cEgo.ActiveInventory) == iCutters)
        {
            //mode of using Scissors:
            if (UsedMode(USE))
            {
                SayBg("I've never been that good at bush shaping, sorry.");
            }
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// The outcome depends on whether the herbs object is still visible and whether the clothespin
    /// is on, and every branch needs UsedMode(USE). The cutters in any other mode produce no reply.
    /// The two invisible-herbs branches give the same reply, so only visibility matters once the
    /// herbs are gone.
    /// </summary>
    private void hHerbs_UseInv()
    {
        if ((cEgo.ActiveInventory) == iCutters)
        {
            if (oHerbs.Visible && (GBV._GBV.isFesterWearingClothespin == false) && UsedMode(USE))
            {
                cEgo.FaceLocation(344, 21, eBlock);
                SayBg("The smell won't let me!");
            }
            else if (oHerbs.Visible && (GBV._GBV.isFesterWearingClothespin == true) && UsedMode(USE))
            {
                // MovePlayer and the job call come before StartCutscene. They are closed in
                // reverse order at the end, EndCutscene first and then EndMovePlayer.
                MovePlayer(290, 48);
                MonkeyJob();
                StartCutscene(); //festy snips the leaves with clothespin on

                cEgo.FaceLocation(290, 1, eBlock);

                cEgo.LockView(72);
                Wait(20);

                // Each snip shows frame 1 of loop 3 of view 72 with sound 10 for 10 ticks, then
                // goes back to frame 0. It repeats three times, with pauses of 35, 45 and 25
                // ticks.
                cEgo.LockViewFrame(72, 3, 1);
                PlaySound(10);
                Wait(10);
                cEgo.LockViewFrame(72, 3, 0);

                Wait(35);

                cEgo.LockViewFrame(72, 3, 1);
                PlaySound(10);
                Wait(10);
                cEgo.LockViewFrame(72, 3, 0);

                Wait(45);

                cEgo.LockViewFrame(72, 3, 1);
                PlaySound(10);
                Wait(10);
                cEgo.LockViewFrame(72, 3, 0);

                Wait(25);

                // Hiding object 0 before adding iHerbs makes every later herb action take the
                // Visible == false branch, so the herbs can be collected only once.
                ObjectOff(0);
                cEgo.AddInventory(iHerbs);

                cEgo.UnlockView();
                SayBg("That should do it.");

                EndCutscene();
                EndMovePlayer();
            }
            else if ((oHerbs.Visible == false) && (GBV._GBV.isFesterWearingClothespin == false) && UsedMode(USE))
            {
                cEgo.FaceLocation(320, 25, eBlock);
                SayBg("I don't think I need anymore of those.");
            }
            else if ((oHerbs.Visible == false) && (GBV._GBV.isFesterWearingClothespin == true) && UsedMode(USE))
            {
                cEgo.FaceLocation(320, 25, eBlock);
                SayBg("I don't think I need anymore of those.");
            }
        }
        else
        {
            Unhandled();
        }
    }

    private void hLake_Mode9()
    {
        cEgo.Walk(245, 104, eNoBlock);
    }

    /// <summary>
    /// Only iJar, iPill and iFish get replies, and only in USE mode. Any other item goes to
    /// Unhandled. The jar catches a fish only with the clothespin on, and the catch swaps iJar for
    /// iFish partway through the cutscene.
    /// </summary>
    private void hLake_UseInv()
    {
        //if ActiveInventory == inventory item then
        //===================================================

        if ((cEgo.ActiveInventory) == iJar)
        {
            if ((UsedMode(USE) == true) && (GBV._GBV.isFesterWearingClothespin == true))
            {
                // The player is moved to (258,105), the same spot the no-clothespin reply faces,
                // before the cutscene opens.
                MovePlayer(258, 105);
                MonkeyJob();

                StartCutscene(1);

                cEgo.FaceLocation(368, 108, eBlock);
                Wait(20);

                // The two GUIs stay off for the whole catch and are turned back on just before
                // EndCutscene.
                GUIOff(0);
                GUIOff(1);
                Wait(35);

                cEgo.Say("Right!");
                Wait(10);
                cEgo.SpeechViewN = 56;
                cEgo.Say("One of you little bastards is coming with me!");

                Wait(25);

                cEgo.LockView(57);
                cEgo.Animate(0, 7, eOnce, eBlock);

                Wait(30);

                cEgo.LockView(59);
                cEgo.Animate(0, 5, eOnce, eBlock);

                cEgo.SpeechViewN = 60;

                //Festy - modified offy so talking doesn't go below the butt sticking out of the bush
                cEgo.dialogueOffsetYProperty = 36;
                // These offsets are set back to 54 and 0 before the "Ow" lines. Any new exit from
                // this sequence must restore them too.
                cEgo.dialogueOffsetXProperty = 6;

                Wait(30);

                cEgo.Say("Piece of cake...");
                cEgo.Say("Shouldn't take more than five minutes!");

                Wait(25);

                // Objects 3 and 4 are shown and hidden in a fixed order around the wait of 100.
                // The player is repositioned to (272,105) while object 4 is on.
                ObjectOn(3);

                Wait(60);

                ObjectOn(4);

                cEgo.x = 272;
                cEgo.y = 105;

                cEgo.LockView(61);
                cEgo.SpeechViewN = 62;
                Wait(100);

                ObjectOff(4);

                Wait(25);

                ObjectOff(3);

                cEgo.Animate(0, 5, eOnce, eBlock);

                Wait(25);

                cEgo.Say("AAARGH!");

                cEgo.Animate(0, 5, eOnce, eBlock);
                cEgo.SpeechViewN = 63;
                Wait(15);

                cEgo.Say("How dare you think you're smarter than me!?");

                cEgo.LockView(64);
                cEgo.Animate(0, 6, eOnce, eBlock);
                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);
                Wait(15);

                cEgo.Say("Stop farting at my face!!");

                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);
                cEgo.LockView(64);
                cEgo.Animate(0, 6, eOnce, eBlock);
                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);
                Wait(15);
                cEgo.Say("I'll spend the whole day here if I have to!!");

                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);
                cEgo.LockView(64);
                cEgo.Animate(0, 6, eOnce, eBlock);
                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);
                cEgo.SpeechViewN = 62;

                Wait(20);

                cEgo.Say("Gaaahhh!!");

                cEgo.SpeechViewN = 63;
                cEgo.Say("This damn clothespin!");

                cEgo.Say("I can't feel my nose anymore!");

                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);

                cEgo.Say("By now, the smell's probably all over my clothes too!");
                cEgo.Say("Permanently!");

                cEgo.LockView(61);
                cEgo.Animate(0, 5, eOnce, eBlock);

                Wait(20);
                cEgo.Say("I hate you!");
                cEgo.Say("Each and every one of you!!");

                Wait(30);

                cEgo.SpeechViewN = 62;
                cEgo.Say("NYAARGH!!");

                Wait(15);

                // The jar is swapped for the fish here. After this, hLake_PickUp takes its "not
                // another one" branch, and this method's iJar branch can no longer be reached.
                cEgo.LoseInventory(iJar);
                cEgo.AddInventory(iFish);

                cEgo.LockView(65);
                cEgo.Animate(0, 7, eOnce, eBlock);

                cEgo.SpeechViewN = 66;
                Wait(15);

                cEgo.Say("Well, I'll be damned.");

                //loop of triumph!
                Wait(25);

                // The two frames of view 66 alternate while x drops by 4 each time, 272 → 268 →
                // 264 → 260 → 256, which shuffles the player left without a walk.
                cEgo.LockViewFrame(66, 1, 0);
                cEgo.x = 268;

                Wait(12);

                cEgo.LockViewFrame(66, 0, 0);
                cEgo.x = 264;

                Wait(12);

                cEgo.LockViewFrame(66, 1, 0);
                cEgo.x = 260;

                Wait(12);

                cEgo.LockViewFrame(66, 0, 0);
                cEgo.x = 256;

                Wait(20);

                cEgo.LockView(67);
                cEgo.Animate(0, 5, eOnce, eBlock);
                cEgo.LockView(68);
                cEgo.Animate(0, 3, eOnce, eBlock);

                cEgo.dialogueOffsetYProperty = 54; //festy - restored to normal for following paragraph
                cEgo.dialogueOffsetXProperty = 0; //festy - restored to normal for following paragraph

                Wait(35);

                cEgo.SpeechViewN = 69; //lost butt muscle
                cEgo.Say("Ow, ow, ow, ow.");

                Wait(35);

                // The sound is played with this room object's name as its argument, unlike the
                // numbered PlaySound calls elsewhere.
                GBV._GBV.aBackbreak.Play(this.gameObject.name);

                cEgo.Animate(2, 5, eOnce, eBlock);

                Wait(25);

                cEgo.SpeechViewN = 70; //double backbreak
                cEgo.Say("YEOUCH!!");

                // Speech view 55, the unlocked view and loop 2 restore the player's normal state
                // before control returns. The herb-pull cutscene uses the same speech view 55.
                cEgo.SpeechViewN = 55;
                cEgo.UnlockView();
                cEgo.Loop = 2;

                Wait(20);

                GUIOn(0);
                GUIOn(1);

                EndCutscene();
                EndMovePlayer();
            }
            else if (((UsedMode(USE) == true)) && (GBV._GBV.isFesterWearingClothespin == false))
            {
                cEgo.FaceLocation(258, 105, eBlock);
                SayBg("The smell won't let me!");
            }
        }
        else if ((cEgo.ActiveInventory) == iPill)
        {
            if (UsedMode(USE))
            {
                SayBg("I don't think that would have much effect.");
            }
        }
        else if ((cEgo.ActiveInventory) == iFish)
        {
            if (UsedMode(USE))
            {
                SayBg("No! The little bastard's doing just fine in that jar.");
            }
        }
        else
        {
            Unhandled();
        }
    }

    private void hTree1_Mode8()
    {
        // Only MOVE mode gets a reply, and any other mode goes to Unhandled.
        if (UsedMode(MOVE))
        {
            SayBg("Aren't you over-estimating my strength a bit?");
        }
        else
        {
            Unhandled();
        }
    }

    private void hTree1_Interact()
    {
        if (UsedMode(USE))
        {
            cEgo.FaceLocation(115, 44, eBlock);
            SayBg("I'm not in the mood for climbing.");
        }
        else
        {
            Unhandled();
        }
    }

    private void hTree2_Interact()
    {
        if (UsedMode(USE))
        {
            cEgo.FaceLocation(2, 142, eBlock);
            SayBg("You want me to climb it or somethin'? Ain't gonna happen.");
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// With the clothespin on, the player strains at the herbs but never gets them. Only the
    /// cutters, through the use-inventory handlers, add iHerbs. With the herbs gone, both flag
    /// states give the same reply.
    /// </summary>
    private void hHerbs_PickUp()
    {
        if ((oHerbs.Visible == true) && (GBV._GBV.isFesterWearingClothespin == false))
        {
            cEgo.FaceLocation(344, 21, eBlock);
            SayBg("The smell won't let me!");
        }
        else if ((oHerbs.Visible == true) && (GBV._GBV.isFesterWearingClothespin == true))
        {
            MovePlayer(290, 48);
            MonkeyJob();
            StartCutscene(); //herb leaves are haaaaard to pull off

            cEgo.FaceLocation(290, 1, eBlock);
            // The frame is locked to frame 0 of the snipping view, with speech view 72, so the
            // player is shown in the reaching pose while grunting.
            cEgo.LockViewFrame(72, 3, 0);

            cEgo.SpeechViewN = 72;

            Wait(50);

            cEgo.Say("HNNGGH!");

            Wait(45);

            cEgo.Say("HNNNGGGH!!");

            Wait(35);
            cEgo.SpeechViewN = 55;
            cEgo.UnlockView();

            Wait(25);
            SayBg("Hmmm... They're surprisingly stubborn. I can't seem to pull them off.");

            EndCutscene();
            EndMovePlayer();
        }
        else if ((oHerbs.Visible == false) && (GBV._GBV.isFesterWearingClothespin == false))
        {
            cEgo.FaceLocation(320, 25, eBlock);
            SayBg("I don't think I need anymore of those.");
        }
        else if ((oHerbs.Visible == false) && (GBV._GBV.isFesterWearingClothespin == true))
        {
            cEgo.FaceLocation(320, 25, eBlock);
            SayBg("I don't think I need anymore of those.");
        }
        else
        {
            Unhandled();
        }
    }

    private void hBush_PickUp()
    {
        cEgo.FaceLocation(324, 15, eBlock);
        SayBg("I don't think I need leaves.");
    }

    /// <summary>
    /// Unlike hHerbs_UseInv, anything other than the cutters in USE mode goes to Unhandled here,
    /// including the cutters in another mode. With the clothespin on, the snip sequence and result
    /// are the same as the hotspot version.
    /// </summary>
    private void oHerbs_UseInv()
    {
        if (((cEgo.ActiveInventory) == iCutters) && UsedMode(USE))
        {
            if (oHerbs.Visible == true)
            {
                if (GBV._GBV.isFesterWearingClothespin == false)
                {
                    cEgo.FaceLocation(344, 21, eBlock);
                    SayBg("The smell won't let me!");
                }
                else if (GBV._GBV.isFesterWearingClothespin == true)
                {
                    MovePlayer(290, 48);
                    MonkeyJob();

                    //mode of using Scissors:
                    StartCutscene(); //festy snips the leaves with clothespin on

                    cEgo.FaceLocation(290, 1, eBlock);

                    cEgo.LockView(72);
                    Wait(20);

                    cEgo.LockViewFrame(72, 3, 1);
                    PlaySound(10);
                    Wait(10);
                    cEgo.LockViewFrame(72, 3, 0);

                    Wait(35);

                    cEgo.LockViewFrame(72, 3, 1);
                    PlaySound(10);
                    Wait(10);
                    cEgo.LockViewFrame(72, 3, 0);

                    Wait(45);

                    cEgo.LockViewFrame(72, 3, 1);
                    PlaySound(10);
                    Wait(10);
                    cEgo.LockViewFrame(72, 3, 0);

                    Wait(25);

                    // As in the hotspot version, hiding object 0 and adding iHerbs together keep
                    // the herbs from being taken a second time.
                    ObjectOff(0);
                    cEgo.AddInventory(iHerbs);

                    cEgo.UnlockView();
                    SayBg("That should do it.");

                    EndCutscene();
                    EndMovePlayer();
                }
            }
            else if (oHerbs.Visible == false)
            {
                cEgo.FaceLocation(320, 25, eBlock);
                SayBg("I don't think I need anymore of those.");
            }
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// This is the object-click counterpart of hHerbs_PickUp and gives the same replies in the same
    /// states.
    /// </summary>
    private void oHerbs_PickUp()
    {
        if (oHerbs.Visible == true)
        {
            if (GBV._GBV.isFesterWearingClothespin == false)
            {
                cEgo.FaceLocation(344, 21, eBlock);
                SayBg("The smell won't let me!");
            }
            else if (GBV._GBV.isFesterWearingClothespin == true)
            {
                MovePlayer(290, 48);
                MonkeyJob();

                StartCutscene(); //herb leaves are haaaaard to pull off

                cEgo.FaceLocation(290, 1, eBlock);
                cEgo.LockViewFrame(72, 3, 0);

                cEgo.SpeechViewN = 72;

                Wait(50);

                cEgo.Say("HNNGGH!");

                Wait(45);

                cEgo.Say("HNNNGGGH!!");

                Wait(35);
                cEgo.SpeechViewN = 55;
                cEgo.UnlockView();

                Wait(25);
                SayBg("Hmmm... They're surprisingly stubborn. I can't seem to pull them off.");

                EndCutscene();
                EndMovePlayer();
            }
        }
        else if (oHerbs.Visible == false)
        {
            cEgo.FaceLocation(320, 25, eBlock);
            SayBg("I don't think I need anymore of those.");
        }
        else
        {
            Unhandled();
        }
    }

    private void oHerbs_Look()
    {
        cEgo.FaceLocation(320, 25, eBlock);
        SayBg("These must be the herbs the old man was talking about.");
    }

    /// <summary>
    /// This runs only when the clothespin is off. A counter from 0 to 6 picks a choking sound, then
    /// the player retreats to (40,110), faces the lake and says a matching line. Each visit moves
    /// the counter up by one, and 6 wraps back to 0. For example, with a counter of 3 the player
    /// says "*gag*", retreats, says "That smell is out of this world!!" and the counter becomes 4.
    /// A value outside 0–6 matches neither chain, so nothing is said and the counter stays put.
    /// </summary>
    private void region1_WalksOnto()
    {
        if (GBV._GBV.isFesterWearingClothespin == false)
        {
            StartCutscene();
            // View 50 is the choking view. It is replaced by normal view 3 only after the retreat
            // and a 40-tick wait.
            cEgo.ChangeView(50);

            if (GBV._GBV.room7_timesWalkedIntoSmell == 0)
            {
                SayBg("*bleurgh*");
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 1)
            {
                SayBg("*gasp*");
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 2)
            {
                SayBg("*choke*");
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 3)
            {
                SayBg("*gag*");
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 4)
            {
                SayBg("*puke*");
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 5)
            {
                SayBg("*cough*");
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 6)
            {
                SayBg("*gag*");
            }

            // The retreat walk blocks, so the second line and the counter update wait until the
            // player is back at (40,110).
            cEgo.Walk(40, 110, eBlock);
            cEgo.FaceLocation(344, 100, eBlock);

            Wait(40);

            cEgo.ChangeView(3);
            Wait(20);

            // The counter is read again here rather than stored, so the second chain picks the
            // branch matching the first. Each branch writes the next value only after its line.
            if (GBV._GBV.room7_timesWalkedIntoSmell == 0)
            {
                SayBg("That smell is unbelieveable!");
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 1);
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 1)
            {
                SayBg("How can anything smell that bad!?");
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 2);
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 2)
            {
                SayBg("Oh my gosh!");
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 3);
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 3)
            {
                SayBg("That smell is out of this world!!");
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 4);
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 4)
            {
                SayBg("Stop doing that!");
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 5);
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 5)
            {
                SayBg("A smell like that could kill someone!");
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 6);
            }
            else if (GBV._GBV.room7_timesWalkedIntoSmell == 6)
            {
                SayBg("I think I'm going to cry!");
                // The seventh visit sets the counter back to 0, so the reactions cycle from the
                // start.
                SetVariable("GBV._GBV.room7_timesWalkedIntoSmell", 0);
            }

            EndCutscene();
        }
    }
}
