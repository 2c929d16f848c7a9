/*
 * Shows a purchase statistic as a grid of grouped sums with a share column, plus a 3D pie chart
 * bound to the same DataTable. OnLoad builds the four-column table, puts the default business-year
 * range into the long-lived wizard and runs the first load. After that, the quick-select box, the
 * wizard in New, the sort radio group and RefreshData each set dates or settings and then call
 * LoadGrid followed by PopulatePie. LoadGrid fills the grid from one grouped SQL query over
 * settled weighing slips, and PopulatePie binds a fresh pie series to the grid's table. The wizard
 * holds the shared filter state, while Column0DataFormatString and the sort radio value shape the
 * labels and the ordering.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraGrid;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Base;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Getreideaufkauf.Forms;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
    /// <summary>
    /// Builds on the grid base form by overriding its New, RefreshData, OnPrint and OnLoad hooks;
    /// InitializeComponent hides Edit, Delete, Copy and the search panel.
    /// </summary>
    public class frmStatistikAufkauf : frmBaseXGrid
    {
        private System.ComponentModel.IContainer components;		

		/// <summary>
		/// Chart that PopulatePie clears and refills, and that OnPrint exports as the report image.
		/// </summary>
		private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.XtraEditors.LabelControl lblStatistikInfo;

        /// <summary>
        /// Used to create queries, to look up articles and customers, to supply the business-year
        /// bounds GJahrStart, GJahrEnde and CompareGJahr, and to pass to the report.
        /// </summary>
        private Database.Instance dbInstance;
        /// <summary>
        /// Holds ArtikelId, KundeId, DatumVon, DatumBis, FallEA, Lager and Aufkauf; every LoadGrid
        /// call except the first one in OnLoad takes all its arguments from here.
        /// </summary>
        private frmWizardStatistik frmWizard;

        private Panel panelQuickSelect;
        private Label lblQuickSelect;
        private ComboBox cboxQuickSelect;
        /// <summary>
        /// Unit text for the current statistic: kg for quantity and € for the two value statistics;
        /// LoadGrid sets it on each load.
        /// </summary>
        private string einheit = "kg";

        /// <summary>
        /// Composite format for column 0, where {0} is the number and {1} is the name; the default
        /// matches the radio group's starting value, sort by number.
        /// </summary>
        private string Column0DataFormatString = "{0} - {1}";

        /// <summary>
        /// The values follow the order of the combo box items, so SelectedIndex casts directly, for
        /// example 6 is "anderes Datum..." and 7 is "anderer Zeitraum...".
        /// </summary>
        private enum QuickSelect { Today = 0, Yesterday, ThisWeek, LastWeek, ThisYear, LastYear, OtherDate,Wizard }

        #region Dispose & InitializeComponent
        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer layout: the grid sits on the left, the chart on the right with the sort radio
        /// group below it, and the radio group starts at value 2, so the first load sorts by
        /// number.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.labelSortOrder = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupSortOrder = new DevExpress.XtraEditors.RadioGroup();
            this.lblStatistikInfo = new DevExpress.XtraEditors.LabelControl();
            this.panelQuickSelect = new System.Windows.Forms.Panel();
            this.cboxQuickSelect = new System.Windows.Forms.ComboBox();
            this.lblQuickSelect = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
            this.panelNewEditDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSortOrder.Properties)).BeginInit();
            this.panelQuickSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnNew
            // 
            toolTipTitleItem1.Text = "Neue Statistik";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Erstellt eine neue Statistik mit geänderten Vorgaben.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnNew.SuperTip = superToolTip1;
            // 
            // btnEdit
            // 
            this.btnEdit.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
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
            this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelGrid.Location = new System.Drawing.Point(12, 59);
            this.panelGrid.Size = new System.Drawing.Size(306, 219);
            this.panelGrid.TabIndex = 5;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.TabIndex = 3;
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Visible = false;
            // 
            // chartControl
            // 
            this.chartControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            simpleDiagram3D1.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            simpleDiagram3D1.RuntimeRotation = true;
            this.chartControl.Diagram = simpleDiagram3D1;
            this.chartControl.Location = new System.Drawing.Point(324, 59);
            this.chartControl.Name = "chartControl";
            series1.Name = "Series 1";
            series1.View = pie3DSeriesView1;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pieSeriesView1.RuntimeExploding = false;
            this.chartControl.SeriesTemplate.View = pieSeriesView1;
            this.chartControl.Size = new System.Drawing.Size(328, 192);
            this.chartControl.TabIndex = 6;
            // 
            // labelSortOrder
            // 
            this.labelSortOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSortOrder.Location = new System.Drawing.Point(324, 257);
            this.labelSortOrder.Name = "labelSortOrder";
            this.labelSortOrder.Size = new System.Drawing.Size(116, 13);
            this.labelSortOrder.TabIndex = 13;
            this.labelSortOrder.Text = "Sortierung nach Artikel :";
            // 
            // radioGroupSortOrder
            // 
            this.radioGroupSortOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioGroupSortOrder.EditValue = 2;
            this.radioGroupSortOrder.Location = new System.Drawing.Point(446, 251);
            this.radioGroupSortOrder.Name = "radioGroupSortOrder";
            this.radioGroupSortOrder.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupSortOrder.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.radioGroupSortOrder.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupSortOrder.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupSortOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupSortOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "- nummer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "- name"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "- menge/-wert")});
            this.radioGroupSortOrder.Size = new System.Drawing.Size(206, 27);
            this.radioGroupSortOrder.TabIndex = 12;
            this.radioGroupSortOrder.SelectedIndexChanged += new System.EventHandler(this.radioGroupSortOrder_SelectedIndexChanged);
            // 
            // lblStatistikInfo
            // 
            this.lblStatistikInfo.Location = new System.Drawing.Point(15, 42);
            this.lblStatistikInfo.Name = "lblStatistikInfo";
            this.lblStatistikInfo.Size = new System.Drawing.Size(267, 13);
            this.lblStatistikInfo.TabIndex = 4;
            this.lblStatistikInfo.Text = "Übersicht aller Anlieferungen im aktuellen Geschäftsjahr";
            // 
            // panelQuickSelect
            // 
            this.panelQuickSelect.Controls.Add(this.cboxQuickSelect);
            this.panelQuickSelect.Controls.Add(this.lblQuickSelect);
            this.panelQuickSelect.Location = new System.Drawing.Point(12, 11);
            this.panelQuickSelect.Name = "panelQuickSelect";
            this.panelQuickSelect.Size = new System.Drawing.Size(200, 25);
            this.panelQuickSelect.TabIndex = 7;
            // 
            // cboxQuickSelect
            // 
            this.cboxQuickSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxQuickSelect.FormattingEnabled = true;
            this.cboxQuickSelect.Items.AddRange(new object[] {
            "Heute",
            "Gestern",
            "Diese Woche",
            "Letzte Woche",
            "Gesamtes Jahr",
            "Letztes Jahr",
            "anderes Datum...",
            "anderer Zeitraum... "});
            this.cboxQuickSelect.Location = new System.Drawing.Point(88, 1);
            this.cboxQuickSelect.Name = "cboxQuickSelect";
            this.cboxQuickSelect.Size = new System.Drawing.Size(109, 21);
            this.cboxQuickSelect.TabIndex = 1;
            this.cboxQuickSelect.SelectedIndexChanged += new System.EventHandler(this.cboxQuickSelect_SelectedIndexChanged);
            // 
            // lblQuickSelect
            // 
            this.lblQuickSelect.AutoSize = true;
            this.lblQuickSelect.Location = new System.Drawing.Point(3, 3);
            this.lblQuickSelect.Name = "lblQuickSelect";
            this.lblQuickSelect.Size = new System.Drawing.Size(79, 13);
            this.lblQuickSelect.TabIndex = 0;
            this.lblQuickSelect.Text = "Schnellauswahl";
            // 
            // frmStatistikAufkauf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 281);
            this.Controls.Add(this.labelSortOrder);
            this.Controls.Add(this.radioGroupSortOrder);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.lblStatistikInfo);
            this.Controls.Add(this.panelQuickSelect);
            this.Name = "frmStatistikAufkauf";
            this.Text = "Aufkauf-Statistik";
            this.Controls.SetChildIndex(this.panelSearch, 0);
            this.Controls.SetChildIndex(this.panelQuickSelect, 0);
            this.Controls.SetChildIndex(this.lblStatistikInfo, 0);
            this.Controls.SetChildIndex(this.chartControl, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.panelGrid, 0);
            this.Controls.SetChildIndex(this.panelNewEditDel, 0);
            this.Controls.SetChildIndex(this.grpFunktionen, 0);
            this.Controls.SetChildIndex(this.radioGroupSortOrder, 0);
            this.Controls.SetChildIndex(this.labelSortOrder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
            this.panelNewEditDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.panelQuickSelect.ResumeLayout(false);
            this.panelQuickSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSortOrder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Keeps the database instance for queries, lookups and the printed report.
        /// </summary>
        public frmStatistikAufkauf(Database.Instance dbInstance)
            : base()
        {
            this.dbInstance = dbInstance;
            // The wizard lives as long as the form. Its dates and filters are the current criteria
            // that every reload reads back.
            frmWizard = new frmWizardStatistik(this.dbInstance, StatistikTyp.Aufkauf);
            InitializeComponent();
        }

        /// <summary>
        /// Opens the wizard modally. On OK it reloads with all wizard criteria and redraws the pie;
        /// on cancel the grid and chart stay as they are. The DateTime casts expect both dates to
        /// be set when the wizard returns OK.
        /// </summary>
        protected override void New()
        {
            if (frmWizard.ShowDialog(this) == DialogResult.OK)
            {
                // The quick select is cleared because the wizard range matches none of the
                // presets.
                cboxQuickSelect.SelectedIndex = -1;
                LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.FallEA, frmWizard.Lager, frmWizard.Aufkauf);
                PopulatePie();
            }
        }

        /// <summary>
        /// Renders the chart to JPEG bytes and builds the report from the info label, the bound
        /// DataTable and the two value captions. It then shows either a preview inside the MDI
        /// parent or a print dialog, and runs the base handler last.
        /// </summary>
        protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
        {
            byte[] imageBytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                this.chartControl.ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                // GetBuffer returns the whole internal buffer, which can be longer than the
                // written image data.
                imageBytes = ms.GetBuffer();
            }

            // The report receives captions from columns 1 and 2, so LoadGrid must already have set
            // the unit caption for the current statistic.
            rptStatistik myReport = new rptStatistik(dbInstance, lblStatistikInfo.Text, gridData.DataSource, imageBytes, gridViewList.Columns[1].Caption, gridViewList.Columns[2].Caption);
            if (preview)
                PELVIVEL.Base.Reporting.frmPreview.Preview(this.MdiParent, myReport);
            else
                PELVIVEL.Base.Reporting.frmPreview.PrintDialog(myReport);
            base.OnPrint(preview, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Column order matters: LoadGrid writes by index (0 NAME, 1 WERT, 2 PROZENT, 3
            // WERT_ABS), and PopulatePie binds to NAME and WERT_ABS by name.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("NAME", typeof(String)));
            dt.Columns.Add(new DataColumn("WERT", typeof(Decimal)));
            dt.Columns.Add(new DataColumn("PROZENT", typeof(Decimal)));
            dt.Columns.Add(new DataColumn("WERT_ABS", typeof(Decimal)));
            // The empty table is bound first so that PopulateColumns creates one grid column per
            // DataColumn, in the same order.
            gridData.DataSource = dt;

            gridViewList.PopulateColumns();
            gridViewList.Columns[0].Caption = "Artikel";
            gridViewList.Columns[1].Caption = "Menge [kg]";
            gridViewList.Columns[1].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[1].DisplayFormat.FormatString = "{0:#,#0}";
            gridViewList.Columns[2].Caption = "[%]";
            // WERT_ABS stays hidden because only the pie reads it.
            gridViewList.Columns[3].Visible = false;
            // The columns are set up before base.OnLoad runs; the footer sum is set up after it.
            base.OnLoad(e);

            // The footer sums column 1, the displayed amount, so the total follows the sign flip
            // used for negative entry/exit cases.
            gridViewList.Columns[1].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewList.OptionsView.ShowFooter = true;

            frmWizard.DatumVon = dbInstance.GJahrStart;
            // By default the range is the current business year up to today, or the full year when
            // today lies outside that business year.
            frmWizard.DatumBis = dbInstance.CompareGJahr(DateTime.Today) == 0
                ? DateTime.Today
                : dbInstance.GJahrEnde;
            // The first load has no article or customer filter, entry/exit case 1, all storage
            // locations, and quantity.
            LoadGrid(DBNull.Value, DBNull.Value, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, 1, 0, StatistikAufkauf.Menge);
            PopulatePie();
        }

        /// <summary>
        /// Clears the grid and sets captions, unit and info text for the chosen statistic. It then
        /// runs one grouped query and adds one grid row per group with its share of the positive
        /// total. art and kunde are ids, or DBNull for all; ea 0 means no entry/exit filter; lager
        /// 0 or less means all storage locations.
        /// </summary>
        protected void LoadGrid(object art, object kunde, DateTime von, DateTime bis, int ea, int lager, StatistikAufkauf statistik)
        {
            // Old rows are deleted through the view, so the same DataTable stays bound to the grid
            // and to the pie series.
            UnselectAllRows();
            while (gridViewList.DataRowCount > 0)
                gridViewList.DeleteRow(0);

            String sqlWert = String.Empty;
            // Exactly one of the three branches sets sqlWert. For any other StatistikAufkauf value
            // it stays empty, and SUM() becomes invalid SQL.
            if (statistik == StatistikAufkauf.Menge)
            {
                lblStatistikInfo.Text = "Menge ";
                gridViewList.Columns[1].Caption = "Menge [kg]";
                // Quantity is net weight minus returned weight, with missing values counted as 0;
                // for example 1000 net and 50 returned give 950.
                sqlWert = "NVL(WS_GW_NETTO,0)-NVL(WS_GW_RETOUR,0)";
                einheit = "kg";
                // Item index 2 is the "menge/-wert" radio entry; its label follows the unit being
                // shown.
                radioGroupSortOrder.Properties.Items[2].Description = "- menge";
            }

            if (statistik == StatistikAufkauf.Warenwert)
            {
                lblStatistikInfo.Text = "Abgerechneter Warenwert ";
                gridViewList.Columns[1].Caption = "Wert [€]";
                // Both value statistics read their amount from the settlement row that the query
                // joins, so each counted settlement adds its own amount.
                sqlWert = "NVL(MAP_ABRECH.ABR_BETRAG_WARE,0)";
                einheit = "€";
                radioGroupSortOrder.Properties.Items[2].Description = "- wert";
            }

            if (statistik == StatistikAufkauf.Rechnungswert)
            {
                lblStatistikInfo.Text = "Rechnungswert (netto) ";
                gridViewList.Columns[1].Caption = "Wert [€]";
                sqlWert = "NVL(MAP_ABRECH.ABR_NETTO,0)";
                einheit = "€";
                radioGroupSortOrder.Properties.Items[2].Description = "- wert";
            }

            // The info line is built step by step: statistic, article, customer and period here,
            // then storage location further down, each shown as "<alle>" when no filter is set.
            lblStatistikInfo.Text += " für Artikel: ";
            if (art != null && art != DBNull.Value)
            {
                // A lookup that returns no row or several rows shows "<Fehler>". Otherwise column
                // 1 is shown, and column 2 is appended after " - " only when it is not null; the
                // customer lookup below follows the same rule.
                DataTable artikel = ARTIKEL.Select(dbInstance, art);
                if (artikel.Rows.Count == 1)
                {
                    lblStatistikInfo.Text += artikel.Rows[0][1].ToString();
                    if (artikel.Rows[0][2] != DBNull.Value)
                        lblStatistikInfo.Text += " - " + artikel.Rows[0][2].ToString();
                }
                else lblStatistikInfo.Text += "<Fehler>";
            }
            else lblStatistikInfo.Text += "<alle>";

            lblStatistikInfo.Text += ", Kunde: ";
            if (kunde != null && kunde != DBNull.Value)
            {
                DataTable kd = KUNDE.Select(dbInstance, kunde);
                if (kd.Rows.Count == 1)
                {
                    lblStatistikInfo.Text += kd.Rows[0][1].ToString();
                    if (kd.Rows[0][2] != DBNull.Value)
                        lblStatistikInfo.Text += " - " + kd.Rows[0][2].ToString();
                }
                else lblStatistikInfo.Text += "<Fehler>";
            }
            else lblStatistikInfo.Text += "<alle>";

            // Both dates use the short date pattern of the current culture.
            lblStatistikInfo.Text += ", Abrechnungszeitraum: " + von.ToString("d") + " - " + bis.ToString("d");

            ISQLQuery q = dbInstance.CreateQuery();

            // Für die Auswertung ist das Datum der Gutschrift (Rechnung) maßgebend.
            // Mehrfach abgerechnete Wiegescheine werden nur mit ihrer ersten gültigen Abrechnung gezählt.

            string baseSQL;
            string sortSQL = String.Empty;

            // Grouping is by customer only when an article is chosen and no customer is. Every
            // other combination groups by article.
            if (art != null && art != DBNull.Value && (kunde == null || kunde == DBNull.Value))
            {   // Statistik bzgl. Artikel ohne Kunde
                // Per-customer mode: column 0 and the sort label now refer to customers, and each
                // group is one customer's total for the chosen article.
                gridViewList.Columns[0].Caption = "Kunde";
                labelSortOrder.Text = "Sortierung nach Kunden :";

                // Only invoices with a number that are not cancelled count, and the date filter
                // uses the invoice date. NOT EXISTS keeps just the lowest ABR_ID of such
                // settlements per weighing slip, so a slip billed more than once is counted one
                // time.
                baseSQL = @"SELECT MAP_WIEGESTR.KD_ID AS ID, MAP_KUNDE.KD_NR AS NR, MAP_KUNDE.KD_NAME AS NAME, SUM(" + sqlWert +
                    @") AS WERT FROM MAP_WIEGESTR INNER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID " +
                    @"INNER JOIN MAP_ABRECH ON MAP_WIEGESTR.WS_ID = MAP_ABRECH.WS_ID " +
                    @"INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
                    @"WHERE MAP_RECH.RG_DATUM >= :VON AND MAP_RECH.RG_DATUM <= :BIS " +
                    @"AND MAP_RECH.RG_STORNO_DT IS NULL AND NOT MAP_RECH.RG_NR IS NULL " +
                    @"AND NOT EXISTS (SELECT PREV_ABRECH.ABR_ID FROM MAP_ABRECH AS PREV_ABRECH " +
                    @"INNER JOIN MAP_RECH AS PREV_RECH ON PREV_ABRECH.RG_ID = PREV_RECH.RG_ID " +
                    @"WHERE NOT PREV_RECH.RG_NR IS NULL AND PREV_RECH.RG_STORNO_DT IS NULL " +
                    @"AND MAP_ABRECH.WS_ID = PREV_ABRECH.WS_ID AND PREV_ABRECH.ABR_ID < MAP_ABRECH.ABR_ID) ";

                // The id is part of GROUP BY, so two customers with the same number and name still
                // form separate groups.
                sortSQL = @"GROUP BY MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_WIEGESTR.KD_ID ";

            } else {	// Statistik bzgl. Artikel mit oder ohne Kunde
                gridViewList.Columns[0].Caption = "Artikel";
                labelSortOrder.Text = "Sortierung nach Artikel :";

                baseSQL = @"SELECT MAP_WIEGESTR.ART_ID AS ID, MAP_ARTIKEL.ART_NR AS NR, MAP_ARTIKEL.ART_NAME AS NAME, SUM(" + sqlWert +
                    @") AS WERT FROM MAP_WIEGESTR INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                    @"INNER JOIN MAP_ABRECH ON MAP_WIEGESTR.WS_ID = MAP_ABRECH.WS_ID " +
                    @"INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
                    @"WHERE MAP_RECH.RG_DATUM >= :VON AND MAP_RECH.RG_DATUM <= :BIS " +
                    @"AND MAP_RECH.RG_STORNO_DT IS NULL AND NOT MAP_RECH.RG_NR IS NULL " +
                    @"AND NOT EXISTS (SELECT PREV_ABRECH.ABR_ID FROM MAP_ABRECH AS PREV_ABRECH " +
                    @"INNER JOIN MAP_RECH AS PREV_RECH ON PREV_ABRECH.RG_ID = PREV_RECH.RG_ID " +
                    @"WHERE NOT PREV_RECH.RG_NR IS NULL AND PREV_RECH.RG_STORNO_DT IS NULL " +
                    @"AND MAP_ABRECH.WS_ID = PREV_ABRECH.WS_ID AND PREV_ABRECH.ABR_ID < MAP_ABRECH.ABR_ID) ";

                // With both an article and a customer chosen, the article filter below leaves at
                // most one article group.
                sortSQL = @"GROUP BY MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_WIEGESTR.ART_ID ";
            }

            // VON and BIS are always bound; the other parameters are bound only when their filter
            // text is appended.
            q.SetParam("VON", von);
            q.SetParam("BIS", bis);

            // Any non-zero case, positive or negative, limits WS_EA to exactly that value.
            if (ea != 0)
            {
                baseSQL += " AND MAP_WIEGESTR.WS_EA = :EA ";
                q.SetParam("EA", ea);
            }
            if (art != null && art != DBNull.Value)
            {
                baseSQL += " AND MAP_WIEGESTR.ART_ID = :ART_ID ";
                q.SetParam("ART_ID", art);
            }
            if (kunde != null && kunde != DBNull.Value)
            {
                baseSQL += " AND MAP_WIEGESTR.KD_ID = :KD_ID ";
                q.SetParam("KD_ID", kunde);
            }

            lblStatistikInfo.Text += ", Lager: ";
            // Storage filtering and its label text depend on the same test, so the info line
            // always matches the query.
            if (lager > 0)
            {
                lblStatistikInfo.Text += lager.ToString();
                baseSQL += " AND MAP_WIEGESTR.WS_LAGER = :LAGER ";
                q.SetParam("LAGER", lager);
            }
            else
            {
                lblStatistikInfo.Text += "<alle>";
            }

            baseSQL += sortSQL;
            int SQLsortOrder = SortOrder;
            // The values 2, 3 and 4 match the RadioGroupItem values set in InitializeComponent.
            // Any other value leaves the result in database order.
            switch (SQLsortOrder)
            {
                case 2: baseSQL += "ORDER BY NR"; break;
                case 3: baseSQL += "ORDER BY NAME"; break;
                case 4: baseSQL += "ORDER BY WERT DESC"; break;
                default: break;
            }

            // The grid sort mirrors ORDER BY, so a value sort shows in the grid as a descending
            // sort on column 1 instead of an ascending sort on column 0.
            gridViewList.Columns[0].SortOrder = SQLsortOrder == 4 ? DevExpress.Data.ColumnSortOrder.None : DevExpress.Data.ColumnSortOrder.Ascending;
            gridViewList.Columns[1].SortOrder = SQLsortOrder == 4 ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.None;
            gridViewList.Columns[2].SortOrder = DevExpress.Data.ColumnSortOrder.None;

            // The statement is baseSQL + GROUP BY + ORDER BY; every filter must be appended before
            // sortSQL at line 482, since a WHERE fragment after GROUP BY is invalid SQL.
            q.ExecuteCommand(baseSQL);

            // Negative sums are left out of the total so shares are measured against positive
            // values only; such rows still appear in the grid with a share of 0. Example: sums
            // 300, 100 and -50 give wertSum 400 and shares 75.00, 25.00 and 0.
            Decimal wertSum = 0;
            for (int i = 0; i < q.GetRowCount(); i++)
            {
                // Index 3 is WERT in the SELECT list (ID, NR, NAME, WERT); indexes 1 and 2 are the
                // number and the name used for column 0.
                Decimal wert = Convert.ToDecimal(q[i, 3]);
                if (wert >= 0)
                    wertSum += wert;
            }

            // With no positive total the grid stays empty and the method returns early, so the pie
            // gets no points and no division by zero can happen below.
            if (wertSum <= 0)
                return;

            // The second pass writes one grid row per query row, including zero and negative sums,
            // in the order ORDER BY produced.
            for (int i = 0; i < q.GetRowCount(); i++)
            {
                Decimal wert = Convert.ToDecimal(q[i, 3]);
                Decimal prozent = 0;
                if (wert > 0)
                {
                    // Two decimals, rounded half away from zero, for example 1 * 100 / 3 = 33.33.
                    // Rounded shares need not add up to exactly 100.
                    prozent = wertSum > 0 ? Decimal.Round(wert * (Decimal)100 / wertSum, 2, MidpointRounding.AwayFromZero) : 100;
                }
                gridViewList.AddNewRow();
                // AddNewRow focuses the new row, so the focused handle is the row that was just
                // created and is filled in here.
                DataRow dr = gridViewList.GetDataRow(gridViewList.FocusedRowHandle);
                // Column0DataFormatString is chosen by the sort radio group: {0} is the number and
                // {1} is the name.
                dr[0] = String.Format(Column0DataFormatString, q[i, 1].ToString(), q[i, 2].ToString());
                // A negative entry/exit case flips the sign of the displayed amount only. WERT_ABS
                // keeps the raw sum, and that column is what the pie reads.
                dr[1] = ea < 0 ? wert * -1 : wert;
                dr[2] = prozent;
                dr[3] = wert;
                // UpdateCurrentRow commits the new row to the bound DataTable before the next
                // AddNewRow starts another one.
                gridViewList.SelectRow(gridViewList.FocusedRowHandle);
                gridViewList.UpdateCurrentRow();
            }
        }

        /// <summary>
        /// Current radio value, which is 2, 3 or 4 as set up in InitializeComponent; LoadGrid reads
        /// it on every load to choose ORDER BY and the grid sort.
        /// </summary>
        protected int SortOrder
        {
            get { return (int)radioGroupSortOrder.EditValue; }
        }

        /// <summary>
        /// Binds a new 3D pie to the grid's DataTable, with NAME as the slice label and WERT_ABS as
        /// the slice size, so it shows the rows LoadGrid just wrote.
        /// </summary>
        protected void PopulatePie()
        {
            // Series are rebuilt on every load, so the pie replaces any earlier series rather than
            // adding to it.
            while (chartControl.Series.Count > 0)
                this.chartControl.Series.RemoveAt(0);

            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series("Series1", DevExpress.XtraCharts.ViewType.Pie3D);
            this.chartControl.Series.Add(series1);

            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            series1.ArgumentDataMember = "NAME";
            series1.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series1.DataSource = gridData.DataSource;
            series1.ValueDataMembers.AddRange(new string[] { "WERT_ABS" });
            ((DevExpress.XtraCharts.PieSeriesLabel)series1.Label).Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
            ((DevExpress.XtraCharts.PiePointOptions)series1.PointOptions).PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            // Labels show the absolute WERT_ABS values, not chart percentages.
            ((DevExpress.XtraCharts.PiePointOptions)series1.PointOptions).PercentOptions.ValueAsPercent = false;
            series1.ShowInLegend = true;
        }

        /// <summary>
        /// Adds a 3D bar series bound the same way as the pie, to NAME and WERT_ABS. Unlike
        /// PopulatePie, it removes no existing series first, so the new series is added next to any
        /// already present.
        /// </summary>
        protected void PopulateBar()
        {
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series("Series1", DevExpress.XtraCharts.ViewType.ManhattanBar);
            this.chartControl.Series.Add(series1);

            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            series1.ArgumentDataMember = "NAME";
            series1.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series1.DataSource = gridData.DataSource;
            series1.ValueDataMembers.AddRange(new string[] { "WERT_ABS" });
        }

        private void cboxQuickSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user changes are handled. Setting SelectedIndex in code, such as -1 after the
            // wizard, fires this event without focus and triggers nothing here.
            if (!cboxQuickSelect.Focused)
                return;

            // Set only by presets that change the dates; the reload then uses every other wizard
            // criterion unchanged.
            bool update = false;
            switch (cboxQuickSelect.SelectedIndex)
            {
                case (int)QuickSelect.Today:
                    frmWizard.DatumVon = DateTime.Today;
                    frmWizard.DatumBis = DateTime.Today;
                    update = true;
                    break;
                case (int)QuickSelect.Yesterday:
                    frmWizard.DatumVon = DateTime.Today.AddDays(-1);
                    frmWizard.DatumBis = DateTime.Today.AddDays(-1);
                    update = true;
                    break;
                case (int)QuickSelect.OtherDate:
                    frmDateSelect frm = new frmDateSelect();
                    frm.Datum = frmWizard.DatumVon;
                    // The picker starts at the current DatumVon; a cancelled dialog or an empty
                    // date leaves the dates and the grid unchanged.
                    if (frm.ShowDialog(this) == DialogResult.OK && frm.Datum != null && frm.Datum != DBNull.Value)
                    {
                        frmWizard.DatumVon = (DateTime)frm.Datum;
                        frmWizard.DatumBis = (DateTime)frm.Datum;
                        update = true;
                        // Reset, because a single picked date matches no preset and the entry must
                        // be selectable again.
                        cboxQuickSelect.SelectedIndex = -1;
                    }
                    break;
                case (int)QuickSelect.ThisWeek:
                    {
                        DateTime monday = DateTime.Today;
                        // Steps back to Monday, so a week always runs Monday to Sunday, even when
                        // today is Sunday.
                        for (; monday.DayOfWeek != DayOfWeek.Monday; monday = monday.AddDays(-1)) ;
                        // For a Wednesday, the loop steps back two days to Monday, and DatumBis
                        // becomes the Sunday four days after today, which can lie in the future.
                        frmWizard.DatumVon = monday;
                        frmWizard.DatumBis = monday.AddDays(6);
                        update = true;
                    }
                    break;
                case (int)QuickSelect.LastWeek:
                    {
                        DateTime monday = DateTime.Today;
                        for (; monday.DayOfWeek != DayOfWeek.Monday; monday = monday.AddDays(-1)) ;
                        // Seven days before this week's Monday is the previous Monday, so the
                        // range ends on the Sunday just before this week.
                        monday = monday.AddDays(-7);
                        frmWizard.DatumVon = monday;
                        frmWizard.DatumBis = monday.AddDays(6);
                        update = true;
                    }
                    break;
                case (int)QuickSelect.ThisYear:
                    // Same default range as OnLoad: from the business-year start up to today, or
                    // up to the year end when today falls outside it.
                    frmWizard.DatumVon = dbInstance.GJahrStart;
                    frmWizard.DatumBis = dbInstance.CompareGJahr(DateTime.Today) == 0
                        ? DateTime.Today
                        : dbInstance.GJahrEnde;
                    update = true;
                    break;
                case (int)QuickSelect.LastYear:
                    // The previous year is the current business year shifted back one calendar
                    // year.
                    frmWizard.DatumVon = dbInstance.GJahrStart.AddYears(-1);
                    // AddYears moves a 29 February to 28 February, so a range on a leap day shifts
                    // to the nearest valid date.
                    frmWizard.DatumBis = dbInstance.GJahrEnde.AddYears(-1);
                    update = true;
                    break;
                case (int)QuickSelect.Wizard:
                    // New reloads by itself when the wizard returns OK, so update stays false here
                    // and the grid is not loaded twice.
                    New();
                    break;
                default:
                    break;
            }
            if (update)
            {
                LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.FallEA, frmWizard.Lager, frmWizard.Aufkauf);
                PopulatePie();
            }
        }

        /// <summary>
        /// Reloads with the current wizard criteria, redraws the pie, and only then lets the base
        /// form run its own refresh.
        /// </summary>
        protected override void RefreshData()
        {
            // A reload is skipped until both dates are set.
            if (frmWizard.DatumVon != null && frmWizard.DatumBis != null)
            {
                LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.FallEA, frmWizard.Lager, frmWizard.Aufkauf);
                PopulatePie();
                base.RefreshData();
            }
        }
        private DevExpress.XtraEditors.LabelControl labelSortOrder;
        private DevExpress.XtraEditors.RadioGroup radioGroupSortOrder;

        private void radioGroupSortOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 and 1 ("nummer" and "name") decide the label order; index 2 keeps the
            // current format.
            if (radioGroupSortOrder.SelectedIndex == 0)
            {
                Column0DataFormatString = "{0} - {1}";
            }
            if (radioGroupSortOrder.SelectedIndex == 1)
            {
                // The name comes first with the number in brackets; for example number 100 and
                // name A give "A (100)" instead of "100 - A".
                Column0DataFormatString = "{1} ({0})";
            }
            // A full reload is needed because column 0 text is formatted when each row is written,
            // and SortOrder is read again for the new ORDER BY.
            RefreshData();
        }
	}
}
