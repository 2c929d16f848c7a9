namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmQTEdit
    {
        /// <summary>
        ///  Erforderliche Designervariable.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQTEdit));
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            this.gridData = new DevExpress.XtraGrid.GridControl();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblNr = new DevExpress.XtraEditors.LabelControl();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.edtName = new DevExpress.XtraEditors.TextEdit();
            this.edtNr = new DevExpress.XtraEditors.TextEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.lblKurz = new DevExpress.XtraEditors.LabelControl();
            this.edtKurz = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtKurz.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.Location = new System.Drawing.Point(2, 38);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(580, 266);
            this.gridData.TabIndex = 6;
            this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            // 
            // gridViewList
            // 
            this.gridViewList.GridControl = this.gridData;
            this.gridViewList.Name = "gridViewList";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(171, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(314, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblNr
            // 
            this.lblNr.Location = new System.Drawing.Point(12, 15);
            this.lblNr.Name = "lblNr";
            this.lblNr.Size = new System.Drawing.Size(54, 16);
            this.lblNr.TabIndex = 0;
            this.lblNr.Text = "Nummer:";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(128, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 16);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name:";
            // 
            // edtName
            // 
            this.edtName.EnterMoveNextControl = true;
            this.edtName.Location = new System.Drawing.Point(171, 12);
            this.edtName.Name = "edtName";
            this.edtName.Properties.MaxLength = 50;
            this.edtName.Size = new System.Drawing.Size(244, 22);
            toolTipTitleItem7.Text = "Tabellenname";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Ausführlicher Name der die Tabelle beschreibt.";
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem7);
            this.edtName.SuperTip = superToolTip4;
            this.edtName.TabIndex = 3;
            // 
            // edtNr
            // 
            this.edtNr.Enabled = false;
            this.edtNr.EnterMoveNextControl = true;
            this.edtNr.Location = new System.Drawing.Point(72, 12);
            this.edtNr.Name = "edtNr";
            this.edtNr.Properties.ReadOnly = true;
            this.edtNr.Size = new System.Drawing.Size(50, 22);
            toolTipTitleItem8.Text = "Automatisch vergebene eindeutige Tabellennummer";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Durch diese Nummer wird die Tabelle eindeutig identifiziert (auch über die Änderu" +
                "ngen des Tabellennamens hinaus)";
            superToolTip5.Items.Add(toolTipTitleItem8);
            superToolTip5.Items.Add(toolTipItem8);
            this.edtNr.SuperTip = superToolTip5;
            this.edtNr.TabIndex = 1;
            this.edtNr.TabStop = false;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.Location = new System.Drawing.Point(534, 310);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(24, 23);
            toolTipTitleItem9.Text = "Neue Tabellenposition";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Fügt eine neue Zeile ans Ende der Tabelle an. ";
            superToolTip6.Items.Add(toolTipTitleItem9);
            superToolTip6.Items.Add(toolTipItem9);
            this.btnNew.SuperTip = superToolTip6;
            this.btnNew.TabIndex = 7;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Location = new System.Drawing.Point(558, 310);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(24, 23);
            toolTipTitleItem10.Text = "Position entfernen";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Entfernt die markierte Zeile aus der Tabelle.";
            superToolTip7.Items.Add(toolTipTitleItem10);
            superToolTip7.Items.Add(toolTipItem10);
            this.btnDel.SuperTip = superToolTip7;
            this.btnDel.TabIndex = 8;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lblKurz
            // 
            this.lblKurz.Location = new System.Drawing.Point(427, 15);
            this.lblKurz.Name = "lblKurz";
            this.lblKurz.Size = new System.Drawing.Size(30, 16);
            this.lblKurz.TabIndex = 4;
            this.lblKurz.Text = "Kurz:";
            // 
            // edtKurz
            // 
            this.edtKurz.EnterMoveNextControl = true;
            this.edtKurz.Location = new System.Drawing.Point(463, 12);
            this.edtKurz.Name = "edtKurz";
            this.edtKurz.Properties.MaxLength = 10;
            this.edtKurz.Size = new System.Drawing.Size(106, 22);
            toolTipTitleItem11.Text = "Kurzbezeichnung";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Verwendung u.a. für Tabellenüberschriften, Ausdruck und Sortierung";
            superToolTip8.Items.Add(toolTipTitleItem11);
            superToolTip8.Items.Add(toolTipItem11);
            this.edtKurz.SuperTip = superToolTip8;
            this.edtKurz.TabIndex = 5;
            // 
            // frmQTEdit
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(581, 371);
            this.Controls.Add(this.edtKurz);
            this.Controls.Add(this.lblKurz);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.edtNr);
            this.Controls.Add(this.edtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblNr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmQTEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Qualitätstabelle bearbeiten";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtKurz.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lblNr;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit edtName;
        private DevExpress.XtraEditors.TextEdit edtNr;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.LabelControl lblKurz;
        private DevExpress.XtraEditors.TextEdit edtKurz;
    }
}
