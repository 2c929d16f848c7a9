/*
 * Customer picker on frmBaseSelect. The constructor sets size and caption and binds the given
 * table. OnLoad, before the base load runs, hides every column and then shows five in a fixed
 * order: number, name, first address line, postcode and town, each addressed by its KUNDE.Columns
 * position.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Dialog for picking customers from a table shaped like KUNDE.Search/SelectRecover
    /// (the columns of KUNDE.Columns in their order).
    /// </summary>
    public class frmKundeSelect : frmBaseSelect
    {
        private System.ComponentModel.IContainer components;
        public frmKundeSelect(DataTable dtKunde)
        {
            InitializeComponent();
            gridData.DataSource = dtKunde;
        }
        protected override void OnLoad(EventArgs e)
        {
            // Number, name and address are shown; every other column stays hidden.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridViewList.Columns)
                col.Visible = false;
            // Setting VisibleIndex makes a hidden column visible again and places it, here 0 to 4
            // from left to right. The bound table must follow the KUNDE.Columns order, or these
            // captions land on other fields.
            gridViewList.Columns[(int)KUNDE.Columns.KD_NR].Caption = "Nr";
            gridViewList.Columns[(int)KUNDE.Columns.KD_NR].VisibleIndex = 0;
            gridViewList.Columns[(int)KUNDE.Columns.KD_NAME].Caption = "Bezeichnung";
            gridViewList.Columns[(int)KUNDE.Columns.KD_NAME].VisibleIndex = 1;
            gridViewList.Columns[(int)KUNDE.Columns.KD_ADR1_1].Caption = "Adresse";
            gridViewList.Columns[(int)KUNDE.Columns.KD_ADR1_1].VisibleIndex = 2;
            gridViewList.Columns[(int)KUNDE.Columns.KD_ADR1_ZIP].Caption = "PLZ";
            gridViewList.Columns[(int)KUNDE.Columns.KD_ADR1_ZIP].VisibleIndex = 3;
            gridViewList.Columns[(int)KUNDE.Columns.KD_ADR1_ORT].Caption = "Ort";
            gridViewList.Columns[(int)KUNDE.Columns.KD_ADR1_ORT].VisibleIndex = 4;

            // Columns are arranged before base.OnLoad runs.
            base.OnLoad(e);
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
            this.SuspendLayout();
            this.btnOK.Location = new System.Drawing.Point(225, 452);
            this.btnCancel.Location = new System.Drawing.Point(393, 452);
            this.ClientSize = new System.Drawing.Size(744, 495);
            this.Name = "frmKundeSelect";
            this.Text = "Kunden auswählen";
            this.ResumeLayout(false);
        }
    }
}
