// Stand-in for the company server on this machine: the console program.
//   dotnet run --project stubs/MoDel.Server [-- [port ...] [--seed file] [--quiet]]
// Ports default to 8733 (the app's BrokerServiceUrl; 8734 is its "EU" BrokerServiceinternationalUrl);
// 0 picks a free port. It prints each call and what it "sends", and reads commands from standard input
// ("help" lists them). When standard input closes it goes on serving until it is stopped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MoDel.Server
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var ports = new List<int>();
            string seed = null;
            var quiet = false;
            for (var i = 0; i < args.Length; i++)
            {
                var a = args[i];
                if (a == "--seed" && i + 1 < args.Length) seed = args[++i];
                else if (a == "--quiet") quiet = true;
                else if (a == "--port" && i + 1 < args.Length && int.TryParse(args[++i], out var p1)) ports.Add(p1);
                else if (int.TryParse(a, out var p2)) ports.Add(p2);
                else if (a == "--help" || a == "-h")
                {
                    Console.WriteLine("MoDel.Server [port ...] [--seed seed.json] [--quiet]   (default port 8733)");
                    Console.WriteLine(Commands.Help);
                    return 0;
                }
                else
                {
                    Console.Error.WriteLine($"unknown argument '{a}' (--help)");
                    return 2;
                }
            }
            if (ports.Count == 0) ports.Add(MoDelServer.DefaultPort);

            var server = new MoDelServer(seed);
            if (quiet) server.Output = null;
            try
            {
                server.Start(ports.ToArray());
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"cannot listen on {string.Join(", ", ports)}: {e.Message}");
                return 1;
            }

            Console.WriteLine("MoDel company server stand-in");
            foreach (var p in server.Ports)
                Console.WriteLine($"  broker  http://127.0.0.1:{p}{MoDelServer.BrokerPath}   service http://127.0.0.1:{p}{MoDelServer.ServicePath}");
            Console.WriteLine($"  seed    {server.SeedPath ?? "(embedded seed.json)"}");
            if (server.MissingOperations.Count > 0)
                Console.WriteLine($"  not implemented: {string.Join(", ", server.MissingOperations)}");
            Console.WriteLine(server.Describe());
            Console.WriteLine("Type 'help' for commands.");

            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (_, _) => done.Set();

            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var cmd = line.Trim();
                    if (cmd.Length == 0) continue;
                    if (cmd == "quit" || cmd == "exit") { done.Set(); return; }
                    Console.WriteLine(server.Execute(cmd));
                }
                // Standard input closed: keep serving until stopped.
            }) { IsBackground = true, Name = "console" };
            reader.Start();

            done.Wait();
            server.Stop();
            return 0;
        }
    }
}
