/*
 * Shows the customer master list in the inherited grid and changes its records. Rows come from
 * KUNDE.Search with the current SearchPattern. New and edit go through the frmKundeEdit dialog.
 * Delete either flags or removes a row, depending on references in three tables, and the recover
 * button brings flagged rows back. All writes use the writer created in OnLoad, so OnLoad must run
 * before any change. After a change, the cached customer lookup query is invalidated so that it is
 * read again.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using PELVIVEL.Base;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Anzeige und Eingabe von Kundendaten.
    /// </summary>
    public class frmKunde : PELVIVEL.Base.Forms.frmBaseXGrid
    {
        /// <summary>
        /// Database instance from the constructor; it is used for searching, for creating the
        /// writer, for reports and for cache invalidation.
        /// </summary>
        private Instance dbInstance;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnFnRecover;

        public frmKunde(Instance dbInstance)
        {
            InitializeComponent();

            this.dbInstance = dbInstance;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKunde));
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
            this.btnClose.Location = new System.Drawing.Point(637, 12);
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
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
            this.panelGrid.Size = new System.Drawing.Size(727, 215);
            this.panelGrid.TabIndex = 4;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Controls.Add(this.btnFnRecover);
            this.grpFunktionen.Location = new System.Drawing.Point(745, 12);
            this.grpFunktionen.Size = new System.Drawing.Size(155, 241);
            this.grpFunktionen.TabIndex = 3;
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnRecover, 0);
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Location = new System.Drawing.Point(7, 52);
            this.btnFnCopy.TabIndex = 1;
            this.btnFnCopy.Visible = false;
            // 
            // btnFnPreview
            // 
            this.btnFnPreview.Location = new System.Drawing.Point(7, 78);
            this.btnFnPreview.TabIndex = 2;
            // 
            // btnFnPrint
            // 
            this.btnFnPrint.Location = new System.Drawing.Point(7, 104);
            this.btnFnPrint.TabIndex = 3;
            // 
            // btnFnRecover
            // 
            this.btnFnRecover.Image = ((System.Drawing.Image)(resources.GetObject("btnFnRecover.Image")));
            this.btnFnRecover.Location = new System.Drawing.Point(7, 26);
            this.btnFnRecover.Name = "btnFnRecover";
            this.btnFnRecover.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem1.Text = "Wiederherstellen gelöschter Kundendaten";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Zeigt eine Auswahlliste gelöschter Kunden für die Wiederherstellung.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnFnRecover.SuperTip = superToolTip1;
            this.btnFnRecover.TabIndex = 0;
            this.btnFnRecover.Text = "Wiederherstellen";
            this.btnFnRecover.Click += new System.EventHandler(this.btnFnRecover_Click);
            // 
            // frmKunde
            // 
            this.ClientSize = new System.Drawing.Size(902, 256);
            this.Name = "frmKunde";
            this.Text = "Kundenstamm";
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

        #region Overrides
        /// <summary>
        /// Columns are found by casting KUNDE.Columns values to int, so that enum's order must
        /// match the column order of the Search result. A mismatch would caption or hide the wrong
        /// columns.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Befuellen des Grids.
            this.gridData.DataSource = KUNDE.Search(dbInstance, SearchPattern, false);

            // Attribute pro Spalte einstellen.
            // Spalten konfigurieren.
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ID].Caption = "Id";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ID].Visible = false;
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_NR].Caption = "Nr";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_NAME].Caption = "Bezeichnung";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ADR1_1].Caption = "Adresszeile 1";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ADR1_2].Caption = "Adresszeile 2";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ADR1_ZIP].Caption = "PLZ";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ADR1_ORT].Caption = "ORT";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ADR1_PERS].Caption = "Name 1 (Person)";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ADR1_FIRMA].Caption = "Name 2 (Firma)";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_FAX1].Visible = false;
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_MAIL1].Caption = "mail";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_TEL1].Caption = "Telefon";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_KTO_DEBIT].Visible = false;
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_LIEFNR].Caption = "Betriebsnr.";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_UID].Caption = "UID";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_UST].Caption = "Pausch UST-Satz";

            // Neue Spalten AbrSperrKz und Herkunft
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ABR_SPERR].Caption = "Abrechnung";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ABR_SPERR].Visible=true;
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ABR_SPERR].Width = 60;
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ABR_SPERR].DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
            // The block flag is not shown as its raw value; the AbrSperrKzFormatter from frmAbrech
            // renders it as custom text.
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ABR_SPERR].DisplayFormat.Format=new PELVIVEL.Getreideaufkauf.Forms.frmAbrech.AbrSperrKzFormatter();
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_ABR_SPERR].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            
            // The deletion flag stays in the row data because OnDelete and the recover handler
            // write it, but it is hidden in the grid.
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_DELETED].Visible= false;
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_CREATOR].Caption = "Herkunft";
            this.gridViewList.Columns[(int) KUNDE.Columns.KD_CREATOR].Visible =true;

            // Writer Objekt erzeugen.
            // Generic Writer fuer einfache Datentypen.
            this.writer = KUNDE.CreateWriter(dbInstance);
            
            // The data source, column setup and writer are all assigned before the base load runs.
            base.OnLoad(e);
        }

        /// <summary>
        /// Sets defaults in the new row and keeps the change only if the edit dialog returns OK.
        /// base.OnNew receives e with Cancel already set. The lookup cache is invalidated only when
        /// the new row was confirmed.
        /// </summary>
        protected override void OnNew(XGridRowCancelEventArgs e)
        {
            e.RowData[(int) KUNDE.Columns.KD_ABR_SPERR]=0;

            // Standardwert System-Herkunft setzen
            e.RowData[(int) KUNDE.Columns.KD_DELETED]=0;
            // Rows created in this form get the creator value "MAP"; recovered rows keep the value
            // they were copied with.
            e.RowData[(int) KUNDE.Columns.KD_CREATOR]="MAP";

            frmKundeEdit frmNew = new frmKundeEdit(dbInstance, e.RowData);
            e.Cancel = (frmNew.ShowDialog() != DialogResult.OK);
            base.OnNew(e);
            if (e.Cancel == false)
            {
                // Invalidate neues Suchergebnis
                dbInstance.InvalidateCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value));
            }
        }

        /// <summary>
        /// Same pattern as OnNew, but on the existing row data and without setting defaults.
        /// </summary>
        protected override void OnEdit(XGridRowCancelEventArgs e)
        {
            frmKundeEdit frmEdit = new frmKundeEdit(dbInstance, e.RowData);
            e.Cancel = (frmEdit.ShowDialog() != DialogResult.OK);
            base.OnEdit(e);
            if (e.Cancel == false)
            {
                // Invalidate neues Suchergebnis
                dbInstance.InvalidateCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value));
            }
        }

        /// <summary>
        /// A customer with references is kept and flagged instead of removed. The KD_ID parameter
        /// is set once on writer.Query and used by all three count statements.
        /// </summary>
        protected override void OnDelete(XGridRowCancelEventArgs e)
        {
            // Neues Kundenlöschkonzept:
            // 1.) Der Kunde bleibt bestehen, wenn er Verweise auf andere Objekt hat
            // 2.) Der Lösch_Kennzeichen wird aber gesetzt
            writer.Query.SetParam("KD_ID",e.RowData[(int)KUNDE.Columns.KD_ID]);

            // Each count stays DBNull while its query has not run; the later test treats DBNull
            // like no references.
            object cmt_waagen = DBNull.Value; //MAP_WAAGE (KD_ID)
            object cmt_wiegestr = DBNull.Value;//MAP_WIEGESTR (KD_ID)
            object cmt_rechn = DBNull.Value;//MAP_RECH (KD_ID)

            // The checks stop at the first table with references. Example: 2 rows in MAP_WAAGE
            // means MAP_WIEGESTR and MAP_RECH are never queried.
            cmt_waagen = writer.Query.ExecuteScalar("SELECT COUNT(WG_ID) FROM MAP_WAAGE WHERE KD_ID = :KD_ID",false, false);
            if(cmt_waagen == DBNull.Value || Convert.ToDecimal(cmt_waagen) <= 0)
            {
                cmt_wiegestr = writer.Query.ExecuteScalar("SELECT COUNT(WS_ID) FROM MAP_WIEGESTR WHERE KD_ID = :KD_ID",false, false);
                if(cmt_wiegestr == DBNull.Value || Convert.ToDecimal(cmt_wiegestr) <= 0)
                {
                    cmt_rechn = writer.Query.ExecuteScalar("SELECT COUNT(RG_ID) FROM MAP_RECH WHERE KD_ID = :KD_ID",false, false);
                }
            }

            // If any count is above zero, KD_DELETED becomes 1 and the row is saved. If all counts
            // are 0 or DBNull, the row is deleted. base.OnDelete and the cache invalidation run in
            // both cases.
            if((cmt_waagen != DBNull.Value && Convert.ToDecimal(cmt_waagen) > 0)||
               (cmt_wiegestr != DBNull.Value && Convert.ToDecimal(cmt_wiegestr) > 0)||
               (cmt_rechn != DBNull.Value && Convert.ToDecimal(cmt_rechn) > 0))
                    {
                        // Lösch-kennzeichen updaten 
                        e.RowData[(int)KUNDE.Columns.KD_DELETED] = 1;
                        writer.Save(e.RowData);

                    }
            else
                    {
                        // Löschung
                        writer.Delete(e.RowData);
                    } 
           
                  
            base.OnDelete(e);
            // Invalidate neues Suchergebnis
            dbInstance.InvalidateCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value));
        }

        /// <summary>
        /// Runs the query again with the current SearchPattern and replaces the grid's data source
        /// with the result.
        /// </summary>
        protected override void Search()
        {
            this.gridData.DataSource = KUNDE.Search(dbInstance, SearchPattern, false);
            base.Search();
        }

        /// <summary>
        /// A refresh is a new search with the same pattern.
        /// </summary>
        protected override void RefreshData()
        {
            Search();
            base.RefreshData();
        }

        /// <summary>
        /// The report gets the KD_ID values of the rows to print, joined as one CSV string. A
        /// preview opens under the MDI parent; otherwise the print dialog is shown.
        /// </summary>
        protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
        {
            if (preview)
            {
                frmPreview.Preview(this.MdiParent, new rptKunden(dbInstance, e.CSVString((int)KUNDE.Columns.KD_ID)));
            }
            else
            {
                frmPreview.PrintDialog(new rptKunden(dbInstance, e.CSVString((int)KUNDE.Columns.KD_ID)));
            }
            base.OnPrint(preview, e);
        }

        #endregion Overrides

        /// <summary>
        /// Lists the customers from KUNDE.SelectRecover. Each selected row is added back to the
        /// grid with its deletion flag cleared and written with writer.Update instead of Save. The
        /// lookup cache is invalidated only if at least one row was selected and confirmed.
        /// </summary>
        private void btnFnRecover_Click(object sender, System.EventArgs e)
        {
            frmKundeSelect fR = new frmKundeSelect(KUNDE.SelectRecover(dbInstance));

            if(fR.ShowDialog(this) == DialogResult.OK && fR.CountSelectedRows > 0)
            {
                // Each pass adds one grid row and fills it from the selected row with the same
                // index.
                for(int iSel=0;iSel<fR.CountSelectedRows;iSel++)
                {
                    // The selection is cleared before the new row is added and focused. The copied
                    // ItemArray brings over every column, KD_ID included. UpdateCurrentRow commits
                    // the grid edit before the database update.
                    base.UnselectAllRows();
                    // Neue leere Datenzeile zu aktueller DataTable hinzufügen
                    this.gridViewList.AddNewRow();
                    // Aktuelle Datenzeile ermitteln
                    DataRow row =this.gridViewList.GetDataRow(this.gridViewList.FocusedRowHandle);
                    // Selektierte Zeile in aktuelle Datenzeile kopieren
                    row.ItemArray  = fR.GetSelectedDataRow(iSel).ItemArray;
                    // Lösch-Kennzeichen entfernen
                    row[(int)KUNDE.Columns.KD_DELETED]  = 0;
                    // Buffer-Wechsel
                    this.gridViewList.UpdateCurrentRow();
                    // UPDATE in Datenbank
                    writer.Update(row);
                }
                // Invalidate neues Suchergebnis
                dbInstance.InvalidateCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value));
            }
        }
    }
}
