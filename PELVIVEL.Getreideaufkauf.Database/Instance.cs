/*
 * Represents one database connection of the application together with the current business year
 * and session flags. CreateQuery builds a new query object for the configured database type on
 * each call, and the cache, version check, migration and admin-password check all work through
 * such queries. CheckVersion reads the schema version from the MAP_CFG table, and UpgradeVersion
 * runs embedded SQL scripts one version at a time up to MaxVersion, recording each step. The
 * business year is held as a start and end timestamp set by SetGJahr and read by the date helpers.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Security;
using PELVIVEL.Tools.Win32;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Database
{
	public class Instance
	{
		private SQLDatabaseType dbType = SQLDatabaseType.SqlServer;
		private string connectionString = string.Empty;
		private string database = string.Empty;
		private string server = string.Empty;
		private string user = string.Empty;
		private string pwd = string.Empty;
		/// <summary>
		/// Until SetGJahr is called, the business year is the current calendar year, from 1 January
		/// 00:00:00 to 31 December 23:59:59.
		/// </summary>
		private DateTime dtJahrStart = new DateTime(DateTime.Today.Year, 1, 1, 0, 0, 0);
		private DateTime dtJahrEnde = new DateTime(DateTime.Today.Year, 12, 31, 23, 59, 59);
		private bool adminAccess = false;
		private bool anzeigeNurGJahr = true;
		/// <summary>
		/// Backs GetCachedQueryTable; it gets its query object on first use and loses it in Close.
		/// </summary>
		private DataCache cache = new DataCache();

		[Obsolete("Use Instance(MAP.Tools.SQL.SQLDatabaseType.SqlServer, connectionString)")]
		public Instance(string connectionString)
		{
			this.dbType = SQLDatabaseType.SqlServer;
			this.connectionString = connectionString;
			database = string.Empty;
			server = string.Empty;
			user = string.Empty;
			pwd = string.Empty;
		}

		public Instance(SQLDatabaseType dbType, string connectionString)
		{
			this.dbType = dbType;
			this.connectionString = connectionString;
			database = string.Empty;
			server = string.Empty;
			user = string.Empty;
			pwd = string.Empty;
		}

		[Obsolete("Use Instance(MAP.Tools.SQL.SQLDatabaseType.SqlServer, connectionString, database, server, user, pwd)")]
		public Instance(string connectionString, string database, string server, string user, string pwd)
		{
			this.dbType = SQLDatabaseType.SqlServer;
			this.connectionString = connectionString;
			this.database = database;
			this.server = server;
			this.user = user;
			this.pwd = pwd;
		}
		/// <summary>
		/// Server, database, user and password are only stored and exposed as properties;
		/// CreateQuery uses the connection string alone.
		/// </summary>
		public Instance(SQLDatabaseType dbType, string connectionString, string database, string server, string user, string pwd)
		{
			this.dbType = dbType;
			this.connectionString = connectionString;
			this.database = database;
			this.server = server;
			this.user = user;
			this.pwd = pwd;
		}

		public PELVIVEL.Tools.SQL.SQLDatabaseType DbType
		{
			get { return dbType; }
		}

		public string ConnectionString
		{
			get {return connectionString;}
		}       

		public string Database
		{
			get {return database;}
		}	
  
		public string Server
		{
			get {return server;}
		}	

		public string User
		{
			get {return user;}
		}		
     	
		public string Pwd
		{
			get {return pwd;}
		}		

		public bool AdminAccess
		{
			get{return adminAccess;}
			set{adminAccess = value;}
		}

		/// <summary>
		/// Sets the year to begin at jahr/monatStart/tagStart 00:00:00 and end one second before
		/// the same day a year later; e.g. month 7, day 1 runs from 1 July of jahr to 30 June of
		/// jahr+1, 23:59:59. Invalid day or month values throw from the DateTime constructor.
		/// </summary>
		public void SetGJahr(int jahr, int monatStart, int tagStart)
		{
			dtJahrStart = new DateTime(jahr, monatStart, tagStart, 0, 0, 0);
			dtJahrEnde = dtJahrStart.AddYears(1).AddSeconds(-1);
		}

		public int GJahr
		{
			// The calendar year of the start, so a business year starting in July of Y reports Y.
			get { return dtJahrStart.Year; }
		}

		public DateTime GJahrStart
		{
			get { return dtJahrStart; }
		}
		public DateTime GJahrEnde
		{
			get { return dtJahrEnde; }
		}

		public bool AnzeigeNurGJahr
		{
			get { return anzeigeNurGJahr; }
			set { anzeigeNurGJahr = value; }
		}		

		public int CompareGJahr(DateTime dt)
		{
			// Returns -1 before GJahrStart, 1 after GJahrEnde and 0 inside; both bounds count as
			// inside.
			if(dt < GJahrStart)
				return -1;
			else if(dt > GJahrEnde)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// holt das Geschäftsjahr eines Datums
		/// die Methode anwenden, falls das Geschäftsjahr vom Kalenderjahr abweicht
		/// Monat vom Datum vor GJahrstart, muß Geschäftsjahr verrechnet werden
		/// </summary>
		/// <param name="dt">datum zum prüfen</param>
		/// <returns>geschäftsjahr</returns>
		public int GetGJahrForDate(DateTime dt)
		{
			// Only the month and day of the start are compared; with a start of 1 July, 15 March
			// of year Y gives Y-1 and 1 July of Y gives Y.
			if(dt.Month < dtJahrStart.Month  ||  (dt.Month == dtJahrStart.Month && dt.Day < dtJahrStart.Day))
				return dt.Year - 1;
			else
				return dt.Year;
		}

		public bool IsDateInGJahr(DateTime dt, int jahr)
		{
			// Applies only the month and day of the configured start to jahr, so a start of 29
			// February makes this throw for a non-leap jahr.
			DateTime jahrStart = new System.DateTime(jahr, dtJahrStart.Month, dtJahrStart.Day, 0, 0, 0);
			DateTime jahrEnde = jahrStart.AddYears(1).AddSeconds(-1);

			return (dt >= jahrStart && dt <= jahrEnde);
		}

		public PELVIVEL.Tools.SQL.ISQLQuery CreateQuery()
		{
			ISQLQuery query = null;

			// Each call constructs a new query object for the current type; an unsupported type
			// throws an ApplicationException.
			switch(DbType)
			{
				case SQLDatabaseType.SqlServer:
					query = new PELVIVEL.Tools.SQL.SqlServer.SQLQuery(connectionString, true);				
					break;
				case SQLDatabaseType.SqlServerCe:
					// SQL Server Compact gets extra connection options appended to the configured
					// string.
					query = new PELVIVEL.Tools.SQL.SqlServerCe.SQLQuery(connectionString + ";autoshrink threshold=100;flush interval=1;max database size=256", true);
					break;
				default:
					throw new System.ApplicationException("DatabaseType " + DbType.ToString() + " nicht unterstützt");
			}

			// Database errors reach the callers of the query as exceptions.
			query.PassException = true;
			query.ReconnectOnConnectionError = true;
			
			return query;
		}        

		#region EntryListCache
		public System.Data.DataTable GetCachedQueryTable(string stmt, bool refresh)
		{
			// The cache's query is created on first use and again after Close.
			if(cache.Query == null)
				cache.Query = CreateQuery();
			return cache.GetQueryTable(stmt, refresh);

		}

		public void InvalidateCachedQueryTable(string stmt)
		{
			cache.Invalidate(stmt);			
		}
		#endregion

		public void Close()
		{
			// Disconnects through a newly created query and drops the cache's query, so the next
			// cached read builds a fresh one.
			CreateQuery().DisConnectDatabase();
			cache.Query = null;
		}

        /// <summary>
        /// Highest schema version that has an embedded script; raising it needs a matching
        /// dbverN.sql resource, or UpgradeVersion throws for that step.
        /// </summary>
        public static int MaxVersion
        {
            get { return 7; }
        }        

		public bool CheckAdminPwd(string pwd)
		{
			// PWD_ADMIN is read from the configuration table through this instance.
			CFG objCfg = new CFG(this);
			object objPwaAdmin = objCfg.PWD_ADMIN;
			
			if(objPwaAdmin == null || objPwaAdmin == System.DBNull.Value)
			{
				// With no stored password, the input is compared case-insensitively with a fixed
				// built-in word, and SQL Server Compact accepts any input.
				return (pwd.ToLower() == "map" || DbType == SQLDatabaseType.SqlServerCe);
			}
			else
			{
				System.Text.UTF8Encoding objUTF8 = new System.Text.UTF8Encoding();
				SHA1 objSha = new SHA1CryptoServiceProvider();
				byte[] arHash;
				arHash = objSha.ComputeHash(objUTF8.GetBytes(pwd));

				// The hash becomes uppercase hex pairs, each followed by a space; e.g. bytes 0x0A,
				// 0xFF give "0A FF " with a trailing space. The stored value must match this text
				// exactly.
				StringBuilder objPasswordHash = new StringBuilder(arHash.Length*3);
				foreach(byte objChar in arHash)
					objPasswordHash.Append(Convert.ToString(objChar ,16).PadLeft(2, '0').PadRight(3, ' '));

				return objPasswordHash.ToString().ToUpper() == objPwaAdmin.ToString();
			}
		}

        public int CheckVersion()
        {
			// Stays 0 when MAP_CFG does not exist or has no VERSION row; otherwise the stored
			// value, which must parse as an integer.
			int version = 0;

			// Datenbank überprüfen
			ISQLQuery query = CreateQuery();
			query.SetParam("map_table_name", "MAP_CFG");
			string sqlExists = "select * from sysobjects WHERE xtype = 'U' AND name = :map_table_name";
			
			// SQL Server Compact has no sysobjects, so the table check uses INFORMATION_SCHEMA
			// instead.
			if(DbType == SQLDatabaseType.SqlServerCe)
				sqlExists = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = :map_table_name";

			query.ExecuteCommand(sqlExists, SQLQueryType.SQLSelect);
			if(query.GetRowCount() == 1)
			{
				query.SetParam("key_version", "VERSION");
				query.ExecuteCommand("SELECT CFG_VAL FROM MAP_CFG WHERE CFG_KEY = :key_version", SQLQueryType.SQLSelect);
				if(query.GetRowCount() == 1)
				{
					version = System.Convert.ToInt32(query[0,0].ToString());
				}
			}
			return version;
        }

		/// <summary>
		/// Runs the script of every version after currentVersion up to MaxVersion, in order; e.g.
		/// currentVersion 5 runs scripts 6 and 7, and 0 starts at script 1.
		/// </summary>
		public bool UpgradeVersion(int currentVersion)
		{
			Writer.Write("INF: Datenbankmigration. Aktuelle Version: " + currentVersion.ToString() + ". Upgrade auf Version: " + Instance.MaxVersion.ToString());

			PELVIVEL.Tools.SQL.ISQLQuery query = CreateQuery();
			int nTargetVersion = currentVersion;
			
            while(nTargetVersion < Instance.MaxVersion)
			{
				nTargetVersion++;

				Writer.Write("INF: Datenbankmigration. Ausführung Versionsscript " + nTargetVersion.ToString());

				// read Ressource
				System.IO.Stream stm = typeof(Instance).Assembly.GetManifestResourceStream("MAP.Getreideaufkauf.Database.dbver" + nTargetVersion.ToString() + ".sql");
				// A missing script aborts the upgrade; versions already applied stay recorded.
				if(stm == null)
					throw new System.ApplicationException("Datenbankanweisungen für Version " + nTargetVersion.ToString() + " nicht gefunden");
			
				// Text aufsplitten
				stm.Seek(0, System.IO.SeekOrigin.Begin);

				byte[] content = new byte[stm.Length];
				int i=0;
				System.Text.StringBuilder sb = new StringBuilder(System.Convert.ToInt32(stm.Length));
				string stmt = string.Empty;
				string lastLine = string.Empty;

				// Each byte becomes one char, so a multi-byte character in a script arrives as
				// several chars.
				while(i < stm.Length)
				{
					content[i++] = System.Convert.ToByte(stm.ReadByte());
					lastLine = lastLine + System.Convert.ToChar(content[i-1]);
					if(lastLine.EndsWith("\n") || i == stm.Length-1) // beim vorletzten i-1 fragen, deshalb -1
					{
						// Lines that start with -- after trimming are dropped whole and never
						// reach the statement buffer.
						if(lastLine.Trim().StartsWith("--") == false)
						{
							sb.Append(lastLine);

							// A batch ends at a line holding only GO in any case; text after the
							// last such line is never executed.
							if(sb.ToString().ToLower().EndsWith(System.Environment.NewLine + "go" + System.Environment.NewLine))
							{
								stmt = sb.ToString();
								stmt = stmt.Replace(System.Environment.NewLine, " ");
								// Once newlines are turned into spaces the batch ends in " go ",
								// which this four-character cut removes.
								stmt = stmt.Substring(0, stmt.Length-4);
								if(DbType == SQLDatabaseType.SqlServerCe)
								{
									// For SQL Server Compact the whole statement is lowercased,
									// literals included, and varchar and text types become their
									// Unicode forms.
									stmt = stmt.ToLowerInvariant().Replace(" varchar", " nvarchar");
									stmt = stmt.ToLowerInvariant().Replace(" text", " ntext");
								}
								if(stmt.Trim().Length > 0)
									query.ExecuteNonQuery(stmt);
								sb.Remove(0, sb.Length);
							}
						}
						lastLine = string.Empty;
					}
				}
			
				// Eintrag in Version
				query.SetParam("cfg_key", "VERSION");
				query.SetParam("cfg_val", nTargetVersion.ToString());

				// Version 1 inserts the VERSION row and later versions update it. Each version is
				// recorded right after its script, so a failing statement leaves MAP_CFG at the
				// last completed version, plus whatever statements of the failing script already
				// ran.
				stmt = (nTargetVersion == 1) ? "INSERT INTO MAP_CFG (CFG_KEY, CFG_VAL) VALUES (:cfg_key, :cfg_val)" :
					"UPDATE MAP_CFG SET CFG_VAL = :cfg_val WHERE CFG_KEY = :cfg_key";
				query.ExecuteCommand(stmt, SQLQueryType.SQLUpdateData);
			}
			return true;
		}

		/// <summary>
		/// Only SQL Server Compact needs a license: true if any key in gtr.lic verifies, false if
		/// the file yields no keys, none verify or reading throws; every other type returns true.
		/// </summary>
		public bool CheckLicense()
		{
			if(DbType == SQLDatabaseType.SqlServerCe)
			{
				try
				{
                    string[] keys = PELVIVEL.Tools.Security.License.ReadLicKeysFromFile(PELVIVEL.Tools.Win32.AfxFunc.CombineStartupOrDeploymentPath("gtr.lic"));
                    if (keys == null)
                        return false;

                    foreach (string key in keys)
                    {
                        if (License.VerifyProductLicKey(key))
                            return true;
                    }
				}
				catch(Exception)
				{
					return false;
				}
				return false;
			}
			return true;
		}
	}
}
