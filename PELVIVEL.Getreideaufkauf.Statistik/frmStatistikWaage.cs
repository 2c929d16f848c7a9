/*
 * Shows the net weighed quantities from MAP_WAAGE grouped by WG_FALL for a date range, optionally
 * narrowed to one article, customer and Lager, as a grid plus a 3D pie chart. The filter values
 * live in the frmWizardStatistik instance, which acts as the form's shared state. The wizard
 * dialog, the quick-select combo, OnLoad and RefreshData each set or read that state and then call
 * LoadGrid followed by PopulatePie. Grid and chart are bound to the same four-column DataTable
 * built in OnLoad. Printing exports the chart as JPEG and hands it with the grid data to
 * rptStatistik.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using System.IO;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Getreideaufkauf.Forms;


namespace PELVIVEL.Getreideaufkauf.Statistik
{
	public class frmStatistikWaage : frmBaseXGrid
	{
		#region constructor stuff
	
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraCharts.ChartControl chartControl;
		private DevExpress.XtraEditors.LabelControl lblStatistikInfo;
		private System.Windows.Forms.Panel panelQuickSelect;
		private System.Windows.Forms.Label lblQuickSelect;
		private System.Windows.Forms.ComboBox cboxQuickSelect;
		private Database.Instance dbInstance;
		/// <summary>
		/// Created once in the constructor and kept for the form's lifetime, so dates, article,
		/// customer and Lager persist between wizard openings and quick selections.
		/// </summary>
		private frmWizardStatistik frmWizard;


		public frmStatistikWaage(Database.Instance dbInstance)
		{
			//
			// Required for Windows Form Designer support
			//
			this.dbInstance = dbInstance;

			// The wizard is only constructed here; its dates are set later in OnLoad, before the
			// first LoadGrid call reads them.
			frmWizard = new frmWizardStatistik(this.dbInstance, StatistikTyp.Waage);

			InitializeComponent();
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region write to list
		protected override void New()
		{
			if (frmWizard.ShowDialog(this) == DialogResult.OK)
			{
				// Clears the quick-select so it no longer shows a range that the wizard has
				// replaced. Setting -1 raises SelectedIndexChanged, but no QuickSelect case
				// matches -1, so nothing reloads twice.
				cboxQuickSelect.SelectedIndex = -1;
				LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.Lager);
				PopulatePie();
			}
		}
		#endregion

		#region print list
		protected override void OnPrint(bool preview, PELVIVEL.Base.Forms.XGridPrintRowsEventArgs e)
		{
			byte[] chartImage = null;
				
			using (MemoryStream ms = new MemoryStream())
			{
				chartControl.ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
				chartImage = ms.GetBuffer();
			}

			// Passes the header text, the bound DataTable, the chart image and the captions of
			// columns 1 and 2 (quantity and percent); this depends on the column order set in
			// OnLoad.
			rptStatistik rpt = new rptStatistik(dbInstance, lblStatistikInfo.Text, 
				this.gridData.DataSource, chartImage, 
				gridViewList.Columns[1].Caption, gridViewList.Columns[2].Caption);
            
			if (preview)
			{
				frmPreview.Preview(this.MdiParent, rpt);
			}
			else
			{
				frmPreview.PrintDialog(rpt);
			}

			// call base (just in case...)
			base.OnPrint(preview, e);
		}
		#endregion

		#region Load and Save


		/// <summary>
		/// Builds the DataTable shared by grid and chart. NAME holds the case label, WERT the
		/// signed quantity, PROZENT the share and WERT_ABS the unsigned quantity used by the pie.
		/// LoadGrid fills these columns by index, so their order must not change.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{

			// setup data source
			DataTable dataTab = new DataTable();
			dataTab.Columns.Add(new DataColumn("NAME", typeof(string)));
			dataTab.Columns.Add(new DataColumn("WERT", typeof(decimal)));
			dataTab.Columns.Add(new DataColumn("PROZENT", typeof(decimal)));
			dataTab.Columns.Add(new DataColumn("WERT_ABS", typeof(decimal)));
			gridData.DataSource = dataTab;
			gridViewList.PopulateColumns();
			gridViewList.Columns[0].Caption = "Geschäftsfall";
			gridViewList.Columns[1].Caption = "Menge [kg]";
			this.gridViewList.Columns[1].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridViewList.Columns[1].DisplayFormat.FormatString = "{0:#,#0}";
			gridViewList.Columns[2].Caption = "[%]";
			gridViewList.Columns[3].Visible = false;

			base.OnLoad (e);

			// summary setup must be done after columns have been populated though,
			// otherwise no elements would be available in columns
			gridViewList.Columns[1].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			gridViewList.Columns[1].SummaryItem.DisplayFormat = "{0:#,#0}";
			gridViewList.OptionsView.ShowFooter = true;

			// setup wizard dates so that at first start
			// wizard shows current business year
			frmWizard.DatumVon = dbInstance.GJahrStart;
			// The range ends today when CompareGJahr reports 0 for today, and otherwise at the end
			// of the business year.
			frmWizard.DatumBis = dbInstance.CompareGJahr(DateTime.Today) == 0 ? DateTime.Today : dbInstance.GJahrEnde;
			// DBNull for article and customer and a Lager of 0 mean "no filter" in LoadGrid.
			LoadGrid(DBNull.Value, DBNull.Value, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, 0);
			PopulatePie();
		}

		/// <summary>
		/// Clears the grid, writes the filter description into the header label, runs one grouped
		/// query, and adds one row per case. If the weight total is not positive, it returns after
		/// clearing, so the grid stays empty but the header still shows the filter.
		/// </summary>
		protected void LoadGrid(object art, object kunde, DateTime von, DateTime bis, int lager)
		{

			UnselectAllRows();

			// delete all existing list rows
			while (gridViewList.DataRowCount > 0)
			{
				// Always deletes row 0 until none remain, because deleting shifts the remaining
				// rows up.
				gridViewList.DeleteRow(0);
			}

			// new header info
			lblStatistikInfo.Text = "Verwiegungen ";
			lblStatistikInfo.Text += " für Artikel: ";
			if (art != null && art != DBNull.Value)
			{
				// The header takes columns 1 and 2 of the record; any count other than one shows
				// "<Fehler>" instead.
				DataTable qryArt = Database.Tables.ARTIKEL.Select(dbInstance, art);
				if (qryArt.Rows.Count == 1)
				{
					lblStatistikInfo.Text += qryArt.Rows[0][1].ToString();
					if (qryArt.Rows[0][2] != DBNull.Value)
						lblStatistikInfo.Text += " - " + qryArt.Rows[0][2].ToString();
				}
				else
				{
					lblStatistikInfo.Text += "<Fehler>";
				}
			}
			else
			{
				lblStatistikInfo.Text += "<alle>";
			}
			lblStatistikInfo.Text += ", Kunde: ";
			if (kunde != null && kunde != DBNull.Value)
			{
				DataTable qryKunde = Database.Tables.KUNDE.Select(dbInstance, kunde);
				if (qryKunde.Rows.Count == 1)
				{
					lblStatistikInfo.Text += qryKunde.Rows[0][1].ToString();
					if (qryKunde.Rows[0][2] != DBNull.Value)
						lblStatistikInfo.Text += " - " + qryKunde.Rows[0][2].ToString();
				}
				else
				{
					lblStatistikInfo.Text += "<Fehler>";
				}
			}
			else
			{
				lblStatistikInfo.Text += "<alle>";
			}
			lblStatistikInfo.Text += string.Format(", im Zeitraum: {0:d} - {1:d}", von, bis);
			
			// populate list
			PELVIVEL.Tools.SQL.ISQLQuery query = this.dbInstance.CreateQuery();
			// Each weighing contributes the absolute difference of its two weights, with missing
			// weights counted as 0. The two NULL columns keep GEWICHT at index 3, where query[i,3]
			// reads it.
			string sqlSelect = "SELECT WG_FALL, NULL, NULL, SUM(ABS(NVL(WG_GW_1,0) - NVL(WG_GW_2,0))) AS GEWICHT FROM MAP_WAAGE WHERE WG_DT_2 >= :VON AND WG_DT_2 <= :BIS ";
			string sqlGroup = "GROUP BY WG_FALL ORDER BY WG_FALL";
			query.SetParam("VON", von);
			query.SetParam("BIS", bis);
			if (art != null && art != DBNull.Value)
			{
				sqlSelect += " AND ART_ID = :ART_ID ";
				query.SetParam("ART_ID", art);
			}
			if (kunde != null && kunde != DBNull.Value)
			{
				sqlSelect += " AND KD_ID = :KD_ID ";
				query.SetParam("KD_ID", kunde);
			}
			lblStatistikInfo.Text += ", Lager: ";
			// Only a positive Lager filters; 0 or a negative value shows "<alle>".
			if (lager > 0)
			{
				lblStatistikInfo.Text += lager;
				sqlSelect += " AND WG_LAGER = :LAGER ";
				query.SetParam("LAGER", lager);
			}
			else
			{
				lblStatistikInfo.Text += "<alle>";
			}
			// The optional conditions must be appended before GROUP BY, so the grouping clause is
			// added last.
			sqlSelect += sqlGroup;
			query.ExecuteCommand(sqlSelect);

			// Totals all case quantities as the base for the percentages, for example 300 + 700 =
			// 1000.
			decimal summe = new decimal(0);
			for (int i = 0; i < query.GetRowCount(); i++)
			{
				decimal d = Convert.ToDecimal(query[i,3]);
				if (d >= 0)
				{
					summe += d;
				}
			}
			if (summe <= 0) return;

			frmWaageSelect.WaageFallFormatter formatter = new PELVIVEL.Getreideaufkauf.Forms.frmWaageSelect.WaageFallFormatter();
			for (int i = 0; i < query.GetRowCount(); i++)
			{
				// Convert.ToInt16 throws an OverflowException for a case number above 32767.
				int fallnummer = Convert.ToInt16(query[i,0]);
				decimal menge = Convert.ToDecimal(query[i,3]);
				decimal prozent = new decimal(0);
				if (menge > 0)
				{
					if (summe > 0)
						prozent = decimal.Round(((decimal)menge)*100/summe,2,MidpointRounding.AwayFromZero);
					else
						prozent = new decimal(100);
				}

				// new row
				gridViewList.AddNewRow();
				// AddNewRow focuses the new row, so the focused handle yields the DataRow to fill.
				// UpdateCurrentRow then commits it to the DataTable.
				DataRow row = gridViewList.GetDataRow(gridViewList.FocusedRowHandle);

				// fill new row
				row[0] = formatter.Format("", fallnummer, null);
				// Odd case numbers are shown positive and even ones negative. Case 3 with 500 kg
				// gives 500, case 4 gives -500, so the footer sum nets one against the other.
				// WERT_ABS keeps the unsigned amount for the pie slices.
				row[1] = (fallnummer % 2 > 0) ? menge : -menge;
				row[2] = prozent;
				row[3] = menge;
				gridViewList.SelectRow(gridViewList.FocusedRowHandle);
				gridViewList.UpdateCurrentRow();
			}
		}


		/// <summary>
		/// Removes every series, including the one created in the designer, and adds a fresh Pie3D
		/// series bound to the grid's DataTable. Slices are named by NAME and sized by WERT_ABS.
		/// Labels sit inside and show the argument and the absolute value rather than a percentage.
		/// </summary>
		protected void PopulatePie()
		{

			while (chartControl.Series.Count > 0)
				chartControl.Series.RemoveAt(0);

			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series("Series1", DevExpress.XtraCharts.ViewType.Pie3D);
			chartControl.Series.Add(series1);
			series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
			series1.ArgumentDataMember = "NAME";
			series1.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
			series1.DataSource = this.gridData.DataSource;
			series1.ValueDataMembers.AddRange(new string[] {"WERT_ABS"});
			DevExpress.XtraCharts.PieSeriesLabel label = (DevExpress.XtraCharts.PieSeriesLabel)series1.Label;
			label.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
			DevExpress.XtraCharts.PiePointOptions options = (DevExpress.XtraCharts.PiePointOptions)series1.PointOptions;
			options.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
			options.PercentOptions.ValueAsPercent = false;
			series1.ShowInLegend = true;
		}

		/// <summary>
		/// Adds a Manhattan bar series over the same columns without removing the series already
		/// present.
		/// </summary>
		protected void PopulateBar()
		{
			
			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series("Series1", DevExpress.XtraCharts.ViewType.ManhattanBar);
			chartControl.Series.Add(series1);
			series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
			series1.ArgumentDataMember = "NAME";
			series1.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
			series1.DataSource = this.gridData.DataSource;
			series1.ValueDataMembers.AddRange(new string[] {"WERT_ABS"});
		}
		#endregion

		#region Selection Changes

		/// <summary>
		/// The member order must match the combo items, because SelectedIndex is cast directly to
		/// this enum; Wizard is item 7, "anderer Zeitraum...".
		/// </summary>
		private enum QuickSelect 
		{
			Today,
			Yesterday,
			ThisWeek,
			LastWeek,
			ThisYear,
			LastYear,
			OtherDate,
			Wizard
		}
		
		private void cboxQuickSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reacts only to user choices. Programmatic changes such as SelectedIndex = -1 fire
			// while the combo is unfocused and are ignored.
			if (!this.cboxQuickSelect.Focused) return;
			bool hasDateChanged = false;
			switch ((QuickSelect)cboxQuickSelect.SelectedIndex)
			{
				case QuickSelect.Today:
					frmWizard.DatumVon = DateTime.Today;
					frmWizard.DatumBis = DateTime.Today;
					hasDateChanged = true;
					break;
				case QuickSelect.Yesterday:
					frmWizard.DatumVon = DateTime.Today.AddDays(-1);
					frmWizard.DatumBis = DateTime.Today.AddDays(-1);
					hasDateChanged = true;
					break;
				case QuickSelect.OtherDate:
					frmDateSelect dlg = new PELVIVEL.Getreideaufkauf.Forms.frmDateSelect();
					dlg.Datum = frmWizard.DatumVon;
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						if (dlg.Datum != null && dlg.Datum != DBNull.Value)
						{
							frmWizard.DatumVon = (DateTime)dlg.Datum;
							frmWizard.DatumBis = (DateTime)dlg.Datum;
							hasDateChanged = true;

							// Leaves no item selected, so picking "anderes Datum..." again raises
							// SelectedIndexChanged.
							cboxQuickSelect.SelectedIndex = -1;
						}
					}
					break;
				case QuickSelect.ThisWeek:
					DateTime monthsSinceToday = DateTime.Today;
					// Walks back to the most recent Monday; today stays if it is a Monday.
					// Thursday goes back three days, and the range runs Monday to Sunday.
					while (monthsSinceToday.DayOfWeek != DayOfWeek.Monday)
					{
						monthsSinceToday = monthsSinceToday.AddDays(-1);
					}
					frmWizard.DatumVon = monthsSinceToday;
					frmWizard.DatumBis = monthsSinceToday.AddDays(6);
					hasDateChanged = true;
					break;
				case QuickSelect.LastWeek:
					DateTime monthsSinceToday2 = DateTime.Today;
					while (monthsSinceToday2.DayOfWeek != DayOfWeek.Monday)
					{
						monthsSinceToday2 = monthsSinceToday2.AddDays(-1);
					}
					// Takes the current week's Monday back seven days, giving the previous
					// Monday-to-Sunday week.
					monthsSinceToday2 = monthsSinceToday2.AddDays(-7);
					frmWizard.DatumVon = monthsSinceToday2;
					frmWizard.DatumBis = monthsSinceToday2.AddDays(6);
					hasDateChanged = true;
					break;
				case QuickSelect.ThisYear:
					frmWizard.DatumVon = dbInstance.GJahrStart;
					frmWizard.DatumBis = dbInstance.CompareGJahr(DateTime.Today) == 0 ? DateTime.Today : dbInstance.GJahrEnde;
					hasDateChanged = true;
					break;
				case QuickSelect.LastYear:
					// Shifts both bounds of the current business year back one year.
					frmWizard.DatumVon = dbInstance.GJahrStart.AddYears(-1);
					frmWizard.DatumBis = dbInstance.GJahrEnde.AddYears(-1);
					hasDateChanged = true;
					break;
				case QuickSelect.Wizard:
					// New reloads on its own after the wizard returns OK, so hasDateChanged stays
					// false here.
					New();
					break;
			}
			if (hasDateChanged)
			{
				LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.Lager);
				PopulatePie();
			}
		}
		#endregion

		#region Refresh Data
		protected override void RefreshData()
		{
			// Reloads, and calls the base refresh, only when both dates are set.
			if (frmWizard.DatumVon != null && frmWizard.DatumBis != null)
			{
				LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId,(DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.Lager);
				PopulatePie();
				base.RefreshData();
			}
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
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
            this.panelQuickSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnNew
            // 
            toolTipTitleItem3.Text = "Neue Statistik";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Erstellt eine neue Statistik mit geänderten Vorgaben.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem3);
            this.btnNew.SuperTip = superToolTip2;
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
            this.chartControl.Size = new System.Drawing.Size(328, 218);
            this.chartControl.TabIndex = 6;
            // 
            // lblStatistikInfo
            // 
            this.lblStatistikInfo.Location = new System.Drawing.Point(15, 42);
            this.lblStatistikInfo.Name = "lblStatistikInfo";
            this.lblStatistikInfo.Size = new System.Drawing.Size(268, 13);
            this.lblStatistikInfo.TabIndex = 4;
            this.lblStatistikInfo.Text = "Übersicht aller Verwiegungen im aktuellen Geschäftsjahr";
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
            // frmStatistikWaage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 281);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.lblStatistikInfo);
            this.Controls.Add(this.panelQuickSelect);
            this.Name = "frmStatistikWaage";
            this.Text = "Waage-Statistik";
            this.Controls.SetChildIndex(this.panelQuickSelect, 0);
            this.Controls.SetChildIndex(this.lblStatistikInfo, 0);
            this.Controls.SetChildIndex(this.chartControl, 0);
            this.Controls.SetChildIndex(this.panelSearch, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.panelGrid, 0);
            this.Controls.SetChildIndex(this.panelNewEditDel, 0);
            this.Controls.SetChildIndex(this.grpFunktionen, 0);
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
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
