/*
 * Reads and writes rows of MAP_HL_TAB, a table of named entries with a deleted flag. The SQL is
 * built from the static SelectStatement, which the static constructor sets once. Each method
 * creates its own query from the given Instance, so calls share no query state. Select and Search
 * return a DataTable named PELVIVEL_HL_TAB. LookUpStatement returns only SQL text. CreateWriter
 * prepares a DataWriter mapped to the same three columns.
 */
using PELVIVEL.Tools.SQL;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class HL_TAB
	{
		private static string SelectStatement;

		static HL_TAB()
		{
			HL_TAB.SelectStatement = "SELECT HL_TAB_ID, HL_TAB_NAME, HL_TAB_DELETED FROM MAP_HL_TAB ";
		}

		public static System.Data.DataTable Select(Instance dbInstance)
		{
			return HL_TAB.Select(dbInstance, DBNull.Value);
		}

		/// <summary>
		/// With no key (null or DBNull), returns every row not flagged deleted. With a key, returns
		/// the row with that ID even when it is flagged deleted. The wait cursor is set only around
		/// ExecuteCommand and is cleared afterwards.
		/// </summary>
		public static System.Data.DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			string selectStatement = HL_TAB.SelectStatement;
			if (key == null || key == DBNull.Value)
			{
				selectStatement = string.Concat(selectStatement, " WHERE HL_TAB_DELETED = 0 ");
			}
			else
			{
				sQLQuery.SetParam("ID", key);
				selectStatement = string.Concat(selectStatement, " WHERE HL_TAB_ID = :ID ");
			}
			selectStatement = string.Concat(selectStatement, " ORDER BY HL_TAB_NAME");
			sQLQuery.WaitCursor = Cursors.WaitCursor;
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			sQLQuery.WaitCursor = null;
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_HL_TAB";
			return table;
		}

		/// <summary>
		/// The ID is appended only after it parses as a long, and it is written back with invariant
		/// culture, so the inlined text is a plain integer. The OR keeps the current row in the
		/// list even when it is deleted: value "42" gives WHERE HL_TAB_DELETED = 0 OR HL_TAB_ID =
		/// 42 ORDER BY HL_TAB_NAME. A null, DBNull or non-numeric value yields only undeleted rows.
		/// </summary>
		public static string LookUpStatement(object value)
		{
			string str = "SELECT HL_TAB_ID, HL_TAB_NAME FROM MAP_HL_TAB WHERE HL_TAB_DELETED = 0 ";
			if (value != null && value != DBNull.Value)
			{
				long id;
				if (long.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					str = string.Concat(str, " OR HL_TAB_ID = ", id.ToString(CultureInfo.InvariantCulture));
				}
			}
			str = string.Concat(str, " ORDER BY HL_TAB_NAME ");
			return str;
		}

		/// <summary>
		/// muster is bound unchanged to LIKE, so any wildcards must already be in it. A null or
		/// empty pattern ignores deleted and returns the undeleted rows through Select. When
		/// deleted is true, the HL_TAB_DELETED = 0 condition is dropped and flagged rows are
		/// included.
		/// </summary>
		public static System.Data.DataTable Search(Instance dbInstance, string muster, bool deleted)
		{
			string selectStatement;
			if (muster == null || muster == string.Empty)
			{
				return HL_TAB.Select(dbInstance);
			}
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			sQLQuery.SetParam("HL_TAB_NAME", muster);
			string str = string.Concat(" WHERE ");
			if (!deleted)
			{
				selectStatement = string.Concat(str, " HL_TAB_DELETED = 0 AND ");
			}
			else
			{
				selectStatement = string.Concat(str, " ");
			}
			selectStatement = string.Concat(selectStatement, " (HL_TAB_NAME LIKE :HL_TAB_NAME) ");
			selectStatement = string.Concat(selectStatement, " ORDER BY HL_TAB_NAME");
			sQLQuery.WaitCursor = Cursors.WaitCursor;
			sQLQuery.ExecuteCommand(HL_TAB.SelectStatement + selectStatement, SQLQueryType.SQLSelect, false, false);
			sQLQuery.WaitCursor = null;
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_HL_TAB";
			return table;
		}

		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dataWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_HL_TAB");
			// Each AddField index matches the ordinal of the same column in Columns and its
			// position in SelectStatement.
			dataWriter.AddField(0, "HL_TAB_ID", DataWriter.FieldType.KeyGen);
			dataWriter.AddField(1, "HL_TAB_NAME", DataWriter.FieldType.Value);
			dataWriter.AddField(2, "HL_TAB_DELETED", DataWriter.FieldType.Value);
			return dataWriter;
		}

		/// <summary>
		/// The ordinals follow the column order of SelectStatement.
		/// </summary>
		public enum Columns
		{
			HL_TAB_ID,
			HL_TAB_NAME,
			HL_TAB_DELETED
		}
	}
}
