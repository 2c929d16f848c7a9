/*
 * A grid form lists the rows returned by SILO.Select and handles new, edit, delete, copy and print
 * through overrides of frmBaseXGrid hooks. The constructor stores the database instance, and
 * OnLoad creates the writer, so OnDelete and OnCopy depend on OnLoad having run. After a saved
 * new, edit or delete, the form invalidates eight cached lookup queries: four SILO lookup
 * statements, each with the flag false and true. A new row of type 1 also leads to a prompt to
 * open a charge for it. The nested SiloTypFormatter turns the numeric type column into text.
 */
using System;
using System.Windows.Forms;


namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Summary description for frmSilo.
	/// </summary>
	public partial class frmSilo : PELVIVEL.Base.Forms.frmBaseXGrid
	{
		/// <summary>
		/// Every query and dialog in this form uses the database instance stored here.
		/// </summary>
		public frmSilo(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			InitializeComponent();
			this.dbInstance = dbInstance;
		}

		/// <summary>
		/// Columns are addressed by position, so the column order from SILO.Select must stay as
		/// assumed: 0 is hidden, 1 and 2 get captions, 3 is shown through SiloTypFormatter, and 4
		/// is hidden.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// New
			//
			this.gridData.DataSource				= PELVIVEL.Getreideaufkauf.Database.Tables.SILO.Select(this.dbInstance);
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[0].Caption		= "Nr.";
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[0].Visible		= false;
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[1].Caption		= "Bezeichnung";
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[2].Caption		= "Kapazität/Größe in m³";		
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[3].Caption		= "Typ";	
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[3].Visible		= true;
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[3].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[3].DisplayFormat.Format = new SiloTypFormatter();
			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridViewList).Columns[4].Visible		= false;
			
			// end new

			this.writer = PELVIVEL.Getreideaufkauf.Database.Tables.SILO.CreateWriter(this.dbInstance);
			
			// The base call comes last, after the grid is bound, the columns are set and the
			// writer exists.
			base.OnLoad(e);
		}

		protected override void RefreshData()
		{
			// The SILO table is queried again rather than reusing the bound table, so rows saved
			// through the writer appear in the grid.
			this.gridData.DataSource				= PELVIVEL.Getreideaufkauf.Database.Tables.SILO.Select(this.dbInstance);
			base.RefreshData();
		}

		protected override void OnNew(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			// preset some values:
			e.RowData[4] = 0;

			// Column 4 is set to 0 above, before the edit dialog sees the row.
			PELVIVEL.Getreideaufkauf.Forms.frmSiloEdit edit = new PELVIVEL.Getreideaufkauf.Forms.frmSiloEdit(this.dbInstance, e.RowData);
			// Any result other than OK cancels, including closing the dialog without a button.
			e.Cancel = !(edit.ShowDialog() == DialogResult.OK);
			
			// The base is called even on cancel, and e.Cancel carries the outcome to it.
			base.OnNew(e); //write to database

			// wenn gespeichert, dann auch 'grundsatz-charge' zur Pflege anbieten.
			if (!e.Cancel)
			{
				// invalidate...
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatement(System.DBNull.Value, false));
				// With the line above, each of the four lookup statements is invalidated for both
				// flag values, false here and true below, giving eight cache entries.
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementMehl(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementSonst(System.DBNull.Value, false));

				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatement(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementMehl(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementSonst(System.DBNull.Value, true));

				// Type 1 is the code that SiloTypFormatter shows as "Korn", and only such rows get
				// the charge prompt.
				if (Convert.ToInt32(e.RowData[3]) == 1)
				{
					// Yes opens NewCharge with the new row's column 0, and No only shows an
					// information message without creating anything.
					if (MessageBox.Show(this,
                        "Sie sollten nun für die neue Getreide-Silozelle eine Charge eröffnen." + System.Environment.NewLine +
                        "Erst wenn eine Charge für die Zelle existiert, wurde können ihr Anlieferungen zugeordnet werden." + System.Environment.NewLine +
                        "Wollen Sie nun eine Charge eröffnen?",
                        "Charge für neue Getreidezelle eröffnen", 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question) == DialogResult.Yes)
						NewCharge(e.RowData[0]);
					else
						MessageBox.Show(this,
							"Auch wenn Sie die integrierte Chargenverfolung nicht nutzen, sollten Sie zumindest einmalig eine Charge für die Zelle eröffnen." + System.Environment.NewLine +
							"Sobald Sie die Silozelle für eine Getreideanlieferung verwenden wollen, werden Sie erneut zum Eröffnen einer Charge aufgefordert.",
							"Eingabe",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// The new row is added to the CHARGE table, and column 0 is set to the silo id before
		/// frmChargeNew receives it. The dialog result is not checked here.
		/// </summary>
		private void NewCharge(object siloId)
		{
			System.Data.DataTable dataTable		= PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE.Select(this.dbInstance, false, -1);
			System.Data.DataRow newDataRow		= dataTable.NewRow();
			dataTable.Rows.Add(newDataRow);
			newDataRow[0]						= siloId;

			PELVIVEL.Getreideaufkauf.Forms.frmChargeNew fNew = new PELVIVEL.Getreideaufkauf.Forms.frmChargeNew(this.dbInstance, newDataRow);
			fNew.ShowDialog();
		}

		protected override void OnEdit(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			// This follows the same dialog and cancel pattern as OnNew, but with no presets and no
			// charge prompt.
			PELVIVEL.Getreideaufkauf.Forms.frmSiloEdit edit = new PELVIVEL.Getreideaufkauf.Forms.frmSiloEdit(this.dbInstance, e.RowData);
			e.Cancel = !(edit.ShowDialog() == DialogResult.OK);

			base.OnEdit(e);

			// The caches are invalidated only when the dialog confirmed the change.
			if (!e.Cancel)
			{
				// invalidate...
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatement(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementMehl(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementSonst(System.DBNull.Value, false));

				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatement(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(System.DBNull.Value, true));
                this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementMehl(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementSonst(System.DBNull.Value, true));
			}
		}

		protected override void OnDelete(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			// PRÜFUNG ChargeId in Tabelle CHARGE enthalten?
			this.writer.Query.SetParam("SILO_ID", e.RowData[0]);
			// The SILO_ID parameter set above is reused by all three commands in this method.
			this.writer.Query.ExecuteCommand("SELECT CHARGE_ID FROM MAP_CHARGE WHERE SILO_ID = :SILO_ID", PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect);
			// Any row in MAP_CHARGE for this silo blocks the deletion completely.
			if (this.writer.Query.GetRowCount() > 0)
			{
				MessageBox.Show("Es existieren Chargen zu diesem Silo.", "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			else
			{
				// prüfung auf WG_ID in Tabelle PELVIVEL_WAAGE
				this.writer.Query.ExecuteCommand("SELECT WG_ID FROM MAP_WAAGE WHERE SILO_ID = :SILO_ID", PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect);
				// rowCount is kept so that the later UPDATE runs only when weighings point to this
				// silo.
				int rowCount = this.writer.Query.GetRowCount();
				if (rowCount > 0)
				{
					// No sets Cancel to true, while Yes lets the deletion go on.
					e.Cancel = (MessageBox.Show("Dieser Silozelle sind Verwiegungen zugeordnet. Evtl. vorhandene Zuordnungen von Verwiegungen zu dieser Silozelle werden gelöst. Löschen fortsetzen?",
						"Silozelle löschen", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No);
				}
				
				// When no weighings exist, e.Cancel keeps the value it had on entry.
				if (!e.Cancel)
				{
					// The weighings stay, but their SILO_ID is cleared before the silo row is
					// deleted.
					if (rowCount > 0)
					{	
						// Eventuell vorhandene Zuweisungen zu Silozellen lösen.
						this.writer.Query.ExecuteCommand("UPDATE MAP_WAAGE SET SILO_ID = NULL WHERE SILO_ID = :SILO_ID", PELVIVEL.Tools.SQL.SQLQueryType.SQLUpdateData);
					}

					// The deletion is written here through the writer, before the base call.
					this.writer.Delete(e.RowData);
				}
			}

			base.OnDelete(e);

			// The caches are invalidated only if the deletion was not cancelled at any step.
			if (!e.Cancel)
			{
				// invalidate...
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatement(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementMehl(System.DBNull.Value, false));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementSonst(System.DBNull.Value, false));

				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatement(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementMehl(System.DBNull.Value, true));
				this.dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementSonst(System.DBNull.Value, true));
			}
		}

		protected override void OnCopy(PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			// The name in column 1 gets a prefix, so for example "Zelle 3" becomes "Kopie von
			// Zelle 3", and the row is then saved through the writer.
			e.RowData[1]						= "Kopie von " + e.RowData[1].ToString();
			writer.Save(e.RowData);
			base.OnCopy(e);
		}

		protected override void OnPrint(bool preview, PELVIVEL.Base.Forms.XGridPrintRowsEventArgs e)
		{
			// With preview true the report opens in a preview under the MDI parent, otherwise a
			// print dialog is shown. In both cases the report gets the CSV string built from
			// column 0 of the event's rows.
			if (preview)
				PELVIVEL.Base.Reporting.frmPreview.Preview(this.MdiParent, new PELVIVEL.Getreideaufkauf.Reports.rptSilo(this.dbInstance, e.CSVString(0)));
			else
				PELVIVEL.Base.Reporting.frmPreview.PrintDialog(new PELVIVEL.Getreideaufkauf.Reports.rptSilo(this.dbInstance, e.CSVString(0)));
			base.OnPrint (preview, e);
		}
        #region "SiloTypFormatter"
        /// <summary>
        /// One object acts as both format provider and custom formatter for the type column.
        /// </summary>
        internal class SiloTypFormatter : IFormatProvider, ICustomFormatter
        {
            public object GetFormat(Type type)
            {
                // It returns itself for any requested type, so the grid always gets this formatter
                // back.
                return this;
            }

            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                // The format string is ignored, and the value's text is compared: null or DBNull
                // gives an empty string.
                if (arg == null || arg == System.DBNull.Value)
                    return "";
                if (arg.ToString() == "0")
                    return "Alle";
                if (arg.ToString() == "1")
                    return "Korn";
                if (arg.ToString() == "2")
                    return "Mehl";
                // Other codes are shown unchanged, so for example 3 is shown as "3".
                return arg.ToString();
            }
        }
        #endregion
        
    }
}
