/*
 * Builds the data behind a delivery report by loading MAP_WIEGESTR rows for a comma-separated list
 * of IDs, together with customer, article and scale fields and billing sums. Each row is then
 * enriched with company settings, sign-flipped weights when WS_EA is negative, per-tonne prices,
 * RTF texts, up to three quality values and joined silo and charge data. The finished table
 * becomes the DataSource and is written with its schema to DataFileName. When there is no database
 * instance, InitializeReport reloads that file instead. With several rows it fills
 * semicolon-separated split keys, export names and mail addresses, and CreateSplit turns each key
 * into its own report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.IO;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Reports
{
    /// <summary>
    /// Report class whose constructors assign dbInstance, key and the layout file before calling
    /// InitializeComponent and InitializeReport, because InitializeReport reads those fields.
    /// </summary>
    public class rptStreifen : rptBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        /// <summary>
        /// The IDs to report on, converted by ToSqlIdList; the DBNull default gives an empty
        /// string, so the filter becomes IN (NULL) and matches no rows.
        /// </summary>
        private object key = DBNull.Value;
        /// <summary>
        /// Semicolon-separated WS_ID values; InitializeReport fills it only when the query returns
        /// a row count other than one, and CreateSplit indexes into it by position.
        /// </summary>
        private string splitKeys = string.Empty;


        /// <summary>
        /// Leaves key as DBNull and does not assign dbInstance, so InitializeReport either queries
        /// with the NULL filter or, if dbInstance is null, falls back to the saved data file.
        /// </summary>
        public rptStreifen()
        {
            InitializeComponent();
            InitializeReport();
        }


        /// <summary>
        /// Fields are assigned before the initialization calls because InitializeReport uses
        /// dbInstance and key to run its queries.
        /// </summary>
        public rptStreifen(Instance dbInstance, object key)
        {
            rptName = "Lieferungen";
            this.dbInstance = dbInstance;
            this.key = key;

            InitializeComponent();
            InitializeReport();
        }


        /// <summary>
        /// Same as the two-argument constructor, and also stores layoutFileName before
        /// initialization; CreateSplit uses this overload so each split keeps the same layout.
        /// </summary>
        public rptStreifen(Instance dbInstance, object key, string reportFileName)
        {
            rptName = "Lieferungen";
            this.dbInstance = dbInstance;
            this.key = key;
            this.layoutFileName = reportFileName;

            InitializeComponent();
            InitializeReport();
        }


        /// <summary>
        /// Takes the i-th entry of splitKeys as the key of a new report, e.g. splitKeys "7;9;12"
        /// with i = 1 gives key "9" and a report queried with IN (9). i must be below the number of
        /// entries; with an empty splitKeys, Split returns one empty entry, which ToSqlIdList turns
        /// into NULL.
        /// </summary>
        public override PELVIVEL.Base.Reporting.rptBase CreateSplit(int i)
        {
            return new rptStreifen(dbInstance, splitKeys.Split(';')[i], LayoutFileName);
        }


        /// <summary>
        /// Builds the body of an SQL IN list by splitting on commas, trimming each part, parsing it
        /// as an invariant-culture decimal and writing it back in invariant form; parts that do not
        /// parse are dropped. For example "12, 15,abc" gives "12,15", while null or an input with
        /// no numbers gives "NULL", so IN (NULL) returns no rows.
        /// </summary>
        private static string ToSqlIdList(object value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value == null ? string.Empty : value.ToString()).Split(','))
            {
                decimal id;
                if (decimal.TryParse(part.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out id))
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            // string.Join with no separators other than commas keeps the result usable directly
            // inside the IN (...) clauses.
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "NULL";
        }


        /// <summary>
        /// Runs three queries filtered by the same ID list: main rows, quality values and
        /// silo/charge rows. It enriches the main table in memory, merges the other two into it and
        /// binds it as the report's data source, saving it to DataFileName. Without a dbInstance it
        /// reads that file back instead.
        /// </summary>
        protected override void InitializeReport()
        {
            base.InitializeReport();

            if (dbInstance != null)
            {
                // The current cursor is saved, with Default as the fallback when none is set, so
                // the finally block has a non-null cursor to restore.
                System.Windows.Forms.Cursor currentCursor;

                if (System.Windows.Forms.Cursor.Current == null)
                    currentCursor = System.Windows.Forms.Cursors.Default;
                else
                    currentCursor = System.Windows.Forms.Cursor.Current;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    //Daten von der Datenbank holen
                    ISQLQuery query = dbInstance.CreateQuery();
                    // Computed once and reused in all three queries so that they select the same
                    // set of slips.
                    string keyList = ToSqlIdList(key);

                    // The two branches differ in SQL dialect but return the same column list.
                    // Placeholder columns ('' and 0.00) are included so later code can write
                    // SILO_NAME, CHARGE_NR, Q1 to Q3 and the RTF texts into existing columns.
                    if (query.DatabaseType == SQLDatabaseType.SqlServerCe)
                    {
                        // SQL Server CE form: the last nine characters of WS_NR come from
                        // SUBSTRING starting at LEN - 9 + 1, so a 12-character number starts at
                        // position 4. Invoice count and billing sums come from grouped derived
                        // tables joined by LEFT OUTER JOIN on WS_ID, so slips without billing rows
                        // get NULL.
                        query.ExecuteCommand("SELECT " +
                                                 "MAP_WIEGESTR.WS_ID," +
                                                 "MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME," +
                                                 "MAP_WIEGESTR.KD_ID, MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_KUNDE.KD_MAIL1, MAP_KUNDE.KD_MAIL2, " +
                                                 "MAP_KUNDE.KD_ADR1_FIRMA, MAP_KUNDE.KD_ADR1_PERS, MAP_KUNDE.KD_ADR1_LZIP, MAP_KUNDE.KD_ADR1_ZIP, " +
                                                 "MAP_KUNDE.KD_ADR1_ORT, MAP_KUNDE.KD_ADR1_1, MAP_KUNDE.KD_ADR1_2, MAP_KUNDE.KD_ADR1_LAND, MAP_KUNDE.KD_LIEFNR, MAP_KUNDE.KD_UID, " +
                                                 "MAP_WIEGESTR.WS_NR, " +
                                                 "SUBSTRING (MAP_WIEGESTR.WS_NR, LEN(MAP_WIEGESTR.WS_NR) - 9 + 1, 9) AS WS_NR_KURZ, " +
                                                 "MAP_WIEGESTR.WS_DATUM, MAP_WIEGESTR.WS_EA, " +
                                                 "MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, " +
                                                 "MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, " +
                                                 "MAP_WIEGESTR.WS_GW_NETTO - NVL(MAP_WIEGESTR.WS_GW_RETOUR,0) AS WS_GW_ABRECH, " +
                                                 "MAP_WIEGESTR.WS_FT_ID, MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_FT_AB, MAP_WIEGESTR.WS_FT_TR, " +
                                                 "MAP_WIEGESTR.WS_AS_ID, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_AS_AB, " +
                                                 "MAP_WIEGESTR.WS_HL_ID, MAP_WIEGESTR.WS_HL_WERT, MAP_WIEGESTR.WS_HL_AB, " +
                                                 "0.00 AS Q1, 0.00 AS Q2, 0.00 AS Q3, " +
                                                 "'' AS PAUSCH, " +
                                                 "MAP_WIEGESTR.WS_LAGER, " +
                                                 "MAP_WIEGESTR.WS_TXT_1, " +
                                                 "SUBQ_ABR.RECH_ANZ, " +
                                                 "SUBQ_BTR.ABR_BETRAG_WARE, " +
                                                 "SUBQ_BTR.ABR_NETTO, " +
                                                 "SUBQ_BTR.ABR_UST, " +
                                                 "SUBQ_BTR.ABR_BRUTTO, " +
                                                 "'' AS SILO_NAME, '' AS CHARGE_NR, '' AS CHARGE_POS_TEXT, " +
                                                 "'' AS ART_RTF, '' AS ART_RTF_PLAINTEXT, " +
                                                 "'' AS KD_RTF, '' AS KD_RTF_PLAINTEXT, " +
                                                 "MAP_WAAGE.WG_NR, MAP_WAAGE.WG_TXT_1, MAP_WAAGE.WG_TXT_2, " +
                                                 "MAP_WAAGE.WG_LAGER, MAP_WAAGE.WG_ANM, MAP_WAAGE.WG_ACKERSCHLAG, MAP_WAAGE.WG_VORFRACHT, MAP_WAAGE.WG_MUSTER, MAP_WAAGE.WG_SENSO, MAP_WAAGE.WG_HKFT " +
                                             "FROM ( " +
                                                   "((((" +
                                                      "MAP_WIEGESTR " +
                                                      " LEFT OUTER JOIN " +
                                                      "MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID " +
                                                     " ) " +
                                                     " LEFT OUTER JOIN " +
                                                     " MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                                                    " ) " +
                                                    " LEFT OUTER JOIN " +
                                                    " MAP_WAAGE ON MAP_WIEGESTR.WG_ID = MAP_WAAGE.WG_ID " +
                                                   " ) " +
                                                   " LEFT OUTER JOIN " +
                                                   "(SELECT MAP_ABRECH.WS_ID, COUNT(MAP_RECH.RG_ID) AS RECH_ANZ FROM MAP_ABRECH INNER JOIN " +
                                                   "MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
                                                   "WHERE RG_STORNO_DT IS NULL AND NOT MAP_RECH.RG_NR IS NULL " +
                                                   "GROUP BY MAP_ABRECH.WS_ID) AS SUBQ_ABR " +
                                                   " ON SUBQ_ABR.WS_ID = MAP_WIEGESTR.WS_ID " +
                                                  " ) " +
                                                  " LEFT OUTER JOIN " +
                                                  "(SELECT MAP_ABRECH.WS_ID, SUM(ABR_BETRAG_WARE) AS ABR_BETRAG_WARE, " +
                                                  "SUM(ABR_NETTO) AS ABR_NETTO, SUM(ABR_UST) AS ABR_UST, SUM(ABR_NETTO+ABR_UST) AS ABR_BRUTTO " +
                                                  "FROM MAP_ABRECH WHERE ABR_STORNO IS NULL GROUP BY MAP_ABRECH.WS_ID) AS SUBQ_BTR " +
                                                  "ON SUBQ_BTR.WS_ID = MAP_WIEGESTR.WS_ID " +
                                                 ") " +
                                            "WHERE MAP_WIEGESTR.WS_ID IN (" + keyList + ") " +
                                            "ORDER BY MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID ");
                    }
                    else
                    {
                        // Other databases: right(WS_NR, 9) gives the short number, and each
                        // billing value is a correlated subquery per slip. RECH_ANZ counts
                        // distinct invoices without a cancellation date and with a number, and the
                        // sums skip rows where ABR_STORNO is set.
                        query.ExecuteCommand("SELECT " +
                                                 "MAP_WIEGESTR.WS_ID," +
                                                 "MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME," +
                                                 "MAP_WIEGESTR.KD_ID, MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_KUNDE.KD_MAIL1, MAP_KUNDE.KD_MAIL2, " +
                                                 "MAP_KUNDE.KD_ADR1_FIRMA, MAP_KUNDE.KD_ADR1_PERS, MAP_KUNDE.KD_ADR1_LZIP, MAP_KUNDE.KD_ADR1_ZIP, " +
                                                 "MAP_KUNDE.KD_ADR1_ORT, MAP_KUNDE.KD_ADR1_1, MAP_KUNDE.KD_ADR1_2, MAP_KUNDE.KD_ADR1_LAND, MAP_KUNDE.KD_LIEFNR, MAP_KUNDE.KD_UID, " +
                                                 "MAP_WIEGESTR.WS_NR, " +
                                                 "right(MAP_WIEGESTR.WS_NR, 9) AS WS_NR_KURZ, " +
                                                 "MAP_WIEGESTR.WS_DATUM, MAP_WIEGESTR.WS_EA, " +
                                                 "MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, " +
                                                 "MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, " +
                                                 "MAP_WIEGESTR.WS_GW_NETTO - NVL(MAP_WIEGESTR.WS_GW_RETOUR,0) AS WS_GW_ABRECH, " +
                                                 "MAP_WIEGESTR.WS_FT_ID, MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_FT_AB, MAP_WIEGESTR.WS_FT_TR, " +
                                                 "MAP_WIEGESTR.WS_AS_ID, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_AS_AB, " +
                                                 "MAP_WIEGESTR.WS_HL_ID, MAP_WIEGESTR.WS_HL_WERT, MAP_WIEGESTR.WS_HL_AB, " +
                                                 "0.00 AS Q1, 0.00 AS Q2, 0.00 AS Q3, " +
                                                 "'' AS PAUSCH, " +
                                                 "MAP_WIEGESTR.WS_LAGER, " +
                                                 "MAP_WIEGESTR.WS_TXT_1, " +
                                                 "(SELECT COUNT(DISTINCT MAP_RECH.RG_ID) " +
                                                    "FROM MAP_ABRECH INNER JOIN MAP_RECH " +
                                                    "ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID " +
                                                    "AND RG_STORNO_DT IS NULL AND NOT MAP_RECH.RG_NR IS NULL) AS RECH_ANZ, " +
                                                 "(SELECT SUM(ABR_BETRAG_WARE) FROM " +
                                                    " MAP_ABRECH WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID AND ABR_STORNO IS NULL) AS ABR_BETRAG_WARE, " +
                                                 "(SELECT SUM(ABR_NETTO) FROM " +
                                                    " MAP_ABRECH WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID AND ABR_STORNO IS NULL) AS ABR_NETTO, " +
                                                 "(SELECT SUM(ABR_UST) FROM " +
                                                    " MAP_ABRECH WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID AND ABR_STORNO IS NULL) AS ABR_UST, " +
                                                 "(SELECT SUM(ABR_NETTO+ABR_UST) FROM " +
                                                    " MAP_ABRECH WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID AND ABR_STORNO IS NULL) AS ABR_BRUTTO, " +
                                                 "'' AS SILO_NAME, '' AS CHARGE_NR, '' AS CHARGE_POS_TEXT, " +
                                                 "'' AS ART_RTF, '' AS ART_RTF_PLAINTEXT, " +
                                                 "'' AS KD_RTF, '' AS KD_RTF_PLAINTEXT, " +
                                                 "MAP_WAAGE.WG_NR, MAP_WAAGE.WG_TXT_1, MAP_WAAGE.WG_TXT_2, " +
                                                 "MAP_WAAGE.WG_LAGER, MAP_WAAGE.WG_ANM, MAP_WAAGE.WG_ACKERSCHLAG, MAP_WAAGE.WG_VORFRACHT, MAP_WAAGE.WG_MUSTER, MAP_WAAGE.WG_SENSO, MAP_WAAGE.WG_HKFT " +
                                             "FROM ( " +
                                                   "(( " +
                                                      "MAP_WIEGESTR " +
                                                      " LEFT OUTER JOIN " +
                                                      "MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID " +
                                                     " ) " +
                                                     " LEFT OUTER JOIN " +
                                                     " MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                                                    " ) " +
                                                    " LEFT OUTER JOIN " +
                                                    " MAP_WAAGE ON MAP_WIEGESTR.WG_ID = MAP_WAAGE.WG_ID " +
                                                   " ) " +
                                            "WHERE MAP_WIEGESTR.WS_ID IN (" + keyList + ") " +
                                            "ORDER BY MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID ");
                    }
                    // WS_GW_ABZUG (gross minus net) and WS_GW_ABRECH (net minus return, with a
                    // missing return counted as 0) are computed in SQL; the per-tonne columns
                    // added next are filled in the row loop below.
                    DataTable tableData = query.GetTable();
                    tableData.TableName = "MAP_WIEGESTR";
                    tableData.Columns.Add("TONNE_NETTO_OHNE_ABZUG", typeof(decimal));
                    tableData.Columns.Add("TONNE_NETTO", typeof(decimal));
                    tableData.Columns.Add("TONNE_BRUTTO", typeof(decimal));

                    // Quality values per slip are ordered by WS_NR and WS_ID first, matching the
                    // main table, so the merge loop further down can walk both tables in step.
                    query = dbInstance.CreateQuery();
                    query.ExecuteCommand("SELECT MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, " +
                                       "WS_QT_WERT, WS_QT_AB, " +
                                       "MAP_WIEGESTR_QT.WS_QT_ID, " +
                                       "NVL(MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME) AS TAB_BEZ " +
                                       "FROM ((" +
                                       "MAP_WIEGESTR INNER JOIN MAP_WIEGESTR_QT " +
                                       "ON MAP_WIEGESTR.WS_ID = MAP_WIEGESTR_QT.WS_ID " +
                                       ") LEFT OUTER JOIN MAP_QT_TAB " +
                                       "ON MAP_WIEGESTR_QT.WS_QT_ID = MAP_QT_TAB.QT_TAB_ID " +
                                       ") " +
                                       "WHERE MAP_WIEGESTR.WS_ID IN (" + keyList + ") " +
                                       "ORDER BY MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID, " +
                                       "MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, WS_QT_ID");
                    // tableQT and tableSilo are used only for merging into tableData; they are not
                    // added to the DataSet that gets saved.
                    DataTable tableQT = query.GetTable();
                    tableQT.TableName = "MAP_WIEGESTR_QT";

                    // The query object is reused. The inner joins mean only slips that have charge
                    // positions with an existing charge and silo appear here, again ordered by
                    // WS_NR first for the merge.
                    query.ExecuteCommand("SELECT MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, " +
                                         "MAP_SILO.SILO_NAME, MAP_CHARGE.CHARGE_NR, MAP_CHARGE_POS.CHARGE_POS_TEXT " +
                                         "FROM (((" +
                                         "MAP_WIEGESTR INNER JOIN MAP_CHARGE_POS " +
                                         "ON MAP_WIEGESTR.WS_ID = MAP_CHARGE_POS.HKFT_WS_ID " +
                                         ") INNER JOIN MAP_CHARGE " +
                                         "ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID " +
                                         ") INNER JOIN MAP_SILO " +
                                         "ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID " +
                                         ") " +
                                         "WHERE MAP_WIEGESTR.WS_ID IN (" + keyList + ") " +
                                         "ORDER BY MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID, MAP_CHARGE.CHARGE_ID");
                    DataTable tableSilo = query.GetTable();
                    tableSilo.TableName = "MAP_WIEGESTR_SILO";

                    // Company name, address, tax ID and advertising text are read once from CFG
                    // and copied into every row in the loop below.
                    CFG cfg = new CFG(dbInstance);
                    tableData.Columns.Add("FA_NAME", typeof(string));
                    tableData.Columns.Add("FA_ADRESSE", typeof(string));
                    tableData.Columns.Add("FA_UID", typeof(string));
                    tableData.Columns.Add("FA_WERBUNG", typeof(string));
                    object faName = cfg.FA_NAME;
                    object faAdr = cfg.FA_ADRESSE;
                    object faUID = cfg.FA_USTID;
                    object faWerbung = cfg.FA_WERBUNG;
                    // Configuration value that GetMailByCfgValue uses to pick the mail address
                    // from a row's KD_MAIL1 and KD_MAIL2.
                    string mailCols = cfg.KD_RG_MAIL;

                    RtfTexte rtfTexte = new RtfTexte(cfg);

                    // Default export name, kept unchanged when the query returns no rows.
                    ExportName = "Lieferung";

                    // A single row sets the report's own mail address and export name, and leaves
                    // the split strings empty.
                    if (tableData.Rows.Count == 1)
                    {
                        MailAddress = cfg.GetMailByCfgValue(mailCols, tableData.Rows[0]["KD_MAIL1"], tableData.Rows[0]["KD_MAIL2"]);
                        ExportName = "Lieferung_" + tableData.Rows[0]["WS_NR"].ToString();
                    }
                    else
                    {
                        // For more than one row, the three split strings are built in parallel,
                        // with a separator before every entry after the first, so entry n of each
                        // belongs to row n. For example, rows with WS_ID 7 and 9, WS_NR A1 and A2,
                        // and KD_NAME "X" and empty give "7;9" and "Lieferung_A1_X;Lieferung_A2".
                        for (int i = 0; i < tableData.Rows.Count; i++)
                        {
                            if (i > 0)
                            {
                                splitKeys += ";";
                                SplitExportNames += ";";
                                SplitMailAddresses += ";";
                            }
                            string key = tableData.Rows[i]["WS_ID"].ToString();
                            string exportName = "Lieferung_" + tableData.Rows[i]["WS_NR"].ToString();
                            if (!string.IsNullOrEmpty(tableData.Rows[i]["KD_NAME"].ToString()))
                                exportName += "_" + tableData.Rows[i]["KD_NAME"].ToString();
                            string mailAdress = cfg.GetMailByCfgValue(mailCols, tableData.Rows[i]["KD_MAIL1"], tableData.Rows[i]["KD_MAIL2"]);
                            splitKeys += key;
                            // Semicolons are stripped from names and mail addresses because they
                            // would shift the entries when the strings are split by ';'.
                            SplitExportNames += exportName.Replace(";", "");
                            SplitMailAddresses += mailAdress.Replace(";", "");
                        }
                    }

                    // Per-row enrichment; it runs before the quality and silo merges, which then
                    // overwrite the Q and silo placeholder columns.
                    foreach (DataRow row in tableData.Rows)
                    {
                        row["FA_NAME"] = faName;
                        row["FA_ADRESSE"] = faAdr;
                        row["FA_UID"] = faUID;
                        row["FA_WERBUNG"] = faWerbung;
                        // Resets the 0.00 placeholders to DBNull, so slips without quality rows
                        // show empty fields instead of zeros.
                        row["Q1"] = DBNull.Value;
                        row["Q2"] = DBNull.Value;
                        row["Q3"] = DBNull.Value;
                        // For rows with a negative WS_EA, each non-null weight column is negated,
                        // e.g. a stored WS_GW_NETTO of -2500 becomes 2500. This runs before the
                        // price step, so prices are divided by the flipped WS_GW_ABRECH.
                        if (row["WS_EA"] != DBNull.Value && Convert.ToDecimal(row["WS_EA"]) < 0.00M)
                        {
                            if (row["WS_GW_ABFALL"] != DBNull.Value)
                                row["WS_GW_ABFALL"] = -Convert.ToDecimal(row["WS_GW_ABFALL"]);
                            if (row["WS_GW_ABRECH"] != DBNull.Value)
                                row["WS_GW_ABRECH"] = -Convert.ToDecimal(row["WS_GW_ABRECH"]);
                            if (row["WS_GW_ABZUG"] != DBNull.Value)
                                row["WS_GW_ABZUG"] = -Convert.ToDecimal(row["WS_GW_ABZUG"]);
                            if (row["WS_GW_BESATZ"] != DBNull.Value)
                                row["WS_GW_BESATZ"] = -Convert.ToDecimal(row["WS_GW_BESATZ"]);
                            if (row["WS_GW_FEUCHTE"] != DBNull.Value)
                                row["WS_GW_FEUCHTE"] = -Convert.ToDecimal(row["WS_GW_FEUCHTE"]);
                            if (row["WS_GW_BRUTTO"] != DBNull.Value)
                                row["WS_GW_BRUTTO"] = -Convert.ToDecimal(row["WS_GW_BRUTTO"]);
                            if (row["WS_GW_NETTO"] != DBNull.Value)
                                row["WS_GW_NETTO"] = -Convert.ToDecimal(row["WS_GW_NETTO"]);
                            if (row["WS_GW_RETOUR"] != DBNull.Value)
                                row["WS_GW_RETOUR"] = -Convert.ToDecimal(row["WS_GW_RETOUR"]);
                            if (row["WS_GW_WAAGE"] != DBNull.Value)
                                row["WS_GW_WAAGE"] = -Convert.ToDecimal(row["WS_GW_WAAGE"]);
                        }
                        // Prices per tonne are 1000 × amount ÷ WS_GW_ABRECH, rounded to two places
                        // away from zero; e.g. ABR_NETTO 450.00 over 2500 gives 180.00. A zero or
                        // missing WS_GW_ABRECH skips the block, avoiding division by zero and
                        // leaving the columns null.
                        if (row["WS_GW_ABRECH"] != DBNull.Value && Convert.ToDecimal(row["WS_GW_ABRECH"]) != 0.0M)
                        {
                            if (row["ABR_BETRAG_WARE"] != DBNull.Value)
                                row["TONNE_NETTO_OHNE_ABZUG"] = Math.Round(1000.0M * Convert.ToDecimal(row["ABR_BETRAG_WARE"]) / Convert.ToDecimal(row["WS_GW_ABRECH"]), 2, MidpointRounding.AwayFromZero);
                            if (row["ABR_NETTO"] != DBNull.Value)
                                row["TONNE_NETTO"] = Math.Round(1000.0M * Convert.ToDecimal(row["ABR_NETTO"]) / Convert.ToDecimal(row["WS_GW_ABRECH"]), 2, MidpointRounding.AwayFromZero);
                            if (row["ABR_BRUTTO"] != DBNull.Value && row["WS_GW_ABRECH"] != DBNull.Value)
                                row["TONNE_BRUTTO"] = Math.Round(1000.0M * Convert.ToDecimal(row["ABR_BRUTTO"]) / Convert.ToDecimal(row["WS_GW_ABRECH"]), 2, MidpointRounding.AwayFromZero);
                        }

                        // RTF texts are looked up by article and customer number, each in
                        // formatted and plain-text form; rows without a number keep the empty
                        // placeholders.
                        if (row["ART_NR"] != null && row["ART_NR"] != DBNull.Value)
                        {
                            row["ART_RTF"] = rtfTexte.GetRtfForArtikel(row["ART_NR"].ToString());
                            row["ART_RTF_PLAINTEXT"] = rtfTexte.GetRtfForArtikelAsPlainText(row["ART_NR"].ToString());
                        }
                        if (row["KD_NR"] != null && row["KD_NR"] != DBNull.Value)
                        {
                            row["KD_RTF"] = rtfTexte.GetRtfForKunde(row["KD_NR"].ToString());
                            row["KD_RTF_PLAINTEXT"] = rtfTexte.GetRtfForKundeAsPlainText(row["KD_NR"].ToString());
                        }

                        // Marks the row's changes as accepted, so the row is in the Unchanged
                        // state before the merges and the XML export.
                        row.AcceptChanges();
                    }

                    //Qualitäten
                    int tableIndex = 0;
                    // qtIndex counts the qualities already placed for the current slip (1 to 3);
                    // it resets whenever either side advances to another WS_NR.
                    int qtIndex = 1;
                    int rowIndex = 0;
                    // Merge walk over two tables sorted by WS_NR: the side with the smaller WS_NR
                    // advances, and on equal numbers the quality value is copied. Because both
                    // queries use the same keyList, every WS_NR in tableQT also occurs in
                    // tableData. The walk relies on the database ordering agreeing with
                    // string.CompareTo to keep tableIndex in range.
                    while (rowIndex < tableQT.Rows.Count)
                    {
                        if (tableQT.Rows[rowIndex]["WS_NR"].ToString().CompareTo(tableData.Rows[tableIndex]["WS_NR"].ToString()) < 0)
                        {
                            // This quality row sorts before the current slip, so it is skipped.
                            rowIndex++;
                            qtIndex = 1;
                        }
                        else if (tableQT.Rows[rowIndex]["WS_NR"].ToString().CompareTo(tableData.Rows[tableIndex]["WS_NR"].ToString()) > 0)
                        {
                            tableIndex++;
                            qtIndex = 1;
                        }
                        else
                        {
                            // Only the first three qualities in sort order land in Q1 to Q3; e.g.
                            // four quality rows for one slip fill Q1 to Q3 and the fourth is
                            // passed over.
                            if (qtIndex <= 3)
                                tableData.Rows[tableIndex]["Q" + qtIndex.ToString()] = tableQT.Rows[rowIndex]["WS_QT_WERT"];
                            qtIndex++;
                            rowIndex++;
                        }
                    }

                    //Silos
                    tableIndex = 0;
                    // Same merge walk for silo rows, without a limit on matches per slip.
                    rowIndex = 0;
                    while (rowIndex < tableSilo.Rows.Count)
                    {
                        if (tableSilo.Rows[rowIndex]["WS_NR"].ToString().CompareTo(tableData.Rows[tableIndex]["WS_NR"].ToString()) < 0)
                            rowIndex++;
                        else if (tableSilo.Rows[rowIndex]["WS_NR"].ToString().CompareTo(tableData.Rows[tableIndex]["WS_NR"].ToString()) > 0)
                            tableIndex++;
                        else
                        {
                            // Multiple matches are joined with commas, e.g. charges C1 in silo S1
                            // and C2 in silo S2 give SILO_NAME "S1,S2" and CHARGE_NR "C1,C2". The
                            // empty-string check stops the '' placeholder from producing a leading
                            // comma.
                            if (tableData.Rows[tableIndex]["SILO_NAME"] != DBNull.Value && !string.IsNullOrEmpty(tableData.Rows[tableIndex]["SILO_NAME"].ToString()))
                                tableData.Rows[tableIndex]["SILO_NAME"] = tableData.Rows[tableIndex]["SILO_NAME"].ToString() + "," + tableSilo.Rows[rowIndex]["SILO_NAME"];
                            else
                                tableData.Rows[tableIndex]["SILO_NAME"] = tableSilo.Rows[rowIndex]["SILO_NAME"];

                            if (tableData.Rows[tableIndex]["CHARGE_NR"] != DBNull.Value && !string.IsNullOrEmpty(tableData.Rows[tableIndex]["CHARGE_NR"].ToString()))
                                tableData.Rows[tableIndex]["CHARGE_NR"] = tableData.Rows[tableIndex]["CHARGE_NR"].ToString() + "," + tableSilo.Rows[rowIndex]["CHARGE_NR"];
                            else
                                tableData.Rows[tableIndex]["CHARGE_NR"] = tableSilo.Rows[rowIndex]["CHARGE_NR"];

                            // CHARGE_POS_TEXT is overwritten instead of joined, so the text of the
                            // last matching charge position in sort order remains.
                            tableData.Rows[tableIndex]["CHARGE_POS_TEXT"] = tableSilo.Rows[rowIndex]["CHARGE_POS_TEXT"];

                            rowIndex++;
                        }
                    }

                    // Only the main table goes into the DataSet, so the saved file holds
                    // MAP_WIEGESTR alone.
                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add(tableData);

                    // Applied only when the database is Oracle; other database types keep the
                    // column names as returned.
                    if (query.DatabaseType == SQLDatabaseType.Oracle)
                        MakeAllColumnNamesUpperInvariant(dataSet);

                    DataSource = tableData;

                    // Writing the schema lets the offline branch restore column types with
                    // ReadSchema, and it finds the table again by the name MAP_WIEGESTR set above.
                    dataSet.WriteXml(DataFileName, XmlWriteMode.WriteSchema);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Restores the saved cursor whether the queries succeed or throw.
                    System.Windows.Forms.Cursor.Current = currentCursor;
                }
            }
            else if (File.Exists(DataFileName))
            {
                // Offline path: used only when there is no dbInstance and the data file exists;
                // otherwise DataSource is not set here.
                DataSet dSet = new DataSet();
                dSet.ReadXml(DataFileName, XmlReadMode.ReadSchema);
                DataSource = dSet.Tables["MAP_WIEGESTR"];
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the detail, page header and page footer bands, sets the header and footer height
        /// to 30 and adds all three to the report between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.PageFooter.Height = 30;
            this.PageHeader.Height = 30;
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

    }
}
