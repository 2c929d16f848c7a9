/*
 * Reads data from an external source over ODBC, one DSN per Mandant number, and holds a
 * process-wide DataSet loaded from an XML file as an alternative source. Each query opens and
 * closes its own connection.
 */
using System;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database
{
	public class SCOdbc
	{
		private int _mandant;
		/// <summary>
		/// Shared by all instances and replaced as a whole by LoadStaticDataSetFromFile.
		/// </summary>
		private static DataSet staticDataSet;

		public int Mandant
		{
			get{return _mandant;}
			set{_mandant = value;}
		}

		public SCOdbc(int mandant)
		{
			Mandant = mandant;
		}

		public string ConnectionString
		{
			get {return "DSN=" + DSN;}
		}

		public string DSN
		{
			get 
			{
				// The Mandant is padded to four digits and followed by a semicolon; e.g. 7 gives
				// MSCLINE0007; and ConnectionString then reads DSN=MSCLINE0007;.
				return String.Format("MSCLINE{0:0000};", Mandant);
			}
		}

		/// <summary>
		/// Opens and closes a connection; error is "Ok" on success, otherwise the exception message
		/// plus any inner message in parentheses on a new line.
		/// </summary>
		public bool TestConnection(ref string error)
		{
			bool ret = true;
			error = "Ok";
			try
			{
				PELVIVEL.Tools.SQL.Odbc.SQLQuery query = new PELVIVEL.Tools.SQL.Odbc.SQLQuery(ConnectionString);
				query.PassException = true;
				query.ConnectDatabase();
				query.DisConnectDatabase();
			}
			catch(Exception e2)
			{
				ret = false;
				error = e2.Message;
				if(e2.InnerException != null)
					error += System.Environment.NewLine + "(" + e2.InnerException.Message + ")";
			}
			return ret;
		}

		public DataTable QueryTable(string stmt)
		{
			PELVIVEL.Tools.SQL.Odbc.SQLQuery query = new PELVIVEL.Tools.SQL.Odbc.SQLQuery(ConnectionString);
			query.PassException = true;
			query.ConnectDatabase();
			query.ExecuteCommand(stmt, PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect, false, false);
			DataTable dt = query.GetTable();
			query.DisConnectDatabase();		
			return dt;
		}

		public static void LoadStaticDataSetFromFile(string path)
		{
			// The old set is replaced before reading, so after a failure StaticDataSet holds the
			// new, incomplete set.
			staticDataSet = new System.Data.DataSet();
			try
			{
				staticDataSet.ReadXml(path, XmlReadMode.Auto);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException("ImportSCLineDataFromFile: Ungültiges Dateiformat. " + e.Message);
			}

			// The file must contain the tables Debitor, Warengruppe and Artikel.
			if(!staticDataSet.Tables.Contains("Debitor") || !staticDataSet.Tables.Contains("Warengruppe") || !staticDataSet.Tables.Contains("Artikel"))
				throw new System.ApplicationException("ImportSCLineDataFromFile: Ungültiges Dateiformat. Tabellen nicht gefunden.");
		}

		public static DataSet StaticDataSet
		{
			get{return staticDataSet;}
		}		
	}
}
