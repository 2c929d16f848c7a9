namespace PELVIVEL.Getreideaufkauf.Forms {
	partial class frmCfgKunden {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgKunden));
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.grpKdSteuer = new DevExpress.XtraEditors.GroupControl();
			this.cboxKdCfgRgMail = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblKdCfgRgMail = new DevExpress.XtraEditors.LabelControl();
			this.edtPauschRgText = new DevExpress.XtraEditors.MemoEdit();
			this.lblPauschRgText = new DevExpress.XtraEditors.LabelControl();
			this.edtKdPausch = new DevExpress.XtraEditors.TextEdit();
			this.lblKdPauschSt = new DevExpress.XtraEditors.LabelControl();
			this.cboxKdCfgRgDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblKdCfgDisplay = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.grpKdSteuer)).BeginInit();
			this.grpKdSteuer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboxKdCfgRgMail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtPauschRgText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtKdPausch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxKdCfgRgDisplay.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(322, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(179, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// grpKdSteuer
			// 
			this.grpKdSteuer.Controls.Add(this.edtPauschRgText);
			this.grpKdSteuer.Controls.Add(this.lblPauschRgText);
			this.grpKdSteuer.Controls.Add(this.edtKdPausch);
			this.grpKdSteuer.Controls.Add(this.lblKdPauschSt);
			this.grpKdSteuer.Location = new System.Drawing.Point(8, 12);
			this.grpKdSteuer.Name = "grpKdSteuer";
			this.grpKdSteuer.Size = new System.Drawing.Size(587, 118);
			this.grpKdSteuer.TabIndex = 0;
			this.grpKdSteuer.Text = "Umsatzsteuer";
			// 
			// cboxKdCfgRgMail
			// 
			this.cboxKdCfgRgMail.EnterMoveNextControl = true;
			this.cboxKdCfgRgMail.Location = new System.Drawing.Point(245, 145);
			this.cboxKdCfgRgMail.Name = "cboxKdCfgRgMail";
			this.cboxKdCfgRgMail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxKdCfgRgMail.Properties.Items.AddRange(new object[] {
				"erste Mailadresse - wenn leer zweite Mailadresse",
				"zweite Mailadresse - wenn leer erste Mailadresse",
				"nur erste Mailadresse",
				"nur zweite Mailadresse"});
			this.cboxKdCfgRgMail.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxKdCfgRgMail.Size = new System.Drawing.Size(345, 20);
			this.cboxKdCfgRgMail.TabIndex = 2;
			// 
			// lblKdCfgRgMail
			// 
			this.lblKdCfgRgMail.Location = new System.Drawing.Point(13, 148);
			this.lblKdCfgRgMail.Name = "lblKdCfgRgMail";
			this.lblKdCfgRgMail.Size = new System.Drawing.Size(172, 13);
			this.lblKdCfgRgMail.TabIndex = 1;
			this.lblKdCfgRgMail.Text = "Mailadresse für Rechnungsversand:";
			// 
			// edtPauschRgText
			// 
			this.edtPauschRgText.Location = new System.Drawing.Point(237, 70);
			this.edtPauschRgText.Name = "edtPauschRgText";
			this.edtPauschRgText.Properties.MaxLength = 255;
			this.edtPauschRgText.Size = new System.Drawing.Size(345, 36);
			this.edtPauschRgText.TabIndex = 3;
			// 
			// lblPauschRgText
			// 
			this.lblPauschRgText.Location = new System.Drawing.Point(5, 72);
			this.lblPauschRgText.Name = "lblPauschRgText";
			this.lblPauschRgText.Size = new System.Drawing.Size(223, 13);
			this.lblPauschRgText.TabIndex = 2;
			this.lblPauschRgText.Text = "zus. Rechnungstext für pauschalierte Kunden:";
			// 
			// edtKdPausch
			// 
			this.edtKdPausch.EnterMoveNextControl = true;
			this.edtKdPausch.Location = new System.Drawing.Point(237, 33);
			this.edtKdPausch.Name = "edtKdPausch";
			this.edtKdPausch.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.edtKdPausch.Properties.Mask.EditMask = "P1";
			this.edtKdPausch.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtKdPausch.Size = new System.Drawing.Size(62, 20);
			this.edtKdPausch.TabIndex = 1;
			// 
			// lblKdPauschSt
			// 
			this.lblKdPauschSt.Location = new System.Drawing.Point(5, 36);
			this.lblKdPauschSt.Name = "lblKdPauschSt";
			this.lblKdPauschSt.Size = new System.Drawing.Size(213, 13);
			this.lblKdPauschSt.TabIndex = 0;
			this.lblKdPauschSt.Text = "Umsatzsteuersatz für pauschalierte Kunden:";
			// 
			// cboxKdCfgRgDisplay
			// 
			this.cboxKdCfgRgDisplay.EnterMoveNextControl = true;
			this.cboxKdCfgRgDisplay.Location = new System.Drawing.Point(244, 176);
			this.cboxKdCfgRgDisplay.Name = "cboxKdCfgRgDisplay";
			this.cboxKdCfgRgDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxKdCfgRgDisplay.Properties.Items.AddRange(new object[] {
				"Kundennummer - Kundenname",
				"Kundennummer - Kundenname ; Betriebsnummer",
				"Kundennummer - Kundenname ; UID-Nummer"});
			this.cboxKdCfgRgDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxKdCfgRgDisplay.Size = new System.Drawing.Size(345, 20);
			this.cboxKdCfgRgDisplay.TabIndex = 4;
			// 
			// lblKdCfgDisplay
			// 
			this.lblKdCfgDisplay.Location = new System.Drawing.Point(12, 179);
			this.lblKdCfgDisplay.Name = "lblKdCfgDisplay";
			this.lblKdCfgDisplay.Size = new System.Drawing.Size(169, 13);
			this.lblKdCfgDisplay.TabIndex = 3;
			this.lblKdCfgDisplay.Text = "Anzeigeformat Kundenbezeichnung";
			// 
			// frmCfgKunden
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(607, 251);
			this.Controls.Add(this.cboxKdCfgRgDisplay);
			this.Controls.Add(this.lblKdCfgDisplay);
			this.Controls.Add(this.cboxKdCfgRgMail);
			this.Controls.Add(this.lblKdCfgRgMail);
			this.Controls.Add(this.grpKdSteuer);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCfgKunden";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Allgemeine Kundenstammdaten";
			((System.ComponentModel.ISupportInitialize)(this.grpKdSteuer)).EndInit();
			this.grpKdSteuer.ResumeLayout(false);
			this.grpKdSteuer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboxKdCfgRgMail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtPauschRgText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtKdPausch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxKdCfgRgDisplay.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.GroupControl grpKdSteuer;
		private DevExpress.XtraEditors.LabelControl lblKdPauschSt;
		private DevExpress.XtraEditors.TextEdit edtKdPausch;
		private DevExpress.XtraEditors.LabelControl lblPauschRgText;
		private DevExpress.XtraEditors.MemoEdit edtPauschRgText;
		private DevExpress.XtraEditors.LabelControl lblKdCfgRgMail;
		private DevExpress.XtraEditors.ComboBoxEdit cboxKdCfgRgMail;
		private DevExpress.XtraEditors.ComboBoxEdit cboxKdCfgRgDisplay;
		private DevExpress.XtraEditors.LabelControl lblKdCfgDisplay;
	}
}
