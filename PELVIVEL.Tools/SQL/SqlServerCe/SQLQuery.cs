/*
 * Adapts the SQL Server query class to SQL Server Compact by building SqlCe commands, parameters,
 * adapters and connections in the factory methods, so the base class keeps its SQL Server dialect
 * and parameter rewriting. The only other changes are NVL rewriting to COALESCE, stored procedures
 * being refused, and the database name being taken from the connection string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace PELVIVEL.Tools.SQL.SqlServerCe
{
	/// <summary>
	/// SQLQuery for SQL Server Compact (System.Data.SqlServerCe): the SQL Server dialect on an
	/// embedded .sdf file, which DatabaseName names.
	/// </summary>
	public class SQLQuery : PELVIVEL.Tools.SQL.SqlServer.SQLQuery
	{
		public override SQLDatabaseType DatabaseType
		{
			get { return SQLDatabaseType.SqlServerCe; }
		}

		/// <summary>
		/// Compact has no ISNULL().
		/// </summary>
		protected override string NvlFunction
		{
			// The inherited TranslateStatement puts this in place of each "NVL(", so "NVL(a, 0)"
			// becomes "COALESCE(a, 0)".
			get { return "COALESCE("; }
		}

		/// <summary>
		/// An embedded file has no connection to lose.
		/// </summary>
		public override bool IsConnectionError(Exception ex)
		{
			return false;
		}

		#region Factory methods required by SQLQueryBase
		protected override IDbCommand NewCommand()
		{
			return new SqlCeCommand();
		}

		protected override IDataParameter NewParameter(string name, object val)
		{
			// "Id" and "@Id" both become "@Id"; a null value is sent as DBNull.Value.
			return new SqlCeParameter(name.StartsWith("@") ? name : "@" + name, val ?? DBNull.Value);
		}

		protected override IDbDataAdapter NewDataAdapter()
		{
			return new SqlCeDataAdapter();
		}

		protected override IDbDataAdapter NewDataAdapter(IDbCommand command)
		{
			// Expects a command made by NewCommand; a command of any other type arrives as null.
			return new SqlCeDataAdapter(command as SqlCeCommand);
		}

		protected override IDbConnection NewConnection(string connectionString)
		{
			return new SqlCeConnection(connectionString);
		}

		/// <summary>
		/// Compact has no stored procedures.
		/// </summary>
		protected override void DeriveParameters(IDbCommand command)
		{
			// Every call throws, so any stored-procedure path that derives parameters fails here.
			throw new NotSupportedException("SQL Server Compact kennt keine Stored Procedures");
		}

		protected override bool IsDbException(Exception ex)
		{
			return ex is SqlCeException;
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
		{
			// Runs after the base constructor: "Data Source=app.sdf" sets databaseName to
			// "app.sdf"; without that key, databaseName is left unchanged.
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = ConnectionString;
			object dataSource;
			if (builder.TryGetValue("Data Source", out dataSource))
				databaseName = dataSource.ToString();
		}
	}
}
