namespace PELVIVEL.Getreideaufkauf.App
{
    partial class frmRecentDoc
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTipDirectory = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleDirectory = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecentDoc));
            DevExpress.Utils.SuperToolTip superToolTipPrint = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitlePrint = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemPrint = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipOpen = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleOpen = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemOpen = new DevExpress.Utils.ToolTipItem();
            this.gridData = new DevExpress.XtraGrid.GridControl();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnFileOpen = new DevExpress.XtraEditors.SimpleButton();
            this.grpAction = new DevExpress.XtraEditors.GroupControl();
            this.btnDocDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.btnDocPrint = new PELVIVEL.Base.Forms.SplitButton();
            this.contextMenuPrinters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnDocOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAction)).BeginInit();
            this.grpAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.Location = new System.Drawing.Point(3, 1);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(691, 343);
            this.gridData.TabIndex = 0;
            this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            // 
            // gridViewList
            // 
            this.gridViewList.GridControl = this.gridData;
            this.gridViewList.Name = "gridViewList";
            this.gridViewList.OptionsBehavior.Editable = false;
            this.gridViewList.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewList_SelectionChanged);
            // 
            // btnFileOpen
            // 
            this.btnFileOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFileOpen.Location = new System.Drawing.Point(619, 350);
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new System.Drawing.Size(75, 23);
            this.btnFileOpen.TabIndex = 1;
            this.btnFileOpen.Text = "weitere...";
            this.btnFileOpen.Click += new System.EventHandler(this.btnFileOpen_Click);
            // 
            // grpAction
            // 
            this.grpAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAction.Controls.Add(this.btnDocDirectory);
            this.grpAction.Controls.Add(this.btnDocPrint);
            this.grpAction.Controls.Add(this.btnDocOpen);
            this.grpAction.Location = new System.Drawing.Point(3, 379);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(691, 71);
            this.grpAction.TabIndex = 2;
            this.grpAction.Text = "Aktion für ausgewähltes Dokument:";
            // 
            // btnDocDirectory
            // 
            this.btnDocDirectory.Enabled = false;
            this.btnDocDirectory.Location = new System.Drawing.Point(321, 35);
            this.btnDocDirectory.Name = "btnDocDirectory";
            this.btnDocDirectory.Size = new System.Drawing.Size(196, 23);
            toolTipTitleDirectory.Text = "Zeigt das übergeordenete Verzeichnis im Windowsexplorer an. ";
            superToolTipDirectory.Items.Add(toolTipTitleDirectory);
            this.btnDocDirectory.SuperTip = superToolTipDirectory;
            this.btnDocDirectory.TabIndex = 3;
            this.btnDocDirectory.Text = "übergeordnetes Verzeichnis anzeigen";
            this.btnDocDirectory.Click += new System.EventHandler(this.btnDocDirectory_Click);
            // 
            // btnDocPrint
            // 
            this.btnDocPrint.ClickedImage = "Clicked";
            this.btnDocPrint.ContextMenuStrip = this.contextMenuPrinters;
            this.btnDocPrint.DisabledImage = "Disabled";
            this.btnDocPrint.Enabled = false;
            this.btnDocPrint.FocusedImage = "Focused";
            this.btnDocPrint.HoverImage = "Hover";
            this.btnDocPrint.Location = new System.Drawing.Point(9, 35);
            this.btnDocPrint.Name = "btnDocPrint";
            this.btnDocPrint.NormalImage = "Normal";
            this.btnDocPrint.Size = new System.Drawing.Size(150, 23);
            this.btnDocPrint.SplitImage = ((System.Drawing.Image)(resources.GetObject("btnDocPrint.SplitImage")));
            this.btnDocPrint.SplitImageAlign = System.Drawing.ContentAlignment.TopRight;
            toolTipTitlePrint.Text = "Gibt das Dokument auf dem Standarddrucker aus.";
            toolTipItemPrint.LeftIndent = 6;
            toolTipItemPrint.Text = "Drücken Sie den Pfeil (v) um das Dokument auf einem anderen Drucker auszugeben.";
            superToolTipPrint.Items.Add(toolTipTitlePrint);
            superToolTipPrint.Items.Add(toolTipItemPrint);
            this.btnDocPrint.SuperTip = superToolTipPrint;
            this.btnDocPrint.TabIndex = 0;
            this.btnDocPrint.Text = "Dokument drucken";
            this.btnDocPrint.ButtonClick += new System.EventHandler(this.btnDocPrint_Click);
            // 
            // contextMenuPrinters
            // 
            this.contextMenuPrinters.Name = "contextMenuPrinters";
            this.contextMenuPrinters.Size = new System.Drawing.Size(61, 4);
            // 
            // btnDocOpen
            // 
            this.btnDocOpen.Enabled = false;
            this.btnDocOpen.Location = new System.Drawing.Point(165, 35);
            this.btnDocOpen.Name = "btnDocOpen";
            this.btnDocOpen.Size = new System.Drawing.Size(150, 23);
            toolTipTitleOpen.Text = "Öffnet das Dokument.";
            toolTipItemOpen.LeftIndent = 6;
            toolTipItemOpen.Text = "Das Dokument wird mit der Anwendung geöffnet, die mit dem Dateityp verknüpft ist";
            superToolTipOpen.Items.Add(toolTipTitleOpen);
            superToolTipOpen.Items.Add(toolTipItemOpen);
            this.btnDocOpen.SuperTip = superToolTipOpen;
            this.btnDocOpen.TabIndex = 2;
            this.btnDocOpen.Text = "Dokument öffnen";
            this.btnDocOpen.Click += new System.EventHandler(this.btnDocOpen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(568, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Fenster schließen";
            // 
            // frmRecentDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(696, 497);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.btnFileOpen);
            this.Controls.Add(this.gridData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecentDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "zuletzt vewendete Dokumente";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAction)).EndInit();
            this.grpAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
        private DevExpress.XtraEditors.SimpleButton btnFileOpen;
        private DevExpress.XtraEditors.GroupControl grpAction;
        private PELVIVEL.Base.Forms.SplitButton btnDocPrint;
        private DevExpress.XtraEditors.SimpleButton btnDocOpen;
        private DevExpress.XtraEditors.SimpleButton btnDocDirectory;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuPrinters;
    }
}
