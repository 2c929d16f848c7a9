using System;
using System.Data;
using System.Windows.Forms;

namespace PELVIVEL.Tools.SQL
{
	/// <summary>
	/// Query type
	/// </summary>
	public enum SQLQueryType
	{
		/// <summary>
		/// SQL select statement
		/// </summary>
		SQLSelect = 0,
		/// <summary>
		/// SQL insert/update/delete statement
		/// </summary>
		SQLUpdateData = 1,
		/// <summary>
		/// SQL stored procedure
		/// </summary>
		SQLStoredProcedure = 2,
		/// <summary>
		/// SQLSelect executed directly (e.g. "DESC table")
		/// </summary>
		SQLSelectExecuteDirect=3,
		/// <summary>
		/// SQLInsert/Update/Delete (DML) executed directly (e.g. "Create or Replace view..") 
		/// </summary>
		SQLUpdateDataExecuteDirect=4
	}
	
	/// <summary>
	/// Database type
	/// </summary>
	public enum SQLDatabaseType
	{ // WARNING: *SQLQuery classes are heavily dependent on integer codings below. Doing any change please update accordingly!
		/// <summary>
		/// Oracle
		/// </summary>
		Oracle=0,
		/// <summary>
		/// OleDb
		/// </summary>
		Ole=1,
		/// <summary>
		/// Odbc
		/// </summary>
		Odbc=2,
		/// <summary>
		/// SQL-Server
		/// </summary>
		SqlServer=3,
		/// <summary>
		/// Pervasive
		/// </summary>
		Pervasive=4,
		/// <summary>
		/// MySql
		/// </summary>
		MySql=5,
		/// <summary>
		/// SQLServerCE
		/// </summary>
		SqlServerCe=6
	}

	/// <summary>
	/// Summary description for ISQLQuery.
	/// </summary>
	public interface ISQLQuery : System.IDisposable
	{
		#region Original <I>OracleSQLQuery</I>
		bool PassException  // do not fire exceptions
		{
			get;
			set;
		}

		string ConnectionString
		{
			get;
		}

		IDbConnection Connection
		{
			get;
		}

		string DatabaseName
		{
			get;
			set;
		}

		string UserName
		{
			get;
			set;
		}

		string UserPassword
		{
			get;
			set;
		}

		//
		// gets command description
		//
		IDbCommand PreviousCommand
		{
			get;
		}

		//
		// if not null (defualt) change the cursor when a command is executed and changed back after its execution
		//
		Cursor WaitCursor
		{
			get;
			set;
		}

		/// <summary>
		/// The Pervasive query never reports an exception as a connection error.
		/// </summary>
		bool ReconnectOnConnectionError	// Reconnect to the database connection error is detected. Default true
		{
			get;
			set;
		}

		object this[int RowIndex,int ColIndex]
		{
			get;
		}

		object this[int RowIndex,string ColName]
		{
			get;
		}

		//
		// access to exceptions / error codes and messages
		//
		int GetLastDBErrorCode();

		string GetLastDBErrorMessage();

		//
		// sets SQL command parameters
		//
		void SetParam(string Name,object obj);
		void SetParam(string Name,object obj,object objDefault);
		void SetParam(string CursorName);

		//
		// sets SQL parameters at index
		//
		void InsertParam(int Index,string Name,object obj);
		void InsertParam(int Index,string CursorName);

	    /// <summary>
	    /// The Pervasive query rewrites parameters in this index order. Each ':' plus Name in the
	    /// text, matched ignoring case, becomes '?'.
	    /// </summary>
	    object GetParam(int Index);
		object GetParam(string Name);

		object RemoveParam(string Name);
		object RemoveParam(int Index);

		int GetParamCount();
		void ClearParams();

		//
		// tests connection availability
		//
		bool TestConnection();

		//
		// connects to DB server and database
		//
		bool ConnectDatabase();

		//
		// disconnects from DB server
		//
		bool DisConnectDatabase();

		//
		// gets current SQL date time
		//
		object SelectCurrentDateTime();

		//
		// executes non query SQL command
		//
		int ExecuteNonQuery(string CommandText);

		//
		// executes SQL command
		//
		object ExecuteCommand(string CommandText);
		object ExecuteCommand(string CommandText,SQLQueryType Type);
		object ExecuteCommand(string CommandText,SQLQueryType Type,bool EnforceConstraints,bool ConsiderSchema);
		object ExecuteCommandAgain();

		object ExecuteScalar(string CommandText);
		object ExecuteScalar(string CommandText, bool EnforceConstraints, bool ConsiderSchema);

		//
		// access to executed result returned table and alll of it's members:
		// columns, column types, defualt values, names, stc...
		//
		int[] GetPrimaryKeyIndices();

		DataTable GetTable();

		int GetColumnCount();

		DataColumn GetColumn(int Index);

		string[] GetColumnValues(int Index);

		string GetColumnName(int Index);

		string GetColumnCaption(int Index);

		Type GetColumnType(int Index);

		object GetColumnDefaultValue(int Index);

		string GetColumnExpression(int Index);

		int GetColumnMaxLength(int Index);

		bool GetColumnReadOnly(int Index);

		int GetColumnOrdinal(string Name);

		bool GetColumnUnique(int Index);

		bool GetColumnAllowDBNull(int Index);

		bool GetColumnAutoIncrement(int Index);

		bool GetColumnPrimaryKey(int Index);

		int GetColumnPrecision(int Index);

		int GetColumnScale(int Index);

		string GetColumnScaleString(int Index);

		int GetRowCount();

		DataRow GetRow(int Index);

		object GetField(int RowIndex,int ColIndex);

		object GetField(int RowIndex,string ColName);

		int GetConstraintCount();

		Type GetConstraintType(int Index);

		string GetConstraintName(int Index);

		//
		// access for additional DB information
		//
		string GetTableComment(string TableName);
		string GetColumnComment(string TableName,string ColumnName);

		//
		// transactions support
		//
		void BeginTransaction();
		void Commit();
		void Rollback();
		bool IsInTransaction();

		#endregion
		#region cleaned Interface
		/// <summary>
		/// Gets the Type of the SQLQuery object. Useful for storing in DBMS systems, and casting to derived objects.
		/// </summary>
		SQLDatabaseType DatabaseType
		{
			// Compared or stored as an integer, so the codes in SQLDatabaseType must stay fixed.
			// The Pervasive query returns 4.
			get;
		}
		#endregion
	}
}
