/*
 * Shows the rows of FT_TAB in a grid form built on frmBaseXGrid and handles new, edit, delete,
 * copy, print, import and export by overriding the base class hooks. Each hook does its database
 * work first, then passes the event, with its Cancel flag, on to the base method. The field
 * dbInstance and the inherited writer are shared by every handler, and writer only exists once
 * OnLoad has run. After every successful change, the cached lookup of FT_TAB is invalidated so
 * that other editors reread it.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Getreideaufkauf.Import;

using PELVIVEL.Tools.SQL;
#endregion

namespace PELVIVEL.Getreideaufkauf.Forms
{
  using System.Windows.Forms;

  public class frmFT : frmBaseXGrid
	{
		/// <summary>
		/// Database instance given to the constructor; it is used for queries, edit dialogs,
		/// reports and the import/export class.
		/// </summary>
		private Instance dbInstance;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnFnImport;
    private DevExpress.XtraEditors.SimpleButton btnFnExport;

    public frmFT(Instance dbInstance)
		{
			InitializeComponent();

      this.dbInstance = dbInstance;
		}

    protected override void OnLoad(EventArgs e)
    {
      // The caption and visibility settings below address columns by index, so they depend on the
      // column order returned by FT_TAB.Select.
      gridData.DataSource = FT_TAB.Select(dbInstance);

      gridViewList.Columns[0].Caption = "Nr.";
      gridViewList.Columns[1].Caption = "Bezeichnung";
      // Only number and name are shown; the third column stays hidden.
      gridViewList.Columns[2].Visible = false;

      // OnDelete and OnCopy use this writer, so they depend on OnLoad having run first.
      writer = FT_TAB.CreateWriter(dbInstance);

      // Called last, so the base class already sees the bound data and the writer.
      base.OnLoad(e);
    }

    protected override void RefreshData()
    {
      // Requeries the table so that changes made through writer or the import appear in the grid.
      gridData.DataSource = FT_TAB.Select(dbInstance);
      base.RefreshData();
    }

    protected override void OnNew(XGridRowCancelEventArgs e)
    {
      // Defaults for a new table; the dialog then lets the user change name and values, and Cancel
      // discards the row.
      e.RowData[1] = "Neue Tabelle";
      // The third column, hidden in the grid, starts at 0 for a new table.
      e.RowData[2] = 0;

      frmFTEdit dlg = new frmFTEdit(dbInstance, e.RowData);
      // Any dialog result other than OK, including closing the dialog, cancels the new row.
      e.Cancel = (dlg.ShowDialog() != DialogResult.OK);

      // The base class gets the Cancel flag set above and acts on it.
      base.OnNew(e);
      if (!e.Cancel)
      {
        // Lookups of tables are cached; invalidating after a successful change makes editors
        // elsewhere see the new or renamed table.
        dbInstance.InvalidateCachedQueryTable(FT_TAB.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnEdit(XGridRowCancelEventArgs e)
    {
      frmFTEdit dlg = new frmFTEdit(dbInstance, e.RowData);
      // Same flow as OnNew, but without setting defaults, so the dialog works on the existing row
      // values.
      e.Cancel = (dlg.ShowDialog() != DialogResult.OK);

      base.OnEdit(e);
      if (!e.Cancel)
      {
        dbInstance.InvalidateCachedQueryTable(FT_TAB.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnDelete(XGridRowCancelEventArgs e)
    {
      // This one parameter serves both the reference check and the delete of positions below.
      writer.Query.SetParam("FT_TAB_ID", e.RowData[0]);
      // The table may only be deleted while no article in MAP_ARTIKEL still references it; any
      // returned row blocks the delete.
      writer.Query.ExecuteCommand("SELECT ART_ID FROM MAP_ARTIKEL WHERE FT_TAB_ID = :FT_TAB_ID");
      if (writer.Query.GetRowCount() > 0)
      {
        MessageBox.Show("Die Tabelle ist noch mindestens einem Artikel zugeordnet.",
                        "Löschen nicht möglich",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // Cancelling here keeps the row in the grid and skips invalidating the cache.
        e.Cancel = true;
      }
      else
      {
        // Positions are removed before the table row inside one transaction, so a table is never
        // left without its header while values remain, or the reverse.
        writer.BeginTransaction();
        writer.Query.ExecuteCommand("DELETE FROM MAP_FT_POS WHERE FT_TAB_ID = :FT_TAB_ID", SQLQueryType.SQLUpdateData);
        // Deletes the table row itself after its positions are gone.
        writer.Delete(e.RowData);
        writer.CommitTransaction();
      }

      base.OnDelete(e);
      if (!e.Cancel)
      {
        dbInstance.InvalidateCachedQueryTable(FT_TAB.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnCopy(XGridRowCancelEventArgs e)
    {
      // A table named "Mais" is saved as "Kopie von Mais".
      e.RowData[1] = "Kopie von " + e.RowData[1].ToString();

      // The ID must be kept before saving, because Save replaces RowData[0] with the ID of the new
      // copy.
      object nOriginalID = e.RowData[0];

      writer.BeginTransaction();
      writer.Save(e.RowData);

      // Copies every position of the original table onto the new ID in one statement, within the
      // same transaction as the header row.
      writer.Query.SetParam("FT_TAB_ID_OLD", nOriginalID);
      writer.Query.SetParam("FT_TAB_ID_NEW", e.RowData[0]);
      writer.Query.ExecuteCommand(
                                  "INSERT INTO MAP_FT_POS (FT_TAB_ID,FT_POS_ID,FT_POS_WERT,FT_POS_AB,FT_POS_TR)" +
                                  " ( SELECT :FT_TAB_ID_NEW, FT_POS_ID, FT_POS_WERT, FT_POS_AB, FT_POS_TR " +
                                  "FROM MAP_FT_POS WHERE FT_TAB_ID = :FT_TAB_ID_OLD) ", SQLQueryType.SQLUpdateData);

      // The copy is committed before the base class handles the event.
      writer.CommitTransaction();

      base.OnCopy(e);
      // Runs without checking Cancel, because this method never sets it.
      dbInstance.InvalidateCachedQueryTable(FT_TAB.LookUpStatement(DBNull.Value));
    }

    protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
    {
      if (preview)
      {
        // The report receives the values of the first column of all selected rows, so several
        // tables can be printed together.
        frmPreview.Preview(this.MdiParent, new rptFT(dbInstance, e.CSVString(0)));
      }
      else
      {
        // Same report as the preview, but it goes straight to the print dialog.
        frmPreview.PrintDialog(new rptFT(dbInstance, e.CSVString(0)));
      }

      base.OnPrint(preview, e);
    }

    private void btnFnImport_Click(object sender, EventArgs e)
    {
      GrainPurchaseTransfer importer = new GrainPurchaseTransfer(dbInstance);
      // The grid and the cache are refreshed only when the import reports success.
      if (importer.Import_FT_TAB())
      {
        // Oberfläche aktualisieren und Werte neu einlesen
        InvalidateData();
        dbInstance.InvalidateCachedQueryTable(FT_TAB.LookUpStatement(DBNull.Value));
      }
    }

    private void btnFnExport_Click(object sender, EventArgs e)
    {
      // Indices of the selected grid rows; with no selection the loop does nothing.
      int[] nSelRows = gridViewList.GetSelectedRows();

      for (int i = 0; i < nSelRows.Length; i++)
      {
        // Get selected row
        DataRow row = gridViewList.GetDataRow(nSelRows[i]);

        // Einzelne Feuchtigkeitstabelle exportieren in lph83 Format
        GrainPurchaseTransfer exporter = new GrainPurchaseTransfer(dbInstance);
        // Each selected table is exported separately; the first failed export stops the remaining
        // ones.
        if (!exporter.Export_FT_TAB(row, 850))
        {
          // Later selected rows are then left unexported.
          break;
        }
      }
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when called from Dispose; the base class always
			// runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Designer generierter Code
		/// <summary>
		/// Designer code: adds the import and export buttons to grpFunktionen, wires their Click
		/// handlers and sets the tooltips of the inherited buttons.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFT));
      this.btnFnImport = new DevExpress.XtraEditors.SimpleButton();
      this.btnFnExport = new DevExpress.XtraEditors.SimpleButton();
      this.edtSearch.Properties.BeginInit();
      this.panelSearch.BeginInit();
      this.panelSearch.SuspendLayout();
      this.panelNewEditDel.BeginInit();
      this.panelNewEditDel.SuspendLayout();
      this.panelGrid.BeginInit();
      this.grpFunktionen.BeginInit();
      this.grpFunktionen.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblSearch
      // 
      this.lblSearch.TabIndex = 0;
      // 
      // btnNew
      // 
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      toolTipTitleItem1.Text = "Legt eine neue Tabelle an.";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Anschließend wird ein Formular geöffnet, in dem die Bezeichnung und die Werte de" +
        "r neuen Tabelle bearbeitet werden können.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.btnNew.SuperTip = superToolTip1;
      // 
      // btnEdit
      // 
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      toolTipTitleItem2.Text = "Bearbeitet die ausgewählte Tabelle.";
      toolTipItem2.LeftIndent = 6;
      toolTipItem2.Text = "Öffnet ein Formular, in dem die Bezeichnung und die Werte der ausgewählten Tabell" +
        "e bearbeitet werden können.";
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      this.btnEdit.SuperTip = superToolTip2;
      // 
      // btnDel
      // 
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      toolTipTitleItem3.Text = "Löscht die ausgewählte Tabelle";
      toolTipItem3.LeftIndent = 6;
      toolTipItem3.Text = "Es werden ebenfalls alle Werte der Tabelle gelöscht.";
      superToolTip3.Items.Add(toolTipTitleItem3);
      superToolTip3.Items.Add(toolTipItem3);
      this.btnDel.SuperTip = superToolTip3;
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(600, 12);
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      this.btnClose.SuperTip = superToolTip4;
      this.btnClose.TabIndex = 2;
      // 
      // edtSearch
      // 
      this.edtSearch.Size = new System.Drawing.Size(155, 22);
      this.edtSearch.TabIndex = 1;
      // 
      // panelSearch
      // 
      this.panelSearch.TabIndex = 0;
      this.panelSearch.Visible = false;
      // 
      // panelNewEditDel
      // 
      this.panelNewEditDel.TabIndex = 1;
      // 
      // panelGrid
      // 
      this.panelGrid.Size = new System.Drawing.Size(688, 216);
      this.panelGrid.TabIndex = 4;
      // 
      // grpFunktionen
      // 
      this.grpFunktionen.Controls.Add(this.btnFnExport);
      this.grpFunktionen.Controls.Add(this.btnFnImport);
      this.grpFunktionen.Location = new System.Drawing.Point(704, 12);
      this.grpFunktionen.Size = new System.Drawing.Size(149, 242);
      this.grpFunktionen.TabIndex = 3;
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnImport, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnExport, 0);
      // 
      // btnFnCopy
      // 
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      toolTipTitleItem4.Text = "Erstellt eine exakte Kopie der ausgewählten Tabelle.";
      superToolTip5.Items.Add(toolTipTitleItem4);
      this.btnFnCopy.SuperTip = superToolTip5;
      // 
      // btnFnPreview
      // 
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      toolTipTitleItem5.Text = "Zeigt eine Druckvorschau für die ausgewählten Tabellen.";
      superToolTip6.Items.Add(toolTipTitleItem5);
      this.btnFnPreview.SuperTip = superToolTip6;
      // 
      // btnFnImport
      // 
      this.btnFnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnFnImport.Image")));
      this.btnFnImport.Location = new System.Drawing.Point(5, 101);
      this.btnFnImport.Name = "btnFnImport";
      this.btnFnImport.Size = new System.Drawing.Size(140, 20);
      DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
      toolTipTitleItem6.Text = "Datenimport aus lph83";
      toolTipItem6.LeftIndent = 6;
      toolTipItem6.Text = "Importiert Feuchtigkeitstabellen die aus lph83 in eine Textdatei gespeichert wurd" +
        "en. ";
      superToolTip7.Items.Add(toolTipTitleItem6);
      superToolTip7.Items.Add(toolTipItem6);
      this.btnFnImport.SuperTip = superToolTip7;
      this.btnFnImport.TabIndex = 3;
      this.btnFnImport.Text = "Importieren";
      this.btnFnImport.Click += new System.EventHandler(this.btnFnImport_Click);
      // 
      // btnFnExport
      // 
      this.btnFnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnFnExport.Image")));
      this.btnFnExport.Location = new System.Drawing.Point(5, 127);
      this.btnFnExport.Name = "btnFnExport";
      this.btnFnExport.Size = new System.Drawing.Size(140, 20);
      DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
      toolTipTitleItem7.Text = "Datenexport nach lph83";
      toolTipItem7.LeftIndent = 6;
      toolTipItem7.Text = "Exportiert Feuchtigkeitstabellen in das Textformat für lph83. ";
      superToolTip8.Items.Add(toolTipTitleItem7);
      superToolTip8.Items.Add(toolTipItem7);
      this.btnFnExport.SuperTip = superToolTip8;
      this.btnFnExport.TabIndex = 4;
      this.btnFnExport.Text = "Exportieren";
      this.btnFnExport.Click += new System.EventHandler(this.btnFnExport_Click);
      // 
      // frmFT
      // 
      this.ClientSize = new System.Drawing.Size(858, 256);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmFT";
      this.Text = "Feuchtigkeitstabellen";
      this.edtSearch.Properties.EndInit();
      this.panelSearch.EndInit();
      this.panelSearch.ResumeLayout(false);
      this.panelSearch.PerformLayout();
      this.panelNewEditDel.EndInit();
      this.panelNewEditDel.ResumeLayout(false);
      this.panelGrid.EndInit();
      this.grpFunktionen.EndInit();
      this.grpFunktionen.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion
	}
}
