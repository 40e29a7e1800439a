// Stand-in for the game server: its log, one line per event on standard output.
using System;

namespace GameServer
{
    public static class Log
    {
        static readonly object locker = new object();

        public static void Write(string where, string format, params object[] args)
        {
            string line = string.Format("{0:HH:mm:ss.fff} [{1}] {2}", DateTime.Now, where, string.Format(format, args));
            lock (locker)
            {
                Console.WriteLine(line);
            }
        }
    }
}
