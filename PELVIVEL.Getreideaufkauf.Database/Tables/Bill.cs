/*
 * Reads and writes the tables for invoices, invoice positions, position price details and silos,
 * all through static methods that take the database Instance. Each select method builds its SQL
 * text, binds named parameters on an ISQLQuery, runs it and returns the DataTable with TableName
 * set to the database table. Each CreateWriter pairs Columns enum ordinals with column names for a
 * DataWriter, so the enum order has to stay in step with the select column order. The invoice
 * class picks one of two select texts by database type, and the silo lookup methods only return
 * SQL text for the caller to run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	/// <summary>
	/// Zugriffsklasse für die Rechnungs-Tabelle
	/// </summary>
	public class RECH
	{
		#region SQL-Statements

		/// <summary>
		/// Used on full SQL Server: correlated subqueries per invoice build the article list (FOR
		/// XML PATH joins the values, STUFF 1,2 cuts the leading ", "), the position count,
		/// quantity sum, storage list (STUFF 1,1 cuts the leading ","), net and VAT sums, and the
		/// latest journal date. The VAT rate is returned only when all positions share it; rates 7
		/// and 19 give MAX 19 and MIN 7, so the column is NULL.
		/// </summary>
		private static string SelectStatement =
			"SELECT RG_ID, RG_NR, RG_DATUM, MAP_RECH.KD_ID, " + KUNDE.KundenNameDisplayFormatSelect + ", MAP_KUNDE.KD_DELETED, " +
			" (STUFF((SELECT DISTINCT CAST(', ' + ART_NR + ' - ' +  ART_NAME AS VARCHAR(MAX)) FROM MAP_ARTIKEL INNER JOIN " +
			" MAP_WIEGESTR ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID INNER JOIN MAP_ABRECH ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID" +
			" FOR XML PATH ('')), 1, 2, '') ) AS ARTIKEL, " +
			" (SELECT COUNT(ABR_ID)  FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID), " +
			" (SELECT SUM(ABR_MENGE) FROM MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID), " +
			" (STUFF((SELECT DISTINCT CAST(',' + CONVERT(varchar(2), NVL(WS_LAGER,0)) AS VARCHAR(MAX)) FROM MAP_WIEGESTR INNER JOIN" +
			" MAP_ABRECH ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
			" FOR XML PATH ('')), 1, 1, '') ) AS WS_LAGER, " +
			" (SELECT SUM(ABR_NETTO)  FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID), " +
			" (SELECT SUM(ABR_UST)  FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID), " +
			" (SELECT CASE WHEN MAX(ABR_UST_SATZ) = MIN(ABR_UST_SATZ) THEN MAX(ABR_UST_SATZ) ELSE NULL END FROM  MAP_ABRECH WHERE MAP_ABRECH.RG_ID = MAP_RECH.RG_ID), " +
			" RG_KOPF, RG_FUSS, RG_STORNO_DT, RG_STORNO_NR, " +
			" (SELECT MAX(MAP_JOURNAL.JRN_DATUM) FROM  MAP_BUCH INNER JOIN MAP_JOURNAL ON MAP_BUCH.JRN_ID = MAP_JOURNAL.JRN_ID WHERE MAP_BUCH.RG_ID = MAP_RECH.RG_ID) " +
			"FROM (MAP_RECH  LEFT OUTER JOIN MAP_KUNDE ON MAP_RECH.KD_ID = MAP_KUNDE.KD_ID ) ";

		/// <summary>
		/// Used on SQL Server Compact, with the same column order as SelectStatement: grouped
		/// derived tables are left-joined per RG_ID instead of correlated subqueries. ARTIKEL and
		/// WS_LAGER are MIN values here, so one article and one storage show instead of a list.
		/// Invoices without positions still appear, with NULL aggregates.
		/// </summary>
		private static string SelectStatementCE =
			"SELECT MAP_RECH.RG_ID, RG_NR, RG_DATUM, MAP_RECH.KD_ID, " + KUNDE.KundenNameDisplayFormatSelect + ", MAP_KUNDE.KD_DELETED, " +
			" SUBQ_WS.ARTIKEL, SUBQ_ABR.ABR_CNT, SUBQ_ABR.ABR_MENGE, SUBQ_WS.WS_LAGER, SUBQ_ABR.ABR_NETTO ," +
			" SUBQ_ABR.ABR_UST, CASE WHEN SUBQ_ABR.MAX_UST_SATZ = SUBQ_ABR.MIN_UST_SATZ THEN MAX_UST_SATZ ELSE NULL END," +
			" RG_KOPF, RG_FUSS, RG_STORNO_DT, RG_STORNO_NR, " +
			" SUBQ_JRN.JRN_DATUM" +
			" FROM ((((MAP_RECH  LEFT OUTER JOIN MAP_KUNDE ON MAP_RECH.KD_ID = MAP_KUNDE.KD_ID ) " +
			" LEFT OUTER JOIN (SELECT MAP_ABRECH.RG_ID, COUNT(ABR_ID) AS ABR_CNT, SUM(ABR_MENGE) AS ABR_MENGE, SUM(ABR_NETTO) AS ABR_NETTO, SUM(ABR_UST) AS ABR_UST, MAX(ABR_UST_SATZ) AS MAX_UST_SATZ, MIN(ABR_UST_SATZ) AS MIN_UST_SATZ FROM MAP_ABRECH GROUP BY MAP_ABRECH.RG_ID) AS SUBQ_ABR ON  SUBQ_ABR.RG_ID = MAP_RECH.RG_ID ) " +
			" LEFT OUTER JOIN (SELECT MAP_BUCH.RG_ID, MAX(MAP_JOURNAL.JRN_DATUM) AS JRN_DATUM FROM  MAP_BUCH INNER JOIN MAP_JOURNAL ON MAP_BUCH.JRN_ID = MAP_JOURNAL.JRN_ID GROUP BY MAP_BUCH.RG_ID) AS SUBQ_JRN ON  SUBQ_JRN.RG_ID = MAP_RECH.RG_ID) " +
			" LEFT OUTER JOIN (SELECT MAP_ABRECH.RG_ID, MIN(WS_LAGER) AS WS_LAGER, MIN(ART_NR + ' - ' +  ART_NAME) AS ARTIKEL FROM MAP_WIEGESTR INNER JOIN MAP_ABRECH ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID GROUP BY MAP_ABRECH.RG_ID ) AS SUBQ_WS ON SUBQ_WS.RG_ID = MAP_RECH.RG_ID) ";

		/// <summary>
		/// Select and Search both start from this text and append WHERE and ORDER BY clauses to it.
		/// </summary>
		private static string GetSelectStatement(Instance dbInstance)
		{
			if (dbInstance.DbType == SQLDatabaseType.SqlServerCe)
				return SelectStatementCE;
			else
				return SelectStatement;
		}

		/// <summary>
		/// Ordinals follow the columns of both select texts; KD_NAME stands for the customer-name
		/// expression and ART_NAME for the ARTIKEL list.
		/// </summary>
		public enum Columns
		{
			RG_ID,
			RG_NR,
			RG_DATUM,
			KD_ID,
			KD_NAME,
			KD_DELETED,
			ART_NAME,
			ABR_CNT,
			ABR_MENGE,
			WS_LAGER,
			ABR_SUM_NETTO,
			ABR_SUM_UST,
			ABR_UST_SATZ,
			RG_KOPF,
			RG_FUSS,
			RG_STORNO_DT,
			RG_STORNO_NR,
			JRN_DATUM_MAX
		}
		#endregion

		#region Selektieren

		/// <summary>
		/// Passing DBNull as key skips the ID filter, so the cancellation and fiscal-year filters
		/// apply.
		/// </summary>
		public static DataTable Select(Instance dbInstance, bool all)
		{
			return Select(dbInstance, all, System.DBNull.Value);			
		}

		/// <summary>
		/// With a key, only the invoice with that RG_ID is read, and both all and the fiscal-year
		/// setting are ignored. Without a key, all=false hides cancelled invoices (RG_STORNO_DT
		/// set).
		/// </summary>
		public static DataTable Select(Instance dbInstance, bool all, object key)
		{
			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = GetSelectStatement(dbInstance);
	
			if (key != null && key != DBNull.Value)
			{
				queryObj.SetParam("ID", key);
				statement += " WHERE MAP_RECH.RG_ID = :ID ";
			}
			else
			{
				if (!all)
				{
					statement += " WHERE RG_STORNO_DT IS NULL ";
				}
				// The fiscal-year range is used only when a year is set and the instance is set to
				// show that year alone.
				if (dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr)
				{
					queryObj.SetParam("GJAHR_START", dbInstance.GJahrStart);
					queryObj.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);
					// The WHERE keyword exists only if the cancellation filter was added, which
					// happens exactly when all is false. With all=false the text reads "WHERE
					// RG_STORNO_DT IS NULL AND (RG_DATUM >= ...)", with all=true "WHERE (RG_DATUM
					// >= ...)".
					statement += all ? " WHERE " : " AND ";
					statement += " (RG_DATUM >= :GJAHR_START AND RG_DATUM <= :GJAHR_ENDE) ";
				}
			}
			statement += " ORDER BY MAP_RECH.RG_NR ";

			// The wait cursor is shown only while the command runs and is reset right after it.
			queryObj.WaitCursor = Cursors.WaitCursor;
			queryObj.ExecuteCommand(statement, SQLQueryType.SQLSelect, false, false);
			queryObj.WaitCursor = null;
		
			DataTable output = queryObj.GetTable();
			// The name matches the table that CreateWriter writes to.
			output.TableName = "MAP_RECH";
			return output;
		}

		/// <summary>
		/// A null or empty pattern falls back to Select(dbInstance, all). Otherwise the pattern is
		/// bound unchanged into each LIKE, so any wildcards must already be in it.
		/// </summary>
		public static DataTable Search(Instance dbInstance, bool all, string muster)
		{			 
			if (muster == null || muster == string.Empty)
				return Select(dbInstance,all);
			
			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = GetSelectStatement(dbInstance);

			DateTime von;
			DateTime bis;
			bool hilf;

			// A pattern that parses as a time span filters only on the invoice date between von
			// and bis, and every text field is left out.
			if(Compare.SearchPatternIsTimespan(muster, out von, out bis))
			{
				// passend zwischen Datum 
				queryObj.SetParam("DATUM_VON",von);
				queryObj.SetParam("DATUM_BIS",bis);
				statement += " WHERE (RG_DATUM >= :DATUM_VON AND RG_DATUM <= :DATUM_BIS) ";
			}
			else
			{
				// The same pattern is bound under one name per LIKE placeholder.
				queryObj.SetParam("RG_NR", muster);
				queryObj.SetParam("WS_NR", muster);
				queryObj.SetParam("KD_NR", muster);
				queryObj.SetParam("KD_NAME", muster);
				queryObj.SetParam("STORNO_NR", muster);
			
				statement += " WHERE ( ";
				statement += " MAP_RECH.RG_NR LIKE :RG_NR OR MAP_KUNDE.KD_NR LIKE :KD_NR OR MAP_KUNDE.KD_NAME LIKE :KD_NAME OR MAP_RECH.RG_STORNO_NR LIKE :STORNO_NR ";

				// Matches invoices that have a position whose weighing slip number fits the
				// pattern.
				statement += " OR MAP_RECH.RG_ID IN ( SELECT RG_ID FROM MAP_ABRECH INNER JOIN MAP_WIEGESTR ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID WHERE MAP_WIEGESTR.WS_NR LIKE :WS_NR) ";

				// Only patterns made of digits, '%' and '.' are also matched against the invoice
				// date, which style 104 renders as day.month.year; "12.%" finds invoices dated on
				// the 12th of any month.
				hilf = Compare.CheckAllowedChars(muster,"0123456789%.");
				if(hilf)
				{
					queryObj.SetParam("DATUM",muster);
					statement += " OR CONVERT( NVARCHAR, RG_DATUM, 104) LIKE :DATUM ";
				}
				statement += " ) ";
			}
			// Both branches above have opened a WHERE clause, so these filters always join with
			// AND.
			if (!all)
			{
				statement += " AND RG_STORNO_DT IS NULL ";
			}
			if (dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr)
			{
				queryObj.SetParam("GJAHR_START", dbInstance.GJahrStart);
				queryObj.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);
				statement += " AND (RG_DATUM >= :GJAHR_START AND RG_DATUM <= :GJAHR_ENDE) ";
			}
			statement += " ORDER BY MAP_RECH.RG_NR ";

			queryObj.WaitCursor = Cursors.WaitCursor;
			queryObj.ExecuteCommand(statement,SQLQueryType.SQLSelect, false,false);
			queryObj.WaitCursor = null;
		
			DataTable output = queryObj.GetTable();
			output.TableName = "MAP_RECH";
			return output;
		}
		#endregion

		#region DataWriter

		/// <summary>
		/// RG_ID is a generated key. The customer name, article list and aggregate columns from the
		/// select are not mapped, so they are never written.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter writer = new DataWriter(dbInstance.CreateQuery(), "MAP_RECH");
			writer.AddField((int)Columns.RG_ID,     "RG_ID",	        DataWriter.FieldType.KeyGen);
			writer.AddField((int)Columns.RG_NR,     "RG_NR",			DataWriter.FieldType.Value);
			writer.AddField((int)Columns.RG_DATUM,  "RG_DATUM",			DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ID,     "KD_ID",			DataWriter.FieldType.Value);
			writer.AddField((int)Columns.RG_KOPF,   "RG_KOPF",		    DataWriter.FieldType.Value);
			writer.AddField((int)Columns.RG_FUSS,   "RG_FUSS",		    DataWriter.FieldType.Value);
			writer.AddField((int)Columns.RG_STORNO_DT, "RG_STORNO_DT",  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.RG_STORNO_NR, "RG_STORNO_NR",  DataWriter.FieldType.Value);
			
			return writer;
		}
		#endregion

		#region Nummernvergabe

		/// <summary>
		/// Builds the next invoice number for the fiscal year that dt falls into and advances that
		/// year's counter by one. The format gets a date made of the fiscal year with dt's month
		/// and day, where the day is clamped to the month's length. For example, day 29 of February
		/// in a fiscal year that is not a leap year becomes day 28, so the DateTime constructor
		/// does not throw.
		/// </summary>
		public static string NextNr(Instance dbInstance, DateTime dt)
		{
			ISQLQuery queryObj = dbInstance.CreateQuery();
			CFG config = new CFG(dbInstance);
			int year = dbInstance.GetGJahrForDate(dt);
			int nr   = config.RG_NR_GetNextValue(year);
			// Format argument 0 is the built date and argument 1 is the counter value.
			string nummer =  string.Format(config.RG_NR_FORMAT, new DateTime(year,dt.Month,Math.Min(dt.Day, DateTime.DaysInMonth(year, dt.Month))), nr); 
			// The counter is stored only after the number has been formatted, as nr+1.
			config.RG_NR_SetNextValue(year, nr+1);
			return nummer;
		}


		#endregion
	}

	/// <summary>
	/// Zugriffsklasse für die Rechnungsposition-Tabelle
	/// </summary>
	public class ABRECH
	{
		#region SQL-Statements

		/// <summary>
		/// Each position is left-joined to its invoice, customer, weighing slip and article, so
		/// positions with missing references still appear with NULL columns. Article number and
		/// name are joined into one column.
		/// </summary>
		private static string SelectStatement =
			"SELECT MAP_ABRECH.RG_ID, MAP_RECH.RG_NR, MAP_RECH.RG_DATUM, MAP_RECH.KD_ID, " + KUNDE.KundenNameDisplayFormatSelect + ", MAP_KUNDE.KD_DELETED, " +
			"ABR_ID, MAP_ABRECH.ABR_RG_POS, MAP_ABRECH.WS_ID, MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME, MAP_ARTIKEL.ART_DELETED,  " +
			"ABR_ART_PREIS,  ABR_ART_ME, ABR_MENGE, MAP_WIEGESTR.WS_LAGER, " +
			"ABR_HL_PREIS,  ABR_QT_PREIS, ABR_SONST_PREIS,  ABR_END_PREIS,  ABR_BETRAG_WARE,  ABR_BETRAG_RETOUR, " +
			"ABR_BETRAG_TR,  ABR_BETRAG_AS, ABR_BETRAG_SONST, ABR_NETTO, ABR_UST, ABR_UST_SATZ, " +
			"ABR_DATUM, ABR_STORNO, ABR_TXT_1, ABR_TXT_2, ABR_MENGE_S1, ABR_MENGE_S2 FROM ((((MAP_ABRECH " +
			"LEFT OUTER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID ) " +
			"LEFT OUTER JOIN MAP_KUNDE ON MAP_RECH.KD_ID = MAP_KUNDE.KD_ID ) " +
			"LEFT OUTER JOIN MAP_WIEGESTR ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID ) " +
			"LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID ) ";

		/// <summary>
		/// Ordinals follow the select columns; ART_NAME holds the combined "number - name" value.
		/// </summary>
		public enum Columns
		{
			RG_ID,
			RG_NR,
			RG_DATUM,
			KD_ID,
			KD_NAME,
			KD_DELETED,
			ABR_ID,
			ABR_RG_POS,
			WS_ID,
			WS_NR,
			ART_ID,
			ART_NAME,
			ART_DELETED,
			ABR_ART_PREIS,
			ABR_ART_ME,
			ABR_MENGE,
			WS_LAGER,
			ABR_HL_PREIS,
			ABR_QT_PREIS,
			ABR_SONST_PREIS,
			ABR_END_PREIS,
			ABR_BETRAG_WARE,
			ABR_BETRAG_RETOUR,
			ABR_BETRAG_TR,
			ABR_BETRAG_AS,
			ABR_BETRAG_SONST,
			ABR_NETTO,
			ABR_UST,
			ABR_UST_SATZ,
			ABR_DATUM,
			ABR_STORNO,
			ABR_TXT_1,
			ABR_TXT_2,
			ABR_MENGE_S1,
			ABR_MENGE_S2
		}
		#endregion

		#region Selektieren

		public static DataTable Select(Instance dbInstance)
		{
			return Select(dbInstance, System.DBNull.Value);			
		}

		/// <summary>
		/// The key is an ABR_ID; without a key all positions are returned, sorted by invoice number
		/// and then position.
		/// </summary>
		public static DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = SelectStatement;

			
			if (key != null && key != DBNull.Value)
			{
				queryObj.SetParam("ID", key);
				statement += " WHERE ABR_ID = :ID ";
			}
			statement += " ORDER BY MAP_RECH.RG_NR,MAP_ABRECH.ABR_RG_POS ";

			queryObj.WaitCursor = Cursors.WaitCursor;
			queryObj.ExecuteCommand(statement, SQLQueryType.SQLSelect, false, false);
			queryObj.WaitCursor = null;
			

			DataTable output = queryObj.GetTable();
			output.TableName = "MAP_ABRECH";
			return output;
		}

		/// <summary>
		/// The key here is the invoice RG_ID, so the result holds every position of that invoice in
		/// position order. Without a key all positions are returned.
		/// </summary>
		public static DataTable SelectRechnungPos(Instance dbInstance, object key)
		{
			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = SelectStatement;

			
			if (key != null && key != DBNull.Value)
			{
				queryObj.SetParam("ID", key);
				statement += " WHERE MAP_ABRECH.RG_ID = :ID ";
			}
			statement += " ORDER BY MAP_RECH.RG_NR, MAP_ABRECH.ABR_RG_POS ";

			queryObj.WaitCursor = Cursors.WaitCursor;
			queryObj.ExecuteCommand(statement, SQLQueryType.SQLSelect, false, false);
			queryObj.WaitCursor = null;
			

			DataTable output = queryObj.GetTable();
			output.TableName = "MAP_ABRECH";
			return output;
		}
		#endregion

		#region Suchen

		/// <summary>
		/// Unlike the invoice search, this one has no cancellation or fiscal-year filter. The
		/// pattern is matched by LIKE against invoice, weighing slip, customer and article fields.
		/// </summary>
		public static DataTable Search(Instance dbInstance, string muster)
		{
			if (muster == null || muster == string.Empty)
				return Select(dbInstance);

			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = SelectStatement;

			queryObj.SetParam("RG_NR", muster);
			queryObj.SetParam("WS_NR", muster);
			queryObj.SetParam("KD_NR", muster);
			queryObj.SetParam("KD_NAME", muster);
			queryObj.SetParam("ART_NR", muster);
			queryObj.SetParam("ART_NAME", muster);

			statement += " WHERE MAP_RECH.RG_NR LIKE :RG_NR OR MAP_WIEGESTR.WS_NR LIKE :WS_NR OR MAP_KUNDE.KD_NR LIKE :KD_NR OR  MAP_KUNDE.KD_NAME LIKE :KD_NAME OR MAP_ARTIKEL.ART_NR LIKE :ART_NR OR  MAP_ARTIKEL.ART_NAME LIKE :ART_NAME ";
			statement += " ORDER BY MAP_RECH.RG_NR,MAP_ABRECH.ABR_RG_POS ";

			queryObj.WaitCursor = Cursors.WaitCursor;
			queryObj.ExecuteCommand(statement, SQLQueryType.SQLSelect, false,false);
			queryObj.WaitCursor = null;

			DataTable output = queryObj.GetTable();
			output.TableName = "MAP_ABRECH";
			return output;
		}
		#endregion

		#region DataWriter

		/// <summary>
		/// ABR_ID is generated. The joined invoice, customer, weighing slip and article columns are
		/// not mapped and are only read.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter writer = new DataWriter(dbInstance.CreateQuery(), "MAP_ABRECH");
			writer.AddField((int)Columns.ABR_ID,		"ABR_ID",			DataWriter.FieldType.KeyGen);
			writer.AddField((int)Columns.RG_ID,			"RG_ID",			DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_RG_POS,	"ABR_RG_POS",		DataWriter.FieldType.Value);
			writer.AddField((int)Columns.WS_ID,			"WS_ID",			DataWriter.FieldType.Value);
			
			writer.AddField((int)Columns.ABR_ART_PREIS,	"ABR_ART_PREIS",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_ART_ME,	"ABR_ART_ME",		DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_MENGE,		"ABR_MENGE",		DataWriter.FieldType.Value);

			writer.AddField((int)Columns.ABR_HL_PREIS,	 "ABR_HL_PREIS",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_QT_PREIS,	 "ABR_QT_PREIS",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_SONST_PREIS,"ABR_SONST_PREIS",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_END_PREIS,	 "ABR_END_PREIS",	  DataWriter.FieldType.Value);

			writer.AddField((int)Columns.ABR_BETRAG_WARE,  "ABR_BETRAG_WARE",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_BETRAG_RETOUR,"ABR_BETRAG_RETOUR",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_BETRAG_TR,    "ABR_BETRAG_TR",	      DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_BETRAG_AS,	   "ABR_BETRAG_AS",	      DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_BETRAG_SONST, "ABR_BETRAG_SONST",	  DataWriter.FieldType.Value);

			writer.AddField((int)Columns.ABR_NETTO,	  "ABR_NETTO",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_UST,	  "ABR_UST",	  DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_UST_SATZ,"ABR_UST_SATZ", DataWriter.FieldType.Value);

			writer.AddField((int)Columns.ABR_DATUM, "ABR_DATUM",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_STORNO,	"ABR_STORNO",	DataWriter.FieldType.Value);

			writer.AddField((int)Columns.ABR_TXT_1,	"ABR_TXT_1",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_TXT_2,	"ABR_TXT_2",	DataWriter.FieldType.Value);

			writer.AddField((int)Columns.ABR_MENGE_S1,	"ABR_MENGE_S1",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_MENGE_S2,	"ABR_MENGE_S2",	DataWriter.FieldType.Value);
			
			return writer;
		}
		#endregion

	}

	/// <summary>
	/// Zugriffsklasse für die ABRECH_POS-Tabelle
	/// </summary>
	public class ABRECH_POS
	{
		#region SQL-Statements

		/// <summary>
		/// Ordinals follow the column list of the select in Select below.
		/// </summary>
		public enum Columns
		{
			ABR_ID,
			ABR_POS_ID,
			ABR_POS_CODE,
			ABR_POS_TEXT,
			ABR_POS_PREIS,
			ABR_POS_BETRAG
		}
		#endregion

		#region Selektieren

		/// <summary>
		/// Without a key all rows come back, sorted by ABR_ID and then ABR_POS_ID. Unlike the other
		/// selects, no wait cursor is set.
		/// </summary>
		public static DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = "SELECT ABR_ID, ABR_POS_ID, ABR_POS_CODE, ABR_POS_TEXT, ABR_POS_PREIS, ABR_POS_BETRAG FROM MAP_ABRECH_POS ";
	
			if (key != null && key != DBNull.Value)
			{
				queryObj.SetParam("ID", key);
				statement += " WHERE ABR_ID = :ID ";
			}
			statement += " ORDER BY ABR_ID,ABR_POS_ID ";

			queryObj.ExecuteCommand(statement, SQLQueryType.SQLSelect, false, false);

			DataTable output = queryObj.GetTable();
			output.TableName = "MAP_ABRECH_POS";
			return output;
		}

		#endregion

		#region DataWriter

		/// <summary>
		/// The two key fields use Key rather than KeyGen, so the caller has to supply both ABR_ID
		/// and ABR_POS_ID for each row.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter writer = new DataWriter(dbInstance.CreateQuery(), "MAP_ABRECH_POS");
			writer.AddField((int)Columns.ABR_ID,		     "ABR_ID",			DataWriter.FieldType.Key);
			writer.AddField((int)Columns.ABR_POS_ID,	     "ABR_POS_ID",		DataWriter.FieldType.Key);
			writer.AddField((int)Columns.ABR_POS_CODE,	     "ABR_POS_CODE",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_POS_TEXT,	     "ABR_POS_TEXT",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_POS_PREIS,	     "ABR_POS_PREIS",	DataWriter.FieldType.Value);
			writer.AddField((int)Columns.ABR_POS_BETRAG,     "ABR_POS_BETRAG",	DataWriter.FieldType.Value);			
			return writer;
		}
		#endregion

	}


	/// <summary>
	/// Zugriffsklasse für die Silo-Tabelle
	/// </summary>
	public class SILO
	{
		#region SQL-Statements

		/// <summary>
		/// A missing SILO_TYP is read as 0.
		/// </summary>
		private static string SelectStatement =
			"SELECT SILO_ID, SILO_NAME, SILO_KAP, NVL(SILO_TYP,0), SILO_DELETED FROM MAP_SILO ";

		public enum Columns
		{
			SILO_ID,
			SILO_NAME,
			SILO_KAP,
			SILO_TYP,
			SILO_DELETED
		}
		#endregion

		#region Selektieren

		public static DataTable Select(Instance dbInstance)
		{
			return Select(dbInstance, System.DBNull.Value);			
		}

		/// <summary>
		/// With a key, the silo is read directly, deleted or not. Without a key, only silos that
		/// are not deleted are returned, taken from the instance's cached query table for this
		/// statement text instead of a fresh query.
		/// </summary>
		public static DataTable Select(Instance dbInstance, object key)
		{
			DataTable output = null;

			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = SelectStatement;

	
			if (key != null && key != DBNull.Value)
			{
				queryObj.SetParam("ID", key);
				statement += " WHERE SILO_ID = :ID ";
			}
			else
			{
				statement += " WHERE SILO_DELETED = 0 ";
			}
			statement += " ORDER BY SILO_NAME";

			// Repeats the key test above so that keyed reads bypass the cache.
			if (key != null && key != DBNull.Value)
			{
				queryObj.WaitCursor = Cursors.WaitCursor;
				queryObj.ExecuteCommand(statement, SQLQueryType.SQLSelect, false, false);
				queryObj.WaitCursor = null;

				output = queryObj.GetTable();
			}
			else
				output = dbInstance.GetCachedQueryTable(statement,false);

			output.TableName = "MAP_SILO";
			return output;
		}
		

		/// <summary>
		/// deleted=true also matches deleted silos. An empty pattern falls back to Select, which
		/// returns only silos that are not deleted, whatever deleted says.
		/// </summary>
		public static DataTable Search(Instance dbInstance, string muster, bool deleted)
		{			  
			if (muster == null || muster == string.Empty)
				return Select(dbInstance);
	
			ISQLQuery  queryObj = dbInstance.CreateQuery();
			string statement = SelectStatement;

			queryObj.SetParam("SILO_NAME", muster);

			statement += " WHERE ";
			if (!deleted)
			{
				statement += " SILO_DELETED = 0 AND ";
			}
			statement += 		" (SILO_NAME LIKE :SILO_NAME) ";
			statement += " ORDER BY SILO_NAME";

			queryObj.WaitCursor = Cursors.WaitCursor;
			queryObj.ExecuteCommand(statement,SQLQueryType.SQLSelect, false,false);
			queryObj.WaitCursor = null;
		
			DataTable output = queryObj.GetTable();
			output.TableName = "MAP_SILO";
			return output;
		}
		#endregion

		#region DataWriter

		/// <summary>
		/// SILO_ID is generated on write.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter writer = new DataWriter(dbInstance.CreateQuery(), "MAP_SILO");
			writer.AddField((int)Columns.SILO_ID,		"SILO_ID",			DataWriter.FieldType.KeyGen);
			writer.AddField((int)Columns.SILO_NAME,		"SILO_NAME",		DataWriter.FieldType.Value);
			writer.AddField((int)Columns.SILO_KAP,		"SILO_KAP",			DataWriter.FieldType.Value);
			writer.AddField((int)Columns.SILO_TYP,		"SILO_TYP",			DataWriter.FieldType.Value);
			writer.AddField((int)Columns.SILO_DELETED,	"SILO_DELETED",		DataWriter.FieldType.Value);
			return writer;
		}
		#endregion

		#region Lookups
		/// <summary>
		/// Returns SQL text for a lookup list and does not run it. It lists silos that are not
		/// deleted, and openChargeOnly narrows them to silos with a charge that has no CHARGE_ENDE.
		/// </summary>
		public static string LookUpStatement(object value, bool openChargeOnly)
		{
			string statement =	"SELECT SILO_ID, SILO_NAME FROM MAP_SILO WHERE (SILO_DELETED = 0";

			if (openChargeOnly)
				statement += " AND SILO_ID IN (SELECT SILO_ID FROM MAP_CHARGE WHERE CHARGE_ENDE IS NULL) ) ";			
			else
				statement += ") ";
			
			// The current value's silo is added with OR after the closing parenthesis, so it stays
			// in the list even when it is deleted or has no open charge. The value is parsed to a
			// long first, so only its number enters the text; "17" adds " OR SILO_ID = 17", and a
			// value that does not parse adds nothing.
			long siloId;
			if (value != null && value != DBNull.Value && long.TryParse(value.ToString(), out siloId))
				statement += " OR SILO_ID = " + siloId.ToString();
			statement += " ORDER BY SILO_NAME";
			return statement;
		}
		/// <summary>
		/// Same structure as LookUpStatement, limited to SILO_TYP 0 or 3; the OR clause for the
		/// current value ignores the type.
		/// </summary>
		public static string LookUpStatementSonst(object value, bool openChargeOnly)
		{
			string statement =	"SELECT SILO_ID, SILO_NAME FROM MAP_SILO WHERE (SILO_TYP IN (0,3) AND SILO_DELETED = 0";

			if (openChargeOnly)
				statement += " AND SILO_ID IN (SELECT SILO_ID FROM MAP_CHARGE WHERE CHARGE_ENDE IS NULL) ) ";			
			else
				statement += ") ";
			
			long siloId;
			if (value != null && value != DBNull.Value && long.TryParse(value.ToString(), out siloId))
				statement += " OR SILO_ID = " + siloId.ToString();
			statement += " ORDER BY SILO_NAME";
			return statement;
		}
		/// <summary>
		/// Same structure as LookUpStatement, limited to SILO_TYP 0 or 2; the current value's silo
		/// is added regardless of type.
		/// </summary>
		public static string LookUpStatementMehl(object value, bool openChargeOnly)
		{
			string statement =	"SELECT SILO_ID, SILO_NAME FROM MAP_SILO WHERE (SILO_TYP IN (0,2) AND SILO_DELETED = 0";

			if (openChargeOnly)
				statement += " AND SILO_ID IN (SELECT SILO_ID FROM MAP_CHARGE WHERE CHARGE_ENDE IS NULL) ) ";			
			else
				statement += ") ";
			
			long siloId;
			if (value != null && value != DBNull.Value && long.TryParse(value.ToString(), out siloId))
				statement += " OR SILO_ID = " + siloId.ToString();
			statement += " ORDER BY SILO_NAME";
			return statement;
		}
		/// <summary>
		/// Same structure as LookUpStatement, limited to SILO_TYP 0 or 1. Type 0 appears in all
		/// three typed variants, so such silos show in each of their lists.
		/// </summary>
		public static string LookUpStatementKorn(object value, bool openChargeOnly)
		{
			string statement =	"SELECT SILO_ID, SILO_NAME FROM MAP_SILO WHERE (SILO_TYP IN (0,1) AND SILO_DELETED = 0";

			if (openChargeOnly)
				statement += " AND SILO_ID IN (SELECT SILO_ID FROM MAP_CHARGE WHERE CHARGE_ENDE IS NULL) ) ";			
			else
				statement += ") ";
			
			long siloId;
			if (value != null && value != DBNull.Value && long.TryParse(value.ToString(), out siloId))
				statement += " OR SILO_ID = " + siloId.ToString();
			statement += " ORDER BY SILO_NAME";
			return statement;
		}
		#endregion
	}
}
