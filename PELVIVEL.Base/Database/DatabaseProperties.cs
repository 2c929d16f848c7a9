/*
 * Reads the physical file names of the connected database through an ISQLQuery and exposes them as
 * read-only values. On SQL Server both names come from scalar queries against sys.database_files.
 * On SQL Server Compact the database name serves as the data file and the log file is an empty
 * string. For any other database type both stay null.
 */
using System;
using System.ComponentModel;

using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Base.Database
{
    public class DatabaseProperties
    {
        #region >>> Private and Public   >>>
        object fileMDF;
        object fileLDF;

        [Description("Physikalischer Name der Datenbankdatei")]
        public object FileMDF
        {
            get { return fileMDF; }
        }
        [Description("Physikalischer Name der Protokolldatei")]
        public object FileLDF
        {
            get { return fileLDF; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Liest die Dateinamen der Datenbank heraus
        /// </summary>
        /// <param name="qry">ISQLQuery</param>
        public DatabaseProperties(ISQLQuery qry)
        {
            if (qry.DatabaseType == SQLDatabaseType.SqlServer)
            {
                // Type 0 selects the data file row and type 1 the log file row, so the two queries
                // fill the two fields independently of each other.
                fileMDF = qry.ExecuteScalar("SELECT physical_name from sys.database_files WHERE type = 0");
                fileLDF = qry.ExecuteScalar("SELECT physical_name from sys.database_files WHERE type = 1");
            }
            if (qry.DatabaseType == SQLDatabaseType.SqlServerCe)
            {
                fileMDF = qry.DatabaseName;
                fileLDF = String.Empty;
            }
        }
        #endregion
    }
}
