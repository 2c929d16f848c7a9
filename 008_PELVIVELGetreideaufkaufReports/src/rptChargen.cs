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
		public rptChargen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// Default is DBNull, so the constructor without a key must not reach the query path, which
		/// requires a dbInstance.
		/// </summary>
		private object key = DBNull.Value;
		public rptChargen(Instance dbInstance, object key)
		{
			rptName = "Chargen";
			this.dbInstance = dbInstance;
			this.key = key;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitializeReport();
		}

		private static string ToIdList(string sKey)
		{
			// Each comma-separated part must parse as a number under invariant culture; empty
			// parts pass and stay empty. The result is pasted straight into the IN (...) lists
			// below.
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
				// The cursor is restored in finally, so it comes back even when a query throws.
				Cursor saveCursor = Cursor.Current == null ? Cursors.Default : Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					#region WIEGESTR
					ISQLQuery query = dbInstance.CreateQuery();
					string strKey = ToIdList(key.ToString());
					// The Oracle branch computes the sums in joined subqueries; the other branch
					// uses correlated subqueries per row. Both must return the same columns in the
					// same order.
					if (query.DatabaseType == SQLDatabaseType.Oracle)
					{
						query.ExecuteCommand(
						@"SELECT PELVIVEL_CHARGE.CHARGE_ID, PELVIVEL_CHARGE.CHARGE_NR, 
CHARGE_BEGIN, CHARGE_ENDE, PELVIVEL_CHARGE.SILO_ID, PELVIVEL_SILO.SILO_NAME, PELVIVEL_CHARGE.KULTUR_ID, 
NVL(PELVIVEL_KULTUR.KULTUR_NAME, 'alle') AS KULTUR_NAME, PELVIVEL_CHARGE.ART_ID, 
PELVIVEL_ARTIKEL.ART_NR, NVL(PELVIVEL_ARTIKEL.ART_NAME, 'alle') AS ART_NAME, 
SUBQ_POS.CHARGE_EINGANG, 
SUBQ_POS.CHARGE_AUSGANG, 
SUBQ_POS.CHARGE_BESTAND, 
PELVIVEL_SILO.SILO_KAP,
ISNULL(PELVIVEL_ARTIKEL.ART_HLG, SUBQ_HLG.MAX_HLG) AS CHARGE_HLG,
0 AS CHARGE_KAP,
0 AS CHARGE_FREI
FROM (((((
        PELVIVEL_CHARGE INNER JOIN PELVIVEL_SILO ON PELVIVEL_CHARGE.SILO_ID = PELVIVEL_SILO.SILO_ID) 
        LEFT OUTER JOIN PELVIVEL_KULTUR ON PELVIVEL_CHARGE.KULTUR_ID = PELVIVEL_KULTUR.KULTUR_ID ) 
        LEFT OUTER JOIN PELVIVEL_ARTIKEL ON PELVIVEL_CHARGE.ART_ID = PELVIVEL_ARTIKEL.ART_ID )
       LEFT OUTER JOIN
          (SELECT PELVIVEL_CHARGE_POS.CHARGE_ID,
           SUM(CASE WHEN CHARGE_POS_MENGE > 0 THEN CHARGE_POS_MENGE ELSE 0 END) AS CHARGE_EINGANG,
           SUM(CASE WHEN CHARGE_POS_MENGE < 0 THEN CHARGE_POS_MENGE ELSE 0 END) AS CHARGE_AUSGANG,
           SUM(CHARGE_POS_MENGE) AS CHARGE_BESTAND
           FROM PELVIVEL_CHARGE_POS 
           GROUP BY PELVIVEL_CHARGE_POS.CHARGE_ID
           ) AS SUBQ_POS
       ON SUBQ_POS.CHARGE_ID = PELVIVEL_CHARGE.CHARGE_ID)
       LEFT OUTER JOIN
          (SELECT PELVIVEL_ARTIKEL.KULTUR_ID, MAX(ART_HLG) AS MAX_HLG
           FROM PELVIVEL_ARTIKEL 
           GROUP BY PELVIVEL_ARTIKEL.KULTUR_ID
           ) AS SUBQ_HLG
       ON SUBQ_HLG.KULTUR_ID = PELVIVEL_CHARGE.KULTUR_ID)
WHERE PELVIVEL_CHARGE.CHARGE_ID IN (" + strKey +") ORDER BY PELVIVEL_SILO.SILO_NAME, CHARGE_NR ",
							SQLQueryType.Select);
					}
					else
					{
						query.ExecuteCommand(
						@"SELECT PELVIVEL_CHARGE.CHARGE_ID, PELVIVEL_CHARGE.CHARGE_NR, 
CHARGE_BEGIN, CHARGE_ENDE, PELVIVEL_CHARGE.SILO_ID, PELVIVEL_SILO.SILO_NAME, PELVIVEL_CHARGE.KULTUR_ID, 
NVL(PELVIVEL_KULTUR.KULTUR_NAME, 'alle') AS KULTUR_NAME, PELVIVEL_CHARGE.ART_ID, 
PELVIVEL_ARTIKEL.ART_NR, NVL(PELVIVEL_ARTIKEL.ART_NAME, 'alle') AS ART_NAME, 
(SELECT SUM(CHARGE_POS_MENGE) FROM 
  PELVIVEL_CHARGE_POS WHERE PELVIVEL_CHARGE_POS.CHARGE_ID = PELVIVEL_CHARGE.CHARGE_ID AND 
  CHARGE_POS_MENGE > 0) AS CHARGE_EINGANG, 
(SELECT SUM(CHARGE_POS_MENGE) FROM 
  PELVIVEL_CHARGE_POS WHERE PELVIVEL_CHARGE_POS.CHARGE_ID = PELVIVEL_CHARGE.CHARGE_ID AND 
  CHARGE_POS_MENGE < 0) AS CHARGE_AUSGANG, 
(SELECT SUM(CHARGE_POS_MENGE) FROM 
  PELVIVEL_CHARGE_POS WHERE PELVIVEL_CHARGE_POS.CHARGE_ID = PELVIVEL_CHARGE.CHARGE_ID) AS CHARGE_BESTAND,
PELVIVEL_SILO.SILO_KAP,
ISNULL(PELVIVEL_ARTIKEL.ART_HLG, (SELECT MAX(ART_HLG) FROM PELVIVEL_ARTIKEL WHERE PELVIVEL_ARTIKEL.KULTUR_ID = PELVIVEL_CHARGE.KULTUR_ID)) AS CHARGE_HLG,
0 AS CHARGE_KAP,
0 AS CHARGE_FREI
FROM ((( PELVIVEL_CHARGE 
	INNER JOIN PELVIVEL_SILO ON PELVIVEL_CHARGE.SILO_ID = PELVIVEL_SILO.SILO_ID) 
	LEFT OUTER JOIN PELVIVEL_KULTUR ON PELVIVEL_CHARGE.KULTUR_ID = PELVIVEL_KULTUR.KULTUR_ID ) 
	LEFT OUTER JOIN PELVIVEL_ARTIKEL ON PELVIVEL_CHARGE.ART_ID = PELVIVEL_ARTIKEL.ART_ID )
WHERE PELVIVEL_CHARGE.CHARGE_ID IN (" + strKey +") ORDER BY PELVIVEL_SILO.SILO_NAME, CHARGE_NR ",
							SQLQueryType.Select);
					}
					DataTable CHARGE = query.GetTable();
					CHARGE.TableName = "PELVIVEL_CHARGE";

					foreach(DataRow R in CHARGE.Rows)
					{
						// The query only returns placeholder zeros for these two columns; they are
						// cleared so rows that cannot be computed show empty, not 0.
						R["CHARGE_KAP"] = DBNull.Value;
						R["CHARGE_FREI"] = DBNull.Value;
						if(R["SILO_KAP"] != DBNull.Value && R["CHARGE_HLG"] != DBNull.Value)
						{
							decimal decSilo = Convert.ToDecimal(R["SILO_KAP"]);
							decimal decHlg = Convert.ToDecimal(R["CHARGE_HLG"]);

							if(decSilo > 0 && decHlg > 0)
							{
								// Capacity is silo capacity times hectolitre weight times 10; silo
								// 50 with weight 78 gives 50 * 78 * 10 = 39000. It is left empty
								// unless both inputs are present and positive.
								decimal decKap = decSilo * decHlg * 10;
								R["CHARGE_KAP"] = decKap;
								if(R["CHARGE_BESTAND"] != DBNull.Value)
									R["CHARGE_FREI"] = decKap - Convert.ToDecimal(R["CHARGE_BESTAND"]);
								else
									R["CHARGE_FREI"] = decKap;
							}
						}
						
					}

					query.ExecuteCommand(@"SELECT PELVIVEL_CHARGE_POS.CHARGE_ID, PELVIVEL_CHARGE_POS.CHARGE_POS_ID, 
HKFT_WS_ID, PELVIVEL_WIEGESTR.WS_NR, 
HKFT_CHARGE_ID, PELVIVEL_CHARGE.CHARGE_NR, CHARGE_POS_DATUM, 
(CASE 
  WHEN NOT PELVIVEL_KUNDE.KD_NAME IS NULL AND NOT CHARGE_POS_TEXT IS NULL THEN PELVIVEL_KUNDE.KD_NAME 
         + ' (' + CHARGE_POS_TEXT 
         + ')' 
  ELSE ISNULL(CHARGE_POS_TEXT, PELVIVEL_KUNDE.KD_NAME) 
 END) AS CHARGE_POS_TEXT, CHARGE_POS_TEXT AS CHARGE_POS_TEXT_RAW,
CHARGE_POS_MENGE, CHARGE_POS_MEMO,
PELVIVEL_WIEGESTR.KD_ID, PELVIVEL_KUNDE.KD_NR, PELVIVEL_KUNDE.KD_NAME, 
PELVIVEL_KUNDE.KD_LIEFNR, PELVIVEL_KUNDE.KD_ADR1_PERS, PELVIVEL_KUNDE.KD_ADR1_FIRMA, 
PELVIVEL_KUNDE.KD_ADR1_LZIP, PELVIVEL_KUNDE.KD_ADR1_ZIP, PELVIVEL_KUNDE.KD_ADR1_ORT, 
PELVIVEL_KUNDE.KD_ADR1_1, PELVIVEL_KUNDE.KD_ADR1_2, PELVIVEL_KUNDE.KD_ADR1_LAND, 
 PELVIVEL_KUNDE.KD_ADR1_PF, PELVIVEL_KUNDE.KD_UID, 
PELVIVEL_WIEGESTR.ART_ID, PELVIVEL_ARTIKEL.ART_NR, PELVIVEL_ARTIKEL.ART_NAME, 
PELVIVEL_WAAGE.WG_ACKERSCHLAG, PELVIVEL_WAAGE.WG_VORFRACHT, PELVIVEL_WAAGE.WG_REIN_KFZ1, PELVIVEL_WAAGE.WG_REIN_KFZ2, PELVIVEL_WAAGE.WG_MUSTER, PELVIVEL_WAAGE.WG_SENSO, PELVIVEL_WAAGE.WG_HKFT,
PELVIVEL_WIEGESTR.WS_GW_WAAGE, PELVIVEL_WIEGESTR.WS_GW_ABFALL, PELVIVEL_WIEGESTR.WS_GW_BRUTTO, PELVIVEL_WIEGESTR.WS_GW_BESATZ, PELVIVEL_WIEGESTR.WS_GW_FEUCHTE, PELVIVEL_WIEGESTR.WS_GW_BRUTTO-PELVIVEL_WIEGESTR.WS_GW_NETTO AS WS_GW_ABZUG, PELVIVEL_WIEGESTR.WS_GW_NETTO, PELVIVEL_WIEGESTR.WS_GW_RETOUR, PELVIVEL_WIEGESTR.WS_GW_NETTO - NVL(PELVIVEL_WIEGESTR.WS_GW_RETOUR,0) AS WS_GW_ABRECH, 
PELVIVEL_WIEGESTR.WS_FT_ID, PELVIVEL_WIEGESTR.WS_FT_WERT, PELVIVEL_WIEGESTR.WS_FT_AB, PELVIVEL_WIEGESTR.WS_FT_TR, 
PELVIVEL_WIEGESTR.WS_AS_ID, PELVIVEL_WIEGESTR.WS_AS_WERT, PELVIVEL_WIEGESTR.WS_AS_AB, 
PELVIVEL_WIEGESTR.WS_HL_ID, PELVIVEL_WIEGESTR.WS_HL_WERT, PELVIVEL_WIEGESTR.WS_HL_AB, 
0.00 AS Q1, 0.00 AS Q2, 0.00 AS Q3, 
PELVIVEL_WIEGESTR.WS_LAGER, 
PELVIVEL_WIEGESTR.WS_TXT_1
FROM (((((PELVIVEL_CHARGE_POS LEFT OUTER JOIN PELVIVEL_CHARGE ON HKFT_CHARGE_ID = PELVIVEL_CHARGE.CHARGE_ID ) 
        LEFT OUTER JOIN PELVIVEL_WIEGESTR ON HKFT_WS_ID = PELVIVEL_WIEGESTR.WS_ID ) 
        LEFT OUTER JOIN PELVIVEL_WAAGE ON PELVIVEL_WIEGESTR.WG_ID = PELVIVEL_WAAGE.WG_ID ) 
        LEFT OUTER JOIN PELVIVEL_KUNDE ON PELVIVEL_WIEGESTR.KD_ID = PELVIVEL_KUNDE.KD_ID)
        LEFT OUTER JOIN PELVIVEL_ARTIKEL ON PELVIVEL_WIEGESTR.ART_ID = PELVIVEL_ARTIKEL.ART_ID)
WHERE PELVIVEL_CHARGE_POS.CHARGE_ID IN (" + strKey +@") 
ORDER BY PELVIVEL_CHARGE_POS.CHARGE_ID, PELVIVEL_CHARGE_POS.CHARGE_POS_ID", SQLQueryType.Select);
					DataTable WIEGESTR = query.GetTable();
					WIEGESTR.TableName = "PELVIVEL_CHARGE_POS";
					#endregion

					#region QT
					query = dbInstance.CreateQuery();
					query.ExecuteCommand(@"SELECT PELVIVEL_CHARGE_POS.CHARGE_ID, PELVIVEL_CHARGE_POS.CHARGE_POS_ID, 
PELVIVEL_WIEGESTR.WS_ID, PELVIVEL_WIEGESTR.WS_NR, 
WS_QT_WERT, WS_QT_AB, PELVIVEL_WIEGESTR_QT.WS_QT_ID,
NVL(PELVIVEL_QT_TAB.QT_TAB_KURZ, PELVIVEL_QT_TAB.QT_TAB_NAME) AS TAB_BEZ, PELVIVEL_QT_TAB.QT_TAB_KURZ, PELVIVEL_QT_TAB.QT_TAB_NAME
FROM ((( PELVIVEL_WIEGESTR INNER JOIN PELVIVEL_CHARGE_POS ON PELVIVEL_CHARGE_POS.HKFT_WS_ID = PELVIVEL_WIEGESTR.WS_ID ) 
       INNER JOIN PELVIVEL_WIEGESTR_QT ON PELVIVEL_WIEGESTR.WS_ID = PELVIVEL_WIEGESTR_QT.WS_ID )
       LEFT OUTER JOIN PELVIVEL_QT_TAB ON PELVIVEL_WIEGESTR_QT.WS_QT_ID = PELVIVEL_QT_TAB.QT_TAB_ID )
       WHERE PELVIVEL_CHARGE_POS.CHARGE_ID IN (" + strKey +@")
           ORDER BY PELVIVEL_CHARGE_POS.CHARGE_ID, PELVIVEL_CHARGE_POS.CHARGE_POS_ID, PELVIVEL_QT_TAB.QT_TAB_KURZ, PELVIVEL_QT_TAB.QT_TAB_NAME, WS_QT_ID", SQLQueryType.Select
						, false, false);
					DataTable QT = query.GetTable();
					QT.TableName = "PELVIVEL_WIEGESTR_QT";

					DataTable QTLegende = new DataTable();
					QTLegende.Columns.Add("CHARGE_ID", CHARGE.Columns[0].DataType);
					QTLegende.Columns.Add("Q_NR", typeof(int));
					QTLegende.Columns.Add("QT_ID", QT.Columns["WS_QT_ID"].DataType);
					QTLegende.Columns.Add("QT_KURZ", typeof(string));
					QTLegende.Columns.Add("QT_NAME", typeof(string));


					int iPosID = 0;
					int iQ_NR = 1;
					// Walks QT and WIEGESTR in step; both queries sort by CHARGE_ID then
					// CHARGE_POS_ID, so each side only moves forward. Changing either ORDER BY
					// breaks the pairing.
					for(int i=0; i < QT.Rows.Count;)
					{
						// Positions without a weighing slip cannot have quality rows, so they are
						// passed over. This index is not bounded by WIEGESTR.Rows.Count: a quality
						// row with no matching position runs past the end.
						if(WIEGESTR.Rows[iPosID]["WS_NR"] == DBNull.Value)
						{
							++iPosID;
							continue;
						}

						decimal CHARGE_ID = Convert.ToDecimal(QT.Rows[i]["CHARGE_ID"].ToString());
						decimal CHARGE_POS_CHARGE_ID = Convert.ToDecimal(WIEGESTR.Rows[iPosID]["CHARGE_ID"].ToString());

						decimal CHARGE_POS_ID = Convert.ToDecimal(QT.Rows[i]["CHARGE_POS_ID"].ToString());
						decimal CHARGE_POS_CHARGE_POS_ID = Convert.ToDecimal(WIEGESTR.Rows[iPosID]["CHARGE_POS_ID"].ToString());
						// The position is behind the current quality row, so the position advances
						// and the quality count starts again at 1 for the next position.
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
							// Only the first three quality rows of a position fill Q1 to Q3; any
							// further ones are counted but not shown.
							if( iQ_NR <= 3)
							{
								bool _bFound = true;
								// The first position of a batch that has a quality value in slot N
								// fixes which quality type that slot means for the whole batch.
								// Later positions only fill the slot when their type matches, so a
								// column never mixes types.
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
							// For rows tied to a source batch, the slip values are replaced by
							// that batch's averages. In column 1, -3, -2 and -1 mark the moisture,
							// admixture and hectolitre values; every other id is a quality type.
							DataTable dtDurchschnitt = PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE.Durchschnittswerte(dbInstance, r["HKFT_CHARGE_ID"], 10);
							DataView v = dtDurchschnitt.DefaultView;
							// Sorted by column 5 so the quality slots are filled in a fixed order.
							v.Sort = dtDurchschnitt.Columns[5].ColumnName;
							DataTable dt = v.ToTable();

							int _iQ = 1;
							foreach(DataRow rDurchschnitt in dt.Rows)
							{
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
										// Uses the same slot rules as the loop above and shares
										// the legend table with it, so a slot taken there must
										// match here as well.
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
							// Marks the overwritten values as unchanged; this runs before the data
							// set is written to the file.
							r.AcceptChanges();
						}
					}

					DataTable Durchschnitte = PELVIVEL.Getreideaufkauf.Database.Tables.CHARGE.Durchschnittswerte(dbInstance, key, 10);

					DataSet dsWIEGESTR = new DataSet();
					dsWIEGESTR.Tables.Add(CHARGE);
					dsWIEGESTR.Tables.Add(WIEGESTR);
					dsWIEGESTR.Tables.Add(Durchschnitte);
					dsWIEGESTR.Tables.Add(QTLegende);


					// All three relations key on column 0 of each table, so CHARGE_ID has to stay
					// the first column in every query and in the legend table.
					dsWIEGESTR.Relations.Add("Positionen", CHARGE.Columns[0], WIEGESTR.Columns[0] );
					dsWIEGESTR.Relations.Add("Durchschnitte", CHARGE.Columns[0], Durchschnitte.Columns[0] );
					dsWIEGESTR.Relations.Add("Legende", CHARGE.Columns[0], QTLegende.Columns[0] );


					// Column names are upper-cased on Oracle so the report bindings find the same
					// names on both databases.
					if(query.DatabaseType == SQLDatabaseType.Oracle)
					{
						MakeAllColumnNamesUpperInvariant(dsWIEGESTR);
					}


					this.DataSource = CHARGE;
					// The file is written with its schema so the report can be previewed later
					// without a database, through the branch below.
					dsWIEGESTR.WriteXml(DataFileName, XmlWriteMode.WriteSchema);

					#endregion
				}
				catch
				{
					throw;
				}
				finally
				{
					Cursor.Current = saveCursor;
				}
			}
			else
			{
				// Without a database instance the cached file is used; if it is missing, the
				// report has no data source.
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
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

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
