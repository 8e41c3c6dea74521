// Plays the engine's part for the game. It lays out the scene asked for (Level1
// when none is named), runs frames at a fixed step in game time, turns standard-input lines
// into touches on the joystick, follows the game's own scene loads, and prints what the
// screens show. Each input line is "X Y SECONDS" (hold the joystick tilted by X, Y, each
// -1 to 1, for that long; "0 0 SECONDS" lets go) or "pause" (presses the pause button).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static string shownTime;

    static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Level1");
        string line;
        while (InLevel() && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float[] numbers = words.Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
            if (words.SequenceEqual(new[] { "pause" })) GameObject.Find("PauseButton").GetComponent<PauseButton>().ButtonPress();
            else if (numbers.Length == 3 && !numbers.Any(float.IsNaN)) Hold(new Vector2(numbers[0], numbers[1]), numbers[2]);
            else if (words.Length > 0) Console.WriteLine("? expected 'X Y SECONDS' or 'pause'");
        }
        while (InLevel() && !GameObject.Find("PauseButton").GetComponent<PauseButton>().isPaused) Hold(Vector2.zero, Time.fixedDeltaTime);
        if (InLevel())
        {
            Console.WriteLine("(input ended with the game paused)");
            return;
        }
        Engine.Frame();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(text.gameObject.name + ": " + text.text.Replace("\n", "\\n"));
        Console.WriteLine("shows: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.gameObject.name)));
    }

    // Lays out the scene and runs its first frame, before any input: the screen as first shown.
    public static void Load(string scene)
    {
        Engine.SceneBuilder ??= Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    static bool InLevel() => GameObject.FindGameObjectWithTag("GameManager") != null;

    // Holds the joystick at the tilt for that long: a touch that begins at its centre and
    // moves to centre + tilt * radius; a zero tilt lifts the finger.
    public static void Hold(Vector2 tilt, float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Time.fixedDeltaTime) && InLevel(); frame++)
        {
            GameObject joystick = GameObject.Find("Joystick");
            Vector2 centre = joystick.GetComponent<RectTransform>().anchoredPosition;
            bool touching = Engine.touches.Any(t => t.phase != TouchPhase.Ended);
            Engine.touches.Clear();
            if (tilt != Vector2.zero)
            {
                Vector2 at = touching ? centre + tilt * joystick.GetComponent<VirtualJoystick>().radius : centre;
                Engine.touches.Add(new Touch { position = at, phase = touching ? TouchPhase.Moved : TouchPhase.Began });
            }
            else if (touching) Engine.touches.Add(new Touch { position = centre, phase = TouchPhase.Ended });
            Engine.Frame();
            if (InLevel()) Status();
        }
    }

    // One line a second of game time: timer, score, debris left and held, the HUD's percentage.
    static void Status()
    {
        GameManager game = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        string time = game.MinutesLeft + ":" + game.SecondsLeft.ToString("00");
        if (time == shownTime) return;
        shownTime = time;
        int hud = Enumerable.Range(0, 11).Select(i => 100 - 10 * i).FirstOrDefault(p => GameObject.Find("Debris" + p + "Percent") != null);
        Console.WriteLine($"{time}  score {game.PlayerScore}  left {game.DebrisToCollect}  held {DebrisHolder.GetNumOfDebrisHeld()}  HUD {hud}%");
    }
}
