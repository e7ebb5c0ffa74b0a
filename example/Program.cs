// The start: does the host's part of Unity. It builds a scene in code (named objects, src/'s behaviours
// attached, fields wired as the Unity scene would, art as blank placeholders), then runs the frame loop
// on the input commands read from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument picks the scene; with none given, the dragon scene loads.
        Load(args.Length > 0 ? args[0] : "dragon");
        string line;
        // The loop ends when a script sets Engine.quit or when standard input runs out.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
            }
        }
    }

    // Builds the scene and runs its first frame; the scripts' static fields start afresh, as on Play.
    public static void Load(string scene)
    {
        Engine.Load();
        // Every static field in the scripts' assembly goes back to zero or null, not to its
        // initializer. Consts and readonly fields are left as they are.
        foreach (var field in typeof(s_gui_manager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        if (scene == "dragon") Scenes.Dragon();
        else if (scene == "spider") Scenes.Spider();
        else if (scene == "textbox") Scenes.TextBox();
        else throw new ArgumentException("no scene " + scene + ": dragon, spider or textbox");
        Engine.Frame();
    }

    // One command: each runs one frame, wait runs as many as its seconds take.
    public static void Run(string line)
    {
        var word = line.Split(' ');
        float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
        GameObject Named() => GameObject.Find(word[1]) ?? throw new ArgumentException("no object " + word[1]);
        switch (word[0])
        {
            case "click": Engine.click = new Vector2(Number(1), Number(2)); break;
            case "touch": Engine.touch = new Vector2(Number(1), Number(2)); break;
            // Everything after "type " (five characters) is kept, spaces included.
            case "type": Engine.typed = line.Substring(5); break;
            // An unknown key name throws ArgumentException, which is reported as a bad command.
            case "key": Engine.key = Enum.Parse<KeyCode>(word[1]); break;
            case "show":
            case "hide":
                foreach (Renderer r in Named().transform.GetComponentsInChildren(typeof(Renderer))) r.enabled = word[0] == "show";
                break;
            case "move": Named().transform.position = new Vector3(Number(2), Number(3), Number(4)); break;
            case "scale": Named().transform.localScale = new Vector3(Number(2), Number(3), Number(4)); break;
            case "look": Console.WriteLine(Describe(Named())); break;
            case "wait":
                // The frame count is seconds divided by deltaTime, rounded. "wait 0" runs no
                // frame, quitting stops the loop early, and no extra frame follows.
                for (int frames = (int)Math.Round(Number(1) / Time.deltaTime); frames > 0 && !Engine.quit; frames--) Engine.Frame();
                return;
            // A blank line runs no frame.
            case "": return;
            default: throw new ArgumentException("unknown command");
        }
        Engine.Frame();
    }

    // The object's pose and the state of its components that the scripts change.
    public static string Describe(GameObject g)
    {
        var t = g.transform;
        return g.name + ": position " + t.position + " euler " + t.localEulerAngles + " scale " + t.localScale
            + " parent " + (t.parent ? t.parent.gameObject.name : "none")
            + string.Concat(g.components.Where(c => c.GetType().GetMethod("ToString").DeclaringType == c.GetType()).Select(c => ", " + c));
    }
}
