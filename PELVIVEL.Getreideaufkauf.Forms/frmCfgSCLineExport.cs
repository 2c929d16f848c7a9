/*
 * Loads and saves the export settings for scale data, goods-management bookings and
 * financial-accounting bookings through a CFG table bound to the given database instance. The
 * constructor fills the checked list with six numbered scale cases, then copies the stored paths,
 * checked cases, format choices and fixed storage location into the controls. The close button
 * writes the control values back the same way and closes the form. The chosen format (SC or BMD)
 * decides which stored path is shown in, and saved from, each shared path field. The two check
 * handlers keep the "select all" box and the case list in step.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    using PELVIVEL.Getreideaufkauf.Database.Tables;

    public partial class frmCfgSCLineExport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database instance used by the constructor, by the close handler and by the BMD settings
        /// dialog.
        /// </summary>
        private Database.Instance dbInstance;
        public frmCfgSCLineExport(Database.Instance dbInstance)
        {
            this.dbInstance = dbInstance;

            this.InitializeComponent();

            // Backing table for the case list: Nr holds the case number used as the item value,
            // and Fall holds the formatted text that is shown.
            DataTable dt = new DataTable();
            dt.Columns.Add("Nr", typeof(decimal));
            dt.Columns.Add("Fall", typeof(string));

            frmWaageSelect.WaageFallFormatter fmt = new frmWaageSelect.WaageFallFormatter();

            // The values 1 to 6 are later compared as text against the stored semicolon list, so
            // they must match what btnClose_Click writes.
            dt.Rows.Add(1, fmt.Format("", 1, null));
            dt.Rows.Add(2, fmt.Format("", 2, null));
            dt.Rows.Add(3, fmt.Format("", 3, null));
            dt.Rows.Add(4, fmt.Format("", 4, null));
            dt.Rows.Add(5, fmt.Format("", 5, null));
            dt.Rows.Add(6, fmt.Format("", 6, null));

            lboxWaageFall.DataSource = dt;
            lboxWaageFall.DisplayMember = "Fall";
            lboxWaageFall.ValueMember = "Nr";

            CFG tblCFG = new CFG(this.dbInstance);
            object waagepath = tblCFG.SC_EXPORTPATHWAAGE;
            object waageautofall = tblCFG.SC_EXPORTFALLWAAGE;
            object warelager = tblCFG.SC_EXPORTLAGERWARE;
            object warepath = tblCFG.SC_EXPORTPATHWARE;
            object fibupath = tblCFG.SC_EXPORTPATHFIBU;
            object warefmt = tblCFG.EXP_FMT_WAWI;
            object fibufmt = tblCFG.EXP_FMT_FIBU;

            if (waagepath != null && waagepath != DBNull.Value)
            {
                this.edtOrdnerWaage.Text = waagepath.ToString();
            }

            // A stored value such as "1;3;" splits into "1", "3" and a trailing empty piece that
            // matches no item. So cases 1 and 3 are checked and every other case is unchecked.
            if (waageautofall != null && waageautofall != DBNull.Value)
            {
                ReadOnlyCollection<string> waageauto = new ReadOnlyCollection<string>(waageautofall.ToString().Split(new[] { ';' }));
                for (int i = 0; i < this.lboxWaageFall.ItemCount; i++)
                {
                    this.lboxWaageFall.SetItemChecked(i, waageauto.Contains(this.lboxWaageFall.GetItemValue(i).ToString()));
                }
                this.edtOrdnerWaage.Text = Convert.ToString(waagepath);

            }

            // "SC" and "BMD" select the matching entry and replace the path with the path stored
            // for that format. Any other value leaves nothing selected and keeps the SC path read
            // above.
            switch (warefmt.ToString())
            {
                case "SC":
                    cboxFmtWare.SelectedIndex = 0;
                    warepath = tblCFG.SC_EXPORTPATHWARE;
                    break;
                case "BMD":
                    cboxFmtWare.SelectedIndex = 1;
                    warepath = tblCFG.BMD_EXPORTPATHWARE;
                    break;
                default:
                    cboxFmtWare.SelectedIndex = -1;
                    break;
            }

            if (warepath != null && warepath != DBNull.Value)
            {
                this.edtOrdnerWare.Text = warepath.ToString();
            }

            // Works like the goods-format switch, except that the BMD case also shows the button
            // for the extra BMD settings.
            switch (fibufmt.ToString())
            {
                case "SC":
                    cboxFmtFiBu.SelectedIndex = 0;
                    fibupath = tblCFG.SC_EXPORTPATHFIBU;
                    break;
                case "BMD":
                    cboxFmtFiBu.SelectedIndex = 1;
                    fibupath = tblCFG.BMD_EXPORTPATHFIBU;
                    btnOptionsFiBu.Visible = true;
                    break;
                default:
                    cboxFmtFiBu.SelectedIndex = -1;
                    break;
            }

            if (fibupath != null && fibupath != DBNull.Value)
            {
                this.edtOrdnerFiBu.Text = fibupath.ToString();
            }

            // Any stored value turns the fixed storage option on. Its CheckedChanged handler then
            // enables spinLager so the number can be edited.
            if (warelager != null && warelager != DBNull.Value)
            {
                this.checkExportWareLager.Checked = true;
                this.spinLager.EditValue = Convert.ToInt32(warelager);
            }
        }

        /// <summary>
        /// Saving happens only here, when the form is closed with this button. The form has no
        /// separate cancel path.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            CFG tblCFG = new CFG(this.dbInstance);
            tblCFG.SC_EXPORTPATHWAAGE = this.edtOrdnerWaage.Text;

            // Appends each checked item's number followed by ";" in index order. For example,
            // checking cases 2 and 5 gives "2;5;", and checking none stores an empty string.
            string waageauto = string.Empty;
            for (int i = 0; i < this.lboxWaageFall.CheckedIndices.Count; i++)
            {
                waageauto += this.lboxWaageFall.GetItemValue(this.lboxWaageFall.CheckedIndices[i]).ToString();
                waageauto += ";";
            }
            tblCFG.SC_EXPORTFALLWAAGE = waageauto;

            // Only the path for the selected format is written, so the path stored for the other
            // format stays as it was. An index of -1 writes neither the format nor a path.
            switch (cboxFmtWare.SelectedIndex)
            {
                case 0:
                    tblCFG.EXP_FMT_WAWI = "SC";
                    tblCFG.SC_EXPORTPATHWARE = this.edtOrdnerWare.Text;
                    break;
                case 1:
                    tblCFG.EXP_FMT_WAWI = "BMD";
                    tblCFG.BMD_EXPORTPATHWARE = this.edtOrdnerWare.Text;
                    break;
            }

            switch (cboxFmtFiBu.SelectedIndex)
            {
                case 0:
                    tblCFG.EXP_FMT_FIBU = "SC";
                    tblCFG.SC_EXPORTPATHFIBU = this.edtOrdnerFiBu.Text;
                    break;
                case 1:
                    tblCFG.EXP_FMT_FIBU = "BMD";
                    tblCFG.BMD_EXPORTPATHFIBU = this.edtOrdnerFiBu.Text;
                    break;
            }

            // When unchecked, the value is stored as DBNull, so on the next load the constructor
            // leaves the option off.
            if (this.checkExportWareLager.Checked)
            {
                tblCFG.SC_EXPORTLAGERWARE = this.spinLager.EditValue.ToString();
            }
            else
            {
                tblCFG.SC_EXPORTLAGERWARE = DBNull.Value;
            }
            this.Close();
        }

        /// <summary>
        /// Asks for a file name with a save dialog that does not warn about overwriting. The dialog
        /// starts in the user's documents folder, or in the directory of the path already in the
        /// field, and adds ".csv" when no extension is given.
        /// </summary>
        private void SelectFile(DevExpress.XtraEditors.TextEdit edt)
        {
            SaveFileDialog sfile = new SaveFileDialog();
            sfile.AddExtension = true;
            sfile.OverwritePrompt = false;
            sfile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (edt.Text.Length > 0)
            {
                FileInfo fi = new FileInfo(edt.Text);
                sfile.InitialDirectory = fi.DirectoryName;
            }

            sfile.RestoreDirectory = false;
            sfile.DefaultExt = "csv";
            sfile.Filter = "CSV Dateien (*.csv)|*.csv|Text Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            sfile.FilterIndex = 1;
            if (sfile.ShowDialog() == DialogResult.OK)
            {
                edt.Text = sfile.FileName;
            }
        }

        private void SelectDirectory(DevExpress.XtraEditors.TextEdit edt)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (edt.Text.Trim().Length > 0)
            {
                dlg.SelectedPath = (edt.Text.EndsWith(@"\")) ? edt.Text : edt.Text + @"\"; ;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                edt.Text = dlg.SelectedPath;
            }
        }


        private void btnOrdnerWare_Click(object sender, EventArgs e)
        {
            this.SelectFile(this.edtOrdnerWare);
        }

        private void btnOrdnerFiBu_Click(object sender, EventArgs e)
        {
            this.SelectFile(this.edtOrdnerFiBu);
        }

        private void btnOrdnerWaage_Click(object sender, EventArgs e)
        {
            this.SelectFile(this.edtOrdnerWaage);
        }

        /// <summary>
        /// Acts only while the box has focus. When lboxWaageFall_ItemCheck sets the box from code,
        /// this handler therefore does not check or uncheck the whole list in turn.
        /// </summary>
        private void chkWaageFallAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkWaageFallAll.Focused)
            {
                for (int i = 0; i < this.lboxWaageFall.ItemCount; i++)
                {
                    this.lboxWaageFall.SetItemChecked(i, this.chkWaageFallAll.Checked);
                }
            }
        }

        /// <summary>
        /// Sets the "all" box from the list: no items checked clears it, all items checked sets it,
        /// and anything in between makes it indeterminate. This runs only while the list has focus.
        /// </summary>
        private void lboxWaageFall_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (this.lboxWaageFall.Focused)
            {
                if (this.lboxWaageFall.CheckedItems.Count == 0)
                {
                    this.chkWaageFallAll.Checked = false;
                    return;
                }
                if (this.lboxWaageFall.CheckedItems.Count == this.lboxWaageFall.ItemCount)
                {
                    this.chkWaageFallAll.Checked = true;
                    return;
                }
                this.chkWaageFallAll.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// The storage-location number can be edited only while the fixed-location option is
        /// checked.
        /// </summary>
        private void checkExportWareLager_CheckedChanged(object sender, EventArgs e)
        {
            this.spinLager.Enabled = checkExportWareLager.Checked;
        }

        /// <summary>
        /// Opens the BMD settings dialog only while BMD is selected. The dialog is placed at the
        /// button's right edge, converted to screen coordinates.
        /// </summary>
        private void btnOptionsFiBu_Click(object sender, EventArgs e)
        {
            if (cboxFmtFiBu.SelectedIndex == 1)
            {
                frmBMDSettings frm = new frmBMDSettings(this.dbInstance);
                frm.StartPosition = FormStartPosition.Manual;
                frm.Location = this.btnOptionsFiBu.Parent.PointToScreen(new Point(this.btnOptionsFiBu.Location.X + this.btnOptionsFiBu.Width, this.btnOptionsFiBu.Location.Y));
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Also runs when the constructor sets SelectedIndex, so the options button appears only
        /// while BMD is selected.
        /// </summary>
        private void cboxFmtFiBu_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnOptionsFiBu.Visible = cboxFmtFiBu.SelectedIndex == 1;
        }
    }
}
