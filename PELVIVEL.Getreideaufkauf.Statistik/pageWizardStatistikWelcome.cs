using System.Windows.Forms;
using Microsoft.Win32;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
	/// <summary>
	/// First page of frmWizardStatistik: says what the wizard does; only Next and Cancel. Its button
	/// loads parameters saved on the last page into the following pages.
	/// </summary>
	public class pageWizardStatistikWelcome : WizardPageExt
	{
		private System.Windows.Forms.Label lblText;
		private DevExpress.XtraEditors.SimpleButton btnDatei;

		public pageWizardStatistikWelcome()
		{
			lblText = new System.Windows.Forms.Label();
			lblText.Location = new System.Drawing.Point(170, 80);
			lblText.Size = new System.Drawing.Size(500, 60);
			lblText.Text = "Dieser Assistent führt Sie durch die Auswahl der Lieferungen, für die die Statistik erstellt wird.";
			m_titleLabel.Size = new System.Drawing.Size(500, 48);
			m_titleLabel.Text = "Willkommen beim Statistik-Assistenten";
			Controls.Add(lblText);
			btnDatei = new DevExpress.XtraEditors.SimpleButton();
			btnDatei.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			btnDatei.Location = new System.Drawing.Point(170, 375);
			btnDatei.Name = "btnDatei";
			btnDatei.Size = new System.Drawing.Size(500, 32);
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			superToolTip1.Items.Add(new DevExpress.Utils.ToolTipTitleItem { Text = "Parameter aus Datei laden" });
			superToolTip1.Items.Add(new DevExpress.Utils.ToolTipItem { LeftIndent = 6, Text = "Wählen Sie eine Datei, um früher gespeicherte Statistikparameter zu verwenden" });
			btnDatei.SuperTip = superToolTip1;
			btnDatei.Text = "Statistikparameter aus einer Datei laden...";
			btnDatei.Click += new System.EventHandler(btnDatei_Click);
			Controls.Add(btnDatei);
			Name = "pageWizardStatistikWelcome";
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			Wizard.SetWizardButtons(WizardButton.Next | WizardButton.Cancel);
			return true;
		}

		private void btnDatei_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openDialog = new OpenFileDialog();

			// The folder the last save remembered (StatSaveDir), else the Personal folder.
			openDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			try
			{
				RegistryKey reg = Registry.CurrentUser.CreateSubKey(App.Config.GetDefaultRegistrySubkeyKey());
				string dir = reg == null ? "" : reg.GetValue("StatSaveDir", "").ToString();
				if (!string.IsNullOrEmpty(dir) && System.IO.Directory.Exists(dir))
					openDialog.InitialDirectory = dir;
			}
			catch
			{ }

			openDialog.Filter = "Statistik-Parameter (*.gtrstat)|*.gtrstat|Alle Dateien (*.*)|*.*";
			if (openDialog.ShowDialog() == DialogResult.OK)
				(Wizard as frmWizardStatistik).LoadSettingsFromFile(openDialog.FileName);
		}
	}
}
