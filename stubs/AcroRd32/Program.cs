// Stand-in for Acrobat Reader (AcroRd32.exe), which RENVITEC-31-IP Manager starts on its help file.
//   mono AcroRd32.exe --register   writes the key HKLM\Software\Adobe\Acrobat Reader\11.0 that the program looks for
//   AcroRd32.exe PATH              takes its whole command line as the path (a backslash separates folders),
//                                  checks that the file is a PDF and prints that it opened it, or why not.
// Mono's Process.Start parses the command line as a shell would and drops a lone backslash, so a path
// that is not found is tried again with a folder separator where the backslash stood.
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace AcroRd32
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 1 && args[0] == "--register")
            {
                Registry.LocalMachine.CreateSubKey(@"Software\Adobe\Acrobat Reader\11.0").Close();
                Console.WriteLine(@"AcroRd32: registered HKLM\Software\Adobe\Acrobat Reader\11.0");
                return 0;
            }
            string path = string.Join(" ", args).Trim('"').Replace('\\', Path.DirectorySeparatorChar);
            for (int i = path.Length - 1; i > 0 && !File.Exists(path); i--)
                if (Directory.Exists(path.Substring(0, i)) && File.Exists(Path.Combine(path.Substring(0, i), path.Substring(i))))
                    path = Path.Combine(path.Substring(0, i), path.Substring(i));
            if (!File.Exists(path))
            {
                Console.WriteLine("AcroRd32: cannot open '" + path + "': there is no such file");
                return 1;
            }
            byte[] head = new byte[5];
            using (FileStream file = File.OpenRead(path))
                file.Read(head, 0, head.Length);
            if (Encoding.ASCII.GetString(head) != "%PDF-")
            {
                Console.WriteLine("AcroRd32: cannot open '" + path + "': it is not a PDF file");
                return 1;
            }
            Console.WriteLine("AcroRd32: opened '" + path + "'");
            return 0;
        }
    }
}
