/*
 * ODBC implementation of SQLQueryBase: the factory overrides return ODBC commands, parameters,
 * adapters and connections, and TranslateStatement rewrites statement text before it runs. The
 * rewrite first swaps the phrase pairs in PhrasesTotranslate, then turns every ":name" reference
 * to a registered parameter into the positional "?" marker ODBC expects. Since NewParameter names
 * every parameter "?", values bind by position, so parameters must be added in the order their
 * markers appear in the statement.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using PELVIVEL.Tools;

namespace PELVIVEL.Tools.SQL.Odbc
{
public class SQLQuery : SQLQueryBase
{

    #region IDatabase Members

    public override SQLDatabaseType DatabaseType
    {
        get { return SQLDatabaseType.Odbc; }
    }


    public override string TranslateStatement(string stmt)
    {
        string svstmt = stmt;
        string lcstmt = stmt.ToLower();

        int idx = -1;

        // traduz frases
        for(int i=0; i < this.PhrasesTotranslate.GetLength(0); i+=2)
        {
            string from = this.PhrasesTotranslate.GetValue(i) as string;
            string into = this.PhrasesTotranslate.GetValue(i+1) as string;
            idx=0;
            do
            {
                idx = lcstmt.IndexOf(from, idx);
                // A phrase starting with a letter, digit or underscore is replaced only when the
                // preceding character is none of those; "||" has no such check.
                if ( idx >= 0 )
                {
                    // check if there is an letter before or after
                    if (
                        (from[0] >= 'a' && from[0] <= 'z') 
                        ||
                        (from[0] >= '0' && from[0] <= '9') 
                        ||
                        (from[0] == '_') 
                        )
                    {
                        // check if there is an letter before 
                        if (
                            (lcstmt[idx-1] >= 'a' && lcstmt[idx-1] <= 'z') 
                            ||
                            (lcstmt[idx-1] >= '0' && lcstmt[idx-1] <= '9') 
                            ||
                            (lcstmt[idx-1] == '_') 
                            )
                        {
                            idx++;
                            continue;
                        }
                    }
                    
                    svstmt = svstmt.Remove(idx, from.Length);
                    svstmt = svstmt.Insert(idx, into);
                    lcstmt = svstmt.ToLower();
                }
            } while ( idx >= 0 );
        }


        // For each registered parameter, ":name" is matched case-insensitively and replaced by "?"
        // only when the name ends the text or the next character is not a letter, digit or
        // underscore. With a parameter ID, ":id = :ID2 OR x = :Id" becomes "? = :ID2 OR x = ?".
        for(int i=0; i != parameters.Count; i++)
        {
            SQLCommandParameter param = GetParam(i) as SQLCommandParameter;
            if ( param != null )
            {
                int pl = param.Name.Length;
                idx=-1;
                do
                {
                    lcstmt = svstmt.ToLower();
                    idx = lcstmt.ToLower().IndexOf(":"+param.Name.ToLower(), idx+1);
                    if ( idx >= 0 )
                    {
                        if (
                                idx + pl+1 >= lcstmt.Length
                                ||
                                (
                                    (lcstmt[idx+pl+1] < 'a' || lcstmt[idx+pl+1] > 'z') 
                                    && 
                                    (lcstmt[idx+pl+1] < '0' || lcstmt[idx+pl+1] > '9') 
                                    &&    
                                    (lcstmt[idx+pl+1] != '_')
                                )
                            )
                        {
                            svstmt = svstmt.Remove(idx, param.Name.Length +1);
                            svstmt = svstmt.Insert(idx, "?");
                        }
                    }
                } while( idx >= 0);
            }
        }
        return svstmt;
    }

    protected override IDbCommand NewCommand()
    {
        return new OdbcCommand();
    }

    /// <summary>
    /// Copies the text and each parameter value into a new OdbcCommand in the same order; names are
    /// not kept because NewParameter names each one "?".
    /// </summary>
    protected override IDbCommand CloneCommand(IDbCommand src)
    {
        IDbCommand ncmd = NewCommand();
        ncmd.CommandText = src.CommandText;
        ncmd.Parameters.Clear();
        for(int i=0; i != src.Parameters.Count; i++) 
        {
            IDataParameter srcParm = ((IList)src.Parameters)[i] as IDataParameter;
            ncmd.Parameters.Add(NewParameter(srcParm.ParameterName, srcParm.Value));
        }
        return ncmd;
    }


    protected override IDataParameter NewParameter(string name, object val)
    {
        return new OdbcParameter("?",val);
    }

    protected override IDbDataAdapter NewDataAdapter()
    {
        return new OdbcDataAdapter();
    }    

    protected override IDbDataAdapter NewDataAdapter(IDbCommand command)
    {
        return new OdbcDataAdapter(command as OdbcCommand);
    }

    protected override IDbConnection NewConnection(string connectionString)
    {
        return new OdbcConnection(connectionString);
    }

    protected override void DeriveParameters(IDbCommand command)
    {
        OdbcCommandBuilder.DeriveParameters( command as OdbcCommand);
    }

    protected override bool IsDbException(Exception ex)
    {
        return ex is OdbcException;
    }


	/// <summary>
	/// Always reports false, so no ODBC error is classified as a connection error here.
	/// </summary>
	public override bool IsConnectionError(Exception ex)
	{
        return false; 
	}
	#endregion IDatabase Members

    private string[] PhrasesTotranslate = { 		
        "dbms_session.unique_session_id",
        "'-1'",
        "||",
        "+" 			
    };


	/// <summary>
	/// The public constructors all chain to the protected one; those taking a connection also pass
	/// its ConnectionString, and reuseConnection defaults to false.
	/// </summary>
	public SQLQuery(string ConnectionString) : this(ConnectionString, null, false ) 	
	{}

	public SQLQuery(string ConnectionString, bool reuseConnection ) : this(ConnectionString, null, reuseConnection ) 	
	{}
	
	public SQLQuery(IDbConnection Connection) : this(Connection.ConnectionString, Connection, false ) 
	{}

	public SQLQuery(IDbConnection Connection, bool reuseConnection) : this(Connection.ConnectionString, Connection, reuseConnection ) 	
	{}
			
	protected SQLQuery(string ConnectionString, System.Data.IDbConnection Connection, bool reuseConnection) : base(ConnectionString,  Connection, reuseConnection)
	{}

}
}
