namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmStreifen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton btnFnWaage;
        private PELVIVEL.Base.Forms.SplitButton btnFnAbrechnung;
        private System.Windows.Forms.ContextMenuStrip contextMenuAbrechnung;
        private System.Windows.Forms.ToolStripMenuItem toolStripAbrechnungAnzeigen;
        private System.Windows.Forms.ToolStripSeparator toolStripAbrechnungSep1;
        private System.Windows.Forms.ToolStripMenuItem toolStripAbrechnungNeuAuswahl;
        private System.Windows.Forms.ToolStripMenuItem toolStripAbrechnungNeu;
        private DevExpress.XtraEditors.SimpleButton btnFnCharge;
        private DevExpress.XtraEditors.CheckEdit chkGroupKunde;
        private DevExpress.XtraEditors.LabelControl lblGroup;
        private DevExpress.XtraEditors.CheckEdit chkGroupArtikel;
        private DevExpress.XtraEditors.SimpleButton btnGroupToggleKdArt;
        private PELVIVEL.Base.Forms.SplitButton btnFnNeuberechnung;
        private System.Windows.Forms.ContextMenuStrip contextMenuNeuberechnung;
        private System.Windows.Forms.ToolStripMenuItem toolStripNeuberechnungAuswahl;
        private System.Windows.Forms.ToolStripMenuItem toolStripNeuberechnung;
        private DevExpress.XtraEditors.SimpleButton btnFnClean;
        private PELVIVEL.Base.Forms.SplitButton btnFnImport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGroup;
        private DevExpress.XtraEditors.CheckEdit chkGroupFall;
        private DevExpress.XtraEditors.SimpleButton btnGroupToggleLagerFall;
        private DevExpress.XtraEditors.CheckEdit chkGroupLager;
        private DevExpress.XtraEditors.SimpleButton btnFnBatchNew;
        private DevExpress.XtraEditors.SimpleButton btnFnExport;
        private DevExpress.XtraEditors.CheckEdit chkSearchAll;
        private DevExpress.XtraEditors.SimpleButton btnCollapseAll;
        private DevExpress.XtraEditors.SimpleButton btnExpandAll;
        private DevExpress.XtraEditors.SimpleButton btnFnSplit;
        private System.Windows.Forms.ContextMenuStrip contextMenuImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripImportSimulate;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStreifen));
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            this.btnFnWaage = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnAbrechnung = new PELVIVEL.Base.Forms.SplitButton();
            this.contextMenuAbrechnung = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripAbrechnungNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAbrechnungNeuAuswahl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAbrechnungSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripAbrechnungAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFnCharge = new DevExpress.XtraEditors.SimpleButton();
            this.chkGroupKunde = new DevExpress.XtraEditors.CheckEdit();
            this.lblGroup = new DevExpress.XtraEditors.LabelControl();
            this.chkGroupArtikel = new DevExpress.XtraEditors.CheckEdit();
            this.btnGroupToggleKdArt = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnNeuberechnung = new PELVIVEL.Base.Forms.SplitButton();
            this.contextMenuNeuberechnung = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripNeuberechnung = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripNeuberechnungAuswahl = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuImport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImportSimulate = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFnClean = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnImport = new PELVIVEL.Base.Forms.SplitButton();
            this.tableLayoutPanelGroup = new System.Windows.Forms.TableLayoutPanel();
            this.chkGroupFall = new DevExpress.XtraEditors.CheckEdit();
            this.btnGroupToggleLagerFall = new DevExpress.XtraEditors.SimpleButton();
            this.chkGroupLager = new DevExpress.XtraEditors.CheckEdit();
            this.btnCollapseAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnBatchNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnExport = new DevExpress.XtraEditors.SimpleButton();
            this.chkSearchAll = new DevExpress.XtraEditors.CheckEdit();
            this.btnExpandAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnSplit = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
            this.panelNewEditDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            this.contextMenuAbrechnung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupKunde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupArtikel.Properties)).BeginInit();
            this.contextMenuNeuberechnung.SuspendLayout();
            this.contextMenuImport.SuspendLayout();
            this.tableLayoutPanelGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupFall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupLager.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSearchAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnNew
            // 
            toolTipTitleItem1.Text = "Legt die Daten einer neuen Lieferung an.";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Anschließend wird ein Formular geöffnet, in dem die Daten der Lieferung bearbeite" +
                "t werden können.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnNew.SuperTip = superToolTip1;
            // 
            // btnDel
            // 
            toolTipTitleItem2.Text = "Löscht die ausgewählten Lieferungen.";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Hinweis: Bereits abgerechnete Lieferungen können nicht mehr gelöscht werden. Gleic" +
                "hes gilt, wenn die zugehörige Charge bereits geschlossen wurde.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnDel.SuperTip = superToolTip2;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(600, 12);
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
            this.edtSearch.TabIndex = 1;
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.chkSearchAll);
            this.panelSearch.Size = new System.Drawing.Size(260, 25);
            this.panelSearch.TabIndex = 0;
            this.panelSearch.Controls.SetChildIndex(this.edtSearch, 0);
            this.panelSearch.Controls.SetChildIndex(this.chkSearchAll, 0);
            this.panelSearch.Controls.SetChildIndex(this.lblSearch, 0);
            // 
            // panelNewEditDel
            // 
            this.panelNewEditDel.Location = new System.Drawing.Point(280, 12);
            this.panelNewEditDel.TabIndex = 1;
            // 
            // panelGrid
            // 
            this.panelGrid.Location = new System.Drawing.Point(12, 40);
            this.panelGrid.Size = new System.Drawing.Size(690, 300);
            this.panelGrid.TabIndex = 3;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Controls.Add(this.btnFnSplit);
            this.grpFunktionen.Controls.Add(this.btnFnExport);
            this.grpFunktionen.Controls.Add(this.btnFnBatchNew);
            this.grpFunktionen.Controls.Add(this.btnFnImport);
            this.grpFunktionen.Controls.Add(this.btnFnClean);
            this.grpFunktionen.Controls.Add(this.btnFnNeuberechnung);
            this.grpFunktionen.Controls.Add(this.btnFnCharge);
            this.grpFunktionen.Controls.Add(this.btnFnAbrechnung);
            this.grpFunktionen.Controls.Add(this.btnFnWaage);
            this.grpFunktionen.Location = new System.Drawing.Point(704, 12);
            this.grpFunktionen.Size = new System.Drawing.Size(149, 351);
            this.grpFunktionen.TabIndex = 6;
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnWaage, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnAbrechnung, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnCharge, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnNeuberechnung, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnClean, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnImport, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnBatchNew, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnExport, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnSplit, 0);
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Location = new System.Drawing.Point(5, 51);
            this.btnFnCopy.TabIndex = 1;
            // 
            // btnFnPreview
            // 
            this.btnFnPreview.Location = new System.Drawing.Point(6, 233);
            this.btnFnPreview.TabIndex = 8;
            // 
            // btnFnPrint
            // 
            this.btnFnPrint.Location = new System.Drawing.Point(6, 259);
            this.btnFnPrint.TabIndex = 9;
            // 
            // btnFnWaage
            // 
            this.btnFnWaage.Image = ((System.Drawing.Image)(resources.GetObject("btnFnWaage.Image")));
            this.btnFnWaage.Location = new System.Drawing.Point(5, 103);
            this.btnFnWaage.Name = "btnFnWaage";
            this.btnFnWaage.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem3.Text = "Waagenprotokoll für den ausgewählten Eintrag";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Öffnet bzw. wechselt zur Anzeige des Waagenprotokolls mit den zur Lieferung gehör" +
                "igen Daten (1. Wiegung / 2. Wiegung)";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnFnWaage.SuperTip = superToolTip3;
            this.btnFnWaage.TabIndex = 3;
            this.btnFnWaage.Text = "Waagenprotokoll";
            this.btnFnWaage.Click += new System.EventHandler(this.btnFnWaage_Click);
            // 
            // btnFnAbrechnung
            // 
            this.btnFnAbrechnung.ClickedImage = "Clicked";
            this.btnFnAbrechnung.ContextMenuStrip = this.contextMenuAbrechnung;
            this.btnFnAbrechnung.DisabledImage = "Disabled";
            this.btnFnAbrechnung.FocusedImage = "Focused";
            this.btnFnAbrechnung.HoverImage = "Hover";
            this.btnFnAbrechnung.Image = ((System.Drawing.Image)(resources.GetObject("btnFnAbrechnung.Image")));
            this.btnFnAbrechnung.Location = new System.Drawing.Point(5, 207);
            this.btnFnAbrechnung.Name = "btnFnAbrechnung";
            this.btnFnAbrechnung.NormalImage = "Normal";
            this.btnFnAbrechnung.Size = new System.Drawing.Size(140, 20);
            this.btnFnAbrechnung.SplitImage = ((System.Drawing.Image)(resources.GetObject("btnFnAbrechnung.SplitImage")));
            this.btnFnAbrechnung.SplitImageAlign = System.Drawing.ContentAlignment.TopRight;
            toolTipTitleItem4.Text = "Abrechnungen anzeigen oder erstellen.";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Öffnet bzw. wechselt zur Ansicht der Abrechnungen oder legt neue Abrechnungen an" +
                ".";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnFnAbrechnung.SuperTip = superToolTip4;
            this.btnFnAbrechnung.TabIndex = 7;
            this.btnFnAbrechnung.Text = "Abrechnungen   ";
            this.btnFnAbrechnung.ButtonClick += new System.EventHandler(this.btnFnAbrechnung_Click);
            // 
            // contextMenuAbrechnung
            // 
            this.contextMenuAbrechnung.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAbrechnungNeu,
            this.toolStripAbrechnungNeuAuswahl,
            this.toolStripAbrechnungSep1,
            this.toolStripAbrechnungAnzeigen});
            this.contextMenuAbrechnung.Name = "contextMenuAbrechnung";
            this.contextMenuAbrechnung.Size = new System.Drawing.Size(310, 76);
            // 
            // toolStripAbrechnungNeu
            // 
            this.toolStripAbrechnungNeu.Name = "toolStripAbrechnungNeu";
            this.toolStripAbrechnungNeu.Size = new System.Drawing.Size(309, 22);
            this.toolStripAbrechnungNeu.Text = "Neu - für Kunde/Artikel/Zeitraum";
            this.toolStripAbrechnungNeu.ToolTipText = "Neue Abrechnung für Kund, Artikel und Zeitraum erstellen.";
            this.toolStripAbrechnungNeu.Click += new System.EventHandler(this.toolStripAbrechnungNeu_Click);
            // 
            // toolStripAbrechnungNeuAuswahl
            // 
            this.toolStripAbrechnungNeuAuswahl.Name = "toolStripAbrechnungNeuAuswahl";
            this.toolStripAbrechnungNeuAuswahl.Size = new System.Drawing.Size(309, 22);
            this.toolStripAbrechnungNeuAuswahl.Text = "Neu - für markierte Lieferung(en)";
            this.toolStripAbrechnungNeuAuswahl.ToolTipText = "Neue Abrechnung für die ausgewählten Lieferungen";
            this.toolStripAbrechnungNeuAuswahl.Click += new System.EventHandler(this.toolStripAbrechnungNeuAuswahl_Click);
            // 
            // toolStripAbrechnungSep1
            // 
            this.toolStripAbrechnungSep1.Name = "toolStripAbrechnungSep1";
            this.toolStripAbrechnungSep1.Size = new System.Drawing.Size(306, 6);
            // 
            // toolStripAbrechnungAnzeigen
            // 
            this.toolStripAbrechnungAnzeigen.Name = "toolStripAbrechnungAnzeigen";
            this.toolStripAbrechnungAnzeigen.Size = new System.Drawing.Size(309, 22);
            this.toolStripAbrechnungAnzeigen.Text = "Zeige Abrechnungen für markierte Lieferung";
            this.toolStripAbrechnungAnzeigen.ToolTipText = "Zeigt die Abrechnungen für diese Lieferung";
            this.toolStripAbrechnungAnzeigen.Click += new System.EventHandler(this.toolStripAbrechnungAnzeigen_Click);
            // 
            // btnFnCharge
            // 
            this.btnFnCharge.Image = ((System.Drawing.Image)(resources.GetObject("btnFnCharge.Image")));
            this.btnFnCharge.Location = new System.Drawing.Point(5, 129);
            this.btnFnCharge.Name = "btnFnCharge";
            this.btnFnCharge.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem5.Text = "Zeigt die Charge zu dem die Lieferung gehört.";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Öffnet bzw. Wechselt zur Anzeige des Silobuches und sucht die Charge zur Nummer d" +
                "er ausgewählten Lieferung.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnFnCharge.SuperTip = superToolTip5;
            this.btnFnCharge.TabIndex = 4;
            this.btnFnCharge.Text = "Silobuch";
            this.btnFnCharge.Click += new System.EventHandler(this.btnFnCharge_Click);
            // 
            // chkGroupKunde
            // 
            this.chkGroupKunde.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkGroupKunde.Location = new System.Drawing.Point(213, 4);
            this.chkGroupKunde.Name = "chkGroupKunde";
            this.chkGroupKunde.Properties.Caption = "Kunde";
            this.chkGroupKunde.Size = new System.Drawing.Size(58, 19);
            this.chkGroupKunde.TabIndex = 3;
            this.chkGroupKunde.CheckedChanged += new System.EventHandler(this.chkGroupKunde_CheckedChanged);
            // 
            // lblGroup
            // 
            this.lblGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblGroup.Location = new System.Drawing.Point(12, 340);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(118, 26);
            this.lblGroup.TabIndex = 4;
            this.lblGroup.Text = "Gruppierung nach:";
            // 
            // chkGroupArtikel
            // 
            this.chkGroupArtikel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkGroupArtikel.Location = new System.Drawing.Point(333, 4);
            this.chkGroupArtikel.Name = "chkGroupArtikel";
            this.chkGroupArtikel.Properties.Caption = "Artikel";
            this.chkGroupArtikel.Size = new System.Drawing.Size(60, 19);
            this.chkGroupArtikel.TabIndex = 5;
            this.chkGroupArtikel.CheckedChanged += new System.EventHandler(this.chkGroupArtikel_CheckedChanged);
            // 
            // btnGroupToggleKdArt
            // 
            this.btnGroupToggleKdArt.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnGroupToggleKdArt.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupToggleKdArt.Image")));
            this.btnGroupToggleKdArt.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnGroupToggleKdArt.Location = new System.Drawing.Point(283, 3);
            this.btnGroupToggleKdArt.Name = "btnGroupToggleKdArt";
            this.btnGroupToggleKdArt.Size = new System.Drawing.Size(39, 20);
            this.btnGroupToggleKdArt.TabIndex = 4;
            this.btnGroupToggleKdArt.ToolTip = "Gruppierung tauschen";
            this.btnGroupToggleKdArt.Click += new System.EventHandler(this.btnGroupToggleKdArt_Click);
            // 
            // btnFnNeuberechnung
            // 
            this.btnFnNeuberechnung.ClickedImage = "Clicked";
            this.btnFnNeuberechnung.ContextMenuStrip = this.contextMenuNeuberechnung;
            this.btnFnNeuberechnung.DisabledImage = "Disabled";
            this.btnFnNeuberechnung.FocusedImage = "Focused";
            this.btnFnNeuberechnung.HoverImage = "Hover";
            this.btnFnNeuberechnung.Image = ((System.Drawing.Image)(resources.GetObject("btnFnNeuberechnung.Image")));
            this.btnFnNeuberechnung.Location = new System.Drawing.Point(5, 181);
            this.btnFnNeuberechnung.Name = "btnFnNeuberechnung";
            this.btnFnNeuberechnung.NormalImage = "Normal";
            this.btnFnNeuberechnung.Size = new System.Drawing.Size(140, 20);
            this.btnFnNeuberechnung.SplitImage = ((System.Drawing.Image)(resources.GetObject("btnFnNeuberechnung.SplitImage")));
            this.btnFnNeuberechnung.SplitImageAlign = System.Drawing.ContentAlignment.TopRight;
            toolTipTitleItem6.Text = "Neuberechnung von Qualitätsparametern";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Assistent für Neuberechnung von Qualitäten.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnFnNeuberechnung.SuperTip = superToolTip6;
            this.btnFnNeuberechnung.TabIndex = 6;
            this.btnFnNeuberechnung.Text = "Neuberechnung    ";
            this.btnFnNeuberechnung.ButtonClick += new System.EventHandler(this.btnFnNeuberechnung_ButtonClick);
            // 
            // contextMenuNeuberechnung
            // 
            this.contextMenuNeuberechnung.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNeuberechnung,
            this.toolStripNeuberechnungAuswahl});
            this.contextMenuNeuberechnung.Name = "contextMenuAbrechnung";
            this.contextMenuNeuberechnung.Size = new System.Drawing.Size(252, 48);
            // 
            // toolStripNeuberechnung
            // 
            this.toolStripNeuberechnung.Name = "toolStripNeuberechnung";
            this.toolStripNeuberechnung.Size = new System.Drawing.Size(251, 22);
            this.toolStripNeuberechnung.Text = "Neu - für Kunde/Artikel/Zeitraum";
            this.toolStripNeuberechnung.ToolTipText = "Neue Abrechnung für Kund, Artikel und Zeitraum erstellen.";
            this.toolStripNeuberechnung.Click += new System.EventHandler(this.toolStripNeuberechnung_Click);
            // 
            // toolStripNeuberechnungAuswahl
            // 
            this.toolStripNeuberechnungAuswahl.Name = "toolStripNeuberechnungAuswahl";
            this.toolStripNeuberechnungAuswahl.Size = new System.Drawing.Size(251, 22);
            this.toolStripNeuberechnungAuswahl.Text = "Neu - für markierte Lieferungen";
            this.toolStripNeuberechnungAuswahl.ToolTipText = "Neue Abrechnung für die ausgewählten Lieferungen";
            this.toolStripNeuberechnungAuswahl.Click += new System.EventHandler(this.toolStripNeuberechnungAuswahl_Click);
            // 
            // contextMenuImport
            // 
            this.contextMenuImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripImport,
            this.toolStripImportSimulate});
            this.contextMenuImport.Name = "contextMenuAbrechnung";
            this.contextMenuImport.Size = new System.Drawing.Size(169, 48);
            // 
            // toolStripImport
            // 
            this.toolStripImport.Name = "toolStripImport";
            this.toolStripImport.Size = new System.Drawing.Size(168, 22);
            this.toolStripImport.Text = "Importieren";
            this.toolStripImport.ToolTipText = "Import von Lieferungen aus Datei";
            this.toolStripImport.Click += new System.EventHandler(this.toolStripImport_Click);
            // 
            // toolStripImportSimulate
            // 
            this.toolStripImportSimulate.Name = "toolStripImportSimulate";
            this.toolStripImportSimulate.Size = new System.Drawing.Size(168, 22);
            this.toolStripImportSimulate.Text = "Import simulieren";
            this.toolStripImportSimulate.ToolTipText = "Import aus Datei simulieren \r\n(Es werden keine Daten geändert)";
            this.toolStripImportSimulate.Click += new System.EventHandler(this.toolStripImportSimulate_Click);
            // 
            // btnFnClean
            // 
            this.btnFnClean.Image = ((System.Drawing.Image)(resources.GetObject("btnFnClean.Image")));
            this.btnFnClean.Location = new System.Drawing.Point(5, 155);
            this.btnFnClean.Name = "btnFnClean";
            this.btnFnClean.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem7.Text = "Löschen unvollständig erfasster Lieferungen.";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Zeigt einen Assistenten mit dem unvollstänig erfasste Lieferungen gelöscht werden" +
                " können.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnFnClean.SuperTip = superToolTip7;
            this.btnFnClean.TabIndex = 5;
            this.btnFnClean.Text = "Bereinigen";
            this.btnFnClean.Click += new System.EventHandler(this.btnFnClean_Click);
            // 
            // btnFnImport
            // 
            this.btnFnImport.ClickedImage = "Clicked";
            this.btnFnImport.ContextMenuStrip = this.contextMenuImport;
            this.btnFnImport.DisabledImage = "Disabled";
            this.btnFnImport.FocusedImage = "Focused";
            this.btnFnImport.HoverImage = "Hover";
            this.btnFnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnFnImport.Image")));
            this.btnFnImport.Location = new System.Drawing.Point(5, 285);
            this.btnFnImport.Name = "btnFnImport";
            this.btnFnImport.NormalImage = "Normal";
            this.btnFnImport.Size = new System.Drawing.Size(140, 20);
            this.btnFnImport.SplitImage = ((System.Drawing.Image)(resources.GetObject("btnFnImport.SplitImage")));
            this.btnFnImport.SplitImageAlign = System.Drawing.ContentAlignment.TopRight;
            toolTipTitleItem8.Text = "Datenimport aus lph83";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Importiert Lieferungen die aus lph83 in eine Textdatei gespeichert wurden. ";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnFnImport.SuperTip = superToolTip8;
            this.btnFnImport.TabIndex = 10;
            this.btnFnImport.Text = "Importieren";
            this.btnFnImport.ButtonClick += new System.EventHandler(this.btnFnImport_Click);
            // 
            // tableLayoutPanelGroup
            // 
            this.tableLayoutPanelGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelGroup.ColumnCount = 8;
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGroup.Controls.Add(this.chkGroupFall, 2, 0);
            this.tableLayoutPanelGroup.Controls.Add(this.btnGroupToggleLagerFall, 1, 0);
            this.tableLayoutPanelGroup.Controls.Add(this.chkGroupLager, 0, 0);
            this.tableLayoutPanelGroup.Controls.Add(this.chkGroupArtikel, 6, 0);
            this.tableLayoutPanelGroup.Controls.Add(this.chkGroupKunde, 4, 0);
            this.tableLayoutPanelGroup.Controls.Add(this.btnGroupToggleKdArt, 5, 0);
            this.tableLayoutPanelGroup.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tableLayoutPanelGroup.Location = new System.Drawing.Point(130, 340);
            this.tableLayoutPanelGroup.Name = "tableLayoutPanelGroup";
            this.tableLayoutPanelGroup.RowCount = 1;
            this.tableLayoutPanelGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGroup.Size = new System.Drawing.Size(423, 26);
            this.tableLayoutPanelGroup.TabIndex = 5;
            // 
            // chkGroupFall
            // 
            this.chkGroupFall.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkGroupFall.Location = new System.Drawing.Point(123, 4);
            this.chkGroupFall.Name = "chkGroupFall";
            this.chkGroupFall.Properties.Caption = "Fall";
            this.chkGroupFall.Size = new System.Drawing.Size(60, 19);
            this.chkGroupFall.TabIndex = 2;
            this.chkGroupFall.CheckedChanged += new System.EventHandler(this.chkGroupFall_CheckedChanged);
            // 
            // btnGroupToggleLagerFall
            // 
            this.btnGroupToggleLagerFall.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnGroupToggleLagerFall.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupToggleLagerFall.Image")));
            this.btnGroupToggleLagerFall.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnGroupToggleLagerFall.Location = new System.Drawing.Point(73, 3);
            this.btnGroupToggleLagerFall.Name = "btnGroupToggleLagerFall";
            this.btnGroupToggleLagerFall.Size = new System.Drawing.Size(39, 20);
            this.btnGroupToggleLagerFall.TabIndex = 1;
            this.btnGroupToggleLagerFall.ToolTip = "Gruppierung tauschen";
            this.btnGroupToggleLagerFall.Click += new System.EventHandler(this.btnGroupToggleLagerFall_Click);
            // 
            // chkGroupLager
            // 
            this.chkGroupLager.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkGroupLager.Location = new System.Drawing.Point(3, 4);
            this.chkGroupLager.Name = "chkGroupLager";
            this.chkGroupLager.Properties.Caption = "Lager";
            this.chkGroupLager.Size = new System.Drawing.Size(58, 19);
            this.chkGroupLager.TabIndex = 0;
            this.chkGroupLager.CheckedChanged += new System.EventHandler(this.chkGroupLager_CheckedChanged);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("btnCollapseAll.Image")));
            this.btnCollapseAll.Location = new System.Drawing.Point(559, 343);
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Size = new System.Drawing.Size(107, 20);
            this.btnCollapseAll.TabIndex = 6;
            this.btnCollapseAll.Text = "alle einklappen";
            this.btnCollapseAll.ToolTip = "alle Gruppen einklappen";
            this.btnCollapseAll.Visible = false;
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnFnBatchNew
            // 
            this.btnFnBatchNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFnBatchNew.Image")));
            this.btnFnBatchNew.Location = new System.Drawing.Point(5, 25);
            this.btnFnBatchNew.Name = "btnFnBatchNew";
            this.btnFnBatchNew.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem9.Text = "Stapelerfassung neuer Lieferungen";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Ermöglicht die Erfassung mehrerer Lieferungen hintereinander.  ";
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = "Beenden der Erfassung mit [Abbrechen].";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipTitleItem10);
            this.btnFnBatchNew.SuperTip = superToolTip9;
            this.btnFnBatchNew.TabIndex = 0;
            this.btnFnBatchNew.Text = "Neu (Stapel)";
            this.btnFnBatchNew.Click += new System.EventHandler(this.btnFnBatchNew_Click);
            // 
            // btnFnExport
            // 
            this.btnFnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnFnExport.Image")));
            this.btnFnExport.Location = new System.Drawing.Point(5, 311);
            this.btnFnExport.Name = "btnFnExport";
            this.btnFnExport.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem11.Text = "Datenexport für lph83";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Exportiert Lieferungen in das Textformat für lph83. ";
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnFnExport.SuperTip = superToolTip10;
            this.btnFnExport.TabIndex = 11;
            this.btnFnExport.Text = "Exportieren";
            this.btnFnExport.Click += new System.EventHandler(this.btnFnExport_Click);
            // 
            // chkSearchAll
            // 
            this.chkSearchAll.EditValue = true;
            this.chkSearchAll.Location = new System.Drawing.Point(205, 0);
            this.chkSearchAll.Name = "chkSearchAll";
            this.chkSearchAll.Properties.Caption = "alle";
            this.chkSearchAll.Size = new System.Drawing.Size(55, 19);
            toolTipTitleItem12.Text = "Alle oder nur abrechenbare Lieferungen angezeigen.";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Sie können alle Lieferungen ausblenden, die für die Abrechnung gesperrt sind.";
            superToolTip11.Items.Add(toolTipTitleItem12);
            superToolTip11.Items.Add(toolTipItem11);
            this.chkSearchAll.SuperTip = superToolTip11;
            this.chkSearchAll.TabIndex = 12;
            this.chkSearchAll.CheckedChanged += new System.EventHandler(this.chkSearchAll_CheckedChanged);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("btnExpandAll.Image")));
            this.btnExpandAll.Location = new System.Drawing.Point(559, 343);
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(107, 20);
            this.btnExpandAll.TabIndex = 12;
            this.btnExpandAll.Text = "alle ausklappen";
            this.btnExpandAll.ToolTip = "alle Gruppen ausklappen";
            this.btnExpandAll.Visible = false;
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // btnFnSplit
            // 
            this.btnFnSplit.Image = ((System.Drawing.Image)(resources.GetObject("btnFnSplit.Image")));
            this.btnFnSplit.Location = new System.Drawing.Point(5, 77);
            this.btnFnSplit.Name = "btnFnSplit";
            this.btnFnSplit.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem13.Text = "Ausgewählte Lieferung teilen";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Ermöglich die Aufteilung der Lieferung in 2 Teile die getrennt abgerechnet werden" +
                " können.";
            superToolTip12.Items.Add(toolTipTitleItem13);
            superToolTip12.Items.Add(toolTipItem12);
            this.btnFnSplit.SuperTip = superToolTip12;
            this.btnFnSplit.TabIndex = 2;
            this.btnFnSplit.Text = "Teilen";
            this.btnFnSplit.Click += new System.EventHandler(this.btnFnSplit_Click);
            // 
            // frmStreifen
            // 
            this.ClientSize = new System.Drawing.Size(858, 365);
            this.Controls.Add(this.btnExpandAll);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.tableLayoutPanelGroup);
            this.Controls.Add(this.btnCollapseAll);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStreifen";
            this.Text = "Lieferungen";
            this.Controls.SetChildIndex(this.btnCollapseAll, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanelGroup, 0);
            this.Controls.SetChildIndex(this.lblGroup, 0);
            this.Controls.SetChildIndex(this.panelSearch, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.panelGrid, 0);
            this.Controls.SetChildIndex(this.panelNewEditDel, 0);
            this.Controls.SetChildIndex(this.grpFunktionen, 0);
            this.Controls.SetChildIndex(this.btnExpandAll, 0);
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
            this.panelNewEditDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            this.contextMenuAbrechnung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupKunde.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupArtikel.Properties)).EndInit();
            this.contextMenuNeuberechnung.ResumeLayout(false);
            this.contextMenuImport.ResumeLayout(false);
            this.tableLayoutPanelGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupFall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupLager.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSearchAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
