using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
	/// <summary>
	/// First page of frmWizardStatistik: says what the wizard does; only Next and Cancel.
	/// </summary>
	public class pageWizardStatistikWelcome : WizardPageExt
	{
		private System.Windows.Forms.Label lblText;

		public pageWizardStatistikWelcome()
		{
			lblText = new System.Windows.Forms.Label();
			lblText.Location = new System.Drawing.Point(170, 80);
			lblText.Size = new System.Drawing.Size(500, 60);
			lblText.Text = "Dieser Assistent führt Sie durch die Auswahl der Lieferungen, für die die Statistik erstellt wird.";
			m_titleLabel.Size = new System.Drawing.Size(500, 48);
			m_titleLabel.Text = "Willkommen beim Statistik-Assistenten";
			Controls.Add(lblText);
			Name = "pageWizardStatistikWelcome";
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			Wizard.SetWizardButtons(WizardButton.Next | WizardButton.Cancel);
			return true;
		}
	}
}
