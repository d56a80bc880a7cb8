// Stand-in for RENVITEC-31-IP boxes and the displays behind them, for RENVITEC-31-IP Manager to talk to
// where there is no such box. Each loopback address given (127.0.0.2 and up) is one box with its own state:
//   UDP 65535  echoes any datagram (the program's ping);
//   TCP 23     takes STX <command> CR and answers STX <letter> <value> CR to all but O and E, which close;
//   TCP 1001   goes to the display (RS-232A, after PS00) or to the box's controller (RS-232B, after PS01).
// Usage: mono Renvitec31Box.exe [--lamp HOURS] [--filter HOURS] ADDRESS [--no-display] [ADDRESS [--no-display] ...]
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Renvitec31Box
{
    class Box
    {
        public IPAddress Address;
        public bool DisplayPresent = true;
        public int LampHours, FilterHours;
        private char baudCode = '4', parityCode = '0';    // 19200, None
        private bool toController;                       // TCP 1001 to RS-232B instead of RS-232A
        private string newAddress;
        private byte status;                             // 0x10 power, 0x08 aux, 0x20/0x40/0x80 source 1/2/3
        private bool relay;
        private List<Socket> sockets = new List<Socket>();

        public void Start()
        {
            Socket udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            udp.Bind(new IPEndPoint(Address, 65535));
            sockets.Add(udp);
            Run(() =>
            {
                byte[] buffer = new byte[1024];
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                while (true)
                {
                    int count = udp.ReceiveFrom(buffer, ref from);
                    Say("ping from " + from);
                    udp.SendTo(buffer, count, SocketFlags.None, from);
                }
            });
            Listen(23, Telnet);
            Listen(1001, Serial);
            Say("listening" + (DisplayPresent ? "" : " (no display)"));
        }

        private void Stop()
        {
            foreach (Socket socket in sockets)
                socket.Close();
            sockets.Clear();
        }

        private void Say(string text)
        {
            lock (typeof(Box))
                Console.WriteLine(Address + ": " + text);
        }

        private static void Run(ThreadStart body)
        {
            new Thread(() => { try { body(); } catch (SocketException) { } catch (ObjectDisposedException) { } }) { IsBackground = true }.Start();
        }

        private void Listen(int port, Action<Socket> serve)
        {
            Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(new IPEndPoint(Address, port));
            listener.Listen(4);
            sockets.Add(listener);
            Run(() =>
            {
                while (true)
                {
                    Socket client = listener.Accept();
                    client.NoDelay = true;
                    try { serve(client); }
                    catch (SocketException) { }
                    client.Close();
                }
            });
        }

        // Telnet: one command a frame, STX ... CR
        private void Telnet(Socket client)
        {
            StringBuilder frame = new StringBuilder();
            byte[] buffer = new byte[256];
            int count;
            while ((count = client.Receive(buffer)) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (buffer[i] == 0x02)
                        frame.Clear();
                    else if (buffer[i] != 0x0D)
                        frame.Append((char)buffer[i]);
                    else
                    {
                        string command = frame.ToString();
                        Say("telnet " + command);
                        if (command == "O" || command == "E")
                        {
                            Close(command);
                            return;
                        }
                        char value = Execute(command);
                        client.Send(new byte[] { 0x02, (byte)command[0], (byte)value, 0x0D });
                    }
                }
            }
        }

        private char Execute(string command)
        {
            if (command == "PG6")
                return DisplayPresent ? '0' : '1';
            if (command == "GBR")
                return baudCode;
            if (command == "GPR")
                return parityCode;
            if (command.StartsWith("SBR") && command.Length == 4)
            {
                baudCode = command[3];
                Say("baud code " + baudCode);
            }
            else if (command.StartsWith("SPR") && command.Length == 4)
            {
                parityCode = command[3];
                Say("parity code " + parityCode);
            }
            else if (command == "PS00" || command == "PS01")
            {
                toController = command == "PS01";
                Say("port 1001 to " + (toController ? "controller (RS-232B)" : "display (RS-232A)"));
            }
            else if (command.StartsWith("SIP"))
                newAddress = command.Substring(3);
            return '0';
        }

        // E saves: a new IP address takes effect, and the box moves to it
        private void Close(string command)
        {
            if (command != "E" || newAddress == null)
                return;
            IPAddress address;
            if (IPAddress.TryParse(newAddress, out address) && IPAddress.IsLoopback(address))
            {
                Say("new IP address " + newAddress);
                Stop();
                Address = address;
                Start();
            }
            else
                Say("new IP address " + newAddress + " refused: not a loopback address");
            newAddress = null;
        }

        // TCP 1001: the controller's HRTU commands, or the display's queries
        private void Serial(Socket client)
        {
            byte[] buffer = new byte[256];
            List<byte> received = new List<byte>();
            int count;
            while ((count = client.Receive(buffer)) > 0)
            {
                for (int i = 0; i < count; i++)
                    received.Add(buffer[i]);
                if (toController)
                {
                    while (received.Count >= 6)
                    {
                        byte[] reply = Controller(received[4], received[5]);
                        received.RemoveRange(0, 6);
                        if (reply != null)
                            client.Send(reply);
                    }
                }
                else if (DisplayPresent)
                {
                    string query = Encoding.ASCII.GetString(received.ToArray());
                    if (query.IndexOf('\r') < 0 && query.IndexOf("LAMP") < 0 && query.IndexOf("FILTER") < 0)
                        continue;
                    received.Clear();
                    Say("display query " + query.Trim());
                    if (query.Contains("LAMP"))
                        client.Send(Encoding.ASCII.GetBytes("LAMP=" + LampHours + "\r"));
                    else if (query.Contains("FILTER"))
                        client.Send(Encoding.ASCII.GetBytes("FILTER=" + FilterHours + "\r"));
                }
            }
        }

        private byte[] Controller(byte group, byte code)
        {
            Say(string.Format("controller {0:X2} {1:X2}", group, code));
            if (group == 0x0D && code == 0x01)
                return new byte[] { status };
            if (group == 0x0D && code == 0x08)
                return new byte[] { (byte)(relay ? 0x01 : 0x00) };
            if (group == 0x08 && code == 0x02)
            {
                relay = !relay;
                Say("relay " + (relay ? "on" : "off"));
                return null;
            }
            string[] names = { "power", "source 1", "source 2", "source 3", "aux" };
            byte[] bits = { 0x10, 0x20, 0x40, 0x80, 0x08 };
            if (group == 0x01 && code < bits.Length)
            {
                status ^= bits[code];
                Say(names[code] + ((status & bits[code]) != 0 ? " on" : " off"));
            }
            return null;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int lamp = 1234, filter = 567;
            List<Box> boxes = new List<Box>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--lamp")
                    lamp = int.Parse(args[++i]);
                else if (args[i] == "--filter")
                    filter = int.Parse(args[++i]);
                else if (args[i] == "--no-display" && boxes.Count > 0)
                    boxes[boxes.Count - 1].DisplayPresent = false;
                else
                    boxes.Add(new Box { Address = IPAddress.Parse(args[i]) });
            }
            if (boxes.Count == 0)
            {
                Console.Error.WriteLine("Usage: Renvitec31Box.exe [--lamp HOURS] [--filter HOURS] ADDRESS [--no-display] [ADDRESS [--no-display] ...]");
                Environment.Exit(2);
            }
            foreach (Box box in boxes)
            {
                box.LampHours = lamp;
                box.FilterHours = filter;
                box.Start();
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
