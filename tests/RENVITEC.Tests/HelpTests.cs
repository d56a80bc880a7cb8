/*
 * Checks the Help Contents action with and without a PDF reader registered in the local-machine
 * registry. With one registered, the test puts the stubs/AcroRd32 directory first on PATH and
 * redirects this process's standard output to a file. The program the click launches inherits that
 * output, and InheritedOutput returns what it printed. Without a reader, the test expects an
 * install message instead.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    public class HelpTests
    {
        /// <summary>
        /// These are the POSIX dup and dup2 calls from libc, used to swap file descriptor 1 in
        /// place.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup(int fd);
        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        // What a program started by the action prints to the standard output it inherits from this process
        private static string InheritedOutput(Action action)
        {
            string file = Path.GetTempFileName();
            using (FileStream log = new FileStream(file, FileMode.Create))
            {
                // Duplicates descriptor 1 so the real standard output can be put back afterwards.
                int saved = dup(1);
                // Points descriptor 1 at the temp file. Any child started now inherits the file as
                // its standard output.
                dup2((int)log.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    action();
                    // Polls every 50 ms for up to 200 tries, about 10 s in all, and stops as soon
                    // as the file holds any output.
                    for (int i = 0; i < 200 && new FileInfo(file).Length == 0; i++)
                        Thread.Sleep(50);
                }
                finally
                {
                    // Restored in finally so that later output reaches the console even if the
                    // action throws.
                    dup2(saved, 1);
                }
            }
            string output = File.ReadAllText(file);
            File.Delete(file);
            return output;
        }

        [Fact]
        public void HelpContentsOpensTheShippedPdfInTheReader()
        {
            // Remembers whether the key already existed, so that cleanup removes only what this
            // test added.
            bool hadAdobe = Registry.LocalMachine.OpenSubKey(@"Software\Adobe") != null;
            // Climbs five directories above the test binaries to the stubs folder.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/AcroRd32"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Registry.LocalMachine.CreateSubKey(@"Software\Adobe\Acrobat Reader\11.0").Close();
            try
            {
                App.Run(() =>
                {
                    App.NewDatabase();
                    string help = Path.Combine(Application.StartupPath, "RENVITEC-31-IP Help.pdf");
                    // The help file is copied to the application's startup path, where the test
                    // expects it to be opened from.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RENVITEC-31-IP Help.pdf"), help, true);
                    using (frmMain main = App.Start())
                    {
                        string output = InheritedOutput(() => App.Click(main, "ContentToolStripMenuItem"));
                        Assert.Contains("AcroRd32: opened '" + help + "'", output);
                        // A reader was found, so no install message may have been shown.
                        Assert.Empty(App.Messages);
                    }
                });
            }
            finally
            {
                if (hadAdobe)
                    Registry.LocalMachine.DeleteSubKeyTree(@"Software\Adobe\Acrobat Reader\11.0");
                else
                    Registry.LocalMachine.DeleteSubKeyTree(@"Software\Adobe");
            }
        }

        [Fact]
        public void HelpWithoutReaderSaysToInstallOne()
        {
            // This is a precondition: the test cannot pass on a machine that has the key
            // registered, and it fails with that explanation.
            Assert.True(Registry.LocalMachine.OpenSubKey(@"Software\Adobe") == null, @"HKLM\Software\Adobe is registered on this machine");
            App.Run(() =>
            {
                App.NewDatabase();
                using (frmMain main = App.Start())
                {
                    App.Click(main, "HelpToolStripButton");
                    // Pumps messages for 300 ms so the message has time to be recorded before it
                    // is checked.
                    App.Pump(300);
                    Assert.Equal(new[] { "To use Help Contents, please install an Acrobat Reader." }, App.Messages);
                }
            });
        }
    }
}
