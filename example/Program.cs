using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the app as Unity does: loads the scene and runs the player loop, one frame after each
/// command typed to it, and quits at the end of input.
/// </summary>
public static class App
{
    public static void Main()
    {
        Start();
        string line;
        while (PlayerLoop.running && (line = Console.ReadLine()) != null) Do(line);
        PlayerLoop.Quit();
    }

    public static void Start()
    {
        PlayerLoop.Reset();
        Scene.Build();
        PlayerLoop.Load();
        PlayerLoop.Frame();
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string name = words.Length > 1 ? words[1] : "";
        float number = 0;
        bool hasNumber = words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (PlayerLoop.paused && words[0] != "resume" && words[0] != "whistle" && words[0] != "wait")
        {
            Console.WriteLine("the app is in the background");
            return;
        }
        switch (words[0])
        {
            case "tap":
                var button = Find<Button>(name, hasNumber ? (int)number : 1);
                if (button != null && button.interactable) button.onClick.Invoke();
                else if (button != null) Console.WriteLine(name + " is not interactable");
                break;
            case "slide" when hasNumber:
                var slider = Find<Slider>(name, 1);
                if (slider != null) slider.value = number;
                break;
            case "toggle":
                var toggle = Find<Toggle>(name, 1);
                if (toggle != null) toggle.isOn = !toggle.isOn;
                break;
            case "back":
                PlayerLoop.Frame(KeyCode.Escape);
                return;
            case "wait" when words.Length == 2 && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
                for (float time = 0; time < number; time += PlayerLoop.FrameTime) PlayerLoop.Frame();
                return;
            case "whistle":
                com.solrevex.whistle.Helper.WhistleHeard();
                break;
            case "pause":
            case "resume":
                PlayerLoop.Pause(words[0] == "pause");
                break;
            case "show":
                foreach (GameObject root in PlayerLoop.Objects().Where(o => o.transform.parent == null)) Show(root, "");
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        PlayerLoop.Frame();
    }

    /// <summary>The n-th active object of that name with a T, as on the screen.</summary>
    static T Find<T>(string name, int n) where T : Selectable
    {
        T found = PlayerLoop.Objects().Where(o => o.active && o.name == name)
            .Select(o => o.GetComponent<T>()).Where(c => c != null).Skip(n - 1).FirstOrDefault();
        if (found == null) Console.WriteLine("no " + name + " on screen");
        return found;
    }

    static void Show(GameObject obj, string indent)
    {
        if (!obj.activeSelf) return;
        string line = indent + obj.name;
        var text = obj.GetComponent<Text>();
        if (text != null) line += " \"" + text.text + "\" " + text.color;
        var selectable = obj.GetComponent<Selectable>();
        if (selectable != null && !selectable.interactable) line += " (not interactable)";
        var slider = obj.GetComponent<Slider>();
        if (slider != null) line += " value " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
        var toggle = obj.GetComponent<Toggle>();
        if (toggle != null) line += toggle.isOn ? " [x]" : " [ ]";
        var image = obj.GetComponent<Image>();
        if (image != null) line += " sprite " + image.sprite.name;
        var animator = obj.GetComponent<Animator>();
        if (animator != null && animator.enabled) line += " (animating)";
        Console.WriteLine(line);
        foreach (Transform child in obj.transform) Show(child.gameObject, indent + "  ");
    }
}
