using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's input, one command a line (see README): runs frames and passes touches, keys and
/// clicks in, as the device and the engine would.
/// </summary>
public static class Commands
{
    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
    }

    static void Touch(TouchPhase phase, Vector2 at, GameObject ui = null, float dx = 0)
    {
        Input.touches.Add(new Touch { phase = phase, position = at, deltaPosition = new Vector2(dx, 0), deltaTime = Time.deltaTime, ui = ui });
        Engine.Frame();
    }

    /// <summary>An object by hierarchy path from a root, inactive ones too.</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        foreach (var root in Engine.roots.ToArray())
            if (root.name == parts[0])
            {
                if (parts.Length == 1) return root;
                var t = root.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
        return null;
    }

    public static void Run(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string arg = w.Length > 1 ? w[1].Trim() : null;
        GameObject go = arg == null ? null : Find(arg);
        switch (w[0])
        {
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float s):
                Frames((int)Math.Round(s / Time.deltaTime));
                break;
            case "tap" when go != null:
            case "hold" when go != null:
                Vector2 at = Camera.main.WorldToScreenPoint(go.transform.position);
                Touch(TouchPhase.Began, at);
                for (int i = 0; w[0] == "hold" && i < 48; i++) Touch(TouchPhase.Stationary, at);
                Touch(TouchPhase.Ended, at);
                break;
            case "click" when go != null:
                var button = go.GetComponent<Button>();
                if (button == null) Console.WriteLine(arg + " is not a button");
                else if (!go.activeInHierarchy) Console.WriteLine(arg + " is not shown");
                else if (!button.enabled) Console.WriteLine(arg + " is disabled");
                else
                {
                    Vector2 p = Camera.main.WorldToScreenPoint(go.transform.position);
                    Touch(TouchPhase.Began, p, go);
                    Touch(TouchPhase.Ended, p, go);
                }
                break;
            case "slide":
                int cut = arg == null ? -1 : arg.LastIndexOf(' ');
                var slider = cut < 0 ? null : Find(arg.Substring(0, cut))?.GetComponent<Slider>();
                if (slider != null && float.TryParse(arg.Substring(cut + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) slider.value = v;
                else Console.WriteLine("no slider or value: " + line);
                break;
            case "swipe" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float dx):
                var top = new Vector2(640, 700);
                Touch(TouchPhase.Began, top);
                Touch(TouchPhase.Moved, top, null, dx);
                Touch(TouchPhase.Ended, top, null, dx);
                break;
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Input.keys.Add(key);
                Engine.Frame();
                break;
            case "mouse" when int.TryParse(arg, out int b):
                Input.mouseButtons.Add(b);
                Engine.Frame();
                break;
            case "pause":
                Engine.Broadcast("OnApplicationPause");
                break;
            case "show":
                if (arg == null) foreach (var r in Engine.roots.ToArray()) Show(r, "");
                else if (go != null) Show(go, "");
                else Console.WriteLine("no object at " + arg);
                break;
            default:
                Console.WriteLine("bad command or path: " + line);
                break;
        }
    }

    /// <summary>The screen: active objects with their texts, colours, sprites, slider values and disabled buttons.</summary>
    static void Show(GameObject go, string indent)
    {
        if (!go.activeInHierarchy) return;
        string s = indent + go.name;
        if (go.GetComponent<BoxCollider>() != null) s += " at " + go.transform.position;
        if (go.GetComponent<Text>() is Text t) s += " \"" + t.text?.Replace("\n", "\\n") + "\"";
        if (go.GetComponent<Image>() is Image i) s += " " + i.color + (i.sprite != null ? " sprite " + i.sprite.name : "");
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.sprite != null) s += " sprite " + r.sprite.name;
        if (go.GetComponent<Slider>() is Slider sl) s += " value " + sl.value.ToString("0.##", CultureInfo.InvariantCulture);
        if (go.GetComponent<Button>() is Button b && !b.enabled) s += " [disabled]";
        Console.WriteLine(s);
        for (int c = 0; c < go.transform.childCount; c++) Show(go.transform.GetChild(c).gameObject, indent + "  ");
    }
}
