using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game and the stand-in keep statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A game started as the player starts it, with its own save folder, driven by the player's commands.
public sealed class Play
{
    /// <summary>
    /// Everything the game printed since it started.
    /// </summary>
    public readonly StringWriter Out = new StringWriter();
    public readonly Runner Runner;
    public readonly string Saves;

    public Play(string saves = null)
    {
        // Null makes a new temporary folder; passing one in reuses its saves and settings, as a
        // second start does.
        Saves = saves ?? Directory.CreateTempSubdirectory("fester-test").FullName;
        Runner = new Runner(Out, Saves);
        Runner.StartScene();
        Runner.Frames(1);
    }

    /// <summary>
    /// Runs the commands in order and returns this, so calls can be chained.
    /// </summary>
    public Play Do(params string[] commands)
    {
        foreach (string command in commands) Runner.Run(command);
        return this;
    }

    public string Screen => Runner.Screen();

    // The main menu's buttons, as MainMenuController places them.
    public const string Continue = "click 160 31", NewGame = "click 160 66", Load = "click 190 101", Settings = "click 160 136",
        QuitButton = "click 160 171", About = "click 92 54", HowToPlay = "click 196 54", TextSpeed = "click 205 86",
        Music = "click 220 117", Ok = "click 100 181", Cancel = "click 218 181", Yes = "click 100 181", No = "click 218 181",
        Next = "click 160 181";

    // Skips the splash to the main menu.
    public static Play AtMainMenu(string saves = null) => new Play(saves).Do("key ESC", "wait 60");
}

// A test class in the one running game of its NewGame fixture (shared by the class's tests): the player's commands,
// what was said, and the waits for the game to settle.
public abstract class InGame
{
    protected readonly NewGame game;
    /// <summary>
    /// How much of the output Said has already returned.
    /// </summary>
    protected int outAt;

    protected InGame(NewGame game)
    {
        this.game = game;
        // Starts after what the fixture's game and earlier tests printed.
        outAt = game.Out.ToString().Length;
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) game.Runner.Run(command);
    }

    // What was said or shown since the test began (or since the last call), the lines of a bubble joined.
    protected string Said()
    {
        string all = game.Out.ToString();
        string said = all.Substring(outAt).Replace(" / ", " ");
        outAt = all.Length;
        return said;
    }

    // How many frames Until runs at most when it is not told.
    protected virtual int Patience => 3000;

    // Runs frames until the condition holds (at most max frames); false if it never did.
    protected bool Until(Func<bool> condition) => Until(condition, Patience);

    /// <summary>
    /// The condition is checked before each frame, so one that already holds costs no frame; it is
    /// checked max + 1 times.
    /// </summary>
    protected bool Until(Func<bool> condition, int max)
    {
        for (int i = 0; i < max; i++)
        {
            if (condition()) return true;
            game.Runner.Frames(1);
        }
        return condition();
    }

    // Nothing queued, no cutscene, no fade, Fester standing: the player has the game.
    protected static bool Calm()
    {
        FadeToBlack fade = GameObject.Find("FadeToBlack").GetComponent<FadeToBlack>();
        return ScriptManager._sm.scriptQueue.Count == 0 && !ScriptManager._sm._insideCutscene && !fade.fadeIn && !fade.wait && !fade.fadeOut
            && !GBV.cEgo.Moving;
    }

    // A click at a room pixel, where the camera shows it now.
    protected void ClickAt(int x, int y)
    {
        // The camera's x is the screen's centre on a 320-wide screen: with the camera at 240, room
        // x 300 is screen x 220.
        int sx = x - (int)(Camera.main.transform.position.x - 160);
        // A point off the screen fails the test rather than clicking somewhere else.
        Assert.InRange(sx, 0, 319);
        Do("click " + sx + " " + y);
    }

    // Runs frames until Fester stands in the room with nothing queued, no fade and no walk.
    protected void WaitIdle(int room, int limit = 4000)
    {
        // Unlike Calm, this also wants the given room and ignores cutscenes.
        FadeToBlack fade = MainScript.instance._fToB;
        for (int i = 0; i < limit; i++)
        {
            if (RoomManager.ActiveRoom == room && ScriptManager._sm.scriptQueue.Count == 0 && !fade.fadeIn && !fade.wait
                && !fade.fadeOut && !GBV.cEgo.Moving)
                return;
            game.Runner.Frames(1);
        }
        // The message holds the first five queued events and the last 1500 characters printed.
        Assert.Fail("not idle in room " + room + " (room " + RoomManager.ActiveRoom + ", queue "
            + string.Join(",", ScriptManager._sm.scriptQueue.Take(5)) + "); last said:\n"
            + game.Out.ToString().Substring(Math.Max(0, game.Out.ToString().Length - 1500)));
    }

    // Each line in what was said, in this order.
    protected void AssertSaid(string said, params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
        {
            int found = said.IndexOf(line, at, StringComparison.Ordinal);
            Assert.True(found >= 0, "not said (in order): " + line + "\n--- said:\n" + said + "\n--- screen:\n" + game.Runner.Screen());
            // Moving past the match means a line can't be found inside the one before it.
            at = found + line.Length;
        }
    }

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // A click on the middle of the inventory slot that shows the item (4 slots a row, 40 wide from x 160, 25 high from y 150).
    protected static string ClickItem(Item item)
    {
        int i = Find<Inventory>("Inventory").inventoryItems.IndexOf(item);
        // Only the first 8 slots are on the screen.
        Assert.True(i >= 0 && i < 8, item.name + " is not shown in the inventory");
        // Slot 5 is column 1, row 1: a click at 220,185.
        return "click " + (180 + 40 * (i % 4)) + " " + (160 + 25 * (i / 4));
    }
}
