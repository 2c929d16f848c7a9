/*
 * Reads and writes rows of MAP_HL_POS, which are threshold rows belonging to an entry of
 * MAP_HL_TAB. Each selected row also carries the parent HL_TAB_NAME through an inner join. Find
 * returns the row with the highest threshold not above a given value. Select lists rows sorted by
 * table, threshold and ID. CreateWriter maps the position columns for writing.
 */
using PELVIVEL.Tools.SQL;
using System;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class HL_TAB_POS
	{
		private static string SelectStatement;

		static HL_TAB_POS()
		{
			HL_TAB_POS.SelectStatement = "SELECT MAP_HL_POS.HL_TAB_ID,MAP_HL_TAB.HL_TAB_NAME,MAP_HL_POS.HL_POS_ID,MAP_HL_POS.HL_POS_WERT,MAP_HL_POS.HL_POS_AB FROM (MAP_HL_POS INNER JOIN MAP_HL_TAB ON MAP_HL_POS.HL_TAB_ID = MAP_HL_TAB.HL_TAB_ID ) ";
		}

		/// <summary>
		/// Rows with HL_POS_WERT &lt;= wert are sorted by HL_POS_WERT descending and the first is
		/// taken, so the nearest threshold at or below wert wins. Example: with thresholds 0, 50
		/// and 75 and a wert of 60, the query yields rows 50 then 0, and the row for 50 is
		/// returned. A wert below every threshold returns null.
		/// </summary>
		public static DataRow Find(Instance dbInstance, decimal id, decimal wert)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			sQLQuery.SetParam("ID", id);
			sQLQuery.SetParam("WERT", wert);
			string selectStatement = HL_TAB_POS.SelectStatement;
			selectStatement = string.Concat(selectStatement, " WHERE MAP_HL_POS.HL_TAB_ID = :ID AND MAP_HL_POS.HL_POS_WERT <= :WERT ");
			selectStatement = string.Concat(selectStatement, " ORDER BY MAP_HL_POS.HL_TAB_ID, MAP_HL_POS.HL_POS_WERT DESC ");
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			if (sQLQuery.GetRowCount() <= 0)
			{
				return null;
			}
			return sQLQuery.GetTable().Rows[0];
		}

		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dataWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_HL_POS");
			// Index 1 is skipped because HL_TAB_NAME comes from the join and is not a column of
			// MAP_HL_POS.
			dataWriter.AddField(0, "HL_TAB_ID", DataWriter.FieldType.Key);
			dataWriter.AddField(2, "HL_POS_ID", DataWriter.FieldType.KeyGen);
			dataWriter.AddField(3, "HL_POS_WERT", DataWriter.FieldType.Value);
			dataWriter.AddField(4, "HL_POS_AB", DataWriter.FieldType.Value);
			return dataWriter;
		}

		public static System.Data.DataTable Select(Instance dbInstance)
		{
			return HL_TAB_POS.Select(dbInstance, DBNull.Value);
		}

		/// <summary>
		/// There is no deleted filter and no wait cursor here. Without a key, the rows of every
		/// table are returned.
		/// </summary>
		public static System.Data.DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			string selectStatement = HL_TAB_POS.SelectStatement;
			if (key != null && key != DBNull.Value)
			{
				sQLQuery.SetParam("ID", key);
				selectStatement = string.Concat(selectStatement, " WHERE MAP_HL_POS.HL_TAB_ID = :ID ");
			}
			selectStatement = string.Concat(selectStatement, " ORDER BY MAP_HL_POS.HL_TAB_ID, MAP_HL_POS.HL_POS_WERT, MAP_HL_POS.HL_POS_ID ");
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_HL_POS";
			return table;
		}

		/// <summary>
		/// The ordinals follow the joined column order of SelectStatement, so they include
		/// HL_TAB_NAME.
		/// </summary>
		public enum Columns
		{
			HL_TAB_ID,
			HL_TAB_NAME,
			HL_POS_ID,
			HL_POS_WERT,
			HL_POS_AB
		}
	}
}
