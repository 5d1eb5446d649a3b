using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers that make a scene's objects as the editor's scene file would: named objects,
/// UI objects, buttons wired to their onClick, triggers.
/// </summary>
public static class Build
{
    /// <summary>On-screen buttons held down and let go (pointer-down / pointer-up), by name.</summary>
    public static readonly Dictionary<string, Tuple<UnityAction, UnityAction>> Pointer = new Dictionary<string, Tuple<UnityAction, UnityAction>>();

    public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    public static GameObject Inactive(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = Obj(name, parent, x, y, z);
        g.SetActive(false);
        return g;
    }

    public static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }

    public static GameObject UI(string name, Transform parent, bool active = true)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    public static Text Text(string name, Transform parent) { return UI(name, parent).AddComponent<Text>(); }

    public static GameObject Button(string name, Transform parent, UnityAction click)
    {
        GameObject g = UI(name, parent);
        g.AddComponent<Image>();
        g.AddComponent<Button>().onClick.AddListener(click);
        return g;
    }

    /// <summary>A button held down and let go, like the pallet jack's lift buttons.</summary>
    public static GameObject Hold(string name, Transform parent, UnityAction down, UnityAction up)
    {
        Pointer[name] = Tuple.Create(down, up);
        GameObject g = UI(name, parent);
        g.AddComponent<Image>();
        return g;
    }

    /// <summary>An object with an enabled trigger collider.</summary>
    public static GameObject Trigger(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = Obj(name, parent, x, y, z);
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    /// <summary>An object with a box collider and the tag, as a load or a vehicle part.</summary>
    public static GameObject Body(string name, Transform parent, string tag, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = Obj(name, parent, x, y, z);
        g.tag = tag;
        g.AddComponent<BoxCollider>();
        return g;
    }

    /// <summary>A dialog panel as the scripts read it: panel / Frame / Content / buttons.</summary>
    public static Transform Panel(string name, Transform parent, bool active = false)
    {
        GameObject panel = UI(name, parent, active);
        panel.AddComponent<CanvasGroup>();
        return UI(name + ".Content", UI(name + ".Frame", panel.transform).transform).transform;
    }

    public static Transform[] Points(string prefix, Transform parent, int count, float x = 0, float y = 0, float z = 0)
    {
        Transform[] points = new Transform[count];
        for (int i = 0; i < count; i++)
            points[i] = Obj(prefix + (i + 1), parent, x + i, y, z).transform;
        return points;
    }
}
