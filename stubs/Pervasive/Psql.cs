// Stand-in for the Pervasive PSQL client (Pervasive.Data.SqlClient; not served): the Psql* members
// that PELVIVEL.Tools.SQL.PervasiveSql.SQLQuery calls, handing every command on to SQLite
// (stubs/Sqlite). Parameters are '?' markers bound by position, as the query class writes them.
using System;
using System.Data;
using System.Data.Common;
using Stubs.Sqlite;

namespace Pervasive.Data.SqlClient
{
	public sealed class PsqlConnection : SqliteDbConnection
	{
		public PsqlConnection(string connectionString) { ConnectionString = connectionString; }
		protected override DbCommand CreateDbCommand() { return new PsqlCommand { Connection = this }; }
	}

	public sealed class PsqlCommand : SqliteDbCommand
	{
		protected override string Rewrite(string sql) { return sql; }
		protected override bool Positional { get { return true; } }
		protected override DbException Error(Exception ex) { return new PsqlException(ex.Message, ex); }
		protected override DbParameter CreateDbParameter() { return new PsqlParameter(); }
	}

	public sealed class PsqlParameter : SqliteDbParameter
	{
		public PsqlParameter() { }
		public PsqlParameter(string name, object value) { ParameterName = name; Value = value; }
	}

	public sealed class PsqlDataAdapter : DbDataAdapter
	{
		public PsqlDataAdapter() { }
		public PsqlDataAdapter(PsqlCommand selectCommand) { SelectCommand = selectCommand; }
	}

	public static class PsqlCommandBuilder
	{
		/// <summary>SQLite has no stored procedures, so there are no parameters to derive.</summary>
		public static void DeriveParameters(PsqlCommand command) { throw new NotSupportedException("stored procedures"); }
	}

	public sealed class PsqlException : DbException
	{
		public PsqlException(string message, Exception inner) : base(message, inner) { }
	}
}
