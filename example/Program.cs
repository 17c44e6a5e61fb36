// The start: plays the engine's part. Loads the Preloader scene, then takes one command a line and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Preloader");
        // Two seconds of frames run before the first print, giving the Preloader scene's
        // components time to start before the screen is shown.
        Engine.Run(2f);
        Console.WriteLine(Show());
        string line;
        // The loop ends when Engine.quit is set or input runs out, since ReadLine returns null at
        // end of input.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // RemoveEmptyEntries drops blanks from repeated spaces, so a blank line gives no words
            // and Command just returns the screen.
            Console.WriteLine(Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)));
        }
    }

    /// <summary>Runs one typed command and a moment of frames after it, then returns the screen.</summary>
    public static string Command(string[] words)
    {
        if (words.Length == 0) return Show();
        switch (words[0])
        {
            case "click":
                // The name is every word after click rejoined with single spaces, so a name
                // containing spaces such as Main Camera still matches.
                if (!Engine.Click(string.Join(" ", words.Skip(1)))) return "no active, interactable button or toggle named " + string.Join(" ", words.Skip(1));
                break;
            case "key":
                Engine.Key(Enum.Parse<KeyCode>(words[1], true));
                break;
            case "swipe":
                float[] p = words.Skip(1).Select(float.Parse).ToArray();
                Engine.Swipe(new Vector2(p[0], p[1]), new Vector2(p[2], p[3]));
                break;
            case "wait":
                Engine.Run(float.Parse(words[1]));
                // wait returns here instead of breaking, so it runs only the requested time,
                // without the extra half second other commands get.
                return Show();
            case "pause":
            case "resume":
                // Both messages go out for either command: pause sends focus false then pause
                // true, resume sends focus true then pause false.
                Engine.Send("OnApplicationFocus", words[0] == "resume");
                Engine.Send("OnApplicationPause", words[0] == "pause");
                break;
            case "offline":
            case "online":
                Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                break;
            default:
                return "commands: click NAME, key KEYCODE, swipe X1 Y1 X2 Y2, wait SECONDS, pause, resume, offline, online";
        }
        Engine.Run(0.5f);
        return Show();
    }

    /// <summary>The current page, then every active object that shows something, indented by depth.</summary>
    public static string Show()
    {
        // Until a UIServer.main exists, as it does once the Gameplay scene is built, the header
        // falls back to Preloader.
        var screen = new System.Text.StringBuilder("== " + (UIServer.main ? UIServer.main.currentVisiblePage : "Preloader") + " ==\n");
        foreach (GameObject root in Engine.Roots()) Show(root.transform, 0, screen);
        return screen.ToString();
    }

    static void Show(Transform t, int depth, System.Text.StringBuilder screen)
    {
        // Returning here also skips every descendant, so a hidden page or one scaled to zero width
        // hides all its children.
        if (!t.gameObject.activeSelf || t.localScale.x == 0f) return;
        // The first matching component wins, so an object with both Image and Button, as every
        // object made by Press has, prints once as a button, for example [PlayButton], or
        // [PlayButton] (off) when not interactable.
        string shown = t.GetComponent<Toggle>() is Toggle toggle ? "[" + (toggle.isOn ? "x" : " ") + "] " + t.name + (toggle.interactable ? "" : " (off)")
            : t.GetComponent<Button>() is Button button ? "[" + t.name + "]" + (button.interactable ? "" : " (off)")
            : t.GetComponent<Text>() is Text text ? t.name + ": \"" + text.text + "\""
            : t.GetComponent<Image>() is Image image ? t.name + ": <" + (image.overrideSprite ?? image.sprite)?.name + ">"
            : null;
        if (shown != null) screen.Append(new string(' ', depth * 2)).Append(shown).Append('\n');
        foreach (Transform child in t) Show(child, depth + 1, screen);
    }
}
