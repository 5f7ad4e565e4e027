/*
 * Drives the game from text: starts the first scene, then reads commands from standard input until
 * it ends, runs each one and prints the visible state. A line's first word picks the event and the
 * rest name objects or values. The frames command advances frames directly, while every other
 * event goes through EngineHost.Input into Run.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads the first scene, then reads a player's events from standard input, one a line,
/// and after each prints what the player would see.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines whose first word starts with # are skipped with no echo or
            // output.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // E.g. "frames 3" calls GameScene.Frame three times; a count of 0 or less runs none.
            if (words[0] == "frames")
                for (int i = int.Parse(words[1]); i > 0; i--) GameScene.Frame();
            else EngineHost.Input(() => Run(words));
            Show();
        }
    }

    /// <summary>An event from the player, delivered inside a frame.</summary>
    static void Run(string[] words)
    {
        // GameObject.Find only sees active objects, so buttons on hidden panels report as not
        // found.
        GameObject target = GameObject.Find(words[1]);
        if (target == null)
        {
            Console.WriteLine("no active object " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "click": target.SendMessage("OnClick"); break;
            case "press": target.SendMessage("OnPress", true); break;
            case "set": Set(target, words[2]); break;
            case "enter":
                GameObject other = GameObject.Find(words[2]);
                if (other == null) Console.WriteLine("no active object " + words[2]);
                else if (!GameScene.Enter(target, other)) Console.WriteLine("no contact");
                break;
            default: Console.WriteLine("unknown event " + words[0]); break;
        }
    }

    /// <summary>The widget on the object takes the value, as a tap would.</summary>
    static void Set(GameObject target, string value)
    {
        // A toggle wins over a slider or popup on the same object. bool.Parse takes true or false
        // in any case, and the slider value uses the invariant culture, so 0.5 parses the same on
        // every locale. An object with none of the three is left unchanged.
        if (target.GetComponent<UIToggle>() != null) target.GetComponent<UIToggle>().value = bool.Parse(value);
        else if (target.GetComponent<UISlider>() != null) target.GetComponent<UISlider>().value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (target.GetComponent<UIPopupList>() != null) target.GetComponent<UIPopupList>().value = value;
    }

    static void Show()
    {
        // Every active label as name=text, separated by two spaces.
        string labels = string.Join("  ", UnityEngine.Object.FindObjectsOfType<UILabel>().Select(l => l.gameObject.name + "=" + l.text));
        LevelHandler level = LevelHandler.instace;
        // Level state, car z to one decimal (12.345 prints 12.3) and blade state appear only while
        // a LevelHandler exists.
        Console.WriteLine("  scene " + SceneManager.GetActiveScene().name + " | " + (level == null ? "" : level.en_LevelHandlerState
            + " | car z " + level.m_CarHandler.transform.position.z.ToString("F1", CultureInfo.InvariantCulture)
            + " | blade " + level.m_CarHandler.en_BullBladeState));
        Console.WriteLine("  " + labels);
    }
}
