/*
 * Builds an article report from a comma-separated list of article IDs held in key. When a database
 * instance is set, InitializeReport runs two queries: one for the articles and one for their
 * assigned quality tables. It merges up to three quality table names into each article row, binds
 * the table and saves the data set with its schema to DataFileName. Without a database instance it
 * reads that XML file back, so the report can be rebuilt from the last saved data.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;


using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;



#endregion
using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;


namespace PELVIVEL.Getreideaufkauf.Reports
{
	public class rptArtikel : PELVIVEL.Getreideaufkauf.Reports.rptBase 
	{
		#region Member
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraReports.UI.DetailBand Detail;

		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		#endregion
		/// <summary>
		/// Holds the raw ID list passed to the constructor; InitializeReport turns it into the IN
		/// clause through SanitizeIDs.
		/// </summary>
		private object key = System.DBNull.Value;
		#region Constructor
		public rptArtikel()
		{
			// Der erforderliche Designer benötigt diese Anforderung.
			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// Fields are assigned before InitializeReport runs, because it reads dbInstance and key to
		/// decide whether to query the database or load the XML file.
		/// </summary>
		public rptArtikel(Instance dbInstance, object key)
		{
			
			rptName = "Artikel";
			// Das Datenbankobjekt übernehmen
			this.dbInstance = dbInstance;

			// Key merken
			this.key = key;

			// Initialisieren
			InitializeComponent();
			InitializeReport();
		}
		#endregion

		#region Berichtsbeschreibung

		/// <summary>
		/// The base call comes first because DataFileName, used for both writing and reading, is
		/// taken from the base report.
		/// </summary>
		protected override void InitializeReport() 
		{
			#region Ordnernamen festlegen
			base.InitializeReport();
			#endregion 			

			#region Datenquellen abrufen
			
			if (dbInstance != null)
			{

				// The current cursor is saved here and restored in the finally block, so the wait
				// cursor goes away even when a query throws and the exception is rethrown.
				Cursor currentCursor = (Cursor.Current == null)? Cursors.Default : Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
			
				try 
				{
					#region Query für Abfragen
					ISQLQuery qryQueryHL = dbInstance.CreateQuery();
					#endregion 			

					#region Artikel

					// The same cleaned list is used in both queries, so both return rows for the
					// same set of articles.
					string IDs			= SanitizeIDs(key.ToString());

					// Left outer joins keep articles that have no group, culture or lookup table.
					// The three empty QT_TAB columns give each row slots that the merge fills
					// later.
					qryQueryHL.ExecuteCommand   (	"SELECT MAP_ARTIKEL.ART_ID, MAP_ARTIKEL.ART_NR, "
						+ "MAP_ARTIKEL.ART_NAME, MAP_ARTIKEL.ARTGRP_ID, "
						+ "MAP_ARTIKEL_GRP.ARTGRP_NR, MAP_ARTIKEL.ART_HLG, "
						+ "MAP_ARTIKEL.ART_PREIS, MAP_ARTIKEL.ART_ME, "
						+ "MAP_ARTIKEL.ART_UST, MAP_ARTIKEL.ART_TEXT, "
						+ "MAP_ARTIKEL.KULTUR_ID, MAP_KULTUR.KULTUR_NAME, "
						+ "MAP_ARTIKEL.ART_KTO_ERLOES, "
						+ "MAP_ARTIKEL.ART_KTO_ERLOES_EU, "
						+ "MAP_ARTIKEL.ART_KTO_WARE, "
						+ "MAP_ARTIKEL.ART_KTO_WARE_EU, "
						+ "MAP_ARTIKEL.ART_SILOBUCH, "
						+ "MAP_ARTIKEL.ART_BESATZ, "
						+ "MAP_ARTIKEL.ART_RETOUR, "
						+ "MAP_ARTIKEL.ART_ABFALL, "
						+ "MAP_ARTIKEL.FT_TAB_ID, MAP_FT_TAB.FT_TAB_KURZ, MAP_FT_TAB.FT_TAB_NAME, "
						+ "MAP_ARTIKEL.HL_TAB_ID, MAP_HL_TAB.HL_TAB_KURZ, MAP_HL_TAB.HL_TAB_NAME, "
						+ "MAP_ARTIKEL.AS_TAB_ID, MAP_AS_TAB.AS_TAB_KURZ, MAP_AS_TAB.AS_TAB_NAME, "
						+ "ART_PCK, ART_ABR_SPERR, ART_NR_BUCH, "
						+ "MAP_ARTIKEL.ART_CREATOR, MAP_ARTIKEL.ART_DELETED, "
						+ " '' AS QT_TAB_1, '' AS QT_TAB_2, '' AS QT_TAB_3 "
						+ "FROM ((((( MAP_ARTIKEL "
						+ "LEFT OUTER JOIN MAP_ARTIKEL_GRP ON MAP_ARTIKEL.ARTGRP_ID = MAP_ARTIKEL_GRP.ARTGRP_ID) "
						+ "LEFT OUTER JOIN MAP_KULTUR ON MAP_ARTIKEL.KULTUR_ID = MAP_KULTUR.KULTUR_ID) "
						+ "LEFT OUTER JOIN MAP_FT_TAB ON MAP_ARTIKEL.FT_TAB_ID = MAP_FT_TAB.FT_TAB_ID) "
						+ "LEFT OUTER JOIN MAP_HL_TAB ON MAP_ARTIKEL.HL_TAB_ID = MAP_HL_TAB.HL_TAB_ID) "
						+ "LEFT OUTER JOIN MAP_AS_TAB ON MAP_ARTIKEL.AS_TAB_ID = MAP_AS_TAB.AS_TAB_ID) "
						+ "WHERE MAP_ARTIKEL.ART_ID IN (" + IDs + ") "
						+ "ORDER BY MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_ID ", SQLQueryType.SQLSelect);
					DataTable dtbArtikel = qryQueryHL.GetTable();
					// This name must match the table name read back from the XML file in the else
					// branch.
					dtbArtikel.TableName = "MAP_ARTIKEL";
					qryQueryHL = dbInstance.CreateQuery();
					
					// Inner joins return only articles that have quality tables assigned. NVL uses
					// the short name and falls back to the full name when the short name is null.
					qryQueryHL.ExecuteCommand
						(	  "SELECT MAP_ARTIKEL.ART_ID, MAP_ARTIKEL.ART_NR, "
						+ "MAP_QT_TAB.QT_TAB_ID, MAP_QT_TAB.QT_TAB_NAME, "
						+ "MAP_QT_TAB.QT_TAB_KURZ, "
						+ "NVL(MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME) AS QT_TAB_BEZ "
						+ "FROM (( MAP_ARTIKEL "
						+ "INNER JOIN MAP_ART_QT_TAB ON MAP_ARTIKEL.ART_ID = MAP_ART_QT_TAB.ART_ID ) "
						+ "INNER JOIN MAP_QT_TAB ON MAP_ART_QT_TAB.QT_TAB_ID = MAP_QT_TAB.QT_TAB_ID ) "
						+ "WHERE MAP_ARTIKEL.ART_ID IN (" + IDs + ") "
						+ "ORDER BY MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_ID", SQLQueryType.SQLSelect, false, false );

					DataTable dtbArtikelQT = qryQueryHL.GetTable();
					dtbArtikelQT.TableName = "MAP_ARTIKEL_QT";

					// Resetting the placeholders to DBNull leaves unfilled slots null instead of
					// empty strings.
					foreach (DataRow row in dtbArtikel.Rows)
					{
						row["QT_TAB_1"] = System.DBNull.Value;
						row["QT_TAB_2"] = System.DBNull.Value;
						row["QT_TAB_3"] = System.DBNull.Value;
					}

					// Merge walk over both tables, which share the same ORDER BY: i indexes articles,
					// k indexes quality table rows, j is the next QT_TAB slot (1 to 3) for the
					// current article. Equal ART_ID values fill slots, and a mismatch advances
					// the article side and resets j. The loop assumes at least one
					// article row while quality rows remain.
					int i = 0;
					int j = 1;
					int k = 0;
					while( k < dtbArtikelQT.Rows.Count )
					{
						// Both tables come from the same database ORDER BY, so rows are matched
						// by ART_ID and only the article side needs to advance on a mismatch.
						if (!dtbArtikelQT.Rows[k]["ART_ID"].Equals(dtbArtikel.Rows[i]["ART_ID"])
										&& i + 1 >= dtbArtikel.Rows.Count) 
						{
							// If no article row matches a quality row and the last article has
							// already been reached, that quality row is skipped rather than
							// indexing past the end of the article table.
							k++;
							j = 1;
						}
						else if (!dtbArtikelQT.Rows[k]["ART_ID"].Equals(
											dtbArtikel.Rows[i]["ART_ID"]))
						{
							i++;
							j = 1;
						}
						else
						{
							// Example: articles with ART_ID 5 and 8, and quality rows 5,5,5,5,8.
							// Article 5 fills slots 1 to 3, and its fourth row is consumed without
							// being stored. Then 8 differs from 5, so i advances, j resets, and
							// article 8 gets slot 1.
							if (j <= 3)
							{
								dtbArtikel.Rows[i]["QT_TAB_" + j.ToString()] 
									= dtbArtikelQT.Rows[k]["QT_TAB_BEZ"];
							}
							j++;
							k++;
						}
					}
										

					DataSet dsArtikel = new DataSet();
					dsArtikel.Tables.Add(dtbArtikel);
					if (qryQueryHL.DatabaseType == SQLDatabaseType.Oracle)
					{
						// Bei der Übernahme über XML werden alle Spaltennamen UPPERCASE
						// Durch diese Funktion wird dies explizit gemacht, sodann kann in 
						// XML abgespeichert werden
						this.MakeAllColumnNamesUpperInvariant(dsArtikel);
					}
					
					base.DataSource  = dtbArtikel;
					dsArtikel.WriteXml(base.DataFileName, System.Data.XmlWriteMode.WriteSchema);
					#endregion 			

				} 
				catch 
				{
					throw;
				}
				finally 
				{
					Cursor.Current = currentCursor;
				}

			}
			else
			{
				// lt. XML
				#region Daten nicht aus der Datenbank, sondern aus XML-Datei auslesen
				// Datenverbindung für den "Live"-Betrieb

				if (File.Exists(DataFileName)) 
				{

					// ReadSchema restores the saved column types. If the file is missing, no data
					// source is set.
					DataSet ds = new DataSet();
					ds.ReadXml(DataFileName, System.Data.XmlReadMode.ReadSchema);
					
					base.DataSource        = ds.Tables["MAP_ARTIKEL"];

				}
					#endregion 			
			}
			#endregion 			
		}

		/// <summary>
		/// Keeps only parts that parse as integers, so "12, abc, 7" becomes "12, 7". If no part
		/// parses, the method returns "NULL", which makes IN (NULL) match no rows.
		/// </summary>
		private static string SanitizeIDs(string ids)
		{
			// Nur numerische IDs in die Abfrage übernehmen
			StringBuilder result = new StringBuilder();
			foreach (string part in ids.Split(','))
			{
				long value;
				if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				{
					if (result.Length > 0)
					{
						result.Append(", ");
					}
					result.Append(value.ToString(CultureInfo.InvariantCulture));
				}
			}
			return (result.Length > 0) ? result.ToString() : "NULL";
		}

		#endregion

		#region Default Generierter Quelltext
		/// <summary>
		/// Disposes the designer container before handing off to the base report's cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		
		/// <summary>
		/// Creates the detail, page header and page footer bands. Setup is bracketed by BeginInit
		/// and EndInit so that the band changes apply together.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();

			// 
			// PageFooter
			// 
			this.PageFooter.Height = 30;

			// 
			// PageHeader
			// 
			this.PageHeader.Height = 30;
			this.Bands.AddRange(new Band[] {
											   this.Detail,
											   this.PageHeader,
											   this.PageFooter});

			((System.ComponentModel.ISupportInitialize)this).EndInit();
		}
		#endregion
		#endregion
	}
}
