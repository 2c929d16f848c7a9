namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmAufgaben
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl grpWaage;
        private DevExpress.XtraEditors.GroupControl grpLieferung;
        private DevExpress.XtraEditors.GroupControl grpAbrechnung;
        protected DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl lblAufgabenWiegestreifen;
        private DevExpress.XtraEditors.LabelControl lblAufgabenAbrechnung;
        private DevExpress.XtraEditors.LabelControl lblAufgabenBuchung;
        private DevExpress.XtraEditors.SimpleButton btnWsBereinigen;
        private DevExpress.XtraEditors.SimpleButton btnNeuAbrechnung;
        private DevExpress.XtraEditors.SimpleButton btnNeuExportSCBuch;
        private DevExpress.XtraEditors.SimpleButton btnWG2;
        private DevExpress.XtraEditors.SimpleButton btnWG1;
        private DevExpress.XtraEditors.CheckEdit chkShowOnStart;
        private DevExpress.XtraEditors.SimpleButton btnWGDelete;
        private System.Windows.Forms.Timer timerUpdate;
        private DevExpress.XtraEditors.SimpleButton btnWsNeu;
        private DevExpress.XtraEditors.SimpleButton btnWGPrint;
        private DevExpress.XtraEditors.SimpleButton btnRGDelete;
        private DevExpress.XtraEditors.GroupControl grpHinweise;
        private DevExpress.XtraEditors.LabelControl lblHinweisBackup;
        private System.Windows.Forms.PictureBox picHinweisBackup;
        private DevExpress.XtraEditors.LabelControl lblHinweisSyncSC;
        private System.Windows.Forms.PictureBox picHinweisSyncSC;
        private DevExpress.XtraEditors.LabelControl lblLastUpdated;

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
            if (qry != null)
                qry.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAufgaben));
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
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            this.grpWaage = new DevExpress.XtraEditors.GroupControl();
            this.btnWGPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnWGDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnWG2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnWG1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblAufgabenWiegestreifen = new DevExpress.XtraEditors.LabelControl();
            this.btnWsBereinigen = new DevExpress.XtraEditors.SimpleButton();
            this.grpLieferung = new DevExpress.XtraEditors.GroupControl();
            this.btnWsNeu = new DevExpress.XtraEditors.SimpleButton();
            this.lblAufgabenAbrechnung = new DevExpress.XtraEditors.LabelControl();
            this.btnNeuAbrechnung = new DevExpress.XtraEditors.SimpleButton();
            this.grpAbrechnung = new DevExpress.XtraEditors.GroupControl();
            this.btnRGDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnNeuExportSCBuch = new DevExpress.XtraEditors.SimpleButton();
            this.lblAufgabenBuchung = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.chkShowOnStart = new DevExpress.XtraEditors.CheckEdit();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.grpHinweise = new DevExpress.XtraEditors.GroupControl();
            this.lblHinweisSyncSC = new DevExpress.XtraEditors.LabelControl();
            this.picHinweisSyncSC = new System.Windows.Forms.PictureBox();
            this.picHinweisBackup = new System.Windows.Forms.PictureBox();
            this.lblHinweisBackup = new DevExpress.XtraEditors.LabelControl();
            this.lblLastUpdated = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpWaage)).BeginInit();
            this.grpWaage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLieferung)).BeginInit();
            this.grpLieferung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAbrechnung)).BeginInit();
            this.grpAbrechnung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowOnStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHinweise)).BeginInit();
            this.grpHinweise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHinweisSyncSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHinweisBackup)).BeginInit();
            this.SuspendLayout();
            // 
            // grpWaage
            // 
            this.grpWaage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpWaage.Controls.Add(this.btnWGPrint);
            this.grpWaage.Controls.Add(this.btnWGDelete);
            this.grpWaage.Controls.Add(this.btnWG2);
            this.grpWaage.Controls.Add(this.btnWG1);
            this.grpWaage.Controls.Add(this.lblAufgabenWiegestreifen);
            this.grpWaage.Location = new System.Drawing.Point(12, 44);
            this.grpWaage.Name = "grpWaage";
            this.grpWaage.Size = new System.Drawing.Size(700, 135);
            this.grpWaage.TabIndex = 2;
            this.grpWaage.Text = "Waage";
            // 
            // btnWGPrint
            // 
            this.btnWGPrint.Appearance.Options.UseTextOptions = true;
            this.btnWGPrint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWGPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnWGPrint.Image")));
            this.btnWGPrint.Location = new System.Drawing.Point(342, 49);
            this.btnWGPrint.Name = "btnWGPrint";
            this.btnWGPrint.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem1.Text = "Waagzettel nachdrucken";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Hier können Sie einen einzelnen Waagzettel nachdrucken.  ";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnWGPrint.SuperTip = superToolTip1;
            this.btnWGPrint.TabIndex = 3;
            this.btnWGPrint.Text = "Waagzettel nachdrucken";
            this.btnWGPrint.Click += new System.EventHandler(this.btnWGPrint_Click);
            // 
            // btnWGDelete
            // 
            this.btnWGDelete.Appearance.Options.UseTextOptions = true;
            this.btnWGDelete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWGDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnWGDelete.Image")));
            this.btnWGDelete.Location = new System.Drawing.Point(504, 49);
            this.btnWGDelete.Name = "btnWGDelete";
            this.btnWGDelete.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem2.Text = "Löschassistent";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Löschen Sie hier Daten von Verwiegungen, für die kein Ausfahrtsgewicht erfasst w" +
    "urde.  ";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnWGDelete.SuperTip = superToolTip2;
            this.btnWGDelete.TabIndex = 4;
            this.btnWGDelete.Text = "Unvollstänige Wiegungen löschen";
            this.btnWGDelete.Click += new System.EventHandler(this.btnWGDelete_Click);
            // 
            // btnWG2
            // 
            this.btnWG2.Appearance.Options.UseTextOptions = true;
            this.btnWG2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWG2.Image = ((System.Drawing.Image)(resources.GetObject("btnWG2.Image")));
            this.btnWG2.Location = new System.Drawing.Point(179, 49);
            this.btnWG2.Name = "btnWG2";
            this.btnWG2.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem3.Text = "Schließt eine Verwiegung ab.";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Vervollständigen Sie einen Wiegesatz, für den bisher nur das Einfahrtsgewicht bek" +
    "annt ist.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnWG2.SuperTip = superToolTip3;
            this.btnWG2.TabIndex = 2;
            this.btnWG2.Text = "Wiegung  abschließen";
            this.btnWG2.Click += new System.EventHandler(this.btnWG2_Click);
            // 
            // btnWG1
            // 
            this.btnWG1.Appearance.Options.UseTextOptions = true;
            this.btnWG1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWG1.Image = ((System.Drawing.Image)(resources.GetObject("btnWG1.Image")));
            this.btnWG1.Location = new System.Drawing.Point(15, 49);
            this.btnWG1.Name = "btnWG1";
            this.btnWG1.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem4.Text = "Erfasst eine neue Verwiegung";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Geben Sie anschließend die Daten für Kunde, Artikel, Silozelle und Einfahrtsgewi" +
    "cht ein.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnWG1.SuperTip = superToolTip4;
            this.btnWG1.TabIndex = 1;
            this.btnWG1.Text = "Neue        Wiegung";
            this.btnWG1.Click += new System.EventHandler(this.btnWG1_Click);
            // 
            // lblAufgabenWiegestreifen
            // 
            this.lblAufgabenWiegestreifen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAufgabenWiegestreifen.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAufgabenWiegestreifen.Location = new System.Drawing.Point(15, 23);
            this.lblAufgabenWiegestreifen.Name = "lblAufgabenWiegestreifen";
            this.lblAufgabenWiegestreifen.Size = new System.Drawing.Size(680, 20);
            this.lblAufgabenWiegestreifen.TabIndex = 0;
            // 
            // btnWsBereinigen
            // 
            this.btnWsBereinigen.Appearance.Options.UseTextOptions = true;
            this.btnWsBereinigen.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWsBereinigen.Image = ((System.Drawing.Image)(resources.GetObject("btnWsBereinigen.Image")));
            this.btnWsBereinigen.Location = new System.Drawing.Point(179, 49);
            this.btnWsBereinigen.Name = "btnWsBereinigen";
            this.btnWsBereinigen.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem5.Text = "Löschassistent.";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Ermöglicht das Löschen von Lieferungen ohne Gewicht und/oder Feuchte.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnWsBereinigen.SuperTip = superToolTip5;
            this.btnWsBereinigen.TabIndex = 2;
            this.btnWsBereinigen.Text = "Unvollstänige Lieferungen löschen";
            this.btnWsBereinigen.Click += new System.EventHandler(this.btnWsBereinigen_Click);
            // 
            // grpLieferung
            // 
            this.grpLieferung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLieferung.Controls.Add(this.btnWsNeu);
            this.grpLieferung.Controls.Add(this.btnWsBereinigen);
            this.grpLieferung.Controls.Add(this.lblAufgabenAbrechnung);
            this.grpLieferung.Location = new System.Drawing.Point(12, 185);
            this.grpLieferung.Name = "grpLieferung";
            this.grpLieferung.Size = new System.Drawing.Size(700, 133);
            this.grpLieferung.TabIndex = 3;
            this.grpLieferung.Text = "Getreidelieferungen";
            // 
            // btnWsNeu
            // 
            this.btnWsNeu.Appearance.Options.UseTextOptions = true;
            this.btnWsNeu.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWsNeu.Image = ((System.Drawing.Image)(resources.GetObject("btnWsNeu.Image")));
            this.btnWsNeu.Location = new System.Drawing.Point(15, 49);
            this.btnWsNeu.Name = "btnWsNeu";
            this.btnWsNeu.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem6.Text = "Erfasst eine neue Lieferung";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Erfassen einer Anlieferung ohne Verwiegung. Geben Sie anschließend Produzent, Sor" +
    "te, Gewichte und Qualitäten ein.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnWsNeu.SuperTip = superToolTip6;
            this.btnWsNeu.TabIndex = 1;
            this.btnWsNeu.Text = "Neue       Lieferung";
            this.btnWsNeu.Click += new System.EventHandler(this.btnWsNeu_Click);
            // 
            // lblAufgabenAbrechnung
            // 
            this.lblAufgabenAbrechnung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAufgabenAbrechnung.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAufgabenAbrechnung.Location = new System.Drawing.Point(15, 23);
            this.lblAufgabenAbrechnung.Name = "lblAufgabenAbrechnung";
            this.lblAufgabenAbrechnung.Size = new System.Drawing.Size(680, 20);
            this.lblAufgabenAbrechnung.TabIndex = 0;
            // 
            // btnNeuAbrechnung
            // 
            this.btnNeuAbrechnung.Appearance.Options.UseTextOptions = true;
            this.btnNeuAbrechnung.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnNeuAbrechnung.Image = ((System.Drawing.Image)(resources.GetObject("btnNeuAbrechnung.Image")));
            this.btnNeuAbrechnung.Location = new System.Drawing.Point(15, 49);
            this.btnNeuAbrechnung.Name = "btnNeuAbrechnung";
            this.btnNeuAbrechnung.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem7.Text = "Abrechnungsassistent";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Erstellen neuer Abrechnungen für Kunde, Artikel und Zeitraum.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnNeuAbrechnung.SuperTip = superToolTip7;
            this.btnNeuAbrechnung.TabIndex = 1;
            this.btnNeuAbrechnung.Text = "Neue Abrechnung erstellen";
            this.btnNeuAbrechnung.Click += new System.EventHandler(this.btnNeuAbrechnung_Click);
            // 
            // grpAbrechnung
            // 
            this.grpAbrechnung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAbrechnung.Controls.Add(this.btnRGDelete);
            this.grpAbrechnung.Controls.Add(this.btnNeuExportSCBuch);
            this.grpAbrechnung.Controls.Add(this.btnNeuAbrechnung);
            this.grpAbrechnung.Controls.Add(this.lblAufgabenBuchung);
            this.grpAbrechnung.Location = new System.Drawing.Point(12, 324);
            this.grpAbrechnung.Name = "grpAbrechnung";
            this.grpAbrechnung.Size = new System.Drawing.Size(700, 130);
            this.grpAbrechnung.TabIndex = 4;
            this.grpAbrechnung.Text = "Abrechnung und Buchungen";
            // 
            // btnRGDelete
            // 
            this.btnRGDelete.Appearance.Options.UseTextOptions = true;
            this.btnRGDelete.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnRGDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnRGDelete.Image")));
            this.btnRGDelete.Location = new System.Drawing.Point(342, 49);
            this.btnRGDelete.Name = "btnRGDelete";
            this.btnRGDelete.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem8.Text = "Löschassistent.";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Ermöglicht das Löschen von Proforma-Abrechnungen.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnRGDelete.SuperTip = superToolTip8;
            this.btnRGDelete.TabIndex = 3;
            this.btnRGDelete.Text = "Proforma- Abrechnungen löschen";
            this.btnRGDelete.Click += new System.EventHandler(this.btnRGDelete_Click);
            // 
            // btnNeuExportSCBuch
            // 
            this.btnNeuExportSCBuch.Appearance.Options.UseTextOptions = true;
            this.btnNeuExportSCBuch.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnNeuExportSCBuch.Image = ((System.Drawing.Image)(resources.GetObject("btnNeuExportSCBuch.Image")));
            this.btnNeuExportSCBuch.Location = new System.Drawing.Point(179, 49);
            this.btnNeuExportSCBuch.Name = "btnNeuExportSCBuch";
            this.btnNeuExportSCBuch.Size = new System.Drawing.Size(145, 76);
            toolTipTitleItem9.Text = "Buchungsassistent";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Übergeben Sie hier Buchungen an die SC-Ware und SC-Buchhaltung.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnNeuExportSCBuch.SuperTip = superToolTip9;
            this.btnNeuExportSCBuch.TabIndex = 2;
            this.btnNeuExportSCBuch.Text = "Übergabe Buchungsdaten";
            this.btnNeuExportSCBuch.Click += new System.EventHandler(this.btnNeuExportSCBuch_Click);
            // 
            // lblAufgabenBuchung
            // 
            this.lblAufgabenBuchung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAufgabenBuchung.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAufgabenBuchung.Location = new System.Drawing.Point(15, 23);
            this.lblAufgabenBuchung.Name = "lblAufgabenBuchung";
            this.lblAufgabenBuchung.Size = new System.Drawing.Size(680, 20);
            this.lblAufgabenBuchung.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(612, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 20);
            toolTipTitleItem10.Text = "Schließt das Formular";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnClose.SuperTip = superToolTip10;
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Schließen";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkShowOnStart
            // 
            this.chkShowOnStart.Location = new System.Drawing.Point(12, 12);
            this.chkShowOnStart.Name = "chkShowOnStart";
            this.chkShowOnStart.Properties.Caption = "Bei Programmstart immer anzeigen";
            this.chkShowOnStart.Size = new System.Drawing.Size(311, 19);
            toolTipTitleItem11.Text = "Legt fest, ob das Fenster \'aktuelle Aufgaben\' beim Programstart angezeigt werden s" +
    "oll.";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.chkShowOnStart.SuperTip = superToolTip11;
            this.chkShowOnStart.TabIndex = 0;
            this.chkShowOnStart.CheckedChanged += new System.EventHandler(this.chkShowOnStart_CheckedChanged);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 150000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // grpHinweise
            // 
            this.grpHinweise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpHinweise.Controls.Add(this.lblHinweisSyncSC);
            this.grpHinweise.Controls.Add(this.picHinweisSyncSC);
            this.grpHinweise.Controls.Add(this.picHinweisBackup);
            this.grpHinweise.Controls.Add(this.lblHinweisBackup);
            this.grpHinweise.Location = new System.Drawing.Point(12, 461);
            this.grpHinweise.Name = "grpHinweise";
            this.grpHinweise.Size = new System.Drawing.Size(700, 106);
            this.grpHinweise.TabIndex = 5;
            this.grpHinweise.Text = "Hinweise";
            // 
            // lblHinweisSyncSC
            // 
            this.lblHinweisSyncSC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblHinweisSyncSC.Appearance.Options.UseForeColor = true;
            this.lblHinweisSyncSC.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblHinweisSyncSC.Location = new System.Drawing.Point(57, 68);
            this.lblHinweisSyncSC.Name = "lblHinweisSyncSC";
            this.lblHinweisSyncSC.Size = new System.Drawing.Size(627, 33);
            this.lblHinweisSyncSC.TabIndex = 3;
            this.lblHinweisSyncSC.Text = "Synchronisierung";
            // 
            // picHinweisSyncSC
            // 
            this.picHinweisSyncSC.Location = new System.Drawing.Point(15, 68);
            this.picHinweisSyncSC.Name = "picHinweisSyncSC";
            this.picHinweisSyncSC.Size = new System.Drawing.Size(36, 33);
            this.picHinweisSyncSC.TabIndex = 2;
            this.picHinweisSyncSC.TabStop = false;
            // 
            // picHinweisBackup
            // 
            this.picHinweisBackup.Location = new System.Drawing.Point(15, 31);
            this.picHinweisBackup.Name = "picHinweisBackup";
            this.picHinweisBackup.Size = new System.Drawing.Size(36, 33);
            this.picHinweisBackup.TabIndex = 1;
            this.picHinweisBackup.TabStop = false;
            // 
            // lblHinweisBackup
            // 
            this.lblHinweisBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblHinweisBackup.Appearance.Options.UseForeColor = true;
            this.lblHinweisBackup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblHinweisBackup.Location = new System.Drawing.Point(57, 31);
            this.lblHinweisBackup.Name = "lblHinweisBackup";
            this.lblHinweisBackup.Size = new System.Drawing.Size(627, 33);
            this.lblHinweisBackup.TabIndex = 0;
            this.lblHinweisBackup.Text = "Datensicherung";
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastUpdated.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastUpdated.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblLastUpdated.Appearance.Options.UseFont = true;
            this.lblLastUpdated.Appearance.Options.UseForeColor = true;
            this.lblLastUpdated.Appearance.Options.UseTextOptions = true;
            this.lblLastUpdated.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblLastUpdated.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLastUpdated.Location = new System.Drawing.Point(80, 573);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.Size = new System.Drawing.Size(627, 15);
            this.lblLastUpdated.TabIndex = 6;
            this.lblLastUpdated.Text = "zuletzt aktualisiert";
            // 
            // frmAufgaben
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 595);
            this.Controls.Add(this.lblLastUpdated);
            this.Controls.Add(this.grpHinweise);
            this.Controls.Add(this.chkShowOnStart);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpAbrechnung);
            this.Controls.Add(this.grpLieferung);
            this.Controls.Add(this.grpWaage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAufgaben";
            this.Text = "aktuelle Aufgaben";
            ((System.ComponentModel.ISupportInitialize)(this.grpWaage)).EndInit();
            this.grpWaage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLieferung)).EndInit();
            this.grpLieferung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAbrechnung)).EndInit();
            this.grpAbrechnung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowOnStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHinweise)).EndInit();
            this.grpHinweise.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHinweisSyncSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHinweisBackup)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
