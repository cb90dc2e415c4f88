/*
 * Runs the overworld map screen. room_Load switches the player to the map view with fixed scaling
 * and a slower walk speed, and room_Leave undoes this. The shack hotspot, region 2 and walkable
 * area 2 are opened or closed from isLocationShackActive. Clicking a hotspot walks the player
 * toward it, and stepping onto a region changes the room. A one-time "new location" animation
 * plays after fade-in once the shack becomes active, and room11_shackNotifierShown records that it
 * has played.
 */
using UnityEngine;

public class room11_map : RoomScriptBase
{
    Object_o oBudsShack;
    Object_o oNewLocation;
    Hotspot hBudsShack;
    
    
    public room11_map() : base()
    {
    }
    
    
    public void DirtyStart()
    {
        base.DirtyStart();
        
        // oNewLocation is fetched here because both room_FirstLoad and room_AfterFadeIn animate
        // it.
        this.oBudsShack = GameObject.Find("oBudsShack").GetComponent<Object_o>();
        this.oNewLocation = GameObject.Find("oNewLocation").GetComponent<Object_o>();
        
        Cursor.clearSay();
    }
        
    public void Reset()
    {
        this.DirtyStart();
    }
      
    
    #region "Hotspot Procedures"
        
    public void Mode9H(int id)
    {
        switch (id)
        {
            case 1:  // Loamsmouth
                this.hLoamsmouth_Mode9();
                break;

            case 3:
                this.hBudsShack_Mode9();
                break;

            case 2:  // Lake
                this.hLake_Mode9();
                break;

            default:
                base.Unhandled();
                break;

        }

    }
    #endregion
    
    #region "Region Procedures"

    /// <summary>
    /// There is no default case, so an unknown region id does nothing.
    /// </summary>
    private void OverRegion(int id)
    {
        switch (id)
        {
            case 1:   // Location 1
                this.region1_WalksOnto();
                break;

            case 2:   // Location 2
                this.region2_WalksOnto();
                break;

            case 3:    // Location 3
                this.region3_WalksOnto();
                break;
        }
    }
    
    #endregion
    
    void room_Load()
    {
        // The shack hotspot is looked up by child path on every load, before the enable checks
        // below use it.
        this.hBudsShack = this.transform.FindChild("Hotspots").FindChild("hs_3_hBudsShack").gameObject.GetComponent<Hotspot>();
        
        this.GUIOff();
        this.cEgo.UnlockView();
        this.cEgo.ChangeView(FESTERMAP);
        this.cEgo.ManualScaling = true;
        this.cEgo.Scaling = 100;
        this.cEgo.SetWalkSpeed(4, 2);
        
        // If the shack is active and its notifier has already been shown, neither branch runs and
        // the hotspot, region 2 and area 2 keep their current state.
        if (!GBV._GBV.isLocationShackActive)
        {
            this.hBudsShack.Enabled = false;
            this.DisableRegion(2);
            this.RemoveWalkableArea(2);
        }
        else if (((GBV._GBV.isLocationShackActive && !GBV._GBV.room11_shackNotifierShown)))
        {
            this.hBudsShack.Enabled = true;
            this.EnableRegion(2);
            this.RestoreWalkableArea(2);
            
            this.oBudsShack.Visible = true;
            this.oBudsShack.Clickable = false;             
        }

        // Coming from Loamsmouth...
        if ((this.cEgo.PreviousRoom == 1 
                    || this.cEgo.PreviousRoom == 19))
        {
            this.cEgo.x = 48;
            this.cEgo.y = 101;
            this.cEgo.FaceLocation(300, 101, eBlock);
        }
        else if ((this.cEgo.PreviousRoom == 7))
        {
            this.cEgo.x = 199;
            this.cEgo.y = 151;
        }
        else if ((this.cEgo.PreviousRoom == 9))
        {
            this.cEgo.x = 202;
            this.cEgo.y = 104;
        }
        
        this.GUIOff();
    }
    
    void room_AfterFadeIn()
    {
        this.PlayMusic(25);
        
        // The notifier is placed at (195, 88), played once and hidden, and the flag stops it from
        // playing on later visits.
        if ((GBV._GBV.isLocationShackActive && !GBV._GBV.room11_shackNotifierShown))
        {   
            this.oNewLocation.X = 195;
            this.oNewLocation.Y = 88;
            this.Wait(15);
            this.oNewLocation.SetView(NEWLOCATION, 0);
            this.oNewLocation.Visible = true;
            this.oNewLocation.Animate(0, 8, eOnce, eBlock);
            this.oNewLocation.Visible = false;
            this.Wait(5);
            this.SetVariable("GBV._GBV.room11_shackNotifierShown", true);
        }
        
        this.RoomHasFadedIn();
        this.AutoSave();
    }
    
    /// <summary>
    /// The first visit plays the notifier animation wherever oNewLocation already sits, then runs
    /// room_AfterFadeIn, which plays the music again and may play the shack notifier as well.
    /// </summary>
    void room_FirstLoad()
    {
        this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        this.PlayMusic(25);
        
        this.Wait(15);   
        
        this.oNewLocation.SetView(NEWLOCATION, 0);
        this.oNewLocation.Visible = true;
        this.oNewLocation.Animate(0, 8, eOnce, eBlock);
        this.oNewLocation.Visible = false;
        
        this.Wait(5);       
        this.room_AfterFadeIn();
    }
    
    
    /// <summary>
    /// These values reverse the map settings made in room_Load: manual scaling off, walk speed (7,
    /// 2) and view VIEW3.
    /// </summary>
    void room_Leave()
    {
        this.cEgo.ManualScaling = false;
        this.cEgo.Scaling = 100;
        this.cEgo.SetWalkSpeed(7, 2);
        this.cEgo.ChangeView(VIEW3);
        
        // Clear the on-hover style text.
        GBV._GBV._gui._mapFont.GetComponent<global::exSpriteFont>().text = string.Empty;
    }
    
    private void hLoamsmouth_Mode9()
    {
        this.cEgo.Walk(35, 90, eNoBlock);
    }

    private void hBudsShack_Mode9()
    {
        this.cEgo.Walk(251, 92, eNoBlock);
    }
    
    private void hLake_Mode9()
    {
        this.cEgo.Walk(231, 168, eNoBlock);
    }

    #region Region Functions with Solid Exit Walls

    /// <summary>
    /// The player returns to room 19 only if they came from it; every other case, including room 1,
    /// goes to room 1.
    /// </summary>
    private void region1_WalksOnto()
    {
        if (this.cEgo.PreviousRoom == 1)            
        {
            this.StopMusic();
            this.cEgo.ChangeRoom(1);
        }
        else if (this.cEgo.PreviousRoom == 19)
        {
            this.StopMusic();
            this.cEgo.ChangeRoom(19);
        }
        else 
        {
            this.StopMusic();
            this.cEgo.ChangeRoom(1);
        }
    }

    private void region2_WalksOnto()
    {
        this.StopMusic();
        this.cEgo.ChangeRoom(9);
    }

    private void region3_WalksOnto()
    {
        // On the first trip to room 7, both GUIs are turned off before the change.
        if (!this.HasPlayerBeenInRoom(7))
        {
            this.GUIOff(0);
            this.GUIOff(1);
        }

        this.StopMusic();
        this.cEgo.ChangeRoom(7);

    }

    #endregion

}//END room11_map CLASS
