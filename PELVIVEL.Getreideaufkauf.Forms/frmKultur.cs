/*
 * Shows the KULTUR table in a grid and handles creating, editing, deleting, copying and printing
 * its rows through the base grid form's hooks. OnLoad binds the grid and creates the writer, and
 * RefreshData re-queries the table. New and edit work through a frmKulturEdit dialog over the row.
 * After a successful new, edit or delete, the cached KULTUR lookup query is invalidated. A delete
 * is refused while any MAP_ARTIKEL row still references the culture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
  /// <summary>
  /// Zusammenfassende Beschreibung für frmKultur.
  /// </summary>
  public class frmKultur : PELVIVEL.Base.Forms.frmBaseXGrid
	{
		private System.ComponentModel.IContainer components;

    /// <summary>
    /// Given to the constructor and used for every select, for the writer and for cache
    /// invalidation.
    /// </summary>
    private Instance dbInstance = null;

    #region Konstruktor und Dispose
    public frmKultur(Instance dbInstance)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
      this.dbInstance = dbInstance;
		}

    protected override void OnLoad(EventArgs e)
    {
      gridData.DataSource = KULTUR.Select(dbInstance);
      // Only column 2 stays visible, so the result of KULTUR.Select must have at least four
      // columns.
      gridViewList.Columns[0].Caption = "Nr.";
      gridViewList.Columns[0].Visible = false;
      gridViewList.Columns[1].Caption = "Nr";
      gridViewList.Columns[1].Visible = false;
      gridViewList.Columns[2].Caption = "Name";
      gridViewList.Columns[3].Visible = false;

      // Schreiber anlegen
      writer = KULTUR.CreateWriter(dbInstance);

      // Runs last, after the grid source and writer are in place.
      base.OnLoad(e);
    }
    #endregion Konstruktor und Dispose

    #region Refresh, OnNew, OnEdit, OnDelete
    protected override void RefreshData()
    {
      gridData.DataSource = KULTUR.Select(dbInstance);
      base.RefreshData();
    }

    protected override void OnNew(XGridRowCancelEventArgs e)
    {
      // New rows start with the hidden column 3 at 0 before the dialog sees them.
      e.RowData[3] = 0;

      frmKulturEdit frmEdit = new frmKulturEdit(dbInstance, e.RowData);
      // Any result other than OK, including closing the dialog, cancels the insert.
      e.Cancel = (frmEdit.ShowDialog() != DialogResult.OK);

      base.OnNew( e );

      // Invalidating the cached lookup only on success makes later lookups reread the changed
      // table.
      if (!e.Cancel) {
        dbInstance.InvalidateCachedQueryTable(KULTUR.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnEdit(XGridRowCancelEventArgs e)
    {
      frmKulturEdit frmEdit = new frmKulturEdit(dbInstance, e.RowData);
      e.Cancel = (frmEdit.ShowDialog() != DialogResult.OK);

      base.OnEdit(e);

      if (!e.Cancel) {
        dbInstance.InvalidateCachedQueryTable(KULTUR.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnDelete(XGridRowCancelEventArgs e)
    {
      // Column 0 holds the KULTUR_ID that is checked against MAP_ARTIKEL.
      writer.Query.SetParam("KULTUR_ID", e.RowData[0]);
      writer.Query.ExecuteCommand("SELECT ART_ID FROM MAP_ARTIKEL WHERE KULTUR_ID = :KULTUR_ID");

      // One referencing article or more blocks the delete and cancels the event; otherwise the
      // writer deletes the row.
      if (writer.Query.GetRowCount() > 0) {
        MessageBox.Show("Die Kultur ist noch mindestens einem Artikel zugeordnet.", "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
      }
      else {
        writer.Delete(e.RowData);
      }

      base.OnDelete(e);

      if (!e.Cancel) {
        dbInstance.InvalidateCachedQueryTable(KULTUR.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnCopy(XGridRowCancelEventArgs e)
    {
      // The copy is a new row, so Save inserts it under a new key. Its number in column 1 is
      // cleared, so it does not repeat the source's number.
      e.RowData[1] = DBNull.Value;
      // For example, Weizen becomes Kopie von Weizen.
      e.RowData[2] = String.Format("Kopie von {0}", e.RowData[2].ToString());

      // The copy is stored at once through the writer created in OnLoad.
      writer.Save(e.RowData);

      base.OnCopy(e);
    }
    #endregion Refresh, OnNew, OnEdit, OnDelete

    #region Drucken
    protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
    {
      // Print and preview both only show this notice.
      MessageBox.Show(this, "Kein Report verfügbar.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);

      base.OnPrint (preview, e);
    }
    #endregion Drucken
    #region Windows Form Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKultur));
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
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(609, 12);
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
			this.panelGrid.Size = new System.Drawing.Size(699, 214);
			this.panelGrid.TabIndex = 4;
			// 
			// grpFunktionen
			// 
			this.grpFunktionen.Location = new System.Drawing.Point(717, 9);
			this.grpFunktionen.Size = new System.Drawing.Size(151, 243);
			this.grpFunktionen.TabIndex = 3;
			// 
			// frmKultur
			// 
			this.ClientSize = new System.Drawing.Size(871, 256);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmKultur";
			this.Text = "Kulturarten";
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

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true, but base.Dispose always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
