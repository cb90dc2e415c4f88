/*
 * Scripts a store room: the player can look at its hotspots and objects, talk with the clerk
 * (cGeneral), enter and leave, and gather items against a coupon. Public dispatchers (LookH,
 * Mode8H, PickUpH, Mode9H, PickUpO, LookO, InteractO) take a hotspot or object id and call one
 * handler, or fall back to Unhandled. OverRegion does the same for walk-on regions but has no
 * fallback. DirtyStart must run before any handler that touches the Object_o fields. Picking up
 * the gloves, shovel, whoopie or funnel hides the object, adds it to the inventory and raises
 * GBV._GBV.couponItemCount. Region 2 then reads that count and GBV._GBV.hasPlayerShownCoupon to
 * decide whether the player must put everything back or gets a reminder.
 */
using System.Collections.Generic;

public class room15_gs : RoomScriptBase
{
    /// <summary>
    /// Scene objects that DirtyStart finds by name. For oGloves, oShovel, oWhoopie and oFunnel, the
    /// Visible flag is also the record of what the player has taken: pickup hides the object, and
    /// region2_WalksOnto restores any object that is hidden. oLamp is only made unclickable and
    /// animated.
    /// </summary>
    Object_o oFunnel;
    Object_o oGloves;
    Object_o oLamp;
    Object_o oShovel;
    Object_o oWhoopie;
	public room15_gs(): base()
    {
	}	
	/// <summary>
	/// Runs the base setup, then looks up each object by its scene name. GameObject.Find returns
	/// null when no active object has that name, and the chained GetComponent call would then
	/// throw. So each of the five names must exist and be active in the loaded scene.
	/// </summary>
	public void DirtyStart()
    {
        base.DirtyStart();
        oFunnel = UnityEngine.GameObject.Find("oFunnel").GetComponent<Object_o>();
        oGloves = UnityEngine.GameObject.Find("oGloves").GetComponent<Object_o>();
        oLamp = UnityEngine.GameObject.Find("oLamp").GetComponent<Object_o>();
        oShovel = UnityEngine.GameObject.Find("oShovel").GetComponent<Object_o>();
        oWhoopie = UnityEngine.GameObject.Find("oWhoopie").GetComponent<Object_o>();
	}	
    /// <summary>
    /// Finds the object references again by rerunning DirtyStart, base setup included. No other
    /// state in this class is touched.
    /// </summary>
    public void Reset()
    {
        DirtyStart();
    }
    /// <summary>
    /// Sends a look at hotspot ids 1 to 39 to one handler per id. Any other id, including 0, goes
    /// to Unhandled. The ids have to match the room's hotspot numbering, or a click shows another
    /// item's description.
    /// </summary>
    public void LookH(int id)
    {
        if (id == 1)
        {
            hSwordfish_Look();
            return;
        }
        if (id == 2)
        {
            hChest_Look();
            return;
        }
        if (id == 3)
        {
            hWagonWheel_Look();
            return;
        }
        if (id == 4)
        {
            hDoorway_Look();
            return;
        }
        if (id == 5)
        {
            hToyTrain_Look();
            return;
        }
        if (id == 6)
        {
            hFalseTeeth_Look();
            return;
        }
        if (id == 7)
        {
            hJunk_Look();
            return;
        }
        if (id == 8)
        {
            hWeapons_Look();
            return;
        }
        if (id == 9)
        {
            hSpongeSign_Look();
            return;
        }
        if (id == 10)
        {
            hSponges_Look();
            return;
        }
        if (id == 11)
        {
            hBoxingGloves_Look();
            return;
        }
        if (id == 12)
        {
            hTshirt_Look();
            return;
        }
        if (id == 13)
        {
            hPickaxe_Look();
            return;
        }
        if (id == 14)
        {
            hVases_Look();
            return;
        }
        if (id == 15)
        {
            hPlatesAndCans_Look();
            return;
        }
        if (id == 16)
        {
            hShoes_Look();
            return;
        }
        if (id == 17)
        {
            hBooks_Look();
            return;
        }
        if (id == 18)
        {
            hCandy_Look();
            return;
        }
        if (id == 19)
        {
            hJar_Look();
            return;
        }
        if (id == 20)
        {
            hTotemPole_Look();
            return;
        }
        if (id == 21)
        {
            hDartBoard_Look();
            return;
        }
        if (id == 22)
        {
            hHeads_Look();
            return;
        }
        if (id == 23)
        {
            hNewspaper_Look();
            return;
        }
        if (id == 24)
        {
            hBroom_Look();
            return;
        }
        if (id == 25)
        {
            hHats_Look();
            return;
        }
        if (id == 26)
        {
            hBooks2_Look();
            return;
        }
        if (id == 27)
        {
            hJunk2_Look();
            return;
        }
        if (id == 28)
        {
            hPots_Look();
            return;
        }
        if (id == 29)
        {
            hBox_Look();
            return;
        }
        if (id == 30)
        {
            hMirrors_Look();
            return;
        }
        if (id == 31)
        {
            hPlant_Look();
            return;
        }
        if (id == 32)
        {
            hRopes_Look();
            return;
        }
        if (id == 33)
        {
            hCashRegister_Look();
            return;
        }
        if (id == 34)
        {
            hSign_Look();
            return;
        }
        if (id == 35)
        {
            hJars_Look();
            return;
        }
        if (id == 36)
        {
            hWalkingStick_Look();
            return;
        }
        if (id == 37)
        {
            hHandBell_Look();
            return;
        }
        if (id == 38)
        {
            hSkull_Look();
            return;
        }
        if (id == 39)
        {
            hFryingPan_Look();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Handles the verb group routed as Mode8 for the chest (2), the box (29) and the doorway (4).
    /// Each handler checks UsedMode for OPEN or CLOSE itself. So a matching id can still end in
    /// Unhandled when the mode doesn't fit.
    /// </summary>
    public void Mode8H(int id)
    {
        if (id == 2)
        {
            hChest_Mode8();
            return;
        }
        if (id == 29)
        {
            hBox_Mode8();
            return;
        }
        if (id == 4)
        {
            hDoorway_Mode8();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Sends pick-up on hotspots, using the same id numbering as LookH (10 is the sponges in both).
    /// Among these handlers, only the sponges one changes the inventory. The others refuse or run a
    /// dialogue.
    /// </summary>
    public void PickUpH(int id)
    {
        if (id == 8)
        {
            hWeapons_PickUp();
            return;
        }
        if (id == 11)
        {
            hBoxingGloves_PickUp();
            return;
        }
        if (id == 13)
        {
            hPickaxe_PickUp();
            return;
        }
        if (id == 18)
        {
            hCandy_PickUp();
            return;
        }
        if (id == 23)
        {
            hNewspaper_PickUp();
            return;
        }
        if (id == 24)
        {
            hBroom_PickUp();
            return;
        }
        if (id == 25)
        {
            hHats_PickUp();
            return;
        }
        if (id == 5)
        {
            hToyTrain_PickUp();
            return;
        }
        if (id == 7)
        {
            hJunk_PickUp();
            return;
        }
        if (id == 1)
        {
            hSwordfish_PickUp();
            return;
        }
        if (id == 10)
        {
            hSponges_PickUp();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Ids 10 (sponges) and 9 (sponge sign) both go to hSponges_Mode9, so either spot brings the
    /// player to the same standing point. Id 4 starts a walk toward the doorway.
    /// </summary>
    public void Mode9H(int id)
    {
        if (id == 4)
        {
            hDoorway_Mode9();
            return;
        }
        if (id == 10)
        {
            hSponges_Mode9();
            return;
        }
        if (id == 9)
        {
            hSponges_Mode9();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Object ids differ from hotspot ids: 0 is the gloves, 1 the shovel, 3 the whoopie and 5 the
    /// funnel. Object 2 (the stick) has only a look handler, so picking it up reaches Unhandled.
    /// </summary>
    public void PickUpO(int id)
    {
        if (id == 3)
        {
            oWhoopie_PickUp();
            return;
        }
        if (id == 1)
        {
            oShovel_PickUp();
            return;
        }
        if (id == 0)
        {
            oGloves_PickUp();
            return;
        }
        if (id == 5)
        {
            oFunnel_PickUp();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Object 2 has no Object_o field in this class; its look handler only walks and speaks, so it
    /// needs no reference.
    /// </summary>
    public void LookO(int id)
    {
        if (id == 1)
        {
            oShovel_Look();
            return;
        }
        if (id == 3)
        {
            oWhoopie_Look();
            return;
        }
        if (id == 2)
        {
            oStick_Look();
            return;
        }
        if (id == 0)
        {
            oGloves_Look();
            return;
        }
        if (id == 5)
        {
            oFunnel_Look();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Every interact handler here only tells the player to pick the item up first; none changes
    /// visibility, inventory or counters.
    /// </summary>
    public void InteractO(int id)
    {
        if (id == 0)
        {
            oGloves_Interact();
            return;
        }
        if (id == 1)
        {
            oShovel_Interact();
            return;
        }
        if (id == 3)
        {
            oWhoopie_Interact();
            return;
        }
        if (id == 5)
        {
            oFunnel_Interact();
            return;
        }
        Unhandled();
    }
    /// <summary>
    /// Region 1 leaves for room 8, and region 2 runs the payment check at the exit. Unlike the
    /// dispatchers above, an unknown region id is ignored silently rather than passed to Unhandled.
    /// </summary>
    private void OverRegion(int id)
    {
        if (id == 1)
        {
            region1_WalksOnto();
            return;
        }
        if (id == 2)
        {
            region2_WalksOnto();
            return;
        }
    }
    
    /// <summary>
    /// Marks the room as visited on its Room component, then runs the same fade-in logic as later
    /// visits. Entering from room 8 therefore still plays the walk-in cutscene and autosaves on the
    /// first visit.
    /// </summary>
    private void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        room_AfterFadeIn();
        
    }
    
    
    private void room_Load()
    {
        GBV.cGeneral.DirtyStart();
        // On arrival from any room except 22, the player is placed at 272,97 facing toward x 0.
        // The clerk is put in view 130, loop 0, and the lamp is made unclickable. Region 1 leads
        // to room 8, so it is switched off here. Only room_AfterFadeIn turns it back on, and only
        // when the previous room was 8.
        if (cEgo.PreviousRoom != 22)
        {
            DisableRegion(1);
            cEgo.x = 272;
            cEgo.y = 97;
            cEgo.FaceLocation(0, 97, eBlock);
            cGeneral.UnlockView();
            cGeneral.LockView(130);
            cGeneral.Loop = 0;
            oLamp.Clickable = false;
        }
    }
    
    
    private void room_AfterFadeIn()
    {
        // Arriving from room 8, room_Load has already placed the player at 272,97, since 8 is not
        // 22. The blocking walk to 252,97 finishes before region 1 is enabled. The clerk plays
        // loop 0 once without blocking, and the lamp loops view 166 until something changes it.
        // Music 21 starts after EndCutscene.
        if (cEgo.PreviousRoom == 8)
        {
            StartCutscene(1);
            cEgo.Walk(252, 97, eBlock);
            EnableRegion(1);
            cGeneral.LockView(130);
            cGeneral.Animate(0, 6, eOnce, eNoBlock);
            oLamp.SetView(166, 0);
            oLamp.Animate(0, 6, eRepeat, eNoBlock);
            EndCutscene();
            PlayMusic(21);
        }
        // These two calls run for every previous room, not just room 8.
        RoomHasFadedIn();
        AutoSave();
    }
    
    
    private void room_Leave()
    {
    }
    
    
    /// <summary>
    /// Handler for the queued count check. It acts only at exactly four items with the coupon
    /// already shown, and then sets the count to 5, which region2_WalksOnto treats as enough.
    /// Trace: the fourth pickup raises 3 to 4, this runs and writes 5. If the coupon hasn't been
    /// shown yet, the count stays at 4. The single &amp; evaluates both bool operands and gives the
    /// same result as &amp;&amp;.
    /// </summary>
    private void checkItemCount(List<string> prams)
    {
        if (GBV._GBV.couponItemCount == 4 & GBV._GBV.hasPlayerShownCoupon == true)
        {
            SayBg("Now I've got five dollars worth of stuff.");
            SetVariable("GBV._GBV.couponItemCount", 5);
        }
    }
    
    
    /// <summary>
    /// Defers the check by queuing a script event named after the List&lt;string&gt; overload,
    /// passing this object's name and _dummyParam. When it runs relative to the rest of the pickup
    /// sequence is up to ScriptManager.
    /// </summary>
    private void checkItemCount()
    {
        ScriptManager._sm.addScriptEvent("checkItemCount", name, _dummyParam);
    }
    /// <summary>
    /// The usual handler shape is: MovePlayer to a standing spot, MonkeyJob, a blocking
    /// FaceLocation toward the item, speech, then EndMovePlayer. Handlers that add a dialogue with
    /// the clerk open StartCutscene after MonkeyJob and close it before EndMovePlayer, so the
    /// cutscene sits inside the move bracket.
    /// </summary>
    private void hFalseTeeth_Look()
    {
        MovePlayer(206, 122);
        MonkeyJob();
        cEgo.FaceLocation(206, 500, eBlock);
        SayBg("Reminds me of my grandma.");
        EndMovePlayer();
    }
    /// <summary>
    /// The face point keeps the player's y (125) and uses x 600, so the turn is purely toward
    /// larger x. All four sponge handlers use this same stand-and-face pair, so the player lines up
    /// the same way each time.
    /// </summary>
    private void hSponges_Look()
    {
        MovePlayer(278, 125);
        MonkeyJob();
        cEgo.FaceLocation(600, 125, eBlock);
        SayBg("That's a lot of sponges.");
        EndMovePlayer();
    }
    /// <summary>
    /// The same approach and turn as the sponge look, with nothing said.
    /// </summary>
    private void hSponges_Mode9()
    {
        MovePlayer(278, 125);
        MonkeyJob();
        cEgo.FaceLocation(600, 125, eBlock);
        EndMovePlayer();
    }
    /// <summary>
    /// Uses the standing spot 263,114 and face point 500,79, which are shared with the boxing
    /// gloves and pickaxe handlers.
    /// </summary>
    private void hTshirt_Look()
    {
        MovePlayer(263, 114);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(500, 79, eBlock);
        cEgo.Say("There's a print on it that says \"Guns don't kill people - I do!\"");
        cGeneral.Say("Cracks me up every time.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hHandBell_Look()
    {
        MovePlayer(164, 98);
        MonkeyJob();
        cEgo.FaceLocation(164, 0, eBlock);
        SayBg("How elegant.");
        EndMovePlayer();
    }
    private void hPots_Look()
    {
        MovePlayer(147, 127);
        MonkeyJob();
        cEgo.FaceLocation(147, 0, eBlock);
        SayBg("Just a bunch of pots.");
        EndMovePlayer();
    }
    private void hVases_Look()
    {
        MovePlayer(117, 100);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(117, 0, eBlock);
        cEgo.Say("Nice vases.");
        cGeneral.Say("Fifty dollars.");
        SayBg("But not that nice.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hToyTrain_Look()
    {
        MovePlayer(168, 127);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(168, 500, eBlock);
        cEgo.Say("Man, I so wanted one of those when I was a kid.");
        SayBg("Being a grown-up sucks.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hSkull_Look()
    {
        MovePlayer(204, 98);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(204, 0, eBlock);
        cEgo.Say("That's kind of eerie.");
        cGeneral.Say("Nothing like a real human skull to lighten up the mood.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hShoes_Look()
    {
        MovePlayer(182, 128);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(182, 0, eBlock);
        cEgo.Say("Not my size.");
        SayBg("Not that I'd want new shoes anyway.");
        EndCutscene();
        EndMovePlayer();
    }
    /// <summary>
    /// Wait(20) puts a pause between the clerk's two lines. hDartBoard_Look uses the same standing
    /// spot 242,101.
    /// </summary>
    private void hTotemPole_Look()
    {
        MovePlayer(242, 101);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(242, 0, eBlock);
        cEgo.Say("Wow, that must be worth a fortune.");
        cGeneral.Say("It's nothing but an ugly piece of wood to me.");
        Wait(20);
        cGeneral.Say("But yeah, the price is one thousand and five hundred dollars.");
        cEgo.Say("Ouch.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hDartBoard_Look()
    {
        MovePlayer(242, 101);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(242, 0, eBlock);
        cEgo.Say("I kind of lost my love for darts when I almost lost my right eye.");
        cGeneral.Say("It's only fun until someone gets hurt, isn't it?");
        EndCutscene();
        EndMovePlayer();
    }
    private void hBroom_Look()
    {
        MovePlayer(95, 101);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(95, 0, eBlock);
        cEgo.Say("The broom isn't for sale, right?");
        cGeneral.Say("Bingo.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hBox_Look()
    {
        MovePlayer(228, 127);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(228, 0, eBlock);
        cEgo.Say("I've got a feeling there's something really useful inside this box.");
        cGeneral.Say("Actually it's where I stash all the crap from the floor when I clean the store.");
        cEgo.Say("What a let down.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hFryingPan_Look()
    {
        MovePlayer(182, 128);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(182, 0, eBlock);
        cEgo.Say("I've never been much of a cook, but I know for a fact that this is... uh...");
        cEgo.Say("One of those things that you, uh, use to make for example eggs more, umm...");
        cGeneral.Say("For crying out loud, it's a frying pan.");
        cEgo.Say("I know what it is. I'm not stupid, you know.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hChest_Look()
    {
        MovePlayer(40, 135);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(40, 0, eBlock);
        cEgo.Say("There's something really exciting inside this chest, right?");
        cGeneral.Say("If you're one of 'em fellas who find stamps exciting, then yes.");
        cEgo.Say("Looks can sometimes be really deceiving.");
        EndCutscene();
        EndMovePlayer();
    }
    /// <summary>
    /// No MovePlayer bracket here: the player turns in place toward 295,18 and speaks. The doorway,
    /// weapons, cash register, mirrors, ropes and plant handlers use the same no-walk form.
    /// </summary>
    private void hHeads_Look()
    {
        StartCutscene();
        cEgo.FaceLocation(295, 18, eBlock);
        cEgo.Say("I see you're a friend of animals.");
        cGeneral.Say("Oh, yes. They make a great decoration.");
        EndCutscene();
    }
    private void hNewspaper_Look()
    {
        MovePlayer(90, 111);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(0, 111, eBlock);
        cEgo.Say("What'cha reading?");
        cGeneral.Say("Today's paper.");
        cEgo.Say("Anything interesting in it?");
        // Frames 1, 2 and 3 of clerk loop 0 are stepped by hand with short waits. This makes a
        // timed, blocking movement before he answers with speech view 132.
        Wait(5);
        cGeneral.LockView(130);
        cGeneral.Loop = 0;
        cGeneral.Frame = 1;
        Wait(5);
        cGeneral.Frame = 2;
        Wait(5);
        cGeneral.Frame = 3;
        Wait(10);
        cGeneral.SpeechViewN = 132;
        cGeneral.Say("I could find that out if you stopped interrupting me.");
        // After his line the clerk is set to loop 1. Speech view 131 is restored only after
        // EndCutscene. Loop 1 then plays once without blocking, so EndMovePlayer follows at once.
        cGeneral.LockView(130);
        cGeneral.Loop = 1;
        cEgo.Say("Oops, sorry.");
        EndCutscene();
        cGeneral.SpeechViewN = 131;
        cGeneral.Animate(1, 6, eOnce, eNoBlock);
        EndMovePlayer();
    }
    private void hJar_Look()
    {
        MovePlayer(249, 124);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(249, 500, eBlock);
        cEgo.Say("A jar with something gooey inside it.");
        cGeneral.Say("Worms for fishing bait. Ten dollars.");
        cEgo.Say("Ten dollars for worms?");
        cGeneral.Say("That's because they can talk and sing.");
        cEgo.Say("What? Really?");
        cGeneral.Say("Of course not, you imbecile.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hCandy_Look()
    {
        MovePlayer(224, 126);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(224, 0, eBlock);
        cEgo.Say("Candy! I love candy! How much are these?");
        cGeneral.Say("Twenty-five cents.");
        cGeneral.Say("But I'm selling those only for kids.");
        SayBg("That is so unfair!");
        EndCutscene();
        EndMovePlayer();
    }
    private void hPlatesAndCans_Look()
    {
        MovePlayer(155, 125);
        MonkeyJob();
        cEgo.FaceLocation(155, 0, eBlock);
        cEgo.Say("Plates and cans...");
        SayBg("Nah, I don't think I need this stuff.");
        EndMovePlayer();
    }
    /// <summary>
    /// Faces 280,67, the same point both doorway Mode8 branches use.
    /// </summary>
    private void hDoorway_Look()
    {
        cEgo.FaceLocation(280, 67, eBlock);
        SayBg("That's the way out of the store.");
    }
    private void hWagonWheel_Look()
    {
        MovePlayer(169, 124);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(0, 124, eBlock);
        cEgo.Say("If I had a wagon with a missing wheel, I could use this.");
        cGeneral.Say("Are you trying to say that I'm selling useless stuff?");
        cEgo.Say("No, I'm just talking to myself.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hSwordfish_Look()
    {
        MovePlayer(92, 101);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(92, 0, eBlock);
        cEgo.Say("That's a fine looking fish.");
        cGeneral.Say("Thanks. I had a fun time killing it.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hJars_Look()
    {
        MovePlayer(208, 123);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(208, 0, eBlock);
        cEgo.Say("\"Wild Joe Wilkinson's Baby Food - For children with hyperactive tendencies.\"");
        cGeneral.Say("Now with even less sugar.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hWalkingStick_Look()
    {
        MovePlayer(296, 142);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(294, 500, eBlock);
        SayBg("A walking stick. Not something that I particularly need.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hBoxingGloves_Look()
    {
        MovePlayer(263, 114);
        MonkeyJob();
        cEgo.FaceLocation(500, 79, eBlock);
        SayBg("Nice boxing gloves.");
        EndMovePlayer();
    }
    private void hJunk_Look()
    {
        MovePlayer(278, 125);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(400, 125, eBlock);
        cEgo.Say("Who buys this garbage?");
        cGeneral.Say("Sadly, nobody.");
        EndCutscene();
        EndMovePlayer();
    }
    /// <summary>
    /// Same exchange as hWeapons_PickUp, except that the last line uses Say here and SayBg there.
    /// Editing one text doesn't change the other.
    /// </summary>
    private void hWeapons_Look()
    {
        StartCutscene();
        cEgo.FaceLocation(500, 25, eBlock);
        cEgo.Say("Hey, I could use a rifle!");
        cGeneral.Say("That'll be ten dollars.");
        cEgo.Say("Wow, that's pretty cheap.");
        cGeneral.Say("That's because it's a toy.");
        cGeneral.Say("And it's broken too.");
        cEgo.Say("Wow, that's pretty expensive.");
        EndCutscene();
    }
    private void hPickaxe_Look()
    {
        MovePlayer(263, 114);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(500, 79, eBlock);
        cEgo.Say("How much for the pickaxe?");
        cGeneral.Say("Display model. Not for sale.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hBooks_Look()
    {
        MovePlayer(206, 128);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(205, 12, eBlock);
        cEgo.Say("I've never been much of a reader.");
        cGeneral.Say("It's never too late to start.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hHats_Look()
    {
        MovePlayer(129, 101);
        MonkeyJob();
        cEgo.FaceLocation(129, 1, eBlock);
        SayBg("Nice hats... but not as nice as mine.");
        EndMovePlayer();
    }
    private void hBooks2_Look()
    {
        MovePlayer(195, 99);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(195, 1, eBlock);
        cEgo.Say("Books are boring.");
        SayBg("I wish televisions were invented soon.");
        EndCutscene();
        EndMovePlayer();
    }
    /// <summary>
    /// Waits 10 after turning before the sign text, the same pause hSponges_PickUp makes before its
    /// dialogue.
    /// </summary>
    private void hSpongeSign_Look()
    {
        MovePlayer(278, 125);
        MonkeyJob();
        cEgo.FaceLocation(600, 125, eBlock);
        Wait(10);
        SayBg("\"Experience the Power of Ultimate Suckage - Grab a FREE Sucka Super Sponge;!\"");
        EndMovePlayer();
    }
    private void hJunk2_Look()
    {
        MovePlayer(158, 97);
        MonkeyJob();
        cEgo.FaceLocation(158, 0, eBlock);
        SayBg("I don't think I'll be needing any of this stuff.");
        EndMovePlayer();
    }
    private void hSign_Look()
    {
        MovePlayer(91, 98);
        cEgo.FaceLocation(91, 0, eBlock);
        SayBg("It says \"Wishing I was fishing.\"");
        EndMovePlayer();
    }
    private void hCashRegister_Look()
    {
        StartCutscene();
        cEgo.FaceLocation(40, 70, eBlock);
        cEgo.Say("Nice cash register.");
        cGeneral.Say("Yeah. I wish I had use for it more often.");
        EndCutscene();
    }
    private void hMirrors_Look()
    {
        cEgo.FaceLocation(13, 58, eBlock);
        SayBg("Not a big fan of mirrors. They remind me of how ugly I am.");
    }
    private void hRopes_Look()
    {
        cEgo.FaceLocation(14, 5, eBlock);
        cEgo.Say("Some old, worn-out ropes.");
    }
    private void hPlant_Look()
    {
        cEgo.FaceLocation(6, 116, eBlock);
        SayBg("Neat plant.");
    }
    private void hChest_Mode8()
    {
        // Only OPEN is answered, with the chest dialogue from hChest_Look; any other mode in this
        // verb group reaches Unhandled.
        if (UsedMode(OPEN))
        {
            MovePlayer(40, 135);
            MonkeyJob();
            StartCutscene();
            cEgo.FaceLocation(40, 0, eBlock);
            cEgo.Say("There's something really exciting inside this chest, right?");
            cGeneral.Say("If you're one of 'em fellas who find stamps exciting, then yes.");
            SayBg("Looks can sometimes be really deceiving.");
            EndCutscene();
            EndMovePlayer();
        }
        else
        {
            Unhandled();
        }
    }
    private void hWeapons_PickUp()
    {
        StartCutscene();
        cEgo.FaceLocation(500, 25, eBlock);
        cEgo.Say("Hey, I could use a rifle!");
        cGeneral.Say("That'll be ten dollars.");
        cEgo.Say("Wow, that's pretty cheap.");
        cGeneral.Say("That's because it's a toy.");
        cGeneral.Say("And it's broken too.");
        SayBg("Wow, that's pretty expensive.");
        EndCutscene();
    }
    private void hBoxingGloves_PickUp()
    {
        MovePlayer(263, 114);
        MonkeyJob();
        cEgo.FaceLocation(500, 79, eBlock);
        SayBg("I don't think I'd make a good boxer.");
        EndMovePlayer();
    }
    /// <summary>
    /// Same text and moves as hPickaxe_Look; the two are separate copies.
    /// </summary>
    private void hPickaxe_PickUp()
    {
        MovePlayer(263, 114);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(500, 79, eBlock);
        cEgo.Say("How much for the pickaxe?");
        cGeneral.Say("Display model. Not for sale.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hCandy_PickUp()
    {
        MovePlayer(224, 126);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(224, 0, eBlock);
        cEgo.Say("Candy! I love candy! How much are these?");
        cGeneral.Say("Twenty-five cents.");
        cGeneral.Say("But I'm selling those only for kids.");
        SayBg("That is so unfair!");
        EndCutscene();
        EndMovePlayer();
    }
    private void hNewspaper_PickUp()
    {
        MovePlayer(90, 111);
        MonkeyJob();
        cEgo.FaceLocation(0, 111, eBlock);
        SayBg("I don't think he'd appreciate that.");
        EndMovePlayer();
    }
    private void hBroom_PickUp()
    {
        MovePlayer(95, 101);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(95, 0, eBlock);
        cEgo.Say("The broom isn't for sale, right?");
        cGeneral.Say("Bingo.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hHats_PickUp()
    {
        MovePlayer(129, 101);
        MonkeyJob();
        cEgo.FaceLocation(129, 1, eBlock);
        SayBg("I don't need a new hat.");
        EndMovePlayer();
    }
    private void hBox_Mode8()
    {
        // Only OPEN gets the box dialogue; other modes go to Unhandled.
        if (UsedMode(OPEN))
        {
            MovePlayer(228, 127);
            MonkeyJob();
            StartCutscene();
            cEgo.FaceLocation(228, 0, eBlock);
            cEgo.Say("I've got a feeling there's something really useful inside this box.");
            cGeneral.Say("Actually it's where I stash all the crap from the floor when I clean the store.");
            SayBg("What a let down.");
            EndCutscene();
            EndMovePlayer();
        }
        else
        {
            Unhandled();
        }
    }
    /// <summary>
    /// Answers on the spot with no walk, unlike the toy train look, which walks to 168,127 first.
    /// </summary>
    private void hToyTrain_PickUp()
    {
        SayBg("It's neat, but I don't think I need it.");
    }
    private void hJunk_PickUp()
    {
        MovePlayer(278, 125);
        MonkeyJob();
        cEgo.FaceLocation(400, 125, eBlock);
        SayBg("No thanks.");
        EndMovePlayer();
    }
    private void hDoorway_Mode8()
    {
        // CLOSE is tested before OPEN. Both branches only turn and speak, so nothing about the
        // door changes from here.
        if (UsedMode(CLOSE))
        {
            cEgo.FaceLocation(280, 67, eBlock);
            SayBg("Nah. I think the clerk prefers to have it open.");
        }
        else if (UsedMode(OPEN))
        {
            cEgo.FaceLocation(280, 67, eBlock);
            SayBg("The door is open.");
        }
        else
        {
            Unhandled();
        }
    }
    private void hSwordfish_PickUp()
    {
        MovePlayer(92, 101);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(92, 0, eBlock);
        cEgo.Say("I doubt it's for sale.");
        cGeneral.Say("You got that right.");
        EndCutscene();
        EndMovePlayer();
    }
    private void hSponges_PickUp()
    {
        // spongeQuantity is the counter this handler fills up to 2. At 2 the player refuses
        // without walking. Otherwise the clerk's offer plays once, then the pickup animation tops
        // the count up: 0 adds two sponges, 1 adds one, and both end at 2. A value outside 0 to 2
        // plays the animation and adds nothing.
        if (GBV._GBV.spongeQuantity == 2)
        {
            SayBg("I think I'll manage with the two I already have.");
        }
        else
        {
            MovePlayer(278, 125);
            MonkeyJob();
            StartCutscene();
            cEgo.FaceLocation(600, 125, eBlock);
            Wait(10);
            if (!GBV._GBV.room15_hasFesterTakenSponges)
            {
                cEgo.Say("These sponges are free, right?");
                cGeneral.Say("Yeah. Two per customer.");
                Wait(25);
                cGeneral.Say("But in all honesty, I don't care if you take more.");
                cGeneral.Say("People aren't exactly lining up to get them.");
                cEgo.Say("I think I'll manage with two... At least for now.");
                // Set inside the guard, so later pickups skip straight to the reach animation.
                SetVariable("GBV._GBV.room15_hasFesterTakenSponges", true);
            }
            // View 16 is held for Wait(20) before the inventory changes; UnlockView afterwards
            // releases it.
            cEgo.LockView(16);
            Wait(20);
            if (GBV._GBV.spongeQuantity == 0)
            {
                cEgo.AddInventory(iSponge);
                cEgo.AddInventory(iSponge);
                SetVariable("GBV._GBV.spongeQuantity", 2);
            }
            else if (GBV._GBV.spongeQuantity == 1)
            {
                cEgo.AddInventory(iSponge);
                SetVariable("GBV._GBV.spongeQuantity", 2);
            }
            cEgo.UnlockView();
            EndCutscene();
            EndMovePlayer();
        }
    }
    private void hDoorway_Mode9()
    {
        // Non-blocking walk to 278,96, next to the arrival point 272,97. Control returns at once
        // while the player keeps walking.
        cEgo.Walk(278, 96, eNoBlock);
    }
    /// <summary>
    /// Pickup sequence for a sellable object. The player faces it and reaches with a locked view.
    /// Then the scene object is hidden, the inventory item added and the view unlocked. Finally
    /// couponItemCount goes up by one and the count check is queued. region2_WalksOnto reads the
    /// hidden state to decide what to put back, so Visible and the inventory must change together.
    /// </summary>
    private void oWhoopie_PickUp()
    {
        MovePlayer(161, 124);
        MonkeyJob();
        cEgo.FaceLocation(164, 0, eBlock);
        Wait(10);
        cEgo.LockView(16);
        Wait(20);
        oWhoopie.Visible = false;
        cEgo.AddInventory(iWhoopie);
        cEgo.UnlockView();
        SetVariable("GBV._GBV.couponItemCount", GBV._GBV.couponItemCount + 1);
        // Queued after the increment, so the check sees the new total, for example 4 after the
        // fourth item.
        checkItemCount();
        EndMovePlayer();
    }
    /// <summary>
    /// Same sequence as oWhoopie_PickUp, at the shovel's spot 296,142. The stick and walking stick
    /// handlers use the same spot.
    /// </summary>
    private void oShovel_PickUp()
    {
        MovePlayer(296, 142);
        MonkeyJob();
        cEgo.FaceLocation(294, 500, eBlock);
        Wait(10);
        cEgo.LockView(16);
        Wait(20);
        oShovel.Visible = false;
        cEgo.AddInventory(iShovel);
        cEgo.UnlockView();
        SetVariable("GBV._GBV.couponItemCount", GBV._GBV.couponItemCount + 1);
        checkItemCount();
        EndMovePlayer();
    }
    /// <summary>
    /// Same sequence, but with reach view 17 instead of 16; region2_WalksOnto uses view 17 when
    /// putting the gloves back.
    /// </summary>
    private void oGloves_PickUp()
    {
        MovePlayer(164, 99);
        MonkeyJob();
        cEgo.FaceLocation(164, 0, eBlock);
        Wait(10);
        cEgo.LockView(17);
        Wait(20);
        oGloves.Visible = false;
        cEgo.AddInventory(iGloves);
        cEgo.UnlockView();
        SetVariable("GBV._GBV.couponItemCount", GBV._GBV.couponItemCount + 1);
        checkItemCount();
        EndMovePlayer();
    }
    private void oShovel_Look()
    {
        MovePlayer(296, 142);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(294, 500, eBlock);
        cEgo.Say("A shovel might come in handy.");
        cGeneral.Say("That's a dollar and sixty cents.");
        EndCutscene();
        EndMovePlayer();
    }
    private void oWhoopie_Look()
    {
        MovePlayer(161, 124);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(164, 0, eBlock);
        cEgo.Say("\"Wild Joe Wilkinson's Bag o' Farts - Blow your friends away!\"");
        cGeneral.Say("Now with improved authenticity. One dollar and seventy-five cents.");
        EndCutscene();
        EndMovePlayer();
    }
    private void oStick_Look()
    {
        MovePlayer(296, 142);
        MonkeyJob();
        cEgo.FaceLocation(294, 500, eBlock);
        cEgo.Say("It's a stick of some sort. Doesn't look particularly useful.");
        EndMovePlayer();
    }
    private void oGloves_Look()
    {
        MovePlayer(164, 99);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(164, 0, eBlock);
        cEgo.Say("They look like ordinary gloves to me.");
        cGeneral.Say("That's what they look like, but actually they're heat resistant.");
        cEgo.Say("Interesting.");
        cGeneral.Say("One dollar and seventy-five cents.");
        EndCutscene();
        EndMovePlayer();
    }
    private void oGloves_Interact()
    {
        MovePlayer(164, 99);
        MonkeyJob();
        cEgo.FaceLocation(164, 0, eBlock);
        SayBg("Maybe I should pick them up first.");
        EndMovePlayer();
    }
    private void oShovel_Interact()
    {
        MovePlayer(296, 142);
        MonkeyJob();
        cEgo.FaceLocation(294, 500, eBlock);
        SayBg("Maybe I should pick it up first.");
        EndMovePlayer();
    }
    private void oWhoopie_Interact()
    {
        MovePlayer(161, 124);
        MonkeyJob();
        cEgo.FaceLocation(164, 0, eBlock);
        SayBg("Maybe I should pick it up first.");
        EndMovePlayer();
    }
    private void oFunnel_Look()
    {
        MovePlayer(223, 125);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(223, 0, eBlock);
        cEgo.Say("Seems to be a regular funnel.");
        cGeneral.Say("One dollar.");
        EndCutscene();
        EndMovePlayer();
    }
    /// <summary>
    /// Unlike the other three pickups, this one runs inside a cutscene and uses view 121. The count
    /// check is queued before EndCutscene.
    /// </summary>
    private void oFunnel_PickUp()
    {
        MovePlayer(223, 125);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(223, 0, eBlock);
        Wait(10);
        cEgo.LockView(121);
        Wait(20);
        oFunnel.Visible = false;
        cEgo.AddInventory(iFunnel);
        cEgo.UnlockView();
        SetVariable("GBV._GBV.couponItemCount", GBV._GBV.couponItemCount + 1);
        checkItemCount();
        EndCutscene();
        EndMovePlayer();
    }
    private void oFunnel_Interact()
    {
        MovePlayer(223, 125);
        MonkeyJob();
        cEgo.FaceLocation(223, 0, eBlock);
        SayBg("Maybe I should pick it up first.");
        EndMovePlayer();
    }
    /// <summary>
    /// Stops the music, then changes to room 8; on arrival from room 8, room_AfterFadeIn is what
    /// starts music 21.
    /// </summary>
    private void region1_WalksOnto()
    {
        StopMusic();
        cEgo.ChangeRoom(8);
    }
    private void region2_WalksOnto()
    {
        // Guards the store exit using couponItemCount and hasPlayerShownCoupon. Holding items
        // without having shown the coupon makes the clerk stop the player, and every taken object
        // is put back. With the coupon shown, counts 1 to 4 send the player back with a not-enough
        // line, and exactly 5 gives a reminder. A count of 0, or above 5 with the coupon shown,
        // does nothing.
        if (GBV._GBV.couponItemCount > 0 && GBV._GBV.hasPlayerShownCoupon == false)
        {
            StartCutscene();
            // StopMoving cancels the walk that carried the player onto the region before the scene
            // takes over.
            cEgo.StopMoving();
            cEgo.FaceLocation(1000, 100, eBlock);
            // The clerk's loop 0 frames 1 to 3 are stepped by hand with waits, as in
            // hNewspaper_Look, before he shouts with speech view 132.
            cGeneral.LockView(130);
            cGeneral.Loop = 0;
            cGeneral.Frame = 1;
            Wait(5);
            cGeneral.Frame = 2;
            Wait(5);
            cGeneral.Frame = 3;
            Wait(5);
            cGeneral.SpeechViewN = 132;
            // room15_excuse picks one of three openings (0, 1, 2) and the matching excuse further
            // down. Any other value skips both lines, but the rest of the scene still plays.
            if (GBV._GBV.room15_excuse == 0)
            {
                cGeneral.Say("Hold yer horses, mister!");
            }
            else if (GBV._GBV.room15_excuse == 1)
            {
                cGeneral.Say("Oh, no you don't!");
            }
            else if (GBV._GBV.room15_excuse == 2)
            {
                cGeneral.Say("Stop right there!");
            }
            Wait(25);
            cEgo.FaceLocation(-500, 100, eBlock);
            Wait(25);
            // The player's speech view is 29 for the protest and goes back to 4 before the walk
            // back.
            cEgo.SpeechViewN = 29;
            cEgo.Say("What?");
            Wait(10);
            cGeneral.Say("Don't you dare to try pulling dirty tricks on me.");
            cGeneral.Say("Put the stuff back where you found it or cough up the cash.");
            if (GBV._GBV.room15_excuse == 0)
            {
                cEgo.Say("But I was just going to get my wallet!");
            }
            else if (GBV._GBV.room15_excuse == 1)
            {
                cEgo.Say("But I was just going borrow the stuff for a few hours!");
            }
            else if (GBV._GBV.room15_excuse == 2)
            {
                cEgo.Say("It wasn't me, I swear!");
            }
            cGeneral.Say("Don't make me and my rifle to come and get you.");
            cEgo.Say("Okay, okay!");
            cEgo.SpeechViewN = 4;
            // The player first walks back to 252,97. Then each hidden object is walked to, made
            // visible and removed from the inventory, in this order: gloves, whoopie, funnel,
            // shovel. Visible objects are skipped, so taking only the shovel makes a single trip.
            cEgo.Walk(252, 97, eBlock);
            if (!oGloves.Visible)
            {
                cEgo.Walk(164, 99, eBlock);
                cEgo.FaceLocation(164, 0, eBlock);
                Wait(10);
                cEgo.LockView(17);
                Wait(20);
                oGloves.Visible = true;
                cEgo.LoseInventory(iGloves);
                cEgo.UnlockView();
                Wait(5);
            }
            if (!oWhoopie.Visible)
            {
                cEgo.Walk(161, 124, eBlock);
                cEgo.FaceLocation(164, 0, eBlock);
                Wait(10);
                cEgo.LockView(16);
                Wait(20);
                oWhoopie.Visible = true;
                cEgo.LoseInventory(iWhoopie);
                cEgo.UnlockView();
                Wait(5);
            }
            if (!oFunnel.Visible)
            {
                cEgo.Walk(223, 125, eBlock);
                cEgo.FaceLocation(223, 0, eBlock);
                Wait(10);
                cEgo.LockView(121);
                Wait(20);
                oFunnel.Visible = true;
                cEgo.LoseInventory(iFunnel);
                cEgo.UnlockView();
                Wait(5);
            }
            if (!oShovel.Visible)
            {
                cEgo.Walk(296, 142, eBlock);
                cEgo.FaceLocation(294, 500, eBlock);
                Wait(10);
                cEgo.LockView(16);
                Wait(20);
                oShovel.Visible = true;
                cEgo.LoseInventory(iShovel);
                cEgo.UnlockView();
            }
            // Speech view 131 is restored and clerk loop 1 plays once without blocking, the same
            // ending as hNewspaper_Look.
            cGeneral.SpeechViewN = 131;
            cGeneral.Animate(1, 6, eOnce, eNoBlock);
            // Set to 0 because each hidden object has just been restored. The excuse index then
            // advances and wraps after 2: for example, 2 becomes 3 and is set straight back to 0.
            SetVariable("GBV._GBV.couponItemCount", 0);
            SetVariable("GBV._GBV.room15_excuse", GBV._GBV.room15_excuse + 1);
            if (GBV._GBV.room15_excuse == 3)
            {
                SetVariable("GBV._GBV.room15_excuse", 0);
            }
            EndCutscene();
        }
        else if (GBV._GBV.couponItemCount > 0 && GBV._GBV.couponItemCount < 5 & GBV._GBV.hasPlayerShownCoupon == true)
        {
            DisableRegion(1);
            cEgo.StopMoving();
            cEgo.FaceLocation(-500, 100, eBlock);
            cEgo.Walk(252, 97, eBlock, eAnywhere);
            cEgo.Say("I haven't gathered enough stuff yet.");
            SayBg("The coupon's worth five dollars.");
            EnableRegion(1);
        }
        else if (GBV._GBV.couponItemCount == 5 & GBV._GBV.hasPlayerShownCoupon == true)
        {
            DisableRegion(1);
            cEgo.StopMoving();
            cEgo.FaceLocation(-500, 100, eBlock);
            cEgo.Walk(252, 97, eBlock, eAnywhere);
            SayBg("I should give the coupon to the clerk.");
            EnableRegion(1);
        }
    }
}
