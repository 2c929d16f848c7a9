namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmCalcNasspreis
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalcNasspreis));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.edtGPreis = new DevExpress.XtraEditors.TextEdit();
            this.lblGPreis = new DevExpress.XtraEditors.LabelControl();
            this.lblNPreis = new DevExpress.XtraEditors.LabelControl();
            this.edtNPreis = new DevExpress.XtraEditors.TextEdit();
            this.edtNass = new DevExpress.XtraEditors.TextEdit();
            this.edtTrocken = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblME1 = new DevExpress.XtraEditors.LabelControl();
            this.lblME2 = new DevExpress.XtraEditors.LabelControl();
            this.edtFTWert = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtGPreis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNPreis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrocken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFTWert.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(254, 183);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(144, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(76, 183);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(144, 28);
            toolTipTitleItem1.Text = "Übernimmt den ermittelten Grundpreis in die Bearbeitungsmaske ";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnOK.SuperTip = superToolTip1;
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // edtGPreis
            // 
            this.edtGPreis.EnterMoveNextControl = true;
            this.edtGPreis.Location = new System.Drawing.Point(97, 113);
            this.edtGPreis.Margin = new System.Windows.Forms.Padding(4);
            this.edtGPreis.Name = "edtGPreis";
            this.edtGPreis.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.edtGPreis.Properties.DisplayFormat.FormatString = "c";
            this.edtGPreis.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtGPreis.Properties.EditFormat.FormatString = "c";
            this.edtGPreis.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtGPreis.Properties.Mask.EditMask = "c4";
            this.edtGPreis.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtGPreis.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtGPreis.Properties.ReadOnly = true;
            this.edtGPreis.Size = new System.Drawing.Size(106, 22);
            toolTipTitleItem2.Text = "Grundpreis des Artikels";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Der Grundpreis kann Später bei Erstellen der Abrechnung übersteuert werden.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.edtGPreis.SuperTip = superToolTip2;
            this.edtGPreis.TabIndex = 9;
            // 
            // lblGPreis
            // 
            this.lblGPreis.Location = new System.Drawing.Point(15, 117);
            this.lblGPreis.Margin = new System.Windows.Forms.Padding(4);
            this.lblGPreis.Name = "lblGPreis";
            this.lblGPreis.Size = new System.Drawing.Size(67, 16);
            this.lblGPreis.TabIndex = 8;
            this.lblGPreis.Text = "Grundpreis:";
            // 
            // lblNPreis
            // 
            this.lblNPreis.Location = new System.Drawing.Point(16, 30);
            this.lblNPreis.Margin = new System.Windows.Forms.Padding(4);
            this.lblNPreis.Name = "lblNPreis";
            this.lblNPreis.Size = new System.Drawing.Size(60, 16);
            this.lblNPreis.TabIndex = 10;
            this.lblNPreis.Text = "Nasspreis:";
            // 
            // edtNPreis
            // 
            this.edtNPreis.EnterMoveNextControl = true;
            this.edtNPreis.Location = new System.Drawing.Point(97, 26);
            this.edtNPreis.Margin = new System.Windows.Forms.Padding(4);
            this.edtNPreis.Name = "edtNPreis";
            this.edtNPreis.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.edtNPreis.Properties.DisplayFormat.FormatString = "c";
            this.edtNPreis.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtNPreis.Properties.EditFormat.FormatString = "c";
            this.edtNPreis.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtNPreis.Properties.Mask.EditMask = "c4";
            this.edtNPreis.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtNPreis.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtNPreis.Size = new System.Drawing.Size(106, 22);
            toolTipTitleItem3.Text = "Grundpreis des Artikels";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Der Grundpreis kann Später bei Erstellen der Abrechnung übersteuert werden.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem2);
            this.edtNPreis.SuperTip = superToolTip3;
            this.edtNPreis.TabIndex = 11;
            this.edtNPreis.Validated += new System.EventHandler(this.edtNPreis_Validated);
            // 
            // edtNass
            // 
            this.edtNass.EnterMoveNextControl = true;
            this.edtNass.Location = new System.Drawing.Point(379, 26);
            this.edtNass.Margin = new System.Windows.Forms.Padding(4);
            this.edtNass.Name = "edtNass";
            this.edtNass.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.edtNass.Properties.DisplayFormat.FormatString = "d";
            this.edtNass.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtNass.Properties.EditFormat.FormatString = "d";
            this.edtNass.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtNass.Properties.Mask.EditMask = "n0";
            this.edtNass.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtNass.Properties.Mask.ShowPlaceHolders = false;
            this.edtNass.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtNass.Size = new System.Drawing.Size(71, 22);
            this.edtNass.TabIndex = 14;
            this.edtNass.TabStop = false;
            this.edtNass.Visible = false;
            this.edtNass.Validated += new System.EventHandler(this.edtNass_Validated);
            // 
            // edtTrocken
            // 
            this.edtTrocken.EnterMoveNextControl = true;
            this.edtTrocken.Location = new System.Drawing.Point(379, 108);
            this.edtTrocken.Margin = new System.Windows.Forms.Padding(4);
            this.edtTrocken.Name = "edtTrocken";
            this.edtTrocken.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.edtTrocken.Properties.DisplayFormat.FormatString = "d";
            this.edtTrocken.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtTrocken.Properties.EditFormat.FormatString = "d";
            this.edtTrocken.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtTrocken.Properties.Mask.EditMask = "n0";
            this.edtTrocken.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtTrocken.Properties.Mask.ShowPlaceHolders = false;
            this.edtTrocken.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtTrocken.Size = new System.Drawing.Size(71, 22);
            this.edtTrocken.TabIndex = 17;
            this.edtTrocken.TabStop = false;
            this.edtTrocken.Visible = false;
            this.edtTrocken.Validated += new System.EventHandler(this.edtTrocken_Validated);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(244, 66);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(104, 16);
            this.labelControl4.TabIndex = 20;
            this.labelControl4.Text = "%         entspricht";
            // 
            // lblME1
            // 
            this.lblME1.Location = new System.Drawing.Point(212, 30);
            this.lblME1.Margin = new System.Windows.Forms.Padding(4);
            this.lblME1.Name = "lblME1";
            this.lblME1.Size = new System.Drawing.Size(97, 16);
            this.lblME1.TabIndex = 21;
            this.lblME1.Text = "brutto pro {0} kg";
            // 
            // lblME2
            // 
            this.lblME2.Location = new System.Drawing.Point(211, 117);
            this.lblME2.Margin = new System.Windows.Forms.Padding(4);
            this.lblME2.Name = "lblME2";
            this.lblME2.Size = new System.Drawing.Size(142, 16);
            this.lblME2.TabIndex = 22;
            this.lblME2.Text = "netto pro {0} kg Trocken";
            // 
            // edtFTWert
            // 
            this.edtFTWert.EnterMoveNextControl = true;
            this.edtFTWert.Location = new System.Drawing.Point(165, 63);
            this.edtFTWert.Margin = new System.Windows.Forms.Padding(4);
            this.edtFTWert.Name = "edtFTWert";
            this.edtFTWert.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.edtFTWert.Properties.EditFormat.FormatString = "n2";
            this.edtFTWert.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtFTWert.Properties.Mask.EditMask = "n2";
            this.edtFTWert.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtFTWert.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtFTWert.Size = new System.Drawing.Size(71, 22);
            toolTipTitleItem4.Text = "Angabe Feuchte";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.edtFTWert.SuperTip = superToolTip4;
            this.edtFTWert.TabIndex = 24;
            this.edtFTWert.Validated += new System.EventHandler(this.edtFTWert_Validated);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 66);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(123, 16);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.Text = "bei einer Feuchte von";
            // 
            // frmCalcNasspreis
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(468, 227);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.edtFTWert);
            this.Controls.Add(this.lblME2);
            this.Controls.Add(this.lblME1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.edtTrocken);
            this.Controls.Add(this.edtNass);
            this.Controls.Add(this.edtNPreis);
            this.Controls.Add(this.lblNPreis);
            this.Controls.Add(this.edtGPreis);
            this.Controls.Add(this.lblGPreis);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalcNasspreis";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Berechnung Grundpreis";
            this.Load += new System.EventHandler(this.frmCalcNasspreis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtGPreis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNPreis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrocken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFTWert.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.TextEdit edtGPreis;
        private DevExpress.XtraEditors.LabelControl lblGPreis;
        private DevExpress.XtraEditors.LabelControl lblNPreis;
        private DevExpress.XtraEditors.TextEdit edtNPreis;
        private DevExpress.XtraEditors.TextEdit edtNass;
        private DevExpress.XtraEditors.TextEdit edtTrocken;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblME1;
        private DevExpress.XtraEditors.LabelControl lblME2;
        private DevExpress.XtraEditors.TextEdit edtFTWert;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
