/*
 * The last page of a statistics wizard enables only Finish and Back, and offers a button that
 * saves the wizard's current statistics parameters to a .gtrstat file. The save dialog starts in
 * the folder stored under StatSaveDir in the current user's registry key, or in the Personal
 * folder otherwise. After a successful save the chosen folder is written back, so the next save
 * starts there.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;


using Microsoft.Win32;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
	/// <summary>
	/// Summary description for pageWizardStatistikFinish.
	/// </summary>
	public class pageWizardStatistikFinish : PELVIVEL.Tools.Wizard.WizardPageExt
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.SimpleButton btnDatei;
		
		protected override void Dispose(bool disposing)
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// m_titleLabel and m_watermarkPicture are not created here; they come from the base page,
		/// whose constructor runs first.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pageWizardStatistikFinish));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			this.btnDatei = new DevExpress.XtraEditors.SimpleButton();
			
			
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Size = new System.Drawing.Size(519, 359);
			this.m_titleLabel.Text = "Die Statistik kann jetzt erstellt werden.";
			// 
			// m_watermarkPicture
			// 
			this.m_watermarkPicture.Image = ((System.Drawing.Image)(resources.GetObject("m_watermarkPicture.Image")));
			// 
			// btnDatei
			// 
			this.btnDatei.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.btnDatei.Image = ((System.Drawing.Image)(resources.GetObject("btnDatei.Image")));
			this.btnDatei.Location = new System.Drawing.Point(170, 375);
			this.btnDatei.Name = "btnDatei";
			this.btnDatei.Size = new System.Drawing.Size(500, 32);
			toolTipTitleItem1.Text = "Parameter aus Datei laden";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Wählen Sie eine Datei, um früher gespeicherte Statistikparameter zu verwenden ";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.btnDatei.SuperTip = superToolTip1;
			this.btnDatei.TabIndex = 4;
			this.btnDatei.Text = "Diese Statistikparameter in einer Datei speichern...";
			this.btnDatei.Click += new System.EventHandler(this.btnDatei_Click);
			// 
			// pageWizardStatistikFinish
			// 
			this.Controls.Add(this.btnDatei);
			this.Name = "pageWizardStatistikFinish";
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_watermarkPicture, 0);
			this.Controls.SetChildIndex(this.btnDatei, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
			this.ResumeLayout(false);


		}


		public pageWizardStatistikFinish() : base()
		{
			InitializeComponent();
			
		}

		protected internal override bool OnSetActive()
		{
			// If the base page refuses activation, the buttons are left as they are and false is
			// passed on.
			if (!base.OnSetActive()) return false;

			// On this last page only Finish and Back are enabled, so Next is off.
			this.Wizard.SetWizardButtons(PELVIVEL.Tools.Wizard.WizardButton.Finish | PELVIVEL.Tools.Wizard.WizardButton.Back);
			return true;
		}
	
		#region TEXT-GENERIERUNG

		private void btnDatei_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.FileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();

			// This default stays if the registry lookup below fails or gives no usable folder.
			saveDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            try
            {
                // CreateSubKey creates the key if it is missing. Any registry failure is swallowed
                // so the dialog still opens at the Personal folder.
                RegistryKey reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(App.Config.GetDefaultRegistrySubkeyKey());
                if ((reg != null))
                {
                    // The stored folder is used only when it is set and still exists; otherwise
                    // the Personal folder stays.
                    string dir = reg.GetValue("StatSaveDir", "").ToString();
                    if (!string.IsNullOrEmpty(dir) && System.IO.Directory.Exists(dir))
                        saveDialog.InitialDirectory = dir;
                }
            }
            catch
            { }

			saveDialog.AddExtension			= true;
			saveDialog.RestoreDirectory		= false;
			// Together with AddExtension, a name typed without an extension, such as "Ernte", is
			// saved as "Ernte.gtrstat".
			saveDialog.DefaultExt			= "gtrstat";
			saveDialog.Filter				= "Statistik-Parameter (*.gtrstat)|*.gtrstat|Alle Dateien (*.*)|*.*";
			saveDialog.FilterIndex			= 1;
			// On Cancel, no file is written and no folder is stored.
			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				(Wizard as frmWizardStatistik).SaveSettingsToFile(saveDialog.FileName);

                try
                {
                    // The folder is remembered only after SaveSettingsToFile returns. Registry
                    // errors here are ignored so a completed save is not reported as a failure.
                    RegistryKey reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(App.Config.GetDefaultRegistrySubkeyKey());
                    if ((reg != null))
                        reg.SetValue("StatSaveDir", System.IO.Path.GetDirectoryName(saveDialog.FileName));
                }
                catch
                { }
            }
		}

		#endregion
	}
}
