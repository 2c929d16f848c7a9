/*
 * Manages product groups in a searchable grid. OnLoad fills the grid from ARTIKEL_GRP.Search with
 * the current search pattern and creates the writer that OnDelete depends on. New and edited rows
 * go through the frmArtikelGrpEdit dialog. A delete becomes either a deleted-flag update or a real
 * delete, depending on whether MAP_ARTIKEL still references the group. Every change that is not
 * cancelled drops the cached group lookup table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
  /// <summary>
  /// Verwaltung der Warengruppen.
  /// </summary>
  public class frmArtikelGrp : PELVIVEL.Base.Forms.frmBaseXGrid
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnFnRecover;

    /// <summary>
    /// Set by the constructor and used for every search, for the writer and for the cache
    /// invalidation.
    /// </summary>
    private Instance dbInstance = null;

    #region Konstruktor und Dispose
    /// <summary>
    /// Screen for product groups; the grid shows the search result for the current pattern.
    /// </summary>
    public frmArtikelGrp(Instance dbInstance)
    {
      InitializeComponent();
      this.dbInstance = dbInstance;
    }

    protected override void OnLoad(EventArgs e)
    {
      // Column positions follow ARTIKEL_GRP.Search: 0 key, 1 number, 2 name, 3 origin, 4 deleted
      // flag, which stays hidden.
      gridData.DataSource = ARTIKEL_GRP.Search(dbInstance, SearchPattern, false);
      gridViewList.Columns[0].Caption = "Id";
      gridViewList.Columns[0].Visible = false;
      gridViewList.Columns[1].Caption = "Nr";
      gridViewList.Columns[2].Caption = "Bezeichnung";
      gridViewList.Columns[4].Caption = "Gelöscht";
      gridViewList.Columns[4].Visible = false;
      gridViewList.Columns[3].Caption = "Herkunft";
      gridViewList.Columns[3].Visible = true;

      // Schreiber anlegen
      writer = ARTIKEL_GRP.CreateWriter(dbInstance);

      // The base runs only after the data source and the writer exist, so its load logic sees a
      // filled grid.
      base.OnLoad(e);
    }
    #endregion Konstruktor und Dispose

    #region Refresh, Search, OnNew, OnEdit, OnDelete
    protected override void RefreshData()
    {
      // Refresh reruns the search so the current pattern stays applied.
      Search();
      // The base refresh runs after the new data source is bound.
      base.RefreshData();
    }

    protected override void Search()
    {
      gridData.DataSource = ARTIKEL_GRP.Search(dbInstance, SearchPattern, false);
      base.Search();
    }

    protected override void OnNew(XGridRowCancelEventArgs e)
    {
      // A new group always starts with the deleted flag in column 4 cleared.
      e.RowData[4] = 0;

      new CFG(dbInstance);

      frmArtikelGrpEdit frmEdit = new frmArtikelGrpEdit(dbInstance, e.RowData);
      // Any dialog result other than OK, including closing the window, cancels the insert before
      // the base handler sees it.
      e.Cancel = (frmEdit.ShowDialog() != DialogResult.OK);

      base.OnNew(e);

      if (!e.Cancel) {
        // The lookup is dropped only for a confirmed insert, so other screens reload the group
        // list.
        dbInstance.InvalidateCachedQueryTable(ARTIKEL_GRP.LookUpStatement(DBNull.Value));
      }
    }

    protected override void OnEdit(XGridRowCancelEventArgs e)
    {
      frmArtikelGrpEdit frmEdit = new frmArtikelGrpEdit(dbInstance, e.RowData);
      e.Cancel = (frmEdit.ShowDialog() != DialogResult.OK);

      base.OnEdit(e);

      if (!e.Cancel) {
        dbInstance.InvalidateCachedQueryTable(ARTIKEL_GRP.LookUpStatement(DBNull.Value));
      }
    }

    /// <summary>
    /// A group still used by articles is kept and only marked deleted, so those articles keep their
    /// group.
    /// </summary>
    protected override void OnDelete(XGridRowCancelEventArgs e)
    {
      // The group key is taken from hidden column 0.
      writer.Query.SetParam("ARTGRP_ID", e.RowData[0]);
      // The count may come back as DBNull; only a non-null value above zero counts as in use.
      object count = writer.Query.ExecuteScalar("SELECT COUNT(ART_ID) FROM MAP_ARTIKEL WHERE ARTGRP_ID = :ARTGRP_ID", false, false);

      // The DBNull test comes first, so Convert never receives DBNull. For example, a count of 3
      // marks the row as deleted, while a count of 0 removes it.
      if (count != DBNull.Value && Convert.ToDecimal(count) > 0) {
        // Noch verwendete Warengruppen nur als gelöscht markieren
        e.RowData[4] = 1;
        // Save writes the changed flag back to the database; the row itself stays in the table.
        writer.Save(e.RowData);
      }
      else {
        // A group no articles use is removed for good, inside a transaction opened and committed
        // on the writer.
        writer.BeginTransaction();
        writer.Delete(e.RowData);
        writer.CommitTransaction();
      }

      // Nothing here sets e.Cancel, so the invalidation below depends only on what the base leaves
      // in it.
      base.OnDelete(e);

      if (!e.Cancel) {
        dbInstance.InvalidateCachedQueryTable(ARTIKEL_GRP.LookUpStatement(DBNull.Value));
      }
    }
    #endregion Refresh, Search, OnNew, OnEdit, OnDelete

    #region Drucken
    protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
    {
      // No report exists for this screen, so print and preview only show this notice before the
      // base handler runs.
      MessageBox.Show(this, "Kein Report verfügbar.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);

      base.OnPrint(preview, e);
    }
    #endregion Drucken

    private void btnFnRecover_Click(object sender, EventArgs e)
    {
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArtikelGrp));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      this.btnFnRecover = new DevExpress.XtraEditors.SimpleButton();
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
      this.btnClose.Location = new System.Drawing.Point(677, 12);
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
      // 
      // panelNewEditDel
      // 
      this.panelNewEditDel.TabIndex = 1;
      // 
      // panelGrid
      // 
      this.panelGrid.Size = new System.Drawing.Size(767, 216);
      this.panelGrid.TabIndex = 4;
      // 
      // grpFunktionen
      // 
      this.grpFunktionen.Controls.Add(this.btnFnRecover);
      this.grpFunktionen.Location = new System.Drawing.Point(785, 12);
      this.grpFunktionen.Size = new System.Drawing.Size(153, 242);
      this.grpFunktionen.TabIndex = 3;
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnRecover, 0);
      // 
      // btnFnCopy
      // 
      this.btnFnCopy.Location = new System.Drawing.Point(5, 54);
      this.btnFnCopy.TabIndex = 1;
      this.btnFnCopy.Visible = false;
      // 
      // btnFnPreview
      // 
      this.btnFnPreview.Location = new System.Drawing.Point(5, 80);
      this.btnFnPreview.TabIndex = 2;
      // 
      // btnFnPrint
      // 
      this.btnFnPrint.Location = new System.Drawing.Point(5, 106);
      this.btnFnPrint.TabIndex = 3;
      // 
      // btnFnRecover
      // 
      this.btnFnRecover.Image = ((System.Drawing.Image)(resources.GetObject("btnFnRecover.Image")));
      this.btnFnRecover.Location = new System.Drawing.Point(5, 28);
      this.btnFnRecover.Name = "btnFnRecover";
      this.btnFnRecover.Size = new System.Drawing.Size(140, 20);
      toolTipTitleItem1.Text = "Wiederherstellen gelöschter Artikeldaten";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Zeigt eine Auswahlliste gelöschter Artikel für die Wiederherstellung.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.btnFnRecover.SuperTip = superToolTip1;
      this.btnFnRecover.TabIndex = 0;
      this.btnFnRecover.Text = "Wiederherstellen";
      this.btnFnRecover.Click += new System.EventHandler(this.btnFnRecover_Click);
      // 
      // frmArtikelGrp
      // 
      this.ClientSize = new System.Drawing.Size(940, 256);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmArtikelGrp";
      this.Text = "Warengruppen";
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
    protected override void Dispose(bool disposing)
    {
      // Owned components are released only on an explicit dispose, not during finalization.
      if (disposing)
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
