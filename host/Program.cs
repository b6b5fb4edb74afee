// The start: the Unity player's part for Push The Box. Reads one command a line from standard input.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// "--data DIR" overrides PUSHTHEBOX_DATA. Any other argument names the start scene, and
        /// the last one wins.
        /// </summary>
        public static int Main(string[] args)
        {
            string scene = null;
            string data = Environment.GetEnvironmentVariable("PUSHTHEBOX_DATA");
            for (int i = 0; i < args.Length; i++)
            {
                // A trailing "--data" with no value is taken as the scene name.
                if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else scene = args[i];
            }
            if (string.IsNullOrEmpty(data)) data = Path.Combine(Directory.GetCurrentDirectory(), "data");
            Game.Setup(data, Console.WriteLine);
            Game.Start(scene ?? Game.FirstScene);
            string line;
            // The loop ends when the game asks to quit or input ends, and a failing line only
            // prints its error.
            while (!Game.Quit && (line = Console.ReadLine()) != null)
            {
                try { Game.Do(line); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            return 0;
        }
    }
}
