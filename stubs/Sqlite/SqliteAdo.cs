// Stand-in support shared by stubs/SqlServerCe and stubs/Pervasive (not a vendor's code): ADO.NET
// connection, command and parameter classes that hand every command on to SQLite through
// Mono.Data.Sqlite. "Data Source=<file>" in the connection string names the SQLite file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Stubs.Sqlite
{
	public abstract class SqliteDbConnection : DbConnection
	{
		internal SqliteConnection inner;
		private string connectionString = string.Empty;
		private string file = string.Empty;

		public override string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value ?? string.Empty;
				DbConnectionStringBuilder b = new DbConnectionStringBuilder();
				b.ConnectionString = connectionString;
				object ds;
				file = b.TryGetValue("Data Source", out ds) ? ds.ToString().Trim('"') : string.Empty;
				if (inner != null) inner.Dispose();
				inner = new SqliteConnection("Data Source=" + file + ";Version=3");
			}
		}
		public override string Database { get { return file; } }
		public override string DataSource { get { return file; } }
		public override string ServerVersion { get { return "SQLite " + SqliteConnection.SQLiteVersion; } }
		public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : inner.State; } }
		public override void Open() { inner.Open(); }
		public override void Close() { if (inner != null) inner.Close(); }
		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(); }
		protected override void Dispose(bool disposing) { if (disposing && inner != null) inner.Dispose(); base.Dispose(disposing); }
	}

	public abstract class SqliteDbCommand : DbCommand
	{
		private readonly SqliteCommand inner = new SqliteCommand();
		private readonly SqliteDbParameterCollection parameters = new SqliteDbParameterCollection();
		private SqliteDbConnection connection;

		/// <summary>Turns the caller's SQL into SQLite's dialect.</summary>
		protected abstract string Rewrite(string sql);
		/// <summary>True when the SQL marks parameters with '?' and binds them by position.</summary>
		protected abstract bool Positional { get; }
		protected abstract DbException Error(Exception ex);

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbConnection DbConnection { get { return connection; } set { connection = (SqliteDbConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }
		public override void Cancel() { }
		public override void Prepare() { }
		public override int ExecuteNonQuery() { return Run(c => c.ExecuteNonQuery()); }
		public override object ExecuteScalar() { return Run(c => c.ExecuteScalar()); }
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Run(c => c.ExecuteReader(behavior)); }

		private T Run<T>(Func<SqliteCommand, T> execute)
		{
			inner.Connection = connection.inner;
			inner.Transaction = DbTransaction as SqliteTransaction;
			inner.CommandText = Rewrite(CommandText);
			inner.Parameters.Clear();
			foreach (DbParameter p in parameters)
			{
				SqliteParameter sp = new SqliteParameter(Positional ? null : p.ParameterName, p.Value ?? DBNull.Value);
				if (p.Value is decimal) sp.DbType = DbType.Double;
				inner.Parameters.Add(sp);
			}
			try { return execute(inner); }
			catch (SqliteException ex) { throw Error(ex); }
		}
	}

	public abstract class SqliteDbParameter : DbParameter
	{
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.Object; }
	}

	public class SqliteDbParameterCollection : DbParameterCollection
	{
		private readonly List<DbParameter> items = new List<DbParameter>();

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items; } }
		public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return items.Contains((DbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
		public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
		public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
		public override void Remove(object value) { items.Remove((DbParameter)value); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
		protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
	}
}
