// The host program's frame loop and typed commands (see Host.cs). Standard input is read on a thread of
// its own; each line is applied on the main thread between frames, which run in real time, about 60 a
// second. Tests call Start, RunCommand and RunFrames in-process instead.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using FootBallnN;
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnNHost
{
    public static partial class Host
    {
        const float FrameTime = 1f / 60f;

        // The methods the editor wires to a toggle's value change.
        static readonly Dictionary<string, string> ToggleWires = new Dictionary<string, string>
        {
            { "MenuMainN.ToggleNotShownN", "NotShowThisMessagenN" },
            { "TextNameGamenrnN.ToggleGamenrNamen", "SetToggleOnN" },
        };

        static readonly SortedDictionary<int, Touch> fingers = new SortedDictionary<int, Touch>();

        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double last;

        public static bool Quit { get; private set; }

        public static void Main()
        {
            Start();
            var lines = new ConcurrentQueue<string>();
            var reader = new Thread(() =>
            {
                string read;
                while ((read = Console.ReadLine()) != null) lines.Enqueue(read);
                lines.Enqueue("quit"); // the end of a piped script ends the game
            });
            reader.IsBackground = true;
            reader.Start();
            while (!Quit)
            {
                while (!Quit && lines.TryDequeue(out string line))
                {
                    string output = RunCommand(line);
                    if (output.Length > 0) Console.WriteLine(output);
                }
                if (!Quit) Tick();
            }
            Environment.Exit(0);
        }

        // Frames of 1/60 s one after another, without sleeping.
        public static void RunFrames(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame(FrameTime);
        }

        // Frames in real time for that long (the game's own clock is real time).
        static void Play(double seconds)
        {
            last = clock.Elapsed.TotalSeconds;
            double end = last + seconds;
            while (clock.Elapsed.TotalSeconds < end) Tick();
        }

        // One frame in real time: it lasts the time since the last one, then waits out the rest of its 1/60 s.
        static void Tick()
        {
            double now = clock.Elapsed.TotalSeconds;
            Frame((float)(now - last));
            last = now;
            double rest = last + FrameTime - clock.Elapsed.TotalSeconds;
            if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
        }

        static void Frame(float deltaTime)
        {
            EngineLoop.Frame(deltaTime);
            // A touch is Began or Moved for one frame, then Stationary; an Ended touch is gone after its frame.
            if (fingers.Count == 0) return;
            foreach (int n in fingers.Keys.ToArray())
                if (fingers[n].phase == TouchPhase.Ended) fingers.Remove(n);
                else fingers[n] = new Touch(fingers[n].position, TouchPhase.Stationary);
            Input.SetTouches(fingers.Values.ToArray());
        }

        // Applies one command and gives back what it prints ("" for none).
        public static string RunCommand(string line)
        {
            string[] w = Words(line);
            if (w.Length == 0) return "";
            try
            {
                switch (w[0])
                {
                    case "click":
                        return Click(w[1], Rest(line, 2));
                    case "type":
                        ((InputField)Value(Pick(w[1].Split('.')[0], ""), w[1])).text = Rest(line, 2);
                        return "";
                    case "toggle":
                        return SetToggle(w[1], w[2] == "on", Rest(line, 3));
                    case "touch": // touch x y phase [finger]
                        fingers[w.Length > 4 ? int.Parse(w[4]) : 0] = new Touch(new Vector2(Number(w[1]), Number(w[2])), Enum.Parse<TouchPhase>(w[3], true));
                        Input.SetTouches(fingers.Values.ToArray());
                        return "";
                    case "mouse":
                        Input.SetMouse(new Vector3(Number(w[1]), Number(w[2])));
                        Input.SetMouseButton(int.Parse(w[3]), w[4] == "down");
                        return "";
                    case "key":
                        Input.SetKey(Enum.Parse<KeyCode>(w[1], true), w[2] == "down");
                        return "";
                    case "wait":
                        Play(Number(w[1]));
                        return "";
                    case "show":
                        return Show();
                    case "quit":
                        Quit = true;
                        return "";
                }
                return "unknown command: " + line.Trim();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                return line.Trim() + ": " + e.GetType().Name + ": " + e.Message;
            }
        }

        // A tap on a button: calls the public method of the scene's script, with the argument if one is given.
        static string Click(string target, string arg)
        {
            string[] cm = target.Split('.');
            Component c = Pick(cm[0], "");
            int count = arg.Length > 0 ? 1 : 0;
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == cm[1] && x.GetParameters().Length == count);
            if (m == null) return "no method " + target + (count > 0 ? " taking one argument" : " taking no argument");
            m.Invoke(c, count > 0 ? new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) } : null);
            return "";
        }

        // With several scripts of the class (the lobby's name toggles), "which" picks the one whose text holds it.
        static string SetToggle(string target, bool on, string which)
        {
            Component c = Pick(target.Split('.')[0], which);
            Toggle t = (Toggle)Value(c, target);
            if (!t.interactable) return target + " is not interactable";
            if (t.isOn == on) return "";
            t.isOn = on;
            if (ToggleWires.TryGetValue(target, out string method)) c.GetType().GetMethod(method).Invoke(c, null);
            return "";
        }

        static Component Pick(string cls, string which)
        {
            Type type = typeof(Npersn).Assembly.GetType("FootBallnN." + cls);
            if (type == null) throw new ArgumentException("no class " + cls);
            foreach (GameObject go in EngineLoop.SceneObjects)
            {
                Component c = Part(go, type);
                if (c != null && (which.Length == 0 || (c.GetComponentInChildren<Text>()?.text ?? "").Contains(which))) return c;
            }
            throw new ArgumentException("no " + (cls + " " + which).Trim() + " in scene " + EngineLoop.ActiveScene);
        }

        // The value of the script's field named in <Class>.<field>.
        static object Value(Component c, string target)
        {
            FieldInfo f = c.GetType().GetField(target.Split('.')[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) throw new ArgumentException("no field " + target);
            return f.GetValue(c);
        }

        // The screen: every active object with its text and control state, the players and the score.
        static string Show()
        {
            var s = new StringBuilder("scene " + EngineLoop.ActiveScene);
            foreach (GameObject go in EngineLoop.SceneObjects)
            {
                if (!go.activeInHierarchy || (go.transform.parent != null && Root(go).GetComponent<Npersn>() != null)) continue;
                Npersn p = go.GetComponent<Npersn>();
                if (p != null)
                {
                    if (p.GetnumnNpersnThisn() % 2 == 0)
                        s.Append("\nplayer " + p.GetnumnNpersnThisn() / 2 + " team " + p.NumCommandN + " goals " + p.CountMyGollsnN + " at " + go.transform.position);
                    continue;
                }
                Text text = go.GetComponent<Text>();
                Selectable control = go.GetComponent<Selectable>();
                if (text != null && text.text.Length == 0 && control == null) continue; // an empty text shows nothing
                s.Append("\n" + go.name);
                if (text != null) s.Append(" \"" + text.text + "\"");
                if (control is Button) s.Append(" [button]");
                if (control is Toggle toggle) s.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
                if (control is InputField input) s.Append(" [input \"" + input.text + "\"]");
                if (control is Scrollbar bar) s.Append(" [scrollbar " + bar.value.ToString("0.00", CultureInfo.InvariantCulture) + "]");
                if (control != null && !control.interactable) s.Append(" [not interactable]");
            }
            GameScnreenN game = EngineLoop.SceneObjects.Select(go => go.GetComponent<GameScnreenN>()).FirstOrDefault(g => g != null);
            if (game != null) s.Append("\nscore " + game.SconrenN.text + " time " + game.TimenN.text);
            return s.ToString();
        }

        static GameObject Root(GameObject go)
        {
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        static string[] Words(string line)
        {
            return line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        // The text after the first n words.
        static string Rest(string line, int n)
        {
            string[] parts = line.Trim().Split(' ', n + 1, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length > n ? parts[n].Trim() : "";
        }

        static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }
    }
}
