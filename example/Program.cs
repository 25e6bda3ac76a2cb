// The example host: starts the game at scene 0 and takes a player's input as typed commands,
// one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>Loads scene 0, as the engine does at launch.</summary>
    public static void Start()
    {
        Engine.Scenes = Scenes.All;
        Engine.Load(0);
    }

    public static void Execute(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return;
        switch (a[0])
        {
            case "wait": Engine.Wait(double.Parse(a[1], CultureInfo.InvariantCulture)); break;
            case "click": Click(a); break;
            case "enter": Contact(a, Engine.Enter); break;
            case "exit": Contact(a, Engine.Exit); break;
            case "hit": Contact(a, Engine.Hit); break;
            case "tap": if (Find(a[1]) is GameObject t) Engine.Tap(t); break;
            case "slide":
                if (Find(a[1]) is GameObject s) s.GetComponent<Slider>().value = float.Parse(a[2], CultureInfo.InvariantCulture);
                break;
            case "show": if (Find(a[1]) is GameObject o) Engine.Out.WriteLine(Show(o)); break;
            case "prefs": foreach (var p in PlayerPrefs.All) Engine.Out.WriteLine(p.Key + "=" + p.Value); break;
            case "ad": Advertisement.result = Enum.Parse<ShowResult>(a[1], true); break;
            default: Engine.Out.WriteLine("unknown command " + a[0]); break;
        }
    }

    /// <summary>The object's name, whether it is active, and each component's state.</summary>
    public static string Show(GameObject o) =>
        string.Join("; ", new[] { o.name + (o.activeSelf ? " active" : " inactive") }
            .Concat(o.GetComponents<Component>().Select(c => c.ToString())));

    /// <summary>An object of the loaded scene by name, active or not.</summary>
    public static GameObject Find(string name)
    {
        var o = Engine.Objects.FirstOrDefault(x => x.name == name);
        if (o == null) Engine.Out.WriteLine("no object " + name);
        return o;
    }

    /// <summary>A button press: the public method on the object's script that has it, then the frame's end.</summary>
    static void Click(string[] a)
    {
        if (!(Find(a[1]) is GameObject o)) return;
        var script = o.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(a[2]) != null);
        if (script == null) { Engine.Out.WriteLine("no method " + a[2] + " on " + a[1]); return; }
        Engine.Send(script, a[2], a.Skip(3).Select(n => (object)int.Parse(n)).ToArray());
        Engine.EndFrame();
    }

    static void Contact(string[] a, Action<GameObject, GameObject> contact)
    {
        if (Find(a[1]) is GameObject o && Find(a[2]) is GameObject other)
        {
            contact(o, other);
            Engine.EndFrame();
        }
    }
}
