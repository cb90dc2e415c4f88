using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Rooms2To9Tests : IClassFixture<NewGame>
{
    readonly NewGame game;
    readonly ITestOutputHelper log;

    public Rooms2To9Tests(NewGame game, ITestOutputHelper log)
    {
        this.game = game;
        this.log = log;
    }

    void Do(params string[] commands)
    {
        foreach (string c in commands) game.Runner.Run(c);
    }

    // A click at a room pixel, where the camera shows it now.
    void Click(int x, int y, string how = "click")
    {
        int sx = x - (int)(Camera.main.transform.position.x - 160);
        game.Runner.Run(how + " " + sx + " " + y);
    }

    void Step(string what, params string[] commands)
    {
        int at = game.Out.ToString().Length;
        Do(commands);
        log.WriteLine("=== " + what + " (room " + RoomManager.ActiveRoom + ", ego " + GBV.cEgo.X + "," + GBV.cEgo.Y + ", errors " + Host.Errors.Count + ", queue " + string.Join(",", ScriptManager._sm.scriptQueue) + (ScriptManager._sm._insideCutscene ? " CUTSCENE" : "") + ")");
        log.WriteLine(game.Out.ToString().Substring(at));
    }

    void StepClick(string what, string verb, int x, int y, int wait)
    {
        int at = game.Out.ToString().Length;
        if (verb != null) Do("button " + verb);
        Click(x, y);
        Do("wait " + wait);
        log.WriteLine("=== " + what + " (room " + RoomManager.ActiveRoom + ", ego " + GBV.cEgo.X + "," + GBV.cEgo.Y + ", errors " + Host.Errors.Count + ", queue " + string.Join(",", ScriptManager._sm.scriptQueue) + (ScriptManager._sm._insideCutscene ? " CUTSCENE" : "") + ")");
        log.WriteLine(game.Out.ToString().Substring(at));
    }

    [Fact]
    public void Explore()
    {
        StepClick("walk right", null, 300, 130, 200);
        StepClick("path right to 3", null, 398, 130, 600);
        Step("screen 3", "screen");
        StepClick("look bank", "LookAt", 100, 60, 80);
        StepClick("look bottle", "LookAt", 187, 118, 80);
        StepClick("pick bottle", "PickUp", 187, 118, 200);
        StepClick("press button", "Use", 227, 79, 300);
        StepClick("open sheriff door", "Open", 265, 80, 300);
        StepClick("path left to 1", null, 5, 120, 600);
        StepClick("walk to middle", null, 190, 135, 300);
        StepClick("path down to 8", null, 344, 40, 600);
        Step("screen 8", "screen");
        StepClick("look rope", "LookAt", 308, 35, 120);
        StepClick("look sign", "LookAt", 72, 70, 80);
        StepClick("open door", "Open", 160, 80, 300);
        StepClick("path down to 1", null, 110, 140, 600);
        GBV._GBV.permissionToEnterSaloon = true;
        StepClick("to saloon", null, 150, 120, 600);
        Step("screen 2", "screen");
        StepClick("look mirror", "LookAt", 80, 40, 80);
        StepClick("talk dead guy", "TalkTo", 164, 98, 80);
        StepClick("pick knife", "PickUp", 175, 103, 300);
        StepClick("use spittoon", "Use", 90, 120, 300);
        StepClick("look piano bottle", "LookAt", 380, 96, 300);
        StepClick("stairs up", null, 232, 50, 600);
        StepClick("look door 1", "LookAt", 100, 60, 80);
        StepClick("open window", "Open", 270, 70, 400);
        StepClick("open door 2", "Open", 200, 60, 600);
        StepClick("stairs up to 6", null, 156, 50, 600);
        StepClick("look door 4", "LookAt", 200, 60, 80);
        StepClick("open door 3", "Open", 105, 60, 900);
        StepClick("stairs down to 5", null, 156, 50, 600);
        StepClick("stairs down to 2", null, 20, 70, 600);
        StepClick("door to 1", null, 200, 140, 600);
        StepClick("walk right", null, 300, 130, 200);
        StepClick("open pharmacy", "Open", 310, 90, 600);
        StepClick("look cookies", "LookAt", 137, 65, 1200);
        StepClick("look boost", "LookAt", 30, 12, 900);
        StepClick("exit to 1", null, 100, 140, 600);
        Step("to 7", "wait 1");
        GBV.cEgo.ChangeRoom(7);
        Step("in 7", "wait 1200", "screen");
        StepClick("look lake", "LookAt", 260, 130, 200);
        StepClick("walk into smell", null, 180, 110, 600);
        GBV.cEgo.ChangeRoom(9);
        Step("in 9", "wait 300", "screen");
        log.WriteLine(string.Join("\n", Host.Errors));
    }

    [Fact]
    public void Explore2()
    {
        // the cat follows from room 1 into room 3
        GBV.cCat.ChangeRoom(1);
        GBV._GBV.isCatFollowing = true;
        Step("cat in 1", "wait 5", "screen");
        StepClick("walk right", null, 300, 130, 200);
        StepClick("path right to 3", null, 398, 130, 900);
        Step("screen 3", "screen");
        log.WriteLine("cat room " + GBV.cCat.Room + " dog room " + GBV.cDoggie.Room + " following " + GBV._GBV.isCatFollowing);
        StepClick("path left to 1", null, 5, 120, 600);
        // reporter
        GBV._GBV.photoPuzzleProgression = 1;
        StepClick("walk to middle", null, 190, 135, 300);
        StepClick("path down to 8", null, 344, 40, 3000);
        Step("screen 8", "wait 2000", "screen");
        log.WriteLine("photo " + GBV._GBV.photoPuzzleProgression + " lipstick " + GBV._GBV.room8_lipstickAppears);
        StepClick("path down to 1", null, 110, 140, 600);
        GBV.cEgo.AddInventory(GBV._GBV.iIDCard);
        StepClick("walk to middle", null, 190, 135, 300);
        StepClick("path down to 8", null, 344, 40, 600);
        Step("screen 8", "wait 600", "screen");
        StepClick("look sign", "LookAt", 72, 70, 80);
        StepClick("doorway", null, 164, 90, 600);
        Step("screen 15", "screen");
        log.WriteLine(string.Join("\n", Host.Errors));
    }

    [Fact]
    public void Explore3()
    {
        GBV._GBV.permissionToEnterSaloon = true;
        StepClick("to saloon", null, 150, 120, 600);
        StepClick("pick knife", "PickUp", 175, 103, 300);
        log.WriteLine("knife " + GBV.cEgo.HasInventory(GBV._GBV.iKnife));
        StepClick("stairs up", null, 232, 50, 600);
        Step("inv", "button Use", "click 215 165", "wait 2");
        log.WriteLine("active " + GBV.cEgo.ActiveInventory + " mode " + GBV._GBV._gui._command?.command);
        StepClick("use knife on window", null, 270, 70, 600);
        StepClick("walk through window", null, 270, 70, 900);
        Step("screen", "screen");
        GBV.cEgo.ChangeRoom(8);
        Step("in 8", "wait 400");
        StepClick("path left to 19", null, 5, 120, 600);
        GBV.cEgo.ChangeRoom(8);
        Step("in 8", "wait 400");
        StepClick("alley to 10", null, 12, 70, 600);
        GBV.cEgo.ChangeRoom(7);
        Step("in 7", "wait 1200");
        StepClick("path left to 11", null, 5, 110, 600);
        log.WriteLine(string.Join("\n", Host.Errors));
    }

    void UseItem(Item item)
    {
        var slots = GameObject.Find("Inventory").GetComponent<Inventory>().inventoryItems;
        int k = slots.IndexOf(item);
        Do("button Use", "click " + (180 + 40 * (k % 4)) + " " + (162 + 25 * (k / 4)), "wait 2");
    }

    // Clicks a dialog option by its text.
    void ClickOption(string text)
    {
        foreach (exSpriteFont f in GameObject.Find("DialogManager").GetComponentsInChildren<exSpriteFont>())
        {
            if (f.text == text)
            {
                Vector3 p = f.transform.position;
                int sx = (int)(p.x - (Camera.main.transform.position.x - 160)) + 10;
                int sy = (int)(-p.y) + 4;
                log.WriteLine("option at " + sx + "," + sy);
                Do("click " + sx + " " + sy);
                return;
            }
        }
        log.WriteLine("no option " + text);
    }

    [Fact]
    public void Explore4()
    {
        GBV._GBV.permissionToEnterSaloon = true;
        StepClick("to saloon", null, 150, 120, 600);
        StepClick("stairs up", null, 232, 50, 600);
        StepClick("open door 1", "Open", 105, 60, 900);
        Step("dialog?", "wait 300", "screen");
        ClickOption("Whoops. Wrong door. Nevermind.");
        Step("chosen", "wait 300");
        GBV.cEgo.ChangeRoom(6);
        Step("in 6", "wait 600");
        StepClick("open door 4", "Open", 205, 60, 900);
        Step("dialog?", "wait 300", "screen");
        ClickOption(GameObject.Find("DialogManager").GetComponentsInChildren<exSpriteFont>().Last().text);
        Step("chosen", "wait 600");
        GBV.cEgo.ChangeRoom(8);
        Step("in 8", "wait 400");
        GBV.cEgo.AddInventory(GBV._GBV.iCutters);
        Step("add", "wait 5");
        UseItem(GBV._GBV.iCutters);
        StepClick("cut rope", null, 308, 35, 900);
        log.WriteLine("rope " + GBV.cEgo.HasInventory(GBV._GBV.iRope));
        GBV._GBV.isFesterWearingClothespin = true;
        GBV.cEgo.ChangeRoom(7);
        Step("in 7", "wait 1200");
        UseItem(GBV._GBV.iCutters);
        StepClick("cut herbs", null, 300, 38, 1200);
        log.WriteLine("herbs " + GBV.cEgo.HasInventory(GBV._GBV.iHerbs));
        GBV.cEgo.ChangeRoom(3);
        Step("in 3", "wait 400", "screen");
        StepClick("pick bottle", "PickUp", 187, 118, 300);
        log.WriteLine(string.Join("\n", Host.Errors));
    }
}
