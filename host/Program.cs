// The host's part in a short example: starts the game as Unity's first scene would, runs frames,
// feeds a player's input and shows the screen. One command a line on standard input:
//   wait SECONDS | click PATH | swipe left|right|up|down | key KEYCODE | type PATH TEXT | screen
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Start runs once, then commands are read one per line until input ends. An exception from a
    /// bad command ends the loop.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// The object that Unity's first scene would carry.
    /// </summary>
    public static void Start()
    {
        // One frame is stepped after the component is added, before any command is read.
        new GameObject("GameInterface").AddComponent<GameInterface>();
        EngineLoop.Step();
    }

    public static void Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return;
        }
        Console.WriteLine("> " + line);
        // Splitting stops at three parts, so the third part keeps the rest of the line, spaces
        // included: "type A/B hello world" gives text "hello world". The line is non-empty here,
        // so parts[0] always exists.
        string[] parts = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        // Every command except screen needs an argument.
        if (parts.Length < 2 && parts[0] != "screen")
        {
            Console.WriteLine(parts[0] + ": missing argument");
            return;
        }
        switch (parts[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse on any locale; text that is not a number
                // throws.
                EngineLoop.Run(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "click":
                // The path is everything after "click ", which is 6 characters, so unlike the
                // split parts it may contain spaces.
                Click(line.Substring(6).Trim());
                break;
            case "swipe":
                Swipe(parts[1]);
                break;
            case "key":
                // Names match KeyCode members ignoring case; an unknown name throws.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true));
                EngineLoop.Step();
                break;
            case "type":
                Type(parts[1], parts.Length > 2 ? parts[2] : "");
                break;
            case "screen":
                Console.WriteLine(EngineLoop.PrintScreen());
                break;
            default:
                Console.WriteLine("unknown command: " + parts[0]);
                break;
        }
    }

    /// <summary>
    /// Each '/' segment is looked up under the previous one, starting from UIRoot. After one miss,
    /// target stays null, and an object that is inactive in the hierarchy counts as missing.
    /// </summary>
    public static GameObject FindUI(string path)
    {
        Transform target = UIManager.Instance.pRoot.transform;
        foreach (string part in path.Split('/'))
        {
            target = target != null ? FindChild(target, part) : null;
        }
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            Console.WriteLine("no active UI object " + path);
            return null;
        }
        return target.gameObject;
    }

    /// <summary>
    /// A child by name, as Transform.Find; "Name#N" is the N-th active child of that name, as the screen lists them.
    /// </summary>
    static Transform FindChild(Transform parent, string part)
    {
        // Only a number after the last '#' selects by count: "Item#2" is the second active child
        // named Item, while "Item#x" is passed whole to Find.
        int hash = part.LastIndexOf('#'), n;
        if (hash < 0 || !int.TryParse(part.Substring(hash + 1), out n))
        {
            return parent.Find(part);
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            // n counts down on each active match; if n starts at 0 or below it never reaches 0,
            // and null is returned.
            if (child.name == part.Substring(0, hash) && child.gameObject.activeSelf && --n == 0)
            {
                return child;
            }
        }
        return null;
    }

    public static void Click(string path)
    {
        GameObject go = FindUI(path);
        if (go != null)
        {
            PointerInput.Click(go);
            EngineLoop.Step();
        }
    }

    public static void Swipe(string direction)
    {
        // Every swipe starts at the same point and moves 200 units. An unknown direction gives a
        // drag of zero length.
        Vector2 from = new Vector2(640, 360);
        Vector2 to = from;
        switch (direction)
        {
            case "left": to.x -= 200; break;
            case "right": to.x += 200; break;
            case "up": to.y += 200; break;
            case "down": to.y -= 200; break;
        }
        // The whole gesture goes to the first pointer-down handler in FindObjectsOfType's order,
        // and no other handler receives it.
        foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (behaviour is IPointerDownHandler)
            {
                PointerInput.Down(behaviour.gameObject, from);
                PointerInput.Drag(behaviour.gameObject, to);
                PointerInput.Up(behaviour.gameObject, to);
                EngineLoop.Step();
                return;
            }
        }
        Console.WriteLine("nothing receives swipes here");
    }

    public static void Type(string path, string text)
    {
        GameObject go = FindUI(path);
        // Without an InputField the text is dropped silently; no frame is stepped.
        InputField field = go != null ? go.GetComponent<InputField>() : null;
        if (field != null)
        {
            field.text = text;
            EngineLoop.Step();
        }
    }
}
