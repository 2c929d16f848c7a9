/*
 * MySQL-specific SQLQueryBase that rewrites statement text and creates the MySQL client objects
 * the base class works with. TranslateStatement first swaps listed phrases, then turns ":name"
 * placeholders of the parameters held by the base class into "?name", matching the "?" prefix
 * NewParameter gives each parameter. Each connection from NewConnection switches its session to
 * PIPES_AS_CONCAT when it opens. The public constructors all pass through to the protected one,
 * which hands the connection string, an optional open connection and the reuse flag to the base.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace PELVIVEL.Tools.SQL.MySql
{
	public class SQLQuery : SQLQueryBase
	{
		/// <summary>
		/// Flat list of pairs read two at a time: source phrase, then its MySQL replacement, so the
		/// length must stay even. "||" stays as written: each session runs with PIPES_AS_CONCAT
		/// (see NewConnection), so it joins strings, where "+" would add them as numbers.
		/// </summary>
		private string[] PhrasesTotranslate = new string[] {
														};
		

		public override SQLDatabaseType DatabaseType
		{ 
			get 
			{
				return SQLDatabaseType.MySql;
			} 
		}

		public override string TranslateStatement(string stmt)
		{
			string strSrc=stmt;
			string strSrcLower = stmt.ToLower();
			int nPos = -1;
			// Step 1. Translate known phrases
			for(int i=0; i < PhrasesTotranslate.GetLength(0); i+=2)
			{
				string src = PhrasesTotranslate.GetValue(i) as string;
				string dst = PhrasesTotranslate.GetValue(i+1) as string;
				nPos = 0;
				do
				{
					nPos = strSrcLower.IndexOf(src);
					if (nPos >= 0)
					{
						// Check that it's not a part of another word
						if ((src[0] >= 'a' && src[0] <= 'z')
							 ||
							(src[0] >= '0' && src[0] <= '9')
							 ||
							(src[0] == '_'))
						{
							if ((strSrcLower[nPos -1] >= 'a' && strSrcLower[nPos -1] <= 'z')
								 ||
								(strSrcLower[nPos -1] >= '0' && strSrcLower[nPos -1] <= '9')
								 ||
								(strSrcLower[nPos -1] == '_'))
							{
								nPos ++;
								continue;
							}
						}

						// Positions are found in the lowercase copy but applied to strSrc, so the
						// copy is rebuilt right after each change.
						strSrc = strSrc.Remove(nPos, src.Length);
						strSrc = strSrc.Insert(nPos, dst);
						strSrcLower = strSrc.ToLower();
					}
				} while (nPos >= 0);
			}
			// Step 2. Translate parameters to ?name
			for (int i=0; i != parameters.Count; i++)
			{
				SQLCommandParameter p = GetParam(i) as SQLCommandParameter;
				if (p != null)
				{
					int nLen = p.Name.Length;
					nPos = -1;

					do
					{
						// Only one character is swapped per match, so the length is unchanged and
						// the next search can start just past the last match.
						strSrcLower = strSrc.ToLower();
						// The search starts at index 0 on the first pass, since nPos begins at -1.
						nPos = strSrcLower.IndexOf(":" + p.Name.ToLower(), nPos +1);
						if (nPos >= 0)
						{
							// Check we get it exactly - it can be a part of another command
							// Like :Name could be a part of :NameTo
							if ((nPos + nLen + 1 >= strSrcLower.Length)
								||
								(strSrcLower[nPos + nLen + 1] < 'a' || strSrcLower[nPos + nLen + 1] > 'z')
									&&
								(strSrcLower[nPos + nLen + 1] < '0' || strSrcLower[nPos + nLen + 1] > '9')
									&&
								(strSrcLower[nPos + nLen + 1] != '_'))
							{
								// Only the colon is replaced, so the name keeps its original case.
								strSrc = strSrc.Remove(nPos, 1);
								strSrc = strSrc.Insert(nPos, "?");
							}
						}
					} while (nPos >= 0);
				}
			}
			return strSrc;
		}

		#region Factory methods required by SQLQueryBase

		protected override IDbCommand NewCommand()
		{
			return new MySqlCommand();
		}

		protected override IDbCommand CloneCommand(IDbCommand src)
		{
			IDbCommand result = NewCommand();
			result.CommandText = src.CommandText;
			// Starts from an empty collection so only the copied parameters remain.
			result.Parameters.Clear();
			for(int i=0; i != src.Parameters.Count; i++)
			{
				IDataParameter s = (src.Parameters as IList)[i] as IDataParameter;
			    // The "?" is stripped because NewParameter adds it back; without this the name
			    // would become "??name".
			    result.Parameters.Add(NewParameter(s.ParameterName.TrimStart('?'), s.Value));
			}
			return result;
		}

		protected override IDataParameter NewParameter(string name, object val)
		{
			return new MySqlParameter("?" + name, val);
		}

		protected override IDbDataAdapter NewDataAdapter()
		{
			return new MySqlDataAdapter();
		}

		protected override IDbDataAdapter NewDataAdapter(IDbCommand command)
		{
			return new MySqlDataAdapter(command as MySqlCommand);
		}

		protected override IDbConnection		NewConnection(string connectionString)
		{
			MySqlConnection connection = new MySqlConnection(connectionString);
			// Runs on every change to Open, so a reopened connection gets the mode again; it is
			// appended to the current sql_mode rather than replacing it.
			connection.StateChange += delegate(object sender, StateChangeEventArgs e)
			{
				if (e.CurrentState == ConnectionState.Open)
					new MySqlCommand("SET SESSION sql_mode = CONCAT(@@sql_mode, ',PIPES_AS_CONCAT')", connection).ExecuteNonQuery();
			};
			return connection;
		}

		protected override void DeriveParameters(IDbCommand command)
		{
			MySqlCommandBuilder.DeriveParameters(command as MySqlCommand);
		}

		protected override bool IsDbException(Exception ex)
		{
			return ex is MySqlException;
		}

		/// <summary>
		/// Returns false for every exception, so no error is treated as a connection error here.
		/// </summary>
		public override bool IsConnectionError(Exception ex)
		{
			return false;
		}
		#endregion

		public SQLQuery(string ConnectionString) : this(ConnectionString, null, false)
		{}
		public SQLQuery(string ConnectionString, bool reuseConnection) : this(ConnectionString, null, reuseConnection)
		{}
		/// <summary>
		/// Reads Connection.ConnectionString, so Connection must not be null.
		/// </summary>
		public SQLQuery(IDbConnection Connection) : this(Connection.ConnectionString, Connection, false)
		{}
		public SQLQuery(IDbConnection Connection, bool reuseConnection) : this(Connection.ConnectionString, Connection, reuseConnection)
		{}

		protected SQLQuery(string ConnectionString, IDbConnection Connection, bool reuseConnection) : base(ConnectionString, Connection, reuseConnection)
		{}
	}

}
