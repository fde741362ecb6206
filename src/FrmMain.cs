/*
 * Shows devices found by Zeroconf (mDNS) browsing in a sortable grid. The Discover button detaches
 * and empties the previous list, resolves either the "_msp2" panel service or the "_msp1"
 * subcontroller service, wraps each host in a properties object and binds a SortedBindingList,
 * whose values reach the designer columns by DataPropertyName. Sorting is manual: binding switches
 * every column to programmatic mode, header clicks pick the direction, and each sort is followed
 * by RepaintRows. Double-clicking a row opens a browser at the device, and Ctrl+C copies the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zeroconf;

namespace CydaRio
{
    public partial class FrmMain : Form
    {
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes "Panels" the default discovery type and puts the executing assembly's product
        /// version in the title bar.
        /// </summary>
        private async void FrmMain_Load(object sender, EventArgs e)
        {
            cbxDiscoveryType.SelectedIndex = 0;
            // Without this the grid would add a column for every public property of the bound
            // objects, such as DisplayName, beside the designer columns.
            panelGrid.AutoGenerateColumns = false;
            panelGrid.AutoSize = false;
            panelGrid.RowHeadersVisible = false;
            panelGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.Text = "Contoso Mercury ZeroConf Utility " + versionInfo.ProductVersion;
        }

        private async void btnDiscover_Click(object sender, EventArgs e)
        {
            // Stays disabled for the whole pass so a second click cannot start an overlapping
            // resolve; the finally block turns it back on.
            btnDiscover.Enabled = false;

            try
            {
                // The list is detached before it is cleared so the grid does not react to the
                // removals, and Rows.Clear is only allowed once the grid is unbound.
                if (panelGrid.DataSource != null)
                {
                    var source = panelGrid.DataSource;
                    panelGrid.DataSource = null;
                    if (source is SortedBindingList<MercuryPanelProperties>)
                    {
                        (source as SortedBindingList<MercuryPanelProperties>).Clear();
                    }
                    else
                    {
                        (source as SortedBindingList<MercurySioProperties>)?.Clear();
                    }
                }
                panelGrid.Rows.Clear();

                this.UseWaitCursor = true;
                // The cast drops any fraction, giving whole seconds; the designer starts this at
                // 3.
                var maxWait = (int)numMaxWait.Value;

                // Index 0 is "Panels" and index 1 "Subcontrollers", in the designer's item order.
                if (cbxDiscoveryType.SelectedIndex == 0)
                {
                    // Panels

                    panelGrid.Columns["Status"].Visible = true;
                    panelGrid.Columns["Mode"].Visible = true;
                    panelGrid.Columns["EncryptMode"].Visible = true;
                    panelGrid.Columns["Notes"].Visible = true;

                    panelGrid.Columns["Boot"].Visible = false;
                    panelGrid.Columns["Loader"].Visible = false;

                    var timeout = TimeSpan.FromSeconds(maxWait);

                    var panels = new List<MercuryPanelProperties>();
                    // Browses for maxWait seconds with 2 retries 2000 ms apart; each answering
                    // host becomes one row.
                    foreach (var host in await ZeroconfResolver.ResolveAsync("_msp2._tcp.local.", timeout, 2, 2000))
                    {
                        panels.Add(new MercuryPanelProperties(host));
                    }

                    var bindingList = new SortedBindingList<MercuryPanelProperties>(panels);

                    panelGrid.DataSource = bindingList;
                }
                else
                {
                    // Series 3s

                    panelGrid.Columns["Status"].Visible = false;
                    panelGrid.Columns["Mode"].Visible = false;
                    panelGrid.Columns["EncryptMode"].Visible = false;
                    panelGrid.Columns["Notes"].Visible = false;

                    panelGrid.Columns["Boot"].Visible = true;
                    panelGrid.Columns["Loader"].Visible = true;

                    var timeout = TimeSpan.FromSeconds(maxWait);

                    var panels = new List<MercurySioProperties>();
                    // Subcontrollers answer on "_msp1"; their rows show Boot and Loader in place
                    // of the status, mode, encryption and notes columns.
                    foreach (var host in await ZeroconfResolver.ResolveAsync("_msp1._tcp.local.", timeout, 2, 2000))
                    {
                        panels.Add(new MercurySioProperties(host));
                    }

                    var bindingList = new SortedBindingList<MercurySioProperties>(panels);

                    panelGrid.DataSource = bindingList;
                }
                panelGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                lblRowCount.Text = string.Format("Rows: {0}", panelGrid.RowCount);

                // Each new result starts sorted by MAC ascending; the glyph is set by hand because
                // programmatic sort mode does not draw it.
                var sortColumn = panelGrid.Columns["MacAddress"];
                sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                panelGrid.Sort(sortColumn, System.ComponentModel.ListSortDirection.Ascending);
                RepaintRows();
                // Until the first discovery finishes, Ctrl+C uses the grid's default copy mode;
                // from then on header text is always included.
                panelGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            }
            finally
            {
                // Also when the resolver throws, so a failed pass still allows the next one.
                btnDiscover.Enabled = true;
                this.UseWaitCursor = false;
            }
        } // btnDiscover_Click


        /// <summary>
        /// Shades rows at even indexes (0, 2, 4…) light gray; odd rows are never touched and keep
        /// whatever back color they already have.
        /// </summary>
        private void RepaintRows()
        {
            foreach (DataGridViewRow row in panelGrid.Rows)
            {
                if (row.Index % 2 == 0)
                {
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }
            }
        } // RepaintRows

        private void panelGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void panelGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, which holds no device.
            if (e.RowIndex < 0)
            {
                return;
            }

            var ipAddress = panelGrid.Rows[e.RowIndex].Cells[IPAddres.Index].Value.ToString();

            // Double-clicking the MAC cell targets the device's .local name instead, so
            // "00:0f:e5:01:02:03" becomes "MAC000fe5010203.local"; any other cell uses the IP
            // address.
            if (e.ColumnIndex == this.MacAddress.Index)
            {
                // try to extract the MAC Adress for launching a web browser
                ipAddress = "MAC" + panelGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(":", "") + ".local";
            }

            var url = "http://" + ipAddress;
            // Quotes are stripped from the URL so it stays one quoted argument to IExplore.exe.
            System.Diagnostics.Process.Start("IExplore.exe", "\"" + url.Replace("\"", "") + "\"");
        }

        /// <summary>
        /// Clicking the column already sorted ascending flips it to descending; any other click
        /// sorts ascending and clears the old column's glyph. With MAC ascending: click MAC gives
        /// descending, MAC again ascending, Serial then sorts Serial ascending.
        /// </summary>
        private void panelGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewColumn newColumn = panelGrid.Columns[e.ColumnIndex];
            DataGridViewColumn oldColumn = panelGrid.SortedColumn;
            ListSortDirection direction;

            if (oldColumn != null)
            {
                if (oldColumn == newColumn && panelGrid.SortOrder == SortOrder.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            panelGrid.Sort(newColumn, direction);
            newColumn.HeaderCell.SortGlyphDirection =
                direction == ListSortDirection.Ascending ?
                SortOrder.Ascending : SortOrder.Descending;
            RepaintRows();
        }

        /// <summary>
        /// Runs after every binding; programmatic mode stops the grid sorting on header clicks by
        /// itself, leaving that to the header handler.
        /// </summary>
        private void panelGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn column in panelGrid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }

        private void panelGrid_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void panelGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                try
                {
                    // With no row selected there is nothing to copy, and no content to set.
                    var content = this.panelGrid.GetClipboardContent();
                    if (content != null)
                    {
                        Clipboard.SetDataObject(content);
                    }
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                    // Another process holding the clipboard makes the copy throw
                    // ExternalException.
                    MessageBox.Show("Error accessing the Clipboard.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
