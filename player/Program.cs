// The player: starts the game's scene on the stand-in for Unity and runs input commands from a script file or standard input.
// Usage: dotnet run --project player -- [script] [--saves DIR] [--convert PICTURES OUTPUT]
using System;
using System.IO;

string script = null, saves = null, pictures = null, output = null;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--saves") saves = args[++i];
    else if (args[i] == "--convert") { pictures = args[++i]; output = args[++i]; }
    else script = args[i];
}
Runner runner = new Runner(Console.Out, saves);
if (pictures != null) runner.StartConverter(pictures, output);
else runner.StartScene();
runner.Frames(1);
using (TextReader input = script == null || script == "-" ? Console.In : new StreamReader(script))
{
    runner.RunScript(input);
}
