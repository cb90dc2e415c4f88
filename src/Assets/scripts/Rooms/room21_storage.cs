/*
 * Runs one room's script: it resolves the room's scene objects, turns numeric hotspot, object and
 * region ids into handler calls, and keeps the step-ladder puzzle going. A shared integer,
 * GBV._GBV.room21_festerOnLadder, records where the player stands: 0 on the floor, 1 on top of the
 * left ladder (166,90), 2 on top of the right ladder (204,90). Pick-up, ladder-moving and climbing
 * handlers read that value before acting, and repeatedly_execute_always brings the player down
 * when the walk mode is used while the value is 1 or 2. Moving the ladder swaps which of walkable
 * areas 2 and 3 is active. Room entry and exit pair with room 19 through region 1.
 */
using UnityEngine;

/// <summary>
/// Handlers for each hotspot or object are private and reached only through the public id
/// dispatchers below. Any id a dispatcher does not list falls through to Unhandled.
/// </summary>
public class room21_storage : RoomScriptBase
{
    private Object_o oCutters;
    private Object_o oJar;
    private Object_o oLadderL;
    private Object_o oLadderR;
    private Object_o oLadderShadowL;
    private Object_o oLadderShadowR;
    private Object_o oNewspapers;

    public room21_storage()
    {
    }

    public void DirtyStart()
    {
        base.DirtyStart();
        // Each object is found by scene name and then its Object_o component is taken. DirtyStart
        // must run before any handler, because every handler touches these fields.
        oCutters = GameObject.Find("oCutters").GetComponent<Object_o>();
        oJar = GameObject.Find("oJar").GetComponent<Object_o>();
        oLadderL = GameObject.Find("oLadderL").GetComponent<Object_o>();
        oLadderR = GameObject.Find("oLadderR").GetComponent<Object_o>();
        oLadderShadowL = GameObject.Find("oLadderShadowL").GetComponent<Object_o>();
        oLadderShadowR = GameObject.Find("oLadderShadowR").GetComponent<Object_o>();
        oNewspapers = GameObject.Find("oNewspapers").GetComponent<Object_o>();
    }

    /// <summary>
    /// Looks every object up again by calling DirtyStart, so the fields point at the scene's
    /// current instances.
    /// </summary>
    public void Reset()
    {
        DirtyStart();
    }

    /// <summary>
    /// Hotspot ids 1 to 9 each have a Look handler. Any other id goes to Unhandled.
    /// </summary>
    public void LookH(int id)
    {
        if (id == 1) // 1 hDoor
        {
            this.hDoor_Look();
        }
        else
        {
            if (id == 2) // 2 hJunk
            {
                this.hJunk_Look();
            }
            else
            {
                if (id == 3) // 3 hScrap
                {
                    this.hScrap_Look();
                }
                else
                {
                    if (id == 4) // 4 hTrash
                    {
                        this.hTrash_Look();
                    }
                    else
                    {
                        if (id == 5) // 5 hSkull
                        {
                            this.hSkull_Look();
                        }
                        else
                        {
                            if (id == 6) // 6 hCrate
                            {
                                this.hCrate_Look();
                            }
                            else
                            {
                                if (id == 7) // 7 hWheel
                                {
                                    this.hWheel_Look();
                                }
                                else
                                {
                                    if (id == 8) // 8 hShelf
                                    {
                                        this.hShelf_Look();
                                    }
                                    else
                                    {
                                        if (id == 9) // 9 hHorseshoes
                                        {
                                            this.hHorseshoes_Look();
                                        }
                                        else
                                        {
                                            Unhandled();
                                        } // Hotspot
                                    } // Hotspot
                                } // Hotspot
                            } // Hotspot
                        } // Hotspot
                    } // Hotspot
                } // Hotspot
            } // Hotspot
        } // Hotspot
    }

    /// <summary>
    /// Only hotspots 1, 2 and 9 react to mode 9. Each of those handlers walks the player without
    /// blocking.
    /// </summary>
    public void Mode9H(int id)
    {
        if (id == 1) // 1 hDoor
        {
            this.hDoor_Mode9();
        }
        else
        {
            if (id == 2) // 2 hJunk
            {
                this.hJunk_Mode9();
            }
            else
            {
                if (id == 9) // 9 hHorseshoes
                {
                    this.hHorseshoes_Mode9();
                }
                else
                {
                    Unhandled();
                } // Hotspot
            } // Hotspot
        } // Hotspot
    }

    public void Mode8H(int id)
    {
        if (id == 6) // 6 hCrate
        {
            this.hCrate_Mode8();
        }
        else
        {
            Unhandled();
        } // Hotspot
    }

    /// <summary>
    /// The horseshoes (9) are the only hotspot with a pick-up reply. It is spoken text only; no
    /// inventory changes.
    /// </summary>
    public void PickUpH(int id)
    {
        if (id == 9) // 9 hHorseshoes
        {
            this.hHorseshoes_PickUp();
        }
        else
        {
            Unhandled();
        } // Hotspot
    }

    /// <summary>
    /// Object ids 4 and 5 are the two ladder positions. Ids 2 and 3 are not listed here, nor in the
    /// other object dispatchers, so they always reach Unhandled.
    /// </summary>
    public void InteractO(int id)
    {
        if (id == 4) // 4 oLadderR
        {
            this.oLadderR_Interact();
        }
        else
        {
            if (id == 5) // 5 oLadderL
            {
                this.oLadderL_Interact();
            }
            else
            {
                Unhandled();
            } // Object
        } // Object
    }

    public void LookO(int id)
    {
        if (id == 5) // 5 oLadderL
        {
            this.oLadderL_Look();
        }
        else
        {
            if (id == 4) // 4 oLadderR
            {
                this.oLadderR_Look();
            }
            else
            {
                if (id == 1) // 1 oCutters
                {
                    this.oCutters_Look();
                }
                else
                {
                    if (id == 6) // 6 oJar
                    {
                        this.oJar_Look();
                    }
                    else
                    {
                        if (id == 0) // 0 oNewspapers
                        {
                            this.oNewspapers_Look();
                        }
                        else
                        {
                            Unhandled();
                        } // Object
                    } // Object
                } // Object
            } // Object
        } // Object
    }

    /// <summary>
    /// The ladders and the jar are the only objects with a mode 8 handler. Each handler checks the
    /// exact verb again with UsedMode.
    /// </summary>
    public void Mode8O(int id)
    {
        if (id == 5) // 5 oLadderL
        {
            this.oLadderL_Mode8();
        }
        else
        {
            if (id == 4) // 4 oLadderR
            {
                this.oLadderR_Mode8();
            }
            else
            {
                if (id == 6) // 6 oJar
                {
                    this.oJar_Mode8();
                }
                else
                {
                    Unhandled();
                } // Object
            } // Object
        } // Object
    }

    public void PickUpO(int id)
    {
        if (id == 6) // 6 oJar
        {
            this.oJar_PickUp();
        }
        else
        {
            if (id == 0) // 0 oNewspapers
            {
                this.oNewspapers_PickUp();
            }
            else
            {
                if (id == 1) // 1 oCutters
                {
                    this.oCutters_PickUp();
                }
                else
                {
                    // Both ladder objects share one pick-up refusal, since neither position can be
                    // carried.
                    if (id == 4 || id == 5) // 4-5 oLadderR-oLadderL
                    {
                        this.oLadder_PickUp();
                    }
                    else
                    {
                        Unhandled();
                    } // Object
                } // Object
            } // Object
        } // Object
    }

    /// <summary>
    /// Region ids other than 1 are ignored silently. Unhandled is not called here, unlike in the
    /// other dispatchers.
    /// </summary>
    public void OverRegion(int id)
    {
        if (id == 1) // 1 region1
        {
            this.region1_WalksOnto();
        }
    }

    private void room_Load()
    {
        // Arriving from room 22 skips all setup, so the player's position and the newspaper
        // visibility are left as they were.
        if (cEgo.PreviousRoom != 22)
        {
            // Coming from room 19, the player is placed at the door (247,122), the same point
            // hDoor_Mode9 walks to, and turned to face left. Region 1 is disabled so that
            // region1_WalksOnto cannot send the player back before room_AfterFadeIn finishes the
            // entrance walk.
            if (cEgo.PreviousRoom == 19)
            {
                cEgo.x = 247;
                cEgo.y = 122;
                cEgo.FaceLocation(0, 122, eBlock);
                this.DisableRegion(1); // region1
            }

            // The two checks below make the newspapers visible only when photoPuzzleProgression is
            // exactly 4 and cPaperboy is in room 19. For example, progression 4 with cPaperboy
            // elsewhere still hides them.
            if (GBV._GBV.photoPuzzleProgression == 4)
            {
                oNewspapers.Visible = true;
            }
            else
            {
                if (GBV._GBV.photoPuzzleProgression != 4)
                {
                    oNewspapers.Visible = false;
                }
            }

            if (cPaperboy.Room != 19)
            {
                oNewspapers.Visible = false;
            }
        }
    } // Room_Load

    private void room_AfterFadeIn()
    {
        // This is the same room-22 test as in room_Load. For other arrivals, the blocking walk to
        // (211,124) ends before region 1 is re-enabled, which keeps the region from firing during
        // the walk.
        if (cEgo.PreviousRoom != 22)
        {
            cEgo.Walk(211, 124, eBlock);
            EnableRegion(1); // region1
        }

        // These two calls run for every arrival, room 22 included.
        RoomHasFadedIn();
        AutoSave();
    } // Room_AfterFadeIn

    /// <summary>
    /// This is the first-visit setup. The room is marked as visited, and the shadow objects are
    /// made unclickable so clicks pass to what lies beneath.
    /// </summary>
    private void room_FirstLoad()
    {
        GetComponent<Room>().HasPlayerBeenInRoom = true;
        oLadderShadowL.Clickable = false;
        oLadderShadowR.Clickable = false;
        // Walkable area 2 is active only while the ladder stands on the left; the Mode8 handlers
        // toggle it. Removing it here gives the same state that oLadderL_Mode8 leaves after moving
        // the ladder right.
        RemoveWalkableArea(2);
        // room_AfterFadeIn is called directly at the end of first-load setup. On a first visit
        // that gives the entrance walk, the region re-enable and the auto-save.
        room_AfterFadeIn();
    }

    /// <summary>
    /// Brings the player off whichever ladder they are on when the walk mode is used. It acts only
    /// while the script queue is empty. _RepeatedlyExecute is cleared for the whole blocking
    /// sequence and set back only after the ladder state returns to 0.
    /// </summary>
    private void repeatedly_execute_always()
    {
        // Left ladder (state 1): the player is placed back at the foot (166,122). The FESTERLADDER
        // loops 5, 4, 3 play backwards, which reverses the climb in oLadderL_Interact.
        if (GBV._GBV.room21_festerOnLadder == 1)
        {
            if (UsedMode(WALK))
            {
                if (ScriptManager._sm.scriptQueue.Count == 0)
                {
                    ScriptManager._sm._RepeatedlyExecute = false;
                    // The pending walk is stopped before the player is repositioned. Otherwise the
                    // walk that triggered the check would carry on from the ladder's foot.
                    cEgo.StopMoving(_dummyParam);
                    StartCutscene();
                    cEgo.x = 166;
                    cEgo.y = 122;
                    cEgo.LockView(FESTERLADDER);
                    cEgo.Animate(5, 3, eOnce, eBlock, eBackwards);
                    cEgo.Animate(4, 3, eOnce, eBlock, eBackwards);
                    cEgo.Animate(3, 3, eOnce, eBlock, eBackwards);
                    cEgo.UnlockView();
                    cEgo.FaceLocation(166, 0, eBlock);
                    EndCutscene();
                    SetVariable("GBV._GBV.room21_festerOnLadder", 0);
                    ScriptManager._sm._RepeatedlyExecute = true;
                }
            }
        }

        // Right ladder (state 2): x steps 204, 205, 206 across the three reversed loops. This
        // mirrors the 206, 205, 204 climb in oLadderR_Interact, ending at the right ladder's foot.
        if (GBV._GBV.room21_festerOnLadder == 2)
        {
            if (UsedMode(WALK))
            {
                if (ScriptManager._sm.scriptQueue.Count == 0)
                {
                    ScriptManager._sm._RepeatedlyExecute = false;
                    cEgo.StopMoving(_dummyParam);
                    StartCutscene();
                    cEgo.x = 204;
                    cEgo.y = 122;
                    cEgo.LockView(FESTERLADDER);
                    cEgo.Animate(5, 3, eOnce, eBlock, eBackwards);
                    cEgo.x = 205;
                    cEgo.Animate(4, 3, eOnce, eBlock, eBackwards);
                    cEgo.x = 206;
                    cEgo.Animate(3, 3, eOnce, eBlock, eBackwards);
                    cEgo.UnlockView();
                    cEgo.FaceLocation(206, 0, eBlock);
                    EndCutscene();
                    SetVariable("GBV._GBV.room21_festerOnLadder", 0);
                    ScriptManager._sm._RepeatedlyExecute = true;
                }
            }
        }
    } // Repeatedly_Execute_Always

    /// <summary>
    /// Every Look handler follows one pattern: turn the player toward a fixed point on the hotspot,
    /// then say a line in the background.
    /// </summary>
    private void hJunk_Look()
    {
        cEgo.FaceLocation(240, 130, eBlock);
        SayBg("I must've found the local junk yard.");
    } // hJunk_Look

    private void hScrap_Look()
    {
        cEgo.FaceLocation(181, 142, eBlock);
        SayBg("Can't think of any use for this stuff.");
    } // hScrap_Look

    private void hSkull_Look()
    {
        cEgo.FaceLocation(70, 90, eBlock);
        SayBg("That's... eerie.");
    } // hSkull_Look

    private void hTrash_Look()
    {
        cEgo.FaceLocation(128, 134, eBlock);
        SayBg("Not worth snitching.");
    } // hTrash_Look

    private void hWheel_Look()
    {
        cEgo.FaceLocation(118, 104, eBlock);
        SayBg("Utterly useless.");
    } // hWheel_Look

    private void hShelf_Look()
    {
        cEgo.FaceLocation(77, 129, eBlock);
        SayBg("By the looks of it, it's been gathering dust here for years.");
    } // hShelf_Look

    private void hCrate_Look()
    {
        cEgo.FaceLocation(159, 128, eBlock);
        SayBg("Covered in dust, just like everything else in this room.");
    } // hCrate_Look

    private void hDoor_Look()
    {
        cEgo.FaceLocation(255, 99, eBlock);
        SayBg("That's where I came from.");
    } // hDoor_Look

    private void hHorseshoes_Look()
    {
        cEgo.FaceLocation(253, 67, eBlock);
        SayBg("It looks like they're about to fall apart.");
    } // hHorseshoes_Look

    /// <summary>
    /// Walks without blocking to (247,122), the door point where players from room 19 are placed.
    /// </summary>
    private void hDoor_Mode9()
    {
        cEgo.Walk(247, 122, eNoBlock);
    } // hDoor_Mode9

    /// <summary>
    /// Only the OPEN verb gets a reply, and it is flavour text. Any other mode 8 verb goes to
    /// Unhandled.
    /// </summary>
    private void hCrate_Mode8()
    {
        if (UsedMode(OPEN))
        {
            cEgo.FaceLocation(159, 128, eBlock);
            SayBg("Something tells me I'd only find a hidden stash of rat droppings.");
        }
        else
        {
            Unhandled();
        }
    } // hCrate_Mode8

    private void hHorseshoes_PickUp()
    {
        cEgo.FaceLocation(253, 67, eBlock);
        SayBg("Martha's already equipped with state-of-the-art, strain-absorbing Mule Moccasins.");
    } // hHorseshoes_PickUp

    /// <summary>
    /// Horseshoes and junk both send the player to the same spot, (221,123), without blocking.
    /// </summary>
    private void hHorseshoes_Mode9()
    {
        cEgo.Walk(221, 123, eNoBlock);
    } // hHorseshoes_Mode9

    private void hJunk_Mode9()
    {
        cEgo.Walk(221, 123, eNoBlock);
    } // hJunk_Mode9

    /// <summary>
    /// Opening the jar is refused whether or not the player is on a ladder. oJar_PickUp is the only
    /// handler that changes the jar's state.
    /// </summary>
    private void oJar_Mode8()
    {
        if (UsedMode(OPEN))
        {
            cEgo.FaceLocation(147, 45, eBlock);
            SayBg("I should pick it up first.");
        }
        else
        {
            Unhandled();
        }
    } // oJar_Mode8

    private void oCutters_Look()
    {
        cEgo.FaceLocation(163, 122, eBlock);
        SayBg("Hmmm... Those might come in handy.");
    } // oCutters_Look

    /// <summary>
    /// This is only possible from the floor (state 0). The player walks to (170,125), faces
    /// downward toward y 500, and holds the FESTERHANDLOW view for 15 ticks. The cutters then go
    /// into the inventory and their scene object is hidden.
    /// </summary>
    private void oCutters_PickUp()
    {
        if (GBV._GBV.room21_festerOnLadder == 0)
        {
            MovePlayer(170, 125);
            MonkeyJob();
            StartCutscene();
            cEgo.FaceLocation(170, 500, eBlock);
            cEgo.LockView(FESTERHANDLOW);
            Wait(15);
            cEgo.UnlockView();
            cEgo.AddInventory(iCutters);
            oCutters.Visible = false;
            EndCutscene();
            EndMovePlayer();
        }
        else
        {
            cEgo.FaceLocation(163, 122, eBlock);
            SayBg("I can't reach them from here.");
        }
    } // oCutters_PickUp

    /// <summary>
    /// Taken only from the floor. A newspaper is given only when the player holds neither
    /// iNewspaper nor iIDCard; the first inventory check wins. The scene object is never hidden, so
    /// the stack stays clickable and later attempts get one of the two refusals.
    /// </summary>
    private void oNewspapers_PickUp()
    {
        if (GBV._GBV.room21_festerOnLadder == 0)
        {
            if (!cEgo.HasInventory(iNewspaper))
            {
                if (!cEgo.HasInventory(iIDCard))
                {
                    MovePlayer(142, 117);
                    MonkeyJob();
                    StartCutscene();
                    cEgo.FaceLocation(142, 0, eBlock);
                    cEgo.LockView(FESTERHANDMID);
                    Wait(15);
                    cEgo.UnlockView();
                    cEgo.AddInventory(iNewspaper);
                    EndCutscene();
                    EndMovePlayer();
                }
                else if (cEgo.HasInventory(iIDCard))
                {
                    SayBg("I don't think I need one anymore.");
                }
            }
            else if (cEgo.HasInventory(iNewspaper))
            {
                SayBg("I think I should be able to manage with just one.");
            }
        }
        else
        {
            // On either ladder, the reply is the same "can't reach" line used for the cutters,
            // facing the cutters' point (163,122).
            cEgo.FaceLocation(163, 122, eBlock);
            SayBg("I can't reach it from here.");
        }
    } // oNewspapers_PickUp

    private void oLadder_PickUp()
    {
        SayBg("It's too heavy and big for me to carry around.");
    } // oLadder_PickUp

    /// <summary>
    /// Moves the ladder from the right position to the left. The ladder state is checked before the
    /// verb, so on a ladder any mode 8 verb gets "get down first". oLadderL_Mode8 checks in the
    /// opposite order.
    /// </summary>
    private void oLadderR_Mode8()
    {
        if (GBV._GBV.room21_festerOnLadder == 0)
        {
            if (UsedMode(MOVE))
            {
                MovePlayer(186, 123);
                MonkeyJob();
                StartCutscene();
                cEgo.FaceLocation(500, 123, eBlock);
                cEgo.LockView(FESTERHANDMID);
                Wait(12);
                // The ladder appears at the left first with PX 19, part-way through the move.
                // After a 6-tick wait, PX becomes -19, its resting value, and the left shadow is
                // shown.
                GBV._GBV.aMove_ladder.Play(name);
                cEgo.FaceLocation(186, 0, eBlock);
                oLadderShadowR.Visible = false;
                oLadderL.PX = 19;
                oLadderL.Visible = true;
                oLadderR.Visible = false;
                Wait(6);
                cEgo.FaceLocation(0, 123, eBlock);
                oLadderL.PX = -19;
                oLadderShadowL.Visible = true;
                // With the ladder on the left, area 2 becomes walkable and area 3 is removed.
                // oLadderL_Mode8 reverses exactly this pair.
                RestoreWalkableArea(2);
                RemoveWalkableArea(3);
                Wait(12);
                cEgo.UnlockView();
                EndCutscene();
                EndMovePlayer();
            }
            else
            {
                Unhandled();
            }
        }
        else
        {
            SayBg("I should get down first.");
        }
    } // oLadderR_Mode8

    /// <summary>
    /// Moves the ladder from the left position back to the right. A non-MOVE verb goes to Unhandled
    /// even while the player is on a ladder.
    /// </summary>
    private void oLadderL_Mode8()
    {
        if (UsedMode(MOVE))
        {
            if (GBV._GBV.room21_festerOnLadder == 0)
            {
                MovePlayer(186, 123);
                MonkeyJob();
                StartCutscene();
                cEgo.FaceLocation(0, 123, eBlock);
                cEgo.LockView(FESTERHANDMID);
                Wait(12);
                GBV._GBV.aMove_ladder.Play(name);
                oLadderShadowL.Visible = false;
                // PX is set to 19 while the left sprite is still showing, giving a part-way frame.
                // It goes back to -19 only after the left sprite is hidden, so the next move to
                // the left starts from the resting value.
                oLadderL.PX = 19;
                cEgo.FaceLocation(186, 0, eBlock);
                Wait(6);
                cEgo.FaceLocation(500, 123, eBlock);
                oLadderL.Visible = false;
                oLadderR.Visible = true;
                oLadderShadowR.Visible = true;
                RestoreWalkableArea(3);
                RemoveWalkableArea(2);
                Wait(12);
                oLadderL.PX = -19;
                cEgo.UnlockView();
                EndCutscene();
                EndMovePlayer();
            }
            else
            {
                SayBg("I should get down first.");
            }
        }
        else
        {
            Unhandled();
        }
    } // oLadderL_Mode8

    /// <summary>
    /// Climbs the left ladder from the floor, or climbs down when the state is 1. If the player is
    /// on the right ladder (state 2), nothing happens.
    /// </summary>
    private void oLadderL_Interact()
    {
        if (GBV._GBV.room21_festerOnLadder == 0)
        {
            MovePlayer(166, 122);
            MonkeyJob();
            StartCutscene();
            cEgo.FaceLocation(166, 0, eBlock);
            Wait(5);
            cEgo.LockView(FESTERLADDER);
            // FESTERLADDER loops 3, 4, 5 play forward. The player is then set at the top,
            // (166,90), which is the exact position oJar_PickUp tests for, and faces loop 1.
            cEgo.Animate(3, 3, eOnce, eBlock);
            cEgo.Animate(4, 3, eOnce, eBlock);
            cEgo.Animate(5, 3, eOnce, eBlock);
            cEgo.x = 166;
            cEgo.y = 90;
            cEgo.UnlockView();
            cEgo.Loop = 1;
            // The state is written through SetVariable, which takes the variable's path as a
            // string, not by direct assignment.
            SetVariable("GBV._GBV.room21_festerOnLadder", 1);
            EndCutscene();
            EndMovePlayer();
        }
        else
        {
            if (GBV._GBV.room21_festerOnLadder == 1)
            {
                // This is the same descent that repeatedly_execute_always performs for state 1,
                // minus the queue and _RepeatedlyExecute handling.
                StartCutscene();
                cEgo.x = 166;
                cEgo.y = 122;
                cEgo.LockView(FESTERLADDER);
                cEgo.Animate(5, 3, eOnce, eBlock, eBackwards);
                cEgo.Animate(4, 3, eOnce, eBlock, eBackwards);
                cEgo.Animate(3, 3, eOnce, eBlock, eBackwards);
                cEgo.UnlockView();
                cEgo.FaceLocation(166, 0, eBlock);
                SetVariable("GBV._GBV.room21_festerOnLadder", 0);
                EndCutscene();
            }
        }
    } // oLadderL_Interact

    /// <summary>
    /// Reachability is tested by position alone, not by the ladder state. Only (166,90), the top of
    /// the left ladder, counts. For example, the top of the right ladder is (204,90) and fails the
    /// test.
    /// </summary>
    private void oJar_PickUp()
    {
        if (cEgo.x == 166 && cEgo.y == 90)
        {
            StartCutscene();
            cEgo.FaceLocation(0, 90, eBlock);
            cEgo.LockView(FESTERHANDHIGH);
            Wait(15);
            cEgo.UnlockView();
            // The jar object is hidden before it is added to the inventory. Both happen inside the
            // cutscene, after the 15-tick reach.
            oJar.Visible = false;
            cEgo.AddInventory(iJar);
            EndCutscene();
        }
        else
        {
            cEgo.FaceLocation(148, 51, eBlock);
            SayBg("I can't reach it from here.");
        }
    } // oJar_PickUp

    /// <summary>
    /// This is the right-ladder counterpart of oLadderL_Interact. It starts at the ladder's foot
    /// (206,122) and steps x to 205, then 204, as each loop plays, ending on top at (204,90) with
    /// state 2.
    /// </summary>
    private void oLadderR_Interact()
    {
        if (GBV._GBV.room21_festerOnLadder == 0)
        {
            MovePlayer(206, 122);
            MonkeyJob();
            StartCutscene();
            cEgo.FaceLocation(206, 0, eBlock);
            Wait(5);
            cEgo.LockView(FESTERLADDER);
            cEgo.Animate(3, 3, eOnce, eBlock);
            cEgo.x = 205;
            cEgo.Animate(4, 3, eOnce, eBlock);
            cEgo.x = 204;
            cEgo.Animate(5, 3, eOnce, eBlock);
            cEgo.y = 90;
            cEgo.UnlockView();
            cEgo.Loop = 1;
            SetVariable("GBV._GBV.room21_festerOnLadder", 2);
            EndCutscene();
            EndMovePlayer();
        }
        else
        {
            // Descent happens only from state 2. If the player is on the left ladder (state 1),
            // clicking this one does nothing.
            if (GBV._GBV.room21_festerOnLadder == 2)
            {
                StartCutscene();
                cEgo.x = 204;
                cEgo.y = 122;
                cEgo.LockView(FESTERLADDER);
                cEgo.Animate(5, 3, eOnce, eBlock, eBackwards);
                cEgo.x = 205;
                cEgo.Animate(4, 3, eOnce, eBlock, eBackwards);
                cEgo.x = 206;
                cEgo.Animate(3, 3, eOnce, eBlock, eBackwards);
                cEgo.UnlockView();
                cEgo.FaceLocation(206, 0, eBlock);
                SetVariable("GBV._GBV.room21_festerOnLadder", 0);
                EndCutscene();
            }
        }
    } // oLadderR_Interact

    private void oJar_Look()
    {
        cEgo.FaceLocation(147, 45, eBlock);
        SayBg("It's a huge, empty jar.");
    } // oJar_Look

    private void oNewspapers_Look()
    {
        cEgo.FaceLocation(137, 90, eBlock);
        SayBg("It's a stack of newspapers.");
    } // oNewspapers_Look

    /// <summary>
    /// Each ladder position is looked at from its own point: (209,86) on the right and (166,84) on
    /// the left.
    /// </summary>
    private void oLadderR_Look()
    {
        cEgo.FaceLocation(209, 86, eBlock);
        SayBg("It's a step ladder.");
    } // oLadderR_Look

    private void oLadderL_Look()
    {
        cEgo.FaceLocation(166, 84, eBlock);
        SayBg("It's a step ladder.");
    } // oLadderL_Look

    /// <summary>
    /// Leads to room 19. If the player stands left of x 240, for example at x 230, they first walk
    /// to (240,124) and then change room. At x 250 the room changes at once.
    /// </summary>
    private void region1_WalksOnto()
    {
        if (cEgo.x < 240)
        {
            cEgo.Walk(240, 124, eBlock);
        }

        cEgo.ChangeRoom(19);
    } // region1_WalksOnto
}
