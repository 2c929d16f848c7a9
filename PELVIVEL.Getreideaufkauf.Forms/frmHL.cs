/*
 * Lists hectolitre tables from HL_TAB in the inherited grid and handles the grid's new, edit,
 * delete, copy and print actions. OnLoad binds the data and creates the writer that delete and
 * copy later use for their SQL and transactions. New and edit open frmHLEdit on the row, and
 * delete and copy change HL_TAB together with its MAP_HL_POS value rows. After any change that is
 * not cancelled, the cached HL_TAB lookup query is invalidated so other lookups reload it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PELVIVEL.Base;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Tools.SQL;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Hektoliter - (Nach Kopie)
	/// </summary>
	public class frmHL : PELVIVEL.Base.Forms.frmBaseXGrid
	{
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
		private System.ComponentModel.IContainer components;

		public frmHL( PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			InitializeComponent();
			this.dbInstance = dbInstance;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Column 0 is the key, shown as "Nr.", and column 1 is the name; column 2 is hidden,
			// though OnNew still fills it.
			gridData.DataSource = Database.Tables.HL_TAB.Select(dbInstance);

			gridViewList.Columns[0].Caption = "Nr.";
			gridViewList.Columns[1].Caption = "Bezeichnung";
			gridViewList.Columns[2].Visible = false;

			// The writer must exist before any delete or copy, since both run their statements
			// through writer.Query.
			writer = Database.Tables.HL_TAB.CreateWriter(dbInstance);
		


			base.OnLoad(e);
		}

		protected override void RefreshData()
		{
			gridData.DataSource = Database.Tables.HL_TAB.Select(dbInstance);
			base.RefreshData ();
		
		}

        // Neu Anlegen einer Hektolitertabelle
		protected override void OnNew(XGridRowCancelEventArgs e)
		{
			// Defaults for a new row, which the edit dialog then shows and changes.
			e.RowData[1] = "Neue Tabelle";
			e.RowData[2] = 0;
			

			frmHLEdit	edit	= new frmHLEdit(dbInstance, e.RowData);
			// e.Cancel is set before the base call so the base class sees whether the dialog was
			// confirmed.
			e.Cancel	= edit.ShowDialog()	!= DialogResult.OK;
			base.OnNew (e);

            // Resets the Select statement cache
			if(!e.Cancel)
			{
				dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.HL_TAB.LookUpStatement(DBNull.Value));
			}
		}

        // Bearbeiten Hektolitertabelle
		protected override void OnEdit(XGridRowCancelEventArgs e)
		{
			frmHLEdit	edit	= new frmHLEdit(dbInstance, e.RowData);
			e.Cancel	= edit.ShowDialog()	!= DialogResult.OK;
			base.OnEdit (e);

            // Resets the Select statement cache
			if(!e.Cancel)
			{
				dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.HL_TAB.LookUpStatement(DBNull.Value));
			}
		}
        // Löscht die Hektolitertabelle und die dazugehörigen Werte
		protected override void OnDelete(XGridRowCancelEventArgs e)

		{	
			// This parameter is bound once and used by both the reference check and the later
			// DELETE on MAP_HL_POS.
			writer.Query.SetParam("HL_TAB_ID", e.RowData[0]);
			writer.Query.ExecuteCommand("SELECT ART_ID FROM MAP_ARTIKEL WHERE HL_TAB_ID = :HL_TAB_ID", SQLQueryType.SQLSelect);


			// Any article still pointing at this table blocks the delete; one matching row is
			// enough.
			if(writer.Query.GetRowCount() > 0)
			{
				MessageBox.Show("Die Tabelle ist noch mindestens einem Artikel zugeordnet.",
					"Löschen nicht möglich", 					
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				e.Cancel = true;
			}
			else
			{
				// The value rows and the table row are deleted in one transaction, values first,
				// so no value rows are left without their table.
				writer.BeginTransaction();

                // Löscht die Hektolitertabele  und die dazugehörigen Werte.
				writer.Query.ExecuteCommand("DELETE FROM MAP_HL_POS WHERE HL_TAB_ID = :HL_TAB_ID", SQLQueryType.SQLUpdateData);
				
				writer.Delete(e.RowData);
				
				writer.CommitTransaction();

			}
			


			base.OnDelete (e);

			//	Resets the Select statement cache
			if(!e.Cancel)
			{
				dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.HL_TAB.LookUpStatement(DBNull.Value));
			}
		}

        // überschreibt die OnCopy Methode von frmBaseXGrid
		protected override void OnCopy(XGridRowCancelEventArgs e)
		{
			// For example, "Weizen" becomes "Kopie von Weizen".
			e.RowData[1] = "Kopie von " + e.RowData[1].ToString();
			
			// The old key is read before Save, because the code reads the new key from the same
			// slot right after saving.
			object oldID = e.RowData[0];

			writer.BeginTransaction();
			writer.Save(e.RowData);
			
			writer.Query.SetParam("HL_TAB_ID_OLD", oldID);
			writer.Query.SetParam("HL_TAB_ID_NEW", e.RowData[0]);
			
			// Copies every value row of the old table under the new key, keeping position, value
			// and starting value.
			writer.Query.ExecuteCommand("INSERT INTO MAP_HL_POS (HL_TAB_ID,HL_POS_ID,HL_POS_WERT,HL_POS_AB" +
				") ( SELECT :HL_TAB_ID_NEW, HL_POS_ID" + 
				", HL_POS_WERT, HL_POS_AB FROM MAP_HL_POS" +
				" WHERE HL_TAB_ID = :HL_TAB_ID_OLD) ",
				SQLQueryType.SQLUpdateData);


			writer.CommitTransaction();



			base.OnCopy (e);

			//	Resets the Select statement cache
			dbInstance.InvalidateCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.HL_TAB.LookUpStatement(DBNull.Value));
		}
        // überschreibt die OnPrint Methode von frmBaseXGrid
		protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
		{
			// Both paths build the report from the CSV of column 0, the keys of the rows to print.
			if(preview)
				frmPreview.Preview(this.MdiParent,new PELVIVEL.Getreideaufkauf.Reports.rptHL(dbInstance, e.CSVString(0)));
			else
				frmPreview.PrintDialog(new PELVIVEL.Getreideaufkauf.Reports.rptHL(dbInstance, e.CSVString(0)));

			base.OnPrint (preview, e);
		}


		#region Windows Form Designer generated code
    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion
    #region InitializeComponent

    /// <summary>
    /// Only adjusts controls that come from frmBaseXGrid: tooltips, positions, sizes and tab order,
    /// and it hides the search panel.
    /// </summary>
    private void InitializeComponent()
    {
        DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHL));
        ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
        this.panelSearch.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
        this.panelNewEditDel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
        this.grpFunktionen.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblSearch
        // 
        this.lblSearch.TabIndex = 0;
        // 
        // btnNew
        // 
        toolTipTitleItem1.Text = "Legt eine neue Tabelle an.";
        toolTipItem1.LeftIndent = 6;
        toolTipItem1.Text = "Anschließend wird ein Formular geöffnet, in dem die Bezeichnung und die Werte der neuen Tabelle bearbeitet werden können.";
        superToolTip1.Items.Add(toolTipTitleItem1);
        superToolTip1.Items.Add(toolTipItem1);
        this.btnNew.SuperTip = superToolTip1;
        // 
        // btnEdit
        // 
        toolTipTitleItem2.Text = "Bearbeitet die ausgewählte Tabelle.";
        toolTipItem2.LeftIndent = 6;
        toolTipItem2.Text = "Öffnet ein Formular, in dem die Bezeichnung und die Werte der ausgewählten Tabelle bearbeitet werden können.";
        superToolTip2.Items.Add(toolTipTitleItem2);
        superToolTip2.Items.Add(toolTipItem2);
        this.btnEdit.SuperTip = superToolTip2;
        // 
        // btnDel
        // 
        toolTipTitleItem3.Text = "Löscht die ausgewählte Tabelle.";
        toolTipItem3.LeftIndent = 6;
        toolTipItem3.Text = "Es werden ebenfalls alle Werte der Tabelle gelöscht.";
        superToolTip3.Items.Add(toolTipTitleItem3);
        superToolTip3.Items.Add(toolTipItem3);
        this.btnDel.SuperTip = superToolTip3;
        // 
        // btnClose
        // 
        this.btnClose.Location = new System.Drawing.Point(590, 12);
        this.btnClose.TabIndex = 2;
        // 
        // edtSearch
        // 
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
        this.panelGrid.Size = new System.Drawing.Size(680, 215);
        this.panelGrid.TabIndex = 4;
        // 
        // grpFunktionen
        // 
        this.grpFunktionen.Location = new System.Drawing.Point(698, 12);
        this.grpFunktionen.Size = new System.Drawing.Size(153, 241);
        this.grpFunktionen.TabIndex = 3;
        // 
        // btnFnPreview
        // 
        this.btnFnPreview.Location = new System.Drawing.Point(5, 49);
        // 
        // btnFnPrint
        // 
        this.btnFnPrint.Location = new System.Drawing.Point(5, 75);
        // 
        // btnFnCopy
        // 
        toolTipTitleItem4.Text = "Erstellt eine exakte Kopie der ausgewählten Tabelle.";
        superToolTip4.Items.Add(toolTipTitleItem4);
        this.btnFnCopy.SuperTip = superToolTip4;
        // 
        // frmHL
        // 
        this.ClientSize = new System.Drawing.Size(853, 256);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmHL";
        this.Text = "Hektolitertabellen";
        ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
        this.panelSearch.ResumeLayout(false);
        this.panelSearch.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
        this.panelNewEditDel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
        this.grpFunktionen.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

		#endregion	
	}
}
