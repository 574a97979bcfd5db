// The start: builds the word-factory scene, then plays it from typed commands on standard input, one
// a line, standing in for the player's devices and the screen (README.md lists them). Debug output
// goes to the console as it comes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host.echo = true;
        WordFactoryScene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            foreach (string output in Execute(line))
            {
                Console.WriteLine(output);
            }
        }
    }

    /// <summary>Runs one command; returns what it shows. Every command but axis, wait and look is one frame (choose: two).</summary>
    public static List<string> Execute(string line)
    {
        var output = new List<string>();
        string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return output;
        }
        if (Host.echo)
        {
            Console.WriteLine("> " + line.Trim());
        }
        string rest = string.Join(" ", words, 1, words.Length - 1);
        switch (words[0])
        {
            case "wait":
                Host.Run(Number(words[1]));
                return output;
            case "key":
                Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "axis":
                // The name may have spaces ("Mouse ScrollWheel"); the value is last.
                Host.SetAxis(string.Join(" ", words, 1, words.Length - 2), Number(words[words.Length - 1]));
                return output;
            case "pointer":
                Host.SetMousePosition(new Vector3(Number(words[1]), Number(words[2]), 0f));
                break;
            case "floor":
                Host.SetMousePosition(Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), 0f, Number(words[2]))));
                break;
            case "at":
                Host.SetMousePosition(Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))));
                break;
            case "click":
                Host.Click();
                break;
            case "press":
                Press(words[1], words.Length > 2 ? int.Parse(words[2]) : 1, output);
                break;
            case "choose":
                // A frame for the hand to reach the option: a dropdown opened by the last command
                // takes its listeners at its first frame.
                Host.Step();
                Choose(rest, output);
                break;
            case "look":
                Look(rest, output);
                return output;
            default:
                output.Add("unknown command: " + words[0]);
                return output;
        }
        Host.Step();
        return output;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // The n-th active UI Button of that name is clicked.
    static void Press(string name, int n, List<string> output)
    {
        List<Button> found = new List<Button>(UnityEngine.Object.FindObjectsOfType<Button>()).FindAll(b => b.name == name);
        if (n < 1 || n > found.Count)
        {
            output.Add(string.Format("no button {0} number {1} (there are {2})", name, n, found.Count));
            return;
        }
        found[n - 1].onClick.Invoke();
    }

    // Picks an open dropdown's option by index or by its text without tags ("a" matches "a: -$5").
    static void Choose(string option, List<string> output)
    {
        TMP_Dropdown[] dropdowns = UnityEngine.Object.FindObjectsOfType<TMP_Dropdown>();
        if (dropdowns.Length == 0)
        {
            output.Add("no dropdown is open");
            return;
        }
        TMP_Dropdown dropdown = dropdowns[0];
        int index;
        if (!int.TryParse(option, out index))
        {
            index = dropdown.options.FindIndex(o => Plain(o.text) == option || Plain(o.text).StartsWith(option + ":"));
        }
        if (index < 0 || index >= dropdown.options.Count)
        {
            output.Add("no option " + option);
            return;
        }
        dropdown.value = index;
    }

    // Each active object: its path, position and text.
    static void Look(string filter, List<string> output)
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string path = t.name;
            for (Transform p = t.parent; p != null; p = p.parent)
            {
                path = p.name + "/" + path;
            }
            if (!path.Contains(filter))
            {
                continue;
            }
            TMP_Text text = t.GetComponent<TMP_Text>();
            Vector3 at = t.position;
            output.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}){4}", path, at.x, at.y, at.z,
                text != null ? " \"" + text.text.Replace("\n", "\\n") + "\"" : ""));
        }
    }

    static string Plain(string text)
    {
        return Regex.Replace(text, "<[^>]*>", "");
    }
}
