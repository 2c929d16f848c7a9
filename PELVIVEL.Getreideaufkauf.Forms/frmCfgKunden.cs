/*
 * Loads the customer-wide settings from a CFG table object into this dialog and writes them back
 * in one transaction. The constructor maps stored codes to combo indexes, and Save maps the
 * indexes back to codes before committing. After a commit, Save tells the user when the display
 * format changed, then calls the base Save.
 */
using System;
using System.Windows.Forms;
namespace PELVIVEL.Getreideaufkauf.Forms {
	public partial class frmCfgKunden : Base.Forms.frmBase {

		Database.Tables.CFG cfg;
        /// <summary>
        /// Holds the display format read at open, so Save can tell whether the user changed it.
        /// </summary>
        string _old_KD_FMT_DISPLAY = string.Empty;

		public frmCfgKunden(Database.Instance dbInstance)
			: base() {

			cfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(dbInstance);
			InitializeComponent();
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);

			edtKdPausch.EditValue = cfg.KD_USTPAUSCH;
			edtPauschRgText.EditValue = cfg.KD_USTPAUSCH_RGTEXT;
			
			switch (cfg.KD_RG_MAIL) {
				case "12":	cboxKdCfgRgMail.SelectedIndex = 0; break;
				case "21": cboxKdCfgRgMail.SelectedIndex = 1; break;
				case "1": cboxKdCfgRgMail.SelectedIndex = 2; break;
				case "2": cboxKdCfgRgMail.SelectedIndex = 3; break;
				// Unknown or empty codes select index 0, which Save writes back as "12".
				default: cboxKdCfgRgMail.SelectedIndex = 0; break;
			}

            _old_KD_FMT_DISPLAY = cfg.KD_FMT_DISPLAY;
            switch (_old_KD_FMT_DISPLAY) {
                case "BNR": cboxKdCfgRgDisplay.SelectedIndex = 1; break;
                case "UID": cboxKdCfgRgDisplay.SelectedIndex = 2; break;
                default: cboxKdCfgRgDisplay.SelectedIndex = 0; break;
            }

		}

		protected override bool Save() {
			cfg.Query.BeginTransaction();
			try {

			cfg.KD_USTPAUSCH = edtKdPausch.EditValue;
			// Only when a rate is entered, every customer whose KD_UST is already non-null gets
			// the new rate; customers with null stay null.
			if (edtKdPausch.EditValue != DBNull.Value) {
				cfg.Query.SetParam("PAUSCH", edtKdPausch.EditValue);
				cfg.Query.ExecuteCommand("UPDATE MAP_KUNDE SET KD_UST = :PAUSCH WHERE NOT KD_UST IS NULL", Tools.SQL.SQLQueryType.SQLUpdateData, false, false);
			}

			cfg.KD_USTPAUSCH_RGTEXT = edtPauschRgText.EditValue;

			int ml = cboxKdCfgRgMail.SelectedIndex;
			switch (ml) {
				case 0:		cfg.KD_RG_MAIL = "12"; break;
				case 1:		cfg.KD_RG_MAIL = "21"; break;
				case 2:		cfg.KD_RG_MAIL = "1"; break;
				case 3:		cfg.KD_RG_MAIL = "2"; break;
				default:	cfg.KD_RG_MAIL = "12"; break;
			}

            switch (cboxKdCfgRgDisplay.SelectedIndex) {
                // Index 0 stores an empty string, which the constructor reads back as index 0
                // through its default case.
                case 0: cfg.KD_FMT_DISPLAY = ""; break;
                case 1: cfg.KD_FMT_DISPLAY = "BNR"; break;
                case 2: cfg.KD_FMT_DISPLAY = "UID"; break;
                default: cfg.KD_FMT_DISPLAY = ""; break;
            }
			cfg.Query.Commit();
			} catch {
				// Any failure undoes the MAP_KUNDE update too; the rethrow skips the notice and
				// the base Save.
				cfg.Query.Rollback();
				throw;
			}

            if (_old_KD_FMT_DISPLAY != cfg.KD_FMT_DISPLAY) {
                MessageBox.Show(
                    this,
                    "Die Änderung der Anzeigeeinstellung wird erst beim nächsten Programmstart aktiv.",
                    "Hinweis",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

			return base.Save();
		}

		private void btnOK_Click(object sender, EventArgs e) {
			this.OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.OnCancel();
		}
	}
}
