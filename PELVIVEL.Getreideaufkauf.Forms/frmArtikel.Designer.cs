namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmArtikel
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnFnRecover;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmArtikel));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            this.btnFnRecover = new DevExpress.XtraEditors.SimpleButton();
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
            this.btnClose.Location = new System.Drawing.Point(677, 12);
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
            // 
            // panelNewEditDel
            // 
            this.panelNewEditDel.TabIndex = 1;
            // 
            // panelGrid
            // 
            this.panelGrid.Size = new System.Drawing.Size(767, 216);
            this.panelGrid.TabIndex = 4;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Controls.Add(this.btnFnRecover);
            this.grpFunktionen.Location = new System.Drawing.Point(785, 12);
            this.grpFunktionen.Size = new System.Drawing.Size(153, 242);
            this.grpFunktionen.TabIndex = 3;
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnRecover, 0);
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Location = new System.Drawing.Point(5, 54);
            this.btnFnCopy.TabIndex = 1;
            this.btnFnCopy.Visible = false;
            // 
            // btnFnPreview
            // 
            this.btnFnPreview.Location = new System.Drawing.Point(5, 80);
            this.btnFnPreview.TabIndex = 2;
            // 
            // btnFnPrint
            // 
            this.btnFnPrint.Location = new System.Drawing.Point(5, 106);
            this.btnFnPrint.TabIndex = 3;
            // 
            // btnFnRecover
            // 
            this.btnFnRecover.Image = ((System.Drawing.Image)(resources.GetObject("btnFnRecover.Image")));
            this.btnFnRecover.Location = new System.Drawing.Point(5, 28);
            this.btnFnRecover.Name = "btnFnRecover";
            this.btnFnRecover.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem9.Text = "Wiederherstellen gelöschter Artikeldaten";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Zeigt eine Auswahlliste gelöschter Artikel für die Wiederherstellung.";
            superToolTip1.Items.Add(toolTipTitleItem9);
            superToolTip1.Items.Add(toolTipItem9);
            this.btnFnRecover.SuperTip = superToolTip1;
            this.btnFnRecover.TabIndex = 0;
            this.btnFnRecover.Text = "Wiederherstellen";
            this.btnFnRecover.Click += new System.EventHandler(this.btnFnRecover_Click);
            // 
            // frmArtikel
            // 
            this.ClientSize = new System.Drawing.Size(940, 256);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArtikel";
            this.Text = "Artikelstamm";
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
