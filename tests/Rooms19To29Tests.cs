using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Rooms19To29Tests : IClassFixture<NewGame>
{
    readonly NewGame game;
    readonly ITestOutputHelper log;

    public Rooms19To29Tests(NewGame game, ITestOutputHelper log)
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

    [Fact]
    public void Explore()
    {
        int at = game.Out.ToString().Length;
        int errs = Host.Errors.Count;
        foreach (string line in System.IO.File.ReadAllLines("/tmp/i8c/explore.txt"))
        {
            if (line.StartsWith("@room ")) GBV.cEgo.ChangeRoom(int.Parse(line.Substring(6)));
            else if (line.StartsWith("@prev ")) { game.Runner.Frames(1); GBV.cEgo.PreviousRoom = int.Parse(line.Substring(6)); }
            else if (line.StartsWith("@set "))
            {
                string[] w = line.Split(' ');
                var f = typeof(GBV).GetField(w[1]);
                f.SetValue(GBV._GBV, Convert.ChangeType(w[2], f.FieldType));
            }
            else if (line.StartsWith("@inv ")) GBV.cEgo.AddInventory((Item)typeof(GBV).GetField(line.Substring(5)).GetValue(GBV._GBV));
            else if (line.StartsWith("@click ")) Click(int.Parse(line.Split(' ')[1]), int.Parse(line.Split(' ')[2]));
            else if (line.StartsWith("@ending")) GlobalScript.instance.EpisodeEnding();
            else if (line.StartsWith("@q") && GameObject.Find("Rooms") == null) log.WriteLine("frame " + Host.Frame + " no game; " + game.Runner.Screen());
            else if (line.StartsWith("@q")) log.WriteLine("frame " + Host.Frame + " room " + RoomManager.ActiveRoom + " queue: " + string.Join(",", ScriptManager._sm.scriptQueue.Take(8)) + " ego " + GBV.cEgo.X + "," + GBV.cEgo.Y + " cam " + Camera.main.transform.position);
            else game.Runner.Run(line);
        }
        log.WriteLine(game.Out.ToString().Substring(at));
        log.WriteLine("ERRORS:\n" + string.Join("\n", Host.Errors.Skip(errs)));
    }
}
