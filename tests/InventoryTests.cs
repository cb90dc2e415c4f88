using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : IClassFixture<NewGame>
{
    readonly NewGame game;

    public InventoryTests(NewGame game)
    {
        this.game = game;
    }

    [Fact]
    public void Explore()
    {
        var sb = new System.Text.StringBuilder();
        int at = game.Out.ToString().Length;
        foreach (string raw in File.ReadAllLines("/tmp/i6/cmds.txt"))
        {
            string line = raw.Trim();
            int errs = Host.Errors.Count;
            if (line == "screen") sb.Append(game.Runner.Screen());
            else if (line.StartsWith("!add ")) { GBV.cEgo.AddInventory((Item)typeof(GBV).GetField(line.Substring(5)).GetValue(GBV._GBV)); game.Runner.Frames(1); }
            else if (line.StartsWith("!lose ")) { GBV.cEgo.LoseInventory((Item)typeof(GBV).GetField(line.Substring(6)).GetValue(GBV._GBV)); game.Runner.Frames(1); }
            else if (line.StartsWith("trace "))
            {
                int n = int.Parse(line.Substring(6));
                for (int k = 0; k < n; k++)
                {
                    game.Runner.Frames(1);
                    sb.Append(game.Out.ToString().Substring(at)); at = game.Out.ToString().Length;
                    sb.AppendLine(State());
                }
            }
            else game.Runner.Run(line);
            sb.Append(game.Out.ToString().Substring(at)); at = game.Out.ToString().Length;
            foreach (var e in Host.Errors.Skip(errs)) sb.AppendLine("ERROR: " + e);
            if (line.StartsWith("wait")) sb.AppendLine("[" + line + "] " + State());
        }
        File.WriteAllText("/tmp/i6/out.txt", sb.ToString());
    }

    static string State()
    {
        var rm = GBV._GBV._rm;
        var f = GameObject.Find("FadeToBlack")?.GetComponent<FadeToBlack>();
        string s = "f" + Host.Frame + " room " + RoomManager.ActiveRoom + " closeup " + rm.inventoryCloseUpOpen + " act " + rm.activatingCloseUp
            + " fade in/wait/out " + f?.fadeIn + "/" + f?.wait + "/" + f?.fadeOut + " queue " + string.Join(",", ScriptManager._sm.scriptQueue)
            + " inv " + string.Join(",", GBV._GBV._inventory.inventoryItems.Select(i => i.name)) + " sel " + GBV._GBV._gui._selectedItem?.name + " martha view " + GBV.cMartha.View;
        if (rm._inventoryCloseUp != null)
            s += " cu active " + rm._inventoryCloseUp.activeSelf + " vis " + string.Join(",", rm._inventoryCloseUp.GetComponentsInChildren<Object_o>(true).Where(o => o.Visible).Select(o => o.name + "@" + o.X + "," + o.Y + " t" + o.Transparency + " g" + o.Graphic));
        return s;
    }
}
