/*
 * Reads typed commands one line at a time and turns them into host actions. Click, press and
 * release first look for a button by name among active objects, then fall back to a key, and cost
 * one frame only when something was found. Wait runs frames for the given seconds, and show prints
 * the screen without running a frame. Start must run once before any command.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's commands: click a button on screen, press or release a key or a held button, wait,
/// and show what is on screen. Each command but show runs at least one frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Each frame adds this step to game time, times Time.timeScale, so at a scale of 1 thirty
    /// frames make one second.
    /// </summary>
    public const float FrameSeconds = 1f / 30;

    public static void Start()
    {
        Scenes.Register();
        Host.Load(0);
        // This one frame lets the menu's scripts run Awake, Start and Update before the first
        // command.
        Host.Frame(FrameSeconds);
    }

    public static void Run(string line)
    {
        // The line is split at most once, so a name keeps its inner spaces: "click Level1" gives
        // the verb "click" and the name "Level1", and a blank line gives no words at all.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "":
                return;
            case "click":
            case "press":
            case "release":
                if (!Act(words[0], name))
                    return;
                Host.Frame(FrameSeconds);
                break;
            case "wait":
                if (!double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
                {
                    Console.WriteLine("wait takes seconds, such as: wait 5");
                    return;
                }
                // The frame count is rounded: "wait 1" gives 1 / (1/30) = 30 frames, while "wait
                // 0.01" rounds 0.3 to 0 and runs none. The loop stops early once the game quits.
                for (int frame = 0; frame < Math.Round(seconds / FrameSeconds) && !Host.finished; frame++)
                    Host.Frame(FrameSeconds);
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                Console.WriteLine("unknown command: " + words[0] + " (click, press, release, wait, show)");
                break;
        }
    }

    static bool Act(string verb, string name)
    {
        var button = GameObject.Find(name)?.GetComponent<Clickable>();
        // A button's own handler wins. Click needs click, while press and release need down and
        // up, which are set only on buttons built with a release action. Failing that, press and
        // release read the name as a KeyCode, and click never falls back to a key.
        if (verb == "click" && button?.click != null)
            button.click();
        else if (verb == "press" && button?.down != null)
            button.down();
        else if (verb == "release" && button?.up != null)
            button.up();
        else if (verb != "click" && Enum.TryParse(name, out KeyCode key))
        {
            if (verb == "press")
                Host.Press(key);
            else
                Host.Release(key);
        }
        else
        {
            Console.WriteLine("nothing to " + verb + " called " + name + " on screen");
            return false;
        }
        return true;
    }

    /// <summary>The scene index, then each object on screen with its text, value or sound.</summary>
    public static string Show()
    {
        // Each active object gives one line, and an object with a label, a slider and a playing
        // source gets all three in that order.
        var screen = new StringBuilder("scene " + Application.loadedLevel + "\n");
        foreach (var obj in Host.Objects)
        {
            screen.Append("  " + obj.name);
            if (obj.GetComponent<Text>() is Text label)
                screen.Append(": " + label.text);
            if (obj.GetComponent<Slider>() is Slider slider)
                screen.Append(": " + slider.value.ToString(CultureInfo.InvariantCulture));
            if (obj.GetComponent<AudioSource>() is AudioSource source && source.isPlaying)
                screen.Append(": playing");
            screen.Append('\n');
        }
        return screen.ToString();
    }
}

/// <summary>A button on screen: clicked, or held down and let go.</summary>
public class Clickable : MonoBehaviour
{
    public Action click, down, up;
}
