using System;
using System.Drawing;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Auswahl des Werbetextes für den Abrechnungsdruck aus den Werbetexten der Firmeneinstellungen
	/// (CFG.FA_WERBUNG_N, der erste ist der Standard).
	/// </summary>
	public class frmWerbungSelect : Form
	{
		ListBox listTexte = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
		TextBox edtText = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 90, ScrollBars = ScrollBars.Vertical };

		frmWerbungSelect(object[] texte)
		{
			Text = "Werbetext auswählen";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(420, 300);
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(250, 8, 75, 24) };
			Button btnCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(335, 8, 75, 24) };
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			for (int i = 0; i < texte.Length; i++)
				listTexte.Items.Add(string.Format("Text {0}{1}: {2}", i + 1, i == 0 ? " (Standard)" : "", texte[i].ToString().Replace(Environment.NewLine, " ")));
			listTexte.SelectedIndexChanged += delegate { edtText.Text = texte[listTexte.SelectedIndex].ToString(); };
			listTexte.DoubleClick += delegate { DialogResult = DialogResult.OK; };
			listTexte.SelectedIndex = 0;
			Controls.AddRange(new Control[] { listTexte, edtText, buttons });
		}

		/// <summary>
		/// The advertising text for a settlement: none configured gives "", one is taken as it is,
		/// from several the user chooses (cancel keeps the standard text).
		/// </summary>
		public static string SelectWerbetext(Instance dbInstance)
		{
			object[] texte = new CFG(dbInstance).FA_WERBUNG_N;
			if (texte.Length == 0)
				return string.Empty;
			if (texte.Length == 1)
				return texte[0].ToString();
			using (frmWerbungSelect dlg = new frmWerbungSelect(texte))
			{
				int i = dlg.ShowDialog() == DialogResult.OK ? dlg.listTexte.SelectedIndex : 0;
				return texte[Math.Max(i, 0)].ToString();
			}
		}
	}
}
