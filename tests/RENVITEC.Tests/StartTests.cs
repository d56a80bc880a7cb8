/*
 * Checks how the main form starts up. With a database of three devices in two rooms, it should
 * fill the location tree, the room list and the status grid. With the database file deleted, it
 * should report the open error and set the global flag. Each test sets up its state inside App.Run
 * and disposes the form it starts.
 */
using System.IO;
using System.Windows.Forms;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFillsTreeRoomsAndStatusGrid()
        {
            App.Run(() =>
            {
                // The devices are given out of name order, so the grid assert below checks that
                // rows come out sorted by name.
                App.NewDatabase(App.Device("R2", "Main"), App.Device("R1", "Main"), App.Device("L1", "Lab"));
                using (frmMain main = App.Start())
                {
                    TreeNode root = App.Get<TreeView>(main, "treeViewLocation").Nodes[0];
                    Assert.Equal("All Buildings", root.Text);
                    // Three devices give two children here, matching the two rooms, Main and Lab.
                    Assert.Equal(2, root.Nodes.Count);
                    Assert.Equal(3, App.Get<ComboBox>(main, "cboLocation").Items.Count);
                    DataGridView grid = App.Get<DataGridView>(main, "dgvDevice");
                    Assert.Equal(new[] { "L1", "R1", "R2" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[1].Cells[0].Value, grid.Rows[2].Cells[0].Value });
                    Assert.Equal(5, App.Get<int>(main, "ChkIntervalNum"));
                    Assert.Empty(App.Messages);
                }
            });
        }

        [Fact]
        public void MissingDatabaseSaysSo()
        {
            App.Run(() =>
            {
                // The file is removed before App.Start, so the form meets the missing database
                // while starting.
                File.Delete(App.DbPath);
                using (frmMain main = App.Start())
                {
                    Assert.Contains("Error openning DataBase file", App.Messages);
                    Assert.True(Global.DbFileErrorFlag);
                }
            });
        }
    }
}
