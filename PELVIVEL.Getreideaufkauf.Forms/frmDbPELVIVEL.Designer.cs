namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmDbPELVIVEL
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.edtUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.edtDbName = new DevExpress.XtraEditors.TextEdit();
            this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.edtPelvivelDbVer = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.serverPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.btnBackup = new DevExpress.XtraEditors.SimpleButton();
            this.edtBackupFilename = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.edtBackupTimestamp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.edtLocationLDF = new DevExpress.XtraEditors.TextEdit();
            this.edtLocationMDF = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gridClients = new DevExpress.XtraGrid.GridControl();
            this.gridViewClients = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPelvivelDbVer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTimestamp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtLocationLDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLocationMDF.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClients)).BeginInit();
            this.SuspendLayout();

            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(134, 468);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(99, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "S&chließen";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.groupControl1.Controls.Add(this.edtUserName);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.edtDbName);
            this.groupControl1.Controls.Add(this.lblDatabase);
            this.groupControl1.Location = new System.Drawing.Point(4, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(333, 81);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Anmeldung";

            this.edtUserName.Location = new System.Drawing.Point(115, 49);
            this.edtUserName.Name = "edtUserName";
            this.edtUserName.Properties.ReadOnly = true;
            this.edtUserName.Size = new System.Drawing.Size(170, 20);
            this.edtUserName.TabIndex = 5;

            this.labelControl2.Location = new System.Drawing.Point(69, 56);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(32, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Nuzer:";

            this.edtDbName.Location = new System.Drawing.Point(69, 23);
            this.edtDbName.Name = "edtDbName";
            this.edtDbName.Properties.ReadOnly = true;
            this.edtDbName.Size = new System.Drawing.Size(216, 20);
            this.edtDbName.TabIndex = 3;

            this.lblDatabase.Location = new System.Drawing.Point(5, 26);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(56, 13);
            this.lblDatabase.TabIndex = 0;
            this.lblDatabase.Text = "Datenbank:";

            this.groupControl2.Controls.Add(this.edtPelvivelDbVer);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Location = new System.Drawing.Point(4, 99);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(333, 70);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = "Modul Getreideaufkauf";

            this.edtPelvivelDbVer.Location = new System.Drawing.Point(69, 33);
            this.edtPelvivelDbVer.Name = "edtPelvivelDbVer";
            this.edtPelvivelDbVer.Properties.ReadOnly = true;
            this.edtPelvivelDbVer.Size = new System.Drawing.Size(100, 20);
            this.edtPelvivelDbVer.TabIndex = 2;

            this.labelControl1.Location = new System.Drawing.Point(5, 36);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(39, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Version:";

            this.serverPropertyGrid.Location = new System.Drawing.Point(7, 12);
            this.serverPropertyGrid.Name = "serverPropertyGrid";
            this.serverPropertyGrid.Size = new System.Drawing.Size(330, 381);
            this.serverPropertyGrid.TabIndex = 0;

            this.xtraTabControl1.Location = new System.Drawing.Point(12, 12);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(349, 444);
            this.xtraTabControl1.TabIndex = 8;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            this.xtraTabControl1.Text = "xtraTabControl1";

            this.xtraTabPage1.Controls.Add(this.groupControl4);
            this.xtraTabPage1.Controls.Add(this.groupControl3);
            this.xtraTabPage1.Controls.Add(this.groupControl2);
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(340, 413);
            this.xtraTabPage1.Text = "Datenbank";

            this.groupControl4.Controls.Add(this.btnBackup);
            this.groupControl4.Controls.Add(this.edtBackupFilename);
            this.groupControl4.Controls.Add(this.labelControl6);
            this.groupControl4.Controls.Add(this.edtBackupTimestamp);
            this.groupControl4.Controls.Add(this.labelControl5);
            this.groupControl4.Location = new System.Drawing.Point(4, 281);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(333, 117);
            this.groupControl4.TabIndex = 7;
            this.groupControl4.Text = "Backup";

            this.btnBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBackup.Location = new System.Drawing.Point(229, 89);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(99, 23);
            this.btnBackup.TabIndex = 5;
            this.btnBackup.Text = "Jetzt sichern";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);

            this.edtBackupFilename.Location = new System.Drawing.Point(69, 61);
            this.edtBackupFilename.Name = "edtBackupFilename";
            this.edtBackupFilename.Properties.ReadOnly = true;
            this.edtBackupFilename.Size = new System.Drawing.Size(259, 20);
            this.edtBackupFilename.TabIndex = 4;

            this.labelControl6.Location = new System.Drawing.Point(5, 64);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(59, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "Speicherort:";

            this.edtBackupTimestamp.Location = new System.Drawing.Point(69, 33);
            this.edtBackupTimestamp.Name = "edtBackupTimestamp";
            this.edtBackupTimestamp.Properties.ReadOnly = true;
            this.edtBackupTimestamp.Size = new System.Drawing.Size(259, 20);
            this.edtBackupTimestamp.TabIndex = 2;

            this.labelControl5.Location = new System.Drawing.Point(5, 36);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(49, 13);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "Zeitpunkt:";

            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Controls.Add(this.edtLocationLDF);
            this.groupControl3.Controls.Add(this.edtLocationMDF);
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Location = new System.Drawing.Point(4, 175);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(333, 100);
            this.groupControl3.TabIndex = 6;
            this.groupControl3.Text = "Speicherorte";

            this.labelControl4.Location = new System.Drawing.Point(5, 62);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(45, 13);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Protokoll:";

            this.edtLocationLDF.Location = new System.Drawing.Point(69, 59);
            this.edtLocationLDF.Name = "edtLocationLDF";
            this.edtLocationLDF.Properties.ReadOnly = true;
            this.edtLocationLDF.Size = new System.Drawing.Size(259, 20);
            this.edtLocationLDF.TabIndex = 3;

            this.edtLocationMDF.Location = new System.Drawing.Point(69, 33);
            this.edtLocationMDF.Name = "edtLocationMDF";
            this.edtLocationMDF.Properties.ReadOnly = true;
            this.edtLocationMDF.Size = new System.Drawing.Size(259, 20);
            this.edtLocationMDF.TabIndex = 2;

            this.labelControl3.Location = new System.Drawing.Point(5, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(33, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Daten:";

            this.xtraTabPage2.Controls.Add(this.serverPropertyGrid);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(340, 413);
            this.xtraTabPage2.Text = "Servereigenschaften";

            this.xtraTabPage3.Controls.Add(this.gridClients);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(340, 413);
            this.xtraTabPage3.Text = "Arbeitsstationen";

            this.gridClients.Location = new System.Drawing.Point(3, 3);
            this.gridClients.MainView = this.gridViewClients;
            this.gridClients.Name = "gridClients";
            this.gridClients.Size = new System.Drawing.Size(334, 390);
            this.gridClients.TabIndex = 0;
            this.gridClients.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewClients});

            this.gridViewClients.GridControl = this.gridClients;
            this.gridViewClients.Name = "gridViewClients";

            this.ClientSize = new System.Drawing.Size(373, 503);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDbPELVIVEL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datenbank Getreideaufkauf";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPelvivelDbVer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTimestamp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtLocationLDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLocationMDF.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClients)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl lblDatabase;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit edtPelvivelDbVer;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit edtUserName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit edtDbName;
        private System.Windows.Forms.PropertyGrid serverPropertyGrid;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl gridClients;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewClients;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit edtLocationLDF;
        private DevExpress.XtraEditors.TextEdit edtLocationMDF;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.TextEdit edtBackupTimestamp;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnBackup;
        private DevExpress.XtraEditors.TextEdit edtBackupFilename;
    }
}
