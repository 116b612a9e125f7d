// Headless stand-in for the phone's touch screen on this machine: reads commands line by line (a person
// or a piped script), acts on the app through the Screen, lets the UI loop settle and prints the screen
// after each one. The app's host registers its own commands (push, token, photo, gps, …) with Register.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MoDel.Headless
{
    public sealed class CommandReader
    {
        readonly HeadlessHost _host;
        readonly Dictionary<string, Action<string[]>> _commands = new Dictionary<string, Action<string[]>>(StringComparer.OrdinalIgnoreCase);
        bool _quit;

        public TextWriter Out { get; }

        /// <summary>Prints the screen after each command (off: only `show` prints it).</summary>
        public bool ShowAfterEachCommand { get; set; } = true;

        public CommandReader(HeadlessHost host, TextWriter output = null)
        {
            _host = host;
            Out = output ?? Console.Out;
            var screen = host.Screen;
            Register("show", a => { });
            Register("tap", a =>
            {
                Need(a, 1, "tap N | tap \"text\"");
                if (a.Length == 1 && int.TryParse(a[0], out int n)) screen.Tap(n);
                else Out.WriteLine($"(tapped {screen.Tap(string.Join(" ", a))})");
            });
            Register("type", a =>
            {
                Need(a, 1, "type N text");
                screen.Type(Number(a[0]), string.Join(" ", a.Skip(1)));
            });
            Register("pick", a =>
            {
                Need(a, 2, "pick N item");
                screen.Pick(Number(a[0]), string.Join(" ", a.Skip(1)));
            });
            Register("toggle", a =>
            {
                Need(a, 1, "toggle N");
                screen.Toggle(Number(a[0]));
            });
            Register("back", a =>
            {
                if (!screen.Back()) Out.WriteLine("(nothing handled back: Android would put the app in the background)");
            });
            Register("wait", a =>
            {
                double seconds = a.Length > 0 ? double.Parse(a[0], CultureInfo.InvariantCulture) : 5;
                if (!_host.Wait(TimeSpan.FromSeconds(seconds)))
                    Out.WriteLine($"(still busy after {seconds.ToString(CultureInfo.InvariantCulture)} s)");
            });
            Register("quit", a => _quit = true);
        }

        /// <summary>Adds or replaces a command; the handler gets the words after the name ("quoted words" stay one).</summary>
        public void Register(string name, Action<string[]> handler) => _commands[name] = handler;

        public IEnumerable<string> Commands => _commands.Keys;

        /// <summary>Runs commands until the input ends, `quit`, or the app quits.</summary>
        public void Run(TextReader input)
        {
            string line;
            while (!_quit && !_host.QuitRequested && (line = input.ReadLine()) != null)
                Execute(line);
        }

        /// <summary>Runs one command line: echoes it, runs it, settles the UI loop, prints the screen. False after quit.</summary>
        public bool Execute(string line)
        {
            line = line?.Trim() ?? "";
            if (line.Length == 0) return !_quit;
            Out.WriteLine("> " + line);
            if (line.StartsWith("#")) return !_quit;
            var words = Split(line);
            string name = words[0];
            try
            {
                if (!_commands.TryGetValue(name, out var handler))
                    throw new ArgumentException($"unknown command \"{name}\" (commands: {string.Join(", ", _commands.Keys)})");
                handler(words.Skip(1).ToArray());
            }
            catch (Exception ex)
            {
                Out.WriteLine("! " + Message(ex));
            }
            if (_quit) return false;
            if (name != "wait" && !_host.Settle())
                Out.WriteLine($"(the app is still busy after {_host.Options.Settle.TotalSeconds:0.#} s)");
            foreach (var error in _host.TakeErrors())
                Out.WriteLine("! unhandled exception in the app (on a phone it would close): " + error);
            if (ShowAfterEachCommand || string.Equals(name, "show", StringComparison.OrdinalIgnoreCase))
                Out.WriteLine(_host.Screen.Render());
            if (_host.QuitRequested) Out.WriteLine("(the app quit)");
            Out.Flush();
            return !_quit;
        }

        static string Message(Exception ex)
        {
            while ((ex is AggregateException || ex is System.Reflection.TargetInvocationException) && ex.InnerException != null)
                ex = ex.InnerException;
            return ex is ArgumentException || ex is InvalidOperationException || ex is FormatException
                ? ex.Message
                : ex.GetType().Name + ": " + ex.Message;
        }

        static void Need(string[] args, int count, string usage)
        {
            if (args.Length < count) throw new ArgumentException("usage: " + usage);
        }

        static int Number(string word) =>
            int.TryParse(word.TrimStart('[').TrimEnd(']'), out int n) ? n : throw new ArgumentException($"\"{word}\" is not an element number");

        /// <summary>Splits a line into words; "double quotes" keep spaces, \" is a quote.</summary>
        public static string[] Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\\' && i + 1 < line.Length && line[i + 1] == '"') { word.Append('"'); i++; any = true; }
                else if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else { word.Append(c); any = true; }
            }
            if (any) words.Add(word.ToString());
            return words.ToArray();
        }
    }
}
