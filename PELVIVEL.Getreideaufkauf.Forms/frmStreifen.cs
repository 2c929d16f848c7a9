/*
 * Shows the deliveries (weighing strips) in a grouped grid and is the starting point for creating,
 * copying, editing, splitting, deleting, settling, recalculating, importing and exporting them.
 * UpdateDataSource loads the strips through WIEGESTR.Search, then merges up to three quality
 * values, plus silo, charge and customer reference, into each row from two further queries,
 * matching rows by WS_ID in descending order. OnLoad formats the grid columns by fixed position
 * and registers custom summaries that gridViewList_CustomSummaryCalculate fills with signed in/out
 * totals and with averages weighted by the accepted quantity. The base-class hooks OnNew, OnEdit,
 * OnCopy and OnDelete write through the writer created in OnLoad. The grouping checkboxes drive
 * UpdateGroup, which orders the group levels by the checkboxes' column positions in
 * tableLayoutPanelGroup.
 */
namespace PELVIVEL.Getreideaufkauf.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Data;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using PELVIVEL.Base;
    using PELVIVEL.Base.Forms;
    using PELVIVEL.Tools.SQL;
    using PELVIVEL.Getreideaufkauf.Database;
    using PELVIVEL.Getreideaufkauf.Database.Tables;
    using PELVIVEL.Getreideaufkauf.Braugerste;
    using Appearance = DevExpress.Utils.AppearanceObject;
    using Font = System.Drawing.Font;
	using Debug = System.Diagnostics.Debug;
	using Trace = System.Diagnostics.Trace;
    using Log = PELVIVEL.Tools.Log;

    public partial class frmStreifen : frmBaseXGrid
	{
		/// <summary>
		/// Database connection passed in by the creator. Every query, writer, wizard and child
		/// window opened from this list uses it, so all of them work on the same data basis and
		/// business year.
		/// </summary>
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
        /// <summary>
        /// Set on construction and cleared on the first OnActivated, so the grouping checkboxes are
        /// synchronised with the grid only once and not every time the MDI child regains focus.
        /// </summary>
        private bool firstTimeActivated = true;

		/// <summary>
		/// Takes the database instance from the caller. InitializeComponent runs first so that the
		/// designer controls exist before anything else touches them.
		/// </summary>
		public frmStreifen(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			InitializeComponent();
			this.dbInstance = dbInstance;
		}


        /// <summary>
        /// Builds the DataTable behind the grid. showQ adds the columns Q1–Q3 with the first three
        /// quality values of each strip, and showSilo adds SILO_NAME, CHARGE_NR and CHARGE_POS_TEXT
        /// from the charge positions. Both enrichments use a merge join that walks the main table
        /// and the extra query result side by side in descending WS_ID order, so the main table
        /// must come back from WIEGESTR.Search sorted by WS_ID descending for the matching to find
        /// every row.
        /// </summary>
        private void UpdateDataSource(bool showQ, bool showSilo)
        {
            Log.Writer.Write(string.Format("DBG: frmStreifen.PrepareData({0}, {1})", showQ, showSilo));

            // chkSearchAll and the current search text decide which strips are loaded. When the
            // box is cleared, strips that are blocked for settlement are hidden, as its tooltip
            // describes.
            System.Data.DataTable dtWiegeStr = WIEGESTR.Search(dbInstance, chkSearchAll.Checked, this.SearchPattern);
            // The WS_ID bounds limit the two extra queries to the id range of the loaded strips.
            // Both stay 0 when the search finds nothing, and in that case the extra queries are
            // skipped.
            decimal ws_id_max = 0;
            decimal ws_id_min = 0;
            if (dtWiegeStr.Rows.Count > 0)
            {
                // Row 0 is taken as the largest id because the rows are expected in descending
                // WS_ID order.
                ws_id_max = Convert.ToDecimal(dtWiegeStr.Rows[0][0]);
                // Walks upward from the last row until a positive id is found, so negative ids at
                // the bottom are skipped. Example: ids 120, 118, 95, -7, -3 give ws_id_min = 95.
                // If every id is zero or negative, the loop runs out and ws_id_min keeps the last
                // value it read.
                for (int ix = dtWiegeStr.Rows.Count - 1; ix >= 0 && ws_id_min <= 0; ix--)
                {
                    ws_id_min = Convert.ToDecimal(dtWiegeStr.Rows[ix][0]);
                }
                Log.Writer.Write(string.Format("DBG: frmStreifen.PrepareData - Result {0} Rows. (Range {1}-{2})", dtWiegeStr.Rows.Count, ws_id_max, ws_id_min));
            }
            else
            {
                Log.Writer.Write("DBG: frmStreifen.PrepareData - Result empty");
            }

            System.Data.DataTable dtWiegeStrQT;
            System.Data.DataTable dtWiegeStrSilo;

            // Spalten Q1 - 3 suchen und vorher löschen
            DevExpress.XtraGrid.Columns.GridColumn gridColumnQ1 = gridViewList.Columns.ColumnByName("Q1");
            DevExpress.XtraGrid.Columns.GridColumn gridColumnQ2 = gridViewList.Columns.ColumnByName("Q2");
            DevExpress.XtraGrid.Columns.GridColumn gridColumnQ3 = gridViewList.Columns.ColumnByName("Q3");
            DevExpress.XtraGrid.Columns.GridColumn gridColumnSilo = gridViewList.Columns.ColumnByName("SILO_NAME");
            DevExpress.XtraGrid.Columns.GridColumn gridColumnScharge = gridViewList.Columns.ColumnByName("CHARGE_NR");
            DevExpress.XtraGrid.Columns.GridColumn gridColumnKdRef = gridViewList.Columns.ColumnByName("CHARGE_POS_TEXT");
            // Any Q and silo columns left in the view from an earlier call are removed before the
            // rebuilt table is bound again, so each rebind starts without them.
            if( gridColumnQ1 != null ) gridViewList.Columns.Remove(gridColumnQ1);
            if (gridColumnQ2 != null) gridViewList.Columns.Remove(gridColumnQ2);
            if (gridColumnQ3 != null) gridViewList.Columns.Remove(gridColumnQ3);
            if (gridColumnSilo != null) gridViewList.Columns.Remove(gridColumnSilo);
            if (gridColumnScharge != null) gridViewList.Columns.Remove(gridColumnScharge);
            if (gridColumnKdRef != null) gridViewList.Columns.Remove(gridColumnKdRef);

            #region "Q1-3 (Qualität/PELVIVEL_WIEGESTR_QT)"
            // The three columns are added even when no strip was found, so the grid always has
            // Q1–Q3 for OnLoad and the summary setup to address by name.
            if (showQ)
            {
                dtWiegeStr.Columns.Add("Q1",typeof(decimal));
                dtWiegeStr.Columns.Add("Q2",typeof(decimal));
                dtWiegeStr.Columns.Add("Q3",typeof(decimal));
                if (dtWiegeStr.Rows.Count > 0)
                {
                    // The negated bounds catch strips with negative WS_IDs whose absolute value
                    // falls in the same range. Example: min 95 and max 120 also select ids from
                    // -120 to -95.
                    ISQLQuery query = dbInstance.CreateQuery();
                    query.SetParam("WS_ID_MAX", ws_id_max);
                    query.SetParam("WS_ID_MIN", ws_id_min);
                    query.SetParam("WS_ID_MAX_B", -(ws_id_max));
                    query.SetParam("WS_ID_MIN_B", -(ws_id_min));
                    // The ORDER BY must match the descending WS_ID order of the main table,
                    // because the merge below compares ids and only ever moves forward. Ordering
                    // by the short name and name of the quality type inside each strip decides
                    // which values become Q1, Q2 and Q3.
                    query.ExecuteCommand("SELECT MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, WS_QT_WERT " +
                        " FROM (( MAP_WIEGESTR INNER JOIN MAP_WIEGESTR_QT ON MAP_WIEGESTR.WS_ID = MAP_WIEGESTR_QT.WS_ID ) " +
                        "LEFT OUTER JOIN MAP_QT_TAB ON MAP_WIEGESTR_QT.WS_QT_ID = MAP_QT_TAB.QT_TAB_ID ) " +
                        "WHERE (MAP_WIEGESTR.WS_ID >= :WS_ID_MIN AND MAP_WIEGESTR.WS_ID <= :WS_ID_MAX) " +
                        "OR (MAP_WIEGESTR.WS_ID <= :WS_ID_MIN_B AND MAP_WIEGESTR.WS_ID >= :WS_ID_MAX_B) " +
                        "ORDER BY MAP_WIEGESTR.WS_ID DESC, MAP_WIEGESTR.WS_NR DESC, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, WS_QT_ID");
                    dtWiegeStrQT = query.GetTable();
                    dtWiegeStrQT.TableName = "PELVIVEL_WIEGESTR_QT";
                    Log.Writer.Write(string.Format("DBG: frmStreifen.PrepareData - Append Q1-Q3 ({0} Values)", dtWiegeStrQT.Rows.Count));
                    // rowW indexes the strip table, rowQT indexes the quality rows, and colIx is
                    // the next Q column (1–3) to fill for the current strip.
                    int hardStopCounter = 0;
                    int rowW = 0;
                    int colIx = 1;
                    // Merge join over two tables sorted by WS_ID descending. Each pass advances
                    // exactly one index, so the loop ends after at most the sum of both row
                    // counts.
                    for (int rowQT = 0; rowQT < dtWiegeStrQT.Rows.Count && rowW < dtWiegeStr.Rows.Count; )
                    {
                        hardStopCounter++;
                        // Guard against an endless loop. Because each pass advances one index, the
                        // counter reaching more than both row counts together means the loop is no
                        // longer progressing. It then logs the position and stops, leaving the
                        // remaining strips without Q values.
                        if (hardStopCounter > dtWiegeStrQT.Rows.Count + dtWiegeStr.Rows.Count)
                        {
                            Log.Writer.Write(string.Format("ERR: frmStreifen.PrepareData - possible ininity loop detected, stop at {0} (iRowQ={1},iRowW={2}) )", hardStopCounter, rowQT, rowW));
                            break;
                        }
                        // A larger quality id means that strip is not in the list (it was filtered
                        // out), so the quality row is skipped.
                        if (Convert.ToDecimal(dtWiegeStrQT.Rows[rowQT]["WS_ID"]) > Convert.ToDecimal(dtWiegeStr.Rows[rowW][0]))
                        {
                            // colIx is reset on every move so the next matching strip starts again
                            // at Q1.
                            rowQT++;
                            colIx = 1;
                        }
                        else if (Convert.ToDecimal(dtWiegeStrQT.Rows[rowQT]["WS_ID"]) < Convert.ToDecimal(dtWiegeStr.Rows[rowW][0]))
                        {
                            // A larger strip id means the current strip has no more quality rows,
                            // so the merge moves on to the next strip.
                            rowW++;
                            colIx = 1;
                        }
                        else
                        {
                            // Only the first three values of a strip are kept. Example: four
                            // values 12.5, 3.1, 78, 0.4 fill Q1=12.5, Q2=3.1 and Q3=78, and 0.4 is
                            // passed over.
                            if (colIx <= 3)
                            {
                                dtWiegeStr.Rows[rowW]["Q" + colIx.ToString()] = dtWiegeStrQT.Rows[rowQT]["WS_QT_WERT"];
                            }
                            colIx++;
                            rowQT++;
                        }
                    }
                }
            }
            #endregion "Q1-3 (Qualität/PELVIVEL_WIEGESTR_QT)"


            #region "Silo,Charge (PELVIVEL_CHARGE/PELVIVEL_CHARGE_POS)"
            // Same merge pattern as for the quality values, but one strip can have several charge
            // positions, and their silo and charge numbers are accumulated in the row.
            if (showSilo)
            {
                // Added as strings even when nothing matches, because OnLoad sets captions and
                // widths on these columns by name.
                dtWiegeStr.Columns.Add("SILO_NAME",typeof(string));
                dtWiegeStr.Columns.Add("CHARGE_NR",typeof(string));
                dtWiegeStr.Columns.Add("CHARGE_POS_TEXT",typeof(string));
                if (dtWiegeStr.Rows.Count > 0)
                {
                    ISQLQuery query = dbInstance.CreateQuery();
                    query.SetParam("WS_ID_MAX", ws_id_max);
                    query.SetParam("WS_ID_MIN", ws_id_min);
                    query.SetParam("WS_ID_MAX_B", -(ws_id_max));
                    query.SetParam("WS_ID_MIN_B", -(ws_id_min));
                    // Inner joins mean only strips that are booked into a charge whose silo exists
                    // get silo data. Within one strip the positions are ordered by CHARGE_ID.
                    query.ExecuteCommand("SELECT MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, MAP_SILO.SILO_NAME, MAP_CHARGE.CHARGE_NR, MAP_CHARGE_POS.CHARGE_POS_TEXT " +
                        " FROM ((( MAP_WIEGESTR INNER JOIN MAP_CHARGE_POS ON MAP_WIEGESTR.WS_ID = MAP_CHARGE_POS.HKFT_WS_ID ) " +
                        "INNER JOIN MAP_CHARGE ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID ) " +
                        "INNER JOIN MAP_SILO ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID ) " +
                        "WHERE (MAP_WIEGESTR.WS_ID >= :WS_ID_MIN AND MAP_WIEGESTR.WS_ID <= :WS_ID_MAX) " +
                        "OR (MAP_WIEGESTR.WS_ID <= :WS_ID_MIN_B AND MAP_WIEGESTR.WS_ID >= :WS_ID_MAX_B) " +
                        "ORDER BY MAP_WIEGESTR.WS_ID DESC, MAP_WIEGESTR.WS_NR DESC, MAP_CHARGE.CHARGE_ID" );
                    dtWiegeStrSilo = query.GetTable();
                    dtWiegeStrSilo.TableName = "PELVIVEL_WIEGESTR_SILO";
                    Log.Writer.Write(string.Format("DBG: frmStreifen.PrepareData - Append Silo ({0} Values)", dtWiegeStrSilo.Rows.Count));
                    int hardStopCounter = 0;
                    int rowW = 0;
                    // There is no column counter here, because every matching position is appended
                    // to the same strip row.
                    for (int rowSilo = 0; rowSilo < dtWiegeStrSilo.Rows.Count && rowW < dtWiegeStr.Rows.Count; )
                    {
                        hardStopCounter++;
                        if (hardStopCounter > dtWiegeStrSilo.Rows.Count + dtWiegeStr.Rows.Count)
                        {
                            Log.Writer.Write(string.Format("ERR: frmStreifen.PrepareData - possible ininity loop detected, stop at {0} (iRowSilo={1},iRowW={2}) )", hardStopCounter, rowSilo, rowW));
                            break;
                        }
                        // Charge positions of strips that are not in the list are skipped, exactly
                        // like unmatched quality rows.
                        if (Convert.ToDecimal(dtWiegeStrSilo.Rows[rowSilo]["WS_ID"]) > Convert.ToDecimal(dtWiegeStr.Rows[rowW][0]))
                        {
                            rowSilo++;
                        }
                        else if (Convert.ToDecimal(dtWiegeStrSilo.Rows[rowSilo]["WS_ID"]) < Convert.ToDecimal(dtWiegeStr.Rows[rowW][0]))
                        {
                            rowW++;
                        }
                        else
                        {
                            // A second position for the same strip is appended with a comma.
                            // Example: positions in silo "A" and then silo "C" give SILO_NAME
                            // "A,C". CHARGE_NR is combined in the same way.
                            if (dtWiegeStr.Rows[rowW]["SILO_NAME"] != null && dtWiegeStr.Rows[rowW]["SILO_NAME"] != System.DBNull.Value)
                            {
                                dtWiegeStr.Rows[rowW]["SILO_NAME"] = dtWiegeStr.Rows[rowW]["SILO_NAME"].ToString() + "," + dtWiegeStrSilo.Rows[rowSilo]["SILO_NAME"];
                            }
                            else
                            {
                                dtWiegeStr.Rows[rowW]["SILO_NAME"] = dtWiegeStrSilo.Rows[rowSilo]["SILO_NAME"];
                            }
                            if (dtWiegeStr.Rows[rowW]["CHARGE_NR"] != null && dtWiegeStr.Rows[rowW]["CHARGE_NR"] != System.DBNull.Value)
                            {
                                dtWiegeStr.Rows[rowW]["CHARGE_NR"] = dtWiegeStr.Rows[rowW]["CHARGE_NR"].ToString() + "," + dtWiegeStrSilo.Rows[rowSilo]["CHARGE_NR"];
                            }
                            else
                            {
                                dtWiegeStr.Rows[rowW]["CHARGE_NR"] = dtWiegeStrSilo.Rows[rowSilo]["CHARGE_NR"];
                            }
                            // The customer reference is overwritten rather than appended, so the
                            // text of the last position of the strip (highest CHARGE_ID) is the
                            // one shown.
                            dtWiegeStr.Rows[rowW]["CHARGE_POS_TEXT"] = dtWiegeStrSilo.Rows[rowSilo]["CHARGE_POS_TEXT"];
                            rowSilo++;
                        }
                    }
                }
            }
            #endregion "Silo,Charge (PELVIVEL_CHARGE/PELVIVEL_CHARGE_POS)"

            // Binding the table is the last step, after all extra columns are filled.
            this.gridData.DataSource = dtWiegeStr;
        }
        /// <summary>
        /// Loads the data first so the grid has its columns, then shapes the columns by index,
        /// creates the writer and sets up group and footer summaries. The index numbers follow the
        /// column order of the table from WIEGESTR.Search, with the names noted beside each line,
        /// so a change in that column order has to be repeated here and in every other index used
        /// in this class.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The columns Q1–Q3 and the silo columns must exist before the name lookups further
            // down, so both enrichments are requested.
            UpdateDataSource(true, true);

            // Spalten aufbereiten
            gridViewList.Columns[0].Visible = false; // WS_ID
            gridViewList.Columns[1].Visible = false; // WS_NR_INT
            gridViewList.Columns[2].Caption = "Nr.";  // WS_NR
            gridViewList.Columns[3].Caption = "Geschäftsfall";// WS_LIEF_TYP
            gridViewList.Columns[3].Visible = true;
            gridViewList.Columns[3].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // WS_LIEF_TYP holds 1 or -1. The formatter shows these as Anlieferung (+) or
            // Auslieferung (-) instead of the raw number.
            gridViewList.Columns[3].DisplayFormat.Format = new PELVIVEL.Getreideaufkauf.Forms.frmStreifen.LieferTypFormatter();
            gridViewList.Columns[3].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            gridViewList.Columns[4].Visible = false; // KD_ID
            gridViewList.Columns[5].Caption = "Kunde";// KD_NAME
            gridViewList.Columns[5].Width = 200;
            gridViewList.Columns[6].Visible = false; // KD_KUERZEL
            gridViewList.Columns[7].Visible = false; // KD_NR
            gridViewList.Columns[8].Visible = false; // ART_ID
            gridViewList.Columns[9].Caption = "Artikel";// ART_NAME
            gridViewList.Columns[9].Width = 200;
            gridViewList.Columns[10].Visible = false;// ART_NR
            gridViewList.Columns[11].Visible = false; // AM_ID
            gridViewList.Columns[12].Caption = "Grundpreis"; // WS_PREIS
            gridViewList.Columns[13].Visible = false; // KFZ_ID
            gridViewList.Columns[15].Caption = "Datum";  // WS_DATUM
            gridViewList.Columns[15].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridViewList.Columns[15].DisplayFormat.FormatString = "d";
            gridViewList.Columns[16].Caption = "Waage [kg]";  // WAAGE
            gridViewList.Columns[16].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[16].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[16].Visible = false;
            gridViewList.Columns[17].Caption = "Abfall [kg]";  // ABFALL
            gridViewList.Columns[17].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[17].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[17].Visible = false;
            gridViewList.Columns[18].Caption = "Brutto [kg]";  //BRUTTO
            gridViewList.Columns[18].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[18].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[20].Caption = "Abzug Feuchte"; //ABZUG_FEUCHTE 
            gridViewList.Columns[20].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[20].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[20].Visible = false;
            gridViewList.Columns[19].Caption = "Abzug ASP"; //ABZUG_ASP 
            gridViewList.Columns[19].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[19].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[19].Visible = false;
            gridViewList.Columns[21].Caption = "Netto [kg]"; //NETTO 
            gridViewList.Columns[21].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[21].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[22].Caption = "Retour"; //RETOUR
            gridViewList.Columns[22].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[22].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[22].Visible = true;
            gridViewList.Columns[22].ToolTip = "Gewicht trocken Retour";
            gridViewList.Columns[23].Caption = "Übern.[kg]"; //UEBERNAHME
            gridViewList.Columns[23].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[23].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[23].Visible = true;
            gridViewList.Columns[23].ToolTip = "Übernommene Menge (Netto abzüglich trocken Retour)";
            gridViewList.Columns[24].Visible = false;// NORM_FEUCHTE
            gridViewList.Columns[25].Caption = "Feuchte [%]";// GEM_FEUCHTE
            gridViewList.Columns[25].Visible = true;
            gridViewList.Columns[26].Visible = false;// NORM_ASP
            gridViewList.Columns[27].Visible = false;// GEM_ASP
            gridViewList.Columns[28].Visible = false;// KORREKTUR
            gridViewList.Columns[29].Visible = false;// TKM
            gridViewList.Columns[30].Caption = "Besatz [%]";// BESATZ
            gridViewList.Columns[30].DisplayFormat.FormatString = "{0:#0.00}";
            gridViewList.Columns[30].Visible = true;
            gridViewList.Columns[31].Visible = false;//BESATZ_R
            gridViewList.Columns[32].Visible = false;//PROTEIN
            gridViewList.Columns[33].Caption = "HLG";//HLG 
            gridViewList.Columns[33].Width = 50;
            gridViewList.Columns[33].Visible = true;
            gridViewList.Columns[34].Visible = false;// SORTE
            gridViewList.Columns[37].Visible = false; // INTENS
            gridViewList.Columns[35].Visible = false; // KOERNUNG
            gridViewList.Columns[36].Visible = false; // REIFGRAD
            gridViewList.Columns[14].Caption = "Lager";// WG_LAGER
            gridViewList.Columns[14].Width = 40;
            gridViewList.Columns[14].Visible = true;
            gridViewList.Columns[38].Caption = "Abr."; // KZ_ABRECHNUNG 
            gridViewList.Columns[38].ToolTip = "Anzahl Abrechnungen zur Lieferung - ohne Proforma und stornierte";
            gridViewList.Columns[38].Width = 60;
            gridViewList.Columns[38].Visible = true;
            gridViewList.Columns[39].Caption = "Sperr.";  // KZ_ABR_SPERRE
            gridViewList.Columns[39].ToolTip = "Für weitere Abrechnungen gesperrt";
            gridViewList.Columns[39].Visible = true;
            gridViewList.Columns[39].Width = 60;
            gridViewList.Columns[39].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // The block flag uses the formatter of the settlement window, so both lists show it
            // the same way.
            gridViewList.Columns[39].DisplayFormat.Format = new PELVIVEL.Getreideaufkauf.Forms.frmAbrech.AbrSperrKzFormatter();
            gridViewList.Columns[39].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;

            // These lookups by name rely on UpdateDataSource having added the columns. Without
            // them the indexer returns no column, and setting Width would fail.
            gridViewList.Columns["Q1"].Width = 50;
            gridViewList.Columns["Q2"].Width = 50;
            gridViewList.Columns["Q3"].Width = 50;
            gridViewList.Columns["SILO_NAME"].Width = 50;
            gridViewList.Columns["SILO_NAME"].Caption = "Silo"; 
            gridViewList.Columns["SILO_NAME"].ToolTip = "Silozelle"; 
            gridViewList.Columns["CHARGE_NR"].Width = 50;
            gridViewList.Columns["CHARGE_NR"].Caption = "Charge";
            gridViewList.Columns["CHARGE_NR"].ToolTip = "Chargennummer";
            gridViewList.Columns["CHARGE_POS_TEXT"].Width = 50;
            gridViewList.Columns["CHARGE_POS_TEXT"].Caption = "KdRef";
            gridViewList.Columns["CHARGE_POS_TEXT"].ToolTip = "Herkunft/Chargennummer Kunde";

            // The writer is created only here. OnCopy, OnDelete and
            // toolStripAbrechnungAnzeigen_Click use writer.Query, so they depend on the form
            // having been loaded.
            writer = WIEGESTR.CreateWriter(dbInstance);

            // The handler is attached before any summary item is declared Custom, so every custom
            // summary below is computed by gridViewList_CustomSummaryCalculate.
            gridViewList.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(gridViewList_CustomSummaryCalculate);
            // Group summaries are added after the base load. Each one is of type Custom and is
            // shown in the group footer under its own column.
            base.OnLoad (e);

            //Zusammenfassungen (Gruppen)
            {
                // Group footer for the gross weight. Custom means that incoming deliveries are
                // added and outgoing ones subtracted (see InOutCalculator).
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[18].FieldName;//BRUTTO
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[18];
                item.DisplayFormat = "{0:#,#0}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[21].FieldName;//NETTO
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[21];
                item.DisplayFormat = "{0:#,#0}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[22].FieldName;//RETOUR
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[22];
                item.DisplayFormat = "{0:#,#0}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[23].FieldName;//UEBERNAHME
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[23];
                item.DisplayFormat = "{0:#,#0}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[25].FieldName;//GEM_FEUCHTE
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[25];
                item.DisplayFormat = "ø {0:#0.00}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[30].FieldName;//BESATZ
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[30];
                item.DisplayFormat = "ø {0:#0.00}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = gridViewList.Columns[33].FieldName;//HLG
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns[33];
                item.DisplayFormat = "ø {0:#0.00}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                // The Q columns are added by name because they have no fixed index in the table
                // from WIEGESTR.Search.
                item.FieldName = "Q1";
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns["Q1"];//WIEGESTR_QT Q1
                item.DisplayFormat = "ø {0:#0.00}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = "Q2";
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns["Q2"];//WIEGESTR_QT Q2
                item.DisplayFormat = "ø {0:#0.00}";
                this.gridViewList.GroupSummary.Add(item);
            }
            {
                GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = "Q3";
                item.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                item.ShowInGroupColumnFooter = gridViewList.Columns["Q3"];//WIEGESTR_QT Q3
                item.DisplayFormat = "ø {0:#0.00}";
                this.gridViewList.GroupSummary.Add(item);
            }

            // "WS_WAAGE_BRUTTO"
            gridViewList.Columns[18].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            // The column footer totals are also set to Custom, so the grand totals follow the same
            // signed-sum and weighted-average rules as the group footers.
            gridViewList.Columns[18].SummaryItem.DisplayFormat = "{0:#,#0}";

            // "WS_WAAGE_NETTO"
            gridViewList.Columns[21].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns[21].SummaryItem.DisplayFormat = "{0:#,#0}";

            // "WS_WAAGE_RETOUR"
            gridViewList.Columns[22].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns[22].SummaryItem.DisplayFormat = "{0:#,#0}";

            // "WS_WAAGE_UEBERNAHME"
            gridViewList.Columns[23].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns[23].SummaryItem.DisplayFormat = "{0:#,#0}";

            // "WS_GEM_FEUCHTE" - nicht wirklich aufaddierbar aber zumindestens Durchschnitt
            gridViewList.Columns[25].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns[25].SummaryItem.DisplayFormat = "ø {0:#0.00}";

            // "WS_BESATZ" - nicht wirklich aufaddierbar aber zumindestens Durchschnitt
            gridViewList.Columns[30].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns[30].SummaryItem.DisplayFormat = "ø {0:#0.00}";

            // "WS_HLG" - nicht wirklich aufaddierbar
            gridViewList.Columns[33].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns[33].SummaryItem.DisplayFormat = "ø {0:#0.00}";

            gridViewList.Columns["Q1"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns["Q1"].SummaryItem.DisplayFormat = "ø {0:#0.00}";

            gridViewList.Columns["Q2"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns["Q2"].SummaryItem.DisplayFormat = "ø {0:#0.00}";

            gridViewList.Columns["Q3"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            gridViewList.Columns["Q3"].SummaryItem.DisplayFormat = "ø {0:#0.00}";

            // Zusammenfassungsleiste (Footer) immer sichtbar machen
            gridViewList.OptionsView.ShowFooter = true;
            // Einstellungen bzw. Berechnen gelöschter Zeilen 
            gridViewList.OptionsBehavior.AutoUpdateTotalSummary = true;

        }

        /// <summary>
        /// Computes every Custom summary in three phases that the grid raises for each summary
        /// item. Start puts a fresh accumulator into e.TotalValue, Calculate feeds it once per row,
        /// and Finalize replaces it with the resulting number. Weights go through InOutCalculator
        /// with the delivery type as the sign source. Moisture, admixture, HLG and Q1–Q3 go through
        /// WeightedAverageCalculator, weighted by the accepted quantity in column 23. Items are
        /// recognised by FieldName, so a summary on any other field keeps whatever TotalValue the
        /// grid starts with.
        /// </summary>
        void gridViewList_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Check for your customized total. 
            GridSummaryItem item = e.Item as GridSummaryItem;

            // The accumulator is chosen by field name, so the group summary and the column total
            // of the same field each get their own instance.
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (item.FieldName == View.Columns[18].FieldName)//BRUTTO
                {
                    // Gross, net, return and accepted quantity are signed sums.
                    e.TotalValue = new InOutCalculator();
                }
                if (item.FieldName == View.Columns[21].FieldName)//NETTO
                {
                    e.TotalValue = new InOutCalculator();
                }
                if (item.FieldName == View.Columns[22].FieldName)//RETOUR
                {
                    e.TotalValue = new InOutCalculator();
                }
                if (item.FieldName == View.Columns[23].FieldName)//UEBERNAHME
                {
                    e.TotalValue = new InOutCalculator();
                }
                if (item.FieldName == View.Columns[25].FieldName)//GEM_FEUCHTE
                {
                    // Moisture, admixture, HLG and the quality values are averages weighted by
                    // quantity.
                    e.TotalValue = new WeightedAverageCalculator();
                }
                if (item.FieldName == View.Columns[30].FieldName)//BESATZ
                {
                    e.TotalValue = new WeightedAverageCalculator();
                }
                if (item.FieldName == View.Columns[33].FieldName)//HLG
                {
                    e.TotalValue = new WeightedAverageCalculator();
                }
                if (item.FieldName == "Q1")//Qualität 1
                {
                    e.TotalValue = new WeightedAverageCalculator();
                }
                if (item.FieldName == "Q2")//Qualität 2
                {
                    e.TotalValue = new WeightedAverageCalculator();
                }
                if (item.FieldName == "Q3")//Qualität 3
                {
                    e.TotalValue = new WeightedAverageCalculator();
                }
            }

            // Rows where the value or its partner column is DBNull are left out entirely, so they
            // add neither to the sum nor to the weight.
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                if (item.FieldName == View.Columns[18].FieldName)//BRUTTO
                {
                    object bruttoValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[18]);
                    // Column 3 is WS_LIEF_TYP. Its sign decides whether the weight counts as
                    // incoming or outgoing.
                    object einAusValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[3]);
                    if (bruttoValue != System.DBNull.Value && einAusValue != System.DBNull.Value)
                    {
                        ((InOutCalculator)e.TotalValue).Add(Convert.ToDecimal(bruttoValue), Convert.ToDecimal(einAusValue));
                    }
                }
                if (item.FieldName == View.Columns[21].FieldName)//NETTO
                {
                    object nettoValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[21]);
                    object einAusValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[3]);
                    if (nettoValue != System.DBNull.Value && einAusValue != System.DBNull.Value)
                    {
                        ((InOutCalculator)e.TotalValue).Add(Convert.ToDecimal(nettoValue), Convert.ToDecimal(einAusValue));
                    }
                }
                if (item.FieldName == View.Columns[22].FieldName)//RETOUR
                {
                    object retourValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[22]);
                    object einAusValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[3]);
                    if (retourValue != System.DBNull.Value && einAusValue != System.DBNull.Value)
                    {
                        ((InOutCalculator)e.TotalValue).Add(Convert.ToDecimal(retourValue), Convert.ToDecimal(einAusValue));
                    }
                }
                if (item.FieldName == View.Columns[23].FieldName)//UEBERNAHME
                {
                    object ueberValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    object einAusValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[3]);
                    if (ueberValue != System.DBNull.Value && einAusValue != System.DBNull.Value)
                    {
                        ((InOutCalculator)e.TotalValue).Add(Convert.ToDecimal(ueberValue), Convert.ToDecimal(einAusValue));
                    }
                }
                if (item.FieldName == View.Columns[25].FieldName)//GEM_FEUCHTE
                {
                    object wertValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[25]);
                    // The weight is the accepted quantity (UEBERNAHME, column 23), so larger
                    // deliveries affect the average more. Example: 14 % on 1,000 kg and 16 % on
                    // 3,000 kg give (14,000 + 48,000) / 4,000 = 15.5 %.
                    object gewichtValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    if (wertValue != System.DBNull.Value && gewichtValue != System.DBNull.Value)
                    {
                        ((WeightedAverageCalculator)e.TotalValue).Add(Convert.ToDecimal(gewichtValue), Convert.ToDecimal(wertValue));
                    }
                }
                if (item.FieldName == View.Columns[30].FieldName)//BESATZ
                {
                    object wertValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[30]);
                    object gewichtValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    if (wertValue != System.DBNull.Value && gewichtValue != System.DBNull.Value)
                    {
                        ((WeightedAverageCalculator)e.TotalValue).Add(Convert.ToDecimal(gewichtValue), Convert.ToDecimal(wertValue));
                    }
                }
                if (item.FieldName == View.Columns[33].FieldName)//HLG
                {
                    object wertValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[33]);
                    object gewichtValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    if (wertValue != System.DBNull.Value && gewichtValue != System.DBNull.Value)
                    {
                        ((WeightedAverageCalculator)e.TotalValue).Add(Convert.ToDecimal(gewichtValue), Convert.ToDecimal(wertValue));
                    }
                }
                if (item.FieldName == "Q1")//Qualität 1
                {
                    object wertValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns["Q1"]);
                    object gewichtValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    if (wertValue != System.DBNull.Value && gewichtValue != System.DBNull.Value)
                    {
                        ((WeightedAverageCalculator)e.TotalValue).Add(Convert.ToDecimal(gewichtValue), Convert.ToDecimal(wertValue));
                    }
                }
                if (item.FieldName == "Q2")//Qualität 2
                {
                    object wertValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns["Q2"]);
                    object gewichtValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    if (wertValue != System.DBNull.Value && gewichtValue != System.DBNull.Value)
                    {
                        ((WeightedAverageCalculator)e.TotalValue).Add(Convert.ToDecimal(gewichtValue), Convert.ToDecimal(wertValue));
                    }
                }
                if (item.FieldName == "Q3")//Qualität 3
                {
                    object wertValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns["Q3"]);
                    object gewichtValue = View.GetRowCellValue(e.RowHandle, gridViewList.Columns[23]);
                    if (wertValue != System.DBNull.Value && gewichtValue != System.DBNull.Value)
                    {
                        ((WeightedAverageCalculator)e.TotalValue).Add(Convert.ToDecimal(gewichtValue), Convert.ToDecimal(wertValue));
                    }
                }
            }

            // The accumulator is swapped for its decimal result, which the summary's DisplayFormat
            // then formats.
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                // The type check first makes sure Start really put a calculator here for this
                // item.
                if (e.TotalValue is InOutCalculator )
                {
                    if (item.FieldName == View.Columns[18].FieldName)//BRUTTO
                    {
                        e.TotalValue = ((InOutCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == View.Columns[21].FieldName)//NETTO
                    {
                        e.TotalValue = ((InOutCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == View.Columns[22].FieldName)//RETOUR
                    {
                        e.TotalValue = ((InOutCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == View.Columns[23].FieldName)//UEBERNAHME
                    {
                        e.TotalValue = ((InOutCalculator)e.TotalValue).Value;
                    }
                }
                if (e.TotalValue is WeightedAverageCalculator)
                {
                    if (item.FieldName == View.Columns[25].FieldName) //GEM_FEUCHTE
                    {
                        e.TotalValue = ((WeightedAverageCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == View.Columns[30].FieldName)//BESATZ
                    {
                        e.TotalValue = ((WeightedAverageCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == View.Columns[33].FieldName)//HLG
                    {
                        e.TotalValue = ((WeightedAverageCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == "Q1") //Qualität 1
                    {
                        e.TotalValue = ((WeightedAverageCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == "Q2") //Qualität 2
                    {
                        e.TotalValue = ((WeightedAverageCalculator)e.TotalValue).Value;
                    }
                    if (item.FieldName == "Q3") //Qualität 3
                    {
                        e.TotalValue = ((WeightedAverageCalculator)e.TotalValue).Value;
                    }
                }
            }
        }

		#region UpdateCmdUI

        /// <summary>
        /// Enables the function buttons from the current selection. The waage, silo book and both
        /// "for selected" menu entries need at least one selected row, and splitting needs exactly
        /// one.
        /// </summary>
        public override void UpdateCmdUI()
        {
            base.UpdateCmdUI ();
			btnFnWaage.Enabled =
                btnFnCharge.Enabled =
                toolStripNeuberechnungAuswahl.Enabled = 
                toolStripAbrechnungNeuAuswahl.Enabled = gridViewList.GetSelectedRows().Length>0;
            // Split works on a single delivery only. frmWizardStreifenSplit receives just one
            // WS_ID.
            btnFnSplit.Enabled = gridViewList.GetSelectedRows().Length == 1;
        }



        #endregion

        #region Event handling


        /// <summary>
        /// On the first activation the grouping checkboxes are set from the grouping the grid
        /// already has. The order inside each pair is also restored by swapping the checkboxes'
        /// table columns when the grid groups them the other way round.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Cleared before the work so that a later activation does not overwrite choices the
            // user has made since.
            if (firstTimeActivated)
            {
                firstTimeActivated = false;

                // Setting Checked here raises CheckedChanged, but those handlers regroup only
                // while the checkbox has focus, so this sync leaves the grid grouping untouched.
                chkGroupLager.Checked = gridViewList.Columns[14].GroupIndex >= 0; // WG_LAGER
                chkGroupFall.Checked = gridViewList.Columns[3].GroupIndex >= 0;   // WS_LIEF_TYP
                // If storage is grouped at a deeper level than the business case, the two
                // checkboxes are swapped so that UpdateGroup later rebuilds the same order.
                // Example: WS_LIEF_TYP at level 0 and WG_LAGER at level 1 put Fall before Lager.
                if (gridViewList.Columns[14].GroupIndex >= 0 &&
                    gridViewList.Columns[3].GroupIndex >= 0 &&
                    gridViewList.Columns[14].GroupIndex > gridViewList.Columns[3].GroupIndex)
                {
                    SwitchGroupCheckboxes(chkGroupLager, chkGroupFall);
                }

                // The same sync for the customer and article pair, using columns 5 and 9.
                chkGroupKunde.Checked = gridViewList.Columns[5].GroupIndex >= 0; // KD_NAME
                chkGroupArtikel.Checked = gridViewList.Columns[9].GroupIndex >= 0; // ART_NAME
                if (gridViewList.Columns[5].GroupIndex >= 0 &&
                    gridViewList.Columns[9].GroupIndex >= 0 &&
                    gridViewList.Columns[5].GroupIndex > gridViewList.Columns[9].GroupIndex)
                {
                    SwitchGroupCheckboxes(chkGroupKunde, chkGroupArtikel);
                }

                // standardmäßig alles ausklappen
                gridViewList.ExpandAllGroups();
                // Groups start expanded, so only the collapse button is offered, and only when
                // some grouping is active. Both buttons share one spot on the form and take turns
                // being visible.
                btnExpandAll.Visible = false;
                btnCollapseAll.Visible = chkGroupKunde.Checked || chkGroupArtikel.Checked ||
                                         chkGroupFall.Checked || chkGroupLager.Checked;
            }
        }
 
        #endregion


        #region Add / Edit / New [Record]

        /// <summary>
        /// Reloading goes through Search, which rebuilds the data table with the Q and silo
        /// columns, before the base class refreshes.
        /// </summary>
        protected override void RefreshData ()
        {
            Search ();
            base.RefreshData ();
        }
        #endregion

        #region Kopieren

        /// <summary>
        /// Copies a delivery as a new record. The row is saved first to obtain a new WS_ID. Then
        /// the Zapfen and quality rows of the old strip are copied to the new id with INSERT …
        /// SELECT. If the old strip sits in an open charge, a matching charge position is also
        /// created for the copy.
        /// </summary>
        protected override void OnCopy(XGridRowCancelEventArgs e)
        {
            // Insert Wiege-Streifen
            object wsIdOld = e.RowData[0]; // Für Zapfen (Kopieren) benötigt
            // Clearing both ids makes the writer insert a new record instead of updating the old
            // one. The old id is already saved in wsIdOld for the copies below.
            e.RowData[1] = System.DBNull.Value;
            e.RowData[0] = System.DBNull.Value;
            // The charge position link is not carried over. A new position is created further down
            // only when the charge is still open.
            e.RowData[37] = System.DBNull.Value; // CHARGE_POSJ_ID
            // nr                        
            string wsNr;
            CFG cfg = new CFG(dbInstance);
            // With manual numbering the new number is "Kopie von " plus the old one, cut to 20
            // characters. Example: old number ABCDEFGHIJKL (12 characters) gives "Kopie von
            // ABCDEFGHIJ".
            if (cfg.WS_NR_MANUELL == "1")
            {
                wsNr = "Kopie von " + e.RowData[2].ToString();
                if (wsNr.Length > 20) wsNr = wsNr.Substring(0, 20);
            }
            else
            {
                // Otherwise the next number comes from the delivery date, and
                // frmStreifenEdit.UpdateWSNr adjusts it for the delivery type when a type is set.
                wsNr = WIEGESTR.NextNr(dbInstance, (DateTime)((e.RowData[15])));
                if (e.RowData[3] != System.DBNull.Value)
                {
                    wsNr = frmStreifenEdit.UpdateWSNr(wsNr, Convert.ToInt16(e.RowData[3]));
                }
            }
            e.RowData[2] = wsNr;
            // The copy is never blocked for settlement, even if the original was.
            e.RowData[39] = 0;
            // The new WS_ID is read from e.RowData[0] right after this call, so the commands below
            // depend on Save writing the generated id back into the row.
            writer.Save(e.RowData);

            // Zapfen übernehmen
            writer.Query.SetParam("WS_ID_OLD", wsIdOld);
            // Both INSERT … SELECT commands use these two parameters, so they must be set before
            // either command runs.
            writer.Query.SetParam("WS_ID_NEW", e.RowData[0]);
            writer.Query.ExecuteCommand("INSERT INTO MAP_WIEGESTR_ZAP (WS_ID,WS_ZAP_ID,WS_ZAP_AB,WS_ZAP_JA) "+
                "( SELECT :WS_ID_NEW, WS_ZAP_ID, WS_ZAP_AB, WS_ZAP_JA FROM MAP_WIEGESTR_ZAP WHERE WS_ID = :WS_ID_OLD) ", SQLQueryType.SQLUpdateData);
            writer.Query.ExecuteCommand("INSERT INTO MAP_WIEGESTR_QT (WS_ID,WS_QT_ID,WS_QT_WERT,WS_QT_AB) " +
                "( SELECT :WS_ID_NEW, WS_QT_ID, WS_QT_WERT, WS_QT_AB FROM MAP_WIEGESTR_QT WHERE WS_ID = :WS_ID_OLD) ", SQLQueryType.SQLUpdateData);

            // Wenn Lieferung bereits in einer Charge enthalten ist (aber noch nicht geschlossen) dann auch 
            // die Position in die Chargen-Position kopieren.
            writer.Query.ExecuteCommand("SELECT MAP_CHARGE.SILO_ID, MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR, MAP_CHARGE.CHARGE_BEGIN, MAP_CHARGE.CHARGE_ENDE " +
                "FROM MAP_CHARGE INNER JOIN MAP_CHARGE_POS ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID WHERE HKFT_WS_ID = :WS_ID_OLD");
            // Only the first charge found for the old strip is used. Its CHARGE_ID is at index 1
            // and CHARGE_ENDE at index 4 of the query result.
            if (writer.Query.GetRowCount() > 0)
            {
                object chargeId = writer.Query[0, 1];
                // A closed charge (CHARGE_ENDE set) gets no new position. The copy is then outside
                // any charge.
                if (writer.Query[0, 4] == System.DBNull.Value) // noch nicht geschlossen
                {
                    // The position value needs both the delivery type and the accepted quantity.
                    // Without them no position is created.
                    if (e.RowData[23] != System.DBNull.Value && e.RowData[3] != System.DBNull.Value)
                    {
                        DataWriter dw = PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE_POS.CreateWriter(dbInstance);
                        System.Data.DataTable tblChargePos = PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE_POS.Select(dbInstance, -1, null);
                        System.Data.DataRow drCP = tblChargePos.NewRow();
                        drCP[0] = chargeId; // CHARGE_POS_ID
                        drCP[10] = e.RowData[15];  // CHARGE_POS_DATUM = WS_DATUM
                        // The position value is the accepted quantity signed by the delivery type.
                        // Example: type -1 and 2,500 kg accepted give -2,500.
                        drCP[12] = (decimal)(Convert.ToDecimal(e.RowData[3]) * Convert.ToDecimal(e.RowData[23]));  // CHARGE_POS_WERT
                        drCP[2] = e.RowData[0]; // CHARGE_POS_HKFT_WS_ID
                        drCP[3] = wsNr; // CHARGE_POS_TEXT
                        tblChargePos.Rows.Add(drCP);
                        dw.Insert(drCP);
                    }
                }
            }
            // The base handler runs only after all database work for the copy is done.
            base.OnCopy(e);
        }
        #endregion


        /// <summary>
        /// Vorbelegung mit Datum und Jahr
        /// </summary>
        /// <param name="dbInstance"></param>
        /// <param name="dr"></param>
        /// <returns>true=OK false=User hat abgebrochen</returns>
        public static Boolean PrepareNewRecord(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, System.Data.DataRow dr)
        {
            // Test DEMO-Restrictions (max 99 Lieferungen)
            object ws900IdVal;
            // Without a valid license at most 99 deliveries may exist. Example: a count of 99
            // already blocks the 100th, and the method returns false without asking anything else.
            if (!dbInstance.CheckLicense())
            {
                ws900IdVal = dbInstance.CreateQuery().ExecuteScalar("SELECT COUNT(*) FROM MAP_WIEGESTR");
                // A null or DBNull count is treated as not yet at the limit.
                if (ws900IdVal != null && ws900IdVal != System.DBNull.Value && Convert.ToInt32(ws900IdVal) >= 99)
                {
                    MessageBox.Show("Limmit von 99 Lieferungen in der DEMO-Version erreicht.", "Lizenz erforderlich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            bool bAbort = false;
            // Zero means today lies in the selected business year. A non-zero result leads to a
            // question, and its sign then decides the date set in the row.
            Int32 iGjCompare = dbInstance.CompareGJahr(System.DateTime.Today); // liegt heute in der derzeit gewählten Datenbasis? 
            // Declining the question returns false, and the row is left without any defaults.
            if (iGjCompare != 0)
            {
                bAbort = System.Windows.Forms.MessageBox.Show("Sie arbeiten momentan nicht mit dem aktuellen Geschäftsjahr. Wollen Sie "+
                    "eine Lieferung für das Geschäftsjahr "+dbInstance.GJahr.ToString()+" anlegen?",
                    "Eingabe",
                    System.Windows.Forms.MessageBoxButtons.YesNo, 
                    System.Windows.Forms.MessageBoxIcon.Question) 
                    != System.Windows.Forms.DialogResult.Yes;
            }

            if ( ! bAbort ) 
            {
                // New deliveries start as incoming (WS_LIEF_TYP = 1).
                dr[3] = 1; // Eingang

                System.DateTime dt = System.DateTime.Today;
                // For an earlier business year the date is set to its last day, and for a later
                // one to its first day, so the default date always lies inside the selected year.
                if ( iGjCompare > 0 ) // GJahr ist kleiner
                {
                    System.DateTime dtGJE = dbInstance.GJahrEnde;
                    dt = dtGJE.Date; // GJahrEnde Datum und Gjahr
                } 
                if ( iGjCompare < 0 ) // GJahr ist größer
                {
                    dt = dbInstance.GJahrStart.Date;
                }
                dr[15] = dt; // WS_DATUM 
                // The defaults are written by fixed index into the row: factor 1 at 28 and no
                // settlement block at 39.
                dr[28] = 1d; // QT_FAKTOR
                dr[39] = 0; // KZ_ABR_SPERRE

                // Waagen-Config einlesen
                PELVIVEL.Getreideaufkauf.Waage.Config cfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
                // The default storage (WG_LAGER) comes from the scale configuration, which is read
                // again on every new record.
                cfg.Read();
                dr[14] = cfg.default_WG_LAGER; // WG_LAGER
            }
            // true lets the caller go on and open the entry form, false tells it the user stopped.
            return ! bAbort;
 
        }
        /// <summary>
        /// Fills the defaults, carries fields over from the previous entry in batch mode, and opens
        /// frmStreifenEdit. The grid-only columns (Q1–Q3, silo, charge, reference) are copied from
        /// the form after the base handler, because they are not part of the strip record itself.
        /// In batch mode a cancelled entry ends the batch.
        /// </summary>
        protected override void OnNew(XGridRowCancelEventArgs e)
        {
            frmStreifenEdit frmEdit = null;

            // A declined license or business-year check cancels the new record before any form is
            // opened.
            if (!PrepareNewRecord(dbInstance, e.RowData))
            {
                e.Cancel = true;
            }
            else
            {
                // In batch mode, type, date and storage of the previously saved row replace the
                // defaults, so a run of similar deliveries needs less typing.
                if (bBatchNewActive && itemArrayLastNewRowInBatchMode != null)
                {
                    e.RowData[3] = itemArrayLastNewRowInBatchMode[3]; // WS_LIEF_TYP kann ein-/auslieferung bleiben
                    e.RowData[15] = itemArrayLastNewRowInBatchMode[15]; // WS_DATUM
                    e.RowData[14] = itemArrayLastNewRowInBatchMode[14]; // WG_LAGER
                }

                // Customer and article are handed to the form through its setters instead of the
                // row. The form handles the ids itself.
                frmEdit = new frmStreifenEdit(dbInstance, e.RowData);
                if (bBatchNewActive && itemArrayLastNewRowInBatchMode != null)
                {
                    frmEdit.SetKunde(itemArrayLastNewRowInBatchMode[4]); // WS_KD_ID
                    frmEdit.SetArtikel(itemArrayLastNewRowInBatchMode[8]); // WS_ART_ID
                }

                // Only OK keeps the new record. Any other result cancels it.
                e.Cancel = frmEdit.ShowDialog() != DialogResult.OK;
            }
            // Called in every case, with e.Cancel telling the base class whether to add the row.
            base.OnNew (e);

            // These values come from the edit form and are not part of the strip record itself.
            // They are written into the row so the new line shows its quality, silo and charge
            // data without a reload.
            if (!e.Cancel)
            {
                e.RowData["Q1"] = frmEdit.FilterValue1;
                e.RowData["Q2"] = frmEdit.FilterValue2;
                e.RowData["Q3"] = frmEdit.FilterValue3;
                e.RowData["SILO_NAME"] = frmEdit.SILO_NAME;
                e.RowData["CHARGE_NR"] = frmEdit.SILO_CHARGE;
                e.RowData["CHARGE_POS_TEXT"] = frmEdit.SILO_KDREF;
            }
           
            // The batch loop in btnFnBatchNew_Click runs while bBatchNewActive is true. Clearing
            // it here on a cancelled entry is what ends the loop.
            if (bBatchNewActive)
            {
                // Stapel-Nacheingabe abfragen
                if (e.Cancel)
                {
                    bBatchNewActive = false;
                    itemArrayLastNewRowInBatchMode = null;
                }
                else
                {
                    // The saved item array becomes the template for the next entry of the batch.
                    itemArrayLastNewRowInBatchMode = e.RowData.ItemArray;
                }
            }
            
        }

		/// <summary>
		/// Opens frmStreifenEdit on the selected row. After OK the grid-only columns are updated
		/// from the form. The form can also report a newly created charge or a click on its
		/// settlement link, and both are handled after the base handler, whatever the dialog
		/// returned.
		/// </summary>
		protected override void OnEdit(XGridRowCancelEventArgs e)
		{
			frmStreifenEdit frmEdit = new frmStreifenEdit(dbInstance, e.RowData);
            e.Cancel = (frmEdit.ShowDialog() != DialogResult.OK);
            base.OnEdit (e);

            if (!e.Cancel)
            {
                e.RowData["Q1"] = frmEdit.FilterValue1;
                e.RowData["Q2"] = frmEdit.FilterValue2;
                e.RowData["Q3"] = frmEdit.FilterValue3;
                e.RowData["SILO_NAME"] = frmEdit.SILO_NAME;
                e.RowData["CHARGE_NR"] = frmEdit.SILO_CHARGE;
                e.RowData["CHARGE_POS_TEXT"] = frmEdit.SILO_KDREF;
            }
            // A charge created in the form makes the navigator panel reload its charge list.
            if (frmEdit.NewChargeCreated)
            {
                Forms.frmAufgaben.InvalidateChargen(this.MdiParent);
            }
            // The form's link to the settlements opens or updates the settlement window, filtered
            // by this delivery's number.
            if (frmEdit.LinkAbrechClicked)
            {
                ShowFrmAbrechForWiegestr(this.MdiParent, dbInstance, e.RowData);
            }
        }

        /// <summary>
        /// Deletes only when WIEGESTR.CanDeleteWS allows it. The tooltip of the delete button says
        /// that settled deliveries and deliveries in a closed charge cannot be deleted.
        /// PrepareDeleteWS runs before the row itself is deleted, inside one transaction.
        /// </summary>
        protected override void OnDelete(XGridRowCancelEventArgs e)
        {
            e.Cancel = ! WIEGESTR.CanDeleteWS(writer.Query, e.RowData[0]);
            if (!e.Cancel)
            {
                // The dependent data prepared by PrepareDeleteWS and the row delete are committed
                // together.
                writer.BeginTransaction();
                WIEGESTR.PrepareDeleteWS(writer.Query, e.RowData[0]);
                writer.Delete(e.RowData);
                writer.CommitTransaction();
            }
            base.OnDelete(e);
        }

        #region Suche Überschriften

        /// <summary>
        /// Every search rebuilds the whole data table, including both enrichments, so the Q and
        /// silo columns always match the current filter.
        /// </summary>
        protected override void Search()
        {
            UpdateDataSource(true, true);
            base.Search();
            // After a new search all groups are expanded again, and the expand/collapse buttons
            // are reset to match.
            gridViewList.ExpandAllGroups();
            btnExpandAll.Visible = false;
            btnCollapseAll.Visible = chkGroupKunde.Checked || chkGroupArtikel.Checked ||
                                     chkGroupFall.Checked || chkGroupLager.Checked;
        }

        #endregion

        #region Form clicks

        /// <summary>
        /// Runs the wizard that deletes incompletely entered deliveries, and reloads the list only
        /// when the wizard ends with OK.
        /// </summary>
        private void btnFnClean_Click(object sender, System.EventArgs e)
        {
            // Löschen nicht vollständig erfasster Datensätze
            frmWizardStreifenDelete frmDel = new frmWizardStreifenDelete(dbInstance);
            if (frmDel.ShowDialog() == DialogResult.OK)
            {
                RefreshData();
            }
        }
        #region Abrechnung

        /// <summary>
        /// The main part of the split button starts a new settlement for customer, article and
        /// period, the same as the first menu entry.
        /// </summary>
        private void btnFnAbrechnung_Click(object sender, System.EventArgs e)
        {
            toolStripAbrechnungNeu_Click(sender, e);
        }

        /// <summary>
        /// Brings up the settlement list filtered by the delivery number in dr[2]. An already open
        /// frmAbrech child is reused: its search text is changed, its data invalidated and the
        /// window activated. A new window is created only when none is open. Rows without a
        /// delivery number do nothing.
        /// </summary>
        public static void ShowFrmAbrechForWiegestr(Form mdiParent, PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, System.Data.DataRow dr)
        {
            if (dr[2] != null && dr[2] != System.DBNull.Value)
            {
                frmAbrech frmAb = null;
                // The as-cast sets frmAb back to null for every child that is not a settlement
                // window, so after the loop it is non-null only if the break was reached.
                foreach (Form form in mdiParent.MdiChildren)
                {
                    frmAb = form as frmAbrech;
                    if (frmAb != null)
                    {
                        frmAb.SearchPattern = dr[2].ToString();
                        frmAb.InvalidateData();
                        frmAb.Activate();
                        break;
                    }
                }
                // ShowOnce is given the new window and the property name "Text".
                if (frmAb == null)
                {
                    frmAb = new frmAbrech(dbInstance);
                    frmAb.SearchPattern = dr[2].ToString();
                    frmBase.ShowOnce(mdiParent, frmAb, "Text");
                }
            }
        }
        /// <summary>
        /// Checks the selected deliveries in order and opens the settlements for the first one that
        /// has any. Each selected delivery without a settlement produces its own message before the
        /// next one is checked.
        /// </summary>
        private void toolStripAbrechnungAnzeigen_Click(object sender, EventArgs e)
        {
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            for (int ix = 0; ix < indexSelected.Length; ix++)
            {
                // DataRow des selektierten Eintrags holen
                DataRow dr = this.gridViewList.GetDataRow(indexSelected[ix]);
                writer.Query.SetParam("WS_ID", dr[0]);
                object countVal = writer.Query.ExecuteScalar("SELECT COUNT(*) FROM MAP_ABRECH WHERE WS_ID = :WS_ID");
                // The count comes back from the database as an object, so both DBNull and the text
                // "0" mean no settlement.
                if (countVal == DBNull.Value || countVal.ToString() == "0")
                {
                    MessageBox.Show(this, "Keine Abrechnung(en) für diese Lieferung vorhanden", "Abrechnung", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Only one settlement window is shown, so the loop stops after the first hit.
                    ShowFrmAbrechForWiegestr(this.MdiParent, dbInstance, dr);
                    break;
                }
            }
        }
        /// <summary>
        /// Starts a settlement. auswahl=true settles the selected deliveries, auswahl=false opens
        /// the wizard for customer, article and period, filled in from the first selected row. A
        /// preselection dialog chooses the kind of settlement (Auswahl 0 or 1), the in/out
        /// direction and proforma. After the wizard the navigator panels, the report preview and
        /// the list are updated as needed.
        /// </summary>
        private void toolStripAbrechnung_Click(bool auswahl)
        {
            int[] indexSelected = gridViewList.GetSelectedRows();

            frmWizardAbrechnung frm2 = null;

            // Auswahl unter verschiedenen Abrechnungen
            frmAbrechNewVorauswahl frm1 = new frmAbrechNewVorauswahl();
            // The direction is taken from the first selected delivery. If the selection mixes
            // incoming and outgoing deliveries it falls back to 1. Example: types 1, -1 and 1 give
            // EingangAusgang = 1.
            if (auswahl && indexSelected.Length > 0)
            {
                // wenn die erste Waagenstreifen Eingang=-1 ist, dann ggf. den Modus ändern
                frm1.EingangAusgang = Convert.ToDecimal(gridViewList.GetDataRow(indexSelected[0])[3]); //WS_LIEF_TYP
                // Starts at the second row, because the first one already set the value being
                // compared.
                for (int ix = 1; ix < indexSelected.Length; ix++)
                {
                    // alle muss den selben Wert haben, ansonsten Eingang ausblenden
                    DataRow dr = gridViewList.GetDataRow(indexSelected[ix]);
                    if ((decimal)(Convert.ToInt32(dr[3])) != frm1.EingangAusgang) //WS_LIEF_TYP
                    {
                        frm1.EingangAusgang = 1;
                        break;
                    }
                }
            }
            // Ende Auswahl unter verschiedenen Abrechnungen
            if (frm1.ShowDialog(this) == DialogResult.OK)
            {
                // Auswahl 1 opens the Braugerste wizard and 0 the general one. Any other value
                // leaves frm2 null, and nothing further happens.
                if (frm1.Auswahl == 1)
                    frm2 = new PELVIVEL.Getreideaufkauf.Braugerste.frmWizardAbrechnung(dbInstance);
                if (frm1.Auswahl == 0)
                    frm2 = new frmWizardAbrechnung(dbInstance);
            }

            if (frm2 != null)
            {
                frm2.EingangAusgang = frm1.EingangAusgang; 
                frm2.Proforma = frm1.Proforma;

                // These remember the article and customer of the first selected row. The customer
                // is reset to DBNull as soon as the selection contains a second customer.
                object artIdFirst = System.DBNull.Value;
                object kdIdFirst = System.DBNull.Value;
                Int32 artCount = 0;
                for (int ix = 0; ix < indexSelected.Length; ix++)
                {
                    DataRow dr = gridViewList.GetDataRow(indexSelected[ix]);
                    if (ix == 0)
                    {
                        artIdFirst = dr[8]; //ART_ID
                        kdIdFirst = dr[4]; //KD_ID
                    }
                    // In selection mode all rows must have the same article. The first difference
                    // shows a warning and stops the whole action before the wizard opens.
                    if (auswahl)
                    {
                        // alle Streifen müssen vom gleichen Typ Artikel sein (wenn mehrere selektiert, ist erster Filter) 
                        if (ix > 0 && !artIdFirst.Equals(dr[8] /*ART_ID */))
                        {
                            MessageBox.Show(this, "Für die Abrechnung dürfen nur Lieferungen "+ 
                                "des gleichen Artikels ausgewählt werden!", "Auswahl", 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return; // Return
                        }
                        // AddStreifen returns false for deliveries it does not take, for example
                        // blocked ones, which then do not count towards artCount.
                        if (frm2.pageStreifen.AddStreifen(dr))
                        {
                            artCount++;
                        }
                    }
                    if (ix > 0 && kdIdFirst != System.DBNull.Value && ! kdIdFirst.Equals(dr[4])) //KD_ID
                    {
                        kdIdFirst = System.DBNull.Value;
                    }
                }
                // If no selected delivery could be added, the wizard would have nothing to settle,
                // so a message explains the possible blocks and the method ends.
                if (auswahl && artCount == 0)
                {
                    MessageBox.Show(this, "Für die Auswahl konnten keine Lieferungen gefunden werden, die abgerechnet "+
                        "werden können." + System.Environment.NewLine +
                        "Möglicherweise sind die betreffende Lieferung, der Kunde oder der Artikel für die Abrechnung "+
                        "gesperrt.",
                        "Auswahl", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return; // Return
                }

                // Without selection mode the wizard only gets its customer and article prefilled,
                // and only where they are the same for all selected rows.
                if (!auswahl)
                {
                    // vorbelegung Kunde und Artikel der ersten Lieferung
                    if (kdIdFirst != DBNull.Value)
                        frm2.pageAuswahl.KundeId = kdIdFirst;
                    if (artIdFirst != DBNull.Value)
                        frm2.pageAuswahl.ArtikelId = artIdFirst;
                }
                if (frm2.ShowDialog() == DialogResult.OK)
                {
                    // A proforma that is deleted after printing is only a preview. The navigator
                    // panels are then not updated, and its tables are removed below.
                    bool fnMoment = frm2.Proforma && frm2.DeleteAfterPrint; // wenn Vorschau ein proforma nur wieder löschen
                    if (!fnMoment)
                    {
                        Forms.frmAufgaben.InvalidateAufgaben(this.MdiParent);
                        // Abrechnung im Navigationsfenster aktualisieren
                        Forms.frmAufgaben.InvalidateAbrechnung(this.MdiParent);
                    }

                    // The wizard returns the new invoice numbers as a comma-separated list. An
                    // empty string means nothing was created, and no report is shown.
                    string rechNr = frm2.pageVorschau.GetRechnungCSV();
                    if (rechNr.Length > 0)
                    {
                        PELVIVEL.Base.Reporting.frmPreview.Preview(this.MdiParent, new PELVIVEL.Getreideaufkauf.Reports.rptAbrech(dbInstance, rechNr, frmWerbungSelect.SelectWerbetext(dbInstance)));
                    }

                    // Daten löschen wenn Probelauf
                    if (fnMoment)
                    {
                        // The preview run's settlement tables are deleted after the report was
                        // built, so it leaves no data behind.
                        frm2.pageVorschau.DeleteAbrechTables();
                    }
                    else if (!frm2.Proforma && frm2.EndAbrechnung && rechNr.Length > 0)
                    {
                        // Only a final, non-proforma settlement that produced invoice numbers
                        // reloads this list, because only that changes the deliveries' settlement
                        // counts and blocks.
                        InvalidateData();
                    }
                }
            }
        }
        /// <summary>
        /// Menu entry for settling the marked deliveries.
        /// </summary>
        private void toolStripAbrechnungNeuAuswahl_Click(object sender, EventArgs e)
        {
            toolStripAbrechnung_Click(true);
        }
        /// <summary>
        /// Menu entry for a new settlement by customer, article and period. The split button's main
        /// part calls it too.
        /// </summary>
        private void toolStripAbrechnungNeu_Click(object sender, EventArgs e)
        {
            toolStripAbrechnung_Click(false);
        }

        #endregion

        /// <summary>
        /// The main part of the split button opens the recalculation wizard for customer, article
        /// and period.
        /// </summary>
        private void btnFnNeuberechnung_ButtonClick(object sender, EventArgs e)
        {
            toolStripNeuberechnung_Click(sender, e);
        }

        /// <summary>
        /// Recalculates quality values for the selected deliveries. All of them must have the same
        /// article, otherwise a warning is shown and the wizard is not opened. The list is reloaded
        /// only when the wizard ends with OK.
        /// </summary>
        private void toolStripNeuberechnungAuswahl_Click(object sender, EventArgs e)
        {
            object artIdFirst = System.DBNull.Value;
            frmWizardStreifenUpdate frm = new frmWizardStreifenUpdate(dbInstance);
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            for (int ix = 0; ix < indexSelected.Length; ix++)
            {
                DataRow dr = this.gridViewList.GetDataRow(indexSelected[ix]);
                // artIdFirst holds the article of the previous row, so the check compares
                // neighbours. Because it stops at the first difference, passing it means all rows
                // share one article.
                if (ix > 0 && !artIdFirst.Equals(dr[8] /*ART_ID */))
                {
                    MessageBox.Show(this, "Für die Neuberechnung dürfen nur Lieferungen " +
                        "des gleichen Artikels ausgewählt werden!", "Auswahl",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return; // Return
                }
                // The previous article is updated only after the check, so the first row is never
                // compared.
                artIdFirst = dr[8]; // ART_ID
                frm.pageStreifen.AddStreifen(dr);
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Opens the recalculation wizard, prefilled with customer and article of the first
        /// selected delivery when there is one.
        /// </summary>
        private void toolStripNeuberechnung_Click(object sender, EventArgs e)
        {
            frmWizardStreifenUpdate frm = new frmWizardStreifenUpdate(dbInstance);
            // vorbelegung Kunde und Artikel des ersten Wiegestreifens
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            if (indexSelected.Length > 0)
            {
                DataRow dr = this.gridViewList.GetDataRow(indexSelected[0]);
                frm.pageAuswahl.KundeId = dr[4]; //KD_ID
                frm.pageAuswahl.ArtikelId = dr[8]; //ART_ID
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Opens the weighing record of each selected delivery one after the other. Cancelling an
        /// edit form stops the loop, and so does Cancel in the "no weighing data" message.
        /// </summary>
        private void btnFnWaage_Click(object sender, System.EventArgs e)
        {
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            for (int ix = 0; ix < indexSelected.Length; ix++)
            {
                 // DataRow des selektierten Eintrags holen
                DataRow dr = this.gridViewList.GetDataRow(indexSelected[ix]);
                // dr[1] is the value looked up in WAAGE. Rows with a negative WS_ID and no value
                // here are looked up again by the positive id to get it.
                object wsNr = dr[1];
                System.Data.DataTable dt = null;
                // leere Wiegestr
                if (wsNr == DBNull.Value && dr[0] != DBNull.Value && Convert.ToInt32(dr[0]) < 0)
                {
                    dt = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR.Select(dbInstance, true, -Convert.ToInt32(dr[0]));
                    if (dt.Rows.Count > 0)
                    {
                        wsNr = dt.Rows[0][1];
                    }
                }
                DataRow drWaage = null;
                // Without that value there is no weighing record to look up, and the message below
                // is shown.
                if (wsNr != System.DBNull.Value )
                {
                    dt = PELVIVEL.Getreideaufkauf.Database.Tables.WAAGE.Select(dbInstance, -1, true, wsNr);
                    if (dt.Rows.Count > 0)
                    {
                        drWaage = dt.Rows[0];
                    }
                }
                // Only the first matching weighing record is opened.
                if (drWaage != null)
                {
                    frmWaageEdit frm = new frmWaageEdit(dbInstance, drWaage);
                    // OK makes the navigator reload its scale list and moves on to the next
                    // selected delivery. Any other result stops.
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        break;
                    }
                    else
                    {
                        // Aktualisieren 
                        Forms.frmAufgaben.InvalidateWaage(this.MdiParent);
                    }
                }
                else
                {
                    // OK in this message moves on to the next selected delivery, and Cancel ends
                    // the whole action.
                    if (System.Windows.Forms.MessageBox.Show(this, "Keine Wiegedaten für die Lieferung " + dr[2].ToString() + " vorhanden.",
                        "Wiegedaten", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the silo book (frmChargen) searched by the delivery number. An open silo book is
        /// reused, and the method then returns at once, so only the first selected delivery is
        /// looked up in that case.
        /// </summary>
        private void btnFnCharge_Click(object sender, System.EventArgs e)
        {
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            for (int ix = 0; ix < indexSelected.Length; ix++)
            {
                DataRow drr = this.gridViewList.GetDataRow(indexSelected[ix]);
                frmChargen frm2 = null;
                // As in ShowFrmAbrechForWiegestr, the as-cast leaves frm2 null when no child is a
                // frmChargen.
                foreach (Form form in this.MdiParent.MdiChildren)
                {
                    frm2 = form as frmChargen; 
                    if (frm2 != null)
                    {
                        frm2.SearchPattern = drr[2].ToString();
                        frm2.InvalidateData();
                        frm2.Activate();
                        return;
                    }
                }
                // No open silo book was found, so a new one is created with the delivery number as
                // its search text.
                if (frm2 == null)
                {
                    frm2 = new frmChargen(dbInstance);
                    frm2.SearchPattern = drr[2].ToString();
                    frmBase.ShowOnce(this.MdiParent, frm2, "Text");
                }
            }
        }


        #endregion


		#region Report Print/Preview
        
        /// <summary>
        /// Builds the rptStreifen report from e.CSVString(0) and either shows it in the preview
        /// window or sends it to the printer through a print dialog. The base handler runs
        /// afterwards in both cases.
        /// </summary>
        protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
        {
            if (preview)
            {
                // Report auf Bildschirm Preview
                PELVIVEL.Base.Reporting.frmPreview.Preview(this.MdiParent, new PELVIVEL.Getreideaufkauf.Reports.rptStreifen(dbInstance, e.CSVString(0)));
            }
            else
            {
                // Report unter Dialog auf Printer ausgeben
                PELVIVEL.Base.Reporting.frmPreview.PrintDialog(new PELVIVEL.Getreideaufkauf.Reports.rptStreifen(dbInstance, e.CSVString(0)));
            }
            base.OnPrint(preview, e);
        }

        #endregion

        #region Gruppierung
        // Gruppenzuordnung
        private void UpdateGroup()
        {
            // All four group columns are ungrouped first, so each call rebuilds the levels from
            // scratch. Group() then adds each column as the next level, so the order of the calls
            // decides the nesting.
            gridViewList.Columns[14].UnGroup(); // WG_LAGER
            gridViewList.Columns[3].UnGroup();  // WS_LIEF_TYP
            gridViewList.Columns[5].UnGroup();  // KD_NAME
            gridViewList.Columns[9].UnGroup();  // ART_NAME

            // The checkbox further left in the table is grouped first and becomes the outer level.
            // Example: Lager in column 0 and Fall in column 2, both checked, give storage on the
            // outside and business case inside it.
            if (tableLayoutPanelGroup.GetColumn(chkGroupLager) < tableLayoutPanelGroup.GetColumn(chkGroupFall))
            {
                // LAGER vor Fall
                if (chkGroupLager.Checked)
                {
                    gridViewList.Columns[14].Group(); // WG_LAGER
                }
                if (chkGroupFall.Checked)
                {
                    gridViewList.Columns[3].Group(); // WS_LIEF_TYP
                }
            }
            else
            {
                // Fall vor Lager
                if (chkGroupFall.Checked)
                {
                    gridViewList.Columns[3].Group(); // WS_LIEF_TYP
                }
                if (chkGroupLager.Checked)
                {
                    gridViewList.Columns[14].Group(); // WG_LAGER
                }
            }

            // Customer and article are grouped after the Lager/Fall pair, so they always lie
            // inside those levels.
            if (tableLayoutPanelGroup.GetColumn(chkGroupKunde) < tableLayoutPanelGroup.GetColumn(chkGroupArtikel))
            {
                // Kunde vor Artikel
                if (chkGroupKunde.Checked)
                {
                    gridViewList.Columns[5].Group(); // KD_NAME   
                }
                if (chkGroupArtikel.Checked)
                {
                    gridViewList.Columns[9].Group(); // ART_NAME
                }
            }
            else
            {
                // Artikel vor Kunde
                if (chkGroupArtikel.Checked)
                {
                    gridViewList.Columns[9].Group(); // ART_NAME
                }
                if (chkGroupKunde.Checked)
                {
                    gridViewList.Columns[5].Group(); // KD_NAME   
                }
            }
            // standardmäßig alles ausklappen
            gridViewList.ExpandAllGroups();
            // After every regroup all groups are expanded, and only the collapse button is
            // offered, and only when some grouping is active.
            btnExpandAll.Visible = false;
            btnCollapseAll.Visible = chkGroupKunde.Checked || chkGroupArtikel.Checked ||
                                     chkGroupFall.Checked || chkGroupLager.Checked;
        }
        /// <summary>
        /// Swaps the table columns of two checkboxes. This changes both their position on screen
        /// and the order UpdateGroup reads from GetColumn. Example: Kunde in column 4 and Artikel
        /// in column 6 change places, with the toggle button staying in column 5 between them.
        /// </summary>
        private void SwitchGroupCheckboxes(DevExpress.XtraEditors.CheckEdit chkGroup1, DevExpress.XtraEditors.CheckEdit chkGroup2)
        {
            int iGroup1 = tableLayoutPanelGroup.GetColumn(chkGroup1);
            int iGroup2 = tableLayoutPanelGroup.GetColumn(chkGroup2);
            tableLayoutPanelGroup.SetColumn(chkGroup1, iGroup2);
            tableLayoutPanelGroup.SetColumn(chkGroup2, iGroup1);
        }
        /// <summary>
        /// Swaps customer and article, then rebuilds the grouping so the nesting follows the new
        /// order.
        /// </summary>
        private void btnGroupToggleKdArt_Click(object sender, EventArgs e)
        {
            SwitchGroupCheckboxes(chkGroupKunde, chkGroupArtikel);
            UpdateGroup();
        }

        private void btnGroupToggleLagerFall_Click(object sender, EventArgs e)
        {
            SwitchGroupCheckboxes(chkGroupLager, chkGroupFall);
            UpdateGroup();
        }

        /// <summary>
        /// The Focused check limits regrouping to real user clicks, so setting Checked in code (for
        /// example in OnActivated) does not trigger UpdateGroup.
        /// </summary>
        private void chkGroupArtikel_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGroupArtikel.Focused)
            {
                UpdateGroup();
            }
        }

        private void chkGroupKunde_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGroupKunde.Focused)
            {
                UpdateGroup();
            }
        }

        private void chkGroupLager_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGroupLager.Focused)
            {
                UpdateGroup();
            }
        }

        private void chkGroupFall_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGroupFall.Focused)
            {
                UpdateGroup();
            }
        }
        /// <summary>
        /// Collapsing hides the collapse button and shows the expand button in the same spot, so
        /// only one of the two is visible at a time.
        /// </summary>
        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            gridViewList.CollapseAllGroups();
            btnExpandAll.Visible = true;
            btnCollapseAll.Visible = false;
        }
        /// <summary>
        /// The reverse of btnCollapseAll_Click.
        /// </summary>
        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            gridViewList.ExpandAllGroups();
            btnExpandAll.Visible = false;
            btnCollapseAll.Visible = true;
        }
        #endregion

        #region Import
        private void btnFnImport_Click(object sender, EventArgs e)
        {
            fnImport(false);
        }

        private void toolStripImport_Click(object sender, EventArgs e)
        {
            fnImport(false);
        }
        private void toolStripImportSimulate_Click(object sender, EventArgs e)
        {
            fnImport(true);
        }
        /// <summary>
        /// Imports deliveries from a text file through GrainPurchaseTransfer. bSimulate=true runs
        /// the import without changing data, as the menu entry's tooltip states. The split button's
        /// main part and the first menu entry both pass false.
        /// </summary>
        private void fnImport(Boolean bSimulate)
        {
            PELVIVEL.Getreideaufkauf.Import.GrainPurchaseTransfer Import = new PELVIVEL.Getreideaufkauf.Import.GrainPurchaseTransfer(dbInstance);
            // The list is invalidated only when Import_WIEGESTR reports true.
            if (Import.Import_WIEGESTR(bSimulate))
            {
                base.InvalidateData();
            }
        }
        #endregion Import

        #region Stapelerfassung
        /// <summary>
        /// Batch entry: New() is called over and over, and each call runs OnNew. The loop ends when
        /// an entry is cancelled and OnNew clears bBatchNewActive.
        /// </summary>
        private void btnFnBatchNew_Click(object sender, EventArgs e)
        {
            bBatchNewActive = true;
            while (bBatchNewActive)
            {
                this.New();
            }
        }
        /// <summary>
        /// true while btnFnBatchNew_Click keeps calling New(). OnNew reads it to carry fields over
        /// and clears it when an entry is cancelled.
        /// </summary>
        private bool bBatchNewActive = false;
        /// <summary>
        /// Item array of the last row saved in batch mode. OnNew takes type, date, storage,
        /// customer and article from it. It is null at the start of a batch and again after a
        /// cancel.
        /// </summary>
        private Object[] itemArrayLastNewRowInBatchMode = null;
        #endregion
        #region  Export
        /// <summary>
        /// Exports the selected deliveries into the text format described by the button's tooltip.
        /// With no selection nothing happens.
        /// </summary>
        private void btnFnExport_Click(object sender, EventArgs e)
        {
            // WIEGESTR DataRow des selektierten Eintrags/einträge holen
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            if (indexSelected.Length == 0)
            {
                return;
            }
            DataRow[] drWs = new DataRow[indexSelected.Length];
            for (int ix = 0; ix < indexSelected.Length; ix++)
            {
                drWs[ix] = this.gridViewList.GetDataRow(indexSelected[ix]);
            }

            PELVIVEL.Getreideaufkauf.Import.GrainPurchaseTransfer Import = new PELVIVEL.Getreideaufkauf.Import.GrainPurchaseTransfer(dbInstance);
            // The collected rows are handed to Export_WIEGESTR together with the fixed argument
            // 850.
            Import.Export_WIEGESTR(drWs, 850);
        }
        #endregion

        /// <summary>
        /// Reloads the list when the user switches between all deliveries and only settleable ones.
        /// The Focused check ignores changes made in code.
        /// </summary>
        private void chkSearchAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSearchAll.Focused)
            {
                Search();
            }
        }

        /// <summary>
        /// Runs the split wizard for the first selected delivery. If the wizard returns a new
        /// WS_ID, the list is reloaded and the focus is moved to that record.
        /// </summary>
        private void btnFnSplit_Click(object sender, EventArgs e)
        {
            int wsId = 0;
            int[] indexSelected = this.gridViewList.GetSelectedRows();
            if (indexSelected.Length > 0)
            {
                DataRow dr = this.gridViewList.GetDataRow(indexSelected[0]);
                // Only the first selected row's WS_ID is passed to the wizard. UpdateCmdUI enables
                // the button only when exactly one row is selected.
                frmWizardStreifenSplit frm = new frmWizardStreifenSplit(dbInstance, dr[0]);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    wsId = frm.WS_ID;
                }
            }
            // wsId stays 0 when nothing was selected, the wizard was cancelled or it returned no
            // id, and then nothing is refreshed.
            if (wsId > 0)
            {
                RefreshData();
                //Position auf den gesuchten Record setzen
                int iRec = gridViewList.LocateByValue(0, gridViewList.Columns[0], wsId); // WS_ID
                // LocateByValue searches the WS_ID column from row handle 0. If the new record is
                // not in the current view, for example because the filter hides it, the selection
                // is left unchanged.
                if (iRec != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                {
                    this.UnselectAllRows();
                    gridViewList.SelectRow(iRec);
                    // The focus is set by row handle, which matches the row just located.
                    gridViewList.FocusedRowHandle = iRec; // FocusedRecord passt nicht
                }

            }

        }

        #region class LieferTypFormatter
        /// <summary>
        /// Display format for WS_LIEF_TYP in the grid. 1 becomes "Anlieferung (+)", -1 becomes
        /// "Auslieferung (-)", null or DBNull becomes an empty string, and any other value is shown
        /// as its own text.
        /// </summary>
        internal sealed class LieferTypFormatter : System.IFormatProvider, System.ICustomFormatter
        {
            // Implement this method to return an object that implements
            // ICustomerFormatter given a Type that implements IFormatProvider.
            public object GetFormat(System.Type type)
            {
                // Returns itself for every requested type, so the grid always gets this formatter.
                return this;
            }

            // Implement this method to format the argument object according
            // to the format, using formatProvider.
            public string Format(string format, object arg, System.IFormatProvider formatProvider)
            {
                // Empty cells stay empty instead of showing the word for a type.
                if (arg == null || arg == System.DBNull.Value)
                {
                    return "";
                }
                // The value is compared as text, so 1 stored as a decimal still matches as long as
                // ToString gives "1".
                if (arg.ToString() == "1")
                {
                    return "Anlieferung (+)";
                }
                if (arg.ToString() == "-1")
                {
                    return "Auslieferung (-)";
                }
                return arg.ToString();
            }
        }
        #endregion class LieferTypFormatter

        /// <summary>
        /// Accumulates a weighted average over grid rows. Add receives a weight and a value, and
        /// Value divides the sum of weight × value by the sum of the weights.
        /// </summary>
        internal sealed class WeightedAverageCalculator
        {
            /// <summary>
            /// Despite the name, this holds the running sum of weight × value. It becomes an
            /// average only in Value.
            /// </summary>
            private decimal avgWert;
            private decimal sumGewicht;

            public void Add(decimal gewicht, decimal wert)
            {
                // Example: Add(1000, 14) and then Add(3000, 16) leave avgWert = 62,000 and
                // sumGewicht = 4,000.
                avgWert = avgWert + gewicht * wert;
                sumGewicht = sumGewicht + gewicht;
            }
            public decimal Value
            {
                get
                {
                    // With a total weight of 0 the division is skipped and 0 is returned. The same
                    // happens when the weighted sum is 0, which gives the same 0 as the division
                    // would.
                    if (sumGewicht != 0 && avgWert != 0)
                    {
                        return avgWert / sumGewicht;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sums weights by direction. A negative direction value counts as outgoing, anything else
        /// (including 0) as incoming, and Value is incoming minus outgoing.
        /// </summary>
        internal sealed class InOutCalculator
        {
            private decimal sumIn;
            private decimal sumOut;

            public void Add(decimal wert, decimal ea)
            {
                // Example: 1,000 kg with type 1, 500 kg with type 1 and 300 kg with type -1 give
                // sumIn 1,500 and sumOut 300.
                if (ea < 0) sumOut = sumOut + wert; else sumIn = sumIn + wert;
            }
            public decimal Value
            {
                // This difference is what the grid footers show. For the example above it is
                // 1,200.
                get { return (sumIn - sumOut); }
            }
            public decimal ValueIn
            {
                get { return sumIn; }
            }
            public decimal ValueOut
            {
                get { return sumOut; }
            }
        }

    }
}
