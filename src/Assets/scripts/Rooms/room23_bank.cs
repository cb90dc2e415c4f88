/*
 * Runs the bank room. On the first visit it plays the whole robbery cutscene; after that it
 * answers looks and actions on the room's hotspots and its front door. The public LookH, Mode8H,
 * Mode9H, InteractH, LookO and Mode8O methods send a numeric hotspot or object id to the matching
 * handler, and unknown ids fall through to Unhandled. Progress is kept in
 * GBV._GBV.room23_hasFesterVisitedBank: room_FirstLoad sets it to 1, and room_Load moves it to 2
 * once it has cleared away the cutscene cast. Most handlers first check talkingWithBankClerk, and
 * if a clerk conversation is open they end it through StopTalkingWithClerk instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class room23_bank : RoomScriptBase
{
    /// <summary>
    /// Scene objects looked up by name in DirtyStart; methods that touch them rely on DirtyStart
    /// having run first.
    /// </summary>
    Object_o oBullet;
    Object_o oBulletHit;
    Object_o oChandelierL;
    Object_o oChandShadowL;
    Object_o oDoorClosed;
    Object_o oFixedChandelier;
    Object_o oHorseShoeWall;

    #region Script
    public room23_bank()
    {
    }

    /// <summary>
    /// Each named GameObject must exist and be active when this runs, because GameObject.Find
    /// returns null otherwise and the GetComponent call on it would throw.
    /// </summary>
    public void DirtyStart()
    {
        base.DirtyStart();
        oBullet = GameObject.Find("oBullet").GetComponent<Object_o>();
        oBulletHit = GameObject.Find("oBulletHit").GetComponent<Object_o>();
        oChandelierL = GameObject.Find("oChandelierL").GetComponent<Object_o>();
        oChandShadowL = GameObject.Find("oChandShadowL").GetComponent<Object_o>();
        oDoorClosed = GameObject.Find("oDoorClosed").GetComponent<Object_o>();
        oFixedChandelier = GameObject.Find("oFixedChandelier").GetComponent<Object_o>();
        oHorseShoeWall = GameObject.Find("oHorseShoeWall").GetComponent<Object_o>();
    }

	/// <summary>
	/// Reset simply repeats DirtyStart, resolving the object references again.
	/// </summary>
	public void Reset() { DirtyStart(); }

    /// <summary>
    /// The room saves nothing of its own; the flags it changes are set on GBV._GBV through
    /// SetVariable.
    /// </summary>
    public override Dictionary<string, object> saveNow()
    {
        return null;
    }

    public override void loadNow(Dictionary<string, object> data)
    {
    }

    /// <summary>
    /// Maps hotspot ids 1 to 6 to their look responses; the doorway (1) and the two chairs (5, 6)
    /// are the only hotspots that other dispatchers here also handle.
    /// </summary>
    public void LookH(int id)
    {
        if (id == 1)
        {
            hDoorway_Look();
        }
        else if (id == 2)
        {
            hPaintingMan_Look();
        }
        else if (id == 3)
        {
            hPlaque_Look();
        }
        else if (id == 4)
        {
            hPaintingLandscape_Look();
        }
        else if (id == 5)
        {
            hLongChair_Look();
        }
        else if (id == 6)
        {
            hChairs_Look();
        }
        else
        {
            Unhandled();
        }
    }

    public void Mode9H(int id)
    {
        if (id == 1)
        {
            hDoorway_Mode9();
        }
        else
        {
            Unhandled();
        }
    }

    public void Mode8H(int id)
    {
        if (id == 1)
        {
            hDoorway_Mode8();
        }
        else
        {
            Unhandled();
        }
    }

    public void InteractH(int id)
    {
        if (id == 5)
        {
            hLongChair_Interact();
        }
        else if (id == 6)
        {
            hChairs_Interact();
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// Object id 7 is oDoorClosed; its Look and Mode8 handlers mirror the doorway's.
    /// </summary>
    public void LookO(int id)
    {
        if (id == 7)
        {
            oDoorClosed_Look();
        }
        else
        {
            Unhandled();
        }
    }

    public void Mode8O(int id)
    {
        if (id == 7)
        {
            oDoorClosed_Mode8();
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// Region 1 sends the player to room 3 while the door is open (see region1_WalksOnto).
    /// </summary>
    private void OverRegion(int id)
    {
        if (id == 1)
        {
            region1_WalksOnto();
        }
    }
    #endregion

    /// <summary>
    /// First-visit robbery cutscene. Each eBlock call and Wait finishes before the next line
    /// starts, while eNoBlock moves run alongside the script and the WaitFor helpers catch up with
    /// them. It ends by setting the visit flag to 1 and sending the player to room 3, so room_Load
    /// takes the cleanup branch on the next entry.
    /// </summary>
    private void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        StartCutscene(1);
        cEgo.Walk(273, 133, eBlock);
        Wait(20);

        cBossRobber.Say("Hand over the cash, lady!");
        cBossRobber.Say("On the double!");
        cEgo.SpeechViewN = GBV.SCRATCH.ID;
        Wait(5);
        cEgo.Say("What's going on?");
        cEgo.SpeechViewN = GBV.FESTERTALK.ID;
        Wait(10);

        cBankBoy.FaceLocation(500, 122, eBlock);
        cMother.FaceLocation(500, 122, eBlock);
        cBankClerk.FaceLocation(500, 122, eBlock);
        cBossRobber.FaceLocation(500, 130, eBlock);
        cFatRobber.FaceLocation(500, 130, eBlock);
        cToughRobber.FaceLocation(500, 130, eBlock);
        Wait(40);

        cBossRobber.Say("You'd better scram if you know what's good for you!");
        cBankBoy.FaceLocation(500, 122, eBlock);
        cMother.FaceLocation(500, 122, eBlock);
        cBankClerk.FaceLocation(500, 122, eBlock);

        cEgo.SpeechViewN = GBV.HANDSSPREAD.ID;
        cEgo.Say("But...");
        cEgo.SpeechViewN = GBV.FESTERTALK.ID;
        cBossRobber.Say("I said SCRAM!");
        cBossRobber.LockView(GBV.BOSS_SHOOT1.ID);
        Wait(5);
        cEgo.LockView(GBV.FESTERALERT.ID);
        Wait(5);

        // The bullet flies in two legs. It moves without blocking to (289, 56) while the boss
        // animates; WaitForBullet1 holds until it arrives and sends it on to (112, 0), and
        // WaitForBullet2 holds until it reaches that second point.
        cBossRobber.Animate(2, 5, eOnce, eBlock);
        oBullet.Visible = true;
        oBullet.Move(289, 56, 10, eNoBlock, eAnywhere);
        cBossRobber.LockView(GBV.BOSS_SHOOT2.ID);
        GBV._GBV.aGunshot.Play(name);
        cBossRobber.Animate(2, 5, eOnce, eBlock);
        WaitForBullet1();
        Wait(5);
        oBulletHit.Visible = false;
        // Clears the flag that WaitForBullet1 just set to true, so the second wait starts from
        // false.
        SetVariable("GBV._GBV.room23_waitForBullet", false);
        WaitForBullet2();

        cBankBoy.FaceLocation(cBankBoy.x - 200, cBankBoy.y);
        cMother.FaceLocation(cMother.x - 200, cMother.y);
        Wait(5);
        oBulletHit.Visible = false;
        oBullet.Visible = false;
        cBossRobber.LockView(GBV.BOSS_LOOKUP.ID);
        cFatRobber.LockView(GBV.FAT_LOOKUP.ID);
        cToughRobber.LockView(GBV.TOUGH_LOOKUP.ID);
        // Sways the chandelier between x 80 and 82 four times and settles it at 81, the x that
        // both its fall and WaitForChandelier's target use.
        oChandelierL.Move(82, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(80, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(82, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(80, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(82, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(80, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(82, 25, 2, eBlock, eAnywhere);
        oChandelierL.Move(81, 25, 2, eBlock, eAnywhere);
        Wait(3);
        oChandShadowL.Visible = false;
        // Drops the chandelier from y 25 to 110 without blocking. WaitForChandelier holds the
        // script until it lands, then swaps the three robbers for the single cRobbers character.
        oChandelierL.Move(81, 110, 5, eNoBlock, eAnywhere);
        GBV._GBV.aFall.Play(name);
        WaitForChandelier();
        cBankClerk.Loop = 0;
        ShakeScreenBackground(2, 2, 10);
        GBV._GBV.aSound26.Play(name);
        Wait(50);
        cBankBoy.FaceLocation(cBankBoy.x + 200, cBankBoy.y);
        cMother.FaceLocation(cMother.x + 200, cMother.y);
        cBankClerk.FaceLocation(cBankClerk.x + 200, cBankClerk.y);
        cEgo.PX = 6;
        oHorseShoeWall.Visible = false;
        GBV._GBV.aHorseshoe_detach.Play(name);
        cEgo.LockView(GBV.FESTERHORSHOE.ID);
        cEgo.Animate(1, 8, eOnce, eBlock);
        cEgo.PX = -6;
        cEgo.LockView(GBV.SCRATCH.ID);
        cEgo.Frame = 5;
        Wait(20);
        cEgo.SpeechViewN = GBV.SCRATCH.ID;
        cEgo.Say("Owie.");
        Wait(6);
        cEgo.SpeechViewN = GBV.VIEW4.ID;
        cEgo.UnlockView();
        Wait(20);
        cBankBoy.Say("Did you see that, ma!?");
        Wait(5);
        cBankBoy.Say("That man took out the bad guys faster than the eye could see!!");
        cEgo.Say("The who with the what now?");
        Wait(12);
        // Brings the sheriff into this room at the player's entry point (316, 133) and walks him
        // in.
        cSheriff.ChangeRoom(23);
        cSheriff.x = 316;
        cSheriff.y = 133;
        cSheriff.ChangeView(GBV.SHERIFFWALK.ID);
        cSheriff.SpeechViewN = GBV.SHERIFFTALK.ID;
        cSheriff.Walk(289, 139, eBlock, eAnywhere);
        cEgo.FaceLocation(cEgo.x, cEgo.y + 200, eBlock);
        Wait(10);
        cSheriff.Say("What's all this then?");
        cSheriff.Walk(169, 136, eNoBlock);
        Wait(35);
        cEgo.FaceLocation(cEgo.x - 200, cEgo.y, eNoBlock);
        Wait(50);
        cBankBoy.FaceLocation(cBankBoy.x - 200, cBankBoy.y);
        cMother.FaceLocation(cMother.x - 200, cMother.y);
        Wait(46);
        cRobbers.LockView(GBV.ROBBERS_BLINK.ID);
        cRobbers.Animate(2, 5, eOnce, eNoBlock);
        Wait(57);
        cSheriff.Say("Well, well... If it ain't the Stumbleton Brothers.");
        cSheriff.Say("You boys never learn, do you?");
        Wait(30);
        cSheriff.Say("I'll take it from here!");
        Wait(35);
        cEgo.SpeechViewN = GBV.FESTERTALKTHUM.ID;
        cEgo.Say("So, uh... I guess I can go then?");
        cEgo.SpeechViewN = GBV.VIEW4.ID;
        cSheriff.Loop = 0;
        Wait(10);
        cSheriff.FaceLocation(cSheriff.x + 200, cSheriff.y, eBlock);
        Wait(25);
        cSheriff.Say("Yes, yes. Nothing to see here!");
        cSheriff.Say("Move along!");
        Wait(10);
        cEgo.FaceLocation(cEgo.x + 200, cEgo.y, eBlock);
        cEgo.Walk(316, 133, eNoBlock, eAnywhere);
        Wait(10);
        cRobbers.Say("We're SO going to get you for this!!");
        cRobbers.ChangeView(GBV.ROBBERS_DEF2.ID);
        cBankBoy.FaceLocation(cBankBoy.x + 200, cBankBoy.y);
        Wait(15);
        cBankBoy.Say("When I grow up, I want to be a hero too, ma!");
        Wait(15);
        // Region 1 is re-enabled and the visit flag set before the room change, so the next
        // room_Load sees the value 1.
        EnableRegion(1);
        EndCutscene();
        SetVariable("GBV._GBV.room23_hasFesterVisitedBank", 1);
        cEgo.ChangeRoom(3);
    }

    /// <summary>
    /// Resets the characters, restores walkable area 3 (closing the doorway removes it) and sets
    /// the room up according to how the player entered. From any room other than 22 the player is
    /// placed at (316, 133). Visit flag 0 stages the robbery for room_FirstLoad; flag 1 removes the
    /// cutscene cast, shows the fixed chandelier and moves the flag to 2; any higher value changes
    /// nothing here. Region 1 is disabled so it cannot fire before room_AfterFadeIn enables it.
    /// </summary>
    private void room_Load()
    {
        GBV.cBankBoy.DirtyStart();
        GBV.cMother.DirtyStart();
        GBV.cBankClerk.DirtyStart();
        GBV.cBossRobber.DirtyStart();
        GBV.cToughRobber.DirtyStart();
        GBV.cFatRobber.DirtyStart();
        RestoreWalkableArea(3);
        // Once the player carries the ID card, the clerk's need for one is cleared.
        if (GBV._GBV.needIDForBankClerk && cEgo.HasInventory(iIDCard))
        {
            GBV._GBV.needIDForBankClerk = false;
        }
        if (cEgo.PreviousRoom != 22)
        {
            cEgo.x = 316;
            cEgo.y = 133;
            cEgo.UnlockView();
            cEgo.FaceLocation(0, 131, eBlock);
            if (GBV._GBV.room23_hasFesterVisitedBank == 0)
            {
                GUIOff(0);
                GUIOff(1);
                cBossRobber.FaceLocation(115, -500, eBlock);
                cFatRobber.FaceLocation(115, -500, eBlock);
                cToughRobber.FaceLocation(115, -500, eBlock);
                cBankClerk.FaceLocation(cBankClerk.x - 200, cBankClerk.y);
            }
            else if (GBV._GBV.room23_hasFesterVisitedBank > 0
                && GBV._GBV.room23_hasFesterVisitedBank == 1)
            {
                cBossRobber.ChangeRoom(-1);
                cFatRobber.ChangeRoom(-1);
                cToughRobber.ChangeRoom(-1);
                cBankBoy.ChangeRoom(-1);
                cMother.ChangeRoom(-1);
                cRobbers.ChangeRoom(-1);
                // The sheriff is sent to room 16 only if he is still in this room.
                if (cSheriff.Room == 23)
                {
                    cSheriff.ChangeRoom(16);

                }
                cBankClerk.Loop = 1;
                oChandShadowL.Visible = true;
                // Moving the flag from 1 to 2 means this cleanup branch runs only once.
                SetVariable("GBV._GBV.room23_hasFesterVisitedBank", 2);
                cBankClerk.LockView(GBV.BANKCLERK_WORK.ID);
                oFixedChandelier.Visible = true;
                oFixedChandelier.Clickable = false;
            }
            DisableRegion(1);
        }
    }

    /// <summary>
    /// Walks the player to (273, 133) on every entry. Except when arriving from room 22, it then
    /// turns the exit region back on and starts music 17.
    /// </summary>
    private void room_AfterFadeIn()
    {
        cEgo.Walk(273, 133, eBlock);
		if (cEgo.PreviousRoom != 22)
        {
            EnableRegion(1);
            PlayMusic(17);
        }
        RoomHasFadedIn();
        AutoSave();
    }

    /// <summary>
    /// While a clerk conversation is open, any movement by the player ends it.
    /// </summary>
    private void room_RepExec()
    {
        if (GBV._GBV.talkingWithBankClerk && cEgo.Moving)
        {
            StopTalkingWithClerk();
        }
    }

    /// <summary>
    /// Registers the List&lt;string&gt; overload of the same name with ScriptManager under this
    /// room's name. The script stays blocked until that overload calls stopBlocking.
    /// </summary>
    private void WaitForBullet1()
    {
        ScriptManager._sm.addScriptEventWhileFunction("WaitForBullet1", name, _dummyParam);
    }

    /// <summary>
    /// The bullet counts as arrived once it is within 2.5 units of (289, 56). It is then sent
    /// toward (112, 0) at speed 8, the hit sprite is shown, the ricochet sound plays and the block
    /// is released.
    /// </summary>
    private void WaitForBullet1(List<string> prams)
    {
        if (Vector2.Distance(new Vector2(oBullet.X, oBullet.Y), new Vector2(289, 56)) < 2.5f)
        {
            oBullet.Move(112, 0, 8, eNoBlock, eAnywhere);
            oBulletHit._Visible = true;
            GBV._GBV.aRicochet.PlayInstantly();
            GBV._GBV.room23_waitForBullet = true;
            ScriptManager._sm.stopBlocking(name);
        }
    }

    private void WaitForBullet2()
    {
        ScriptManager._sm.addScriptEventWhileFunction("WaitForBullet2", name, _dummyParam);
    }

    /// <summary>
    /// Same arrival test for the second leg's target (112, 0); the hit sprite is moved to (112, 10)
    /// before it is shown.
    /// </summary>
    private void WaitForBullet2(List<string> pram)
    {
        if (Vector2.Distance(new Vector2(oBullet.X, oBullet.Y), new Vector2(112, 0)) < 2.5f)
        {

            oBulletHit.X = 112;
            oBulletHit.Y = 10;
            oBulletHit.Visible = true;
            GBV._GBV.aBullethit.Play(name);
            GBV._GBV.room23_waitForBullet = true;
            ScriptManager._sm.stopBlocking(name);
        }
    }

    private void WaitForChandelier()
    {
        ScriptManager._sm.addScriptEventWhileFunction("WaitForChandelier", name, _dummyParam);
    }

    /// <summary>
    /// The chandelier counts as landed once it is within 2.5 units of (81, 110). The three separate
    /// robber characters then leave the room, and cRobbers takes their place at (111, 145) on loop
    /// 2.
    /// </summary>
    private void WaitForChandelier(List<string> prams)
    {
        if (Vector2.Distance(new Vector2(oChandelierL.X, oChandelierL.Y), new Vector2(81, 110)) < 2.5f)
        {
            oChandelierL.Visible = false;
            cBossRobber.ChangeRoom(-1);
            cFatRobber.ChangeRoom(-1);
            cToughRobber.ChangeRoom(-1);
            cRobbers.ChangeRoom(23);
            cRobbers.x = 111;
            cRobbers.y = 145;
            cRobbers.Loop = 2;
            GBV._GBV.room23_waitForChandelier = true;
            ScriptManager._sm.stopBlocking(name);
        }
    }

    /// <summary>
    /// The reply depends on whether the plaque has been read: "old geezer" before, the founder's
    /// name after.
    /// </summary>
    private void hPaintingMan_Look()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            cEgo.FaceLocation(2, 86, eBlock);
            if (!GBV._GBV.room23_hasFesterReadPlaque)
            {
                SayBg("Some old geezer.");
            }
            else if (GBV._GBV.room23_hasFesterReadPlaque)
            {
                SayBg("That's Theodore whatshisname. The founder of this bank.");
            }
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    /// <summary>
    /// Walks to the plaque, then sets room23_hasFesterReadPlaque so the founder's painting gives
    /// its named description from now on.
    /// </summary>
    private void hPlaque_Look()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            MovePlayer(57, 131);
            MonkeyJob();
            cEgo.FaceLocation(0, 131, eBlock);
            SetVariable("GBV._GBV.room23_hasFesterReadPlaque", true);
            SayBg("\"Theodore Hazelbottom-Dunkelberger - Founder of Loamsmouth Bank.\"");
            EndMovePlayer();
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    private void hLongChair_Look()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            cEgo.FaceLocation(8, 136, eBlock);
            SayBg("Just a regular wooden bench.");
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    /// <summary>
    /// The doorway's look and walk-to handlers skip the clerk check, so they leave an open
    /// conversation running.
    /// </summary>
    private void hDoorway_Look()
    {
        cEgo.FaceLocation(331, 121, eBlock);
        SayBg("That's the way out.");
    }

    private void hPaintingLandscape_Look()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            cEgo.FaceLocation(215, 59, eBlock);
            SayBg("I'm guessing it's supposed to depict a landscape or something.");
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    private void hChairs_Look()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            cEgo.FaceLocation(218, 95, eBlock);
            SayBg("No time to sit around.");
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    /// <summary>
    /// Walks toward x 500, beyond the doorway, without blocking, so the move can carry the player
    /// onto region 1.
    /// </summary>
    private void hDoorway_Mode9()
    {
        cEgo.Walk(500, 132, eNoBlock);
    }

    private void hChairs_Interact()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            cEgo.FaceLocation(218, 95, eBlock);
            SayBg("I'm not going to find Bud by sitting around!");
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    private void hLongChair_Interact()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            cEgo.FaceLocation(8, 136, eBlock);
            SayBg("I'm not going to find Bud by sitting around!");
        }
        else
        {
            StopTalkingWithClerk();
        }
    }

    /// <summary>
    /// Open on the open doorway only gives a comment. Close walks the player to (281, 134), shows
    /// oDoorClosed and removes walkable area 3. While oDoorClosed is visible, region1_WalksOnto
    /// ignores the region.
    /// </summary>
    private void hDoorway_Mode8()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            if (UsedMode(OPEN))
            {
                cEgo.FaceLocation(331, 121, eBlock);
                SayBg("It's already open.");
            }
            else if (UsedMode(CLOSE))
            {
                MovePlayer(281, 134);
                MonkeyJob();
                StartCutscene();
                cEgo.FaceLocation(500, 134, eBlock);
                cEgo.LockView(GBV.FESTERHANDMID.ID);
                Wait(15);
                oDoorClosed.Visible = true;
                GBV._GBV.aSound1.Play(name);
                cEgo.UnlockView();
                RemoveWalkableArea(3);
                EndCutscene();
                EndMovePlayer();
            }
            else
            {
                Unhandled();
            }
        }
        else if (GBV._GBV.talkingWithBankClerk)
        {
            StopTalkingWithClerk();
        }
    }

    /// <summary>
    /// Opening the closed door reverses hDoorway_Mode8: it hides oDoorClosed and restores walkable
    /// area 3. Unlike the doorway, it then walks the player out and changes to room 3 directly
    /// instead of waiting for region 1.
    /// </summary>
    private void oDoorClosed_Mode8()
    {
        if (!GBV._GBV.talkingWithBankClerk)
        {
            if (UsedMode(CLOSE))
            {
                cEgo.FaceLocation(331, 121, eBlock);
                SayBg("It's already closed.");
            }
            else if (UsedMode(OPEN))
            {
                MovePlayer(281, 134);
                MonkeyJob();
                StartCutscene();
                cEgo.FaceLocation(500, 134, eBlock);
                cEgo.LockView(GBV.FESTERHANDMID.ID);
                Wait(15);
                oDoorClosed.Visible = false;
                GBV._GBV.aSound0.Play(name);
                cEgo.UnlockView();
                RestoreWalkableArea(3);
                cEgo.Walk(307, 134, eBlock);
                EndCutscene();
                StopMusic();
                cEgo.ChangeRoom(3);
                EndMovePlayer();
            }
            else
            {
                Unhandled();
            }
        }
        else if (GBV._GBV.talkingWithBankClerk)
        {
            StopTalkingWithClerk();
        }
    }

    private void oDoorClosed_Look()
    {
        cEgo.FaceLocation(311, 101, eBlock);
        SayBg("The door is closed.");
    }

    /// <summary>
    /// Leaves only while the door is open (oDoorClosed hidden), clearing the three shown-ID and
    /// password flags on the way out.
    /// </summary>
    private void region1_WalksOnto()
    {
        if (!oDoorClosed.Visible)
        {
            SetVariable("GBV._GBV.shownBudsIDRecently", false);
            SetVariable("GBV._GBV.shownFestersID", false);
            SetVariable("GBV._GBV.shownPasswordRecently", false);
            StopMusic();
            cEgo.ChangeRoom(3);
        }
    }

    /// <summary>
    /// Ends a clerk conversation from outside the dialog. It first turns off repeated execution so
    /// room_RepExec cannot call it again while it runs. It remembers the last waypoint of the
    /// player's route and stops the walk, plays the goodbye (taking back the deposit box if the
    /// player holds it) and clears the conversation flags. Finally it resumes the remembered walk
    /// and turns repeated execution back on.
    /// </summary>
    private void StopTalkingWithClerk()
    {
        ScriptManager._sm._RepeatedlyExecute = false;
        Vector2 destinationBefore = new Vector2();
        // With an empty route, destinationBefore stays at Vector2.zero and the check near the end
        // skips resuming any walk.
        if (cEgo._route.Count > 0)
        {
            destinationBefore = cEgo._route[cEgo._route.Count - 1].Position;
            cEgo.StopMoving();
        }
        StartCutscene();
        cEgo.Loop = 2;
        cEgo.SpeechViewN = GBV.FESTERTALKTHUM.ID;
        cEgo.Say("I just remembered that I need to be somewhere. So, umm, bye.");
        cEgo.SpeechViewN = GBV.VIEW4.ID;
        if (cEgo.HasInventory(iDepositBox))
        {
            cBankClerk.Say("Can you return the deposit box, please?");
            cEgo.LockView(GBV.FESTERHANDMID.ID);
            Wait(20);
            cEgo.UnlockView();
            cEgo.LoseInventory(iDepositBox);
            iDepositBox.Graphic = 1633;
            // The clerk is moved to (123, 98) for the hand-over frames and back to (114, 94) after
            // the animation.
            cBankClerk.x = 123;
            cBankClerk.y = 98;
            cBankClerk.LockViewFrame(GBV.BANKCLERK_GET.ID, 0, 10);
            Wait(15);
            cBankClerk.SpeechViewN = GBV.BANKCLERK_BOXT.ID;
            cBankClerk.Say("Thank you.");
            cBankClerk.Loop = 1;
            cBankClerk.LockView(GBV.BANKCLERK_GET.ID);
            cBankClerk.Animate(1, 7, eOnce, eBlock);
            cBankClerk.UnlockView();
            cBankClerk.x = 114;
            cBankClerk.y = 94;
            cBankClerk.SpeechViewN = GBV.BANKCLERK_TALK.ID;
            Wait(15);
            cBankClerk.Say("Have a pleasant day.");
            dBankClerk.SetOptionState(4, eOptionOn);
        }
        else
        {
            cBankClerk.Say("Okay. Have a fine day.");
        }
        SetVariable("GBV._GBV.talkingWithBankClerk", false);
        SetVariable("GBV._GBV.shownBudsIDRecently", false);
        SetVariable("GBV._GBV.shownPasswordRecently", false);
        cBankClerk.LockView(GBV.BANKCLERK_WORK.ID);
        EndCutscene();
        if (destinationBefore != Vector2.zero)
        {
            cEgo.Walk((int)destinationBefore.x, (int)destinationBefore.y * -1);
        }
        ScriptManager._sm._RepeatedlyExecute = true;
    }

    /// <summary>
    /// Deletes the six cutscene characters on leaving; the clerk and the sheriff are kept.
    /// </summary>
    private void room_Leave()
    {
        DeleteCharacter("cRobbers");
        DeleteCharacter("cToughRobber");
        DeleteCharacter("cFatRobber");
        DeleteCharacter("cBossRobber");
        DeleteCharacter("cMother");
        DeleteCharacter("cBankBoy");
    }
}
