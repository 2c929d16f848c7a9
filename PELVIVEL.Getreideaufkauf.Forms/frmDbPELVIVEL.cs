/*
 * Shows a dialog about the connected database and lets the user start a backup. It lists the
 * database name, the user, the version number from CheckVersion, server and file properties, the
 * workstations recorded under CLIENT_ keys in the configuration table, and the latest backup. The
 * constructor does all the loading once. It builds the in-memory client table and binds it to the
 * grid. Then, only when an Instance is given, it queries the database and fills the read-only
 * editors. LoadClientInformation and LoadBackupInformation each open their own query from
 * dbInstance, and the backup handler calls LoadBackupInformation again so the shown timestamp and
 * path follow each new backup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Base.Database;
using PELVIVEL.Tools.SQL;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmDbPELVIVEL : XtraForm
    {
        /// <summary>
        /// Connection the form reads from. When it is null the constructor skips every query and
        /// disables btnBackup, so the click handler, which dereferences it, cannot run.
        /// </summary>
        private Instance dbInstance = null;

        /// <summary>
        /// One row per workstation, keyed by CL_NAME. Filled by LoadClientInformation and shown in
        /// gridClients.
        /// </summary>
        private DataTable dtClientInfo;

        public frmDbPELVIVEL(Instance dbInstance)
        {
            InitializeComponent();

            this.dbInstance = dbInstance;

            dtClientInfo = new DataTable("CLIENT_INFO");
            dtClientInfo.Columns.Add("CL_NAME", typeof(string));
            dtClientInfo.Columns.Add("CL_VERSION", typeof(string));
            dtClientInfo.Columns.Add("CL_LOGON", typeof(DateTime));
            dtClientInfo.Columns.Add("CL_LOGOFF", typeof(DateTime));
            dtClientInfo.Columns.Add("CL_ON", typeof(bool));
            // The primary key on CL_NAME is what lets LoadClientInformation use Rows.Find to merge
            // the several config keys of one client into a single row.
            dtClientInfo.PrimaryKey = new DataColumn[1] { dtClientInfo.Columns[0] };

            gridClients.DataSource = dtClientInfo;

            // The indexes follow the order in which the columns were added above: 0 name, 1
            // version, 2 logon, 3 logoff (hidden), 4 connected flag.
            gridViewClients.Columns[0].Caption = "CLient";
            gridViewClients.Columns[1].Caption = "Version";
            gridViewClients.Columns[2].Caption = "letzte Anmeldung";
            gridViewClients.Columns[2].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            gridViewClients.Columns[3].Visible = false;
            gridViewClients.Columns[4].Caption = "Verbunden";
            
            InitGridView(gridViewClients);

            if (this.dbInstance == null)
            {
                edtDbName.Text = "nicht verbunden";
                edtUserName.Text = string.Empty;
                btnBackup.Enabled = false;
            }
            else
            {
                edtDbName.Text = this.dbInstance.Database;
                edtUserName.Text = this.dbInstance.User;

                // The returned integer is only shown. The constructor does not compare it or act
                // on it.
                int version = dbInstance.CheckVersion();
                edtPelvivelDbVer.Text = version.ToString();

                // Each properties object gets its own query from CreateQuery. The server object
                // goes straight into the PropertyGrid, while the database object is read only for
                // its two file paths.
                serverPropertyGrid.SelectedObject = new ServerProperties(dbInstance.CreateQuery());
                DatabaseProperties dbProp = new DatabaseProperties(dbInstance.CreateQuery());

                edtLocationMDF.EditValue = dbProp.FileMDF;
                edtLocationLDF.EditValue = dbProp.FileLDF;

                LoadClientInformation();
                LoadBackupInformation();
                btnBackup.Enabled = true;
            }
        }

        /// <summary>
        /// Applies a shared look and behaviour to a grid view. Rows are read-only and can be
        /// multi-selected by row. Filtering, grouping, the footer and the group panel are turned
        /// off, while sorting, column moving and resizing stay allowed. The focused and selected
        /// rows get the same vertical two-colour gradient with black text.
        /// </summary>
        public void InitGridView(GridView view)
        {
            view.ActiveFilterEnabled = false;

            view.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 252, 174);
            view.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(255, 203, 30);
            view.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            view.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.FocusedRow.Options.UseBackColor = true;
            view.Appearance.FocusedRow.Options.UseForeColor = true;
            view.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 252, 174);
            view.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(255, 203, 30);
            view.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            view.Appearance.SelectedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.SelectedRow.Options.UseBackColor = true;
            view.Appearance.SelectedRow.Options.UseForeColor = true;

            view.OptionsBehavior.AllowIncrementalSearch = true;
            view.OptionsBehavior.AutoPopulateColumns = false;
            view.OptionsBehavior.Editable = false;
            view.OptionsCustomization.AllowColumnMoving = true;
            view.OptionsCustomization.AllowColumnResizing = true;
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsCustomization.AllowGroup = false;
            view.OptionsCustomization.AllowRowSizing = false;
            view.OptionsCustomization.AllowSort = true;
            view.OptionsMenu.EnableColumnMenu = true;
            view.OptionsMenu.EnableFooterMenu = false;
            view.OptionsMenu.EnableGroupPanelMenu = false;
            view.OptionsNavigation.AutoFocusNewRow = false;
            view.OptionsNavigation.EnterMoveNextColumn = false;
            view.OptionsNavigation.UseTabKey = false;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            view.OptionsSelection.UseIndicatorForSelection = true;
            view.OptionsView.AllowCellMerge = false;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            view.OptionsView.ShowFooter = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowIndicator = true;
            view.OptionsHint.ShowCellHints = true;
            view.OptionsHint.ShowColumnHeaderHints = true;

            // When a saved layout is restored, these options keep new columns and drop ones no
            // longer present. Only column layout and data settings are stored, not appearance or
            // visual options.
            view.OptionsLayout.Columns.AddNewColumns = true;
            view.OptionsLayout.Columns.RemoveOldColumns = true;
            view.OptionsLayout.Columns.StoreAllOptions = false;
            view.OptionsLayout.Columns.StoreAppearance = false;
            view.OptionsLayout.Columns.StoreLayout = true;
            view.OptionsLayout.LayoutVersion = "1.0";
            view.OptionsLayout.StoreAllOptions = false;
            view.OptionsLayout.StoreAppearance = false;
            view.OptionsLayout.StoreDataSettings = true;
            view.OptionsLayout.StoreVisualOptions = false;
        }

        /// <summary>
        /// Cuts the 7-character "CLIENT_" prefix and the known suffix from a config key. For
        /// example, "CLIENT_PC01_LAST_LOGON" has length 22, so Substring(7, 22 - 7 - 11) gives
        /// "PC01". Keys matching no suffix return an empty string, which the caller skips.
        /// </summary>
        private string ExtractClientName(string cfg_key)
        {
            if (cfg_key.EndsWith("_LAST_LOGON"))
            {
                return cfg_key.Substring(7, cfg_key.Length - 7 - 11);
            }
            else
            if (cfg_key.EndsWith("_APP_VERSION"))
            {
                return cfg_key.Substring(7, cfg_key.Length - 7 - 12);
            }
            else
            if (cfg_key.EndsWith("LAST_LOGOFF"))
            {
                // The suffix test has no leading underscore, but 12 characters are removed, so the
                // underscore before LAST_LOGOFF is stripped as well. "CLIENT_PC01_LAST_LOGOFF"
                // gives "PC01".
                return cfg_key.Substring(7, cfg_key.Length - 7 - 12);
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds one grid row per client from the CLIENT_* rows in PELVIVEL_CFG. Each client can
        /// have up to three config keys: logon time, app version and logoff time.
        /// </summary>
        private void LoadClientInformation()
        {
            using (ISQLQuery q = dbInstance.CreateQuery())
            {
                // ORDER BY keeps all keys of one client together. Rows are merged by name anyway,
                // so the order only affects the order in which rows are inserted.
                q.ExecuteCommand("SELECT CFG_KEY, CFG_VAL FROM MAP_CFG WHERE CFG_KEY LIKE 'CLIENT_%' ORDER BY CFG_KEY");

                for (int i = 0; i < q.GetRowCount(); i++)
                {
                    string clientName = this.ExtractClientName(q[i, 0].ToString());

                    if (!string.IsNullOrEmpty(clientName))
                    {
                        //now that we have a client name, 
                        //lets see if we have him in the  table
                        DataRow row = dtClientInfo.Rows.Find(clientName);
                        if (row == null)
                        {
                            // A new row starts with only its name set. Values this loop never
                            // meets stay DBNull. AcceptChanges marks the row as unchanged in the
                            // DataTable.
                            row = dtClientInfo.NewRow();
                            row["CL_NAME"] = clientName;
                            dtClientInfo.Rows.Add(row);
                            row.AcceptChanges();
                        }

                        if (q[i, 0].ToString().EndsWith("_LAST_LOGON"))
                        {
                            // Logon and logoff values are stored as text in the exact pattern
                            // yyyy-MM-dd-HH-mm-ss. Any other text makes ParseExact throw, and that
                            // aborts the constructor.
                            row["CL_LOGON"] = DateTime.ParseExact(q[i, 1].ToString(), "yyyy-MM-dd-HH-mm-ss", null);
                        }

                        if (q[i, 0].ToString().EndsWith("_APP_VERSION"))
                        {
                            row["CL_VERSION"] = q[i, 1].ToString();
                        }

                        if (q[i, 0].ToString().EndsWith("LAST_LOGOFF"))
                        {
                            row["CL_LOGOFF"] = DateTime.ParseExact(q[i, 1].ToString(), "yyyy-MM-dd-HH-mm-ss", null); ;
                        }

                    }
                }

                //now read through the structure to update the ON information
                foreach (DataRow row in dtClientInfo.Rows)
                {
                    // Both times must exist to decide the flag. If either is missing, CL_ON stays
                    // DBNull and the grid shows no value.
                    if ((row["CL_LOGOFF"] != null) &&
                        (row["CL_LOGOFF"] != DBNull.Value) &&
                        (row["CL_LOGON"] != null) &&
                        (row["CL_LOGON"] != DBNull.Value))
                    {
                        DateTime LOGON = (DateTime)row["CL_LOGON"];
                        DateTime LOGOFF = (DateTime)row["CL_LOGOFF"];

                        // A client counts as connected when its last logon is later than its last
                        // logoff. Equal times give false.
                        row["CL_ON"] = LOGON > LOGOFF;
                    }

                }


            }
        }

        /// <summary>
        /// On SQL Server the latest backup is read from msdb's history. On other database types it
        /// is read from two values kept through CFG.
        /// </summary>
        private void LoadBackupInformation()
        {
            if (dbInstance.DbType == SQLDatabaseType.SqlServer)
            {
                using (ISQLQuery q = dbInstance.CreateQuery())
                {
                    // Type 'D' restricts the query to full database backups. TOP(1) with the
                    // descending finish date picks the newest one. Single quotes in the database
                    // name are doubled so the name stays one SQL literal.
                    q.ExecuteCommand(
                        "SELECT TOP(1) msdb.dbo.backupset.database_name, msdb.dbo.backupset.backup_finish_date, msdb.dbo.backupmediafamily.physical_device_name, msdb.dbo.backupset.name AS backupset_name " +
                        " FROM   msdb.dbo.backupmediafamily INNER JOIN msdb.dbo.backupset ON msdb.dbo.backupmediafamily.media_set_id = msdb.dbo.backupset.media_set_id " +
                        " WHERE " +
                        " msdb..backupset.type = 'D' " +
                        " AND msdb.dbo.backupset.database_name = '" + (dbInstance.Database ?? string.Empty).Replace("'", "''") + "' " +
                        " ORDER BY " +
                        " msdb.dbo.backupset.backup_finish_date DESC "
                        );

                    if (q.GetRowCount() == 0)
                    {
                        edtBackupTimestamp.Text = "noch nicht gesichert";
                        edtBackupFilename.Text = string.Empty;
                    }
                    else
                    {
                        // Column 1 is the finish time and column 2 is the device path, both shown
                        // as returned.
                        edtBackupTimestamp.Text = q[0, 1].ToString();
                        edtBackupFilename.Text = q[0, 2].ToString();
                    }
                }
            }
            else
            {
                CFG cfg = new CFG(dbInstance);

                object backupTime = cfg.SQLCE_BACKUPDATE;
                object backupPath = cfg.SQLCE_BACKUPATH;

                if ((backupTime != null) && (backupTime != DBNull.Value))
                {
                    edtBackupTimestamp.Text = backupTime.ToString();
                }
                else
                {
                    edtBackupTimestamp.Text = "noch nicht gesichert";
                }

                // With no stored path the filename editor keeps its previous text instead of being
                // cleared.
                if ((backupPath != null) && (backupPath != DBNull.Value))
                {
                    edtBackupFilename.Text = backupPath.ToString();
                }

            }
        }

        /// <summary>
        /// Starts a backup and then refreshes the backup display, either directly on SQL Server or
        /// through a dialog for other database types.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            if (dbInstance.DbType == SQLDatabaseType.SqlServer)
            {
                // The backup goes into the folder of the last known backup file, or else into the
                // folder of the data file. Both are paths as seen by the server.
                string backupPath = string.IsNullOrEmpty(edtBackupFilename.Text) ? System.IO.Path.GetDirectoryName(edtLocationMDF.Text) 
                                        : System.IO.Path.GetDirectoryName(edtBackupFilename.Text);
                // The name is the database name, a dash, the current time formatted
                // yyyy-MM-dd-HH-mm, and .bak. Two backups within the same minute therefore get the
                // same file name.
                string backupName = dbInstance.Database + "-" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm") + ".bak";

                // Doubling ']' keeps the name inside its brackets, and doubling single quotes
                // keeps the path inside its string literal.
                string sql = string.Format(
                    "BACKUP DATABASE [{0}] TO DISK='{1}'", (dbInstance.Database ?? string.Empty).Replace("]", "]]"), Path.Combine(backupPath, backupName).Replace("'", "''"));


                using (ISQLQuery q = dbInstance.CreateQuery())
                {
                    try
                    {
                        q.ExecuteNonQuery(sql);
                        MessageBox.Show(this, "Die Datenbank wurde gesichert auf den Serverpfad " + Environment.NewLine + Path.Combine(backupPath, backupName),
                            "Backup erstellt", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        // The refresh runs only after a successful backup. After a failure the old
                        // values stay and the error text is shown instead.
                        LoadBackupInformation(); //reload backup information to show user timestamp and path
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Fehler bei Sicherung der Datenbank auf den Serverpfad " 
                            + Environment.NewLine 
                            + Path.Combine(backupPath, backupName) 
                            + Environment.NewLine + Environment.NewLine + "Fehlertext:" + Environment.NewLine
                            + ex.Message, 
                            "Fehler", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            else
            {// SQLCE -> Ueber Dialogbefehl Lauffwerk und Pfad auswaehlen
                frmDbMapBackupCE frm = new frmDbMapBackupCE(dbInstance); //dialog anzeigen
                frm.ShowDialog();
                // The display is reloaded after the dialog closes, whatever the user did in it.
                LoadBackupInformation(); //reload backup information to show user timestamp and path
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer's component container when disposing explicitly, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
