// Stand-in for the game that the editor's Launch Game starts: it records that it was started,
// and in which folder, then exits.
using System;
using System.IO;

namespace Game
{
    class Program
    {
        /// <summary>
        /// Writes one line naming the current folder to the standard output and appends it to
        /// game_started.txt beside the exe.
        /// </summary>
        static void Main(string[] args)
        {
            string line = string.Format("Game started in {0}", Environment.CurrentDirectory);
            string log_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game_started.txt");

            Console.WriteLine(line);
            File.AppendAllText(log_path, line + Environment.NewLine);
        }
    }
}
