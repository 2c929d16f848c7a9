/*
 * Reads and writes rows of MAP_QT_TAB, a table of entries with a name, a KURZ column and a deleted
 * flag. The SQL is built from the static SelectStatement, which the static constructor sets once.
 * Each method creates its own query from the given Instance. Results are ordered by KURZ, then
 * name, then ID. Select and Search return a DataTable named PELVIVEL_QT_TAB. LookUpStatement
 * returns only SQL text. CreateWriter maps the same four columns for writing.
 */
using PELVIVEL.Tools.SQL;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class QT_TAB
	{
		private static string SelectStatement;

		static QT_TAB()
		{
			QT_TAB.SelectStatement = "SELECT QT_TAB_ID, QT_TAB_NAME, QT_TAB_KURZ, QT_TAB_DELETED FROM MAP_QT_TAB ";
		}

		public static System.Data.DataTable Select(Instance dbInstance)
		{
			return QT_TAB.Select(dbInstance, DBNull.Value);
		}

		/// <summary>
		/// With no key (null or DBNull), returns every row not flagged deleted. With a key, returns
		/// the row with that ID even when it is flagged deleted. The trailing QT_TAB_ID in the sort
		/// keeps rows with equal KURZ and name in a fixed order.
		/// </summary>
		public static System.Data.DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			string selectStatement = QT_TAB.SelectStatement;
			if (key == null || key == DBNull.Value)
			{
				selectStatement = string.Concat(selectStatement, " WHERE QT_TAB_DELETED = 0 ");
			}
			else
			{
				sQLQuery.SetParam("ID", key);
				selectStatement = string.Concat(selectStatement, " WHERE QT_TAB_ID = :ID ");
			}
			selectStatement = string.Concat(selectStatement, " ORDER BY QT_TAB_KURZ, QT_TAB_NAME, QT_TAB_ID ");
			sQLQuery.WaitCursor = Cursors.WaitCursor;
			sQLQuery.ExecuteCommand(selectStatement, SQLQueryType.SQLSelect, false, false);
			sQLQuery.WaitCursor = null;
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_QT_TAB";
			return table;
		}

		/// <summary>
		/// The ID is appended only after it parses as a long and is written with invariant culture,
		/// so the inlined text is a plain integer. The OR keeps the current row in the list even
		/// when it is deleted. A null, DBNull or non-numeric value yields only undeleted rows. The
		/// select lists only ID and name, but the sort still uses KURZ.
		/// </summary>
		public static string LookUpStatement(object value)
		{
			string str = "SELECT QT_TAB_ID, QT_TAB_NAME FROM MAP_QT_TAB WHERE QT_TAB_DELETED = 0 ";
			if (value != null && value != DBNull.Value)
			{
				long id;
				if (long.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					str = string.Concat(str, " OR QT_TAB_ID = ", id.ToString(CultureInfo.InvariantCulture));
				}
			}
			str = string.Concat(str, " ORDER BY QT_TAB_KURZ, QT_TAB_NAME, QT_TAB_ID ");
			return str;
		}

		/// <summary>
		/// muster is bound unchanged under two parameter names, so a row matches when either its
		/// name or its KURZ matches the LIKE pattern. A null or empty pattern ignores deleted and
		/// returns the undeleted rows through Select. When deleted is true, flagged rows are
		/// included.
		/// </summary>
		public static System.Data.DataTable Search(Instance dbInstance, string muster, bool deleted)
		{
			string selectStatement;
			if (muster == null || muster == string.Empty)
			{
				return QT_TAB.Select(dbInstance);
			}
			ISQLQuery sQLQuery = dbInstance.CreateQuery();
			sQLQuery.SetParam("QT_TAB_NAME", muster);
			sQLQuery.SetParam("QT_TAB_KURZ", muster);
			string str = string.Concat(" WHERE ");
			if (!deleted)
			{
				selectStatement = string.Concat(str, " QT_TAB_DELETED = 0 AND ");
			}
			else
			{
				selectStatement = string.Concat(str, " ");
			}
			selectStatement = string.Concat(selectStatement, " (QT_TAB_NAME LIKE :QT_TAB_NAME OR QT_TAB_KURZ LIKE :QT_TAB_KURZ) ");
			selectStatement = string.Concat(selectStatement, " ORDER BY QT_TAB_KURZ, QT_TAB_NAME, QT_TAB_ID ");
			sQLQuery.WaitCursor = Cursors.WaitCursor;
			sQLQuery.ExecuteCommand(QT_TAB.SelectStatement + selectStatement, SQLQueryType.SQLSelect, false, false);
			sQLQuery.WaitCursor = null;
			System.Data.DataTable table = sQLQuery.GetTable();
			table.TableName = "PELVIVEL_QT_TAB";
			return table;
		}

		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dataWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_QT_TAB");
			// Each AddField index matches the ordinal of the same column in Columns and its
			// position in SelectStatement.
			dataWriter.AddField(0, "QT_TAB_ID", DataWriter.FieldType.KeyGen);
			dataWriter.AddField(1, "QT_TAB_NAME", DataWriter.FieldType.Value);
			dataWriter.AddField(2, "QT_TAB_KURZ", DataWriter.FieldType.Value);
			dataWriter.AddField(3, "QT_TAB_DELETED", DataWriter.FieldType.Value);
			return dataWriter;
		}

		/// <summary>
		/// The ordinals follow the column order of SelectStatement.
		/// </summary>
		public enum Columns
		{
			QT_TAB_ID,
			QT_TAB_NAME,
			QT_TAB_KURZ,
			QT_TAB_DELETED
		}
	}
}
