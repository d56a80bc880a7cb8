/*
 * Exercises e-mail notifications against a local SMTP server opened per test with Server.Mail,
 * whose received lines are searched with Lines. The first test fills in the mail dialog, sends a
 * test mail, then checks the saved row, the main window's notification flags and the reloaded
 * dialog. The other two seed settings through Settings and preset the main window's counters.
 * Pumping then makes its timer send an offline notice or a completed-task notice.
 */
using System;
using System.Windows.Forms;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    // E-mail notifications against Debian's aiosmtpd
    public class MailTests
    {
        // Settings that send to the test's server, with the named notification boxes checked
        private static string Settings(params string[] notices)
        {
            // Each named notice adds its column name and True. Columns left unnamed keep the
            // table's default. For Settings("Offline") the lists end in ", Offline" and ", True".
            string columns = "", values = "";
            foreach (string notice in notices)
            {
                columns += ", " + notice;
                values += ", True";
            }
            return "Insert into EmailSettings (From_Address, To_Address, Smtp_Server, Smtp_Port, Authentic_Server" + columns +
                ") Values ('manager@example.com', 'staff@example.com', '127.0.0.1', '2525', False" + values + ")";
        }

        [Fact]
        public void SettingsAreSavedAndLoadedBackAndTestMailArrives()
        {
            using (Server mail = Server.Mail())
                App.Run(() =>
                {
                    App.NewDatabase();
                    using (frmMain main = App.Start())
                    {
                        App.OnDialog<frmMail>(f =>
                        {
                            App.Get<TextBox>(f, "txtBoxFrom").Text = "manager@example.com";
                            App.Get<TextBox>(f, "txtBoxTo").Text = "staff@example.com";
                            App.Get<TextBox>(f, "txtBoxSMTP").Text = "127.0.0.1";
                            App.Get<TextBox>(f, "txtBoxPort").Text = "2525";
                            CheckedListBox notices = App.Get<CheckedListBox>(f, "chkListNotification");
                            // As a click does, each item is selected before it is checked
                            foreach (int i in new[] { 0, 5, 13 })
                            {
                                notices.SelectedIndex = i;
                                notices.SetItemChecked(i, true);
                            }
                            // The test mail is sent before OK, while the dialog's fields are still
                            // the ones just typed.
                            App.Click(f, "btnTestEmail");
                            App.Click(f, "btnOK");
                        });
                        App.Click(main, "EmailSettingsToolStripMenuItem");
                        // Exactly one message is expected, the confirmation of the test mail.
                        Assert.StartsWith("Sending a test E-mail has completed.", Assert.Single(App.Messages));
                        Assert.Single(mail.Lines("Subject: RENVITEC-31-IP Manager - Test Email Notification"));
                        Assert.Single(mail.Lines("Computer Name: " + System.Net.Dns.GetHostName()));

                        var row = App.Query("Select * from EmailSettings")[0];
                        // Checked indices 0, 5 and 13 must land in Offline, Aux_Off and
                        // Source3_Off. The neighbouring columns are expected to stay false.
                        Assert.Equal(new object[] { true, false, true, false, true },
                            new[] { row["Offline"], row["Aux_On"], row["Aux_Off"], row["Source3_On"], row["Source3_Off"] });
                        Assert.True(App.Get<bool[]>(main, "NotifyList")[5]);

                        App.OnDialog<frmMail>(f =>
                        {
                            Assert.Equal("127.0.0.1", App.Get<TextBox>(f, "txtBoxSMTP").Text);
                            CheckedListBox notices = App.Get<CheckedListBox>(f, "chkListNotification");
                            // The saved choices are read back in index order, and the count check
                            // rules out any extra checked item.
                            Assert.Equal(new[] { 0, 5, 13 }, new[] { notices.CheckedIndices[0], notices.CheckedIndices[1], notices.CheckedIndices[2] });
                            Assert.Equal(3, notices.CheckedIndices.Count);
                            App.Click(f, "btnCancel");
                        });
                        // This time the dialog is opened from the toolbar button, so both entry
                        // points are covered.
                        App.Click(main, "EmailToolStripButton");
                    }
                });
        }

        [Fact]
        public void OfflineDeviceIsMailedOnTheNextCheck()
        {
            using (Server mail = Server.Mail())
                App.Run(() =>
                {
                    App.NewDatabase(App.Device("A3", "Main", "127.0.0.4"), Settings("Offline"));
                    using (frmMain main = App.Start())
                    {
                        // Nothing may be mailed just from starting up.
                        Assert.Empty(mail.Lines("Subject:"));
                        // Presets the main window's interval counter so that a check is reached
                        // within the pumped 1.5 s.
                        App.Set(main, "IntervalCount", 5);
                        App.Pump(1500);
                        Assert.Single(mail.Lines("Subject: RENVITEC-31-IP Manager Notification - Connection Status"));
                        Assert.Single(mail.Lines("A device '127.0.0.4' at A3, Main found offline on "));
                    }
                });
        }

        [Fact]
        public void CompletedTaskIsMailed()
        {
            // A device server listens at the seeded device's address alongside the mail server.
            using (Server mail = Server.Mail())
            using (Server boxes = Server.Boxes("127.0.0.2"))
                App.Run(() =>
                {
                    // The event time is the current short time, so the Daily event is due as soon
                    // as the check runs.
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.2"), Settings("Power_On"),
                        "Insert into ScheduledEvents Values (1, 'Daily', '" + DateTime.Now.ToShortTimeString() + "', 'Power On', False)");
                    using (frmMain main = App.Start())
                    {
                        // Presets the e-mail counter so that sending is reached within the pumped
                        // 1.5 s.
                        App.Set(main, "EmailCount", 29);
                        App.Pump(1500);
                        Assert.Single(mail.Lines("Subject: RENVITEC-31-IP Manager Notification - Scheduled Events"));
                        Assert.Single(mail.Lines("Task 'Power On' has completed at A1, Main on "));
                    }
                });
        }
    }
}
