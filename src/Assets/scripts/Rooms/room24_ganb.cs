/*
 * Runs the gun and party shop room. The numeric hotspot dispatchers send Look, PickUp, UseInv and
 * walk-to (Mode9) actions to short handlers, most of which turn the player toward the spot and
 * show a line of text. The one real exchange is the ammo dispenser, which turns a coin or cash
 * into a bullet. Entry from any room but 22 places the player at the left door with the exit
 * region disabled until room_AfterFadeIn has walked them in, and region 1 leads to room 19.
 */
using System.Collections.Generic;

public class room24_ganb : RoomScriptBase
{
    public room24_ganb()
    {
    }

    public void DirtyStart()
    {
        base.DirtyStart();
    }

	public void Reset() { DirtyStart(); }

    public override Dictionary<string, object> saveNow()
    {
        return null;
    }

    public override void loadNow(Dictionary<string, object> data)
    {
    }

    public void LookH(int id)
    {
        if (id == 1)
        {
            hDoor_Look();
        }
        else if (id == 2)
        {
            hAmmoDispenser_Look();
        }
        else if (id == 3)
        {
            hBalloonsLeft_Look();
        }
        else if (id == 4)
        {
            hBalloonsRight_Look();
        }
        else if (id == 5)
        {
            hMissile_Look();
        }
        else if (id == 6)
        {
            hGrenades_Look();
        }
        else if (id == 7)
        {
            hGuns_Look();
        }
        else if (id == 8)
        {
            hTargets_Look();
        }
        else if (id == 9)
        {
            hPartyHats_Look();
        }
        else if (id == 10)
        {
            hJunkShelf_Look();
        }
        else if (id == 11)
        {
            hJunkFront_Look();
        }
        else if (id == 12)
        {
            hLamp_Look();
        }
        else if (id == 13)
        {
            hCashRegister_Look();
        }
        else if (id == 14)
        {
            hWindow_Look();
        }
        else if (id == 15)
        {
            hPartyStreamerLeft_Look();
        }
        else if (id == 16)
        {
            hPartyStreamerTop_Look();
        }
        else if (id == 17)
        {
            hPartyStreamerRight_Look();
        }
        else if (id == 18)
        {
            hCoinSlot_Look();
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// Picking up the targets (id 8) gives the same line as looking at them.
    /// </summary>
    public void PickUpH(int id)
    {
        if (id == 2)
        {
            hAmmoDispenser_PickUp();
        }
        else if (id == 7)
        {
            hGuns_PickUp();
        }
        else if (id == 8)
        {
            hTargets_Look();
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// The dispenser (2) and its coin slot (18) share one use-item handler.
    /// </summary>
    public void UseInvH(int id)
    {
        if (id == 2 || id == 18)
        {
            hAmmoDispenser_UseInv();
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
            hDoor_Mode9();
        }
        else
        {
            Unhandled();
        }
    }

    private void OverRegion(int id)
    {
        if (id == 1)
        {
            region1_WalksOnto();
        }
    }

    /// <summary>
    /// Calls room_AfterFadeIn directly, so the first visit also runs the entry walk, music and
    /// autosave from here.
    /// </summary>
    private void room_FirstLoad()
    {
        gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
        room_AfterFadeIn();
    }

    /// <summary>
    /// Unless the player comes from room 22, places them at (2, 133) facing right and disables
    /// region 1 so the entry spot cannot trigger the exit.
    /// </summary>
    private void room_Load()
    {
        GBV.cClown.DirtyStart();
        if (cEgo.PreviousRoom != 22)
        {
            DisableRegion(1);
            cEgo.x = 2;
            cEgo.y = 133;
            cEgo.FaceLocation(200, 133, eBlock);
        }
    }

    /// <summary>
    /// Walks the player in to (47, 133) inside a cutscene before enabling region 1 again.
    /// </summary>
    public void room_AfterFadeIn()
    {
        if (cEgo.PreviousRoom != 22)
        {
            StartCutscene();
            PlayMusic(23);
            cEgo.Walk(47, 133, eBlock);
            EnableRegion(1);
            EndCutscene();
        }
        RoomHasFadedIn();
        AutoSave();
    }

    private void hLamp_Look()
    {
        cEgo.FaceLocation(168, 11, eBlock);
        SayBg("Groovy.");
    }

    private void hGuns_Look()
    {
        cEgo.FaceLocation(160, 55, eBlock);
        SayBg("Bitchin'!");
    }

    private void hDoor_Look()
    {
        cEgo.FaceLocation(14, 104, eBlock);
        SayBg("That's the way out.");
    }

    private void hJunkFront_Look()
    {
        cEgo.FaceLocation(274, 139, eBlock);
        SayBg("What kind of a person buys this stuff?");
    }

    private void hJunkShelf_Look()
    {
        cEgo.FaceLocation(288, 86, eBlock);
        SayBg("Balloons and party hats.");
    }

    private void hBalloonsRight_Look()
    {
        cEgo.FaceLocation(302, 80, eBlock);
        SayBg("Balloons, balloons, balloons.");
    }

    private void hGrenades_Look()
    {
        cEgo.FaceLocation(197, 5, eBlock);
        SayBg("Fire in the hole!");
    }

    private void hPartyStreamerRight_Look()
    {
        cEgo.FaceLocation(312, 69, eBlock);
        SayBg("Let's party like it's 1899!");
    }

    private void hPartyStreamerTop_Look()
    {
        cEgo.FaceLocation(235, 10, eBlock);
        SayBg("Let's party like it's 1899!");
    }

    private void hPartyStreamerLeft_Look()
    {
        cEgo.FaceLocation(45, 43, eBlock);
        SayBg("Let's party like it's 1899!");
    }

    private void hPartyHats_Look()
    {
        cEgo.FaceLocation(8, 30, eBlock);
        SayBg("Come on party people, put your hands in the air!");
    }

    private void hMissile_Look()
    {
        cEgo.FaceLocation(131, 3, eBlock);
        SayBg("How discreet.");
    }

    private void hAmmoDispenser_Look()
    {
        StartCutscene();
        cEgo.FaceLocation(95, 78, eBlock);
        cEgo.Say("It appears to be an ammo dispenser...");
        SayBg("There's a slot for 20 cent coins.");
        EndCutscene();
    }

    private void hCoinSlot_Look()
    {
        cEgo.FaceLocation(95, 78, eBlock);
        SayBg("It's a slot for 20 cent coins.");
    }

    private void hTargets_Look()
    {
        cEgo.FaceLocation(226, 57, eBlock);
        SayBg("Target practice is for wussies!");
    }

    private void hWindow_Look()
    {
        cEgo.FaceLocation(50, 83, eBlock);
        SayBg("Just a regular, boring window.");
    }

    private void hBalloonsLeft_Look()
    {
        cEgo.FaceLocation(94, 39, eBlock);
        SayBg("Nothing screams PAR-TAY like a bunch of balloons.");
    }

    private void hCashRegister_Look()
    {
        cEgo.FaceLocation(142, 65, eBlock);
        SayBg("Ka-ching!");
    }

    private void hDoor_Mode9()
    {
        cEgo.Walk(0, 133, eNoBlock);
    }

    /// <summary>
    /// Only USE mode with the coin or the cash item does anything; every other case goes to
    /// Unhandled. The coin is used up, while cash is swapped for iDollars, and in both cases the
    /// player gets iBullet. If the shopping list is carried, hasFesterFoundAmmo is set and
    /// inventory close-up 1 is shown.
    /// </summary>
    private void hAmmoDispenser_UseInv()
    {
        if (UsedMode(USE))
        {
            if (cEgo.ActiveInventory == iCoin || cEgo.ActiveInventory == iCash)
            {
                MovePlayer(93, 123);
                MonkeyJob();
                StartCutscene();
                cEgo.FaceLocation(93, 0, eBlock);
                Wait(15);
                cEgo.LockView(GBV.FESTERHANDMID.ID);
                Wait(22);
                GBV._GBV.aInsert_coin_get_bullet.Play(name);
                cEgo.UnlockView();
                if (cEgo.ActiveInventory == iCoin)
                {
                    cEgo.LoseInventory(iCoin);
                }
                else if (cEgo.ActiveInventory == iCash)
                {
                    cEgo.LoseInventory(iCash);
                    cEgo.AddInventory(iDollars);
                }
                Wait(40);
                cEgo.LockView(GBV.FESTERHANDMID.ID);
                Wait(22);
                cEgo.UnlockView();
                cEgo.AddInventory(iBullet);
                Wait(20);
                cEgo.Say("Dammit. I wanted the BLUE one!");
                EndCutscene();
                if (cEgo.HasInventory(iShoppingList))
                {
                    Wait(20);
                    SetVariable("GBV._GBV.hasFesterFoundAmmo", true);
                    InventoryCloseUp(1);
                }
                EndMovePlayer();
            }
            else
            {
                Unhandled();
            }
        }
        else
        {
            Unhandled();
        }
    }

    /// <summary>
    /// While timesTalkedWithClown is 0, picking up a gun starts the clown's conversation from
    /// GlobalScript. After that, the reply depends only on whether iGun is held.
    /// </summary>
    private void hGuns_PickUp()
    {
        cEgo.FaceLocation(160, 55, eBlock);
        if (GBV._GBV.timesTalkedWithClown == 0)
        {
            GlobalScript.instance.cClown_Talk();
        }
        else if (!cEgo.HasInventory(iGun))
        {
            SayBg("If only it was that easy.");
        }
        else if (cEgo.HasInventory(iGun))
        {
            SayBg("I already got a gun.");
        }
    }

    private void hAmmoDispenser_PickUp()
    {
        cEgo.FaceLocation(95, 78, eBlock);
        SayBg("I need to insert a 20 cent coin to buy ammo.");
    }

    /// <summary>
    /// Stops the music before leaving for room 19.
    /// </summary>
    private void region1_WalksOnto()
    {
        StopMusic();
        cEgo.ChangeRoom(19);
    }
}
