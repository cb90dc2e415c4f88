/*
 * Hides both GUIs, locks Fester's view and, once the room has faded in, moves straight on to room
 * 17 with a fade transition; it saves and restores no state.
 */
using System.Collections.Generic;
using UnityEngine;
public class room27_gamestart : RoomScriptBase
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
        GUIOff(0);
        GUIOff(1);
        cEgo.LockView(80);

        SetNextScreenTransition(eTransitionFade);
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
        SetNextScreenTransition(eTransitionFade);
        cEgo.ChangeRoom(17);
    }
}
