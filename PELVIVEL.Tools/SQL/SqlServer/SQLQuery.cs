using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace PELVIVEL.Tools.SQL.SqlServer
{
	/// <summary>
	/// SQLQuery for Microsoft SQL Server (System.Data.SqlClient).
	/// </summary>
	public class SQLQuery : SQLQueryBase
	{
		public override SQLDatabaseType DatabaseType
		{
			get { return SQLDatabaseType.SqlServer; }
		}

		/// <summary>
		/// The function written for Oracle's "NVL(" in this dialect.
		/// </summary>
		protected virtual string NvlFunction
		{
			get { return "ISNULL("; }
		}

		/// <summary>
		/// Rewrites "NVL(" into the dialect's function and each ":name" of a registered parameter
		/// (ignoring case, not inside a longer name) into "@name".
		/// </summary>
		public override string TranslateStatement(string stmt)
		{
			stmt = Regex.Replace(stmt, @"\bNVL\s*\(", NvlFunction, RegexOptions.IgnoreCase);
			foreach (SQLCommandParameter param in parameters)
				stmt = Regex.Replace(stmt, ":" + Regex.Escape(param.Name) + "(?![A-Za-z0-9_])", "@" + param.Name, RegexOptions.IgnoreCase);
			return stmt;
		}

		public override object SelectCurrentDateTime()
		{
			return ExecuteScalar("SELECT GETDATE()", false, false);
		}

		/// <summary>
		/// Errors of severity 20 and above end the connection.
		/// </summary>
		public override bool IsConnectionError(Exception ex)
		{
			return ex is SqlException && ((SqlException)ex).Class >= 20;
		}

		#region Factory methods required by SQLQueryBase
		protected override IDbCommand NewCommand()
		{
			return new SqlCommand();
		}

		protected override IDataParameter NewParameter(string name, object val)
		{
			return new SqlParameter(name.StartsWith("@") ? name : "@" + name, val ?? DBNull.Value);
		}

		protected override IDbDataAdapter NewDataAdapter()
		{
			return new SqlDataAdapter();
		}

		protected override IDbDataAdapter NewDataAdapter(IDbCommand command)
		{
			return new SqlDataAdapter(command as SqlCommand);
		}

		protected override IDbConnection NewConnection(string connectionString)
		{
			return new SqlConnection(connectionString);
		}

		protected override void DeriveParameters(IDbCommand command)
		{
			SqlCommandBuilder.DeriveParameters(command as SqlCommand);
		}

		protected override bool IsDbException(Exception ex)
		{
			return ex is SqlException;
		}
		#endregion

		public SQLQuery(string ConnectionString) : this(ConnectionString, null, false)
		{}
		public SQLQuery(string ConnectionString, bool reuseConnection) : this(ConnectionString, null, reuseConnection)
		{}
		public SQLQuery(IDbConnection Connection) : this(Connection.ConnectionString, Connection, false)
		{}
		public SQLQuery(IDbConnection Connection, bool reuseConnection) : this(Connection.ConnectionString, Connection, reuseConnection)
		{}
		protected SQLQuery(string ConnectionString, IDbConnection Connection, bool reuseConnection) : base(ConnectionString, Connection, reuseConnection)
		{}
	}
}
