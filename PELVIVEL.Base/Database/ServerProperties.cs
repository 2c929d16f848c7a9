/*
 * Collects instance-level information about the connected SQL server once, in the constructor, and
 * exposes each value read-only, with a German description attribute for property display. On SQL
 * Server every value comes from its own SERVERPROPERTY scalar query. On SQL Server Compact only
 * the edition and version are filled. Values are kept as the raw objects the query returns, and
 * only IsFullTextInstalled is turned into text when read.
 */
using System;
using System.ComponentModel;

using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Base.Database
{
    public class ServerProperties
	{
        #region >>> Private and Public   >>>
        /// <summary>
        /// Each field holds the untyped result of one query, so its runtime type depends on the
        /// provider. For database types other than SqlServer and SqlServerCe every field remains
        /// null.
        /// </summary>
        private object collation;
        private object edition;
        private object instanceName;
        private object isFullTextInstalled;
        private object machineName;
        private object processID;
        private object productVersion;
        private object productLevel;
        private object serverName;
        private object sqlCharSetName;
        private object sqlSortOrderName;

        [Description("Der Name der Standardsortierung für den Server")]
        public object Collation
        {
            get { return collation; }
        }

        [Description("Installierte Produktedition der Instanz von SQL Server")]
        public object Edition
        {
            get { return edition; }
        }

        [Description("Der Name der Instanz, mit der der Benutzer verbunden ist")]
        public object InstanceName
        {
            get { return instanceName; }
        }

        [Description("Gibt an, ob die Volltextkomponente mit der aktuellen Instanz von SQL Server installiert ist.")]
        public object IsFullTextInstalled
        {
            get
            {
                // Null, which occurs when the field was never set, and DBNull are returned
                // unchanged. A value whose text is 0 or 1 becomes a German sentence, and anything
                // else is passed through as is. Example: a scalar 1 yields "Volltext ist
                // installiert.".
                if (isFullTextInstalled != null && isFullTextInstalled != DBNull.Value)
                {
                    if (isFullTextInstalled.ToString() == "0") return "Volltext ist nicht installiert.";
                    if (isFullTextInstalled.ToString() == "1") return "Volltext ist installiert.";
                    return isFullTextInstalled;
                }
                return isFullTextInstalled;
            }
        }

        [Description("Der Name des Windows-Computers, auf dem die Serverinstanz ausgeführt wird.")]
        public object MachineName
        {
            get { return machineName; }
        }

        [Description("Prozess-ID des SQL Server-Dienstes.")]
        public object ProcessID
        {
            get { return processID; }
        }

        [Description("Version der Instanz von SQL Server.")]
        public object ProductVersion
        {
            get { return productVersion; }
        }

        [Description("Installiertes ServicePack. RTM für ursprüngliche Version.")]
        public object ProductLevel
        {
            get { return productLevel; }
        }

        [Description("Einer angegebenen Instanz von SQL Server zugeordnete Informationen zum Windows-Server und zur Instanz.")]
        public object ServerName
        {
            get { return serverName; }
        }

        [Description("Der Name des SQL-Zeichensatzes aus der Sortierung.")]
        public object SqlCharSetName
        {
            get { return sqlCharSetName; }
        }

        [Description("Der Name der SQL-Sortierreihenfolge aus der Sortierung.")]
        public object SqlSortOrderName
        {
            get { return sqlSortOrderName; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Liest die Serverproperties heraus
        /// </summary>
        /// <param name="qry">ISQLQuery</param>
        public ServerProperties(ISQLQuery qry)
        {
            if (qry.DatabaseType == SQLDatabaseType.SqlServer)
            {
                // One round trip per property. Each result goes into its own field, so the queries
                // do not depend on one another's order.
                collation = qry.ExecuteScalar("SELECT SERVERPROPERTY('Collation')");
                edition = qry.ExecuteScalar("SELECT SERVERPROPERTY('Edition')");
                instanceName = qry.ExecuteScalar("SELECT SERVERPROPERTY('InstanceName')");
                isFullTextInstalled = qry.ExecuteScalar("SELECT SERVERPROPERTY('IsFullTextInstalled')");
                machineName = qry.ExecuteScalar("SELECT SERVERPROPERTY('MachineName')");
                processID = qry.ExecuteScalar("SELECT SERVERPROPERTY('ProcessID')");
                productLevel = qry.ExecuteScalar("SELECT SERVERPROPERTY('ProductLevel')");
                productVersion = qry.ExecuteScalar("SELECT SERVERPROPERTY('ProductVersion')");
                serverName = qry.ExecuteScalar("SELECT SERVERPROPERTY('ServerName')");
                sqlCharSetName = qry.ExecuteScalar("SELECT SERVERPROPERTY('SqlCharSetName')");
                sqlSortOrderName = qry.ExecuteScalar("SELECT SERVERPROPERTY('SqlSortOrderName')");
            }
            if (qry.DatabaseType == SQLDatabaseType.SqlServerCe)
            {
                // The edition is a fixed text here. Every property other than edition and version
                // stays null for Compact.
                edition = "SQL Compact Edition";
                // ServerVersion is read by reflection on the runtime type of the connection
                // object, so no compile-time connection type is needed. If that type has no public
                // ServerVersion property, GetProperty returns null and the GetValue call throws a
                // NullReferenceException.
                productVersion = qry.Connection.GetType().GetProperty("ServerVersion").GetValue(qry.Connection, null);
            }
        }
        #endregion
    }
}
