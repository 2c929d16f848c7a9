using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Reports
{
    public class rptWaage : rptBase
    {
        #region Components

        private IContainer components = null;

        private DetailBand Detail;

        private PageHeaderBand PageHeader;

        private PageFooterBand PageFooter;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand();
            PageHeader = new PageHeaderBand();
            PageFooter = new PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PageFooter
            // 
            PageFooter.Height = 30;
            // 
            // PageHeader
            // 
            PageHeader.Height = 30;
            //
            // rptWaage
            // 
            Bands.AddRange(new Band[] { Detail, PageHeader, PageFooter });
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        #region Class
        private object key = DBNull.Value;
        private string splitKeys = string.Empty;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public rptWaage()
        {
            InitializeComponent();
            InitializeReport();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dbInstance"></param>
        /// <param name="reportFileName"></param>
        public rptWaage(Instance dbInstance, object key, string reportFileName)
        {
            this.rptName = "Waage";
            this.dbInstance = dbInstance;
            this.key = key;
            this.LayoutFileName = reportFileName;

            InitializeComponent();
            InitializeReport();
        }

        /// <summary>
        /// Erstellt eine neue Reportinstanz für den i-ten Teilreport des Splitreports.
        /// </summary>
        /// <param name="i">Der Index des Teilreports, der im zurück gegebenen Report angezeigt werden soll.</param>
        /// <returns></returns>
        public override PELVIVEL.Base.Reporting.rptBase CreateSplit(int i)
        {
            return new rptWaage(dbInstance, splitKeys.Split(';')[i], LayoutFileName);
        }

        /// <summary>
        /// Liefert die Schlüsselliste nur mit numerischen IDs für die IN-Klausel.
        /// </summary>
        private static string ToIdList(object key)
        {
            List<string> ids = new List<string>();
            foreach (string part in key.ToString().Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// Initialisiert den Report und erstellt eine Datenquelle. Datenbankzugriff und Läsen der Daten aus Datei.
        /// </summary>
        protected override void InitializeReport()
        {
            base.InitializeReport();

            if (dbInstance != null)
            {
                Cursor csr = (Cursor.Current == null) ? Cursors.Default : Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    using (ISQLQuery query = dbInstance.CreateQuery())
                    {
                        // -----------------------------------------------------
                        // Wiegestreifendaten vom Server holen
                        // Tabellen für Layout
                        // -----------------------------------------------------

                        string s_key = ToIdList(key);

                        query.ExecuteCommand(
                            "SELECT " +
                            " MAP_WAAGE.WG_ID, MAP_WAAGE.WG_FALL, MAP_WAAGE.WG_NR, MAP_WAAGE.WG_KFZ_1, MAP_WAAGE.WG_KFZ_2, MAP_WAAGE.WG_FAHRER, " +
                            " MAP_WAAGE.WG_DT_1, MAP_WAAGE.WG_GW_1, MAP_WAAGE.WG_TXT_1, MAP_WAAGE.WG_HEX_1, MAP_WAAGE.WG_XML_1, " +
                            " MAP_WAAGE.WG_DT_2, MAP_WAAGE.WG_GW_2, MAP_WAAGE.WG_TXT_2, MAP_WAAGE.WG_HEX_2, MAP_WAAGE.WG_XML_2, " +
                            " ABS(MAP_WAAGE.WG_GW_1-MAP_WAAGE.WG_GW_2) AS WG_GW_DIFF, " +
                            " MAP_WAAGE.WG_ACKERSCHLAG, MAP_WAAGE.WG_VORFRACHT, MAP_WAAGE.WG_VORFRACHT2, MAP_WAAGE.WG_VORFRACHT3, MAP_WAAGE.WG_REIN_KFZ1, MAP_WAAGE.WG_REIN_KFZ2, MAP_WAAGE.WG_REIN_MDR, MAP_WAAGE.WG_MUSTER, MAP_WAAGE.WG_SENSO, MAP_WAAGE.WG_HKFT, " +
                            " MAP_WAAGE.KD_ID, MAP_WAAGE.ART_ID, " +
                            " MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_KUNDE.KD_ADR1_FIRMA, MAP_KUNDE.KD_ADR1_PERS, MAP_KUNDE.KD_ADR1_LZIP, MAP_KUNDE.KD_ADR1_ZIP, MAP_KUNDE.KD_ADR1_ORT, MAP_KUNDE.KD_ADR1_1, MAP_KUNDE.KD_ADR1_2, MAP_KUNDE.KD_ADR1_LAND, " +
                            " MAP_KUNDE.KD_TEL1, MAP_KUNDE.KD_TEL2, MAP_KUNDE.KD_MOBIL1, MAP_KUNDE.KD_MOBIL2, MAP_KUNDE.KD_FAX1, MAP_KUNDE.KD_FAX2, MAP_KUNDE.KD_MAIL1, MAP_KUNDE.KD_MAIL2, MAP_KUNDE.KD_WWW1, MAP_KUNDE.KD_WWW2, " +
                            " MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_ARTIKEL.ART_PREIS, MAP_ARTIKEL.ART_ME, MAP_ARTIKEL.ART_UST, MAP_ARTIKEL.ART_TEXT, MAP_ARTIKEL.KULTUR_ID, MAP_ARTIKEL.ART_KTO_ERLOES, MAP_ARTIKEL.ART_KTO_WARE, MAP_ARTIKEL.FT_TAB_ID, MAP_ARTIKEL.HL_TAB_ID, MAP_ARTIKEL.AS_TAB_ID, " +
                            " MAP_SILO.SILO_ID, MAP_SILO.SILO_NAME, " +
                            " MAP_WAAGE.WG_ANM, " +
                            " MAP_KUNDE.KD_LIEFNR, MAP_KUNDE.KD_UST, MAP_KUNDE.KD_UID, " +
                            " MAP_WAAGE.WG_LAGER, " +
                            " ' ' AS WG_SPEICHERNUMMER_1, ' ' AS WG_SPEICHERNUMMER_2, " + //Wird später mit Werten befüllt
                            " '' AS ART_RTF, '' AS ART_RTF_PLAINTEXT, " +
                            " '' AS KD_RTF, '' AS KD_RTF_PLAINTEXT " +
                            " FROM ((( MAP_WAAGE " +
                            " LEFT OUTER JOIN MAP_KUNDE ON MAP_WAAGE.KD_ID = MAP_KUNDE.KD_ID ) " +
                            " LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WAAGE.ART_ID = MAP_ARTIKEL.ART_ID ) " +
                            " LEFT OUTER JOIN MAP_SILO ON MAP_WAAGE.SILO_ID = MAP_SILO.SILO_ID ) "
                            + " WHERE MAP_WAAGE.WG_ID IN (" + s_key + ") " +
                            " ORDER BY MAP_WAAGE.WG_ID "
                            );

                        DataTable tableHd = query.GetTable();
                        tableHd.TableName = "WAAGE";

                        if (query.DatabaseType == SQLDatabaseType.SqlServerCe)
                        {
                            query.ExecuteCommand(
                                "SELECT " +
                                " MAP_WIEGESTR.WG_ID, MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, " +
                                " SUBSTRING (MAP_WIEGESTR.WS_NR, LEN(MAP_WIEGESTR.WS_NR) - 9 + 1, 9) AS WS_NR_KURZ, " +
                                " MAP_WIEGESTR.WS_EA, " +
                                " MAP_WIEGESTR.WS_DATUM, MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, " +
                                " MAP_WIEGESTR.WS_FT_ID, MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_FT_AB, MAP_WIEGESTR.WS_FT_TR, " +
                                " MAP_WIEGESTR.WS_AS_ID, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_AS_AB, " +
                                " MAP_WIEGESTR.WS_HL_ID, MAP_WIEGESTR.WS_HL_WERT, MAP_WIEGESTR.WS_HL_AB, " +
                                " '' AS SILO_NAME, '' AS CHARGE_NR, '' AS CHARGE_POS_TEXT " +
                                " FROM MAP_WIEGESTR " +
                                " WHERE MAP_WIEGESTR.WG_ID IN (" + s_key + ") " +
                                " ORDER BY MAP_WIEGESTR.WG_ID, MAP_WIEGESTR.WS_NR "
                                );
                        }
                        else
                        {
                            query.ExecuteCommand(
                                "SELECT " +
                                " MAP_WIEGESTR.WG_ID, MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, " +
                                " right(MAP_WIEGESTR.WS_NR, 9) AS WS_NR_KURZ, " +
                                " MAP_WIEGESTR.WS_EA, " +
                                " MAP_WIEGESTR.WS_DATUM, MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, " +
                                " MAP_WIEGESTR.WS_FT_ID, MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_FT_AB, MAP_WIEGESTR.WS_FT_TR, " +
                                " MAP_WIEGESTR.WS_AS_ID, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_AS_AB, " +
                                " MAP_WIEGESTR.WS_HL_ID, MAP_WIEGESTR.WS_HL_WERT, MAP_WIEGESTR.WS_HL_AB, " +
                                " '' AS SILO_NAME, '' AS CHARGE_NR, '' AS CHARGE_POS_TEXT " +
                                " FROM MAP_WIEGESTR " +
                                " WHERE MAP_WIEGESTR.WG_ID IN (" + s_key + ") " +
                                " ORDER BY MAP_WIEGESTR.WG_ID, MAP_WIEGESTR.WS_NR "
                                );
                        }

                        DataTable tblHDChildQT = query.GetTable();
                        tblHDChildQT.TableName = "WIEGESTR";

                        query.ExecuteCommand(
                            "SELECT MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, " +
                            " WS_QT_WERT, WS_QT_AB, MAP_WIEGESTR_QT.WS_QT_ID, " +
                            " NVL(MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME) AS TAB_BEZ " +
                            " FROM (( MAP_WIEGESTR " +
                            " INNER JOIN MAP_WIEGESTR_QT ON MAP_WIEGESTR.WS_ID = MAP_WIEGESTR_QT.WS_ID ) " +
                            " LEFT OUTER JOIN MAP_QT_TAB ON MAP_WIEGESTR_QT.WS_QT_ID = MAP_QT_TAB.QT_TAB_ID ) " +
                            " WHERE MAP_WIEGESTR.WG_ID IN (" + s_key + ") " +
                            " ORDER BY MAP_WIEGESTR.WG_ID, MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, WS_QT_ID", SQLQueryType.SQLSelect, false, false);

                        DataTable tableChild_Grandchild = query.GetTable();
                        tableChild_Grandchild.TableName = "WIEGESTR_QT";

                        query.ExecuteCommand(
                            "SELECT MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, MAP_SILO.SILO_NAME, MAP_CHARGE.CHARGE_NR, MAP_CHARGE_POS.CHARGE_POS_TEXT " +
                            " FROM ((( MAP_WIEGESTR " +
                            " INNER JOIN MAP_CHARGE_POS ON MAP_WIEGESTR.WS_ID = MAP_CHARGE_POS.HKFT_WS_ID) " +
                            " INNER JOIN MAP_CHARGE ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID) " +
                            " INNER JOIN MAP_SILO ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID) " +
                            " WHERE MAP_WIEGESTR.WG_ID IN (" + s_key + ") " +
                            " ORDER BY MAP_WIEGESTR.WG_ID, MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID, MAP_CHARGE.CHARGE_ID", SQLQueryType.SQLSelect, false, false);

                        DataTable tableChild_Grandchild2 = query.GetTable();
                        tableChild_Grandchild2.TableName = "PELVIVEL_WIEGESTR_SILO";

                        //
                        // Firmendaten aus der Config
                        //

                        PELVIVEL.Getreideaufkauf.Database.Tables.CFG CFG = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(dbInstance);

                        // Add all Columns in the current row to the DataTbale row's with the fields from CFG.
                        tableHd.Columns.Add("FA_NAME", typeof(string));
                        tableHd.Columns.Add("FA_ADRESSE", typeof(string));
                        tableHd.Columns.Add("FA_UID", typeof(string));
                        tableHd.Columns.Add("FA_WERBUNG", typeof(string));
                        tableHd.Columns.Add("WG_NAME", typeof(string));

                        object faName = CFG.FA_NAME;
                        object faAdresse = CFG.FA_ADRESSE;
                        object faUStId = CFG.FA_USTID;
                        object faWerbung = CFG.FA_WERBUNG;
                        string kdMailName = CFG.KD_RG_MAIL;
                        Dictionary<short, Object> wg_names = CFG.WG_NAME_N;

                        //
                        // RTF-Text
                        //
                        PELVIVEL.Getreideaufkauf.Database.Tables.RtfTexte rtfTexte = new PELVIVEL.Getreideaufkauf.Database.Tables.RtfTexte(CFG);

                        this.ExportName = "Waagzettel";

                        //Mailadresse für Exportfilter setzen
                        if (tableHd.Rows.Count == 1)
                        {
                            this.MailAddress = CFG.GetMailByCfgValue(kdMailName, tableHd.Rows[0]["KD_MAIL1"], tableHd.Rows[0]["KD_MAIL2"]);
                            this.ExportName = "Waagzettel_" + tableHd.Rows[0]["WG_ID"].ToString();
                        }
                        else
                        {
                            for (int i = 0; i < tableHd.Rows.Count; i++)
                            {
                                if (i > 0)
                                {
                                    this.splitKeys += ";";
                                    this.SplitExportNames += ";";
                                    this.SplitMailAddresses += ";";
                                }

                                string wg_id = tableHd.Rows[i]["WG_ID"].ToString();

                                string fileName = "Waagzettel_" + tableHd.Rows[i]["WG_ID"].ToString();
                                if (!string.IsNullOrEmpty(tableHd.Rows[i]["KD_NAME"].ToString()))
                                {
                                    fileName += "_" + tableHd.Rows[i]["KD_NAME"].ToString();
                                }

                                string kdMailAddress = CFG.GetMailByCfgValue(kdMailName, tableHd.Rows[i]["KD_MAIL1"], tableHd.Rows[i]["KD_MAIL2"]);

                                this.splitKeys += wg_id;
                                this.SplitExportNames += fileName.Replace(";", "");
                                this.SplitMailAddresses += kdMailAddress.Replace(";", "");
                            }
                        }

                        //
                        // Tabledaten
                        //

                        // Add Fileds to Dataset
                        for (int i = 0; i < tableHd.Rows.Count; i++)
                        {
                            DataRow currentRow = tableHd.Rows[i];
                            currentRow["FA_NAME"] = faName;
                            currentRow["FA_ADRESSE"] = faAdresse;
                            currentRow["FA_UID"] = faUStId;
                            currentRow["FA_WERBUNG"] = faWerbung;

                            if (currentRow["WG_NR"] != null && currentRow["WG_NR"] != DBNull.Value)
                            {
                                short WG_NR = short.Parse(currentRow["WG_NR"].ToString());
                                if (wg_names.ContainsKey(WG_NR)) 
                                    currentRow["WG_NAME"] = wg_names[WG_NR];
                            }

                            // Speichernummer rausholen
                            if (currentRow["WG_XML_1"] != null && currentRow["WG_XML_1"] != DBNull.Value)
                            {
                                XmlDocument tempdoc = new XmlDocument();
                                tempdoc.LoadXml(currentRow["WG_XML_1"].ToString().Substring(1));

                                XmlNode tempNode = tempdoc.SelectSingleNode(@"Fields/Speichernummer");
                                if (tempNode != null)
                                {
                                    currentRow["WG_SPEICHERNUMMER_1"] = tempNode.InnerText.Trim();
                                }
                            }

                            // Speichernummer rausholen
                            if (currentRow["WG_XML_2"] != null && currentRow["WG_XML_2"] != DBNull.Value)
                            {
                                XmlDocument tempdoc = new XmlDocument();
                                tempdoc.LoadXml(currentRow["WG_XML_2"].ToString().Substring(1));

                                XmlNode tempNode = tempdoc.SelectSingleNode(@"Fields/Speichernummer");
                                if (tempNode != null)
                                {
                                    currentRow["WG_SPEICHERNUMMER_2"] = tempNode.InnerText.Trim();
                                }
                            }

                            // RTDTexte
                            if (currentRow["ART_NR"] != null && currentRow["ART_NR"] != DBNull.Value)
                            {
                                currentRow["ART_RTF"] = rtfTexte.GetRtfForArtikel(currentRow["ART_NR"].ToString());
                                currentRow["ART_RTF_PLAINTEXT"] = rtfTexte.GetRtfForArtikelAsPlainText(currentRow["ART_NR"].ToString());
                            }

                            if (currentRow["KD_NR"] != null && currentRow["KD_NR"] != DBNull.Value)
                            {
                                currentRow["KD_RTF"] = rtfTexte.GetRtfForKunde(currentRow["KD_NR"].ToString());
                                currentRow["KD_RTF_PLAINTEXT"] = rtfTexte.GetRtfForKundeAsPlainText(currentRow["KD_NR"].ToString());
                            }

                            currentRow.AcceptChanges();
                        }

                        #region Silodaten an Childteil 2 anhängen

                        int row1 = 0;
                        int row23 = 0;

                        while (row23 < tableChild_Grandchild2.Rows.Count)
                        {
                            int compWSNR = tableChild_Grandchild2.Rows[row23]["WS_NR"].ToString().CompareTo(tblHDChildQT.Rows[row1]["WS_NR"].ToString());
                            if (compWSNR < 0)
                            {
                                row23++;
                                continue;
                            }
                            else if (compWSNR > 0)
                            {
                                row1++;
                                continue;
                            }
                            else
                            {
                                if (tblHDChildQT.Rows[row1]["SILO_NAME"] != System.DBNull.Value && !string.IsNullOrEmpty(tblHDChildQT.Rows[row1]["SILO_NAME"].ToString()))
                                {
                                    tblHDChildQT.Rows[row1]["SILO_NAME"] = tblHDChildQT.Rows[row1]["SILO_NAME"].ToString() + "," + tableChild_Grandchild2.Rows[row23]["SILO_NAME"];
                                }
                                else
                                {
                                    tblHDChildQT.Rows[row1]["SILO_NAME"] = tableChild_Grandchild2.Rows[row23]["SILO_NAME"];
                                }

                                if (tblHDChildQT.Rows[row1]["CHARGE_NR"] != System.DBNull.Value && !string.IsNullOrEmpty(tblHDChildQT.Rows[row1]["CHARGE_NR"].ToString()))
                                {
                                    tblHDChildQT.Rows[row1]["CHARGE_NR"] = tblHDChildQT.Rows[row1]["CHARGE_NR"].ToString() + "," + tableChild_Grandchild2.Rows[row23]["CHARGE_NR"];
                                }
                                else
                                {
                                    tblHDChildQT.Rows[row1]["CHARGE_NR"] = tableChild_Grandchild2.Rows[row23]["CHARGE_NR"];
                                }

                                tblHDChildQT.Rows[row1]["CHARGE_POS_TEXT"] = tableChild_Grandchild2.Rows[row23]["CHARGE_POS_TEXT"];
                                row23++;
                                continue;
                            }
                        }

                        #endregion

                        // create a data set
                        DataSet ds = new DataSet();

                        ds.Tables.Add(tableHd);                                         // 0
                        ds.Tables.Add(tblHDChildQT);                                    // 1
                        ds.Tables.Add(tableChild_Grandchild);                           // 2
                        ds.Relations.Add("Wiegestreifen", 
                            tableHd.Columns[0], tblHDChildQT.Columns[0], false);        // Child /HD) Tabelle "WAAGE" zu Tabelle WIEGESTR
                        ds.Relations.Add("Qualitaeten", 
                            tblHDChildQT.Columns[1], tableChild_Grandchild.Columns[0],false); // Grandchild (Child_Child) Tabelle WIEGESTR_QT

                        if (query.DatabaseType == SQLDatabaseType.SqlServerCe)
                        {
                            MakeAllColumnNamesUpperInvariant(ds);
                        }

                        this.DataSource = tableHd;

                        // write data set into file
                        ds.WriteXml(this.DataFileName, XmlWriteMode.WriteSchema);

                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    Cursor.Current = csr;
                }
            }
            else
            {
                if (System.IO.File.Exists(this.DataFileName))
                {
                    // lade data set from file
                    DataSet ds = new DataSet();

                    ds.ReadXml(this.DataFileName, XmlReadMode.ReadSchema);

                    // attach data set to report
                    this.DataSource = ds.Tables["WAAGE"];
                }
            }
        }
        #endregion
    }
}
