using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace RENVITEC.Tests
{
    // A server run as its own process for a test, with what it prints
    sealed class Server : IDisposable
    {
        private Process process;
        private List<string> output = new List<string>();

        private Server(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Lines arrive on another thread while Lines reads, hence the lock.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
        }

        // The box stand-in (stubs/Renvitec31Box), once each of its boxes listens
        public static Server Boxes(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Renvitec31Box.exe");
            // The path is quoted so a directory with spaces stays one argument to mono.
            Server boxes = new Server("mono", "\"" + exe + "\" " + arguments);
            // Each argument starting with "127." is one box, and each must print "listening". The
            // wait is at most 100 × 50 ms = 5 s, and the server is returned even if not all have
            // printed.
            int count = Array.FindAll(arguments.Split(' '), a => a.StartsWith("127.")).Length;
            for (int i = 0; i < 100 && boxes.Lines("listening").Count < count; i++)
                Thread.Sleep(50);
            return boxes;
        }

        // Debian's aiosmtpd on 127.0.0.1:2525, printing each mail, once it takes connections
        public static Server Mail()
        {
            // -u keeps Python from buffering, so each mail line shows up as it is printed.
            Server mail = new Server("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:2525");
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // Probes the port up to 100 × 100 ms = 10 s and returns the server either way.
                    new TcpClient("127.0.0.1", 2525).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return mail;
        }

        // The lines printed that contain the text, waiting a little for the first one
        public List<string> Lines(string text)
        {
            for (int i = 0; ; i++)
            {
                lock (output)
                {
                    List<string> lines = output.FindAll(line => line.Contains(text));
                    // Up to 21 looks 25 ms apart (about half a second), then an empty list.
                    if (lines.Count > 0 || i == 20)
                        return lines;
                }
                Thread.Sleep(25);
            }
        }

        public void Dispose()
        {
            process.Kill();
            // The process is gone before another test starts one on the same port.
            process.WaitForExit();
        }
    }
}
