/*
 * Loads a delimited scale order file, whose location comes from configuration, into a DataTable of
 * string columns, and resolves each row's customer and article numbers against cached lookup
 * tables. DeleteLine later removes handled lines from the file. The constructor resolves the path
 * once and clears it when the file is not found, which makes GetAuftraege return null and
 * DeleteLine do nothing. GetAuftraege keeps each raw line in a CSV column, and DeleteLine finds
 * lines by comparing against that text, so a row's CSV value is its handle for deletion.
 */
using System;
using System.Data;
using System.IO;
using DevExpress.XtraEditors;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Log;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
    public class WaageAuftraege
    {
        /// <summary>
        /// Empty when no file is configured, or when the file was not found at construction time.
        /// </summary>
        public string FullPathToWaageAuftraege
        {
            get { return pathToWaageAuftraege; }
        }
        private string pathToWaageAuftraege = string.Empty;

        public WaageAuftraege(CFG cfg)
        {
            // If a path is set but the file test fails, the path is cleared, and the readers and
            // DeleteLine then skip the file entirely.
            pathToWaageAuftraege = GetFullPathToWaageAuftraege(cfg);
            if (!string.IsNullOrEmpty(pathToWaageAuftraege) && !FileTester.FileExists(pathToWaageAuftraege, 2000))
            {
                pathToWaageAuftraege = string.Empty;
            }
        }

        /// <summary>
        /// Throws ApplicationException naming the missing column, which stops the load.
        /// </summary>
        private void CheckColumnExists(DataTable dt, string name)
        {
            if (!dt.Columns.Contains(name))
            {
                throw new ApplicationException("Fehlerhaftes Dateiformat. Fehlende Spalte '" + name + "' in Auftragsdatei für Waage");
            }
        }
        /// <summary>
        /// Binary search that needs dt sorted ascending by column 1 with the same string
        /// comparison. It matches when column 1 begins with nr, so nr "12" can match "123". A
        /// column value shorter than nr is compared whole.
        /// </summary>
        private int FindNrInLookupTable(DataTable dt, string nr, int iFirst, int iLast)
        {
            // An empty range ends the search with -1; an empty table starts that way, because
            // iLast is -1.
            if(iFirst > iLast)
            {
                return -1;
            }

            // The midpoint is taken without adding iFirst and iLast together, so the sum cannot
            // overflow. CompareTo here is culture-sensitive.
            int iMid = iFirst + (iLast - iFirst) / 2;
            string sVal = dt.Rows[iMid][1].ToString();
            int iDif = (sVal.Length > nr.Length ? sVal.Substring(0, nr.Length) : sVal).CompareTo(nr);
            if (iDif > 0)
            {
                return FindNrInLookupTable(dt, nr, iFirst, iMid - 1);
            }
            else if (iDif < 0)
            {
                return FindNrInLookupTable(dt, nr, iMid + 1, iLast);
            }
            else //iDif == 0
            {
                return iMid;
            }
        }
        public DataTable GetAuftraege(Instance dbInstance)
        {
            DataTable dt = null;
            if (!string.IsNullOrEmpty(pathToWaageAuftraege) && File.Exists(pathToWaageAuftraege))
            {
                string[] lines = File.ReadAllLines(pathToWaageAuftraege);
                if (lines.Length > 0)
                {
                    dt = new DataTable();
                    dt.TableName = "auftrag_waage";
                    string[] aTitles = lines[0].Split(new char[]{'\t', ';'});
                    foreach (string s in aTitles)
                    {
                        dt.Columns.Add(s, typeof(string));
                    }
                }
                if (dt == null)
                {
                    return dt;
                }
                // The binary search below needs both lookup tables sorted ascending by column 1.
                // Column 0 supplies the id, and its type sets the type of the matching id column
                // added here.
                DataTable dtKunden = dbInstance.GetCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value), false);
                DataTable dtArtikel = dbInstance.GetCachedQueryTable(ARTIKEL.LookUpStatement(DBNull.Value), false);
                dt.Columns.Add("KUNDE_ID", dtKunden.Columns[0].DataType).Caption = string.Empty;
                dt.Columns.Add("ARTIKEL_ID", dtArtikel.Columns[0].DataType).Caption = string.Empty;
                // The three added columns follow the header columns, so file fields, filled by
                // position, land in the header columns first. CSV is the last column.
                dt.Columns.Add("CSV", typeof(string)).Caption = string.Empty;
                CheckColumnExists(dt, "AuftragNummer");
                CheckColumnExists(dt, "KundeNummer");
                CheckColumnExists(dt, "Artikel");
                for (int iRow = 1; iRow < lines.Length; iRow++)
                {
                    if (!string.IsNullOrEmpty(lines[iRow].Trim()))
                    {
                        DataRow dr = dt.NewRow();
                        string[] aValues = lines[iRow].Split(new char[] { '\t', ';' });
                        // The Count-1 bound keeps file fields out of the last column, CSV, which
                        // receives the whole raw line instead.
                        for (int iCol = 0; iCol < aValues.Length && iCol < dt.Columns.Count-1; iCol++)
                        {
                            dr[iCol] = aValues[iCol];
                        }
                        // The raw line is kept verbatim, so DeleteLine can later find and remove
                        // exactly this line.
                        dr["CSV"] = lines[iRow];
                        //prüfen, ob Kunde anlegbar
                        int kundeFound = string.IsNullOrEmpty(dr["KundeNummer"].ToString().Trim()) ? -1 : FindNrInLookupTable(dtKunden, dr["KundeNummer"].ToString(), 0, dtKunden.Rows.Count - 1);
                        // A blank customer number is never searched. On a match, the file value is
                        // replaced by the lookup table's value and KUNDE_ID takes that row's id.
                        // Because matching is by prefix, a file number "12" can become "123".
                        // Without a match, KUNDE_ID is DBNull.
                        if (kundeFound >= 0)
                        {
                            dr["KundeNummer"] = dtKunden.Rows[kundeFound][1];
                            dr["KUNDE_ID"] = dtKunden.Rows[kundeFound][0];
                        }
                        else
                        {
                            dr["KUNDE_ID"] = DBNull.Value;
                        }
                        //prüfen, ob Artikel anlegbar
                        int artikelFound = string.IsNullOrEmpty(dr["Artikel"].ToString().Trim()) ? -1 : FindNrInLookupTable(dtArtikel, dr["Artikel"].ToString(), 0, dtArtikel.Rows.Count - 1);
                        // The article is resolved the same way, filling ARTIKEL_ID or leaving it
                        // DBNull.
                        if (artikelFound >= 0)
                        {
                            dr["Artikel"] = dtArtikel.Rows[artikelFound][1];
                            dr["ARTIKEL_ID"] = dtArtikel.Rows[artikelFound][0];
                        }
                        else
                        {
                            dr["ARTIKEL_ID"] = DBNull.Value;
                        }
                        dt.Rows.Add(dr);
                        // AcceptChanges leaves the row Unchanged, so the loaded table reports no
                        // pending changes, including the replaced numbers.
                        dr.AcceptChanges();
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// All lines are read into memory first, because the writer below truncates the file. The
        /// header is written back unchanged, and every data line equal to csv is dropped, so
        /// identical duplicate lines all go together. The comparison is ordinal and case-sensitive,
        /// and an empty file is left untouched.
        /// </summary>
        public void DeleteLine(string csv)
        {
            if (!string.IsNullOrEmpty(pathToWaageAuftraege) && File.Exists(pathToWaageAuftraege))
            {
                string[] lines = File.ReadAllLines(pathToWaageAuftraege);
                if (lines.Length > 0)
                {
                    using (System.IO.StreamWriter sw = new StreamWriter(pathToWaageAuftraege, false))
                    {
                        sw.WriteLine(lines[0]);
                        for (int iRow = 1; iRow < lines.Length; iRow++)
                        {
                            if (!lines[iRow].Equals(csv))
                            {
                                sw.WriteLine(lines[iRow]);
                            }
                        }
                        sw.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the path the same way as the contract file, using SC_IMPORTFILEWAAGE. A rooted
        /// path is used as is, a relative one is joined to SC_PATH, and any other case gives an
        /// empty string.
        /// </summary>
        public static string GetFullPathToWaageAuftraege(CFG cfg)
        {
            string fullpath = string.Empty;
            object ocfg_IMPORTFILEWAAGE = cfg.SC_IMPORTFILEWAAGE;
            if (ocfg_IMPORTFILEWAAGE != null && ocfg_IMPORTFILEWAAGE != DBNull.Value && !string.IsNullOrEmpty(ocfg_IMPORTFILEWAAGE.ToString()))
            {
                if (Path.IsPathRooted(ocfg_IMPORTFILEWAAGE.ToString()))
                {
                    fullpath = ocfg_IMPORTFILEWAAGE.ToString();
                }
                else
                {
                    object ocfg_PATH = cfg.SC_PATH;
                    if (ocfg_PATH != null && ocfg_PATH != DBNull.Value && !string.IsNullOrEmpty(ocfg_PATH.ToString()))
                    {
                        fullpath = Path.Combine(ocfg_PATH.ToString(), ocfg_IMPORTFILEWAAGE.ToString());
                    }
                }
            }
            return fullpath;
        }
    }
}
