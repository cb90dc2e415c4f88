/*
 * Runs one room of a point-and-click scene on top of RoomScriptBase. Numeric hotspot and object
 * ids come into the LookH, UseInvO and similar dispatchers, which route them to per-thing
 * handlers, with Unhandled() as the fallback. Room state is kept in two places: the visibility and
 * position of the Object_o components cached by DirtyStart, and the GBV._GBV fields, most of them
 * written through SetVariable. room_Load rebuilds the scene from those flags, room_AfterFadeIn
 * plays the entry cutscene, and room_RepExec polls cWildbill's animation frame to start the
 * mug-filling sequence. The drinking and ending sequences run as named events queued on
 * ScriptManager._sm. After the knockout, the handlers combine the string, rope, door and tooth
 * objects, and room_Leave turns their visibility into the isToothAttached and isHiccupAttached
 * flags.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class room13_r4 : RoomScriptBase {

    /// <summary>
    /// Used only by the ending. gameCompletedHickUp sets its Transparency to 100 and makes it
    /// visible, then BlackScreenTransparency lowers the value a step at a time alongside the music
    /// volume.
    /// </summary>
    private Object_o oBlackScreen;
    private Object_o oDoorOpen;
    private Object_o oDoorShadow;
    private Object_o oGoldTooth;
    private Object_o oGoldToothAnim;
    /// <summary>
    /// room_Load shows this object in place of oGoldTooth and oGoldToothAnim when
    /// GBV._GBV.isToothLoose is set. Picking it up, or picking up the string while it shows, gives
    /// iGoldTooth.
    /// </summary>
    private Object_o oGoldToothLoose;
    private Object_o oHiccup;
    private Object_o oMugHiccup;
    /// <summary>
    /// room_Leave sets GBV._GBV.isHiccupAttached only when both this object and oStringAttached are
    /// visible.
    /// </summary>
    private Object_o oRopeAttached;
    /// <summary>
    /// hBed_UseInv places oRopeBed and oRopeBedA, and oHiccup_UseInv places oRopeLeg and oRopeLegA.
    /// oRope_Interact then hides oRopeBed and oRopeLeg, keeps both A pieces and shows
    /// oRopeAttached.
    /// </summary>
    private Object_o oRopeBed;
    private Object_o oRopeBedA;
    private Object_o oRopeLeg;
    private Object_o oRopeLegA;
    /// <summary>
    /// The joined tooth-and-door string. room_Leave, room_Load and oDoorOpen_Mode8 read it;
    /// oDoorOpen_Mode8 refuses to close the door from inside while it is visible.
    /// </summary>
    private Object_o oStringAttached;
    /// <summary>
    /// Each string piece stands for one stage. oStringDoor and oStringDoorClosed tie the string to
    /// the door in its two states, and oStringTooth with oStringToothA ties it to the tooth alone.
    /// oStringNear is shown instead of the tooth pieces or oStringAttached while isHiccupInPosition
    /// is false.
    /// </summary>
    private Object_o oStringDoor;
    private Object_o oStringDoorClosed;
    private Object_o oStringNear;
    private Object_o oStringTooth;
    private Object_o oStringToothA;
    /// <summary>
    /// Set true only by the parameterless tppIs1 and cleared nowhere in this class. As a result,
    /// room_RepExec starts the mug-filling sequence once per lifetime of this component.
    /// </summary>
    private bool tppsIs1bool;

    /// <summary>
    /// Looks up each scene object by name after the base start-up. GameObject.Find returns null
    /// when no active object has that name, so a missing or inactive object makes GetComponent
    /// throw NullReferenceException here. Every handler below uses these fields without a null
    /// check.
    /// </summary>
    public void DirtyStart() {
        base.DirtyStart();
        oBlackScreen = GameObject.Find("oBlackScreen").GetComponent<Object_o>();
        oDoorOpen = GameObject.Find("oDoorOpen").GetComponent<Object_o>();
        oDoorShadow = GameObject.Find("oDoorShadow").GetComponent<Object_o>();
        oGoldTooth = GameObject.Find("oGoldTooth").GetComponent<Object_o>();
        oGoldToothAnim = GameObject.Find("oGoldToothAnim").GetComponent<Object_o>();
        oGoldToothLoose = GameObject.Find("oGoldToothLoose").GetComponent<Object_o>();
        oHiccup = GameObject.Find("oHiccup").GetComponent<Object_o>();
        oMugHiccup = GameObject.Find("oMugHiccup").GetComponent<Object_o>();
        oRopeAttached = GameObject.Find("oRopeAttached").GetComponent<Object_o>();
        oRopeBed = GameObject.Find("oRopeBed").GetComponent<Object_o>();
        oRopeBedA = GameObject.Find("oRopeBedA").GetComponent<Object_o>();
        oRopeLeg = GameObject.Find("oRopeLeg").GetComponent<Object_o>();
        oRopeLegA = GameObject.Find("oRopeLegA").GetComponent<Object_o>();
        oStringAttached = GameObject.Find("oStringAttached").GetComponent<Object_o>();
        oStringDoor = GameObject.Find("oStringDoor").GetComponent<Object_o>();
        oStringDoorClosed = GameObject.Find("oStringDoorClosed").GetComponent<Object_o>();
        oStringNear = GameObject.Find("oStringNear").GetComponent<Object_o>();
        oStringTooth = GameObject.Find("oStringTooth").GetComponent<Object_o>();
        oStringToothA = GameObject.Find("oStringToothA").GetComponent<Object_o>();
    }

    /// <summary>
    /// Repeats the name lookups so the cached fields refer to the objects in the current scene.
    /// </summary>
    public void Reset () {
        DirtyStart();
    }

    /// <summary>
    /// Hotspot ids used by the H dispatchers: 1 goes to the door handlers, 3 to the window, 4 to
    /// the nightstand and 8 to the bed. Any other id falls through to Unhandled().
    /// </summary>
    public void LookH (int id) {
        if (id == 1) {
            hDoor_Look();
        } else if (id == 3) {
            hWindow_Look();
        } else if (id == 4) {
            hNightstand_Look();
        } else if (id == 8) {
            hBed_Look();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Only the bed (8) and the door (1) take inventory items. Each handler then checks the active
    /// item and UsedMode itself and calls Unhandled() on a mismatch.
    /// </summary>
    public void UseInvH (int id) {
        if (id == 8) {
            hBed_UseInv();
        } else if (id == 1) {
            hDoor_UseInv();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Most of the Mode8 handlers test UsedMode for a specific verb (OPEN, CLOSE or MOVE), so one
    /// id can still reach Unhandled() inside its handler.
    /// </summary>
    public void Mode8H (int id) {
        if (id == 1) {
            hDoor_Mode8();
        } else if (id == 4) {
            hNightstand_Mode8();
        } else if (id == 3) {
            hWindow_Mode8();
        } else {
            Unhandled();
        }
    }

    public void Mode9H (int id) {
        if (id == 1) {
            hDoor_Mode9();
        } else {
            Unhandled();
        }
    }

    public void InteractH (int id) {
        if (id == 8) {
            hBed_Interact();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Several object ids share one handler: 14–18 and 20 are string pieces, and 10–13 and 19 are
    /// rope pieces. A new string or rope object needs its id added here, in PickUpO and, if it can
    /// be interacted with, in InteractO.
    /// </summary>
    public void LookO (int id) {
        if (id == 5) {
            oMugFester_Look();
        } else if (id == 4) {
            oMugHiccup_Look();
        } else if (id == 14 || id == 15 || id == 16 || id == 17 || id == 18 || id == 20) {
            oString_Look();
        } else if (id == 10 || id == 11 || id == 12 || id == 13 || id == 19) {
            oRope_Look();
        } else if (id == 21) {
            oHiccup_Look();
        } else if (id == 8) {
            oGoldTooth_Look();
        } else if (id == 22) {
            oGoldToothLoose_Look();
        } else if (id == 6) {
            oMirror_Look();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Id 20 (the closed-door string) is split from the other string ids because it is picked up
    /// from the door spot (207,109), not from the tooth spot (199,106).
    /// </summary>
    public void PickUpO (int id) {
        if (id == 14 || id == 15 || id == 16 || id == 17 || id == 18) {
            oString_PickUp();
        } else if (id == 20) {
            oStringDoorClosed_PickUp();
        } else if (id == 22) {
            oGoldToothLoose_PickUp();
        } else if (id == 10 || id == 11 || id == 12 || id == 13 || id == 19) {
            oRope_PickUp();
        } else if (id == 8) {
            oGoldTooth_PickUp();
        } else if (id == 5) {
            oMugFester_PickUp();
        } else if (id == 4) {
            oMugHiccup_PickUp();
        } else {
            Unhandled();
        }
    }

    public void Mode8O (int id) {
        if (id == 1) {
            oDoorOpen_Mode8();
        } else if (id == 21) {
            oHiccup_Mode8();
        } else {
            Unhandled();
        }
    }

    public void TalkO (int id) {
        if (id == 21) {
            oHiccup_Talk();
        } else {
            Unhandled();
        }
    }

    public void Mode9O (int id) {
        if (id == 1) {
            oDoorOpen_Mode9();
        } else {
            Unhandled();
        }
    }

    public void UseInvO (int id) {
        if (id == 8) {
            oGoldTooth_UseInv();
        } else if (id == 1) {
            oDoorOpen_UseInv();
        } else if (id == 21) {
            oHiccup_UseInv();
        } else if (id == 5) {
            oMugFester_UseInv();
        } else if (id == 4) {
            oMugHiccup_UseInv();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Only ids 15 and 16 reach oStringTooth_Interact, and only 18 reaches oStringDoor_Interact.
    /// String ids 14 and 17 have no interact case and end in Unhandled().
    /// </summary>
    public void InteractO (int id) {
        if (id == 20) {
            oStringDoorClosed_Interact();
        } else if (id == 15 || id == 16) {
            oStringTooth_Interact();
        } else if (id == 18) {
            oStringDoor_Interact();
        } else if (id == 10 || id == 11 || id == 12 || id == 13 || id == 19) {
            oRope_Interact();
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Only region 2 triggers anything. Other region ids are ignored without a call to Unhandled().
    /// </summary>
    private void OverRegion (int id) {
        if (id == 2) {
            region2_WalksOnto();
        }
    }

    /// <summary>
    /// Sets objects, characters, GUIs and walkable areas from the GBV._GBV flags without playing
    /// any blocking sequence. The entry cutscenes are left to room_AfterFadeIn, which reads the
    /// same flags.
    /// </summary>
    private void room_Load() {
        GBV.cWildbill.DirtyStart();

        // Ending branch. Objects 0–2 and oHiccup are hidden, both GUIs are turned off, and
        // cWildbill is placed at (174,122) with HICCUPLIEIDLE looping without blocking.
        // gameCompletedHickUp then starts from that pose.
        if (GBV._GBV.gameCompleted) {
            oHiccup.Visible = false;
            ObjectOff(0);
            ObjectOff(1);
            ObjectOff(2);

            cEgo.LockView(80);

            GUIOff(0);
            GUIOff(1);

            cWildbill.ChangeRoom(13);
            cWildbill.x = 174;
            cWildbill.y = 122;
            cWildbill.LockView(HICCUPLIEIDLE);
            cWildbill.Animate(1, 0, eRepeat, eNoBlock);
        } else if (!GBV._GBV.gameCompleted) {
            // Normal branch. The player starts at (263,109), objects 0–2 are switched on and
            // object 7 off. Region 2 stays disabled until room_AfterFadeIn enables it at the end
            // of its cutscene, so region2_WalksOnto cannot fire during the intro.
            cEgo.x = 263;
            cEgo.y = 109;

            // oDoorShadow.Baseline is 150 here, is set to 10 after the door sequence in
            // room_AfterFadeIn, and goes back to 150 in hDoor_Mode8.
            oDoorShadow.Baseline = 150;

            ObjectOff(7);

            ObjectOn(0);
            ObjectOn(1);
            ObjectOn(2);

            DisableRegion(2);

            // Before the contest, the polish phase is reset to 0 so the phase-0 check in
            // room_RepExec can fire again. cWildbill is placed at (196,109) facing toward x 0,
            // with manual scaling off and a speech offset of 60.
            if (!GBV._GBV.isHiccupPassedOut) {
                SetVariable("GBV._GBV.room13_toothPolishPhase", 0);

                cWildbill.ManualScaling = false;
                cWildbill.ChangeRoom(13, 196, 109);
                cWildbill.FaceLocation(0, 109, eBlock);
                cWildbill.dialogueOffsetYProperty = 60;

                GUIOff(0);
                GUIOff(1);
            } else if (GBV._GBV.isHiccupPassedOut) {
                cEgo.UnlockView();

                // The body's X encodes whether it was dragged: 156 before and 143 after, a gap of
                // 13 that matches the PX = -13 shift in oHiccup_Mode8. The leg ropes shift the
                // same way, 142→129 and 163→150, but only when both rope pieces are visible.
                if (GBV._GBV.isHiccupInPosition) {
                    oHiccup.X = 143;

                    // Rope on Leg
                    if (oRopeLeg.Visible && oRopeLegA.Visible) {
                        oRopeLeg.X = 129;
                        oRopeLegA.X = 150;
                    }

                    // With a loose tooth and oGoldTooth still visible, the in-mouth tooth objects
                    // are hidden, oGoldToothLoose is shown, and the string is moved from
                    // oStringAttached to the door piece oStringDoor. If oGoldTooth is already
                    // hidden, only the lying idle loop is restarted.
                    if (GBV._GBV.isToothLoose && oGoldTooth.Visible) {
                        oGoldTooth.Visible = false;
                        oGoldToothAnim.Visible = false;
                        oHiccup.SetView(HICCUPLIEIDLE);
                        oHiccup.Animate(1, 0, eRepeat, eNoBlock);
                        oStringAttached.Visible = false;
                        oStringDoor.Visible = true;
                        oGoldToothLoose.Visible = true;
                    } else if (GBV._GBV.isToothLoose && !oGoldTooth.Visible) {
                        oHiccup.SetView(HICCUPLIEIDLE);
                        oHiccup.Animate(1, 0, eRepeat, eNoBlock);
                    }
                } else if (!GBV._GBV.isHiccupInPosition) {
                    // Not dragged yet: the tooth objects follow the body to X 209. A visible
                    // oStringAttached is shown as oStringNear instead, with oStringToothA hidden
                    // as well.
                    oHiccup.X = 156;
                    oGoldTooth.X = 209;
                    oGoldToothAnim.X = 209;

                    if (oStringAttached.Visible) {
                        oStringNear.Visible = true;
                        oStringToothA.Visible = false;
                        oStringAttached.Visible = false;
                    }

                    // Rope on Leg
                    if (oRopeLeg.Visible && oRopeLegA.Visible) {
                        oRopeLeg.X = 142;
                        oRopeLegA.X = 163;
                    }
                }
            }

            // Keeps walkable area 4 off while the door is open. This matches hDoor_Mode8, which
            // removes area 4 on opening, and oDoorOpen_Mode8, which restores it on closing.
            if (oDoorOpen.Visible) {
                RemoveWalkableArea(4);
            }
        }
    }

    /// <summary>
    /// Per-tick body of a while-function. Each call lowers the volume by 0.01 × (MainScript._dt /
    /// MainScript.basicTick), and once the volume is no longer above 0, stopBlocking ends the loop.
    /// With _dt equal to basicTick, a volume of 1.0 takes about 100 calls; with _dt twice
    /// basicTick, about 50.
    /// </summary>
    private void MusicFadeOut (List<string> prams) {
        if (musicSource.volume > 0) {
            musicSource.volume -= 0.01f * (MainScript._dt / MainScript.basicTick);
        } else {
            ScriptManager._sm.stopBlocking(name);
        }
    }

    /// <summary>
    /// Registers the List&lt;string&gt; overload as a while-function under the string
    /// "MusicFadeOut", which matches that method's name; rename both together.
    /// </summary>
    private void MusicFadeOut () {
        ScriptManager._sm.addScriptEventWhileFunction("MusicFadeOut", name, _dummyParam);
    }

    /// <summary>
    /// Ending sequence, run as a queued script event. cWildbill wakes through a chain of blocking
    /// animations and lines, ends on a repeating non-blocking drink loop, and then the black-screen
    /// fade runs before ExitToMenu.
    /// </summary>
    private void gameCompletedHickUp (List<string> prams) {
        StartCutscene(1);
        Wait(25);

        SetMusicRepeat(1);
        PlayMusic(2);

        cWildbill.dialogueOffsetYProperty = 50;
        cWildbill.dialogueOffsetXProperty = 6;

        cWildbill.Loop = 0;
        cWildbill.LockView(HICCUPWAKE);
        cWildbill.SpeechView = HICCUPWGASPT;
        cWildbill.Say("*GASP*");
        Wait(50);
        cWildbill.Animate(0, 6, eOnce, eBlock);
        cWildbill.Animate(1, 6, eOnce, eBlock);

        Wait(30);
        cWildbill.Loop = 0;
        cWildbill.LockView(HICCUPHEADT);
        cWildbill.SpeechView = HICCUPHEADT;
        cWildbill.Say("Ohhh... My head...");
        cWildbill.LockView(HICCUPWAKE);
        cWildbill.Animate(2, 6, eOnce, eBlock);
        Wait(25);
        cWildbill.SpeechView = HICCUPWAKET;
        cWildbill.Say("Where am I...?");
        cWildbill.LockView(HICCUPWTOOTH);
        cWildbill.Animate(0, 6, eOnce, eBlock);
        cWildbill.SpeechView = HICCUPWSHOCKT;
        cWildbill.Say("WHERE'S MY TOOTH!?");
        Wait(35);
        // LockViewFrame holds HICCUPWAKE at loop 2, frame 6 as a still pose across the following
        // Wait and line.
        cWildbill.LockViewFrame(HICCUPWAKE, 2, 6);
        Wait(15);
        cWildbill.SpeechView = HICCUPWAKET;
        cWildbill.Say("That's it! I'm NEVER drinking again!");
        Wait(60);
        cWildbill.LockView(HICCUPWBLINK);
        cWildbill.Animate(0, 5, eOnce, eBlock);
        Wait(30);
        cWildbill.Say("Who am I kidding?");
        cWildbill.LockView(HICCUPWDRINK);
        cWildbill.Animate(0, 6, eOnce, eBlock);
        cWildbill.Animate(1, 6, eRepeat, eNoBlock);
        Wait(60);

        EndCutscene();

        oBlackScreen.Transparency = 100f;
        oBlackScreen.Visible = true;

        // room13_trans carries the running transparency between calls of the fade loop. It must be
        // set to 100 here, matching oBlackScreen.Transparency, before BlackScreenTransparency
        // starts lowering both.
        GBV._GBV.room13_trans = 100;

        // The fade loop stops as soon as either room13_trans or the music volume is no longer
        // above 0; the 40-tick Wait then runs before the exit.
        BlackScreenTransparency();

        Wait(40);
        ExitToMenu();
    }

    /// <summary>
    /// Queues the ending under the name "gameCompletedHickUp". room_AfterFadeIn calls it when
    /// GBV._GBV.gameCompleted is set.
    /// </summary>
    private void gameCompletedHickUp () {
        ScriptManager._sm.addScriptEvent("gameCompletedHickUp", name, _dummyParam);
    }

    /// <summary>
    /// Chooses the entry sequence: the ending, no cutscene when the player comes from room 22, or a
    /// cutscene chosen by isHiccupPassedOut and timesVisitedRoom4. RoomHasFadedIn() runs on every
    /// path, and AutoSave runs only outside the ending.
    /// </summary>
    private void room_AfterFadeIn() {
        if (GBV._GBV.gameCompleted) {
            gameCompletedHickUp();
        } else if (!GBV._GBV.gameCompleted && cEgo.PreviousRoom != 22) {
            StartCutscene(1);

            // After the knockout, the player walks to (207,108) and area 2 is removed. Each remark
            // below plays only while its own flag is still false, and setting the flag stops it
            // from repeating.
            if (GBV._GBV.isHiccupPassedOut) {
                PlayMusic(18);
                cEgo.Walk(207, 108, eBlock, eAnywhere);
                RemoveWalkableArea(2);

                if (GBV._GBV.isToothLoose && !GBV._GBV.room13_hasFesterSeenLooseTooth) {
                    cEgo.FaceLocation(207, 500, eBlock);
                    Wait(20);
                    cEgo.Say("Sweet!");

                    SetVariable("GBV._GBV.room13_hasFesterSeenLooseTooth", true);
                }

                // Plays when cWildbill is not in position and room13_hasPlayerFailedToothPuzzle is
                // still false, then sets that flag.
                if (!GBV._GBV.isHiccupInPosition && !GBV._GBV.room13_hasPlayerFailedToothPuzzle) {
                    cEgo.FaceLocation(207, 500, eBlock);
                    Wait(20);
                    cEgo.Say("Oh shoot...");
                    Wait(15);
                    SayBg("Looks like I merely dragged him across the room.");

                    SetVariable("GBV._GBV.room13_hasPlayerFailedToothPuzzle", true);
                }
            } else if (!GBV._GBV.isHiccupPassedOut) {
                PlayMusic(16);

                // First visit: the long introduction, which also restores walkable area 4 after
                // objects 0–2 are switched off. Visits with timesVisitedRoom4 above 0 take the
                // shorter branch below; both end by starting view 112 and setting hiccupInt to 2.
                if (GBV._GBV.timesVisitedRoom4 == 0) {
                    cWildbill.Walk(148, 109, eNoBlock);
                    cEgo.Walk(203, 109, eBlock, eAnywhere);
                    cEgo.FaceLocation(700, 107, eBlock);
                    cWildbill.FaceLocation(700, 107, eBlock);
                    Wait(15);
                    cEgo.LockView(16);
                    Wait(20);

                    ObjectOff(0);
                    ObjectOff(1);
                    ObjectOff(2);

                    PlaySound(1);
                    RestoreWalkableArea(4);
                    cEgo.UnlockView();
                    Wait(15);
                    cEgo.FaceLocation(0, 107, eBlock);

                    oDoorShadow.Baseline = 10;

                    Wait(20);
                    cWildbill.Say("So, what brings you here in Loamsmouth, Burp?");
                    cEgo.SpeechViewN = 31;
                    cEgo.Say("Well, I-");
                    cEgo.SpeechViewN = 4;
                    cWildbill.Say("Enough talk! Let's drink!");
                    cWildbill.Walk(121, 103, eBlock);
                    Wait(10);
                    cWildbill.LockView(104);
                    Wait(15);

                    ObjectOff(3);

                    cWildbill.UnlockView();
                    Wait(15);
                    cWildbill.FaceLocation(500, 103);
                    Wait(15);
                    cWildbill.Say("Of course, we can't make this contest legitimate without official judges around...");
                    cWildbill.SpeechViewN = 103;
                    cWildbill.Walk(148, 109, eBlock);
                    cWildbill.Say("But hey, at least I get to show you I'm a tougher son of a bitch than you!");
                    cWildbill.SpeechViewN = 101;
                    cWildbill.Say("Ha ha ha ha!");
                    cWildbill.LockView(102);
                    cWildbill.Animate(2, 6, eOnce, eBlock);
                    cEgo.Say("Uh, yeah, me too.");
                    cWildbill.UnlockView();
                    Wait(20);
                    cWildbill.SpeechViewN = 100;
                    cWildbill.Say("I hope you've trained real hard 'cause I sure have.");
                    cWildbill.SpeechViewN = 110;
                    cWildbill.Say("That's right. I'm not going to let that Denver incident happen again.");
                    cWildbill.SpeechViewN = 100;
                    cEgo.Say("Denver incident?");
                    cWildbill.SpeechViewN = 103;
                    cWildbill.Say("Can't remember?");
                    cWildbill.SpeechViewN = 101;
                    cWildbill.Say("Ha ha ha ha!");
                    cWildbill.LockView(102);
                    Wait(50);
                    cWildbill.UnlockView();
                    cWildbill.SpeechViewN = 100;
                    Wait(40);
                    cWildbill.Say("Actually neither can I.");
                    Wait(30);
                    cWildbill.Say("But hey! Let's get down to business.");
                    cWildbill.SpeechViewN = 110;
                    cWildbill.Say("Have a seat, Burp!");
                    cWildbill.SpeechViewN = 100;
                    cEgo.Walk(205, 103, eBlock);
                    Wait(15);
                    cEgo.FaceLocation(-500, 103, eBlock);
                    Wait(15);
                    cEgo.x = 200;
                    cEgo.y = 102;
                    cEgo.ChangeView(105);
                    cEgo.SpeechViewN = 106;
                    Wait(15);
                    cWildbill.Say("Oh!");
                    cWildbill.SpeechViewN = 103;
                    cWildbill.Say("I almost forgot!");
                    cWildbill.Say("I've got to polish my lucky golden tooth first!");
                    Wait(20);
                    cWildbill.SpeechViewN = 100;
                    cWildbill.Say("It's just something I do before every contest.");
                    Wait(30);
                    cWildbill.Walk(121, 103, eBlock);
                    Wait(15);
                    cWildbill.FaceLocation(800, 103, eBlock);
                    cWildbill.Say("Just hold on a sec. This'll be done in a jiffy.");
                    cWildbill.FaceLocation(-500, 103, eBlock);
                    Wait(10);
                    cWildbill.SpeechViewN = 113;
                    // Starts view 112 on loop 0 without blocking. room_RepExec polls this
                    // animation for loop 4, frame 2 to move through the polish phases while the
                    // player has control again.
                    cWildbill.LockView(112);
                    cWildbill.Animate(0, 7, eOnce, eNoBlock);
                    SetVariable("GBV._GBV.hiccupInt", 2);
                    Wait(10);
                } else if (GBV._GBV.timesVisitedRoom4 > 0) {
                    // Returning visits increase timesVisitedRoom4 here on entry. drinkingSequence
                    // also increases it just before sending the player to room 6.
                    SetVariable("GBV._GBV.timesVisitedRoom4", GBV._GBV.timesVisitedRoom4 + 1);

                    cWildbill.Walk(148, 109, eNoBlock);
                    cEgo.Walk(203, 109, eBlock, eAnywhere);
                    cEgo.FaceLocation(700, 107, eBlock);
                    cWildbill.FaceLocation(700, 107, eBlock);
                    Wait(15);
                    cEgo.LockView(16);
                    Wait(20);

                    ObjectOff(0);
                    ObjectOff(1);
                    ObjectOff(2);

                    PlaySound(1);
                    cEgo.UnlockView();
                    Wait(15);
                    cEgo.FaceLocation(0, 107, eBlock);

                    oDoorShadow.Baseline = 10;

                    Wait(20);
                    cWildbill.SpeechViewN = 103;
                    cWildbill.Say("At least try to get past the first mug this time, will ya?");
                    cWildbill.SpeechViewN = 100;
                    cEgo.Say("You're going down, Hiccup!");
                    cWildbill.Say("That's the spirit!");
                    cWildbill.SpeechViewN = 110;
                    cWildbill.Say("Have a seat.");
                    cWildbill.SpeechViewN = 100;

                    cWildbill.Walk(121, 103, eNoBlock);
                    cEgo.Walk(205, 103, eBlock);
                    Wait(15);
                    cEgo.FaceLocation(-500, 103, eBlock);
                    Wait(15);
                    cEgo.x = 200;
                    cEgo.y = 102;
                    cEgo.ChangeView(105);
                    cEgo.SpeechViewN = 106;
                    Wait(15);
                    cWildbill.FaceLocation(800, 103, eBlock);
                    cWildbill.Say("Just hold on a sec. This'll be done in a jiffy.");
                    cWildbill.FaceLocation(-500, 103, eBlock);
                    Wait(10);
                    cWildbill.SpeechViewN = 113;
                    cWildbill.LockView(112);
                    cWildbill.Animate(0, 7, eOnce, eNoBlock);
                    SetVariable("GBV._GBV.hiccupInt", 2);
                    Wait(10);
                }
                // Both GUIs come back on only at the end of the contest intro; room_Load turned
                // them off in the same case.
                GUIOn(0);
                GUIOn(1);
            }
            // Region 2, disabled by room_Load, becomes active only here at the end of an entry
            // cutscene. This block does not run when arriving from room 22.
            EnableRegion(2);
            EndCutscene();
        }
        RoomHasFadedIn();

        if (!GBV._GBV.gameCompleted) {
            AutoSave();
        }
    }

    /// <summary>
    /// Turns object visibility into flags. isToothAttached mirrors oStringAttached, and
    /// isHiccupAttached needs both oStringAttached and oRopeAttached. Example: string joined but
    /// ropes not tied gives true and false.
    /// </summary>
    private void room_Leave() {
        if (oStringAttached.Visible) {
            SetVariable("GBV._GBV.isToothAttached", true);
        } else {
            SetVariable("GBV._GBV.isToothAttached", false);
        }

        if (oStringAttached.Visible && oRopeAttached.Visible) {
            SetVariable("GBV._GBV.isHiccupAttached", true);
        } else {
            SetVariable("GBV._GBV.isHiccupAttached", false);
        }
    }

    /// <summary>
    /// On the first entry, the room is marked as visited and walkable area 3 is removed before the
    /// entry sequence is called directly. Area 3 is later restored by hDoor_Mode8 and removed again
    /// by oDoorOpen_Mode8.
    /// </summary>
    private void room_FirstLoad() {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        RemoveWalkableArea(3);
        room_AfterFadeIn();
    }

    /// <summary>
    /// Interrupts the player's speech with cWildbill's line without losing his polishing animation.
    /// The loop and frame are saved to GBV._GBV before Say. Afterwards, the same loop is restarted
    /// and the saved frame written back, so the animation continues from where it was, not from the
    /// loop's first frame.
    /// </summary>
    private void noNeedToGetUp () {
        GBV._GBV.room13_hiccupFrame = cWildbill.Frame;
        GBV._GBV.room13_hiccupLoop = cWildbill.Loop;
        cEgo.ShutUp();
        cWildbill.Say("No need to get up! This will only take a second!");
        Wait(10);
        cWildbill.Animate(GBV._GBV.room13_hiccupLoop, 7, eOnce, eNoBlock);
        cWildbill.Frame = GBV._GBV.room13_hiccupFrame;
    }

    /// <summary>
    /// Played after the dialog ends. Its outcome depends on two mug codes whose meanings come from
    /// oMugFester_Look and oMugHiccup_Look. The player's mug is 0 empty, 1 sponge, 2 emptied;
    /// Hiccup's mug is 0 empty, 1 booze, 2 pill, 3 booze and pill.
    /// </summary>
    private void drinkingSequence (List<string> prams) {
        MusicFadeOut();
        StopMusicInstant();

        SetVariable("GBV._GBV.isHiccupDialogOver", false);

        // The extra prompt plays only on the first contest, while timesVisitedRoom4 is still 0.
        if (GBV._GBV.timesVisitedRoom4 == 0) {
            Wait(10);
            cWildbill.Say("Well, what are you waiting for?");
            cWildbill.Say("Drink, goddammit!");
        }

        // No sponge in the player's mug (any code other than 1): the player drinks and object 7 is
        // shown. The visit count then goes up and the player is sent to room 6. The mug code is
        // set to 2 before the animation.
        if (GBV._GBV.room13_mugContentsFester != 1) {
            SetVariable("GBV._GBV.room13_mugContentsFester", 2);

            cEgo.FaceLocation(212, 193, eBlock);
            cEgo.LockView(111);
            cEgo.Animate(0, 5, eOnce, eBlock);

            // Object 5 is switched off between the first and second frames of the drinking
            // animation and back on after the third, so the drinking view replaces it on screen
            // during that part.
            ObjectOff(5);
            cEgo.Animate(1, 5, eOnce, eBlock);
            cEgo.Animate(2, 5, eOnce, eBlock);
            ObjectOn(5);

            cEgo.Animate(3, 5, eOnce, eBlock);

            cEgo.LockView(105);

            Wait(20);

            if (GBV._GBV.timesVisitedRoom4 > 0) {
                cEgo.LockView(115);
                cEgo.Animate(0, 8, eOnce, eBlock);
            }

            if (GBV._GBV.timesVisitedRoom4 == 0) {
                Wait(40);
                cEgo.Say("That...");
                Wait(40);
                cEgo.Say("That actually wasn't so bad!");
                cWildbill.Say("Of course not!");

                cEgo.LockView(115);
                cEgo.Animate(0, 8, eOnce, eNoBlock);

                cWildbill.Say("We're not amateurs.");
                Wait(40);
            }

            cEgo.Animate(1, 5, eOnce, eBlock);

            Wait(50);

            SetVariable("GBV._GBV.hiccupInt", 3);

            ObjectOn(7);
            Wait(80);

            SetVariable("GBV._GBV.timesVisitedRoom4", GBV._GBV.timesVisitedRoom4 + 1);
            cEgo.ChangeRoom(6);

        } else if (GBV._GBV.room13_mugContentsFester == 1) {
            SetVariable("GBV._GBV.room13_mugContentsFester", 2);

            cEgo.FaceLocation(212, 193, eBlock);
            cEgo.LockView(111);
            cEgo.Animate(0, 5, eOnce, eBlock);

            ObjectOff(5);
            cEgo.Animate(1, 5, eOnce, eBlock);
            cEgo.Animate(2, 5, eOnce, eBlock);
            ObjectOn(5);

            cEgo.Animate(3, 5, eOnce, eBlock);

            cEgo.LockView(105);

            Wait(20);

            cEgo.Say("Yummy.");
            Wait(40);

            cEgo.Say("Your turn.");

            Wait(20);

            // cWildbill moves to x 153 for HICCUPDRINK and back to 150 for HICCUPSIT, with
            // oMugHiccup hidden while the drinking animation plays.
            cWildbill.x = 153;
            cWildbill.LockView(HICCUPDRINK);
            oMugHiccup.Visible = false;
            cWildbill.Animate(0, 7, eOnce, eBlock);

            cWildbill.x = 150;
            cWildbill.LockView(HICCUPSIT);
            oMugHiccup.Visible = true;

            // Codes 0 and 1 (no pill) lead to a refill and a second mug for the player, which ends
            // in room 6 as in the no-sponge path. Codes 2 and 3 (pill) lead to the dance. Example:
            // booze only (1) gives the refill; pill only (2) still reaches the dance.
            if (GBV._GBV.room13_mugContentsHiccup < 2) {
                Wait(30);
                cWildbill.Say("One down and one hundred to go!");
                cWildbill.SpeechView = HICCUPSITLAUGH;
                cWildbill.Say("Ha ha ha ha!");
                cWildbill.SpeechView = HICCUPSITTALK;
                Wait(20);
                cWildbill.Say("Time for round two!");
                Wait(20);

                cWildbill.x = 148;
                cWildbill.y = 105;
                cWildbill.UnlockView();
                cWildbill.LockView(HICCUPTAKBOT);
                cWildbill.Animate(2, 5, eOnce, eBlock);

                cWildbill.ChangeView(HICCUPBOTTLE);
                cWildbill.UnlockView();
                Wait(3);

                cWildbill.LockView(HICCUPOPENB);
                cWildbill.Animate(2, 5, eOnce, eBlock);
                cWildbill.UnlockView();

                cWildbill.SpeechView = HICCUPBOTTALK;
                Wait(5);
                cWildbill.Walk(187, 105, eBlock, eAnywhere);
                cWildbill.Loop = 3;
                Wait(10);

                cWildbill.LockView(HICCUPPOUR);
                GBV._GBV.aPour_liquid_short.Play(name);

                Wait(35);

                cWildbill.UnlockView();
                Wait(15);
                cWildbill.Walk(167, 105, eBlock, eAnywhere);
                cWildbill.Loop = 3;
                Wait(10);
                cWildbill.LockView(HICCUPPOUR);
                GBV._GBV.aPour_liquid_short.Play(name);

                Wait(35);

                cWildbill.UnlockView();
                Wait(15);

                cWildbill.Say("There we go.");

                if (GBV._GBV.room13_mugContentsHiccup == 0) {
                    SetVariable("GBV._GBV.room13_mugContentsHiccup", 1);
                } else if (GBV._GBV.room13_mugContentsHiccup == 2) {
                    SetVariable("GBV._GBV.room13_mugContentsHiccup", 3);
                }

                cWildbill.Walk(148, 105, eBlock);
                cWildbill.Loop = 3;
                Wait(3);
                cWildbill.Loop = 2;
                Wait(15);

                cWildbill.LockView(HICCUPCLOSEB);
                cWildbill.Animate(2, 5, eOnce, eBlock);
                cWildbill.LockView(HICCUPTAKBOT);
                cWildbill.Animate(2, 5, eOnce, eBlock, eBackwards);
                cWildbill.ChangeView(HICCUP);

                Wait(25);
                cWildbill.x = 150;
                cWildbill.y = 106;
                cWildbill.LockView(107);
                cWildbill.SpeechViewN = 108;

                Wait(25);
                cWildbill.Say("What's with the slow pace, Burp?");
                Wait(10);
                cWildbill.Say("Go go go!");
                Wait(25);

                // The sponge counts as used up: the player's mug goes back to code 2 before the
                // second drink, so this drink has no protection.
                SetVariable("GBV._GBV.room13_mugContentsFester", 2);
                cEgo.FaceLocation(212, 193, eBlock);
                cEgo.LockView(111);
                cEgo.Animate(0, 5, eOnce, eBlock);

                ObjectOff(5);
                cEgo.Animate(1, 5, eOnce, eBlock);
                cEgo.Animate(2, 5, eOnce, eBlock);
                ObjectOn(5);

                cEgo.Animate(3, 5, eOnce, eBlock);

                cEgo.LockView(105);

                Wait(20);

                cEgo.LockView(115);
                cEgo.Animate(0, 8, eOnce, eBlock);
                cEgo.Animate(1, 5, eOnce, eBlock);

                Wait(50);

                SetVariable("GBV._GBV.hiccupInt", 3);

                ObjectOn(7);
                Wait(80);

                SetVariable("GBV._GBV.timesVisitedRoom4", GBV._GBV.timesVisitedRoom4 + 1);
                cEgo.ChangeRoom(6);
            } else if (GBV._GBV.room13_mugContentsHiccup >= 2) {
                Wait(80);

                cWildbill.LockView(HICCUPSITPOINT);

                Wait(25);

                cEgo.LockView(FESTERSITSCAR);

                Wait(25);

                cEgo.SpeechView = FESTERSITSCTAL;
                cEgo.Say("Uh... Wait! I can explain!");
                cEgo.SpeechView = FESTERSITTALK;
                cWildbill.SpeechView = HICCUPSITPTALK;
                cWildbill.Say("I... am a chicken.");

                Wait(50);

                cEgo.LockView(FESTERSIT);

                Wait(25);

                cEgo.Say("Say what?");

                Wait(50);

                cWildbill.SpeechView = HICCUPSITDTALK;
                cWildbill.Say("Tell me...");

                Wait(15);

                cWildbill.Say("Is it just me or did the music suddenly become... colorful?");

                Wait(15);

                cEgo.Say("I don't hear any mu-");

                cEgo.LockView(FESTERSITSCAR);
                cWildbill.LockView(HICCUPSTANDUP);

                Wait(4);

                cWildbill.LockView(HICCUPMADPOINT);

                cWildbill.PX = 13;

                cWildbill.SpeechView = HICCUPMADTALK;
                cWildbill.Say("I GOT ANTS IN MY PANTS AND I NEED TO DANCE!!");

                SetMusicRepeat(0);
                PlayMusic(22);

                cWildbill.x = 150;
                cWildbill.LockView(HICCUPSTARTD);
                Wait(5);
                cWildbill.UnlockView();
                cWildbill.ChangeView(HICCUPDANCE2);

                // SetWalkSpeed(5, 1) slows the dance walks. It is not reset in this method, and
                // cWildbill leaves the room at the end of the branch anyway.
                cWildbill.SetWalkSpeed(5, 1);

                GBV._GBV.aHiccup_toe_walk.Play(name);

                cWildbill.Walk(137, 115, eBlock);

                cEgo.LockView(FESTEREYES);
                cEgo.Loop = 0;

                cWildbill.ChangeView(HICCUPDANCE);
                cWildbill.Loop = 2;
                Wait(5);
                cWildbill.Loop = 0;
                Wait(5);
                cWildbill.Loop = 1;
                Wait(5);
                cWildbill.Loop = 2;
                cWildbill.ChangeView(HICCUPMOONWALK);
                cWildbill.UnlockView();
                cWildbill.Walk(220, 115, eBlock);
                cWildbill.LockView(HICCUPDTURN);
                cWildbill.Loop = 2;
                Wait(5);
                cWildbill.Loop = 0;
                Wait(5);
                cWildbill.ChangeView(HICCUPDANCE3);

                GBV._GBV.aHiccup_dance.Play(name);

                cWildbill.Walk(150, 115, eBlock);
                cWildbill.Loop = 1;
                cWildbill.LockView(HICCUPSPIN);
                cWildbill.Animate(0, 5, eOnce, eBlock);
                cWildbill.x = 166;
                cWildbill.y = 122;
                cWildbill.LockView(HICCUPFALL);

                GBV._GBV.aFall.Play(name);
                cWildbill.Animate(0, 5, eOnce, eBlock);
                GBV._GBV.aHiccup_hit_floor.Play(name);

                ShakeScreenBackground(2, 2, 5);

                Wait(20);

                // cWildbill is moved to room -1 and the oHiccup object takes over as the lying
                // body. oGoldTooth and a non-clickable, looping oGoldToothAnim are shown over it,
                // and isHiccupInPosition is set true.
                cWildbill.ChangeRoom(-1);
                oHiccup.Visible = true;
                oHiccup.SetView(HICCUPLIEIDLE);
                oHiccup.Animate(0, 0, eRepeat, eNoBlock);

                SetVariable("GBV._GBV.isHiccupInPosition", true);

                oGoldTooth.Visible = true;
                oGoldToothAnim.Visible = true;
                oGoldToothAnim.Clickable = false;
                oGoldToothAnim.SetView(GOLDTOOTH);
                oGoldToothAnim.Animate(0, 5, eRepeat, eNoBlock);

                Wait(40);

                cEgo.Frame = 1;

                Wait(40);

                cEgo.x = 205;
                cEgo.y = 103;
                cEgo.ChangeView(VIEW3);
                cEgo.UnlockView();
                cEgo.SpeechView = VIEW4;
                cEgo.SetIdleView(-1, 0);
                Wait(20);
                cEgo.Say("Wow.");
                Wait(20);

                // isHiccupPassedOut is set only after the closing line. From here room_Load and
                // the handlers take their passed-out branches. Areas 2 and 3 are removed and the
                // GUIs come back.
                SetVariable("GBV._GBV.isHiccupPassedOut", true);

                RemoveWalkableArea(2);
                RemoveWalkableArea(3);

                SetMusicRepeat(1);
                PlayMusic(18);

                GUIOn(0);
                GUIOn(1);
            }
        }

        EndCutscene();
    }

    /// <summary>
    /// Clears isHiccupDialogOver before queuing. room_RepExec calls this on every tick while the
    /// flag is true, so without the clear the event would be queued again on the next tick.
    /// </summary>
    private void drinkingSequence () {
        SetVariable("GBV._GBV.isHiccupDialogOver", false);

        // _RepeatedlyExecute is turned off only for the length of the enqueue and on again
        // straight after. The same pattern appears in tppIs1 and in room_RepExec.
        ScriptManager._sm._RepeatedlyExecute = false;
        ScriptManager._sm.addScriptEvent("drinkingSequence", name, _dummyParam);
        ScriptManager._sm._RepeatedlyExecute = true;
    }

    /// <summary>
    /// Queued from room_RepExec, so the phase becomes 1 when the script manager runs this event,
    /// not at the moment the frame check matched.
    /// </summary>
    private void toothPolishPhase1 (List<string> prams) {
        GBV._GBV.room13_toothPolishPhase = 1;
    }

    /// <summary>
    /// Called repeatedly, with three independent checks. The dialog-over flag starts the drinking
    /// sequence. View 112, loop 4, frame 2 in phase 0 plays "Almost done!" and queues the switch to
    /// phase 1. The same frame in phase 1 starts the mug filling, once, guarded by tppsIs1bool.
    /// </summary>
    private void room_RepExec(){
        if (GBV._GBV.isHiccupDialogOver) {
            drinkingSequence();
        }

        // The block runs with _RepeatedlyExecute off. It ends by restarting view 112 on loop 0 at
        // frame 6, which takes cWildbill off loop 4, so this check stops matching while phase 1 is
        // still queued.
        if (cWildbill.View == 112 && cWildbill.Loop == 4 && cWildbill.Frame == 2 && GBV._GBV.room13_toothPolishPhase == 0) {
            ScriptManager._sm._RepeatedlyExecute = false;
            cEgo.ShutUp();
            cWildbill.LockView(113);
            cWildbill.Say("Almost done!");
            Wait(10);
            ScriptManager._sm.addScriptEvent("toothPolishPhase1", name, _dummyParam);
            cWildbill.LockView(112);
            cWildbill.Animate(0, 7, eOnce, eNoBlock);
            cWildbill.Frame = 6;
            ScriptManager._sm._RepeatedlyExecute = true;
        }

        // The phase-1 trigger also requires tppsIs1bool to be false. tppIs1() sets it before
        // queuing, so a frame that stays on the trigger for several ticks queues only one
        // sequence.
        if (cWildbill.View == 112 && cWildbill.Loop == 4 && cWildbill.Frame == 2 && GBV._GBV.room13_toothPolishPhase == 1 && !tppsIs1bool) {
            tppIs1();
        }
    }

    /// <summary>
    /// Polishing ends and cWildbill fills the mugs. The pour at x 187 always runs; the one at x 167
    /// depends on Hiccup's mug. The method then hands over to dHiccup4's dialog with the GUIs still
    /// off and hiccupInt at 0.
    /// </summary>
    private void tppIs1 (List<string> prams) {
        StartCutscene(2);
        GUIOff(0);
        GUIOff(1);

        SetVariable("GBV._GBV.hiccupInt", 0);

        cWildbill.LockView(114);
        cWildbill.Animate(1, 7, eOnce, eBlock);
        cWildbill.UnlockView();

        Wait(15);

        cEgo.ShutUp();
        cWildbill.SpeechViewN = 100;

        cWildbill.Say("Done!");
        Wait(10);

        cWildbill.Walk(148, 105, eBlock);
        cWildbill.FaceLocation(504, 95, eBlock);
        Wait(20);

        cWildbill.Say("Lemme just fill up the mugs.");

        cWildbill.LockView(HICCUPTAKBOT);
        cWildbill.Animate(2, 5, eOnce, eBlock);

        cWildbill.ChangeView(HICCUPBOTTLE);
        cWildbill.UnlockView();
        Wait(3);

        cWildbill.LockView(HICCUPOPENB);
        cWildbill.Animate(2, 5, eOnce, eBlock);
        cWildbill.UnlockView();

        cWildbill.SpeechView = HICCUPBOTTALK;
        Wait(5);
        cWildbill.Walk(187, 105, eBlock, eAnywhere);
        cWildbill.Loop = 3;
        Wait(10);

        cWildbill.LockView(HICCUPPOUR);
        GBV._GBV.aPour_liquid_short.Play(name);

        Wait(35);

        cWildbill.UnlockView();
        Wait(15);
        cWildbill.Walk(167, 105, eBlock, eAnywhere);
        cWildbill.Loop = 3;
        Wait(10);

        // Trace of Hiccup's mug: codes 1 and 3 already hold booze, so only a line plays. Code 0
        // becomes 1 and code 2 becomes 3, so a pill already in the mug is kept.
        if (GBV._GBV.room13_mugContentsHiccup == 1 || GBV._GBV.room13_mugContentsHiccup == 3) {
            cWildbill.Say("Ah, there's already booze in my mug.");
        } else if (GBV._GBV.room13_mugContentsHiccup == 0 || GBV._GBV.room13_mugContentsHiccup == 2) {
            cWildbill.LockView(HICCUPPOUR);
            GBV._GBV.aPour_liquid_short.Play(name);

            Wait(35);

            cWildbill.UnlockView();
            Wait(15);

            cWildbill.Say("There we go.");

            if (GBV._GBV.room13_mugContentsHiccup == 0) {
                SetVariable("GBV._GBV.room13_mugContentsHiccup", 1);
            } else if (GBV._GBV.room13_mugContentsHiccup == 2) {
                SetVariable("GBV._GBV.room13_mugContentsHiccup", 3);
            }
        }

        cWildbill.Walk(148, 105, eBlock);
        cWildbill.Loop = 3;
        Wait(3);
        cWildbill.Loop = 2;
        Wait(15);

        cWildbill.LockView(HICCUPCLOSEB);
        cWildbill.Animate(2, 5, eOnce, eBlock);
        cWildbill.LockView(HICCUPTAKBOT);
        cWildbill.Animate(2, 5, eOnce, eBlock, eBackwards);
        cWildbill.ChangeView(HICCUP);

        Wait(25);
        cWildbill.x = 150;
        cWildbill.y = 106;
        cWildbill.LockView(107);
        cWildbill.SpeechViewN = 108;

        Wait(25);

        // The extra exchange plays only on the first contest (timesVisitedRoom4 still 0).
        if (GBV._GBV.timesVisitedRoom4 == 0) {
            Wait(35);
            cWildbill.Say("What's the matter, Burp? You look kind of nervous.");
            cEgo.Say("Nervous?");
            Wait(20);
            cEgo.Say("Well, uh...");
            Wait(30);
            cEgo.Say("It's just, uh... It's been a while since the last time I had a contest.");
            cWildbill.Say("Gotten soft, eh?");
            cEgo.Say("Well, I-");
            cWildbill.Say("Enough talk! Let's drink!");
        }

        cWildbill.Say("You go first, Burp.");

        // EndCutscene and a one-tick Wait come before StartDialog, so the dialog starts after the
        // cutscene has closed. This class only sets isHiccupDialogOver to false; room_RepExec
        // waits for it to become true.
        EndCutscene();

        Wait(1);
        dHiccup4.StartDialog();
    }

    /// <summary>
    /// Sets tppsIs1bool before queuing, so the phase-1 check in room_RepExec fails on the next tick
    /// even if cWildbill is still on the trigger frame.
    /// </summary>
    private void tppIs1 () {
        tppsIs1bool = true;

        ScriptManager._sm._RepeatedlyExecute = false;
        ScriptManager._sm.addScriptEvent("tppIs1", name, _dummyParam);
        ScriptManager._sm._RepeatedlyExecute = true;
    }

    /// <summary>
    /// Trace with _dt equal to basicTick and the volume at 1.0: each call subtracts 1 from
    /// room13_trans and 0.01 from the volume, so both reach 0 after about 100 calls. If the music
    /// starts at 0.5, the loop stops after about 50 calls, with room13_trans near 50 and the screen
    /// only partly covered.
    /// </summary>
    private void BlackScreenTransparency (List<string>pram) {
        if (GBV._GBV.room13_trans > 0 && musicSource.volume > 0) {
            GBV._GBV.room13_trans -= 1f * (MainScript._dt / MainScript.basicTick);
            musicSource.volume -= 0.01f * (MainScript._dt / MainScript.basicTick);
            oBlackScreen.Transparency = GBV._GBV.room13_trans;
        } else {
            ScriptManager._sm.stopBlocking(name);
        }
    }

    /// <summary>
    /// Registers the fade loop. The caller must first set room13_trans and make oBlackScreen
    /// visible, as gameCompletedHickUp does.
    /// </summary>
    private void BlackScreenTransparency () {
        ScriptManager._sm.addScriptEventWhileFunction("BlackScreenTransparency", name, _dummyParam);
    }

    private void hBed_Look () {
        cEgo.FaceLocation(100, 108, eBlock);
        SayBg("It's a bed. Dunno what else to say.");
    }

    private void hNightstand_Look () {
        cEgo.FaceLocation(101, 84, eBlock);
        SayBg("Hiccup's nightstand.");
    }

    private void hWindow_Look () {
        cEgo.FaceLocation(161, 26, eBlock);
        SayBg("I can see the streets from here.");
    }

    private void hDoor_Look () {
        cEgo.FaceLocation(254, 78, eBlock);
        SayBg("The door's closed.");
    }

    /// <summary>
    /// Rope on the bed. The checks run in order: iRope with USE, then isHiccupPassedOut, then the
    /// tooth still in place. Before the knockout, noNeedToGetUp plays instead. On the acting path,
    /// MovePlayer/MonkeyJob are closed by EndMovePlayer and StartCutscene by EndCutscene.
    /// </summary>
    private void hBed_UseInv () {
        if (cEgo.ActiveInventory == iRope && UsedMode(USE)) {
            if (GBV._GBV.isHiccupPassedOut) {
                if (oGoldTooth.Visible) {
                    MovePlayer(141, 105);
                    MonkeyJob();
                    StartCutscene();
                    cEgo.FaceLocation(141, 500, eBlock);
                    Wait(15);
                    cEgo.LockView(FESTERHANDLOW);
                    Wait(15);

                    // The rope leaves the inventory and its bed end appears as oRopeBed and
                    // oRopeBedA. oRope_Interact later ties it to the leg pieces.
                    cEgo.LoseInventory(iRope);

                    oRopeBed.Visible = true;
                    oRopeBedA.Visible = true;

                    cEgo.UnlockView();
                    EndCutscene();
                    EndMovePlayer();
                } else if (!oGoldTooth.Visible) {
                    SayBg("Nah. I already got the tooth out.");
                }
            } else if (!GBV._GBV.isHiccupPassedOut) {
                noNeedToGetUp();
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// String on the closed door: it becomes oStringDoorClosed, which hDoor_Mode8 swaps for
    /// oStringDoor when the door opens.
    /// </summary>
    private void hDoor_UseInv () {
        if (cEgo.ActiveInventory == iString && UsedMode(USE)) {
            if (GBV._GBV.isHiccupPassedOut) {
                if (oGoldTooth.Visible) {
                    MovePlayer(207, 109);
                    MonkeyJob();
                    StartCutscene();
                    cEgo.FaceLocation(700, 109, eBlock);
                    Wait(15);
                    cEgo.LockView(16);
                    Wait(15);

                    cEgo.LoseInventory(iString);

                    oStringDoorClosed.Visible = true;

                    cEgo.UnlockView();
                    EndCutscene();
                    EndMovePlayer();
                } else if (!oGoldTooth.Visible) {
                    SayBg("Nah. I already got the tooth out.");
                }
            } else if (!GBV._GBV.isHiccupPassedOut) {
                noNeedToGetUp();
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Opening the door, allowed only after the knockout: objects 0–2 on, sound 0, shadow baseline
    /// 150, area 4 removed and area 3 restored. oDoorOpen_Mode8 reverses each of these steps.
    /// </summary>
    private void hDoor_Mode8 () {
        if (UsedMode(OPEN)) {
            if (GBV._GBV.isHiccupPassedOut) {
                MovePlayer(207, 109);
                MonkeyJob();
                StartCutscene();
                cEgo.FaceLocation(700, 109, eBlock);
                Wait(15);
                cEgo.LockView(16);
                Wait(20);

                ObjectOn(0);
                ObjectOn(1);
                ObjectOn(2);

                PlaySound(0);

                // A string tied to the closed door moves with it and is shown as the open-door
                // piece.
                if (oStringDoorClosed.Visible) {
                    oStringDoorClosed.Visible = false;
                    oStringDoor.Visible = true;
                }

                cEgo.UnlockView();

                Wait(15);

                oDoorShadow.Baseline = 150;

                RemoveWalkableArea(4);
                RestoreWalkableArea(3);

                EndCutscene();
                EndMovePlayer();
            } else if (!GBV._GBV.isHiccupPassedOut) {
                noNeedToGetUp();
            }
        } else {
            Unhandled();
        }
    }

    private void hNightstand_Mode8 () {
        cEgo.FaceLocation(82, 73, eBlock);
        SayBg("It doesn't have a drawer.");
    }

    private void hWindow_Mode8 () {
        if (UsedMode(OPEN)) {
            cEgo.FaceLocation(161, 26, eBlock);
            SayBg("I don't see a reason to open it.");
        }
    }

    /// <summary>
    /// Mode 9 on the closed door and on the open door (oDoorOpen_Mode9) both send the player,
    /// without blocking, to (258,108).
    /// </summary>
    private void hDoor_Mode9 () {
        cEgo.Walk(258, 108, eNoBlock);
    }

    private void hBed_Interact () {
        cEgo.FaceLocation(91, 108, eBlock);
        SayBg("I'll have time to rest later.");
    }

    /// <summary>
    /// Closing the open door, again only after the knockout. It is refused with a line while
    /// oStringAttached is visible, and nothing else changes in that case.
    /// </summary>
    private void oDoorOpen_Mode8 () {
        if (UsedMode(CLOSE)) {
            if (GBV._GBV.isHiccupPassedOut) {
                if (!oStringAttached.Visible) {
                    MovePlayer(207, 109);
                    MonkeyJob();
                    StartCutscene();
                    cEgo.FaceLocation(700, 109, eBlock);
                    Wait(15);
                    cEgo.LockView(16);
                    Wait(20);

                    ObjectOff(0);
                    ObjectOff(1);
                    ObjectOff(2);

                    PlaySound(1);

                    // The reverse of the swap in hDoor_Mode8: a string on the open door becomes
                    // oStringDoorClosed.
                    if (oStringDoor.Visible) {
                        oStringDoor.Visible = false;
                        oStringDoorClosed.Visible = true;
                    }

                    cEgo.UnlockView();

                    Wait(15);

                    RestoreWalkableArea(4);
                    RemoveWalkableArea(3);

                    EndCutscene();
                    EndMovePlayer();
                } else if (oStringAttached.Visible) {
                    cEgo.FaceLocation(700, 109, eBlock);
                    SayBg("I should close the door from the outside to get more power.");
                }
            } else if (!GBV._GBV.isHiccupPassedOut) {
                noNeedToGetUp();
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// String on the tooth. With cWildbill in position it appears as the two tooth pieces;
    /// otherwise it appears as oStringNear. iCutters only produces a line.
    /// </summary>
    private void oGoldTooth_UseInv () {
        if (UsedMode(USE) && cEgo.ActiveInventory == iString) {
            MovePlayer(199, 106);
            MonkeyJob();

            StartCutscene();
            cEgo.FaceLocation(199, 300, eBlock);
            Wait(15);
            cEgo.LockView(FESTERHANDLOW);
            Wait(15);

            cEgo.LoseInventory(iString);

            if (GBV._GBV.isHiccupInPosition) {
                oStringToothA.Visible = true;
                oStringTooth.Visible = true;
            } else if (!GBV._GBV.isHiccupInPosition) {
                oStringNear.Visible = true;
            }


            cEgo.UnlockView();
            EndCutscene();
            EndMovePlayer();
        } else if (UsedMode(USE) && cEgo.ActiveInventory == iCutters) {
            cEgo.FaceLocation(199, 300, eBlock);
            SayBg("I would only break the tooth if I did that.");
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Joins the tooth end of the string to the door. It needs isToothLoose false and the door
    /// open, and replaces both tooth pieces with oStringAttached. A loose tooth gives Unhandled().
    /// EndMovePlayer runs on every path because MovePlayer is called first without conditions.
    /// </summary>
    private void oStringTooth_Interact () {
        MovePlayer(199, 106);
        MonkeyJob();

        cEgo.FaceLocation(199, 300, eBlock);

        if (!GBV._GBV.isToothLoose) {
            if (oDoorOpen.Visible) {
                StartCutscene();
                Wait(15);
                cEgo.LockView(FESTERHANDLOW);
                Wait(15);

                oStringTooth.Visible = false;
                oStringToothA.Visible = false;
                oStringAttached.Visible = true;

                cEgo.UnlockView();

                EndCutscene();
            } else if (!oDoorOpen.Visible) {
                SayBg("I should open the door first.");
            }
        } else if (GBV._GBV.isToothLoose) {
            Unhandled();
        }

        EndMovePlayer();
    }

    /// <summary>
    /// Same as hDoor_UseInv but for the open door, so the string appears as oStringDoor instead of
    /// oStringDoorClosed.
    /// </summary>
    private void oDoorOpen_UseInv () {
        if (UsedMode(USE) && cEgo.ActiveInventory == iString) {
            if (GBV._GBV.isHiccupPassedOut) {
                if (oGoldTooth.Visible) {
                    MovePlayer(207, 109);
                    MonkeyJob();
                    StartCutscene();
                    cEgo.FaceLocation(700, 109, eBlock);
                    Wait(15);
                    cEgo.LockView(16);
                    Wait(15);

                    cEgo.LoseInventory(iString);

                    oStringDoor.Visible = true;

                    cEgo.UnlockView();
                    EndCutscene();
                    EndMovePlayer();
                } else if (!oGoldTooth.Visible) {
                    SayBg("Nah. I already got the tooth out.");
                }
            } else if (!GBV._GBV.isHiccupPassedOut) {
                noNeedToGetUp();
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// A string on the closed door cannot be used until the door is open; the player only gets a
    /// line.
    /// </summary>
    private void oStringDoorClosed_Interact () {
        cEgo.FaceLocation(700, 109, eBlock);
        SayBg("I should open the door first.");
    }

    /// <summary>
    /// Joins the door end to the tooth. With the door open, oStringDoor is hidden and
    /// oStringAttached or oStringNear is shown, depending on isHiccupInPosition. The refusal line
    /// plays inside the cutscene, and both End calls run on either path.
    /// </summary>
    private void oStringDoor_Interact () {
        MovePlayer(199, 106);
        MonkeyJob();

        StartCutscene();
        cEgo.FaceLocation(199, 300, eBlock);

        if (oDoorOpen.Visible) {
            Wait(15);
            cEgo.LockView(FESTERHANDLOW);
            Wait(15);

            oStringDoor.Visible = false;

            if (GBV._GBV.isHiccupInPosition) {
                oStringAttached.Visible = true;
            } else if (!GBV._GBV.isHiccupInPosition) {
                oStringNear.Visible = true;
            }

            cEgo.UnlockView();
        } else if (!oDoorOpen.Visible) {
            SayBg("I should open the door first.");
        }

        EndCutscene();
        EndMovePlayer();
    }

    /// <summary>
    /// iRope ties to the leg only when cWildbill is in position; iString goes on the tooth as in
    /// oGoldTooth_UseInv. Both refuse once oGoldTooth is hidden.
    /// </summary>
    private void oHiccup_UseInv () {
        if (UsedMode(USE) && cEgo.ActiveInventory == iRope) {
            if (oGoldTooth.Visible) {
                MovePlayer(141, 105);
                MonkeyJob();

                StartCutscene();
                cEgo.FaceLocation(141, 500, eBlock);

                if (GBV._GBV.isHiccupInPosition) {
                    Wait(15);
                    cEgo.LockView(FESTERHANDLOW);
                    Wait(15);

                    cEgo.LoseInventory(iRope);

                    oRopeLeg.Visible = true;
                    oRopeLegA.Visible = true;

                    cEgo.UnlockView();
                } else if (!GBV._GBV.isHiccupInPosition) {
                    SayBg("I should move him first.");
                }

                EndCutscene();
                EndMovePlayer();
            } else if (!oGoldTooth.Visible) {
                SayBg("Nah. I already got the tooth out.");
            }
        } else if (UsedMode(USE) && cEgo.ActiveInventory == iString) {
            if (oGoldTooth.Visible) {
                MovePlayer(199, 106);
                MonkeyJob();

                StartCutscene();
                cEgo.FaceLocation(199, 300, eBlock);
                Wait(15);
                cEgo.LockView(FESTERHANDLOW);
                Wait(15);

                cEgo.LoseInventory(iString);

                if (GBV._GBV.isHiccupInPosition) {
                    oStringToothA.Visible = true;
                    oStringTooth.Visible = true;
                } else if (!GBV._GBV.isHiccupInPosition) {
                    oStringNear.Visible = true;
                }

                cEgo.UnlockView();
                EndCutscene();
                EndMovePlayer();
            } else if (!oGoldTooth.Visible) {
                SayBg("Nah. I already got the tooth out.");
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Ties the leg rope to the bed rope: oRopeLeg and oRopeBed are hidden, both A pieces stay, and
    /// oRopeAttached is shown, which room_Leave needs for isHiccupAttached. It only acts when
    /// cWildbill is in position.
    /// </summary>
    private void oRope_Interact () {
        MovePlayer(141, 105);
        MonkeyJob();

        cEgo.FaceLocation(141, 500, eBlock);

        if (GBV._GBV.isHiccupInPosition) {
            StartCutscene();
            Wait(15);
            cEgo.LockView(FESTERHANDLOW);
            Wait(15);

            cEgo.LoseInventory(iRope);

            oRopeLeg.Visible = false;
            oRopeLegA.Visible = true;
            oRopeBed.Visible = false;
            oRopeBedA.Visible = true;

            oRopeAttached.Visible = true;

            cEgo.UnlockView();
            EndCutscene();

        } else if (!GBV._GBV.isHiccupInPosition) {
            SayBg("I should move him first.");
        }

        EndMovePlayer();
    }

    /// <summary>
    /// Code 2 covers both a mug emptied by drinking and a sponge dissolved in it;
    /// room13_hasFesterUsedSponge tells the two apart. The hint to get a new sponge plays only when
    /// iSponge is not in the inventory.
    /// </summary>
    private void oMugFester_Look () {
        if (GBV._GBV.room13_mugContentsFester == 0) {
            SayBg("It's my mug. And it's empty.");
        } else if (GBV._GBV.room13_mugContentsFester == 1) {
            SayBg("There's a sponge in it.");
        } else if (GBV._GBV.room13_mugContentsFester == 2) {
            if (GBV._GBV.isHiccupPassedOut) {
                cEgo.FaceLocation(185, 70, eBlock);
            }

            if (!GBV._GBV.room13_hasFesterUsedSponge) {
                SayBg("It's empty.");
            } else if (GBV._GBV.room13_hasFesterUsedSponge) {
                if (!cEgo.HasInventory(iSponge)) {
                    cEgo.Say("Hmmm. The booze must've eroded the sponge... It's gone!");
                    SayBg("I should go grab a new one from the General Store.");
                } else if (cEgo.HasInventory(iSponge)) {
                    SayBg("Hmmm. The booze must've eroded the sponge... It's gone!");
                }
            }
        }
    }

    /// <summary>
    /// Before the knockout, the line matches the four mug codes; after it, the mug is described as
    /// empty whatever the code.
    /// </summary>
    private void oMugHiccup_Look () {
        if (!GBV._GBV.isHiccupPassedOut) {
            if (GBV._GBV.room13_mugContentsHiccup == 0) {
                SayBg("That's Hiccup's mug. It's empty.");
            } else if (GBV._GBV.room13_mugContentsHiccup == 1) {
                SayBg("There's booze in it.");
            } else if (GBV._GBV.room13_mugContentsHiccup == 2) {
                SayBg("There's a pill in it.");
            } else if (GBV._GBV.room13_mugContentsHiccup == 3) {
                SayBg("There's booze and a pill in it.");
            }
        } else if (GBV._GBV.isHiccupPassedOut) {
            cEgo.FaceLocation(169, 73, eBlock);
            SayBg("It's empty.");
        }
    }

    /// <summary>
    /// Works only while the player is seated, in view FESTERSIT or FESTERSITTALK. Any of the four
    /// sponge items works, and that same item is the one removed. Example: iRedSponge on an emptied
    /// mug (code 2) removes iRedSponge, sets the code to 1, sets room13_hasFesterUsedSponge and
    /// lowers spongeQuantity from 3 to 2.
    /// </summary>
    private void oMugFester_UseInv () {
        if (cEgo.View == FESTERSIT.ID || cEgo.View == FESTERSITTALK.ID) {
            if (UsedMode(USE) && (cEgo.ActiveInventory == iSponge || cEgo.ActiveInventory == iNoseSponge || cEgo.ActiveInventory == iRedSponge || cEgo.ActiveInventory == iHoleSponge)) {
                if (GBV._GBV.room13_mugContentsFester == 0 || GBV._GBV.room13_mugContentsFester == 2) {
                    cEgo.FaceLocation(207, 192, eBlock);
                    cEgo.LockView(117);
                    Wait(25);
                    cEgo.UnlockView();

                    if (cEgo.ActiveInventory == iSponge) {
                        cEgo.LoseInventory(iSponge);
                    } else if (cEgo.ActiveInventory == iNoseSponge) {
                        cEgo.LoseInventory(iNoseSponge);
                    } else if (cEgo.ActiveInventory == iRedSponge) {
                        cEgo.LoseInventory(iRedSponge);
                    } else if (cEgo.ActiveInventory == iHoleSponge) {
                        cEgo.LoseInventory(iHoleSponge);
                    }

                    SetVariable("GBV._GBV.room13_mugContentsFester", 1);
                    SetVariable("GBV._GBV.room13_hasFesterUsedSponge", true);
                    SetVariable("GBV._GBV.spongeQuantity", GBV._GBV.spongeQuantity - 1);

                } else if (GBV._GBV.room13_mugContentsFester == 1) {

                    SayBg("There's already a sponge in the mug.");
                }
            } else if (UsedMode(USE) && cEgo.ActiveInventory == iPill) {
                SayBg("That doesn't strike to me as a very good idea.");
            } else {
                Unhandled();
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Also requires the seated views. A pill keeps the booze state: code 0 becomes 2 and 1 becomes
    /// 3. Codes 2 and 3 already hold a pill and are refused with a line.
    /// </summary>
    private void oMugHiccup_UseInv () {
        if (cEgo.View == FESTERSIT.ID || cEgo.View == FESTERSITTALK.ID) {
            if (UsedMode(USE) && cEgo.ActiveInventory == iPill) {
                if (GBV._GBV.room13_mugContentsHiccup == 0 || GBV._GBV.room13_mugContentsHiccup == 1) {

                    cEgo.FaceLocation(-500, 94, eBlock);
                    cEgo.LockView(117);
                    Wait(30);
                    cEgo.UnlockView();
                    cEgo.FaceLocation(207, 192, eBlock);

                    cEgo.LoseInventory(iPill);

                    if (GBV._GBV.room13_mugContentsHiccup == 0) {
                        SetVariable("GBV._GBV.room13_mugContentsHiccup", 2);
                    } else if (GBV._GBV.room13_mugContentsHiccup == 1) {
                        SetVariable("GBV._GBV.room13_mugContentsHiccup", 3);
                    }

                } else if (GBV._GBV.room13_mugContentsHiccup == 2 || GBV._GBV.room13_mugContentsHiccup == 3) {

                    SayBg("There's already a pill in it.");
                } else {
                    Unhandled();
                }
            } else if (UsedMode(USE) && cEgo.ActiveInventory == iExpiredDrug) {
                if (GBV._GBV.room13_mugContentsHiccup == 0 || GBV._GBV.room13_mugContentsHiccup == 1) {

                    StartCutscene();

                    if (!cEgo.HasInventory(iPill)) {
                        cEgo.Say("I'll drop just one pill in it... I don't want him to notice.");
                    } else if (cEgo.HasInventory(iPill)) {
                        cEgo.Say("I'll drop in the pill that I already took out.");
                    }

                    cEgo.FaceLocation(-500, 94, eBlock);
                    cEgo.LockView(117);
                    Wait(30);
                    cEgo.UnlockView();
                    cEgo.FaceLocation(207, 192, eBlock);

                    if (cEgo.HasInventory(iPill)) {
                        cEgo.LoseInventory(iPill);
                    }

                    if (GBV._GBV.room13_mugContentsHiccup == 0) {
                        SetVariable("GBV._GBV.room13_mugContentsHiccup", 2);
                    } else if (GBV._GBV.room13_mugContentsHiccup == 1) {
                        SetVariable("GBV._GBV.room13_mugContentsHiccup", 3);
                    }

                    EndCutscene();
                } else if (GBV._GBV.room13_mugContentsHiccup == 2 || GBV._GBV.room13_mugContentsHiccup == 3) {

                    SayBg("There's already a pill in it.");
                } else {
                    Unhandled();
                }
            } else {
                // Sponges and iHandBottle get refusal lines here, because neither changes Hiccup's
                // mug code.
                if (UsedMode(USE) && (cEgo.ActiveInventory == iSponge || cEgo.ActiveInventory == iNoseSponge || cEgo.ActiveInventory == iRedSponge || cEgo.ActiveInventory == iHoleSponge)) {

                    SayBg("Not a good idea.");
                } else if (UsedMode(USE) && cEgo.ActiveInventory == iHandBottle) {
                    cEgo.Say("I don't think that would have much of an effect...");
                    SayBg("He's used to drinking poison like this.");
                }
            }
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// Dragging the body: each of the body, tooth and leg-rope objects is shifted by PX = -13, and
    /// isHiccupInPosition is set. Example: a body at X 156 ends at 143, the position room_Load uses
    /// for the in-position case.
    /// </summary>
    private void oHiccup_Mode8 () {
        if (UsedMode(MOVE)) {
            MovePlayer(175, 105);
            MonkeyJob();

            cEgo.FaceLocation(175, 300, eBlock);

            if (GBV._GBV.isHiccupInPosition) {
                SayBg("I don't need to move him.");
            } else if (!GBV._GBV.isHiccupInPosition) {
                if (oGoldTooth.Visible) {
                    StartCutscene();
                    Wait(15);
                    cEgo.LockView(FESTERHANDLOW);
                    Wait(15);

                    // Tooth objects move with the body so they stay over it. An oStringNear string
                    // becomes oStringAttached, since the body now lies where the string joins.
                    oHiccup.PX = -13;
                    oGoldTooth.PX = -13;
                    oGoldToothAnim.PX = -13;

                    if (oStringNear.Visible) {
                        oStringNear.Visible = false;
                        oStringAttached.Visible = true;
                    }

                    if (oRopeLeg.Visible && oRopeLegA.Visible) {
                        oRopeLeg.PX = -13;
                        oRopeLegA.PX = -13;
                    }

                    GBV._GBV.aBody_drag.Play(name);

                    cEgo.UnlockView();
                    SetVariable("GBV._GBV.isHiccupInPosition", true);
                    EndCutscene();
                } else if (!oGoldTooth.Visible) {
                    SayBg("Nah. I already got the tooth out.");
                }
            }

            EndMovePlayer();
        } else if (UsedMode(KICK)) {
            SayBg("I don't want to wake him up!");
        } else {
            Unhandled();
        }
    }

    /// <summary>
    /// The checks run in priority order, so a visible oStringAttached or oStringNear wins over the
    /// door or tooth pieces. With no string piece visible, the player only turns toward (213,115).
    /// </summary>
    private void oString_Look () {
        cEgo.FaceLocation(213, 115, eBlock);
        if (oStringAttached.Visible || oStringNear.Visible) {
            SayBg("It's attached to the tooth and the door handle.");
        } else if (oStringDoor.Visible || oStringDoorClosed.Visible) {
            SayBg("It's attached to the door handle.");
        } else if (oStringTooth.Visible) {
            SayBg("It's attached to the tooth.");
        }
    }

    /// <summary>
    /// Clears every string piece, whichever is showing, and returns a single iString. This way a
    /// string in any stage can be taken back and placed again.
    /// </summary>
    private void oString_PickUp () {
        MovePlayer(199, 106);
        MonkeyJob();

        StartCutscene();
        cEgo.FaceLocation(199, 300, eBlock);
        Wait(15);
        cEgo.LockView(FESTERHANDLOW);
        Wait(15);

        oStringAttached.Visible = false;
        oStringDoor.Visible = false;
        oStringTooth.Visible = false;
        oStringToothA.Visible = false;
        oStringNear.Visible = false;

        cEgo.AddInventory(iString);

        // A visible loose tooth comes away with the string, so the player gets iGoldTooth as well.
        if (oGoldToothLoose.Visible) {
            oGoldToothLoose.Visible = false;
            cEgo.AddInventory(iGoldTooth);
        }

        cEgo.UnlockView();
        EndCutscene();
        EndMovePlayer();
    }

    /// <summary>
    /// The closed-door string is taken from the door spot and gives back iString. Other string
    /// pieces are not touched here.
    /// </summary>
    private void oStringDoorClosed_PickUp () {
        MovePlayer(207, 109);
        MonkeyJob();
        StartCutscene();
        cEgo.FaceLocation(700, 109, eBlock);
        Wait(15);
        cEgo.LockView(16);
        Wait(15);

        oStringDoorClosed.Visible = false;

        cEgo.AddInventory(iString);

        cEgo.UnlockView();

        EndCutscene();
        EndMovePlayer();
    }

    /// <summary>
    /// Taking the loose tooth also removes every string piece, and gives back iString along with
    /// iGoldTooth.
    /// </summary>
    private void oGoldToothLoose_PickUp () {
        MovePlayer(199, 106);
        MonkeyJob();

        StartCutscene();
        cEgo.FaceLocation(199, 300, eBlock);
        Wait(15);
        cEgo.LockView(FESTERHANDLOW);
        Wait(15);

        oStringAttached.Visible = false;
        oStringDoor.Visible = false;
        oStringTooth.Visible = false;
        oStringToothA.Visible = false;
        oStringNear.Visible = false;

        oGoldToothLoose.Visible = false;

        cEgo.AddInventory(iGoldTooth);
        cEgo.AddInventory(iString);

        cEgo.UnlockView();

        EndCutscene();
        EndMovePlayer();
    }

    /// <summary>
    /// Hides every rope piece and gives back a single iRope, whether the rope was on the bed, on
    /// the leg or tied.
    /// </summary>
    private void oRope_PickUp () {
        MovePlayer(141, 105);
        MonkeyJob();

        StartCutscene();
        cEgo.FaceLocation(141, 500, eBlock);
        Wait(15);
        cEgo.LockView(FESTERHANDLOW);
        Wait(15);

        oRopeAttached.Visible = false;
        oRopeBed.Visible = false;
        oRopeBedA.Visible = false;
        oRopeLeg.Visible = false;
        oRopeLegA.Visible = false;
        cEgo.AddInventory(iRope);

        cEgo.UnlockView();

        EndCutscene();
        EndMovePlayer();
    }

    private void oRope_Look () {
        cEgo.FaceLocation(138, 112, eBlock);
        SayBg("Nice and sturdy.");
    }

    private void oHiccup_Look () {
        cEgo.FaceLocation(174, 116, eBlock);
        SayBg("I doubt he's going to wake up anytime soon.");
    }

    private void oHiccup_Talk () {
        cEgo.FaceLocation(174, 116, eBlock);
        cEgo.Say("Hello... Anybody there?");
        Wait(60);
        SayBg("Apparently not.");
    }

    private void oGoldTooth_Look () {
        cEgo.FaceLocation(197, 112, eBlock);
        SayBg("Hiccup's lucky golden tooth.");
    }

    private void oGoldToothLoose_Look () {
        cEgo.FaceLocation(219, 120, eBlock);
        SayBg("It's loose and ripe for taking!");
    }

    private void oGoldTooth_PickUp () {
        cEgo.FaceLocation(199, 117, eBlock);
        SayBg("I don't think I can get it out with my bare hands.");
    }

    private void oMirror_Look () {
        cEgo.FaceLocation(80, 56, eBlock);
        SayBg("It's a small, round mirror.");
    }

    private void oDoorOpen_Mode9 () {
        cEgo.Walk(258, 108, eNoBlock);
    }

    private void oMugFester_PickUp () {
        cEgo.FaceLocation(185, 74, eBlock);
        SayBg("No thanks. It's dirty.");
    }

    private void oMugHiccup_PickUp () {
        cEgo.FaceLocation(170, 75, eBlock);
        SayBg("No thanks. It's dirty.");
    }

    /// <summary>
    /// Leaves for room 6 only while the door is open. The walk to (261,101) runs inside a cutscene,
    /// and the music stops before the room change.
    /// </summary>
    private void region2_WalksOnto () {
        if (oDoorOpen.Visible) {
            StartCutscene();
            cEgo.Walk(261, 101, eBlock);
            EndCutscene();
            StopMusic();
            cEgo.ChangeRoom(6);
        }
    }
}
