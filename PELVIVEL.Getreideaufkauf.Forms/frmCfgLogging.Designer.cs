using PELVIVEL.Base.Forms;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	partial class frmCfgLogging : frmBase
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgLogging));
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.cboxLogLevel = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblLogLevel = new DevExpress.XtraEditors.LabelControl();
			this.lblLogFormat = new DevExpress.XtraEditors.LabelControl();
			this.cboxLogFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnShow = new DevExpress.XtraEditors.SimpleButton();
			this.lblLogPfad = new DevExpress.XtraEditors.LabelControl();
			this.edtLogDirectory = new DevExpress.XtraEditors.TextEdit();
			this.grpSettings = new DevExpress.XtraEditors.GroupControl();
			this.lblDelete1 = new DevExpress.XtraEditors.LabelControl();
			this.lblDelete3 = new DevExpress.XtraEditors.LabelControl();
			this.lblDelete2 = new DevExpress.XtraEditors.LabelControl();
			this.spinDays = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.cboxLogLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxLogFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtLogDirectory.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSettings)).BeginInit();
			this.grpSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinDays.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(268, 288);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(126, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.Location = new System.Drawing.Point(87, 288);
			this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(126, 28);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// cboxLogLevel
			// 
			this.cboxLogLevel.EnterMoveNextControl = true;
			this.cboxLogLevel.Location = new System.Drawing.Point(97, 36);
			this.cboxLogLevel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cboxLogLevel.Name = "cboxLogLevel";
			this.cboxLogLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxLogLevel.Properties.Items.AddRange(new object[] {
            "0 - keine Protokollierung",
            "1 - Fehler",
            "2 - Fehler und Warnungen",
            "3 - allgemeine Informationen",
            "4 - Nutzeraktionen",
            "5 - Debug "});
			this.cboxLogLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxLogLevel.Size = new System.Drawing.Size(332, 22);
			toolTipTitleItem1.Text = "Umfang der Protokollierung.";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Stellen Sie ein, wie detailiert der Programmablauf protokolliert werden soll.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.cboxLogLevel.SuperTip = superToolTip1;
			this.cboxLogLevel.TabIndex = 1;
			// 
			// lblLogLevel
			// 
			this.lblLogLevel.Location = new System.Drawing.Point(20, 39);
			this.lblLogLevel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lblLogLevel.Name = "lblLogLevel";
			this.lblLogLevel.Size = new System.Drawing.Size(43, 16);
			this.lblLogLevel.TabIndex = 0;
			this.lblLogLevel.Text = "Details:";
			// 
			// lblLogFormat
			// 
			this.lblLogFormat.Location = new System.Drawing.Point(17, 82);
			this.lblLogFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lblLogFormat.Name = "lblLogFormat";
			this.lblLogFormat.Size = new System.Drawing.Size(46, 16);
			this.lblLogFormat.TabIndex = 2;
			this.lblLogFormat.Text = "Format:";
			// 
			// cboxLogFormat
			// 
			this.cboxLogFormat.EnterMoveNextControl = true;
			this.cboxLogFormat.Location = new System.Drawing.Point(97, 79);
			this.cboxLogFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cboxLogFormat.Name = "cboxLogFormat";
			this.cboxLogFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxLogFormat.Properties.Items.AddRange(new object[] {
            "XML (Stylesheet für HTML)",
            "Text"});
			this.cboxLogFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxLogFormat.Size = new System.Drawing.Size(332, 22);
			toolTipTitleItem2.Text = "Format der Protokolldatei";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "xml = Anzeige erfolgt aufbereitet für den Internetbrowser\r\ntxt = Speicherung als" +
    " Textdatei (erforert weniger Platz)";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.cboxLogFormat.SuperTip = superToolTip2;
			this.cboxLogFormat.TabIndex = 3;
			// 
			// btnShow
			// 
			this.btnShow.Location = new System.Drawing.Point(14, 15);
			this.btnShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(447, 28);
			toolTipTitleItem3.Text = "Zeigt die aktuelle Protokolldatei";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Klicken Sie hier, um sich die aktuelle Protokolldatei anzeigen zu lassen.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			this.btnShow.SuperTip = superToolTip3;
			this.btnShow.TabIndex = 0;
			this.btnShow.Text = "Protokolldatei anzeigen...";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// lblLogPfad
			// 
			this.lblLogPfad.Location = new System.Drawing.Point(17, 127);
			this.lblLogPfad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lblLogPfad.Name = "lblLogPfad";
			this.lblLogPfad.Size = new System.Drawing.Size(70, 16);
			this.lblLogPfad.TabIndex = 4;
			this.lblLogPfad.Text = "Verzeichnis:";
			// 
			// edtLogDirectory
			// 
			this.edtLogDirectory.EnterMoveNextControl = true;
			this.edtLogDirectory.Location = new System.Drawing.Point(97, 123);
			this.edtLogDirectory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.edtLogDirectory.Name = "edtLogDirectory";
			this.edtLogDirectory.Properties.ReadOnly = true;
			this.edtLogDirectory.Size = new System.Drawing.Size(332, 22);
			toolTipTitleItem4.Text = "Verzeichnis für die Protokolldateien";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.edtLogDirectory.SuperTip = superToolTip4;
			this.edtLogDirectory.TabIndex = 5;
			// 
			// grpSettings
			// 
			this.grpSettings.Controls.Add(this.lblDelete1);
			this.grpSettings.Controls.Add(this.lblDelete3);
			this.grpSettings.Controls.Add(this.lblDelete2);
			this.grpSettings.Controls.Add(this.spinDays);
			this.grpSettings.Controls.Add(this.cboxLogLevel);
			this.grpSettings.Controls.Add(this.edtLogDirectory);
			this.grpSettings.Controls.Add(this.lblLogLevel);
			this.grpSettings.Controls.Add(this.lblLogPfad);
			this.grpSettings.Controls.Add(this.lblLogFormat);
			this.grpSettings.Controls.Add(this.cboxLogFormat);
			this.grpSettings.Location = new System.Drawing.Point(14, 57);
			this.grpSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(447, 215);
			this.grpSettings.TabIndex = 1;
			this.grpSettings.Text = "Einstellungen";
			// 
			// lblDelete1
			// 
			this.lblDelete1.Location = new System.Drawing.Point(17, 174);
			this.lblDelete1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lblDelete1.Name = "lblDelete1";
			this.lblDelete1.Size = new System.Drawing.Size(51, 16);
			this.lblDelete1.TabIndex = 6;
			this.lblDelete1.Text = "Löschen:";
			// 
			// lblDelete3
			// 
			this.lblDelete3.Location = new System.Drawing.Point(363, 174);
			this.lblDelete3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lblDelete3.Name = "lblDelete3";
			this.lblDelete3.Size = new System.Drawing.Size(36, 16);
			this.lblDelete3.TabIndex = 9;
			this.lblDelete3.Text = "Tagen";
			// 
			// lblDelete2
			// 
			this.lblDelete2.Location = new System.Drawing.Point(97, 174);
			this.lblDelete2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lblDelete2.Name = "lblDelete2";
			this.lblDelete2.Size = new System.Drawing.Size(198, 16);
			this.lblDelete2.TabIndex = 7;
			this.lblDelete2.Text = "alte Protokolldateien löschen nach ";
			this.lblDelete2.Click += new System.EventHandler(this.lblRemove_Click);
			// 
			// spinDays
			// 
			this.spinDays.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinDays.EnterMoveNextControl = true;
			this.spinDays.Location = new System.Drawing.Point(297, 170);
			this.spinDays.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.spinDays.Name = "spinDays";
			this.spinDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.spinDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinDays.Properties.Mask.EditMask = "f0";
			this.spinDays.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinDays.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.spinDays.Size = new System.Drawing.Size(58, 22);
			toolTipTitleItem5.Text = "Anzahl Tage";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "nach denen eine alte Protokolldatei gelöscht werden soll. Geben Sie 0 an um" +
    " das Löschen zu deaktivieren.";
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem4);
			this.spinDays.SuperTip = superToolTip5;
			this.spinDays.TabIndex = 8;
			// 
			// frmCfgLogging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(479, 331);
			this.Controls.Add(this.grpSettings);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnShow);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCfgLogging";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Konfiguration Protokollierung";
			((System.ComponentModel.ISupportInitialize)(this.cboxLogLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxLogFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtLogDirectory.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSettings)).EndInit();
			this.grpSettings.ResumeLayout(false);
			this.grpSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinDays.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.ComboBoxEdit cboxLogLevel;
		private DevExpress.XtraEditors.LabelControl lblLogLevel;
		private DevExpress.XtraEditors.LabelControl lblLogFormat;
		private DevExpress.XtraEditors.ComboBoxEdit cboxLogFormat;
		private DevExpress.XtraEditors.SimpleButton btnShow;
		private DevExpress.XtraEditors.LabelControl lblLogPfad;
		private DevExpress.XtraEditors.TextEdit edtLogDirectory;
		private DevExpress.XtraEditors.GroupControl grpSettings;
		private DevExpress.XtraEditors.LabelControl lblDelete2;
		private DevExpress.XtraEditors.SpinEdit spinDays;
		private DevExpress.XtraEditors.LabelControl lblDelete1;
		private DevExpress.XtraEditors.LabelControl lblDelete3;
	}
}
