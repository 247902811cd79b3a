// The start: the host's part of the engine. It loads the menu, then plays one typed command a line
// until the input ends or the game quits. Usage: dotnet run --project example [WIDTHxHEIGHT]
using System;
using System.Globalization;
using UnityEngine;

if (args.Length > 0)
{
    var size = args[0].Split('x');
    Engine.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
}
Scenes.Register();
Engine.Load("menu");
Engine.Frame();
string line;
while (!Engine.Quitted && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    if (words.Length == 0) continue;
    if (words[0] == "wait" && words.Length == 2) Engine.Wait(Number(1));
    else if (words[0] == "tap" && words.Length > 1)
    {
        if (!Engine.Tap(line.Trim().Substring(4).Trim())) Console.WriteLine("no active object of that name");
    }
    else if (line.Trim() == "key escape") Engine.Press(KeyCode.Escape);
    else if (words[0] == "drag" && words.Length == 3) Engine.Hold(Number(1), Number(2));
    else if (line.Trim() == "show")
    {
        foreach (var go in Engine.Scene)
            Console.WriteLine(go.name + " " + go.transform.position + " "
                + (go.GetComponent<GUITexture>()?.texture?.name ?? go.GetComponent<SpriteRenderer>()?.sprite?.name));
        foreach (var draw in Engine.Draws) Console.WriteLine("draw " + draw);
    }
    else Console.WriteLine("commands: wait S, tap NAME, key escape, drag X Y, show");
}
