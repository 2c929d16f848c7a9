/*
 * Builds the data for an invoice report ("Abrechnung") for one or more invoice ids and hands it to
 * the report base as a DataSet. With a database instance, InitializeReport runs several SELECTs
 * that share one key list, producing an invoice header table, a position table, a detail table and
 * a grouped sums table, all sorted by invoice id. It then walks the header rows and the position
 * and sums rows together in one merge pass to fill gross amounts, quality columns, legends and
 * per-ton prices. After that it appends negated copies for cancelled invoices, links the tables
 * with relations and writes everything to an XML file. Without a database instance it reads that
 * same XML file back. For several invoices it also builds semicolon-separated key, file name and
 * mail lists, which CreateSplit uses to build one report per invoice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using DevExpress.XtraReports.UI;

using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

using PELVIVEL.Base.Reporting;

using System.Globalization;
using System.Text;



namespace PELVIVEL.Getreideaufkauf.Reports {
	/// <summary>
	/// Summary description for rptAbrech.
	/// </summary>
	public class rptAbrech : rptBase {

		/// <summary>
		/// Designer-created bands; InitializeComponent registers all three with the report.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base report
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponentendesigner generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 30;
			// 
			// PageHeader
			// 
			this.PageHeader.Height = 30;
			// 
			// rptAbrech
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
																		 this.Detail,
																		 this.PageHeader,
																		 this.PageFooter});
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

		/// <summary>
		/// Invoice id or comma-separated list of ids; it is turned into text and filtered by
		/// SanitizeKeys before it goes into any query. The parameterless constructor leaves it as
		/// DBNull.Value.
		/// </summary>
		private object key = DBNull.Value;
		/// <summary>
		/// Text copied into the FA_WERBUNG column of every invoice header row.
		/// </summary>
		private string werbung = string.Empty;

		/// <summary>
		/// Sets neither a database instance nor a key here, so InitializeReport takes its file
		/// branch and loads data only if DataFileName already exists.
		/// </summary>
		public rptAbrech() {

			InitializeComponent();

			InitializeReport();
		}

		/// <summary>
		/// Fields are assigned before InitializeReport runs, because that method reads dbInstance,
		/// key and werbung right away.
		/// </summary>
		public rptAbrech( PELVIVEL.Getreideaufkauf.Database.Instance dbInstance , object key , string werbung ) {

			this.rptName = "Abrechnung";
			this.dbInstance = dbInstance;
			this.key = key;
			this.werbung = werbung;

			InitializeComponent();

			InitializeReport();
		}

		/// <summary>
		/// Same as the three-argument constructor, but it also sets the layout file before
		/// initialization. CreateSplit uses this overload so each split report keeps the parent's
		/// layout.
		/// </summary>
		public rptAbrech( PELVIVEL.Getreideaufkauf.Database.Instance dbInstance , object key , string werbung , string reportFileName ) {
			this.rptName = "Abrechnung";
			this.dbInstance = dbInstance;
			this.key = key;
			this.werbung = werbung;
			layoutFileName = reportFileName;
			
			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// Semicolon-separated invoice ids, one per header row loaded. It is filled only when more
		/// than one row came back, and its index i matches SplitExportNames and SplitMailAddresses.
		/// </summary>
		private string splitKeys = string.Empty;

		/// <summary>
		/// Builds a stand-alone report for the i-th invoice of a multi-invoice run. It passes that
		/// single id as the key, so the child loads only its own rows, including its own
		/// cancellation copy.
		/// </summary>
		public override PELVIVEL.Base.Reporting.rptBase CreateSplit( int i ) {
			return new rptAbrech( this.dbInstance , this.splitKeys.Split(';')[i] , this.werbung , this.LayoutFileName );
		}

		/// <summary>
		/// Splits on commas and keeps only the parts that parse as numbers, re-emitted in invariant
		/// form and joined by commas. For example, " 17, abc , -5 " gives "17,-5", and "4.0" stays
		/// "4.0" because decimal keeps its scale. Input with no valid parts gives an empty string.
		/// </summary>
		private static string SanitizeKeys( string keys ) {
			StringBuilder sb = new StringBuilder();
			foreach( string part in keys.Split(',') ) {
				decimal id;
				if( decimal.TryParse( part.Trim() , NumberStyles.Integer | NumberStyles.AllowDecimalPoint , CultureInfo.InvariantCulture , out id ) ) {
					if( sb.Length > 0 ) {
						sb.Append( "," );
					}
					sb.Append( id.ToString( CultureInfo.InvariantCulture ) );
				}
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Base initialization comes first so DataFileName and the other base members are ready
		/// before data is loaded or written.
		/// </summary>
		protected override void InitializeReport() {

			base.InitializeReport();

			if( dbInstance != null ) {

				// Cursor umschalten

				Cursor oldCursor = Cursor.Current;
				// Remembers the current cursor, or the default cursor if there is none, so the
				// finally block can put it back even when a query throws.
				if( Cursor.Current == null ) {
					oldCursor = Cursors.Default;
				} else {
					oldCursor = Cursor.Current;
				}
				Cursor.Current = Cursors.WaitCursor;

				try {
					// One query object is reused for every SELECT below. Each GetTable call takes
					// the result of the command just run, so every ExecuteCommand must be followed
					// by its GetTable before the next command.
					using( ISQLQuery query = dbInstance.CreateQuery() ) {

						// The same filtered id list goes into every WHERE ... IN clause, including
						// the cancellation query further down.
						string keys = SanitizeKeys( key.ToString() );

						// Rechnungsdaten

						if( query.DatabaseType == SQLDatabaseType.SqlServerCe ) {
							// SQL Server CE variant: totals come from a grouped derived table
							// joined on RG_ID rather than from correlated subqueries. Both
							// variants return the same column names, so the code after this is the
							// same for either database.
							query.ExecuteCommand( 

@"SELECT MAP_RECH.RG_ID,MAP_RECH.RG_NR,MAP_RECH.RG_DATUM,MAP_RECH.RG_KOPF,MAP_RECH.RG_FUSS, MAP_RECH.RG_STORNO_DT, MAP_RECH.RG_STORNO_NR, MAP_RECH.KD_ID, " +
"MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_KUNDE.KD_ADR1_FIRMA, MAP_KUNDE.KD_ADR1_PERS, MAP_KUNDE.KD_ADR1_LZIP, MAP_KUNDE.KD_ADR1_ZIP, MAP_KUNDE.KD_ADR1_ORT, MAP_KUNDE.KD_ADR1_1, MAP_KUNDE.KD_ADR1_2, MAP_KUNDE.KD_ADR1_LAND, MAP_KUNDE.KD_UST, MAP_KUNDE.KD_LIEFNR, MAP_KUNDE.KD_UID, " +
"MAP_KUNDE.KD_TEL1, MAP_KUNDE.KD_TEL2, MAP_KUNDE.KD_MOBIL1, MAP_KUNDE.KD_MOBIL2, MAP_KUNDE.KD_FAX1, MAP_KUNDE.KD_FAX2, MAP_KUNDE.KD_MAIL1, MAP_KUNDE.KD_MAIL2, MAP_KUNDE.KD_WWW1, MAP_KUNDE.KD_WWW2, " +
" 0 AS Q1_ID, '' AS Q1_NAME, 0 AS Q2_ID, '' AS Q2_NAME, 0 AS Q3_ID, '' AS Q3_NAME, " +      
@" '' AS LEGENDE, " +
"SUBQ_ABR.ABR_BETRAG_WARE AS BETRAG_WARE, " +
" SUBQ_ABR.ABR_BETRAG_WARE AS BETRAG_WARE_BRUTTO, " +
"SUBQ_ABR.ABR_NETTO AS RECH_NETTO, " +
"SUBQ_ABR.ABR_UST AS RECH_UST, " +
"SUBQ_ABR.RECH_BRUTTO, " +
"0.0 AS UST_SATZ, " +
"'' AS KD_RTF, '' AS KD_RTF_PLAINTEXT " +
"FROM (( MAP_RECH " +
" LEFT OUTER JOIN MAP_KUNDE ON MAP_RECH.KD_ID = MAP_KUNDE.KD_ID ) " +
 @" LEFT OUTER JOIN (SELECT MAP_ABRECH.RG_ID, COUNT(ABR_ID) AS ABR_CNT, SUM(ABR_BETRAG_WARE) AS ABR_BETRAG_WARE, SUM(ABR_NETTO) AS ABR_NETTO, SUM(ABR_UST) AS ABR_UST, SUM(ABR_NETTO+ABR_UST) AS RECH_BRUTTO, SUM(ABR_MENGE) AS ABR_MENGE, MAX(ABR_UST_SATZ) AS MAX_UST_SATZ, MIN(ABR_UST_SATZ) AS MIN_UST_SATZ FROM MAP_ABRECH GROUP BY MAP_ABRECH.RG_ID) AS SUBQ_ABR ON SUBQ_ABR.RG_ID = MAP_RECH.RG_ID) " + 
" WHERE MAP_RECH.RG_ID IN (" + keys + ") " +
"ORDER BY MAP_RECH.RG_ID  " , SQLQueryType.SQLSelect , false , false );
						}else{
							// Other databases: each total is a correlated subquery over MAP_ABRECH
							// for the invoice. The constant columns (Q1..Q3, LEGENDE, UST_SATZ,
							// the RTF fields) are placeholders that the merge loop fills later.
							query.ExecuteCommand( 

@"SELECT MAP_RECH.RG_ID,MAP_RECH.RG_NR,MAP_RECH.RG_DATUM,MAP_RECH.RG_KOPF,MAP_RECH.RG_FUSS, MAP_RECH.RG_STORNO_DT, MAP_RECH.RG_STORNO_NR, MAP_RECH.KD_ID, " +
"MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_KUNDE.KD_ADR1_FIRMA, MAP_KUNDE.KD_ADR1_PERS, MAP_KUNDE.KD_ADR1_LZIP, MAP_KUNDE.KD_ADR1_ZIP, MAP_KUNDE.KD_ADR1_ORT, MAP_KUNDE.KD_ADR1_1, MAP_KUNDE.KD_ADR1_2, MAP_KUNDE.KD_ADR1_LAND, MAP_KUNDE.KD_UST, MAP_KUNDE.KD_LIEFNR, MAP_KUNDE.KD_UID, " +
"MAP_KUNDE.KD_TEL1, MAP_KUNDE.KD_TEL2, MAP_KUNDE.KD_MOBIL1, MAP_KUNDE.KD_MOBIL2, MAP_KUNDE.KD_FAX1, MAP_KUNDE.KD_FAX2, MAP_KUNDE.KD_MAIL1, MAP_KUNDE.KD_MAIL2, MAP_KUNDE.KD_WWW1, MAP_KUNDE.KD_WWW2, " + 
" 0 AS Q1_ID, '' AS Q1_NAME, 0 AS Q2_ID, '' AS Q2_NAME, 0 AS Q3_ID, '' AS Q3_NAME, " + 
@" '' AS LEGENDE, " + 
"(SELECT SUM(ABR_BETRAG_WARE) FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID) AS BETRAG_WARE, " +
"(SELECT SUM(ABR_BETRAG_WARE) FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID) AS BETRAG_WARE_BRUTTO, " +
"(SELECT SUM(ABR_NETTO) FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID) AS RECH_NETTO, " +
"(SELECT SUM(ABR_UST) FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID) AS RECH_UST, " +
"(SELECT SUM(ABR_NETTO+ABR_UST) FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID) AS RECH_BRUTTO, " + 
"0.0 AS UST_SATZ, " +
"'' AS KD_RTF, '' AS KD_RTF_PLAINTEXT " +
"FROM ( MAP_RECH " +
" LEFT OUTER JOIN MAP_KUNDE ON MAP_RECH.KD_ID = MAP_KUNDE.KD_ID ) " + 
" WHERE MAP_RECH.RG_ID IN (" + keys + ") " +
"ORDER BY MAP_RECH.RG_ID  " , SQLQueryType.SQLSelect , false , false );

						}

						// Header rows are ordered by RG_ID. The merge loop below depends on this
						// order matching the order of POSITION and SUMMEN.
						DataTable dt0 = query.GetTable();
						dt0.TableName = "RECHNUNG";

						// Abrechnungsdaten

						if( query.DatabaseType == SQLDatabaseType.SqlServerCe ) {
							// CE form of the position query. SUBSTRING from LEN-9+1 for 9
							// characters gives the last nine characters of WS_NR, as right(...,9)
							// does in the other branch. For a 13-character number, it starts at
							// character 5.
							query.ExecuteCommand( 

@"SELECT MAP_ABRECH.RG_ID, MAP_ABRECH.ABR_ID, MAP_ABRECH.ABR_RG_POS, " +
" MAP_ABRECH.ABR_ART_ME, MAP_ABRECH.ABR_ART_PREIS, " +
" MAP_ABRECH.ABR_HL_PREIS, MAP_ABRECH.ABR_QT_PREIS, MAP_ABRECH.ABR_SONST_PREIS, MAP_ABRECH.ABR_END_PREIS, " +
" MAP_ABRECH.ABR_BETRAG_WARE, MAP_ABRECH.ABR_BETRAG_RETOUR, MAP_ABRECH.ABR_BETRAG_TR, MAP_ABRECH.ABR_BETRAG_AS, MAP_ABRECH.ABR_BETRAG_SONST, " +
" MAP_ABRECH.ABR_NETTO, MAP_ABRECH.ABR_UST, MAP_ABRECH.ABR_NETTO + MAP_ABRECH.ABR_UST AS ABR_BRUTTO, MAP_ABRECH.ABR_UST_SATZ, " +
" MAP_ABRECH.ABR_DATUM, MAP_ABRECH.ABR_STORNO, MAP_ABRECH.WS_ID, " +
" MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_WIEGESTR.KD_ID, MAP_WIEGESTR.WS_NR, " +
" SUBSTRING (MAP_WIEGESTR.WS_NR, LEN(MAP_WIEGESTR.WS_NR) - 9 + 1, 9) AS WS_NR_KURZ, " +
" MAP_WIEGESTR.WS_DATUM, MAP_WIEGESTR.WS_EA, " +
" MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, MAP_WIEGESTR.WS_GW_NETTO - NVL(MAP_WIEGESTR.WS_GW_RETOUR,0) AS WS_GW_ABRECH, " +
" MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_HL_WERT, " +
" 0.00 AS WS_Q1_WERT, 0.00 AS WS_Q2_WERT, 0.00 AS WS_Q3_WERT, " + 
" '' AS PAUSCH, " +
" MAP_WIEGESTR.WS_LAGER, " +
" MAP_WIEGESTR.WS_TXT_1, " +
" MAP_WIEGESTR.WS_TXT_2, " +
" 0.00 AS VERTRAG_BP, 0.00 AS VERTRAG_FT, " + 
" MAP_ABRECH.ABR_END_PREIS AS ABR_END_PREIS_BRUTTO, MAP_ABRECH.ABR_BETRAG_WARE AS ABR_BETRAG_WARE_BRUTTO, MAP_ABRECH.ABR_BETRAG_TR AS ABR_BETRAG_TR_BRUTTO, MAP_ABRECH.ABR_BETRAG_AS AS ABR_BETRAG_AS_BRUTTO, MAP_ABRECH.ABR_BETRAG_SONST AS ABR_BETRAG_SONST_BRUTTO, " +
" MAP_ABRECH.ABR_MENGE, MAP_ABRECH.ABR_MENGE_S1, MAP_ABRECH.ABR_MENGE_S2, MAP_ABRECH.ABR_TXT_1, MAP_ABRECH.ABR_TXT_2, " +
" 0.0000 AS ABR_PREIS_S1, 0.0000 AS ABR_PREIS_S2, " +
" 0.00 AS ABR_BETRAG_S1, 0.00 AS ABR_BETRAG_S2, " +
" MAP_ABRECH.ABR_BETRAG_WARE AS ABR_BETRAG_BRAU, 0.00 AS ABR_BETRAG_AUSPUTZ, 0.0000 AS ABR_PREIS_AUSPUTZ, " +
" '' AS ART_RTF, '' AS ART_RTF_PLAINTEXT " +
"FROM (( MAP_ABRECH  " +
" LEFT OUTER JOIN MAP_WIEGESTR ON MAP_WIEGESTR.WS_ID = MAP_ABRECH.WS_ID ) " +
" LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID ) " +
" WHERE MAP_ABRECH.RG_ID IN (" + keys + ") " +
"ORDER BY MAP_ABRECH.RG_ID, MAP_ABRECH.ABR_RG_POS " , SQLQueryType.SQLSelect , false , false );

						}else{

							// Non-CE position query. It has the same columns as the CE form, and
							// the *_BRUTTO and per-split columns start as copies or zeros, to be
							// overwritten per row.
							query.ExecuteCommand( 

@"SELECT MAP_ABRECH.RG_ID, MAP_ABRECH.ABR_ID, MAP_ABRECH.ABR_RG_POS, " + 
" MAP_ABRECH.ABR_ART_ME, MAP_ABRECH.ABR_ART_PREIS, " + 
" MAP_ABRECH.ABR_HL_PREIS, MAP_ABRECH.ABR_QT_PREIS, MAP_ABRECH.ABR_SONST_PREIS, MAP_ABRECH.ABR_END_PREIS, " + 
" MAP_ABRECH.ABR_BETRAG_WARE, MAP_ABRECH.ABR_BETRAG_RETOUR, MAP_ABRECH.ABR_BETRAG_TR, MAP_ABRECH.ABR_BETRAG_AS, MAP_ABRECH.ABR_BETRAG_SONST, " + 
" MAP_ABRECH.ABR_NETTO, MAP_ABRECH.ABR_UST, MAP_ABRECH.ABR_NETTO + MAP_ABRECH.ABR_UST AS ABR_BRUTTO, MAP_ABRECH.ABR_UST_SATZ, " + 
" MAP_ABRECH.ABR_DATUM, MAP_ABRECH.ABR_STORNO, MAP_ABRECH.WS_ID, " + 
" MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_WIEGESTR.KD_ID, MAP_WIEGESTR.WS_NR, " +
" right(MAP_WIEGESTR.WS_NR, 9) AS WS_NR_KURZ, " + 
" MAP_WIEGESTR.WS_DATUM, MAP_WIEGESTR.WS_EA, " +
" MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, MAP_WIEGESTR.WS_GW_NETTO - NVL(MAP_WIEGESTR.WS_GW_RETOUR,0) AS WS_GW_ABRECH, " +
" MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_HL_WERT, " +
" 0.00 AS WS_Q1_WERT, 0.00 AS WS_Q2_WERT, 0.00 AS WS_Q3_WERT, " + 
" '' AS PAUSCH, " +
" MAP_WIEGESTR.WS_LAGER, " + 
" MAP_WIEGESTR.WS_TXT_1, " + 
" MAP_WIEGESTR.WS_TXT_2, " + 
" 0.00 AS VERTRAG_BP, 0.00 AS VERTRAG_FT, " + 
" MAP_ABRECH.ABR_END_PREIS AS ABR_END_PREIS_BRUTTO, MAP_ABRECH.ABR_BETRAG_WARE AS ABR_BETRAG_WARE_BRUTTO, MAP_ABRECH.ABR_BETRAG_TR AS ABR_BETRAG_TR_BRUTTO, MAP_ABRECH.ABR_BETRAG_AS AS ABR_BETRAG_AS_BRUTTO, MAP_ABRECH.ABR_BETRAG_SONST AS ABR_BETRAG_SONST_BRUTTO, " +
" MAP_ABRECH.ABR_MENGE, MAP_ABRECH.ABR_MENGE_S1, MAP_ABRECH.ABR_MENGE_S2, MAP_ABRECH.ABR_TXT_1, MAP_ABRECH.ABR_TXT_2, " +
" 0.0000 AS ABR_PREIS_S1, 0.0000 AS ABR_PREIS_S2, " +
" 0.00 AS ABR_BETRAG_S1, 0.00 AS ABR_BETRAG_S2, " +
" MAP_ABRECH.ABR_BETRAG_WARE AS ABR_BETRAG_BRAU, 0.00 AS ABR_BETRAG_AUSPUTZ, 0.0000 AS ABR_PREIS_AUSPUTZ, " +
" '' AS ART_RTF, '' AS ART_RTF_PLAINTEXT " + 
"FROM (( MAP_ABRECH  " + 
" LEFT OUTER JOIN MAP_WIEGESTR ON MAP_WIEGESTR.WS_ID = MAP_ABRECH.WS_ID ) " + 
" LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID ) " + 
" WHERE MAP_ABRECH.RG_ID IN (" + keys + ") " + 
"ORDER BY MAP_ABRECH.RG_ID, MAP_ABRECH.ABR_RG_POS " , SQLQueryType.SQLSelect , false , false );		

						}

						// POSITION rows are sorted by RG_ID and then by position number. The RG_ID
						// in column 0 is used by the merge loop, and the ABR_ID in column 1 is
						// used by the detail relation.
						DataTable dt1 = query.GetTable();
						dt1.TableName = "POSITION";

						// The inner join keeps only detail lines whose position belongs to one of
						// the selected invoices.
						query.ExecuteCommand( 

"SELECT MAP_ABRECH.RG_ID, MAP_ABRECH_POS.ABR_ID, MAP_ABRECH_POS.ABR_POS_ID, ABR_POS_CODE, ABR_POS_TEXT, ABR_POS_PREIS, ABR_POS_BETRAG " +
"FROM ( MAP_ABRECH_POS  " +
" INNER JOIN MAP_ABRECH ON MAP_ABRECH_POS.ABR_ID = MAP_ABRECH.ABR_ID ) " +
" WHERE MAP_ABRECH.RG_ID IN (" + keys + ") " +
"ORDER BY MAP_ABRECH.RG_ID, MAP_ABRECH.ABR_RG_POS, MAP_ABRECH_POS.ABR_POS_ID " , SQLQueryType.SQLSelect , false , false );

						DataTable dt2 = query.GetTable();
						dt2.TableName = "DETAIL";

						// Groups detail amounts per invoice, code and text, skipping lines with no
						// amount. BETRAG_BRUTTO starts equal to BETRAG and is later rescaled by
						// the invoice VAT rate.
						query.ExecuteCommand( 

"SELECT MAP_ABRECH.RG_ID, COUNT(MAP_ABRECH_POS.ABR_POS_ID) AS ANZAHL, MAP_ABRECH_POS.ABR_POS_CODE, MAP_ABRECH_POS.ABR_POS_TEXT, SUM(NVL(MAP_ABRECH_POS.ABR_POS_BETRAG,0)) AS BETRAG, SUM(NVL(MAP_ABRECH_POS.ABR_POS_BETRAG,0)) AS BETRAG_BRUTTO " +
"FROM ( MAP_ABRECH_POS  " +
" INNER JOIN MAP_ABRECH ON MAP_ABRECH_POS.ABR_ID = MAP_ABRECH.ABR_ID ) " +
" WHERE MAP_ABRECH.RG_ID IN (" + keys + ") AND NOT MAP_ABRECH_POS.ABR_POS_BETRAG IS NULL " +
"GROUP BY MAP_ABRECH.RG_ID, MAP_ABRECH_POS.ABR_POS_CODE, MAP_ABRECH_POS.ABR_POS_TEXT " +
"ORDER BY MAP_ABRECH.RG_ID " , SQLQueryType.SQLSelect , false , false );

						DataTable dt3 = query.GetTable();
						dt3.TableName = "SUMMEN";

						// CFG-Werte

						CFG cfg = new CFG( this.dbInstance );

						// Configuration values are read once and reused for every invoice row.
						object FA_NAME = cfg.FA_NAME;
						object FA_ADRESSE = cfg.FA_ADRESSE;
						object FA_UID = cfg.FA_USTID;
						object RG_USTTEXT = cfg.KD_USTPAUSCH_RGTEXT;
						string KD_MAIL = cfg.KD_RG_MAIL;

						RtfTexte rtfTexte = new RtfTexte(cfg);

						// Extra header columns filled in the merge loop. The four TONNE columns
						// stay null when their divisor sum is zero.
						dt0.Columns.Add( "FA_NAME" , typeof( System.String ) );
						dt0.Columns.Add( "FA_ADRESSE" , typeof( System.String ) );
						dt0.Columns.Add( "FA_UID" , typeof( System.String ) );
						dt0.Columns.Add( "RG_USTTEXT" , typeof( System.String ) );
						dt0.Columns.Add( "FA_WERBUNG" , typeof( System.String ) );
						dt0.Columns.Add( "TONNE_NETTO" , typeof( System.Decimal ) );
						dt0.Columns.Add( "TONNE_BRUTTO" , typeof( System.Decimal ) );
						dt0.Columns.Add( "TONNE_NETTO_OHNE_ABZUG" , typeof( System.Decimal ) );
						dt0.Columns.Add( "TONNE_BRUTTO_OHNE_ABZUG" , typeof( System.Decimal ) );


						// Dateiname für die PDF-Datei ermitteln (direkt)

						this.ExportName = "Abrechnung";

						// With exactly one invoice, the report sets its own export name and mail
						// address directly. Characters that are not valid in file names become
						// "_", so an invoice number like "A/17" gives "Abrechnung_A_17" on
						// Windows.
						if( dt0.Rows.Count == 1 ) {
							this.MailAddress = cfg.GetMailByCfgValue(KD_MAIL, dt0.Rows[0]["KD_MAIL1"], dt0.Rows[0]["KD_MAIL2"]);
							this.ExportName = "Abrechnung_" + dt0.Rows[0]["RG_NR"].ToString(); 
							this.ExportName = string.Join( "_" , this.ExportName.Split( Path.GetInvalidFileNameChars() ) );


						}else{
						// .. für den Split

							for( int i = 0 ; i < dt0.Rows.Count ; i++ ) {

								// A separator is added before every entry except the first, so the
								// three lists stay index-aligned for CreateSplit. With zero rows,
								// all three stay empty and ExportName stays "Abrechnung".
								if( i > 0 ) {
									splitKeys += ";";
									this.SplitExportNames += ";";
									this.SplitMailAddresses += ";";
								}

								string splitKey = dt0.Rows[i]["RG_ID"].ToString();
								string exportName = "Abrechnung_" + dt0.Rows[i]["RG_NR"].ToString();

								if( ! string.IsNullOrEmpty(dt0.Rows[i]["KD_NAME"].ToString()) ) {
									exportName += "_" + dt0.Rows[i]["KD_NAME"].ToString();
								}

								exportName = string.Join( "_" , exportName.Split( Path.GetInvalidFileNameChars() ) );

								string mailAddress = cfg.GetMailByCfgValue(KD_MAIL, dt0.Rows[i]["KD_MAIL1"], dt0.Rows[i]["KD_MAIL2"]);
								
								splitKeys += splitKey;
								// Semicolons are removed from names and addresses because they
								// would shift the split positions of the lists.
								this.SplitExportNames += exportName.Replace( ";" , "" );
								this.SplitMailAddresses += mailAddress.Replace( ";" , "" );

							}
						}

						// Rechnungspositionen berechnen 


						int j = 0;
						// j and k are cursors into POSITION and SUMMEN that persist across
						// invoices. Each inner loop consumes rows while their RG_ID equals the
						// current header's, which needs all three tables sorted by RG_ID and
						// holding the same ids.
						int k = 0;

						// Cancellation copies are appended only after this loop, so it processes
						// original invoices only.
						for( int i = 0 ; i < dt0.Rows.Count ; i++ ) {

							// Fixed-payment codes collected for this invoice only. The decimal
							// keys keep the legend in numeric order.
							SortedList q1_codes = new SortedList();

							//Rechnungsdaten 
							DataRow rowRechnung = dt0.Rows[i];

							rowRechnung["FA_NAME"] = FA_NAME;
							rowRechnung["FA_ADRESSE"] = FA_ADRESSE;
							rowRechnung["FA_UID"] = FA_UID;
							rowRechnung["FA_WERBUNG"] = werbung;

							decimal gwNettoGesamt = 0;
							decimal gwBruttoGesamt = 0;
							decimal abrechBetrag = 0;
							decimal abrechBetragGesamt = 0;

							// Positionsdaten 
							while( j < dt1.Rows.Count ) {

								DataRow rowPosition = dt1.Rows[j];

								// Compares boxed values with Equals, so a position matches only
								// when its value and runtime type both equal the header's.
								if( ! rowRechnung[0].Equals(rowPosition[0])) {
									break;
								}

								// Null weights are skipped, so a position with no weigh ticket
								// adds nothing to the totals.
								if(rowPosition["WS_GW_NETTO"] != DBNull.Value) gwNettoGesamt += System.Convert.ToDecimal(rowPosition["WS_GW_NETTO"]); 
								if(rowPosition["WS_GW_BRUTTO"] != DBNull.Value) gwBruttoGesamt += System.Convert.ToDecimal(rowPosition["WS_GW_BRUTTO"]); 
								if(rowPosition["WS_GW_ABRECH"] != DBNull.Value) abrechBetragGesamt += System.Convert.ToDecimal(rowPosition["WS_GW_ABRECH"]); 

								// Price before deductions: gross weight divided by the unit
								// quantity, times the unit price, rounded to cents for each
								// position. For example, 20000 / 1000 * 210 gives 4200.00.
								if(rowPosition["WS_GW_BRUTTO"] != DBNull.Value && rowPosition["ABR_ART_PREIS"] != DBNull.Value && rowPosition["ABR_ART_ME"]!= DBNull.Value )
								{
									decimal x1 = Convert.ToDecimal(rowPosition["WS_GW_BRUTTO"]) / Convert.ToDecimal(rowPosition["ABR_ART_ME"]);
									decimal x2 = decimal.Round( x1 * Convert.ToDecimal(rowPosition["ABR_ART_PREIS"]) , 2, MidpointRounding.AwayFromZero );
									abrechBetrag += x2; 

								}



								// Overwritten for every position, so after the loop the header
								// keeps the last position's VAT rate. The sums and per-ton values
								// use that rate.
								rowRechnung["UST_SATZ"] = rowPosition["ABR_UST_SATZ"];

								// A factor of 1 leaves amounts unchanged when the rate is null. A
								// rate of 13 gives 1.13.
								decimal ust = 1;

								if( ( rowRechnung[ "UST_SATZ" ] != null ) && ( rowRechnung[ "UST_SATZ" ] != DBNull.Value ) ) {
									ust = Convert.ToDecimal( rowRechnung[ "UST_SATZ" ] ) / 100 + 1;
								}

								// Recomputed with each position's rate, so the last position's
								// rate decides the header's gross goods amount. For example,
								// 250.00 * 1.13 gives 282.50.
								if( rowRechnung[ "BETRAG_WARE" ] != DBNull.Value ) {
									rowRechnung[ "BETRAG_WARE_BRUTTO" ] = decimal.Round( Convert.ToDecimal( rowRechnung[ "BETRAG_WARE" ] ) * ust , 2 , MidpointRounding.AwayFromZero );
								}

								// The unit price keeps four decimals, while the money amounts
								// below round to two, all away from zero at the midpoint.
								if( rowPosition[ "ABR_END_PREIS" ] != DBNull.Value ) {
									rowPosition[ "ABR_END_PREIS_BRUTTO" ] = decimal.Round( Convert.ToDecimal( rowPosition[ "ABR_END_PREIS" ] ) * ust , 4 , MidpointRounding.AwayFromZero );
								}

								if( rowPosition[ "ABR_BETRAG_WARE" ] != DBNull.Value ) {
									rowPosition[ "ABR_BETRAG_WARE_BRUTTO" ] = decimal.Round( Convert.ToDecimal( rowPosition[ "ABR_BETRAG_WARE" ] ) * ust , 2 , MidpointRounding.AwayFromZero );
								}

								if( rowPosition[ "ABR_BETRAG_TR" ] != DBNull.Value ) {
									rowPosition[ "ABR_BETRAG_TR_BRUTTO" ] = decimal.Round( Convert.ToDecimal( rowPosition[ "ABR_BETRAG_TR" ] ) * ust , 2 , MidpointRounding.AwayFromZero );
								}

								if( rowPosition[ "ABR_BETRAG_AS" ] != DBNull.Value ) {
									rowPosition[ "ABR_BETRAG_AS_BRUTTO" ] = decimal.Round( Convert.ToDecimal( rowPosition[ "ABR_BETRAG_AS" ] ) * ust , 2 , MidpointRounding.AwayFromZero );
								}

								if( rowPosition[ "ABR_BETRAG_SONST" ] != DBNull.Value ) {
									rowPosition[ "ABR_BETRAG_SONST_BRUTTO" ] = decimal.Round( Convert.ToDecimal( rowPosition[ "ABR_BETRAG_SONST" ] ) * ust , 2 , MidpointRounding.AwayFromZero );
								}

								// Clears the placeholder zeros so quality slots with no measured
								// value show as null rather than 0.
								for( int q = 1 ; q <= 3 ; q++ ) {
									rowPosition[ "WS_Q" + q.ToString() + "_WERT" ] = System.DBNull.Value;
								}

								// Quality rows of this position's weigh ticket. Column 1 is used
								// as the quality id, column 3 as its name and column 4 as the
								// value.
								DataTable WIEGESTR_QT = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR_QT.Select( dbInstance , rowPosition[ "WS_ID" ] );

								for( int m = 0 ; m < WIEGESTR_QT.Rows.Count ; m++ ) {

									DataRow rowWsQt = WIEGESTR_QT.Rows[m];

									for( int n = 1 ; n <= 3 ; n++ ) {

										// Puts each quality id into the first header slot that is
										// still "0" (unassigned) or already holds that id. Slots
										// are fixed per invoice by first appearance, and a fourth
										// distinct id finds no slot. Comparing with ToString
										// avoids a type mismatch between the literal 0 and the
										// stored id.
										if( ( rowRechnung[ "Q" + n.ToString() + "_ID" ].ToString() == "0" ) || ( rowRechnung[ "Q" + n.ToString() + "_ID" ].ToString() == rowWsQt[ 1 ].ToString() ) ) {

											rowRechnung[ "Q" + n.ToString() + "_ID" ] = rowWsQt[ 1 ];
											rowRechnung[ "Q" + n.ToString() + "_NAME" ] = rowWsQt[ 3 ];
											rowPosition[ "WS_Q" + n.ToString() + "_WERT" ] = rowWsQt[ 4 ];

											break;
										}
									}

								}


								// Aufstellung aus dem Wiegeschein übernehmen

								DataTable WIEGESTR_ZAP = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR_ZAP.Select( dbInstance , rowPosition[ "WS_ID" ] );

								for( int m = 0 ; m < WIEGESTR_ZAP.Rows.Count ; m++ ) {

									DataRow rowWsZap = WIEGESTR_ZAP.Rows[m];

									// Pauschalzahlungen

									if( ( rowWsZap[ 6 ].ToString() == "1" ) && ( rowWsZap[ 2 ].ToString() == "1" ) ) {

										// Rows whose columns 6 and 2 both read "1" add their code
										// from column 1 to this position's comma list, such as
										// "3,12", and register the code's text from column 3 for
										// the legend.
										string s = rowPosition[ "PAUSCH" ].ToString();

										if( s.Length > 0 ) {
											s += ",";
										}

										s += rowWsZap[ 1 ].ToString();

										rowPosition[ "PAUSCH" ] = s;

										// The Contains check stops duplicate keys, since
										// SortedList.Add throws on a key that is already present.
										if( ! q1_codes.Contains( Convert.ToDecimal( rowWsZap[ 1 ] ) ) ) {
											q1_codes.Add( Convert.ToDecimal( rowWsZap[ 1 ] ) , rowWsZap[ 3 ].ToString() );
										}

									}

								}

								// Resets the placeholder zeros so a contract value appears only
								// when WS_TXT_2 supplies one.
								rowPosition[ "VERTRAG_BP" ] = System.DBNull.Value;
								rowPosition[ "VERTRAG_FT" ] = System.DBNull.Value;

								// WS_TXT_2 is read as semicolon-separated KEY=value pairs. Both
								// prefixes are 11 characters long, so Substring(11) is the value:
								// "VERTRAG_BP=215.50" gives 215.50, parsed in invariant culture. A
								// repeated key lets the later value win, and unparsable values are
								// ignored.
								if( rowPosition[ "WS_TXT_2" ] != DBNull.Value ) {
									string[] s = rowPosition[ "WS_TXT_2" ].ToString().Split(';');
									foreach(string txt2 in s) {
										if(txt2.StartsWith("VERTRAG_BP=")) {
											decimal bp = 0;
											if(decimal.TryParse(txt2.Substring(11), System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out bp) ) {
												rowPosition["VERTRAG_BP"] = bp;

											}

										}
											
										if(txt2.StartsWith("VERTRAG_FT=")) {
											decimal ft = 0;
											if(decimal.TryParse(txt2.Substring(11), System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out ft) ) {
												rowPosition["VERTRAG_FT"] = ft;

											}


										}
									}
								}

								// Auspützer aus dem Solo-Split holen
								if( rowPosition[ "ABR_MENGE_S1" ] != DBNull.Value && rowPosition [ "ABR_TXT_1"] != DBNull.Value) {

									// Fields 6 and 7 of the semicolon list are the split price and
									// amount. This TryParse overload uses the current culture,
									// unlike the contract values above.
									string[] s = rowPosition[ "ABR_TXT_1" ].ToString().Split(';');

									decimal preis_s = 0;
									if(s.Length > 6 && decimal.TryParse(s.GetValue(6).ToString(), out preis_s) ) {
										rowPosition[ "ABR_PREIS_S1" ] = preis_s;
										rowPosition[ "ABR_PREIS_AUSPUTZ" ] = preis_s;
										
									}
									 
									// The split amount is subtracted from ABR_BETRAG_BRAU, which
									// the query started as ABR_BETRAG_WARE. For example, 1200.00 -
									// 80.00 gives 1120.00.
									decimal betrag_s = 0;
									if(s.Length>7 && decimal.TryParse(s.GetValue(7).ToString(), out betrag_s)) {
								
										rowPosition[ "ABR_BETRAG_S1" ] = betrag_s;
										rowPosition[ "ABR_BETRAG_AUSPUTZ" ] = betrag_s;
										rowPosition[ "ABR_BETRAG_BRAU" ] = Convert.ToDecimal(rowPosition[ "ABR_BETRAG_BRAU" ]) - betrag_s;
									}

									
								}

								// The second split reads the same fields but only fills its own S2
								// columns and does not change ABR_BETRAG_BRAU.
								if( rowPosition[ "ABR_MENGE_S2" ] != DBNull.Value && rowPosition [ "ABR_TXT_2"] != DBNull.Value) {

									string[] s = rowPosition[ "ABR_TXT_2" ].ToString().Split(';');
									decimal preis_s = 0;
									if(s.Length > 6 && decimal.TryParse(s.GetValue(6).ToString(), out preis_s) ) {
										rowPosition[ "ABR_PREIS_S2" ] = preis_s;
									}

									decimal betrag_s = 0;
									if(s.Length>7 && decimal.TryParse(s.GetValue(7).ToString(), out betrag_s)) {
										rowPosition[ "ABR_BETRAG_S2" ] = betrag_s;
									}
								}

								// Article RTF text is looked up by article number only when the
								// position has a joined article.
								if( rowPosition[ "ART_NR" ] != null && rowPosition[ "ART_NR" ] != System.DBNull.Value ) {
									rowPosition[ "ART_RTF" ] = rtfTexte.GetRtfForArtikel( rowPosition[ "ART_NR" ].ToString() );
									rowPosition[ "ART_RTF_PLAINTEXT" ] = rtfTexte.GetRtfForArtikelAsPlainText( rowPosition[ "ART_NR" ].ToString() );
								}

								// Marks the edited row as Unchanged so it carries the computed
								// values as its original state.
								rowPosition.AcceptChanges();

								j++;
							}

							// Rechungssummen

							while( k < dt3.Rows.Count ) {

								DataRow rowSumme = dt3.Rows[k];

								// SUMMEN rows for this invoice come next, matched by the same
								// RG_ID comparison as the positions.
								if( ! rowRechnung[0].Equals(rowSumme[0])) {
									break;
								}

								decimal ust = 1;

								if( ( rowRechnung[ "UST_SATZ" ] != null ) && ( rowRechnung[ "UST_SATZ" ] != DBNull.Value ) ) {
									ust = Convert.ToDecimal( rowRechnung[ "UST_SATZ" ] ) / 100 + 1;
								}

								// Gross sum uses the rate left by the last position. For example,
								// 100.00 * 1.13 gives 113.00.
								rowSumme["BETRAG_BRUTTO"] = decimal.Round( Convert.ToDecimal(rowSumme["BETRAG"]) * ust , 2 , MidpointRounding.AwayFromZero );

								rowSumme.AcceptChanges();

								k++;

							}

							// Legende

							string legende = "";

							// Builds "code=text" pairs joined by commas in ascending code order.
							// It stays empty when no fixed payments were found.
							for(int s = 0; s<q1_codes.Count;s++) {
								if(legende.Length>0) legende+=",";
								legende += q1_codes.GetKey(s).ToString() + "=" + q1_codes.GetByIndex(s);

							}

							rowRechnung["LEGENDE"] = legende;

							// Tonnenaufstellung

							if( abrechBetragGesamt != 0 ) {

								// The divisor is the summed billable weight (net minus returns),
								// so these values are totals per 1000 weight units. For example,
								// 1000 * 4500 / 20000 gives 225.00.
								if( rowRechnung["RECH_NETTO"] != DBNull.Value) {
									rowRechnung["TONNE_NETTO"] = decimal.Round( 1000.0m *  Convert.ToDecimal(rowRechnung["RECH_NETTO"]) / abrechBetragGesamt , 2 , MidpointRounding.AwayFromZero );
								}
								
								if(rowRechnung["RECH_BRUTTO"] != DBNull.Value ) {
									rowRechnung["TONNE_BRUTTO"] = decimal.Round( 1000.0m *  Convert.ToDecimal(rowRechnung["RECH_BRUTTO"]) / abrechBetragGesamt , 2 , MidpointRounding.AwayFromZero );
								}

							}
							
							// Price per 1000 gross weight units before deductions, from the
							// rounded per-position amounts. For example, 1000 * 4200 / 20000 gives
							// 210.00.
							if( abrechBetrag != 0 ) {
								rowRechnung["TONNE_NETTO_OHNE_ABZUG"] = decimal.Round( 1000.0m * abrechBetrag / gwBruttoGesamt , 2 , MidpointRounding.AwayFromZero );
								rowRechnung["TONNE_BRUTTO_OHNE_ABZUG"] = rowRechnung["TONNE_NETTO_OHNE_ABZUG"];

								// Bruttowert aus Netto und USt

								if( rowRechnung["UST_SATZ"] != DBNull.Value ) {

									// Adds VAT to the per-ton net: 210.00 / 100 * 13 = 27.30, so
									// the gross value is 237.30.
									decimal x = Convert.ToDecimal(rowRechnung["TONNE_NETTO_OHNE_ABZUG"]) / 100.0m * Convert.ToDecimal(rowRechnung["UST_SATZ"]);

									rowRechnung["TONNE_BRUTTO_OHNE_ABZUG"] = decimal.Round( Convert.ToDecimal(rowRechnung["TONNE_NETTO_OHNE_ABZUG"] ) + x , 2 , MidpointRounding.AwayFromZero );
								}
							
							}

							// The flat-rate VAT text is set only when the invoice rate equals the
							// customer's rate by boxed Equals. Otherwise RG_USTTEXT stays null.
							if( rowRechnung["KD_UST"] != DBNull.Value ) {
								if( rowRechnung[ "UST_SATZ" ].Equals( rowRechnung[ "KD_UST" ] ) ) {
									rowRechnung["RG_USTTEXT"] = RG_USTTEXT;
								}
							}

							// Customer RTF text is looked up by customer number, and skipped when
							// the customer join found no row.
							if( rowRechnung[ "KD_NR" ] != null && rowRechnung[ "KD_NR" ] != System.DBNull.Value ) {
								rowRechnung[ "KD_RTF" ] = rtfTexte.GetRtfForKunde( rowRechnung[ "KD_NR" ].ToString() );
								rowRechnung[ "KD_RTF_PLAINTEXT" ] = rtfTexte.GetRtfForKundeAsPlainText( rowRechnung[ "KD_NR" ].ToString() );
							}

							rowRechnung.AcceptChanges();

						}

						// Stornorechnungen behandeln

						query.ExecuteCommand(

"SELECT MAP_RECH.RG_ID " +
" FROM MAP_RECH " +
" WHERE NOT MAP_RECH.RG_STORNO_DT IS NULL AND MAP_RECH.RG_ID IN ("	+ keys + ") " +
 " ORDER BY MAP_RECH.RG_ID " , SQLQueryType.SQLSelect , false , false );

						// One pass per selected invoice that has a cancellation date.
						for( int i = 0 ; i < query.GetRowCount() ; i++ ) {

							// Matching rows are first copied into these lists because rows cannot
							// be added to a table while a foreach is enumerating it.
							Collection<object []> dt0Rows = new Collection<object []>();
							Collection<object []> dt1Rows = new Collection<object []>();
							Collection<object []> dt2Rows = new Collection<object []>();
							Collection<object []> dt3Rows = new Collection<object []>();

							// Haupttabellen

							foreach( DataRow rowDt0 in dt0.Rows ) {
								// Only rows with the positive original id match, so copies made
								// for earlier cancelled invoices are never copied again.
								if( ( rowDt0["RG_ID"].Equals( query[i,0] ) ) ) {
									dt0Rows.Add( rowDt0.ItemArray );
								}
							}

							foreach( DataRow rowDt1 in dt1.Rows ) {
								if( ( rowDt1["RG_ID"].Equals( query[i,0] ) ) ) {
									dt1Rows.Add( rowDt1.ItemArray );
								}
							}

							foreach( DataRow rowDt2 in dt2.Rows ) {
								if( ( rowDt2["RG_ID"].Equals( query[i,0] ) ) ) {
									dt2Rows.Add( rowDt2.ItemArray );
								}
							}

							foreach( DataRow rowDt3 in dt3.Rows ) {
								if( ( rowDt3["RG_ID"].Equals( query[i,0] ) ) ) {
									dt3Rows.Add( rowDt3.ItemArray );
								}
							}

							// neue Zeilen in dt0

							foreach( object[] values in dt0Rows ) {

								// The added row is a full copy of the original, calculated columns
								// included. Only the fields below are changed.
								DataRow newRow = dt0.Rows.Add( values );

								// The header text is built before RG_NR is replaced, so it still
								// names the original invoice number.
								newRow["RG_KOPF"] = "Storno zu " + newRow["RG_NR"].ToString();
								// Negating the id (42 becomes -42) gives the copy its own key, so
								// the relations attach only the negated child rows to it.
								newRow["RG_ID"] = - Convert.ToDecimal(newRow["RG_ID"]);
								newRow["RG_NR"] = newRow["RG_STORNO_NR"];
								newRow["RG_DATUM"] = newRow["RG_STORNO_DT"];

								// Header totals change sign for the cancellation. The per-ton and
								// gross goods columns keep the original values.
								newRow["RECH_NETTO"] = - Convert.ToDecimal(newRow["RECH_NETTO"]);
								newRow["RECH_UST"] = - Convert.ToDecimal(newRow["RECH_UST"]);
								newRow["RECH_BRUTTO"] = - Convert.ToDecimal(newRow["RECH_BRUTTO"]);
							}

							// neue Zeilen in dt1

							foreach( object[] values in dt1Rows ) {

								DataRow newRow = dt1.Rows.Add( values );

								// Position amounts are not negated here; only the header and
								// summary totals change sign. ABR_ID is negated with RG_ID, so the
								// copy links only to the copied details.
								newRow["RG_ID"] = - Convert.ToDecimal(newRow["RG_ID"]);
								newRow["ABR_ID"] = - Convert.ToDecimal(newRow["ABR_ID"]);
							}

							// neue Zeilen in dt3

							foreach( object[] values in dt3Rows ) {

								// Sum lines are re-keyed to the negative id and change sign, so
								// the copy's totals add up to the negated invoice.
								DataRow newRow = dt3.Rows.Add( values );

								newRow["RG_ID"] = - Convert.ToDecimal(newRow["RG_ID"]);
								newRow["BETRAG"] = - Convert.ToDecimal(newRow["BETRAG"]);
								newRow["BETRAG_BRUTTO"] = - Convert.ToDecimal(newRow["BETRAG_BRUTTO"]);

							}

							// neue Zeilen in dt2

							foreach( object[] values in dt2Rows ) {

								// Detail copies get negated RG_ID and ABR_ID, so they hang under
								// the negated position copies through the ABR_ID relation.
								DataRow newRow = dt2.Rows.Add( values );

								newRow["RG_ID"] = - Convert.ToDecimal(newRow["RG_ID"]);
								newRow["ABR_ID"] = - Convert.ToDecimal(newRow["ABR_ID"]);

							}

						}

						// DataSet für den Report verfügbar machen
						
						DataSet dataSource = new DataSet();
						// Tables are added in this order, so the XML file lists them as RECHNUNG,
						// POSITION, SUMMEN, DETAIL.
						dataSource.Tables.Add( dt0 );
						dataSource.Tables.Add( dt1 );
						dataSource.Tables.Add( dt3 );
						dataSource.Tables.Add( dt2 );

						// Relations are created without constraints, so duplicate or unmatched ids
						// are allowed. Child rows are reached from a header row through these
						// relation names.
						dataSource.Relations.Add( "Rechnungspositionen" , dt0.Columns[0] , dt1.Columns[0] , false );
						dataSource.Relations.Add( "Rechnungssummen" , dt0.Columns[0] , dt3.Columns[0] , false );
						// The detail relation links column 1 of POSITION to column 1 of DETAIL,
						// both ABR_ID.
						dataSource.Relations.Add( "Abrechnungsdetails" , dt1.Columns[1] , dt2.Columns[1] , false );

						// Column names are upper-cased only for SQL Server CE results.
						if(query.DatabaseType == SQLDatabaseType.SqlServerCe)
						{
							MakeAllColumnNamesUpperInvariant(dataSource);
						}
								
						// The report binds to the header table, and the other tables are reached
						// through its DataSet relations.
						this.DataSource = dt0;

						// Writes the data with its schema so that a later instance without a
						// database instance can rebuild the same tables and relations from this
						// file.
						dataSource.WriteXml(this.DataFileName , System.Data.XmlWriteMode.WriteSchema );

					}

				}catch{
					throw;

				}finally{
					Cursor.Current = oldCursor;

				}

			}else if( File.Exists( this.DataFileName ) ) {

				// File branch: it reads back the XML written above, schema included, and binds to
				// the RECHNUNG table. If the file is missing, the report has no data source.
				DataSet dataSource = new DataSet();
				
				dataSource.ReadXml( this.DataFileName , System.Data.XmlReadMode.ReadSchema );

				this.DataSource = dataSource.Tables["RECHNUNG"];

			}
		}

	}
}
