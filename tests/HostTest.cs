using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs in a temporary folder holding a copy of Assets/Levels, with StaticManager's
// static state reset, and drives the host's scenes with typed commands.
public abstract class HostTest : IDisposable
{
    static readonly FieldInfo[] statics = typeof(StaticManager).GetFields(BindingFlags.Public | BindingFlags.Static);
    static readonly object[] defaults = statics.Select(f => f.GetValue(null)).ToArray();
    readonly string previous = Directory.GetCurrentDirectory();
    readonly string folder = Path.Combine(Path.GetTempPath(), "lanes-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        var root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "Assets/Levels"))) root = Path.GetDirectoryName(root);
        foreach (var file in Directory.GetFiles(Path.Combine(root, "Assets/Levels"), "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(folder, Path.GetRelativePath(root, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        Directory.SetCurrentDirectory(folder);
        for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, defaults[i]);
        Engine.Out = output;
    }

    public void Dispose()
    {
        Engine.Out = Console.Out;
        Directory.SetCurrentDirectory(previous);
        Directory.Delete(folder, true);
    }

    // Starts the host at a scene, then runs the commands; returns what was printed.
    protected string Run(int scene, params string[] commands)
    {
        output.GetStringBuilder().Clear();
        Program.Start(scene);
        return output + Then(commands);
    }

    // Runs more commands; returns what they printed.
    protected string Then(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.Execute(command);
        return output.ToString();
    }

    // Writes a map: three spawn rows, the given rows, sixty plain rows, a goal row; plays it.
    protected static void Track(string path, params string[] rows)
    {
        var all = Enumerable.Repeat("s s s s s", 3).Concat(rows).Concat(Enumerable.Repeat("x x x x x", 60)).Append("g g g g g");
        File.WriteAllText(path, string.Join("\n", all) + "\n");
        StaticManager.mapName = path;
    }

    protected static T Component<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    protected static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
