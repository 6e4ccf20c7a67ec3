/*
 * Runs the game as a text console on standard input and output. Start registers the scenes and
 * loads build index 0. Each input line then goes to Execute, which either clicks a named button or
 * runs engine frames, and Screen prints the loaded scene's objects after every command. Execute
 * and Screen find objects by name through Scenes.Find, so they see only what the current scene's
 * build registered. Game time moves only inside Execute; nothing runs while the host waits for
 * input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts on scene 0, reads a command a line, lets game time run and prints what
/// the screen shows. The scripts' own log goes to standard error.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        // The loop ends at end of input, when ReadLine gives null, or at a line that is "quit"
        // once trimmed. The screen is printed again after every other line, even one that only
        // produced a message.
        for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
        {
            string said = Execute(line);
            if (said != null)
            {
                Console.WriteLine(said);
            }
            Console.WriteLine(Screen());
        }
    }

    public static void Start()
    {
        // Register has to come first, because LoadScene(0) indexes the build settings that
        // Register fills; index 0 is SplashScreen.
        Scenes.Register();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Carries out one command: a click is followed by one frame, a wait by the frames of its
    /// seconds. Returns what the host has to say about it, or null.
    /// </summary>
    public static string Execute(string command)
    {
        // Runs of spaces are dropped, so "wait   2" still works. An empty or blank line gives the
        // empty name, which matches no command and gets the help text.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length == 0 ? string.Empty : words[0];
        if (name == "wait")
        {
            float seconds = 1f;
            // A missing number keeps the one-second default. The invariant culture makes "0.5"
            // parse the same way under any locale.
            if (words.Length > 1 && !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                return "wait takes a number of seconds";
            }
            // The frame count is seconds divided by the 1/32 s step, rounded: wait 0.5 runs 16
            // frames, wait 2 runs 64, and a zero or negative wait runs none.
            for (int frame = 0; frame < Math.Round(seconds / EngineLoop.step); frame++)
            {
                EngineLoop.RunFrame();
            }
            return null;
        }

        string buttonName = name switch { "play" => "PlayButton", "+" => "Button0", "-" => "Button1", "restart" => "RestartButton", _ => null };
        if (buttonName == null)
        {
            return "commands: play, +, -, restart, wait [seconds], quit";
        }
        // A button that is not on screen or not interactable takes no click, as a real button would.
        Button button = Scenes.Find<Button>(buttonName);
        // Find gives null when the current scene registered no object of that name, so "+" on the
        // splash screen or "play" in Scene1 ends here. Restart also ends here while its parent
        // CanvasDied is inactive.
        if (button == null || !button.gameObject.activeInHierarchy)
        {
            return $"the {name} button is not on screen";
        }
        if (!button.interactable)
        {
            return $"the {name} button can't be clicked now";
        }
        // The handler runs at once, and the following frame lets Update, the trigger checks and
        // any coroutine the click started move on.
        button.onClick();
        EngineLoop.RunFrame();
        return null;
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder($"== {SceneManager.GetActiveScene().name}\n");
        // Each scene build clears the name table and only the splash build registers PlayButton,
        // so finding it means the short splash screen applies.
        if (Scenes.Find<Button>("PlayButton") != null)
        {
            return screen.Append(ButtonLine("play", "Play", "PlayButton")).ToString();
        }

        screen.Append($"money {Text("TextMoney")} | fatigue {Text("TextFatigue")} | fun {Text("TextFun")} | love {Text("TextLove")} | day {Text("TextDay")}\n");
        SpriteRenderer cloud = Scenes.Find<SpriteRenderer>("CloudOrStars");
        // Only the red channel is read: a color with r equal to 0 reads as black, anything else as
        // white. A SpriteRenderer starts out white.
        string background = Scenes.Find<SpriteRenderer>("Background").color.r == 0f ? "black" : "white";
        screen.Append($"sky: {background}, {Scenes.Find<SpriteRenderer>("SunOrMoon").sprite?.name}, {cloud.sprite?.name} at {cloud.transform.eulerAngles.z:0.0}\n");
        screen.Append($"buildings: {Sprites("Building")}\n");
        screen.Append($"characters: {Sprites("Character")}\n");
        screen.Append($"player at {Scenes.Find<Transform>("Player").eulerAngles.z:0.0}\n");

        Image image = Scenes.Find<Image>("InteractionImage");
        string cover = Scenes.Find<Image>("InteractionHidden").enabled ? " (covered)" : string.Empty;
        screen.Append($"panel: {(image.enabled ? image.sprite?.name : "hidden")}{cover}, fatigue {Text("InteractionFatigue")}\n");
        screen.Append($"  \"{Text("InteractionText")}\"\n");
        screen.Append($"  {ButtonLine("+", Text("PlayerAnswer0"), "Button0")}\n");
        screen.Append($"  {ButtonLine("-", Text("PlayerAnswer1"), "Button1")}\n");

        List<string> effects = new List<string>();
        foreach (string effect in new[] { "FunEffect", "LoveEffect", "MoneyEffect" })
        {
            // This uses activeSelf, so an effect is listed as soon as its own object is switched
            // on.
            if (Scenes.Find<Transform>(effect).gameObject.activeSelf)
            {
                effects.Add(effect);
            }
        }
        if (Scenes.Find<Text>("TextEffect").gameObject.activeSelf)
        {
            effects.Add($"text {Text("TextEffect")}");
        }
        if (effects.Count > 0)
        {
            screen.Append($"effects: {string.Join(", ", effects)}\n");
        }
        // An alpha of 0 leaves out the fade line, and BuildScene1 sets the fade fully transparent
        // at load.
        float fade = Scenes.Find<Image>("Fade").color.a;
        if (fade > 0f)
        {
            screen.Append($"fade {fade:0.00}\n");
        }
        if (Scenes.Find<Transform>("CanvasDied").gameObject.activeSelf)
        {
            screen.Append($"died canvas: {Text("DiedTitle")} {Text("DiedDay")}\n");
            screen.Append(ButtonLine("restart", "Restart", "RestartButton"));
        }
        // TrimEnd drops the newline left by the last appended line.
        return screen.ToString().TrimEnd();
    }

    /// <summary>
    /// Expects the named object to exist and to carry a Text, because Find returns null otherwise.
    /// </summary>
    private static string Text(string name) => Scenes.Find<Text>(name).text;

    private static string ButtonLine(string command, string label, string buttonName)
    {
        Button button = Scenes.Find<Button>(buttonName);
        // This reports only whether the button is interactable; whether it is on screen is checked
        // by Execute.
        return $"[{command}] {label} ({(button.interactable ? "clickable" : "not clickable")})";
    }

    /// <summary>
    /// The sprites of the three renderers of that name, or hidden for one whose object is off.
    /// </summary>
    private static string Sprites(string name)
    {
        List<string> sprites = new List<string>();
        for (int index = 0; index < 3; index++)
        {
            // The renderer names are the prefix plus 0, 1 and 2, for example Building0 to
            // Building2, as BuildScene1 registers them.
            SpriteRenderer renderer = Scenes.Find<SpriteRenderer>(name + index);
            sprites.Add(renderer.gameObject.activeSelf ? renderer.sprite?.name : "hidden");
        }
        return string.Join(", ", sprites);
    }
}
