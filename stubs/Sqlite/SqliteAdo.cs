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
	/// <summary>
	/// Connections, commands and parameters that pass ADO.NET calls through to a Mono.Data.Sqlite
	/// connection. A derived command rewrites the SQL text and chooses named or positional binding,
	/// and Run then copies the parameters onto an inner SqliteCommand on each execution. Readers
	/// come back as a TypedReader holding every row read ahead. Setting ConnectionString throws
	/// away the inner connection and keeps only its Data Source value.
	/// </summary>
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
		/// <summary>
		/// The requested isolation level is ignored, and SQLite's default transaction is begun
		/// instead.
		/// </summary>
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
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Run(c => TypedReader.Read(c.ExecuteReader(behavior))); }

		private T Run<T>(Func<SqliteCommand, T> execute)
		{
			inner.Connection = connection.inner;
			inner.Transaction = DbTransaction as SqliteTransaction;
			inner.CommandText = Rewrite(CommandText);
			inner.Parameters.Clear();
			foreach (DbParameter p in parameters)
			{
				SqliteParameter sp = new SqliteParameter(Positional ? null : p.ParameterName, p.Value ?? DBNull.Value);
				// The caller's DbType and Size are not passed on, unlike the real providers, and a
				// decimal value is bound as a double.
				if (p.Value is decimal) sp.DbType = DbType.Double;
				inner.Parameters.Add(sp);
			}
			try { return execute(inner); }
			catch (SqliteException ex) { throw Error(ex); }
		}
	}

	/// <summary>
	/// A SQLite reader's rows, read ahead and typed as SQL Server types them. SQLite gives each value
	/// its own type and its reader takes an expression column's type from the first row (10.7 came
	/// back as 11 after a row holding 19); a column declared DECIMAL or NUMERIC, and an expression
	/// column holding a non-integer number in any row, reads as decimal.
	/// </summary>
	internal sealed class TypedReader : DbDataReader
	{
		private readonly DataTable schema;
		private readonly List<object[]> rows = new List<object[]>();
		private int row = -1;
		private bool closed;

		internal static TypedReader Read(SqliteDataReader r)
		{
			using (r)
				return new TypedReader(r);
		}

		private TypedReader(SqliteDataReader r)
		{
			schema = r.GetSchemaTable();
			string[] declared = new string[r.FieldCount];
			for (int i = 0; i < declared.Length; i++) declared[i] = r.GetDataTypeName(i);
			while (r.Read()) { object[] v = new object[r.FieldCount]; r.GetValues(v); rows.Add(v); }
			for (int i = 0; i < declared.Length; i++)
				if (System.Text.RegularExpressions.Regex.IsMatch(declared[i], "DECIMAL|NUMERIC", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
					|| declared[i].Length == 0 && rows.Exists(v => v[i] is double))
					schema.Rows[i]["DataType"] = typeof(decimal);
		}

		public override int FieldCount { get { return schema.Rows.Count; } }
		public override bool HasRows { get { return rows.Count > 0; } }
		public override bool IsClosed { get { return closed; } }
		public override int RecordsAffected { get { return -1; } }
		public override int Depth { get { return 0; } }
		public override object this[int i] { get { return GetValue(i); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override bool Read() { return ++row < rows.Count; }
		public override bool NextResult() { return false; }
		public override void Close() { closed = true; }
		public override DataTable GetSchemaTable() { return schema; }
		public override string GetName(int i) { return (string)schema.Rows[i]["ColumnName"]; }
		/// <summary>
		/// An unknown name gives -1 here, whereas ADO.NET readers such as SqlDataReader throw
		/// IndexOutOfRangeException.
		/// </summary>
		public override int GetOrdinal(string name) { int i = FieldCount - 1; while (i >= 0 && !string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) i--; return i; }
		public override Type GetFieldType(int i) { return (Type)schema.Rows[i]["DataType"]; }
		public override string GetDataTypeName(int i) { return GetFieldType(i).Name; }
		public override object GetValue(int i) { object v = rows[row][i]; return GetFieldType(i) == typeof(decimal) && !(v is DBNull) ? Convert.ToDecimal(v) : v; }
		public override int GetValues(object[] values) { int n = Math.Min(values.Length, FieldCount); for (int i = 0; i < n; i++) values[i] = GetValue(i); return n; }
		public override bool IsDBNull(int i) { return rows[row][i] is DBNull; }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
		public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
		public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
		public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
		public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
		public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
		public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
		public override Guid GetGuid(int i) { return (Guid)GetValue(i); }
		public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
		public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
		public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
		public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
		/// <summary>
		/// Byte and character streaming throws NotSupportedException in this stub, while the real
		/// readers return the requested slice.
		/// </summary>
		public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
		public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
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
