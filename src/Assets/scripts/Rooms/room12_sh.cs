/*
 * Plays a short non-interactive scene: room_Load parks the player off-screen at x = -500, and on
 * the first visit room_AfterFadeIn runs a blocking sequence of object animations and a sound. It
 * then sends the player to room 9. The save hooks return and read no data.
 */
using UnityEngine;
using System.Collections.Generic;

public class room12_sh : RoomScriptBase
{
    Object_o oSmellattack;
    Object_o oSmoke;
    Object_o oSquirrel;
    
    
    public room12_sh() : base()
    {
    }
    
    
    public void DirtyStart()
    {
        base.DirtyStart();
        
        this.oSmellattack = GameObject.Find("oSmellattack").GetComponent<Object_o>();
        this.oSmoke = GameObject.Find("oSmoke").GetComponent<Object_o>();
        this.oSquirrel = GameObject.Find("oSquirrel").GetComponent<Object_o>();

    }
    
    #region Save Support

    public override Dictionary<string, object> saveNow()
    {
        return null;
    }

    public override void loadNow(Dictionary<string, object> data)
    {
    }

    #endregion Save Support

    public void Reset()
    {
        this.DirtyStart();
    }

    void room_Load()
    {
        this.cEgo.x = -500;
    }
    
    /// <summary>
    /// Marks the room as visited, then runs the scene directly.
    /// </summary>
    void room_FirstLoad()
    {
        this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        this.room_AfterFadeIn();
        return;
    }
    
    void room_AfterFadeIn()
    {
        this.StartCutscene(1);
        this.oSmoke.SetView(93, 0);
        // The same loop is played three times, each call blocking until it finishes.
        this.oSmoke.Animate(0, 5, eOnce, eBlock);
        this.oSmoke.Animate(0, 5, eOnce, eBlock);
        this.oSmoke.Animate(0, 5, eOnce, eBlock);
        this.ObjectOff(0);
        this.oSmellattack.SetView(94, 0);
        this.oSquirrel.SetView(95, 0);
        GBV._GBV.aLarry_fart.Play(this.name);
        this.Wait(15);
        this.ObjectOn(1);
        this.ObjectOn(2);
        // The squirrel animation does not block, so it runs alongside the blocking smell
        // animation.
        this.oSquirrel.Animate(0, 5, eOnce, eNoBlock);
        this.oSmellattack.Animate(0, 10, eOnce, eBlock);
        this.ObjectOff(2);
        this.oSmellattack.Animate(1, 10, eOnce, eBlock);
        this.Wait(20);
        this.oSquirrel.SetView(95, 1);
        this.ObjectOn(2);
        this.oSquirrel.Animate(1, 15, eOnce, eBlock);
        this.Wait(30);
        // The room change is requested before EndCutscene, so the cutscene is closed last.
        this.cEgo.ChangeRoom(9);
        this.EndCutscene();
    }
}
