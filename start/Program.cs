// The start: the host's part of the engine. It builds the scene to open first, runs frames and
// reads one command a line from standard input, as a player's input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Drives the game from text. Run opens a scene through Open, then passes each input line to
    /// Execute until the input ends, a quit command arrives, or the game asks to quit, and then
    /// Close unloads. Each command sets the single finger, a key or a button call through Engine,
    /// then steps one or more frames with Engine.Frame. Find, Click and Look read Engine.Objects:
    /// Click calls component methods by reflection, and Look prints the sprites on screen.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args) => Run(args, Console.In, Console.Out);

        /// <summary>Arguments: the scene to open first (0 or home, 1 or tiles, 2 or jump) and the song.</summary>
        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            Open(args, output);
            string line;
            // The loop stops at the end of input or when Execute returns false, and Close still
            // runs in either case.
            while ((line = input.ReadLine()) != null && Execute(line)) { }
            Close();
            return 0;
        }

        public static void Open(string[] args, TextWriter output)
        {
            Engine.Out = output;
            // Cleared on each Open, because Execute returns the negation of this flag, so a flag
            // left set by an earlier run would end the next run after its first command.
            Engine.QuitRequested = false;
            // The save file comes from the PLAYER_PREFS environment variable, or from
            // playerprefs.json in the working directory when that variable is not set.
            PlayerPrefs.Load(Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "playerprefs.json");
            // Set before the scene loads, because Scenes.MusicDatabase copies it into the database
            // while the scene is built. A song argument that is not a number makes int.Parse
            // throw.
            Scenes.song = args.Length > 1 ? int.Parse(args[1]) : 0;
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene(args.Length > 0 ? Scenes.Index(args[0]) : 0);
        }

        /// <summary>Runs one command line; false when the run ends (quit, or the game quit).</summary>
        public static bool Execute(string line)
        {
            // Repeated spaces are dropped, so a blank line gives no words, runs nothing, and only
            // checks the quit flag.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && words[0] == "quit") return false;
            if (words.Length > 0) Command(words);
            return !Engine.QuitRequested;
        }

        public static void Close() => Engine.Unload();

        static void Command(string[] w)
        {
            switch (w[0])
            {
                // The touch begins on one frame and ends on the next, so scripts see the press and
                // the release on separate frames.
                case "tap":
                    Engine.Touch(TouchPhase.Began, Point(w));
                    Engine.Frame();
                    Engine.Touch(TouchPhase.Ended, Point(w));
                    Engine.Frame();
                    break;
                // Leaves the finger down; move and release continue this touch.
                case "press":
                    Engine.Touch(TouchPhase.Began, Point(w));
                    Engine.Frame();
                    break;
                case "move":
                    Engine.Touch(TouchPhase.Moved, Point(w));
                    Engine.Frame();
                    break;
                case "release":
                    // With no finger down it does nothing; otherwise it lifts the finger where it
                    // last was.
                    if (Input.touchCount == 0) break;
                    Engine.Touch(TouchPhase.Ended, Input.mousePosition);
                    Engine.Frame();
                    break;
                case "key":
                    Engine.Key(Enum.Parse<KeyCode>(w[1]));
                    Engine.Frame();
                    break;
                case "click":
                    Click(w[1], w[2], w.Length > 3 ? w[3] : null);
                    Engine.Frame();
                    break;
                case "wait":
                    // Seconds become whole frames, so with a deltaTime of 0.02, "wait 1" runs 50
                    // frames. The loop stops early once the game asks to quit.
                    int frames = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.deltaTime);
                    for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
                    break;
                case "look":
                    Look();
                    break;
                default:
                    // An unknown word is reported and the run goes on.
                    Engine.Print("unknown command " + w[0]);
                    break;
            }
        }

        static Vector2 Point(string[] w) =>
            new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));

        /// <summary>
        /// Among objects with the same name, an active one is preferred; with none at all the
        /// result is null.
        /// </summary>
        static GameObject Find(string name) =>
            Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();

        /// <summary>As the engine's Button does it: a public method of a component on the named object,
        /// with an int or an object as its argument.</summary>
        static void Click(string objectName, string method, string argument)
        {
            var target = Find(objectName);
            // A number argument is passed as an int. Any other argument is the object of that
            // name, which is null when no object has it.
            object[] args = argument == null ? new object[0]
                : new[] { int.TryParse(argument, out int n) ? n : (object)Find(argument) };
            foreach (var c in target ? target.GetComponents<Component>() : new Component[0])
            {
                // The first public instance method with the same name and the same argument count
                // wins, looked up component by component in order.
                var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                try { m.Invoke(c, args); }
                catch (TargetInvocationException ex) { Engine.Error(ex.InnerException); }
                return;
            }
            // Reached when the object is missing or no component has a matching method.
            Engine.Print("no button " + objectName + " " + method);
        }

        /// <summary>The active objects on screen that have a sprite, with screen position and colour.</summary>
        static void Look()
        {
            var camera = Camera.main;
            // Screen positions inside the screen edges, edges included, are kept. Sorting by the
            // rounded y and then by x lists the sprites in rows from the screen's bottom upward,
            // and from left to right within a row.
            var seen = Engine.Objects.Where(o => o.activeInHierarchy)
                .Select(o => o.GetComponent<SpriteRenderer>())
                .Where(r => r != null && r.sprite != null)
                .Select(r => (r, p: camera.WorldToScreenPoint(r.transform.position)))
                .Where(s => s.p.x >= 0 && s.p.x <= Screen.width && s.p.y >= 0 && s.p.y <= Screen.height)
                .OrderBy(s => Math.Round(s.p.y)).ThenBy(s => s.p.x);
            foreach (var (r, p) in seen)
            {
                var c = r.color;
                // Prints, for example, "look Black 90 160 0.00,0.00,0.00,1.00": the name, the
                // whole-pixel position and the colour with two decimals.
                Engine.Print(string.Format(CultureInfo.InvariantCulture, "look {0} {1:0} {2:0} {3:0.00},{4:0.00},{5:0.00},{6:0.00}",
                    r.name, p.x, p.y, c.r, c.g, c.b, c.a));
            }
            // Marks the end of the list, so the output is complete even when nothing is on screen.
            Engine.Print("look end");
        }
    }
}
