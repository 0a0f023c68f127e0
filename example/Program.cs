// The host program: it does Unity's part for the game's scripts on the engine stand-in
// (stubs/UnityEngine). It starts CHOOSE_SCENE, then runs one command a line from standard input
// and prints what happens. `--android` makes the stand-in report the Android platform.
using System;
using System.Linq;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var host = new Host(args.Contains("--android"));
            string line;
            while (!Engine.IsQuitting && (line = Console.ReadLine()) != null && host.Execute(line))
            {
            }
        }
    }
}
