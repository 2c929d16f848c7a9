/*
 * Base dialog shared by the value-table editors: a subclass calls Init from its constructor with
 * the header row, its position table and one writer each for header and positions. Only the name
 * text box can be edited; the number is shown read-only. The grid edits positions, with + and -
 * buttons to add and remove rows, and empty cells become 0. FinishEdit requires a name and rejects
 * duplicate step values or overlapping ranges. Save writes the header, deletes all its stored
 * positions and inserts the grid rows anew, all in one transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using PELVIVEL.Tools.SQL;
using DBDefs = PELVIVEL.Getreideaufkauf.Database;
namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Edits a value table (FT, HL or AS) like frmQTEdit does a quality table: the table name
    /// (header column 1) and its positions. Position columns 0 (table id), 1 (table name) and
    /// 2 (position id) stay hidden; the columns from 3 on are the values.
    /// </summary>
    public class frmTabPosEdit : PELVIVEL.Base.Forms.frmBase
    {
        private DBDefs.Instance dbInstance;
        private DataRow dr;
        private DataWriter writerTab;
        private DataWriter writerPos;
        /// <summary>
        /// posTable and keyField name the position table and its header-key column; Save builds its
        /// DELETE statement from them.
        /// </summary>
        private string posTable;
        private string keyField;
        // true: columns 3 and 4 are a range 'von'..'bis' (AS); false: column 3 is a step value (FT, HL)
        private bool ranges;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lblNr;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit edtName;
        private DevExpress.XtraEditors.TextEdit edtNr;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDel;

        /// <summary>
        /// Protected: only subclasses construct it, and they must call Init before the form is
        /// shown, since the fields and the grid binding are set only there.
        /// </summary>
        protected frmTabPosEdit()
        {
            InitializeComponent();
            AddSuperTipAcceptButton(btnOK);
            AddSuperTipCancelButton(btnCancel);
        }

        protected void Init(DBDefs.Instance dbInstance, DataRow dr, DataTable positions, DataWriter writerTab, DataWriter writerPos,
            string posTable, string keyField, bool ranges, params string[] captions)
        {
            this.dbInstance = dbInstance;
            this.dr = dr;
            this.writerTab = writerTab;
            this.writerPos = writerPos;
            this.posTable = posTable;
            this.keyField = keyField;
            this.ranges = ranges;
            // Header column 0 is the id (DBNull for a new table) and column 1 the name.
            edtNr.EditValue = dr[0];
            edtName.EditValue = dr[1];
            gridData.DataSource = positions;
            for (int col = 0; col < 3; col++)
            {
                gridViewList.Columns[col].OptionsColumn.AllowEdit = false;
                gridViewList.Columns[col].Visible = false;
            }
            // Captions label columns 3 onward in order; FT passes three, naming columns 3 to 5.
            // Passing more captions than the table has columns fails with an index error.
            for (int i = 0; i < captions.Length; i++)
                gridViewList.Columns[3 + i].Caption = captions[i];
            gridViewList.OptionsBehavior.Editable = true;
            gridViewList.OptionsView.ShowGroupPanel = false;
            gridViewList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridViewList_ValidatingEditor);
            gridViewList.ValidateRow += new ValidateRowEventHandler(gridViewList_ValidateRow);
            // A header without an ID is new and starts as modified.
            Modified = dr[0] == DBNull.Value;
        }

        private void AddRow()
        {
            // The focused row must pass validation first; the new row then opens its first value
            // column for input.
            if (gridViewList.UpdateCurrentRow())
            {
                gridViewList.AddNewRow();
                Modified = true;
                gridViewList.FocusedColumn = gridViewList.Columns[3];
                gridViewList.ShowEditor();
            }
        }

        private void RemoveRow()
        {
            int[] selRows = gridViewList.GetSelectedRows();
            // Handles are deleted from the last selected one backwards, so removing a row does not
            // shift the handles still waiting to be deleted.
            for (int ix = selRows.Length - 1; ix >= 0; ix--)
            {
                gridViewList.DeleteRow(selRows[ix]);
                Modified = true;
            }
        }

        private bool Refuse(int row, int col, string message)
        {
            // Focuses the offending row and column after the message. It always returns false, so
            // callers can return its result directly.
            gridViewList.FocusedRowHandle = row;
            MessageBox.Show(this, message, "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            gridViewList.FocusedColumn = gridViewList.Columns[col];
            return false;
        }

        protected override bool FinishEdit()
        {
            if (String.IsNullOrEmpty(edtName.Text))
            {
                MessageBox.Show(this, "Für den Namen ist eine Eingabe erforderlich", "Eingabe",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                edtName.Focus();
                return false;
            }
            if (!gridViewList.UpdateCurrentRow())
                return false;
            // Each pair of rows is compared once (row < nextRow): three rows give the pairs 0-1,
            // 0-2 and 1-2.
            for (int row = 0; row < gridViewList.DataRowCount; row++)
            {
                // Convert.ToDecimal throws on DBNull; cells edited in the grid have already been
                // set to 0 by the two validation handlers.
                decimal von = Convert.ToDecimal(gridViewList.GetDataRow(row)[3]);
                // In step mode bis equals von, so each row is a single value.
                decimal bis = ranges ? Convert.ToDecimal(gridViewList.GetDataRow(row)[4]) : von;
                // With ranges, von 10 and bis 10, or von 12 and bis 10, is refused.
                if (ranges && von >= bis)
                    return Refuse(row, 3, string.Format("Der Wert in Spalte 'von' muss kleiner sein als der Wert in der Spalte 'bis'.{0}Zeile {1} : von: {2} bis: {3}", Environment.NewLine, row, von, bis));
                for (int nextRow = row + 1; nextRow < gridViewList.DataRowCount; nextRow++)
                {
                    // Example with ranges, where row is 10 to 20. A next row of 15 to 25 starts
                    // inside it, 5 to 12 ends inside it, and 5 to 30 covers it, so all three are
                    // refused. Rows of 20 to 30 or 0 to 10 only touch an end point and pass. In
                    // step mode two rows with 12 collide.
                    decimal vonNext = Convert.ToDecimal(gridViewList.GetDataRow(nextRow)[3]);
                    decimal bisNext = ranges ? Convert.ToDecimal(gridViewList.GetDataRow(nextRow)[4]) : vonNext;
                    // Ranges may share end points but not overlap; step values must differ.
                    if (ranges ? (vonNext > von && vonNext < bis) || (bisNext > von && bisNext < bis) || (vonNext <= von && bisNext >= bis)
                               : vonNext == von)
                        return Refuse(nextRow, 3, string.Format("Überschneidung der Eingaben in Zeile {0} und {1}", row, nextRow));
                }
            }
            return true;
        }

        protected override bool Save()
        {
            // Both writers' queries share the connection (CreateQuery reuses it) and so its transaction.
            writerTab.BeginTransaction();
            // The name reaches the header row only here. The DELETE and every inserted position
            // take dr[0], so the header must carry its id once SaveModified has run.
            dr[1] = edtName.EditValue;
            writerTab.SaveModified(dr);
            writerPos.Query.SetParam("ID", dr[0]);
            // All stored positions of this header are removed and every grid row is inserted
            // fresh, so deleted, changed and new rows need no separate handling; for FT this is
            // DELETE FROM MAP_FT_POS WHERE FT_TAB_ID = :ID.
            writerPos.Query.ExecuteCommand("DELETE FROM " + posTable + " WHERE " + keyField + " = :ID", SQLQueryType.SQLUpdateData);
            for (int row = 0; row < gridViewList.DataRowCount; row++)
            {
                DataRow rowCurrent = gridViewList.GetDataRow(row);
                // Rows added in the grid start without a header id; column 0 ties each of them to
                // this header.
                rowCurrent[0] = dr[0];
                writerPos.Insert(rowCurrent);
            }
            writerTab.CommitTransaction();
            // Returns true without calling base.Save.
            return true;
        }

        private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Empty input becomes 0, as in frmQTEdit.
            if (e.Value == null || e.Value == DBNull.Value || e.Value.Equals(string.Empty))
            {
                // Clearing a cell thus stores 0 rather than DBNull.
                e.Value = 0;
            }
            // |= keeps Modified set once any value changed, even if a later edit leaves its cell
            // as it was.
            Modified |= gridViewList.EditingValueModified;
        }

        private void gridViewList_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRow rowCurrent = gridViewList.GetDataRow(e.RowHandle);
            // When a row is left, its remaining DBNull value cells are filled with 0, which covers
            // cells of a new row never opened in an editor.
            for (int col = 3; col < rowCurrent.Table.Columns.Count; col++)
                if (rowCurrent[col] == DBNull.Value)
                    rowCurrent[col] = 0;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridData = new DevExpress.XtraGrid.GridControl();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblNr = new DevExpress.XtraEditors.LabelControl();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.edtName = new DevExpress.XtraEditors.TextEdit();
            this.edtNr = new DevExpress.XtraEditors.TextEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.Location = new System.Drawing.Point(2, 38);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(476, 266);
            this.gridData.ViewCollection.Add(this.gridViewList);
            this.gridViewList.GridControl = this.gridData;
            this.btnOK.Location = new System.Drawing.Point(120, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(254, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.lblNr.Location = new System.Drawing.Point(12, 15);
            this.lblNr.Name = "lblNr";
            this.lblNr.Text = "Nummer:";
            this.lblName.Location = new System.Drawing.Point(128, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            this.edtName.EnterMoveNextControl = true;
            this.edtName.Location = new System.Drawing.Point(171, 12);
            this.edtName.Name = "edtName";
            this.edtName.Properties.MaxLength = 50;
            this.edtName.Size = new System.Drawing.Size(296, 22);
            this.edtNr.Enabled = false;
            this.edtNr.Location = new System.Drawing.Point(72, 12);
            this.edtNr.Name = "edtNr";
            this.edtNr.Properties.ReadOnly = true;
            this.edtNr.Size = new System.Drawing.Size(50, 22);
            this.edtNr.TabStop = false;
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(430, 310);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(24, 23);
            this.btnNew.Text = "+";
            this.btnNew.ToolTip = "Fügt eine neue Zeile ans Ende der Tabelle an.";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Location = new System.Drawing.Point(454, 310);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(24, 23);
            this.btnDel.Text = "-";
            this.btnDel.ToolTip = "Entfernt die markierte Zeile aus der Tabelle.";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 371);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.edtNr);
            this.Controls.Add(this.edtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblNr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
