namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmSilo
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing  && components != null) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSilo));
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
            this.panelNewEditDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(609, 12);
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
            this.edtSearch.Size = new System.Drawing.Size(155, 22);
            this.edtSearch.TabIndex = 1;
            // 
            // panelSearch
            // 
            this.panelSearch.TabIndex = 0;
            this.panelSearch.Visible = false;
            // 
            // panelNewEditDel
            // 
            this.panelNewEditDel.TabIndex = 1;
            // 
            // panelGrid
            // 
            this.panelGrid.Size = new System.Drawing.Size(699, 214);
            this.panelGrid.TabIndex = 4;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Location = new System.Drawing.Point(717, 9);
            this.grpFunktionen.Size = new System.Drawing.Size(151, 243);
            this.grpFunktionen.TabIndex = 3;
            // 
            // frmSilo
            // 
            this.ClientSize = new System.Drawing.Size(871, 256);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSilo";
            this.Text = "Lagerplätze / Silozellen";
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
            this.panelNewEditDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
