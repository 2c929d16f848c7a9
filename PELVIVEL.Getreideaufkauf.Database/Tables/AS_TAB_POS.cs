/*
 * Reads and writes rows of MAP_AS_POS, which are value ranges belonging to an entry of MAP_AS_TAB.
 * Every select inner-joins the parent table, so each row also carries AS_TAB_NAME. Find picks the
 * single range that contains a given value. Select lists ranges sorted by table, range bounds and
 * ID. CreateWriter maps the position columns for writing.
 */
using PELVIVEL.Tools.SQL;
using System;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class AS_TAB_POS
	{
		private static string SelectStatement;

		static AS_TAB_POS()
		{
			AS_TAB_POS.SelectStatement = "SELECT MAP_AS_POS.AS_TAB_ID, MAP_AS_TAB.AS_TAB_NAME, MAP_AS_POS.AS_POS_ID, MAP_AS_POS.AS_POS_WERT_VON, MAP_AS_POS.AS_POS_WERT_BIS, MAP_AS_POS.AS_POS_AB FROM ( MAP_AS_POS INNER JOIN MAP_AS_TAB ON MAP_AS_TAB.AS_TAB_ID = MAP_AS_POS.AS_TAB_ID ) ";
		}

		/// <summary>
		/// Matches rows of table id where AS_POS_WERT_VON &lt;= wert &lt;= AS_POS_WERT_BIS, with
		/// wert bound twice, once per placeholder. A row is returned only when exactly one row
		/// matches, so both no match and overlapping ranges return null. Example: with ranges 0 to
		/// 9.99 and 10 to 19.99, a wert of 12 finds the second row.
		/// </summary>
		public static DataRow Find(Instance dbInstance, decimal id, decimal wert)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			sQLQuery.SetParam("ID", id);
			sQLQuery.SetParam("WERT1", wert);
			sQLQuery.SetParam("WERT2", wert);
			string selectStatement = AS_TAB_POS.SelectStatement;
			selectStatement = string.Concat(selectStatement, " WHERE MAP_AS_POS.AS_TAB_ID = :ID AND :WERT1 >= MAP_AS_POS.AS_POS_WERT_VON AND :WERT2 <= MAP_AS_POS.AS_POS_WERT_BIS ");
			selectStatement = string.Concat(selectStatement, " ORDER BY MAP_AS_POS.AS_TAB_ID, MAP_AS_POS.AS_POS_ID ");
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			if (sQLQuery.GetRowCount() != 1)
			{
				return null;
			}
			return sQLQuery.GetTable().Rows[0];
		}

		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dataWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_AS_POS");
			// Index 1 is skipped because AS_TAB_NAME comes from the join and is not a column of
			// MAP_AS_POS; the other indexes match Columns.
			dataWriter.AddField(0, "AS_TAB_ID", DataWriter.FieldType.Key);
			dataWriter.AddField(2, "AS_POS_ID", DataWriter.FieldType.KeyGen);
			dataWriter.AddField(3, "AS_POS_WERT_VON", DataWriter.FieldType.Value);
			dataWriter.AddField(4, "AS_POS_WERT_BIS", DataWriter.FieldType.Value);
			dataWriter.AddField(5, "AS_POS_AB", DataWriter.FieldType.Value);
			return dataWriter;
		}

		public static System.Data.DataTable Select(Instance dbInstance)
		{
			return AS_TAB_POS.Select(dbInstance, DBNull.Value);
		}

		/// <summary>
		/// Without a key, returns the ranges of every table. There is no deleted filter and no wait
		/// cursor here, unlike AS_TAB.Select.
		/// </summary>
		public static System.Data.DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			string selectStatement = AS_TAB_POS.SelectStatement;
			if (key != null && key != DBNull.Value)
			{
				sQLQuery.SetParam("ID", key);
				selectStatement = string.Concat(selectStatement, " WHERE MAP_AS_POS.AS_TAB_ID = :ID ");
			}
			selectStatement = string.Concat(selectStatement, " ORDER BY MAP_AS_POS.AS_TAB_ID, MAP_AS_POS.AS_POS_WERT_VON, MAP_AS_POS.AS_POS_WERT_BIS, MAP_AS_POS.AS_POS_ID ");
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_AS_POS";
			return table;
		}

		/// <summary>
		/// The ordinals follow the joined column order of SelectStatement, so they include
		/// AS_TAB_NAME.
		/// </summary>
		public enum Columns
		{
			AS_TAB_ID,
			AS_TAB_NAME,
			AS_POS_ID,
			AS_POS_WERT_VON,
			AS_POS_WERT_BIS,
			AS_POS_AB
		}
	}
}
