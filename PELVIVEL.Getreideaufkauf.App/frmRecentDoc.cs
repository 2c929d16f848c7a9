/*
 * Lists documents reached through shortcuts in the user's Recent folder, and lets the user open or
 * print one selected document or show its folder. The constructor fills a DataTable with the
 * shortcut targets that still exist and binds it to the grid. It also builds the printer context
 * menu from the installed printers. OnLoad then captions, sizes and sorts the grid columns by
 * index, so it relies on the column order set in the constructor. Each action handler checks that
 * exactly one row is selected, starts a shell process with a verb, and closes the dialog with OK.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Security.Permissions;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using PELVIVEL.Tools;
using PELVIVEL.Tools.ShellLink;
using PELVIVEL.Base.Forms;

namespace PELVIVEL.Getreideaufkauf.App
{
    public partial class frmRecentDoc : PELVIVEL.Base.Forms.frmBase
    {
        /// <summary>
        /// One row per found document: the file name, its directory (not the full path) and the
        /// target's last access time.
        /// </summary>
        private DataTable dtDocuments = new DataTable("RecentDoc");

        public frmRecentDoc()
        {
            this.dtDocuments.Columns.Add("Name", typeof(String));
            this.dtDocuments.Columns.Add("Path", typeof(String));
            this.dtDocuments.Columns.Add("Time", typeof(DateTime));
            // CreateDirectory returns the folder if it already exists and creates it otherwise, so
            // GetFiles below does not fail on a missing Recent folder.
            DirectoryInfo recentDoc = Directory.CreateDirectory(RecentFolder);
            FileInfo[] files = recentDoc.GetFiles();
            foreach (FileInfo file in files)
            {
                // Only shortcuts named after their target keep the document extension before
                // ".lnk", case-insensitively; "Report.PDF.lnk" matches, but a shortcut to a file
                // with an extension outside this list is skipped.
                if (file.FullName.EndsWith(".doc.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".docx.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".xls.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".xlsx.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".pdf.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".xps.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".rtf.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".sdc.lnk", StringComparison.InvariantCultureIgnoreCase)
                    || file.FullName.EndsWith(".sdw.lnk", StringComparison.InvariantCultureIgnoreCase))
                {
                    ShellShortcut link = new ShellShortcut(file.FullName);
                    // Shortcuts with no target path, or whose target file has since been moved or
                    // deleted, produce no row.
                    if (!String.IsNullOrEmpty(link.Path) && File.Exists(link.Path))
                    {
                        FileInfo fi = new FileInfo(link.Path);
                        DataRow newRow = this.dtDocuments.NewRow();
                        newRow["Name"] = fi.Name;
                        newRow["Path"] = fi.DirectoryName;
                        newRow["Time"] = fi.LastAccessTime;
                        this.dtDocuments.Rows.Add(newRow);
                    }
                }
            }
            // Marks all loaded rows as unchanged, so rows added later from the file dialog are the
            // only pending changes.
            this.dtDocuments.AcceptChanges();

            InitializeComponent();
            // The table's columns exist before binding, so the grid creates them in the order
            // Name, Path, Time, which OnLoad addresses as indexes 0, 1 and 2.
            gridData.DataSource = this.dtDocuments;

            System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
            {
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    // Both prefixes are two characters long so that printer_Click can strip them
                    // with Substring(2); "* Office" becomes "Office". The star marks the default
                    // printer.
                    string name = (PrinterSettings.InstalledPrinters[i] == printerSettings.PrinterName) ? "* " : "  ";
                    name += PrinterSettings.InstalledPrinters[i];
                    this.contextMenuPrinters.Items.Add(name, null, this.printer_Click);
                }
            }
        }

        /// <summary>
        /// The user's Recent folder; where the system has none (Mono off Windows), a folder "Recent"
        /// in the local application data.
        /// </summary>
        private static string RecentFolder
        {
            get
            {
                string recent = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
                return recent.Length > 0 ? recent : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Recent");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base grid setup runs first so the per-column settings below are applied on top of
            // it.
            InitGridView(this.gridViewList);
            this.gridViewList.Columns[0].Caption = "Name";
            this.gridViewList.Columns[0].Width = 200;
            this.gridViewList.Columns[1].Caption = "im Ordner";
            this.gridViewList.Columns[1].Width = 300;
            this.gridViewList.Columns[2].Caption = "zuletzt verwendet";
            this.gridViewList.Columns[2].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridViewList.Columns[2].DisplayFormat.FormatString = "g";
            this.gridViewList.Columns[2].Width = 120;
            // Sorting by the time column, descending, puts the most recently used document at the
            // top.
            this.gridViewList.Columns[2].SortIndex = 0;
            this.gridViewList.Columns[2].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            base.OnLoad(e);
        }

        #region selectable doc
        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDoc = new OpenFileDialog();
            openDoc.CheckFileExists = true;
            openDoc.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            openDoc.RestoreDirectory = true;
            openDoc.DefaultExt = "pdf";
            openDoc.Filter =
                "Word Dateien (*.doc;*.docx)|*.doc;*.docx|" +
                "Excel Dateien (*.xls;*.xlsx)|*.xls;*.xlsx| " +
                "Staroffice Dateien (*.sdc;*.sdw)|*.sdc;*.sdw| " +
                "PDF Dateien (*.pdf)|*.pdf|" +
                "XPS Dateien (*.xps)|*.xps|" +
                "Rich-Text Dateien (*.rtf)|*.rtf|" +
                "Alle Dateien (*.*)|*.*";
            openDoc.FilterIndex = 1;
            if (openDoc.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(openDoc.FileName);
                // The shortcut is named after the file name alone. If a shortcut with that name
                // already exists, it is kept as it is, even when it points to a file of the same
                // name in another folder.
                String linkName = Path.Combine(RecentFolder, fi.Name + ".lnk");
                if (!File.Exists(linkName))
                {
                    ShellShortcut link = new ShellShortcut(linkName);
                    link.Path = fi.FullName;
                    link.WorkingDirectory = String.Empty;
                    link.Save();
                }
                // Clearing the previous selection keeps the count at one after SelectRow, so the
                // action buttons stay enabled.
                if (this.gridViewList.SelectedRowsCount == 1)
                {
                    this.gridViewList.UnselectRow((this.gridViewList.GetSelectedRows())[0]);
                }
                int rowHandle = -1;
                // Matches on file name only and stops at the first hit; GetRowHandle maps the
                // table index to the view's row handle, which can differ once the grid is sorted.
                for (int i = 0; i < this.dtDocuments.Rows.Count && rowHandle < 0; i++)
                {
                    if (this.dtDocuments.Rows[i]["Name"].Equals(fi.Name))
                        rowHandle = this.gridViewList.GetRowHandle(i);
                }
                if (rowHandle < 0)
                {
                    // AddNewRow adds a row through the view and focuses it, so the focused handle
                    // is the new row whose cells are filled by field name.
                    this.gridViewList.AddNewRow();
                    rowHandle = this.gridViewList.FocusedRowHandle;
                    this.gridViewList.SetRowCellValue(rowHandle, "Name", fi.Name);
                    this.gridViewList.SetRowCellValue(rowHandle, "Path", fi.DirectoryName);
                    this.gridViewList.SetRowCellValue(rowHandle, "Time", fi.LastAccessTime);
                }
                this.gridViewList.SelectRow(rowHandle);
            }
        }
        #endregion

        #region Doc Funktions
        private void gridViewList_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Enables the actions only for a single selection; zero or several selected rows
            // disable all three buttons.
            if (this.gridViewList.SelectedRowsCount == 1)
            {
                DataRow dr = this.gridViewList.GetDataRow(this.gridViewList.GetSelectedRows()[0]);
                this.btnDocOpen.Enabled = this.btnDocDirectory.Enabled = true;
                this.btnDocPrint.Enabled = true;
            }
            else
            {
                this.btnDocOpen.Enabled = this.btnDocPrint.Enabled = this.btnDocDirectory.Enabled = false;
            }
        }
        private void btnDocOpen_Click(object sender, EventArgs e)
        {
            if (this.gridViewList.SelectedRowsCount == 1)
            {
                DataRow drDoc = this.gridViewList.GetDataRow(this.gridViewList.GetSelectedRows()[0]);
                Process doc = new Process();
                // The full path is rebuilt from the stored directory and name, then handed to the
                // shell, which opens it with the application registered for its file type.
                doc.StartInfo.FileName = Path.Combine(drDoc["Path"].ToString(), drDoc["Name"].ToString());
                doc.StartInfo.Verb = "open";
                doc.Start();
                this.DialogResult = DialogResult.OK;
            }
        }
        private void btnDocPrint_Click(object sender, EventArgs e)
        {
            if (this.gridViewList.SelectedRowsCount == 1)
            {
                DataRow drDoc = this.gridViewList.GetDataRow(this.gridViewList.GetSelectedRows()[0]);
                Process doc = new Process();
                doc.StartInfo.FileName = Path.Combine(drDoc["Path"].ToString(), drDoc["Name"].ToString());
                // The shell "print" verb sends the document to the default printer; the window is
                // requested hidden so no visible editor is left open.
                doc.StartInfo.WorkingDirectory = drDoc["Path"].ToString();
                doc.StartInfo.CreateNoWindow = true;
                doc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                doc.StartInfo.Verb = "print";
                doc.Start();
                this.DialogResult = DialogResult.OK;
            }
        }
        private void printer_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;
            if (selectedItem != null && this.gridViewList.SelectedRowsCount == 1)
            {
                DataRow drDoc = this.gridViewList.GetDataRow(this.gridViewList.GetSelectedRows()[0]);
                Process doc = new Process();
                doc.StartInfo.FileName = Path.Combine(drDoc["Path"].ToString(), drDoc["Name"].ToString());
                doc.StartInfo.WorkingDirectory = drDoc["Path"].ToString();
                doc.StartInfo.CreateNoWindow = true;
                doc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                doc.StartInfo.Verb = "printto";
                // The "printto" verb receives the printer name in quotes, so names containing
                // spaces are passed as one argument.
                doc.StartInfo.Arguments = "\"" + selectedItem.Text.Substring(2) + "\"";
                doc.Start();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Polls every 500 ms while the process runs. If CloseMainWindow returns false or the
        /// process exits, execute becomes -1 and the loop ends.
        /// </summary>
        private void WaitUntilProcessFinished(Process p, int timeout)
        {
            if (!p.HasExited)
            {
                p.WaitForInputIdle(10000);
                // i counts elapsed milliseconds from 1 in steps of 500; with timeout 2000 it takes
                // the values 1, 501, 1001 and 1501, giving at most four sleeps, about 2 s.
                for (int i = 1, execute = 0; execute >= 0 && i <= timeout; i = i + 500)
                {
                    Thread.Sleep(500);
                    if (p.HasExited)
                        execute = -1;
                    else
                        execute = p.CloseMainWindow() ? 1 : -1;
                }
            }
        }
        private void btnDocDirectory_Click(object sender, EventArgs e)
        {
            if (this.gridViewList.SelectedRowsCount == 1)
            {
                DataRow drDoc = this.gridViewList.GetDataRow(this.gridViewList.GetSelectedRows()[0]);
                Process ex = new Process();
                // Opening a directory path with the "open" verb shows that folder in the shell's
                // file browser.
                ex.StartInfo.FileName = drDoc["Path"].ToString();
                ex.StartInfo.Verb = "open";
                ex.Start();
                this.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
