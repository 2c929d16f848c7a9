/*
 * Converts between a price per wet quantity (NPreis) and a price per dry quantity (GPreis) in a
 * modal dialog, after subtracting a drying cost per unit looked up for the entered moisture.
 * ArtikelME, UstSatz, Feuchte, Feuchtigkeitstabelle, the quantities and a price must be set before
 * the form loads, because OnLoad looks up the drying cost and then converts whichever price is
 * non-zero, with NPreis taking precedence. Later edits of the wet price, the quantities or the
 * moisture recompute GPreis.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using PELVIVEL.Getreideaufkauf;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmCalcNasspreis : System.Windows.Forms.Form
    {
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
        /// <summary>
        /// Starts at 1 so the quantity divisions in CalcNPreis and CalcGPreis work even if
        /// ArtikelME is never set.
        /// </summary>
        private decimal artikelME = 1;
        private decimal ustSatz;
        private object feuchtigkeitstabelle = DBNull.Value;
        private object faktorTrocknungskosten = DBNull.Value;
        /// <summary>
        /// Drying cost per unit, written only by UpdateTrKosten and read through TrKosten.
        /// </summary>
        private decimal trKosten;

        public frmCalcNasspreis(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
        {
            this.dbInstance = dbInstance;

            InitializeComponent();

            // Zero start values make OnLoad skip both conversions unless the caller supplies a
            // price.
            edtNPreis.EditValue = 0m;
            edtNass.EditValue = 0m;
            edtTrocken.EditValue = 0m;
            edtGPreis.EditValue = 0m;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public decimal UstSatz
        {
            get { return ustSatz; }
            set
            {
                ustSatz = value;
            }
        }

        public decimal ArtikelME
        {
            get
            { return artikelME; }
            set
            {
                // A zero unit is stored as 1 because both calculations divide the quantities by
                // it.
                artikelME = (value == 0m ? 1m : value);

                lblME1.Text = string.Format(lblME1.Text, value);
                lblME2.Text = string.Format(lblME2.Text, value);
            }
        }

        public object Feuchte
        {
            get
            {
                // An empty editor reads as 0, so a boxed decimal is returned rather than DBNull.
                return edtFTWert.EditValue == null || edtFTWert.EditValue == DBNull.Value ? 0m : Convert.ToDecimal(edtFTWert.EditValue);
            }
            set
            {
                edtFTWert.EditValue = value;
            }
        }

        public object Feuchtigkeitstabelle
        {
            // Null is reported as DBNull so UpdateTrKosten needs one comparison for both.
            get { return feuchtigkeitstabelle != null ? feuchtigkeitstabelle : DBNull.Value; }
            set { feuchtigkeitstabelle = value; }
        }

        public object FaktorTrocknungskosten
        {
            get { return faktorTrocknungskosten != null ? faktorTrocknungskosten : DBNull.Value; }
            set { faktorTrocknungskosten = value; }
        }

        public void UpdateTrKosten()
        {
            // Reset first, so a missing table key, missing row or empty column leaves a drying
            // cost of 0 instead of a stale value.
            trKosten = 0m;

            if (Feuchte != DBNull.Value && Feuchtigkeitstabelle != DBNull.Value)
            {
                DataRow ftTabPos = PELVIVEL.Getreideaufkauf.Database.Tables.FT_TAB_POS.Find(dbInstance, Convert.ToDecimal(Feuchtigkeitstabelle), Convert.ToDecimal(Feuchte));
                if (ftTabPos != null && ftTabPos[5] != null && ftTabPos[5] != DBNull.Value)
                {
                    // Column 5 of the found table row holds the drying cost per unit.
                    this.trKosten = Convert.ToDecimal(ftTabPos[5]);
                }
            }
        }

        public decimal TrKosten
        {
            get { return trKosten; }
        }

        public decimal GPreis
        {
            get
            {
                return Convert.ToDecimal(edtGPreis.EditValue);
            }
            set
            {
                edtGPreis.EditValue = value;
            }
        }

        public decimal NPreis
        {
            get
            {
                return Convert.ToDecimal(edtNPreis.EditValue);
            }
            set { edtNPreis.EditValue = value; }
        }

        public decimal MengeNass
        {
            get { return Convert.ToDecimal(edtNass.EditValue); }
            set {   edtNass.EditValue = value; }
        }

        public decimal MengeTrocken
        {
            get { return Convert.ToDecimal(edtTrocken.EditValue); }
            set {   edtTrocken.EditValue = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs before either conversion because both use TrKosten.
            UpdateTrKosten();

            if (NPreis != 0) 
                CalcGPreis();
            else if (GPreis != 0)
                CalcNPreis();
        }

        /// <summary>
        /// Example: ArtikelME 100, MengeNass 1000, MengeTrocken 900, TrKosten 2, GPreis 20, UstSatz
        /// 7 give 10 and 9 units, drying cost 20, 180 − 20 = 160, plus 7 % = 171.2, so NPreis
        /// 17.12.
        /// </summary>
        private void CalcNPreis()
        {
            decimal nMenge = MengeNass / ArtikelME;
            decimal tMenge = MengeTrocken / ArtikelME;

            decimal trKosten = TrKosten * nMenge;
            decimal gLesPreis = GPreis * tMenge;
            gLesPreis = gLesPreis - trKosten;

            decimal nPreis = (gLesPreis / 100) * (100 + UstSatz);

            // Without a wet quantity there is no price per wet unit; the field is left as it is.
            if (nMenge != 0)
                edtNPreis.EditValue = Decimal.Round(nPreis / nMenge, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Inverse of CalcNPreis: with the same inputs and NPreis 17.12, 171.2 / 107 × 100 = 160,
        /// plus drying cost 20 = 180, divided by 9 units gives GPreis 20. The result is rounded to
        /// four places like the c4 mask.
        /// </summary>
        private void CalcGPreis()
        {
            decimal nMenge = MengeNass / ArtikelME;
            decimal tMenge = MengeTrocken / ArtikelME;

            decimal trKosten = TrKosten * nMenge;
            decimal nLesPreis = NPreis * nMenge;
            decimal gLesPreis = (nLesPreis / (100 + UstSatz)) * 100;

            gLesPreis += trKosten;

            // Without a dry quantity there is no price per dry unit; the field is left as it is.
            if (tMenge != 0)
                edtGPreis.EditValue = Decimal.Round(gLesPreis / tMenge, 4, MidpointRounding.AwayFromZero);
        }

        private void edtNPreis_Validated(object sender, EventArgs e)
        {
            // IsModified skips recalculation when focus just passes through without an edit.
            if (edtNPreis.IsModified)
            {
                CalcGPreis();
            }
        }

        private void edtNass_Validated(object sender, EventArgs e)
        {
            if (edtNass.IsModified)
            {
                CalcGPreis();
            }
        }

        private void edtTrocken_Validated(object sender, EventArgs e)
        {
            if (edtTrocken.IsModified)
            {
                CalcGPreis();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; the caller can then read GPreis.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmCalcNasspreis_Load(object sender, EventArgs e)
        {

        }

        private void edtFTWert_Validated(object sender, EventArgs e)
        {
            if (edtFTWert.IsModified)
            {
                // The drying cost must be refreshed for the new moisture before GPreis is
                // recomputed.
                UpdateTrKosten();
                CalcGPreis();
            }
        }
    }
}
