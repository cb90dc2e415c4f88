using System;
using System.IO;
using Xunit;

// The game and the stand-in keep statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A game started as the player starts it, with its own save folder, driven by the player's commands.
public sealed class Play
{
    public readonly StringWriter Out = new StringWriter();
    public readonly Runner Runner;
    public readonly string Saves;

    public Play(string saves = null)
    {
        Saves = saves ?? Directory.CreateTempSubdirectory("fester-test").FullName;
        Runner = new Runner(Out, Saves);
        Runner.StartScene();
        Runner.Frames(1);
    }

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
