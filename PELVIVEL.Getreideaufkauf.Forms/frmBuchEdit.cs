/*
 * Edits one journal record and its bookings. The constructor copies the first three fields of the
 * journal row into the header editors and loads that journal's bookings into the grid, hiding and
 * locking the bookkeeping columns by position. Adding, deleting and editing bookings set Modified,
 * and deleted rows are collected in deletedRows. Save copies the header editors back into the row,
 * then writes the header, every booking still in the view and the collected deletions between
 * BeginTransaction and CommitTransaction on the journal writer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmBuchEdit : frmBase
    {
        /// <summary>
        /// Database handle used to load the bookings in the constructor and to create both writers
        /// in Save.
        /// </summary>
        Instance dbInstance;
        /// <summary>
        /// Journal row being edited; fields 0, 1 and 2 feed the number, date and file editors, and
        /// Save writes the editor values back into the same fields.
        /// </summary>
        private DataRow dr;
        /// <summary>
        /// Bookings removed in the grid. They are no longer among the view's rows, so Save writes
        /// them from this list.
        /// </summary>
        private List<DataRow> deletedRows = new List<DataRow>();

        public frmBuchEdit(Instance dbInstance, DataRow dr)
        {
            InitializeComponent();

            AddSuperTipAcceptButton(btnOK);
            AddSuperTipCancelButton(btnCancel);
            this.dbInstance = dbInstance;
            this.dr = dr;
            // edtNr is read-only, so this number stays fixed and is what the bookings are loaded
            // for; Convert.ToDecimal on its Text throws if the field is empty or not numeric.
            edtNr.EditValue = dr[0];
            edtDatum.EditValue = dr[1];
            edtDatei.EditValue = dr[2];

            // All column setup below addresses columns by position, so it relies on SelectJournal
            // returning at least 24 columns in the order named in the comments; a changed column
            // order would lock or expose the wrong fields.
            this.gridData.DataSource = Database.Tables.BUCH.SelectJournal(dbInstance, Convert.ToDecimal(edtNr.Text));

            //ID
            this.gridViewList.Columns[0].OptionsColumn.AllowEdit = false;
            // Hidden columns stay in the underlying rows, so Save still writes their values.
            this.gridViewList.Columns[0].Visible = false;
            //JID                                           
            this.gridViewList.Columns[1].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[1].Visible = false;
            //KLASSE
            this.gridViewList.Columns[2].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[2].Visible = false;
            //BELEG
            this.gridViewList.Columns[3].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[3].Visible = false;
            //VON
            this.gridViewList.Columns[4].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[4].Visible = false;
            //DATUM
            this.gridViewList.Columns[5].Caption = "Datum";
            this.gridViewList.Columns[5].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[5].Visible = true;
            //STORNO
            this.gridViewList.Columns[6].Caption = "Storno";
            this.gridViewList.Columns[6].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[6].Visible = false;
            //MENGE
            this.gridViewList.Columns[7].Caption = "Menge";
            this.gridViewList.Columns[7].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[7].Visible = true;
            //NETTO
            this.gridViewList.Columns[8].Caption = "Netto";
            this.gridViewList.Columns[8].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[8].Visible = true;
            //UST_SATZ
            this.gridViewList.Columns[10].Caption = "Ust-Satz";
            this.gridViewList.Columns[10].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[10].Visible = true;
            //UST
            this.gridViewList.Columns[9].Caption = "Ust";
            this.gridViewList.Columns[9].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[9].Visible = true;
            //BRUTTO
            this.gridViewList.Columns[11].Caption = "Brutto";
            this.gridViewList.Columns[11].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[11].Visible = false;
            //BUCHTXT
            this.gridViewList.Columns[12].Caption = "Buchtxt";
            this.gridViewList.Columns[12].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[12].Visible = true;
            //SOLL_KTO
            this.gridViewList.Columns[13].Caption = "Sollkto";
            this.gridViewList.Columns[13].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[13].Visible = true;
            //HABEN_KTO
            this.gridViewList.Columns[14].Caption = "Habenkto";
            this.gridViewList.Columns[14].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[14].Visible = true;
            //STEUER_KTO
            this.gridViewList.Columns[15].Caption = "Steuerkto";
            this.gridViewList.Columns[15].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[15].Visible = true;
            //WAREN_KTO
            this.gridViewList.Columns[16].Caption = "Warenkto";
            this.gridViewList.Columns[16].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[16].Visible = true;
            //BELEG_NR
            this.gridViewList.Columns[17].Caption = "BelegNr";
            this.gridViewList.Columns[17].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[17].Visible = true;
            //ART_NR
            this.gridViewList.Columns[18].Caption = "ArtNr";
            this.gridViewList.Columns[18].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[18].Visible = true;
            //KD_NR
            this.gridViewList.Columns[19].Caption = "KdNr";
            this.gridViewList.Columns[19].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[19].Visible = true;
            //CHARGE
            this.gridViewList.Columns[20].Caption = "Charge";
            this.gridViewList.Columns[20].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[20].Visible = false;
            //VALUTA_DATUM
            this.gridViewList.Columns[21].Caption = "Valutadatum";
            this.gridViewList.Columns[21].OptionsColumn.AllowEdit = true;
            this.gridViewList.Columns[21].Visible = true;
            //FEHLER
            this.gridViewList.Columns[22].Caption = "Fehler";
            this.gridViewList.Columns[22].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[22].Visible = false;
            //INFO
            this.gridViewList.Columns[23].Caption = "Info";
            this.gridViewList.Columns[23].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[23].Visible = false;

            // The view must be editable as a whole for the per-column AllowEdit settings above to
            // take effect.
            this.gridViewList.OptionsBehavior.Editable = true;
            this.gridViewList.OptionsView.ShowGroupPanel = false;

            ((DevExpress.XtraGrid.Views.Grid.GridView)gridViewList).ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewList_ValidatingEditor);
            ((DevExpress.XtraGrid.Views.Grid.GridView)gridViewList).ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewList_ValidateRow);
        }

        private void AddRow()
        {
            // Posts any pending edit of the focused row first; if that row cannot be posted, no
            // new row is added.
            if (this.gridViewList.UpdateCurrentRow())
            {
                this.gridViewList.AddNewRow();
                int rowHandle = this.gridViewList.FocusedRowHandle;
                // Sets the JID column to the journal number so the new booking belongs to this
                // journal, and marks its VON column with "MAN".
                this.gridViewList.SetRowCellValue(rowHandle, this.gridViewList.Columns[1], Convert.ToDecimal(edtNr.EditValue));
                this.gridViewList.SetRowCellValue(rowHandle, this.gridViewList.Columns[4], "MAN");

                Modified = true;

                this.gridViewList.FocusedColumn = this.gridViewList.Columns[3];
                this.gridViewList.ShowEditor();
            }
        }
        private void RemoveRow()
        {
            // Each row is fetched before DeleteRow, because after deletion its handle no longer
            // leads to it.
            int[] selectedRows = this.gridViewList.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow deletedRow = this.gridViewList.GetDataRow(selectedRows[i]);
                this.gridViewList.DeleteRow(selectedRows[i]);
                // A row that existed in the table becomes Deleted and is kept for Save; a row
                // added but never saved is detached by deletion and simply dropped.
                if (deletedRow != null && deletedRow.RowState == DataRowState.Deleted)
                {
                    deletedRows.Add(deletedRow);
                }
                // Modified is set for each selected row, including new rows that vanish without
                // anything to write.
                Modified = true;
            }
        }

        /// <summary>
        /// Posts the grid's pending edit to its row; the result is false when UpdateCurrentRow
        /// refuses it, true otherwise.
        /// </summary>
        protected override bool FinishEdit()
        {
            if (!this.gridViewList.UpdateCurrentRow())
            {
                return false;
            }

            return true;
        }

        protected override bool Save()
        {
            // One writer for the journal header, one for the booking rows.
            Tools.SQL.DataWriter writer = Database.Tables.JOURNAL.CreateWriter(dbInstance);
            Tools.SQL.DataWriter writerPosition = Database.Tables.BUCH.CreateWriter(dbInstance);

            // The header is written before the bookings, all between BeginTransaction and
            // CommitTransaction on the journal writer.
            writer.BeginTransaction();
            dr[0] = edtNr.EditValue;
            dr[1] = edtDatum.EditValue;
            dr[2] = edtDatei.EditValue;
            writer.SaveModified(dr);
            // DataRowCount counts only data rows; rows removed by RemoveRow are no longer among
            // them, so the loop below writes those.
            for (int i = 0; i < this.gridViewList.DataRowCount; i++)
            {
                DataRow drBuchung = this.gridViewList.GetDataRow(i);
                writerPosition.Save(drBuchung);
            }
            foreach (DataRow drDeleted in deletedRows)
            {
                writerPosition.Save(drDeleted);
            }
            writer.CommitTransaction();
            // The list is cleared only after the commit, so if an earlier step throws, the
            // deletions are still held for another Save.
            deletedRows.Clear();

            return true;
        }

        private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // An emptied cell is stored as DBNull rather than an empty string, so a cleared field
            // holds no value instead of empty text.
            if (string.Empty.Equals(e.Value))
            {
                e.Value = DBNull.Value;
            }
            // The OR keeps Modified true once any edit has set it.
            Modified = Modified || this.gridViewList.EditingValueModified;
        }

        private void gridViewList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow tableRow = this.gridViewList.GetDataRow(e.RowHandle);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // btnNew is hidden in the designer, so this handler only runs once the button is made
            // visible.
            AddRow();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            RemoveRow();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            OnOk();
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancel();
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            // IsPrintingAvailable is false when the printing library cannot be loaded; the message
            // names the library file that is expected.
            if (!gridData.IsPrintingAvailable)
            {
                MessageBox.Show("'DevExpress.XtraPrinting.v7.1.dll' nicht gefunden", "Fehler");
                return;
            }
            gridData.ShowPrintPreview();
        }

    }
}
