/*
 * Runs one typed command line at a time against the running game. Execute splits the line into
 * words, checks the named objects through Host.Find, then dispatches to waiting, clicks,
 * held-button callbacks, input axes, physics contacts, moves, drags and inspection. Click and Drag
 * follow the UI event rules on the found objects. press and release reach the callbacks that
 * Build.Hold stored in Build.Pointer under the button's name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The typed commands of the start: time, touch, physics events, and looking at the game.</summary>
public static class Commands
{
    /// <summary>A fresh start of the program, on the Splash scene.</summary>
    public static void Start()
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("Splash");
    }

    public static void Execute(string line)
    {
        // Empty entries are dropped, so repeated spaces between words are ignored.
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // show and click take one object name that may contain spaces, so the words after the
        // command are joined back: "click Play Button" becomes ["click", "Play Button"].
        if (w.Length > 2 && (w[0] == "show" || w[0] == "click"))
            w = new[] { w[0], string.Join(" ", w, 1, w.Length - 1) };
        GameObject g = w.Length > 1 ? Host.Find(w[1]) : null;
        // Only the words that name objects are checked: two for enter, hit and drag, one
        // otherwise, so move's coordinates are never looked up. wait, nofill and axis take no
        // object name, so their result is ignored below.
        string missing = w.Skip(1).Take(w[0] == "enter" || w[0] == "hit" || w[0] == "drag" ? 2 : 1).FirstOrDefault(n => Host.Find(n) == null);
        if (missing != null && w[0] != "wait" && w[0] != "nofill" && w[0] != "axis")
        {
            Console.WriteLine("no object " + missing);
            return;
        }
        switch (w[0])
        {
            case "wait": Host.Run(Number(w[1])); break;
            case "click": Click(g); break;
            case "press":
            case "release":
                // A held button under an inactive parent gets neither call. Item1 is the
                // pointer-down callback and Item2 the pointer-up one, found by the exact name
                // passed to Build.Hold.
                if (g.activeInHierarchy)
                    Host.Safe(() => (w[0] == "press" ? Build.Pointer[w[1]].Item1 : Build.Pointer[w[1]].Item2)());
                break;
            case "axis": ControlFreak2.CF2Input.SetAxis(w[1], Number(w[2])); break;
            case "enter": Report(Host.Enter(g, Host.Find(w[2])), line); break;
            case "hit": Report(Host.Hit(g, Host.Find(w[2])), line); break;
            case "move": g.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
            case "drag": Drag(g, Host.Find(w[2])); break;
            case "nofill": Host.NoFill.Add(w[1]); break;
            case "show": Show(g); break;
            case "list": Console.WriteLine(string.Join(" ", Names())); break;
            case "prefs":
                Console.WriteLine("Level=" + Preferences.Instance.Level + " LevelUnlock=" + Preferences.Instance.LevelUnlock + " RateUs=" + Preferences.Instance.RateUs);
                break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on any machine locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Report(bool touched, string line)
    {
        if (!touched) Console.WriteLine("nothing happened: " + line);
    }

    static IEnumerable<string> Names()
    {
        // FindObjectsOfType skips inactive objects, so hidden panels and controls are left out of
        // the list.
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name);
    }

    /// <summary>As in Unity, a button under a CanvasGroup that is not interactable does not click.</summary>
    static void Click(GameObject g)
    {
        Button button = g.GetComponent<Button>();
        bool blocked = false;
        // Every ancestor up to the root is checked, so one non-interactable CanvasGroup anywhere
        // above the button blocks the click.
        for (Transform t = g.transform; t != null; t = t.parent)
            blocked |= t.GetComponent<CanvasGroup>() != null && !t.GetComponent<CanvasGroup>().interactable;
        if (button == null || !g.activeInHierarchy || blocked)
            Console.WriteLine("not clickable: " + g.name);
        else
            Host.Safe(button.onClick.Invoke);
    }

    /// <summary>Begin drag, drag, drop and end drag, in the event system's order.</summary>
    static void Drag(GameObject g, GameObject target)
    {
        if (!g.activeInHierarchy) return;
        // Begin-drag sees the dragged object's own position; drag, drop and end-drag see the
        // target's. The drop goes only to an active target, while end-drag always reaches the
        // dragged object.
        PointerEventData data = new PointerEventData { position = g.transform.position };
        foreach (IBeginDragHandler h in g.GetComponents<IBeginDragHandler>()) Host.Safe(() => h.OnBeginDrag(data));
        data.position = target.transform.position;
        foreach (IDragHandler h in g.GetComponents<IDragHandler>()) Host.Safe(() => h.OnDrag(data));
        if (target.activeInHierarchy)
            foreach (IDropHandler h in target.GetComponents<IDropHandler>()) Host.Safe(() => h.OnDrop(data));
        foreach (IEndDragHandler h in g.GetComponents<IEndDragHandler>()) Host.Safe(() => h.OnEndDrag(data));
    }

    /// <summary>Active state, tag, position, and the public values of simple type of each component.</summary>
    static void Show(GameObject g)
    {
        Console.WriteLine(g.name + ": active=" + g.activeInHierarchy + " tag=" + g.tag + " position=" + g.transform.position);
        foreach (Component c in g.GetComponents<Component>())
        {
            List<string> values = new List<string>();
            // Walks from the concrete type up to, but not including, Component. DeclaredOnly lists
            // each member once, at the type that declares it. Indexers and write-only properties
            // are skipped because they cannot be read without arguments.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    FieldInfo f = m as FieldInfo;
                    PropertyInfo p = m as PropertyInfo;
                    if (f != null && Simple(f.FieldType)) values.Add(f.Name + "=" + f.GetValue(c));
                    else if (p != null && p.CanRead && p.GetIndexParameters().Length == 0 && Simple(p.PropertyType)) values.Add(p.Name + "=" + p.GetValue(c));
                }
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", values));
        }
    }

    static bool Simple(Type t)
    {
        return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Vector2);
    }
}
