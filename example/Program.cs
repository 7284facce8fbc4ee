/*
 * Lets text commands stand in for taps. Main registers the scenes, loads scene 0 and runs one
 * frame so the scripts' Start methods have run, then Run reads lines until input ends or the game
 * quits. Each line is split into a command word and the rest, and Command turns it into a click,
 * key input, frames of waiting, aiming the bow, or a printout of the scene's visible text, its
 * buttons and the saved preferences. Time only moves on wait and key commands; click, aim, show
 * and prefs run no frame.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, where Unity would pass a player's taps to the game: reads one command a line
/// and runs frames of 1/30 s only as a command says.
/// </summary>
public static class Host
{
    public const float FrameLength = 1f / 30f;

    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        // This frame gives every active script its Start and first Update before the first command
        // arrives.
        Engine.Frame(FrameLength);
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        string line;
        // Quit is checked before each read, so once a frame sets it no further line is read.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            // Typed commands are on the screen already; piped ones are echoed.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            // Splits into at most two parts, so "key Space 0.5" gives "key" and "Space 0.5", and a
            // name containing spaces stays whole.
            string[] words = line.Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            // A bad number (float.Parse gives FormatException, also for an empty string) or an
            // unknown key name (Enum.Parse gives ArgumentException) prints "bad command"; any
            // other exception still ends the program.
            try { Command(words[0], arg); }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
    }

    static void Command(string command, string arg)
    {
        switch (command)
        {
            case "click":
                // A click runs no frame, so anything its listener starts moves on only at the next
                // wait or key command.
                if (!Click(arg)) Console.WriteLine("no button " + arg);
                break;
            case "wait":
                // Run rounds seconds over the frame length: "wait 1" runs 30 frames, "wait 0.01"
                // runs none.
                Engine.Run(Seconds(arg), FrameLength);
                break;
            case "key":
                string[] parts = arg.Split(' ');
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[0]);
                // With a duration the key stays held for that many frames and is then released;
                // "key Space 0.5" holds it for 15 frames.
                if (parts.Length > 1)
                {
                    Engine.Hold(key, true);
                    Engine.Run(Seconds(parts[1]), FrameLength);
                    Engine.Hold(key, false);
                }
                else
                {
                    // Frame clears pressed keys at its end, so a press is seen for exactly this
                    // one frame.
                    Engine.Press(key);
                    Engine.Frame(FrameLength);
                }
                break;
            case "aim":
                if (!Aim(arg)) Console.WriteLine("nothing to aim at named " + arg);
                break;
            case "show":
                Console.WriteLine("scene: " + Application.loadedLevelName);
                foreach (Text text in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t && t.enabled))
                    Console.WriteLine(text.name + ": " + text.text);
                Console.WriteLine("buttons: " + string.Join(", ", Clickable().Select(s => s.name)));
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.All)
                    Console.WriteLine(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                break;
            default:
                Console.WriteLine("commands: click NAME, wait SECONDS, key KEY [SECONDS], aim NAME, show, prefs");
                break;
        }
    }

    static float Seconds(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static Selectable[] Clickable()
    {
        // Only buttons and toggles that are interactable and whose object is active in the
        // hierarchy, so children of hidden dialogs are left out.
        return Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Selectable>())
            .Where(s => (s is Button || s is Toggle) && s.interactable).ToArray();
    }

    /// <summary>Clicks the active, interactable button or toggle with that name.</summary>
    public static bool Click(string name)
    {
        // Objects are searched in creation order, so with duplicate names the earliest created
        // wins.
        Selectable target = Clickable().FirstOrDefault(s => s.name == name);
        if (!target) return false;
        Toggle toggle = target as Toggle;
        try
        {
            if (toggle)
            {
                // The toggle is flipped before its listeners run, so they read the new state.
                toggle.isOn = !toggle.isOn;
                toggle.onValueChanged.Invoke();
            }
            else ((Button)target).onClick.Invoke();
        }
        catch (Exception e)
        {
            // A listener's exception is logged, and the click still counts as done because the
            // button was found.
            Debug.LogError(e.GetType().Name + ": " + e.Message);
        }
        return true;
    }

    /// <summary>Turns the active rig's gun toward the active object with that name.</summary>
    public static bool Aim(string name)
    {
        // The first gun on an active object; in GamePlay the horse rig is inactive, so this finds
        // the human rig's bow.
        Gun gun = Engine.Objects.Select(g => g.GetComponent<Gun>()).FirstOrDefault(g => g && g.gameObject.activeInHierarchy);
        GameObject target = GameObject.Find(name);
        if (!gun || !target) return false;
        gun.transform.LookAt(target.transform);
        return true;
    }
}
