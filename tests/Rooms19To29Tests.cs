using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Rooms 19, 20, 21, 23, 24 and 26 as a player enters them: each test takes Fester to a room next door and through the
// exit that leads into the room, then gets a reply of the room's script. The tests share one game (the NewGame
// fixture) and go room to room from wherever the last test left Fester.
public class Rooms19To29Tests : InGame, IClassFixture<NewGame>
{
    public Rooms19To29Tests(NewGame game) : base(game) { }

    // Fester put into a room by ChangeRoom, as a script puts him there (the room next door of the one under test).
    void PutInto(int room, int x, int y)
    {
        // ChangeRoom is skipped when Fester is already in the room, so he keeps the spot the last
        // test left him on and x, y are not applied.
        if (RoomManager.ActiveRoom != room)
        {
            GBV.cEgo.ChangeRoom(room, x, y);
            WaitIdle(room);
        }
    }

    string SaidSince(int at) => game.Out.ToString().Substring(at);

    // Room 8 (the general store's street) -> its left edge -> room 19.
    void EnterRoom19FromRoom8()
    {
        PutInto(8, 125, 137);
        Do("click 2 125");
        WaitIdle(19);
        // PreviousRoom 8 confirms that room 8's left edge was the way in.
        Assert.Equal(8, GBV.cEgo.PreviousRoom);
    }

    [Fact]
    public void Room19OutsideGunsNBalloonsIsEnteredFromTheStoresLeftEdgeAndAnswersALookAtThePuddle()
    {
        EnterRoom19FromRoom8();
        Assert.Equal((409, 132), (GBV.cEgo.X, GBV.cEgo.Y));   // walked in from 440,128
        // Output is counted from here, so only the reply to this look is searched.
        int at = game.Out.ToString().Length;
        Do("button LookAt");
        ClickAt(370, 136);
        WaitIdle(19);
        Assert.Contains("Fester: It's spread across the road.", SaidSince(at));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Room21TheShedIsEnteredThroughItsDoorInRoom19AndAnswersALookAtTheJar()
    {
        EnterRoom19FromRoom8();
        ClickAt(200, 130);
        WaitIdle(19);
        ClickAt(90, 90);   // the shed door: walk to it, onto region 3
        WaitIdle(21);
        Assert.Equal((211, 124), (GBV.cEgo.X, GBV.cEgo.Y));
        int at = game.Out.ToString().Length;
        Do("button LookAt");
        ClickAt(146, 50);
        WaitIdle(21);
        Assert.Contains("Fester: It's a huge, empty jar.", SaidSince(at));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Room24GunsNBalloonsIsEnteredThroughTheShopDoorInRoom19AndAnswersALookAtTheLamp()
    {
        EnterRoom19FromRoom8();
        ClickAt(365, 90);   // the shop door: walk to it, onto region 4
        WaitIdle(24);
        Assert.Equal((47, 133), (GBV.cEgo.X, GBV.cEgo.Y));
        // The clown's renderer must be on for him to be seen in room 24.
        Assert.True(GBV.cClown.GetComponent<MeshRenderer>().enabled, "the clown is not shown");
        int at = game.Out.ToString().Length;
        Do("button LookAt");
        ClickAt(290, 40);   // hLamp
        WaitIdle(24);
        Assert.Contains("Fester: Groovy.", SaidSince(at));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Room23TheBankIsEnteredThroughItsDoorInRoom3AndItsRobberyEndsBackOutside()
    {
        // Room 1's right edge leads to room 3, where Fester comes in on the left beside the bank.
        PutInto(1, 300, 130);
        // Up to three clicks on the right edge, each followed by up to 300 frames, and the loop
        // stops as soon as room 1 is left.
        for (int i = 0; i < 3 && RoomManager.ActiveRoom == 1; i++)
        {
            Do("click 318 130");
            for (int f = 0; f < 300 && RoomManager.ActiveRoom == 1; f++) game.Runner.Frames(1);
        }
        WaitIdle(3);
        ClickAt(265, 105);  // before the sheriff's door: one click opens the bank's door from there too
        WaitIdle(3);
        int at = game.Out.ToString().Length;
        Do("button Open");
        ClickAt(100, 80);   // oBankDoorClosed
        for (int i = 0; i < 1000 && RoomManager.ActiveRoom != 23; i++) game.Runner.Frames(1);
        Assert.Equal(23, RoomManager.ActiveRoom);
        // The robbery plays out in room 23 and ends with Fester back in room 3 at x 101; up to
        // 6000 frames are allowed.
        for (int i = 0; i < 6000 && !(RoomManager.ActiveRoom == 3 && GBV.cEgo.X == 101); i++) game.Runner.Frames(1);
        string said = SaidSince(at);
        string[] lines =
        {
            "Boss robber: Hand over the cash, lady!", "Fester: Owie.", "Sheriff: What's all this then?",
            "Robbers: We're SO going to get / you for this!!", "Boy: When I grow up, I want to / be a hero too, ma!",
        };
        int from = 0;
        foreach (string line in lines)
        {
            // from is set to where the last line starts, so each line must start no earlier. A
            // line repeated in the list can match the same occurrence twice.
            int found = said.IndexOf(line, from, StringComparison.Ordinal);
            Assert.True(found >= 0, "not said (in order): " + line);
            from = found;
        }
        Assert.Equal(23, GBV.cEgo.PreviousRoom);
        Assert.Equal((101, 100), (GBV.cEgo.X, GBV.cEgo.Y));
        // The bank visit is stored as an int, 1 after the first visit.
        Assert.Equal(1, GBV._GBV.room23_hasFesterVisitedBank);
        // Put back before the bank's door, Fester stays outside.
        game.Runner.Frames(200);
        Assert.Equal(3, RoomManager.ActiveRoom);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Room26TheDreamEndsWithFesterFallingIntoBudsShackRoom20WhichAnswersALookAtTheFireplace()
    {
        // Room 9 (outside the shack) has no script in the project: ChangeRoom(26) is what its way into the shack would call.
        int at = game.Out.ToString().Length;
        GBV.cEgo.ChangeRoom(26);
        // The fall ends in room 20, not 26, and the dream needs the longer wait.
        WaitIdle(20, 8000);
        string said = SaidSince(at);
        string[] lines =
        {
            "Fester: Ouch... My head.", "Bud: Fester...", "Bud: STAY AWAY FROM THE GOLD!", "Ghost: Ahem.",
            "Fester: AAAAAAAAAHHHHHHHHHHHHH!!!", "Fester: Ouch.",
        };
        int from = 0;
        foreach (string line in lines)
        {
            int found = said.IndexOf(line, from, StringComparison.Ordinal);
            Assert.True(found >= 0, "not said (in order): " + line);
            from = found;
        }
        Assert.Equal(26, GBV.cEgo.PreviousRoom);
        Assert.True(GBV._GBV._gui.guiEnabled, "the GUI is off after the fall");

        at = game.Out.ToString().Length;
        Do("button LookAt");
        ClickAt(30, 20);   // hFireplace
        WaitIdle(20);
        Assert.Contains("Fester: Not designed for butt landing.", SaidSince(at));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Room19sExitsLeadWhereItsScriptSaysAndItsNeighboursLeadBackToTheirDoors()
    {
        EnterRoom19FromRoom8();
        var rooms = new List<int> { 19 };

        // The path out of town (region 2) is closed until the lake is on the map.
        GBV._GBV.isLocationLakeActive = false;
        int at = game.Out.ToString().Length;
        ClickAt(228, 100);   // hPathPlains
        WaitIdle(19);
        Assert.Contains("Fester: I have no reason to leave / the town just yet.", SaidSince(at));
        // Refused the path, Fester stops at 238,122 instead of leaving room 19.
        Assert.Equal((238, 122), (GBV.cEgo.X, GBV.cEgo.Y));

        // The shop door (region 4) to room 24, whose door (region 1) leads back out in front of it.
        ClickAt(365, 90);
        WaitIdle(24);
        rooms.Add(24);
        ClickAt(30, 15);   // hDoor
        WaitIdle(19);
        rooms.Add(19);
        Assert.Equal((24, 356, 116), (GBV.cEgo.PreviousRoom, GBV.cEgo.X, GBV.cEgo.Y));

        // The shed door (region 3) to room 21, whose doorway (region 1) leads back out in front of it.
        ClickAt(200, 130);
        WaitIdle(19);
        ClickAt(90, 90);
        WaitIdle(21);
        rooms.Add(21);
        ClickAt(265, 85);   // hDoor
        WaitIdle(19);
        rooms.Add(19);
        Assert.Equal((21, 73, 135), (GBV.cEgo.PreviousRoom, GBV.cEgo.X, GBV.cEgo.Y));

        // The right edge to room 8, the path down on the left (region 1) to room 3.
        ClickAt(230, 130);
        WaitIdle(19);
        ClickAt(380, 130);
        WaitIdle(19);
        Do("click 315 128");
        WaitIdle(8);
        rooms.Add(8);
        Do("click 2 125");
        WaitIdle(19);
        rooms.Add(19);
        ClickAt(300, 130);
        WaitIdle(19);
        ClickAt(160, 130);
        WaitIdle(19);
        ClickAt(20, 130);   // hPathDownLeft
        // Whatever room comes is recorded, so a wrong destination fails the list check below
        // rather than timing out here.
        for (int i = 0; i < 1000 && RoomManager.ActiveRoom == 19; i++) game.Runner.Frames(1);
        rooms.Add(RoomManager.ActiveRoom);
        Assert.Equal(new[] { 19, 24, 19, 21, 19, 8, 19, 3 }, rooms);
        Assert.Equal(19, GBV.cEgo.PreviousRoom);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ThePaperboyCallsTheNewsInRoom19AndStaysThereWhileFesterLooksIntoTheShed()
    {
        // Progression 4 brings the paperboy and his pile into room 19. The finally puts it back to
        // 0 even when an assertion fails.
        GBV._GBV.photoPuzzleProgression = 4;
        try
        {
            int at = game.Out.ToString().Length;
            EnterRoom19FromRoom8();
            Character paperboy = GBV.cPaperboy;
            Assert.Equal(19, paperboy.Room);
            Assert.True(GameObject.Find("oPile").GetComponent<Object_o>().Visible, "no newspapers on the street");
            // The paperboy's call is waited for for up to 400 frames.
            for (int i = 0; i < 400 && !SaidSince(at).Contains("Paperboy: Extra, extra! Read all about it!"); i++)
                game.Runner.Frames(1);
            Assert.Contains("Paperboy: Extra, extra! Read all about it!", SaidSince(at));

            at = game.Out.ToString().Length;
            Do("button PickUp");
            ClickAt(200, 141);   // oPile
            WaitIdle(19);
            string said = SaidSince(at);
            Assert.Contains("Paperboy: Hey, mister!", said);
            Assert.Contains("Paperboy: You have to pay first.", said);
            Assert.Contains("Fester: Oh. I didn't, umm, realize that.", said);

            // The shed: the paperboy is kept (in room 19), so his newspapers lie in the shed.
            ClickAt(140, 130);
            WaitIdle(19);
            ClickAt(90, 90);
            WaitIdle(21);
            Assert.True(paperboy != null && paperboy.Room == 19, "the paperboy is gone");
            Assert.True(GameObject.Find("oNewspapers").GetComponent<Object_o>().Visible, "no newspapers in the shed");
            Assert.Empty(Host.Errors);
        }
        finally
        {
            GBV._GBV.photoPuzzleProgression = 0;
        }
    }
}

// The ending, in a game of its own (it tears the game down): Fester, with everything Bob asked for, uses the bullet on
// Bob in the saloon; GlobalScript.EpisodeEnding leads through rooms 28, 1, 28, 25, 28, 29 and 13 to ExitToMenu, which
// returns to the main menu with the game torn down; the menu's "new game" then starts a fresh game.
public class Rooms19To29EndingTests : InGame, IClassFixture<NewGame>
{
    public Rooms19To29EndingTests(NewGame game) : base(game) { }

    [Fact]
    public void TheEndingLeadsThroughTheTextScreensTheCampfireAndTheCreditsToHiccupsRoomAndBackToTheMainMenu()
    {
        // What the finished puzzles leave (dBob1, the dialog that would tell Bob about the ride, has no script).
        GBV._GBV.permissionToEnterSaloon = true;
        GBV._GBV.lanceKnowsAboutWatch = true;
        GBV._GBV.lanceKnowsAboutGun = true;
        GBV._GBV.lanceKnowsAboutAmmo = true;
        GBV._GBV.lanceKnowsAboutRide = true;
        GBV.cEgo.AddInventory(GBV._GBV.iBullet);
        int at = game.Out.ToString().Length;
        // Entering the saloon is allowed only because permissionToEnterSaloon was set above.
        Do("click 150 120", "wait 400");   // the saloon doorway
        Assert.Equal(2, RoomManager.ActiveRoom);
        Do("button Use", "click 220 170", "wait 2");   // the bullet, second in the inventory
        // This turns Lance's room x of 133 into a click x on the screen; with the camera at x 200,
        // the click is at 133 - 40 = 93.
        int lanceX = 133 - (int)(Camera.main.transform.position.x - 160);
        Do("click " + lanceX + " 115");

        var rooms = new List<int> { 2 };
        bool twoAndAHalf = false, toBeContinued = false;
        float creditsScrolledTo = 0;
        MainMenuController menu = MainMenuController.instance;
        // The loop runs until the main menu comes back, or 20000 frames have passed.
        for (int frame = 0; frame < 20000 && !menu.gameObject.activeInHierarchy; frame++)
        {
            game.Runner.Frames(1);
            // During teardown the Rooms object is gone, and RoomManager is not read then.
            if (GameObject.Find("Rooms") == null) continue;
            int room = RoomManager.ActiveRoom;
            // A room is added only when it changes, so the list holds the order of the visits.
            if (room != rooms[rooms.Count - 1]) rooms.Add(room);
            // Four entries (2, 28, 1, 28) means the second visit to room 28; six entries means the
            // third. The |= keeps a text once it has been seen.
            if (room == 28 && rooms.Count == 4)
                twoAndAHalf |= GameObject.Find("oTwoAndAHalf").GetComponent<Object_o>().Visible;
            if (room == 28 && rooms.Count == 6)
                toBeContinued |= GameObject.Find("oToBeContinued").GetComponent<Object_o>().Visible;
            if (room == 29)
                creditsScrolledTo = Math.Min(creditsScrolledTo, Camera.main.transform.position.y);
        }

        Assert.Equal(new[] { 2, 28, 1, 28, 25, 28, 29, 13 }, rooms);
        string said = game.Out.ToString().Substring(at);
        string[] lines =
        {
            "Fester: I already told him / about the ammo.", "Bob: So... I suppose you're ready / to leave, then?",
            "Fester: Enough with the hemorrhoids / already!", "Bob: That's an impressive, umm, / steed you've got there.",
            "Fester: Hey guys! Wait up!", "Fester: You know...", "Fester: Pancakes! Pancakes are yummy.", "Fester: What?",
            "Hiccup: *GASP*", "Hiccup: Who am I kidding?",
        };
        int from = 0;
        foreach (string line in lines)
        {
            int found = said.IndexOf(line, from, StringComparison.Ordinal);
            Assert.True(found >= 0, "not said (in order): " + line);
            from = found;
        }
        Assert.True(twoAndAHalf, "\"two and a half hours later\" was not shown");
        Assert.True(toBeContinued, "\"to be continued\" was not shown");
        Assert.True(creditsScrolledTo < -2000, "the credits did not scroll: " + creditsScrolledTo);

        // The game is torn down and the main menu is back.
        game.Runner.Frames(2);
        foreach (string part in new[] { "Camera", "Rooms", "Characters", "GlobalScript", "Cursor", "ScriptManager", "Views" })
            Assert.True(GameObject.Find(part) == null, part + " is still there");
        Assert.False(MainScript.romStart);
        Assert.False(GameObject.Find("Audio").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("menu: Main", game.Runner.Screen());
        Assert.Empty(Host.Errors);

        // Its "new game" starts a fresh game.
        Do("click 160 58");
        // A fresh game begins in room 17.
        for (int frame = 0; frame < 3000 && RoomManager.ActiveRoom != 17; frame++) game.Runner.Frames(1);
        Assert.Equal(17, RoomManager.ActiveRoom);
        Assert.False(menu.gameObject.activeInHierarchy);
        // The new game must not carry over gameCompleted from the ending.
        Assert.False(GBV._GBV.gameCompleted);
        Assert.Empty(Host.Errors);
    }
}
