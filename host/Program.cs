// The host: does the Unity engine's part for src/. It builds each scene (Scenes.cs), runs the frames
// of the engine stand-in and turns a player's typed commands, one a line, into what the player does.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // Parsing and printing use the invariant culture, so "wait 0.1" reads as a tenth of a
        // second and the dump shows "timeScale 1E-05" rather than a comma form.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Engine.Load calls buildScene, so the hook must be set before the first load; Load(0)
        // builds the splash scene and runs its Awake and Start before any command is read.
        Engine.buildScene = Scenes.Build;
        Engine.Load(0);
        // Input stops at end of input, at a line that trims to "quit", or once Application.Quit
        // has set Engine.quit.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }

    static void Command(string[] words)
    {
        if (words.Length == 0) return;
        string name = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "tap":
                // A tap reaches only a button that is interactable and active in the hierarchy, so
                // a locked level or a button on a hidden panel prints "does not answer". The
                // listener runs at once without a frame, so a LoadLevel it asks for waits for the
                // next "wait".
                var button = Engine.objects.Select(o => o.GetComponent<Button>())
                    .FirstOrDefault(b => b != null && b.name == name && b.interactable && b.gameObject.activeInHierarchy);
                if (button == null) Console.WriteLine(name + " does not answer");
                else button.onClick.Invoke();
                break;
            case "wait":
                // Seconds become whole frames of Engine.Step: "wait 0.1" is round(0.1 / 0.02) = 5
                // frames. Frames are counted the same at any timeScale, so under a timeScale of
                // 1E-05 game time barely moves.
                for (int n = (int)Math.Round(float.Parse(name) / Engine.Step); n > 0 && !Engine.quit; n--) Engine.Frame();
                break;
            case "speed":
                RCC_CarControllerV3.speedcheck = float.Parse(name);
                break;
            case "enter":
            case "exit":
            case "hit":
                var zone = Find(name);
                // With no third word the other party is the first object tagged "newplayer", which
                // is the Bus in a level scene.
                var other = words.Length > 2 ? Find(words[2]) : Engine.objects.FirstOrDefault(o => o.tag == "newplayer");
                if (zone == null || other == null) Console.WriteLine("nothing to " + words[0]);
                else if (words[0] == "enter") Engine.Enter(zone, other);
                else if (words[0] == "exit") Engine.Exit(zone, other);
                else Engine.Hit(zone, other);
                break;
            case "key":
                // The key is held for exactly one frame: Frame lets that frame's Update see it
                // through GetKeyDown and then clears the key set.
                if (!Enum.TryParse(name, out KeyCode key)) { Console.WriteLine("no key " + name); break; }
                Engine.keys.Add(key);
                Engine.Frame();
                break;
            case "show":
                if (name == null) ShowScene();
                else if (Find(name) is GameObject target) ShowObject(target);
                else Console.WriteLine("no object " + name);
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Matches either the bare name or the slash path from the root; with duplicate names the
    /// object created first wins.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name || Path(o) == name);

    /// <summary>
    /// Builds the path recursively, for example "Hud/Tmr" for the timer label under Hud.
    /// </summary>
    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    static void ShowScene()
    {
        Console.WriteLine("scene " + Application.loadedLevel);
        var active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        foreach (var o in active) Console.WriteLine("active " + Path(o));
        foreach (var o in active)
        {
            if (o.GetComponent<Text>() is Text text) Console.WriteLine($"text {Path(o)} {text.text}");
            if (o.GetComponent<Image>() is Image image) Console.WriteLine($"fill {Path(o)} {image.fillAmount:0.00}");
        }
        // Every non-interactable button is listed, including buttons on panels that are hidden.
        foreach (var o in Engine.objects.Where(o => o.GetComponent<Button>() is { interactable: false }))
            Console.WriteLine("locked " + Path(o));
        Console.WriteLine("timeScale " + Time.timeScale);
        Console.WriteLine("pause " + AudioListener.pause);
        foreach (var pref in PlayerPrefs.ints) Console.WriteLine($"pref {pref.Key} {pref.Value}");
    }

    static void ShowObject(GameObject o)
    {
        Console.WriteLine($"{Path(o)} position {o.transform.position} rotation {o.transform.rotation.eulerAngles}");
        foreach (var c in o.components.Where(c => !(c is Transform)))
        {
            // Only public instance fields are shown. Collections other than strings are skipped,
            // and engine objects print by name, so a Rigidbody prints as "Rigidbody
            // constraints=FreezeAll".
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => (f.Name, value: f.GetValue(c)))
                .Where(f => !(f.value is IEnumerable) || f.value is string)
                .Select(f => $" {f.Name}={(f.value is UnityEngine.Object u ? u.name : f.value)}");
            Console.WriteLine(c.GetType().Name + string.Concat(fields));
        }
    }
}
