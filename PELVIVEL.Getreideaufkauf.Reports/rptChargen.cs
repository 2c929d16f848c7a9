/*
 * Builds the data for the charge report. With a database instance it loads the selected charges,
 * their positions and up to three quality values per position, computes capacity and free space
 * per charge, and binds the charge table as the report's data source. The key's comma-separated
 * ids are checked by ToIdList and then inserted into each query's IN list. A per-charge legend
 * table fixes which quality id owns each of the Q1 to Q3 slots, so one column means one quality
 * across all of a charge's positions. The four tables are linked by CHARGE_ID in one DataSet,
 * which is written with its schema to DataFileName. Without a database instance, the report
 * reloads the charge table from that file if it exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using System.Data;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Summary description for rptChargen.
	/// </summary>
	public class rptChargen : rptBase
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

		#region Designer-Zeug
		/// <summary>
		/// Assigns neither dbInstance nor key, so when dbInstance is null, InitializeReport loads
		/// the saved data file instead of querying.
		/// </summary>
		public rptChargen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// Holds one charge id or a comma-separated list. Its ToString result goes through ToIdList
		/// for the SQL, and it is passed unchanged to Durchschnittswerte.
		/// </summary>
		private object key = DBNull.Value;
		public rptChargen(Instance dbInstance, object key)
		{
			// The fields must be set before InitializeReport runs, because it reads dbInstance and
			// key.
			rptName = "Chargen";
			this.dbInstance = dbInstance;
			this.key = key;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// Splits on commas, trims each entry and joins the entries again with plain commas, so "
		/// 12, 7 " becomes "12,7". Any non-empty entry that does not parse as an invariant-culture
		/// decimal throws ArgumentException before any SQL is built, for example "12, x". Empty
		/// entries pass through as they are.
		/// </summary>
		private static string ToIdList(string sKey)
		{
			string[] parts = sKey.Split(',');
			for (int i = 0; i < parts.Length; i++)
			{
				decimal dummy;
				parts[i] = parts[i].Trim();
				if (parts[i].Length > 0 && !decimal.TryParse(parts[i], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dummy))
					throw new ArgumentException("Ungültige Chargen-ID: " + parts[i]);
			}
			return string.Join(",", parts);
		}

		protected override void InitializeReport()
		{
			base.InitializeReport();

			if (dbInstance != null)
			{
				// Cursor.Current can be null, so the default cursor is used instead and the
				// finally block always has a cursor to restore.
				Cursor saveCursor = Cursor.Current == null ? Cursors.Default : Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					#region WIEGESTR
					ISQLQuery query = dbInstance.CreateQuery();
					string strKey = ToIdList(key.ToString());
					// Both branches return the same columns. The Oracle branch joins grouped
					// subqueries on charge id; the other branch uses correlated subqueries. For a
					// charge that has positions but none positive, CHARGE_EINGANG is 0 in the
					// grouped form and NULL in the correlated form. A charge with no positions at
					// all gets NULL in both forms. The literal 0 columns only create CHARGE_KAP
					// and CHARGE_FREI for the loop below to fill.
					if (query.DatabaseType == SQLDatabaseType.Oracle)
					{
						query.ExecuteCommand(
						@"SELECT MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR, 
CHARGE_BEGIN, CHARGE_ENDE, MAP_CHARGE.SILO_ID, MAP_SILO.SILO_NAME, MAP_CHARGE.KULTUR_ID, 
NVL(MAP_KULTUR.KULTUR_NAME, 'alle') AS KULTUR_NAME, MAP_CHARGE.ART_ID, 
MAP_ARTIKEL.ART_NR, NVL(MAP_ARTIKEL.ART_NAME, 'alle') AS ART_NAME, 
SUBQ_POS.CHARGE_EINGANG, 
SUBQ_POS.CHARGE_AUSGANG, 
SUBQ_POS.CHARGE_BESTAND, 
MAP_SILO.SILO_KAP,
ISNULL(MAP_ARTIKEL.ART_HLG, SUBQ_HLG.MAX_HLG) AS CHARGE_HLG,
0 AS CHARGE_KAP,
0 AS CHARGE_FREI
FROM (((((
        MAP_CHARGE INNER JOIN MAP_SILO ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID) 
        LEFT OUTER JOIN MAP_KULTUR ON MAP_CHARGE.KULTUR_ID = MAP_KULTUR.KULTUR_ID ) 
        LEFT OUTER JOIN MAP_ARTIKEL ON MAP_CHARGE.ART_ID = MAP_ARTIKEL.ART_ID )
       LEFT OUTER JOIN
          (SELECT MAP_CHARGE_POS.CHARGE_ID,
           SUM(CASE WHEN CHARGE_POS_MENGE > 0 THEN CHARGE_POS_MENGE ELSE 0 END) AS CHARGE_EINGANG,
           SUM(CASE WHEN CHARGE_POS_MENGE < 0 THEN CHARGE_POS_MENGE ELSE 0 END) AS CHARGE_AUSGANG,
           SUM(CHARGE_POS_MENGE) AS CHARGE_BESTAND
           FROM MAP_CHARGE_POS 
           GROUP BY MAP_CHARGE_POS.CHARGE_ID
           ) AS SUBQ_POS
       ON SUBQ_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID)
       LEFT OUTER JOIN
          (SELECT MAP_ARTIKEL.KULTUR_ID, MAX(ART_HLG) AS MAX_HLG
           FROM MAP_ARTIKEL 
           GROUP BY MAP_ARTIKEL.KULTUR_ID
           ) AS SUBQ_HLG
       ON SUBQ_HLG.KULTUR_ID = MAP_CHARGE.KULTUR_ID)
WHERE MAP_CHARGE.CHARGE_ID IN (" + strKey +") ORDER BY MAP_SILO.SILO_NAME, CHARGE_NR ",
							SQLQueryType.SQLSelect);
					}
					else
					{
						query.ExecuteCommand(
						@"SELECT MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR, 
CHARGE_BEGIN, CHARGE_ENDE, MAP_CHARGE.SILO_ID, MAP_SILO.SILO_NAME, MAP_CHARGE.KULTUR_ID, 
NVL(MAP_KULTUR.KULTUR_NAME, 'alle') AS KULTUR_NAME, MAP_CHARGE.ART_ID, 
MAP_ARTIKEL.ART_NR, NVL(MAP_ARTIKEL.ART_NAME, 'alle') AS ART_NAME, 
(SELECT SUM(CHARGE_POS_MENGE) FROM 
  MAP_CHARGE_POS WHERE MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID AND 
  CHARGE_POS_MENGE > 0) AS CHARGE_EINGANG, 
(SELECT SUM(CHARGE_POS_MENGE) FROM 
  MAP_CHARGE_POS WHERE MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID AND 
  CHARGE_POS_MENGE < 0) AS CHARGE_AUSGANG, 
(SELECT SUM(CHARGE_POS_MENGE) FROM 
  MAP_CHARGE_POS WHERE MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID) AS CHARGE_BESTAND,
MAP_SILO.SILO_KAP,
ISNULL(MAP_ARTIKEL.ART_HLG, (SELECT MAX(ART_HLG) FROM MAP_ARTIKEL WHERE MAP_ARTIKEL.KULTUR_ID = MAP_CHARGE.KULTUR_ID)) AS CHARGE_HLG,
0 AS CHARGE_KAP,
0 AS CHARGE_FREI
FROM ((( MAP_CHARGE 
	INNER JOIN MAP_SILO ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID) 
	LEFT OUTER JOIN MAP_KULTUR ON MAP_CHARGE.KULTUR_ID = MAP_KULTUR.KULTUR_ID ) 
	LEFT OUTER JOIN MAP_ARTIKEL ON MAP_CHARGE.ART_ID = MAP_ARTIKEL.ART_ID )
WHERE MAP_CHARGE.CHARGE_ID IN (" + strKey +") ORDER BY MAP_SILO.SILO_NAME, CHARGE_NR ",
							SQLQueryType.SQLSelect);
					}
					DataTable CHARGE = query.GetTable();
					CHARGE.TableName = "PELVIVEL_CHARGE";

					foreach(DataRow R in CHARGE.Rows)
					{
						// Both computed columns start as DBNull and get values only when SILO_KAP
						// and CHARGE_HLG are both present and positive. For example, SILO_KAP 100
						// and CHARGE_HLG 75 give a capacity of 75000; with CHARGE_BESTAND 30000,
						// free space is 45000. A null stock leaves the whole capacity free.
						R["CHARGE_KAP"] = DBNull.Value;
						R["CHARGE_FREI"] = DBNull.Value;
						if(R["SILO_KAP"] != DBNull.Value && R["CHARGE_HLG"] != DBNull.Value)
						{
							decimal decSilo = Convert.ToDecimal(R["SILO_KAP"]);
							decimal decHlg = Convert.ToDecimal(R["CHARGE_HLG"]);

							if(decSilo > 0 && decHlg > 0)
							{
								decimal decKap = decSilo * decHlg * 10;
								R["CHARGE_KAP"] = decKap;
								if(R["CHARGE_BESTAND"] != DBNull.Value)
									R["CHARGE_FREI"] = decKap - Convert.ToDecimal(R["CHARGE_BESTAND"]);
								else
									R["CHARGE_FREI"] = decKap;
							}
						}
						
					}

					// Returns one row per position of the selected charges, sorted by CHARGE_ID
					// and then CHARGE_POS_ID, which the merge loop below depends on. CHARGE_NR
					// here belongs to the charge named by HKFT_CHARGE_ID. CHARGE_POS_TEXT becomes
					// "KD_NAME (text)" when both parts exist, otherwise whichever part is not
					// null. WS_GW_ABRECH counts a null WS_GW_RETOUR as 0. Q1 to Q3 are 0.00
					// placeholders that are filled later.
					query.ExecuteCommand(@"SELECT MAP_CHARGE_POS.CHARGE_ID, MAP_CHARGE_POS.CHARGE_POS_ID, 
HKFT_WS_ID, MAP_WIEGESTR.WS_NR, 
HKFT_CHARGE_ID, MAP_CHARGE.CHARGE_NR, CHARGE_POS_DATUM, 
(CASE 
  WHEN NOT MAP_KUNDE.KD_NAME IS NULL AND NOT CHARGE_POS_TEXT IS NULL THEN MAP_KUNDE.KD_NAME 
         + ' (' + CHARGE_POS_TEXT 
         + ')' 
  ELSE ISNULL(CHARGE_POS_TEXT, MAP_KUNDE.KD_NAME) 
 END) AS CHARGE_POS_TEXT, CHARGE_POS_TEXT AS CHARGE_POS_TEXT_RAW,
CHARGE_POS_MENGE, CHARGE_POS_MEMO,
MAP_WIEGESTR.KD_ID, MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, 
MAP_KUNDE.KD_LIEFNR, MAP_KUNDE.KD_ADR1_PERS, MAP_KUNDE.KD_ADR1_FIRMA, 
MAP_KUNDE.KD_ADR1_LZIP, MAP_KUNDE.KD_ADR1_ZIP, MAP_KUNDE.KD_ADR1_ORT, 
MAP_KUNDE.KD_ADR1_1, MAP_KUNDE.KD_ADR1_2, MAP_KUNDE.KD_ADR1_LAND, 
 MAP_KUNDE.KD_ADR1_PF, MAP_KUNDE.KD_UID, 
MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, 
MAP_WAAGE.WG_ACKERSCHLAG, MAP_WAAGE.WG_VORFRACHT, MAP_WAAGE.WG_REIN_KFZ1, MAP_WAAGE.WG_REIN_KFZ2, MAP_WAAGE.WG_MUSTER, MAP_WAAGE.WG_SENSO, MAP_WAAGE.WG_HKFT,
MAP_WIEGESTR.WS_GW_WAAGE, MAP_WIEGESTR.WS_GW_ABFALL, MAP_WIEGESTR.WS_GW_BRUTTO, MAP_WIEGESTR.WS_GW_BESATZ, MAP_WIEGESTR.WS_GW_FEUCHTE, MAP_WIEGESTR.WS_GW_BRUTTO-MAP_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, MAP_WIEGESTR.WS_GW_NETTO, MAP_WIEGESTR.WS_GW_RETOUR, MAP_WIEGESTR.WS_GW_NETTO - NVL(MAP_WIEGESTR.WS_GW_RETOUR,0) AS WS_GW_ABRECH, 
MAP_WIEGESTR.WS_FT_ID, MAP_WIEGESTR.WS_FT_WERT, MAP_WIEGESTR.WS_FT_AB, MAP_WIEGESTR.WS_FT_TR, 
MAP_WIEGESTR.WS_AS_ID, MAP_WIEGESTR.WS_AS_WERT, MAP_WIEGESTR.WS_AS_AB, 
MAP_WIEGESTR.WS_HL_ID, MAP_WIEGESTR.WS_HL_WERT, MAP_WIEGESTR.WS_HL_AB, 
0.00 AS Q1, 0.00 AS Q2, 0.00 AS Q3, 
MAP_WIEGESTR.WS_LAGER, 
MAP_WIEGESTR.WS_TXT_1
FROM (((((MAP_CHARGE_POS LEFT OUTER JOIN MAP_CHARGE ON HKFT_CHARGE_ID = MAP_CHARGE.CHARGE_ID ) 
        LEFT OUTER JOIN MAP_WIEGESTR ON HKFT_WS_ID = MAP_WIEGESTR.WS_ID ) 
        LEFT OUTER JOIN MAP_WAAGE ON MAP_WIEGESTR.WG_ID = MAP_WAAGE.WG_ID ) 
        LEFT OUTER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID)
        LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID)
WHERE MAP_CHARGE_POS.CHARGE_ID IN (" + strKey +@") 
ORDER BY MAP_CHARGE_POS.CHARGE_ID, MAP_CHARGE_POS.CHARGE_POS_ID", SQLQueryType.SQLSelect);
					DataTable WIEGESTR = query.GetTable();
					WIEGESTR.TableName = "PELVIVEL_CHARGE_POS";
					#endregion

					#region QT
					query = dbInstance.CreateQuery();
					// Fetches the quality values of each position's weighing record, sorted by the
					// same two keys as the positions, then by short name, name and id. As a
					// result, a position's values arrive one after another in a fixed order. The
					// inner joins leave out positions that have no quality values.
					query.ExecuteCommand(@"SELECT MAP_CHARGE_POS.CHARGE_ID, MAP_CHARGE_POS.CHARGE_POS_ID, 
MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR, 
WS_QT_WERT, WS_QT_AB, MAP_WIEGESTR_QT.WS_QT_ID,
NVL(MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME) AS TAB_BEZ, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME
FROM ((( MAP_WIEGESTR INNER JOIN MAP_CHARGE_POS ON MAP_CHARGE_POS.HKFT_WS_ID = MAP_WIEGESTR.WS_ID ) 
       INNER JOIN MAP_WIEGESTR_QT ON MAP_WIEGESTR.WS_ID = MAP_WIEGESTR_QT.WS_ID )
       LEFT OUTER JOIN MAP_QT_TAB ON MAP_WIEGESTR_QT.WS_QT_ID = MAP_QT_TAB.QT_TAB_ID )
       WHERE MAP_CHARGE_POS.CHARGE_ID IN (" + strKey +@")
           ORDER BY MAP_CHARGE_POS.CHARGE_ID, MAP_CHARGE_POS.CHARGE_POS_ID, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, WS_QT_ID", SQLQueryType.SQLSelect
						, false, false);
					DataTable QT = query.GetTable();
					QT.TableName = "PELVIVEL_WIEGESTR_QT";

					// Holds one row per charge and slot number, giving the quality id, short name
					// and name that own that slot. CHARGE_ID takes the type of CHARGE's first
					// column so that the "Legende" relation can be created.
					DataTable QTLegende = new DataTable();
					QTLegende.Columns.Add("CHARGE_ID", CHARGE.Columns[0].DataType);
					QTLegende.Columns.Add("Q_NR", typeof(int));
					QTLegende.Columns.Add("QT_ID", QT.Columns["WS_QT_ID"].DataType);
					QTLegende.Columns.Add("QT_KURZ", typeof(string));
					QTLegende.Columns.Add("QT_NAME", typeof(string));


					// Walks QT and WIEGESTR together as two sorted lists. i indexes QT, iPosID
					// indexes WIEGESTR, and iQ_NR is the next Q slot for the current position. The
					// loop ends only when i passes the last QT row.
					int iPosID = 0;
					int iQ_NR = 1;
					for(int i=0; i < QT.Rows.Count;)
					{
						// A position with a null WS_NR is passed over without resetting iQ_NR.
						if(WIEGESTR.Rows[iPosID]["WS_NR"] == DBNull.Value)
						{
							++iPosID;
							continue;
						}

						decimal CHARGE_ID = Convert.ToDecimal(QT.Rows[i]["CHARGE_ID"].ToString());
						decimal CHARGE_POS_CHARGE_ID = Convert.ToDecimal(WIEGESTR.Rows[iPosID]["CHARGE_ID"].ToString());

						decimal CHARGE_POS_ID = Convert.ToDecimal(QT.Rows[i]["CHARGE_POS_ID"].ToString());
						decimal CHARGE_POS_CHARGE_POS_ID = Convert.ToDecimal(WIEGESTR.Rows[iPosID]["CHARGE_POS_ID"].ToString());
						// A QT row keyed above the current position means the position has no more
						// values, so the walk moves to the next position. For example, QT row (5,
						// 12) against position (5, 10) moves past position 10.
						if(CHARGE_ID > CHARGE_POS_CHARGE_ID)
						{
							++iPosID;
							iQ_NR=1;
						}
						else if(CHARGE_POS_ID > CHARGE_POS_CHARGE_POS_ID)
						{
							++iPosID;
							iQ_NR=1;
						}
						else if(CHARGE_ID != CHARGE_POS_CHARGE_ID && CHARGE_POS_ID != CHARGE_POS_CHARGE_POS_ID)
						{
							++i;
							iQ_NR=1;
							continue;
						}
						else
						{
							// Only the first three values per position are stored, but iQ_NR keeps
							// counting past 3.
							if( iQ_NR <= 3)
							{
								bool _bFound = true;
								// The first position of a charge to reach a slot claims it in the
								// legend, and later positions fill that slot only when their
								// quality id matches. If charge 5's first position has qualities 7
								// and 9, a later position whose first value is quality 8 leaves Q1
								// at 0.00.
								DataRow[] r = QTLegende.Select(string.Format("CHARGE_ID = {0} AND Q_NR = {1}", CHARGE_POS_CHARGE_ID, iQ_NR));
								if(r.Length == 0)
								{
									QTLegende.Rows.Add(new object[]{
																	   CHARGE_POS_CHARGE_ID, iQ_NR, 
																	   QT.Rows[i]["WS_QT_ID"], 
																	   QT.Rows[i]["QT_TAB_KURZ"], 
																	   QT.Rows[i]["QT_TAB_NAME"]});
								}
								else
									_bFound = r[0]["QT_ID"].ToString() == QT.Rows[i]["WS_QT_ID"].ToString();
							
								if(_bFound)
									WIEGESTR.Rows[iPosID]["Q"+iQ_NR.ToString()] = QT.Rows[i]["WS_QT_WERT"];
							}
							++iQ_NR;
							++i;
						}
					}
					#endregion

					#region DB-REPORT-FAKE
					foreach(DataRow r in WIEGESTR.Rows)
					{
						if(r["HKFT_CHARGE_ID"] != DBNull.Value)
						{
							// For a position taken over from another charge, the weighing values
							// are replaced with the averages of the charge named by
							// HKFT_CHARGE_ID.
							DataTable dtDurchschnitt = PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE.Durchschnittswerte(dbInstance, r["HKFT_CHARGE_ID"], 10);
							DataView v = dtDurchschnitt.DefaultView;
							// Sorts by the sixth column, which is also stored as QT_KURZ, so the
							// slots follow short-name order as the QT query does.
							v.Sort = dtDurchschnitt.Columns[5].ColumnName;
							DataTable dt = v.ToTable();

							int _iQ = 1;
							foreach(DataRow rDurchschnitt in dt.Rows)
							{
								// Codes -3, -2 and -1 in the second column overwrite WS_FT_WERT,
								// WS_AS_WERT and WS_HL_WERT with the fourth column's value.
								switch(Convert.ToInt32(rDurchschnitt[1]))
								{
									case -3:
										r["WS_FT_WERT"] = rDurchschnitt[3];
										break;
									case -2:
										r["WS_AS_WERT"] = rDurchschnitt[3];
										break;
									case -1:
										r["WS_HL_WERT"] = rDurchschnitt[3];
										break;
									default:
										// Other codes fill slots 1 to 3 under the same legend rule
										// as above, keyed by this position's own CHARGE_ID rather
										// than the source charge.
										if( _iQ <= 3)
										{
											bool _bFound = true;
											DataRow[] rs = QTLegende.Select(string.Format("CHARGE_ID = {0} AND Q_NR = {1}", r["CHARGE_ID"], _iQ));
											if(rs.Length == 0)
											{
												QTLegende.Rows.Add(new object[]{
																				   r["CHARGE_ID"], _iQ, 
																				   rDurchschnitt[1], 
																				   rDurchschnitt[5], 
																				   rDurchschnitt[2]});
											}
											else
												_bFound = rs[0]["QT_ID"].ToString() == rDurchschnitt[1].ToString();
										
											if(_bFound)
												r["Q"+_iQ.ToString()] = rDurchschnitt[3];
											++_iQ;
										}
										break;
								}
							}
							// Commits the row's edits, so its current values also become its
							// original values.
							r.AcceptChanges();
						}
					}

					// Loads the averages for all selected charges, which the "Durchschnitte"
					// relation links to their charge rows.
					DataTable Durchschnitte = PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE.Durchschnittswerte(dbInstance, key, 10);

					DataSet dsWIEGESTR = new DataSet();
					dsWIEGESTR.Tables.Add(CHARGE);
					dsWIEGESTR.Tables.Add(WIEGESTR);
					dsWIEGESTR.Tables.Add(Durchschnitte);
					dsWIEGESTR.Tables.Add(QTLegende);


					// Relations added this way also create a unique constraint on CHARGE's
					// CHARGE_ID and foreign keys on the children. Every child row's CHARGE_ID must
					// therefore appear in CHARGE, or Add throws.
					dsWIEGESTR.Relations.Add("Positionen", CHARGE.Columns[0], WIEGESTR.Columns[0] );
					dsWIEGESTR.Relations.Add("Durchschnitte", CHARGE.Columns[0], Durchschnitte.Columns[0] );
					dsWIEGESTR.Relations.Add("Legende", CHARGE.Columns[0], QTLegende.Columns[0] );


					if(query.DatabaseType == SQLDatabaseType.Oracle)
					{
						// Column names are upper-cased only for Oracle, before the data is bound
						// and saved.
						MakeAllColumnNamesUpperInvariant(dsWIEGESTR);
					}


					this.DataSource = CHARGE;
					// The file keeps the table names set above. The branch without a database
					// instance looks up "PELVIVEL_CHARGE" by name when it reads the file back.
					dsWIEGESTR.WriteXml(DataFileName, XmlWriteMode.WriteSchema);

					#endregion
				}
				catch
				{
					throw;
				}
				finally
				{
					// Restores the cursor even when a query, or the ArgumentException from
					// ToIdList, propagates.
					Cursor.Current = saveCursor;
				}
			}
			else
			{
				// With no file, DataSource stays as it was.
				if(System.IO.File.Exists(DataFileName))
				{
					DataSet dsQUERY = new DataSet();
					dsQUERY.ReadXml(DataFileName, XmlReadMode.ReadSchema);

					this.DataSource = dsQUERY.Tables["PELVIVEL_CHARGE"];
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; everything else is left to the base
			// class.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the three bands, gives the header and footer a height of 30, and registers them
		/// with the report.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
																		 this.Detail,
																		 this.PageHeader,
																		 this.PageFooter});
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion
	}
}
