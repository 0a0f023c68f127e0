using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Example;
using Xunit;

// The tests share one game in this process, as one player's session goes on.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Plays the host program (example/): in this process, or in a fresh one for a clean start.</summary>
    public static class Play
    {
        private static readonly StringWriter _output = new StringWriter();
        private static Host _host;

        /// <summary>Runs host commands on the shared game, started with --android, and returns what they printed.</summary>
        public static string Run(params string[] commands) => Capture(() =>
        {
            foreach (var command in commands)
                _host.Execute(command);
        });

        /// <summary>What the action printed.</summary>
        public static string Capture(Action action)
        {
            if (_host == null)
            {
                Console.SetOut(_output);
                _host = new Host(android: true);
            }
            int start = _output.GetStringBuilder().Length;
            action();
            return _output.ToString().Substring(start);
        }

        /// <summary>The state line that `show` prints for the object.</summary>
        public static string Show(string path) => Run("show " + path).Trim();

        /// <summary>A field of a `show` line, such as "sprite" or "position".</summary>
        public static string Field(string line, string name) =>
            Regex.Match(line, name + @"=(\([^)]*\)|\[[^\]]*\]|\S+)").Groups[1].Value;

        /// <summary>The x of a vector field of the object's `show` line.</summary>
        public static float X(string path, string field = "position") =>
            float.Parse(Field(Show(path), field).Trim('(').Split(',')[0], CultureInfo.InvariantCulture);

        public static int Count(string text, string part) => text.Split(part).Length - 1;

        /// <summary>Starts the host program anew with these commands on its input, and returns all it printed.</summary>
        public static string Start(string commands, bool android, string language = "en_US.UTF-8")
        {
            var info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
            };
            info.ArgumentList.Add(typeof(Host).Assembly.Location);
            if (android)
                info.ArgumentList.Add("--android");
            info.Environment["LANG"] = language;
            using var process = Process.Start(info);
            process.StandardInput.Write(commands);
            process.StandardInput.Close();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        /// <summary>The animals the choose scene shows now.</summary>
        public static string[] ShownAnimals() =>
            new[] { "Crocodile", "Gippo", "Gorilla", "Lion" }
                .Where(animal => Field(Show("Animals/" + animal), "active") == "True").ToArray();
    }
}
