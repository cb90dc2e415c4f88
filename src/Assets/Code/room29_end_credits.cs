/*
 * Scrolls the end credits: after a 157-tick wait the viewport moves down by the frame-time step
 * until room29_ypos reaches 2166, then the music stops, a record scratch plays and the player
 * moves instantly to room 13, which room_Load preloads. The background sprite is repositioned to y
 * -512 on load, and the viewport starts at the top.
 */
using System.Collections.Generic;
using UnityEngine;
public class room29_end_credits: RoomScriptBase
{
    public void DirtyStart()
    {
        base.DirtyStart();
    }

    void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        room_AfterFadeIn();
    }

    void room_Load()
    {
        RoomManager.preLoadRoom(13);

        GameObject.Find("sprite_bg_29").transform.position = new Vector3(0f, -512f, GameObject.Find("sprite_bg_29").transform.position.z);
        SetViewport(0, 0);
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

    void room_AfterFadeIn()
    {
        StartCutscene(1);

        Wait(157);
        CameraMove();
        StopMusicInstant();
        GBV._GBV.aRecord_scratch.Play(this.name);

        SetNextScreenTransition(eTransitionInstant);

        EndCutscene();
        cEgo.ChangeRoom(13);
    }

    /// <summary>
    /// SetViewport runs before the increment. If room29_ypos starts at 0 and _dt equals basicTick,
    /// the scroll takes 2166 calls; the value is shared in GBV, not reset here.
    /// </summary>
    void CameraMove(List<string> pram)
    {
        if (GBV._GBV.room29_ypos < 2166)
        {
            SetViewport(0, (int)GBV._GBV.room29_ypos);
            GBV._GBV.room29_ypos += 1 * (MainScript._dt / MainScript.basicTick);
        }
        else
        {
            ScriptManager._sm.stopBlocking(this.name);
        }
    }
    void CameraMove()
    {
        ScriptManager._sm.addScriptEventWhileFunction("CameraMove", this.name, _dummyParam);
    }
}
