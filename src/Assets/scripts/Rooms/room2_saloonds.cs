/// <summary>
/// The bar in Blackland.
/// </summary>
public class room2_saloonds : RoomScriptBase
{
    /// <summary>
    /// The reflection object that this room turns unclickable on load and reorders every tick
    /// through its Baseline. DirtyStart fills it; nothing else in this class assigns it.
    /// </summary>
    private Object_o oMeanReflection;
    
    /// <summary>
    /// Empty on purpose as far as this class goes: the one field is filled by DirtyStart, not here,
    /// so constructing the script does not touch the scene.
    /// </summary>
    public room2_saloonds()
    {
    }
    
    /// <summary>
    /// Runs the base DirtyStart first, then looks up the scene object named oMeanReflection and
    /// keeps its Object_o component in the field. In Unity, GameObject.Find returns null when no
    /// active object has that name, so the GetComponent call would then throw. room_Load and
    /// repeatedly_execute_always both read oMeanReflection, so this method must have run before
    /// either of them.
    /// </summary>
    public void DirtyStart()
    {
        // The base setup runs before the lookup below, so anything the base prepares is ready
        // before this room adds its own reference.
        base.DirtyStart();
        // The name must match the scene object exactly. The lookup is repeated each time
        // DirtyStart runs, so the field is replaced rather than kept from an earlier scene.
        oMeanReflection = UnityEngine.GameObject.Find("oMeanReflection").GetComponent< Object_o >();
    }
    
    /// <summary>
    /// Called when the game starts, before the first room's Load.
    /// </summary>
    public void Reset()
    {
        // Reset simply delegates to DirtyStart, so the reflection object is found before the first
        // room loads and room_Load can use oMeanReflection straight away.
        DirtyStart();
    }
    
    /// <summary>
    /// Called when the game is saved.
    /// </summary>
    /// <returns>
    /// What to save.
    /// </returns>
    public override System.Collections.Generic.Dictionary<string, object> saveNow()
    {
        // Returning null means this room puts nothing of its own into the save. Its only field,
        // oMeanReflection, is found again by DirtyStart rather than restored from saved data, and
        // loadNow below accordingly ignores its argument.
        return null;
    }
    
    /// <summary>
    /// Called when the game is loaded.
    /// </summary>
    /// <param name='data'>
    /// The data previously returned by saveNow.
    /// </param>
    public override void loadNow(System.Collections.Generic.Dictionary<string, object> data)
    {
    }
    
    /// <summary>
    /// Dispatches a Look on a hotspot by its numeric id to the matching handler. Ids 1 to 8, 14, 16
    /// and 17 each have a handler; every other id, including 9 to 13 and 15, falls through to
    /// Unhandled. Example: id 4 reaches hMirror_Look after failing the tests for 1, 2 and 3. The
    /// ids must agree with the hotspot numbers set up in the scene, and the same ids are reused by
    /// the other H dispatchers below.
    /// </summary>
    public void LookH(int id)
    {
        if ((id == 1))
        {
            hDeadGuy_Look();
        }
        else
        {
            if ((id == 2))
            {
                hSpittoon_Look();
            }
            else
            {
                if ((id == 3))
                {
                    hPiano_Look();
                }
                else
                {
                    if ((id == 4))
                    {
                        hMirror_Look();
                    }
                    else
                    {
                        if ((id == 5))
                        {
                            hBottle1_Look();
                        }
                        else
                        {
                            if ((id == 6))
                            {
                                hBottle2_Look();
                            }
                            else
                            {
                                if ((id == 7))
                                {
                                    hBottle3_Look();
                                }
                                else
                                {
                                    if ((id == 8))
                                    {
                                        hPianoBottle_Look();
                                    }
                                    else
                                    {
                                        // Ids 14 and 16 are two separate stair hotspots. They
                                        // reach different Look handlers, but hStairsUpper_Look
                                        // only calls hStairsLower_Look, so both give the same
                                        // text.
                                        if ((id == 14))
                                        {
                                            hStairsUpper_Look();
                                        }
                                        else
                                        {
                                            if ((id == 16))
                                            {
                                                hStairsLower_Look();
                                            }
                                            else
                                            {
                                                if ((id == 17))
                                                {
                                                    hSaloonDoor_Look();
                                                }
                                                else
                                                {
                                                    // Any id not listed above gets the shared Unhandled
                                                    // response, so a new Look hotspot does nothing
                                                    // special until a branch is added here.
                                                    Unhandled();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Only hotspot 1, the body, answers Talk; every other hotspot id goes to Unhandled.
    /// </summary>
    public void TalkH(int id)
    {
        if ((id == 1))
        {
            hDeadGuy_Talk();
        }
        else
        {
            Unhandled();
        }
    }
    
    /// <summary>
    /// Maps Pick Up on a hotspot to a handler. Hotspot 2 and hotspot 8 have their own handlers. Ids
    /// 5, 6 and 7 share one handler, and any other id is unhandled.
    /// </summary>
    public void PickUpH(int id)
    {
        if ((id == 2))
        {
            hSpittoon_PickUp();
        }
        else
        {
            if ((id == 8))
            {
                hPianoBottle_PickUp();
            }
            else
            {
                // The three bottle hotspots share hBottle1_PickUp, so picking up bottle 2 or 3
                // gives exactly the same coin-dependent reply as bottle 1. Their Look handlers
                // differ only in where the player faces.
                if (((id == 5) 
                            || ((id == 6) 
                            || (id == 7))))
                {
                    hBottle1_PickUp();
                }
                else
                {
                    Unhandled();
                }
            }
        }
    }
    
    /// <summary>
    /// Interact is handled for hotspot 2 (the spittoon sequence) and hotspot 3 (the piano refusal);
    /// any other id is unhandled.
    /// </summary>
    public void InteractH(int id)
    {
        if ((id == 2))
        {
            hSpittoon_Interact();
        }
        else
        {
            if ((id == 3))
            {
                hPiano_Interact();
            }
            else
            {
                Unhandled();
            }
        }
    }
    
    /// <summary>
    /// The mode 9 action is wired only for hotspot 17 and hotspot 14. Both handlers start a
    /// non-blocking walk toward a point, so control returns right away.
    /// </summary>
    public void Mode9H(int id)
    {
        if ((id == 17))
        {
            hSaloonDoor_Mode9();
        }
        else
        {
            if ((id == 14))
            {
                hStairsUpper_Mode9();
            }
            else
            {
                Unhandled();
            }
        }
    }
    
    /// <summary>
    /// Using an inventory item is handled only on hotspot 1. Which item was used is checked inside
    /// hDeadGuy_UseInv, not here, so a wrong item still reaches that handler before it falls back
    /// to Unhandled.
    /// </summary>
    public void UseInvH(int id)
    {
        if ((id == 1))
        {
            hDeadGuy_UseInv();
        }
        else
        {
            Unhandled();
        }
    }
    
    /// <summary>
    /// Mode 8 is handled only on hotspot 2; hSpittoon_Mode8 then checks whether the mode was KICK.
    /// </summary>
    public void Mode8H(int id)
    {
        if ((id == 2))
        {
            hSpittoon_Mode8();
        }
        else
        {
            Unhandled();
        }
    }
    
    /// <summary>
    /// Object dispatch uses its own id space, separate from the hotspot ids above. Object 0 is the
    /// knife, which ObjectOn(0) and ObjectOff(0) in the knife handlers show and hide.
    /// </summary>
    public void LookO(int id)
    {
        if ((id == 0))
        {
            oKnife_Look();
        }
        else
        {
            Unhandled();
        }
    }
    
    /// <summary>
    /// Only object 0 can be picked up. Once oKnife_PickUp has hidden it, it is shown again only
    /// after hDeadGuy_UseInv runs ObjectOn(0).
    /// </summary>
    public void PickUpO(int id)
    {
        if ((id == 0))
        {
            oKnife_PickUp();
        }
        else
        {
            Unhandled();
        }
    }
    
    /// <summary>
    /// First-visit handler. It marks the Room component as visited and then calls room_AfterFadeIn
    /// itself, so on the first visit the entrance sequence, autosave and GUI setup run from here.
    /// </summary>
    private void room_FirstLoad()
    {
        // Setting the flag on this room's Room component is the per-room equivalent of what
        // HasPlayerBeenInRoom(5) reads for room 5 in the stairs Look handler, so other rooms can
        // ask whether the bar has been visited.
        this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        // The flag is set before the entrance sequence, so it is already true while that cutscene
        // and the autosave run.
        room_AfterFadeIn();
    }
    
    /// <summary>
    /// Prepares the characters and the mirror figure before the room is shown. Each character's
    /// DirtyStart runs first, then baselines, loop and the mirror figure's default placement are
    /// set, and finally the player's start spot is chosen by the room they came from.
    /// room_AfterFadeIn later repeats that branch on PreviousRoom to play the matching entrance
    /// walk, so the two methods must keep their room numbers in step.
    /// </summary>
    private void room_Load()
    {
        // The character setup calls go through GBV before any property of those characters is set
        // below, so the values set here are not overwritten by that setup.
        GBV.cMeanie.DirtyStart();
        GBV.cBartend.DirtyStart();
        GBV.cLance.DirtyStart();
        GBV.cPianoplayer.DirtyStart();
        GBV.cAngryfella.DirtyStart();
        GBV.cMirrorfester.DirtyStart();
        // Only the reflection object is made non-clickable; its drawing order is still changed
        // every tick in repeatedly_execute_always.
        oMeanReflection.Clickable = false;
        // Bartend is erroneously missing the 0 from his sprites.  Solve the problem:
        cBartend.Baseline = 107;
        // Angryfella too:
        cAngryfella.Baseline = 101;
        // Meanie and Lance get the same baseline of 145, while Bartend and Angryfella get their
        // own lower fixed values, so their sort order no longer follows their sprite positions.
        cMeanie.Baseline = 145;
        // The loop is odd.  This isn't a mistake.
        cLance.Baseline = 145;
        cLance.Loop = 0;
        // The mirror lady:
        cMirrorfester.x = 0;
        cMirrorfester.y = 95;
        // ManualScaling stops the walkable-area scaling from driving the mirror figure, so the
        // Scaling value written here and then recomputed each tick from the player's X is what is
        // used. 70 is only the start value until repeatedly_execute_always runs.
        cMirrorfester.ManualScaling = true;
        cMirrorfester.Scaling = 70;
        // Entering from room 1 puts the player at (201,141), next to the point (201,142) that
        // room_LeaveBottom walks to before going back to room 1. The mirror figure keeps its
        // default (0,95) in this branch.
        if ((cEgo.PreviousRoom == 1))
        {
            cEgo.x = 201;
            cEgo.y = 141;
            cMirrorfester.x = 0;
            cMirrorfester.y = 95;
            // UnlockView clears any view left locked, so the player shows their normal view before
            // facing (189,18).
            cEgo.UnlockView();
            cEgo.FaceLocation(189, 18);
        }
        else
        {
            // Entering from room 5 moves the mirror figure to (155,84) and the player to (163,36),
            // and locks the player's view to 43. room_AfterFadeIn unlocks it partway through the
            // entrance walk. Any other previous room leaves the player's position as it was and
            // the mirror figure at (0,95).
            if ((cEgo.PreviousRoom == 5))
            {
                cMirrorfester.x = 155;
                cMirrorfester.y = 84;
                cEgo.x = 163;
                cEgo.y = 36;
                cEgo.LockView(43);
            }
        }
    }
    
    /// <summary>
    /// Entrance sequence, run after the fade-in and also called from room_FirstLoad. It sets idle
    /// views, plays the entrance walk for rooms 1 or 5 inside a cutscene, then turns on GUIs 0 and
    /// 1, reports the fade-in and autosaves.
    /// </summary>
    private void room_AfterFadeIn()
    {
        // Idle views are set before the cutscene starts, so these three characters already idle
        // correctly while the player walks in.
        cPianoplayer.SetIdleView(8, 0);
        cLance.SetIdleView(13, 10);
        cMeanie.SetIdleView(19, 9);
        // The blocking walks below sit between StartCutscene and EndCutscene, so the whole
        // entrance is one cutscene; GUIs 0 and 1 are turned on only after it ends.
        StartCutscene(1);
        if ((cEgo.PreviousRoom == 1))
        {
            // From room 1 the player walks from (201,141) up to (196,120) and the music starts.
            // room_LeaveBottom stops the music on the way back out to room 1.
            cEgo.Walk(196, 120, eBlock);
            PlayMusic(2);
        }
        else
        {
            if ((cEgo.PreviousRoom == 5))
            {
                // From room 5 the player comes down in stages: walk with view 43 still locked from
                // room_Load, turn, unlock the view, walk again, turn, then a last walk to
                // (252,100). The first two walks pass eAnywhere and the last does not.
                cEgo.Walk(204, 65, eBlock, eAnywhere);
                cEgo.FaceLocation(386, 59, eBlock);
                cEgo.UnlockView();
                cEgo.Walk(228, 66, eBlock, eAnywhere);
                cEgo.FaceLocation(235, 163, eBlock);
                cEgo.Walk(252, 100, eBlock);
            }
        }
        // EndCutscene comes before the GUI is turned on and before the save, so the player cannot
        // act until the entrance walk is done.
        EndCutscene();
        GUIOn(0);
        GUIOn(1);
        // RoomHasFadedIn is reported after the GUIs are on, and the autosave is the last step, so
        // the save is taken with the player already at the end of the entrance walk.
        this.RoomHasFadedIn();
        AutoSave();
    }
    
    /// <summary>
    /// Leaving by the top edge goes straight to room 5 with no walk or cutscene; room_Load then
    /// places the player at (163,36) when they come back.
    /// </summary>
    private void room_LeaveTop()
    {
        cEgo.ChangeRoom(5);
    }
    
    /// <summary>
    /// Leaving by the bottom edge plays a short cutscene: a blocking walk to (201,142), sound 40,
    /// the music stopped, then the change to room 1. EndCutscene is called after ChangeRoom, so the
    /// cutscene covers the room change itself.
    /// </summary>
    private void room_LeaveBottom()
    {
        StartCutscene(1);
        cEgo.Walk(201, 142, eBlock);
        PlaySound(40);
        StopMusic();
        cEgo.ChangeRoom(1);
        EndCutscene();
    }
    
    /// <summary>
    /// Per-tick update that makes cMirrorfester copy the player in the mirror. It sets the tint,
    /// the reflection object's draw order, the mirror figure's loop, view and frame, and then its
    /// Y, Scaling and X from lookup tables keyed on the player's X and Y. Each table assigns only
    /// when one of its branches matches, so a value that matches no branch keeps whatever was set
    /// before, whether on an earlier tick or in room_Load.
    /// </summary>
    private void repeatedly_execute_always()
    {
        // Make the mirror person act like Ego does.
        cMirrorfester.Tint(5, 5, 8, 70, 101);
        // The reflection object's baseline is switched on the player's side of X 130. On the left
        // it drops to 10, so it is drawn behind; on the right it rises to 125.
        if ((cEgo.x < 130))
        {
            oMeanReflection.Baseline = 10;
        }
        else
        {
            if ((cEgo.x > 130))
            {
                // Nothing else is allowed to draw itself in front of that big mirror.
                oMeanReflection.Baseline = 125;
            }
        }
        // The mirror figure's loop is the player's loop with 0 and 1 swapped and 2 and 3 swapped.
        // Example: player loop 2 gives mirror loop 3. A player loop above 3 matches no branch and
        // leaves the mirror loop as it was.
        if ((cEgo.Loop == 0))
        {
            cMirrorfester.AnimationLoopID = 1;
        }
        else
        {
            if ((cEgo.Loop == 1))
            {
                cMirrorfester.AnimationLoopID = 0;
            }
            else
            {
                if ((cEgo.Loop == 2))
                {
                    cMirrorfester.AnimationLoopID = 3;
                }
                else
                {
                    if ((cEgo.Loop == 3))
                    {
                        cMirrorfester.AnimationLoopID = 2;
                    }
                }
            }
        }
        // While either of the player's speech timers is on, the mirror figure shows the player's
        // speech view at the speech frame; otherwise it shows the normal view at the current
        // frame. Both branches lock the view so the figure's own animation does not override the
        // copied frame.
        if ((cEgo.stimerOn || cEgo._bgsTimerOn))
        {
            // The speech frame is copied directly, not advanced separately, so the mirror mouth
            // stays in step with the player's speech each tick.
            cMirrorfester._currentView = cEgo._SpeechView;
            cMirrorfester._lockView = true;
            cMirrorfester.frame = cEgo.speechframe;
        }
        else
        {
            // Outside speech, the view is switched back to the player's normal view on the same
            // tick the timers stop.
            cMirrorfester._currentView = cEgo._NormalView;
            cMirrorfester._lockView = true;
            cMirrorfester.frame = cEgo.Frame;
        }
        // These are horrible.  I'm sorry.  x stretches 80-330, y stretches 92-140.
        if ((cEgo.X == 80) 
                    || (cEgo.X < 80))
        {
            // Y table: the further right the player stands, the higher the mirror figure sits. It
            // goes from 108 at or left of X 80 down by one per band to 96 at X 215 and beyond. The
            // bands widen to the right: 5 pixels wide up to X 110, then 10, 15, 15, 25 and 40
            // pixels.
            cMirrorfester.Y = 108;
        }
        else
        {
            if (((cEgo.X > 80) 
                        && (cEgo.X < 85)))
            {
                cMirrorfester.Y = 107;
            }
            else
            {
                if (((cEgo.X > 85) 
                            && (cEgo.X < 90)))
                {
                    cMirrorfester.Y = 106;
                }
                else
                {
                    if (((cEgo.X > 90) 
                                && (cEgo.X < 95)))
                    {
                        cMirrorfester.Y = 105;
                    }
                    else
                    {
                        if (((cEgo.X > 95) 
                                    && (cEgo.X < 100)))
                        {
                            cMirrorfester.Y = 104;
                        }
                        else
                        {
                            if (((cEgo.X > 100) 
                                        && (cEgo.X < 105)))
                            {
                                cMirrorfester.Y = 103;
                            }
                            else
                            {
                                if (((cEgo.X > 105) 
                                            && (cEgo.X < 110)))
                                {
                                    cMirrorfester.Y = 102;
                                }
                                else
                                {
                                    if (((cEgo.X > 110) 
                                                && (cEgo.X < 120)))
                                    {
                                        cMirrorfester.Y = 101;
                                    }
                                    else
                                    {
                                        if (((cEgo.X > 120) 
                                                    && (cEgo.X < 135)))
                                        {
                                            // Example: a player at X 128 passes the tests for the
                                            // earlier bands, meets 120 < 128 < 135 here and gives
                                            // Y 100.
                                            cMirrorfester.Y = 100;
                                        }
                                        else
                                        {
                                            if (((cEgo.X > 135) 
                                                        && (cEgo.X < 150)))
                                            {
                                                cMirrorfester.Y = 99;
                                            }
                                            else
                                            {
                                                if (((cEgo.X > 150) 
                                                            && (cEgo.X < 175)))
                                                {
                                                    cMirrorfester.Y = 98;
                                                }
                                                else
                                                {
                                                    if (((cEgo.X > 175) 
                                                                && (cEgo.X < 215)))
                                                    {
                                                        cMirrorfester.Y = 97;
                                                    }
                                                    else
                                                    {
                                                        if (((cEgo.X == 215) 
                                                                    || (cEgo.X > 215)))
                                                        {
                                                            // Every X of 215 or more lands on the top value 96,
                                                            // so the far right of the room does not move the
                                                            // figure further.
                                                            cMirrorfester.Y = 96;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Scaling table: the mirror figure shrinks as the player moves right, from 85 at or left
        // of X 100 down to 69 at X 330 and beyond. Down to 77 each step covers one band of about
        // ten pixels. From there on, two bands in a row share each value.
        if ((cEgo.X == 100) 
                    || (cEgo.X < 100))
        {
            // 85 here is larger than the start value of 70 set in room_Load, so the figure grows
            // as soon as this runs with the player on the left.
            cMirrorfester.Scaling = 85;
        }
        else
        {
            if (((cEgo.X > 100) 
                        && (cEgo.X < 109)))
            {
                cMirrorfester.Scaling = 84;
            }
            else
            {
                if (((cEgo.X > 110) 
                            && (cEgo.X < 119)))
                {
                    cMirrorfester.Scaling = 83;
                }
                else
                {
                    if (((cEgo.X > 120) 
                                && (cEgo.X < 129)))
                    {
                        cMirrorfester.Scaling = 82;
                    }
                    else
                    {
                        if (((cEgo.X > 130) 
                                    && (cEgo.X < 139)))
                        {
                            cMirrorfester.Scaling = 81;
                        }
                        else
                        {
                            if (((cEgo.X > 140) 
                                        && (cEgo.X < 149)))
                            {
                                // Example: a player at X 145 meets 140 < 145 < 149 and gets
                                // Scaling 80.
                                cMirrorfester.Scaling = 80;
                            }
                            else
                            {
                                if (((cEgo.X > 150) 
                                            && (cEgo.X < 159)))
                                {
                                    cMirrorfester.Scaling = 79;
                                }
                                else
                                {
                                    if (((cEgo.X > 160) 
                                                && (cEgo.X < 169)))
                                    {
                                        cMirrorfester.Scaling = 78;
                                    }
                                    else
                                    {
                                        if (((cEgo.X > 170) 
                                                    && (cEgo.X < 179)))
                                        {
                                            cMirrorfester.Scaling = 77;
                                        }
                                        else
                                        {
                                            if (((cEgo.X > 180) 
                                                        && (cEgo.X < 189)))
                                            {
                                                // Here 77 repeats the value of the band before it,
                                                // so from X 170 to 189 the size stays the same. The
                                                // same pairing continues for 76, 75, 74, 73, 72, 71
                                                // and 70.
                                                cMirrorfester.Scaling = 77;
                                            }
                                            else
                                            {
                                                if (((cEgo.X > 190) 
                                                            && (cEgo.X < 199)))
                                                {
                                                    cMirrorfester.Scaling = 76;
                                                }
                                                else
                                                {
                                                    if (((cEgo.X > 200) 
                                                                && (cEgo.X < 209)))
                                                    {
                                                        cMirrorfester.Scaling = 76;
                                                    }
                                                    else
                                                    {
                                                        if (((cEgo.X > 210) 
                                                                    && (cEgo.X < 219)))
                                                        {
                                                            cMirrorfester.Scaling = 75;
                                                        }
                                                        else
                                                        {
                                                            if (((cEgo.X > 220) 
                                                                        && (cEgo.X < 229)))
                                                            {
                                                                cMirrorfester.Scaling = 75;
                                                            }
                                                            else
                                                            {
                                                                if (((cEgo.X > 230) 
                                                                            && (cEgo.X < 239)))
                                                                {
                                                                    cMirrorfester.Scaling = 74;
                                                                }
                                                                else
                                                                {
                                                                    if (((cEgo.X > 240) 
                                                                                && (cEgo.X < 249)))
                                                                    {
                                                                        cMirrorfester.Scaling = 74;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (((cEgo.X > 250) 
                                                                                    && (cEgo.X < 259)))
                                                                        {
                                                                            cMirrorfester.Scaling = 73;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (((cEgo.X > 260) 
                                                                                        && (cEgo.X < 269)))
                                                                            {
                                                                                cMirrorfester.Scaling = 73;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (((cEgo.X > 270) 
                                                                                            && (cEgo.X < 279)))
                                                                                {
                                                                                    cMirrorfester.Scaling = 72;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (((cEgo.X > 280) 
                                                                                                && (cEgo.X < 289)))
                                                                                    {
                                                                                        cMirrorfester.Scaling = 72;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (((cEgo.X > 290) 
                                                                                                    && (cEgo.X < 299)))
                                                                                        {
                                                                                            cMirrorfester.Scaling = 71;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (((cEgo.X > 300) 
                                                                                                        && (cEgo.X < 309)))
                                                                                            {
                                                                                                cMirrorfester.Scaling = 71;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (((cEgo.X > 310) 
                                                                                                            && (cEgo.X < 319)))
                                                                                                {
                                                                                                    cMirrorfester.Scaling = 70;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (((cEgo.X > 320) 
                                                                                                                && (cEgo.X < 329)))
                                                                                                    {
                                                                                                        cMirrorfester.Scaling = 70;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (((cEgo.X == 330) 
                                                                                                                    || (cEgo.X > 330)))
                                                                                                        {
                                                                                                            // At X 330 or more the figure keeps its smallest
                                                                                                            // size, 69.
                                                                                                            cMirrorfester.Scaling = 69;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // This is really horrible too.  I'm so sorry.  130 is a special case.  For less than 130, x stretches 31 to 128, y stretches 100 to 140.
        if ((cEgo.X == 130) 
                    || (cEgo.X < 130))
        {
            // X table, left half: for a player at or left of X 130, the mirror figure's X comes
            // from the player's Y alone. Y 140 down to 100 maps to X 31 up to 128, so walking up
            // the screen moves the reflection right. A Y outside 100 to 140 matches no branch and
            // leaves X unchanged.
            if ((cEgo.Y == 140))
            {
                // From Y 140 to 131 the reflection moves one pixel per row, 31 to 40.
                cMirrorfester.X = 31;
            }
            else
            {
                if ((cEgo.Y == 139))
                {
                    cMirrorfester.X = 32;
                }
                else
                {
                    if ((cEgo.Y == 138))
                    {
                        cMirrorfester.X = 33;
                    }
                    else
                    {
                        if ((cEgo.Y == 137))
                        {
                            cMirrorfester.X = 34;
                        }
                        else
                        {
                            if ((cEgo.Y == 136))
                            {
                                cMirrorfester.X = 35;
                            }
                            else
                            {
                                if ((cEgo.Y == 135))
                                {
                                    cMirrorfester.X = 36;
                                }
                                else
                                {
                                    if ((cEgo.Y == 134))
                                    {
                                        cMirrorfester.X = 37;
                                    }
                                    else
                                    {
                                        if ((cEgo.Y == 133))
                                        {
                                            cMirrorfester.X = 38;
                                        }
                                        else
                                        {
                                            if ((cEgo.Y == 132))
                                            {
                                                cMirrorfester.X = 39;
                                            }
                                            else
                                            {
                                                if ((cEgo.Y == 131))
                                                {
                                                    cMirrorfester.X = 40;
                                                }
                                                else
                                                {
                                                    // From Y 130 the step becomes two pixels per row, so
                                                    // 130 gives 42 and 115 gives 72.
                                                    if ((cEgo.Y == 130))
                                                    {
                                                        cMirrorfester.X = 42;
                                                    }
                                                    else
                                                    {
                                                        if ((cEgo.Y == 129))
                                                        {
                                                            cMirrorfester.X = 44;
                                                        }
                                                        else
                                                        {
                                                            if ((cEgo.Y == 128))
                                                            {
                                                                cMirrorfester.X = 46;
                                                            }
                                                            else
                                                            {
                                                                if ((cEgo.Y == 127))
                                                                {
                                                                    cMirrorfester.X = 48;
                                                                }
                                                                else
                                                                {
                                                                    if ((cEgo.Y == 126))
                                                                    {
                                                                        cMirrorfester.X = 50;
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((cEgo.Y == 125))
                                                                        {
                                                                            cMirrorfester.X = 52;
                                                                        }
                                                                        else
                                                                        {
                                                                            if ((cEgo.Y == 124))
                                                                            {
                                                                                cMirrorfester.X = 54;
                                                                            }
                                                                            else
                                                                            {
                                                                                if ((cEgo.Y == 123))
                                                                                {
                                                                                    cMirrorfester.X = 56;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if ((cEgo.Y == 122))
                                                                                    {
                                                                                        cMirrorfester.X = 58;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if ((cEgo.Y == 121))
                                                                                        {
                                                                                            cMirrorfester.X = 60;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if ((cEgo.Y == 120))
                                                                                            {
                                                                                                cMirrorfester.X = 62;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if ((cEgo.Y == 119))
                                                                                                {
                                                                                                    cMirrorfester.X = 64;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if ((cEgo.Y == 118))
                                                                                                    {
                                                                                                        cMirrorfester.X = 66;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if ((cEgo.Y == 117))
                                                                                                        {
                                                                                                            cMirrorfester.X = 68;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if ((cEgo.Y == 116))
                                                                                                            {
                                                                                                                cMirrorfester.X = 70;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if ((cEgo.Y == 115))
                                                                                                                {
                                                                                                                    cMirrorfester.X = 72;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if ((cEgo.Y == 114))
                                                                                                                    {
                                                                                                                        // From Y 114 the step is four pixels per row.
                                                                                                                        // Example: Y 110 gives 92 and Y 104 gives 116.
                                                                                                                        cMirrorfester.X = 76;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if ((cEgo.Y == 113))
                                                                                                                        {
                                                                                                                            cMirrorfester.X = 80;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if ((cEgo.Y == 112))
                                                                                                                            {
                                                                                                                                cMirrorfester.X = 84;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if ((cEgo.Y == 111))
                                                                                                                                {
                                                                                                                                    cMirrorfester.X = 88;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if ((cEgo.Y == 110))
                                                                                                                                    {
                                                                                                                                        cMirrorfester.X = 92;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if ((cEgo.Y == 109))
                                                                                                                                        {
                                                                                                                                            cMirrorfester.X = 96;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if ((cEgo.Y == 108))
                                                                                                                                            {
                                                                                                                                                cMirrorfester.X = 100;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if ((cEgo.Y == 107))
                                                                                                                                                {
                                                                                                                                                    cMirrorfester.X = 104;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if ((cEgo.Y == 106))
                                                                                                                                                    {
                                                                                                                                                        cMirrorfester.X = 108;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if ((cEgo.Y == 105))
                                                                                                                                                        {
                                                                                                                                                            cMirrorfester.X = 112;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if ((cEgo.Y == 104))
                                                                                                                                                            {
                                                                                                                                                                cMirrorfester.X = 116;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if ((cEgo.Y == 103))
                                                                                                                                                                {
                                                                                                                                                                    // The last four rows, 103 to 100, step three pixels
                                                                                                                                                                    // each, ending at 128.
                                                                                                                                                                    cMirrorfester.X = 119;
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if ((cEgo.Y == 102))
                                                                                                                                                                    {
                                                                                                                                                                        cMirrorfester.X = 122;
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        if ((cEgo.Y == 101))
                                                                                                                                                                        {
                                                                                                                                                                            cMirrorfester.X = 125;
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            if ((cEgo.Y == 100))
                                                                                                                                                                            {
                                                                                                                                                                                // Y 100 is the last row this half covers. A player
                                                                                                                                                                                // higher up, with Y below 100, leaves the mirror X
                                                                                                                                                                                // from the previous tick.
                                                                                                                                                                                cMirrorfester.X = 128;
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // X table, right half: for a player right of X 130 the player's Y is looked up first,
            // but the two blocks after this one can overwrite the result. For a Y from 100 to 140
            // with the player left of X 285, this first table gives the final value.
            if ((cEgo.Y == 140))
            {
                // The right half starts off the left edge: Y 140 gives -14, and each row up adds
                // four pixels, so Y 136 gives 2 and Y 118 gives 74.
                cMirrorfester.X = -14;
            }
            else
            {
                if ((cEgo.Y == 139))
                {
                    cMirrorfester.X = -10;
                }
                else
                {
                    if ((cEgo.Y == 138))
                    {
                        cMirrorfester.X = -6;
                    }
                    else
                    {
                        if ((cEgo.Y == 137))
                        {
                            cMirrorfester.X = -2;
                        }
                        else
                        {
                            if ((cEgo.Y == 136))
                            {
                                cMirrorfester.X = 2;
                            }
                            else
                            {
                                if ((cEgo.Y == 135))
                                {
                                    cMirrorfester.X = 6;
                                }
                                else
                                {
                                    if ((cEgo.Y == 134))
                                    {
                                        cMirrorfester.X = 10;
                                    }
                                    else
                                    {
                                        if ((cEgo.Y == 133))
                                        {
                                            cMirrorfester.X = 14;
                                        }
                                        else
                                        {
                                            if ((cEgo.Y == 132))
                                            {
                                                cMirrorfester.X = 18;
                                            }
                                            else
                                            {
                                                if ((cEgo.Y == 131))
                                                {
                                                    cMirrorfester.X = 22;
                                                }
                                                else
                                                {
                                                    if ((cEgo.Y == 130))
                                                    {
                                                        cMirrorfester.X = 26;
                                                    }
                                                    else
                                                    {
                                                        if ((cEgo.Y == 129))
                                                        {
                                                            cMirrorfester.X = 30;
                                                        }
                                                        else
                                                        {
                                                            if ((cEgo.Y == 128))
                                                            {
                                                                cMirrorfester.X = 34;
                                                            }
                                                            else
                                                            {
                                                                if ((cEgo.Y == 127))
                                                                {
                                                                    cMirrorfester.X = 38;
                                                                }
                                                                else
                                                                {
                                                                    if ((cEgo.Y == 126))
                                                                    {
                                                                        cMirrorfester.X = 42;
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((cEgo.Y == 125))
                                                                        {
                                                                            cMirrorfester.X = 46;
                                                                        }
                                                                        else
                                                                        {
                                                                            if ((cEgo.Y == 124))
                                                                            {
                                                                                cMirrorfester.X = 50;
                                                                            }
                                                                            else
                                                                            {
                                                                                if ((cEgo.Y == 123))
                                                                                {
                                                                                    cMirrorfester.X = 54;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if ((cEgo.Y == 122))
                                                                                    {
                                                                                        cMirrorfester.X = 58;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if ((cEgo.Y == 121))
                                                                                        {
                                                                                            cMirrorfester.X = 62;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if ((cEgo.Y == 120))
                                                                                            {
                                                                                                cMirrorfester.X = 66;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if ((cEgo.Y == 119))
                                                                                                {
                                                                                                    cMirrorfester.X = 70;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if ((cEgo.Y == 118))
                                                                                                    {
                                                                                                        cMirrorfester.X = 74;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if ((cEgo.Y == 117))
                                                                                                        {
                                                                                                            // From Y 117 the step drops to three pixels per row.
                                                                                                            // Example: Y 110 gives 98.
                                                                                                            cMirrorfester.X = 77;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if ((cEgo.Y == 116))
                                                                                                            {
                                                                                                                cMirrorfester.X = 80;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if ((cEgo.Y == 115))
                                                                                                                {
                                                                                                                    cMirrorfester.X = 83;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if ((cEgo.Y == 114))
                                                                                                                    {
                                                                                                                        cMirrorfester.X = 86;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if ((cEgo.Y == 113))
                                                                                                                        {
                                                                                                                            cMirrorfester.X = 89;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if ((cEgo.Y == 112))
                                                                                                                            {
                                                                                                                                cMirrorfester.X = 92;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if ((cEgo.Y == 111))
                                                                                                                                {
                                                                                                                                    cMirrorfester.X = 95;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if ((cEgo.Y == 110))
                                                                                                                                    {
                                                                                                                                        cMirrorfester.X = 98;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if ((cEgo.Y == 109))
                                                                                                                                        {
                                                                                                                                            cMirrorfester.X = 101;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if ((cEgo.Y == 108))
                                                                                                                                            {
                                                                                                                                                cMirrorfester.X = 104;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if ((cEgo.Y == 107))
                                                                                                                                                {
                                                                                                                                                    cMirrorfester.X = 107;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if ((cEgo.Y == 106))
                                                                                                                                                    {
                                                                                                                                                        cMirrorfester.X = 110;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if ((cEgo.Y == 105))
                                                                                                                                                        {
                                                                                                                                                            cMirrorfester.X = 113;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if ((cEgo.Y == 104))
                                                                                                                                                            {
                                                                                                                                                                cMirrorfester.X = 116;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if ((cEgo.Y == 103))
                                                                                                                                                                {
                                                                                                                                                                    cMirrorfester.X = 119;
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if ((cEgo.Y == 102))
                                                                                                                                                                    {
                                                                                                                                                                        // Near the top of this range the step becomes uneven
                                                                                                                                                                        // (119, 121, 124, 127), and the table ends one pixel
                                                                                                                                                                        // short of the left half's 128 at Y 100.
                                                                                                                                                                        cMirrorfester.X = 121;
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        if ((cEgo.Y == 101))
                                                                                                                                                                        {
                                                                                                                                                                            cMirrorfester.X = 124;
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            if ((cEgo.Y == 100))
                                                                                                                                                                            {
                                                                                                                                                                                // Y 100 ends this table. Smaller Y values are left
                                                                                                                                                                                // to the second table below, which only runs when
                                                                                                                                                                                // the player is left of X 285.
                                                                                                                                                                                cMirrorfester.X = 127;
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // For greater than 130, x stretches 123 to 155 from 285 onwards, and y 92 to 99 below that.
            if ((cEgo.X == 285) 
                        || (cEgo.X > 285))
            {
                // From X 285 on, the mirror X follows the player's X instead of Y and overwrites
                // whatever the Y table above set. It starts at 123 and adds one per pixel.
                // Example: player X 300 gives 138.
                if ((cEgo.X == 285))
                {
                    // 285 is the first X of this run. Being an equality chain, each branch matches
                    // only one exact X.
                    cMirrorfester.X = 123;
                }
                else
                {
                    if ((cEgo.X == 286))
                    {
                        cMirrorfester.X = 124;
                    }
                    else
                    {
                        if ((cEgo.X == 287))
                        {
                            cMirrorfester.X = 125;
                        }
                        else
                        {
                            if ((cEgo.X == 288))
                            {
                                cMirrorfester.X = 126;
                            }
                            else
                            {
                                if ((cEgo.X == 289))
                                {
                                    cMirrorfester.X = 127;
                                }
                                else
                                {
                                    if ((cEgo.X == 290))
                                    {
                                        cMirrorfester.X = 128;
                                    }
                                    else
                                    {
                                        if ((cEgo.X == 291))
                                        {
                                            cMirrorfester.X = 129;
                                        }
                                        else
                                        {
                                            if ((cEgo.X == 292))
                                            {
                                                cMirrorfester.X = 130;
                                            }
                                            else
                                            {
                                                if ((cEgo.X == 293))
                                                {
                                                    cMirrorfester.X = 131;
                                                }
                                                else
                                                {
                                                    if ((cEgo.X == 294))
                                                    {
                                                        cMirrorfester.X = 132;
                                                    }
                                                    else
                                                    {
                                                        if ((cEgo.X == 295))
                                                        {
                                                            cMirrorfester.X = 133;
                                                        }
                                                        else
                                                        {
                                                            if ((cEgo.X == 296))
                                                            {
                                                                cMirrorfester.X = 134;
                                                            }
                                                            else
                                                            {
                                                                if ((cEgo.X == 297))
                                                                {
                                                                    cMirrorfester.X = 135;
                                                                }
                                                                else
                                                                {
                                                                    if ((cEgo.X == 298))
                                                                    {
                                                                        cMirrorfester.X = 136;
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((cEgo.X == 299))
                                                                        {
                                                                            cMirrorfester.X = 137;
                                                                        }
                                                                        else
                                                                        {
                                                                            if ((cEgo.X == 300))
                                                                            {
                                                                                cMirrorfester.X = 138;
                                                                            }
                                                                            else
                                                                            {
                                                                                if ((cEgo.X == 301))
                                                                                {
                                                                                    cMirrorfester.X = 139;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if ((cEgo.X == 302))
                                                                                    {
                                                                                        cMirrorfester.X = 140;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if ((cEgo.X == 303))
                                                                                        {
                                                                                            cMirrorfester.X = 141;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if ((cEgo.X == 304))
                                                                                            {
                                                                                                cMirrorfester.X = 142;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if ((cEgo.X == 305))
                                                                                                {
                                                                                                    cMirrorfester.X = 143;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if ((cEgo.X == 306))
                                                                                                    {
                                                                                                        cMirrorfester.X = 144;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if ((cEgo.X == 307))
                                                                                                        {
                                                                                                            cMirrorfester.X = 145;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if ((cEgo.X == 308))
                                                                                                            {
                                                                                                                cMirrorfester.X = 146;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if ((cEgo.X == 309))
                                                                                                                {
                                                                                                                    cMirrorfester.X = 147;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if ((cEgo.X == 310))
                                                                                                                    {
                                                                                                                        cMirrorfester.X = 148;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if ((cEgo.X == 312))
                                                                                                                        {
                                                                                                                            cMirrorfester.X = 149;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if ((cEgo.X == 313))
                                                                                                                            {
                                                                                                                                cMirrorfester.X = 150;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if ((cEgo.X == 314))
                                                                                                                                {
                                                                                                                                    cMirrorfester.X = 151;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if ((cEgo.X == 315))
                                                                                                                                    {
                                                                                                                                        cMirrorfester.X = 152;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if ((cEgo.X == 316))
                                                                                                                                        {
                                                                                                                                            cMirrorfester.X = 153;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if ((cEgo.X == 317))
                                                                                                                                            {
                                                                                                                                                cMirrorfester.X = 154;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if ((cEgo.X > 317))
                                                                                                                                                {
                                                                                                                                                    // Any X past 317 is held at 155, the same right-hand
                                                                                                                                                    // limit the Y-based table below uses for a Y under
                                                                                                                                                    // 92.
                                                                                                                                                    cMirrorfester.X = 155;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // For a player between X 131 and 284, a Y from 92 to 99 sets the mirror X,
                // overwriting nothing since the first table above does not match those rows. The
                // value starts at 131 for Y 99 and rises three per row. Example: Y 95 gives 143.
                if ((cEgo.Y == 99))
                {
                    // A Y of 100 or more does not reach any branch in this table, so for those
                    // rows the first right-half table's value stands.
                    cMirrorfester.X = 131;
                }
                else
                {
                    if ((cEgo.Y == 98))
                    {
                        cMirrorfester.X = 134;
                    }
                    else
                    {
                        if ((cEgo.Y == 97))
                        {
                            cMirrorfester.X = 137;
                        }
                        else
                        {
                            if ((cEgo.Y == 96))
                            {
                                cMirrorfester.X = 140;
                            }
                            else
                            {
                                if ((cEgo.Y == 95))
                                {
                                    cMirrorfester.X = 143;
                                }
                                else
                                {
                                    if ((cEgo.Y == 94))
                                    {
                                        cMirrorfester.X = 146;
                                    }
                                    else
                                    {
                                        if ((cEgo.Y == 93))
                                        {
                                            cMirrorfester.X = 149;
                                        }
                                        else
                                        {
                                            if ((cEgo.Y == 92))
                                            {
                                                cMirrorfester.X = 152;
                                            }
                                            else
                                            {
                                                if ((cEgo.Y < 92))
                                                {
                                                    // A Y under 92 places the reflection at 155, its
                                                    // right-hand limit.
                                                    cMirrorfester.X = 155;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Blocking turn toward (83,64) before the line, so the player faces that point while speaking.
    /// </summary>
    private void hMirror_Look()
    {
        cEgo.FaceLocation(83, 64, eBlock);
        this.SayBg("I look better in the dark.");
    }
    
    /// <summary>
    /// The turn here passes no blocking argument, unlike hMirror_Look, and the line is spoken with
    /// SayBg.
    /// </summary>
    private void hPiano_Look()
    {
        cEgo.FaceLocation(351, 80);
        this.SayBg("Pianos are fun.");
    }
    
    /// <summary>
    /// Bottles 1 and 2 share the facing point (50,82) and the same line; bottle 3 faces (114,76)
    /// instead.
    /// </summary>
    private void hBottle1_Look()
    {
        cEgo.FaceLocation(50, 82);
        this.SayBg("Damn, I\'m thirsty.");
    }
    
    private void hBottle2_Look()
    {
        cEgo.FaceLocation(50, 82);
        this.SayBg("Damn, I\'m thirsty.");
    }
    
    /// <summary>
    /// Same line as the other two bottles; only the facing point differs.
    /// </summary>
    private void hBottle3_Look()
    {
        cEgo.FaceLocation(114, 76);
        this.SayBg("Damn, I\'m thirsty.");
    }
    
    /// <summary>
    /// Unlike the other Looks, this one is a two-line exchange: the player's line and then the
    /// piano player's reply, both spoken with Say on the characters rather than the room's SayBg.
    /// </summary>
    private void hPianoBottle_Look()
    {
        cEgo.FaceLocation(383, 104);
        cEgo.Say("It appears to be wine.");
        cPianoplayer.Say("And it\'s mine! All mine!");
    }
    
    /// <summary>
    /// Picks one of two lines depending on whether room 5 has been visited, tentative before the
    /// first visit and certain after. The facing turn is blocking, so it finishes before the line.
    /// </summary>
    private void hStairsLower_Look()
    {
        cEgo.FaceLocation(211, 63, eBlock);
        // HasPlayerBeenInRoom(5) tracks room 5, not this room, so the reply changes only after the
        // player has actually gone upstairs.
        if ((this.HasPlayerBeenInRoom(5) != true))
        {
            this.SayBg("I believe the stairs lead up to the rental rooms.");
        }
        else
        {
            // This second test is the complement of the first, so exactly one of the two lines is
            // spoken.
            if ((this.HasPlayerBeenInRoom(5) == true))
            {
                this.SayBg("The stairs lead up to the rental rooms.");
            }
        }
    }
    
    /// <summary>
    /// The upper stairs reuse the lower stairs' handler, including its facing point (211,63) and
    /// visit check, so changing one changes both.
    /// </summary>
    private void hStairsUpper_Look()
    {
        this.hStairsLower_Look();
    }
    
    /// <summary>
    /// A plain look: non-blocking turn toward (148,104), then one line.
    /// </summary>
    private void hDeadGuy_Look()
    {
        cEgo.FaceLocation(148, 104);
        this.SayBg("I\'m no expert, but he looks pretty dead to me.");
    }
    
    /// <summary>
    /// Faces (103,106), the spittoon, before the line.
    /// </summary>
    private void hSpittoon_Look()
    {
        cEgo.FaceLocation(103, 106);
        this.SayBg("It has loogie splattered all around it. Yummy.");
    }
    
    /// <summary>
    /// Faces (202,146), near the bottom exit, which room_LeaveBottom uses to go to room 1.
    /// </summary>
    private void hSaloonDoor_Look()
    {
        cEgo.FaceLocation(202, 146);
        this.SayBg("It leads to the street.");
    }
    
    /// <summary>
    /// No facing turn here; the player answers at once.
    /// </summary>
    private void hDeadGuy_Talk()
    {
        this.SayBg("I doubt he has much to say.");
    }
    
    /// <summary>
    /// Refuses the pick-up with a line only; no inventory or object changes.
    /// </summary>
    private void hSpittoon_PickUp()
    {
        this.SayBg("Nah, I\'m capable of generating spit of my own when necessary.");
    }
    
    /// <summary>
    /// Walks the player to (104,118) and plays the spit sequence as a cutscene. The calls are
    /// nested in pairs: MovePlayer and MonkeyJob, then StartCutscene, closed in reverse by
    /// EndCutscene and EndMovePlayer. Any new exit path must keep both closing calls or the
    /// cutscene and the move would stay open.
    /// </summary>
    private void hSpittoon_Interact()
    {
        this.MovePlayer(104, 118);
        this.MonkeyJob();
        this.StartCutscene();
        cEgo.FaceLocation(100, 44);
        // The speech view is switched to 32 for the two lines of this bit and set back to 4
        // afterwards, so later speech shows view 4. If the restore is skipped, every later line
        // keeps view 32.
        cEgo.SpeechViewN = 32;
        cEgo.Say("Hawwwwk...");
        // The spittoon sound plays between the two spoken lines, so it falls between the build-up
        // and the release.
        GBV._GBV.aSpittoon.Play(this.name);
        cEgo.Say("...Ptooee!");
        cEgo.SpeechViewN = 4;
        this.EndCutscene();
        // EndMovePlayer closes the move opened at the start and runs after EndCutscene, mirroring
        // the opening order.
        this.EndMovePlayer();
    }
    
    /// <summary>
    /// Walks to (326,109), faces the bottle, holds view 17 for 15 ticks, and then the piano player
    /// warns the player off. No inventory changes; the bottle stays where it is.
    /// </summary>
    private void hPianoBottle_PickUp()
    {
        this.MovePlayer(326, 109);
        this.MonkeyJob();
        this.StartCutscene();
        cEgo.FaceLocation(383, 104);
        // LockView comes after the facing turn so the locked view shows in that direction.
        // UnlockView runs before the piano player speaks, so the player is back in the normal view
        // during the warning.
        cEgo.LockView(17);
        this.Wait(15);
        cEgo.UnlockView();
        cPianoplayer.Say("Don\'t even think about it.");
        this.EndCutscene();
        this.EndMovePlayer();
    }
    
    /// <summary>
    /// Starts a non-blocking walk to (198,169), so the handler returns while the player is still
    /// moving.
    /// </summary>
    private void hSaloonDoor_Mode9()
    {
        cEgo.Walk(198, 169, eNoBlock);
    }
    
    /// <summary>
    /// Faces the piano at (351,80), the same point hPiano_Look uses, and refuses with a line.
    /// </summary>
    private void hPiano_Interact()
    {
        cEgo.FaceLocation(351, 80);
        this.SayBg("I can\'t. Someone\'s tickling the ivories already.");
    }
    
    /// <summary>
    /// Only the knife triggers the sequence: the player walks to (174,118), faces (59,98), holds
    /// view 16 for 20 ticks, object 0 is shown again and the knife leaves inventory. It undoes
    /// oKnife_PickUp, so the knife can go back and forth between the scene and the inventory. Any
    /// other item goes to Unhandled.
    /// </summary>
    private void hDeadGuy_UseInv()
    {
        if ((cEgo.ActiveInventory == iKnife))
        {
            // (174,118) is the same spot oKnife_PickUp uses, so taking the knife and putting it
            // back start from one place.
            this.MovePlayer(174, 118);
            this.MonkeyJob();
            this.StartCutscene();
            cEgo.FaceLocation(59, 98);
            cEgo.LockView(16);
            this.Wait(20);
            // ObjectOn(0) comes before LoseInventory, so the knife appears in the scene before it
            // leaves the inventory.
            this.ObjectOn(0);
            // The knife is removed only here, inside the matching branch, so a wrong item never
            // takes it.
            cEgo.LoseInventory(iKnife);
            cEgo.UnlockView();
            this.Wait(5);
            this.SayBg("Yup. It still fits.");
            this.EndCutscene();
            this.EndMovePlayer();
        }
        else
        {
            // Items other than the knife get the shared unhandled reply.
            this.Unhandled();
        }
    }
    
    /// <summary>
    /// Mode 8 on the spittoon answers only when that mode was KICK; any other mode 8 use is
    /// unhandled.
    /// </summary>
    private void hSpittoon_Mode8()
    {
        if (this.UsedMode(KICK))
        {
            this.SayBg("Could be fun... but I\'m not volunteering to clean up the mess.");
        }
        else
        {
            this.Unhandled();
        }
    }
    
    /// <summary>
    /// Non-blocking walk to (233,68), near the points the player passes when coming down from room
    /// 5.
    /// </summary>
    private void hStairsUpper_Mode9()
    {
        cEgo.Walk(233, 68, eNoBlock);
    }
    
    /// <summary>
    /// Shared by bottles 1, 2 and 3. The reply depends only on whether the player holds iCoin;
    /// nothing is bought and the inventory is unchanged either way.
    /// </summary>
    private void hBottle1_PickUp()
    {
        // With the coin the player declines; without it the reply is about not having the money.
        if (cEgo.HasInventory(iCoin))
        {
            this.SayBg("I should probably spend my precious money on something else.");
        }
        else
        {
            this.SayBg("I don\'t think my budget can cover that.");
        }
    }
    
    /// <summary>
    /// Blocking turn toward (155,101) before the one-word line.
    /// </summary>
    private void oKnife_Look()
    {
        cEgo.FaceLocation(155, 101, eBlock);
        this.SayBg("Ouch.");
    }
    
    /// <summary>
    /// Walks to (174,118), faces the knife with a blocking turn, holds view 16 for 20 ticks, then
    /// hides object 0, plays sound 3 and adds iKnife to the inventory. Hiding the object and adding
    /// the item happen in the same cutscene, so the knife is never shown in both places at once.
    /// </summary>
    private void oKnife_PickUp()
    {
        // Same position and view as hDeadGuy_UseInv, which reverses this sequence.
        this.MovePlayer(174, 118);
        this.MonkeyJob();
        this.StartCutscene();
        cEgo.FaceLocation(68, 96, eBlock);
        cEgo.LockView(16);
        this.Wait(20);
        // ObjectOff(0) hides the knife object before the item is added, the reverse of the order
        // used when putting it back.
        this.ObjectOff(0);
        this.PlaySound(3);
        // After this the knife can be used on hotspot 1 through UseInvH and hDeadGuy_UseInv.
        cEgo.AddInventory(iKnife);
        cEgo.UnlockView();
        this.EndCutscene();
        this.EndMovePlayer();
    }
    
    /// <summary>
    /// While the player stands in region 1, the mirror figure's x is set to 130.
    /// </summary>
    private void region1_Standing()
    {
        cMirrorfester.x = 130;
    }
    
    /// <summary>
    /// Region 2 sets the mirror figure's x to 122, eight less than region 1.
    /// </summary>
    private void region2_Standing()
    {
        cMirrorfester.x = 122;
    }
    
    private void region3_Standing()
    {
        // Region 3 sets the mirror figure's x to 115, so the three regions step the value down:
        // 130, 122, 115.
        cMirrorfester.x = 115;
    }
}
