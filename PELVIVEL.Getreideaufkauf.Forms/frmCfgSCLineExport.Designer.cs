namespace PELVIVEL.Getreideaufkauf.Forms {
    partial class frmCfgSCLineExport {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgSCLineExport));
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
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.grpExportWaage = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkWaageFallAll = new DevExpress.XtraEditors.CheckEdit();
            this.lboxWaageFall = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnOrdnerWaage = new DevExpress.XtraEditors.SimpleButton();
            this.edtOrdnerWaage = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.grpExportBuch = new DevExpress.XtraEditors.GroupControl();
            this.btnOptionsFiBu = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cboxFmtFiBu = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cboxFmtWare = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkExportWareLager = new DevExpress.XtraEditors.CheckEdit();
            this.spinLager = new DevExpress.XtraEditors.SpinEdit();
            this.btnOrdnerFiBu = new DevExpress.XtraEditors.SimpleButton();
            this.btnOrdnerWare = new DevExpress.XtraEditors.SimpleButton();
            this.edtOrdnerFiBu = new DevExpress.XtraEditors.TextEdit();
            this.edtOrdnerWare = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportWaage)).BeginInit();
            this.grpExportWaage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWaageFallAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lboxWaageFall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerWaage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportBuch)).BeginInit();
            this.grpExportBuch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtFiBu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtWare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkExportWareLager.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerFiBu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerWare.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(191, 456);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(99, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "S&chließen";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpExportWaage
            // 
            this.grpExportWaage.Controls.Add(this.labelControl4);
            this.grpExportWaage.Controls.Add(this.chkWaageFallAll);
            this.grpExportWaage.Controls.Add(this.lboxWaageFall);
            this.grpExportWaage.Controls.Add(this.btnOrdnerWaage);
            this.grpExportWaage.Controls.Add(this.edtOrdnerWaage);
            this.grpExportWaage.Controls.Add(this.labelControl1);
            this.grpExportWaage.Location = new System.Drawing.Point(7, 12);
            this.grpExportWaage.Name = "grpExportWaage";
            this.grpExportWaage.Size = new System.Drawing.Size(474, 239);
            this.grpExportWaage.TabIndex = 0;
            this.grpExportWaage.Text = "Exporteinstellungen für Waagedaten";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 75);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(198, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Automatischer Export für folgende Fälle :";
            // 
            // chkWaageFallAll
            // 
            this.chkWaageFallAll.Location = new System.Drawing.Point(5, 215);
            this.chkWaageFallAll.Name = "chkWaageFallAll";
            this.chkWaageFallAll.Properties.Caption = "alle aus- bzw abwählen";
            this.chkWaageFallAll.Size = new System.Drawing.Size(166, 19);
            this.chkWaageFallAll.TabIndex = 1;
            this.chkWaageFallAll.CheckedChanged += new System.EventHandler(this.chkWaageFallAll_CheckedChanged);
            // 
            // lboxWaageFall
            // 
            this.lboxWaageFall.CheckOnClick = true;
            this.lboxWaageFall.HotTrackItems = true;
            this.lboxWaageFall.Location = new System.Drawing.Point(5, 94);
            this.lboxWaageFall.Name = "lboxWaageFall";
            this.lboxWaageFall.Size = new System.Drawing.Size(434, 115);
            this.lboxWaageFall.TabIndex = 0;
            this.lboxWaageFall.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lboxWaageFall_ItemCheck);
            // 
            // btnOrdnerWaage
            // 
            this.btnOrdnerWaage.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOrdnerWaage.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdnerWaage.Image")));
            this.btnOrdnerWaage.Location = new System.Drawing.Point(445, 48);
            this.btnOrdnerWaage.Name = "btnOrdnerWaage";
            this.btnOrdnerWaage.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem1.Text = "Auswahldialog";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Zeigt einen Dialog zur Auswahl eines Ordners.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnOrdnerWaage.SuperTip = superToolTip1;
            this.btnOrdnerWaage.TabIndex = 5;
            this.btnOrdnerWaage.Click += new System.EventHandler(this.btnOrdnerWaage_Click);
            // 
            // edtOrdnerWaage
            // 
            this.edtOrdnerWaage.Location = new System.Drawing.Point(5, 48);
            this.edtOrdnerWaage.Name = "edtOrdnerWaage";
            this.edtOrdnerWaage.Size = new System.Drawing.Size(434, 20);
            toolTipTitleItem2.Text = "Ordner für Export von Lieferscheinen an SC-LINE";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Geben Sie hier den (UNC) Pfad an, in den die Lieferschein-Daten für SC-Ware abgel" +
    "egt werden.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.edtOrdnerWaage.SuperTip = superToolTip2;
            this.edtOrdnerWaage.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(349, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Waagedaten für den Lieferscheinexport nach SC-Ware speichern unter :";
            // 
            // grpExportBuch
            // 
            this.grpExportBuch.Controls.Add(this.btnOptionsFiBu);
            this.grpExportBuch.Controls.Add(this.labelControl6);
            this.grpExportBuch.Controls.Add(this.cboxFmtFiBu);
            this.grpExportBuch.Controls.Add(this.labelControl5);
            this.grpExportBuch.Controls.Add(this.cboxFmtWare);
            this.grpExportBuch.Controls.Add(this.checkExportWareLager);
            this.grpExportBuch.Controls.Add(this.spinLager);
            this.grpExportBuch.Controls.Add(this.btnOrdnerFiBu);
            this.grpExportBuch.Controls.Add(this.btnOrdnerWare);
            this.grpExportBuch.Controls.Add(this.edtOrdnerFiBu);
            this.grpExportBuch.Controls.Add(this.edtOrdnerWare);
            this.grpExportBuch.Controls.Add(this.labelControl3);
            this.grpExportBuch.Controls.Add(this.labelControl2);
            this.grpExportBuch.Location = new System.Drawing.Point(7, 257);
            this.grpExportBuch.Name = "grpExportBuch";
            this.grpExportBuch.Size = new System.Drawing.Size(474, 182);
            this.grpExportBuch.TabIndex = 1;
            this.grpExportBuch.Text = "Exporteinstellungen für Buchungsdaten";
            // 
            // btnOptionsFiBu
            // 
            this.btnOptionsFiBu.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOptionsFiBu.Location = new System.Drawing.Point(442, 127);
            this.btnOptionsFiBu.Name = "btnOptionsFiBu";
            this.btnOptionsFiBu.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem3.Text = "FiBu-Einstellungen";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Zeigt einen Dialog mit Erweiterten Einstellungen zum FiBu-Export.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnOptionsFiBu.SuperTip = superToolTip3;
            this.btnOptionsFiBu.TabIndex = 9;
            this.btnOptionsFiBu.Text = "...";
            this.btnOptionsFiBu.Visible = false;
            this.btnOptionsFiBu.Click += new System.EventHandler(this.btnOptionsFiBu_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(5, 156);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(62, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Speicherort :";
            // 
            // cboxFmtFiBu
            // 
            this.cboxFmtFiBu.EditValue = "Softcard (SC-Line)";
            this.cboxFmtFiBu.Location = new System.Drawing.Point(303, 127);
            this.cboxFmtFiBu.Name = "cboxFmtFiBu";
            this.cboxFmtFiBu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtFiBu.Properties.Items.AddRange(new object[] {
            "Softcard (SC-Line)",
            "BMD (NTCS)"});
            this.cboxFmtFiBu.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtFiBu.Size = new System.Drawing.Size(133, 20);
            this.cboxFmtFiBu.TabIndex = 8;
            this.cboxFmtFiBu.SelectedIndexChanged += new System.EventHandler(this.cboxFmtFiBu_SelectedIndexChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 60);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(62, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Speicherort :";
            // 
            // cboxFmtWare
            // 
            this.cboxFmtWare.EditValue = "Softcard (SC-Line)";
            this.cboxFmtWare.Location = new System.Drawing.Point(303, 30);
            this.cboxFmtWare.Name = "cboxFmtWare";
            this.cboxFmtWare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtWare.Properties.Items.AddRange(new object[] {
            "Softcard (SC-Line)"});
            this.cboxFmtWare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtWare.Size = new System.Drawing.Size(133, 20);
            this.cboxFmtWare.TabIndex = 1;
            // 
            // checkExportWareLager
            // 
            this.checkExportWareLager.Location = new System.Drawing.Point(73, 83);
            this.checkExportWareLager.Name = "checkExportWareLager";
            this.checkExportWareLager.Properties.Caption = "Export Warenbuchung immer mit fixer Lagerstelle:";
            this.checkExportWareLager.Size = new System.Drawing.Size(311, 19);
            this.checkExportWareLager.TabIndex = 5;
            this.checkExportWareLager.CheckedChanged += new System.EventHandler(this.checkExportWareLager_CheckedChanged);
            // 
            // spinLager
            // 
            this.spinLager.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLager.Enabled = false;
            this.spinLager.EnterMoveNextControl = true;
            this.spinLager.Location = new System.Drawing.Point(390, 82);
            this.spinLager.Name = "spinLager";
            this.spinLager.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinLager.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLager.Properties.Mask.EditMask = "n0";
            this.spinLager.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinLager.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLager.Size = new System.Drawing.Size(46, 20);
            this.spinLager.TabIndex = 6;
            // 
            // btnOrdnerFiBu
            // 
            this.btnOrdnerFiBu.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOrdnerFiBu.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdnerFiBu.Image")));
            this.btnOrdnerFiBu.Location = new System.Drawing.Point(442, 153);
            this.btnOrdnerFiBu.Name = "btnOrdnerFiBu";
            this.btnOrdnerFiBu.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem4.Text = "Auswahldialog";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Zeigt einen Dialog zur Auswahl eines Ordners.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnOrdnerFiBu.SuperTip = superToolTip4;
            this.btnOrdnerFiBu.TabIndex = 12;
            this.btnOrdnerFiBu.Click += new System.EventHandler(this.btnOrdnerFiBu_Click);
            // 
            // btnOrdnerWare
            // 
            this.btnOrdnerWare.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOrdnerWare.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdnerWare.Image")));
            this.btnOrdnerWare.Location = new System.Drawing.Point(445, 57);
            this.btnOrdnerWare.Name = "btnOrdnerWare";
            this.btnOrdnerWare.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem5.Text = "Auswahldialog";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Zeigt einen Dialog zur Auswahl eines Ordners.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnOrdnerWare.SuperTip = superToolTip5;
            this.btnOrdnerWare.TabIndex = 4;
            this.btnOrdnerWare.Click += new System.EventHandler(this.btnOrdnerWare_Click);
            // 
            // edtOrdnerFiBu
            // 
            this.edtOrdnerFiBu.Location = new System.Drawing.Point(73, 153);
            this.edtOrdnerFiBu.Name = "edtOrdnerFiBu";
            this.edtOrdnerFiBu.Size = new System.Drawing.Size(363, 20);
            toolTipTitleItem6.Text = "Ordner für Datenexport an SC-FIBU";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Geben Sie hier den (UNC) Pfad an, in den die Dateien für den Export nach SC-FiBu " +
    "abgelegt werden.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.edtOrdnerFiBu.SuperTip = superToolTip6;
            this.edtOrdnerFiBu.TabIndex = 11;
            // 
            // edtOrdnerWare
            // 
            this.edtOrdnerWare.Location = new System.Drawing.Point(73, 57);
            this.edtOrdnerWare.Name = "edtOrdnerWare";
            this.edtOrdnerWare.Size = new System.Drawing.Size(363, 20);
            toolTipTitleItem7.Text = "Ordner für Datenexport an SC-WARE";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Geben Sie hier den (UNC) Pfad an, in den die Dateien für den Export nach SC-Ware " +
    "abgelegt werden.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.edtOrdnerWare.SuperTip = superToolTip7;
            this.edtOrdnerWare.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(5, 130);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(285, 13);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Datenexport für Finanzbuchhaltung im Ausgabeformat für :";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 33);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(275, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Datenexport für Warenwirtschaft im Ausgabeformat für :";
            // 
            // frmCfgSCLineExport
            // 
            this.ClientSize = new System.Drawing.Size(485, 491);
            this.Controls.Add(this.grpExportBuch);
            this.Controls.Add(this.grpExportWaage);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCfgSCLineExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exporteinstellungen";
            ((System.ComponentModel.ISupportInitialize)(this.grpExportWaage)).EndInit();
            this.grpExportWaage.ResumeLayout(false);
            this.grpExportWaage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWaageFallAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lboxWaageFall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerWaage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExportBuch)).EndInit();
            this.grpExportBuch.ResumeLayout(false);
            this.grpExportBuch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtFiBu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtWare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkExportWareLager.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerFiBu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerWare.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.GroupControl grpExportWaage;
        private DevExpress.XtraEditors.GroupControl grpExportBuch;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit edtOrdnerFiBu;
        private DevExpress.XtraEditors.TextEdit edtOrdnerWare;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnOrdnerWare;
        private DevExpress.XtraEditors.SimpleButton btnOrdnerFiBu;
        private DevExpress.XtraEditors.SimpleButton btnOrdnerWaage;
        private DevExpress.XtraEditors.TextEdit edtOrdnerWaage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        protected DevExpress.XtraEditors.CheckEdit chkWaageFallAll;
        protected DevExpress.XtraEditors.CheckedListBoxControl lboxWaageFall;
        protected DevExpress.XtraEditors.CheckEdit checkExportWareLager;
        private DevExpress.XtraEditors.SpinEdit spinLager;
        private DevExpress.XtraEditors.ComboBoxEdit cboxFmtWare;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cboxFmtFiBu;
        private DevExpress.XtraEditors.SimpleButton btnOptionsFiBu;
    }
}
