/*
 * Rewrites SQL written with functions and operators such as nvl, ||, case when and from dual into
 * iif/isnull/+ forms for an OLE DB provider, and supplies the OLE DB command, parameter, adapter
 * and connection objects the base query class asks for. TranslateStatement first replaces phrase
 * pairs in table order, matching against a lowered copy, then turns each ":name" of the registered
 * parameters into "?". Because NewParameter drops the name, OLE DB binds values by position, so
 * parameter order must follow placeholder order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace PELVIVEL.Tools.SQL.Ole
{
	/// <summary>
	/// OLE Datenbankschicht
	/// </summary>
	public class SQLQuery : SQLQueryBase
	{
		/// <summary>
		/// Pairs of lowercase phrase and replacement, applied in this order, so "case when" becomes
		/// "iif(" before "then", "else" and "end" become commas and ")".
		/// </summary>
		private string[] PhrasesTotranslate={
												"lower(","lcase(",
												"upper(","ucase(",
												"nvl(","iif(isnull(",
												"systimestamp","now()",
												"dbms_session.unique_session_id","'-1'",
												"case when","iif(",
												"then",",",
												"else",",",
												"end",")",
												"||","+",
												"to_char(","str(",
												"from dual"," "
											};

		public override SQLDatabaseType DatabaseType {
			get{return SQLDatabaseType.Ole;}
		}
		
		/// <summary>
		/// Keeps result and its lowered copy stmtLow position-aligned; every match index found in
		/// stmtLow is used to edit result.
		/// </summary>
		public override string TranslateStatement(string stmt) {
			string result=stmt;
			string stmtLow=stmt.ToLower();
			int idx=-1;
			for (int i=0;i<PhrasesTotranslate.GetLength(0);i+=2) {
				string sFrom=PhrasesTotranslate.GetValue(i) as string;
				string sTo=PhrasesTotranslate.GetValue(i+1) as string;
				idx=0;
				do {
					// Since each phrase is lowercase, searching the lowered copy makes the match
					// case-insensitive.
					idx=stmtLow.IndexOf(sFrom,idx);
					if (idx>=0) {
						if (idx>0) {
							// A phrase starting with a letter, digit or underscore is skipped when
							// another such character precedes it, e.g. "end" inside "legend".
							if ((sFrom[0]>='a' && sFrom[0]<='z') || (sFrom[0]>='0' && sFrom[0]<='9') || sFrom[0]=='_') {
								if ((stmtLow[idx-1]>='a' && stmtLow[idx-1]<='z') || (stmtLow[idx-1]>='0' && stmtLow[idx-1]<='9') || stmtLow[idx-1]=='_') {
									idx++;
									continue;
								}
							}
						}
						// Likewise, a phrase ending in an identifier character is skipped when one follows it.
						int iEnd=idx+sFrom.Length;
						char cLast=sFrom[sFrom.Length-1];
						// A match that reaches the end of the statement has nothing after it and
						// always stands.
						if (iEnd<stmtLow.Length && ((cLast>='a' && cLast<='z') || (cLast>='0' && cLast<='9') || cLast=='_')) {
							if ((stmtLow[iEnd]>='a' && stmtLow[iEnd]<='z') || (stmtLow[iEnd]>='0' && stmtLow[iEnd]<='9') || stmtLow[iEnd]=='_') {
								idx++;
								continue;
							}
						}
						result=result.Remove(idx,sFrom.Length);
						result=result.Insert(idx,sTo);
						
						
						// Spezielle Abfragen wie nvl(, iif(isnull(
						// muessen die Parameter im Select noch neu anordnen. z. B.
						// NVL(A,'') Select Nvl(First_Name, ' '),.....);																		
						if(sFrom=="nvl(") {
							idx+=sTo.Length;
							string nullcheck=string.Empty;
							int Klammeranzahl=0;
							bool instring=false;
							bool found=false;
							// Collects the first argument until a comma at depth zero outside a
							// quoted string.
							while(idx<result.Length) {
								if(result[idx]=='\'')				instring=!instring;					//	Klammern ignorieren, wenn sie in einer Zeichenkette vorkommen.
								if(result[idx]=='(')				Klammeranzahl++;
								if(result[idx]==')')				Klammeranzahl--;
								found=result[idx]==',' && Klammeranzahl==0 && !instring;
								if(found)							break;
								nullcheck+=result[idx];
								idx++;
							}
							if(found)								result=result.Insert(idx,")");
							if(found) {
								idx++;
								found=false;
								while(idx<result.Length) {
									if(result[idx]=='\'')			instring=!instring;		//	Klammern ignorieren, wenn sie in einer Zeichenkette vorkommen.
									if(result[idx]=='(')			Klammeranzahl++;
									if(result[idx]==')')			Klammeranzahl--;
									// The closing parenthesis of the nvl call drops the depth to
									// -1, hence "<=0" rather than "==0".
									found=result[idx]==')' && Klammeranzahl<=0 && !instring;
									if(found)						break;
									idx++;
								}
							}
							if(found)								result=result.Insert(idx,","+nullcheck);
						}
						// Insertions change lengths, so the lowered copy is rebuilt to keep
						// indexes valid for the next search.
						stmtLow=result.ToLower();
					}
				} while (idx>=0);
			}

			// we do not use parameter names, but the OLEDB provider requires a '?' fo each parameter
			for (int i=0;i!=parameters.Count;i++) {
				SQLCommandParameter param=GetParam(i) as SQLCommandParameter;
				if (param!=null) {
					int plen=param.Name.Length;
					idx=-1;
					do {
						// Rebuilt each pass because replacing ":name" with "?" shortens result.
						stmtLow=result.ToLower();
						idx=stmtLow.IndexOf(":"+param.Name.ToLower(),idx+1);
						if (idx>=0) {
							// Replaces only when the name is not followed by a letter, digit or
							// underscore, so ":id" does not hit ":idx".
							if (idx+plen+1>=stmtLow.Length || ((stmtLow[idx+plen+1]<'a' || stmtLow[idx+plen+1]>'z') && (stmtLow[idx+plen+1]<'0' || stmtLow[idx+plen+1]>'9') && stmtLow[idx+plen+1]!='_')) {
								result=result.Remove(idx,param.Name.Length+1);
								result=result.Insert(idx,"?");
							}
						}
					} while (idx>=0);					
				}
			}
            
			return result;
		}

		protected override IDbCommand NewCommand() {
			return new OleDbCommand();
		}
		/// <summary>
		/// Parameters are re-created through NewParameter, so the clone's parameters are all named
		/// "?".
		/// </summary>
		protected override IDbCommand CloneCommand(IDbCommand src) {
			IDbCommand result=NewCommand();
			result.CommandText=src.CommandText;

			result.Parameters.Clear();
			for (int i=0;i!=src.Parameters.Count;i++) {
				IDataParameter param=((IList)src.Parameters)[i] as IDataParameter;
				result.Parameters.Add(NewParameter(param.ParameterName,param.Value));
			}
			return result;
		}
		protected override IDataParameter NewParameter(string name, object val) {
			// The name is ignored; OLE DB binds these values by position.
			return new OleDbParameter("?",val);
		}
		protected override IDbDataAdapter NewDataAdapter() {
			return new OleDbDataAdapter();
		}
		protected override IDbDataAdapter NewDataAdapter( IDbCommand command) {
			return new OleDbDataAdapter(command as OleDbCommand);
		}

		protected override IDbConnection NewConnection(string connectionString) {
			return new OleDbConnection(connectionString);
		}
		protected override void DeriveParameters (IDbCommand command) {
			OleDbCommandBuilder.DeriveParameters(command as OleDbCommand);
		}
		protected override bool IsDbException(Exception ex) {
			return ex is OleDbException;
		}
		/// <summary>
		/// Reports no exception as a connection error.
		/// </summary>
		public override bool IsConnectionError(Exception ex) {
			return false;
		}		
		public SQLQuery(string ConnectionString)
			:this(ConnectionString,(IDbConnection)null,false)
		{
		}
		public SQLQuery(string ConnectionString, bool reuseConnection)
			:this(ConnectionString,(IDbConnection)null,reuseConnection)
		{
		}
		
		/// <summary>
		/// Connection must not be null; its connection string is read before the base constructor
		/// runs.
		/// </summary>
		public SQLQuery(IDbConnection Connection)
			:this(Connection.ConnectionString,Connection,false)
		{
		}
		public SQLQuery(IDbConnection Connection, bool reuseConnection)
			:this(Connection.ConnectionString,Connection,reuseConnection)
		{
		}
		protected SQLQuery(string ConnectionString, IDbConnection Connection, bool reuseConnection)
			:base(ConnectionString,Connection,reuseConnection)
		{
		}
	}
}
