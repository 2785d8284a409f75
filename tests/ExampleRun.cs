using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace Lanrorel.Tests
{
    /// <summary>
    /// Runs the built example as a process of its own, as a player would, and reads what it prints.
    /// </summary>
    public class ExampleRun
    {
        public readonly string Output;
        private readonly string[] statuses;

        /// <summary>
        /// Commands are separated by "; ".
        /// </summary>
        public ExampleRun(string commands, string arguments = "")
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") + " " + arguments)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process example = Process.Start(start))
            {
                example.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
                example.StandardInput.Close();
                Output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
            }
            statuses = Output.Split("-- ");
        }

        /// <summary>
        /// The status printed by the n-th wait, counted from 1.
        /// </summary>
        public string Status(int n)
        {
            return statuses[n];
        }

        public static int Count(string status, string line)
        {
            return Regex.Matches(status, "^" + line, RegexOptions.Multiline).Count;
        }
    }
}
