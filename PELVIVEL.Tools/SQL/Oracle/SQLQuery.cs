/*
 * Runs SQL statements, stored procedures, scalar queries and sequence reads against Oracle through
 * System.Data.OracleClient. It fills the base class's result table and schema table and adds
 * Oracle error handling, data dictionary lookups and transaction control. The base class supplies
 * the connection, transaction, parameter list and flags, and the factory overrides here give it
 * Oracle objects. Named parameters in statement text are found after a colon and bound from the
 * base parameter list. After a successful first run the command is cloned into prevCommand, so a
 * later call with firstExecute false runs it again. HandleException records Oracle errors per
 * instance and in static fields shared by every instance.
 */
namespace PELVIVEL.Tools.SQL.Oracle
{
    using PELVIVEL.Tools.SQL;

    #region Using

    using System;
    using System.Data;
    using System.Collections;
    using System.Windows.Forms;

    using System.Data.OracleClient;

    #endregion

    /// <summary>
    /// SQLQuery fuer die Datenbank-Lib MAP.Tools.SQL.Oracle<br>
    /// dieser Typ verwendet den Datenprovider <b>System.Data.OracleClient</b>
    /// </summary>
    public class SQLQuery : SQLQueryBase
    {
        #region Private und Static Member

        /// <summary>
        /// Static copies of the last Oracle error, shared by every SQLQuery instance and written
        /// only by HandleException. Nothing in this class clears them, so they keep the latest
        /// error until another Oracle error overwrites them.
        /// </summary>
        private static int s_queryErrorCode;
        private static string s_queryErrorMessage;
        private static string s_queryErrorStatement;

        #endregion

        #region Public Properties

        /// <summary>
        /// Lets code that holds only the base type find out which database dialect this instance
        /// talks to.
        /// </summary>
        public override SQLDatabaseType DatabaseType
        {
            get
            {
                return SQLDatabaseType.Oracle;
            }
        }
        #endregion

        #region NewCommand, CloneCommand, NewParameter, NewDataAdapter, NewDataAdapter, NewConnection, DeriveParameters, IsDbException, IsConnectionError

        /// <summary>
        /// These factory overrides let the base class create provider objects without knowing
        /// OracleClient. The execution methods below cast the results back to the Oracle types, so
        /// each override must keep returning Oracle objects.
        /// </summary>
        protected override IDbCommand NewCommand()
        {
            return new OracleCommand();
        }

        /// <summary>
        /// Keeps the last executed command in prevCommand and rebuilds it for repeat calls. The
        /// source must be an OracleCommand: for anything else the as-cast yields null and the Clone
        /// call throws NullReferenceException.
        /// </summary>
        protected override IDbCommand CloneCommand(IDbCommand src)
        {
            OracleCommand result = (src as OracleCommand).Clone() as OracleCommand;
            return result;
        }

        /// <summary>
        /// Name and value go to the constructor, but callers overwrite the name, direction, value
        /// and Oracle type right afterwards.
        /// </summary>
        protected override IDataParameter NewParameter(string name, object val)
        {
            return new OracleParameter(name, val);
        }

        protected override IDbDataAdapter NewDataAdapter()
        {
            return new OracleDataAdapter();
        }

        /// <summary>
        /// The command is cast with as, so a non-Oracle command leaves the adapter without a select
        /// command.
        /// </summary>
        protected override IDbDataAdapter NewDataAdapter(IDbCommand command)
        {
            return new OracleDataAdapter(command as OracleCommand);
        }

        protected override IDbConnection NewConnection(string connectionString)
        {
            return new OracleConnection(connectionString);
        }

        /// <summary>
        /// Fills the command's parameter list from the server's definition of the stored procedure
        /// named in the command text. ExecuteStoredProcedure relies on this to learn each
        /// parameter's name, direction and Oracle type, so the command needs an open connection
        /// first.
        /// </summary>
        protected override void DeriveParameters(IDbCommand command)
        {
            OracleCommandBuilder.DeriveParameters(command as OracleCommand);
        }

        /// <summary>
        /// Lets the base class tell provider errors apart from all other exceptions.
        /// </summary>
        protected override bool IsDbException(Exception ex)
        {
            return ex is OracleException;
        }

        /// <summary>
        /// Fixed set of Oracle error codes that this class treats as a broken connection. The
        /// execution methods use it to decide whether one reconnect and retry is allowed. Any code
        /// not listed, including 0, yields false.
        /// </summary>
        static public bool IsConnectionError(int eCode)
        {
            switch (eCode)
            {
                case 3113:
                case 1012:
                case 12571:
                case 3114:
                case 12541:
                case 12560:
                case 12152:
                case 1089:
                case 28:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A non-Oracle exception is never a connection error here. For an OracleException the
        /// decision is made from its Code through the static overload above.
        /// </summary>
        public override bool IsConnectionError(Exception ex)
        {
            return ex is OracleException && IsConnectionError((ex as OracleException).Code);
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor mit Angabe der Verbindungszeichenkette
        /// </summary>
        /// <param name="ConnectionString">Verbindungszeichenkette</param>
        public SQLQuery(string ConnectionString)
            : this(ConnectionString, null, false)
        {
        }

        /// <summary>
        /// reuseConnection is passed to the base unchanged. All public constructors lead into the
        /// protected three-argument constructor.
        /// </summary>
        public SQLQuery(string ConnectionString, bool reuseConnection)
            : this(ConnectionString, null, reuseConnection)
        {
        }

        /// <summary>
        /// Konstruktor mit Angabe einer bereits bestehenden Verbindung
        /// </summary>
        /// <param name="Connection">bestehende Verbindung</param>
        public SQLQuery(IDbConnection Connection)
            : this(Connection.ConnectionString, Connection, false)
        {
        }

        /// <summary>
        /// The connection string is read from the given connection, and the connection object
        /// itself also goes to the base, so Connection must not be null here.
        /// </summary>
        public SQLQuery(IDbConnection Connection, bool reuseConnection)
            : this(Connection.ConnectionString, Connection, reuseConnection)
        {
        }

        /// <summary>
        /// Gets either a connection string with a null connection, or an existing connection
        /// together with its string. What the base does with them is decided there.
        /// </summary>
        protected SQLQuery(string ConnectionString, IDbConnection Connection, bool reuseConnection)
            : base(ConnectionString, Connection, reuseConnection)
        {
        }
        #endregion

        #region GetLastErrorStatement, GetLastQueryError, GetLastQueryErrorStatement

        /// <summary>
        /// liefert, sofern es beim letzten DB-Zugriff Fehler gab, das Statement zurueck,
        /// auf das sich der Fehler bezog
        /// </summary>
        /// <returns>Statement bei Fehler</returns>
        public string GetLastDBErrorStatement()
        {
            // Returns the statement that HandleException recorded for this instance's last Oracle
            // error. The static getters below instead reflect the last error of any instance.
            return errorStatement;
        }

        /// <summary>
        /// liefert, sofern beim letzten Ausfuehren eines Statements (an irgendeiner beliebigen
        /// SQLQuery-Instanz ein Fehler ereignet, den entsprechenden Fehlercode.<br>
        /// Diese Methode muss statisch aufgerufen werden, da der Fehlerstatus global fuer diesen Typ verwaltet wird.
        /// </summary>
        /// <returns>Fehlercode oder 0 bei keinem Fehler</returns>
        static public int GetLastQueryDBErrorCode()
        {
            // Only OracleExceptions set this value. Other exceptions passing through
            // HandleException leave the earlier code in place.
            return s_queryErrorCode;
        }

        /// <summary>
        /// liefert, sofern beim letzten Ausfuehren eines Statements (an irgendeiner beliebigen
        /// SQLQuery-Instanz ein Fehler ereignet, die entsprechende Fehlermeldung.<br>
        /// Diese Methode muss statisch aufgerufen werden, da der Fehlerstatus global fuer diesen Typ verwaltet wird.
        /// </summary>
        /// <returns>Fehlermeldung oder "" bei keinem Fehler</returns>
        static public string GetLastQueryDBErrorMessage()
        {
            return s_queryErrorMessage;
        }

        /// <summary>
        /// liefert, sofern es beim letzten Ausfuehren eines Statements (an irgendeiner beliebigen
        /// SQLQuery-Instanz ein Fehler ereignet, das zugehoerige Statement.<br>
        /// Diese Methode muss statisch aufgerufen werden, da der Fehlerstatus global fuer diesen Typ verwaltet wird.
        /// </summary>
        /// <returns>Statementmeldung oder "" bei keinem Fehler</returns>
        static public string GetLastQueryDBErrorStatement()
        {
            return s_queryErrorStatement;
        }
        #endregion


        #region HandleException, ExecuteSelectOrUpdateCommand, ExecuteStoredProcedure

        /// <summary>
        /// Records Oracle errors, rolls back an open transaction when rollbackOnException is set,
        /// and rethrows the exception when PassException is on.
        /// </summary>
        protected override void HandleException(Exception ex, string Statement)
        {
            // Guards against re-entry. Rollback catches its own OracleException and calls
            // HandleException again, and that nested call returns here at once instead of rolling
            // back a second time or rethrowing.
            if (doHandleException)
                return;
            doHandleException = true;
            bool oracleException = ex is OracleException;
            try
            {
                // Only Oracle errors are recorded, both in the instance fields and in the shared
                // static fields. Any other exception leaves both sets as they were.
                if (oracleException)
                {
                    errorCode = (ex as OracleException).Code;
                    errorMessage = ex.Message;
                    errorStatement = Statement;
                    s_queryErrorCode = (ex as OracleException).Code;
                    s_queryErrorMessage = ex.Message;
                    s_queryErrorStatement = Statement;
                }
                // With rollbackOnException set, an error inside an open transaction ends that
                // transaction, so later statements on this instance run outside it. Errors raised
                // by the rollback itself are swallowed by the empty catch.
                if (IsInTransaction() && rollbackOnException)
                    Rollback();
            }
            catch { }
            finally
            {
                // Reset in finally so that a failing rollback cannot leave the guard set, which
                // would silence all later error handling on this instance.
                doHandleException = false;
            }
            // Rethrown only when PassException is set. Otherwise HandleException returns normally,
            // and the caller reports the failure through its own return value.
            if (PassException)
                throw ex;
        }


        /// <summary>
        /// fuehrt das als CommandText uebergebene Statement aus
        /// </summary>
        /// <param name="CommandText">Kommando</param>
        /// <param name="firstExecute">handelt es sich um den ersten Aufruf dieser Methode (true) oder um einen Wiederholungsaufruf (false)</param>
        /// <param name="Type">Typ des Kommandos (<see cref="SQLQueryType"/>Select, Update, DML, DDL)</param>			
        /// <returns>Anzahl der selektierten Datensaetze bzw. Anzahl der beeinflussten Datensaetze bei Updates, -1 bei Fehler</returns>
        protected override int ExecuteSelectOrUpdateCommand(string CommandText, bool firstExecute, SQLQueryType Type)
        {
            // An empty text is an error only on a first call. A repeat call takes its text from
            // prevCommand and uses CommandText only in error messages.
            if (CommandText.Length == 0 && firstExecute)
                throw new SQLNoStatementException("Es wurde kein Statement angegeben.");

            ResetException();

            // The ExecuteDirect variants skip parameter binding below. Their text is sent to the
            // server as written, with no parameters attached.
            bool ExecuteDirect = (Type == SQLQueryType.SQLSelectExecuteDirect || Type == SQLQueryType.SQLUpdateDataExecuteDirect);

            try
            {
                // Cleared before anything can fail, so after an error dataTable is null instead of
                // holding the previous result. The update path never sets it, so it also stays
                // null after updates.
                this.dataTable = null;
                OracleCommand cmd;
                if (firstExecute)
                {
                    cmd = (OracleCommand)NewCommand();
                    cmd.CommandText = CommandText;
                }
                else
                {
                    // A repeat call with no stored command returns -1 without touching the
                    // database. This happens, for example, after a failed first call has cleared
                    // prevCommand.
                    if (prevCommand == null)
                        return -1;
                    cmd = (OracleCommand)CloneCommand(prevCommand);
                }
                // Parameters are rebuilt from the current base parameter list on every call, so a
                // repeat call on the cloned command picks up changed values while keeping the same
                // text.
                cmd.Parameters.Clear();

                if (!ExecuteDirect)
                {
                    // A colon marks a parameter only when it directly follows a space, an opening
                    // bracket, a comma or one of the signs >, = or <.
                    string[] ParamDelimiters = { " :", "(:", ",:", ">:", "=:", "<:" };
                    string[] tArray = Split(cmd.CommandText, ParamDelimiters);

                    char[] Delimiters = { ' ', ',', ')' };

                    // Every entry after the first begins with a parameter name. The first entry is
                    // the text before the first parameter, so it is skipped.
                    for (int i = 1; i != tArray.Length; i++)
                    {
                        string ParamAndVal = tArray[i];

                        // The name ends at the first space, comma or closing bracket. For example,
                        // "id AND X IS NULL" gives "id" and "id)" gives "id". An entry with none
                        // of these characters, such as a name at the very end of the text, is used
                        // whole.
                        int r = ParamAndVal.IndexOfAny(Delimiters);
                        if (r != -1)
                            ParamAndVal = ParamAndVal.Remove(r, ParamAndVal.Length - r);

                        // CheckParamName looks the name up in the base parameter list. A name with
                        // no match ends the call with -1, and on a first call it also drops
                        // prevCommand, so a later repeat call cannot run a command that was never
                        // bound.
                        SQLCommandParameter parameter = (SQLCommandParameter)CheckParamName(ParamAndVal);
                        if (parameter != null)
                        {
                            OracleParameter newparam = NewParameter(parameter.Name, Convert.DBNull) as OracleParameter;
                            newparam.ParameterName = parameter.Name;
                            newparam.Direction = ParameterDirection.Input;
                            // Null is sent as DBNull. Right after this, an empty string is also
                            // replaced by DBNull, so text statements never bind an empty string
                            // value.
                            if (parameter.Value == null)
                                newparam.Value = Convert.DBNull;
                            else
                            {
                                newparam.Value = parameter.Value;
                                if (parameter.Value.GetType() == typeof(string) && parameter.Value.ToString() == string.Empty)
                                    newparam.Value = System.DBNull.Value;
                                // TimeSpan values are bound as IntervalDayToSecond and
                                // OracleMonthSpan values as IntervalYearToMonth. All other values
                                // keep the type the provider picks for them.
                                if (parameter.Value.GetType() == typeof(TimeSpan))
                                    (newparam as OracleParameter).OracleType = OracleType.IntervalDayToSecond;
                                if (parameter.Value.GetType() == typeof(OracleMonthSpan))
                                    (newparam as OracleParameter).OracleType = OracleType.IntervalYearToMonth;
                            }

                            cmd.Parameters.Add(newparam);
                        }
                        else
                        {
                            if (firstExecute)
                                prevCommand = null;
                            return -1;
                        }
                    }
                }

                // Both select variants end inside this block with a filled dataTable. Every other
                // query type falls through to ExecuteNonQuery below.
                if (Type == SQLQueryType.SQLSelectExecuteDirect || Type == SQLQueryType.SQLSelect)
                {
                    OracleDataAdapter adapter = (OracleDataAdapter)NewDataAdapter();
                    DataSet dataSet = new DataSet();

                    // A failed connect returns -1 without changing prevCommand, so a command
                    // stored earlier stays usable for repeat calls.
                    if (!ConnectDatabase())
                        return -1;
                    // The command joins the current transaction if there is one. When Transaction
                    // is null or not an OracleTransaction, the as-cast gives null and the command
                    // runs without a transaction.
                    cmd.Connection = Connection as OracleConnection;
                    cmd.Transaction = Transaction as OracleTransaction;

                    adapter.SelectCommand = cmd;
                    dataSet.EnforceConstraints = enforceConstraints;
                    try
                    {
                        adapter.Fill(dataSet);
                    }
                    catch (OracleException oraException)
                    {
                        // One retry after reconnecting, allowed only for codes listed in
                        // IsConnectionError and only outside a transaction, since a new connection
                        // cannot carry on the old transaction. A second failure is not caught here
                        // and goes to the outer handler.
                        if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                        {
                            ReConnect();
                            adapter.Fill(dataSet);
                        }
                        else
                            throw;
                    }
                    // FillSchema adds source schema details such as keys to the filled data set.
                    // Its own failure is ignored, so the rows are still returned without that
                    // information.
                    if (considerSchema)
                    {
                        try { adapter.FillSchema(dataSet, SchemaType.Source); }
                        catch (Exception) { }
                    }
                    // The statement runs once more through ExecuteReader only to read the column
                    // schema, which GetColumnPrecision and GetColumnScale use. The rows themselves
                    // come from the table filled above.
                    OracleDataReader dataReader = (OracleDataReader)cmd.ExecuteReader();
                    dataTable = dataSet.Tables[0];
                    schemaTable = dataReader.GetSchemaTable();
                    dataReader.Close();

                    // With CloseAfterExecute, a failed disconnect turns the whole call into -1
                    // even though the data was read. prevCommand is then not updated.
                    if (this.CloseAfterExecute && !DisConnectDatabase())
                        return -1;
                    // Only a first call stores its command. A repeat call keeps the stored one, so
                    // repeat calls always start from the command of the first call.
                    if (firstExecute)
                    {
                        prevCommand = CloneCommand(cmd);
                        prevType = Type;
                    }

                    // For selects the result is the number of rows read. For example, a query
                    // returning 3 rows yields 3 and an empty result yields 0.
                    return dataTable.Rows.Count;
                }
                // Path for updates, DML and DDL. No result table is built, and the result is the
                // count that ExecuteNonQuery reports.
                if (!ConnectDatabase())
                    return -1;
                cmd.Connection = Connection as OracleConnection;
                cmd.Transaction = Transaction as OracleTransaction;
                int result = 0;
                try
                {
                    result = cmd.ExecuteNonQuery();
                }
                catch (OracleException oraException)
                {
                    // The same single retry rule as on the select path applies.
                    if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                    {
                        ReConnect();
                        result = cmd.ExecuteNonQuery();
                    }
                    else
                        throw;
                }
                if (CloseAfterExecute && !DisConnectDatabase())
                    return -1;
                if (firstExecute)
                {
                    prevCommand = CloneCommand(cmd);
                    prevType = Type;
                }

                return result;
            }
            catch (Exception ex)
            {
                // DisConnectDatabase is called on every failure in this method, before the error
                // is recorded or reported.
                DisConnectDatabase();
                // Error code 2290 is turned into CheckConstraintException. PassException is
                // switched off for the HandleException call, so the error is recorded and a
                // rollback may happen, but the original exception is not rethrown. The new
                // exception reaches the caller whatever PassException is set to.
                if (ex is OracleException && ((OracleException)ex).Code == 2290)
                {
                    bool tmpPassException = PassException;
                    PassException = false;
                    HandleException(ex, "ExecuteSelectOrUpdateCommand " + CommandText);
                    PassException = tmpPassException;

                    // Keeps the text between the first "(" and the next ")". For example, "text
                    // (OWN.CK_X) more" yields "OWN.CK_X". Without a "(" nothing is cut at the
                    // front. Without a later ")" Remove gets -1 and throws
                    // ArgumentOutOfRangeException, which leaves the method instead of the
                    // CheckConstraintException.
                    string exceptionText = ((OracleException)ex).Message;
                    exceptionText = exceptionText.Remove(0, exceptionText.IndexOf("(", 0, exceptionText.Length) + 1);
                    int r = exceptionText.IndexOf(")", 0, exceptionText.Length);
                    exceptionText = exceptionText.Remove(r, exceptionText.Length - r);

                    throw new CheckConstraintException(exceptionText);
                }

                HandleException(ex, "ExecuteSelectOrUpdateCommand " + CommandText);
                // Reached only when HandleException returns, which happens when PassException is
                // off or a handling run is already in progress. A missing statement shows its bare
                // message; any other error shows a prefix, the message and the statement text.
                if (ex is SQLNoStatementException)
                    MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("SQLQueryOracleADO(ExecuteSelectOrUpdateCommand): " +
                        ex.Message + Environment.NewLine + CommandText, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed first call drops prevCommand, so a following repeat call returns -1 at
                // once instead of running an older statement again.
                if (firstExecute)
                    prevCommand = null;
                return -1;
            }
        }

        /// <summary>
        /// führt die angegebene Prozedur aus
        /// </summary>
        /// <param name="ProcedureName">Prozedurname</param>
        /// <param name="firstExecute">handelt es sich um den ersten Aufruf dieser Methode (true) oder um einen Wiederholungsaufruf (false)</param>
        /// <returns>ggf. vorhandene Outputparameter als SQLCommandParameter[] oder null bei Fehler</returns>
        protected override Object[] ExecuteStoredProcedure(string ProcedureName, bool firstExecute)
        {
            if (ProcedureName.Length == 0 && firstExecute)
                throw new SQLNoStatementException("Es wurde kein Prozedurname angegeben.");

            ResetException();

            try
            {
                IDbCommand cmd;
                if (firstExecute)
                {
                    // Only the procedure name is set here. Parameters are not parsed from text but
                    // derived from the database further down.
                    cmd = NewCommand();
                    cmd.CommandText = ProcedureName;
                    cmd.CommandType = CommandType.StoredProcedure;
                }
                else
                {
                    // Same as for text statements: a repeat call with no stored command does
                    // nothing, and the method returns null here.
                    if (prevCommand == null)
                        return null;
                    cmd = CloneCommand(prevCommand);
                }
                // The connection must be open and assigned to the command before DeriveParameters,
                // because deriving asks the server for the procedure's parameter list.
                if (!ConnectDatabase())
                    return null;
                cmd.Connection = Connection;
                cmd.Transaction = Transaction;
                // Runs on first and repeat calls alike, so the parameter list always matches the
                // procedure's current definition before values are bound.
                DeriveParameters(cmd);
                // Every parameter the procedure declares needs an entry with the same name,
                // compared in lower case, in the base parameter list, either as a plain or as a
                // cursor parameter. The first parameter without one throws
                // SQLStoredProcedureParameterException. List entries that the procedure does not
                // declare are ignored.
                for (int i = 0; i != cmd.Parameters.Count; i++)
                {
                    // Cursor parameters are forced to Output so that the provider returns them as
                    // result sets; they are read below through their data readers, not returned as
                    // out values.
                    if ((cmd.Parameters[i] as OracleParameter).OracleType == OracleType.Cursor)
                        (cmd.Parameters[i] as OracleParameter).Direction = ParameterDirection.Output;

                    bool foundParam = false;
                    for (int j = 0; j != parameters.Count; j++)
                    {
                        // Both entry types are checked for every list entry, so when several
                        // entries carry the same name, the last match in the list supplies the
                        // value.
                        if (GetParam(j) is SQLCommandParameter &&
                            ((SQLCommandParameter)GetParam(j)).Name.ToLower() == (cmd.Parameters[i] as OracleParameter).ParameterName.ToLower())
                        {
                            SQLCommandParameter parameter = (SQLCommandParameter)GetParam(j);
                            if (parameter != null)
                            {
                                // Null becomes DBNull. Unlike the text statement path, an empty
                                // string is passed on unchanged.
                                if (parameter.Value == null)
                                    (cmd.Parameters[i] as OracleParameter).Value = Convert.DBNull;
                                else
                                    (cmd.Parameters[i] as OracleParameter).Value = parameter.Value;
                                foundParam = true;
                            }
                            else
                                return null;
                        }

                        if (GetParam(j) is SQLCommandCursorParameter &&
                              ((SQLCommandCursorParameter)GetParam(j)).Name.ToLower() == (cmd.Parameters[i] as OracleParameter).ParameterName.ToLower())
                        {
                            SQLCommandCursorParameter parameter = (SQLCommandCursorParameter)GetParam(j);
                            if (parameter != null)
                            {
                                if (parameter.Value == null)
                                    (cmd.Parameters[i] as OracleParameter).Value = Convert.DBNull;
                                else
                                    (cmd.Parameters[i] as OracleParameter).Value = parameter.Value;
                                foundParam = true;
                            }
                            else
                                return null;
                        }
                    }
                    if (!foundParam)
                        throw new SQLStoredProcedureParameterException((cmd.Parameters[i] as OracleParameter).ParameterName, cmd.CommandText);
                }
                try
                {
                    // The procedure runs once here, with one retry after reconnecting only for a
                    // listed connection error outside a transaction.
                    cmd.ExecuteNonQuery();
                }
                catch (OracleException oraException)
                {
                    if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                    {
                        ReConnect();
                        cmd.ExecuteNonQuery();
                    }
                    else
                        throw;
                }
                if (firstExecute)
                {
                    prevCommand = CloneCommand(cmd);
                    // prevType tells later repeat calls that the stored command is a procedure
                    // call.
                    prevType = SQLQueryType.SQLStoredProcedure;
                }

                // The first pass only counts parameters that are not Input and not cursors, to
                // size the result array. For example, IN id, OUT total, IN OUT flag and an output
                // cursor give r = 2. A ReturnValue parameter is counted too, since only Input is
                // excluded.
                int r = 0;
                for (int i = 0; i != cmd.Parameters.Count; i++)
                {
                    if ((cmd.Parameters[i] as OracleParameter).Direction != ParameterDirection.Input && (cmd.Parameters[i] as OracleParameter).OracleType != OracleType.Cursor)
                        r++;
                }

                // Holds name and value pairs in the order the procedure declares its parameters.
                // It is empty, not null, when there are no such parameters.
                Object[] OutParams = new SQLCommandParameter[r];
                r = 0;
                for (int i = 0; i != cmd.Parameters.Count; i++)
                {
                    if ((cmd.Parameters[i] as OracleParameter).Direction != ParameterDirection.Input && (cmd.Parameters[i] as OracleParameter).OracleType != OracleType.Cursor)
                    {
                        OutParams[r] = new SQLCommandParameter(
                            (cmd.Parameters[i] as OracleParameter).ParameterName, (cmd.Parameters[i] as OracleParameter).Value);
                        r++;
                    }
                }

                // Each output cursor is read from the data reader that the single execution above
                // left in its parameter value, and each pass overwrites dataTable. With several
                // cursors only the last one is left.
                for (int i = 0; i != cmd.Parameters.Count; i++)
                {
                    if ((cmd.Parameters[i] as OracleParameter).Direction != ParameterDirection.Input && (cmd.Parameters[i] as OracleParameter).OracleType == OracleType.Cursor)
                    {
                        // The cursor is read from the parameter value, so the procedure is not
                        // called again.
                        DataSet dataSet = new DataSet();
                        dataSet.EnforceConstraints = enforceConstraints;
                        dataSet.Tables.Add();

                        // The cursor's value is read as an IDataReader. Its schema is taken before
                        // Load, because Load moves the reader past its result.
                        IDataReader dataReader = (cmd.Parameters[i] as OracleParameter).Value as IDataReader;
                        schemaTable = dataReader.GetSchemaTable();
                        dataSet.Tables[0].Load(dataReader);
                        dataTable = dataSet.Tables[0];
                        dataReader.Close();
                    }
                }

                // prevCommand is already stored at this point, but a failed disconnect still makes
                // the call return null instead of the output parameters.
                if (CloseAfterExecute && !DisConnectDatabase())
                    return null;

                return OutParams;
            }
            catch (Exception ex)
            {
                // Same 2290 handling and message parsing as in ExecuteSelectOrUpdateCommand,
                // recorded with the procedure name.
                if (ex is OracleException && ((OracleException)ex).Code == 2290)
                {
                    bool tmpPassException = PassException;
                    PassException = false;
                    HandleException((OracleException)ex, "ExecuteStoredProcedue " + ProcedureName);
                    PassException = tmpPassException;

                    string exceptionText = ((OracleException)ex).Message;
                    exceptionText = exceptionText.Remove(0, exceptionText.IndexOf("(", 0, exceptionText.Length) + 1);
                    int r = exceptionText.IndexOf(")", 0, exceptionText.Length);
                    exceptionText = exceptionText.Remove(r, exceptionText.Length - r);

                    throw new CheckConstraintException(exceptionText);
                }

                HandleException(ex, "ExecuteStoredProcedue " + ProcedureName);
                if (ex is SQLNoStatementException)
                    MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("SQLQueryOracleADO(ExecuteSelectOrUpdateCommand): " +
                        ex.Message + Environment.NewLine + ProcedureName, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed first call drops prevCommand, so repeat calls return null until a first
                // call succeeds again.
                if (firstExecute)
                    prevCommand = null;
                return null;
            }
        }
        #endregion

        #region DoExecuteScalar, ExecuteSequenceValue

        /// <summary>
        /// fuehrt das als CommandText uebergebene Statement aus
        /// </summary>
        /// <param name="CommandText">Kommando</param>
        /// <returns>Wert der ersten Spalte der ersten Zeile, null bei leerem Ergebnis, -1 bei Fehler</returns>
        protected override object DoExecuteScalar(string CommandText)
        {
            // There is no repeat mode here. Every call needs its own text and builds a new
            // command.
            if (CommandText.Length == 0)
                throw new SQLNoStatementException("Es wurde kein Statement angegeben.");

            ResetException();

            try
            {
                // Clearing prevCommand means that a repeat call made after a scalar query finds
                // nothing to repeat.
                prevCommand = null;
                OracleCommand cmd = new OracleCommand();
                cmd.CommandText = CommandText;
                cmd.Parameters.Clear();

                // Parameters are parsed the same way as in ExecuteSelectOrUpdateCommand. Here,
                // however, an empty string is bound as it is rather than as DBNull, and an unknown
                // name returns null instead of -1.
                string[] ParamDelimiters = { " :", "(:", ",:", ">:", "=:", "<:" };
                string[] tArray = Split(cmd.CommandText, ParamDelimiters);

                char[] Delimiters = { ' ', ',', ')' };

                for (int i = 1; i != tArray.Length; i++)
                {
                    string ParamAndVal = tArray[i];

                    int r = ParamAndVal.IndexOfAny(Delimiters);
                    if (r != -1)
                        ParamAndVal = ParamAndVal.Remove(r, ParamAndVal.Length - r);

                    SQLCommandParameter parameter = (SQLCommandParameter)CheckParamName(ParamAndVal);
                    if (parameter != null)
                    {
                        OracleParameter newparam = new OracleParameter();
                        newparam.ParameterName = parameter.Name;
                        newparam.Direction = ParameterDirection.Input;
                        if (parameter.Value == null)
                            newparam.Value = Convert.DBNull;
                        else
                        {
                            newparam.Value = parameter.Value;
                            if (parameter.Value.GetType() == typeof(TimeSpan))
                                newparam.OracleType = OracleType.IntervalDayToSecond;
                            if (parameter.Value.GetType() == typeof(OracleMonthSpan))
                                newparam.OracleType = OracleType.IntervalYearToMonth;
                        }
                        cmd.Parameters.Add(newparam);
                    }
                    else
                        return null;
                }

                OracleDataAdapter adapter = new OracleDataAdapter();
                DataSet dataSet = new DataSet();

                // Return values differ by cause: -1 for a failed connect or an exception, and null
                // for an unknown parameter or a query with no rows.
                if (!ConnectDatabase())
                    return -1;

                cmd.Connection = Connection as OracleConnection;
                cmd.Transaction = Transaction as OracleTransaction;

                adapter.SelectCommand = cmd;
                try
                {
                    adapter.Fill(dataSet);
                }
                catch (OracleException oraException)
                {
                    if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                    {
                        ReConnect();
                        adapter.Fill(dataSet);
                    }
                    else
                        throw;
                }
                dataSet.EnforceConstraints = enforceConstraints;
                if (considerSchema)
                {
                    try { adapter.FillSchema(dataSet, SchemaType.Source); }
                    catch (Exception) { }
                }

                // As on the select path, the statement runs again through ExecuteReader to fill
                // schemaTable.
                OracleDataReader dataReader = cmd.ExecuteReader();
                dataTable = dataSet.Tables[0];
                schemaTable = dataReader.GetSchemaTable();
                dataReader.Close();

                if (CloseAfterExecute && !DisConnectDatabase())
                    return -1;

                // Reads the first cell of the first row through this class's row and column
                // indexer. For example, "SELECT COUNT(*) FROM T" gives one row and its count is
                // returned. A query with no rows returns null.
                return dataTable.Rows.Count > 0 ? this[0, 0] : null;
            }
            catch (Exception ex)
            {
                // Same 2290 conversion as in the methods above, recorded under the DoExecuteScalar
                // prefix.
                if (ex is OracleException && ((OracleException)ex).Code == 2290)
                {
                    bool tmpPassException = PassException;
                    PassException = false;
                    HandleException((OracleException)ex, "DoExecuteScalar " + CommandText);
                    PassException = tmpPassException;

                    string exceptionText = ((OracleException)ex).Message;
                    exceptionText = exceptionText.Remove(0, exceptionText.IndexOf("(", 0, exceptionText.Length) + 1);
                    int r = exceptionText.IndexOf(")", 0, exceptionText.Length);
                    exceptionText = exceptionText.Remove(r, exceptionText.Length - r);

                    throw new CheckConstraintException(exceptionText);
                }

                HandleException(ex, "DoExecuteScalar " + CommandText);
                if (ex is SQLNoStatementException)
                    MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("SQLQueryOracleADO(ExecuteSelectOrUpdateCommand): " +
                        ex.Message + Environment.NewLine + CommandText, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        /// <summary>
        /// liefert den naechsten bzw. den aktuellen Wert einer Sequence
        /// </summary>
        /// <param name="SequenceName">Name der Sequence</param>
        /// <param name="NextValue">true: naechster Wert (NEXTVAL), false: aktueller Wert (CURRVAL)</param>
        /// <returns>Wert der Sequence oder null bei Fehler</returns>	
        public override object ExecuteSequenceValue(string SequenceName, bool NextValue)
        {
            try
            {
                prevCommand = null;
                OracleCommand cmd = new OracleCommand();
                // Builds for example "SELECT MYSEQ.NEXTVAL FROM DUAL" for NextValue true and
                // CURRVAL for false. The name is inserted unchanged, so it may carry a schema
                // prefix such as OWNER.MYSEQ.
                cmd.CommandText = NextValue ? "SELECT " + SequenceName + ".NEXTVAL FROM DUAL" : "SELECT " + SequenceName + ".CURRVAL FROM DUAL";

                OracleDataAdapter adapter = new OracleDataAdapter();
                DataSet dataSet = new DataSet();

                // A failed connect gives null, the same value as an Oracle error, so neither case
                // shows in the return value alone.
                if (!ConnectDatabase())
                    return null;

                cmd.Connection = Connection as OracleConnection;
                cmd.Transaction = Transaction as OracleTransaction;

                adapter.SelectCommand = cmd;
                dataSet.EnforceConstraints = enforceConstraints;
                try
                {
                    adapter.Fill(dataSet);
                }
                catch (OracleException oraException)
                {
                    if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                    {
                        ReConnect();
                        adapter.Fill(dataSet);
                    }
                    else
                        throw;
                }

                OracleDataReader dataReader = (OracleDataReader)cmd.ExecuteReader();
                dataTable = dataSet.Tables[0];
                schemaTable = dataReader.GetSchemaTable();
                dataReader.Close();

                if (CloseAfterExecute && !DisConnectDatabase())
                    return null;

                // The sequence value is the first cell of the single row that DUAL returns.
                return dataTable.Rows.Count > 0 ? this[0, 0] : null;
            }
            catch (OracleException ex)
            {
                HandleException(ex, "ExecuteSequenceValue(" + SequenceName + ", " + NextValue.ToString() + ")");
                return null;
            }
        }
        #endregion

        #region GetColumnPrecission, GetColumnScale, GetColumnScaleString, GetUniqueConstraints

        /// <summary>
        /// berechnet die Genauigkeit einer Spalte
        /// </summary>
        /// <param name="Index">Spaltenindex</param>
        /// <returns>Genauigkeit</returns>
        public override int GetColumnPrecision(int Index)
        {
            try
            {
                // schemaTable holds one row per column of the last result, so Index is a column
                // position. A precision cell with no value gives an empty string, int.Parse then
                // throws, and the catch below handles it.
                if (schemaTable != null)
                    return int.Parse(schemaTable.Rows[Index]["NumericPrecision"].ToString());
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (Exception ex)
            {
                // With PassException on, an open transaction is rolled back first when
                // rollbackOnException is set, and the error is wrapped with the method's name.
                // Otherwise a message box is shown and -1 returned.
                if (PassException)
                {
                    if (IsInTransaction() && rollbackOnException)
                        Rollback();
                    throw new Exception("SQLQueryOracleADO(GetColumnPrecision): " + ex.Message, ex);
                }
                MessageBox.Show("SQLQueryOracleADO(GetColumnPrecision): " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        /// <summary>
        /// berechnet die Anzahl der Nachkommastellen einer Spalte
        /// </summary>
        /// <param name="Index">Spaltenindex</param>
        /// <returns>Anzahl Nachkommastellen</returns>
        public override int GetColumnScale(int Index)
        {
            try
            {
                // Works like GetColumnPrecision, but reads the NumericScale cell, with the same -1
                // result or wrapped exception on failure.
                if (schemaTable != null)
                    return int.Parse(schemaTable.Rows[Index]["NumericScale"].ToString());
                else
                    throw new SQLQueryResultNotFoundException();
            }
            catch (Exception ex)
            {
                if (PassException)
                {
                    if (IsInTransaction() && rollbackOnException)
                        Rollback();
                    throw new Exception("SQLQueryOracleADO(GetColumnScale): " + ex.Message, ex);
                }
                MessageBox.Show("SQLQueryOracleADO(GetColumnScale): " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        /// <summary>
        /// berechnet den Formatstring einer Spalte aus der Anzahl der Nachkommastellen einer Spalte
        /// </summary>
        /// <param name="Index">Spaltenindex</param>
        /// <returns>Formatstring</returns>
        public override string GetColumnScaleString(int Index)
        {
            // -1 from GetColumnScale means failure and becomes "". Otherwise, for example, scale 2
            // gives "{0:F2}", which string.Format renders with two decimals, and scale 0 gives
            // "{0:F0}".
            int r = GetColumnScale(Index);
            if (r == -1)
                return "";
            else
                return "{0:F" + r.ToString() + "}";
        }

        /// <summary>
        /// liefert die eindeutigen Beschraenkungen einer Tabelle
        /// </summary>
        /// <param name="TableName">Tabellenname</param>
        /// <returns>Liste der eindeutigen Beschraenkungen (ConstraintInfo) oder null</returns>
        public ArrayList GetUniqueConstraints(string TableName)
        {
            try
            {
                ArrayList ConstraintsList = new ArrayList();

                // A second instance runs the dictionary queries, so this instance's result table
                // and schema table stay unchanged.
                SQLQuery SQLSel;

                // With an empty connection string, the new instance is given this instance's
                // Connection object instead.
                if (connectionString != "")
                    SQLSel = new SQLQuery(connectionString);
                else
                    SQLSel = new SQLQuery(Connection);
                // The escaped table name is compared with LIKE, so "%" and "_" in the name act as
                // wildcards and can match more than one table.
                SQLSel.ExecuteCommand("SELECT AC.CONSTRAINT_NAME, AC.STATUS, AC.VALIDATED FROM ALL_CONSTRAINTS AC " +
                    "WHERE AC.CONSTRAINT_TYPE='U' AND AC.TABLE_NAME LIKE '" + EscapeLiteral(TableName) + "'");
                // Returns null, not an empty list, when the table has no unique constraints.
                if (SQLSel.GetRowCount() == 0)
                    return null;

                // Taken before the loop because each ExecuteCommand inside the loop replaces
                // SQLSel's current result.
                DataTable tpClmn = SQLSel.GetTable();

                for (int i = 0; i != tpClmn.Rows.Count; i++)
                {
                    // Lists the columns of one constraint, selected by the constraint name from
                    // the first query and the table name.
                    SQLSel.ExecuteCommand("SELECT ACC.COLUMN_NAME FROM ALL_CONS_COLUMNS ACC, ALL_CONSTRAINTS AC " +
                        "WHERE ACC.CONSTRAINT_NAME=AC.CONSTRAINT_NAME " +
                        " AND AC.CONSTRAINT_TYPE='U' " +
                        " AND ACC.TABLE_NAME LIKE '" + EscapeLiteral(TableName) + "' AND ACC.CONSTRAINT_NAME LIKE '" + EscapeLiteral(tpClmn.Rows[i][0].ToString()) + "'");
                    ConstraintInfo ConstraintContent = new ConstraintInfo();
                    ConstraintContent.Type = ConstraintType.ConstraintType_Unique;
                    ConstraintContent.Name = tpClmn.Rows[i][0].ToString();
                    ConstraintContent.Columns = new ArrayList();
                    for (int j = 0; j != SQLSel.GetRowCount(); j++)
                        ConstraintContent.Columns.Add(SQLSel[j, 0].ToString());
                    // Exact text comparisons: a status other than "ENABLED" or a validation value
                    // other than "VALIDATED" counts as false.
                    ConstraintContent.IsEnabled = tpClmn.Rows[i][1].ToString() == "ENABLED";
                    ConstraintContent.IsValidated = tpClmn.Rows[i][2].ToString() == "VALIDATED";
                    ConstraintsList.Add(ConstraintContent);
                }

                return ConstraintsList;
            }
            catch (OracleException e)
            {
                // Only Oracle errors are handled here, and they yield null, the same as a table
                // without constraints.
                HandleException(e, "GetUniqueConstrints(" + TableName + ")");
                return null;
            }
        }
        #endregion

        #region GetTableComment, GetColumnComment

        /// <summary>
        /// verdoppelt Hochkommas, damit der Wert sicher in einem SQL-Zeichenkettenliteral steht
        /// </summary>
        /// <param name="value">Wert</param>
        /// <returns>maskierter Wert</returns>
        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value stays inside one SQL string literal, for
            // example A'B becomes A''B. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Holt die Beschreibung einer Tabelle
        /// </summary>
        /// <param name="Tablename">Tabelle</param>
        /// <returns>Beschreibung</returns>
        public override string GetTableComment(string TableName)
        {
            try
            {
                // The lookup runs on a separate instance so this instance's result stays
                // unchanged. A missing comment, or a null result, becomes "".
                if (connectionString != "")
                {
                    SQLQuery SQLSel = new SQLQuery(connectionString);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_TAB_COMMENTS WHERE TABLE_NAME='" + EscapeLiteral(TableName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
                else
                {
                    SQLQuery SQLSel = new SQLQuery(Connection);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_TAB_COMMENTS WHERE TABLE_NAME='" + EscapeLiteral(TableName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
            }
            catch (OracleException e)
            {
                HandleException(e, "GetTableComment(" + TableName + ")");
                return "";
            }
        }

        /// <summary>
        /// Holt die Beschreibung einer Tabelle fuer einen Owner
        /// </summary>
        /// <param name="Tablename">Tabelle</param>
        /// <param name="Owner">Owner der Tabelle</param>
        /// <returns>Beschreibung</returns>
        public override string GetTableComment(string TableName, string Owner)
        {
            // The OWNER condition narrows the lookup to one schema. Without it, a table name that
            // exists in several schemas may match several rows.
            try
            {
                if (connectionString != "")
                {
                    SQLQuery SQLSel = new SQLQuery(connectionString);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_TAB_COMMENTS WHERE OWNER='" + EscapeLiteral(Owner) + "' AND TABLE_NAME='" + EscapeLiteral(TableName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
                else
                {
                    SQLQuery SQLSel = new SQLQuery(Connection);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_TAB_COMMENTS WHERE OWNER='" + EscapeLiteral(Owner) + "' AND TABLE_NAME='" + EscapeLiteral(TableName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
            }
            catch (OracleException e)
            {
                HandleException(e, "GetTableComment(" + TableName + ")");
                return "";
            }
        }
        /// <summary>
        /// Holt die Beschreibung einer Spalte
        /// </summary>
        /// <param name="Tablename">Tabelle</param>
        /// <param name="ColumnName">Spalte</param>
        /// <returns>Beschreibung</returns>
        public override string GetColumnComment(string TableName, string ColumnName)
        {
            try
            {
                // Same pattern as GetTableComment, filtered on table and column name.
                if (connectionString != "")
                {
                    SQLQuery SQLSel = new SQLQuery(connectionString);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_COL_COMMENTS WHERE TABLE_NAME='" + EscapeLiteral(TableName) + "' AND COLUMN_NAME='" + EscapeLiteral(ColumnName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
                else
                {
                    SQLQuery SQLSel = new SQLQuery(Connection);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_COL_COMMENTS WHERE TABLE_NAME='" + EscapeLiteral(TableName) + "' AND COLUMN_NAME='" + EscapeLiteral(ColumnName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
            }
            catch (OracleException e)
            {
                HandleException(e, "GetColumnComment(" + TableName + "," + ColumnName + ")");
                return "";
            }
        }

        /// <summary>
        /// Holt die Beschreibung einer Spalte
        /// </summary>
        /// <param name="Tablename">Tabelle</param>
        /// <param name="ColumnName">Spalte</param>
        /// <param name="Owner">Owner der Tabelle</param>
        /// <returns>Beschreibung</returns>
        public override string GetColumnComment(string TableName, string ColumnName, string Owner)
        {
            try
            {
                // As above, with an additional filter on the owner.
                if (connectionString != "")
                {
                    SQLQuery SQLSel = new SQLQuery(connectionString);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_COL_COMMENTS WHERE OWNER='" + EscapeLiteral(Owner) + "' AND TABLE_NAME='" + EscapeLiteral(TableName) + "' AND COLUMN_NAME='" + EscapeLiteral(ColumnName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
                else
                {
                    SQLQuery SQLSel = new SQLQuery(Connection);
                    object oCmnt = SQLSel.ExecuteScalar("SELECT COMMENTS FROM ALL_COL_COMMENTS WHERE OWNER='" + EscapeLiteral(Owner) + "' AND TABLE_NAME='" + EscapeLiteral(TableName) + "' AND COLUMN_NAME='" + EscapeLiteral(ColumnName) + "'");
                    if (oCmnt != null)
                        return oCmnt.ToString();
                    return "";
                }
            }
            catch (OracleException e)
            {
                HandleException(e, "GetColumnComment(" + TableName + ", " + ColumnName + ")");
                return "";
            }
        }
        #endregion

        #region BeginTransaction, SaveTransaction, Commit, Rollback

        /// <summary>
        /// eroeffnet eine Transaktion
        /// </summary>
        public override void BeginTransaction()
        {
            try
            {
                // CreateTransaction needs an open connection, so the order matters: create the
                // connection object if none exists, open it, then create the transaction.
                if (Connection == null)
                    CreateConnection();
                ConnectDatabase();
                try
                {
                    CreateTransaction();
                }
                catch (OracleException oe)
                {
                    // One reconnect and retry when creating the transaction fails with a listed
                    // connection error and ReconnectOnConnectionError is set.
                    if (ReconnectOnConnectionError && IsConnectionError(oe))
                    {
                        ReConnect();
                        CreateTransaction();
                    }
                    else
                        throw;
                }
            }
            catch (OracleException e)
            {
                bool bHandled = false;
                OracleException e1 = e;
                // For error code 1453 while this instance holds no transaction object, a plain
                // ROLLBACK is sent and the transaction is created again. If that fails too, the
                // second error is the one reported.
                if (Transaction == null && e.Code == 1453)
                {
                    try
                    {
                        ExecuteNonQuery("ROLLBACK");
                        CreateTransaction();
                        bHandled = true;
                    }
                    catch (OracleException e2)
                    {
                        e1 = e2;
                    }
                }
                // The message box appears only when HandleException returns, meaning PassException
                // is off or a handling run is already in progress.
                if (!bHandled)
                {
                    HandleException(e1, "BeginTransaction");
                    MessageBox.Show("SQLQueryOracleADO(BeginTransaction): " + e1.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Sets a savepoint in the current transaction, which Rollback(SavePointName) can later
        /// return to. The name is inserted into the statement unchanged.
        /// </summary>
        public void SaveTransaction(string SavePointName)
        {
            try
            {
                OracleCommand cmd = new OracleCommand();
                cmd.CommandText = "SAVEPOINT " + SavePointName;

                if (!ConnectDatabase())
                    return;

                cmd.Connection = Connection as OracleConnection;
                cmd.Transaction = Transaction as OracleTransaction;

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (OracleException oraException)
                {
                    // Inside a transaction, connection errors are not retried, because a new
                    // connection would lose the transaction the savepoint belongs to.
                    if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                    {
                        ReConnect();
                        cmd.ExecuteNonQuery();
                    }
                    else
                        throw;
                }
                if (CloseAfterExecute && !DisConnectDatabase())
                    return;
            }
            catch (OracleException e)
            {
                HandleException(e, "SaveTransaction (SavePoint)");
            }
        }

        /// <summary>
        /// schliesst eine Transaktion mit Commit ab
        /// </summary>
        public override void Commit()
        {
            try
            {
                // Without a transaction nothing is committed, but the transaction reference is
                // still deleted and the optional disconnect still runs.
                if (Transaction != null)
                    Transaction.Commit();
            }
            catch (OracleException e)
            {
                HandleException(e, "Commit");
            }
            finally
            {
                // Runs in finally so the transaction reference is dropped even after a failed
                // commit, and the next BeginTransaction creates a new one.
                DeleteTransaction();
            }
            // Placed after the try, so when HandleException rethrows, this disconnect is skipped.
            if (this.CloseAfterExecute)
                DisConnectDatabase();
        }

        /// <summary>
        /// schliesst eine Transaktion mit Rollback ab
        /// </summary>
        public override void Rollback()
        {
            try
            {
                // A failure here goes to HandleException. When this Rollback was itself called
                // from HandleException, the guard flag makes that nested call return at once.
                if (Transaction != null)
                {
                    Transaction.Rollback();
                    DeleteTransaction();
                }
            }
            catch (OracleException e)
            {
                HandleException(e, "Rollback");
            }
            finally
            {
                // Drops the transaction reference on success and on failure alike, so
                // IsInTransaction no longer sees the failed transaction.
                DeleteTransaction();
            }
            if (this.CloseAfterExecute)
                DisConnectDatabase();
        }

        /// <summary>
        /// schliesst einen Transaktion mit Rollback zu einem SavePoint ab
        /// </summary>
        /// <param name="SavePointName">Name des SavePoints</param>
        public void Rollback(string SavePointName)
        {
            try
            {
                // Without a transaction, nothing happens. Otherwise only the work done after the
                // savepoint is undone, and the transaction stays open for Commit or Rollback.
                if (Transaction != null)
                {
                    OracleCommand cmd = new OracleCommand();
                    cmd.CommandText = "ROLLBACK TO " + SavePointName;

                    if (!ConnectDatabase())
                        return;

                    cmd.Connection = Connection as OracleConnection;
                    cmd.Transaction = Transaction as OracleTransaction;

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (OracleException oraException)
                    {
                        if (this.ReconnectOnConnectionError && !IsInTransaction() && IsConnectionError(oraException))
                        {
                            ReConnect();
                            cmd.ExecuteNonQuery();
                        }
                        else
                            throw;
                    }

                    // A failed disconnect simply ends the call, since there is no return value to
                    // report it.
                    if (CloseAfterExecute && !DisConnectDatabase())
                        return;
                }
            }
            catch (OracleException e)
            {
                HandleException(e, "Rollback (SavePoint)");
            }
        }
        #endregion
    }
}
