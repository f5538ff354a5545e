// The host: does Unity's part for the game's scripts. It registers the scene builders, loads the
// menu, and plays a person's taps, typed one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Setup()
    {
        Application.bundleIdentifier = "com.alphaappsco.carderby";
        SceneManager.RegisterBuilder("menu", MenuScene.Build);
        SceneManager.RegisterBuilder("loading", LoadingScene.Build);
        SceneManager.RegisterBuilder("game", GameScene.Build);
        Engine.LoadFirstScene("menu");
    }

    /// <summary>
    /// Plays each line until quit or the end of input; then the application quits.
    /// </summary>
    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Execute(line));
        }
        Engine.Quit();
    }

    /// <summary>
    /// One typed action; returns the answer to show.
    /// </summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        if (words.Length == 0) return "";
        if (words[0] == "show" && words.Length == 1) return Show();
        if (words[0] == "wait" && words.Length == 2 && TryParse(words[1], out seconds))
        {
            Engine.Run(seconds);
            return "waited " + words[1] + " s";
        }
        if (words[0] == "tap" && words.Length == 2) return Tap(words[1]);
        if (words[0] == "hold" && words.Length == 3 && TryParse(words[2], out seconds)) return Hold(words[1], seconds);
        return "unknown command: " + line.Trim() + " (tap NAME, hold NAME SECONDS, wait SECONDS, show, quit)";
    }

    static bool TryParse(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= 0;
    }

    static GameObject Find(string name, out string problem)
    {
        GameObject[] named = ((GameObject[])UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject))).Where(g => g.name == name).ToArray();
        GameObject go = named.FirstOrDefault(g => g.activeInHierarchy);
        problem = go != null ? null : named.Length > 0 ? name + " is hidden" : "no " + name + " on the screen";
        return go;
    }

    static string Tap(string name)
    {
        string problem;
        GameObject go = Find(name, out problem);
        if (go == null) return problem;
        Button button = go.GetComponent<Button>();
        if (button == null) return name + " is not a button";
        if (!button.interactable) return name + " is locked";
        button.onClick.Invoke();
        Engine.Frame();
        return "tapped " + name;
    }

    static string Hold(string name, float seconds)
    {
        string problem;
        GameObject go = Find(name, out problem);
        if (go == null) return problem;
        IPointerDownHandler[] downs = go.GetComponents<IPointerDownHandler>();
        if (downs.Length == 0) return name + " cannot be held";
        foreach (IPointerDownHandler d in downs) d.OnPointerDown(new PointerEventData());
        Engine.Run(seconds);
        foreach (IPointerUpHandler u in go.GetComponents<IPointerUpHandler>()) u.OnPointerUp(new PointerEventData());
        Engine.Frame();
        return "held " + name + " for " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
    }

    /// <summary>
    /// The screen: the scene's name, then each active text, button and slider in order.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder("scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in ((GameObject[])UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject))).Where(g => g.transform.parent == null))
        {
            foreach (MonoBehaviour m in root.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!m.gameObject.activeInHierarchy) continue;
                if (m is Text && ((Text)m).text != "") screen.Append("\n  text " + m.name + ": " + ((Text)m).text);
                if (m is Button) screen.Append("\n  button " + m.name + (((Button)m).interactable ? "" : " (locked)"));
                if (m is Slider) screen.Append("\n  slider " + m.name + ": " + ((Slider)m).value.ToString("0.00", CultureInfo.InvariantCulture));
            }
        }
        return screen.ToString();
    }
}
