/*
 * Loads a delimited contract order file, whose location comes from configuration, into a DataTable
 * of string columns, and totals the quantity per customer and article. The constructor resolves
 * the path once through GetFullPathToAuftraegeKontrakt and clears it when the file cannot be
 * found. GetAuftraege then reads the file afresh on each call. GetKontraktSum filters and sums
 * either the table it is given or one it loads itself. Both readers throw when a required header
 * column is missing.
 */
using System;
using System.Data;
using System.IO;
using DevExpress.XtraEditors;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
    public class AuftraegeKontrakt
    {
        /// <summary>
        /// Empty when no file is configured, or when the file was not found at construction time.
        /// </summary>
        public string FullPathToAuftraegeKontrakt
        {
            get { return pathToAuftraegeKontrakt; }
        }
        private string pathToAuftraegeKontrakt = string.Empty;

        public AuftraegeKontrakt(CFG cfg)
        {
            // If a path is set but the file test fails, the path is cleared, and every later
            // GetAuftraege call returns null instead of reading.
            pathToAuftraegeKontrakt = GetFullPathToAuftraegeKontrakt(cfg);
            if (!string.IsNullOrEmpty(pathToAuftraegeKontrakt) && !FileTester.FileExists(pathToAuftraegeKontrakt, 2000))
            {
                pathToAuftraegeKontrakt = string.Empty;
            }
        }

        /// <summary>
        /// Throws ApplicationException naming the missing column; nothing here catches it, so a
        /// malformed header stops the load.
        /// </summary>
        private void CheckColumnExists(DataTable dt, string name)
        {
            if (!dt.Columns.Contains(name))
            {
                throw new ApplicationException("Fehlerhaftes Dateiformat. Fehlende Spalte '" + name + "' in Auftragsdatei für Kontrakte");
            }
        }

        /// <summary>
        /// A caller that sums for many customer and article pairs can pass one preloaded table, so
        /// the file is not read again on every call; passing null loads it here. Returns 0 when no
        /// file is available or no row matches.
        /// </summary>
        public decimal GetKontraktSum(Instance dbInstance, DataRow drKunde, DataRow drArtikel, DataTable dtAuftraege)
        {
            decimal sum = 0;
            DataTable dt = dtAuftraege == null ? GetAuftraege(dbInstance) : dtAuftraege;
            if (dt != null)
            {
                CheckColumnExists(dt, "KundeNummer");
                CheckColumnExists(dt, "Artikel");
                CheckColumnExists(dt, "Menge");
                // Matches column 1 of the customer and article rows against the file columns.
                // Single quotes are doubled for the Select expression, so O'Neil becomes
                // 'O''Neil'.
                DataRow[] draMy = dt.Select(string.Format("[KundeNummer] = '{0}' AND [Artikel] = '{1}'", drKunde[1].ToString().Replace("'", "''"), drArtikel[1].ToString().Replace("'", "''")));
                if (draMy != null && draMy.Length > 0)
                {
                    decimal menge;
                    foreach (DataRow dr in draMy)
                    {
                        menge = 0;
                        // Blank or unparsable quantities add nothing, so matching rows with "10",
                        // "" and "abc" sum to 10. Parsing uses the current culture.
                        if (!string.IsNullOrEmpty(dr["Menge"].ToString().Trim()) && decimal.TryParse(dr["Menge"].ToString().Trim(), out menge))
                        {
                            sum += menge;
                        }
                    }
                }
            }
            return sum;
        }

        public DataTable GetAuftraege(Instance dbInstance)
        {
            DataTable dt = null;
            // File.Exists is checked again here because the file may have gone since the
            // constructor's test.
            if (!string.IsNullOrEmpty(pathToAuftraegeKontrakt) && File.Exists(pathToAuftraegeKontrakt))
            {
                string[] lines = File.ReadAllLines(pathToAuftraegeKontrakt);
                // An empty file yields null rather than an empty table.
                if (lines.Length > 0)
                {
                    dt = new DataTable();
                    dt.TableName = "auftrag_kontrakt";
                    // The header line defines the columns. Tabs and semicolons both act as
                    // separators, even mixed on one line, and every column holds strings.
                    string[] aTitles = lines[0].Split(new char[] { '\t', ';' });
                    foreach (string s in aTitles)
                    {
                        dt.Columns.Add(s, typeof(string));
                    }
                }
                if (dt == null)
                {
                    return dt;
                }
                // These checks run right after the header is read, so a file lacking any of the
                // four headers throws before any data row is parsed.
                CheckColumnExists(dt, "AuftragNummer");
                CheckColumnExists(dt, "KundeNummer");
                CheckColumnExists(dt, "Artikel");
                CheckColumnExists(dt, "Menge");
                for (int iRow = 1; iRow < lines.Length; iRow++)
                {
                    // Blank lines are skipped. Fields are assigned by position: fields beyond the
                    // header count are dropped, and missing trailing fields stay DBNull.
                    if (!string.IsNullOrEmpty(lines[iRow].Trim()))
                    {
                        DataRow dr = dt.NewRow();
                        string[] aValues = lines[iRow].Split(new char[] { '\t', ';' });
                        for (int iCol = 0; iCol < aValues.Length && iCol < dt.Columns.Count; iCol++)
                        {
                            dr[iCol] = aValues[iCol];
                        }

                        dt.Rows.Add(dr);
                        // AcceptChanges leaves each loaded row Unchanged, so the table reports no
                        // pending changes after loading.
                        dr.AcceptChanges();
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// A rooted configured path is used as is, and a relative one is joined to SC_PATH; for
        /// example, "k.csv" with SC_PATH "C:\Import" gives "C:\Import\k.csv". Returns an empty
        /// string when the file setting is empty, or when it is relative and SC_PATH is empty.
        /// </summary>
        public static string GetFullPathToAuftraegeKontrakt(CFG cfg)
        {
            string fullpath = string.Empty;
            object ocfg_IMPORTFILEKONTRAKT = cfg.SC_IMPORTFILEKONTRAKT;
            if (ocfg_IMPORTFILEKONTRAKT != null && ocfg_IMPORTFILEKONTRAKT != DBNull.Value && !string.IsNullOrEmpty(ocfg_IMPORTFILEKONTRAKT.ToString()))
            {
                if (Path.IsPathRooted(ocfg_IMPORTFILEKONTRAKT.ToString()))
                {
                    fullpath = ocfg_IMPORTFILEKONTRAKT.ToString();
                }
                else
                {
                    object ocfg_PATH = cfg.SC_PATH;
                    if (ocfg_PATH != null && ocfg_PATH != DBNull.Value && !string.IsNullOrEmpty(ocfg_PATH.ToString()))
                    {
                        fullpath = Path.Combine(ocfg_PATH.ToString(), ocfg_IMPORTFILEKONTRAKT.ToString());
                    }
                }
            }
            return fullpath;
        }
    }
}
