// Headless stand-in for the phone (MainActivity's part) on this machine: the console program. It starts
// MoDel with its data in the folder named first on the command line (default ~/.model-headless), prints
// the first screen, then reads commands from standard input (a person, or a piped script) until `quit`,
// the end of the input, or the app closes itself; after each command it prints the screen. What the app
// writes to the console itself and Xamarin.Forms' warnings go, as on a phone to logcat, to logcat.txt in
// the data folder.
//   dotnet run --project stubs/MoDel.Headless [-- DATAFOLDER]
using System;
using System.IO;
using System.Linq;

namespace MoDel.Headless
{
    internal static class Program
    {
        const string Commands =
            "commands: show · tap N|\"text\" · type N text · pick N item · toggle N · back · wait [seconds] · " +
            "push key=value … · token T · tapnotify N · photo FILE|cancel · draw N [x,y …] · offline · online · " +
            "gps LAT LON|off|on · sleep · resume · quit";

        static int Main(string[] args)
        {
            if (args.Any(a => a == "--help" || a == "-h"))
            {
                Console.WriteLine("MoDel.Headless [DATAFOLDER]   (default " + HeadlessApp.DefaultDataFolder + ")");
                Console.WriteLine(Commands);
                return 0;
            }
            var folder = args.Length > 0 ? args[0] : HeadlessApp.DefaultDataFolder;

            var screen = Console.Out;
            Directory.CreateDirectory(folder);
            var logcat = TextWriter.Synchronized(new StreamWriter(Path.Combine(folder, "logcat.txt"), append: true) { AutoFlush = true });
            Console.SetOut(logcat);

            HeadlessApp app;
            try
            {
                // Xamarin.Forms' own warnings (binding errors …) go to logcat too, as on the phone.
                app = HeadlessApp.Start(folder, screen, new HeadlessOptions { FormsLog = logcat });
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("MoDel could not start (on a phone it would close): " + ex);
                return 1;
            }

            using (app)
            {
                var output = app.Output;
                output.WriteLine($"MoDel {App.VersionNumber} ({App.VersionCode}) on the headless phone — data in {app.DataFolder}, device id {App.DeviceId}");
                output.WriteLine(Commands);
                foreach (var error in app.Host.TakeErrors())
                    output.WriteLine("! unhandled exception in the app (on a phone it would close): " + error);
                output.WriteLine(app.Host.Screen.Render());
                output.Flush();
                app.Commands.Run(Console.In);
                output.Flush();
            }
            return 0;
        }
    }
}
