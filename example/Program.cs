/*
 * Drives the game from standard input. Main registers the scenes that Scenes builds, loads the
 * loading screen, then reads one command per line. Run turns each command into simulated input or
 * a button message, then steps the engine through one or more 1/60-second frames, so the game's
 * scripts see a press and its release in separate frames. After each command Status prints the
 * time and scene, plus the runner's lane, score, weapon and prompts once a runner exists. A
 * malformed command prints the usage line and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host: starts at the loading screen, plays the commands typed on standard input and prints a
/// status line after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of each engine step in seconds. For example, "wait 0.5" runs Math.Round(0.5 / (1/60))
    /// = 30 frames, and a negative wait runs none.
    /// </summary>
    const float Frame = 1f / 60;
    const string Usage = "commands: wait S | key NAME | swipe left|right|up|down | tap X Y | click pause|resume|restart | status";

    /// <summary>
    /// Maps each command word to a button type; "resume" maps to the enum member spelled reusme.
    /// </summary>
    static readonly Dictionary<string, ButtonClickEvent.enuClickType> Buttons = new Dictionary<string, ButtonClickEvent.enuClickType>
    {
        { "pause", ButtonClickEvent.enuClickType.pause },
        { "resume", ButtonClickEvent.enuClickType.reusme },
        { "restart", ButtonClickEvent.enuClickType.restart },
    };

    public static void Main()
    {
        // Uses the invariant culture, so float.Parse on typed numbers and the numbers formatted in
        // Status always use a dot as the decimal separator, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.LoadScene("Bridge");
        Console.WriteLine(Usage);
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // Only input mistakes are caught here: a missing argument (IndexOutOfRangeException),
            // a bad number, an unknown key, command or direction, or an unknown button word.
            // Anything else thrown ends the program.
            try
            {
                Run(words);
                Console.WriteLine(Status());
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException)
            {
                Console.WriteLine(Usage);
            }
        }
    }

    static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(Frame);
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Steps((int)Math.Round(float.Parse(words[1]) / Frame));
                break;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                // The key is down for one frame and up for the next, so the game's Update runs
                // once with it held and once after its release.
                Input.PressKey(key);
                Steps(1);
                Input.ReleaseKey(key);
                Steps(1);
                break;
            case "swipe":
                Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                // The drag goes from the screen centre 200 pixels in the chosen direction, well
                // past EasyTouch's 20-pixel swipeLength. It takes three frames: press, move,
                // release.
                Vector3 way = new Dictionary<string, Vector3> { { "left", new Vector3(-1, 0) }, { "right", new Vector3(1, 0) }, { "up", new Vector3(0, 1) }, { "down", new Vector3(0, -1) } }[words[1]];
                Input.mousePosition = centre;
                Input.PressMouse(0);
                Steps(1);
                Input.mousePosition = centre + way * 200;
                Steps(1);
                Input.ReleaseMouse(0);
                Steps(1);
                break;
            case "tap":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Input.PressMouse(0);
                Steps(1);
                Input.ReleaseMouse(0);
                Steps(1);
                break;
            case "click":
                ButtonClickEvent.enuClickType type = Buttons[words[1]];
                // Only live ButtonClickEvent components are searched, so an inactive button is not
                // found. Resume, for one, starts inactive and is reported as not shown until it is
                // activated.
                ButtonClickEvent button = Array.Find((ButtonClickEvent[])UnityEngine.Object.FindObjectsOfType(typeof(ButtonClickEvent)), b => b.Type == type);
                if (button == null)
                    Console.WriteLine("no " + words[1] + " button is shown");
                else
                    button.gameObject.SendMessage("OnClick");
                Steps(1);
                break;
            case "status":
                break;
            default:
                throw new ArgumentException(words[0]);
        }
    }

    static string Status()
    {
        string status = string.Format("t={0:0.00} scene={1}", Time.time, Application.loadedLevelName);
        CharacterController runner = CharacterController.instance;
        // Only the Game scene builds a runner. While there is none, only the time, scene,
        // timeScale, end screen and music are printed.
        if (runner)
        {
            status += string.Format(" runner={0} landing={1} gravity={2} metres={3} speed={4:0.0} points={5} gems={6} weapon={7} bullets={8} gameover={9}",
                runner.transform.position, runner.currentLanding, Physics.gravity, GUIEvents.instance ? GUIEvents.instance.Meters.text : "0",
                MoveStage.Instance.CurrentRunningSpeed, GUIEvents.instance ? GUIEvents.instance.LableCoin.text : "0", runner.DamonCount,
                WeaponSystem.instance.Wepon.WeponType, WeaponSystem.instance.Wepon.bullets, runner.isGameOver);
            // The prompt label is registered under Scenes.Prompt and built inactive, so its text
            // is printed only while some script has it active.
            GameObject prompt = ReferenceObject.Instance._refObjets.Find(m => m.RefName == Scenes.Prompt).Obj;
            if (prompt.activeSelf)
                status += " prompt=\"" + prompt.GetComponent<UILabel>().text + "\"";
        }
        // The level-end screen is built as a prefab, and FindObjectOfType skips prefabs. Only a
        // live copy made during play is reported here.
        QualatraLevelCompleted end = UnityEngine.Object.FindObjectOfType<QualatraLevelCompleted>();
        if (end)
            status += " end=\"" + end.GetComponent<UILabel>().text + "\"";
        status += string.Format(" timeScale={0}", Time.timeScale);
        // Music is printed by clip name, which Scenes sets to "menu" or "game".
        if (MyAudioManager.instance && MyAudioManager.instance.GetComponent<AudioSource>().isPlaying)
            status += " music=" + MyAudioManager.instance.GetComponent<AudioSource>().clip.name;
        return status;
    }
}
