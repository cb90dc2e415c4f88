/*
 * Runs the inventory close-up screen, which shows one of four views chosen by GBV flags: the
 * newspaper, the player's ID card, Bud's ID card, or the shopping list with its four checkmarks.
 * DirtyStart caches the twelve scene objects and the background; every other method depends on
 * those fields. room_Load puts the chosen group at full transparency so room_AfterFadeIn can fade
 * it in, while room_innerLoad shows it at once, and room_RepExec calls room_innerLoad whenever
 * GBV.changeInventoryCloseup asks for a rebuild. The handlers move photos between the two ID cards
 * by changing inventory and the cards' Graphic values, and room_Load reads those values back.
 * Shopping-list checkmarks are drawn from GBV room22_check flags, and newly found items get a
 * delayed, sounded update.
 */
using UnityEngine;

public class room22_inventorycloseup : RoomScriptBase
{
	/// <summary>
	/// Object handles filled by DirtyStart. Every handler below dereferences them without a null
	/// check, so DirtyStart must run first.
	/// </summary>
	private Object_o oArticle;
	private Object_o oBudID;
	private Object_o oBudIDPhoto;
	private Object_o oCheckAmmo;
	private Object_o oCheckGun;
	private Object_o oCheckRide;
	private Object_o oCheckWatch;
	/// <summary>
	/// Background sprite whose material "_Alpha" is driven by setBgAlpha; it is kept as a
	/// GameObject, not an Object_o, because only its MeshRenderer is used.
	/// </summary>
	private GameObject _bg;
	private Object_o oFesterID;
	private Object_o oFesterIDPhoto;
	private Object_o oNewspaper;
	private Object_o oNewspaperPhoto;
	private Object_o oShoppingList;
	private exSpriteFont _myfont;
	
	//------------------------------------------
	// STANDARD FUNCTIONS
	//------------------------------------------

	//creates associated C# attribute objects
	public void DirtyStart()
	{
	    base.DirtyStart();
	    // Lookup is by scene object name. If a name is missing, Find returns null and the
	    // GetComponent call throws, which stops the rest of the setup.
	    this.oArticle = GameObject.Find("oArticle").GetComponent<Object_o>();
	    this.oBudID = GameObject.Find("oBudID").GetComponent<Object_o>();
	    this.oBudIDPhoto = GameObject.Find("oBudIDPhoto").GetComponent<Object_o>();
	    this.oCheckAmmo = GameObject.Find("oCheckAmmo").GetComponent<Object_o>();
	    this.oCheckGun = GameObject.Find("oCheckGun").GetComponent<Object_o>();
	    this.oCheckRide = GameObject.Find("oCheckRide").GetComponent<Object_o>();
	    this.oCheckWatch = GameObject.Find("oCheckWatch").GetComponent<Object_o>();
	    this._bg = GameObject.Find("sprite_bg_22");
	    this.oFesterID = GameObject.Find("oFesterID").GetComponent<Object_o>();
	    this.oFesterIDPhoto = GameObject.Find("oFesterIDPhoto").GetComponent<Object_o>();
	    this.oNewspaper = GameObject.Find("oNewspaper").GetComponent<Object_o>();
	    this.oNewspaperPhoto = GameObject.Find("oNewspaperPhoto").GetComponent<Object_o>();
	    this.oShoppingList = GameObject.Find("oShoppingList").GetComponent<Object_o>();
	
		// Font load
		this._myfont = this.cEgo.myExSpriteFont;
		this._myfont.transform.position = Camera.main.transform.position;
		this._myfont.transform.position = new Vector3(0,0,-100);
		
		// Variable start
		this.oArticle.objectOfRoom22 = true;
		this.oBudID.objectOfRoom22 = true;
		this.oBudIDPhoto.objectOfRoom22 = true;
		this.oCheckAmmo.objectOfRoom22 = true;
		this.oCheckGun.objectOfRoom22 = true;
		this.oCheckRide.objectOfRoom22 = true;
		this.oCheckWatch.objectOfRoom22 = true;
		this.oFesterID.objectOfRoom22 = true;
		this.oFesterIDPhoto.objectOfRoom22 = true;
		this.oNewspaper.objectOfRoom22 = true;
		this.oNewspaperPhoto.objectOfRoom22 = true;
		this.oShoppingList.objectOfRoom22 = true;
		// The background starts fully transparent, and room_AfterFadeIn raises it afterwards.
		this._bg.GetComponent<MeshRenderer>().material.SetFloat("_Alpha", 0f);
	}
	
	/// <summary>
	/// Re-runs the whole setup: objects are found again, the flags are set again and the background
	/// alpha goes back to 0.
	/// </summary>
	public void Reset()
	{
	    this.DirtyStart();
	}

	//called when the cursor looks at an object in the scene
	public void LookO( int id )
	{
		// Ids 8 to 12 (the list and its four checkmarks) all lead to the same shopping-list
		// remark, so clicking a checkmark reads the whole list. Any id not listed here goes to
		// Unhandled.
		switch(id)
		{
		case 7 : // oBudIDPhoto
			this.oBudIDPhoto_Look();
			break;
		case 5 : // oBudID
			this.oBudID_Look();
			break;
		case 6 : // oFesterIDPhoto
			this.oFesterIDPhoto_Look();
			break;
		case 3 : // oNewspaperPhoto
			this.oNewspaperPhoto_Look();
			break;
		case 4 : // oFesterID
			this.oFesterID_Look();
			break;
		case 8 : // oShoppingList
		case 9 : // oCheckAmmo
		case 10 : // oCheckGun
		case 11 : // oCheckRide
		case 12 : // oCheckWatch
			this.oShoppingList_Look();
			break;
		case 2 : // oArticle
			this.oArticle_Look();
			break;
		default : 
			this.Unhandled();
			break;
		}
	}
	
	//called when the cursor picks up an object in the scene
	public void PickUpO( int id )
	{
		// Only the two photos can be picked up. The cards, the newspaper and the list fall through
		// to Unhandled.
		switch(id)
		{
		case 6 : // oFesterIDPhoto
			this.oFesterIDPhoto_PickUp();
			break;
		case 7 : // oBudIDPhoto
			this.oBudIDPhoto_PickUp();
			break;
		default : 
			this.Unhandled();
			break;
		}
	}
	
	//called when the cursor uses an inventory item on an object
	public void UseInvO( int id )
	{
		// Only the two cards and their two photos react to an inventory item. Each handler then
		// checks which item is active and falls back to Unhandled when it is not a photo.
		switch(id)
		{
		case 5 : // oBudID
			this.oBudID_UseInv();
			break;
		case 4 : // oFesterID
			this.oFesterID_UseInv();
			break;
		case 7 : // oBudIDPhoto
			this.oBudIDPhoto_UseInv();
			break;
		case 6 : // oFesterIDPhoto
			this.oFesterIDPhoto_UseInv();
			break;
		default : 
			this.Unhandled();
			break;
		}
	}
	
	//is called when the player leaves the room
	private void room_Leave()
	{
	    // Leaving hides and resets everything. Transparency goes back to 100 and the background to
	    // 0, so the next fade-in starts from invisible.
	    GBV._GBV._cursor.myRenderer.enabled = false;
	    GBV._GBV._cursor.SetAppearance(Cursor.Appearance.DEFAULT_CURSOR);
	    GBV.cEgo.ShutUp();
	    this.oNewspaper.Visible = false;
	    this.oNewspaperPhoto.Visible = false;
	    this.oArticle.Visible = false;
	    this.oFesterID.Visible = false;
	    this.oFesterIDPhoto.Visible = false;
	    this.oBudID.Visible = false;
	    this.oBudIDPhoto.Visible = false;
	    this.oShoppingList.Visible = false;
	    this.oCheckAmmo.Visible = false;
	    this.oCheckGun.Visible = false;
	    this.oCheckRide.Visible = false;
	    this.oCheckWatch.Visible = false;
	    this.oNewspaper.Transparency = 100f;
	    this.oNewspaperPhoto.Transparency = 100f;
	    this.oArticle.Transparency = 100f;
	    this.oFesterID.Transparency = 100f;
	    this.oFesterIDPhoto.Transparency = 100f;
	    this.oBudID.Transparency = 100f;
	    this.oBudIDPhoto.Transparency = 100f;
	    this.oShoppingList.Transparency = 100f;
	    this.oCheckAmmo.Transparency = 100f;
	    this.oCheckGun.Transparency = 100f;
	    this.oCheckRide.Transparency = 100f;
	    this.oCheckWatch.Transparency = 100f;
	    this.setBgAlpha(0f);
	    // Clears all four view flags. Something outside this script must set one again before the
	    // next room_Load, or no group is shown.
	    GBV._GBV.lookedAtShoppingList = false;
	    GBV._GBV.lookedAtBudID = false;
	    GBV._GBV.lookedAtFesterID = false;
	    GBV._GBV.lookedAtNewspaper = false;
	}
	
	//is called when the player is ready for action (after fade in)
	private void room_AfterFadeIn()
	{
	    // The views are checked in a fixed priority (newspaper, player's ID, Bud's ID, shopping
	    // list), the same order room_Load uses, so the group that fades in is the group that was
	    // made visible. Ten steps: at i=1 Transparency is 90 and the background gets 5, which
	    // becomes material alpha 0.05; at i=10 Transparency is 0 and alpha is 50, which becomes
	    // 0.5.
	    if (GBV._GBV.lookedAtNewspaper)
	    {
	        for (int i = 1; i < 11; i++)
	        {
	            this.Wait(0);
	            this.oNewspaper.Transparency = 100 - (i * 10);
	            this.oArticle.Transparency = 100 - (i * 10);
	            this.oNewspaperPhoto.Transparency = 100 - (i * 10);
	            this.setBgAlpha(i * 5);
	        }
	        return;
	    }
	    if (GBV._GBV.lookedAtFesterID)
	    {
	        for (int i = 1; i < 11; i++)
	        {
	            this.Wait(0);
	            this.oFesterID.Transparency = 100 - (i * 10);
	            this.oFesterIDPhoto.Transparency = 100 - (i * 10);
	            this.setBgAlpha(i * 5);
	        }
	        return;
	    }
	    if (GBV._GBV.lookedAtBudID)
	    {
	        for (int i = 1; i < 11; i++)
	        {
	            this.Wait(0);
	            this.oBudID.Transparency = 100 - (i * 10);
	            this.oBudIDPhoto.Transparency = 100 - (i * 10);
	            // oFesterIDPhoto fades with Bud's card because room_Load can show the player's
	            // photo on Bud's card when iBudsIDCard.Graphic is 1598.
	            this.oFesterIDPhoto.Transparency = 100 - (i * 10);
	            this.setBgAlpha(i * 5);
	        }
	        return;
	    }
	    if (GBV._GBV.lookedAtShoppingList)
	    {
	        for (int i = 1; i < 11; i++)
	        {
	            this.Wait(0);
	            this.oShoppingList.Transparency = 100 - (i * 10);
	            this.oCheckAmmo.Transparency = 100 - (i * 10);
	            this.oCheckGun.Transparency = 100 - (i * 10);
	            this.oCheckRide.Transparency = 100 - (i * 10);
	            this.oCheckWatch.Transparency = 100 - (i * 10);
	            this.setBgAlpha(i * 5);
	        }
	        // Runs only when an item has just been found. room_Load skipped drawing those
	        // checkmarks, so here they appear after a 30-wait pause, followed by a pencil sound.
	        if (GBV._GBV.hasFesterFoundAmmo || GBV._GBV.hasFesterFoundGun || GBV._GBV.hasFesterFoundRide || GBV._GBV.hasFesterFoundWatch)
	        {
	            this.Wait(30);
	            if (GBV._GBV.room22_checkAmmo)
	            {
	                // The graphic values match the ones room_Load assigns for each check: 1639
	                // ammo, 1638 gun, 1640 ride, 1641 watch.
	                this.oCheckAmmo.Graphic = 1639;
	                GBV._GBV.room22_triggerPencilSound = true;
	            }
	            if (GBV._GBV.room22_checkGun)
	            {
	                this.oCheckGun.Graphic = 1638;
	                GBV._GBV.room22_triggerPencilSound = true;
	            }
	            if (GBV._GBV.room22_checkRide)
	            {
	                this.oCheckRide.Graphic = 1640;
	                GBV._GBV.room22_triggerPencilSound = true;
	            }
	            if (GBV._GBV.room22_checkWatch)
	            {
	                this.oCheckWatch.Graphic = 1641;
	                GBV._GBV.room22_triggerPencilSound = true;
	            }
	            // The trigger flag collects any number of new marks into a single pencil sound,
	            // and it is cleared right after playing.
	            if (GBV._GBV.room22_triggerPencilSound)
	            {
	                GBV._GBV.aPencil.Play(this.name);
	                GBV._GBV.room22_triggerPencilSound = false;
	            }
	            this.Wait(60);
	            // Clearing the found flags means the next opening draws the marks directly in
	            // room_Load, with no pause, no sound and no automatic close.
	            if (GBV._GBV.hasFesterFoundAmmo)
	            {
	                GBV._GBV.hasFesterFoundAmmo = false;
	            }
	            if (GBV._GBV.hasFesterFoundGun)
	            {
	                GBV._GBV.hasFesterFoundGun = false;
	            }
	            if (GBV._GBV.hasFesterFoundRide)
	            {
	                GBV._GBV.hasFesterFoundRide = false;
	            }
	            if (GBV._GBV.hasFesterFoundWatch)
	            {
	                GBV._GBV.hasFesterFoundWatch = false;
	            }
	            // Same completion line that oShoppingList_Look gives when all four checks are set.
	            if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch)
	            {
	                this.cEgo.Say("I'm done! I should return to Lance.");
	                this.Wait(20);
	            }
	            // After a found-item update, the close-up closes itself without a click. This is
	            // reached only inside the found-item branch.
	            RoomManager.CloseInventoryCloseUp();
	        }
	    }
	}
	
	//is called when the room is loaded
	private void room_Load()
	{
	    // Turns on GUIs 0 and 1.
	    this.GUIOn(0);
	    this.GUIOn(1);
	    // The check flags are derived from inventory and story flags and are only ever set to true
	    // here. The mark graphic is skipped while the matching hasFesterFound flag is set, so
	    // room_AfterFadeIn can draw it with animation.
	    if (cEgo.HasInventory(iBullet))
	    {
	        GBV._GBV.room22_checkAmmo = true;
	        if (GBV._GBV.hasFesterFoundAmmo == false)
	        {
	            this.oCheckAmmo.Graphic = 1639;
	        }
	    }
	    if (cEgo.HasInventory(iGun))
	    {
	        GBV._GBV.room22_checkGun = true;
	        if (GBV._GBV.hasFesterFoundGun == false)
	        {
	            this.oCheckGun.Graphic = 1638;
	        }
	    }
	    if (GBV._GBV.room1_hasFesterWokenUpMartha)
	    {
	        GBV._GBV.room22_checkRide = true;
	        if (GBV._GBV.hasFesterFoundRide == false)
	        {
	            this.oCheckRide.Graphic = 1640;
	        }
	    }
	    // The watch counts if it is carried or if GBV.lanceKnowsAboutWatch is set, so it stays
	    // checked after the watch has left the inventory.
	    if (cEgo.HasInventory(iPocketWatch) || GBV._GBV.lanceKnowsAboutWatch)
	    {
	        GBV._GBV.room22_checkWatch = true;
	        if (GBV._GBV.hasFesterFoundWatch == false)
	        {
	            this.oCheckWatch.Graphic = 1641;
	        }
	    }
	    // Only one group is made visible, chosen by the same priority as the fade. Transparency
	    // 100 leaves the group invisible until room_AfterFadeIn lowers it.
	    if (GBV._GBV.lookedAtNewspaper)
	    {
	        this.oNewspaper.Visible = true;
	        this.oNewspaper.Transparency = 100f;
	        this.oNewspaperPhoto.Visible = true;
	        this.oNewspaperPhoto.Transparency = 100f;
	        this.oArticle.Transparency = 100f;
	        this.oArticle.Visible = true;
	    }
	    else
	    {
	        if (GBV._GBV.lookedAtFesterID)
	        {
	            this.oFesterID.Visible = true;
	            // The player's photo shows on the player's card only when iIDCard.Graphic is 3,
	            // the value oFesterID_UseInv sets when the photo is put back.
	            // oFesterIDPhoto_PickUp sets 1600 when it is removed.
	            if (this.iIDCard.Graphic == 3)
	            {
	                this.oFesterIDPhoto.Visible = true;
	            }
	            this.oFesterID.Transparency = 100f;
	            this.oFesterIDPhoto.Transparency = 100f;
	        }
	        else
	        {
	            if (GBV._GBV.lookedAtBudID)
	            {
	                this.oBudID.Visible = true;
	                // Bud's card uses three states: 800 shows oBudIDPhoto, 1598 shows
	                // oFesterIDPhoto, and any other value (such as 1599 after a photo is removed)
	                // shows neither.
	                if (this.iBudsIDCard.Graphic == 800)
	                {
	                    this.oBudIDPhoto.Visible = true;
	                }
	                else
	                {
	                    if (this.iBudsIDCard.Graphic == 1598)
	                    {
	                        this.oFesterIDPhoto.Visible = true;
	                    }
	                }
	                this.oBudID.Transparency = 100f;
	                this.oBudIDPhoto.Transparency = 100f;
	                this.oFesterIDPhoto.Transparency = 100f;
	            }
	            else
	            {
	                if (GBV._GBV.lookedAtShoppingList)
	                {
	                    this.oShoppingList.Visible = true;
	                    this.oShoppingList.Transparency = 100f;
	                    this.oCheckAmmo.Visible = true;
	                    this.oCheckAmmo.Transparency = 100f;
	                    this.oCheckGun.Visible = true;
	                    this.oCheckGun.Transparency = 100f;
	                    this.oCheckRide.Visible = true;
	                    this.oCheckRide.Transparency = 100f;
	                    this.oCheckWatch.Visible = true;
	                    this.oCheckWatch.Transparency = 100f;
	                }
	            }
	        }
	    }
	    // Clearing the request here stops room_RepExec from rebuilding the view again on the next
	    // frame.
	    if (GBV._GBV.changeInventoryCloseup)
	    {
	        GBV._GBV.changeInventoryCloseup = false;
	    }
	}
	
	//is called when the room is reloaded without fading
	private void room_innerLoad()
	{
	    // Same selection as room_Load, but every Transparency is 0 because no fade follows a
	    // reload without fading.
	    this.GUIOn(0);
	    this.GUIOn(1);
	    if (cEgo.HasInventory(iBullet))
	    {
	        GBV._GBV.room22_checkAmmo = true;
	        if (GBV._GBV.hasFesterFoundAmmo == false)
	        {
	            this.oCheckAmmo.Graphic = 1639;
	        }
	    }
	    if (cEgo.HasInventory(iGun))
	    {
	        GBV._GBV.room22_checkGun = true;
	        if (GBV._GBV.hasFesterFoundGun == false)
	        {
	            this.oCheckGun.Graphic = 1638;
	        }
	    }
	    if (GBV._GBV.room1_hasFesterWokenUpMartha)
	    {
	        GBV._GBV.room22_checkRide = true;
	        if (GBV._GBV.hasFesterFoundRide == false)
	        {
	            this.oCheckRide.Graphic = 1640;
	        }
	    }
	    if (cEgo.HasInventory(iPocketWatch) || GBV._GBV.lanceKnowsAboutWatch)
	    {
	        GBV._GBV.room22_checkWatch = true;
	        if (GBV._GBV.hasFesterFoundWatch == false)
	        {
	            this.oCheckWatch.Graphic = 1641;
	        }
	    }
	    if (GBV._GBV.lookedAtNewspaper)
	    {
	        this.oNewspaper.Visible = true;
	        this.oNewspaper.Transparency = 0f;
	        this.oNewspaperPhoto.Visible = true;
	        this.oNewspaperPhoto.Transparency = 0f;
	        this.oArticle.Transparency = 0f;
	        this.oArticle.Visible = true;
	    }
	    else
	    {
	        if (GBV._GBV.lookedAtFesterID)
	        {
	            this.oFesterID.Visible = true;
	            if (this.iIDCard.Graphic == 3)
	            {
	                this.oFesterIDPhoto.Visible = true;
	            }
	            this.oFesterID.Transparency = 0f;
	            this.oFesterIDPhoto.Transparency = 0f;
	        }
	        else
	        {
	            if (GBV._GBV.lookedAtBudID)
	            {
	                this.oBudID.Visible = true;
	                if (this.iBudsIDCard.Graphic == 800)
	                {
	                    this.oBudIDPhoto.Visible = true;
	                }
	                else
	                {
	                    if (this.iBudsIDCard.Graphic == 1598)
	                    {
	                        this.oFesterIDPhoto.Visible = true;
	                    }
	                }
	                this.oBudID.Transparency = 0f;
	                this.oBudIDPhoto.Transparency = 0f;
	                this.oFesterIDPhoto.Transparency = 0f;
	            }
	            else
	            {
	                if (GBV._GBV.lookedAtShoppingList)
	                {
	                    this.oShoppingList.Visible = true;
	                    this.oShoppingList.Transparency = 0f;
	                    this.oCheckAmmo.Visible = true;
	                    this.oCheckAmmo.Transparency = 0f;
	                    this.oCheckGun.Visible = true;
	                    this.oCheckGun.Transparency = 0f;
	                    this.oCheckRide.Visible = true;
	                    this.oCheckRide.Transparency = 0f;
	                    this.oCheckWatch.Visible = true;
	                    this.oCheckWatch.Transparency = 0f;
	                }
	            }
	        }
	    }
	    if (GBV._GBV.changeInventoryCloseup)
	    {
	        GBV._GBV.changeInventoryCloseup = false;
	    }
	}
	
	//is called on every frame when the engine doesn't wait for the player to skip something
	private void room_RepExec()
	{
	    // A rebuild request hides all twelve objects first, so the old group does not stay on
	    // screen. room_innerLoad then shows the new group and clears the flag, so this runs once
	    // per request.
	    if (GBV._GBV.changeInventoryCloseup)
	    {
	        this.oNewspaper.Visible = false;
	        this.oNewspaperPhoto.Visible = false;
	        this.oArticle.Visible = false;
	        this.oFesterID.Visible = false;
	        this.oFesterIDPhoto.Visible = false;
	        this.oBudID.Visible = false;
	        this.oBudIDPhoto.Visible = false;
	        this.oShoppingList.Visible = false;
	        this.oCheckAmmo.Visible = false;
	        this.oCheckGun.Visible = false;
	        this.oCheckRide.Visible = false;
	        this.oCheckWatch.Visible = false;
	        this.room_innerLoad();
	    }
	    // One-shot requests to switch which photo is shown, each consumed on the frame it is seen.
	    // If both are set on the same frame, the Bud block runs second and its result stays.
	    if (GBV._GBV.festerPhotoVisible)
	    {
	        GBV._GBV.festerPhotoVisible = false;
	        this.oFesterIDPhoto.Visible = true;
	        this.oBudIDPhoto.Visible = false;
	    }
	    if (GBV._GBV.budPhotoVisible)
	    {
	        GBV._GBV.budPhotoVisible = false;
	        this.oBudIDPhoto.Visible = true;
	        this.oFesterIDPhoto.Visible = false;
	    }
	}
	
	//is called only once when the game starts in this room
	private void room_FirstLoad()
	{
	    // Marks the room as visited and runs the fade directly.
	    this.gameObject.GetComponent<Room>().HasPlayerBeenInRoom = true;
	    this.room_AfterFadeIn();
	}
	
	//------------------------------------------
	// UNIQUE FUNCTIONS
	//------------------------------------------

	//called when the player clicks on this object
	private void oCloseupBackground_AnyClick()
	{
	    // Clicking the background closes the close-up instantly and moves cEgo back to the
	    // position stored in GBV cegoX and cegoY.
	    this.SetNextScreenTransition(eTransitionInstant);
	    this.cEgo.x = GBV._GBV.cegoX;
	    this.cEgo.y = GBV._GBV.cegoY;
	    RoomManager.CloseInventoryCloseUp();
	}
	
	//called when the player looks at this object
	private void oNewspaperPhoto_Look()
	{
	    this.SayBg("Damn, I'm ugly!");
	}
	
	//called when the player looks at this object
	private void oArticle_Look()
	{
	    // Six consecutive Say calls, read out in order.
	    this.cEgo.Say("\"An unknown stranger took down a group of three bank robbers this morning in the local bank.\"");
	    this.cEgo.Say("\"Witnesses claim that the heroic man with no name drew his gun faster than the eye could follow.\"");
	    this.cEgo.Say("\"Casualties were avoided, as the loner mercifully captured the bank robbers with a skillful shot that detached a chandelier, dropping it on top of the baffled robbers.\"");
	    this.cEgo.Say("\"The notorious bank robbers - by the name of Stumbleton Brothers - were taken into custody by the local sheriff.\"");
	    this.cEgo.Say("\"Soon after the thrilling chain of events, Loamsmouth Express was fortunate enough to capture a photograph of the mysterious stranger...\"");
	    this.cEgo.Say("\"...only a moment before he rode into the horizon - undoubtedly to face new dangers and exciting ventures.\"");
	}
	
	//called when the player picks up this object
	private void oFesterIDPhoto_PickUp()
	{
	    // Which card loses the photo depends on which card is on screen. The player's card gets
	    // 1600; Bud's card gets 1599, the same value used when Bud's own photo is removed, so
	    // room_Load then shows no photo on it.
	    this.oFesterIDPhoto.Visible = false;
	    this.cEgo.AddInventory(iPhotoFester);
	    if (this.oFesterID.Visible)
	    {
	        this.iIDCard.Graphic = 1600;
	    }
	    else
	    {
	        if (this.oBudID.Visible)
	        {
	            this.iBudsIDCard.Graphic = 1599;
	        }
	    }
	    GBV._GBV.aRemove_photo.Play(this.name);
	}
	
	//called when the player picks up this object
	private void oBudIDPhoto_PickUp()
	{
	    // Sets Bud's card to 1599, which room_Load treats as a card without a photo.
	    this.oBudIDPhoto.Visible = false;
	    this.cEgo.AddInventory(iPhotoBud);
	    this.iBudsIDCard.Graphic = 1599;
	    GBV._GBV.aRemove_photo.Play(this.name);
	}
	
	//called when the active inventory item is used on this object
	private void oFesterID_UseInv()
	{
	    // Accepts only iPhotoFester in USE mode. Offering Bud's photo gets a refusal line instead
	    // of Unhandled.
	    if (this.cEgo.ActiveInventory == this.iPhotoFester && this.UsedMode(USE))
	    {
	        this.oFesterIDPhoto.Visible = true;
	        // _Transparency is set to 0 so the photo shows at once, even if it was left at 100 by
	        // room_Load.
	        this.oFesterIDPhoto._Transparency = 0f;
	        this.cEgo.LoseInventory(iPhotoFester);
	        this.iIDCard.Graphic = 3;
	        GBV._GBV.aPlace_photo.Play(this.name);
	        this.SayBg("I put my photo on back on my ID card.");
	    }
	    else
	    {
	        if (this.cEgo.ActiveInventory == this.iPhotoBud && this.UsedMode(USE))
	        {
	            this.SayBg("I don't think I need to put Bud's photo on my ID card.");
	        }
	        else
	        {
	            this.Unhandled();
	        }
	    }
	}
	
	//called when the active inventory item is used on this object
	private void oBudID_UseInv()
	{
	    // Putting the player's photo on Bud's card first takes off Bud's photo if it is showing
	    // and returns iPhotoBud to inventory. The 5-wait separates the remove sound from the place
	    // sound. The card then gets 1598, the value room_Load reads as "player's photo on Bud's
	    // card".
	    if (this.cEgo.ActiveInventory == this.iPhotoFester && this.UsedMode(USE))
	    {
	        if (this.oBudIDPhoto.Visible)
	        {
	            this.oBudIDPhoto.Visible = false;
	            GBV._GBV.aRemove_photo.Play(this.name);
	            this.Wait(5);
	            this.cEgo.AddInventory(iPhotoBud);
	        }
	        this.oFesterIDPhoto.Visible = true;
	        this.oFesterIDPhoto._Transparency = 0f;
	        this.cEgo.LoseInventory(iPhotoFester);
	        this.iBudsIDCard.Graphic = 1598;
	        GBV._GBV.aPlace_photo.Play(this.name);
	        this.SayBg("I put my photo on Bud's ID card.");
	    }
	    else
	    {
	        if (this.cEgo.ActiveInventory == this.iPhotoBud && this.UsedMode(USE))
	        {
	            // Mirror case: the player's photo is returned to inventory if present, and the
	            // card goes back to 800.
	            if (this.oFesterIDPhoto.Visible)
	            {
	                this.oFesterIDPhoto.Visible = false;
	                GBV._GBV.aRemove_photo.Play(this.name);
	                this.Wait(5);
	                this.cEgo.AddInventory(iPhotoFester);
	            }
	            this.oBudIDPhoto.Visible = true;
	            this.oBudIDPhoto._Transparency = 0f;
	            this.iBudsIDCard.Graphic = 800;
	            this.cEgo.LoseInventory(iPhotoBud);
	            GBV._GBV.aPlace_photo.Play(this.name);
	            this.SayBg("I put Bud's photo back on his ID card.");
	        }
	        else
	        {
	            this.Unhandled();
	        }
	    }
	}
	
	//called when the active inventory item is used on this object
	private void oBudIDPhoto_UseInv()
	{
	    // Dropping the player's photo onto Bud's photo does the same swap as using it on Bud's
	    // card while Bud's photo is showing.
	    if (this.cEgo.ActiveInventory == this.iPhotoFester && this.UsedMode(USE))
	    {
	        this.oBudIDPhoto.Visible = false;
	        GBV._GBV.aRemove_photo.Play(this.name);
	        this.Wait(5);
	        this.cEgo.AddInventory(iPhotoBud);
	        this.oFesterIDPhoto.Visible = true;
	        this.oFesterIDPhoto._Transparency = 0f;
	        this.cEgo.LoseInventory(iPhotoFester);
	        this.iBudsIDCard.Graphic = 1598;
	        GBV._GBV.aPlace_photo.Play(this.name);
	        this.SayBg("I replaced Bud's photo with mine.");
	    }
	    else
	    {
	        this.Unhandled();
	    }
	}
	
	//called when the active inventory item is used on this object
	private void oFesterIDPhoto_UseInv()
	{
	    // Bud's photo can replace the player's photo only while Bud's card is on screen. On the
	    // player's own card it is refused with the same line as oFesterID_UseInv.
	    if (this.cEgo.ActiveInventory == this.iPhotoBud && this.UsedMode(USE))
	    {
	        if (this.oBudID.Visible)
	        {
	            this.oFesterIDPhoto.Visible = false;
	            GBV._GBV.aRemove_photo.Play(this.name);
	            this.Wait(5);
	            this.cEgo.AddInventory(iPhotoFester);
	            this.oBudIDPhoto.Visible = true;
	            this.oBudIDPhoto._Transparency = 0f;
	            this.cEgo.LoseInventory(iPhotoBud);
	            this.iBudsIDCard.Graphic = 800;
	            GBV._GBV.aPlace_photo.Play(this.name);
	            this.SayBg("I put Bud's photo back on his ID card.");
	        }
	        else
	        {
	            this.SayBg("I don't think I need to put Bud's photo on my ID card.");
	        }
	    }
	    else
	    {
	        this.Unhandled();
	    }
	}
	
	//called when the player looks at this object
	private void oFesterIDPhoto_Look()
	{
	    this.SayBg("Damn I'm ugly!");
	}
	
	//called when the player looks at this object
	private void oBudIDPhoto_Look()
	{
	    this.SayBg("Bud's even uglier than me!");
	}
	
	//called when the player looks at this object
	private void oBudID_Look()
	{
	    this.SayBg("It's Bud's ID card.");
	}
	
	//called when the player looks at this object
	private void oFesterID_Look()
	{
	    this.SayBg("It's my ID card.");
	}
	
	//allows script to set the alpha of the closeup background
	private void setBgAlpha( System.Collections.Generic.List<string> prams )
	{
	    // prams[0] is a percentage string scaled into the 0 to 1 range. For example, "50" becomes
	    // 0.5.
	    this._bg.GetComponent<MeshRenderer>().material.SetFloat("_Alpha",float.Parse(prams[0]) * 0.01f);
	}
	
	private void setBgAlpha( float alpha )
	{
	    // Does not touch the material. It passes the value as a string in a one-item list, queued
	    // as a "setBgAlpha" script event under this object's name; the List<string> overload above
	    // takes that shape.
	    System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
	    list.Add(alpha.ToString());
	    ScriptManager._sm.addScriptEvent("setBgAlpha",this.name,list);
	}
	
	//called when the player looks at this object
	private void oShoppingList_Look()
	{
	    // The sixteen branches cover all sixteen on/off combinations of the four checks, each
	    // exactly once, and each line names what is still missing. The all-true case is last and
	    // needs no return.
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("Bummer... I'm still missing everything on the list.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("I've got ammo, but I'm still missing everything else.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("I've got a gun, but I'm still missing everything else.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("Martha is ready to go, but I still need to get the other stuff.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I found Lance's pocket watch, but I still need to get the other stuff.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("I still need to wake up Martha and find Lance's pocket watch.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("I still need to get a gun and find Lance's pocket watch.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I still need to get a gun and wake up Martha.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("I still need to get Lance's pocket watch.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I still need to wake up Martha.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I still need to get a gun.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch == false)
	    {
	        this.SayBg("I still need to get ammo and Lance's pocket watch.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide == false && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I still need to get ammo and wake up Martha.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I still need to get ammo.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo == false && GBV._GBV.room22_checkGun == false && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I still need to get a gun and ammo.");
	        return;
	    }
	    if (GBV._GBV.room22_checkAmmo && GBV._GBV.room22_checkGun && GBV._GBV.room22_checkRide && GBV._GBV.room22_checkWatch)
	    {
	        this.SayBg("I'm done! I should return to Lance.");
	    }
	}
	
}
