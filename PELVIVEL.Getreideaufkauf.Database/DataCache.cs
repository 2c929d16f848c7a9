using System;
using System.Collections;
using System.Data;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database
{
	/// <summary>
	/// Keeps the result table of each lookup statement, keyed by the statement text, so that lists
	/// used by many forms are read once. Callers get the cached table itself.
	/// </summary>
	public class DataCache
	{
		private ISQLQuery query = null;
		private Hashtable tables = new Hashtable();

		public ISQLQuery Query
		{
			get { return query; }
			set { query = value; }
		}

		/// <summary>
		/// Runs stmt as a select when it is not cached yet or refresh is set, and returns its table.
		/// </summary>
		public DataTable GetQueryTable(string stmt, bool refresh)
		{
			lock(tables)
			{
				DataTable table = tables[stmt] as DataTable;
				if(table == null || refresh)
				{
					query.ExecuteCommand(stmt, SQLQueryType.SQLSelect, false, false);
					table = query.GetTable();
					tables[stmt] = table;
				}
				return table;
			}
		}

		/// <summary>
		/// Drops the table of stmt, so the next GetQueryTable reads it again.
		/// </summary>
		public void Invalidate(string stmt)
		{
			lock(tables)
				tables.Remove(stmt);
		}
	}
}
