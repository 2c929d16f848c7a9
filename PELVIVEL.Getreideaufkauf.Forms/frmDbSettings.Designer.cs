namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmDbSettings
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDbSettings));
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
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.btnRgNr = new DevExpress.XtraEditors.SimpleButton();
            this.btnFirma = new DevExpress.XtraEditors.SimpleButton();
            this.btnWsNr = new DevExpress.XtraEditors.SimpleButton();
            this.btnChNr = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnKunden = new DevExpress.XtraEditors.SimpleButton();
            this.btnArtikel = new DevExpress.XtraEditors.SimpleButton();
            this.grpDbNummerSettings = new DevExpress.XtraEditors.GroupControl();
            this.grpDbStammSettings = new DevExpress.XtraEditors.GroupControl();
            this.grpUserSettings = new DevExpress.XtraEditors.GroupControl();
            this.btnLogging = new DevExpress.XtraEditors.SimpleButton();
            this.btnReports = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnWaage = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpDbNummerSettings)).BeginInit();
            this.grpDbNummerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDbStammSettings)).BeginInit();
            this.grpDbStammSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpUserSettings)).BeginInit();
            this.grpUserSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRgNr
            // 
            this.btnRgNr.Appearance.Options.UseTextOptions = true;
            this.btnRgNr.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnRgNr.Image = ((System.Drawing.Image)(resources.GetObject("btnRgNr.Image")));
            this.btnRgNr.Location = new System.Drawing.Point(257, 44);
            this.btnRgNr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRgNr.Name = "btnRgNr";
            this.btnRgNr.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem1.Text = "Konfiguration der Vergabe von Rechnungsnummern";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Bearbeiten Sie hier Einstellungen zum Format und zur Vergabe von Rechnungsnummern";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnRgNr.SuperTip = superToolTip1;
            this.btnRgNr.TabIndex = 2;
            this.btnRgNr.Text = "Abrechnungen";
            this.btnRgNr.Click += new System.EventHandler(this.btnRgNr_Click);
            // 
            // btnFirma
            // 
            this.btnFirma.Appearance.Options.UseTextOptions = true;
            this.btnFirma.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnFirma.Image = ((System.Drawing.Image)(resources.GetObject("btnFirma.Image")));
            this.btnFirma.Location = new System.Drawing.Point(16, 43);
            this.btnFirma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFirma.Name = "btnFirma";
            this.btnFirma.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem2.Text = "Angaben zur eigenen Firma";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Geben Sie hier Ihre Adressdaten, UST-Id, Werbetexte, u.ä. an.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnFirma.SuperTip = superToolTip2;
            this.btnFirma.TabIndex = 0;
            this.btnFirma.Text = "eigene Firma";
            this.btnFirma.Click += new System.EventHandler(this.btnFirma_Click);
            // 
            // btnWsNr
            // 
            this.btnWsNr.Appearance.Options.UseTextOptions = true;
            this.btnWsNr.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWsNr.Image = ((System.Drawing.Image)(resources.GetObject("btnWsNr.Image")));
            this.btnWsNr.Location = new System.Drawing.Point(16, 44);
            this.btnWsNr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnWsNr.Name = "btnWsNr";
            this.btnWsNr.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem3.Text = "Konfiguration der Erfassung von Lieferungen";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Bearbeiten Sie hier u.a. Einstellungen zum Format und zur Vergabe von Liefernummern";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnWsNr.SuperTip = superToolTip3;
            this.btnWsNr.TabIndex = 1;
            this.btnWsNr.Text = "Getreidelieferungen";
            this.btnWsNr.Click += new System.EventHandler(this.btnWsNr_Click);
            // 
            // btnChNr
            // 
            this.btnChNr.Appearance.Options.UseTextOptions = true;
            this.btnChNr.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnChNr.Image = ((System.Drawing.Image)(resources.GetObject("btnChNr.Image")));
            this.btnChNr.Location = new System.Drawing.Point(500, 44);
            this.btnChNr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnChNr.Name = "btnChNr";
            this.btnChNr.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem4.Text = "Konfiguration der Vergabe von Chargennummern";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Bearbeiten Sie hier Einstellungen zum Format und zur Vergabe von Chargennummern";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnChNr.SuperTip = superToolTip4;
            this.btnChNr.TabIndex = 3;
            this.btnChNr.Text = "Chargen";
            this.btnChNr.Click += new System.EventHandler(this.btnChNr_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(888, 15);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(117, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "S&chließen";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnKunden
            // 
            this.btnKunden.Appearance.Options.UseTextOptions = true;
            this.btnKunden.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnKunden.Image = ((System.Drawing.Image)(resources.GetObject("btnKunden.Image")));
            this.btnKunden.Location = new System.Drawing.Point(257, 43);
            this.btnKunden.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnKunden.Name = "btnKunden";
            this.btnKunden.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem5.Text = "Allgemeine Stammdaten für Kunden";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Geben Sie hier Stammdaten ein, die für alle Kunden gelten. ";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnKunden.SuperTip = superToolTip5;
            this.btnKunden.TabIndex = 1;
            this.btnKunden.Text = "Kunden";
            this.btnKunden.Click += new System.EventHandler(this.btnKunden_Click);
            // 
            // btnArtikel
            // 
            this.btnArtikel.Appearance.Options.UseTextOptions = true;
            this.btnArtikel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnArtikel.Image = ((System.Drawing.Image)(resources.GetObject("btnArtikel.Image")));
            this.btnArtikel.Location = new System.Drawing.Point(500, 43);
            this.btnArtikel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnArtikel.Name = "btnArtikel";
            this.btnArtikel.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem6.Text = "Allgemeine Stammdaten für Artikel";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Geben Sie hier Stammdaten ein, die für alle Artikel gelten. (Abrechnungsmengen, etc) ";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnArtikel.SuperTip = superToolTip6;
            this.btnArtikel.TabIndex = 2;
            this.btnArtikel.Text = "Artikel";
            this.btnArtikel.Click += new System.EventHandler(this.btnArtikel_Click);
            // 
            // grpDbNummerSettings
            // 
            this.grpDbNummerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDbNummerSettings.Controls.Add(this.btnWsNr);
            this.grpDbNummerSettings.Controls.Add(this.btnRgNr);
            this.grpDbNummerSettings.Controls.Add(this.btnChNr);
            this.grpDbNummerSettings.Location = new System.Drawing.Point(14, 59);
            this.grpDbNummerSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDbNummerSettings.Name = "grpDbNummerSettings";
            this.grpDbNummerSettings.Size = new System.Drawing.Size(990, 159);
            this.grpDbNummerSettings.TabIndex = 0;
            this.grpDbNummerSettings.Text = "Systemweite Einstellungen zur Erfassung von Bewegungsdaten (Getreidelieferungen, Getreideabrechnungen, Chargen)";
            // 
            // grpDbStammSettings
            // 
            this.grpDbStammSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDbStammSettings.Controls.Add(this.btnFirma);
            this.grpDbStammSettings.Controls.Add(this.btnKunden);
            this.grpDbStammSettings.Controls.Add(this.btnArtikel);
            this.grpDbStammSettings.Location = new System.Drawing.Point(14, 225);
            this.grpDbStammSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDbStammSettings.Name = "grpDbStammSettings";
            this.grpDbStammSettings.Size = new System.Drawing.Size(990, 159);
            this.grpDbStammSettings.TabIndex = 1;
            this.grpDbStammSettings.Text = "Systemweit gültige Stammdateneinstellungen";
            // 
            // grpUserSettings
            // 
            this.grpUserSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpUserSettings.Controls.Add(this.btnLogging);
            this.grpUserSettings.Controls.Add(this.btnReports);
            this.grpUserSettings.Controls.Add(this.btnExport);
            this.grpUserSettings.Controls.Add(this.btnWaage);
            this.grpUserSettings.Location = new System.Drawing.Point(14, 391);
            this.grpUserSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpUserSettings.Name = "grpUserSettings";
            this.grpUserSettings.Size = new System.Drawing.Size(990, 284);
            this.grpUserSettings.TabIndex = 2;
            this.grpUserSettings.Text = "Lokale Einstellung (gültig nur für  den derzeit angemeldeten Nutzer auf diesem Computer)";
            // 
            // btnLogging
            // 
            this.btnLogging.Appearance.Options.UseTextOptions = true;
            this.btnLogging.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnLogging.Image = ((System.Drawing.Image)(resources.GetObject("btnLogging.Image")));
            this.btnLogging.Location = new System.Drawing.Point(500, 46);
            this.btnLogging.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLogging.Name = "btnLogging";
            this.btnLogging.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem7.Text = "Einstellungen und Anzeige des Protokolls";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Lassen Sie sich hier die Protokolldatei anzeigen, und stellen Sie ein, welche Aktionen den Nutzers protokoliert werden sollen.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnLogging.SuperTip = superToolTip7;
            this.btnLogging.TabIndex = 2;
            this.btnLogging.Text = "Protokollierung";
            this.btnLogging.Click += new System.EventHandler(this.btnLogging_Click);
            // 
            // btnReports
            // 
            this.btnReports.Appearance.Options.UseTextOptions = true;
            this.btnReports.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnReports.Image = ((System.Drawing.Image)(resources.GetObject("btnReports.Image")));
            this.btnReports.Location = new System.Drawing.Point(257, 46);
            this.btnReports.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReports.Name = "btnReports";
            this.btnReports.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem8.Text = "Einstellungen für den Reportdruck";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Hier werden Seitenränder und optionale Grfiken für den oberen und unteren Seitenbereich definiert.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnReports.SuperTip = superToolTip8;
            this.btnReports.TabIndex = 1;
            this.btnReports.Text = "Reporteinstellungen";
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            // 
            // btnExport
            // 
            this.btnExport.Appearance.Options.UseTextOptions = true;
            this.btnExport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.Location = new System.Drawing.Point(16, 166);
            this.btnExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem9.Text = "Einstellungen Exportieren, Importieren und zurücksetzen";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Die Konfiguration des Waagenanschlusses und Einstellungen Spaltenbreiten und -reihenfolge können hier exportiert, importiert oder zurückgesetzt werden.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnExport.SuperTip = superToolTip9;
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Einstellungen exportieren und importieren";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnWaage
            // 
            this.btnWaage.Appearance.Options.UseTextOptions = true;
            this.btnWaage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWaage.Image = ((System.Drawing.Image)(resources.GetObject("btnWaage.Image")));
            this.btnWaage.Location = new System.Drawing.Point(16, 46);
            this.btnWaage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnWaage.Name = "btnWaage";
            this.btnWaage.Size = new System.Drawing.Size(223, 94);
            toolTipTitleItem10.Text = "Konfiguration der angeschlossen Waage";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Angaben zu Hersteller, Protokoll und Anschluss für die an diesem Computer angeschlossene Waage.";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnWaage.SuperTip = superToolTip10;
            this.btnWaage.TabIndex = 0;
            this.btnWaage.Text = "Verwiegung + Waagzetteldruck";
            this.btnWaage.Click += new System.EventHandler(this.btnWaage_Click);
            // 
            // frmDbSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 690);
            this.Controls.Add(this.grpUserSettings);
            this.Controls.Add(this.grpDbStammSettings);
            this.Controls.Add(this.grpDbNummerSettings);
            this.Controls.Add(this.btnClose);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmDbSettings";
            this.Text = "Einstellungen";
            ((System.ComponentModel.ISupportInitialize)(this.grpDbNummerSettings)).EndInit();
            this.grpDbNummerSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDbStammSettings)).EndInit();
            this.grpDbStammSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpUserSettings)).EndInit();
            this.grpUserSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton btnRgNr;
        private DevExpress.XtraEditors.SimpleButton btnFirma;
        private DevExpress.XtraEditors.SimpleButton btnWsNr;
        private DevExpress.XtraEditors.SimpleButton btnChNr;
        protected DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnKunden;
        private DevExpress.XtraEditors.SimpleButton btnArtikel;
        private DevExpress.XtraEditors.GroupControl grpDbNummerSettings;
        private DevExpress.XtraEditors.GroupControl grpDbStammSettings;
        private DevExpress.XtraEditors.GroupControl grpUserSettings;
        private DevExpress.XtraEditors.SimpleButton btnWaage;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnReports;
        private DevExpress.XtraEditors.SimpleButton btnLogging;
    }
}
