// The stand-in player (the host's part that Unity's player does): it makes the main camera, opens the first
// screen ("Prefabs/Loading"), runs frames at 60 a second and reads typed commands from standard input:
// wait S, click NAME, tap NAME, show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

[assembly: InternalsVisibleTo("Games.Tests")]

static class Player
{
    static void Main()
    {
        PlayerPrefs.Open("PlayerPrefs.txt");
        Begin();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Command(line);
    }

    internal static void Begin()
    {
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Loading"));
    }

    internal static void Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                // The frames run back to back, S × 60 of them, with no real time passing between
                // them.
                for (int n = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 60); n > 0 && !Application.quit; n--) Frame();
                break;
            case "click":
                var button = Find<Button>(name);
                if (button == null) { Console.WriteLine("no button " + name + " on screen"); break; }
                if (button.interactable) button.onClick.Invoke();
                else Console.WriteLine(name + " is disabled");
                Frame();
                break;
            case "tap":
                Input.touched = Find<Collider>(name);
                if (Input.touched == null) { Console.WriteLine("nothing named " + name + " to tap"); break; }
                Input.pressed = true;
                Frame();
                Input.pressed = false;
                Input.released = true;
                Frame();
                Input.released = false;
                Input.touched = null;
                break;
            case "show":
                foreach (var shown in Show()) Console.WriteLine(shown);
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command " + words[0] + " (wait S, click NAME, tap NAME, show, quit)");
                break;
        }
    }

    // Start runs once before a script's first Update; Update runs while its object is active in the hierarchy.
    internal static void Frame()
    {
        Time.frameCount++;
        var objects = GameObject.scene.ToList();
        foreach (var m in Scripts(objects)) m.Call("Start", ref m.started);
        // Only Start and Update are called, and a script has no enabled flag to skip it; Unity
        // also calls OnEnable, LateUpdate and others, and skips disabled scripts.
        foreach (var m in Scripts(objects)) if (m.started) m.Call("Update");
        GameObject.EndFrame();
    }

    static IEnumerable<MonoBehaviour> Scripts(List<GameObject> objects) =>
        objects.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

    internal static T Find<T>(string name) where T : Component =>
        GameObject.scene.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    internal static IEnumerable<string> Show()
    {
        foreach (var g in GameObject.scene.Where(g => g.activeInHierarchy).ToList())
            foreach (var c in g.components)
            {
                string value = c is Text t ? t.text : c is TextMesh m ? m.text
                    : c is Image i && (i.sprite != null || g.GetComponent<Button>() == null) ? (i.sprite != null ? i.sprite.name : "image") + Tint(i.color)
                    : c is Button b ? (b.interactable ? "button" : "button, disabled") : "";
                if (!string.IsNullOrEmpty(value)) yield return Path(g) + ": " + value.Replace("\n", "\\n");
            }
    }

    static string Tint(Color c) => c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? ""
        : string.Format(CultureInfo.InvariantCulture, " ({0}, {1}, {2}, {3})", c.r, c.g, c.b, c.a);

    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
}
