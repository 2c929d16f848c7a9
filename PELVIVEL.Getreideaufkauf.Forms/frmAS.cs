/*
 * Lists the aspiration tables from AS_TAB in the base grid form and handles its new, edit, delete,
 * copy and print actions. New and edit open a frmASEdit dialog on the row data. Delete and copy
 * also touch the position rows in MAP_AS_POS through the shared writer. After a successful change,
 * each handler invalidates the cached AS_TAB lookup query so other lookups reload the list.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;

using PELVIVEL.Tools;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial  class frmAS : frmBaseXGrid
	{
		private Instance dbInstance;


		public frmAS(Instance dbInstance)
		{
			InitializeComponent();
			this.dbInstance = dbInstance;
		}
        protected override void OnLoad(EventArgs e)
        {
            // Column indexes assume the Select order: 0 is the number, 1 is the name and 2 is
            // hidden.
            gridData.DataSource = AS_TAB.Select(this.dbInstance);

            gridViewList.Columns[0].Caption = "Nr.";
            gridViewList.Columns[1].Caption = "Bezeichnung";

            gridViewList.Columns[2].Visible = false;

            // OnDelete and OnCopy use this writer, so they depend on OnLoad having run first.
            this.writer = AS_TAB.CreateWriter(this.dbInstance);
            base.OnLoad(e);
        }

        protected override void RefreshData()
        {
            gridData.DataSource = AS_TAB.Select(this.dbInstance);
            base.RefreshData();
        }

        protected override void OnNew(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
        {
            //INIT WERTE:
            e.RowData[1] = "Neue Tabelle";
            // Default values for a new row; the dialog may still change them.
            e.RowData[2] = 0;

            frmASEdit frm = new frmASEdit(this.dbInstance, e.RowData);
            // Cancel is true unless the dialog returns OK, and base.OnNew then receives that flag.
            e.Cancel = frm.ShowDialog() != DialogResult.OK;
            base.OnNew(e);

            if (e.Cancel == false)
            {
                // Drops the cached lookup list so later lookups see the new table.
                this.dbInstance.InvalidateCachedQueryTable(AS_TAB.LookUpStatement(DBNull.Value));
            }
        }

        protected override void OnEdit(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
        {
            frmASEdit frm = new frmASEdit(this.dbInstance, e.RowData);
            e.Cancel = frm.ShowDialog() != DialogResult.OK;
            base.OnEdit(e);

            if (e.Cancel == false)
            {
                this.dbInstance.InvalidateCachedQueryTable(AS_TAB.LookUpStatement(DBNull.Value));
            }
        }

        protected override void OnDelete(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
        {
            // This parameter is bound once and serves both the reference check and the position
            // DELETE below.
            writer.Query.SetParam("AS_TAB_ID", e.RowData[0]);
            writer.Query.ExecuteCommand("SELECT ART_ID FROM MAP_ARTIKEL WHERE AS_TAB_ID = :AS_TAB_ID", Tools.SQL.SQLQueryType.SQLSelect);

            // Any linked article blocks deletion. For example, one MAP_ARTIKEL row gives the
            // warning, Cancel becomes true and nothing is deleted.
            if (writer.Query.GetRowCount() > 0)
            {
                MessageBox.Show("Die Tabelle ist noch mindestens einem Artikel zugeordnet.",
                                "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            else
            {
                // Position rows are removed before the table row, inside one transaction.
                writer.BeginTransaction();
                writer.Query.ExecuteCommand("DELETE FROM MAP_AS_POS WHERE AS_TAB_ID = :AS_TAB_ID", Tools.SQL.SQLQueryType.SQLUpdateData);
                writer.Delete(e.RowData);
                writer.CommitTransaction();
            }

            base.OnDelete(e);

            if (e.Cancel == false)
            {
                this.dbInstance.InvalidateCachedQueryTable(AS_TAB.LookUpStatement(DBNull.Value));
            }
        }

        protected override void OnCopy(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
        {
            // For example, "Standard" becomes "Kopie von Standard".
            e.RowData[1] = "Kopie von " + e.RowData[1].ToString();
            // The old key is saved first because the code reads the new key from RowData[0] after
            // Save.
            object oldArtID = e.RowData[0];

            this.writer.BeginTransaction();
            this.writer.Save(e.RowData);
            
            this.writer.Query.SetParam("AS_TAB_ID_OLD", oldArtID);
            this.writer.Query.SetParam("AS_TAB_ID_NEW", e.RowData[0]);
            // One INSERT…SELECT copies every position row of the old table to the new key.
            this.writer.Query.ExecuteCommand
            (
                "INSERT INTO MAP_AS_POS (AS_TAB_ID,AS_POS_ID,AS_POS_WERT_VON,AS_POS_WERT_BIS,AS_POS_AB) " +
                "( SELECT :AS_TAB_ID_NEW, AS_POS_ID, AS_POS_WERT_VON, AS_POS_WERT_BIS, AS_POS_AB FROM MAP_AS_POS WHERE AS_TAB_ID = :AS_TAB_ID_OLD) ",
                Tools.SQL.SQLQueryType.SQLUpdateData
            );

            this.writer.CommitTransaction();

            base.OnCopy(e);
            // Runs whatever e.Cancel holds, unlike the other handlers.
            this.dbInstance.InvalidateCachedQueryTable(AS_TAB.LookUpStatement(DBNull.Value));
        }

        protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
        {
            // The report is built from e.CSVString(0) of the rows being printed.
            Reports.rptBase report = new rptAS(this.dbInstance, e.CSVString(0));
            
            if (preview) frmPreview.Preview(this.MdiParent, report);
            else frmPreview.PrintDialog(report);

            base.OnPrint(preview, e);
        }
	}
}
