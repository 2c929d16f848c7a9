/*
 * Loads delivery weighing records (MAP_WIEGESTR) with customer and article details and an invoice
 * count, and checks, prepares and blocks them for deletion or billing. Every read method takes a
 * dialect-specific base SELECT from GetSelectStatement, appends WHERE clauses and bound
 * parameters, sorts, and names the resulting DataTable "MAP_WIEGESTR". Callers must index the
 * returned columns through the Columns enum, and CreateWriter binds the same enum positions for
 * writing. CanDeleteWS and PrepareDeleteWS share one caller-supplied query object, so its
 * parameters carry over between the statements they run.
 */
using System;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class WIEGESTR
	{
		/// <summary>
		/// RECH_ANZ is the number of distinct invoices that are not cancelled and have an invoice
		/// number, computed per row by a correlated subquery. WS_GW_NETTO2 is net weight minus
		/// returns, with a NULL return taken as 0: netto 1000 and retour 200 give 800, and retour
		/// NULL gives 1000.
		/// </summary>
		private static string SelectStatement = 
			"SELECT MAP_WIEGESTR.WS_ID, WG_ID, WS_NR, WS_EA, MAP_WIEGESTR.KD_ID, " + KUNDE.KundenNameDisplayFormatSelect + 
			", MAP_KUNDE.KD_ABR_SPERR, MAP_KUNDE.KD_DELETED, MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME, MAP_ARTIKEL.ART_ABR_SPERR, MAP_ARTIKEL.ART_DELETED, WS_ART_PREIS, WS_ART_ME, WS_LAGER, WS_DATUM, WS_GW_WAAGE, WS_GW_ABFALL, WS_GW_BRUTTO, WS_GW_BESATZ, WS_GW_FEUCHTE, WS_GW_NETTO, WS_GW_RETOUR, WS_GW_NETTO - NVL(WS_GW_RETOUR,0) AS WS_GW_NETTO2, WS_FT_ID, WS_FT_WERT, WS_FT_AB, WS_FT_TR, WS_FT_TR_FAKTOR, WS_AS_ID, WS_AS_WERT, WS_AS_AB, WS_HL_ID, WS_HL_WERT, WS_HL_AB, "+
			"WS_TXT_1, WS_TXT_2, WS_UPDATE, " +
			"(SELECT COUNT(DISTINCT MAP_RECH.RG_ID) FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID AND RG_STORNO_DT IS NULL AND NOT MAP_RECH.RG_NR IS NULL) AS RECH_ANZ, WS_ABR_SPERR " +
			"FROM (( MAP_WIEGESTR LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID ) LEFT OUTER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID ) ";

		/// <summary>
		/// Returns the same column list as SelectStatement, with " [BNR x] " appended to the
		/// customer name when KD_LIEFNR is set. RECH_ANZ comes from a grouped derived table joined
		/// with LEFT OUTER JOIN, so a delivery without invoices gets NULL here instead of 0.
		/// </summary>
		private static string SelectStatementCE =
			"SELECT MAP_WIEGESTR.WS_ID, WG_ID, WS_NR, WS_EA, MAP_WIEGESTR.KD_ID, " + KUNDE.KundenNameDisplayFormatSelect + 
			" + CASE WHEN NVL(MAP_KUNDE.KD_LIEFNR, '') = ''  THEN ''  ELSE ' [BNR ' + MAP_KUNDE.KD_LIEFNR + '] ' END " + 
			", MAP_KUNDE.KD_ABR_SPERR, MAP_KUNDE.KD_DELETED, MAP_WIEGESTR.ART_ID, MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME, MAP_ARTIKEL.ART_ABR_SPERR, MAP_ARTIKEL.ART_DELETED, WS_ART_PREIS, WS_ART_ME, WS_LAGER, WS_DATUM, WS_GW_WAAGE, WS_GW_ABFALL, WS_GW_BRUTTO, WS_GW_BESATZ, WS_GW_FEUCHTE, WS_GW_NETTO, WS_GW_RETOUR, WS_GW_NETTO - NVL(WS_GW_RETOUR,0) AS WS_GW_NETTO2, WS_FT_ID, WS_FT_WERT, WS_FT_AB, WS_FT_TR, WS_FT_TR_FAKTOR, WS_AS_ID, WS_AS_WERT, WS_AS_AB, WS_HL_ID, WS_HL_WERT, WS_HL_AB, " +
			"WS_TXT_1, WS_TXT_2, WS_UPDATE, " +
			"SUBQ_ABR.RECH_ANZ, WS_ABR_SPERR " +
			"FROM ((( MAP_WIEGESTR LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID ) LEFT OUTER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID ) " +
			"LEFT OUTER JOIN (SELECT MAP_ABRECH.WS_ID, COUNT(MAP_RECH.RG_ID) AS RECH_ANZ " +
			"FROM MAP_ABRECH INNER JOIN MAP_RECH " +
			"ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
			" WHERE RG_STORNO_DT IS NULL AND NOT MAP_RECH.RG_NR IS NULL " +
			"GROUP BY MAP_ABRECH.WS_ID) AS SUBQ_ABR " +
			"ON SUBQ_ABR.WS_ID = MAP_WIEGESTR.WS_ID) ";

		private static string GetSelectStatement(Instance dbInstance) 
		{
			if (dbInstance.DbType == SQLDatabaseType.SqlServerCe)
				return SelectStatementCE;
			return SelectStatement;
		}

		/// <summary>
		/// Member order follows the SELECT list, so each value is the column position in the tables
		/// the select methods return. Adding or moving a column in either statement requires the
		/// same change here.
		/// </summary>
		public enum Columns
		{
			WS_ID,
			WG_ID,
			WS_NR,
			WS_EA,
			KD_ID,
			KD_NAME,
			KD_ABR_SPERR,
			KD_DELETED,
			ART_ID,
			ART_NAME,
			ART_ABR_SPERR,
			ART_DELETED,
			WS_ART_PREIS,
			WS_ART_ME,
			WS_LAGER,
			WS_DATUM,
			WS_GW_WAAGE,
			WS_GW_ABFALL,
			WS_GW_BRUTTO,
			WS_GW_BESATZ,
			WS_GW_FEUCHTE,
			WS_GW_NETTO,
			WS_GW_RETOUR,
			WS_GW_NETTO2,
			WS_FT_ID,
			WS_FT_WERT,
			WS_FT_AB,
			WS_FT_TR,
			WS_FT_TR_FAKTOR,
			WS_AS_ID,
			WS_AS_WERT,
			WS_AS_AB,
			WS_HL_ID,
			WS_HL_WERT,
			WS_HL_AB,
			WS_TXT_1,
			WS_TXT_2,
			WS_UPDATE,
			RECH_ANZ,
			WS_ABR_SPERR
		}

		public static DataTable Select(Instance dbInstance, bool all)
		{
			return Select(dbInstance, all, DBNull.Value);
		}

		/// <summary>
		/// A non-null, non-DBNull key returns only that delivery and ignores both the all flag and
		/// the business-year filter. Without a key, all=false keeps only rows with WS_ABR_SPERR =
		/// 0, and the year range applies when a business year is set and the display is limited to
		/// it.
		/// </summary>
		public static DataTable Select(Instance dbInstance, bool all, object key)
		{
			ISQLQuery qry = dbInstance.CreateQuery();

			string selStmt = GetSelectStatement(dbInstance);

			if (key != null && key != DBNull.Value)
			{
				qry.SetParam("ID", key);
				selStmt += " WHERE MAP_WIEGESTR.WS_ID = :ID ";
			}
			else
			{
				if (!all)
				{
					selStmt += " WHERE MAP_WIEGESTR.WS_ABR_SPERR = 0 ";
				}
				if (dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr == true)
				{
					qry.SetParam("GJAHR_START", dbInstance.GJahrStart);
					qry.SetParam("GJAHR_ENDE",  dbInstance.GJahrEnde);
					// The keyword depends on whether the blocking clause was added above: with
					// all=true no WHERE exists yet, otherwise this clause is joined with AND.
					selStmt += (all == true ? " WHERE " : " AND ") + " (MAP_WIEGESTR.WS_DATUM >= :GJAHR_START AND MAP_WIEGESTR.WS_DATUM <= :GJAHR_ENDE) ";
				}
			}
			selStmt += " ORDER BY MAP_WIEGESTR.WS_ID DESC, MAP_WIEGESTR.WS_NR DESC ";
			qry.WaitCursor = Cursors.WaitCursor;
			qry.ExecuteCommand(selStmt, SQLQueryType.SQLSelect, false, false);
			qry.WaitCursor = null;
				
			DataTable result = qry.GetTable();
			result.TableName = "MAP_WIEGESTR";
			return result;
		}

		/// <summary>
		/// A null or empty pattern falls back to Select. Any other pattern is matched either as a
		/// time span against WS_DATUM or as a LIKE pattern against several fields. The pattern is
		/// passed on unchanged, so wildcards such as "%Mais%" must be part of it.
		/// </summary>
		public static DataTable Search(Instance dbInstance, bool all, string muster)
		{
			if (muster == null || muster == string.Empty)
			{
				return Select(dbInstance, all);
			}

			ISQLQuery qry = dbInstance.CreateQuery();
			string selStmt = GetSelectStatement(dbInstance);

			DateTime von, bis;
			if (Compare.SearchPatternIsTimespan(muster, out von, out bis))
			{
				qry.SetParam("DATUM_VON", von);
				qry.SetParam("DATUM_BIS", bis);
				selStmt += " WHERE (MAP_WIEGESTR.WS_DATUM >= :DATUM_VON AND MAP_WIEGESTR.WS_DATUM <= :DATUM_BIS) ";
			}
			else 
			{
				// The same pattern is bound to every LIKE parameter. It is matched against the
				// delivery number, customer number and name, article number and name, invoice
				// numbers from MAP_ABRECH and batch numbers from MAP_CHARGE.
				qry.SetParam("WS_NR"  , muster);
				qry.SetParam("KD_NR"  , muster);
				qry.SetParam("KD_NAME", muster);
				qry.SetParam("ART_NR" , muster);
				qry.SetParam("ART_NAME" , muster);
				qry.SetParam("RG_NR"  , muster);
				qry.SetParam("CH_NR"  , muster);

				selStmt += " WHERE ( ";
				selStmt += " WS_NR LIKE :WS_NR OR MAP_KUNDE.KD_NR LIKE :KD_NR OR MAP_KUNDE.KD_NAME LIKE :KD_NAME OR MAP_ARTIKEL.ART_NR LIKE :ART_NR OR MAP_ARTIKEL.ART_NAME LIKE :ART_NAME ";
				selStmt += " OR MAP_WIEGESTR.WS_ID IN ( SELECT WS_ID FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE MAP_RECH.RG_NR LIKE :RG_NR) ";
				selStmt += " OR MAP_WIEGESTR.WS_ID IN ( SELECT HKFT_WS_ID FROM MAP_CHARGE_POS INNER JOIN MAP_CHARGE ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID WHERE MAP_CHARGE.CHARGE_NR LIKE :CH_NR) ";

				// Only patterns made of digits, '%' and '.' are also compared with the date
				// rendered in SQL Server style 104 (dd.mm.yyyy), so "12.03.%" matches every
				// delivery dated 12 March.
				bool tagDatum = Compare.CheckAllowedChars(muster, "0123456789%.");

				if (tagDatum)
				{
					qry.SetParam("DATUM"  , muster );
					selStmt += " OR CONVERT( NVARCHAR, WS_DATUM, 104) LIKE :DATUM ";
				}

				selStmt += " ) ";
			}

			// Both branches above have already opened a WHERE clause, so these filters are always
			// joined with AND.
			if (!all)
			{
				selStmt += " AND MAP_WIEGESTR.WS_ABR_SPERR = 0 ";
			}
			if (dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr == true)
			{
				qry.SetParam("GJAHR_START", dbInstance.GJahrStart);
				qry.SetParam("GJAHR_ENDE",  dbInstance.GJahrEnde);
				selStmt += " AND (MAP_WIEGESTR.WS_DATUM >= :GJAHR_START AND MAP_WIEGESTR.WS_DATUM <= :GJAHR_ENDE) ";
			}

			selStmt += " ORDER BY MAP_WIEGESTR.WS_ID DESC, MAP_WIEGESTR.WS_NR DESC ";
			qry.WaitCursor = Cursors.WaitCursor;
			qry.ExecuteCommand(selStmt, SQLQueryType.SQLSelect, false, false);
			qry.WaitCursor = null;

			DataTable result = qry.GetTable();
			result.TableName = "MAP_WIEGESTR";
			return result;
		}

		/// <summary>
		/// Start and end bounds are always applied. Each remaining filter is added only when set: a
		/// null or DBNull article or customer and an ea or lager of 0 mean no filter. Unlike Select
		/// and Search, rows are sorted ascending by number.
		/// </summary>
		public static DataTable SelectRange(Instance dbInstance, object start, object ende, object artikel, object kunde, bool mitAbrechnung, bool ohneAbrechnung, int ea, int lager)
		{
			ISQLQuery qry = dbInstance.CreateQuery();
			string selStmt = GetSelectStatement(dbInstance);

			selStmt += " WHERE ";
			qry.SetParam("DATUM_VON", start);
			qry.SetParam("DATUM_BIS", ende);
			selStmt += " ( WS_DATUM >= :DATUM_VON AND WS_DATUM <= :DATUM_BIS ) ";
			if (artikel != null && artikel != DBNull.Value)
			{
				qry.SetParam("ARTIKEL_ID", artikel);
				selStmt += " AND MAP_WIEGESTR.ART_ID = :ARTIKEL_ID ";
			}
			if (kunde != null && kunde != DBNull.Value)
			{
				qry.SetParam("KUNDE_ID", kunde);
				selStmt += " AND MAP_WIEGESTR.KD_ID = :KUNDE_ID ";
			}

			// With mitAbrechnung true and ohneAbrechnung false, only deliveries with a numbered
			// invoice are kept. With false and true, only deliveries without one are kept. When
			// both flags are equal, no invoice filter is added.
			if (mitAbrechnung == true && ohneAbrechnung == false)
			{
				selStmt += " AND EXISTS (select 1 from MAP_ABRECH inner join MAP_RECH on MAP_ABRECH.RG_ID = MAP_RECH.RG_ID where MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID and not MAP_RECH.RG_NR IS NULL) ";
			}
			if (mitAbrechnung == false)
			{
				if (ohneAbrechnung == true)
				{
					selStmt += " AND NOT EXISTS (select 1 from  MAP_ABRECH inner join MAP_RECH on MAP_ABRECH.RG_ID = MAP_RECH.RG_ID where MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID and not MAP_RECH.RG_NR IS NULL) ";
				}
			}

			if (ea != 0)
			{
				qry.SetParam("EA", ea);
				selStmt += " AND MAP_WIEGESTR.WS_EA = :EA ";
			}
			if (lager != 0)
			{
				qry.SetParam("LAGER", lager);
				selStmt += " AND MAP_WIEGESTR.WS_LAGER = :LAGER ";
			}

			selStmt += " ORDER BY MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.WS_ID ";

			qry.WaitCursor = Cursors.WaitCursor;
			qry.ExecuteCommand(selStmt, SQLQueryType.SQLSelect, false, false);
			qry.WaitCursor = null;

			DataTable result = qry.GetTable();
			result.TableName = "MAP_WIEGESTR";
			return result;
		}

		/**
		 * Liefert eine Datenmenge mit allen Lieferungen ohne Abrechnung, denen Netto- oder Feuchtewerte fehlen.
		 */
		public static DataTable SelectIncomplete(Instance dbInstance, bool netto, bool feuchte)
		{
			ISQLQuery qry = dbInstance.CreateQuery();
			string selStmt = GetSelectStatement(dbInstance);

			// The base condition keeps only deliveries that have no numbered invoice in
			// MAP_ABRECH.
			string raw = " WHERE NOT EXISTS (SELECT WS_ID FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID AND NOT MAP_RECH.RG_NR IS NULL) ";
			string sub = string.Empty;

			if(netto)
			{
				sub = " (WS_GW_NETTO IS NULL) ";
			}
			// With both flags set, the two conditions are joined with OR, so a row missing either
			// value qualifies. A moisture value counts as missing only when a moisture table
			// (WS_FT_ID) is assigned. With neither flag set, all deliveries without invoices are
			// returned.
			if(feuchte)
			{
				if (!string.IsNullOrEmpty(sub))
					sub += " OR ";
				sub += " (NOT WS_FT_ID IS NULL AND WS_FT_WERT IS NULL) ";
			}

			if (!string.IsNullOrEmpty(sub))
			{
				raw += " AND (" + sub + ") ";
			}

			selStmt += raw;
			selStmt += " ORDER BY MAP_WIEGESTR.WS_ID, MAP_WIEGESTR.WS_NR ";

			qry.WaitCursor = Cursors.WaitCursor;
			qry.ExecuteCommand(selStmt, SQLQueryType.SQLSelect, false, false);
			qry.WaitCursor = null;

			DataTable result = qry.GetTable();
			result.TableName = "MAP_WIEGESTR";
			return result;
		}

		/// <summary>
		/// Creates a writer for MAP_WIEGESTR that maps each enum position to its table column name,
		/// with WS_ID as a generated key. Columns that come only from joins or computed expressions
		/// are not added: the customer and article names and flags, WS_GW_NETTO2 and RECH_ANZ.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dw = new DataWriter(dbInstance.CreateQuery(), "MAP_WIEGESTR");
			dw.AddField((int)Columns.WS_ID,				"WS_ID",			DataWriter.FieldType.KeyGen );	
			dw.AddField((int)Columns.WG_ID,				"WG_ID",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_NR,				"WS_NR",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_EA,				"WS_EA",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.ART_ID,				"ART_ID",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_ART_PREIS,		"WS_ART_PREIS",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_ART_ME,			"WS_ART_ME",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.KD_ID,				"KD_ID",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_DATUM,			"WS_DATUM",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_WAAGE,			"WS_GW_WAAGE",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_ABFALL,		"WS_GW_ABFALL",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_BRUTTO,		"WS_GW_BRUTTO",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_BESATZ,		"WS_GW_BESATZ",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_FEUCHTE,		"WS_GW_FEUCHTE",	DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_NETTO,			"WS_GW_NETTO",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_GW_RETOUR,		"WS_GW_RETOUR",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_FT_ID,			"WS_FT_ID",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_FT_WERT,			"WS_FT_WERT",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_FT_AB,			"WS_FT_AB",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_FT_TR,			"WS_FT_TR",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_FT_TR_FAKTOR,		"WS_FT_TR_FAKTOR",	DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_AS_ID,			"WS_AS_ID",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_AS_WERT,			"WS_AS_WERT",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_AS_AB,			"WS_AS_AB",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_HL_ID,			"WS_HL_ID",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_HL_WERT,			"WS_HL_WERT",		DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_HL_AB,			"WS_HL_AB",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_TXT_1,			"WS_TXT_1",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_TXT_2,			"WS_TXT_2",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_LAGER,			"WS_LAGER",			DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.WS_UPDATE,			"WS_UPDATE",		DataWriter.FieldType.Value );
			dw.AddField((int)Columns.WS_ABR_SPERR,		"WS_ABR_SPERR",		DataWriter.FieldType.Value );
			return dw;
		}

		/// <summary>
		/// Holt die nächste Belegnummer für den übergebenen Belegdatum
		/// </summary>
		/// <param name="dt">DateTime</param>
		/// <returns>string</returns>
		public static string NextNr(Instance dbInstance, DateTime dt)
		{
			dbInstance.CreateQuery();
			CFG cfg = new CFG(dbInstance);
			int gjahr = dbInstance.GetGJahrForDate(dt);
			// The counter is kept per business year. The date passed to the format uses the
			// business year together with the month and day of dt, with the day clamped to that
			// month's length. For example, dt 29 Feb 2024 with gjahr 2023 gives 28 Feb 2023.
			// Format argument {0} is that date and {1} is the counter.
			int nr = cfg.WS_NR_GetNextValue(gjahr);
			string fmt = string.Format(cfg.WS_NR_FORMAT, new DateTime(gjahr, dt.Month, Math.Min(dt.Day, DateTime.DaysInMonth(gjahr, dt.Month))), nr);
			// The counter is advanced only after the number has been formatted, so the returned
			// number uses the value read before the increment.
			cfg.WS_NR_SetNextValue(gjahr, nr + 1);
			return fmt;
		}

		/// <summary>
		/// Liefert die Anzahl der Abrechnungen für eine Lieferung
		/// </summary>
		/// <param name="dbInstance">Instance</param>
		/// <param name="key">object</param>
		/// <returns>int</returns>
		public static int CountAbrechnung(Instance dbInstance, object key)
		{
			if (key == null || key == DBNull.Value)
			{
				return 0;
			}
			ISQLQuery qry = dbInstance.CreateQuery();
			qry.SetParam("WS_ID", key);
			qry.ExecuteCommand("SELECT ABR_ID FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE WS_ID = :WS_ID AND ABR_STORNO IS NULL AND NOT MAP_RECH.RG_NR IS NULL", SQLQueryType.SQLSelect, false, false);
			return qry.GetRowCount();
		}

		/// <summary>
		/// The parts of a split delivery are stored under the positive and negated WS_ID. Key 57
		/// looks for WS_ID 57 and -57, and finding both rows means the delivery is split. The key
		/// must convert to an int.
		/// </summary>
		public static bool IsSplit(Instance dbInstance, object key)
		{
			if (key == null || key == DBNull.Value)
			{
				return false;
			}

			ISQLQuery qry = dbInstance.CreateQuery();
			qry.SetParam("WS_ID",      key);
			qry.SetParam("WS_ID_NEG", -Convert.ToInt32(key));
			qry.ExecuteCommand("SELECT WS_NR FROM MAP_WIEGESTR WHERE WS_ID IN (:WS_ID, :WS_ID_NEG) ORDER BY WS_NR", SQLQueryType.SQLSelect);
			return qry.GetRowCount() > 1;
		}

		/// <summary>
		/// Runs three checks in order and stops at the first that fails, showing a warning and
		/// returning false. The first check fails on any billing row at all, cancelled or pro-forma
		/// included. The second fails when the delivery is split. The third fails when a delivery
		/// with WS_EA = 1 is booked into a batch that already has CHARGE_ENDE set.
		/// </summary>
		public static bool CanDeleteWS(ISQLQuery qry, object key)
		{
			qry.SetParam("WS_ID", key );
			// WS_EA is read first, while WS_ID is the only bound parameter. The later statements
			// on the same query add WS_ID_NEG.
			object vorgang =qry.ExecuteScalar("SELECT WS_EA FROM MAP_WIEGESTR WHERE WS_ID = :WS_ID", false, false);

			qry.ExecuteCommand("SELECT ABR_ID FROM MAP_ABRECH WHERE WS_ID = :WS_ID", SQLQueryType.SQLSelect);
			if (qry.GetRowCount() > 0)
			{
				MessageBox.Show("Es existieren Abrechnungsdaten für diese Lieferung." + Environment.NewLine + Environment.NewLine + 
					"Lieferungen zu denen Abrechnungen existieren können nicht gelöscht werden. Dies gilt auch für Stornos oder nicht gelöschte Pro-Forma Abrechnungen.",
					"Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			qry.SetParam("WS_ID_NEG", -Convert.ToInt32(key));
			qry.ExecuteCommand("SELECT WS_NR FROM MAP_WIEGESTR WHERE WS_ID IN (:WS_ID, :WS_ID_NEG) ORDER BY WS_NR", SQLQueryType.SQLSelect);
			if (qry.GetRowCount() > 1)
			{
				MessageBox.Show(string.Format(	"Geteilte Lieferungen können nicht gelöscht werden." +	Environment.NewLine + 
									"Machen Sie ggf. die Teilung über die Funktion [Teilen] rückgängig" +	Environment.NewLine + 
									"Teillieferungen: {0} und {1}", qry[0, 0].ToString(), qry[1, 0].ToString()), "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}


			if (vorgang != DBNull.Value)
			{
				if (Convert.ToDecimal(vorgang) ==  1)
				{
					qry.ExecuteCommand("SELECT MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR FROM ( MAP_CHARGE_POS INNER JOIN MAP_CHARGE ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID ) WHERE HKFT_WS_ID = :WS_ID AND NOT MAP_CHARGE.CHARGE_ENDE IS NULL", SQLQueryType.SQLSelect);
					if (qry.GetRowCount() > 0)
					{
						MessageBox.Show("Die Charge zu der diese Lieferung gebucht wurde ist bereits geschlossen.", "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				} 
			}

			return true;
		}

		/// <summary>
		/// Deletes only the rows that depend on the delivery: batch positions, quality values and
		/// surcharge rows. The MAP_WIEGESTR row itself is left in place and must be removed
		/// separately.
		/// </summary>
		public static void PrepareDeleteWS(ISQLQuery qry, object key )
		{
			qry.SetParam("WS_ID", key );
			qry.ExecuteCommand("DELETE FROM MAP_CHARGE_POS WHERE HKFT_WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
			qry.ExecuteCommand("DELETE FROM MAP_WIEGESTR_QT WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
			qry.ExecuteCommand("DELETE FROM MAP_WIEGESTR_ZAP WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
		}

		/// <summary>
		/// Sets WS_ABR_SPERR to 1, which hides the delivery from Select and Search whenever they
		/// are called with all=false.
		/// </summary>
		public static void SperrAbrechnung(Instance dbInstance, object key)
		{
			ISQLQuery qry = dbInstance.CreateQuery();
			qry.SetParam("WS_ID", key);
			qry.ExecuteCommand("UPDATE MAP_WIEGESTR SET WS_ABR_SPERR = 1 WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
		}
	}
}
