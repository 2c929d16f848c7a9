/*
 * Runs SQL through an ADO.NET provider that subclasses supply via the abstract factory methods: it
 * binds named parameters found in the statement text, executes selects, updates, scalars and
 * stored procedures, and keeps the last select result in a DataTable for typed reads. The execute
 * methods build or clone a command, bind parameters where they take any, call ConnectDatabase,
 * attach the shared connection and transaction, may retry once after a reconnect, then call
 * DisConnectDatabase when CloseAfterExecute is set and no transaction is open. Connection and
 * transaction sit in a SQLQueryConnection holder, shared through a static table when
 * reuseConnection is set. Failures go to HandleException, usually followed by a message box and a
 * sentinel return.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using PELVIVEL.Tools.Log;

namespace PELVIVEL.Tools.SQL
{
	/// <summary>
	/// Basic APIs to send SQL statments and to open, read, close and update data table.
	/// </summary>
	public abstract class SQLQueryBase : ISQLQuery, IDisposable
	{
		/// <summary>
		/// IDataAdapter Object to save DataTable into DataSet.
		/// </summary>
		protected IDbDataAdapter da;
	
		/// <summary>
		/// DataSet Object to store DataTable results.
		/// </summary>
		protected DataSet ds;

		/// <summary>
		/// DataTable Object to manipulate the data table results.
		/// </summary>
		protected DataTable dataTable;
		/// <summary>
		/// Table to store the internal schema of the database.
		/// </summary>
		protected DataTable schemaTable;

		/// <summary>
		/// Sets if an open transaction is rolled back when an exception is handled.
		/// </summary>
		protected bool rollbackOnException = true;

		/// <summary>
		/// Gets the type of the underlying database.
		/// </summary>
		public abstract SQLDatabaseType DatabaseType
		{
			get;
		}

		/// <summary>
		/// ArrayList Object to store and handle parameters.
		/// </summary>
		protected ArrayList parameters;
	
		/// <summary>
		/// Error code of the last catched exception
		/// </summary>
		protected int errorCode;
		/// <summary>
		/// Message of the last catched exception
		/// </summary>
		protected string errorMessage;
		/// <summary>
		/// SQL-Statement, executed on error
		/// </summary>
		protected string errorStatement;
		/// <summary>
		/// sets if queries should use the same connection, 
		/// sometimes oracle does not allow multiple connections
		/// </summary>
		protected bool reuseConnection;

		/// <summary>
		/// Stores the custom connection string used to query an alternate database
		/// </summary>
		protected string connectionString = string.Empty;
		
		/// <summary>
		/// Stores the username.
		/// </summary>
		protected string userName = string.Empty;
		/// <summary>
		/// Stores the userpassword.
		/// </summary>
		protected string userPassword = string.Empty;

		/// <summary>
		/// sets if the exception is terminal (ie. the throw is catched upper level) or passed to the calling level
		/// </summary>
		protected bool passException = false;

		/// <summary>
		/// Shared connection and transaction used by this query.
		/// </summary>
		protected SQLQueryConnection sqlQueryConnection;
		
		/// <summary>
		/// Stores the database name.
		/// </summary>
		protected string databaseName;
		/// <summary>
		/// Object to store the previous IDbCommand object.
		/// </summary>
		protected IDbCommand prevCommand;

		/// <summary>
		/// Stores the previous command type.
		/// </summary>
		protected SQLQueryType prevType;
		/// <summary>
		/// Enforce to check the constraint of the Select-SQLStatement into the DataTable object, default: <B>false</B>.
		/// </summary>
		protected bool enforceConstraints = false;
		/// <summary>
		/// Gets or sets whether the Select-SQLStatement should consider the schema into the DataTable object, default: <B>false</B>
		/// </summary>
		protected bool considerSchema = false;

		/// <summary>
		/// sets if the statement is re-executed after the an connection error
		/// </summary>
		protected bool reconnectOnConnectionError = false;

		/// <summary>
		/// Gets or sets the immediate command timeout.
		/// Specify the time in seconds. A value of -1 denotes the immediate command Timeout property from the SQLQuery connection. A value of
		/// 0 indicates no limit (an attempt to execute a command will wait indefinitely). 
		/// </summary>
		protected int commandTimeout = -1;
		/// <summary>
		/// Sets if the connection was closed after each command.
		/// This property is mostly used for test-purpose. Some database 
		/// implementations cache connections and allow only one open connection at
		/// same time. With this flag set to false, you can have multiple 
		/// SQLQuery instances working, without the need of refcounting and
		/// reusing the database connection.
		/// </summary>
		protected bool closeAfterExecute = true;
		/// <summary>
		/// When null, the execute methods leave Cursor.Current unchanged; when set, they show it
		/// while the statement runs.
		/// </summary>
		protected Cursor waitCursor = null;
		/// <summary>
		/// To avoid recursion while handling exceptions
		/// </summary>
		protected bool doHandleException = false;
		/// <summary>
		/// Process-wide table of shared SQLQueryConnection holders, filled only when
		/// reuseConnection is true. A key is either the connection string or, for a connection
		/// object passed in, the string form of that object's hash code. DisConnectDatabase removes
		/// both kinds of key, so the next constructor call with the same key builds a fresh holder.
		/// </summary>
		protected static SortedList s_Connections = new SortedList();
		protected static SortedList s_Transactions = new SortedList();
		/// <summary>
		/// disposing is true only while Dispose runs; isDisposed becomes true afterwards and stops
		/// the finalizer from decrementing the reference count a second time.
		/// </summary>
		bool disposing = false;
		bool isDisposed = false;
		public bool Disposing { get { return disposing; } }
		public bool IsDisposed { get { return isDisposed; } }
		/// <summary>
		/// Releases this instance's share of the connection holder by decrementing its reference
		/// count; it does not close or dispose the database connection. Any exception, for example
		/// the one raised when no holder was created, is swallowed.
		/// </summary>
		public void Dispose()
		{
			disposing = true;
			try
			{
				sqlQueryConnection.DecRef();
			}
			catch (Exception)
			{
			}

			disposing = false;
			isDisposed = true;
		}
		/// <summary>
		/// Provider factory hooks implemented by each subclass; every command, parameter, adapter
		/// and connection in this class is created through them.
		/// </summary>
		protected abstract IDbCommand NewCommand();
		/// <summary>
		/// Used both when cloning commands and when binding; the binding code passes DBNull first
		/// and sets the real value afterwards.
		/// </summary>
		protected abstract IDataParameter NewParameter(string name, object val);
		protected abstract IDbDataAdapter NewDataAdapter();
		protected abstract IDbDataAdapter NewDataAdapter(IDbCommand command);
		protected abstract IDbConnection NewConnection(string connectionString);
		/// <summary>
		/// Called by ExecuteStoredProcedure after connection and transaction are attached; the
		/// binding loop there walks whatever parameters this leaves on the command.
		/// </summary>
		protected abstract void DeriveParameters(IDbCommand command);
		/// <summary>
		/// Decides which failures count as database errors: HandleException records error details
		/// only for these, ExecuteStoredProcedure hands only these to HandleException, and every
		/// reconnect-and-retry check requires it.
		/// </summary>
		protected abstract bool IsDbException(Exception ex);

		#region Extended Exception handling
		/// <summary>
		/// Sets if the exception is handled (ie no mesage box) or passed to the calling level.
		/// Only for test-purpose.
		/// </summary>
		public bool PassException
		{
			set
			{
				passException = value;
			}
			get
			{
				return passException;
			}
		}
		#endregion
		#region Handling for __dummy_dbo__
		/// <summary>
		/// Translates specific statements to database specific syntax e.g. MySql, Interbase, SqlServer...
		/// </summary>
		/// <param name="stmt">statement to translate</param>
		/// <returns>translated statement</returns>
		public virtual string TranslateStatement(string stmt)
		{
			// Base version returns the text unchanged. The select/update and scalar paths send the
			// translated text to the database but look for parameter names in the untranslated
			// text.
			return stmt;
		}
		#endregion
		/// <summary>
		/// Gets the connection string from the database server object.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
		}
		/// <summary>
		/// Gets the underlying database connection
		/// </summary>
		public IDbConnection Connection
		{
			get
			{
				// Reads through the shared holder, so instances sharing it see a connection
				// replaced by CreateConnection or set to null by DeleteConnection. There is no
				// holder when the constructor got an empty connection string and no connection
				// object; reading this then throws NullReferenceException.
				return sqlQueryConnection.connection;
			}
		}
		/// <summary>
		/// Gets the underlying database transaction
		/// </summary>
		public IDbTransaction Transaction
		{
			get
			{
				// Non-null while a transaction begun through any instance sharing the holder is
				// open; the execute methods attach it to each command they run and skip
				// disconnecting while it is set.
				return sqlQueryConnection.transaction;
			}
		}
		/// <summary>
		/// Gets or sets the database name.
		/// </summary>
		public string DatabaseName
		{
			get
			{
				return databaseName;
			}
			set
			{
				databaseName = value;
			}
		}
		/// <summary>
		/// Gets or sets the UserName (Userid) 
		/// </summary>
		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;
			}
		}
		/// <summary>
		/// Gets or sets the UserPassword 
		/// </summary>
		public string UserPassword
		{
			get
			{
				return userPassword;
			}
			set
			{
				userPassword = value;
			}
		}

        public System.Data.IDbCommand PreviousCommand {
            // Returns the clone saved after the last successful first run of a select, update or
            // stored procedure; it is null after a failed first run and after any scalar call,
            // which clears it.
            get { return prevCommand; }
        }

        public SQLQueryType PreviousCommandType {
            // Updated only together with PreviousCommand on success, so it can still name a type
            // from an earlier call while PreviousCommand is null.
            get { return prevType; }
        }

        public bool EnforceConstraints {
            // Copied into DataSet.EnforceConstraints before each adapter fill.
            get { return enforceConstraints; }
            set { enforceConstraints = value; }
        }

        /// <summary>
        /// When true, the select path calls FillSchema before Fill, which adds a schema step with
        /// its own single retry.
        /// </summary>
        public bool ConsiderSchema {
            get { return considerSchema; }
            set { considerSchema = value; }
        }

        /// <summary>
        /// Builds a fresh provider command that carries only the text and each parameter's name and
        /// value; connection, transaction, command type, parameter directions and timeout are not
        /// copied. Callers attach connection and transaction again before running, and the
        /// select/update path clears the copied parameters and rebinds them from the current
        /// parameter list.
        /// </summary>
        protected virtual System.Data.IDbCommand CloneCommand(System.Data.IDbCommand src) {
            System.Data.IDbCommand result = NewCommand();
            result.CommandText = src.CommandText;

            result.Parameters.Clear();
            for (int i = 0; i != src.Parameters.Count; ++i) {
                System.Data.IDataParameter param = ((System.Collections.IList)src.Parameters)[i] as System.Data.IDataParameter;
                result.Parameters.Add(NewParameter(param.ParameterName, param.Value));
            }

            return result;
        }

        /// <summary>
        /// Base version treats no exception as a connection error, so unless a subclass overrides
        /// it the reconnect-and-retry branches in ConnectDatabase, the execute methods and
        /// BeginTransaction are never taken.
        /// </summary>
        public virtual bool IsConnectionError(System.Exception ex) {
            return false;
        }
        /// <summary>
        /// Returns the earliest position at which any separator starts, or -1 when none occurs or
        /// Separator is null. MinIndex starts at Text.Length + 10, a position no match can have, so
        /// keeping that value means nothing matched. SeparatorNumber is the array index of the last
        /// separator that occurs anywhere in Text: for "(:a and b=:c" the result is 0 (the "(:")
        /// while SeparatorNumber is 4 (the "=:").
        /// </summary>
        protected int IndexOfAny(string Text, string[] Separator, out int SeparatorNumber) {
            SeparatorNumber = -1;
            if (Separator == null) return -1;

            int CurIndex;
            int MinIndex = Text.Length + 10;
            for (int i = 0; i != Separator.Length; ++i) {
                CurIndex = Text.IndexOf(Separator[i]);
                if (CurIndex != -1) {
                    SeparatorNumber = i;
                    MinIndex = System.Math.Min(MinIndex, Text.IndexOf(Separator[i]));
                }
            }
            if (MinIndex == Text.Length + 10) return -1;
            return MinIndex;
        }
        /// <summary>
        /// Cuts Text at every separator occurrence from left to right and returns the pieces
        /// without the separators; empty Text gives null and a null Separator array gives the whole
        /// text as one piece. Each step removes the piece plus the length of the separator reported
        /// by IndexOfAny; every separator array passed in this class holds only two-character
        /// entries, so two characters are removed whichever entry is reported.
        /// </summary>
        protected string[] Split(string Text, string[] Separator) {
            if (Text == "") return null;
            string[] Result;
            if (Separator == null) {
                Result = new string[1];
                Result[0] = Text;
                return Result;
            }
            int SeparatorNumber = 0;
            System.Collections.ArrayList ResultArray = new System.Collections.ArrayList();
            // Example: "where a =:x and b in (:y)" finds "=:" at 8, giving "where a " and leaving
            // "x and b in (:y)"; then "(:" at 11 gives "x and b in " and leaves "y)"; no separator
            // remains, so "y)" is the last piece.
            do {
                int Index;
                int IndexOfSeparator = IndexOfAny(Text, Separator, out Index);
                if (IndexOfSeparator == -1) {
                    ResultArray.Add(Text);
                    Text = "";
                }
                else {
                    ResultArray.Add(Text.Substring(0, IndexOfSeparator));
                    Text = Text.Remove(0, IndexOfSeparator + Separator[Index].Length);
                    ++SeparatorNumber;
                }
            } while (Text.Length > 0);
            Result = new string[ResultArray.Count];
            for (int i = 0; i != ResultArray.Count; ++i) {
                Result[i] = (string)ResultArray[i];
            }
            return Result;
        }

        /// <summary>
        /// Returns null when no select result exists; otherwise the value comes from GetField, so a
        /// bad row or column shows a message box and yields null, or throws when PassException is
        /// set.
        /// </summary>
        public object this[int RowIndex, int ColIndex] {
            get {
                if (dataTable != null)
                    return this.GetField(RowIndex, ColIndex);
                else
                    return null;
            }
        }
        /// <summary>
        /// The column is found through the DataRow name indexer, so an unknown name takes the same
        /// error path as a bad index.
        /// </summary>
        public object this[int RowIndex, string ColName] {
            get {
                if (dataTable != null)
                    return this.GetField(RowIndex, ColName);
                else
                    return null;
            }
        }

        /// <summary>
        /// Null or DBNull, including the no-result case, gives 0. Other values go through ToString
        /// and int.Parse in the current culture, so the cell must print as whole-number text: a
        /// decimal 3.00 prints as "3.00" and int.Parse throws FormatException, which this method
        /// does not catch.
        /// </summary>
        public int AsInt(int RowIndex, int ColIndex) {
            object val = this[RowIndex, ColIndex];
            if (val != null && val != System.DBNull.Value)
                return int.Parse(val.ToString());
            else
                return 0;
        }
        /// <summary>
        /// Same conversion rule as AsInt with long range; a value such as 5000000000 parses here
        /// but exceeds int range in AsInt.
        /// </summary>
        public long AsLong(int RowIndex, int ColIndex) {
            object val = this[RowIndex, ColIndex];
            if (val != null && val != System.DBNull.Value)
                return long.Parse(val.ToString());
            else
                return 0;
        }
        /// <summary>
        /// Parses ToString output with decimal.Parse; both steps use the current culture, so a
        /// numeric cell round-trips, and null or DBNull gives 0.
        /// </summary>
        public decimal AsDecimal(int RowIndex, int ColIndex) {
            object val = this[RowIndex, ColIndex];
            if (val != null && val != System.DBNull.Value)
                return decimal.Parse(val.ToString());
            else
                return new decimal(0);
        }
        /// <summary>
        /// Tries three rules in order: a decimal cell is true when non-zero, other values go
        /// through bool.Parse, which accepts "True" or "False" in any letter case, and text that is
        /// neither falls to int.Parse, where 0 is false and any other integer true. Example: an int
        /// cell 1 prints as "1", bool.Parse fails, int.Parse gives 1, result true. Text such as
        /// "yes" fails both parses and the second FormatException leaves the method.
        /// </summary>
        public bool AsBool(int RowIndex, int ColIndex) {
            object val = this[RowIndex, ColIndex];
            if (val != null && val != System.DBNull.Value) {
                try {
                    // AsBool with value as decimal, also automation make booleans to float: TRUE is -1.00
                    if (val is decimal) {
                        return ((decimal)val != 0);
                    }
                    else {
                        return bool.Parse(val.ToString());
                    }
                }
                catch (System.FormatException) {
                    return (int.Parse(val.ToString()) == 0 ? false : true);
                }
            }
            else
                return false;
        }
        /// <summary>
        /// Missing values give DateTime.MinValue. A DateTime cell is printed in the default
        /// current-culture format and parsed back, which drops fractional seconds: 12:30:15.750
        /// comes back as 12:30:15.
        /// </summary>
        public System.DateTime AsDateTime(int RowIndex, int ColIndex) {
            object val = this[RowIndex, ColIndex];
            if (val != null && val != System.DBNull.Value)
                return System.DateTime.Parse(val.ToString());
            else
                return System.DateTime.MinValue;
        }
        /// <summary>
        /// Null and DBNull both give an empty string, so a database NULL and an empty text cell
        /// look the same here; IsDBNull tells them apart.
        /// </summary>
        public string AsString(int RowIndex, int ColIndex) {
            object val = this[RowIndex, ColIndex];
            if (val != null && val != System.DBNull.Value)
                return val.ToString();
            else
                return "";
        }

        /// <summary>
        /// Name-based twin of AsInt(int, int); without PassException an unknown column name makes
        /// GetField return null after its message box, and the result is 0.
        /// </summary>
        public int AsInt(int RowIndex, string ColName) {
            object val = this[RowIndex, ColName];
            if (val != null && val != System.DBNull.Value)
                return int.Parse(val.ToString());
            else
                return 0;
        }
        public long AsLong(int RowIndex, string ColName) {
            object val = this[RowIndex, ColName];
            if (val != null && val != System.DBNull.Value)
                return long.Parse(val.ToString());
            else
                return 0;
        }
        public decimal AsDecimal(int RowIndex, string ColName) {
            object val = this[RowIndex, ColName];
            if (val != null && val != System.DBNull.Value)
                return decimal.Parse(val.ToString());
            else
                return new decimal(0);
        }
        /// <summary>
        /// Same three-step rules as the index version; a double cell of 0 prints as "0", fails
        /// bool.Parse and gives false through int.Parse.
        /// </summary>
        public bool AsBool(int RowIndex, string ColName) {
            object val = this[RowIndex, ColName];
            if (val != null && val != System.DBNull.Value) {
                try {
                    // AsBool with value as decimal, also automation make booleans to float: TRUE is -1.00
                    if (val is decimal) {
                        return ((decimal)val != 0);
                    }
                    else {
                        return bool.Parse(val.ToString());
                    }
                }
                catch (System.FormatException) {
                    return (int.Parse(val.ToString()) == 0 ? false : true);
                }
            }
            else
                return false;
        }
        public System.DateTime AsDateTime(int RowIndex, string ColName) {
            object val = this[RowIndex, ColName];
            if (val != null && val != System.DBNull.Value)
                return System.DateTime.Parse(val.ToString());
            else
                return System.DateTime.MinValue;
        }
        public string AsString(int RowIndex, string ColName) {
            object val = this[RowIndex, ColName];
            if (val != null && val != System.DBNull.Value)
                return val.ToString();
            else
                return "";
        }

        /// <summary>
        /// True when no result table exists or the lookup failed and GetField returned null; a
        /// database NULL cell holds DBNull.Value and gives false here.
        /// </summary>
        public bool IsNull(int RowIndex, int ColIndex) {
            return (this[RowIndex, ColIndex] == null);
        }
        /// <summary>
        /// True only for a cell holding a database NULL; no result table gives false because the
        /// indexer returns null, not DBNull.Value.
        /// </summary>
        public bool IsDBNull(int RowIndex, int ColIndex) {
            return (this[RowIndex, ColIndex] == System.DBNull.Value);
        }
        public bool IsNull(int RowIndex, string ColName) {
            return (this[RowIndex, ColName] == null);
        }
        public bool IsDBNull(int RowIndex, string ColName) {
            return (this[RowIndex, ColName] == System.DBNull.Value);
        }

        /// <summary>
        /// Read by HandleException and by the result accessors' error paths; when false, an open
        /// transaction stays open after an error and has to be ended by Commit or Rollback.
        /// </summary>
        public bool RollbackOnException {
            get { return rollbackOnException; }
            set { rollbackOnException = value; }
        }
        /// <summary>
        /// Copied only onto the saved PreviousCommand after a successful first run, and only when
        /// it is not -1.
        /// </summary>
        public int CommandTimeout {
            get { return commandTimeout; }
            set { commandTimeout = value; }
        }

        /// <summary>
        /// The constructor sets it to the opposite of reuseConnection. While true, each execute
        /// method disconnects after running unless a transaction is open, and Commit and Rollback
        /// disconnect afterwards.
        /// </summary>
        public bool CloseAfterExecute {
            get { return closeAfterExecute; }
            set { closeAfterExecute = value; }
        }

        /// <summary>
        /// Enables the single reconnect-and-retry in the execute methods, which also needs
        /// IsConnectionError to report the failure and no open transaction.
        /// </summary>
        public bool ReconnectOnConnectionError {
            get { return reconnectOnConnectionError; }
            set { reconnectOnConnectionError = value; }
        }

        public Cursor WaitCursor {
            get { return waitCursor; }
            set { waitCursor = value; }
        }
        #region Constructor
        /// <summary>
        /// Builds a private connection holder from the string; nothing is registered in the shared
        /// table.
        /// </summary>
        public SQLQueryBase(string ConnectionString)
            : this(ConnectionString, null, false) { }
        /// <summary>
        /// With reuseConnection true, instances built with an equal connection string share one
        /// holder, and so one connection and one transaction, until DisConnectDatabase removes the
        /// entry.
        /// </summary>
        public SQLQueryBase(string ConnectionString,
            bool reuseConnection)
            : this(ConnectionString, null, reuseConnection) { }
        /// <summary>
        /// Wraps the given connection; its ConnectionString is kept, so after DisConnectDatabase
        /// deletes the connection, ConnectDatabase builds a new one from that string rather than
        /// reusing the object passed in.
        /// </summary>
        public SQLQueryBase(System.Data.IDbConnection Connection)
            : this(Connection.ConnectionString, Connection, false) { }
        /// <summary>
        /// Shares by the connection object's hash code, so instances given the same connection
        /// object share one holder.
        /// </summary>
        public SQLQueryBase(System.Data.IDbConnection Connection,
            bool reuseConnection)
            : this(Connection.ConnectionString, Connection, reuseConnection) { }
        /// <summary>
        /// Every public constructor ends here. It picks or creates the SQLQueryConnection holder,
        /// then increments its reference count once for this instance. Example: two instances built
        /// with reuseConnection true and the same string: the first finds no entry, creates a
        /// holder and registers it; the second finds that entry, takes the same holder, and the
        /// count becomes 2.
        /// </summary>
        protected SQLQueryBase(string ConnectionString,
            System.Data.IDbConnection dbConnection,
            bool reuseConnection) {
            this.parameters = new System.Collections.ArrayList();
            this.connectionString = ConnectionString;

            this.errorCode = 0;
            this.errorMessage = null;
            this.reuseConnection = reuseConnection;
            // With sharing on, the default keeps the connection open after each command;
            // DisConnectDatabase would otherwise delete the connection that every sharing instance
            // uses.
            this.closeAfterExecute = !reuseConnection;
            if (dbConnection == null) {
                // With an empty string and no connection object, no holder is made;
                // sqlQueryConnection stays null and the IncRef below is skipped.
                if (ConnectionString != string.Empty) {
                    if (!reuseConnection || !s_Connections.ContainsKey(ConnectionString)) {
                        sqlQueryConnection = new SQLQueryBase.SQLQueryConnection(NewConnection(ConnectionString));
                        if (reuseConnection) {
                            s_Connections.Add(ConnectionString, sqlQueryConnection);
                        }
                    }
                    else {
                        sqlQueryConnection = s_Connections[ConnectionString] as SQLQueryBase.SQLQueryConnection;
                    }
                }
            }
            else {
                // Connection objects are keyed by the string form of their hash code, in the same
                // table as connection-string keys.
                if (!this.reuseConnection || !s_Connections.ContainsKey(dbConnection.GetHashCode().ToString())) {
                    sqlQueryConnection = new SQLQueryBase.SQLQueryConnection(dbConnection);
                    if (reuseConnection) {
                        s_Connections.Add(dbConnection.GetHashCode().ToString(), sqlQueryConnection);
                    }
                }
                else {
                    sqlQueryConnection = s_Connections[dbConnection.GetHashCode().ToString()] as SQLQueryBase.SQLQueryConnection;
                }
            }
            if (sqlQueryConnection != null) {
                sqlQueryConnection.IncRef();
            }
        }
        /// <summary>
        /// Runs its decrement only when Dispose was not called, so each instance decrements the
        /// count at most once; like Dispose it swallows any error, for example when there is no
        /// holder.
        /// </summary>
        ~SQLQueryBase() {
            if (!IsDisposed) {
                try {
                    sqlQueryConnection.DecRef();
                }
                catch {
                }
            }
        }
        #endregion
        #region DB connect/disconnect
        /// <summary>
        /// Closes and reopens the current connection object before the single retry. Inside a
        /// transaction it does nothing, since closing the connection would end that transaction;
        /// the retry checks in the execute methods already require that no transaction is open.
        /// </summary>
        protected void ReConnect() {
            if (IsInTransaction()) return;
            Writer.Write("DBG: Entering ReConnect()");
            Connection.Close();
            Connection.Open();
            Writer.Write("DBG: Leaving ReConnect()");
        }
        /// <summary>
        /// Replaces the holder's connection with a new, unopened connection built from
        /// connectionString; ConnectDatabase calls it when the holder's connection is null and
        /// opens it afterwards.
        /// </summary>
        protected void CreateConnection() {
            Writer.Write("DBG: Entering CreateConnection()");
            sqlQueryConnection.connection = NewConnection(this.connectionString);
            Writer.Write("DBG: Leaving CreateConnection() | State: " + Connection.State);
        }
        /// <summary>
        /// Closes an open connection, disposes it and clears the holder's reference, so the next
        /// ConnectDatabase builds a new connection. Instances sharing the holder lose the
        /// connection as well.
        /// </summary>
        protected void DeleteConnection() {
            Writer.Write("DBG: Entering DeleteConnection()");
            if (sqlQueryConnection.connection != null) {
                if (sqlQueryConnection.connection.State == ConnectionState.Open) {
                    sqlQueryConnection.connection.Close();
                }
                sqlQueryConnection.connection.Dispose();
                sqlQueryConnection.connection = null;
            }
            Writer.Write("DBG: Leaving DeleteConnection()");
        }

        /// <summary>
        /// Starts a ReadCommitted transaction on the current connection, which has to be open
        /// already, and stores it in the shared holder, so later commands of every sharing instance
        /// run inside it.
        /// </summary>
        protected void CreateTransaction() {
            Writer.Write("DBG: Entering CreateTransaction()");
            sqlQueryConnection.transaction = Connection.BeginTransaction(IsolationLevel.ReadCommitted);
            Writer.Write("DBG: Leaving CreateTransaction()");
        }
        /// <summary>
        /// Disposes the transaction object and clears it from the holder without committing or
        /// rolling back; Commit and Rollback call it after ending the transaction, and clearing it
        /// is what lets DisConnectDatabase close the connection again.
        /// </summary>
        protected void DeleteTransaction() {
            Writer.Write("DBG: Entering DeleteTransaction()");
            if (sqlQueryConnection.transaction != null) {
                sqlQueryConnection.transaction.Dispose();
                sqlQueryConnection.transaction = null;
            }
            Writer.Write("DBG: Leaving DeleteTransaction()");
        }

        /// <summary>
        /// With a connection string it opens and closes a separate throwaway connection and leaves
        /// the shared one untouched; without one it opens and closes the shared connection itself.
        /// A failure goes through HandleException and returns false, or rethrows when PassException
        /// is set.
        /// </summary>
        public virtual bool TestConnection() {
            try {
                if (this.ConnectionString != "") {
                    System.Data.IDbConnection oConnect = NewConnection(this.ConnectionString);
                    oConnect.Open();
                    oConnect.Close();
                    return (true);
                }
                else {
                    Connection.Open();
                    Connection.Close();
                    return (true);
                }

            }
            catch (System.Exception ex) {
                this.HandleException(ex, "TestConnection");
                return (false);
            }
        }
        /// <summary>
        /// Makes sure the holder has an open connection, creating one first when it is null; an
        /// already open connection returns true at once. On failure it retries Open once when the
        /// error is a database connection error, without checking ReconnectOnConnectionError;
        /// otherwise it records the error, shows a message box and returns false.
        /// </summary>
        public virtual bool ConnectDatabase() {
            // Taken before the try so the error path deletes only a connection this call created,
            // not one that already existed.
            bool connCreated = (Connection == null);
            try {
                if (connCreated) {
                    CreateConnection();
                }
                if (Connection.State != ConnectionState.Open) {
                    Writer.Write("DBG: ConnectDatabase() | open connection");
                    Connection.Open();
                    Writer.Write("DBG: ConnectDatabase() | connection state :" + Connection.State);
                }
                return true;
            }
            catch (System.Exception ex) {
                if (this.IsDbException(ex) && this.IsConnectionError(ex)) {
                    try {
                        Writer.Write("WRN: 1st try of ConnectDatabase() failed: " + ex.Message);
                        if (Connection.State != ConnectionState.Open) {
                            Writer.Write("DBG: ConnectDatabase() | open connection...  2nd try ");
                            Connection.Open();
                            Writer.Write("DBG: ConnectDatabase() | connection state :" + Connection.State);
                        }
                        return true;
                    }
                    catch (System.Exception ex2) {
                        Writer.Write("WRN: 2nd try of ConnectDatabase() failed: " + ex2.Message);
                    }
                }
                // When PassException is set, HandleException rethrows here, so the message box and
                // the DeleteConnection cleanup below are skipped.
                this.HandleException(ex, "ConnectDatabase");
                System.Windows.Forms.MessageBox.Show("SQLQuery(ConnectDatabase): " + ex.Message, "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                Writer.Write("DBG: Leaving ConnectDatabase() | false");
                if (connCreated) {
                    DeleteConnection();
                }
                return (false);
            }
        }
        /// <summary>
        /// Does nothing and returns true when the connection is null, closed or inside a
        /// transaction, so a transaction's connection stays open until Commit or Rollback.
        /// Otherwise it removes the holder's entries from the shared table under both key kinds and
        /// deletes the connection; later instances with the same key get a new holder, while
        /// current sharers keep this one with a null connection, which ConnectDatabase recreates.
        /// </summary>
        public virtual bool DisConnectDatabase() {
            try {
                if (Connection != null && Connection.State == ConnectionState.Open && Transaction == null) {
                    Writer.Write("DBG: DisConnectDatabase()");
                    if (reuseConnection && s_Connections.ContainsKey(ConnectionString)) {
                        s_Connections.Remove(ConnectionString);
                    }
                    if (reuseConnection) {
                        if (s_Connections.ContainsKey(Connection.GetHashCode().ToString())) {
                            s_Connections.Remove(Connection.GetHashCode().ToString());
                        }
                    }
                    DeleteConnection();
                }
                return (true);
            }
            catch (System.Exception ex) {
                this.HandleException(ex, "DisConnectDatabase");
                System.Windows.Forms.MessageBox.Show("SQLQuery(DisConnectDatabase): " + ex.Message, "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return (false);
            }
        }
        #endregion
        #region Extended Exception handling
        /// <summary>
        /// HandleException stores 0 here for database exceptions, and ResetException sets 0 at the
        /// start of each execute method.
        /// </summary>
        public int GetLastDBErrorCode() {
            return this.errorCode;
        }
        /// <summary>
        /// Null until the first execute, an empty string after ResetException, and the exception
        /// message after a database exception; other exception types leave it unchanged.
        /// </summary>
        public string GetLastDBErrorMessage() {
            return this.errorMessage;
        }
        /// <summary>
        /// Called at the start of each execute method so the error values describe only the current
        /// call; errorStatement is not cleared.
        /// </summary>
        protected void ResetException() {
            this.errorCode = 0;
            this.errorMessage = "";
        }
        /// <summary>
        /// Logs the message, records message and statement for database exceptions and rolls back
        /// an open transaction when RollbackOnException is set. doHandleException blocks re-entry,
        /// because Rollback can itself call HandleException; a nested call returns at once without
        /// logging or rethrowing. Errors inside these steps are swallowed. Only after the guard is
        /// cleared is the original exception rethrown when PassException is set, so the caller's
        /// message box code after the call does not run.
        /// </summary>
        protected virtual void HandleException(System.Exception ex,
            string Statement) {
            if (doHandleException) {
                return;
            }
            doHandleException = true;
            try {
                try {
                    Writer.Write("ERR: " + ex.Message);
                    if (this.IsDbException(ex)) {
                        this.errorCode = 0;
                        this.errorMessage = ex.Message;
                        this.errorStatement = Statement;
                    }
                    if (IsInTransaction()
                        && rollbackOnException) {
                        Rollback();
                    }
                }
                catch {
                }
            }
            finally {
                doHandleException = false;
            }
            if (this.PassException == true) {
                throw ex;
            }
        }
        #endregion
        #region Implementation of IQueryParameter
        /* ============================================================================================================================
         * Get/SetParam(Name, ...)
         * =============================================================================================================================
         * SetParam/GetParam adds/gets a element for the parameters ArrayList with a name and a value for the SQLStatement.
         * Exists on name, the element will be replaced with the new SQLCommandParameter object.
         */
        public virtual void SetParam(string Name, bool Null, object obj) {
            // Null true stores a null value, which the binding code later sends as DBNull; obj is
            // ignored in that case.
            if (Null)
                this.SetParam(Name, null);
            else
                this.SetParam(Name, obj);
        }
        /// <summary>
        /// Adds the name, or replaces the existing entry in its own slot, so names stay unique and
        /// keep the order in which they were first set. Names compare case-sensitively, so "ID" and
        /// "id" are two entries; stored procedure binding compares case-insensitively, matches both
        /// and binds the later entry's value.
        /// </summary>
        public virtual void SetParam(string Name, object obj) {
            int i = this.UniqueIdentifier(Name);
            if (i == -1) {
                parameters.Add(new SQLCommandParameter(Name, obj));
            }
            else {
                parameters[i] = new SQLCommandParameter(Name, obj);
            }
        }
        /// <summary>
        /// Falls back to objDefault when obj is null or DBNull; objDefault may itself be null,
        /// which the binding code sends as DBNull.
        /// </summary>
        public virtual void SetParam(string Name, object obj, object objDefault) {
            if (obj == null || obj == System.DBNull.Value)
                this.SetParam(Name, objDefault);
            else
                this.SetParam(Name, obj);
        }
        /// <summary>
        /// Adds or replaces a SQLCommandCursorParameter entry built from the name alone;
        /// ExecuteStoredProcedure matches it by name like any other entry.
        /// </summary>
        public virtual void SetParam(string CursorName) {
            int i = this.UniqueIdentifier(CursorName);
            if (i == -1) {
                this.parameters.Add(new SQLCommandCursorParameter(CursorName));
            }
            else {
                this.parameters[i] = new SQLCommandCursorParameter(CursorName);
            }
        }
        /* ============================================================================================================================
         * InsertParam(Index, Name, ...)
         * =============================================================================================================================
         * InsertParam inserts a element for the parameters ArrayList with a name and a value for the SQLStatement.
         * Exists name, the element will be replaced with the new SQLCommandParameter object.
         */
        public virtual void InsertParam(int Index, string Name, object obj) {
            // When the name already exists, the new entry replaces the old entry in its own slot
            // and Index is ignored, so names stay unique in the list.
            int i = this.UniqueIdentifier(Name);
            if (i == -1) {
                // Index equal to Count appends, and a larger Index appends too instead of failing;
                // a negative Index reaches ArrayList.Insert, which throws.
                if (Index <= parameters.Count) {
                    parameters.Insert(Index, new SQLCommandParameter(Name, obj));
                }
                else {
                    parameters.Add(new SQLCommandParameter(Name, obj));
                }
            }
            else
                parameters[i] = new SQLCommandParameter(Name, obj);
        }
        /// <summary>
        /// Same placement rules as InsertParam with a value, for a cursor entry.
        /// </summary>
        public virtual void InsertParam(int Index, string CursorName) {
            int i = this.UniqueIdentifier(CursorName);
            if (i == -1) {
                if (Index <= this.parameters.Count) {
                    this.parameters.Insert(Index, new SQLCommandCursorParameter(CursorName));
                }
                else {
                    this.parameters.Add(new SQLCommandCursorParameter(CursorName));
                }
            }
            else
                this.parameters[i] = new SQLCommandCursorParameter(CursorName);
        }
        /// <summary>
        /// Returns the stored entry object, not its value; an Index at or past Count gives null.
        /// </summary>
        public virtual object GetParam(int Index) {
            if (Index < parameters.Count) {
                return parameters[Index];
            }
            return null;
        }
        /// <summary>
        /// Case-sensitive lookup through UniqueIdentifier; returns the entry or null.
        /// </summary>
        public virtual object GetParam(string Name) {
            int i = UniqueIdentifier(Name);
            if (i != -1) {
                return parameters[i];
            }
            return null;
        }
        #endregion
        #region New for Framework v2: Remove Parameters from Collection after usage
        /// <summary>
        /// Removes by name and returns the removed entry so its value can still be read; entries
        /// after it shift down one position.
        /// </summary>
        public virtual object RemoveParam(string Name) {
            int i = UniqueIdentifier(Name);
            if (i != -1) {
                object param = parameters[i];
                this.parameters.RemoveAt(i);
                return param;
            }
            return null;
        }
        /// <summary>
        /// An Index outside the list, negative included, returns null and changes nothing.
        /// </summary>
        public virtual object RemoveParam(int Index) {
            if (Index >= 0 && Index < parameters.Count) {
                object param = parameters[Index];
                this.parameters.RemoveAt(Index);
                return param;
            }
            return null;
        }
        #endregion
        #region UniqueIdentifier
        /// <summary>
        /// Builds a list of entry names and returns the position of Name, or -1. Each entry is cast
        /// to SQLCommandParameter, so an entry of any other type makes the cast throw
        /// InvalidCastException; ArrayList.IndexOf compares the strings exactly and
        /// case-sensitively.
        /// </summary>
        protected int UniqueIdentifier(string Name) {
            ArrayList names = new ArrayList();
            for (int i = 0; i != this.parameters.Count; ++i) {
                names.Add(((SQLCommandParameter)this.GetParam(i)).Name);
            }
            return names.IndexOf(Name);
        }
        #endregion
        #region GetParamCount
        /// <summary>
        /// Gets the current number of paramaters in the Collection. If greater than 0, the next call to ExecuteCommand and its overloads
        /// will use the parameters for substitution and check their validity.
        /// </summary>
        /// <returns></returns>
        public int GetParamCount() {
            return this.parameters.Count;
        }
        #endregion
        #region ClearParams
        /// <summary>
        /// Parameters otherwise persist across executes: every later statement that names a
        /// parameter still finds its old value until it is replaced, removed or cleared here.
        /// </summary>
        public void ClearParams() {
            this.parameters.Clear();
        }
        #endregion
        #region CheckParamName
        /// <summary>
        /// Used by the binding loops: a name found in the SQL text but absent from the parameter
        /// list raises SQLParameterNameException, which is caught here, handed to HandleException
        /// and shown in a message box; null is returned and the caller abandons the statement.
        /// </summary>
        protected object CheckParamName(string ParameterName) {
            try {
                int i = this.UniqueIdentifier(ParameterName);
                if (i == -1)
                    throw new SQLParameterNameException(ParameterName);
                return this.GetParam(i);
            }
            catch (System.Exception ex) {
                this.HandleException(ex, "CheckParamName");
                System.Windows.Forms.MessageBox.Show("SQLQuery(CheckParamName): " + ex.Message, "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
        }
        #endregion
        #region Select DB timestamp
        /// <summary>
        /// Should return the current date and time fromt the database server. Overridden in sqlquery_sql and sqlquery_oracle
        /// </summary>
        /// <returns></returns>
        public virtual object SelectCurrentDateTime() {
            // Base version queries dual through ExecuteScalar with both flags false, so the result
            // is the first cell, null, or -1 on failure. The call also resets EnforceConstraints
            // and ConsiderSchema to false and clears PreviousCommand.
            return ExecuteScalar("SELECT systimestamp from dual ", false, false);
        }
        #endregion
        #region Execute Methods
        #region ExecuteNonQuery
        /// <summary>
        /// Sends the text as given: it does not pass through TranslateStatement, no entries from
        /// the parameter list are bound, and PreviousCommand is not changed. Returns the provider's
        /// affected-row count, or -1 on a failed connect or a handled error.
        /// </summary>
        public virtual int ExecuteNonQuery(string CommandText) {
            try {
                if (CommandText.Length == 0)
                    throw new SQLNoStatementException("Es wurde kein Statement angegeben.");
                Writer.Write("DBG: ExecuteNonQuery: " + CommandText);
                this.ResetException();

                // A new command per call; connection and transaction are attached only after
                // ConnectDatabase, since that call may have replaced the connection object.
                System.Data.IDbCommand da = NewCommand();
                // Returning here skips the finally below, so nothing is disconnected after a
                // failed connect; ConnectDatabase already deleted any connection it created.
                if (!ConnectDatabase())
                    return -1;
                da.Connection = Connection;
                da.CommandText = CommandText;
                da.Transaction = Transaction;
                try {
                    return da.ExecuteNonQuery();
                }
                catch (System.Exception ex) {
                    // All four conditions are needed for the retry; inside a transaction the error
                    // is rethrown, since ReConnect does nothing there.
                    if (this.IsDbException(ex)
                        && this.IsConnectionError(ex)
                        && this.ReconnectOnConnectionError
                        && !this.IsInTransaction()) {
                        Writer.Write("WRN: 1st try of ExecuteNonQuery() failed: " + ex.Message);
                        ReConnect();
                        return da.ExecuteNonQuery();
                    }
                    else
                        throw;
                }
                finally {
                    // Runs after success and after a failure of either attempt; with an open
                    // transaction the connection stays open for the next command.
                    if (CloseAfterExecute && Transaction == null)
                        DisConnectDatabase();
                }
            }
            catch (System.Exception ex) {
                // Empty text gets its own plain message; other errors also show the statement.
                // With PassException set, HandleException rethrows and neither box appears.
                this.HandleException(ex, "ExecuteNonQuery " + CommandText);
                if (ex is SQLNoStatementException) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(ExecuteNonQuery): " + ex.Message + System.Environment.NewLine + CommandText, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                return -1;
            }
        }
        #endregion
        /// <summary>
        /// Treats the text as a select; the row count comes back boxed as an object.
        /// </summary>
        public virtual object ExecuteCommand(string CommandText) {
            return ExecuteCommand(CommandText, SQLQueryType.SQLSelect);
        }
        /// <summary>
        /// The two flags are stored in fields, so they stay in force for later calls that do not
        /// pass them.
        /// </summary>
        public virtual object ExecuteCommand(string CommandText, SQLQueryType Type, bool EnforceConstraints, bool ConsiderSchema) {
            this.enforceConstraints = EnforceConstraints;
            this.considerSchema = ConsiderSchema;
            return ExecuteCommand(CommandText, Type);
        }
        /// <summary>
        /// Tabs become spaces first, so a marker written as "=\t:x" turns into "= :x" and matches
        /// the " :" separator; tabs inside string literals change too. Select and update types,
        /// with or without ExecuteDirect, return the row count or affected rows; a stored procedure
        /// returns its output parameter array; a null procedure result and any other type give -1.
        /// </summary>
        public virtual object ExecuteCommand(string CommandText, SQLQueryType Type) {
            CommandText = CommandText.Replace("\t", " ");
            if (Type == SQLQueryType.SQLSelect
                || Type == SQLQueryType.SQLUpdateData
                || Type == SQLQueryType.SQLSelectExecuteDirect
                || Type == SQLQueryType.SQLUpdateDataExecuteDirect) {
                return ExecuteSelectOrUpdateCommand(CommandText, true, Type);
            }
            else if (Type == SQLQueryType.SQLStoredProcedure) {
                // A null array from the procedure call becomes -1, so callers get either an
                // object[] or -1 here.
                object[] oResult = this.ExecuteStoredProcedure(CommandText, true);
                if (oResult == null) {
                    return -1;
                }
                else {
                    return oResult;
                }
            }
            else {
                return -1;
            }
        }
        /// <summary>
        /// Re-runs the saved PreviousCommand with the current parameter values; -1 when nothing is
        /// saved or its type is neither kind handled.
        /// </summary>
        public virtual object ExecuteCommandAgain() {
            if (prevCommand == null) {
                return -1;
            }
            if (prevType == SQLQueryType.SQLSelect
                || prevType == SQLQueryType.SQLUpdateData
                || prevType == SQLQueryType.SQLSelectExecuteDirect
                || prevType == SQLQueryType.SQLUpdateDataExecuteDirect) {
                // On a re-execute the statement text is empty. The parameter names are then
                // taken from the text of the cloned previous command; that text is already
                // translated, so a provider that rewrites ":name" finds no parameters there.
                return ExecuteSelectOrUpdateCommand("", false, this.prevType);
            }
            else if (prevType == SQLQueryType.SQLStoredProcedure) {
                // With an empty name and firstExecute false, the empty-name check is skipped and
                // the saved procedure command is cloned.
                object[] oResult = this.ExecuteStoredProcedure("", false);
                if (oResult == null) {
                    return -1;
                }
                else {
                    return oResult;
                }
            }
            else {
                return -1;
            }
        }
        /// <summary>
        /// Builds the command (new and translated on a first run, cloned from PreviousCommand on a
        /// re-run), binds each ":name" in the text from the parameter list unless an ExecuteDirect
        /// type is given, then fills dataTable for select types or runs a non-query for update
        /// types. After a successful first run the command is cloned into PreviousCommand for
        /// ExecuteCommandAgain. Returns rows read or rows affected, and -1 on any handled failure.
        /// </summary>
        protected virtual int ExecuteSelectOrUpdateCommand(string CommandText, bool firstExecute, SQLQueryType Type) {
            Cursor oOldCursor = Cursor.Current;
            if (oOldCursor == null)
                oOldCursor = Cursors.Default;
            // This check sits before the try block, so the SQLNoStatementException is not caught
            // below and reaches the caller of ExecuteCommand.
            if (CommandText.Length == 0 && firstExecute)
                throw new SQLNoStatementException("Es wurde kein Statement angegeben.");
            Writer.Write("DBG: ExecuteCommand: " + CommandText);
            this.ResetException();
            // ExecuteDirect types skip binding entirely, so ":" sequences reach the database
            // unchanged and the parameter list is not consulted.
            bool executeDirect = (Type == SQLQueryType.SQLSelectExecuteDirect || Type == SQLQueryType.SQLUpdateDataExecuteDirect);

            try {
                if (WaitCursor != null) {
                    Cursor.Current = WaitCursor;
                }

                // Cleared first, so after any failure the accessors report no result instead of
                // the previous statement's rows.
                this.dataTable = null;
                System.Data.IDbCommand oCmd = null;
                if (firstExecute) {
                    // einmal benutzen: input-parameter sortieren
                    oCmd = NewCommand();
                    oCmd.CommandText = TranslateStatement(CommandText);
                }
                else {
                    if (this.prevCommand == null) {
                        if (WaitCursor != null) {
                            Cursor.Current = oOldCursor;
                        }
                        return -1;
                    }
                    // A re-run starts from a clone of the saved command; its copied parameter
                    // values are discarded below and bound again from the current list.
                    oCmd = CloneCommand(this.prevCommand);
                }

                // With no parameters left, the list below is the only source of bindings, which is
                // how a re-run picks up values changed by SetParam since the first run.
                oCmd.Parameters.Clear();

                if (!executeDirect) {
                    // A parameter marker is a ":" preceded by a space, "(", ",", ">", "=" or "<",
                    // and the name runs to the next space, comma or ")". Example: "where a =:x and
                    // b in (:y)" splits into "where a ", "x and b in " and "y)", giving the names
                    // x and y.
                    string[] Separator = new string[] { " :", "(:", ",:", ">:", "=:", "<:" };
                    string[] Parameters = this.Split(firstExecute ? CommandText : oCmd.CommandText, Separator);
                    char[] EndOfParameter = new char[] { ' ', ',', ')' };
                    // Piece 0 is the text before the first marker, so the loop starts at 1; with
                    // no marker Split returns one piece and nothing is bound.
                    for (int i = 1; i != Parameters.Length; ++i) {
                        string CriteriaParameterSearchName = Parameters[i];
                        int IndexOfEndOfParameter = CriteriaParameterSearchName.IndexOfAny(EndOfParameter);
                        // A name must end at a space, comma, ")" or the end of the text; a line
                        // break does not end it, so text after a line break stays part of the name
                        // looked up.
                        if (IndexOfEndOfParameter != -1)
                            CriteriaParameterSearchName = CriteriaParameterSearchName.Remove(IndexOfEndOfParameter, CriteriaParameterSearchName.Length - IndexOfEndOfParameter);
                        SQLCommandParameter SearchedParameter = (SQLCommandParameter)this.CheckParamName(CriteriaParameterSearchName);
                        if (SearchedParameter != null) {
                            // The provider parameter takes the stored entry's name as written and
                            // starts as DBNull, with Input direction; a null stored value is bound
                            // as DBNull. A name that appears twice in the text is bound twice.
                            IDataParameter param = this.NewParameter(SearchedParameter.Name, System.Convert.DBNull);
                            param.Direction = ParameterDirection.Input;
                            if (SearchedParameter.Value == null)
                                param.Value = System.Convert.DBNull;
                            else
                                param.Value = SearchedParameter.Value;
                            oCmd.Parameters.Add(param);
                        }
                        else {
                            // After a failed first run the saved command is cleared, so
                            // ExecuteCommandAgain returns -1 until a later statement succeeds;
                            // CheckParamName has already shown the error.
                            if (firstExecute) {
                                this.prevCommand = null;
                            }
                            if (WaitCursor != null) {
                                Cursor.Current = oOldCursor;
                            }
                            return -1;
                        }
                    }
                }
                if (Type == SQLQueryType.SQLSelect || Type == SQLQueryType.SQLSelectExecuteDirect) {
                    // A fresh adapter and DataSet are made for each select and kept in the da and
                    // ds fields.
                    this.da = NewDataAdapter();
                    this.ds = new System.Data.DataSet();

                    if (!ConnectDatabase()) {
                        return -1;
                    }
                    // Attached after ConnectDatabase because that call may have replaced the
                    // connection object.
                    oCmd.Connection = Connection;
                    oCmd.Transaction = Transaction;

                    this.da.SelectCommand = oCmd;
                    this.ds.EnforceConstraints = this.enforceConstraints;
                    // With ConsiderSchema the source schema is loaded before the rows, and each of
                    // the two steps has its own single retry.
                    if (this.considerSchema) {
                        try {
                            Writer.Write("DBG: da.FillSchema start");
                            this.da.FillSchema(this.ds, System.Data.SchemaType.Source);
                            Writer.Write("DBG: da.FillSchema end");
                        }
                        catch (System.Exception ex) {
                            if (this.IsDbException(ex)
                                && this.IsConnectionError(ex)
                                && this.ReconnectOnConnectionError
                                && !this.IsInTransaction()) {
                                Writer.Write("WRN: 1st try of ExecuteSelectOrUpdateCommand(): " + ex.Message);
                                ReConnect();
                                Writer.Write("DBG: da.FillSchema start");
                                this.da.FillSchema(this.ds, System.Data.SchemaType.Source);
                                Writer.Write("DBG: da.FillSchema end");
                            }
                            else {
                                throw;
                            }
                        }
                    }
                    try {
                        Writer.Write("DBG: da.Fill start");
                        this.da.Fill(this.ds);
                        Writer.Write("DBG: da.Fill end");
                    }
                    catch (System.Exception ex) {
                        if (this.IsDbException(ex)
                            && this.IsConnectionError(ex)
                            && this.ReconnectOnConnectionError
                            && !this.IsInTransaction()) {
                            Writer.Write("WRN: 1st try of ExecuteSelectOrUpdateCommand(): " + ex.Message);
                            ReConnect();
                            Writer.Write("DBG: da.Fill start");
                            this.da.Fill(this.ds);
                            Writer.Write("DBG: da.Fill end");
                        }
                        else {
                            throw;
                        }
                    }
                    // The disconnect happens before the table is taken; the DataTable already
                    // holds the rows in memory, so the result stays readable after the connection
                    // closes. A failed disconnect returns -1 and leaves PreviousCommand unchanged
                    // even though rows were read.
                    if (CloseAfterExecute && Transaction == null && !DisConnectDatabase()) {
                        if (WaitCursor != null) {
                            Cursor.Current = oOldCursor;
                        }
                        return -1;
                    }
                    // The first table is taken and removed from the DataSet, so it no longer
                    // belongs to ds. A statement that returns no result set leaves the DataSet
                    // empty, and Tables[0] then throws into the catch below.
                    this.dataTable = this.ds.Tables[0];
                    this.ds.Tables.RemoveAt(0);
                    if (firstExecute) {
                        this.prevCommand = this.CloneCommand(oCmd);
                        // The timeout goes onto the saved clone only when it is not -1; -1 leaves
                        // the new command's default.
                        if (CommandTimeout != -1) {
                            this.prevCommand.CommandTimeout = commandTimeout;
                        }
                        this.prevType = Type;
                    }
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    Writer.Write("DBG: Result = " + this.dataTable.Rows.Count.ToString() + " Rows");
                    // The row count as read: 0 means the statement ran and matched nothing, -1
                    // means failure.
                    return this.dataTable.Rows.Count;
                }
                else {
                    // Update types run a non-query and return the provider's affected-row count;
                    // dataTable stays null, so the accessors report no result afterwards.
                    if (!ConnectDatabase())
                        return -1;
                    oCmd.Connection = Connection;
                    oCmd.Transaction = Transaction;
                    int iResult = 0;
                    try {
                        iResult = oCmd.ExecuteNonQuery();
                    }
                    catch (System.Exception ex) {
                        if (this.IsDbException(ex)
                            && this.IsConnectionError(ex)
                            && this.ReconnectOnConnectionError
                            && !this.IsInTransaction()) {
                            Writer.Write("WRN: 1st try of ExecuteSelectOrUpdateCommand(): " + ex.Message);
                            ReConnect();
                            iResult = oCmd.ExecuteNonQuery();
                        }
                        else {
                            throw;
                        }
                    }
                    if (CloseAfterExecute && Transaction == null && !DisConnectDatabase()) {
                        if (WaitCursor != null) {
                            Cursor.Current = oOldCursor;
                        }
                        return -1;
                    }
                    if (firstExecute) {
                        this.prevCommand = this.CloneCommand(oCmd);
                        if (CommandTimeout != -1) {
                            this.prevCommand.CommandTimeout = CommandTimeout;
                        }
                        this.prevType = Type;
                    }
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    return iResult;
                }
            }
            catch (System.Exception ex) {
                // Each failure inside the try lands here: the cursor is restored, the connection
                // closed when no transaction is open, the error recorded with a possible rollback,
                // and a message box shown, unless PassException makes HandleException rethrow
                // first.
                if (WaitCursor != null) {
                    Cursor.Current = oOldCursor;
                }
                Writer.Write("ERR: ExecuteSelectOrUpdateCommand : " + ex.Message);
                DisConnectDatabase();
                this.HandleException(ex, "ExecuteSelectOrUpdateCommand " + TranslateStatement(CommandText));
                if (ex is SQLNoStatementException) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(ExecuteSelectOrUpdateCommand): " + ex.Message + System.Environment.NewLine + TranslateStatement(CommandText), "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                if (firstExecute) {
                    this.prevCommand = null;
                }
                return -1;
            }
        }
        /// <summary>
        /// Calls the named procedure with parameters bound by name rather than parsed from text.
        /// DeriveParameters supplies the command's parameter set, and each of those must find an
        /// entry in the parameter list, compared case-insensitively; list entries that match
        /// nothing are ignored. Afterwards it returns, in command order, a SQLCommandParameter with
        /// the returned value for each InputOutput or Output parameter, or null on failure.
        /// </summary>
        protected virtual object[] ExecuteStoredProcedure(string ProcedureName, bool firstExecute) {
            Cursor oOldCursor = Cursor.Current;
            if (oOldCursor == null)
                oOldCursor = Cursors.Default;
            // The empty-name check applies only to a first run and sits outside the try, so the
            // exception escapes to the caller.
            if (ProcedureName.Length == 0)
                if (firstExecute)
                    throw new SQLNoStatementException("Es wurde kein Prozedurname angegeben.");
            this.ResetException();
            try {
                if (WaitCursor != null) {
                    Cursor.Current = WaitCursor;
                }

                System.Data.IDbCommand oCmd = null;
                if (firstExecute) {
                    oCmd = NewCommand();
                    oCmd.CommandText = ProcedureName;
                    // With CommandType.StoredProcedure the command text is the procedure name.
                    oCmd.CommandType = CommandType.StoredProcedure;
                }
                else {
                    if (this.prevCommand == null) {
                        if (WaitCursor != null) {
                            Cursor.Current = oOldCursor;
                        }
                        return null;
                    }
                    oCmd = CloneCommand(this.prevCommand);
                }
                // A failed connect returns null; ConnectDatabase has already reported it.
                if (!ConnectDatabase()) {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    return null;
                }
                oCmd.Connection = Connection;
                oCmd.Transaction = Transaction;
                DeriveParameters(oCmd);
                for (int j = 0; j != oCmd.Parameters.Count; ++j) {
                    bool Match = false;
                    IDataParameter sourceParameter = ((System.Collections.IList)oCmd.Parameters)[j] as IDataParameter;
                    // The inner loop does not stop at the first match: if two entries differ only
                    // in letter case, both match and the later entry's value is the one bound.
                    for (int i = 0; i != this.parameters.Count; ++i) {
                        if (this.GetParam(i) is SQLCommandParameter
                            && ((SQLCommandParameter)this.GetParam(i)).Name.ToLower() == sourceParameter.ParameterName.ToLower()) {
                            SQLCommandParameter sParam = (SQLCommandParameter)this.GetParam(i);
                            if (sParam != null) {
                                if (sParam.Value == null) {
                                    sourceParameter.Value = System.Convert.DBNull;
                                }
                                else {
                                    sourceParameter.Value = sParam.Value;
                                }
                                Match = true;
                            }
                            else {
                                if (WaitCursor != null) {
                                    Cursor.Current = oOldCursor;
                                }
                                return null;
                            }
                        }
                        if (this.GetParam(i) is SQLCommandCursorParameter
                            && ((SQLCommandCursorParameter)this.GetParam(i)).Name.ToLower() == sourceParameter.ParameterName.ToLower()) {
                            SQLCommandCursorParameter sCoParam = (SQLCommandCursorParameter)this.GetParam(i);
                            if (sCoParam != null) {
                                if (sCoParam.Value == null) {
                                    sourceParameter.Value = System.Convert.DBNull;
                                }
                                else {
                                    sourceParameter.Value = sCoParam.Value;
                                }
                                Match = true;
                            }
                            else {
                                if (WaitCursor != null) {
                                    Cursor.Current = oOldCursor;
                                }
                                return null;
                            }
                        }
                    }
                    // A procedure parameter without a matching list entry aborts the call before
                    // execution with SQLStoredProcedureParameterException, which the catch below
                    // reports.
                    if (!Match) {
                        throw new SQLStoredProcedureParameterException(sourceParameter.ParameterName, oCmd.CommandText);
                    }
                }

                try {
                    // The procedure runs as a non-query; any rows it returns are not read, and
                    // only output parameters come back to the caller.
                    oCmd.ExecuteNonQuery();
                }
                catch (System.Exception ex) {
                    if (this.IsDbException(ex)
                        && this.IsConnectionError(ex)
                        && this.ReconnectOnConnectionError
                        && !this.IsInTransaction()) {
                        Writer.Write("WRN: 1st try of ExecuteStoredProcedure(): " + ex.Message);
                        ReConnect();
                        oCmd.ExecuteNonQuery();
                    }
                    else {
                        throw;
                    }
                }
                // Saved before the connection is released; CloneCommand keeps only the text and
                // parameter names and values.
                if (firstExecute) {
                    this.prevCommand = this.CloneCommand(oCmd);
                    this.prevType = SQLQueryType.SQLStoredProcedure;
                }

                // Two passes over the parameters: the first counts output-capable ones to size the
                // array, the second fills it; input and return-value parameters are left out.
                // Example: parameters (in a, out b, inout c) give two entries, b then c, each with
                // the value the provider wrote back.
                int c = 0;
                for (int i = 0; i != oCmd.Parameters.Count; ++i) {
                    IDataParameter param = ((System.Collections.IList)oCmd.Parameters)[i] as IDataParameter;
                    if (param.Direction == ParameterDirection.InputOutput || param.Direction == ParameterDirection.Output) {
                        ++c;
                    }
                }
                // The array is created as SQLCommandParameter[] and returned typed as object[], so
                // each element can be cast back to SQLCommandParameter.
                object[] oOutputParams = new SQLCommandParameter[c];
                c = 0;
                for (int i = 0; i != oCmd.Parameters.Count; ++i) {
                    IDataParameter param = ((System.Collections.IList)oCmd.Parameters)[i] as IDataParameter;
                    if (param.Direction == ParameterDirection.InputOutput || param.Direction == ParameterDirection.Output) {
                        oOutputParams[c] = new SQLCommandParameter(param.ParameterName, param.Value);
                        ++c;
                    }
                }

                // A failed disconnect returns null although the procedure ran and PreviousCommand
                // is already saved.
                if (CloseAfterExecute && Transaction == null && !DisConnectDatabase()) {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    return null;
                }
                return oOutputParams;
            }
            catch (System.Exception ex) {
                if (WaitCursor != null) {
                    Cursor.Current = oOldCursor;
                }
                // Only database exceptions reach HandleException; a missing-parameter exception
                // from the binding check leaves the error values unchanged and does not roll back
                // an open transaction, but still shows a message box.
                if (IsDbException(ex)) {
                    this.HandleException(ex, "ExecuteStoredProcedue " + ProcedureName);
                }
                if (ex is SQLNoStatementException) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(ExecuteSelectOrUpdateCommand): " + ex.Message + System.Environment.NewLine + ProcedureName, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                if (firstExecute) {
                    this.prevCommand = null;
                }
                return null;
            }
        }
        /// <summary>
        /// Same as ExecuteScalar with both flags false, which also resets those fields for later
        /// ExecuteCommand calls.
        /// </summary>
        public virtual object ExecuteScalar(string CommandText) {
            return ExecuteScalar(CommandText, false, false);
        }
        /// <summary>
        /// Stores the flags and calls DoExecuteScalar; that reader-based path does not read them,
        /// so they only affect later ExecuteCommand selects and DoExecuteScalarOld.
        /// </summary>
        public virtual object ExecuteScalar(string CommandText, bool EnforceConstraints, bool ConsiderSchema) {
            this.considerSchema = ConsiderSchema;
            this.enforceConstraints = EnforceConstraints;
            return DoExecuteScalar(CommandText);
        }
        /*
         *  Old version: doing a select via data adapter requires 
         *  SELECT-rights and not only EXECUTE-rights
         */
        protected virtual object DoExecuteScalarOld(string CommandText) {
            // Binds parameters the same way as the select path, fills dataTable through an adapter
            // and returns the first cell of the first row, null for no rows, and -1 for a failed
            // connect or a handled error. It replaces dataTable as a side effect and clears
            // PreviousCommand.
            Cursor oOldCursor = Cursor.Current;
            if (oOldCursor == null)
                oOldCursor = Cursors.Default;
            if (CommandText.Length == 0)
                throw new SQLNoStatementException("Es wurde kein Statement angegeben.");
            Writer.Write("DBG: ExecuteScalar: " + CommandText);
            this.ResetException();
            try {
                if (WaitCursor != null) {
                    Cursor.Current = WaitCursor;
                }
                // einmal benutzen: input-parameter sortieren
                this.prevCommand = null;
                System.Data.IDbCommand oCmd = NewCommand();
                oCmd.CommandText = TranslateStatement(CommandText);

                oCmd.Parameters.Clear();
                string[] Separator = new string[] { " :", "(:", ",:", ">:", "=:", "<:" };
                string[] Parameters = this.Split(CommandText, Separator);
                char[] EndOfParameter = new char[] { ' ', ',', ')' };
                for (int i = 1; i != Parameters.Length; ++i) {
                    string CriteriaParameterSearchName = Parameters[i];
                    int IndexOfEndOfParameter = CriteriaParameterSearchName.IndexOfAny(EndOfParameter);
                    if (IndexOfEndOfParameter != -1)
                        CriteriaParameterSearchName = CriteriaParameterSearchName.Remove(IndexOfEndOfParameter, CriteriaParameterSearchName.Length - IndexOfEndOfParameter);
                    SQLCommandParameter SearchedParameter = (SQLCommandParameter)this.CheckParamName(CriteriaParameterSearchName);
                    if (SearchedParameter != null) {
                        System.Data.IDataParameter param = NewParameter(SearchedParameter.Name, System.Convert.DBNull);
                        param.Direction = ParameterDirection.Input;
                        if (SearchedParameter.Value == null)
                            param.Value = System.Convert.DBNull;
                        else
                            param.Value = SearchedParameter.Value;
                        oCmd.Parameters.Add(param);
                    }
                    else {
                        if (WaitCursor != null) {
                            Cursor.Current = oOldCursor;
                        }
                        // A missing parameter returns null, unlike the -1 returned for a failed
                        // connect.
                        return null;
                    }
                }
                // regular way
                this.da = NewDataAdapter();
                this.ds = new System.Data.DataSet();

                if (!ConnectDatabase()) {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    return -1;
                }
                oCmd.Connection = Connection;
                oCmd.Transaction = Transaction;
                this.da.SelectCommand = oCmd;
                this.ds.EnforceConstraints = this.enforceConstraints;
                if (this.considerSchema) {
                    try {
                        Writer.Write("DBG: da.FillSchema start");
                        this.da.FillSchema(this.ds, System.Data.SchemaType.Source);
                        Writer.Write("DBG: da.FillSchema end");
                    }
                    catch (System.Exception ex) {
                        if (this.IsDbException(ex)
                            && this.IsConnectionError(ex)
                            && this.ReconnectOnConnectionError
                            && !this.IsInTransaction()) {
                            Writer.Write("WRN: 1st try of DoExecuteScalar(): " + ex.Message);
                            ReConnect();
                            Writer.Write("DBG: da.FillSchema start");
                            this.da.FillSchema(this.ds, System.Data.SchemaType.Source);
                            Writer.Write("DBG: da.FillSchema end");
                        }
                        else {
                            throw;
                        }
                    }
                }
                try {
                    Writer.Write("DBG: da.Fill start");
                    this.da.Fill(this.ds);
                    Writer.Write("DBG: da.Fill end");
                }
                catch (System.Exception ex) {
                    if (this.IsDbException(ex)
                        && this.IsConnectionError(ex)
                        && this.ReconnectOnConnectionError
                        && !this.IsInTransaction()) {
                        Writer.Write("WRN: 1st try of DoExecuteScalar(): " + ex.Message);
                        ReConnect();
                        Writer.Write("DBG: da.Fill start");
                        this.da.Fill(this.ds);
                        Writer.Write("DBG: da.Fill end");
                    }
                    else {
                        throw;
                    }
                }
                this.dataTable = this.ds.Tables[0];
                this.ds.Tables.RemoveAt(0);
                // Here the table is taken before the disconnect; a failed disconnect returns -1
                // even though the value was read.
                if (CloseAfterExecute && Transaction == null && !DisConnectDatabase()) {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    return -1;
                }
                if (this.dataTable.Rows.Count > 0) {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    // this[0, 0] reads through GetField; a database NULL comes back as
                    // DBNull.Value, not null.
                    Writer.Write("DBG: Result = " + ((this[0, 0] != null) ? this[0, 0].ToString() : "null"));
                    return this[0, 0];
                }
                else {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    Writer.Write("DBG: Result = null");
                    return null;
                }
            }
            catch (System.Exception ex) {
                if (WaitCursor != null) {
                    Cursor.Current = oOldCursor;
                }
                this.HandleException(ex, "DoExecuteScalar " + TranslateStatement(CommandText));
                if (ex is SQLNoStatementException) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(DoExecuteScalar): " + ex.Message + System.Environment.NewLine + TranslateStatement(CommandText), "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                return -1;
            }
        }
        /*
         *  Optimized version: doing a select via data reader
         *  only requires EXECUTE-rights
         */
        protected virtual object DoExecuteScalar(string CommandText) {
            // Binds parameters like the select path, then reads only the first column of the first
            // row through a data reader and closes it; dataTable is left as it was. Returns that
            // value, DBNull.Value for a database NULL, null for no rows or a missing parameter,
            // and -1 for a failed connect or a handled error. PreviousCommand is cleared, so
            // ExecuteCommandAgain returns -1 afterwards.
            Cursor oOldCursor = Cursor.Current;
            if (oOldCursor == null)
                oOldCursor = Cursors.Default;
            if (CommandText.Length == 0)
                throw new SQLNoStatementException("Es wurde kein Statement angegeben.");
            Writer.Write("DBG: ExecuteScalar: " + CommandText);
            this.ResetException();
            try {
                if (WaitCursor != null) {
                    Cursor.Current = WaitCursor;
                }
                // einmal benutzen: input-parameter sortieren
                this.prevCommand = null;
                System.Data.IDbCommand oCmd = NewCommand();
                oCmd.CommandText = TranslateStatement(CommandText);

                oCmd.Parameters.Clear();
                string[] Separator = new string[] { " :", "(:", ",:", ">:", "=:", "<:" };
                string[] Parameters = this.Split(CommandText, Separator);
                char[] EndOfParameter = new char[] { ' ', ',', ')' };
                for (int i = 1; i != Parameters.Length; ++i) {
                    string CriteriaParameterSearchName = Parameters[i];
                    int IndexOfEndOfParameter = CriteriaParameterSearchName.IndexOfAny(EndOfParameter);
                    if (IndexOfEndOfParameter != -1)
                        CriteriaParameterSearchName = CriteriaParameterSearchName.Remove(IndexOfEndOfParameter, CriteriaParameterSearchName.Length - IndexOfEndOfParameter);
                    SQLCommandParameter SearchedParameter = (SQLCommandParameter)this.CheckParamName(CriteriaParameterSearchName);
                    if (SearchedParameter != null) {
                        System.Data.IDataParameter param = NewParameter(SearchedParameter.Name, System.Convert.DBNull);
                        param.Direction = ParameterDirection.Input;
                        if (SearchedParameter.Value == null)
                            param.Value = System.Convert.DBNull;
                        else
                            param.Value = SearchedParameter.Value;
                        oCmd.Parameters.Add(param);
                    }
                    else {
                        if (WaitCursor != null) {
                            Cursor.Current = oOldCursor;
                        }
                        return null;
                    }
                }
                if (!ConnectDatabase()) {
                    if (WaitCursor != null) {
                        Cursor.Current = oOldCursor;
                    }
                    return -1;
                }
                oCmd.Connection = Connection;
                oCmd.Transaction = Transaction;

                object value = null;
                try {
                    Writer.Write("DBG: ExecuteReader");
                    // Only the first row is read; further rows are not read before the reader is
                    // closed.
                    System.Data.IDataReader reader = oCmd.ExecuteReader();
                    if (reader.Read()) {
                        value = reader.GetValue(0);
                    }
                    Writer.Write("DBG: CloseReader");
                    reader.Close();
                }
                catch (System.Exception ex) {
                    if (this.IsDbException(ex)
                        && this.IsConnectionError(ex)
                        && this.ReconnectOnConnectionError
                        && !this.IsInTransaction()) {
                        Writer.Write("WRN: 1st try of ExecuteReader(): " + ex.Message);
                        ReConnect();
                        Writer.Write("DBG: cmd.ExecuteReader");
                        System.Data.IDataReader reader = oCmd.ExecuteReader();
                        if (reader.Read()) {
                            value = reader.GetValue(0);
                        }
                        Writer.Write("DBG: CloseReader");
                        reader.Close();
                    }
                    else {
                        throw;
                    }
                }

                // Unlike the other paths, a failed disconnect only logs a warning, and the value
                // is still returned.
                if (CloseAfterExecute && Transaction == null && !DisConnectDatabase()) {
                    Writer.Write("WRN: ExecuteScalar - CloseAfterExecute failed");
                }
                if (WaitCursor != null) {
                    Cursor.Current = oOldCursor;
                }
                Writer.Write("DBG: Result = " + ((value != null) ? value.ToString() : "null"));
                return value;
            }
            catch (System.Exception ex) {
                if (WaitCursor != null) {
                    Cursor.Current = oOldCursor;
                }
                this.HandleException(ex, "DoExecuteScalar " + TranslateStatement(CommandText));
                if (ex is SQLNoStatementException) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(DoExecuteScalar): " + ex.Message + System.Environment.NewLine + TranslateStatement(CommandText), "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                return -1;
            }
        }
        #region ExecuteSequenceValue
        /// <summary>
        /// Base version has no sequence support and always returns DBNull.Value.
        /// </summary>
        public virtual object ExecuteSequenceValue(string SequenceName, bool NextValue) {
            return System.DBNull.Value;
        }
        #endregion
        #endregion
        #region Result DataTable Manipulation
        #region GetPrimaryKeyIndex
        /// <summary>
        /// Positions are the column ordinals of the result table's primary key, in key order.
        /// Example: a key on the first and third columns gives {0, 2}; a table without a key gives
        /// an empty array; no result gives null after the error handling.
        /// </summary>
        public int[] GetPrimaryKeyIndices() {
            try {
                if (this.dataTable != null) {
                    System.Data.DataColumn[] cols = this.dataTable.PrimaryKey;
                    int[] result = new int[cols.Length];
                    for (int i = 0; i != cols.Length; ++i) {
                        result[i] = cols[i].Ordinal;
                    }
                    return result;
                }
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                this.HandleException(ex, "GetPrimaryKeyIndices");
                System.Windows.Forms.MessageBox.Show("SQLQuery(GetPrimaryKeyIndices): " + ex.Message, "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return (null);
            }
        }
        #endregion
        #region GetTable
        /// <summary>
        /// Returns the live result table, not a copy: edits through it are seen by GetField and the
        /// As methods. It is null before any select, after a failed one and after an update.
        /// </summary>
        public System.Data.DataTable GetTable() {
            return this.dataTable;
        }
        #endregion
        #region Metadata of table
        /// <summary>
        /// Compares names exactly and case-sensitively, unlike the name indexer used by
        /// GetColumnOrdinal and GetField, which also finds a name differing only in case. Example:
        /// a column "ID" gives false for "id". Without a result it goes through HandleException and
        /// a message box.
        /// </summary>
        public bool ColumnExists(string Name) {
            try {
                if (this.dataTable != null) {
                    int CountIndex = GetColumnCount();
                    for (int i = 0; i != CountIndex; ++i) {
                        if (GetColumnName(i) == Name) {
                            return true;
                        }
                    }
                    return false;
                }
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                HandleException(ex, "ColumnExists(" + Name + ")");
                System.Windows.Forms.MessageBox.Show("SQLQuery(ColumnExists): " + ex.Message, "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Pattern shared by the result accessors below: without a result table, or on a bad index,
        /// the error path either rethrows wrapped in a new Exception whose message starts with the
        /// method name, first rolling back an open transaction when RollbackOnException is set, or,
        /// without PassException, shows a message box and returns a fallback value, here -1. These
        /// accessors do not call HandleException, so the last error message is not updated.
        /// </summary>
        public int GetColumnCount() {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns.Count);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnCount): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnCount): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
        }
        /// <summary>
        /// Fallback null; an Index outside the columns raises the collection's own exception, which
        /// takes the same error path.
        /// </summary>
        public System.Data.DataColumn GetColumn(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index]);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumn): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumn): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// Builds one string per row from column Index: null gives an empty string, and
        /// DBNull.ToString also gives an empty string, so database NULLs become "". Each read goes
        /// through the indexer and GetField, so without PassException a bad Index shows one message
        /// box per row and leaves "" in each slot.
        /// </summary>
        public string[] GetColumnValues(int Index) {
            try {
                if (this.dataTable != null) {
                    int rows = GetRowCount();
                    string[] Result = new string[rows];
                    for (int i = 0; i != rows; ++i) {
                        if (this[i, Index] != null)
                            Result[i] = this[i, Index].ToString();
                        else
                            Result[i] = "";
                    }
                    return Result;
                }
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnValues): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnValues): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// Fallback is an empty string.
        /// </summary>
        public string GetColumnName(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].ColumnName);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnName): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnName): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return ("");
                }
            }
        }
        /// <summary>
        /// Caption equals the column name unless something set it; fallback is an empty string.
        /// </summary>
        public string GetColumnCaption(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].Caption);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnCaption): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnCaption): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return ("");
                }
            }
        }
        /// <summary>
        /// The .NET type the DataTable holds for the column; fallback null.
        /// </summary>
        public System.Type GetColumnType(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].DataType);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnType): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnType): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// The DataColumn's DefaultValue, which is DBNull.Value when none is set; fallback null.
        /// </summary>
        public object GetColumnDefaultValue(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].DefaultValue);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnDefaultValue): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnDefaultValue): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// The DataColumn's Expression, empty for columns filled from the database; fallback is an
        /// empty string too.
        /// </summary>
        public string GetColumnExpression(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].Expression);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnExpression): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnExpression): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return ("");
                }
            }
        }
        /// <summary>
        /// The fallback -2 differs from the -1 a DataColumn reports for no length limit, so the two
        /// cases can be told apart.
        /// </summary>
        public int GetColumnMaxLength(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].MaxLength);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnMaxLength): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnMaxLength): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-2);
                }
            }
        }
        /// <summary>
        /// Fallback false, the same value a writable column gives.
        /// </summary>
        public bool GetColumnReadOnly(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].ReadOnly);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnReadOnly): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnReadOnly): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (false);
                }
            }
        }
        /// <summary>
        /// Looks up by name through the column collection, which prefers an exact match and
        /// otherwise matches ignoring case; an unknown name makes the indexer return null, the
        /// Ordinal access throws, and the fallback is -1.
        /// </summary>
        public int GetColumnOrdinal(string Name) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Name].Ordinal);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnOrdinal): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnOrdinal): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
        }
        /// <summary>
        /// The DataColumn's Unique flag; fallback false.
        /// </summary>
        public bool GetColumnUnique(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].Unique);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnUnique): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnUnique): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (false);
                }
            }
        }
        /// <summary>
        /// The DataColumn's AllowDBNull flag; fallback false.
        /// </summary>
        public bool GetColumnAllowDBNull(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].AllowDBNull);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnAllowDBNull): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnAllowDBNull): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (false);
                }
            }
        }
        /// <summary>
        /// The DataColumn's AutoIncrement flag; fallback false.
        /// </summary>
        public bool GetColumnAutoIncrement(int Index) {
            try {
                if (this.dataTable != null)
                    return (dataTable.Columns[Index].AutoIncrement);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnAutoIncrement): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnAutoIncrement): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (false);
                }
            }
        }
        /// <summary>
        /// Checks whether column Index is among the key columns by comparing the hash code of the
        /// column object with that of each key column. Example: with key {ID} and Index pointing at
        /// ID the result is true; with no key every column gives false.
        /// </summary>
        public bool GetColumnPrimaryKey(int Index) {
            try {
                if (this.dataTable != null) {
                    System.Data.DataColumn[] pkCol = this.dataTable.PrimaryKey;
                    for (int i = 0; i != pkCol.Length; ++i) {
                        if (dataTable.Columns[Index].GetHashCode() == pkCol[i].GetHashCode())
                            return true;
                    }
                    return false;
                }
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnPrimaryKey): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnPrimaryKey): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (false);
                }
            }
        }
        /// <summary>
        /// Reads from schemaTable, not dataTable: row Index of that table describes column Index,
        /// and its NumericPrecision cell is parsed as an int. A null schemaTable, or a DBNull cell
        /// whose text is empty and fails int.Parse, takes the error path and yields -1.
        /// </summary>
        public virtual int GetColumnPrecision(int Index) {
            try {
                if (this.schemaTable != null)
                    return int.Parse(schemaTable.Rows[Index]["NumericPrecision"].ToString());
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnPrecision): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnPrecision): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
        }
        /// <summary>
        /// Same source and rules as GetColumnPrecision, using the NumericScale cell.
        /// </summary>
        public virtual int GetColumnScale(int Index) {
            try {
                if (this.schemaTable != null)
                    return int.Parse(schemaTable.Rows[Index]["NumericScale"].ToString());
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetColumnScale): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetColumnScale): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
        }

        /// <summary>
        /// Builds a composite format string for string.Format: scale 2 gives "{0:F2}", so 3.14159
        /// prints as 3.14 with the current culture's decimal separator; a scale of -1 gives an
        /// empty string. With PassException set, the exception from GetColumnScale passes through
        /// instead.
        /// </summary>
        public virtual string GetColumnScaleString(int Index) {
            int scale = GetColumnScale(Index);
            if (scale == -1) {
                return ("");
            }
            else {
                return ("{0:F" + scale + "}");
            }
        }
        #endregion
        #region Manipulate Result
        /// <summary>
        /// Counts the rows in the table as it is now, so rows added through GetTable are included;
        /// fallback -1.
        /// </summary>
        public int GetRowCount() {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Rows.Count);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetRowCount): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetRowCount): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
        }
        /// <summary>
        /// Returns the live DataRow; fallback null.
        /// </summary>
        public System.Data.DataRow GetRow(int Index) {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Rows[Index]);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetRow): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetRow): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// The single read path behind both indexers and every As method; a bad row or column index
        /// ends in the error path here.
        /// </summary>
        public object GetField(int RowIndex, int ColIndex) {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Rows[RowIndex][ColIndex]);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetField): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetField): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// Name lookup uses the DataRow name indexer; an unknown name throws and takes the error
        /// path.
        /// </summary>
        public object GetField(int RowIndex, string ColName) {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Rows[RowIndex][ColName]);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetField): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetField): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        #endregion
        #region ContraintInformation
        /// <summary>
        /// Counts the constraints on the result DataTable; fallback -1.
        /// </summary>
        public int GetConstraintCount() {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Constraints.Count);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetConstraintCount): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetConstraintCount): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
        }
        /// <summary>
        /// Returns the runtime type of the constraint, such as UniqueConstraint or
        /// ForeignKeyConstraint, so callers can branch on it; fallback null.
        /// </summary>
        public System.Type GetConstraintType(int Index) {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Constraints[Index].GetType());
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetConstrintType): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetConstraintType): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return (null);
                }
            }
        }
        /// <summary>
        /// Fallback is an empty string.
        /// </summary>
        public string GetConstraintName(int Index) {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Constraints[Index].ConstraintName);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetConstrintName): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetConstraintName): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return ("");
                }
            }
        }
        /// <summary>
        /// Returns the name of constraint Index, the same value GetConstraintName gives, with the
        /// same fallback.
        /// </summary>
        public string GetUniqueColumns(int Index) {
            try {
                if (this.dataTable != null)
                    return (this.dataTable.Constraints[Index].ConstraintName);
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (System.Exception ex) {
                if (this.PassException == true) {
                    if (IsInTransaction()
                        && rollbackOnException) {
                        this.Rollback();
                    }
                    throw new System.Exception("SQLQuery(GetConstrintName): " + ex.Message, ex);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("SQLQuery(GetConstraintName): " + ex.Message, "Fehler",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return ("");
                }
            }
        }
        #endregion
        #region Additional Data Information
        /// <summary>
        /// Base versions return an empty string; the methods are virtual so a subclass can read
        /// comments from its database.
        /// </summary>
        public virtual string GetTableComment(string TableName) {
            return string.Empty;
        }
        public virtual string GetTableComment(string TableName, string Owner) {
            return string.Empty;
        }
        #endregion
        #region Additional Column Informations
        /// <summary>
        /// Base versions return an empty string, like the table comment methods.
        /// </summary>
        public virtual string GetColumnComment(string TableName, string ColumnName) {
            return string.Empty;
        }
        public virtual string GetColumnComment(string TableName, string ColumnName, string Owner) {
            return string.Empty;
        }
        #endregion
        #endregion
        #region Transaction-handling
        /// <summary>
        /// Connects, then starts a ReadCommitted transaction stored in the shared holder, so every
        /// instance sharing it runs inside the transaction and none of them disconnects until
        /// Commit or Rollback. The result of ConnectDatabase is not checked; if the connect failed,
        /// CreateTransaction fails and the error goes to HandleException and a message box.
        /// </summary>
        public virtual void BeginTransaction() {
            try {
                ConnectDatabase();
                try {
                    CreateTransaction();
                }
                catch (System.Exception ex) {
                    if (this.IsDbException(ex)
                        && this.IsConnectionError(ex)
                        && this.ReconnectOnConnectionError) {
                        Writer.Write("WRN: 1st try of BeginTransaction(): " + ex.Message);
                        ReConnect();
                        CreateTransaction();
                    }
                    else
                        throw;
                }
            }
            catch (System.Exception ex) {
                this.HandleException(ex, "BeginTransaction");
                System.Windows.Forms.MessageBox.Show("SQLQuery(BeginTransaction): " + ex.Message, "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Commits when a transaction exists, always clears it in the finally, then disconnects if
        /// CloseAfterExecute is set. On a failed commit, HandleException still sees the transaction
        /// and, with RollbackOnException, calls Rollback, which rolls back, clears it and
        /// disconnects; the finally then finds nothing left to clear. With PassException the
        /// rethrow skips the closing disconnect.
        /// </summary>
        public virtual void Commit() {
            try {
                if (Transaction != null) {
                    Transaction.Commit();
                }
            }
            catch (System.Exception ex) {
                HandleException(ex, "Commit");
            }
            finally {
                DeleteTransaction();
            }
            if (CloseAfterExecute) {
                this.DisConnectDatabase();
            }
        }
        /// <summary>
        /// Rolls back and clears the transaction; clearing it in the try and again in the finally
        /// does not conflict, because DeleteTransaction does nothing once the reference is null.
        /// When called from HandleException, a failure inside it reaches HandleException again,
        /// which returns at once because of the re-entry guard. Afterwards it disconnects when
        /// CloseAfterExecute is set.
        /// </summary>
        public virtual void Rollback() {
            try {
                if (Transaction != null) {
                    Transaction.Rollback();
                    DeleteTransaction();
                }
            }
            catch (System.Exception ex) {
                HandleException(ex, "Rollback");
            }
            finally {
                DeleteTransaction();
            }
            if (CloseAfterExecute) {
                this.DisConnectDatabase();
            }
        }
        /// <summary>
        /// True while the shared holder carries a transaction, whichever sharing instance began it.
        /// </summary>
        public virtual bool IsInTransaction() {
            return (Transaction != null);
        }
        #endregion

        /// <summary>
        /// Reference counted holder of a database connection and its current transaction.
        /// </summary>
        protected internal class SQLQueryConnection {
            /// <summary>
            /// Both fields are public and written directly by the connect and transaction helpers;
            /// every SQLQueryBase holding this object sees each change at once.
            /// </summary>
            public System.Data.IDbConnection connection;
            public System.Data.IDbTransaction transaction;
            /// <summary>
            /// Number of SQLQueryBase instances that took this holder: each constructor adds one,
            /// and each Dispose or finalizer removes one. Closing the connection is handled by
            /// DisConnectDatabase, not by this count; CountRef exposes it.
            /// </summary>
            protected int refCnt;

            /// <summary>
            /// Wraps the given connection as it is, with no transaction and a count of zero until
            /// the SQLQueryBase constructor calls IncRef.
            /// </summary>
            public SQLQueryConnection(System.Data.IDbConnection Connection) {
                connection = Connection;
            }

            public int CountRef {
                get { return refCnt; }
            }

            public void IncRef() {
                refCnt++;
            }

            public void DecRef() {
                refCnt--;
            }
        }
    }
}
