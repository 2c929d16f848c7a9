/*
 * Shows a caller-supplied article table in the inherited selection grid and shapes its columns
 * when the form loads. The constructor only binds the table. OnLoad then sets captions, visibility
 * and the price format by fixed column position, so the table must keep its column order and have
 * at least 31 columns (indexes 0 to 30).
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class frmArtikelSelect : frmBaseSelect
    {
        private System.ComponentModel.IContainer components;
        public frmArtikelSelect(DataTable dtArtikel)
        {
            InitializeComponent();
            gridData.DataSource = dtArtikel;
        }
        /// <summary>
        /// After this setup only Nr, Bezeichnung, Grundpreis and je Menge (positions 1, 2, 6 and 7)
        /// keep or get visibility; column 0 gets the caption Id but is hidden.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            gridViewList.Columns[0].Caption = "Id";
            gridViewList.Columns[0].Visible = false;
            gridViewList.Columns[1].Caption = "Nr";
            gridViewList.Columns[2].Caption = "Bezeichnung";
            gridViewList.Columns[3].Visible = false;
            gridViewList.Columns[4].Visible = false;
            gridViewList.Columns[5].Visible = false;
            gridViewList.Columns[6].Caption = "Grundpreis";
            // c4 is the currency format with four decimals in the current culture, so a price of
            // 12.5 appears as 12.5000 with that culture's currency symbol and separators.
            gridViewList.Columns[6].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[6].DisplayFormat.FormatString = "c4";
            gridViewList.Columns[7].Caption = "je Menge";
            gridViewList.Columns[7].Visible = true;
            gridViewList.Columns[8].Visible = false;
            gridViewList.Columns[9].Visible = false;
            gridViewList.Columns[10].Visible = false;
            gridViewList.Columns[11].Visible = false;
            gridViewList.Columns[12].Visible = false;
            gridViewList.Columns[13].Visible = false;
            gridViewList.Columns[14].Visible = false;
            gridViewList.Columns[15].Visible = false;
            gridViewList.Columns[16].Visible = false;
            gridViewList.Columns[17].Visible = false;
            gridViewList.Columns[18].Visible = false;
            gridViewList.Columns[19].Visible = false;
            gridViewList.Columns[20].Visible = false;
            gridViewList.Columns[21].Visible = false;
            gridViewList.Columns[22].Visible = false;
            gridViewList.Columns[23].Visible = false;
            gridViewList.Columns[24].Visible = false;
            gridViewList.Columns[25].Visible = false;
            gridViewList.Columns[26].Visible = false;
            gridViewList.Columns[27].Visible = false;
            gridViewList.Columns[28].Visible = false;
            gridViewList.Columns[30].Visible = false;
            gridViewList.Columns[29].Visible = false;

            // Called after the column setup, so Load event handlers already see the columns
            // captioned and hidden.
            base.OnLoad(e);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Positions the inherited OK and Cancel buttons, sizes the form and loads its icon from
        /// the form's resources, with layout suspended so these changes apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArtikelSelect));
            this.SuspendLayout();
            this.btnOK.Location = new System.Drawing.Point(225, 452);
            this.btnCancel.Location = new System.Drawing.Point(393, 452);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(744, 495);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "frmArtikelSelect";
            this.ResumeLayout(false);
        }
    }
}
