/*
 * Runs the alley room: the engine passes a clicked hotspot or object id to one of the public
 * dispatch methods, which switches on it to a private handler and sends any unlisted id to
 * base.Unhandled. room_Load places the beggar and the cat and opens or closes walkable areas from
 * flags in GBV._GBV. room_AfterFadeIn walks the player in and, once only, plays the beggar's
 * introduction before starting his dialog. oClothes is looked up in DirtyStart and read by
 * room_Load and the clothes handlers, so DirtyStart must run before them. Leaving left hands the
 * cat to room 8 through the room10_catLeaveLeft flag, which room_Leave reads and clears.
 */
using UnityEngine;

public class room10_alley : RoomScriptBase
{
    /// <summary>
    /// Clothes object; its Visible state also decides whether walkable area 3 is blocked.
    /// </summary>
    Object_o oClothes;
    
    
    public room10_alley() : base()
    {
    }
    
    
    public void DirtyStart()
    {
        base.DirtyStart();
        this.oClothes = GameObject.Find("oClothes").GetComponent<Object_o>();
    }
    
    
    /// <summary>
    /// Reset only repeats the setup, so the clothes reference is fetched again.
    /// </summary>
    public void Reset()
    {
        this.DirtyStart();
    }
    
    
    #region "Hotspot Procedures"

    /// <summary>
    /// Hotspot ids do not follow the barrel numbers: id 3 opens Barrels 5 and id 4 opens Barrels 3,
    /// so check the comment on each case before adding one.
    /// </summary>
    public void LookH(int id)
    {
        switch (id)
        {
            case 1:  // Path Left
                this.hPathLeft_Look();
                break;

            case 2:  // Barrels 1
                this.hBarrels1_Look();
                break;

            case 3:  // Barrels 5
                this.hBarrels5_Look();
                break;

            case 4:  // Barrels 3
                this.hBarrels3_Look();
                break;

            case 5:  // Barrels 2
                this.hBarrels2_Look();
                break;

            case 6:  // Barrels 4
                this.hBarrels4_Look();
                break;

            case 7:  // Crates
                this.hCrates_Look();
                break;

            case 8:  // Sacks
                this.hSacks_Look();
                break;

            case 9:  // Hanging Clothes
                this.hHangingClothes_Look();
                break;

            case 10: // Hooks
                this.hHooks_Look();
                break;

            default:
                base.Unhandled();
                break;

        }

    }
    
    /// <summary>
    /// Only the left path (id 1) has a handler; every other id falls through to base.Unhandled.
    /// </summary>
    public void Mode9H(int id)
    {
        switch (id)
        {
            case 1:  // Path Left
                this.hPathLeft_Mode9();
                break;

            default:
                base.Unhandled();
                break;

        }

    }
    
    /// <summary>
    /// Handles only the crates and barrels (ids 2 to 7). Each handler then checks UsedMode(OPEN)
    /// itself, so any other mode on those hotspots also ends in base.Unhandled.
    /// </summary>
    public void Mode8H(int id)
    {
        switch (id)
        {
            case 7:  // Crates
                this.hCrates_Mode8();
                break;

            case 2:  // Barrels 1
                this.hBarrels1_Mode8();
                break;

            case 5:  // Barrels 2
                this.hBarrels2_Mode8();
                break;

            case 4:  // Barrels 3
                this.hBarrels3_Mode8();
                break;

            case 6:  // Barrels 4
                this.hBarrels4_Mode8();
                break;

            case 3:  // Barrels 5
                this.hBarrels5_Mode8();
                break;

            default:
                base.Unhandled();
                break;

        }

    }
    
    /// <summary>
    /// The crates (id 7) and the sacks (id 8) have no pick-up handler and get the default response.
    /// </summary>
    public void PickUpH(int id)
    {
        switch (id)
        {
            case 2:  // Barrels 1
                this.hBarrels1_PickUp();
                break;

            case 5:  // Barrels 2
                this.hBarrels2_PickUp();
                break;

            case 4:  // Barrels 3
                this.hBarrels3_PickUp();
                break;

            case 6:  // Barrels 4
                this.hBarrels4_PickUp();
                break;

            case 3:  // Barrels 5
                this.hBarrels5_PickUp();
                break;

            case 9:  // Hanging Clothes
                this.hHangingClothes_PickUp();
                break;

            case 10: // Hooks
                this.hHooks_PickUp();
                break;

            default:
                base.Unhandled();
                break;

        }

    }
    #endregion
    
    #region "Object Procedures"

    /// <summary>
    /// Object ids start at 0, unlike hotspot ids; the clothes are object 0.
    /// </summary>
    public void LookO(int id)
    {
        switch (id)
        {
            case 0:  // Clothes
                this.oClothes_Look();
                break;


            default:
                base.Unhandled();
                break;

        }

    }
    
    public void PickUpO(int id)
    {
        switch (id)
        {
            case 0:  // Clothes
                this.oClothes_PickUp();
                break;


            default:
                base.Unhandled();
                break;

        }

    }
    #endregion
    
    /// <summary>
    /// The first visit marks the room as visited and runs the fade-in logic directly, so the intro
    /// walk and the beggar scene also play on the first entry.
    /// </summary>
    void room_FirstLoad()
    {
        this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        this.room_AfterFadeIn();
    }
    
    
    /// <summary>
    /// The player always starts off-screen at (-25, 120), and room_AfterFadeIn walks them in from
    /// there.
    /// </summary>
    void room_Load()
    {
        GBV.cCat.DirtyStart();
        this.cEgo.x = -25;
        this.cEgo.y = 120;
        
        // The beggar is placed only while photoPuzzleProgression is 3 and the bouncer has asked
        // for ID. Both GUIs are turned off until the introduction in room_AfterFadeIn has played.
        if ((GBV._GBV.photoPuzzleProgression == 3) 
                    && GBV._GBV.hasBouncerAskedForID)
        {
            this.cBeggar.ChangeRoom(10);
            this.cBeggar.x = 87;
            this.cBeggar.y = 121;
            this.cBeggar.Baseline = 1;
            this.cBeggar.SetSolid();
            
            if (!(GBV._GBV.room10_hasPlayerTalkedToBeggar))
            {
                this.GUIOff(0);
                this.GUIOff(1);
            }
        }
        
        // While the clothes are still hanging, walkable area 3 stays blocked; oClothes_PickUp
        // restores it once they are hidden.
        if (this.oClothes.Visible)
        {
            this.RemoveWalkableArea(3);
        }
        
        // The cat's placement depends on where cDoggie is, not on the cat itself. If cDoggie is in
        // room 3, the cat is set up at (230, 125) and area 2 is removed. In every other case the
        // cat goes to room -1 and area 2 is restored.
        if ((IOManager.characterCurrentRoom("cDoggie") == 3))
        {
            this.cCat.ChangeRoom(10);
            this.cCat.UnlockView();
            this.cCat.ChangeView(75);
            this.cCat.ManualScaling = true;
            this.cCat.Scaling = 100;
            this.cCat.x = 230;
            this.cCat.y = 125;
            this.cCat.Loop = 2;
            this.cCat.SetIdleView(74, 0);
            this.cCat.Baseline = 1;
            this.RemoveWalkableArea(2);
        }
        else if ((IOManager.characterCurrentRoom("cDoggie") != 3))
        {
            this.cCat.ChangeRoom(-1);
            this.RestoreWalkableArea(2);
        }
        
    }
    
    
    /// <summary>
    /// Whatever branch runs, the method always ends with EndCutscene, RoomHasFadedIn and AutoSave.
    /// </summary>
    void room_AfterFadeIn()
    {
        this.StartCutscene(1);
        this.cEgo.Walk(41, 123, eBlock, eAnywhere);
        
        // Idle view 83 is the one room_RepExec checks for its background cough.
        if (GBV._GBV.room10_hasPlayerTalkedToBeggar)
        {
            this.cBeggar.SetIdleView(83, 1);
        }
        
        // Got to be safe.
        if ((this.cCat.Room == 10))
        {
            this.catFollowing(false);
        }
        
        // The scene plays only with progression 3, the bouncer's request made and no talk yet. The
        // progression is raised to 4 straight away, and later visits skip it because the talked
        // flag is set near the end.
        if (((GBV._GBV.photoPuzzleProgression == 3) 
                    && (!(GBV._GBV.room10_hasPlayerTalkedToBeggar) 
                    && GBV._GBV.hasBouncerAskedForID)))
        {
            this.SetVariable("GBV._GBV.photoPuzzleProgression", 4);
            
            this.cBeggar.SetIdleView(-1, 0);
            
            this.Wait(20);
            
            this.cBeggar.Say("Hi!");
            this.cBeggar.LockView(84);
            
            this.Wait(70);

            this.cEgo.Say("Uh... hi?");
            
            this.Wait(20);
            
            this.cBeggar.Say("How ya doin\'!?");
            
            this.Wait(70);

            this.cEgo.Say("Uh...");
            
            this.Wait(10);
            
            this.cEgo.FaceLocation(20, 500, eBlock);
            
            this.Wait(7);
            
            this.cEgo.FaceLocation(0, 92, eBlock);
            
            this.Wait(20);
            
            this.cEgo.FaceLocation(20, 500, eBlock);
            
            this.Wait(7);
            
            this.cEgo.FaceLocation(300, 92, eBlock);
            
            this.Wait(50);
            
            // The speech view is changed for this one line and set back to 4, so later lines use
            // the usual view.
            this.cEgo.SpeechViewN = 29;
            this.cEgo.Say("Fine... I guess?");
            this.cEgo.SpeechViewN = 4;
            
            this.Wait(15);
            
            this.cBeggar.LockView(81);
            
            this.cBeggar.Say("Ah, how delightful.");
            
            this.Wait(30);
            
            this.cBeggar.SpeechViewN = 86;
            this.cBeggar.Say("As for me... I\'m doing swell also!");
            
            this.Wait(25);
            
            this.cBeggar.SpeechViewN = 82;
            this.cBeggar.Say("Ah, yes.");
            
            this.Wait(7);
            
            this.cBeggar.SpeechViewN = 86;
            // The line is said in the background while the repeating, non-blocking animation runs.
            // The Wait(42) that follows lets the line be cut off before the cough.
            this.cBeggar.SayBackground("Never felt bett-");
            this.cBeggar.LockView(82);
            this.cBeggar.Animate(0, 5, eRepeat, eNoBlock);

            this.Wait(42);
            
            this.cBeggar.SpeechViewN = 85;
            this.cBeggar.LockView(81);
            this.cBeggar.Say("*COUGH-GAGGETY-SNEEZE*");
            
            this.cBeggar.SpeechViewN = 82;
            this.cBeggar.Say("*cough*");
            
            this.Wait(20);
            
            this.cBeggar.Say("Ahem.");
            
            this.Wait(5);
            
            this.cBeggar.Say("Sorry \'bout that.");
            this.cBeggar.Say("New in town?");

            this.Wait(25);
            
            this.cEgo.Say("Is it that obvious?");
            
            this.Wait(25);
            
            this.cBeggar.Say("I\'ll say this and I\'ll say this only once:");
            
            this.cBeggar.SpeechViewN = 86;
            this.cBeggar.Say("You won\'t find a person trustworthier than me in this here town.");
            
            this.cBeggar.SpeechViewN = 82;
            this.cBeggar.Say("No sirree!");
            this.cBeggar.SpeechViewN = 86;
            this.cBeggar.Say("One might even say you\'re a very lucky man to have walked into this alley!");
            
            this.cBeggar.SpeechViewN = 82;
            this.cBeggar.Say("Ah, yes. I already sense a connection between us.");
            
            this.cBeggar.Say("A connection of trust.");
            
            this.Wait(10);
            
            this.cBeggar.Say("That\'s what all good friendships are based on - trust!");
            
            this.cBeggar.SpeechViewN = 86;
            this.cBeggar.Say("And you\'re not going to find a friend better than me in this town.");
            
            this.cBeggar.SpeechViewN = 82;
            this.cBeggar.Say("No sirree!");
            
            this.Wait(70);
            
            this.cEgo.SpeechViewN = 30;
            this.cEgo.Say("Right, okay...");
            this.cEgo.UnlockView();
            this.Wait(10);
            
            // The flag is set before the dialog starts, so a later load shows the idle view
            // instead of the introduction.
            this.SetVariable("GBV._GBV.room10_hasPlayerTalkedToBeggar", true);
            
            this.cBeggar.UnlockView();
            
            this.Wait(1);
            
            // If the cat is out of play (room -1), dialog option 6 is switched off before the
            // dialog opens.
            if ((this.cCat.Room == -1))
            {
                this.dBeggar.SetOptionState(6, eOptionOff);
            }
            
            this.dBeggar.StartDialog();
        }
        
        this.EndCutscene();
        this.RoomHasFadedIn();
        this.AutoSave();
    }
    
    
    /// <summary>
    /// Both branches end in room 8. When the cat follows, its walk does not block, so it moves
    /// alongside the player's blocking walk. The exit is recorded in room10_catLeaveLeft rather
    /// than by moving the cat here.
    /// </summary>
    void room_LeaveLeft()
    {
        this.StartCutscene(1);
        
        if (!GBV._GBV.isCatFollowing)
        {
            this.cEgo.Walk(-25, 120, eBlock, eAnywhere);
            this.cEgo.ChangeRoom(8);
        }
        else if (GBV._GBV.isCatFollowing)
        {
            this.cCat.Walk(-25, 120, eNoBlock, eAnywhere);
            this.cEgo.Walk(-25, 120, eBlock, eAnywhere);

            this.Wait(20);
            
            this.SetVariable("GBV._GBV.room10_catLeaveLeft", true);
            this.cEgo.ChangeRoom(8);
        }

        this.EndCutscene();
    }
    
    
    /// <summary>
    /// This reads the flag set in room_LeaveLeft, moves the cat to room 8 and clears the flag so
    /// the next exit starts clean. catFollowing(false) is called after the move.
    /// </summary>
    void room_Leave()
    {
        if (GBV._GBV.room10_catLeaveLeft)
        {
            this.cCat.ChangeRoom(8);
            this.SetVariable("GBV._GBV.room10_catLeaveLeft", false);
            this.catFollowing(false);
        }

        // Once the player holds the ID card, the beggar is taken out of play (room -1) on leaving.
        if (this.cEgo.HasInventory(iIDCard))
        {
            this.cBeggar.ChangeRoom(-1);
        }

    }
    
    
    /// <summary>
    /// Runs repeatedly: a following cat that is standing still in this room keeps turning to face
    /// the player.
    /// </summary>
    void room_RepExec()
    {
        if (GBV._GBV.isCatFollowing && !this.cCat.Moving && this.cCat.Room == 10)
        {
            this.cCat.FaceCharacter(this.cEgo, eNoBlock);
        }
        
        // The background cough fires only when all of these hold: the beggar is in room 10 using
        // view 83, on loop 0 and frame 7, and the player's view is not VIEW4.ID.
        if (IOManager.characterCurrentRoom("cBeggar") == 10 && this.cBeggar.View == 83 && this.cBeggar.Frame == 7 && this.cBeggar.Loop == 0 && this.cEgo.View != VIEW4.ID)
        {
            this.cBeggar.SayBackground("*COUGH-COUGH*");
        }
    }
    
    #region  "Hotspot Functions"    
        
    private void hPathLeft_Look()
    {
        this.cEgo.FaceLocation(-200, 101, eBlock);
        this.SayBg("That\'s where I came from.");
    }
    
    private void hCrates_Look()
    {
        this.cEgo.FaceLocation(297, 120, eBlock);
        this.SayBg("Just some unimportant, wooden crates.");
    }
    
    private void hBarrels1_Look()
    {
        this.cEgo.FaceLocation(34, 134, eBlock);
        this.SayBg("Meaningless barrels.");
    }
    
    private void hBarrels2_Look()
    {
        this.cEgo.FaceLocation(122, 74, eBlock);
        this.SayBg("Awww, look at that cute little barrel.");
    }
    
    private void hBarrels3_Look()
    {
        this.cEgo.FaceLocation(80, 72, eBlock);
        this.SayBg("Anyone can see a mile away that these barrels are of no importance.");
    }
    
    private void hBarrels4_Look()
    {
        this.cEgo.FaceLocation(250, 141, eBlock);
        this.SayBg("Gosh, that barrel sure looks empty.");
    }
    
    private void hBarrels5_Look()
    {
        this.cEgo.FaceLocation(4, 67, eBlock);
        this.SayBg("Just regular, wooden barrels.");
    }
    
    private void hHangingClothes_Look()
    {
        this.cEgo.FaceLocation(207, 15, eBlock);
        this.SayBg("Nifty.");
    }
    
    private void hHooks_Look()
    {
        this.cEgo.FaceLocation(300, 17, eBlock);
        this.SayBg("Extraordinarily ordinary hooks. Yawn.");
    }
    
    /// <summary>
    /// This is the only look handler here that uses a blocking Say followed by SayBg.
    /// </summary>
    private void hSacks_Look()
    {
        this.cEgo.FaceLocation(28, 30, eBlock);
        this.cEgo.Say("Just a bunch of dirty sacks that I don\'t need.");
        this.SayBg("Dirty sacks... Hmmm. Ewww.");
    }
    
    /// <summary>
    /// The walk does not block and targets a point far left of the screen.
    /// </summary>
    private void hPathLeft_Mode9()
    {
        this.cEgo.Walk(-300, 148, eNoBlock);
    }
    
    /// <summary>
    /// Each Mode8 handler answers only the OPEN mode and sends any other mode in this group to
    /// base.Unhandled.
    /// </summary>
    private void hCrates_Mode8()
    {
        if ((this.UsedMode(OPEN)))
        {
            this.cEgo.FaceLocation(297, 120, eBlock);
            this.SayBg("Nah. I doubt there\'s anything interesting in them.");
        }
        else
        {
            base.Unhandled();
        }
    }
    
    private void hBarrels1_Mode8()
    {
        if ((this.UsedMode(OPEN)))
        {
            this.cEgo.FaceLocation(34, 134, eBlock);
            this.SayBg("No, I\'m convinced these barrels are empty.");
        }
        else
        {
            base.Unhandled();
        }
    }
    
    /// <summary>
    /// All five barrel pick-up handlers give the same line and differ only in the point faced.
    /// </summary>
    private void hBarrels1_PickUp()
    {
        this.cEgo.FaceLocation(34, 134, eBlock);
        this.SayBg("Where I come from, they used to shove barrel thieves inside barrels and roll them down the hill.");
    }
    
    private void hBarrels2_Mode8()
    {
        if ((this.UsedMode(OPEN)))
        {
            this.cEgo.FaceLocation(122, 74, eBlock);
            this.SayBg("My barrel sense tells me these barrels are most definitely empty.");
        }
        else
        {
            base.Unhandled();
        }
    }
    
    private void hBarrels2_PickUp()
    {
        this.cEgo.FaceLocation(122, 74, eBlock);
        this.SayBg("Where I come from, they used to shove barrel thieves inside barrels and roll them down the hill.");
    }
    
    private void hBarrels3_Mode8()
    {
        if ((this.UsedMode(OPEN)))
        {
            this.cEgo.FaceLocation(80, 72, eBlock);
            this.SayBg("They\'re empty. I\'m sure of it.");
        }
        else
        {
            base.Unhandled();
        }
    }
    
    private void hBarrels3_PickUp()
    {
        this.cEgo.FaceLocation(80, 72, eBlock);
        this.SayBg("Where I come from, they used to shove barrel thieves inside barrels and roll them down the hill.");
    }
    
    private void hBarrels4_Mode8()
    {
        if ((this.UsedMode(OPEN)))
        {
            this.cEgo.FaceLocation(250, 141, eBlock);
            this.SayBg("I don\'t need to open it. Anyone can tell it\'s empty by just looking at it.");
        }
        else
        {
            base.Unhandled();
        }
    }
    
    private void hBarrels4_PickUp()
    {
        this.cEgo.FaceLocation(250, 141, eBlock);
        this.SayBg("Where I come from, they used to shove barrel thieves inside barrels and roll them down the hill.");
    }
    
    private void hBarrels5_Mode8()
    {
        if ((this.UsedMode(OPEN)))
        {
            this.cEgo.FaceLocation(4, 67, eBlock);
            this.SayBg("I happen to know that they\'re empty. I accidently took a glimpse at the script.");
        }
        else
        {
            base.Unhandled();
        }
    }
    
    private void hBarrels5_PickUp()
    {
        this.cEgo.FaceLocation(4, 67, eBlock);
        this.SayBg("Where I come from, they used to shove barrel thieves inside barrels and roll them down the hill.");
    }
    
    private void hHangingClothes_PickUp()
    {
        this.cEgo.FaceLocation(207, 15, eBlock);
        this.SayBg("I can\'t reach them.");
    }
    
    private void hHooks_PickUp()
    {
        this.cEgo.FaceLocation(300, 17, eBlock);
        this.SayBg("What would I do with an old rusty hook?");
    }

    #endregion
    
    #region "Object Functions"
    
    /// <summary>
    /// Setting room10_hasPlayerLookedAtClothes here stops oClothes_PickUp from repeating the same
    /// remark.
    /// </summary>
    private void oClothes_Look()
    {
        this.cEgo.FaceLocation(155, 86, eBlock);
        this.SetVariable("GBV._GBV.room10_hasPlayerLookedAtClothes", true);        
        this.SayBg("Looks like some clothes have dropped down.");
    }
    
    /// <summary>
    /// Steps, in order: walk to (156, 120), reach up, hide the clothes, give and then take back
    /// iClothes, and give iString and iClothespins. Walkable area 3 is restored only after the
    /// clothes are hidden, matching the check in room_Load.
    /// </summary>
    private void oClothes_PickUp()
    {
        this.MovePlayer(156, 120);
        this.MonkeyJob();
        this.StartCutscene();
        
        this.cEgo.FaceLocation(156, 0, eBlock);
        if (!GBV._GBV.room10_hasPlayerLookedAtClothes)
        {
            this.cEgo.Say("Looks like some clothes have dropped down.");
        }
        
        this.Wait(5);
        
        // 18-reaching up (interactions).
        this.cEgo.LockView(18);
        
        this.Wait(20);
        
        this.cEgo.UnlockView();
        this.oClothes.Visible = false;
        this.cEgo.AddInventory(iClothes);
        
        this.Wait(30);
        
        this.cEgo.Say("Hmmm. Not my size. Or style.");
        
        this.cEgo.LoseInventory(iClothes);
        
        this.Wait(30);
        
        this.cEgo.AddInventory(iString);
        this.cEgo.AddInventory(iClothespins);
        this.RestoreWalkableArea(3);
        
        this.Wait(15);
        
        this.SayBg("I\'ll keep the string and the clothespins though.");
        
        this.EndCutscene();
        // EndMovePlayer comes after EndCutscene, closing the MovePlayer started at the top.
        this.EndMovePlayer();
    }

    #endregion

}//END room10_alley CLASS 
