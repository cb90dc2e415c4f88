using System.Linq;
using UnityEngine;
using Xunit;

// Rooms 2 to 9 in one new game: each test takes Fester from wherever the last one left him to the room that leads
// to its room (by the cEgo.ChangeRoom call a room script makes), enters its room there as a player does (an edge, a
// door, a hotspot to walk to) and gets a reply of its script. Rooms 7 and 9 are only reached from rooms of others
// (the map, Bud's shack): they are entered by the cEgo.ChangeRoom call those rooms make.
public class Rooms2To9Tests : InGame, IClassFixture<NewGame>
{
    /// <summary>
    /// Host.Errors and Host.Log grow over the whole shared game, so each test keeps where they
    /// stood when it began.
    /// </summary>
    int errorsAt, logAt;

    public Rooms2To9Tests(NewGame game) : base(game)
    {
        // xUnit makes a new instance for each test, so these counts are taken afresh for every
        // test.
        errorsAt = Host.Errors.Count;
        logAt = Host.Log.Count;
    }

    void Settle() => Assert.True(Until(Calm), "the game never settled:\n" + game.Runner.Screen());

    // Fester in this room, standing at x,y: by a room script's cEgo.ChangeRoom call where he is elsewhere.
    void At(int room, int x, int y)
    {
        // from room 5 room 1 takes Fester in through the window onto its roof: go by the saloon (and down from the roof)
        if (room == 1 && (RoomManager.ActiveRoom == 5 || GBV._GBV.room1_isFesterOnRoof)) At(2, 252, 100);
        // ChangeRoom is only called when he is elsewhere; already in the room, he is just placed.
        if (RoomManager.ActiveRoom != room)
        {
            GBV.cEgo.ChangeRoom(room);
            Assert.True(Until(() => RoomManager.ActiveRoom == room), "room " + room + " never came");
        }
        Settle();
        // Placed only after the room has settled, so the room's own entry placement does not move
        // him again.
        GBV.cEgo.x = x;
        GBV.cEgo.y = y;
        Do("wait 2");
        Settle();
        // What was said on the way is read and dropped here, so a test's AssertSaid sees only what
        // its own steps bring.
        Said();
    }

    // A click at a room pixel, where the camera shows it now (rooms 1 and 2 are wider than the screen).
    void Click(int x, int y, string verb = null)
    {
        // Without a verb the click is a plain walk.
        if (verb != null) Do("button " + verb);
        // The camera's x is the screen's centre and the screen is 320 wide: with the camera at
        // 240, room x 398 is clicked at screen x 318.
        int sx = x - (int)(Camera.main.transform.position.x - 160);
        Do("click " + sx + " " + y);
    }

    // Through an exit of the room: a click (walk to, or a verb) and the room that comes of it.
    void Exit(int x, int y, int room, string verb = null)
    {
        Click(x, y, verb);
        // Said() and the screen go into the failure message to show where Fester got stuck.
        Assert.True(Until(() => RoomManager.ActiveRoom == room), "room " + room + " never came:\n" + Said() + "\n" + game.Runner.Screen());
        Settle();
    }

    // Uses an inventory item: the Use button, then the item's slot.
    void UseItem(Item item) => Do("button Use", ClickItem(item), "wait 2");

    // No exception and no error in the log since the test began.
    void AssertNoErrors()
    {
        Assert.Empty(Host.Errors.Skip(errorsAt));
        Assert.Empty(LoggedErrors());
    }

    string[] LoggedErrors()
    {
        // ToArray runs the lazy Where inside the lock, so the log is enumerated while it is held.
        lock (Host.Log) return Host.Log.Skip(logAt).Where(l => l.StartsWith("Error: ")).ToArray();
    }

    [Fact]
    public void Room2_TheSaloonDoorwayLeadsInAndTheMirrorAnswers()
    {
        At(1, 160, 134);
        GBV._GBV.permissionToEnterSaloon = true;   // what the doorman's dialog grants
        Exit(150, 120, 2);
        Assert.Equal(1, GBV.cEgo.PreviousRoom);
        Assert.Equal((196, 120), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal("music2", Find<AudioSource>("Audio").clip.name);
        // repeatedly_execute_always: the reflection follows Fester (x 175..215 puts it at y 97)
        Assert.Equal(97, GBV.cMirrorfester.Y);
        Assert.True(GBV.cBartend.Visible && GBV.cLance.Room == 2 && GBV.cPianoplayer.Room == 2);

        Click(80, 40, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Look at Mirror", "Fester: I look better in the dark.");
        AssertNoErrors();
    }

    [Fact]
    public void Room3_TheStreetsRightEdgeLeadsThereAndTheBankDoorwayAnswers()
    {
        At(1, 300, 130);
        Exit(398, 130, 3);
        Assert.Equal((17, 127), (GBV.cEgo.X, GBV.cEgo.Y));

        Click(100, 60, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: It leads to the bank.");
        AssertNoErrors();
    }

    [Fact]
    public void Room4_OpeningThePharmacyDoorLeadsInWhereThePharmacistGreets()
    {
        At(1, 300, 130);
        // Read before entering: which greeting comes depends on this flag as it stands before the
        // visit, and earlier tests in the shared game may already have set it.
        string greeting = GBV._GBV.room4_hasFesterVisitedPharmacy ? "Welcome back, stranger!" : "Welcome to my humble shop, stranger!";
        Exit(310, 90, 4, "Open");
        Assert.Equal((112, 134), (GBV.cEgo.X, GBV.cEgo.Y));
        // room_RepExec: the pharmacist's greeting animation over, his view is unlocked again
        Assert.NotEqual(38, GBV.cPharm.View);

        Click(100, 140, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Pharmacist: " + greeting, "Fester: That's where I came from.");
        AssertNoErrors();
    }

    [Fact]
    public void Room4_LeavingThePharmacyLeavesFesterInTheStreetWhereItsDoorwayStillLeadsIn()
    {
        At(1, 300, 130);
        Exit(310, 90, 4, "Open");
        Exit(107, 141, 1);
        Assert.Equal((318, 110), (GBV.cEgo.X, GBV.cEgo.Y));   // above the pharmacy door's region 6
        // Walking off region 6 and back on shows the doorway still leads in after Fester has left
        // the pharmacy.
        Click(200, 140);
        Settle();
        Assert.Equal(1, RoomManager.ActiveRoom);
        Assert.Equal((200, 140), (GBV.cEgo.X, GBV.cEgo.Y));

        Exit(313, 105, 4);   // onto region 6
        Exit(107, 141, 1);
        Click(308, 40, "Close");   // the doorway: closed, as the other tests find it
        Settle();
        Assert.True(Find<Object_o>("oPharmacyDoor").Visible);
        AssertNoErrors();
    }

    [Fact]
    public void Room5_TheSaloonStairsLeadUpAndTheDoorsAnswer()
    {
        At(2, 252, 100);
        Exit(232, 50, 5);
        Assert.Equal((88, 102), (GBV.cEgo.X, GBV.cEgo.Y));

        Click(105, 60, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: That's room number one.");
        AssertNoErrors();
    }

    [Fact]
    public void Room6_TheHotelStairsLeadUpAndDoorFourAnswers()
    {
        At(5, 156, 98);
        Exit(156, 50, 6);
        Assert.Equal((156, 98), (GBV.cEgo.X, GBV.cEgo.Y));

        Click(205, 60, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: This one's number four.");
        AssertNoErrors();
    }

    [Fact]
    public void Room7_TheLakeRunsItsFirstLoadAndTheLakeAnswers()
    {
        At(1, 160, 134);
        GBV.cEgo.ChangeRoom(7);   // what the map (room 11) does
        Assert.True(Until(() => RoomManager.ActiveRoom == 7));
        // Read before Settle, while the room is still loading: once it is entered the room counts
        // as visited, and another test may already have been here.
        bool first = !GBV._GBV._rm.getCurrentRoom().HasPlayerBeenInRoom;
        Settle();
        if (first) AssertSaid(Said(), "Fester: *choke*", "Fester: Holy crap!", "Fester: Get a load of that smell!");
        Assert.Equal((40, 110), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.True(GBV.cFish1.Room == 7 && GBV.cBubble4.Room == 7);

        Click(260, 130, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: I think I just figured out the most horrible imaginable way to die.");
        AssertNoErrors();
    }

    [Fact]
    public void Room8_ThePathDownLeadsThereAndTheStoreSignAnswers()
    {
        At(1, 300, 130);
        Exit(344, 40, 8);   // "Walk to" on the path down, which leads down from anywhere on the street
        Assert.Equal((125, 137), (GBV.cEgo.X, GBV.cEgo.Y));

        Click(120, 28, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: \"General Store.\"");
        AssertNoErrors();
    }

    [Fact]
    public void Room9_HasNoScriptSoItShowsTheRoomAndNothingAnswers()
    {
        At(1, 160, 134);
        GBV.cEgo.ChangeRoom(9);   // what rooms 11 (the map), 12 and 20 (Bud's shack) do
        Assert.True(Until(() => RoomManager.ActiveRoom == 9));
        Settle();
        Room room = GBV._GBV._rm.getCurrentRoom();
        Assert.Equal("room9_outsideshack", room.name);
        Assert.Null(room.GetComponent<RoomScriptBase>());
        Assert.True(GBV.cEgo.GetComponent<MeshRenderer>().enabled);

        Do("click 100 120", "wait 100");   // its walkable area: Fester walks there
        Assert.Equal((100, 120), (GBV.cEgo.X, GBV.cEgo.Y));
        // what the room's messages find without a script, logged as Unity logs them
        Assert.Empty(Host.Errors.Skip(errorsAt));
        // The exact order of the messages sent to a room that has no script component.
        Assert.Equal(new[] { "Reset", "Reset", "room_Load", "room_FirstLoad", "ActionType" },
            LoggedErrors().Select(l => l.Replace("Error: SendMessage ", "").Replace(" has no receiver!", "")));
    }

    [Fact]
    public void TheCatFollowsFromRoom8ThroughRoom1IntoRoom3WhereTheDogChasesItOffAndFreesTheBottle()
    {
        At(1, 190, 135);
        Exit(344, 40, 8);
        GBV.cCat.ChangeRoom(8, 43, 122);   // the cat comes out of the alley, as room 10's script sends it
        // A few frames for the cat to appear in room 8 before it is checked.
        Do("wait 5");
        Character cat = GBV.cCat;
        Assert.Equal(8, cat.Room);
        Assert.True(cat.GetComponent<MeshRenderer>().enabled, "the cat is not shown in room 8");

        GBV.cEgo.AddInventory(GBV._GBV.iFishCookie);   // the pharmacist's cookies: one for each room the cat waits in
        GBV.cEgo.AddInventory(GBV._GBV.iFishCookie);
        Do("wait 2");
        UseItem(GBV._GBV.iFishCookie);
        // Clicked just above the cat's position, onto the cat rather than the ground beside it.
        Click(cat.X, cat.Y - 8);
        Settle();
        Assert.True(GBV._GBV.isCatFollowing, "the cat does not follow:\n" + Said());

        Exit(110, 140, 1);   // the path down: the cat goes along (room8_catLeaveBottom, room_Leave), then waits
        Assert.Equal(1, GBV.cCat.Room);
        Assert.False(GBV._GBV.isCatFollowing);
        UseItem(GBV._GBV.iFishCookie);
        Click(GBV.cCat.X, GBV.cCat.Y - 8);
        Settle();
        Assert.True(GBV._GBV.isCatFollowing, "the cat does not follow in room 1:\n" + Said());
        // Both cookies used, one in room 8 and one in room 1.
        Assert.False(GBV.cEgo.HasInventory(GBV._GBV.iFishCookie));
        Click(300, 130);
        Settle();
        Exit(398, 130, 3);  // the right edge: the cat again, and the dog that sleeps in room 3 chases it away
        // Room -1 means the character is in no room: both animals are gone.
        Assert.Equal(-1, GBV.cCat.Room);
        Assert.Equal(-1, GBV.cDoggie.Room);
        Assert.False(GBV._GBV.isCatFollowing);

        Click(187, 118, "PickUp");   // with the dog gone, the bottle can be taken
        Settle();
        AssertSaid(Said(), "Fester: You're coming with me.");
        Assert.True(GBV.cEgo.HasInventory(GBV._GBV.iBottle));
        AssertNoErrors();
    }

    [Fact]
    public void TheReporterInRoom8SetsTheLipstickFlagAndTheLipstickLiesThereOnTheNextVisit()
    {
        At(1, 190, 135);
        GBV._GBV.photoPuzzleProgression = 1;   // what the end of the bank robbery (room 23) sets
        Click(344, 40);
        Assert.True(Until(() => RoomManager.ActiveRoom == 8));
        // The interview is a long cutscene, so it gets a longer wait than Settle's.
        Assert.True(Until(Calm, 8000), "the interview never ended");
        AssertSaid(Said(), "Reporter: Liberator of Loamsmouth!", "Fester: Who? Me?", "Photographer: Sure thing, Ms. Scoopsworth.",
            "Reporter: You can go now.");
        Assert.Equal(2, GBV._GBV.photoPuzzleProgression);
        Assert.True(GBV._GBV.room8_lipstickAppears);   // room8.cs sets GBV's room8_lipstickAppears

        Exit(110, 140, 1);
        Click(190, 135);
        Settle();
        Exit(344, 40, 8);
        Assert.True(Find<Object_o>("oLipstick").Visible);
        // The flag is cleared once the lipstick has been put out.
        Assert.False(GBV._GBV.room8_lipstickAppears);
        Assert.Equal(-1, GBV.cReporter.Room);
        Click(117, 120, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: It looks like a stick of lipstick.");
        AssertNoErrors();
    }

    [Fact]
    public void WithTheIdCardRoom8sStoreIsOpenItsSignSaysSoAndItsDoorwayLeadsIntoTheStore()
    {
        // Given before the room is entered, since room 8 chooses the open store on entering.
        GBV.cEgo.AddInventory(GBV._GBV.iIDCard);
        At(1, 190, 135);
        Exit(344, 40, 8);
        Assert.True(Find<Object_o>("oDoorOpen").Visible && !Find<Object_o>("oDoorClosed").Visible);
        Assert.Equal(1670, Find<Object_o>("oSign").Graphic);

        Click(72, 70, "LookAt");
        Do("wait 60");
        AssertSaid(Said(), "Fester: Apparently the General Store is open.");
        Exit(164, 80, 15);   // walk to the doorway: region 6
        AssertNoErrors();
    }

    [Fact]
    public void TheSaloonsKnifeOpensTheHotelWindowWhichLeadsOntoTheStreetsRoof()
    {
        At(2, 196, 120);
        Click(175, 103, "PickUp");
        Settle();
        Assert.True(GBV.cEgo.HasInventory(GBV._GBV.iKnife));
        Assert.False(Find<Object_o>("oKnife").Visible);

        Exit(232, 50, 5);
        UseItem(GBV._GBV.iKnife);
        Click(270, 70);
        Settle();
        AssertSaid(Said(), "Fester: Hmmm, let's see if this works.", "Fester: Success!");
        Assert.True(Find<Object_o>("oWindow").Visible);

        Exit(270, 70, 1);   // walk to the open window
        Assert.True(GBV._GBV.room1_isFesterOnRoof);
        Assert.Equal(53, GBV.cEgo.Y);

        // The ID card is not shown to the doorman from up here: Fester says so and stays on the roof.
        GBV._GBV.hasFesterTalkedWithBouncer = true;
        GBV.cEgo.AddInventory(GBV._GBV.iIDCard);
        Do("wait 2");
        UseItem(GBV._GBV.iIDCard);
        Click(93, 115);
        Settle();
        AssertSaid(Said(), "Fester: I can't do that from up here.");
        Assert.Equal(53, GBV.cEgo.Y);
        GBV.cEgo.LoseInventory(GBV._GBV.iIDCard);
        GBV._GBV.hasFesterTalkedWithBouncer = false;
        AssertNoErrors();
    }
}
