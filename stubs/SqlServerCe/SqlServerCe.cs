// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe; Windows only, not
// served): the members that PELVIVEL.Tools.SQL.SqlServerCe.SQLQuery calls, handing every command on to
// SQLite (stubs/Sqlite). It rewrites only the SQL Server phrases that the program's SQL uses and
// SQLite lacks.
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Stubs.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeConnection : SqliteDbConnection
	{
		static SqlCeConnection() { Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(Substring)); }
		public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }
		protected override DbCommand CreateDbCommand() { return new SqlCeCommand { Connection = this }; }
	}

	public sealed class SqlCeCommand : SqliteDbCommand
	{
		private static readonly string[] Phrases = {
			@"\bISNULL\s*\(", "IFNULL(",
			@"\bLEN\s*\(", "LENGTH(",
			@"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')",
			@"\bCONVERT\s*\(\s*N?VARCHAR\s*,\s*([\w.]+)\s*,\s*104\s*\)", "strftime('%d.%m.%Y', $1)",
			// SQL Server takes a SELECT in parentheses after an INSERT's column list, SQLite only a bare one.
			@"(?s)^(\s*INSERT\s+INTO\s+\w+\s*\([^()]*\)\s*)\(\s*(SELECT\b.*)\)\s*$", "$1$2",
			// A decimal keeps its fraction: with REAL affinity SQLite stores 2.0 as 2.0, not as the integer 2
			// (an integer / integer division truncates). The reader still gives such a column as decimal.
			@"\b(DECIMAL|NUMERIC)\s*\(", "REAL $1(",
			@"\bINFORMATION_SCHEMA\.TABLES\b", "(SELECT name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table')",
		};

		protected override string Rewrite(string sql)
		{
			for (int i = 0; i < Phrases.Length; i += 2)
				sql = Regex.Replace(sql, Phrases[i], Phrases[i + 1], RegexOptions.IgnoreCase);
			return OrderByNames(JoinStrings(sql));
		}

		/// <summary>
		/// SQL Server matches an unqualified ORDER BY name against the select list first ("SELECT
		/// MAP_ART_ZAP.ZAP_ID ... JOIN MAP_ZAP ... ORDER BY ZAP_ID"); SQLite calls it ambiguous. Such
		/// a name takes the qualifier it has in the select list when it stands there once.
		/// </summary>
		private static string OrderByNames(string sql)
		{
			Match m = Regex.Match(sql, @"^\s*SELECT\s+(.*?)\s+FROM\s.*\bORDER\s+BY\s+(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			if (!m.Success)
				return sql;
			string order = Regex.Replace(m.Groups[2].Value, @"(?<![\w.])\w+(?![\w.(])", n =>
			{
				MatchCollection q = Regex.Matches(m.Groups[1].Value, @"\b\w+\." + n.Value + @"\b", RegexOptions.IgnoreCase);
				return q.Count == 1 ? q[0].Value : n.Value;
			});
			return sql.Substring(0, m.Groups[2].Index) + order;
		}

		/// <summary>
		/// SQL Server joins strings with "+", SQLite with "||": a "+" outside a literal that has a
		/// string literal on either side (or a function call ending in one before it, like
		/// "ISNULL(x, '') + y"), or a CASE after it, becomes "||".
		/// </summary>
		private static string JoinStrings(string sql)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(sql.Length);
			bool inLiteral = false;
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'')
					inLiteral = !inLiteral;
				if (c != '+' || inLiteral)
				{
					sb.Append(c);
					continue;
				}
				string before = sql.Substring(0, i).TrimEnd();
				string after = sql.Substring(i + 1).TrimStart();
				bool text = before.EndsWith("'") || before.EndsWith("')") || after.StartsWith("'") || Regex.IsMatch(after, @"^CASE\b", RegexOptions.IgnoreCase);
				sb.Append(text ? "||" : "+");
			}
			return sb.ToString();
		}
		protected override bool Positional { get { return false; } }
		protected override DbException Error(Exception ex) { return new SqlCeException(ex.Message, ex); }
		protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }
	}

	public sealed class SqlCeParameter : SqliteDbParameter
	{
		public SqlCeParameter() { }
		public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }
	}

	public sealed class SqlCeDataAdapter : DbDataAdapter
	{
		public SqlCeDataAdapter() { }
		public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
	}

	/// <summary>Creates the database file: SQLite makes an empty one when it is first opened.</summary>
	public sealed class SqlCeEngine
	{
		private readonly string connectionString;
		public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }
		public void CreateDatabase()
		{
			using (SqlCeConnection connection = new SqlCeConnection(connectionString))
			{
				connection.Open();
			}
		}
	}

	public sealed class SqlCeException : DbException
	{
		public SqlCeException(string message, Exception inner) : base(message, inner) { }
	}

	/// <summary>
	/// SUBSTRING as SQL Server counts: a start before 1 shortens the length instead of counting
	/// from the end as SQLite's does (SUBSTRING('230001', -2, 9) is '230001').
	/// </summary>
	[Mono.Data.Sqlite.SqliteFunction(Name = "SUBSTRING", Arguments = 3, FuncType = Mono.Data.Sqlite.FunctionType.Scalar)]
	internal sealed class Substring : Mono.Data.Sqlite.SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] == null || args[0] is DBNull) return DBNull.Value;
			string text = Convert.ToString(args[0]);
			long start = Convert.ToInt64(args[1]), end = start + Convert.ToInt64(args[2]);
			start = Math.Max(start, 1);
			end = Math.Min(end, text.Length + 1);
			return end <= start ? string.Empty : text.Substring((int)start - 1, (int)(end - start));
		}
	}
}
