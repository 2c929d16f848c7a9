namespace PELVIVEL.Getreideaufkauf.Statistik
{
    partial class pageWizardStatistikQTInterval
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LookUpEdit lookUpQT;
        private DevExpress.XtraEditors.LabelControl lblQT;
        private DevExpress.XtraGrid.GridControl gridDataInt;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewListInt;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnFillQt;
        private DevExpress.XtraEditors.SimpleButton btnClearQt;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pageWizardStatistikQTInterval));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.lookUpQT = new DevExpress.XtraEditors.LookUpEdit();
            this.lblQT = new DevExpress.XtraEditors.LabelControl();
            this.gridDataInt = new DevExpress.XtraGrid.GridControl();
            this.gridViewListInt = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnFillQt = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearQt = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpQT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListInt)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Text = "Auswahl des Auswertungsparameters";
            // 
            // m_subtitleLabel
            // 
            this.m_subtitleLabel.Text = "Geben Sie an, nach welchem Parameter und für welche Intervalle die Auswertung erfo" +
                "lgen soll.";
            // 
            // m_headerPicture
            // 
            this.m_headerPicture.Image = ((System.Drawing.Image)(resources.GetObject("m_headerPicture.Image")));
            // 
            // lookUpQT
            // 
            this.lookUpQT.EnterMoveNextControl = true;
            this.lookUpQT.Location = new System.Drawing.Point(365, 99);
            this.lookUpQT.Name = "lookUpQT";
            this.lookUpQT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpQT.Size = new System.Drawing.Size(317, 20);
            this.lookUpQT.TabIndex = 15;
            this.lookUpQT.EditValueChanged += new System.EventHandler(this.lookUpQT_EditValueChanged);
            // 
            // lblQT
            // 
            this.lblQT.Location = new System.Drawing.Point(20, 102);
            this.lblQT.Name = "lblQT";
            this.lblQT.Size = new System.Drawing.Size(273, 13);
            this.lblQT.TabIndex = 14;
            this.lblQT.Text = "Über welchen Parameter soll die Statistik erstellt werden:";
            // 
            // gridDataInt
            // 
            this.gridDataInt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDataInt.Location = new System.Drawing.Point(394, 150);
            this.gridDataInt.MainView = this.gridViewListInt;
            this.gridDataInt.Name = "gridDataInt";
            this.gridDataInt.Size = new System.Drawing.Size(288, 160);
            this.gridDataInt.TabIndex = 16;
            this.gridDataInt.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewListInt});
            // 
            // gridViewListInt
            // 
            this.gridViewListInt.GridControl = this.gridDataInt;
            this.gridViewListInt.Name = "gridViewListInt";
            this.gridViewListInt.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewListInt.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridViewListInt.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewListInt.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewListInt_ValidatingEditor);
            this.gridViewListInt.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewListInt_ValidateRow);
            this.gridViewListInt.GotFocus += new System.EventHandler(this.gridViewListInt_GotFocus);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 150);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(272, 13);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Schrittweiten für die die Auswertung erstellt werden soll:";
            // 
            // btnFillQt
            // 
            this.btnFillQt.Enabled = false;
            this.btnFillQt.Image = ((System.Drawing.Image)(resources.GetObject("btnFillQt.Image")));
            this.btnFillQt.Location = new System.Drawing.Point(365, 150);
            this.btnFillQt.Name = "btnFillQt";
            this.btnFillQt.Size = new System.Drawing.Size(28, 20);
            toolTipTitleItem1.Text = "Übernahme aus Qualitätstabelle";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Übernimmt die Werte aus der gewählten Qualitätstabelle.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnFillQt.SuperTip = superToolTip1;
            this.btnFillQt.TabIndex = 18;
            this.btnFillQt.Click += new System.EventHandler(this.btnFillQt_Click);
            // 
            // btnClearQt
            // 
            this.btnClearQt.Image = ((System.Drawing.Image)(resources.GetObject("btnClearQt.Image")));
            this.btnClearQt.Location = new System.Drawing.Point(654, 316);
            this.btnClearQt.Name = "btnClearQt";
            this.btnClearQt.Size = new System.Drawing.Size(28, 20);
            toolTipTitleItem2.Text = "Zurücksetzen";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Alle eingegebenen Werte verwerfen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnClearQt.SuperTip = superToolTip2;
            this.btnClearQt.TabIndex = 19;
            this.btnClearQt.Click += new System.EventHandler(this.btnClearQt_Click);
            // 
            // pageWizardStatistikQTInterval
            // 
            this.Controls.Add(this.btnClearQt);
            this.Controls.Add(this.btnFillQt);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.gridDataInt);
            this.Controls.Add(this.lookUpQT);
            this.Controls.Add(this.lblQT);
            this.Name = "pageWizardStatistikQTInterval";
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            this.Controls.SetChildIndex(this.lblQT, 0);
            this.Controls.SetChildIndex(this.lookUpQT, 0);
            this.Controls.SetChildIndex(this.gridDataInt, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.btnFillQt, 0);
            this.Controls.SetChildIndex(this.btnClearQt, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpQT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataInt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListInt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
