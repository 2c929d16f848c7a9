/*
 * Moves grain purchase data between the database and semicolon-separated text files, with Windows
 * Forms dialogs for every file choice. Moisture tables (an FT_TAB header with its positions) go to
 * and from three-field lines. Deliveries (WIEGESTR) go to and from lines of up to 33 fields, whose
 * positions the csv constants name. Each import or export first asks for a file through one of the
 * Select…File dialogs and returns false when the user cancels. The delivery import finds or
 * creates customers, articles, moisture and quality tables, silos and charges for each line.
 * Imports parse numbers, and the delivery export writes them, with the comma format held in nfi.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Import
{
    /// <summary>
    /// The only state is the database instance and the number format, both set in the constructor.
    /// Each public method is self-contained and can be called in any order.
    /// </summary>
    public class GrainPurchaseTransfer
    {
        /// <summary>
        /// Zero-based field positions in a delivery line. The export writes its values array by
        /// these names, while the import reads the same positions by literal index, so parts[2] is
        /// csvWGNR and parts[30] is csvFAKTORTR. Changing a constant here moves a field only in the
        /// export.
        /// </summary>
        const int csvKUNDE = 0;
        const int csvSORTE = 1;
        const int csvWGNR = 2;
        const int csvDATUM = 3;
        const int csvBRUTTO = 4;
        const int csvF = 5;
        const int csvFKG = 6;
        const int csvB = 7;
        const int csvBKG = 8;
        const int csvNETTO = 9;
        const int csvHLG = 10;
        const int csvHLGZU = 11;
        const int csvTKFAKT = 12;
        const int csvTKSATZ = 13;
        /// <summary>
        /// Position 14 carries no data: the export always writes it empty and the import never
        /// reads it, and the same holds for positions 16 and 17.
        /// </summary>
        const int csv_ = 14;
        const int csvRETOURKG = 15;
        const int csvASP = 16;
        const int csvASPWERT = 17;
        const int csvASPABF = 18;
        const int csvSILO = 19;
        const int csvQ1TAB = 20;
        const int csvQ1WERT = 21;
        const int csvQ2TAB = 22;
        const int csvQ2WERT = 23;
        const int csvQ3TAB = 24;
        const int csvQ3WERT = 25;
        const int csvP1 = 26;
        const int csvP2 = 27;
        const int csvFTABNR = 28;
        const int csvANMERKUNG = 29;
        const int csvFAKTORTR = 30;
        const int csvCHARGETXT = 31;
        const int csvLAGER = 32; //Lagerung für Artikel

        /// <summary>
        /// A delivery line has 31 to 33 fields, because charge text (31) and storage (32) are
        /// optional. The import checks the lower bound with the literal 31 and tests parts.Length
        /// before reading 31 or 32. The export always writes csvFieldCountMax fields.
        /// </summary>
        const int csvFieldCountMin = 31;
        const int csvFieldCountMax = 33;
        /// <summary>
        /// Every table reader, writer, query and CFG lookup in this class runs against this
        /// instance.
        /// </summary>
        private Instance dbInstance;
        /// <summary>
        /// Shared number format for parsing and writing file values: a comma as decimal separator
        /// and no group separator. With it, "1234,5" parses to 1234.5 and 1234.5m is written as
        /// "1234,5".
        /// </summary>
        System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
        /// <summary>
        /// Only stores the instance and prepares nfi; no database or file access happens until an
        /// import or export is called.
        /// </summary>
        public GrainPurchaseTransfer(Instance dbInstance)
        {
            this.dbInstance = dbInstance;
            nfi.NumberDecimalSeparator = nfi.CurrencyDecimalSeparator = ",";
            nfi.NumberGroupSeparator = nfi.CurrencyGroupSeparator = "";
        }

        /// <summary>
        /// Open dialog that starts in the user's documents folder, offers .txt first and .csv and
        /// all files as alternatives, and accepts only existing files. Returns the chosen path, or
        /// string.Empty when the dialog ends without OK; every caller compares against string.Empty
        /// to abort.
        /// </summary>
        public string SelectImportFile()
        {
            OpenFileDialog od = new OpenFileDialog();
            od.CheckFileExists = true;
            od.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            od.RestoreDirectory = false;
            od.DefaultExt = "txt";
            od.Filter = "Text Dateien (*.txt)|*.txt|CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
            od.FilterIndex = 1;
            if (od.ShowDialog() == DialogResult.OK)
            {
                return od.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Save counterpart of the import picker: it asks before overwriting an existing file and
        /// proposes filename when one is given. Returns string.Empty on cancel.
        /// </summary>
        public string SelectExportFile(string filename)
        {
            SaveFileDialog sdlg = new SaveFileDialog();
            sdlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sdlg.RestoreDirectory = false;
            sdlg.OverwritePrompt = true;
            if (!string.IsNullOrEmpty(filename))
            {
                sdlg.FileName = filename;
            }
            sdlg.DefaultExt = "txt";
            sdlg.Filter = "Text Dateien (*.txt)|*.txt|CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
            sdlg.FilterIndex = 1;
            if (sdlg.ShowDialog() == DialogResult.OK)
            {
                return sdlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Chooses where the delivery import protocol is saved. The dialog starts in the import
        /// file's folder, or in the documents folder when no import name is given.
        /// </summary>
        public string SelectProtokollFile(string importFilename)
        {
            SaveFileDialog sdlg = new SaveFileDialog();
            sdlg.InitialDirectory = string.IsNullOrEmpty(importFilename) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : Path.GetDirectoryName(importFilename);
            sdlg.RestoreDirectory = false;
            sdlg.OverwritePrompt = true;
            if (!string.IsNullOrEmpty(importFilename))
            {
                // The proposed name is the current date and time to the minute in yyyyMMdd_HHmm
                // form, then a fixed tag, then the import file's base name with .txt. Repeated
                // imports of one file in different minutes therefore get distinct names.
                sdlg.FileName = DateTime.Now.ToString("yyyyMMdd_HHmm_lph83_") + Path.GetFileNameWithoutExtension(importFilename) + ".txt";
            }
            sdlg.DefaultExt = "txt";
            sdlg.Filter = "Text Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            sdlg.FilterIndex = 1;
            if (sdlg.ShowDialog() == DialogResult.OK)
            {
                return sdlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Loads a moisture table from a file whose lines each hold three decimals, which go into
        /// FT_POS_WERT, FT_POS_AB and FT_POS_TR. The table name is the file name without extension.
        /// The whole file is parsed before the first database write, so a bad line aborts with
        /// nothing changed. Returns false on cancel or bad format and true after commit; database
        /// errors are rolled back and rethrown.
        /// </summary>
        public bool Import_FT_TAB()
        {
            string filename = this.SelectImportFile();
            if (filename == string.Empty) return false;
            FileInfo fi = new FileInfo(filename);
            DataWriter nFT_TAB = FT_TAB.CreateWriter(this.dbInstance);
            DataWriter nFT_POS = FT_TAB_POS.CreateWriter(this.dbInstance);
            // Replace removes the extension text wherever it occurs in the name, so "Weizen.txt"
            // gives "Weizen".
            string ftName = fi.Name.Replace(fi.Extension, "");
            // Only the first row the name search returns is offered for overwriting.
            DataTable dtFT = FT_TAB.Search(dbInstance, ftName, true);
            DataRow drFT = null;
            if (dtFT.Rows.Count > 0)
            {
                // Yes reuses the existing row, whose positions are deleted and replaced later. No
                // leaves that row alone and imports under the name with " (neu)" appended. Cancel
                // aborts before the file is read.
                DialogResult res = MessageBox.Show("Eine Feuchtigkeitstabelle " + ftName + " existiert bereits. Wollen Sie die Tabelle überschreiben?", "Vorhandene Tabelle ersetzen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
                else if (res == DialogResult.Yes)
                {
                    drFT = dtFT.Rows[0];
                    // Resetting the deleted flag makes an overwritten table active again, even if
                    // it had been marked deleted.
                    drFT[(int)FT_TAB.Columns.FT_TAB_DELETED] = 0;
                }
                else
                {
                    ftName += " (neu)";
                }
            }
            // Reached for a name not yet in the database and for the No answer. The new row's
            // FT_TAB_ID is checked later to choose between Insert and Update.
            if (drFT == null)
            {
                drFT = dtFT.NewRow();
                drFT[(int)FT_TAB.Columns.FT_TAB_DELETED] = 0;
                drFT[(int)FT_TAB.Columns.FT_TAB_NAME] = ftName;
                dtFT.Rows.Add(drFT);
            }
            // New position rows are created from this table and collected in it while parsing;
            // none of them is written until the transaction below.
            DataTable dtFTPOS = FT_TAB_POS.Select(this.dbInstance, -1);

            // Fields are split on the same separator character that the exports write between
            // fields.
            char[] delimiter = new char[] { (char)59 };
            // Read with the default encoding. A blank line anywhere splits into a single field and
            // fails the count check below.
            string[] lines = System.IO.File.ReadAllLines(filename);
            foreach (string line in lines)
            {
                string[] parts = line.Split(delimiter);
                DataRow drFTPOS = dtFTPOS.NewRow();
                // Every line must have exactly three fields. The first line that does not aborts
                // the import with a message, before any database write.
                if (parts.Length != 3)
                {
                    System.Windows.Forms.MessageBox.Show("Die Datei hat ein ungültiges Format.");
                    return false;
                }
                // A value that Convert.ToDecimal cannot read with nfi ends the import the same way
                // as a wrong field count.
                try
                {
                    drFTPOS[(int)FT_TAB_POS.Columns.FT_POS_WERT] = Convert.ToDecimal(parts.GetValue(0), nfi);
                    drFTPOS[(int)FT_TAB_POS.Columns.FT_POS_AB] = Convert.ToDecimal(parts.GetValue(1), nfi);
                    drFTPOS[(int)FT_TAB_POS.Columns.FT_POS_TR] = Convert.ToDecimal(parts.GetValue(2), nfi);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Die Datei hat ein ungültiges Format");
                    return false;
                }
                dtFTPOS.Rows.Add(drFTPOS);
            }
            // The progress bar counts the parsed positions and steps once per inserted row.
            frmProgress frmProg = new frmProgress();
            frmProg.Maximum = dtFTPOS.Rows.Count;
            // The header write, the delete of old positions and all position inserts run between
            // BeginTransaction and CommitTransaction on nFT_TAB.
            nFT_TAB.BeginTransaction();
            try
            {
                frmProg.Show();
                // An existing FT_TAB_ID means the table is being overwritten. Its old positions in
                // MAP_FT_POS are deleted before the header update, so the file's positions replace
                // the old ones instead of adding to them.
                if (drFT[(int)FT_TAB.Columns.FT_TAB_ID] != System.DBNull.Value)
                {
                    nFT_TAB.Query.SetParam("FT_TAB_ID", drFT[(int)FT_TAB.Columns.FT_TAB_ID]);
                    nFT_TAB.Query.ExecuteCommand("DELETE FROM MAP_FT_POS WHERE FT_TAB_ID = :FT_TAB_ID", SQLQueryType.SQLUpdateData);
                    nFT_TAB.Update(drFT);
                }
                else
                {
                    nFT_TAB.Insert(drFT);
                }
                CancelEventArgs evt_e = new CancelEventArgs();
                foreach (DataRow drFT_POS in dtFTPOS.Rows)
                {
                    frmProg.Step();
                    // Each position takes the header's FT_TAB_ID as it stands after the Update or
                    // Insert above, so the header must be written first.
                    drFT_POS[(int)FT_TAB_POS.Columns.FT_TAB_ID] = drFT[(int)FT_TAB.Columns.FT_TAB_ID];
                    nFT_POS.Insert(drFT_POS);
                }
                nFT_TAB.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Undoes the partial write and passes the exception on to the caller; the finally
                // block still closes the progress form.
                nFT_TAB.RollbackTransaction();
                throw ex;
            }
            finally
            {
                frmProg.Finish();
            }
            return true;
        }

        /// <summary>
        /// Writes the positions of the moisture table in dr to a file in the given code page, one
        /// "WERT;AB;TR" line each, and proposes the table name as file name. A row without
        /// FT_TAB_ID queries the positions for ID 0. The values go through the format string
        /// without nfi, so their decimal separator follows the current culture.
        /// </summary>
        public bool Export_FT_TAB(DataRow dr, int codepage)
        {
            string filename = this.SelectExportFile(dr[(int)FT_TAB.Columns.FT_TAB_NAME].ToString());
            if (filename == string.Empty) return false;
            StreamWriter fs = new System.IO.StreamWriter(filename, false, System.Text.Encoding.GetEncoding(codepage));
            decimal ftId = dr[(int)FT_TAB.Columns.FT_TAB_ID] != System.DBNull.Value ? Convert.ToDecimal(dr[(int)FT_TAB.Columns.FT_TAB_ID]) : 0;
            DataTable dt = FT_TAB_POS.Select(dbInstance, ftId);
            foreach (DataRow drFT_POS in dt.Rows)
            {
                fs.WriteLine("{0};{1};{2}", drFT_POS[(int)FT_TAB_POS.Columns.FT_POS_WERT], drFT_POS[(int)FT_TAB_POS.Columns.FT_POS_AB], drFT_POS[(int)FT_TAB_POS.Columns.FT_POS_TR]);
            }
            fs.Close();
            return true;
        }

        /// <summary>
        /// Imports deliveries line by line from a code page 850 file, with the field positions
        /// named by the class constants. Each line is either skipped because its delivery number
        /// exists, imported with its customer, article, tables, qualities, silo charge and ZAP
        /// rows, or counted as an error. A failing line does not stop the rest. With bSimulate
        /// true, the same lookups and in-memory rows are built, but no insert, commit or charge
        /// number is made. A summary dialog follows and can save a protocol.
        /// </summary>
        public bool Import_WIEGESTR(bool bSimulate)
        {
            string filename = this.SelectImportFile();
            if (filename == string.Empty) return false;
            FileInfo fi = new FileInfo(filename);
            StringBuilder sb = new StringBuilder();
            DataWriter nWIEGESTR = WIEGESTR.CreateWriter(this.dbInstance);
            DataWriter nWIEGESTR_QT = WIEGESTR_QT.CreateWriter(this.dbInstance);
            DataWriter nWIEGESTR_ZAP = WIEGESTR_ZAP.CreateWriter(this.dbInstance);
            DataWriter nCHARGE_POS = CHARGE_POS.CreateWriter(this.dbInstance);
            DataWriter nKUNDE = KUNDE.CreateWriter(this.dbInstance);
            DataWriter nARTIKEL = ARTIKEL.CreateWriter(this.dbInstance);
            DataWriter nFT_TAB = FT_TAB.CreateWriter(this.dbInstance);
            DataWriter nAS_TAB = AS_TAB.CreateWriter(this.dbInstance);
            DataWriter nHL_TAB = HL_TAB.CreateWriter(this.dbInstance);
            DataWriter nQT_TAB = QT_TAB.CreateWriter(this.dbInstance);
            DataWriter nSILO = SILO.CreateWriter(this.dbInstance);
            DataWriter nCHARGE = CHARGE.CreateWriter(this.dbInstance);
            // Quality and moisture tables are loaded once for the whole file. Rows created for one
            // line are added to these tables, so later lines find them by name instead of creating
            // them again.
            DataTable dtQT = QT_TAB.Search(dbInstance, "%", true);
            DataTable dtFT = FT_TAB.Search(dbInstance, "%", true);
            DataTable dtAS = AS_TAB.Search(dbInstance, "%", true);
            DataTable dtHL = HL_TAB.Search(dbInstance, "%", true);
            char[] delimiter = new char[] { (char)59 };
            // Each line raises counterInput and then exactly one of counterIgnored, counterOk or
            // counterError. The three therefore add up to the number of lines in the summary.
            int counterInput = 0;
            int counterIgnored = 0;
            int counterOk = 0;
            int counterError = 0;
            int counterNewKU = 0;
            int counterNewAR = 0;
            // errorMsg collects one entry per failed line for the summary dialog, while sb holds
            // the full protocol with one entry for every line.
            string errorMsg = string.Empty;
            string[] lines = System.IO.File.ReadAllLines(filename, System.Text.Encoding.GetEncoding(850));
            frmProgress frmProg = new frmProgress();
            frmProg.Maximum = Convert.ToInt32(lines.Length);
            frmProg.Show();
            foreach (string line in lines)
            {
                frmProg.Step();
                try
                {
                    counterInput++;
                    // A line break goes before every entry except the first, so each file line
                    // gets one protocol line that starts with its line number.
                    if (counterInput > 1)
                    {
                        sb.AppendLine();
                    }
                    sb.Append("Zeile " + counterInput.ToString() + " : ");
                    string logmessage = string.Empty;
                    string[] parts = line.Split(delimiter);
                    // Fewer than 31 fields throws before any lookup. The message becomes the
                    // protocol entry and the line counts as an error.
                    if (parts.Length < 31) throw new System.ApplicationException("Falsche Länge / Fehlende Felder");
                    bool ignore = false;
                    // Only a row whose WS_NR equals field 2 exactly counts as a duplicate; other
                    // rows returned by the search are ignored.
                    DataTable dtWieg = WIEGESTR.Search(this.dbInstance, true, parts.GetValue(2).ToString());
                    if (dtWieg.Rows.Count > 0)
                    {
                        foreach (DataRow drWieg in dtWieg.Rows)
                        {
                            if (drWieg[(int)WIEGESTR.Columns.WS_NR].Equals(parts.GetValue(2).ToString()))
                            {
                                sb.Append("ÜBERGANGEN. Lieferung mit Nr " + parts.GetValue(2).ToString() + " bereits vorhanden");
                                ignore = true;
                                break;
                            }
                        }
                    }
                    if (ignore)
                    {
                        counterIgnored++;
                        // continue skips the rest of the line, including the transaction, so
                        // nothing is written for a duplicate.
                        continue;
                    }
                    //Daten einlesen
                    DataRow drWsImport = dtWieg.NewRow();
                    // WS_EA holds the direction sign: 1 by default and -1 when the gross weight
                    // field is negative. Weights are stored as absolute values, and the export
                    // multiplies them by WS_EA again. So "-1200,5" stores 1200.5 with WS_EA -1 and
                    // is written back as -1200,5.
                    drWsImport[(int)WIEGESTR.Columns.WS_EA] = 1;
                    // Delivery number, date and gross weight are required; an empty value throws
                    // and the line becomes an error.
                    if (parts.GetValue(2) != null && !string.IsNullOrEmpty(parts.GetValue(2).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_NR]= parts.GetValue(2).ToString();
                    else
                        throw new Exception("Keine Lieferscheinnummer.");
                    // The date must be exactly yyyyMMdd. Any other form makes ParseExact throw and
                    // fails the line.
                    if (parts.GetValue(3) != null && !string.IsNullOrEmpty(parts.GetValue(3).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_DATUM] = DateTime.ParseExact(parts.GetValue(3).ToString(), "yyyyMMdd", null);
                    else
                        throw new Exception("Keine Lieferdatum.");
                    if (parts.GetValue(4) != null && !string.IsNullOrEmpty(parts.GetValue(4).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_GW_BRUTTO] = Math.Abs(Convert.ToDecimal(parts.GetValue(4), nfi));
                    else
                        throw new Exception("Kein Bruttogewicht.");
                    // Field 4 is parsed a second time here, only to test its sign.
                    if (Convert.ToDecimal(parts.GetValue(4), nfi) < 0)
                        drWsImport[(int)WIEGESTR.Columns.WS_EA] = -1;
                    // Waste starts at 0, so the scale weight sum below never meets DBNull.
                    drWsImport[(int)WIEGESTR.Columns.WS_GW_ABFALL] = 0;
                    if (parts.GetValue((int)WIEGESTR.Columns.WS_GW_BRUTTO) != null && !string.IsNullOrEmpty(parts.GetValue((int)WIEGESTR.Columns.WS_GW_BRUTTO).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_GW_ABFALL] = Math.Abs(Convert.ToDecimal(parts.GetValue((int)WIEGESTR.Columns.WS_GW_BRUTTO), nfi));
                    // Scale weight is gross plus waste: a gross of 1000 and waste of 20 give
                    // WS_GW_WAAGE 1020.
                    drWsImport[(int)WIEGESTR.Columns.WS_GW_WAAGE] = Convert.ToDecimal(drWsImport[(int)WIEGESTR.Columns.WS_GW_BRUTTO]) + Convert.ToDecimal(drWsImport[(int)WIEGESTR.Columns.WS_GW_ABFALL]);
                    // Optional fields follow. An empty value leaves its column unset. Weight
                    // columns take the absolute value, while rates and factors keep their sign.
                    if (parts.GetValue(5) != null && !string.IsNullOrEmpty(parts.GetValue(5).ToString()))
                       drWsImport[(int)WIEGESTR.Columns.WS_FT_WERT] = Convert.ToDecimal(parts.GetValue(5), nfi);
                    if (parts.GetValue(6) != null && !string.IsNullOrEmpty(parts.GetValue(6).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_GW_FEUCHTE] = Math.Abs(Convert.ToDecimal(parts.GetValue(6), nfi));
                    if (parts.GetValue(9) != null && !string.IsNullOrEmpty(parts.GetValue(9).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_GW_NETTO] = Math.Abs(Convert.ToDecimal(parts.GetValue(9), nfi));
                    if (parts.GetValue(10) != null && !string.IsNullOrEmpty(parts.GetValue(10).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_HL_WERT] = Convert.ToDecimal(parts.GetValue(10), nfi);
                    if (parts.GetValue(11) != null && !string.IsNullOrEmpty(parts.GetValue(11).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_HL_AB] = Convert.ToDecimal(parts.GetValue(11), nfi);
                    if (parts.GetValue(12) != null && !string.IsNullOrEmpty(parts.GetValue(12).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_FT_TR_FAKTOR] = Convert.ToDecimal(parts.GetValue(12), nfi);
                    if (parts.GetValue(13) != null && !string.IsNullOrEmpty(parts.GetValue(13).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_FT_TR] = Convert.ToDecimal(parts.GetValue(13), nfi);
                    if (parts.GetValue(15) != null && !string.IsNullOrEmpty(parts.GetValue(15).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_GW_RETOUR] = Math.Abs(Convert.ToDecimal(parts.GetValue(15), nfi));
                    if (parts.GetValue(7) != null && !string.IsNullOrEmpty(parts.GetValue(7).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_AS_WERT] = Convert.ToDecimal(parts.GetValue(7), nfi);
                    if (parts.GetValue(8) != null && !string.IsNullOrEmpty(parts.GetValue(8).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_GW_BESATZ] = Math.Abs(Convert.ToDecimal(parts.GetValue(8), nfi));
                    // Field 30 is read here as a number into WS_FT_AB, and again further down as a
                    // moisture table name.
                    if (parts.GetValue(30) != null && !string.IsNullOrEmpty(parts.GetValue(30).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_FT_AB] = Convert.ToDecimal(parts.GetValue(30), nfi);
                    // Field 32 exists only in 33-field lines; the length check keeps shorter lines
                    // from throwing here.
                    if (parts.Length>32 && parts.GetValue(32) != null && !string.IsNullOrEmpty(parts.GetValue(32).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_LAGER] = Convert.ToDecimal(parts.GetValue(32), nfi);
                    drWsImport[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
                    // The transaction opens only after all field parsing, so a format error above
                    // fails the line before anything is written. It is committed at the end of the
                    // line and rolled back in the catch.
                    if (!bSimulate)
                    {
                        nWIEGESTR.BeginTransaction();
                    }
                    //Import zuordnen
                    DataTable dtKU = KUNDE.Search(this.dbInstance, parts.GetValue(0).ToString(), true);
                    // The customer is matched on KD_NR equal to field 0. If none matches, one is
                    // created with that number as both number and name and with creator "MAP". In
                    // simulation the row exists only in dtKU, and the summary reports it as an
                    // unknown number.
                    DataRow drKU = null;
                    if (dtKU.Rows.Count > 0)
                    {
                        foreach (DataRow drKUX in dtKU.Rows)
                        {
                            if (drKUX[(int)KUNDE.Columns.KD_NR].Equals(parts.GetValue(0).ToString()))
                            {
                                drKU = drKUX;
                                break;
                            }
                        }
                    }
                    if (drKU == null)
                    {
                        drKU = dtKU.NewRow();
                        drKU[(int)KUNDE.Columns.KD_NR] = parts.GetValue(0).ToString();
                        drKU[(int)KUNDE.Columns.KD_NAME] = parts.GetValue(0).ToString();
                        drKU[(int)KUNDE.Columns.KD_DELETED] = 0;
                        drKU[(int)KUNDE.Columns.KD_CREATOR] = "MAP";
                        dtKU.Rows.Add(drKU);
                        if (!bSimulate)
                        {
                            nKUNDE.Insert(drKU);
                        }
                        logmessage += "Neuer Kunde '" + parts.GetValue(0).ToString() + "' ";
                        counterNewKU++;
                    }
                    // KD_ID is read from the customer row only after any insert above, so the
                    // delivery references whatever ID that insert left in drKU.
                    drWsImport[(int)WIEGESTR.Columns.KD_ID] = drKU[(int)KUNDE.Columns.KD_ID];
                    //parts.GetValue(1)
                    DataTable dtAR = ARTIKEL.Search(this.dbInstance, parts.GetValue(1).ToString(), true);
                    // Articles follow the customer rule, matched on ART_NR equal to field 1 and
                    // created with creator "MAP" when missing.
                    DataRow drAR = null;
                    if (dtAR.Rows.Count > 0)
                    {
                        foreach (DataRow drARX in dtAR.Rows)
                        {
                            if (drARX[(int)ARTIKEL.Columns.ART_NR].Equals(parts.GetValue(1).ToString()))
                            {
                                drAR = drARX;
                                break;
                            }
                        }
                    }
                    if (drAR == null)
                    {
                        drAR = dtAR.NewRow();
                        drAR[(int)ARTIKEL.Columns.ART_NR] = parts.GetValue(1).ToString();
                        drAR[(int)ARTIKEL.Columns.ART_NAME] = parts.GetValue(1).ToString();
                        drAR[(int)ARTIKEL.Columns.ART_DELETED] = 0;
                        drAR[(int)ARTIKEL.Columns.ART_CREATOR] = "MAP";
                        CFG cfg = new CFG(this.dbInstance);
                        var defArtAbrMenge = cfg.ART_ABRMENGE;
                        // CFG is read anew for each created article. ART_ME takes ART_ABRMENGE
                        // only when that value is neither null nor DBNull.
                        if (defArtAbrMenge != null && defArtAbrMenge!=System.DBNull.Value)
                        {
                            drAR[(int)ARTIKEL.Columns.ART_ME] = defArtAbrMenge;
                        }
                        dtAR.Rows.Add(drAR);
                        if (!bSimulate)
                        {
                            nARTIKEL.Insert(drAR);
                        }
                        logmessage += "Neuer Artikel '" + parts.GetValue(1).ToString() + "' ";
                        counterNewAR++;
                    }
                    // The delivery inherits the article's AS, FT and HL table IDs. The FT ID may
                    // be replaced below when field 30 names a moisture table.
                    drWsImport[(int)WIEGESTR.Columns.ART_ID] = drAR[(int)ARTIKEL.Columns.ART_ID];
                    drWsImport[(int)WIEGESTR.Columns.WS_AS_ID] = drAR[(int)ARTIKEL.Columns.AS_TAB_ID];
                    drWsImport[(int)WIEGESTR.Columns.WS_FT_ID] = drAR[(int)ARTIKEL.Columns.FT_TAB_ID];
                    drWsImport[(int)WIEGESTR.Columns.WS_HL_ID] = drAR[(int)ARTIKEL.Columns.HL_TAB_ID];
                    // Field 29 is stored as the remark in WS_TXT_1, only when it is non-empty.
                    if (!string.IsNullOrEmpty(parts.GetValue(29).ToString()))
                        drWsImport[(int)WIEGESTR.Columns.WS_TXT_1] = parts.GetValue(29).ToString();
                    //parts.GetValue(30) 
                    DataRow drFTImport = null;
                    // The loop has no break, so if several cached tables share the name, the last
                    // one wins.
                    if (dtFT.Rows.Count > 0)
                    {
                        foreach (DataRow drFTX in dtFT.Rows)
                        {
                            if (drFTX[(int)FT_TAB.Columns.FT_TAB_NAME].Equals(parts.GetValue(30).ToString()))
                            {
                                drFTImport = drFTX;
                            }
                        }
                    }
                    // "0" or a blank value means no table. Any other unknown name creates a
                    // moisture table row, which is added to dtFT so later lines reuse it.
                    if (parts.GetValue(30).ToString()!="0" && !string.IsNullOrEmpty(parts.GetValue(30).ToString().Trim()) && drFTImport == null)
                    {
                        drFTImport = dtFT.NewRow();
                        drFTImport[(int)FT_TAB.Columns.FT_TAB_DELETED] = 0;
                        drFTImport[(int)FT_TAB.Columns.FT_TAB_NAME] =  parts.GetValue(30).ToString();
                        dtFT.Rows.Add(drFTImport);
                        if (!bSimulate)
                        {
                            nFT_TAB.Insert(drFTImport);
                        }
                        logmessage += "Neue Feuchtigkeitstabelle '" + parts.GetValue(30).ToString() + "' ";
                    }
                    // A matched or created moisture table overrides the FT ID taken from the
                    // article.
                    if (drFTImport != null)
                        drWsImport[(int)WIEGESTR.Columns.WS_FT_ID] =  drFTImport[(int)FT_TAB.Columns.FT_TAB_ID]; 
                    // The delivery is inserted before its quality, charge and ZAP rows, because
                    // all of them read WS_ID from drWsImport.
                    dtWieg.Rows.Add(drWsImport);
                    if (!bSimulate)
                    {
                        nWIEGESTR.Insert(drWsImport);
                    }
                    sb.Append("IMPORTIERT. ");
                    //Qualitäten
                    DataRow drQT1Import = null;
                    // Fields 20, 22 and 24 name up to three quality tables, with their values in
                    // 21, 23 and 25. One pass over the cached tables fills all three slots, so two
                    // slots that name the same existing table both point at that one row.
                    DataRow drQT2Import = null;
                    DataRow drQT3Import = null;
                    if (dtQT.Rows.Count > 0)
                    {
                        foreach (DataRow drQTX in dtQT.Rows)
                        {
                            if (drQTX[(int)QT_TAB.Columns.QT_TAB_NAME].Equals(parts.GetValue(20).ToString()))
                            { drQT1Import = drQTX; }
                            if (drQTX[(int)QT_TAB.Columns.QT_TAB_NAME].Equals(parts.GetValue(22).ToString()))
                            { drQT2Import = drQTX; }
                            if (drQTX[(int)QT_TAB.Columns.QT_TAB_NAME].Equals(parts.GetValue(24).ToString()))
                            { drQT3Import = drQTX; }
                        }
                    }
                    // Same rule as for moisture tables: "0" or blank means no quality, and any
                    // other unknown name creates a table that is added to dtQT.
                    if (parts.GetValue(20).ToString() != "0" && !string.IsNullOrEmpty(parts.GetValue(20).ToString().Trim()) && drQT1Import == null)
                    {
                        drQT1Import = dtQT.NewRow();
                        drQT1Import[(int)QT_TAB.Columns.QT_TAB_DELETED] = 0;
                        drQT1Import[(int)QT_TAB.Columns.QT_TAB_NAME] = parts.GetValue(20).ToString();
                        dtQT.Rows.Add(drQT1Import);
                        if (!bSimulate)
                        {
                            nQT_TAB.Insert(drQT1Import);
                        }
                        logmessage += "Neue Qualitätstabelle '" + parts.GetValue(20).ToString() + "' ";
                    }
                    if (parts.GetValue(22).ToString() != "0" && !string.IsNullOrEmpty(parts.GetValue(22).ToString().Trim()) && drQT2Import == null)
                    {
                        drQT2Import = dtQT.NewRow();
                        drQT2Import[(int)QT_TAB.Columns.QT_TAB_DELETED] = 0;
                        drQT2Import[(int)QT_TAB.Columns.QT_TAB_NAME] = parts.GetValue(22).ToString();
                        dtQT.Rows.Add(drQT2Import);
                        if (!bSimulate)
                        {
                            nQT_TAB.Insert(drQT2Import);
                        }
                        logmessage += "Neue Qualitätstabelle '" + parts.GetValue(22).ToString() + "' ";
                    }
                    if (parts.GetValue(24).ToString() != "0" && !string.IsNullOrEmpty(parts.GetValue(24).ToString().Trim()) && drQT3Import == null)
                    {
                        drQT3Import = dtQT.NewRow();
                        drQT3Import[(int)QT_TAB.Columns.QT_TAB_DELETED] = 0;
                        drQT3Import[(int)QT_TAB.Columns.QT_TAB_NAME] = parts.GetValue(24).ToString();
                        dtQT.Rows.Add(drQT3Import);
                        if (!bSimulate)
                        {
                            nQT_TAB.Insert(drQT3Import);
                        }
                        logmessage += "Neue Qualitätstabelle '" + parts.GetValue(24).ToString() + "' ";
                    }
                    // Supplies NewRow for this delivery's quality link rows.
                    DataTable dtWSQ = WIEGESTR_QT.Select(dbInstance, drWsImport[(int)WIEGESTR.Columns.WS_ID]);
                    // One link row is made per found or created quality table. QT_WERT is set only
                    // when its value field is non-empty.
                    if (drQT1Import != null)
                    {
                        DataRow drWSQ1 = dtWSQ.NewRow();
                        drWSQ1[(int)WIEGESTR_QT.Columns.WS_ID] = drWsImport[(int)WIEGESTR.Columns.WS_ID];
                        drWSQ1[(int)WIEGESTR_QT.Columns.QT_ID] = drQT1Import[(int)QT_TAB.Columns.QT_TAB_ID];
                        if (parts.GetValue(21) != null && !string.IsNullOrEmpty(parts.GetValue(21).ToString()))
                            drWSQ1[(int)WIEGESTR_QT.Columns.QT_WERT] = Convert.ToDecimal(parts.GetValue(21), nfi);
                        dtWSQ.Rows.Add(drWSQ1);
                        if (!bSimulate)
                        {
                            nWIEGESTR_QT.Insert(drWSQ1);
                        }
                    }
                    if (drQT2Import != null)
                    {
                        DataRow drWSQ2 = dtWSQ.NewRow();
                        drWSQ2[(int)WIEGESTR_QT.Columns.WS_ID] = drWsImport[(int)WIEGESTR.Columns.WS_ID];
                        drWSQ2[(int)WIEGESTR_QT.Columns.QT_ID] = drQT2Import[(int)QT_TAB.Columns.QT_TAB_ID];
                        if (parts.GetValue(23) != null && !string.IsNullOrEmpty(parts.GetValue(23).ToString()))
                            drWSQ2[(int)WIEGESTR_QT.Columns.QT_WERT] = Convert.ToDecimal(parts.GetValue(23), nfi);
                        dtWSQ.Rows.Add(drWSQ2);
                        if (!bSimulate)
                        {
                            nWIEGESTR_QT.Insert(drWSQ2);
                        }
                    }
                    if (drQT3Import != null)
                    {
                        DataRow drWSQ3 = dtWSQ.NewRow();
                        drWSQ3[(int)WIEGESTR_QT.Columns.WS_ID] = drWsImport[(int)WIEGESTR.Columns.WS_ID];
                        drWSQ3[(int)WIEGESTR_QT.Columns.QT_ID] = drQT3Import[(int)QT_TAB.Columns.QT_TAB_ID];
                        if (parts.GetValue(25) != null && !string.IsNullOrEmpty(parts.GetValue(25).ToString()))
                            drWSQ3[(int)WIEGESTR_QT.Columns.QT_WERT] = Convert.ToDecimal(parts.GetValue(25), nfi);
                        dtWSQ.Rows.Add(drWSQ3);
                        if (!bSimulate)
                        {
                            nWIEGESTR_QT.Insert(drWSQ3);
                        }
                    }
                    
                    // A silo name in field 19 books the delivery's net weight into a charge of
                    // that silo. Without a silo, no charge position is written.
                    if (parts.GetValue(19) != null && !string.IsNullOrEmpty(parts.GetValue(19).ToString()))
                    {
                        //CHARGE_POS
                        DataTable dtSILO = SILO.Search(this.dbInstance, parts.GetValue(19).ToString(), true);
                        // The silo is matched on SILO_NAME equal to field 19, or created and
                        // logged when missing.
                        DataRow drSILO = null;
                        if (dtSILO.Rows.Count > 0)
                        {
                            foreach (DataRow drSILOX in dtSILO.Rows)
                            {
                                if (drSILOX[(int)SILO.Columns.SILO_NAME].Equals(parts.GetValue(19).ToString()))
                                {
                                    drSILO = drSILOX;
                                    break;
                                }
                            }                            
                        }
                        if (drSILO == null)
                        {
                            drSILO = dtSILO.NewRow();
                            drSILO[(int)SILO.Columns.SILO_NAME] = parts.GetValue(19).ToString();
                            drSILO[(int)SILO.Columns.SILO_DELETED] = 0;
                            dtSILO.Rows.Add(drSILO);
                            if (!bSimulate)
                            {
                                nSILO.Insert(drSILO);
                            }
                            logmessage += "Neue Silozelle '" + parts.GetValue(19).ToString() + "' ";
                        }

                        // Supplies NewRow for the single charge position of this delivery.
                        DataTable dtWSCHARGE = CHARGE_POS.Select(this.dbInstance, -1, null);

                        DataRow drWSCHARGE = dtWSCHARGE.NewRow();
                        // Looks for the silo's open charges, those with no CHARGE_ENDE. If any
                        // exist, the CHARGE_ID in column 0 of the first returned row is used.
                        nSILO.Query.SetParam("SILO_ID", drSILO[(int)SILO.Columns.SILO_ID]);
                        nSILO.Query.ExecuteCommand("SELECT CHARGE_ID, CHARGE_NR, CHARGE_BEGIN FROM MAP_CHARGE WHERE SILO_ID = :SILO_ID AND CHARGE_ENDE IS NULL", SQLQueryType.SQLSelect);
                        if (nSILO.Query.GetRowCount() > 0)
                            drWSCHARGE[(int)CHARGE_POS.Columns.CHARGE_ID] = nSILO.Query[0, 0];
                        else
                        {
                            //Charge einbuchen
                            DataTable dtCHARGE = CHARGE.Select(this.dbInstance, false, -1);
                            // With no open charge, a new charge is created for the silo. It begins
                            // on the first day of the delivery's year, whatever month the delivery
                            // falls in.
                            DataRow drAddCharge = dtCHARGE.NewRow();
                            // The same string already passed ParseExact with this format above, so
                            // parsing it again here cannot fail.
                            DateTime dtChargeDate = DateTime.ParseExact(parts.GetValue(3).ToString(), "yyyyMMdd", null);
                            int yearOfImport = dtChargeDate.Year;
                            drAddCharge[(int)CHARGE.Columns.SILO_ID] = drSILO[(int)SILO.Columns.SILO_ID];
                            drAddCharge[(int)CHARGE.Columns.SILO_NAME] = drSILO[(int)SILO.Columns.SILO_NAME];
                            drAddCharge[(int)CHARGE.Columns.CHARGE_BEGIN] = new DateTime(yearOfImport, 1, 1);
                            string chargeNo = string.Empty;
                            if (!bSimulate)
                            {
                                // NextNr also advances the batch counter.
                                chargeNo = CHARGE.NextNr(this.dbInstance, (DateTime)drAddCharge[(int)CHARGE.Columns.CHARGE_BEGIN]);
                            }
                            // A number that starts with "__" gets "CH" in place of those two
                            // characters, so "__0042" becomes "CH0042". In simulation no number is
                            // drawn and the charge number stays empty.
                            if (chargeNo.StartsWith("__"))
                            {
                                chargeNo = "CH" + chargeNo.Substring(2);
                            }
                            drAddCharge[(int)CHARGE.Columns.CHARGE_NR] = chargeNo;
                            dtCHARGE.Rows.Add(drAddCharge);
                            if (!bSimulate)
                            {
                                nCHARGE.Insert(drAddCharge);
                            }
                            // The position references the new charge's ID as it stands after the
                            // insert.
                            drWSCHARGE[(int)CHARGE_POS.Columns.CHARGE_ID] = drAddCharge[(int)CHARGE.Columns.CHARGE_ID];
                            logmessage += "Neue Charge " + chargeNo + " für Silozelle '" + parts.GetValue(19).ToString() + "' ";
                        }
                        // The charge position records the delivery date, the net weight as
                        // quantity, and the delivery's WS_ID and WS_NR. Field 31 adds a text only
                        // in lines with more than 31 fields.
                        drWSCHARGE[(int)CHARGE_POS.Columns.CHARGE_POS_DATUM] = drWsImport[(int)WIEGESTR.Columns.WS_DATUM];
                        drWSCHARGE[(int)CHARGE_POS.Columns.CHARGE_POS_MENGE] = drWsImport[(int)WIEGESTR.Columns.WS_GW_NETTO];
                        drWSCHARGE[(int)CHARGE_POS.Columns.HKFT_WS_ID] = drWsImport[(int)WIEGESTR.Columns.WS_ID];
                        drWSCHARGE[(int)CHARGE_POS.Columns.HKFT_WS_NR] = drWsImport[(int)WIEGESTR.Columns.WS_NR];
                        if (parts.Length > 31 && parts.GetValue(31) != null && !string.IsNullOrEmpty(parts.GetValue(31).ToString()))
                            drWSCHARGE[(int)CHARGE_POS.Columns.CHARGE_POS_TEXT] = parts.GetValue(31).ToString();
                        dtWSCHARGE.Rows.Add(drWSCHARGE);
                        if (!bSimulate)
                        {
                            nCHARGE_POS.Insert(drWSCHARGE);
                        }
                    }

                    //Zapatoye
                    DataTable dtWSZAP = WIEGESTR_ZAP.Select(this.dbInstance, -1);
                    // Every ZAP row assigned to the article is copied to the delivery in ZAP_ID
                    // order. Only the first two can be active: row 0 takes its ZAP_AB when field
                    // 26 is "1", and row 1 when field 27 is "1"; all others get 0. For example,
                    // fields "1" and "0" with three assigned ZAPs give the first ZAP's ZAP_AB,
                    // then 0, then 0.
                    nWIEGESTR.Query.SetParam("ART_ID", drWsImport[(int)WIEGESTR.Columns.ART_ID]);
                    nWIEGESTR.Query.ExecuteCommand("SELECT MAP_ART_ZAP.ZAP_ID, MAP_ZAP.ZAP_AB FROM MAP_ART_ZAP INNER JOIN MAP_ZAP ON MAP_ART_ZAP.ZAP_ID = MAP_ZAP.ZAP_ID WHERE ART_ID = :ART_ID ORDER BY ZAP_ID", SQLQueryType.SQLSelect);
                    for (int i = 0; i < nWIEGESTR.Query.GetRowCount(); i++)
                    {
                        DataRow drWSZape = dtWSZAP.NewRow();
                        drWSZape[(int)WIEGESTR_ZAP.Columns.WS_ID] = drWsImport[(int)WIEGESTR.Columns.WS_ID];
                        drWSZape[(int)WIEGESTR_ZAP.Columns.ZAP_ID] = nWIEGESTR.Query[i, 0];
                        if ((i == 0 && parts.GetValue(26).ToString() == "1") || (i == 1 && parts.GetValue(27).ToString() == "1"))
                        {
                            drWSZape[(int)WIEGESTR_ZAP.Columns.ZAP_AB] = nWIEGESTR.Query[i, 1];
                        }
                        else
                            drWSZape[(int)WIEGESTR_ZAP.Columns.ZAP_AB] = 0;
                        dtWSZAP.Rows.Add(drWSZape);
                        if (!bSimulate)
                        {
                            nWIEGESTR_ZAP.Insert(drWSZape);
                        }
                    }

                    if (!bSimulate)
                    {
                        nWIEGESTR.CommitTransaction();
                    }
                    // Notes about created master data are appended to the line's protocol entry
                    // after "IMPORTIERT.".
                    if (!string.IsNullOrEmpty(logmessage))
                    {
                        sb.Append("Hinweise: " + logmessage);
                    }
                    counterOk++;
                }
                catch (Exception ex)
                {
                    // Any failure in the line counts it as an error, calls RollbackTransaction and
                    // adds the exception message to both the summary and the protocol. The loop
                    // then continues with the next line.
                    counterError++;
                    nWIEGESTR.RollbackTransaction();
                    if (errorMsg.Length > 0) errorMsg += Environment.NewLine;
                    errorMsg += "Zeile " + counterInput.ToString() + ": " + ex.Message;
                    sb.Append("FEHLER. " + ex.Message);
                }
            }
            frmProg.Finish();
            // Processes pending window messages after the progress form closes and before the
            // modal summary appears.
            Application.DoEvents();
            
            StringBuilder msg = new StringBuilder();
            msg.AppendLine(counterInput.ToString() + " Zeilen gelesen");
            msg.AppendLine(" - " + counterOk.ToString() + " Lieferungen importiert.");
            msg.AppendLine(" - " + counterIgnored.ToString() + " bereits existierende Lieferungen übergangen.");
            msg.AppendLine(" - " + counterError.ToString() + " Lieferungen wegen Fehler nicht importiert.");
            // In simulation nothing was created, so the new-customer and new-article counts are
            // reported as unknown numbers instead.
            if (counterNewKU > 0)
                msg.AppendLine(" - " + counterNewKU.ToString() + (bSimulate ? " Lieferungen mit unbekannter/neuer Kundennummer." : " Neue Kundennummern angelegt."));
            if (counterNewAR > 0)
                msg.AppendLine(" - " + counterNewAR.ToString() + (bSimulate ? " Lieferungen mit unbekannter/neuer Artikelnummer." : " Neue Artikelnummern angelegt."));
            msg.AppendLine(errorMsg);
            if (bSimulate)
            {
                msg.AppendLine("Der Import wurde nur SIMULIERT. Keine Änderungen vorgenommen.");
            }
            msg.AppendLine("Wollen Sie ein Importprotokoll mit Detailinformationen speichern und anzeigen?");
            // Yes asks for a protocol file, writes sb into it and opens it with the shell's open
            // verb, which starts the program associated with its extension.
            if (MessageBox.Show(msg.ToString(), "Import", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                string protokollFile = this.SelectProtokollFile(filename);
                if (!string.IsNullOrEmpty(protokollFile))
                {
                    System.IO.File.WriteAllText(protokollFile, sb.ToString());
                    Process p = new Process();
                    p.StartInfo.FileName = protokollFile;
                    p.StartInfo.Verb = "open";
                    p.Start();
                }
            }

            // Returns true even when lines failed; the counts appear only in the dialog.
            return true;
        }

        /// <summary>
        /// Writes the given deliveries, one line each, in the layout Import_WIEGESTR reads, to a
        /// file proposed under today's name in the chosen code page. Customer, article and moisture
        /// table IDs are turned into their numbers or names by lookups. Silo, charge text,
        /// qualities and ZAP flags come from extra queries for each row.
        /// </summary>
        public bool Export_WIEGESTR(DataRow[] drArray, int codepage)
        {
            string filename = this.SelectExportFile("Lieferungen_" + DateTime.Today.ToString("yyyyMMdd"));
            if (filename == string.Empty) return false;

            // One query object serves the silo lookups for all rows; each row sets WS_ID before
            // executing.
            ISQLQuery nSILO = this.dbInstance.CreateQuery();
            // append false, so an existing file is overwritten in the given code page.
            StreamWriter fs = new System.IO.StreamWriter(filename, false, System.Text.Encoding.GetEncoding(codepage));
            foreach (DataRow drWS in drArray)
            {
                // Positions never assigned stay null, and writing a null string writes nothing, so
                // they come out as empty fields. WS_GW_BRUTTO, WS_GW_FEUCHTE, WS_GW_BESATZ,
                // WS_GW_NETTO, WS_GW_RETOUR and WS_GW_ABFALL are multiplied by WS_EA, which
                // restores the sign the import moved there. So WS_EA -1 with WS_GW_NETTO 850
                // writes "-850".
                string[] values = new string[csvFieldCountMax];
                //KUNDE
                if (drWS[(int)WIEGESTR.Columns.KD_ID] != System.DBNull.Value)
                {
                    // Customer and article numbers are written only when exactly one row matches
                    // the ID; otherwise the field stays empty.
                    DataTable dt = KUNDE.Select(this.dbInstance, drWS[(int)WIEGESTR.Columns.KD_ID]);
                    if (dt.Rows.Count == 1)
                        values[csvKUNDE] = dt.Rows[0][(int)KUNDE.Columns.KD_NR].ToString();
                }
                //ARTIKEL
                if (drWS[(int)WIEGESTR.Columns.ART_ID] != System.DBNull.Value)
                {
                    DataTable dt = ARTIKEL.Select(this.dbInstance, drWS[(int)WIEGESTR.Columns.ART_ID]);
                    if (dt.Rows.Count == 1)
                        values[csvSORTE] = dt.Rows[0][(int)ARTIKEL.Columns.ART_NR].ToString();
                }
                //WGNR
                if (drWS[(int)WIEGESTR.Columns.WS_NR] != System.DBNull.Value)
                    values[csvWGNR] = drWS[(int)WIEGESTR.Columns.WS_NR].ToString();
                //DATUM
                if (drWS[(int)WIEGESTR.Columns.WS_DATUM] != System.DBNull.Value)
                    values[csvDATUM] = string.Format("{0:yyyyMMdd}", drWS[(int)WIEGESTR.Columns.WS_DATUM]);
                //BRUTTO
                if (drWS[(int)WIEGESTR.Columns.WS_GW_BRUTTO] != System.DBNull.Value)
                    values[csvBRUTTO] = (Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_EA]) * Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_GW_BRUTTO])).ToString(nfi);
                //F
                if (drWS[(int)WIEGESTR.Columns.WS_FT_WERT] != System.DBNull.Value)
                    values[csvF] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_FT_WERT]).ToString(nfi);
                //FKG
                if (drWS[(int)WIEGESTR.Columns.WS_GW_FEUCHTE] != System.DBNull.Value)
                    values[csvFKG] = (Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_EA]) * Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_GW_FEUCHTE])).ToString(nfi);
                //B
                if (drWS[(int)WIEGESTR.Columns.WS_AS_WERT] != System.DBNull.Value)
                    values[csvB] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_AS_WERT]).ToString(nfi);
                //BKG
                if (drWS[(int)WIEGESTR.Columns.WS_GW_BESATZ] != System.DBNull.Value)
                    values[csvBKG] = (Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_EA]) * Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_GW_BESATZ])).ToString(nfi);
                //NETTO
                if (drWS[(int)WIEGESTR.Columns.WS_GW_NETTO] != System.DBNull.Value)
                    values[csvNETTO] = (Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_EA]) * Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_GW_NETTO])).ToString(nfi);
                //HLG
                if (drWS[(int)WIEGESTR.Columns.WS_HL_WERT] != System.DBNull.Value)
                    values[csvHLG] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_HL_WERT]).ToString(nfi);
                //Zusätzliche HL
                if (drWS[(int)WIEGESTR.Columns.WS_HL_AB] != System.DBNull.Value)
                    values[csvHLGZU] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_HL_AB]).ToString(nfi);
                //TK FAKT
                if (drWS[(int)WIEGESTR.Columns.WS_FT_TR_FAKTOR] != System.DBNull.Value)
                    values[csvTKFAKT] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_FT_TR_FAKTOR]).ToString(nfi);
                //TK SATZ
                if (drWS[(int)WIEGESTR.Columns.WS_FT_TR] != System.DBNull.Value)
                    values[csvTKSATZ] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_FT_TR]).ToString(nfi);
                //R
                values[csv_] = "";
                //RETOURKG
                if (drWS[(int)WIEGESTR.Columns.WS_GW_RETOUR] != System.DBNull.Value)
                    values[csvRETOURKG] = (Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_EA]) * Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_GW_RETOUR])).ToString(nfi);
                //ASP.%
                values[csvASP] = "";
                //ASP.WERT
                values[csvASPWERT] = "";
                //ASP.ABF.
                if (drWS[(int)WIEGESTR.Columns.WS_GW_ABFALL] != System.DBNull.Value)
                    values[csvASPABF] = (Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_EA]) * Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_GW_ABFALL])).ToString(nfi);
                //FTABNR
                if (drWS[(int)WIEGESTR.Columns.WS_FT_AB] != System.DBNull.Value)
                    values[csvFAKTORTR] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_FT_AB]).ToString(nfi) ;
                //Lagerung für Artikel
                if (drWS[(int)WIEGESTR.Columns.WS_LAGER] != System.DBNull.Value)
                    values[csvLAGER] = Convert.ToDecimal(drWS[(int)WIEGESTR.Columns.WS_LAGER]).ToString(nfi);

                //concatinct ws_qt_*
                nSILO.SetParam("WS_ID", drWS[(int)WIEGESTR.Columns.WS_ID]);
                // Joins silo, charge and charge position to find the silo and charge text of this
                // delivery. The result counts only when exactly one position links to the
                // delivery; otherwise both fields are written empty.
                nSILO.ExecuteCommand("SELECT MAP_SILO.SILO_NAME, MAP_CHARGE_POS.CHARGE_POS_TEXT FROM MAP_SILO INNER JOIN MAP_CHARGE ON MAP_CHARGE.SILO_ID = MAP_SILO.SILO_ID INNER JOIN MAP_CHARGE_POS ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID WHERE MAP_CHARGE_POS.HKFT_WS_ID = :WS_ID", SQLQueryType.SQLSelect, false, false);
                if (nSILO.GetRowCount() == 1)
                {
                    values[csvSILO] = nSILO[0, 0].ToString();
                    if (nSILO[0, 1] != null && nSILO[0, 1] != DBNull.Value)
                    {
                        values[csvCHARGETXT] = nSILO[0, 1].ToString();
                    }
                    else
                    {
                        values[csvCHARGETXT] = "";
                    }
                }
                else
                {
                    values[csvSILO] = "";
                    values[csvCHARGETXT] = "";
                }
                values[csvQ1WERT] = "";
                values[csvQ2WERT] = "";
                values[csvQ3WERT] = "";
                // Fills the three quality slots in the order WIEGESTR_QT.Select returns the rows,
                // skipping links without QT_WERT; a fourth valued link ends the loop. For example,
                // links with value, no value, value fill Q1 and Q2 from the first and third link.
                int nQT = 1;
                DataTable dtWSQ = WIEGESTR_QT.Select(this.dbInstance, drWS[(int)WIEGESTR.Columns.WS_ID]);
                foreach (DataRow drWSQ in dtWSQ.Rows)
                {
                    if (drWSQ[(int)WIEGESTR_QT.Columns.QT_WERT] != System.DBNull.Value)
                    {
                        if (nQT > 3) break;
                        if (nQT == 1)
                        {
                            values[csvQ1TAB] = drWSQ[(int)WIEGESTR_QT.Columns.QT_NAME].ToString();
                            values[csvQ1WERT] = Convert.ToDecimal(drWSQ[(int)WIEGESTR_QT.Columns.QT_WERT]).ToString(nfi);
                        }
                        if (nQT == 2)
                        {
                            values[csvQ2TAB] = drWSQ[(int)WIEGESTR_QT.Columns.QT_NAME].ToString();
                            values[csvQ2WERT] = Convert.ToDecimal(drWSQ[(int)WIEGESTR_QT.Columns.QT_WERT]).ToString(nfi);
                        }
                        if (nQT == 3)
                        {
                            values[csvQ3TAB] = drWSQ[(int)WIEGESTR_QT.Columns.QT_NAME].ToString();
                            values[csvQ3WERT] = Convert.ToDecimal(drWSQ[(int)WIEGESTR_QT.Columns.QT_WERT]).ToString(nfi);
                        }
                        nQT++;
                    }
                }

                //concatinct ws_zap_*
                values[csvP1] = "";
                values[csvP2] = "";
                DataTable dtWSZAP = WIEGESTR_ZAP.Select(this.dbInstance, drWS[(int)WIEGESTR.Columns.WS_ID]);
                // Only the first two ZAP rows are exported, as "1" when ZAP_AB is set and non-zero
                // and "0" otherwise. On import, "1" takes the article's ZAP amount again, so only
                // the flag goes into the file.
                int nZP = 1;
                foreach(DataRow drWSZAP in dtWSZAP.Rows)
                {
                    if (nZP > 2) break;
                    bool hasZape = false;
                    if (drWSZAP[(int)WIEGESTR_ZAP.Columns.ZAP_AB] != System.DBNull.Value && Convert.ToDecimal(drWSZAP[(int)WIEGESTR_ZAP.Columns.ZAP_AB]) != 0)
                        hasZape=true;
                    if (nZP == 1) values[csvP1] = (hasZape?"1":"0");
                    if (nZP == 2) values[csvP2] = (hasZape?"1":"0"); 
                    nZP++;
                }
                //FTABNR
                values[csvFTABNR] = "";
                // Field 28 carries the moisture table's name, looked up from WS_FT_ID. It is blank
                // when the ID is null or does not match exactly one table.
                if (drWS[(int)WIEGESTR.Columns.WS_FT_ID] != System.DBNull.Value)
                {
                    DataTable dt = FT_TAB.Select(this.dbInstance, drWS[(int)WIEGESTR.Columns.WS_FT_ID]);
                    if (dt.Rows.Count == 1)
                        values[csvFTABNR] = dt.Rows[0][(int)FT_TAB.Columns.FT_TAB_NAME].ToString();
                }
                values[csvANMERKUNG] = "";
                if (drWS[(int)WIEGESTR.Columns.WS_TXT_1] != System.DBNull.Value)
                {
                    // Semicolons in the remark become commas, so the remark cannot split into
                    // extra fields when the file is imported again.
                    values[csvANMERKUNG] = drWS[(int)WIEGESTR.Columns.WS_TXT_1].ToString().Replace(';', ',');
                }

                //WRITE
                for (int j = 0; j < values.Length; j++)
                {
                    // Separators go only between fields, so each line has csvFieldCountMax - 1 =
                    // 32 semicolons and none at the end.
                    fs.Write(values[j]);
                    if (j < values.Length - 1)
                        fs.Write(";");
                }
                fs.WriteLine();
            }
            fs.Close();
             // Returns true once a file was chosen; rows with failed lookups still produce a line,
             // with blank fields.
             return true;
        }
    }
}
