using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A new game as a player starts it: the splash skipped, "new game" clicked, then the loading screen, room 27, the
// intro in Fester's house (room 17), the opening credits (room 18) and the arrival in Loamsmouth (room 1) up to the
// tutorial's prompt, which ESC closes. The intro takes a few thousand frames: the tests of this class share one game.
public sealed class NewGame : IDisposable
{
    public readonly StringWriter Out = new StringWriter();
    public readonly Runner Runner;
    public readonly string Saves = Directory.CreateTempSubdirectory("fester-newgame").FullName;
    public readonly int FramesToPrompt;
    // What the game held once the tutorial was closed.
    public readonly int Room, EgoX, EgoY, EgoRoom, QueueLength;
    public readonly bool EgoShown, GuiEnabled, GuiBaseShown, ActionLineShown, Cutscene, Paused;
    public readonly string Screen, Music;

    public NewGame()
    {
        Runner = new Runner(Out, Saves);
        Runner.StartScene();
        Runner.Frames(1);
        Runner.Run("key ESC");
        Runner.Run("wait 40");
        Runner.Run("click 160 58");
        int start = Host.Frame;
        while (!Out.ToString().Contains("Press ESC to skip") && Host.Frame - start < 15000) Runner.Run("wait 100");
        FramesToPrompt = Host.Frame - start;
        Runner.Run("key ESC");
        Runner.Run("wait 100");

        Room = RoomManager.ActiveRoom;
        Character ego = GBV.cEgo;
        EgoX = ego.X;
        EgoY = ego.Y;
        EgoRoom = ego.Room;
        EgoShown = ego.Visible && ego.GetComponent<MeshRenderer>().enabled;
        GuiEnabled = GBV._GBV._gui.guiEnabled && GBV._GBV._gui.showingAdventureGUI;
        GuiBaseShown = GameObject.Find("sprite_guibase") != null;
        ActionLineShown = GameObject.Find("font_ui_font").GetComponent<exSpriteFont>().enabled;
        QueueLength = ScriptManager._sm.scriptQueue.Count;
        Cutscene = ScriptManager._sm._insideCutscene;
        Paused = MainScript.instance.isPaused || Time.timeScale == 0f;
        AudioSource music = GameObject.Find("Audio").GetComponent<AudioSource>();
        Music = music.isPlaying ? music.clip.name : null;
        Screen = Runner.Screen();
    }

    public void Dispose()
    {
        try { Directory.Delete(Saves, true); } catch (IOException) { }
    }
}

public class NewGameTests : IClassFixture<NewGame>
{
    readonly NewGame game;

    public NewGameTests(NewGame game)
    {
        this.game = game;
    }

    [Fact]
    public void NewGameRunsTheIntroToRoomOneWhereFesterWaitsWithTheGuiOn()
    {
        Assert.True(game.FramesToPrompt < 15000, "the tutorial's prompt never came");
        string said = game.Out.ToString();
        string[] lines =
        {
            "Doggone mutt.", "\"Dear brother,\"", "\"I'VE FOUND GOLD!\"", "\"Signed, Bud Mudd.\"", "Gold, eh?", "MARTHA!",
            "Get your saddle on, we're heading / for Loamsmouth!", "This must be Loamsmouth!", "Press ESC to skip",
        };
        int at = 0;
        foreach (string line in lines)
        {
            int found = said.IndexOf(line, at, StringComparison.Ordinal);
            Assert.True(found >= 0, "not said (in order): " + line);
            at = found;
        }

        Assert.Equal(1, game.Room);
        Assert.Contains("room: 1", game.Screen);
        Assert.Equal(1, game.EgoRoom);
        Assert.True(game.EgoShown, "Fester is not shown");
        Assert.Equal((160, 134), (game.EgoX, game.EgoY));
        Assert.Contains("character cEgo at 160,134", game.Screen);
        Assert.True(game.GuiEnabled && game.GuiBaseShown && game.ActionLineShown, "the GUI is off");
        Assert.Equal(0, game.QueueLength);
        Assert.False(game.Cutscene);
        Assert.False(game.Paused);
        Assert.Equal("music6", game.Music);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BlockingEventsHoldTheQueueUntilTheirActorStopsBlockingAndOthersRunAtOnce()
    {
        ScriptManager queue = ScriptManager._sm;
        Character ego = GBV.cEgo;
        room1_os room = GameObject.Find("room1_os").GetComponent<room1_os>();
        Assert.Empty(queue.scriptQueue);

        // Non-blocking events run in the frame that finds them, one after the other.
        ego.x = 150;
        ego.y = 140;
        ego.SayBg("Hm.");
        game.Runner.Frames(1);
        Assert.Equal((150, 140), (ego.X, ego.Y));
        Assert.Equal("Hm.", ego.myExSpriteFont.text);
        Assert.Empty(queue.scriptQueue);

        // A blocking Wait holds what comes after it until its actor (the room) stops blocking.
        room.Wait(20);
        ego.x = 170;
        game.Runner.Frames(10);
        Assert.Equal(150, ego.X);
        Assert.Equal(new[] { "Wait", "SetPositionX" }, queue.scriptQueue);
        game.Runner.Frames(15);
        Assert.Equal(170, ego.X);
        Assert.Empty(queue.scriptQueue);

        // A blocking Say holds the queue while its bubble is up; another actor can't release it; a click cuts it short.
        ego.Say("Hold on.");
        ego.x = 160;
        game.Runner.Frames(2);
        Assert.Equal("Hold on.", ego.myExSpriteFont.text);
        queue.stopBlocking("cMartha");
        game.Runner.Frames(2);
        Assert.Equal(170, ego.X);
        Assert.Equal("Say", queue.scriptQueue[0]);
        game.Runner.Run("click 250 60");
        game.Runner.Frames(2);
        Assert.Equal(160, ego.X);
        Assert.Empty(queue.scriptQueue);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AViewSetByItsNameIsTheViewTheQueueGivesAnObjectAndTheCursor()
    {
        Object_o door = GameObject.Find("oSaloonDoor").GetComponent<Object_o>();
        Object_Cursor cursor = GameObject.Find("Cursor").GetComponent<Object_Cursor>();
        door.SetView("SALOONDOORIN");
        cursor.SetView("EXITARROWL");
        game.Runner.Frames(2);
        Assert.Equal(GBV.SALOONDOORIN.ID, door._view.ID);
        Assert.Equal(GBV.EXITARROWL.ID, cursor._view.ID);
        Assert.Empty(ScriptManager._sm.scriptQueue);
        Assert.Empty(Host.Errors);
    }
}
