/*
 * Drives the pause menu and the save and load lists through the runner's text commands, then reads
 * back what is drawn from the runner's screen dump. SaveList turns an entry label's drawn y into
 * click commands and finds a save file by the Name attribute written in it. SaveLoadTests share
 * one running game and check pausing, the cutscene refusal, loading, overwriting and deleting, and
 * each of them ends back in an unpaused game, so the next test finds it running. SavedGame builds
 * a game holding a typed-name save and a later autosave; SaveLoadRestartTests start the program
 * again at the main menu and load each of them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The save and load lists as the player sees them: each entry's label is drawn at "draw Label  at 42,Y size 250x20",
// the entry's slot spans x 30..206 (load) or 30..254 (save) and y-4..y+28; the load list's trash button x 206..249.
static class SaveList
{
    /// <summary>
    /// OkSave and Back are the same point: the OK of the GameSaved menu and the back button of the
    /// CannotSave menu.
    /// </summary>
    public const string Save = "click 132 101", OkSave = "click 160 181", Back = "click 160 181";

    // The label's y of the entry "k: name" (or the bare label, for the autosave and the new save slot), or -1.
    public static float LabelY(string screen, string name)
    {
        // TrimEnd also strips a trailing '\r', so the EndsWith checks on the closing quote still
        // match a dump with CRLF line ends.
        foreach (string line in screen.Split('\n').Select(l => l.TrimEnd()))
        {
            // ": name" matches a numbered entry such as "3: Queue"; the whole quoted label matches
            // "-- NEW SAVE --". Substring(15) skips "draw Label  at ", so for "draw Label  at
            // 42,101 size 250x20 ..." the first token "42,101" gives 101.
            if (line.StartsWith("draw Label  at ") && line.Contains(" size 250x20 ") &&
                (line.EndsWith(": " + name + "\"") || line.EndsWith("\"" + name + "\"")))
                return float.Parse(line.Substring(15).Split(' ')[0].Split(',')[1], CultureInfo.InvariantCulture);
        }
        // -1 means no such label is drawn; the click helpers assert against it, and the delete
        // test expects it.
        return -1;
    }

    public static string ClickEntry(string screen, string name)
    {
        float y = LabelY(screen, name);
        Assert.True(y >= 0, "no entry \"" + name + "\" in:\n" + screen);
        // x 100 lies inside both lists' slots (30..206 and 30..254), and y+12 lies inside
        // y-4..y+28: a label at 101 gives "click 100 113".
        return "click 100 " + (int)(y + 12);
    }

    public static string ClickTrash(string screen, string name)
    {
        float y = LabelY(screen, name);
        Assert.True(y >= 0, "no entry \"" + name + "\" in:\n" + screen);
        // x 227 falls inside the trash button's 206..249, which only the load list has.
        return "click 227 " + (int)(y + 12);
    }

    // From a running game: ESC, save, the new save slot, the typed name, Enter; then OK back to the game.
    public static void SaveNew(Runner runner, string name)
    {
        foreach (string c in new[] { "key ESC", "wait 60", Save, "wait 60" }) runner.Run(c);
        // The new slot is found only after the save list has been drawn, so the screen is read
        // after the waits above.
        runner.Run(ClickEntry(runner.Screen(), "-- NEW SAVE --"));
        foreach (string c in new[] { "wait 5", "type " + name, "key Enter", "wait 60" }) runner.Run(c);
        // The GameSaved menu must be up before its OK is clicked, so a refused or unfinished save
        // fails here.
        Assert.Contains("menu: GameSaved", runner.Screen());
        foreach (string c in new[] { OkSave, "wait 20" }) runner.Run(c);
    }

    /// <summary>
    /// Item names in inventory order, so a restore is checked for order as well as content.
    /// </summary>
    public static string[] Inventory() => GBV._GBV._inventory.inventoryItems.Select(i => i.name).ToArray();

    /// <summary>
    /// The closing quote is part of the match, so "Old" does not match a file named "Older".
    /// Returns null when no file matches.
    /// </summary>
    public static string FileNamed(string saves, string name) =>
        Directory.GetFiles(Path.Combine(saves, "SaveGames")).FirstOrDefault(f => File.ReadAllText(f).Contains(" Name=\"" + name + "\""));
}

// Pause, save, load, overwrite and delete inside one running game (the NewGame fixture's, shared by these tests).
public class SaveLoadTests : InGame, IClassFixture<NewGame>
{
    public SaveLoadTests(NewGame game) : base(game) { }

    static room1_os Room1 => GameObject.Find("room1_os").GetComponent<room1_os>();
    static bool Paused => MainScript.instance.isPaused;

    [Fact]
    public void EscPausesTheGameAndEscOrContinueResumesIt()
    {
        Character ego = GBV.cEgo;
        Room1.SetTimer(5, 4000);
        // Clicks on the side away from Fester (100 if he is right of 200, else 280), so he is
        // still walking when ESC comes.
        Do("click " + (ego.X > 200 ? 100 : 280) + " 130", "wait 5");
        int walkingFrom = ego.X;

        Do("key ESC", "wait 20");
        Assert.Contains("menu: Main", game.Runner.Screen());
        Assert.True(Paused);
        // Paused means a zero time scale: neither Fester's X nor the timer moves during the 80
        // frames that follow.
        Assert.Equal(0f, Time.timeScale);
        int x = ego.X;
        float timer = MainScript.instance._timers[4, 0];
        Do("wait 80");
        Assert.Equal(x, ego.X);
        Assert.Equal(timer, MainScript.instance._timers[4, 0]);

        Do("key ESC", "wait 10");
        Assert.False(Paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("menu:", game.Runner.Screen());
        // After ESC resumes, the walk and the timer carry on from where they stopped.
        Assert.NotEqual(x, ego.X);
        Assert.True(MainScript.instance._timers[4, 0] > timer);

        Do("key ESC", "wait 60", Play.Continue, "wait 5");
        Assert.False(Paused);
        Assert.DoesNotContain("menu:", game.Runner.Screen());
        Assert.NotEqual(walkingFrom, ego.X);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EscClosesAnOpenCloseUpInsteadOfPausing()
    {
        // With a close-up open, ESC closes it and no menu opens.
        RoomManager.OpenInventoryCloseUp();
        Do("wait 80");
        Assert.True(GBV._GBV._rm.inventoryCloseUpOpen);

        Do("key ESC", "wait 80");
        Assert.False(GBV._GBV._rm.inventoryCloseUpOpen);
        Assert.False(Paused);
        Assert.DoesNotContain("menu:", game.Runner.Screen());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SavingIsRefusedDuringACutscene()
    {
        Room1.StartCutscene();
        Do("wait 2");
        Assert.True(ScriptManager._sm._insideCutscene);
        Do("key ESC", "wait 60", SaveList.Save, "wait 60");
        Assert.Contains("menu: CannotSave", game.Runner.Screen());
        Do(SaveList.Back, "wait 60");
        Assert.Contains("menu: Main", game.Runner.Screen());
        Do("key ESC", "wait 5");
        Assert.False(Paused);

        Room1.EndCutscene();
        // Once the cutscene is over the Save menu opens; two ESCs back out of Save and then Main.
        Do("wait 2", "key ESC", "wait 60", SaveList.Save, "wait 60");
        Assert.Contains("menu: Save", game.Runner.Screen());
        Do("key ESC", "wait 60", "key ESC", "wait 5");
        Assert.False(Paused);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LoadingASaveEndsTheRunningGameAndRestoresIt()
    {
        Character ego = GBV.cEgo;
        ego.AddInventory(GBV._GBV.iBottle);
        GBV._GBV.room1_hasFesterLookedAtTrashCan = true;
        GBV._GBV.dRoom1a.SetOptionState(2, 0);
        GBV.cMartha.x = 100;
        Room1.SetTimer(4, 2000);
        Do("wait 2");
        // SetOptionState(2, 0) shows up as _optionsOnOff[1] being false.
        bool[] options = GBV._GBV.dRoom1a._optionsOnOff.ToArray();
        Assert.False(options[1]);
        // A blocking wait and what comes after it are in the queue when the game is saved.
        Room1.Wait(100);
        // This move sits in the queue behind the wait (as SetPositionX), so X only becomes 250
        // once the wait is over.
        ego.x = 250;
        Do("wait 2");
        // Taken before the queued move runs, so the save holds the position from before the wait.
        var saved = (ego.X, ego.Y, SaveList.Inventory());
        SaveList.SaveNew(game.Runner, "Queue");
        Assert.NotNull(SaveList.FileNamed(game.Saves, "Queue"));

        Do("wait 150");
        Assert.Equal(250, ego.X);
        // Every saved value is changed here, so the load has to put each of them back.
        ego.LoseInventory(GBV._GBV.iBottle);
        GBV._GBV.room1_hasFesterLookedAtTrashCan = false;
        GBV._GBV.dRoom1a.SetOptionState(2, 1);
        GBV.cMartha.x = 200;
        Room1.SetTimer(4, 0);
        ego.x = 120;
        Do("wait 5");
        // Unity's == reports a destroyed object as null, so a null after the load shows this
        // instance was torn down.
        MainScript before = MainScript.instance;

        Do("key ESC", "wait 60", Play.Load, "wait 60");
        Do(SaveList.ClickEntry(game.Runner.Screen(), "Queue"));
        // Polls in steps of 10 frames, up to 600, until the menu is gone and the restored Wait is
        // back in the queue.
        for (int i = 0; i < 60 && (MainMenuController.instance.gameObject.activeSelf || !ScriptManager._sm.scriptQueue.Contains("Wait")); i++)
            Do("wait 10");

        Assert.DoesNotContain("menu:", game.Runner.Screen());
        Assert.True(before == null, "the running game was not ended");
        Assert.False(Paused);
        Assert.Equal(1, RoomManager.ActiveRoom);
        Assert.Equal((saved.X, saved.Y), (GBV.cEgo.X, GBV.cEgo.Y));
        Assert.Equal(saved.Item3, SaveList.Inventory());
        Assert.True(GBV._GBV.room1_hasFesterLookedAtTrashCan);
        Assert.Equal(options, GBV._GBV.dRoom1a._optionsOnOff);
        Assert.Equal(100, GBV.cMartha.X);
        // The timer was set to 0 after the save, yet it comes back as 2000 * basicTick.
        Assert.Equal(2000 * MainScript.basicTick, MainScript.instance._timers[3, 1]);
        // The queue comes back in its saved order and empties once the 100-frame wait has run.
        Assert.Equal(new[] { "Wait", "SetPositionX" }, ScriptManager._sm.scriptQueue);
        Do("wait 150");
        Assert.Equal(250, GBV.cEgo.X);
        Assert.Empty(ScriptManager._sm.scriptQueue);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OverwritingASaveAsksFirst()
    {
        SaveList.SaveNew(game.Runner, "Old");
        string file = SaveList.FileNamed(game.Saves, "Old");
        Do("key ESC", "wait 60", SaveList.Save, "wait 60");
        // Typing "er" lengthens the entry's name; Enter on an existing entry asks for
        // confirmation.
        Do(SaveList.ClickEntry(game.Runner.Screen(), "Old"), "wait 5", "type er", "key Enter", "wait 60");
        Assert.Contains("menu: OverwriteConfirm", game.Runner.Screen());
        Do(Play.No, "wait 60");
        Assert.Contains("menu: Save", game.Runner.Screen());
        Assert.Equal(file, SaveList.FileNamed(game.Saves, "Old"));

        Do(SaveList.ClickEntry(game.Runner.Screen(), "Old"), "wait 5", "type er", "key Enter", "wait 60", Play.Yes, "wait 60");
        Assert.Contains("menu: GameSaved", game.Runner.Screen());
        // Yes rewrites the same file, which now carries the name "Older".
        Assert.Equal(file, SaveList.FileNamed(game.Saves, "Older"));
        Assert.Null(SaveList.FileNamed(game.Saves, "Old"));
        Do(SaveList.OkSave, "wait 5");
        Assert.False(Paused);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DeletingASaveAsksThenRemovesItsFileFromTheList()
    {
        SaveList.SaveNew(game.Runner, "Doomed");
        string file = SaveList.FileNamed(game.Saves, "Doomed");
        Do("key ESC", "wait 60", Play.Load, "wait 60");
        Do(SaveList.ClickTrash(game.Runner.Screen(), "Doomed"), "wait 60");
        Assert.Contains("menu: DeleteConfirm", game.Runner.Screen());
        // The confirm text shows the entry's name inside doubled quotes.
        Assert.Contains("\"\"Doomed\"\"", game.Runner.Screen());
        Do(Play.No, "wait 60");
        Assert.Contains("menu: Load", game.Runner.Screen());
        Assert.True(File.Exists(file));

        Do(SaveList.ClickTrash(game.Runner.Screen(), "Doomed"), "wait 60", Play.Yes, "wait 60");
        string screen = game.Runner.Screen();
        Assert.Contains("menu: Load", screen);
        Assert.Equal(-1, SaveList.LabelY(screen, "Doomed"));
        Assert.False(File.Exists(file));
        Do("key ESC", "wait 60", "key ESC", "wait 5");
        Assert.False(Paused);
        Assert.Empty(Host.Errors);
    }
}

// A game saved under a typed name, then moved on and autosaved: read back by new starts of the program.
public sealed class SavedGame : IDisposable
{
    /// <summary>
    /// Created as a field initializer, so a running game exists before the constructor body starts.
    /// </summary>
    public readonly NewGame Game = new NewGame();
    /// <summary>
    /// The list and the file are expected to hold only the first 17 characters of the typed name,
    /// so SaveName is what is searched for.
    /// </summary>
    public const string TypedName = "At the Torn Blister saloon", SaveName = "At the Torn Blist";
    public readonly int X, Y, AutoX, AutoY;
    public readonly string[] Inventory;

    public SavedGame()
    {
        Runner runner = Game.Runner;
        GBV.cEgo.AddInventory(GBV._GBV.iBottle);
        GBV._GBV.room1_hasFesterLookedAtTrashCan = true;
        runner.Run("click 250 130");
        runner.Run("wait 200");
        (X, Y, Inventory) = (GBV.cEgo.X, GBV.cEgo.Y, SaveList.Inventory());
        SaveList.SaveNew(runner, TypedName);

        // Fester moves before the autosave, so the two saves hold different positions; the first
        // restart test asserts that they differ.
        runner.Run("click 120 135");
        runner.Run("wait 200");
        GameObject.Find("room1_os").GetComponent<room1_os>().AutoSave();
        runner.Run("wait 2");
        (AutoX, AutoY) = (GBV.cEgo.X, GBV.cEgo.Y);
    }

    public void Dispose() => Game.Dispose();
}

public class SaveLoadRestartTests : IClassFixture<SavedGame>
{
    readonly SavedGame saved;

    /// <summary>
    /// One SavedGame is shared, and each test starts the program again at the main menu over its
    /// Saves directory.
    /// </summary>
    public SaveLoadRestartTests(SavedGame saved)
    {
        this.saved = saved;
    }

    [Fact]
    public void AGameSavedUnderATypedNameLoadsAfterTheProgramStartsAgain()
    {
        Assert.NotEqual((saved.X, saved.Y), (saved.AutoX, saved.AutoY));
        Play play = Play.AtMainMenu(saved.Game.Saves).Do(Play.Load, "wait 60");
        Assert.NotNull(SaveList.FileNamed(saved.Game.Saves, SavedGame.SaveName));
        play.Do(SaveList.ClickEntry(play.Screen, SavedGame.SaveName), "wait 300");

        Assert.Contains("room: 1", play.Screen);
        Assert.Contains("character cEgo at " + saved.X + "," + saved.Y, play.Screen);
        Assert.Equal(saved.Inventory, SaveList.Inventory());
        Assert.Contains("iBottle", saved.Inventory);
        Assert.True(GBV._GBV.room1_hasFesterLookedAtTrashCan);
        AudioSource music = GameObject.Find("Audio").GetComponent<AudioSource>();
        // The music is expected to be the clip the fixture's game was playing when it saved.
        Assert.True(music.isPlaying && music.clip.name == saved.Game.Music, "the music was not restored");
        Assert.False(MainScript.instance.isPaused);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ContinueFromTheMainMenuLoadsTheAutosave()
    {
        Play play = Play.AtMainMenu(saved.Game.Saves).Do(Play.Continue, "wait 300");
        Assert.Contains("room: 1", play.Screen);
        Assert.Contains("character cEgo at " + saved.AutoX + "," + saved.AutoY, play.Screen);
        // The inventory did not change between the two saves, so the typed save's list applies to
        // the autosave too.
        Assert.Equal(saved.Inventory, SaveList.Inventory());
        Assert.False(MainScript.instance.isPaused);
        Assert.Empty(Host.Errors);
    }
}
