/*
 * Pervasive implementation of SQLQueryBase: the overrides supply Pervasive provider commands,
 * parameters, adapters and connections, and rewrite statements before execution.
 * TranslateStatement first replaces phrases from a key/value table, with a special rewrite for
 * nvl(, then turns each named parameter reference ':name' into the positional placeholder '?'. All
 * constructors forward to the protected one, which passes the connection string, optional
 * connection and reuse flag to the base.
 */
using System;
using System.Data;
using Pervasive.Data.SqlClient;

namespace PELVIVEL.Tools.SQL.PervasiveSql
{
	/// <summary>
	/// Summary description for SQLQuery.
	/// </summary>
	public class SQLQuery : SQLQueryBase
	{
		#region Inherit
		override public SQLDatabaseType DatabaseType
		{
			get
			{
				return SQLDatabaseType.Pervasive;
			}
		}

		/// <summary>
		/// Flat pairs: an even index holds a key, the next index its replacement; keys must be
		/// lowercase to match, and with no pairs the phrase pass does nothing.
		/// </summary>
		private string[] PhrasesTotranslate = new string[] {};

		override public string TranslateStatement(string stmt)
		{
			string str = stmt;
			// Matches are found in a lowercased copy while edits go into the original at the same
			// index, so cmdstr is rebuilt after each edit.
			string cmdstr = stmt.ToLower();
			int i = -1;

			// translate phrases
			for(int index=0; index < PhrasesTotranslate.GetLength(0);index+=2)
			{
				string phraseKey = PhrasesTotranslate.GetValue(index) as string;
				string phraseValue = PhrasesTotranslate.GetValue(index+1) as string;
				i = 0;
				do
				{
					i = cmdstr.IndexOf(phraseKey, i);
					if(i >= 0)
					{
						if(i != 0)
						{
							// A key starting with a letter, digit or underscore is skipped when
							// one precedes it, so it only matches at a word start.
							if(((phraseKey[0] >= 'a' && phraseKey[0] <= 'z') || (phraseKey[0] >= '0' && phraseKey[0] <= '9') || (phraseKey[0]=='_')) && 
								((cmdstr[i-1] >= 'a' && cmdstr[i-1] <= 'z') || (cmdstr[i-1] >= '0' && cmdstr[i-1] <= '9') || (cmdstr[i-1]=='_')))
							{
								i++;
								continue;
							}
						}
						str = str.Remove(i, phraseKey.Length);
						str = str.Insert(i, phraseValue);
						// For nvl(x,y), x is collected up to the top-level comma outside quotes,
						// ')' is inserted there, and ',x' goes before the closing parenthesis,
						// giving replacement + 'x),y,x)'.
						if(phraseKey == "nvl(")
						{
							i += phraseValue.Length;
							string s = String.Empty;
							int num = 0;
							bool bIsInLiterals = false;
							bool flag = false;
							while(i < str.Length)
							{
								if(str[i] == '\'') bIsInLiterals = !bIsInLiterals;
								if(str[i] == '(') num++;
								if(str[i] == ')') num--;
								flag = str[i] == ',' && num == 0 && !bIsInLiterals;
								if(flag)
									break;
								s += str[i];
								i++;
							}
							if(flag)
								str = str.Insert(i, ")");
							if(flag)
							{
								i++;
								flag = false;
								while(i < str.Length)
								{
									if(str[i] == '\'') bIsInLiterals = !bIsInLiterals;
									if(str[i] == '(') num++;
									if(str[i] == ')') num--;
									flag = str[i] == ')' && num <= 0 && !bIsInLiterals;
									if(flag)
										break;
									i++;
								}
							}
							if(flag)
								str = str.Insert(i, ","+s);
						}
						cmdstr = str.ToLower();
					}
				}while(i >= 0);
			}

			// translate parameter
			for(int i2=0; i2 != parameters.Count; i2++)
			{
				SQLCommandParameter param = GetParam(i2) as SQLCommandParameter;
				if(param != null)
				{
					int n = param.Name.Length;
					i = -1;
					do
					{
						cmdstr = str.ToLower();
						// Search resumes one past the last hit; a following letter, digit or
						// underscore means a longer name, so ':idx' is left alone while handling
						// parameter id.
						i = cmdstr.IndexOf(":"+param.Name.ToLower(), i+1);

						if(i >= 0)	// parameter found
						{
							if(!(i+n+1 < cmdstr.Length &&
								((cmdstr[i+n+1] >= 'a' && cmdstr[i+n+1] <= 'z') ||
								(cmdstr[i+n+1] >= '0' && cmdstr[i+n+1] <= '9') ||
								(cmdstr[i+n+1] == '_'))))	// parameter name should be of length n
							{
								str = str.Remove(i, param.Name.Length+1);
								str = str.Insert(i, "?");
							}
						}
					}
					while(i >= 0);	// while the parameter name is inside sql string
				}
			}
			return str;
		}

		override protected IDbCommand NewCommand()
		{
			return new PsqlCommand();
		}

		/// <summary>
		/// Only the name and value of each source parameter are copied into fresh provider
		/// parameters.
		/// </summary>
		override protected IDbCommand CloneCommand(IDbCommand src)
		{
			IDbCommand cmd = NewCommand();
			cmd.CommandText = src.CommandText;
			cmd.Parameters.Clear();
			for(int i=0; i != src.Parameters.Count; i++)
			{
				IDataParameter param = (src.Parameters[i]) as IDataParameter;
				cmd.Parameters.Add(NewParameter(param.ParameterName, param.Value));
			}
			return cmd;
		}
		override protected IDataParameter NewParameter(string name, object val)
		{
			return new PsqlParameter(name, val);
		}

		override protected IDbDataAdapter NewDataAdapter()
		{
			return new PsqlDataAdapter();
		}

		override protected IDbDataAdapter NewDataAdapter(IDbCommand command)
		{
			// A command that is not a PsqlCommand arrives as null.
			return new PsqlDataAdapter(command as PsqlCommand);
		}

		override protected IDbConnection NewConnection(string connectionString)
		{
			return new PsqlConnection(connectionString);
		}

		override protected void DeriveParameters(IDbCommand command)
		{
			PsqlCommandBuilder.DeriveParameters(command as PsqlCommand);
		}

		override protected bool IsDbException(Exception ex)
		{
			return ex is PsqlException;
		}

		/// <summary>
		/// No exception counts as a connection error for this provider.
		/// </summary>
		public override bool IsConnectionError(Exception ex)
		{
			return false;
		}

		#endregion
		#region Constructors

		public SQLQuery(string ConnectionString)
			: this(ConnectionString, null, false)
		{
		}

		public SQLQuery(string ConnectionString, bool reuseConnection)
			: this(ConnectionString, null, reuseConnection)
		{
		}

		/// <summary>
		/// The connection is dereferenced for its connection string, so it must not be null.
		/// </summary>
		public SQLQuery(IDbConnection Connection)
			: this(Connection.ConnectionString, Connection, false)
		{
		}

		public SQLQuery(IDbConnection Connection, bool reuseConnection)
			: this(Connection.ConnectionString, Connection, reuseConnection)
		{
		}

		protected SQLQuery(string ConnectionString, IDbConnection Connection, bool reuseConnection)
			: base(ConnectionString, Connection, reuseConnection)
		{
		}
		#endregion
	}
}
