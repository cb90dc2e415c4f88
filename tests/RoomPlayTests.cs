using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// Playing room 1 from the player: walking, the verb panel and its keys, the right click's secondary verb, the action
// line, and the replies of room 1's script, GlobalScript and RoomScriptBase.Unhandled. The tests share one new game;
// each starts with Fester standing at 160,134 (the camera at the room's left), the verb "Walk to".
// Room 1's placeholder masks (newgame_data.py): hotspots are 32x40 blocks at y 20..60, left to right from x 4 every
// 36 pixels (path left, rooms sign, open window, saloon sign, saloon doorway, horses, trash can, ...); the street is
// walkable from y 116 down; region 5 (the saloon door) is 140..165 x 117..123, region 4 200..260 x 131..158.
public class RoomPlayTests : InGame, IClassFixture<NewGame>, IDisposable
{
    readonly ITestOutputHelper log;
    readonly int start;

    // The verb panel's buttons on the screen (CommandConsole lays them out from 1,151: rows of 16, columns 40, 64, 40).
    static readonly (string command, string key, int x, int y)[] Verbs =
    {
        ("Give", "Give", 21, 159), ("Pick up", "PickUp", 73, 159), ("Use", "Use", 125, 159),
        ("Open", "Open", 21, 175), ("Look at", "LookAt", 73, 175), ("Move", "Move", 125, 175),
        ("Close", "Close", 21, 191), ("Talk to", "TalkTo", 73, 191), ("Kick", "Kick", 125, 191),
    };

    public RoomPlayTests(NewGame game, ITestOutputHelper log) : base(game)
    {
        this.log = log;
        // What the player printed from here on goes to this test's output.
        start = game.Out.ToString().Length;
        // Lets the previous test's events finish before the verb and Fester are reset.
        Settle();
        GBV._GBV._gui.resetSelected();
        // x and y go through the queue (SetPositionX), so Settle lets them apply.
        GBV.cEgo.x = 160;
        GBV.cEgo.y = 134;
        Settle();
        // The mouse ends over the street, away from the hotspots (y 20..60) and the verb panel.
        Run("move 160 100");
    }

    // What the player printed during the test, in the test's output.
    public void Dispose() => log.WriteLine(game.Out.ToString().Substring(start));

    // Runs player commands; returns what the player printed meanwhile.
    string Run(params string[] commands)
    {
        int at = game.Out.ToString().Length;
        foreach (string command in commands) game.Runner.Run(command);
        return game.Out.ToString().Substring(at);
    }

    // Runs frames until nothing is queued, Fester stands and no one speaks; returns what the player printed meanwhile.
    string Settle()
    {
        int at = game.Out.ToString().Length;
        // An empty bubble text means that character is not speaking.
        Character[] all = GameObject.Find("Characters").GetComponentsInChildren<Character>();
        // At most 3000 frames; it returns even if the game never settled.
        for (int n = 0; n < 3000; n++)
        {
            if (ScriptManager._sm.scriptQueue.Count == 0 && !GBV.cEgo.Moving && !ScriptManager._sm._insideCutscene &&
                all.All(c => string.IsNullOrEmpty(c.myExSpriteFont.text)))
                break;
            game.Runner.Frames(1);
        }
        return game.Out.ToString().Substring(at);
    }

    // Whether the output has this line said by Fester (the player prints a bubble's line breaks as " / ").
    static bool Said(string output, string line) => output.Replace(" / ", " ").Contains("Fester: " + line);

    // A player command at a room pixel, where the camera shows it now.
    static string At(string command, int x, int y) => command + " " + (x - (int)(Camera.main.transform.position.x - 160)) + " " + y;

    static float CameraX => Camera.main.transform.position.x;

    // Runs frames until Fester stops; his position every frame.
    List<(int x, int y, int loop)> Walk()
    {
        var steps = new List<(int, int, int)>();
        // At least five frames, so a walk that is queued but not yet started is not missed; at
        // most 2000.
        for (int n = 0; n < 2000 && (GBV.cEgo.Moving || ScriptManager._sm.scriptQueue.Count > 0 || n < 5); n++)
        {
            game.Runner.Frames(1);
            // Loop 2 is the walk to the right, loop 1 to the left.
            steps.Add((GBV.cEgo.X, GBV.cEgo.Y, GBV.cEgo.AnimationLoopID));
        }
        return steps;
    }

    [Fact]
    public void ClickingTheStreetWalksFesterThereStraightFacingHisWayAndTheWideRoomScrolls()
    {
        Assert.Equal(160, CameraX);
        Run("click 300 130");
        var right = Walk();
        Assert.Equal((300, 130), (GBV.cEgo.X, GBV.cEgo.Y));
        // The straight line from 160,134 to 300,130 drops 4 pixels over 140; 1.5 pixels of
        // rounding are allowed.
        Assert.All(right, s => Assert.True(Math.Abs(s.y - (134 - (s.x - 160) * 4 / 140.0)) <= 1.5, "off the line at " + s));
        // The first and last few pixels are left out, where he may turn or stop.
        Assert.All(right.Where(s => s.x > 165 && s.x < 295), s => Assert.Equal(2, s.loop));
        Assert.Equal(240, CameraX);                             // 400 wide: the camera stops at its right end

        Run("click 60 130");                                     // the screen's 60 is the room's 140 now
        var left = Walk();
        Assert.Equal((140, 130), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.All(left.Where(s => s.x > 145 && s.x < 295), s => Assert.Equal(1, s.loop));
        // Back at 140 the camera returns to the room's left, 160.
        Assert.Equal(160, CameraX);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FesterWalksAroundWhatStandsInHisWayAndToTheNearestWalkablePointOfAClickOffTheStreet()
    {
        // The doorman (93,130) made solid: a 20x5 block at his feet (84..103 x 126..130) leaves the walkable area.
        GBV.cDman.SetSolid();
        try
        {
            // First to the doorman's left, so the next walk has to cross his block.
            Run(At("click", 20, 125));
            Walk();
            Assert.Equal((20, 125), (GBV.cEgo.X, GBV.cEgo.Y));
            Run(At("click", 125, 128));                          // the straight line runs through the block
            var steps = Walk();
            Assert.Equal((125, 128), (GBV.cEgo.X, GBV.cEgo.Y));
            // He passes the doorman's columns but never the block itself.
            Assert.Contains(steps, s => s.x >= 84 && s.x <= 103);
            Assert.DoesNotContain(steps, s => s.x >= 84 && s.x <= 103 && s.y >= 126 && s.y <= 130);
        }
        finally
        {
            // Made walkable again even if the test fails, since the tests share the game.
            GBV.cDman.RemoveSolid();
            Settle();
        }

        // The sky above the street: he walks up to the street's edge below the click.
        Run(At("click", 120, 90));
        Walk();
        Assert.Equal(120, GBV.cEgo.X);
        // The street is walkable from y 116, so he stops at its edge directly below the click.
        Assert.InRange(GBV.cEgo.Y, 115, 118);
        Assert.True(GBV._GBV._rm.getCurrentRoom()._pixelTable[GBV.cEgo.X, GBV.cEgo.Y]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FesterScalesWithTheWalkableAreasScalingLevels()
    {
        WalkableArea street = GBV._GBV._rm.getCurrentRoom().GetComponentsInChildren<WalkableArea>().First(a => a.WalkableAreaID == 1);
        try
        {
            // From MinScalingLevel at the area's top row (MIN) to MaxScalingLevel at its bottom row (MAX), in a line.
            street.MinScalingLevel = 60;
            street.MaxScalingLevel = 100;
            Run(At("click", 260, 118));
            Walk();
            Settle();
            // At the top row the level is 60, so the scale is 0.6; it grows linearly to 1.0 at the
            // bottom row.
            float expected = (60 + (118f - street.MIN) / (street.MAX - street.MIN) * 40) / 100;
            Assert.Equal(expected, GBV.cEgo.transform.localScale.x, 3);
            Run(At("click", 260, 140));
            Walk();
            Settle();
            Assert.Equal((60 + (140f - street.MIN) / (street.MAX - street.MIN) * 40) / 100, GBV.cEgo.transform.localScale.x, 3);
            // Lower on the screen means larger.
            Assert.True(GBV.cEgo.transform.localScale.x > expected);
        }
        finally
        {
            // Both set to 0 turns the range off again for the tests that follow.
            street.MinScalingLevel = 0;
            street.MaxScalingLevel = 0;
            game.Runner.Frames(10);
        }
        Assert.Equal(1f, GBV.cEgo.transform.localScale.x);       // only ScalingLevel (100) now
    }

    [Fact]
    public void LookingAtAHotspotWalksFesterToItAndGivesRoomOnesLine()
    {
        // The verb panel's "Look at" button, as in Verbs.
        Assert.Contains("font_ui_font: Look at", Run("click 73 175"));
        // The action line names what is under the mouse one frame after the move.
        Assert.Contains("font_ui_font: Look at Rooms sign", Run("move 56 40", "wait 1"));
        string said = Run("click 56 40") + Settle();             // room1_os.LookH(1): MovePlayer(28, 133), then the line
        Assert.True(Said(said, "\"Rooms.\""));
        Assert.Equal((28, 133), (GBV.cEgo.X, GBV.cEgo.Y));
        // After the action the verb falls back to "Walk to".
        Assert.Equal("Walk to", GBV._GBV._gui._command.command);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AVerbOnACharacterReachesGlobalScriptAndTheRightClickUsesTheSecondaryVerb()
    {
        // The mouse still over the verb panel when the key is pressed (a helper's "button TalkTo, then the doorman").
        Run("move 73 175", "button LookAt");
        string said = Run(At("click", 93, 100)) + Settle();     // GlobalScript.cDman_Look
        Assert.Contains("Look at doorman", said);
        Assert.True(Said(said, "He looks kinda fed up."));

        Assert.Contains("font_ui_font: Walk to Martha", Run(At("move", 50, 120), "wait 1"));
        said = Run(At("rclick", 50, 120)) + Settle();           // a character's secondary verb: GlobalScript.cMartha_Talk
        Assert.Contains("font_ui_font: Talk to Martha", said);
        Assert.True(Said(said, "WAKE UP, MARTHA!! THE BARN IS ON FIRE!!"));
        Assert.True(Said(said, "Bleh. This ain't working."));
        // He walks to Martha before talking to her.
        Assert.Equal((102, 131), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AVerbTheScriptDoesNotHandleGetsTheGenericReplyForWhatItWasUsedOn()
    {
        // A hotspot (Pick up path left: room1_os.PickUpH(15) is not handled).
        string said = Run("button PickUp", At("click", 20, 40)) + Settle();
        // The reply is one of three, so any of them passes.
        Assert.Contains(new[] { "Nah, I don't think I'd find any use for that.", "I don't think I need that.", "My instincts tell me I don't need it." },
            line => Said(said, line));
        // A character (Pick up the doorman: GlobalScript.cDman_PickUp calls Unhandled).
        said = Run("button PickUp", At("click", 93, 100)) + Settle();
        Assert.Contains(new[] { "Eh?", "My pockets may seem bottomless to you, but there IS a limit!", "You're not very good at this game, now are you?" }, line => Said(said, line));
        // An inventory item used on another (Cursor's object type 4, RoomScriptBase.Unhandled's "target >= 4").
        GBV.cEgo.AddInventory(GBV._GBV.iExpiredDrug);
        // A few frames for the new item to show in the inventory.
        game.Runner.Frames(3);
        try
        {
            // Use, then the first slot (the shopping list), then the mouse over the second (the
            // drug); 8 frames for the action line.
            Assert.Contains("font_ui_font: Use shopping list with expired drug", Run("click 125 159", "click 180 162", "move 220 162", "wait 8"));
            said = Run("click 220 162") + Settle();
            Assert.Contains(new[] { "Why would I do that?", "Those don't work together.", "No, that doesn't work." }, line => Said(said, line));
        }
        finally
        {
            // Taken back even if the test fails, so later tests see the same inventory.
            GBV.cEgo.LoseInventory(GBV._GBV.iExpiredDrug);
            Settle();
        }
        // "Walk to" on a hotspot that the script leaves to Unhandled: he walks towards the click (the street below it).
        Run(At("click", 56, 40));
        Walk();
        // The top walkable row under the click.
        Assert.Equal((56, 116), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WalkingOntoARegionOrOffItFiresItsEvent()
    {
        // Kept to be restored, since the tests share the game.
        bool talked = GBV._GBV.hasFesterTalkedWithBouncer;
        GBV._GBV.hasFesterTalkedWithBouncer = true;              // the doorman has had his say: region 5 only stops Fester
        try
        {
            string said = Run(At("click", 152, 121)) + Settle(); // OverRegion(5) -> room1_os.region5_WalksOnto
            Assert.Contains("Doorman: Not so fast, buddy!", said);
            Assert.True(Said(said, "Rats."));
            // Stopped inside region 5 (y 117..123).
            Assert.Equal((152, 122), (GBV.cEgo.X, GBV.cEgo.Y));
            // The stop leaves no dialog open and the GUI on.
            Assert.True(GBV._GBV._gui.guiEnabled && !GBV._GBV._gui.showingDialogs);
        }
        finally
        {
            GBV._GBV.hasFesterTalkedWithBouncer = talked;
        }

        // Region 4 (200..260 x 130..158): walking off it while the cat sits in the street sends the cat away.
        GBV.cCat.ChangeRoom(1);
        GBV.cCat.x = 225;
        GBV.cCat.y = 152;
        Settle();
        // Walking onto region 4 leaves the cat where it is.
        Run(At("click", 250, 136));
        Walk();
        Assert.Equal(1, GBV.cCat.Room);
        Run(At("click", 160, 134));                              // room1_os.region4_WalksOff: the cat leaves for room 10
        Settle();
        Assert.Equal(10, GBV.cCat.Room);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WalkingOffAnEdgeFiresTheRoomsLeaveEvent()
    {
        string said = Run(At("click", 3, 130)) + Settle();       // x < LeftEdgeX 10: room1_os.room_LeaveLeft
        Assert.True(Said(said, "I have no reason to leave the town just yet."));
        // He is walked back inside the edge, still in room 1.
        Assert.Equal((15, 137), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal(1, RoomManager.ActiveRoom);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EveryHotspotObjectAndRegionThatRoomOnesScriptHandlesIsUnderTheMouseSomewhere()
    {
        // The ids of room1_os's LookH/InteractH/PickUpH/TalkH/Mode8H/Mode9H, LookO/.../UseInvO and OverRegion/region<N>_*.
        var hotspots = new (int id, string name, int x)[]
        {
            (15, "Path left", 20), (1, "Rooms sign", 56), (3, "Open window", 92), (6, "Saloon sign", 128), (8, "Saloon doorway", 164),
            (7, "Horses", 200), (13, "Trash can", 236), (5, "Pharmacy sign", 272), (14, "Pharmacy doorway", 308),
            (16, "Path down", 344), (11, "Path right", 380),
        };
        var objects = new (string name, string description, int x, int y)[]
        {
            ("oPharmacyDoor", "Pharmacy door", 312, 90), ("oWindow2", "Window", 50, 50), ("oFunnel", "Funnel", 256, 64),
            ("oFunnelDropped", "Funnel", 236, 139),
        };
        Room room = GBV._GBV._rm.getCurrentRoom();
        // All objects but the pharmacy door are made visible for the check and hidden again
        // afterwards.
        foreach (var o in objects.Skip(1)) GameObject.Find(o.name).GetComponent<Object_o>().Visible = true;
        try
        {
            Run("wait 2");
            foreach (var h in hotspots)
            {
                Assert.Contains(room.GetComponentsInChildren<Hotspot>(), x => x.HotspotID == h.id && x.Description == h.name);
                // A hotspot at screen x 320 or more is off the screen; with the camera at 240, x
                // 344 and 380 show at 104 and 140.
                if (h.x - (CameraX - 160) >= 320)
                {
                    Run(At("click", 300, 130));                  // the right end of the street is off the screen: walk there
                    Walk();
                }
                // The line break makes the name match exactly, not as the start of a longer one.
                Assert.Contains("font_ui_font: Walk to " + h.name + "\n", Run(At("move", h.x, 40), "wait 1"));
            }
            Run(At("click", 160, 134));
            Walk();
            foreach (var o in objects)
                Assert.Contains("font_ui_font: Walk to " + o.description + "\n", Run(At("move", o.x, o.y), "wait 1", At("move", 200, 90), "wait 1"));
        }
        finally
        {
            foreach (var o in objects.Skip(1)) GameObject.Find(o.name).GetComponent<Object_o>().Visible = false;
            Run("wait 2");
        }
        // Regions 4, 5 and 6 each cover walkable pixels that a click can reach (above the verb panel, y < 144).
        foreach (int id in new[] { 4, 5, 6 })
        {
            Region region = room.GetComponentsInChildren<Region>().Single(r => r.RegionID == id);
            bool reachable = false;
            for (int x = 0; x <= region._pixelTable.GetUpperBound(0); x++)
                for (int y = 0; y < 144; y++)
                    reachable |= region._pixelTable[x, y] && room._pixelTable[x, y];
            Assert.True(reachable, "region " + id);
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EachVerbButtonAndKeySelectsItsVerb()
    {
        foreach (var verb in Verbs)
        {
            Run("click " + verb.x + " " + verb.y);
            Assert.Equal(verb.command, GBV._GBV._gui._command.command);
            Run(At("click", 200, 90));                           // a click on nothing puts "Walk to" back
            Assert.Equal("Walk to", GBV._GBV._gui._command.command);
            // The key selects the same verb as the button.
            Run("button " + verb.key);
            Assert.Equal(verb.command, GBV._GBV._gui._command.command);
            Assert.Contains("font_ui_font: " + verb.command + " Path left", Run(At("move", 20, 40), "wait 1"));
            // A click on nothing resets the verb before the next one.
            Run(At("click", 200, 90));
            Settle();
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EachVerbReachesTheScriptFunctionOfThatVerb()
    {
        // verb (null: the default "Walk to"), room pixel, what is said: Cursor's dispatch to room1_os or GlobalScript.
        var cases = new (string key, int x, int y, string line)[]
        {
            (null, 92, 40, "I can't get to it from down here."),                         // Mode9H(3)
            ("LookAt", 20, 40, "That's the way out of the town."),                             // LookH(15)
            ("Open", 236, 40, "It's already open."),                                           // Mode8H(13), OPEN
            ("Close", 236, 40, "Nah."),                                                        // Mode8H(13), CLOSE
            ("PickUp", 236, 40, "Why would I want to carry a trash can around?"),            // PickUpH(13)
            ("Use", 200, 40, "No, I can't leave Martha behind!"),                              // InteractH(7)
            ("TalkTo", 200, 40, "How's it hanging, horsies?"),                                 // TalkH(7)
            ("LookAt", 312, 90, "The door is closed."),                                        // LookO(1)
            ("Close", 312, 90, "It is closed!"),                                               // Mode8O(1), CLOSE
            ("Kick", 93, 100, "What for? He's done nothing to me."),                        // GlobalScript.cDman_Mode8, KICK
            ("Move", 50, 120, "She's a bit too heavy for me."),                                // GlobalScript.cMartha_Mode8, MOVE
        };
        foreach (var c in cases)
        {
            // Null leaves "Walk to", which the constructor restored.
            if (c.key != null) Run("button " + c.key);
            string said = Run(At("click", c.x, c.y)) + Settle();
            Assert.True(Said(said, c.line), (c.key ?? "Walk to") + " at " + c.x + "," + c.y + ": " + said);
        }
        // Give on a room object: room1_os has no Give handler, RoomScriptBase.Unhandled answers.
        string given = Run("button Give", At("click", 312, 90)) + Settle();
        // The reply is one of three, so any of them passes.
        Assert.Contains(new[] { "Nah.", "I'd rather keep it to myself.", "I've got a gut feeling I shouldn't do that." }, line => Said(given, line));
        Assert.Empty(Host.Errors);
    }
}
