// The host's part: starts on the Splash, runs the stand-in's frames, loads the level a script
// names after the frame, and carries out the typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
    /// <summary>
    /// These names are matched exactly and case-sensitively by the switch in Execute. The whole
    /// string is printed as help for an unknown command, a missing argument or a number that will
    /// not parse.
    /// </summary>
    public const string Commands =
        "frames N | click X Y | rclick | mclick | key NAME | mouse X Y | wheel D | fps N | screen | scene | quit";

    /// <summary>
    /// This value is passed to Scenes.Builder on every load, not only the first one, so a Splash
    /// loaded again later gets the same index.
    /// </summary>
    private readonly int flylandIndex;

    public Host(int flylandIndex)
    {
        this.flylandIndex = flylandIndex;
        // Reset comes first, so a second Host starts with no scene, clocks or input left over. The
        // mouse starts at the screen centre, where sctFly's turn terms (mouse minus half the width
        // or height) are zero, so the flier holds its heading until a click or mouse command moves
        // it.
        Engine.Reset();
        // This gives 50 frames to a second of game time at time scale 1; the fps command replaces
        // it.
        Engine.FrameTime = 1 / 50f;
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Load("Splash");
    }

    public bool Running => !Application.QuitRequested;

    // A name the host has no scene for loads nothing, so flylands 20..99 stay locked.
    public bool Load(string level)
    {
        Action build = Scenes.Builder(level, flylandIndex);
        if (build == null)
        {
            Console.WriteLine("No scene named \"" + level + "\": nothing loads.");
            return false;
        }
        // Engine.Load empties the old scene before building the new one, so only a name that has a
        // builder ends the current level.
        Engine.Load(level, build);
        Console.WriteLine("Loaded scene " + level + ".");
        return true;
    }

    public void Frames(int count)
    {
        // Running is checked before every frame, so a quit asked for during a run stops it early:
        // "frames 100" may end after only 10 frames.
        for (int i = 0; i < count && Running; i++)
        {
            Engine.Frame();
            // The level a script asked for during the frame is taken and cleared before loading.
            // Each request is therefore acted on once, and the new scene's first frame is the next
            // pass of the loop.
            string level = Application.RequestedLevel;
            Application.RequestedLevel = null;
            if (level != null)
            {
                Load(level);
            }
        }
        if (!Running)
        {
            Console.WriteLine("Quit.");
        }
    }

    /// <summary>Carries out one typed command; input given is seen by the frame it runs.</summary>
    public void Execute(string line)
    {
        // Repeated spaces are dropped, and an empty or blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // The invariant culture makes "0.5" parse on any locale. A missing word throws
        // IndexOutOfRangeException and a bad number throws FormatException, and the catch below
        // turns both into the help line.
        float Number(int index) => float.Parse(words[index], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "frames":
                    // The cast truncates, so "frames 2.9" runs 2 frames, and a zero or negative
                    // count runs none but still prints the time.
                    Frames((int)Number(1));
                    Console.WriteLine("Frame " + Time.frameCount + ", " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s.");
                    break;
                case "click":
                    // The mouse is moved and the click set before the single frame, so that
                    // frame's OnGUI pass sees both. The reply then names the first entry of that
                    // pass that is marked clicked.
                    Mouse(Number(1), Number(2));
                    Input.Click(0);
                    Frames(1);
                    GUI.Entry button = GUI.LastPass.FirstOrDefault(e => e.clicked);
                    Console.WriteLine(button == null ? "Clicked no button." : "Clicked \"" + button.text + "\".");
                    break;
                case "rclick":
                case "mclick":
                    // These clicks use wherever the mouse already is; button 1 is the right button
                    // and 2 the middle one.
                    Input.Click(words[0] == "rclick" ? 1 : 2);
                    Frames(1);
                    break;
                case "key":
                    // Key names are matched without regard to case. On a miss the valid names are
                    // listed, with the enum's first name skipped.
                    if (!Enum.TryParse(words[1], true, out KeyCode key))
                    {
                        Console.WriteLine("Keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode)).Skip(1)));
                        break;
                    }
                    Input.Key(key);
                    Frames(1);
                    break;
                case "mouse":
                    Mouse(Number(1), Number(2));
                    break;
                case "wheel":
                    // The typed value is divided by 10, so "wheel 1" passes 0.1.
                    Input.Wheel(Number(1) / 10);
                    Frames(1);
                    break;
                case "fps":
                    // "fps 25" gives 0.04 s frames, so each frame covers twice the game time of
                    // the default.
                    Engine.FrameTime = 1 / Number(1);
                    break;
                case "screen":
                    // This lists the entries of the last frame's GUI pass without running a new
                    // frame.
                    GUI.LastPass.ForEach(e => Console.WriteLine(e));
                    break;
                case "scene":
                    Report.Print();
                    break;
                case "quit":
                    Application.Quit();
                    Console.WriteLine("Quit.");
                    break;
                default:
                    Console.WriteLine("Commands: " + Commands);
                    break;
            }
        }
        catch (Exception error) when (error is FormatException || error is IndexOutOfRangeException)
        {
            Console.WriteLine("Commands: " + Commands);
        }
    }

    // X and Y are pixels from the top-left, as the GUI draws.
    private static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, Screen.height - y, 0);
}
