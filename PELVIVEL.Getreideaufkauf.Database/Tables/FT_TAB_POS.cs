/*
 * Reads and writes rows of MAP_FT_POS, which are threshold rows belonging to an entry of
 * MAP_FT_TAB. Each selected row also carries the parent FT_TAB_NAME through an inner join. Find
 * returns the row with the highest threshold not above a given value. Select lists rows sorted by
 * table, threshold and ID. CreateWriter maps the position columns for writing.
 */
using PELVIVEL.Tools.SQL;
using System;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class FT_TAB_POS
	{
		private static string SelectStatement;

		static FT_TAB_POS()
		{
			FT_TAB_POS.SelectStatement = "SELECT MAP_FT_POS.FT_TAB_ID, MAP_FT_TAB.FT_TAB_NAME, FT_POS_ID,FT_POS_WERT,FT_POS_AB,FT_POS_TR FROM ( MAP_FT_POS INNER JOIN MAP_FT_TAB ON MAP_FT_TAB.FT_TAB_ID = MAP_FT_POS.FT_TAB_ID ) ";
		}

		/// <summary>
		/// Rows with FT_POS_WERT &lt;= wert are sorted by FT_POS_WERT descending and the first is
		/// taken, so the nearest threshold at or below wert wins. Example: with thresholds 0, 10
		/// and 20 and a wert of 15, the query yields rows 10 then 0, and the row for 10 is
		/// returned. A wert below every threshold returns null.
		/// </summary>
		public static DataRow Find(Instance dbInstance, decimal id, decimal wert)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			sQLQuery.SetParam("ID", id);
			sQLQuery.SetParam("WERT", wert);
			string selectStatement = FT_TAB_POS.SelectStatement;
			selectStatement = string.Concat(selectStatement, " WHERE MAP_FT_POS.FT_TAB_ID = :ID AND MAP_FT_POS.FT_POS_WERT <= :WERT ");
			selectStatement = string.Concat(selectStatement, " ORDER BY MAP_FT_POS.FT_TAB_ID, MAP_FT_POS.FT_POS_WERT DESC");
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			if (sQLQuery.GetRowCount() <= 0)
			{
				return null;
			}
			return sQLQuery.GetTable().Rows[0];
		}

		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dataWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_FT_POS");
			// Index 1 is skipped because FT_TAB_NAME comes from the join and is not a column of
			// MAP_FT_POS.
			dataWriter.AddField(0, "FT_TAB_ID", DataWriter.FieldType.Key);
			dataWriter.AddField(2, "FT_POS_ID", DataWriter.FieldType.KeyGen);
			dataWriter.AddField(3, "FT_POS_WERT", DataWriter.FieldType.Value);
			dataWriter.AddField(4, "FT_POS_AB", DataWriter.FieldType.Value);
			dataWriter.AddField(5, "FT_POS_TR", DataWriter.FieldType.Value);
			return dataWriter;
		}

		public static System.Data.DataTable Select(Instance dbInstance)
		{
			return FT_TAB_POS.Select(dbInstance, DBNull.Value);
		}

		/// <summary>
		/// There is no deleted filter and no wait cursor here. Without a key, the rows of every
		/// table are returned.
		/// </summary>
		public static System.Data.DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			string selectStatement = FT_TAB_POS.SelectStatement;
			if (key != null && key != DBNull.Value)
			{
				sQLQuery.SetParam("ID", key);
				selectStatement = string.Concat(selectStatement, " WHERE MAP_FT_POS.FT_TAB_ID = :ID ");
			}
			selectStatement = string.Concat(selectStatement, " ORDER BY MAP_FT_POS.FT_TAB_ID, FT_POS_WERT, FT_POS_ID ");
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_FT_POS";
			return table;
		}

		/// <summary>
		/// The ordinals follow the joined column order of SelectStatement, so they include
		/// FT_TAB_NAME.
		/// </summary>
		public enum Columns
		{
			FT_TAB_ID,
			FT_TAB_NAME,
			FT_POS_ID,
			FT_POS_WERT,
			FT_POS_AB,
			FT_POS_TR
		}
	}
}
