/*
 * Drives the device screens end to end, each test inside App.Run on a fresh database from
 * App.NewDatabase. A test either starts the main window or creates frmAdd directly, then registers
 * an App.OnDialog handler for the dialog that a later click opens. That handler fills in and
 * confirms the dialog. Once the click returns, the test checks the DeviceLocation table through
 * App.Query and the controls that display it. Find lets a test select tree nodes by their text at
 * any depth.
 */
using System.Linq;
using System.Windows.Forms;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void AddDeviceFromConfigurationGrid()
        {
            App.Run(() =>
            {
                App.NewDatabase();
                using (frmMain main = App.Start())
                {
                    // The configuration tab is selected before its grid is used, as a user would
                    // have to.
                    App.Get<TabControl>(main, "tabCtrlRENVITEC").SelectedTab = App.Get<TabPage>(main, "tabConfiguration");
                    DataGridView config = App.Get<DataGridView>(main, "dgvConfig");
                    // The grid row supplies only MAC, IP and room, so the dialog handler expects
                    // the IP to arrive already filled in and supplies the fields the row lacks.
                    config.Rows.Add("00-AA", "127.0.0.9", "Room 7");
                    // The handler is registered before btnAdd is clicked because a modal dialog
                    // keeps the click from returning until it closes.
                    App.OnDialog<frmAdd>(f =>
                    {
                        Assert.Equal("127.0.0.9", App.Get<TextBox>(f, "txtBoxIP").Text);
                        App.Get<TextBox>(f, "txtBoxBuilding").Text = "North";
                        App.Get<TextBox>(f, "txtBoxModel").Text = "X1";
                        App.Get<ComboBox>(f, "cboBaud").SelectedItem = "9600";
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "btnAdd");

                    var row = App.Query("Select * from DeviceLocation")[0];
                    // Parity and Mode are never touched, so the expected None and Text are what
                    // gets stored when they are left unchanged.
                    Assert.Equal(new object[] { "00-AA", "127.0.0.9", "North", "Room 7", "X1", "9600", "None", "Text" },
                        new[] { row["Mac_Address"], row["IP_Address"], row["Building"], row["Room_Num"], row["Model"], row["Baud_Rate"], row["Parity"], row["Mode"] });
                    // The new building shows up as the first child of the tree's root node. The
                    // room is offered in the location combo and appears on the status grid.
                    Assert.Equal("North", App.Get<TreeView>(main, "treeViewLocation").Nodes[0].Nodes[0].Text);
                    Assert.Contains("Room 7", App.Get<ComboBox>(main, "cboLocation").Items.Cast<object>());
                    App.Get<TabControl>(main, "tabCtrlRENVITEC").SelectedTab = App.Get<TabPage>(main, "tabStatus");
                    Assert.Equal("Room 7", App.Get<DataGridView>(main, "dgvDevice").Rows[0].Cells[0].Value);
                }
            });
        }

        [Fact]
        public void AddRefusesAnInvalidAddress()
        {
            App.Run(() =>
            {
                App.NewDatabase();
                // frmAdd is exercised on its own, with its inputs preset through its public
                // properties rather than through the main window.
                using (frmAdd add = new frmAdd())
                {
                    add.AddDeviceFlag = true;
                    add.MACAddress = "00-AA";
                    // Three hundred lies outside the 0–255 range of an IPv4 octet, so the first OK
                    // has to be refused and the form kept open.
                    add.IPAddress = "127.0.0.300";
                    add.Room = "Room 7";
                    // This is set only by the nested handler, which runs only if the form is still
                    // showing after the refused OK.
                    bool stayedOpen = false;
                    App.OnDialog<frmAdd>(f =>
                    {
                        App.Get<TextBox>(f, "txtBoxModel").Text = "X1";
                        App.Click(f, "btnOK");
                        // Answered on a later tick, once the modal loop has processed the click
                        App.OnDialog<frmAdd>(open =>
                        {
                            stayedOpen = true;
                            Assert.Equal("X1", App.Get<TextBox>(open, "txtBoxModel").Text);
                            App.Get<TextBox>(open, "txtBoxIP").Text = "127.0.0.9";
                            App.Click(open, "btnOK");
                        });
                    });
                    // ShowDialog returns only after the nested handler's second OK with a valid
                    // IP. The OK result, the global flag and the single stored row together show
                    // that this attempt was accepted.
                    Assert.Equal(DialogResult.OK, add.ShowDialog());
                    Assert.True(stayedOpen);
                    Assert.True(Global.NewDeviceFlag);
                    Assert.Equal(1, App.Query("Select * from DeviceLocation").Count);
                }
            });
        }

        [Fact]
        public void EditDisplayConfigurationSavesTheRow()
        {
            App.Run(() =>
            {
                App.NewDatabase(App.Device("R1", "Main"));
                using (frmMain main = App.Start())
                {
                    // The dialog opens on the only seeded device, so its room field must already
                    // hold R1.
                    App.OnDialog<frmAdd>(f =>
                    {
                        Assert.Equal("R1", App.Get<TextBox>(f, "txtBoxRoom").Text);
                        App.Get<TextBox>(f, "txtBoxModel").Text = "X2";
                        App.Get<TextBox>(f, "txtBoxLampHours").Text = "LAMP?<CR>";
                        App.Get<ComboBox>(f, "cboParity").SelectedItem = "Odd";
                        App.Click(f, "btnOK");
                    });
                    App.Click(main, "EditConfigToolStripMenuItem");

                    var row = App.Query("Select * from DeviceLocation")[0];
                    // Room and IP must be unchanged, which shows that the edit updated the
                    // existing row without blanking the fields it did not alter.
                    Assert.Equal(new object[] { "X2", "LAMP?<CR>", "Odd", "R1", "127.0.0.9" },
                        new[] { row["Model"], row["Lamp_Hours"], row["Parity"], row["Room_Num"], row["IP_Address"] });
                }
            });
        }

        [Fact]
        public void DeleteRoomThenBuildingThenAll()
        {
            App.Run(() =>
            {
                // Four devices in three buildings. Lab holds one room and Main two, so each delete
                // below removes a countable number of rows.
                App.NewDatabase(App.Device("R1", "Main"), App.Device("R2", "Main"), App.Device("L1", "Lab"), App.Device("G1", "Gym"));
                using (frmMain main = App.Start())
                {
                    TreeView tree = App.Get<TreeView>(main, "treeViewLocation");
                    tree.SelectedNode = Find(tree.Nodes, "R1");
                    // Each delete goes through a different entry point (menu item, toolbar button,
                    // tree context menu) at a different tree level: room, building, then root.
                    App.Click(main, "deleteToolStripMenuItem");
                    Assert.Equal(3, App.Query("Select * from DeviceLocation").Count);

                    tree.SelectedNode = Find(tree.Nodes, "Lab");
                    App.Click(main, "DeleteToolStripButton");
                    var left = App.Query("Select * from DeviceLocation Order By Room_Num");
                    // Ordering by Room_Num makes G1 come before R2, so the comparison does not
                    // depend on insertion order.
                    Assert.Equal(new object[] { "G1", "R2" }, new[] { left[0]["Room_Num"], left[1]["Room_Num"] });

                    tree.SelectedNode = tree.Nodes[0];
                    App.Click(main, "mnuContextNodeDelete");
                    Assert.Equal(0, App.Query("Select * from DeviceLocation").Count);
                }
            });
        }

        /// <summary>
        /// A depth-first, pre-order search that returns the first node whose text matches, or null
        /// if none does. When texts are duplicated, the node found first in tree order wins.
        /// </summary>
        private static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text)
                    return node;
                TreeNode found = Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
