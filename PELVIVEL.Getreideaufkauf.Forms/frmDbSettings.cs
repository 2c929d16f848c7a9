/*
 * Acts as a settings hub: each button opens a modal configuration dialog owned by this form, and
 * most of them receive the same database instance. The export wizard, the report configuration and
 * the logging dialog are created without it. The company-settings handler also checks whether the
 * dialog changed how today's date relates to the business year. If it did, it asks the MDI parent
 * window to refresh by clicking one of that window's toolbar buttons.
 */
using PELVIVEL.Base.Reporting;
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmDbSettings : XtraForm
    {
        /// <summary>
        /// Set once in the constructor and handed to each dialog that takes a database instance.
        /// </summary>
        private readonly Database.Instance dbInstance;

        public frmDbSettings(Database.Instance dbInstance)
        {
            InitializeComponent();
            this.dbInstance = dbInstance;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnFirma_Click(object sender, EventArgs e)
        {
            // Evaluating today's date before and after the dialog shows whether the company
            // settings changed its business-year result.
            int gJahrVorher = dbInstance.CompareGJahr(DateTime.Today);
            frmCfgFirma frmFirma = new frmCfgFirma(dbInstance);
            frmFirma.ShowDialog(this);
            int gJahrNachher = dbInstance.CompareGJahr(DateTime.Today);
            if (gJahrVorher != gJahrNachher)
            {
                // The parent's field is found by name through reflection, including non-public
                // fields. If it is missing, or is not a BarButtonItem, nothing happens.
                FieldInfo oInfo = (MdiParent.GetType().GetField("barButtonStartJahr", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
                if (oInfo != null)
                {
                    // PerformClick runs the parent's own click handling for that button, just as a
                    // user click would.
                    BarButtonItem oBBI = oInfo.GetValue(MdiParent) as BarButtonItem;
                    if (oBBI != null)
                        oBBI.PerformClick();
                }
            }
        }

        private void btnWsNr_Click(object sender, EventArgs e)
        {
            frmCfgWsNr frmWsNr = new frmCfgWsNr(dbInstance);
            frmWsNr.ShowDialog(this);
        }

        private void btnChNr_Click(object sender, EventArgs e)
        {
            frmCfgChNr frmChNr = new frmCfgChNr(dbInstance);
            frmChNr.ShowDialog(this);
        }

        private void btnRgNr_Click(object sender, EventArgs e)
        {
            frmCfgRgNr frmRgNr = new frmCfgRgNr(dbInstance);
            frmRgNr.ShowDialog(this);
        }

        private void btnKunden_Click(object sender, EventArgs e)
        {
            frmCfgKunden frmKunden = new frmCfgKunden(dbInstance);
            frmKunden.ShowDialog(this);
        }

        private void btnArtikel_Click(object sender, EventArgs e)
        {
            frmCfgArtikel frmArtikel = new frmCfgArtikel(dbInstance);
            frmArtikel.ShowDialog(this);
        }

        private void btnWaage_Click(object sender, EventArgs e)
        {
            frmCfgWaage frmWaage = new frmCfgWaage(dbInstance);
            frmWaage.ShowDialog(this);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            frmWizardExportSettings frmWizard = new frmWizardExportSettings();
            frmWizard.ShowDialog(this);

        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            frmConfig frmConfig = new frmConfig();
            frmConfig.ShowDialog(this);
        }

        private void btnLogging_Click(object sender, EventArgs e)
        {
            frmCfgLogging frmConfig = new frmCfgLogging();
            frmConfig.ShowDialog(this);
        }
    }
}
