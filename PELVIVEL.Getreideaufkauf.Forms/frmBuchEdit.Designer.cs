namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmBuchEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuchEdit));
            this.gridData = new DevExpress.XtraGrid.GridControl();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblNr = new DevExpress.XtraEditors.LabelControl();
            this.lblDatei = new DevExpress.XtraEditors.LabelControl();
            this.edtDatei = new DevExpress.XtraEditors.TextEdit();
            this.edtNr = new DevExpress.XtraEditors.TextEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.edtDatum = new DevExpress.XtraEditors.DateEdit();
            this.lblDatum = new DevExpress.XtraEditors.LabelControl();
            this.btnPrintPreview = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatei.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatum.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatum.Properties)).BeginInit();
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
            this.gridData.Size = new System.Drawing.Size(701, 266);
            this.gridData.TabIndex = 4;
            this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            // 
            // gridViewList
            // 
            this.gridViewList.GridControl = this.gridData;
            this.gridViewList.Name = "gridViewList";
            this.gridViewList.OptionsView.ColumnAutoWidth = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(228, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(371, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblNr
            // 
            this.lblNr.Location = new System.Drawing.Point(12, 15);
            this.lblNr.Name = "lblNr";
            this.lblNr.Size = new System.Drawing.Size(43, 13);
            this.lblNr.TabIndex = 0;
            this.lblNr.Text = "Nummer:";
            // 
            // lblDatei
            // 
            this.lblDatei.Location = new System.Drawing.Point(333, 15);
            this.lblDatei.Name = "lblDatei";
            this.lblDatei.Size = new System.Drawing.Size(49, 13);
            this.lblDatei.TabIndex = 2;
            this.lblDatei.Text = "Datei(en):";
            // 
            // edtDatei
            // 
            this.edtDatei.EnterMoveNextControl = true;
            this.edtDatei.Location = new System.Drawing.Point(400, 12);
            this.edtDatei.Name = "edtDatei";
            this.edtDatei.Properties.MaxLength = 50;
            this.edtDatei.Size = new System.Drawing.Size(292, 20);
            this.edtDatei.TabIndex = 3;
            // 
            // edtNr
            // 
            this.edtNr.EnterMoveNextControl = true;
            this.edtNr.Location = new System.Drawing.Point(61, 12);
            this.edtNr.Name = "edtNr";
            this.edtNr.Properties.ReadOnly = true;
            this.edtNr.Size = new System.Drawing.Size(67, 20);
            this.edtNr.TabIndex = 1;
            this.edtNr.TabStop = false;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.Location = new System.Drawing.Point(644, 310);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(24, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.Visible = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Location = new System.Drawing.Point(668, 310);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(24, 23);
            this.btnDel.TabIndex = 6;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // edtDatum
            // 
            this.edtDatum.EditValue = null;
            this.edtDatum.EnterMoveNextControl = true;
            this.edtDatum.Location = new System.Drawing.Point(173, 12);
            this.edtDatum.Name = "edtDatum";
            this.edtDatum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtDatum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.edtDatum.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtDatum.Size = new System.Drawing.Size(139, 20);
            this.edtDatum.TabIndex = 9;
            // 
            // lblDatum
            // 
            this.lblDatum.Location = new System.Drawing.Point(143, 15);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(24, 13);
            this.lblDatum.TabIndex = 10;
            this.lblDatum.Text = "vom:";
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Location = new System.Drawing.Point(12, 336);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(108, 23);
            this.btnPrintPreview.TabIndex = 11;
            this.btnPrintPreview.Text = "Druck&vorschau";
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // frmBuchEdit
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(704, 371);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.lblDatum);
            this.Controls.Add(this.edtDatum);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.edtNr);
            this.Controls.Add(this.edtDatei);
            this.Controls.Add(this.lblDatei);
            this.Controls.Add(this.lblNr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmBuchEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Journal bearbeiten";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatei.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatum.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatum.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lblNr;
        private DevExpress.XtraEditors.LabelControl lblDatei;
        private DevExpress.XtraEditors.TextEdit edtDatei;
        private DevExpress.XtraEditors.TextEdit edtNr;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.DateEdit edtDatum;
        private DevExpress.XtraEditors.LabelControl lblDatum;
        private DevExpress.XtraEditors.SimpleButton btnPrintPreview;

    }
}
