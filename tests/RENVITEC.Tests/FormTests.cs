/*
 * Covers the smaller dialogs opened from the main window's menus: schedule, check interval, event
 * threshold, display-string format and About. Each test seeds the database and registers an
 * App.OnDialog handler that reads and edits the dialog. It then clicks the menu item and checks
 * what reached the database. The interval theory also checks the main window's private field.
 */
using System.Linq;
using System.Windows.Forms;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    public class FormTests
    {
        [Fact]
        public void ScheduleListsAddsAndDeletesEvents()
        {
            App.Run(() =>
            {
                // One seeded device plus one seeded event, ID 1, Daily, Power On, not complete.
                // The dialog's grid should list it in its third column.
                App.NewDatabase(App.Device("R1", "Main"),
                    "Insert into ScheduledEvents (ID, Event_Date, Event_Time, Function, Task_Complete) Values (1, 'Daily', '8:00 AM', 'Power On', False)");
                using (frmMain main = App.Start())
                {
                    App.OnDialog<frmSchedule>(f =>
                    {
                        DataGridView events = App.Get<DataGridView>(f, "dgvEvents");
                        // The device label joins room and building with a comma and a space.
                        Assert.Equal("R1, Main", App.Get<Label>(f, "lblDevice").Text);
                        Assert.Equal("Offline", App.Get<Label>(f, "lblConnected").Text);
                        Assert.Equal("Power On", events.Rows[0].Cells[2].Value);
                        App.Get<ComboBox>(f, "cboDay").SelectedItem = "Monday";
                        App.Get<ComboBox>(f, "cboFunction").SelectedItem = "Relay Off";
                        App.Click(f, "btnAdd");
                        Assert.Equal(2, events.Rows.Count);
                        // Selecting row 0, the seeded event, before Delete means the added Monday
                        // event is the one that survives.
                        events.CurrentCell = events.Rows[0].Cells[0];
                        App.Click(f, "btnDelete");
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "ScheduleDisplayToolStripMenuItem");

                    var rows = App.Query("Select * from ScheduledEvents");
                    Assert.Equal(1, rows.Count);
                    // The survivor is the added event, yet its stored ID is 1. The long literal
                    // matches the 64-bit integer the query returns for ID.
                    Assert.Equal(new object[] { 1L, "Monday", "Relay Off", false },
                        new[] { rows[0]["ID"], rows[0]["Event_Date"], rows[0]["Function"], rows[0]["Task_Complete"] });
                }
            });
        }

        /// <summary>
        /// Both menu items open frmInterval. Each pair names the CheckInterval column and the
        /// frmMain field that must both end up holding the saved minutes.
        /// </summary>
        [Theory]
        [InlineData("CheckIntervalToolStripMenuItem", "Interval_Value", "ChkIntervalNum")]
        [InlineData("EventThresholdToolStripMenuItem", "Threshold_Value", "minThreshold")]
        public void IntervalFormShowsAndSavesMinutes(string menuItem, string column, string field)
        {
            App.Run(() =>
            {
                // The column name is concatenated into the SQL, so only the fixed names from the
                // inline data reach it.
                App.NewDatabase("Update CheckInterval Set " + column + " = 12");
                using (frmMain main = App.Start())
                {
                    App.OnDialog<frmInterval>(f =>
                    {
                        NumericUpDown minutes = App.Get<NumericUpDown>(f, "numMinutes");
                        // NumericUpDown.Value is a decimal, hence the decimal literal.
                        Assert.Equal(12m, minutes.Value);
                        minutes.Value = 7;
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, menuItem);

                    Assert.Equal(7L, App.Query("Select * from CheckInterval")[0][column]);
                    // After the save, App.Get reads the main window's private field by name, which
                    // must now match the database.
                    Assert.Equal(7, App.Get<int>(main, field));
                }
            });
        }

        [Fact]
        public void FormatDisplayStringSavesAndShowsTheModelsRule()
        {
            App.Run(() =>
            {
                App.NewDatabase(App.Device("R1", "Main"));
                using (frmMain main = App.Start())
                {
                    App.OnDialog<frmParse>(f =>
                    {
                        // The model combo starts on the seeded device's model.
                        Assert.Equal("X1", App.Get<ComboBox>(f, "cboModel").Text);
                        App.Get<ComboBox>(f, "cboMode").SelectedItem = "Character";
                        App.Get<TextBox>(f, "txtBoxHeader").Text = "6";
                        App.Get<ComboBox>(f, "cboMSB").SelectedItem = "LSB";
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "FormatToolStripMenuItem");
                    App.OnDialog<frmParse>(f =>
                    {
                        // Reopening must load the saved mode and header for the model, proving the
                        // first save persisted.
                        Assert.Equal("Character", App.Get<ComboBox>(f, "cboMode").Text);
                        Assert.Equal("6", App.Get<TextBox>(f, "txtBoxHeader").Text);
                        App.Get<TextBox>(f, "txtBoxTerminal").Text = "9";
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "FormatToolStripMenuItem");

                    var rows = App.Query("Select * from FormatDspString");
                    // A single row after two saves shows that the second save updated the model's
                    // rule rather than adding another.
                    Assert.Equal(1, rows.Count);
                    Assert.Equal(new object[] { "X1", "Character", "6", "9", "LSB" },
                        new[] { rows[0]["Model"], rows[0]["Mode"], rows[0]["Header"], rows[0]["Terminal"], rows[0]["MSB"] });
                }
            });
        }

        [Fact]
        public void AboutNamesProgramAndVersion()
        {
            App.Run(() =>
            {
                App.NewDatabase();
                using (frmMain main = App.Start())
                {
                    // Captured inside the handler and asserted after the click returns, so that a
                    // failed match cannot leave the modal dialog open.
                    string shown = null;
                    App.OnDialog<frmAbout>(f =>
                    {
                        shown = App.Get<Label>(f, "lblProduct").Text + " " + App.Get<Label>(f, "lblVersion").Text;
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "aboutToolStripMenuItem");
                    Assert.Equal("RENVITEC-31-IP Manager Version 1.0", shown);
                }
            });
        }
    }
}
