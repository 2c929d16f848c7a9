/*
 * Edits one quality table, which is a header row (number, name, short name) plus a grid of
 * positions, each with a from value, a to value and a surcharge or deduction. The constructor
 * fills the editors from the passed DataRow, loads the positions for its number into the grid,
 * then configures the columns and attaches the grid's validation events. The buttons add rows with
 * suggested ranges or delete the selected rows. FinishEdit checks the name and that ranges are
 * ascending and do not overlap. Save writes the header back and replaces all stored positions with
 * the grid's rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DBDefs = PELVIVEL.Getreideaufkauf.Database;
namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Qualitätsdetailierungstabellen bearbeiten
    /// </summary>
    public partial class frmQTEdit : PELVIVEL.Base.Forms.frmBase
    {
        /// <summary>
        /// Database connection used by the position query and by both writers in Save.
        /// </summary>
        private DBDefs.Instance dbInstance;
        /// <summary>
        /// Header row of the table being edited: columns 0, 1 and 2 hold number, name and short
        /// name, and Save writes name and short name back into it.
        /// </summary>
        private DataRow dr;

        public frmQTEdit(DBDefs.Instance dbInstance, DataRow dr)
        {
            InitializeComponent();
            AddSuperTipAcceptButton(btnOK);
            AddSuperTipCancelButton(btnCancel);
            this.dbInstance = dbInstance;
            this.dr = dr;
            edtNr.EditValue = dr[0];
            edtName.EditValue = dr[1];
            edtKurz.EditValue = dr[2];
            // A DBNull number loads the positions for 0 instead.
            gridData.DataSource = PELVIVEL.Getreideaufkauf.Database.Tables.QT_TAB_POS.Select(dbInstance, dr[0] != DBNull.Value ? Convert.ToDecimal(dr[0]) : 0);

          
            // SetGridColumns addresses Columns[0] to [6] by index, so it runs after the DataSource
            // assignment that supplies them.
            SetGridColumns();
            SetGridView();
        }
         

        private void AddRow()
        {

            // Commits the edit in progress first; if that row cannot be committed, no row is
            // added.
            if (gridViewList.UpdateCurrentRow())
            {
                gridViewList.AddNewRow();
                int rowHandle = gridViewList.FocusedRowHandle;
                gridViewList.GetRow(rowHandle);

                // Wert in erste 3 Spalten einstellen: Default-Vorschlagswert.
                if (gridViewList.DataRowCount > 0)
                {
                    DataRow rowLast = gridViewList.GetDataRow(gridViewList.DataRowCount - 1);
                    // The suggested range starts 0.01 above the last to value and keeps the last
                    // row's width, so a last row of 10 to 20 gives 20.01 to 30.01.
                    gridViewList.SetRowCellValue(rowHandle, gridViewList.Columns[4], Convert.ToDecimal(rowLast[5]) + (decimal)0.01);
                    gridViewList.SetRowCellValue(rowHandle, gridViewList.Columns[5], (Convert.ToDecimal(rowLast[5]) + (decimal)0.01) + (Convert.ToDecimal(rowLast[5]) - Convert.ToDecimal(rowLast[4])));

                    if (gridViewList.DataRowCount > 1)
                    {
                        DataRow rowBeforeLast = gridViewList.GetDataRow(gridViewList.DataRowCount - 2);
                        // The surcharge is extrapolated by the last step, so values of 1.5 then
                        // 2.0 give 2.5; with only one earlier row its value is copied.
                        gridViewList.SetRowCellValue(rowHandle, gridViewList.Columns[6], Convert.ToDecimal(rowLast[6]) + Convert.ToDecimal(rowLast[6]) - Convert.ToDecimal(rowBeforeLast[6]));
                    }
                    else
                    {
                        gridViewList.SetRowCellValue(rowHandle, gridViewList.Columns[6], rowLast[6]);
                    }

                }

                Modified = true;
                // Puts the cursor into the from cell so the suggestion can be overwritten at once.
                gridViewList.FocusedColumn = gridViewList.Columns[4];
                gridViewList.ShowEditor();
            }
        }

        private void RemoveRow()
        {
            // Modified changes only when at least one row was selected.
            int[] selRows = gridViewList.GetSelectedRows();
            for (int ix = 0; ix < selRows.Length; ix++)
            {
                gridViewList.DeleteRow(selRows[ix]);
                Modified = true;
            }
        }

        /// <summary>
        /// Returns false, which keeps the dialog open, when the name is empty, the current grid row
        /// cannot be committed or any range is invalid; the first problem found gets focus.
        /// </summary>
        protected override bool FinishEdit()
        {
            if (String.IsNullOrEmpty(edtName.Text))
            {
                MessageBox.Show(this, "Für den Namen ist eine Eingabe erforderlich", "Eingabe",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                edtName.Focus();
                return false;
            }
            if (gridViewList.UpdateCurrentRow())
            {
                // Eingaben auch in der Datenbank gültig?
                // Ansonsten kann man sich in dem Grid zwar in beliebige Ungültigkeiten itnriegern...
                for (int row = 0; row < gridViewList.DataRowCount; row++)
                {
                    DataRow rowCurrent = gridViewList.GetDataRow(row);
                    // Relies on cells 4 and 5 holding numbers, which ValidateRow ensures by
                    // replacing DBNull with 0.
                    decimal von = Convert.ToDecimal(rowCurrent[4]);
                    decimal bis = Convert.ToDecimal(rowCurrent[5]);

                    if (von >= bis)
                    {
                        gridViewList.FocusedRowHandle = row;
                        string message = string.Format("Der Wert in Spalte 'von' muss kleiner sein als der Wert in der Spalte 'bis'.");
                        message += Environment.NewLine;
                        message += string.Format("Zeile {0} : von: {1} bis: {2}", row, von, bis);
                        MessageBox.Show(this, message, "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        gridViewList.FocusedColumn = gridViewList.Columns[4];
                        gridViewList.ShowEditor();

                        return false;
                    }

                    // Gibt es Überschneidungen?
                    for (int nextRow = row + 1; nextRow < gridViewList.DataRowCount; nextRow++)
                    {
                        // Every later row is compared with this one, so each pair is checked once.
                        // Touching bounds pass, e.g. 10 to 20 next to 20 to 30, while 15 to 25
                        // against 10 to 20 fails because 15 lies inside.
                        DataRow rowNext = gridViewList.GetDataRow(nextRow);
                        decimal vonNext = Convert.ToDecimal(rowNext[4]);
                        decimal bisNext = Convert.ToDecimal(rowNext[5]);
                        if ((vonNext > von && vonNext < bis)
                            || (bisNext > von && bisNext < bis)
                            || (vonNext <= von && bisNext >= bis))
                        {
                            gridViewList.FocusedRowHandle = nextRow;

                            // Row numbers in these messages are zero-based grid indexes.
                            string message = string.Format("Überschneidung der Eingaben in Zeile {0} und {1}", row, nextRow);
                            message += Environment.NewLine;
                            message += string.Format("Zeile {0} : von: {1} bis: {2}", row, von, bis);
                            message += Environment.NewLine;
                            message += string.Format("Zeile {0} : von: {1} bis: {2}", nextRow, vonNext, bisNext);

                            MessageBox.Show(this, message, "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // Focuses the later row's from cell if its from value caused the
                            // overlap, otherwise its to cell.
                            gridViewList.FocusedColumn = vonNext > von && vonNext < bis ? gridViewList.Columns[4] : gridViewList.Columns[5];
                            gridViewList.ShowEditor();

                            return false;
                        }

                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the header, deletes every stored position of this table number, then inserts the
        /// grid rows anew, so rows removed in the grid also disappear from the database.
        /// </summary>
        protected override bool Save()
        {
            PELVIVEL.Tools.SQL.DataWriter writerTab = DBDefs.Tables.QT_TAB.CreateWriter(dbInstance);
            PELVIVEL.Tools.SQL.DataWriter writerPos = DBDefs.Tables.QT_TAB_POS.CreateWriter(dbInstance);
            // The transaction is begun and committed on writerTab only.
            writerTab.BeginTransaction();
            dr[1] = edtName.EditValue;
            dr[2] = edtKurz.EditValue;
            writerTab.SaveModified(dr);
            writerPos.Query.SetParam("QT_TAB_ID", dr[0]);
            // Binds the table number through the named parameter set on the line above.
            writerPos.Query.ExecuteCommand("DELETE FROM MAP_QT_POS WHERE QT_TAB_ID = :QT_TAB_ID", PELVIVEL.Tools.SQL.SQLQueryType.SQLUpdateData);
            for (int row = 0; row < gridViewList.DataRowCount; row++)
            {
                DataRow rowCurrent = gridViewList.GetDataRow(row);
                rowCurrent[0] = dr[0];      // ID setzen
                // Sequence follows grid order starting at 1, so deleted rows leave no gaps.
                rowCurrent[3] = row + 1;    // Sequenz setzen
                writerPos.Insert(rowCurrent);
            }
            writerTab.CommitTransaction();
            return true;
        }

        private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // An emptied cell is stored as 0 rather than left empty.
            if (e.Value == null || e.Value == DBNull.Value || e.Value.Equals(string.Empty))
            {
                e.Value = 0;
            }

            // Only ever sets Modified, never clears it.
            Modified |= gridViewList.EditingValueModified;
        }

        private void gridViewList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            // Fills empty from, to and surcharge cells with 0 so the decimal arithmetic in AddRow
            // and FinishEdit gets numbers.
            DataRow rowCurrent = gridViewList.GetDataRow(e.RowHandle);
            if (rowCurrent[4] == DBNull.Value)
            {
                rowCurrent[4] = 0;
            }

            if (rowCurrent[5] == DBNull.Value)
            {
                rowCurrent[5] = 0;
            }

            if (rowCurrent[6] == DBNull.Value)
            {
                rowCurrent[6] = 0;
            }
        }

        private void SetGridView()
        {
            gridViewList.OptionsBehavior.Editable = true;
            gridViewList.OptionsView.ShowGroupPanel = false;
            // Events hinzufügen - getrennt von Designer-Code
            gridViewList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridViewList_ValidatingEditor);
            gridViewList.ValidateRow += new ValidateRowEventHandler(gridViewList_ValidateRow);
        }

        /// <summary>
        /// Hides columns 0 to 3 and gives captions to 4 to 6, the columns that AddRow, FinishEdit
        /// and ValidateRow read by index; Save fills column 0 with the table number and column 3
        /// with the sequence.
        /// </summary>
        private void SetGridColumns()
        {
            // 
            // Grid - Spalten manuell setzen, weil Felder auch
            // editable sein sollen, dies aber nicht von Datenbankseite
            // her prüfbar ist (wegen Vorher-Nachher-Werten)
            //

            // ID -> nicht sichtbar
            gridViewList.Columns[0].OptionsColumn.AllowEdit = false;
            gridViewList.Columns[0].Visible = false;


            // QT_ID -> nicht sichtbar
            gridViewList.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewList.Columns[1].Visible = false;


            // QT_SEQ -> nicht sichtbar
            gridViewList.Columns[2].OptionsColumn.AllowEdit = false;
            gridViewList.Columns[2].Visible = false;


            // QT_ORDER -> nicht sichtbar
            gridViewList.Columns[3].OptionsColumn.AllowEdit = false;
            gridViewList.Columns[3].Visible = false;



            // QT_FROM -> Edit OK
            gridViewList.Columns[4].Caption = @"von Wert";


            // QT_TO -> Edit OK
            gridViewList.Columns[5].Caption = @"bis Wert";


            // QT_VALUE -> Edit OK
            gridViewList.Columns[6].Caption = @"Zu- / Abschlag (+/-)";

        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            AddRow();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            RemoveRow();
        }

        /// <summary>
        /// Unlike Cancel, OK has no DialogResult set in the designer, so closing is left to the
        /// base form's OnOk.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            OnOk();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancel();
        }
    }
}
