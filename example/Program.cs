/*
 * Drives the game from the console. Main starts it on the screen size from its first argument,
 * then passes each input line to Command until input ends. Command splits a line into a verb and a
 * name and looks the name up with Engine.Find. It then sends the name on to Engine.Run,
 * Engine.Click or Show, and prints a message for anything it cannot act on.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: sets the screen, registers the scene loader, loads MainScreen and plays the game
/// from typed commands, one a line: click NAME, wait SECONDS, show NAME.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the screen is portrait 1080 by 1920.
        Start(args.Length > 0 ? args[0] : "1080x1920");
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Starts the game on a screen given as WIDTHxHEIGHT.</summary>
    public static void Start(string screen)
    {
        // For "720x1280" width is 720 and height 1280; anything without a number on each side of
        // the x makes int.Parse or the index throw.
        string[] size = screen.Split('x');
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
        Engine.Loader = Scenes.Build;
        Engine.Load("MainScreen");
    }

    public static void Command(string line)
    {
        // Splitting into at most two words keeps names with spaces whole: "click Main Camera"
        // gives verb "click" and name "Main Camera".
        string[] words = line.Trim().Split(' ', 2);
        string verb = words[0];
        // Only click passes true, which matches the "active" wording of the message below.
        GameObject target = words.Length == 2 ? Engine.Find(words[1], verb == "click") : null;
        // The invariant culture makes "0.5" parse the same in every locale; a wait without a
        // number falls through to the unknown-command message.
        if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Engine.Run(seconds);
        else if ((verb == "click" || verb == "show") && words.Length == 2 && target == null)
            Console.WriteLine("No " + (verb == "click" ? "active " : "") + "object is named " + words[1]);
        else if (verb == "click" && target != null)
        {
            if (!Engine.Click(target))
                Console.WriteLine(words[1] + " takes no taps now");
        }
        else if (verb == "show" && target != null)
            Console.WriteLine(Show(target));
        else
            Console.WriteLine("Unknown command: " + line + " (click NAME, wait SECONDS, show NAME)");
    }

    public static string Show(GameObject target)
    {
        // Builds one line such as "Play active=true pos=..." and then appends a text and a sprite
        // part only for the components the object has.
        string shown = target.name + " active=" + (target.activeInHierarchy ? "true" : "false") + " pos=" + target.transform.position;
        TextMesh text = target.GetComponent<TextMesh>();
        if (text != null)
            shown += " text=\"" + text.text?.Replace("\n", "\\n") + "\"";
        SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
        if (sprite != null)
            shown += " sprite=" + sprite.sprite?.name + " color=" + sprite.color;
        return shown;
    }
}
