using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObtaVan;
using Res = ObtaVan.Properties.Resources;
using Xunit;

namespace RENVITEC.Tests
{
    // What talks to a box, against the box stand-in
    public class BoxTests
    {
        // Lamp hours and filter life are asked for with "LAMP<CR>" and "FILTER<CR>"; X1 answers "LAMP=1234" CR
        private const string Query = "?<CR>";
        private const string Rule = "Insert into FormatDspString (Model, Mode, Header, Terminal, MSB) Values ('X1', 'Text', '=', char(13), 'MSB')";

        /// <summary>
        /// Compares only the top-left pixel, so two icons count as equal when that pixel matches;
        /// the cell's value must be a Bitmap, or the cast throws.
        /// </summary>
        private static void Shows(Bitmap expected, DataGridViewCell cell)
        {
            Assert.Equal(expected.GetPixel(0, 0), ((Bitmap)cell.Value).GetPixel(0, 0));
        }

        /// <summary>
        /// App.Start already pumps 1.5 s after Show; this adds 1.5 s more, 3 s in all, so that
        /// checks against slow or silent addresses have settled.
        /// </summary>
        private static frmMain StartChecked()
        {
            frmMain main = App.Start();
            App.Pump(1500);
            return main;
        }

        [Fact]
        public void StatusCheckShowsBoxDisplayAndSilentAddress()
        {
            using (Server boxes = Server.Boxes("127.0.0.2 127.0.0.3 --no-display"))
                App.Run(() =>
                {
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.2"), App.Device("A2", "Main", "127.0.0.3"), App.Device("A3", "Main", "127.0.0.4"));
                    using (frmMain main = StartChecked())
                    {
                        DataGridViewRowCollection rows = App.Get<DataGridView>(main, "dgvDevice").Rows;
                        // Rows keep insertion order, and rows 0 and 2 use the _bg images while row
                        // 1 uses the plain ones; cell 1 shows whether the box answered and cell 2
                        // whether a display is behind it.
                        Shows(Res.Check_bg, rows[0].Cells[1]);
                        Shows(Res.Check_bg, rows[0].Cells[2]);
                        Shows(Res.Check, rows[1].Cells[1]);
                        Shows(Res.Uncheck, rows[1].Cells[2]);
                        Shows(Res.Dash, rows[1].Cells[3]);
                        Shows(Res.Uncheck_bg, rows[2].Cells[1]);
                        Shows(Res.Dash_bg, rows[2].Cells[2]);
                        // No message box may have opened during the checks, not even for the
                        // address where nothing answers.
                        Assert.Empty(App.Messages);
                    }
                });
        }

        [Fact]
        public void FailedIntervalCheckLeavesLaterChecksRunning()
        {
            App.Run(() =>
            {
                App.NewDatabase(App.Device("A1", "Main"));
                using (frmMain main = StartChecked())
                {
                    // A device added on the Configuration tab is not yet in the Status grid that the interval's check walks
                    TabControl tabs = App.Get<TabControl>(main, "tabCtrlRENVITEC");
                    tabs.SelectedTab = App.Get<TabPage>(main, "tabConfiguration");
                    DataGridView config = App.Get<DataGridView>(main, "dgvConfig");
                    // Row 0 is A1 from the database, so the new row (MAC, IP with no box, room) is
                    // row 1 and is made current for btnAdd.
                    config.Rows.Add("00-AB", "127.0.0.9", "A2");
                    config.CurrentCell = config.Rows[1].Cells[0];
                    // The dialog supplies the building and model that the grid row lacks.
                    App.OnDialog<frmAdd>(f =>
                    {
                        App.Get<TextBox>(f, "txtBoxBuilding").Text = "Main";
                        App.Get<TextBox>(f, "txtBoxModel").Text = "X1";
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "btnAdd");
                    // Copies ChkIntervalNum into IntervalCount so that the interval's check is due
                    // during the next pump; the test expects it to fail on the device that is
                    // missing from the Status grid and the grid to list both devices afterwards
                    // all the same.
                    App.Set(main, "IntervalCount", App.Get<int>(main, "ChkIntervalNum"));
                    App.Pump(1500);
                    tabs.SelectedTab = App.Get<TabPage>(main, "tabStatus");
                    Assert.Equal(2, App.Get<DataGridView>(main, "dgvDevice").Rows.Count);
                }
            });
        }

        [Fact]
        public void HeaderButtonsFillPowerLampHoursAndFilterLife()
        {
            using (Server boxes = Server.Boxes("--lamp 1234 --filter 567 127.0.0.2 127.0.0.3 --no-display"))
                App.Run(() =>
                {
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.3", Query), App.Device("A2", "North", "127.0.0.2", Query), Rule);
                    using (frmMain main = StartChecked())
                    {
                        DataGridView grid = App.Get<DataGridView>(main, "dgvDevice");
                        Button[] refreshes = App.Get<Button[]>(main, "btnRefreshArray");
                        // With all buildings shown, every header refresh button is clicked once.
                        foreach (Button refresh in refreshes)
                            refresh.PerformClick();
                        Shows(Res.Dash_bg, grid.Rows[0].Cells[3]);
                        Assert.Equal("----", grid.Rows[0].Cells[4].Value);
                        Shows(Res.Off, grid.Rows[1].Cells[3]);
                        Assert.Equal("1234", grid.Rows[1].Cells[4].Value);
                        Assert.Equal("567", grid.Rows[1].Cells[5].Value);
                        Assert.Single(boxes.Lines("127.0.0.2: display query LAMP"));

                        // With one building chosen, the buttons fill the rows of its devices
                        TreeView tree = App.Get<TreeView>(main, "treeViewLocation");
                        // The buildings are the children of the root node; choosing North leaves
                        // A2 alone in the grid, now in row 0 with the _bg icons.
                        tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "North");
                        App.Pump(1500);
                        foreach (Button refresh in refreshes)
                            refresh.PerformClick();
                        Shows(Res.Off_bg, grid.Rows[0].Cells[3]);
                        Assert.Equal("1234", grid.Rows[0].Cells[4].Value);
                        Assert.Equal("567", grid.Rows[0].Cells[5].Value);
                        Assert.Empty(App.Messages);
                    }
                });
        }

        [Fact]
        public void UpdateDisplayFillsTheSelectedRow()
        {
            // A2, A3 and A4 all share this one box, so every answer is 88 or 99.
            using (Server boxes = Server.Boxes("--lamp 88 --filter 99 127.0.0.2"))
                App.Run(() =>
                {
                    // A3 has no lamp hours query; A4's lamp hours query is not hex in Hex mode
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.9"), App.Device("A2", "Main", "127.0.0.2", Query), Rule,
                        App.Device("A3", "Main", "127.0.0.2", Query), "Update DeviceLocation Set Lamp_Hours = '' Where Room_Num = 'A3'",
                        App.Device("A4", "Main", "127.0.0.2", Query), "Update DeviceLocation Set Mode = 'Hex', Filter_Life = '' Where Room_Num = 'A4'");
                    using (frmMain main = StartChecked())
                    {
                        DataGridView grid = App.Get<DataGridView>(main, "dgvDevice");
                        // Row 1 is A2, which has a box, both queries and the Text-mode rule.
                        grid.CurrentCell = grid.Rows[1].Cells[0];
                        App.Click(main, "UpdateDisplayToolStripMenuItem");
                        Shows(Res.Check, grid.Rows[1].Cells[1]);
                        Shows(Res.Check, grid.Rows[1].Cells[2]);
                        Shows(Res.Off, grid.Rows[1].Cells[3]);
                        Assert.Equal("88", grid.Rows[1].Cells[4].Value);
                        Assert.Equal("99", grid.Rows[1].Cells[5].Value);
                        // Only the selected row is filled: A1's lamp cell keeps its placeholder.
                        Assert.Equal("----", grid.Rows[0].Cells[4].Value);

                        grid.CurrentCell = grid.Rows[2].Cells[0];
                        App.Click(main, "UpdateDisplayToolStripMenuItem");
                        // A3 has no lamp hours query, but its filter query still fills filter
                        // life.
                        Assert.Equal("99", grid.Rows[2].Cells[5].Value);

                        grid.CurrentCell = grid.Rows[3].Cells[0];
                        App.Click(main, "UpdateDisplayToolStripMenuItem");
                        // A4's failure must surface as the conversion message and not as the
                        // generic update error.
                        Assert.Contains("Error converting data.", App.Messages);
                        Assert.DoesNotContain("Error updating the selected display.", App.Messages);
                    }
                });
        }

        [Fact]
        public void FailedUpdateDisplayHidesItsPanel()
        {
            App.Run(() =>
            {
                App.NewDatabase(App.Device("A1", "Main"), App.Device("A2", "Main"));
                using (frmMain main = StartChecked())
                {
                    // After deleting all devices the Status grid still shows them; the second row has no device
                    TreeView tree = App.Get<TreeView>(main, "treeViewLocation");
                    // The root node stands for all buildings, so this delete takes every device
                    // from the database while the grid keeps its rows.
                    tree.SelectedNode = tree.Nodes[0];
                    App.Click(main, "deleteToolStripMenuItem");
                    App.Get<TabControl>(main, "tabCtrlRENVITEC").SelectedTab = App.Get<TabPage>(main, "tabStatus");
                    DataGridView grid = App.Get<DataGridView>(main, "dgvDevice");
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    App.Click(main, "UpdateDisplayToolStripMenuItem");
                    Assert.Contains("Error updating the selected display.", App.Messages);
                    // The error path must reset both the busy panel and UpdateBusyFlag, not just
                    // show the message.
                    Assert.False(App.Get<Panel>(main, "panelStatusBusy").Visible);
                    Assert.False(App.Get<bool>(main, "UpdateBusyFlag"));
                }
            });
        }

        [Fact]
        public void ControlDisplaySwitchesPowerOnAndOff()
        {
            using (Server boxes = Server.Boxes("127.0.0.2"))
                App.Run(() =>
                {
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.2"));
                    using (frmMain main = StartChecked())
                    {
                        App.OnDialog<frmControl>(f =>
                        {
                            Button power = App.Get<Button>(f, "btnPower");
                            Assert.Equal("Power: Off", power.Text);
                            power.PerformClick();
                            Assert.Equal("Power: On", power.Text);
                            power.PerformClick();
                            Assert.Equal("Power: Off", power.Text);
                            Assert.Equal("Relay: Off", App.Get<Button>(f, "btnRelay").Text);
                            App.Click(f, "btnOK");
                        });
                        // The assertions below rely on the dialog having been answered and closed
                        // before Click returns.
                        App.Click(main, "ControlDisplayToolStripMenuItem");
                        Assert.Single(boxes.Lines("power on"));
                        Assert.Single(boxes.Lines("power off"));
                    }
                });
        }

        [Fact]
        public void ControlDisplayIsDisabledWithoutDisplay()
        {
            using (Server boxes = Server.Boxes("127.0.0.2 --no-display"))
                App.Run(() =>
                {
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.2"));
                    using (frmMain main = StartChecked())
                    {
                        App.OnDialog<frmControl>(f =>
                        {
                            // The box answers PG6 with '1' here, and the dialog must then disable
                            // power and say why.
                            Assert.False(App.Get<Button>(f, "btnPower").Enabled);
                            Assert.Equal("The display is not connected.", App.Get<Label>(f, "lblStatus").Text);
                            App.Click(f, "btnOK");
                        });
                        App.Click(main, "ControlToolStripButton");
                        Assert.Empty(boxes.Lines("controller"));
                    }
                });
        }

        [Fact]
        public void DueEventRunsAndIsMarkedDoneThenPastOneIsCleared()
        {
            using (Server boxes = Server.Boxes("127.0.0.2"))
                App.Run(() =>
                {
                    string now = DateTime.Now.ToShortTimeString(), past = DateTime.Now.AddMinutes(-10).ToShortTimeString();
                    // Three daily events for device 1: Power On due now and not done, Relay On ten
                    // minutes past and marked done, Relay Off due now and not done.
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.2"),
                        "Insert into ScheduledEvents Values (1, 'Daily', '" + now + "', 'Power On', False)",
                        "Insert into ScheduledEvents Values (1, 'Daily', '" + past + "', 'Relay On', True)",
                        "Insert into ScheduledEvents Values (1, 'Daily', '" + now + "', 'Relay Off', False)");
                    using (frmMain main = StartChecked())
                    {
                        App.Set(main, "EmailCount", 29);
                        App.Pump(1500);
                        // Sorting by Function gives Power On, Relay Off, Relay On, so events[0] is
                        // the due power event and events[2] the past relay event.
                        var events = App.Query("Select * from ScheduledEvents Order By Function");
                        // The due event must be marked done and the past event's done flag
                        // cleared.
                        Assert.Equal(new object[] { "Power On", true, "Relay On", false },
                            new[] { events[0]["Function"], events[0]["Task_Complete"], events[2]["Function"], events[2]["Task_Complete"] });
                        // One power toggle and no relay toggle reached the box: Relay Off left the
                        // relay, which was already off, as it was.
                        Assert.Single(boxes.Lines("power on"));
                        Assert.Empty(boxes.Lines("relay"));
                        // The relay was already off: the box is switched back all the same (PS10 alone; PS10 and PS11 go with PS01)
                        Assert.Equal(2, boxes.Lines("telnet PS10").Count - boxes.Lines("telnet PS11").Count);
                    }
                });
        }

        [Fact]
        public void EditedAddressIsSentToTheBox()
        {
            using (Server boxes = Server.Boxes("127.0.0.2"))
                App.Run(() =>
                {
                    App.NewDatabase(App.Device("A1", "Main", "127.0.0.2"));
                    using (frmMain main = StartChecked())
                    {
                        App.OnDialog<frmAdd>(f =>
                        {
                            // Only the address is changed; the rest of the form keeps A1's values.
                            App.Get<TextBox>(f, "txtBoxIP").Text = "127.0.0.5";
                            App.Click(f, "btnOK");
                        });
                        App.Click(main, "EditConfigToolStripMenuItem");
                        Assert.Single(boxes.Lines("new IP address 127.0.0.5"));
                        Assert.Equal("127.0.0.5", App.Query("Select * from DeviceLocation")[0]["IP_Address"]);
                    }
                });
        }
    }
}
