// The example host: starts the game at the Loading scene (or at the scene named as its argument) and runs it from
// commands typed one a line, printing the game's log and each scene that opens. Ends at the end of its input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string usage = "commands: tap NAME | tap X Y | hold NAME [NAME ...] SECONDS | key KEY | tilt X | wait SECONDS | hit A B | answer yes|no | show NAME | prefs";

    public static void Main(string[] args)
    {
        Console.WriteLine(usage);
        try { Scenes.Start(args.Length > 0 ? args[0] : "Loading"); }
        catch (KeyNotFoundException)
        {
            Console.WriteLine("?? no scene named " + args[0]);
            return;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("?? " + e.Message); }
        }
    }

    public static void Do(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        Console.WriteLine("> " + string.Join(" ", w));
        switch (w[0])
        {
            case "tap":
                Engine.TouchDown(0, w.Length == 3 ? new Vector2(Number(w[1]), Number(w[2])) : Spot(w[1]));
                Engine.Frame(Engine.FrameTime);
                Engine.TouchUp(0);
                Engine.Frame(Engine.FrameTime);
                break;
            case "hold":
                for (int i = 1; i < w.Length - 1; i++) Engine.TouchDown(i - 1, Spot(w[i]));
                Engine.Run(Number(w[w.Length - 1]));
                for (int i = 1; i < w.Length - 1; i++) Engine.TouchUp(i - 1);
                Engine.Frame(Engine.FrameTime);
                break;
            case "key":
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                Engine.Frame(Engine.FrameTime);
                break;
            case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
            case "wait": Engine.Run(Number(w[1])); break;
            case "hit": Engine.Contact(Find(w[1]), Find(w[2])); break;
            case "answer": MobileNativeDialog.Answer(w[1] == "yes" ? MNDialogResult.YES : MNDialogResult.NO); break;
            case "show": Show(Find(w[1])); break;
            case "prefs": foreach (var pref in Engine.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value); break;
            default: Console.WriteLine(usage); break;
        }
    }

    // An active object of that name if there is one, else an inactive one.
    public static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        foreach (GameObject go in Engine.Objects) if (!found && go.name == name) found = go;
        if (!found) throw new ArgumentException("no object named " + name);
        return found;
    }

    // Where a finger taps the object: the middle of its GUITexture, else its place on the screen.
    static Vector2 Spot(string name)
    {
        GameObject go = Find(name);
        if (!go.guiTexture) return go.transform.position;
        Rect r = go.guiTexture.GetScreenRect();
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    static void Show(GameObject go)
    {
        GUIElement element = go.GetComponent<GUIElement>();
        string text = go.GetComponent<GUIText>() ? go.GetComponent<GUIText>().text : go.GetComponent<TextMesh>() ? go.GetComponent<TextMesh>().text : "";
        Console.WriteLine(go.name + ": active=" + go.activeInHierarchy + " enabled=" + (!element || element.enabled) + " position=" + go.transform.position
            + (go.guiTexture ? " alpha=" + go.guiTexture.color.a : "") + " text=" + text);
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
