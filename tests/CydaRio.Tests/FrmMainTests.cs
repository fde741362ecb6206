using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CydaRio.Tests
{
    /// <summary>
    /// The program's jobs through FrmMain, run inside stubs/lab with the stand-in devices of
    /// stubs/devices.json.
    /// </summary>
    public class FrmMainTests
    {
        [Fact]
        public void StartShowsTitleWithVersionAndPanelsChosen()
        {
            Ui.Run(form =>
            {
                // The expected title ends with the product version read from the built assembly
                // file, so the test holds for any build number.
                var version = FileVersionInfo.GetVersionInfo(typeof(FrmMain).Assembly.Location).ProductVersion;
                Assert.Equal("Contoso Mercury ZeroConf Utility " + version, form.Text);
                // Right after Show, before any pass has run, the discovery type already reads
                // Panels.
                Assert.Equal("Panels", Ui.Get<ComboBox>(form, "cbxDiscoveryType").Text);
            });
        }

        [Fact]
        public void DiscoverPanelsListsEveryPanel()
        {
            Ui.Run(form =>
            {
                var grid = Ui.Discover(form, "Panels");

                Assert.Equal("Rows: 4", Ui.Get<Label>(form, "lblRowCount").Text);
                // Boot and Loader stay hidden in the panel view, which leaves the thirteen visible
                // cells that Row returns below.
                Assert.False(grid.Columns["Boot"].Visible);
                Assert.False(grid.Columns["Loader"].Visible);
                // Sorted here because the pass leaves rows in MAC order, not IP order.
                Assert.Equal(new[] { "127.0.0.11", "127.0.0.12", "127.0.0.13", "127.0.0.14" }, Ui.Column(grid, "IPAddres").OrderBy(ip => ip));
                // Row returns visible cells in column index order, so this array fixes both the
                // values and the order of the columns; adding, hiding or moving a column changes
                // it.
                Assert.Equal(
                    new[] { "00:A0:C8:00:22:33", "127.0.0.12", "3001", "EP Series", "EP-200233", "2500/EP", "1.30.2.0045", "Online",
                        "4=Off, 3=On, 2=Off, 1=On", "IP Client", "TLS If Available", "Lobby door", "1" },
                    Ui.Row(grid, "127.0.0.12"));
            });
        }

        [Fact]
        public void DiscoverSubcontrollersListsEverySubcontroller()
        {
            Ui.Run(form =>
            {
                var grid = Ui.Discover(form, "Subcontrollers");

                Assert.Equal("Rows: 2", Ui.Get<Label>(form, "lblRowCount").Text);
                // With these four hidden, each subcontroller row shows eleven visible cells.
                Assert.All(new[] { "Status", "Mode", "EncryptMode", "Notes" }, name => Assert.False(grid.Columns[name].Visible));
                Assert.Equal(
                    new[] { "00:A0:C8:10:01:22", "127.0.0.21", "3001", "Series 3 SIO", "300122", "180", "2.0.3", "1.0.2", "1.1.9",
                        "4=On, 3=Off, 2=Off, 1=Off", "1" },
                    Ui.Row(grid, "127.0.0.21"));
                Assert.Equal(
                    new[] { "00:A0:C8:10:55:66", "127.0.0.22", "3001", "Series 3 SIO", "300566", "NSC-200", "2.1.7", "1.0.4", "1.2.0",
                        "4=Off, 3=Off, 2=On, 1=On", "1" },
                    Ui.Row(grid, "127.0.0.22"));
            });
        }

        [Fact]
        public void SecondPassReplacesTheFirst()
        {
            Ui.Run(form =>
            {
                // The panel pass runs first, so the next pass must replace its four rows rather
                // than add to them.
                Ui.Discover(form, "Panels");
                var grid = Ui.Discover(form, "Subcontrollers");

                // Only subcontroller product types remain, so no panel row survived the second
                // pass.
                Assert.Equal(new[] { "Series 3 SIO", "Series 3 SIO" }, Ui.Column(grid, "ProductType"));
                Assert.Equal("Rows: 2", Ui.Get<Label>(form, "lblRowCount").Text);
            });
        }

        [Fact]
        public void FailedPassLeavesDiscoverReady()
        {
            Ui.Run(form =>
            {
                // With no route for multicast, every query of the resolver fails.
                Process.Start("ip", "route del 224.0.0.0/4 dev lo").WaitForExit();
                try
                {
                    // Ui.Discover waits up to 20 seconds for Discover to be enabled again, so a
                    // failed pass must still re-enable the button or this call fails with a
                    // timeout.
                    Ui.Discover(form, "Panels");
                }
                finally
                {
                    // Restoring the route in finally means the tests after this one can still
                    // reach the devices even when the pass throws; tests run one at a time.
                    Process.Start("ip", "route add 224.0.0.0/4 dev lo").WaitForExit();
                }
                // A failed pass must also drop the wait cursor.
                Assert.False(form.UseWaitCursor);

                // Once the route is back, a second pass on the same form finds all four panels
                // again.
                Ui.Discover(form, "Panels");
                Assert.Equal("Rows: 4", Ui.Get<Label>(form, "lblRowCount").Text);
            });
        }

        [Fact]
        public void PassEndsSortedByMacWithEvenRowsShaded()
        {
            Ui.Run(form =>
            {
                var grid = Ui.Discover(form, "Panels");

                // In ordinal string order 00:B9 < 0A:11 < 1F:44 < 22:33, so the pass ends sorted
                // on this column, ascending.
                Assert.Equal(new[] { "00:A0:C8:00:00:B9", "00:A0:C8:00:0A:11", "00:A0:C8:00:1F:44", "00:A0:C8:00:22:33" },
                    Ui.Column(grid, "MacAddress"));
                Assert.Equal(SortOrder.Ascending, grid.Columns["MacAddress"].HeaderCell.SortGlyphDirection);
                // Rows 0 and 2 are LightGray and rows 1 and 3 are not, so shading follows each
                // row's position after the sort.
                Assert.Equal(new[] { true, false, true, false },
                    grid.Rows.Cast<DataGridViewRow>().Select(row => row.DefaultCellStyle.BackColor == System.Drawing.Color.LightGray));
                Assert.True(Ui.Get<Button>(form, "btnDiscover").Enabled);
            });
        }

        [Fact]
        public void HeaderClicksSortAscendingThenDescending()
        {
            Ui.Run(form =>
            {
                var grid = Ui.Discover(form, "Panels");
                // Row index -1 marks a click on the header of the IPAddres column; the same
                // arguments are raised twice.
                var header = new DataGridViewCellMouseEventArgs(grid.Columns["IPAddres"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                Ui.Raise(grid, "OnColumnHeaderMouseClick", header);
                // The pass ended sorted by MacAddress, so the first click on another column sorts
                // ascending; here string order and numeric order agree (11 to 14).
                Assert.Equal(new[] { "127.0.0.11", "127.0.0.12", "127.0.0.13", "127.0.0.14" }, Ui.Column(grid, "IPAddres"));

                Ui.Raise(grid, "OnColumnHeaderMouseClick", header);
                // A second click on the column that is already sorted flips it to descending.
                Assert.Equal(new[] { "127.0.0.14", "127.0.0.13", "127.0.0.12", "127.0.0.11" }, Ui.Column(grid, "IPAddres"));
                Assert.Equal(SortOrder.Descending, grid.Columns["IPAddres"].HeaderCell.SortGlyphDirection);
                // Only the clicked column keeps a glyph; MacAddress, sorted at the end of the
                // pass, now shows none.
                Assert.Equal(SortOrder.None, grid.Columns["MacAddress"].HeaderCell.SortGlyphDirection);
            });
        }

        [Fact]
        public void DoubleClickOpensTheDevicePage()
        {
            // The URLs the form opens are read back from this temporary file, and its path goes
            // into IEXPLORE_LOG before the form is built.
            var log = Path.GetTempFileName();
            System.Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            Ui.Run(form =>
            {
                var grid = Ui.Discover(form, "Panels");
                // After the MAC sort, row 0 holds 00:A0:C8:00:00:B9, which the expected MAC URL
                // spells without colons.
                var row = grid.Rows[0];

                // Mono's grid cannot raise the event for a header cell, so the handler is called.
                typeof(FrmMain).GetMethod("panelGrid_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(0, -1) });
                // A double-click on the IP cell and one on the MAC cell of row 0 should each open
                // one page.
                Ui.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(grid.Columns["IPAddres"].Index, 0));
                Ui.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(grid.Columns["MacAddress"].Index, 0));

                // The pages may be logged after the handlers return, so the test waits for both
                // lines; Equal below then expects exactly two, so the header double-click must log
                // nothing.
                Ui.WaitFor(() => File.ReadAllLines(log).Length >= 2);
                // Sorted by length because the two pages may be logged in either order, and the IP
                // URL is shorter than the MAC one.
                Assert.Equal(new[] { "http://" + row.Cells["IPAddres"].Value, "http://MAC00A0C80000B9.local" },
                    File.ReadAllLines(log).OrderBy(url => url.Length));
            });
        }

        [Fact]
        public void CtrlCCopiesSelectedRowWithHeader()
        {
            Ui.Run(form =>
            {
                var grid = Ui.Discover(form, "Panels");
                grid.ClearSelection();
                // With nothing selected, Ctrl+C copies nothing and must not throw.
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                grid.Rows[1].Selected = true;

                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));

                var text = Clipboard.GetText();
                Assert.Contains("MAC Address", text);
                Assert.Contains("00:A0:C8:00:0A:11", text);
                Assert.Contains("127.0.0.11", text);
                Assert.DoesNotContain("127.0.0.12", text);
            });
        }
    }
}
