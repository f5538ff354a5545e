// Small helpers for the scene builders: objects, texts and buttons laid out as a scene file would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
    public static GameObject Object(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        return Object(name, parent).AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Button Button(string name, Transform parent, Action onClick = null)
    {
        GameObject go = Object(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    public static Slider Slider(string name, Transform parent)
    {
        return Add<Slider>(name, parent);
    }

    public static Mesh Mesh(string name)
    {
        return new Mesh { name = name };
    }
}
