using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Rooms10To16Explore : IClassFixture<NewGame>
{
    readonly NewGame game;
    readonly ITestOutputHelper log;

    public Rooms10To16Explore(NewGame game, ITestOutputHelper log)
    {
        this.game = game;
        this.log = log;
    }

    [Fact]
    public void Explore()
    {
        var sb = new System.Text.StringBuilder();
        int at = game.Out.ToString().Length;
        foreach (string raw in File.ReadAllLines("/tmp/i8b/cmds.txt"))
        {
            string line = raw.Trim();
            int errs = Host.Errors.Count;
            if (line.StartsWith("!room ")) GBV.cEgo.ChangeRoom(int.Parse(line.Substring(6)));
            else if (line.StartsWith("!set "))
            {
                var w = line.Split(' ');
                var f = typeof(GBV).GetField(w[1]);
                f.SetValue(GBV._GBV, Convert.ChangeType(w[2], f.FieldType));
            }
            else if (line.StartsWith("!add ")) GBV.cEgo.AddInventory((Item)typeof(GBV).GetField(line.Substring(5)).GetValue(GBV._GBV));
            else if (line == "!untilsheriff") { for (int k = 0; k < 3000 && !(GBV.cSheriff.View == 135 && GBV.cSheriff.Loop == 2); k++) game.Runner.Frames(1); }
            else if (line == "!closedialog") GBV._GBV._gui.closeDialog();
            else if (line == "screen") { sb.Append(game.Out.ToString().Substring(at)); at = game.Out.ToString().Length; sb.Append(game.Runner.Screen()); }
            else game.Runner.Run(line);
            sb.Append(game.Out.ToString().Substring(at)); at = game.Out.ToString().Length;
            foreach (var e in Host.Errors.Skip(errs)) sb.AppendLine("ERROR: " + e);
            if (GBV._GBV == null || GBV._GBV._rm == null || GBV._GBV._rm._activeroom == null) { sb.AppendLine("[" + line + "] no game; menu " + game.Runner.Screen()); continue; }
            if (line.StartsWith("wait")) { var sm = ScriptManager._sm; var g = GBV._GBV._gui; sb.AppendLine("sm half " + sm._halfBlocking + " blocking " + sm._blocking + " cut " + sm._insideCutscene + " rep " + sm._RepeatedlyExecute + " while " + sm._whileFuncs + " gui " + g.guiEnabled + " dlg " + g.showingDialogs + " adv " + g.showingAdventureGUI + " onlyCursor " + Cursor.onlyCursor + " canClick " + g.canClickOnWorld()); }
            if (line.StartsWith("wait") && GBV._GBV._rm.getCurrentRoom().Number == 13) sb.AppendLine("hiccup view " + GBV.cWildbill.View + " loop " + GBV.cWildbill.Loop + " frame " + GBV.cWildbill.Frame + " ego view " + GBV.cEgo.View);
            if (line.StartsWith("wait") && GBV._GBV._rm.getCurrentRoom().Number == 16) sb.AppendLine("sheriff view " + GBV.cSheriff.View + " loop " + GBV.cSheriff.Loop + " frame " + GBV.cSheriff.Frame + " anim " + GBV.cSheriff.Animating);
            if (line.StartsWith("wait")) sb.AppendLine("[" + line + "] room " + RoomManager.ActiveRoom + " ego " + GBV.cEgo.X + "," + GBV.cEgo.Y + " queue " + string.Join(",", ScriptManager._sm.scriptQueue));
        }
        File.WriteAllText("/tmp/i8b/out.txt", sb.ToString());
    }
}
