/*
 * Checks main-window behaviour: the right-click description menu on both grids, filtering the
 * status grid by tree node, highlighting a room picked in the location combo, and closing to the
 * tray. RightClick raises the protected OnMouseUp through reflection, so a grid's mouse-up
 * handling runs without a real mouse.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    public class MainWindowTests
    {
        private static void RightClick(Control grid)
        {
            // A single right-button release at (5, 30) in the grid's client coordinates.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 30, 0) });
        }

        [Fact]
        public void RightClickOnEitherGridDescribesTheDevice()
        {
            App.Run(() =>
            {
                App.NewDatabase(App.Device("R1", "Main"), App.Device("R2", "Main"));
                using (frmMain main = App.Start())
                {
                    DataGridView status = App.Get<DataGridView>(main, "dgvDevice");
                    // Row 1 is the second seeded device, R2. The menu should describe the current
                    // row.
                    status.CurrentCell = status.Rows[1].Cells[0];
                    RightClick(status);
                    Assert.Equal("Room: R2", App.Get<ToolStripTextBox>(main, "mnuContextRoom").Text);
                    Assert.Equal("IP Address: 127.0.0.9", App.Get<ToolStripTextBox>(main, "mnuContextIP").Text);
                    Assert.Equal("Serial #: SR2", App.Get<ToolStripTextBox>(main, "mnuContextSerial").Text);
                    // The menu is closed before the next right-click reopens it for the other
                    // grid.
                    App.Get<ContextMenuStrip>(main, "mnuContextDescription").Close();

                    App.Get<TabControl>(main, "tabCtrlRENVITEC").SelectedTab = App.Get<TabPage>(main, "tabConfiguration");
                    DataGridView config = App.Get<DataGridView>(main, "dgvConfig");
                    config.CurrentCell = config.Rows[0].Cells[0];
                    RightClick(config);
                    Assert.Equal("MAC Address: 00-11-R1", App.Get<ToolStripTextBox>(main, "mnuContextMAC").Text);
                    Assert.Equal("Building: Main", App.Get<ToolStripTextBox>(main, "mnuContextBuilding").Text);
                    Assert.Equal("Model: X1", App.Get<ToolStripTextBox>(main, "mnuContextModel").Text);
                }
            });
        }

        [Fact]
        public void BuildingShowsItsRoomsAndRoomIsHighlighted()
        {
            App.Run(() =>
            {
                App.NewDatabase(App.Device("R1", "Main"), App.Device("R2", "Main"), App.Device("L1", "Lab"));
                using (frmMain main = App.Start())
                {
                    TreeView tree = App.Get<TreeView>(main, "treeViewLocation");
                    DataGridView status = App.Get<DataGridView>(main, "dgvDevice");
                    // The order of buildings under the root is not assumed, so Lab is taken from
                    // whichever of the first two children holds it.
                    TreeNode lab = tree.Nodes[0].Nodes[0].Text == "Lab" ? tree.Nodes[0].Nodes[0] : tree.Nodes[0].Nodes[1];
                    tree.SelectedNode = lab;
                    Assert.Equal(1, status.Rows.Count);
                    Assert.Equal("L1", status.Rows[0].Cells[0].Value);

                    tree.SelectedNode = tree.Nodes[0];
                    // Selecting the root lists every device, here three.
                    Assert.Equal(3, status.Rows.Count);
                    ComboBox rooms = App.Get<ComboBox>(main, "cboLocation");
                    rooms.SelectedItem = "R2";
                    // Choosing R2 makes its status row current. R2 is the third row of three.
                    Assert.Equal(status.Rows[2].Cells[0], status.CurrentCell);
                    // Main is the other building. Its second room, R2, must be highlighted while
                    // R1 stays white.
                    TreeNode main2 = tree.Nodes[0].Nodes[lab.Index == 0 ? 1 : 0];
                    Assert.Equal(SystemColors.Highlight, main2.Nodes[1].BackColor);
                    Assert.Equal(Color.White, main2.Nodes[0].BackColor);
                }
            });
        }

        [Fact]
        public void ClosingHidesAndTrayMenuShowsOrExits()
        {
            App.Run(() =>
            {
                App.NewDatabase();
                // Not in a using block, because the form must outlive Close and is disposed at the
                // end.
                frmMain main = App.Start();
                // Close only hides the window and leaves it undisposed.
                main.Close();
                Assert.False(main.Visible);
                Assert.False(main.IsDisposed);
                App.Click(main, "mnuContextMainApp");
                Assert.True(main.Visible);
                App.Click(main, "exitToolStripMenuItem");
                // Gives the exit time to run before checking that no form is still open.
                App.Pump(200);
                Assert.False(main.Visible);
                Assert.Empty(Application.OpenForms.Cast<Form>());
                main.Dispose();
            });
        }
    }
}
