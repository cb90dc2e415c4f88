/*
 * Runs rooms 10 to 16 as one journey through a single shared NewGame, so each test inherits the
 * room, position, inventory and flags that the step before it left behind. Rooms10To16Order sorts
 * the test cases by the number in each method's Rooms10To16Step attribute, which makes that
 * hand-over work. Each test is driven through player commands sent by Do, waits on game state with
 * Until and Calm, and checks what characters said with AssertSaid. A test sets a flag directly
 * only where no script in the project would set it. AssertNoErrors counts only the host errors
 * raised since the current test's instance was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Rooms 10 to 16 as a player meets them, in one new game that goes from room to room: each test starts where the one
// before it left Fester (the steps run in order). A room is entered through its exit (the map's places, doors, edges)
// or, where the room that leads there is another's, by the cEgo.ChangeRoom call that room's script makes.
[TestCaseOrderer("Rooms10To16Order", "Tests")]
public class Rooms10To16Tests : InGame, IClassFixture<NewGame>
{
    /// <summary>
    /// Number of host errors when this test's instance was built; xUnit builds a fresh instance for
    /// every test, so each step skips errors left by earlier steps in the shared game.
    /// </summary>
    int errorsAt;

    public Rooms10To16Tests(NewGame game) : base(game)
    {
        errorsAt = Host.Errors.Count;
    }

    // Enters a room by the cEgo.ChangeRoom call that a room script makes, and waits until it is the active room.
    void Enter(int room)
    {
        // Goes straight to the room, as a script's ChangeRoom would, instead of walking there
        // through the exit.
        GBV.cEgo.ChangeRoom(room);
        // Waits until both the active room number and the current room object report the target,
        // so the room counts as entered only when both agree.
        Assert.True(Until(() => RoomManager.ActiveRoom == room && GBV._GBV._rm.getCurrentRoom().Number == room), "room " + room + " never came");
    }

    /// <summary>
    /// Skipping the first errorsAt entries leaves only errors raised while this test ran.
    /// </summary>
    void AssertNoErrors() => Assert.Empty(Host.Errors.Skip(errorsAt));

    [Fact, Rooms10To16Step(1)]
    public void Room11_TheMapOpensAtLoamsmouthsLeftEdgeAndLoamsmouthOnItLeadsBack()
    {
        Assert.Equal(1, RoomManager.ActiveRoom);
        GBV._GBV.isLocationLakeActive = true;   // the lake is known (no script in the project sets it)
        // The left edge of room 1 at x 2 is the way onto the map, room 11.
        Do("click 2 130");
        Assert.True(Until(() => RoomManager.ActiveRoom == 11), "the map never came");
        Assert.True(Until(Calm));
        // Fester's spot on the map at Loamsmouth's left edge, as the test name says.
        Assert.Equal((48, 101), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal(GBV.FESTERMAP.ID, GBV.cEgo.View);
        // The verb panel is off while the map is shown.
        Assert.False(GBV._GBV._gui.guiEnabled);
        Assert.Equal("music25", Find<AudioSource>("Audio").clip.name);

        Do("move 40 70");
        Assert.Contains("map_room_speech: Loamsmouth", Said());
        Do("click 40 70");
        Assert.True(Until(() => RoomManager.ActiveRoom == 1), "Loamsmouth on the map does not lead to room 1");
        Assert.True(Until(Calm));
        Assert.Equal(3, GBV.cEgo.View);
        // PreviousRoom 11 shows that the return to room 1 came through the map and not some other
        // route.
        Assert.Equal(11, GBV.cEgo.PreviousRoom);
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(2)]
    public void Room14_FesterClimbsInThroughTheWindowLooksAtTheCorpseAndLeavesByTheDoor()
    {
        Enter(14);   // room 1, hOpenWindow_Mode9 from the roof
        Assert.True(Until(Calm));
        Assert.Equal((147, 99), (GBV.cEgo.X, GBV.cEgo.Y));

        // The 200-frame wait lets both of Fester's lines about the corpse play out before the
        // output is checked.
        Do("button LookAt", "click 72 25", "wait 200");
        AssertSaid(Said(), "Fester: I guess nobody warned him of the dangers of alcohol.", "Fester: There's something sticking out of his pocket.");

        Do("button Open", "click 30 25");
        Assert.True(Until(Calm));
        Assert.True(Find<Object_o>("oDoorOpen").Visible);
        Do("click 252 80");
        Assert.True(Until(() => RoomManager.ActiveRoom == 5), "the open door does not lead to room 5");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(3)]
    public void Room13_HiccupGreetsFesterAndSitsHimDownForTheContest()
    {
        Enter(13);   // room 6, Hiccup's door
        // The second argument gives a higher limit here, because the greeting runs through four
        // lines before things go calm.
        Assert.True(Until(Calm, 4000));
        Assert.Equal(13, GBV.cWildbill.Room);
        AssertSaid(Said(), "Hiccup: So, what brings you here in Loamsmouth, Burp?", "Fester: Well, I-",
            "Hiccup: Have a seat, Burp!", "Hiccup: Just hold on a sec. This'll be done in a jiffy.");
        // Views 105 and 112 are the seated views the greeting ends in for Fester and Hiccup.
        Assert.Equal(105, GBV.cEgo.View);
        Assert.Equal(112, GBV.cWildbill.View);
        Assert.True(GBV._GBV._gui.guiEnabled);
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(4)]
    public void Room13_ThePolishRunsOnToTheContestAndThePillPutsHiccupOutThenTheDoorLeadsToRoom6()
    {
        // while Hiccup polishes his tooth, a sponge goes into Fester's mug and a pill into Hiccup's
        GBV.cEgo.AddInventory(GBV._GBV.iSponge);
        GBV.cEgo.AddInventory(GBV._GBV.iPill);
        Do("wait 2");
        // Each item goes onto a mug by its own click point: 191,73 for Fester's mug and 177,73 for
        // Hiccup's.
        Do("button Use", ClickItem(GBV._GBV.iSponge), "click 191 73");
        Assert.True(Until(Calm));
        Do("button Use", ClickItem(GBV._GBV.iPill), "click 177 73");
        Assert.True(Until(Calm));
        // A value of 1 records the sponge in Fester's mug and 2 records the pill in Hiccup's, as
        // set by the two uses above.
        Assert.Equal((1, 2), (GBV._GBV.room13_mugContentsFester, GBV._GBV.room13_mugContentsHiccup));

        // The search starts at outAt, so only output written after that point can end the wait;
        // the 6000 limit covers the whole polishing scene.
        Assert.True(Until(() => game.Out.ToString().IndexOf("Hiccup: You go first, Burp.", outAt) >= 0 && Calm(), 6000), "the polishing never ended");
        AssertSaid(Said(), "Hiccup: Almost done!", "Hiccup: Done!", "Hiccup: Lemme just fill up the mugs.");
        // the contest's dialog dHiccup4 has no script in the project: it would end so
        GBV._GBV.isHiccupDialogOver = true;
        // The flag is set before the dialog closes, so closing it looks like the contest dialog
        // ending on its own.
        GBV._GBV._gui.closeDialog();
        Assert.True(Until(() => GBV._GBV.isHiccupPassedOut && Calm(), 6000), "Hiccup never passed out");
        Assert.True(Find<Object_o>("oHiccup").Visible && Find<Object_o>("oGoldTooth").Visible);
        // Hiccup as a character leaves every room (room -1), and the oHiccup and oGoldTooth
        // objects show him passed out.
        Assert.Equal(-1, GBV.cWildbill.Room);

        Do("button Open", "click 30 25");
        Assert.True(Until(Calm));
        Do("click 252 80");
        Assert.True(Until(() => RoomManager.ActiveRoom == 6), "the open door does not lead to room 6");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(5)]
    public void Room16_TheSheriffsOfficeAnswersALookAtTheFlagAndItsDoorLeadsToRoom3()
    {
        Enter(16);   // room 3, the sheriff's door
        Assert.True(Until(Calm));
        // Arrival spot in the sheriff's office when entered from room 3.
        Assert.Equal((115, 120), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal(16, GBV.cSheriff.Room);

        Do("button LookAt", "click 82 30", "wait 200");
        AssertSaid(Said(), "Fester: All flags should have more pink in them.", "Fester: It's a nice color.");

        Do("click 18 30");
        Assert.True(Until(() => RoomManager.ActiveRoom == 3), "the door does not lead to room 3");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(6)]
    public void Room16_TheSheriffCatchesFesterReachingForTheDonutAndPutsDownHisPaperLater()
    {
        Enter(16);
        Assert.True(Until(Calm));
        Assert.Equal(133, GBV.cSheriff.View);
        Do("button PickUp", "click 185 88");
        Assert.True(Until(Calm));
        AssertSaid(Said(), "Sheriff: What do you think you're doing?", "Fester: I, uh...", "Sheriff: It's my last donut!",
            "Fester: Hmmm... I need to be sneakier about this.");
        // The donut stays in place after the sheriff catches Fester.
        Assert.True(Find<Object_o>("oDonut").Visible);

        // his timer runs out: he reads (view 135, loop 1 running on into loop 2), then back to his idle view
        Assert.True(Until(() => GBV.cSheriff.View == 135, 1000), "the sheriff never read");
        // The limit of 300 applies only after view 135 is already showing, so this checks that the
        // reading animation moves past loop 1.
        Assert.True(Until(() => GBV.cSheriff.View == 135 && GBV.cSheriff.Loop > 1, 300), "loop 1 never ran on");
        Assert.True(Until(() => GBV.cSheriff.View == 133, 600), "the sheriff never went back to his idle view");
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(7)]
    public void Room10_TheAlleyAnswersALookAtTheSacks()
    {
        // The cat sits in the alley because step 7 of the room 1 journey sent it to room 10.
        Enter(10);   // room 8, region 1
        Assert.True(Until(Calm));
        Assert.Equal((41, 123), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal(10, GBV.cCat.Room);
        Assert.True(Find<Object_o>("oClothes").Visible);

        Do("button LookAt", "click 49 30", "wait 300");
        AssertSaid(Said(), "Fester: Just a bunch of dirty sacks that I don't need.", "Fester: Dirty sacks... Hmmm. Ewww.");
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(8)]
    public void Room10_TheCatFedAFishCookieFollowsFesterOutOfTheAlley()
    {
        GBV.cEgo.AddInventory(GBV._GBV.iFishCookie);
        Do("wait 2");
        Do("button Use", ClickItem(GBV._GBV.iFishCookie), "click 230 115");
        Assert.True(Until(Calm));
        AssertSaid(Said(), "Fester: I think I got his attention.");
        // isCatFollowing, set by the cookie, is what brings the cat along into room 8 below.
        Assert.True(GBV._GBV.isCatFollowing);

        Do("click 17 30");
        Assert.True(Until(() => RoomManager.ActiveRoom == 8), "the left edge does not lead to room 8");
        Assert.True(Until(Calm));
        Assert.Equal(8, GBV.cCat.Room);
        // Checking the renderer, and not only the cat's room, confirms that the cat is actually
        // drawn after the move.
        Assert.True(GBV.cCat.GetComponent<MeshRenderer>().enabled, "the cat is not shown in room 8");
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(9)]
    public void Room8_TheCatThatFollowedFesterThereIsFedWhereHeArrives()
    {
        // This is the spot where step 8 left Fester on arriving in room 8 from the alley, so this
        // step must run right after it.
        Assert.Equal((47, 112), (GBV.cEgo.X, GBV.cEgo.Y));
        GBV.cEgo.AddInventory(GBV._GBV.iFishCookie);
        Do("wait 2");
        Do("button Use", ClickItem(GBV._GBV.iFishCookie), "click 43 114");
        Assert.True(Until(Calm));
        // cCat_UseInv walks Fester to 75,122 within region 5, whose WalksOff would send the cat back to the alley
        Assert.Equal((75, 122), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal(8, GBV.cCat.Room);
        // The second fish cookie is used up here, while the cat still follows.
        Assert.False(GBV.cEgo.HasInventory(GBV._GBV.iFishCookie));
        Assert.True(GBV._GBV.isCatFollowing);
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(10)]
    public void Room15_TheClerkAnswersFesterAboutTheTShirtAndTheDoorwayLeadsToRoom8()
    {
        Enter(15);   // room 8, region 6 (the store's door)
        Assert.True(Until(Calm));
        // Arrival spot inside the store, entered through room 8's region 6.
        Assert.Equal((252, 97), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal("music21", Find<AudioSource>("Audio").clip.name);

        Do("button LookAt", "click 276 10");
        Assert.True(Until(Calm));
        AssertSaid(Said(), "Fester: There's a print on it that says \"Guns don't kill people - I do!\"", "Store clerk: Cracks me up every time.");

        Do("click 84 10");
        Assert.True(Until(() => RoomManager.ActiveRoom == 8), "the doorway does not lead to room 8");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(11)]
    public void Room15_TheClerkStopsFesterLeavingWithUnpaidGoods()
    {
        Enter(15);
        Assert.True(Until(Calm));
        Do("button PickUp", "click 160 118");
        Assert.True(Until(Calm));
        Assert.True(GBV.cEgo.HasInventory(GBV._GBV.iWhoopie));
        Assert.False(Find<Object_o>("oWhoopie").Visible);

        Do("click 84 10");
        Assert.True(Until(Calm));
        AssertSaid(Said(), "Store clerk: Hold yer horses, mister!", "Fester: What?", "Fester: But I was just going to get my wallet!",
            "Fester: Okay, okay!");
        Assert.Equal(15, RoomManager.ActiveRoom);
        // The clerk takes the whoopie cushion back and puts it on display again, and no coupon
        // item is counted.
        Assert.False(GBV.cEgo.HasInventory(GBV._GBV.iWhoopie));
        Assert.True(Find<Object_o>("oWhoopie").Visible);
        Assert.Equal(0, GBV._GBV.couponItemCount);

        // The second click on the doorway leaves, because Fester no longer holds unpaid goods.
        Do("click 84 10");
        Assert.True(Until(() => RoomManager.ActiveRoom == 8), "the doorway does not lead to room 8");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(12)]
    public void Room11_ThePlacesOnTheMapLeadToTheirRooms()
    {
        // Fester starts this step in room 8, and the script call brings him into room 1 from
        // there.
        Enter(1);   // room 8, its street to Loamsmouth
        Assert.True(Until(Calm));
        GBV._GBV.isLocationShackActive = true;   // Bud's shack is known (no script in the project sets it)
        // A click can leave Fester stopped short of the edge.
        Do("click 2 130");   // Fester comes from room 8 at x 185: two walks to the left edge
        // The wait ends either when the map comes or when Fester has stopped.
        Assert.True(Until(() => RoomManager.ActiveRoom == 11 || Calm()));
        // The second walk is sent only when Fester is still in room 1.
        if (RoomManager.ActiveRoom == 1) Do("click 2 130");
        Assert.True(Until(() => RoomManager.ActiveRoom == 11), "the map never came");
        Assert.True(Until(Calm));
        // Setting the shack flag before walking makes the map show Bud's shack and its notifier
        // when it opens.
        Assert.True(GBV._GBV.room11_shackNotifierShown);
        Assert.True(Find<Object_o>("oBudsShack").Visible);

        Do("click 260 70");
        Assert.True(Until(() => RoomManager.ActiveRoom == 9), "Bud's shack on the map does not lead to room 9");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }

    [Fact, Rooms10To16Step(13)]
    public void Room12_TheSquirrelsStinkAttackPlaysAndEndsOutsideTheShack()
    {
        Enter(12);   // room 9, the way to the shack
        // The smell object appears during the squirrel's attack, and the wait gives it up to 1000.
        Assert.True(Until(() => Find<Object_o>("oSmellattack").Visible, 1000), "the smell never came");
        // lastOneShot holds the most recent one-shot clip, so this checks that the fart sound
        // played with the smell.
        Assert.Equal("aLarry_fart", Find<AudioSource>("AudioEffects").lastOneShot.name);
        Assert.True(Until(() => RoomManager.ActiveRoom == 9, 2000), "the attack does not end in room 9");
        Assert.True(Until(Calm));
        AssertNoErrors();
    }
}

/// <summary>
/// Attached to a test method only; it carries that test's place in the ordered run.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class Rooms10To16StepAttribute : Attribute
{
    public Rooms10To16StepAttribute(int step) { Step = step; }
    public int Step { get; }
}

// Runs the tests of a class in the order of their Rooms10To16Step.
public sealed class Rooms10To16Order : ITestCaseOrderer
{
    /// <summary>
    /// Finds the step attribute by its assembly-qualified name through xUnit's reflection wrappers
    /// and takes its first constructor argument as the sort key. A test without the attribute gets
    /// 0 from FirstOrDefault and runs first. OrderBy is stable, so two tests with the same step
    /// keep the order they were discovered in.
    /// </summary>
    public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase =>
        testCases.OrderBy(t => t.TestMethod.Method.GetCustomAttributes(typeof(Rooms10To16StepAttribute).AssemblyQualifiedName)
            .Select(a => a.GetConstructorArguments().Cast<int>().First()).FirstOrDefault());
}
