/*
 * Shows the average quality values of one charge in a fixed dialog with a read-only grid. The
 * constructor takes a data row, adds its fourth field to the title, and passes its third field
 * with the number 10 to `Database.Tables.CHARGE.Durchschnittswerte` to fill the grid. It then sets
 * up the grid columns by position. Ctrl+C in the grid copies the selected rows, and the close
 * button calls the inherited `OnOk`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using SQL = PELVIVEL.Tools.SQL;
using Database = PELVIVEL.Getreideaufkauf.Database;
using DevExpress.Utils;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class frmChargeQt : PELVIVEL.Base.Forms.frmBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;

        private SQL.ISQLQuery qry;
        private Database.Instance dbInstance;
        /// <summary>
        /// The row the dialog was opened for. Index 2 selects the data and index 3 labels the
        /// title.
        /// </summary>
        private System.Data.DataRow dr;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        #region von Windows Form-Designer generierter Code

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridData = new DevExpress.XtraGrid.GridControl();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.Location = new System.Drawing.Point(2, 12);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(590, 299);
            this.gridData.TabIndex = 13;
            this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            this.gridData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridData_KeyDown);
            // 
            // gridViewList
            // 
            this.gridViewList.GridControl = this.gridData;
            this.gridViewList.Name = "gridViewList";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(242, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "S&chließen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmChargeQt
            // 
            this.ClientSize = new System.Drawing.Size(591, 360);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmChargeQt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Durchschnittliche Qualitätswerte für Charge";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion



        public frmChargeQt(Database.Instance dbInstance, System.Data.DataRow dr)
        {
            InitializeComponent();
            // `dr` must have at least four fields. A null `dr` throws here, before any data is
            // loaded.
            this.Text = this.Text + " " + dr[3].ToString();
            this.dr = dr;

            this.dbInstance = dbInstance;

            this.qry = dbInstance.CreateQuery();


            // The column setup below works by index, so the result must have at least six columns
            // in this order, or the indexers throw.
            this.gridData.DataSource = Database.Tables.CHARGE.Durchschnittswerte(dbInstance, dr[2], 10);
            this.gridViewList.Columns[0].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[0].Visible = false;
            this.gridViewList.Columns[1].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[1].Visible = false;
            this.gridViewList.Columns[2].Caption = "Qualität";
            this.gridViewList.Columns[2].Width = 150;
            this.gridViewList.Columns[2].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[3].Caption = "Durchschnittswert";
            this.gridViewList.Columns[3].DisplayFormat.FormatType = FormatType.Numeric;
            // A value of 3.456 shows as 3.46, and 0.5 shows as 0.50.
            this.gridViewList.Columns[3].DisplayFormat.FormatString = "{0:#0.00}";
            this.gridViewList.Columns[3].Width = 150;
            this.gridViewList.Columns[4].Caption = "basierend auf Eingängen von";
            this.gridViewList.Columns[4].Width = 250;
            this.gridViewList.Columns[4].DisplayFormat.FormatType = FormatType.Numeric;
            // 12345 shows as "12,345 kg", using the current culture's group separator.
            this.gridViewList.Columns[4].DisplayFormat.FormatString = "{0:#,#0} kg";
            this.gridViewList.Columns[5].OptionsColumn.AllowEdit = false;
            this.gridViewList.Columns[5].Visible = false;

            // This makes the whole view read-only, whatever the AllowEdit setting of each column.
            this.gridViewList.OptionsBehavior.Editable = false;
            this.gridViewList.OptionsView.ShowGroupPanel = false;
            // Selecting several rows lets Ctrl+C copy all of them at once.
            this.gridViewList.OptionsSelection.MultiSelect = true;
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            OnOk();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancel();
        }



        private void gridData_KeyDown(object sender, KeyEventArgs e)
        {
            // The modifiers must be exactly Control, so Ctrl+Shift+C does not copy.
            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                this.gridViewList.CopyToClipboard();
            }
        }
    }
}
