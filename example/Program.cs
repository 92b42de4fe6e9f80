// The start: the stand-in Unity player. It builds the login scene (build index 0) and the game
// scene (build index 1) in code, starts the time server stand-in on loopback, and reads typed
// commands: type NAME TEXT, click NAME, set NAME VALUE, wait SECONDS, touch X,Y,DX,DY ..., show,
// quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Runs the two scenes as a console program: each typed line becomes a Host call, and after it
    /// the changes on screen are printed.
    /// </summary>
    public static class Player
    {
        // Registers the two scenes and the resources, as the player's build settings would.
        public static void Setup(string dataPath, string timeUrl)
        {
            Host.DataPath = dataPath;
            Host.StreamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            // TimeUrl is set before the scenes are registered, so LoginScene.Create finds it
            // whenever Host runs it.
            LoginScene.TimeUrl = timeUrl;
            Host.Scene(0, LoginScene.Create);
            Host.Scene(1, GameScene.Create);
            GameResources.Register();
        }

        public static int Main(string[] args)
        {
            // Without an argument the data folder is "data" under the working directory, made
            // absolute and created if missing.
            string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
            Directory.CreateDirectory(dataPath);
            // The frames run ahead of the clock; the time server is kept as far ahead across runs,
            // so the time away between two runs is the real time between them.
            string clockFile = Path.Combine(dataPath, "clockahead.txt");
            // A missing file counts as zero seconds ahead; text that is not an invariant-culture
            // number makes double.Parse throw and ends Main.
            double ahead = File.Exists(clockFile) ? double.Parse(File.ReadAllText(clockFile), CultureInfo.InvariantCulture) : 0.0;
            DateTime started = DateTime.Now;
            using (TimeServer server = new TimeServer())
            {
                // The server's clock is real time plus the seconds saved from earlier runs.
                server.Clock = () => DateTime.Now.AddSeconds(ahead);
                Host.Reset();
                Setup(dataPath, server.Url);
                Host.LoadScene(0);
                // One second of frames runs before the first report.
                Host.Wait(1f);
                // Against the empty snapshot every root object counts as new; a child whose parent
                // is also new is left out, so only the tops of the hierarchy are printed, with
                // every non-empty text.
                Report(new Snapshot(), Snapshot.Empty);
                string line;
                // The loop ends on the quit command or at the end of input, when ReadLine returns
                // null.
                while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
                {
                    Snapshot before = new Snapshot();
                    string answer = Run(line.Trim());
                    if (answer != null) Console.WriteLine(answer);
                    Report(new Snapshot(), before);
                }
                // At the end of input the program quits itself, so the quit path runs either way.
                if (!Host.QuitRequested) Host.Quit();
                // The frames' seconds minus the real seconds are added; for example, a run that
                // lasted 10 real seconds with a "wait 3600" adds about 3590, and a negative total
                // is stored as 0.
                ahead += Time.unscaledTime - (DateTime.Now - started).TotalSeconds;
                File.WriteAllText(clockFile, Math.Max(0.0, ahead).ToString(CultureInfo.InvariantCulture));
                // Log lines written while quitting are printed here, since no Report follows the
                // loop.
                foreach (string l in Host.TakeLog())
                {
                    Console.WriteLine("log: " + l);
                }
            }
            return 0;
        }

        public static string Run(string command)
        {
            // With a count of 3 the last part keeps its spaces, so "type Email a b" types "a b"
            // into Email.
            string[] parts = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            switch (parts[0])
            {
                case "type":
                    // "type NAME" with no text types the empty string.
                    return parts.Length < 2 ? "type NAME TEXT" : Host.Type(parts[1], parts.Length > 2 ? parts[2] : "");
                case "click":
                    return parts.Length < 2 ? "click NAME" : Host.Click(parts[1]);
                case "set":
                    // The value must be an invariant-culture float: "set VolumeSlider -20" slides
                    // to -20, while "-20,5" gives the usage line.
                    return parts.Length < 3 || !float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? "set NAME VALUE" : Host.Slide(parts[1], v);
                case "wait":
                    if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) return "wait SECONDS";
                    Host.Wait(s);
                    return null;
                case "show":
                    return new Snapshot().Show();
                case "quit":
                    Host.Quit();
                    return null;
                case "touch":
                    // The command is split again without the limit of 3, so each finger is its own
                    // token; Skip(1) drops the word touch.
                    return Fingers(command.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray());
                default:
                    return "commands: type NAME TEXT, click NAME, set NAME VALUE, wait SECONDS, touch X,Y,DX,DY ..., show, quit";
            }
        }

        // touch X,Y,DX,DY ...: the fingers held on the screen from now on, each moving by DX,DY a
        // frame; touch alone lifts them.
        private static string Fingers(string[] fingers)
        {
            List<Touch> touches = new List<Touch>();
            foreach (string finger in fingers)
            {
                // A part that does not parse becomes NaN; a typed "NaN" parses to NaN as well, and
                // both are rejected below.
                float[] f = finger.Split(',').Select(p => float.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
                // One bad finger rejects the whole command before SetTouches, so the touches
                // already held stay as they were.
                if (f.Length != 4 || f.Any(float.IsNaN)) return "touch X,Y,DX,DY ...";
                // "touch 100,200,5,0" gives one finger at (100, 200) moving (5, 0) a frame.
                touches.Add(new Touch { position = new Vector2(f[0], f[1]), deltaPosition = new Vector2(f[2], f[3]) });
            }
            // A bare "touch" passes an empty array, which lifts every finger.
            Host.SetTouches(touches.ToArray());
            return null;
        }

        // The log lines, then what changed on screen.
        private static void Report(Snapshot now, Snapshot before)
        {
            foreach (string l in Host.TakeLog())
            {
                Console.WriteLine("log: " + l);
            }
            // A path that vanished is printed only when its parent is still shown or was not shown
            // before; hiding Canvas/OptionsMenu prints that line but not
            // Canvas/OptionsMenu/BackButton, whose parent vanished too.
            foreach (string path in before.Active.Where(p => !now.Active.Contains(p) && (now.Active.Contains(Parent(p)) || !before.Active.Contains(Parent(p)))))
            {
                Console.WriteLine("- " + path);
            }
            // The mirror rule for paths that appeared: only the top of a newly shown subtree is
            // printed.
            foreach (string path in now.Active.Where(p => !before.Active.Contains(p) && (!now.Active.Contains(Parent(p)) || before.Active.Contains(Parent(p)))))
            {
                Console.WriteLine("+ " + path);
            }
            foreach (KeyValuePair<string, string> t in now.Texts)
            {
                // A new text is printed only when it is not empty; a known one is printed on any
                // change, including a change to empty; texts that disappeared are not printed.
                if (!before.Texts.TryGetValue(t.Key, out string old) ? t.Value != "" : old != t.Value)
                {
                    Console.WriteLine("  " + t.Key + ": " + t.Value);
                }
            }
        }

        private static string Parent(string path)
        {
            int i = path.LastIndexOf('/');
            // A root's parent is the empty string, which no listed path matches.
            return i < 0 ? "" : path.Substring(0, i);
        }

        private class Snapshot
        {
            /// <summary>
            /// An empty snapshot that never scans Host.Objects, so comparing against it reports the
            /// whole screen as new.
            /// </summary>
            public static readonly Snapshot Empty = new Snapshot(false);
            public readonly HashSet<string> Active = new HashSet<string>();
            public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();
            private readonly List<string> buttons = new List<string>();
            private readonly List<string> media = new List<string>();

            private Snapshot(bool take)
            {
            }

            public Snapshot()
            {
                // Only objects active in the hierarchy are listed; a text counts only while
                // enabled, and a button only while enabled and interactable.
                foreach (GameObject go in Host.Objects)
                {
                    if (!go.activeInHierarchy) continue;
                    string path = Path(go.transform);
                    Active.Add(path);
                    Text text = go.GetComponent<Text>();
                    if (text != null && text.enabled) Texts[path] = text.text;
                    Button b = go.GetComponent<Button>();
                    if (b != null && b.enabled && b.interactable) buttons.Add(path);
                    Canvas canvas = go.GetComponent<Canvas>();
                    // The scale is printed with up to three decimals, so 1.5 prints as "1.5" and 1
                    // as "1".
                    if (canvas != null) media.Add(path + " scale " + canvas.scaleFactor.ToString("0.###", CultureInfo.InvariantCulture));
                    AudioSource source = go.GetComponent<AudioSource>();
                    if (source != null && source.lastPlayed != null) media.Add(path + " last played " + source.lastPlayed.name);
                }
            }

            public string Show()
            {
                // Three parts: the clickable buttons, then canvas scales and last-played clips,
                // then each non-empty text on its own line.
                return "buttons: " + string.Join(", ", buttons) + "\n" + string.Join(", ", media) + "\n" + string.Join("\n", Texts.Where(t => t.Value != "").Select(t => "  " + t.Key + ": " + t.Value));
            }

            // Same-named siblings, such as the cars, are told apart by their order: Car(Clone)[2].
            private static string Path(Transform t)
            {
                string name = t.gameObject.name;
                if (t.parent == null) return name;
                // Here "same" counts the siblings with this name, and "index" counts how many of
                // them come before t.
                int same = 0, index = 0;
                for (int i = 0; i < t.parent.childCount; i++)
                {
                    Transform sibling = t.parent.GetChild(i);
                    // With siblings Car(Clone), Light, Car(Clone), the second car is reached when
                    // same is 1, so it gets index 1; same ends at 2, and the path ends in
                    // Car(Clone)[1].
                    if (sibling == t) index = same;
                    if (sibling.gameObject.name == name) same++;
                }
                return Path(t.parent) + "/" + name + (same > 1 ? "[" + index + "]" : "");
            }
        }
    }
}
