// The host: does the engine's part for the game's scripts. Starts at the scene given as its argument
// (0 when none), then reads typed commands from standard input, one a line (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        // The loop ends when a quit command sets Engine.Quit or when standard input runs out and
        // ReadLine returns null.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Execute(line);
        return 0;
    }

    public static void Start(int scene)
    {
        // The builder must be set before Engine.Start, because Start loads the first scene through
        // it.
        Engine.SceneBuilder = Scenes.Build;
        Engine.Start(scene);
    }

    public static void Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        // A split count of 2 keeps the spaces in the rest, so button labels and typed text with
        // spaces arrive whole.
        var parts = line.Split(' ', 2);
        var rest = parts.Length > 1 ? parts[1] : string.Empty;
        try
        {
            switch (parts[0])
            {
                case "wait":
                    // Seconds are turned into frames at 60 per second: "wait 0.5" rounds 30 to 30
                    // frames. A zero or negative time runs none, and a frame that sets Quit stops
                    // the count.
                    for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.Quit; i--)
                        Engine.Frame();
                    break;
                case "key":
                    // The key name is matched ignoring case. Press and release fall in separate
                    // frames, so scripts see the key go down in one frame and up in the next.
                    var key = Enum.Parse<KeyCode>(rest, true);
                    Engine.Press(key);
                    Engine.Frame();
                    Engine.Release(key);
                    Engine.Frame();
                    break;
                case "click":
                case "ctrl-click":
                    // The rest is two numbers, x then z. Control is held only across the one frame
                    // of the click.
                    var at = rest.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    if (parts[0] == "ctrl-click") Engine.Press(KeyCode.LeftControl);
                    Engine.Click(at[0], at[1]);
                    Engine.Frame();
                    if (parts[0] == "ctrl-click") Engine.Release(KeyCode.LeftControl);
                    break;
                case "button":
                    // An optional trailing number picks among buttons with the same text: "button 1 2".
                    var words = rest.Split(' ');
                    // Only a trailing whole number counts as the index: "button Save 2" clicks the
                    // second "Save", while "button 3" alone is the text "3" with index 1.
                    bool nth = words.Length > 1 && int.TryParse(words[^1], out _);
                    var text = nth ? string.Join(" ", words[..^1]) : rest;
                    if (!Engine.Button(text, nth ? int.Parse(words[^1]) : 1)) Engine.Print("[host] no button " + rest);
                    break;
                case "type":
                    var field = rest.Split(' ', 2);
                    // "type 0 hello" fills field 0; with no text, the field gets an empty string.
                    Engine.Type(int.Parse(field[0]), field.Length > 1 ? field[1] : string.Empty);
                    break;
                case "screen":
                    foreach (var s in Engine.Screen()) Engine.Print(s);
                    break;
                case "objects":
                    foreach (var s in Engine.List(rest)) Engine.Print(s);
                    break;
                case "quit":
                    Engine.Quit = true;
                    break;
                default:
                    Engine.Print("[host] unknown command " + parts[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Engine.Print("[host] cannot read: " + line);
        }
    }
}
