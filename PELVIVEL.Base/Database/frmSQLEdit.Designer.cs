namespace PELVIVEL.Base.Database
{
    partial class frmSQLEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSQLEdit));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.edtSQL = new DevExpress.XtraEditors.MemoEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.grpSQL = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSQL)).BeginInit();
            this.grpSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(311, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(168, 197);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // edtSQL
            // 
            this.edtSQL.Location = new System.Drawing.Point(5, 23);
            this.edtSQL.Name = "edtSQL";
            this.edtSQL.Size = new System.Drawing.Size(549, 120);
            this.edtSQL.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(525, 147);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(29, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Image = ((System.Drawing.Image)(resources.GetObject("btnLoad.Image")));
            this.btnLoad.Location = new System.Drawing.Point(490, 147);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(29, 23);
            this.btnLoad.TabIndex = 2;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // grpSQL
            // 
            this.grpSQL.Controls.Add(this.labelControl1);
            this.grpSQL.Controls.Add(this.edtSQL);
            this.grpSQL.Controls.Add(this.btnLoad);
            this.grpSQL.Controls.Add(this.btnSave);
            this.grpSQL.Location = new System.Drawing.Point(12, 12);
            this.grpSQL.Name = "grpSQL";
            this.grpSQL.Size = new System.Drawing.Size(559, 170);
            this.grpSQL.TabIndex = 0;
            this.grpSQL.Text = "Geben Sie hier Ihre SQL-Abfrage ein";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(211, 149);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(273, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "SQL-Script aus Datei laden / in Datei speichern:";
            // 
            // frmSQLEdit
            // 
            this.ClientSize = new System.Drawing.Size(583, 232);
            this.Controls.Add(this.grpSQL);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSQLEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL Abfrage / Script";
            ((System.ComponentModel.ISupportInitialize)(this.edtSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSQL)).EndInit();
            this.grpSQL.ResumeLayout(false);
            this.grpSQL.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.MemoEdit edtSQL;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraEditors.GroupControl grpSQL;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
