/*
 * Shows a statistics form that totals weighed quantities per article or per customer over a date
 * range, fills a grid with each amount and its percentage share, and draws the same rows as a 3D
 * pie chart. A wizard form (frmWizard) holds the current filter: article, customer, period,
 * direction, store and weight kind. The wizard, the quick-select combo box, the sort radio group
 * and refresh all feed that filter into LoadGrid, which queries the database and rebuilds the
 * grid. PopulatePie is called after each LoadGrid so the chart rebinds to the new grid data.
 * Printing exports the chart as an image and hands it, with the grid data, to a report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using PELVIVEL.Base.Forms;
using DevExpress.XtraCharts;
using DevExpress.Utils;
using System.IO;
using System.Drawing.Imaging;

#pragma warning disable 1591 // missing XML comments
namespace PELVIVEL.Getreideaufkauf.Statistik
{
    public partial class frmStatistikMengen : frmBaseXGrid
    {
        /// <summary>
        /// The member order must match the item order in cboxQuickSelect, because the selection
        /// handler compares SelectedIndex with these values cast to int.
        /// </summary>
        enum QuickSelect {
            Today,
            Yesterday,
            ThisWeek,
            LastWeek,
            ThisYear,
            LastYear,
            OtherDate,
            Wizard
        }

        /// <summary>
        /// Format for the first grid column: {0} is the number (NR) and {1} is the name (NAME) from
        /// the query row. The sort radio group switches it between "number - name" and "name
        /// (number)".
        /// </summary>
        string Column0DataFormatString = "{0} - {1}";
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
        /// <summary>
        /// Created once in the constructor and kept for the form's lifetime, so its dates and
        /// filters persist between wizard runs, quick selections and refreshes.
        /// </summary>
        private frmWizardStatistik frmWizard;

        public frmStatistikMengen(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
        {
            this.dbInstance = dbInstance;
            // The wizard is created before InitializeComponent, so it already exists when OnLoad
            // writes its default dates.
            this.frmWizard = new frmWizardStatistik(this.dbInstance, StatistikTyp.Preis);

            InitializeComponent();
        }

        /// <summary>
        /// Only an OK result reloads. The combo box is cleared so it no longer shows a quick-select
        /// entry that does not match the wizard's filter. Clearing it does not reload, because the
        /// selection handler ignores changes while the combo box lacks focus.
        /// </summary>
        protected override void New() {
            if (frmWizard.ShowDialog(this)==System.Windows.Forms.DialogResult.OK)
            {
                cboxQuickSelect.SelectedIndex = -1;
                LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.FallEA, frmWizard.Lager, frmWizard.Menge);
                PopulatePie();
            }
        }

        /// <summary>
        /// Builds the report from the chart as it is currently shown, so the chart must already
        /// reflect the grid data, which LoadGrid followed by PopulatePie ensures.
        /// </summary>
        protected override void OnPrint(bool preview, PELVIVEL.Base.Forms.XGridPrintRowsEventArgs e)
        {
            // generate Chart image
            byte[] image = null;
            using (MemoryStream stream = new MemoryStream())
            {
                chartControl.ExportToImage(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                // The bytes are read before the using block disposes the stream.
                image=stream.GetBuffer();
            }

            // Column captions are passed along because LoadGrid and OnLoad change them to match
            // the current grouping.
            Reports.rptStatistik rpt = new Reports.rptStatistik(dbInstance, lblStatistikInfo.Text, gridData.DataSource, 
                image, gridViewList.Columns[1].Caption, gridViewList.Columns[2].Caption);
            
            if (preview) {
                PELVIVEL.Base.Reporting.frmPreview.Preview(this.MdiParent, rpt);
            } else {
                PELVIVEL.Base.Reporting.frmPreview.PrintDialog(rpt);
            }
            base.OnPrint(preview, e);
        }


        /// <summary>
        /// Builds the grid's backing table with four columns. LoadGrid fills them by position: 0
        /// display name, 1 signed quantity, 2 percentage, 3 unsigned quantity for the chart.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("NAME", typeof(string)));
            dt.Columns.Add(new DataColumn("WERT", typeof(decimal)));
            dt.Columns.Add(new DataColumn("PROZENT", typeof(decimal)));
            dt.Columns.Add(new DataColumn("WERT_ABS", typeof(decimal)));
            gridData.DataSource = dt;
            gridViewList.PopulateColumns();
            // change columns to readable captions
            gridViewList.Columns[0].Caption = "Artikel";
            gridViewList.Columns[1].Caption = "Menge [kg]";
            gridViewList.Columns[1].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[1].DisplayFormat.FormatString = "{0:#,#0}";
            gridViewList.Columns[2].Caption = "[%]";
            // WERT_ABS stays in the table only to feed the pie chart, which binds to it by name.
            gridViewList.Columns[3].Visible = false; // hide absolute value column
            base.OnLoad(e);

            /* create footer sums */
            // column 1
            gridViewList.Columns[1].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewList.Columns[1].SummaryItem.DisplayFormat = "{0:#,#0}";
            gridViewList.OptionsView.ShowFooter = true;

            // init wizard
            frmWizard.DatumVon = (Object)dbInstance.GJahrStart;
            // The default period starts at the fiscal year start. It ends today when today lies in
            // the current fiscal year (CompareGJahr returns 0), otherwise at the fiscal year end.
            frmWizard.DatumBis = (Object)((dbInstance.CompareGJahr(DateTime.Today) == 0) ? DateTime.Today : dbInstance.GJahrEnde);

            // goods in, all stores, net quantities
            LoadGrid(DBNull.Value, DBNull.Value, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, 
                1, 0, StatistikMenge.Netto);
            PopulatePie();
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It composes the caption label and an SQL query from the
        /// filters, runs the query, and adds one row per group with its share of the total. A
        /// DBNull or null art or kunde means no filter. ea is 1 for incoming, -1 for outgoing and 0
        /// for both. lager 0 or below means all stores.
        /// </summary>
        protected void LoadGrid(Object art, Object kunde, DateTime von, DateTime bis, int ea, int lager, StatistikMenge statistik) {
            UnselectAllRows();
            // Empties the grid row by row through the view, so the bound DataTable is cleared
            // before the new rows are added.
            while (gridViewList.DataRowCount > 0) {
                gridViewList.DeleteRow(0);
            }

            // decide whether goods IN or OUT
            switch(ea) {
                case 1:
                    lblStatistikInfo.Text = "Angelieferte "; break;
                case -1:
                    lblStatistikInfo.Text = "Ausgelieferte "; break;
                default:
                    lblStatistikInfo.Text = string.Empty; break;
            }

            // decide whether gross, net or net2 selected
            string sGewichtExp = string.Empty;
            if (statistik == StatistikMenge.Brutto) {
                lblStatistikInfo.Text += "Brutto";
                sGewichtExp = "NVL(WS_GW_BRUTTO,0)";
            }
            if (statistik == StatistikMenge.Netto) {
                lblStatistikInfo.Text += "Netto";
                sGewichtExp = "NVL(WS_GW_NETTO,0)";
            }
            if (statistik == StatistikMenge.Netto2) {
                lblStatistikInfo.Text += "Abrechnungs";
                sGewichtExp = "NVL(WS_GW_NETTO,0) - NVL(WS_GW_RETOUR,0)";
            }

            lblStatistikInfo.Text += "-Mengen";

            // show item
            lblStatistikInfo.Text += " für Artikel: ";
            // Shows the article's number and, when present, its name. Any lookup that does not
            // return exactly one row is shown as an error marker instead.
            if ((art != null) && (art != DBNull.Value)) {
                DataTable aData = Database.Tables.ARTIKEL.Select(dbInstance, art);
                if (aData.Rows.Count == 1) {
                    lblStatistikInfo.Text += aData.Rows[0][1].ToString();
                    if (aData.Rows[0][2] != DBNull.Value) {
                        lblStatistikInfo.Text += " - " + aData.Rows[0][2].ToString();
                    }
                } else {
                    lblStatistikInfo.Text += "<Fehler>";
                }
            } else {
                lblStatistikInfo.Text += "<alle>";
            }

            // show customer
            lblStatistikInfo.Text += ", Kunde: ";
            if ((kunde != null) && (kunde != DBNull.Value)) {
                DataTable kData = Database.Tables.KUNDE.Select(dbInstance, kunde);
                if (kData.Rows.Count == 1) {
                    lblStatistikInfo.Text += kData.Rows[0][1].ToString();
                    if (kData.Rows[0][2] != DBNull.Value) {
                        lblStatistikInfo.Text += " - " + kData.Rows[0][2].ToString();
                    }
                } else {
                    lblStatistikInfo.Text += "<Fehler>";
                }
            } else {
                lblStatistikInfo.Text += "<alle>";
            }

            // show delivery period
            lblStatistikInfo.Text += string.Format(", Lieferzeitraum: {0:d} - {1:d}", von, bis);

            // read data
            PELVIVEL.Tools.SQL.ISQLQuery q = dbInstance.CreateQuery();

            string sGroupby = string.Empty;
            string sSelect = string.Empty;

            // When a single article is chosen without a customer, rows are grouped per customer,
            // since grouping by article would give just one row. In every other case rows are
            // grouped per article. All three selects return ID, NR, NAME and GEWICHT in that
            // order, which the row loop reads by index.
            if ((art != null) && (art != DBNull.Value)) {
                if ((kunde == null)||(kunde == DBNull.Value)) {
                    // show all customers
                    gridViewList.Columns[0].Caption = "Kunde";
                    labelSortOrder.Text = "Sortierung nach Kunden :";
  
                    sSelect = "SELECT MAP_WIEGESTR.KD_ID AS ID, MAP_KUNDE.KD_NR AS NR, MAP_KUNDE.KD_NAME AS NAME, SUM(" +
                        sGewichtExp + ") AS GEWICHT FROM MAP_WIEGESTR INNER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID " +
                        "WHERE MAP_WIEGESTR.WS_DATUM >= :VON AND MAP_WIEGESTR.WS_DATUM <= :BIS ";
                        
                    sGroupby = "GROUP BY MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_WIEGESTR.KD_ID ";
                } else {
                    gridViewList.Columns[0].Caption = "Artikel";
                    labelSortOrder.Text = "Sortierung nach Artikel :";

                    sSelect = "SELECT MAP_WIEGESTR.ART_ID AS ID, MAP_ARTIKEL.ART_NR AS NR, MAP_ARTIKEL.ART_NAME AS NAME, SUM(" + 
                        sGewichtExp + ") AS GEWICHT FROM MAP_WIEGESTR INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                        "WHERE MAP_WIEGESTR.WS_DATUM >= :VON AND MAP_WIEGESTR.WS_DATUM <= :BIS ";

                    sGroupby = "GROUP BY MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_WIEGESTR.ART_ID ";
                }
            } else {
                gridViewList.Columns[0].Caption = "Artikel";
                labelSortOrder.Text = "Sortierung nach Artikel :";
        
                sSelect = "SELECT MAP_WIEGESTR.ART_ID AS ID, MAP_ARTIKEL.ART_NR AS NR, MAP_ARTIKEL.ART_NAME AS NAME, SUM(" +
                    sGewichtExp + ") AS GEWICHT FROM MAP_WIEGESTR INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                    "WHERE MAP_WIEGESTR.WS_DATUM >= :VON AND MAP_WIEGESTR.WS_DATUM <= :BIS ";

                sGroupby = "GROUP BY MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_WIEGESTR.ART_ID ";
            }

            // Filter clauses are appended after the base WHERE and before the GROUP BY. Each
            // clause's named parameter is bound only when that clause is added.
            q.SetParam("VON", von);
            q.SetParam("BIS", bis);

            if (statistik == StatistikMenge.Brutto) { // brutto anliefer/auslieferscheine
                // With gross weights, only rows whose WS_ID is greater than zero are counted.
                sSelect += " AND MAP_WIEGESTR.WS_ID > 0 ";
            }

            if (ea != 0) { // not both directions
                sSelect += " AND MAP_WIEGESTR.WS_EA = :EA ";
                q.SetParam("EA", ea);
            }

            if ((art != null) && (art != DBNull.Value)) {
                sSelect += " AND MAP_WIEGESTR.ART_ID = :ART_ID ";
                q.SetParam("ART_ID", art);
            }

            if ((kunde != null) && (kunde != DBNull.Value)) {
                sSelect += " AND MAP_WIEGESTR.KD_ID = :KD_ID ";
                q.SetParam("KD_ID", kunde);
            }

            lblStatistikInfo.Text += ", Lager: ";
            if(lager > 0) {
                lblStatistikInfo.Text += lager.ToString();
                sSelect += " AND MAP_WIEGESTR.WS_LAGER = :LAGER ";
                q.SetParam("LAGER", lager);
            } else {
                lblStatistikInfo.Text += "<alle>";
            }

            sSelect += sGroupby;
            // append sort order
            int sortOrder = this.SortOrder;
            // The radio group values 2, 3 and 4 pick the SQL order. Any other value leaves the
            // query unsorted.
            switch(sortOrder) {
                case 2: sSelect += "ORDER BY NR"; break; // nummer
                case 3: sSelect += "ORDER BY NAME"; break; // name
                case 4: sSelect += "ORDER BY GEWICHT DESC"; break; // menge
            }
            // The grid's own column sorting is set to agree with the SQL order: ascending on the
            // name column for number or name sorting, descending on the quantity column for
            // quantity sorting.
            gridViewList.Columns[0].SortOrder = ((sortOrder != 4) ? 
                DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None);
            gridViewList.Columns[1].SortOrder = ((sortOrder == 4) ?
                DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.None);
            gridViewList.Columns[2].SortOrder = DevExpress.Data.ColumnSortOrder.None;


            q.ExecuteCommand(sSelect, PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect, false, false);

            // The total sums only non-negative quantities. If it is not positive, no rows are
            // added and the grid stays empty.
            decimal dGewichtAll = 0;
            for (int n = 0; n < q.GetRowCount(); n++) {
                decimal dGewicht = Convert.ToDecimal(q[n, 3]);
                if (dGewicht>=0) {
                    dGewichtAll += dGewicht;
                }
            }

            if (dGewichtAll > 0) {
                for (int n = 0; n < q.GetRowCount(); n++) {
                    decimal dGewicht = Convert.ToDecimal(q[n, 3]);
                    decimal dProzent = 0;
                    // calc percentage
                    if (dGewicht > 0) {
                        // Negative quantities keep a 0 percentage. Example: quantities 300 and 100
                        // give a total of 400, so the shares are 300*100/400 = 75.00 and 25.00,
                        // rounded to two places with midpoints away from zero.
                        dProzent = (dGewichtAll > 0) ? Decimal.Round((dGewicht * 100 / dGewichtAll), 2, System.MidpointRounding.AwayFromZero) : 100;
                    }           

                    // add row
                    gridViewList.AddNewRow();
                    // AddNewRow focuses the new row, so the focused handle is used to reach its
                    // DataRow. UpdateCurrentRow then commits it.
                    DataRow dr = gridViewList.GetDataRow(gridViewList.FocusedRowHandle);
                    dr[0] = string.Format(this.Column0DataFormatString, q[n, 1].ToString(), q[n, 2].ToString());
                    // Outgoing quantities are shown negated, while WERT_ABS keeps the unsigned
                    // value so pie slices stay positive.
                    dr[1] = (ea < 0) ? -dGewicht : dGewicht;
                    dr[2] = dProzent;
                    dr[3] = dGewicht; // absolute number
                    gridViewList.SelectRow(gridViewList.FocusedRowHandle);
                    gridViewList.UpdateCurrentRow();
                }
            } // if (dGewichtAll>0)
        }

        /// <summary>
        /// The cast assumes EditValue holds one of the radio group's int values. The designer
        /// starts it at 2.
        /// </summary>
        protected int SortOrder {
            get { return (int)radioGroupSortOrder.EditValue; }
        }

        /// <summary>
        /// Removes every existing series and binds a new 3D pie directly to the grid's DataTable,
        /// so it must run after LoadGrid has filled that table. Labels show the name and the
        /// kilogram value instead of a percentage.
        /// </summary>
        protected void PopulatePie() {
            while (chartControl.Series.Count > 0) chartControl.Series.RemoveAt(0);
            Series series = new Series("Series1", ViewType.Pie3D);
            chartControl.Series.Add(series);
            series.ArgumentScaleType = ScaleType.Qualitative;
            series.ArgumentDataMember = "NAME";
            series.ValueScaleType = ScaleType.Numerical;

            series.DataSource = gridData.DataSource;
            series.ValueDataMembers.AddRange(new string[] { "WERT_ABS" });
            ((PieSeriesLabel)series.Label).Position = PieSeriesLabelPosition.Outside;
            ((PiePointOptions)series.PointOptions).PointView = PointView.ArgumentAndValues;
            ((PiePointOptions)series.PointOptions).PercentOptions.ValueAsPercent = false;

            series.ShowInLegend = true;
        }
        

        protected void PopulateBar() {            
            Series series = new Series("Series1", ViewType.ManhattanBar);
            chartControl.Series.Add(series);
            series.ArgumentScaleType = ScaleType.Qualitative;
            series.ArgumentDataMember = "NAME";
            series.ValueScaleType = ScaleType.Numerical;

            series.DataSource = gridData.DataSource;
            series.ValueDataMembers.AddRange(new string[] { "WERT_ABS" });
        }

        /// <summary>
        /// The focus check skips changes made in code, such as setting SelectedIndex to -1, so they
        /// do not start another load or open dialogs. Only the wizard's dates are changed here. The
        /// other filters stay as the wizard last held them.
        /// </summary>
        private void cboxQuickSelect_SelectedIndexChanged(object sender, EventArgs e) {
            if (!cboxQuickSelect.Focused) return;
            bool loadDbData = false;

            switch (cboxQuickSelect.SelectedIndex) {
                case ((int)(QuickSelect.Today)) : {
                        frmWizard.DatumVon = (object)DateTime.Today;
                        frmWizard.DatumBis = (object)DateTime.Today;
                        loadDbData = true;
                    } break;
                case ((int)(QuickSelect.Yesterday)) : {
                        frmWizard.DatumVon = (object)DateTime.Today.AddDays(-1);
                        frmWizard.DatumBis = (object)DateTime.Today.AddDays(-1);
                        loadDbData = true;
                    } break;
                // Cancelling the dialog or returning no date leaves the filter unchanged. After a
                // valid date, the combo box is cleared because a single custom date has no
                // matching entry.
                case ((int)(QuickSelect.OtherDate)): {
                        PELVIVEL.Getreideaufkauf.Forms.frmDateSelect frmDS = new Forms.frmDateSelect();
                        frmDS.Datum = this.frmWizard.DatumVon;
                        if ((frmDS.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) &&
                            (frmDS.Datum!=null) && (frmDS.Datum!=System.DBNull.Value)) {
                                frmWizard.DatumVon = (object)(DateTime)frmDS.Datum;
                                frmWizard.DatumBis = (object)(DateTime)frmDS.Datum;
                                loadDbData = true;
                                cboxQuickSelect.SelectedIndex = -1;
                        }
                   }
                    break;
                // Walks back to Monday and covers Monday to Sunday. Example: on a Wednesday it
                // steps back two days, and the period ends six days after that Monday.
                case ((int)(QuickSelect.ThisWeek)): {
                        DateTime d = DateTime.Today;
                        while (d.DayOfWeek!=DayOfWeek.Monday) {
                            d = d.AddDays(-1);
                        }
                        frmWizard.DatumVon = (object)d;
                        frmWizard.DatumBis = (object)d.AddDays(6);
                        loadDbData = true;
                    } break;
                case ((int)(QuickSelect.LastWeek)): {
                        DateTime d = DateTime.Today;
                        while (d.DayOfWeek != DayOfWeek.Monday) d = d.AddDays(-1);
                        d = d.AddDays(-7);
                        frmWizard.DatumVon = (object)d;
                        frmWizard.DatumBis = (object)d.AddDays(6);
                        loadDbData = true;
                   } break;
                // The same period as the default in OnLoad: the current fiscal year up to today,
                // or up to its end when today lies outside it.
                case ((int)(QuickSelect.ThisYear)): {
                        frmWizard.DatumVon = (object)dbInstance.GJahrStart;
                        frmWizard.DatumBis = (object)((dbInstance.CompareGJahr(DateTime.Today) == 0) ? DateTime.Today : dbInstance.GJahrEnde);
                        loadDbData = true;
                    } break;
                case ((int)(QuickSelect.LastYear)): {
                        frmWizard.DatumVon = (object)dbInstance.GJahrStart.AddYears(-1);
                        frmWizard.DatumBis = (object)dbInstance.GJahrEnde.AddYears(-1);
                        loadDbData = true;
                    } break;
                // New loads the data itself after an OK result, so loadDbData stays false here.
                case((int)(QuickSelect.Wizard)): 
                    New(); break;
            }

            if (loadDbData) {
                LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.FallEA, frmWizard.Lager, frmWizard.Menge);
                PopulatePie();
            }
        }

        /// <summary>
        /// Reloads with the wizard's stored filter, skipping the reload while either date is unset.
        /// </summary>
        protected override void RefreshData() {
            if ((frmWizard.DatumVon != null) && (frmWizard.DatumBis != null)) {
                LoadGrid(frmWizard.ArtikelId, frmWizard.KundeId, (DateTime)frmWizard.DatumVon, (DateTime)frmWizard.DatumBis, frmWizard.FallEA, frmWizard.Lager, frmWizard.Menge);
                PopulatePie();
                base.RefreshData();
            }
        }
        #region Code fuer Designer nicht geeignet
        #endregion

        /// <summary>
        /// Switches the name column's format and reloads so the new format and sort order take
        /// effect. Choosing the quantity item keeps whichever format was last set.
        /// </summary>
        private void radioGroupSortOrder_SelectedIndexChanged(object sender, EventArgs e) {
            // first radio button selected, show nummer in column 1
            if (this.radioGroupSortOrder.SelectedIndex == 0) {
                this.Column0DataFormatString = "{0} - {1}";
            }
            // second radio button selected, show name in column 1
            if (this.radioGroupSortOrder.SelectedIndex == 1) {
                this.Column0DataFormatString = "{1} ({0})";
            }
            // refresh grid
            this.RefreshData();
        }
    }
}
