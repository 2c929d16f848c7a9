/*
 * Reads grain batches with their silo, culture and article, the incoming, outgoing and current
 * totals from their positions, and a capacity worked out in code. It also hands out batch numbers,
 * builds the writer for the batch table and computes quantity-weighted quality averages. Every
 * read picks one of two SQL texts by database type, appends a filter and an ordering, runs it and
 * then fills the two calculated columns. Durchschnittswerte can recurse into batches that fed
 * positions and blends their averages in, weighted by the quantity fed.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class CHARGE
	{
		#region Columns
		/// <summary>
		/// Column positions in the tables from Select and Search. They follow the order of the
		/// select list, so reordering either one breaks the indexed reads and writes below.
		/// </summary>
		public enum Columns
		{
			SILO_ID = 0,
			SILO_NAME = 1,
			CHARGE_ID = 2,
			CHARGE_NR = 3,
			CHARGE_BEGIN = 4,
			CHARGE_ENDE = 5,
			KULTUR_ID = 6,
			KULTUR_NAME = 7,
			ART_ID = 8,
			ART_NAME = 9,
			CHARGE_EINGANG = 10,
			CHARGE_AUSGANG = 11,
			CHARGE_BESTAND = 12,
			SILO_KAP = 13,
			CHARGE_HLG = 14,
			CHARGE_KAP = 15,
			CHARGE_FREI = 16
		}
		#endregion

    #region SelectStatements

    /// <summary>
    /// Select list for server databases. Totals come from three correlated subqueries, so a batch
    /// without positions gets null totals, and a batch with only outgoing positions gets a null
    /// incoming total. When no article is set, the hectolitre weight falls back to the highest one
    /// among articles of the batch's culture. CHARGE_KAP and CHARGE_FREI are placeholders that
    /// UpdateCalculatedColumns fills.
    /// </summary>
    private static string SelectStatement = "SELECT MAP_CHARGE.SILO_ID, MAP_SILO.SILO_NAME, MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR, CHARGE_BEGIN, CHARGE_ENDE, MAP_CHARGE.KULTUR_ID, NVL(MAP_KULTUR.KULTUR_NAME, 'alle'), MAP_CHARGE.ART_ID, NVL(MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME, 'alle'), (SELECT SUM(CHARGE_POS_MENGE) FROM  MAP_CHARGE_POS WHERE MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID AND CHARGE_POS_MENGE > 0), (SELECT SUM(CHARGE_POS_MENGE) FROM  MAP_CHARGE_POS WHERE MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID AND CHARGE_POS_MENGE < 0), (SELECT SUM(CHARGE_POS_MENGE) FROM  MAP_CHARGE_POS WHERE MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID), MAP_SILO.SILO_KAP, ISNULL(MAP_ARTIKEL.ART_HLG, (SELECT MAX(ART_HLG) FROM MAP_ARTIKEL WHERE MAP_ARTIKEL.KULTUR_ID = MAP_CHARGE.KULTUR_ID)), 0 AS CHARGE_KAP, 0 AS CHARGE_FREI FROM ((( MAP_CHARGE INNER JOIN MAP_SILO ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID) LEFT OUTER JOIN MAP_KULTUR ON MAP_CHARGE.KULTUR_ID = MAP_KULTUR.KULTUR_ID ) LEFT OUTER JOIN MAP_ARTIKEL ON MAP_CHARGE.ART_ID = MAP_ARTIKEL.ART_ID ) ";
    /// <summary>
    /// Same columns for SQL Server CE, with the totals and the fallback weight taken from grouped
    /// derived tables joined on. Here the CASE sums give 0 rather than null for a side with no
    /// positions, as long as the batch has any positions at all.
    /// </summary>
    private static string SelectStatementCE = "SELECT MAP_CHARGE.SILO_ID, MAP_SILO.SILO_NAME, MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR, CHARGE_BEGIN, CHARGE_ENDE, MAP_CHARGE.KULTUR_ID, NVL(MAP_KULTUR.KULTUR_NAME, 'alle'), MAP_CHARGE.ART_ID, NVL(MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME, 'alle'), SUBQ_POS.CHARGE_EINGANG, SUBQ_POS.CHARGE_AUSGANG, SUBQ_POS.CHARGE_BESTAND, MAP_SILO.SILO_KAP, ISNULL(MAP_ARTIKEL.ART_HLG, SUBQ_HLG.MAX_HLG), 0 AS CHARGE_KAP, 0 AS CHARGE_FREI FROM ((((( MAP_CHARGE INNER JOIN MAP_SILO ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID) LEFT OUTER JOIN MAP_KULTUR ON MAP_CHARGE.KULTUR_ID = MAP_KULTUR.KULTUR_ID ) LEFT OUTER JOIN MAP_ARTIKEL ON MAP_CHARGE.ART_ID = MAP_ARTIKEL.ART_ID ) LEFT OUTER JOIN (SELECT MAP_CHARGE_POS.CHARGE_ID, SUM(CASE WHEN CHARGE_POS_MENGE > 0 THEN CHARGE_POS_MENGE ELSE 0 END) AS CHARGE_EINGANG, SUM(CASE WHEN CHARGE_POS_MENGE < 0 THEN CHARGE_POS_MENGE ELSE 0 END) AS CHARGE_AUSGANG, SUM(CHARGE_POS_MENGE) AS CHARGE_BESTAND FROM MAP_CHARGE_POS GROUP BY MAP_CHARGE_POS.CHARGE_ID) AS SUBQ_POS ON SUBQ_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID) LEFT OUTER JOIN (SELECT MAP_ARTIKEL.KULTUR_ID, MAX(ART_HLG) AS MAX_HLG FROM MAP_ARTIKEL GROUP BY MAP_ARTIKEL.KULTUR_ID) AS SUBQ_HLG ON SUBQ_HLG.KULTUR_ID = MAP_CHARGE.KULTUR_ID)";

    /// <summary>
    /// Both texts end after the FROM clause, so callers can append WHERE and ORDER BY.
    /// </summary>
    private static string GetSelectStatement(Instance dbInstance)
    {
      if (dbInstance.DbType == SQLDatabaseType.SqlServerCe)
        return SelectStatementCE;
      else
        return SelectStatement;
    }

    #endregion

    #region Select

    /// <summary>
    /// Passes DBNull.Value so no single batch is picked and only the open-batch filter may apply.
    /// </summary>
    public static DataTable Select(Instance dbInstance, bool all)
		{
      return Select(dbInstance, all, DBNull.Value);
		}

    /// <summary>
    /// A null or DBNull key lists batches: all of them, or only those without an end date when all
    /// is false. A key fetches that one batch whatever all says.
    /// </summary>
    public static DataTable Select(Instance dbInstance, bool all, object key)
    {
      ISQLQuery q = dbInstance.CreateQuery();
      string SQL = GetSelectStatement(dbInstance);
      

      if ((key != null) && (key != DBNull.Value))
      {
        q.SetParam("ID", key);
        SQL += " WHERE MAP_CHARGE.CHARGE_ID = :ID ";
      }
      else
      {
        if (!all)
          SQL += " WHERE (CHARGE_ENDE IS NULL) ";
      }

      SQL += " ORDER BY MAP_SILO.SILO_NAME, CHARGE_NR ";

      // The wait cursor is set only around the query and cleared after it.
      q.WaitCursor = Cursors.WaitCursor;
      q.ExecuteCommand(SQL, SQLQueryType.SQLSelect, false, false);
      q.WaitCursor = null;
      DataTable dt = q.GetTable();
      dt.TableName = "MAP_CHARGE";
      // Replaces the SQL placeholders with computed values before the table is handed out.
      UpdateCalculatedColumns(dt);
      return dt;
    }

    /// <summary>
    /// A null or empty pattern falls back to Select, the only path where all is used. Otherwise
    /// every matching batch is returned, open or closed. The pattern goes to LIKE as given, so any
    /// wildcards come from the caller.
    /// </summary>
    public static DataTable Search(Instance dbInstance, bool all, string muster)
    {
      if ((muster == null) || (muster == string.Empty))
        return Select(dbInstance, all);

      ISQLQuery q = dbInstance.CreateQuery();
      string SQL = GetSelectStatement(dbInstance);

      q.SetParam("CHARGE_NR", muster);
      q.SetParam("HKFT_CHARGE_NR", muster);
      q.SetParam("HKFT_WS_NR", muster);
      q.SetParam("SILO_NAME", muster);
      q.SetParam("KULTUR_NAME", muster);
      q.SetParam("ART_NR", muster);
      q.SetParam("ART_NAME", muster);

      SQL += " WHERE MAP_CHARGE.CHARGE_NR LIKE :CHARGE_NR OR SILO_NAME LIKE :SILO_NAME "
          + " OR MAP_KULTUR.KULTUR_NAME LIKE :KULTUR_NAME "
          + "OR MAP_ARTIKEL.ART_NR LIKE :ART_NR "
          + "OR MAP_ARTIKEL.ART_NAME LIKE :ART_NAME ";

      // Also finds batches that hold a position from a weighing slip whose number matches the
      // pattern.
      SQL += " OR MAP_CHARGE.CHARGE_ID IN ( SELECT MAP_CHARGE_POS.CHARGE_ID FROM MAP_CHARGE_POS INNER JOIN MAP_WIEGESTR "
          + "ON MAP_CHARGE_POS.HKFT_WS_ID = MAP_WIEGESTR.WS_ID WHERE MAP_WIEGESTR.WS_NR LIKE :HKFT_WS_NR ) ";

      SQL += " ORDER BY MAP_SILO.SILO_NAME, CHARGE_NR ";

      q.WaitCursor = Cursors.WaitCursor;
      q.ExecuteCommand(SQL, SQLQueryType.SQLSelect, false, false);
      q.WaitCursor = null;
      DataTable dt = q.GetTable();
      dt.TableName = "MAP_CHARGE";
      UpdateCalculatedColumns(dt);
      return dt;
    }

    /// <summary>
    /// For each row, capacity is SILO_KAP × CHARGE_HLG × 10. The free part is capacity minus
    /// current stock, or the whole capacity when the stock total is null. Example: SILO_KAP 500 and
    /// CHARGE_HLG 75 give 375000, and a stock of 120000 leaves 255000 free. Both columns stay
    /// DBNull when either input is missing, zero or negative.
    /// </summary>
    private static void UpdateCalculatedColumns(DataTable dt)
    {
      foreach (DataRow dr in dt.Rows)
      {
        // Cleared first so the 0 from the SQL never survives when no capacity can be computed.
        dr[(int)Columns.CHARGE_KAP] = DBNull.Value;
        dr[(int)Columns.CHARGE_FREI] = DBNull.Value;
        if ((dr[(int)Columns.SILO_KAP] != DBNull.Value) && (dr[(int)Columns.CHARGE_HLG] != DBNull.Value))
        {
          decimal m3 = Convert.ToDecimal(dr[(int)Columns.SILO_KAP]);
          decimal hlg = Convert.ToDecimal(dr[(int)Columns.CHARGE_HLG]);

          if ((m3 > 0) && (hlg > 0))
          {
            decimal to = m3 * hlg * 10;
            dr[(int)Columns.CHARGE_KAP] = to;
            if (dr[(int)Columns.CHARGE_BESTAND] != DBNull.Value)
              dr[(int)Columns.CHARGE_FREI] = to - Convert.ToDecimal(dr[(int)Columns.CHARGE_BESTAND]);
            else
              dr[(int)Columns.CHARGE_FREI] = to;
          }
        } 
      }
    }

    #endregion

    /// <summary>
    /// Builds the next batch number from the configured format, with the date as argument 0 and the
    /// counter of the fiscal year that holds dt as argument 1, then stores counter + 1. Reading and
    /// storing are separate calls, so the number is reserved only once the write has run.
    /// </summary>
    public static string NextNr(Instance dbInstance, DateTime dt)
    {
      ISQLQuery q = dbInstance.CreateQuery();
      CFG cfg = new CFG(dbInstance);
      int GJAHR = dbInstance.GetGJahrForDate(dt);
      int no = cfg.CH_NR_GetNextValue(GJAHR);
      // The date handed to the format takes the fiscal year in place of the calendar year; 29
      // February becomes the 28th if that year is not a leap year.
      string nr = String.Format(cfg.CH_NR_FORMAT, new DateTime(GJAHR, dt.Month, Math.Min(dt.Day, DateTime.DaysInMonth(GJAHR, dt.Month))), no);
      cfg.CH_NR_SetNextValue(GJAHR, no + 1);
      return nr;
    }

    /// <summary>
    /// Writes only the batch's own seven columns; joined names, totals and the calculated columns
    /// are not stored. CHARGE_ID is generated on insert.
    /// </summary>
    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dw = new DataWriter(dbInstance.CreateQuery(), "MAP_CHARGE");
      dw.AddField((int)Columns.CHARGE_ID, "CHARGE_ID", DataWriter.FieldType.KeyGen);
      dw.AddField((int)Columns.SILO_ID, "SILO_ID", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_NR, "CHARGE_NR", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_BEGIN, "CHARGE_BEGIN", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_ENDE, "CHARGE_ENDE", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.KULTUR_ID, "KULTUR_ID", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.ART_ID, "ART_ID", DataWriter.FieldType.Value);
      return dw;
    }

    #region LAB Durchschnittswerte

    #region AvgColumns
    /// <summary>
    /// Column positions in the table from Durchschnittswerte, which sets the column names in the
    /// same order.
    /// </summary>
    public enum AvgColumns
    {
      CHARGE_ID = 0,
      QT_ID = 1,
      QT_NAME = 2,
      QT_WERT = 3,
      QT_MENGE = 4,
      QT_CODE = 5
    }
    #endregion

    /// <summary>
    /// Turns a single ID or a comma-separated list into a normalized list for the IN clauses. Each
    /// part is trimmed and parsed as a long in invariant culture, so " 12,007" becomes "12, 7". Any
    /// part that does not parse, including an empty one, throws ArgumentException, so only parsed
    /// numbers reach the SQL text.
    /// </summary>
    private static string ToKeyList(object key)
    {
      string[] parts = key.ToString().Split(',');
      for (int i = 0; i < parts.Length; i++)
      {
        long id;
        if (!long.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
          throw new ArgumentException("Ungültige Chargen-ID", "key");
        parts[i] = id.ToString(CultureInfo.InvariantCulture);
      }
      return string.Join(", ", parts);
    }

    /// <summary>
    /// Returns one row per batch and measurement: the quantity-weighted mean over incoming
    /// positions with positive quantity. The slip fields FT, AS and HL appear under the fixed IDs
    /// -3, -2 and -1, and each quality-table entry under its own ID. Example: 10 at 14 and 30 at 12
    /// give (140 + 360) / 40 = 12.5 with quantity 40. With depth above zero, averages of batches
    /// that fed a position are blended in, one level less at each step.
    /// </summary>
    public static DataTable Durchschnittswerte(Instance dbInstance, object key, int depth)
    {
      ISQLQuery q = dbInstance.CreateQuery();
      q.WaitCursor = Cursors.WaitCursor;
      string keys = ToKeyList(key);
      string SQL = "SELECT CHARGE_ID, -3, 'Feuchte', SUM(CHARGE_POS_MENGE * WS_FT_WERT) / SUM (CHARGE_POS_MENGE), SUM (CHARGE_POS_MENGE), 'FT' "
                 + "FROM MAP_CHARGE_POS INNER JOIN MAP_WIEGESTR ON MAP_CHARGE_POS.HKFT_WS_ID = MAP_WIEGESTR.WS_ID "
                 + "WHERE CHARGE_ID IN ( " + keys + " ) AND MAP_WIEGESTR.WS_EA = 1 AND NOT WS_FT_WERT IS NULL AND CHARGE_POS_MENGE > 0 "
                 + "GROUP BY CHARGE_ID " 
                 + " UNION "
                 + "SELECT CHARGE_ID, -2, 'Besatz', SUM(CHARGE_POS_MENGE * WS_AS_WERT) / SUM (CHARGE_POS_MENGE), SUM (CHARGE_POS_MENGE), 'AS' "
                 + "FROM MAP_CHARGE_POS INNER JOIN MAP_WIEGESTR ON MAP_CHARGE_POS.HKFT_WS_ID = MAP_WIEGESTR.WS_ID "
                 + "WHERE CHARGE_ID IN ( " + keys + " ) AND MAP_WIEGESTR.WS_EA = 1 AND NOT WS_AS_WERT IS NULL AND CHARGE_POS_MENGE > 0 "
                 + "GROUP BY CHARGE_ID "
                 + " UNION "
                 + "SELECT CHARGE_ID, -1, 'Hektolitergewicht', SUM(CHARGE_POS_MENGE * WS_HL_WERT) / SUM (CHARGE_POS_MENGE), SUM (CHARGE_POS_MENGE), 'HL' "
                 + "FROM MAP_CHARGE_POS INNER JOIN MAP_WIEGESTR ON MAP_CHARGE_POS.HKFT_WS_ID = MAP_WIEGESTR.WS_ID "
                 + "WHERE CHARGE_ID IN ( " + keys + " ) AND MAP_WIEGESTR.WS_EA = 1 AND NOT WS_HL_WERT IS NULL AND CHARGE_POS_MENGE > 0 "
                 + "GROUP BY CHARGE_ID "
                 + " UNION "
                 + "SELECT CHARGE_ID, WS_QT_ID, MAP_QT_TAB.QT_TAB_NAME, SUM(CHARGE_POS_MENGE * WS_QT_WERT) / SUM (CHARGE_POS_MENGE), SUM (CHARGE_POS_MENGE), MAP_QT_TAB.QT_TAB_KURZ "
                 + "FROM MAP_CHARGE_POS INNER JOIN MAP_WIEGESTR ON MAP_CHARGE_POS.HKFT_WS_ID = MAP_WIEGESTR.WS_ID "
                 + "INNER JOIN MAP_WIEGESTR_QT ON MAP_WIEGESTR.WS_ID = MAP_WIEGESTR_QT.WS_ID "
                 + "INNER JOIN MAP_QT_TAB ON MAP_WIEGESTR_QT.WS_QT_ID = MAP_QT_TAB.QT_TAB_ID "
                 + "WHERE CHARGE_ID IN ( " + keys + " ) AND MAP_WIEGESTR.WS_EA = 1 AND NOT WS_QT_WERT IS NULL AND CHARGE_POS_MENGE > 0 "
                 + "GROUP BY CHARGE_ID, WS_QT_ID, QT_TAB_KURZ, QT_TAB_NAME ";

      // Without ORDER BY on SQL Server CE the row order is whatever the engine returns. Rows added
      // by the blending below go to the end in any case.
      if (dbInstance.DbType != SQLDatabaseType.SqlServerCe)
        SQL += "ORDER BY 1,2";


      q.ExecuteCommand(SQL, SQLQueryType.SQLSelect, false, false);
      q.WaitCursor = null;
      DataTable dt = q.GetTable();
      // The unnamed expressions get names here so the blending filter and callers can refer to
      // them.
      dt.Columns[0].ColumnName = "CHARGE_ID";
      dt.Columns[1].ColumnName = "QT_ID";
      dt.Columns[2].ColumnName = "QT_NAME";
      dt.Columns[3].ColumnName = "QT_WERT";
      dt.Columns[4].ColumnName = "QT_MENGE";
      dt.Columns[5].ColumnName = "QT_CODE";
      dt.TableName = "MAP_CHARGE_AVG";

      if (depth > 0)
      {
        // Selects positions with positive quantity that came from another batch. Column 0 is the
        // source batch, 1 the quantity and 2 the batch that holds the position.
        q.ExecuteCommand("SELECT MAP_CHARGE_POS.HKFT_CHARGE_ID, CHARGE_POS_MENGE, CHARGE_ID FROM "
            + "MAP_CHARGE_POS "
            + "WHERE CHARGE_ID IN ( " + keys + " ) AND NOT MAP_CHARGE_POS.HKFT_CHARGE_ID IS NULL  AND CHARGE_POS_MENGE > 0 ", SQLQueryType.SQLSelect, false, false);
        DataTable poscharges = q.GetTable();
        foreach (DataRow posrow in poscharges.Rows)
        {
          int hk_charge = Convert.ToInt32(posrow[0]);
          decimal menge = Convert.ToDecimal(posrow[1]);
          // Recurses with the source batch as key; depth bounds the chain, so depth 1 looks one
          // batch back.
          DataTable newDurchschnitt = Durchschnittswerte(dbInstance, posrow[0], depth - 1);
          foreach (DataRow drAvg in newDurchschnitt.Rows)
          {
            // Matches on QT_ID and on the batch that holds the position, so with several keys
            // only that batch's row is blended.
            DataRow[] dra = dt.Select("QT_ID = " + drAvg[1].ToString() + " AND CHARGE_ID = " + posrow[2].ToString());
            foreach (DataRow dr in dra)
            {
              // Merges as a weighted mean. A row at 12.5 over 40 plus a source average of 14 over
              // a position of 20 gives (500 + 280) / 60 = 13 over 60. The weight is the position
              // quantity, not the source batch's total.
              decimal new_menge = Convert.ToDecimal(dr[(int)AvgColumns.QT_MENGE]) + menge;
              decimal new_wert = (Convert.ToDecimal(dr[(int)AvgColumns.QT_WERT]) * Convert.ToDecimal(dr[(int)AvgColumns.QT_MENGE]) + Convert.ToDecimal(drAvg[(int)AvgColumns.QT_WERT]) * menge)
                / new_menge;
              dr[(int)AvgColumns.QT_WERT] = new_wert;
              dr[(int)AvgColumns.QT_MENGE] = new_menge;
              dr.AcceptChanges();
            }
            // A measurement the batch itself lacks is added with the source value, weighted by the
            // position quantity.
            if (dra.Length == 0)
            {
              DataRow drNew = dt.NewRow();
              // New rows take the batch that holds the position, also with a list key.
              drNew[(int)AvgColumns.CHARGE_ID] = posrow[2];
              drNew[(int)AvgColumns.QT_ID] = drAvg[(int)AvgColumns.QT_ID];
              drNew[(int)AvgColumns.QT_NAME] = drAvg[(int)AvgColumns.QT_NAME];
              drNew[(int)AvgColumns.QT_WERT] = drAvg[(int)AvgColumns.QT_WERT];
              drNew[(int)AvgColumns.QT_MENGE] = menge;
              drNew[(int)AvgColumns.QT_CODE] = drAvg[(int)AvgColumns.QT_CODE];
              dt.Rows.Add(drNew);
            }
          }
          // Commits the merged and added rows so the returned table holds no pending changes.
          dt.AcceptChanges();
        }
      }
      return dt;
    }

    #endregion

	}
  
}
