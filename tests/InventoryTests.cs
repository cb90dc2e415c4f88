using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The inventory (taking, holding, using, giving, scrolling) and the close-ups of room 22, driven as a player
// does from room 1 of a new game. Items that other rooms hand out come the way those rooms' scripts give them
// (cEgo.AddInventory). The tests of this class share one game and leave it in room 1 with nothing selected.
public class InventoryTests : InGame, IClassFixture<NewGame>
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from InRoomOne.
    /// </summary>
    public InventoryTests(NewGame game) : base(game)
    {
        InRoomOne();
    }

    // ---------------------------------------------------------------- jobs

    [Fact]
    public void TakingPutsTheItemInTheGridWhereFesterLooksAtItAndKeepsItInTheNextRoom()
    {
        // Counts the game's logged errors. A test fails if it adds any.
        int errors = Host.Errors.Count;
        Assert.DoesNotContain(Grid(), s => s.Item == "expired drug");

        // Said returns once the given text is printed, or after 800 frames.
        string said = Said(() => { Do("button LookAt"); ClickRoom(236, 40); }, "expired twenty");
        Idle();
        Assert.Contains("Fester: It's some kind of a drug...", said);
        Assert.Contains(Grid(), s => s.Item == "expired drug");

        said = Said(() => { Do("button LookAt"); ClickItem("expired drug"); }, "be good");
        Assert.Contains("Look at expired drug", said);
        Assert.Contains("Fester: 'Effital - Anti-depressant'...", said);

        // Walking off to the right leads to the next street (room 3): the drug is still in the grid there.
        Idle();
        // 380 is a room x. ClickRoom turns it into a screen x, since the camera follows Fester.
        ClickRoom(380, 40);
        Frames(600, () => RoomManager.ActiveRoom == 3);
        Idle();
        Assert.Equal(3, RoomManager.ActiveRoom);
        Assert.Contains(Grid(), s => s.Item == "expired drug");
        Assert.Equal(errors, Host.Errors.Count);
    }

    [Fact]
    public void ItemsUsedOnMarthaAndOnTheFunnelReachTheScriptsFesterPicksTheFunnelUpAndTheBoostAMuleWakesHer()
    {
        int errors = Host.Errors.Count;
        Give(GBV._GBV.iFunnel, GBV._GBV.iPill, GBV._GBV.iBoostAMule);   // as the general store and the pharmacy give them
        Object_o funnel = GameObject.Find("oFunnel").GetComponent<Object_o>();

        // Use: the item becomes the active one (its slot highlighted), the action line names it and its target.
        Do("button Use");
        ClickItem("funnel");
        Assert.Contains(Grid(), s => s.Item == "funnel" && s.Active);
        // The two frames let the action line take in the target under the pointer.
        Do("move 75 125", "wait 2");
        Assert.Contains("text font_ui_font: Use funnel with Martha", game.Runner.Screen());
        // ... on a character: GlobalScript's cMartha_UseInv takes it and puts it in Martha's mouth (oFunnel).
        Do("click 75 125");
        // Frames does not fail when its frames run out. The asserts after it tell whether the
        // condition came.
        Frames(400, () => funnel.Visible);
        Idle();
        Assert.True(funnel.Visible);
        Assert.DoesNotContain(Grid(), s => s.Item == "funnel");
        Assert.Equal(GBV.MARTHAFUNNEL.ID, GBV.cMartha.View);

        // ... on a room object: room1_os.UseInvO(5) answers.
        string said = Said(() => { Do("button Use"); ClickItem("pill"); ClickRoom(255, 65); }, "Fester:");
        Assert.Contains("Use pill with Funnel", said);
        Assert.Contains("Fester: I can't wake her up with that.", said);

        // Pick up: room1_os.PickUpO(5) gives it back, and Martha sleeps on.
        Do("button PickUp");
        ClickRoom(255, 65);
        Frames(400, () => !funnel.Visible);
        Idle();
        Assert.False(funnel.Visible);
        Assert.Contains(Grid(), s => s.Item == "funnel");
        Assert.Equal(GBV.MARTHASLEEP.ID, GBV.cMartha.View);

        // The Boost-A-Mule poured into the funnel wakes her; the shopping list opens over the street with the ride ticked
        // and closes by itself.
        Do("button Use");
        ClickItem("funnel");
        ClickRoom(75, 125);
        Frames(400, () => funnel.Visible);
        Idle();
        Do("button Use");
        ClickItem("Boost-a-Mule");
        ClickRoom(255, 65);
        // Up to 1500 frames for Martha's waking before the list opens.
        Frames(1500, () => GBV._GBV._rm.inventoryCloseUpOpen);
        Assert.True(GBV._GBV._rm.inventoryCloseUpOpen, "no close-up");
        Frames(100, () => GameObject.Find("oCheckRide").GetComponent<Object_o>().Graphic == 1640);
        Assert.Equal(1640, GameObject.Find("oCheckRide").GetComponent<Object_o>().Graphic);
        Assert.Contains("object oShoppingList", game.Runner.Screen());
        Frames(300, () => !GBV._GBV._rm.inventoryCloseUpOpen);
        Idle();
        Assert.False(GBV._GBV._rm.inventoryCloseUpOpen);
        Assert.Equal(1, RoomManager.ActiveRoom);
        Assert.True(GBV._GBV.room1_hasFesterWokenUpMartha);
        Assert.Contains("object oFunnelDropped", game.Runner.Screen());
        Assert.DoesNotContain(Grid(), s => s.Item == "Boost-a-Mule");
        Assert.Equal(errors, Host.Errors.Count);
    }

    [Fact]
    public void LookingAtTheShoppingListOpensItsCloseUpOverTheRoomAndAClickOutsideOrEscClosesIt()
    {
        int errors = Host.Errors.Count;
        string[] listLines = { "oShoppingList at 100,138", "oCheckAmmo at 112,44", "oCheckGun at 112,72", "oCheckRide at 112,100", "oCheckWatch at 112,128" };
        (int, int) ego = (GBV.cEgo.X, GBV.cEgo.Y);

        Do("button LookAt");
        ClickItem("shopping list");
        Frames(200, () => GBV._GBV._rm.inventoryCloseUpOpen && Shown("oShoppingList"));
        string screen = game.Runner.Screen();
        Assert.Contains("room: 1", screen);
        foreach (string line in listLines) Assert.Contains("object " + line, screen);
        Assert.Contains("object oSaloonDoor", screen);   // the room stays under it

        // In the close-up a click looks: room 22's LookO(8) sums up the list.
        string said = Said(() => ClickScreen(160, 30), "Fester:");
        Assert.Contains("Look at Shopping list", said);
        Assert.Matches("Fester: (Bummer|Martha is ready to go)", said);

        // A click on none of its objects (above the GUI) closes it: the game goes on in room 1, Fester where he was.
        ClickScreen(20, 20);
        Frames(60, () => !GBV._GBV._rm.inventoryCloseUpOpen);
        Idle();
        screen = game.Runner.Screen();
        Assert.False(GBV._GBV._rm.inventoryCloseUpOpen);
        foreach (string line in listLines) Assert.DoesNotContain(line, screen);
        Assert.Equal(1, RoomManager.ActiveRoom);
        Assert.Equal(ego, (GBV.cEgo.X, GBV.cEgo.Y));

        // ESC closes it too, without pausing the game.
        Do("button LookAt");
        ClickItem("shopping list");
        Frames(200, () => GBV._GBV._rm.inventoryCloseUpOpen);
        Idle();
        Do("key ESC");
        Frames(60, () => !GBV._GBV._rm.inventoryCloseUpOpen);
        Assert.False(GBV._GBV._rm.inventoryCloseUpOpen);
        Assert.False(MainScript.instance.isPaused);
        Assert.DoesNotContain("oShoppingList", game.Runner.Screen());
        Assert.Equal(errors, Host.Errors.Count);
    }

    [Fact]
    public void MoreThanEightItemsScrollWithTheArrowsAndLosingOneScrollsBack()
    {
        int errors = Host.Errors.Count;
        Item[] extra = { GBV._GBV.iKnife, GBV._GBV.iRope, GBV._GBV.iCoin, GBV._GBV.iDonut, GBV._GBV.iHerbs, GBV._GBV.iJar, GBV._GBV.iKey,
            GBV._GBV.iShovel, GBV._GBV.iCutters };
        // What the test started with, so that removing the extra items can be checked against it.
        int before = Held().Count;
        Give(extra);
        List<Item> held = Held();
        Assert.True(held.Count > 8);

        // The newest item is in sight: the grid shows the last rows, with the up arrow.
        var grid = Grid();
        Assert.Contains(grid, s => s.Item == "cutters");
        // The grid holds eight items. One row is four: a step down (402) shows Skip(4).Take(8),
        // items 5 to 12.
        Assert.True(grid.Count(s => s.Item != null) <= 8);
        Assert.Contains(grid, s => s.Arrow == "up");
        Assert.DoesNotContain(grid, s => s.Arrow == "down");

        // Up to the top: the first eight, in order, and the down arrow.
        while (Grid().Any(s => s.Arrow == "up")) ClickArrow("up");
        grid = Grid();
        Assert.Equal(held.Take(8).Select(i => i.description), grid.Where(s => s.Item != null).Select(s => s.Item));
        Assert.Contains(grid, s => s.Arrow == "down");
        Assert.DoesNotContain(grid, s => s.Arrow == "up");

        // A row down.
        ClickArrow("down");
        Assert.Equal(held.Skip(4).Take(8).Select(i => i.description), Grid().Where(s => s.Item != null).Select(s => s.Item));

        // Losing items scrolls back once the rest fits.
        foreach (Item item in extra) GBV.cEgo.LoseInventory(item);
        game.Runner.Frames(2);
        Assert.Equal(before, Held().Count);
        grid = Grid();
        Assert.Equal(Held().Select(i => i.description), grid.Where(s => s.Item != null).Select(s => s.Item));
        // Arrows are absent only when everything fits in eight slots.
        if (Held().Count <= 8) Assert.DoesNotContain(grid, s => s.Arrow != null);
        Assert.Equal(errors, Host.Errors.Count);
    }

    // ---------------------------------------------------------------- rules the jobs rest on

    [Fact]
    public void AUseClickSelectsAnItemButRunsTheUseOfTheItemsThatHaveTheirOwnAndAnotherVerbOrARightClickDropsIt()
    {
        Give(GBV._GBV.iWhoopie, GBV._GBV.iGloves, GBV._GBV.iDonut);

        // Items 15, 16, 21, 27, 29 (the Cursor's numbers) do something on a Use click: GlobalScript's <item>_Interact.
        string said = Said(() => { Do("button Use"); ClickItem("gloves"); }, "Fester:");
        Assert.Contains("Fester: My hands don't need heat protection right now.", said);
        Assert.Null(GBV._GBV._gui._selectedItem);
        // These IDs are checked so that the Use-click rule above stays tied to these items.
        Assert.Equal(new[] { 15, 16, 21, 27, 29 },
            new[] { GBV._GBV.iClothes, GBV._GBV.iClothespin, GBV._GBV.iClothespins, GBV._GBV.iGloves, GBV._GBV.iWhoopie }.Select(i => i.ID));
        Idle();

        // The others become the active item, for Use and for Give.
        Do("button Give");
        ClickItem("donut");
        Assert.Same(GBV._GBV.iDonut, GBV.cEgo.ActiveInventory);
        Do("move 200 100");
        Assert.Contains("text font_ui_font: Give donut to", game.Runner.Screen());
        Do("button LookAt");
        // Picking another verb drops the active item; so does a right click (440).
        Assert.Null(GBV.cEgo.ActiveInventory);
        Do("button Use");
        ClickItem("donut");
        Assert.Same(GBV._GBV.iDonut, GBV.cEgo.ActiveInventory);
        Do("rclick 200 100");
        Assert.Null(GBV.cEgo.ActiveInventory);
        Idle();
        // The items are taken back so the grid is as the test found it.
        Take(GBV._GBV.iWhoopie, GBV._GBV.iGloves, GBV._GBV.iDonut);
    }

    [Fact]
    public void AnItemGivenToSomeoneOrSomethingGetsTheGiveRepliesAndUsedTheUseOnes()
    {
        Give(GBV._GBV.iKnife);
        // on a character: GlobalScript's cDman_UseInv answers Give and Use apart
        string said = Said(() => { Do("button Give"); ClickItem("knife"); ClickRoom(93, 115); }, "Fester:");
        Idle();
        Assert.Contains("Give knife to doorman", said);
        Assert.Contains("Fester: No! It's mine!", said);
        // Give and Use on the doorman must get different answers, never both.
        Assert.DoesNotContain("Don't tempt me.", said);
        said = Said(() => { Do("button Use"); ClickItem("knife"); ClickRoom(93, 115); }, "Fester:");
        Idle();
        Assert.Contains("Fester: Don't tempt me.", said);
        Assert.DoesNotContain("It's mine!", said);

        // on a hotspot that has no handler for it: Unhandled's Give replies
        said = Said(() => { Do("button Give"); ClickItem("knife"); ClickRoom(HotspotAt(1)); }, "Fester:");
        Idle();
        Assert.Contains("Give knife to Rooms sign", said);
        // Unhandled picks one of these replies, so any of them passes.
        Assert.Matches("Fester: (Nah\\.|I'd rather keep it to myself\\.|I've got a gut feeling I shouldn't do that\\.)", said);
        Take(GBV._GBV.iKnife);
    }

    [Fact]
    public void AnItemUsedOnAnotherRunsGlobalScriptsHandlerWhichCanSwapThem()
    {
        Give(GBV._GBV.iKnife, GBV._GBV.iRedSponge);
        string said = Said(() => { Do("button Use"); ClickItem("knife"); ClickItem("red sponge"); }, "carved");
        Idle();
        Assert.Contains("Use knife with red sponge", said);
        Assert.Contains("Fester: I carved a hole in it.", said);
        var grid = Grid();
        Assert.DoesNotContain(grid, s => s.Item == "red sponge");
        Assert.Contains(grid, s => s.Item == "nose sponge");
        Assert.Contains(grid, s => s.Item == "knife");
        Take(GBV._GBV.iKnife, GBV._GBV.iNoseSponge);
    }

    [Fact]
    public void InTheIdCardCloseUpThePhotoComesOffAndGoesBackAndTheNewspaperTakesItsPlace()
    {
        int errors = Host.Errors.Count;
        Give(GBV._GBV.iIDCard, GBV._GBV.iNewspaper);
        Do("button LookAt");
        ClickItem("ID card");
        Frames(200, () => GBV._GBV._rm.inventoryCloseUpOpen && Shown("oFesterID"));
        Object_o photo = GameObject.Find("oFesterIDPhoto").GetComponent<Object_o>();
        Assert.True(GameObject.Find("oFesterID").GetComponent<Object_o>().Visible && photo.Visible);

        // Pick up the photo (room 22's PickUpO(6)): it goes to the grid and the card's picture loses it.
        Do("button PickUp");
        ClickScreen(117, 86);
        Frames(60, () => !photo.Visible);
        Idle();
        Assert.False(photo.Visible);
        Assert.Contains(Grid(), s => s.Item == "Fester's photo");
        // The card's graphic changes when the photo comes off; 510 checks it changes back.
        Assert.Equal(1600, GBV._GBV.iIDCard.Graphic);

        // Use it on the card (room 22's UseInvO(4)): back on it.
        string said = Said(() => { Do("button Use"); ClickItem("Fester's photo"); ClickScreen(200, 100); }, "Fester:");
        Idle();
        Assert.Contains("Use Fester's photo with ID card", said);
        Assert.Contains("Fester: I put my photo on back on my ID card.", said);
        Assert.True(photo.Visible);
        Assert.Equal(3, GBV._GBV.iIDCard.Graphic);
        Assert.DoesNotContain(Grid(), s => s.Item == "Fester's photo");

        // Looking at another close-up item while one is open shows that one instead.
        Do("button LookAt");
        ClickItem("newspaper");
        Frames(30, () => GameObject.Find("oNewspaper").GetComponent<Object_o>().Visible);
        string screen = game.Runner.Screen();
        Assert.Contains("object oNewspaper ", screen);
        Assert.Contains("object oArticle ", screen);
        Assert.DoesNotContain("object oFesterID ", screen);
        Do("key ESC");
        Frames(60, () => !GBV._GBV._rm.inventoryCloseUpOpen);
        Idle();
        Assert.False(GBV._GBV._rm.inventoryCloseUpOpen);
        Take(GBV._GBV.iIDCard, GBV._GBV.iNewspaper);

        // Fester's photo put on Bud's ID card in the grid shows on that card's close-up, opened from another one.
        Give(GBV._GBV.iBudsIDCard, GBV._GBV.iPhotoFester);
        said = Said(() => { Do("button Use"); ClickItem("Fester's photo"); ClickItem("Bud's ID card"); }, "Fester:");
        Idle();
        Assert.Contains("Fester: I put my photo on Bud's ID card.", said);
        Do("button LookAt");
        ClickItem("shopping list");
        Frames(200, () => GBV._GBV._rm.inventoryCloseUpOpen && Shown("oShoppingList"));
        Do("button LookAt");
        ClickItem("Bud's ID card");
        Frames(200, () => GBV._GBV._rm.inventoryCloseUpOpen && Shown("oBudID"));
        Assert.True(Shown("oFesterIDPhoto"), "Fester's photo is not shown on Bud's ID card");
        Do("key ESC");
        Frames(60, () => !GBV._GBV._rm.inventoryCloseUpOpen);
        Idle();
        // The swap at 529 left Bud's photo in the grid, not Fester's, so that is the one taken.
        Take(GBV._GBV.iBudsIDCard, GBV._GBV.iPhotoBud);
        // Putting the photo on changed Bud's card graphic; it is set back to 800 for the next
        // test.
        GBV._GBV.iBudsIDCard.Graphic = 800;
        Assert.Equal(errors, Host.Errors.Count);
    }

    [Fact]
    public void AskingThePriceOfBoostAMuleWithoutGoldEndsTheCutscene()
    {
        // room4_Pharmacy tests HasInventory(iLumpOfGold): GBV must hold that item.
        Do("button Open");
        // Opening the door at room x 310, y 90 leads into room 4.
        ClickRoom(310, 90);
        Frames(600, () => RoomManager.ActiveRoom == 4);
        Idle();
        Assert.Equal(4, RoomManager.ActiveRoom);
        int errors = Host.Errors.Count;
        string said = Said(() => { Do("button PickUp"); ClickRoom(HotspotAt(2)); }, "budget");
        Idle();
        Assert.Contains("Fester: How much for Boost-A-Mule?", said);
        Assert.Contains("Fester: Ouch. That's a bit over my budget.", said);
        // The cutscene must be over and the queue empty once Fester says the price is over his
        // budget.
        Assert.False(ScriptManager._sm._insideCutscene);
        Assert.Empty(ScriptManager._sm.scriptQueue);
        Assert.Equal(errors, Host.Errors.Count);
    }

    // ---------------------------------------------------------------- helpers

    void Frames(int max, Func<bool> until)
    {
        // Stops at the first frame where until holds. When max passes it returns without failing.
        for (int i = 0; i < max && !until(); i++) game.Runner.Frames(1);
    }

    // Until no script runs: the queue empty, no cutscene, no close-up opening or closing.
    void Idle() => Frames(3000, () => ScriptManager._sm.scriptQueue.Count == 0 && !ScriptManager._sm._insideCutscene
        && !GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().fadeIn && !GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().wait
        && !GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>().fadeOut);

    // What the player printed while act ran (and until the text came, if one is given), speech lines unbroken.
    string Said(Action act, string until = null)
    {
        int at = game.Out.ToString().Length;
        act();
        // The search starts at the mark with an ordinal compare, so text printed before act never
        // counts.
        if (until != null) Frames(800, () => game.Out.ToString().IndexOf(until, at, StringComparison.Ordinal) >= 0);
        // Wrapped speech is printed with " / " between lines; it is joined back into one line.
        return game.Out.ToString().Substring(at).Replace(" / ", " ");
    }

    // A click at a screen pixel, then the frames in which the action line keeps what was clicked (Cursor: 0.15 s) pass.
    void ClickScreen(int x, int y) => Do("move " + x + " " + y, "click " + x + " " + y, "wait 6");

    // Room pixels to screen pixels: the camera follows Fester along a wide room.
    void ClickRoom(int x, int y) => ClickScreen(x - ((int)Camera.main.transform.position.x - 160), y);
    /// <summary>
    /// Takes a room point such as HotspotAt's.
    /// </summary>
    void ClickRoom((int x, int y) at) => ClickRoom(at.x, at.y);

    // A pixel of the current room's hotspot (the middle of its pixels).
    static (int, int) HotspotAt(int id)
    {
        // First throws if the current room has no hotspot with this ID.
        Hotspot hotspot = GBV._GBV._rm.getCurrentRoom().GetComponentsInChildren<Hotspot>().First(h => h.HotspotID == id);
        var points = new List<(int x, int y)>();
        // Every other pixel of 640 × 144 is tested: 320 × 72 = 23040 tests. A hotspot with no
        // pixel there makes Average throw.
        for (int x = 0; x < 640; x += 2)
            for (int y = 0; y < 144; y += 2)
                if (hotspot.mouseOverRealCoords(new Vector3(x, y, 0))) points.Add((x, y));
        // The mean of the matched pixels, in room coordinates, as ClickRoom takes them.
        return ((int)points.Average(p => p.x), (int)points.Average(p => p.y));
    }

    record GridLine(string Item, bool Active, string Arrow, int X, int Y);

    // The inventory grid as the player's screen shows it.
    List<GridLine> Grid()
    {
        var grid = new List<GridLine>();
        foreach (string line in game.Runner.Screen().Split('\n'))
        {
            // Group 1 is the arrow direction, groups 2 and 3 the position, group 4 the item and
            // group 5 the active marker.
            Match m = Regex.Match(line.TrimEnd(), @"^inventory (?:slot \d+|(up|down) arrow) at (\d+),(\d+)(?:: (.*?))?( \(active\))?$");
            if (m.Success)
                grid.Add(new GridLine(m.Groups[4].Success ? m.Groups[4].Value : null, m.Groups[5].Success,
                    m.Groups[1].Success ? m.Groups[1].Value : null, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value)));
        }
        return grid;
    }

    void ClickItem(string description)
    {
        // Only an item in sight can be clicked. One scrolled out of the grid fails the assert.
        GridLine slot = Grid().FirstOrDefault(s => s.Item == description);
        Assert.True(slot != null, description + " is not in sight in the grid");
        ClickScreen(slot.X, slot.Y);
    }

    void ClickArrow(string which)
    {
        // First throws if that arrow is not shown.
        GridLine arrow = Grid().First(s => s.Arrow == which);
        ClickScreen(arrow.X, arrow.Y);
    }

    // A close-up's object once it has faded in.
    static bool Shown(string name)
    {
        Object_o o = GameObject.Find(name)?.GetComponent<Object_o>();
        // Transparency 0 means the object has finished fading in.
        return o != null && o.Visible && o.Transparency == 0;
    }

    /// <summary>
    /// ToList copies the list, so a list kept earlier does not follow later changes.
    /// </summary>
    static List<Item> Held() => GBV._GBV._inventory.inventoryItems.ToList();

    // Items as other rooms' scripts give and take them.
    void Give(params Item[] items)
    {
        foreach (Item item in items) GBV.cEgo.AddInventory(item);
        // Two frames pass so the grid on screen shows the change before it is read.
        game.Runner.Frames(2);
    }

    void Take(params Item[] items)
    {
        foreach (Item item in items) GBV.cEgo.LoseInventory(item);
        game.Runner.Frames(2);
    }

    // Each test starts in room 1 with Fester in the middle of the street, no close-up and nothing selected.
    void InRoomOne()
    {
        Idle();
        // The close-up is closed before any room change, so the room switch starts from the plain
        // room.
        if (GBV._GBV._rm.inventoryCloseUpOpen)
        {
            Do("key ESC");
            Idle();
        }
        if (RoomManager.ActiveRoom != 1)
        {
            GBV.cEgo.ChangeRoom(1);
            Frames(600, () => RoomManager.ActiveRoom == 1);
            Idle();
        }
        // A fixed spot puts the camera at the same place for each test. ClickRoom's conversion
        // depends on it.
        GBV.cEgo.x = 160;
        GBV.cEgo.y = 134;
        // Drops any selected verb or item left by the last test.
        GBV._GBV._gui.resetSelected();
        Idle();
        game.Runner.Frames(5);
    }
}
