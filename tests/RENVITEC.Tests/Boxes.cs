using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace RENVITEC.Tests
{
    // The box stand-in (stubs/Renvitec31Box) run as its own process, with what it prints
    sealed class Boxes : IDisposable
    {
        private Process process;
        private List<string> output = new List<string>();

        public Boxes(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Renvitec31Box.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            int boxes = Array.FindAll(arguments.Split(' '), a => a.StartsWith("127.")).Length;
            for (int i = 0; i < 100 && Lines("listening").Count < boxes; i++)
                Thread.Sleep(50);
        }

        // The lines printed that contain the text, waiting a little for the first one
        public List<string> Lines(string text)
        {
            for (int i = 0; ; i++)
            {
                lock (output)
                {
                    List<string> lines = output.FindAll(line => line.Contains(text));
                    if (lines.Count > 0 || i == 20)
                        return lines;
                }
                Thread.Sleep(25);
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
