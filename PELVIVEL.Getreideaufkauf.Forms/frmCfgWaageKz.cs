/*
 * Plain XtraForm, not frmBase, that builds nine label and text-box rows in a loop, one per scale
 * number 1 to 9, filled from the CFG.WG_NAME_N dictionary. OK reads all nine boxes back and
 * collects each non-blank, trimmed text under its number. It assigns the whole dictionary to
 * WG_NAME_N in one go and closes with DialogResult.OK. Cancel only closes and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Edits the labels of the scales 1 to 9 (MAP_CFG WG_NAME_1..9). OK stores them all at once
	/// through CFG.WG_NAME_N; an empty label removes that scale's entry.
	/// </summary>
	public class frmCfgWaageKz : XtraForm
	{
		private CFG cfg;
		/// <summary>
		/// Index 0 to 8 holds the box of scale 1 to 9; nr - 1 converts between them.
		/// </summary>
		private TextEdit[] edtName = new TextEdit[9];

		public frmCfgWaageKz(Instance dbInstance)
		{
			this.cfg = new CFG(dbInstance);
			this.Text = "Waagenkennzeichen verwalten";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = this.MaximizeBox = false;
			// 28 pixels per row for nine rows plus 56 for the buttons: 9 * 28 + 56 = 308.
			this.ClientSize = new Size(300, 9 * 28 + 56);

			Dictionary<short, object> names = cfg.WG_NAME_N;
			for (short nr = 1; nr <= 9; nr++)
			{
				LabelControl lbl = new LabelControl();
				lbl.Text = "Waage " + nr.ToString() + ":";
				lbl.Location = new Point(12, 15 + (nr - 1) * 28);
				lbl.AutoSize = true;
				TextEdit edt = new TextEdit();
				edt.Name = "edtName" + nr.ToString();
				edt.Location = new Point(90, 12 + (nr - 1) * 28);
				edt.Size = new Size(198, 22);
				// A scale with no entry in the dictionary starts with an empty box.
				edt.EditValue = names.ContainsKey(nr) ? names[nr] : DBNull.Value;
				edtName[nr - 1] = edt;
				this.Controls.Add(lbl);
				this.Controls.Add(edt);
			}

			SimpleButton btnOK = new SimpleButton();
			btnOK.Text = "OK";
			btnOK.Location = new Point(120, 9 * 28 + 20);
			btnOK.Size = new Size(80, 26);
			btnOK.Click += new EventHandler(btnOK_Click);
			SimpleButton btnCancel = new SimpleButton();
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(208, 9 * 28 + 20);
			btnCancel.Size = new Size(80, 26);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Dictionary<short, object> names = new Dictionary<short, object>();
			for (short nr = 1; nr <= 9; nr++)
			{
				// Convert.ToString gives "" for null and for DBNull, so a never-filled box counts
				// as empty; the text is trimmed, so " A " is stored as "A".
				string name = Convert.ToString(edtName[nr - 1].EditValue).Trim();
				if (name != string.Empty)
				{
					names.Add(nr, name);
				}
			}
			// The new dictionary replaces all nine labels at once; a scale left blank is simply
			// absent from it.
			cfg.WG_NAME_N = names;
			this.DialogResult = DialogResult.OK;
		}
	}
}
