// Stand-in for the game server: the command line. Start (also for a host that runs the server in its own process)
// returns once the servers listen; Main starts them and serves until Ctrl-C or the end of the process, each line of
// its standard input a line of the operator's console (see Operator).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        // Starts the servers with the settings of the command line (see Settings.Usage); throws ArgumentException on a
        // bad command line.
        public static Server Start(string[] args)
        {
            Settings settings;
            try
            {
                settings = Settings.Parse(args);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                throw new ArgumentException(ex.Message, ex);
            }
            if (settings == null)
            {
                throw new ArgumentException(Settings.Usage);
            }
            return Server.Start(settings);
        }

        public static int Main(string[] args)
        {
            if (Array.IndexOf(args, "--help") >= 0 || Array.IndexOf(args, "-h") >= 0)
            {
                Console.WriteLine(Settings.Usage);
                return 0;
            }
            Server server;
            try
            {
                server = Start(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine(Settings.Usage);
                return 2;
            }
            catch (Exception ex) when (ex is System.Net.HttpListenerException || ex is System.Net.Sockets.SocketException)
            {
                Console.Error.WriteLine("cannot listen: " + ex.Message);
                return 1;
            }
            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            // Each line of the standard input goes to the operator's console.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine(server.Operator.Run(line));
                }
            }) { IsBackground = true }.Start();
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
