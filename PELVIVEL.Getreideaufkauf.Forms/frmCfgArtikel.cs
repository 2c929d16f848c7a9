/*
 * Single-field dialog for a setting that applies to all articles, built entirely in the
 * constructor without a designer method. The constructor reads CFG.ART_ABRMENGE into a numeric
 * text box and clears Modified. Save writes the box back through the same CFG object, turning an
 * empty or blank entry into DBNull, and then calls the base Save.
 */
using System;
using System.Windows.Forms;
namespace PELVIVEL.Getreideaufkauf.Forms {
	/// <summary>
	/// Settings for all articles: the settlement quantity CFG ART_ABRMENGE ("je Menge"). When it is
	/// set, new articles take it and the article dialog locks its own quantity; empty removes it.
	/// </summary>
	public class frmCfgArtikel : Base.Forms.frmBase {

		Database.Tables.CFG cfg;
		DevExpress.XtraEditors.TextEdit edtArtAbrMenge;
		DevExpress.XtraEditors.SimpleButton btnOK;
		DevExpress.XtraEditors.SimpleButton btnCancel;

		public frmCfgArtikel(Database.Instance dbInstance)
			: base() {

			// One CFG object serves both the read in the constructor and the write in Save.
			cfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(dbInstance);
			DevExpress.XtraEditors.LabelControl lblArtAbrMenge = new DevExpress.XtraEditors.LabelControl();
			lblArtAbrMenge.Location = new System.Drawing.Point(12, 15);
			lblArtAbrMenge.Text = "Abrechnungsmenge (je Menge) für alle Artikel:";
			edtArtAbrMenge = new DevExpress.XtraEditors.TextEdit();
			edtArtAbrMenge.Name = "edtArtAbrMenge";
			edtArtAbrMenge.Location = new System.Drawing.Point(280, 12);
			edtArtAbrMenge.Size = new System.Drawing.Size(100, 20);
			edtArtAbrMenge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			// Numeric mask n3: the value is shown with three decimal places, e.g. 50 appears as 50
			// followed by three zero decimals.
			edtArtAbrMenge.Properties.Mask.EditMask = "n3";
			btnOK = new DevExpress.XtraEditors.SimpleButton();
			btnOK.Location = new System.Drawing.Point(160, 50);
			btnOK.Size = new System.Drawing.Size(108, 23);
			btnOK.Text = "&OK";
			btnOK.Click += delegate { this.OnOk(); };
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(280, 50);
			btnCancel.Size = new System.Drawing.Size(108, 23);
			btnCancel.Text = "&Abbrechen";
			btnCancel.Click += delegate { this.OnCancel(); };
			Controls.AddRange(new Control[] { lblArtAbrMenge, edtArtAbrMenge, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(400, 85);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Einstellungen Artikel";
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);

			edtArtAbrMenge.EditValue = cfg.ART_ABRMENGE;
			// Cleared after filling the editor, so the dialog opens as unmodified.
			Modified = false;
		}

		protected override bool Save() {
			object menge = edtArtAbrMenge.EditValue;
			// A null value, or one whose text is blank such as "  ", is stored as DBNull and so
			// removes the setting. Any other value is passed on exactly as the editor holds it.
			cfg.ART_ABRMENGE = (menge == null || menge.ToString().Trim().Length == 0) ? DBNull.Value : menge;
			return base.Save();
		}
	}
}
