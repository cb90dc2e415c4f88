/*
 * Drives the game from its splash screen with the player's commands through Play, then checks the
 * text of Play.Screen, the settings file fester.xml in the test's save folder and the static
 * MainMenuController.instance. Most tests use Play.AtMainMenu, which presses ESC during the splash
 * and waits. The settings test starts a second game on the same folder to check that the saved
 * values are read back. The load test fills its own folder before the game starts.
 */
using System.IO;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashShowsTheLogosAndEscSkipsToTheMainMenu()
    {
        Play play = new Play().Do("wait 40");
        Assert.Contains("publisherLogo", play.Screen);
        play.Do("wait 120");
        Assert.Contains("developerLogo", play.Screen);
        // ESC during the developer logo skips the rest of the splash.
        play.Do("key ESC", "wait 60");
        Assert.Contains("menu: Main", play.Screen);
    }

    [Fact]
    public void SplashEndsByItselfAfterTheTitle()
    {
        // Untouched, the splash still shows after 300 waited frames and has moved on to the main
        // menu 160 frames later.
        Play play = new Play().Do("wait 300");
        Assert.Contains("menu: Splash", play.Screen);
        play.Do("wait 160");
        Assert.Contains("menu: Main", play.Screen);
    }

    [Fact]
    public void SettingsOkWritesThemAndTheNextStartReadsThemBack()
    {
        // One click on Music turns it off, since music is on after a cancel in
        // SettingsCancelLeavesThem. One click on text speed leads to setting 3.
        Play play = Play.AtMainMenu().Do(Play.Settings, "wait 60", Play.Music, "wait 10", Play.TextSpeed, "wait 10", Play.Ok, "wait 60");
        Assert.Contains("menu: Main", play.Screen);
        string settings = File.ReadAllText(Path.Combine(play.Saves, "fester.xml"));
        Assert.Contains("Music=\"False\"", settings);
        Assert.Contains("TextSpeedSetting=\"3\"", settings);

        // A second game on the same save folder; its constructor runs one frame, after which the
        // controller holds what fester.xml gave it, with setting 3 giving a text speed of 0.75.
        new Play(play.Saves);
        Assert.False(MainMenuController.instance.optionMusic);
        Assert.Equal(3, MainMenuController.instance.optionDialogueSpeedSetting);
        Assert.Equal(0.75f, MainMenuController.instance.textSpeed);
    }

    [Fact]
    public void SettingsCancelLeavesThem()
    {
        Play play = Play.AtMainMenu().Do(Play.Settings, "wait 60", Play.Music, "wait 10", Play.Cancel, "wait 60");
        Assert.Contains("menu: Main", play.Screen);
        Assert.True(MainMenuController.instance.optionMusic);
        // Cancel writes no settings file at all.
        Assert.False(File.Exists(Path.Combine(play.Saves, "fester.xml")));
    }

    [Fact]
    public void HowToPlayTurnsThePagesAndEscGoesBack()
    {
        // How to play and About are reached from the settings menu, so ESC on a tutorial page goes
        // back to Options, not to Main.
        Play play = Play.AtMainMenu().Do(Play.Settings, "wait 60", Play.HowToPlay, "wait 60");
        Assert.Contains("menu: Tutorial page 1", play.Screen);
        play.Do(Play.Next, "wait 10");
        Assert.Contains("menu: Tutorial page 2", play.Screen);
        play.Do("key ESC", "wait 60");
        Assert.Contains("menu: Options", play.Screen);
    }

    [Fact]
    public void AboutShowsItsText()
    {
        Play play = Play.AtMainMenu().Do(Play.Settings, "wait 60", Play.About, "wait 60");
        Assert.Contains("menu: About", play.Screen);
        Assert.Contains("draw Box", play.Screen);
    }

    [Fact]
    public void QuitAsksThenEndsThePlayer()
    {
        // Yes and No share their places with Ok and Cancel.
        Play play = Play.AtMainMenu().Do(Play.QuitButton, "wait 60");
        Assert.Contains("menu: QuitConfirm", play.Screen);
        play.Do(Play.No, "wait 60");
        Assert.Contains("menu: Main", play.Screen);
        Assert.False(play.Runner.Quit);
        play.Do(Play.QuitButton, "wait 60", Play.Yes, "wait 5");
        Assert.True(play.Runner.Quit);
    }

    [Fact]
    public void LoadListShowsTheSavesFoundInTheOrderOfTheirIds()
    {
        // The files are written out of id order, with the auto-save at id 0, to check that the
        // list sorts by the ID attribute.
        string saves = Directory.CreateTempSubdirectory("fester-test").FullName;
        Directory.CreateDirectory(Path.Combine(saves, "SaveGames"));
        foreach (var (file, id, name) in new[] { ("SaveFile2", 2, "Bank"), ("SaveFile0", 0, "-- AUTO-SAVE --"), ("SaveFile1", 1, "At the saloon") })
            File.WriteAllText(Path.Combine(saves, "SaveGames", file + ".xml"), "<SaveData ID=\"" + id + "\" Name=\"" + name + "\" Date=\"\"/>");
        Play play = Play.AtMainMenu(saves).Do(Play.Load, "wait 60");
        string screen = play.Screen;
        Assert.Contains("menu: Load", screen);
        // IndexOf gives -1 when a name is missing, so the chain below also proves all three were
        // found; the screen is the failure message.
        int auto = screen.IndexOf("\"-- AUTO-SAVE --\""), first = screen.IndexOf("\"1: At the saloon\""), second = screen.IndexOf("\"2: Bank\"");
        Assert.True(auto >= 0 && auto < first && first < second, screen);
    }
}
