/*
 * Shows a text screen between other rooms, choosing what to show from the room the player came
 * from. After the fade-in nothing happens unless GBV._GBV.gameCompleted is set. Then, coming from
 * room 1, it shows oTwoAndAHalf, fades the music and moves on to room 25; coming from room 25, it
 * plays track 20, shows oToBeContinued, swaps its graphic and moves on to room 29; from any other
 * room it sends the player to room 1.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Object = System.Object;
public class room28_textscreen: RoomScriptBase
{
    private Object_o oToBeContinued;
    private Object_o oTwoAndAHalf;

    public void DirtyStart()
    {
        base.DirtyStart();
        oToBeContinued = GameObject.Find("oToBeContinued").GetComponent<Object_o>();
        oTwoAndAHalf = GameObject.Find("oTwoAndAHalf").GetComponent<Object_o>();
    }

    public void Reset()
    {
        DirtyStart();
    }

    //saving and loading
    public override Dictionary<string, object> saveNow()
    {
        return null;
    }

    //load saved data to script variables
    public override void loadNow(Dictionary<string, object> data)
    {
        return;
    }

    void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        room_AfterFadeIn();
    }

    void room_Load()
    {
        // Room 29 is preloaded only when arriving from room 25, the one case that leads there.
        if (cEgo.PreviousRoom == 25)
            RoomManager.preLoadRoom(29); // Preload next room

        GUIOff(0);
        GUIOff(1);
        cEgo.LockView(80);
    }

    void room_AfterFadeIn()
    {
        if (GBV._GBV.gameCompleted)
        {
            if (cEgo.PreviousRoom == 1)
            {
                cCamera.ChangeRoom(18);
                cCamera.x = 148;
                cCamera.y = 144;

                // cCamera is placed in room 18 first, and the text follows fixed waits of 30, 50
                // and 20 ticks.
                Wait(30);
                oTwoAndAHalf.Visible = true;

                Wait(50);
                MusicFadeOut();
                oTwoAndAHalf.Visible = false;

                Wait(20);
                EndCutscene();
                cEgo.ChangeRoom(25);
            }
            else if (cEgo.PreviousRoom == 25)
            {
                StopMusicInstant();
                cCamera.ChangeRoom(18);
                cCamera.x = 153;
                cCamera.y = 144;

                Wait(25);
                PlayMusic(20);

                Wait(30);
                oToBeContinued.Visible = true;

                Wait(170);
                // Partway through, the same object switches to graphic 38.
                oToBeContinued.Graphic = 38;

                Wait(115);
                oToBeContinued.Visible = false;

                Wait(10);
                SetNextScreenTransition(eTransitionInstant);
                cEgo.ChangeRoom(29);
            }
            else
            {
                cEgo.ChangeRoom(1);
            }
        }
    }

    /// <summary>
    /// The volume drops by 0.01 per call, so from 1.0 at one step per tick the fade takes 100 calls
    /// before stopBlocking.
    /// </summary>
    void MusicFadeOut(List<string> pram)
    {
        if (musicSource.volume > 0)
        {
            musicSource.volume -= 0.01f * (MainScript._dt / MainScript.basicTick);
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void MusicFadeOut()
    {
        ScriptManager._sm.addScriptEventWhileFunction("MusicFadeOut", this.name, _dummyParam);
    }
}
