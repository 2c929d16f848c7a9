/*
 * Shows a dashboard of open work in the grain-purchase database: unfinished weighings, incomplete
 * deliveries, unbilled deliveries, unposted bookings and proforma statements. It also shows how
 * old the last database backup and the last master-data sync are. The constructor reads the scale
 * settings into wg_nr and wg_kz, creates the shared query qry and calls RefreshData, which fills
 * every label from counting queries and enables only the buttons whose group has open work. The
 * buttons open edit forms or wizards. After an OK result they flag sibling MDI children for reload
 * through the static Invalidate helpers, then call RefreshData. The timer and the invalidateData
 * flag cause later reloads, which run at once only while this form is the active MDI child, and
 * otherwise when it is next activated.
 */
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Waage;
using PELVIVEL.Tools.SQL;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmAufgaben : XtraForm
    {
        /// <summary>
        /// Database handle passed to every query, table helper and dialog opened from this form.
        /// </summary>
        Instance dbInstance;
        /// <summary>
        /// Created once in the constructor and reused by every RefreshData call; Dispose releases
        /// it together with the form.
        /// </summary>
        ISQLQuery qry;
        /// <summary>
        /// Set through InvalidateData. While it is true, each activation of the form reloads the
        /// counts, and only a call of InvalidateData(false) clears it again.
        /// </summary>
        bool invalidateData = false;
	    /// <summary>
	    /// Scale filter for the open-weighing count in RefreshData; any value below zero, such as
	    /// the initial -1, adds no filter. It stays -1 unless the database flag and the local scale
	    /// name both enable it in the constructor.
	    /// </summary>
	    short wg_nr = -1;
	    /// <summary>
	    /// Display name of the selected scale, shown in brackets after its number; it stays empty
	    /// when the lookup returns null or DBNull.
	    /// </summary>
	    string wg_kz = string.Empty;

        /// <summary>
        /// InitializeComponent must run first because the ShowOnStart setter writes to the
        /// checkbox, and qry must exist before RefreshData runs its queries at the end.
        /// </summary>
        public frmAufgaben(Instance dbInstance, bool showOnStart)
        {
            ///////////////////////////////////////////
            InitializeComponent();
            ///////////////////////////////////////////
            this.dbInstance = dbInstance;
            this.ShowOnStart = showOnStart;
            ///////////////////////////////////////////
            timerUpdate.Interval = 150000; // 2 1/2 Minuten
            ///////////////////////////////////////////
	        qry = dbInstance.CreateQuery();
		        
	        // --> Waagen Aufgaben
	        CFG cfg = new CFG(dbInstance);
	        // The per-scale filter needs the configuration value to be exactly the string "1" and
	        // a non-empty scale name in the local Config; in every other case wg_nr stays -1 and
	        // all scales are counted.
	        if (cfg.WG_NR_ENABLED == "1")
	        {
		        Config config = new Config();
		        config.Read();
		        if (config.WaageName != string.Empty) 
                {
			        wg_nr = config.default_WG_NR;
			        // The name is looked up by the configured default scale number, and a null or
			        // DBNull result leaves wg_kz empty so no brackets are shown.
			        object o = cfg.WG_NAME_N_get(wg_nr);
			        if (o  != null && o != DBNull.Value  )
				        wg_kz = o.ToString();
		        }
	        }
	        ///////////////////////////////////////////	        
	        RefreshData();
            ///////////////////////////////////////////
        }

        /// <summary>
        /// A form that was flagged while in the background reloads when the user switches to it;
        /// the reload runs before the base class raises Activated.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (invalidateData == true)
                RefreshData();
            base.OnActivated(e);
        }

        /// <summary>
        /// The value lives only in the checkbox, so callers read whatever the user has currently
        /// ticked.
        /// </summary>
        public bool ShowOnStart
        {
            get { return chkShowOnStart.Checked; }
            set { chkShowOnStart.Checked = value; }
        }

        /// <summary>
        /// Sets the flag and reloads at once only when this form is its MDI parent's active child.
        /// A form without an MdiParent, or one in the background, just keeps the flag and reloads
        /// on its next activation.
        /// </summary>
        public void InvalidateData(bool invalidate)
        {
            invalidateData = invalidate;
            if (MdiParent != null && MdiParent.ActiveMdiChild == this)
                RefreshData();
        }

        public void InvalidateData()
        {
            InvalidateData(true);
        }

        /// <summary>
        /// Stops the timer at the start and starts it again at the end, so the interval always
        /// counts from the last completed reload. The four panel flags start false, are raised by
        /// the counting sections below and decide at the end which buttons are enabled.
        /// </summary>
        public void RefreshData()
        {
            //////////////
            timerUpdate.Stop();
            //////////////
            bool panelBuchung = false;
            bool panelWaage = false;
            bool panelWs = false;
            bool panelRg = false;
	        object obj = DBNull.Value;
            ////////////////////////////////////////////////////////
            lblAufgabenWiegestreifen.Text = string.Empty;
            // Counts weighings missing either of the two weights. With wg_nr 2 the text " AND
            // MAP_WAAGE.WG_NR = 2" is appended; with -1 nothing is appended.
            obj = qry.ExecuteScalar("SELECT COUNT(*) FROM MAP_WAAGE WHERE (WG_GW_1 IS NULL OR WG_GW_2 IS NULL) "
				+ (wg_nr >= 0 ? " AND MAP_WAAGE.WG_NR = " + wg_nr.ToString() : ""), false, false);
	        // Convert.ToDecimal accepts whichever numeric type the provider returns for COUNT(*).
	        // Example: wg_nr 2, wg_kz "Ost" and 3 open rows give "Waage Nr. 2 (Ost) - 3 Wiegungen
	        // noch nicht abgeschlossen".
	        if (obj != DBNull.Value && Convert.ToDecimal(obj) > 0)
            {
                panelWaage = true;
                if (wg_nr >= 0)
				    lblAufgabenWiegestreifen.Text += string.Format("Waage Nr. {0}{1} - "
                        , wg_nr
                        , (!string.IsNullOrEmpty(wg_kz) ? " (" + wg_kz + ")" : string.Empty));

				lblAufgabenWiegestreifen.Text += string.Format("{0} Wiegungen noch nicht abgeschlossen" 
                    , Convert.ToDecimal(obj));
            }
            // The text is still empty only when no open weighing was counted, so the placeholder
            // replaces it.
            if (string.IsNullOrEmpty(lblAufgabenWiegestreifen.Text) == true )
                lblAufgabenWiegestreifen.Text = "Keine offenen Aufgaben";
            
            //////////////////////////////////////////

	        lblAufgabenAbrechnung.Text = string.Empty;
            // The first result feeds the missing-weight message and the second the
            // missing-moisture message; either one with rows enables the delivery cleanup button.
            DataTable wsTab1 = WIEGESTR.SelectIncomplete(dbInstance, true, false);
            DataTable wsTab2 = WIEGESTR.SelectIncomplete(dbInstance, false, true);
            if (wsTab1.Rows.Count > 0)
            {
                lblAufgabenAbrechnung.Text += string.Format(
                    "{0} Lieferungen ohne Eingabe für Gewicht. "
                    , wsTab1.Rows.Count);
                panelWs = true;
            }
            if (wsTab2.Rows.Count > 0)
            {
                lblAufgabenAbrechnung.Text += string.Format(
                    "{0} Lieferungen ohne Eingabe für Feuchte. "
                    , wsTab2.Rows.Count);
                panelWs = true;
            }
            if (string.IsNullOrEmpty(lblAufgabenAbrechnung.Text) == true)
                lblAufgabenAbrechnung.Text = "Keine offenen Aufgaben";

            //////////////////////////////////////////
            
            lblAufgabenBuchung.Text = string.Empty;
	        // Counts deliveries with WS_EA = 1 whose customer, article and row are not blocked for
	        // billing and that are not on any non-cancelled statement carrying an invoice number.
	        // Rows that sit only on proforma statements (RG_NR null) or on cancelled ones are
	        // still counted. This count only adds text and raises no panel flag.
	        obj = qry.ExecuteScalar(
                "SELECT COUNT(*) " +
                "FROM MAP_WIEGESTR " +
                    "INNER JOIN MAP_KUNDE " +
                        "ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID " +
                    "INNER JOIN MAP_ARTIKEL " +
                        "ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                "WHERE " +
                    "MAP_WIEGESTR.WS_EA = 1 " +
                    "AND MAP_KUNDE.KD_ABR_SPERR = 0 " +
                    "AND MAP_ARTIKEL.ART_ABR_SPERR = 0 " +
			        "AND MAP_WIEGESTR.WS_ABR_SPERR = 0 " +
			        "AND NOT EXISTS( " +
                        "SELECT WS_ID " +
                        "FROM MAP_ABRECH " +
                            "INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID  " +
                        "WHERE " +
                            "MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID " +
					        "AND RG_STORNO_DT IS NULL " + 
					        "AND NOT( MAP_RECH.RG_NR IS NULL ) )"
			    , false, false);
            if (obj != DBNull.Value && Convert.ToDecimal(obj) > 0)
            {
                lblAufgabenBuchung.Text += string.Format("{0} Lieferungen wurden noch nicht abgerechnet."
                    , Convert.ToDecimal(obj));
            }
    		
	        // Bookings without a journal id have not been handed over; any such row enables the
	        // export button.
	        obj = qry.ExecuteScalar("SELECT COUNT(*) FROM MAP_BUCH WHERE JRN_ID IS NULL", false, false);
            if (obj != DBNull.Value && Convert.ToDecimal(obj) > 0 )
            {
                lblAufgabenBuchung.Text += string.Format("{0} Buchungssätze wurden noch nicht übergeben."
                    , Convert.ToDecimal(obj));
                panelBuchung = true;
            }

    	    // Statements without an invoice number are proforma; any such row enables the proforma
    	    // delete button.
    	    obj = qry.ExecuteScalar("SELECT COUNT(*) FROM MAP_RECH WHERE RG_NR IS NULL", false, false);
            if (obj != DBNull.Value && Convert.ToDecimal(obj) > 0)
            {
                lblAufgabenBuchung.Text += string.Format("{0} Proforma-Abrechnungen vorhanden."
                    , Convert.ToDecimal(obj));
                panelRg = true;
            }

            if (string.IsNullOrEmpty(lblAufgabenBuchung.Text) == true)
                lblAufgabenBuchung.Text = "Keine offenen Aufgaben";

	        // Datenbanksicherung
            lblHinweisBackup.Text = "letzte Datenbanksicherung: ";
	        // backupDate stays DateTime.MinValue unless a date is found; that value is what later
	        // produces the text "nie".
	        DateTime backupDate = DateTime.MinValue;
	        obj = DBNull.Value;
	        // SQL Server keeps its backup history in msdb; every other database type reads the
	        // SQLCE_BACKUPDATE configuration value instead.
	        if (qry.DatabaseType == SQLDatabaseType.SqlServer)
	        {
                try 
                {
                    // Takes the newest full-database backup (type 'D') for this database name,
                    // with single quotes doubled inside the literal. Any exception leaves DBNull,
                    // which shows "unbekannt" in red.
                    obj = qry.ExecuteScalar(
                        "SELECT TOP(1) msdb.dbo.backupset.backup_finish_date "
		                + " FROM   msdb.dbo.backupmediafamily "
                            + "INNER JOIN msdb.dbo.backupset ON msdb.dbo.backupmediafamily.media_set_id = msdb.dbo.backupset.media_set_id "
		                + " WHERE  msdb..backupset.type = 'D' "
		                + "AND msdb.dbo.backupset.database_name = '" + (dbInstance.Database ?? string.Empty).Replace("'", "''") + "' "
                        + "ORDER BY  msdb.dbo.backupset.backup_finish_date DESC "
                        , false, false);
                }
                catch (Exception)
                {
                    obj = DBNull.Value;
                }
	        }
	        else 
	        {
		        CFG cfg = new CFG(dbInstance);
		        object val = cfg.SQLCE_BACKUPDATE;
		        // The text must match one of the three formats under the invariant culture. A
		        // value that matches none leaves obj as DBNull and shows "unbekannt", while a
		        // missing value becomes DateTime.MinValue and shows "nie".
		        if (   val != null 
				    && val != DBNull.Value) 
                {
			        string s = val.ToString();
			        DateTime dt;
			        string[] formats = {  "yyyy-MM-dd-HH-mm"
						            , "yyyyMMdd-HHmm"
						            , "yyyyMMddHHmm" };
                    if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				        obj = dt; 
		        }
                else
                    obj = DateTime.MinValue;
	        }
	    
	        // Datum prüfen
	        if (obj != DBNull.Value) 
	        {
		        try 
		        {		
			        backupDate = Convert.ToDateTime(obj);
                    // Counts whole calendar days and ignores the time of day, so a backup made
                    // late yesterday gives 1 even if fewer than 24 hours have passed.
                    TimeSpan ts = DateTime.Today.Date - backupDate.Date;
                    if (ts.TotalDays == 0)
                    {
                        lblHinweisBackup.Text += string.Format("heute um {0:HH:mm}", backupDate);
                        lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                        picHinweisBackup.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                    }
                    if (ts.TotalDays == 1)
                    {
                        lblHinweisBackup.Text += string.Format("gestern um {0:HH:mm}", backupDate);
                        lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                        picHinweisBackup.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                    }
                    if (ts.TotalDays == 2)
                    {
                        lblHinweisBackup.Text += string.Format("vorgestern um {0:HH:mm}", backupDate);
                        lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                        picHinweisBackup.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                    }
                    // For three or more days, up to 7 stays green, 8 to 30 turns orange with a
                    // warning icon, and more than 30 turns red. Example: 10 days gives "vor 10
                    // Tagen" in orange, and DateTime.MinValue gives "nie" in red.
                    if (ts.TotalDays >= 3)
                    {
                        lblHinweisBackup.Text += backupDate == DateTime.MinValue ? "nie" : string.Format("vor {0} Tagen", ts.TotalDays);
                        if (ts.TotalDays <= 7)
                        {
                            lblHinweisBackup.Appearance.ForeColor =System.Drawing.Color.DarkGreen;
                            picHinweisBackup.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                        }
                        else if (ts.TotalDays <= 30)
                        {
                            lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
                            picHinweisBackup.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
                        }
                        else
                        {
                            picHinweisBackup.Image = System.Drawing.SystemIcons.Exclamation.ToBitmap();
                            lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                        }
                    }
		        }
		        catch 
		        {
                    // A value that cannot be converted to a date is shown as raw text without an
                    // icon.
                    lblHinweisBackup.Text += obj.ToString();
                    picHinweisBackup.Image = null;
		        }
	        }
	        else 
            {
                lblHinweisBackup.Text += "unbekannt";
                picHinweisBackup.Image = System.Drawing.SystemIcons.Exclamation.ToBitmap();
                lblHinweisBackup.Appearance.ForeColor = System.Drawing.Color.DarkRed;
	        }
	    
	        /////////////////////////// SC-Sync ///////////////////////////////
            obj = qry.ExecuteScalar("SELECT CFG_VAL FROM MAP_CFG WHERE CFG_KEY = 'SC_SYNCDATE'");
            // A missing or DBNull SC_SYNCDATE entry blanks both the sync label and its icon,
            // hiding the hint.
            if (obj != null && obj != DBNull.Value)
            {
                lblHinweisSyncSC.Text = "letzte Synchronisierung Stammdaten SC-Line: ";
                try
                {
                    DateTime ldt;
                    // Parses first with the current culture and then with the invariant culture;
                    // text that fails both is shown as is without an icon. The day ranges and
                    // colours match those of the backup hint.
                    if (DateTime.TryParse(obj.ToString(), out ldt) || DateTime.TryParse(obj.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out ldt))
                    {
                        TimeSpan ts = DateTime.Today.Date - ldt.Date;
                        if (ts.TotalDays == 0)
                            {
                                lblHinweisSyncSC.Text += string.Format("heute um {0:HH:mm}", ldt);
                                lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                                picHinweisSyncSC.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                            }
                        if (ts.TotalDays == 1)
                            {
                                lblHinweisSyncSC.Text += string.Format("gestern um {0:HH:mm}", ldt);
                                lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                                picHinweisSyncSC.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                            }
                        if (ts.TotalDays == 2)
                            {
                                lblHinweisSyncSC.Text += string.Format("vorgestern um {0:HH:mm}", ldt);
                                lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                                picHinweisSyncSC.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                            }
                        if (ts.TotalDays >= 3)
                            {
                                lblHinweisSyncSC.Text += string.Format("vor {0} Tagen", ts.TotalDays);
                                if (ts.TotalDays <= 7)
                                {
                                    lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
                                    picHinweisSyncSC.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                                }
                                else if (ts.TotalDays <= 30)
                                {
                                    lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
                                    picHinweisSyncSC.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
                                }
                                else
                                {
                                    picHinweisSyncSC.Image = System.Drawing.SystemIcons.Exclamation.ToBitmap();
                                    lblHinweisSyncSC.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                                }
                            }
                        }
                    else
                     {
                         lblHinweisSyncSC.Text += obj.ToString();
                         picHinweisSyncSC.Image = null;
                    }
            }
                catch
            {
                lblHinweisSyncSC.Text += obj.ToString();
                picHinweisSyncSC.Image = null;
            }
	        }
            else
             {
                 lblHinweisSyncSC.Text = string.Empty;
                picHinweisSyncSC.Image = null;
             }
	    
	    
	        /////////////////////////////////////
            lblLastUpdated.Text = string.Format("zuletzt aktualisiert um {0:HH:mm}", DateTime.Now);
            ////////////////////////////////////
            btnWsBereinigen.Enabled = panelWs;
            // The buttons follow the flags set above; btnWG1, btnWsNeu, btnNeuAbrechnung and
            // btnWGPrint are not touched here.
            btnNeuExportSCBuch.Enabled = panelBuchung;
            btnWG2.Enabled = panelWaage;
            btnWGDelete.Enabled = panelWaage;
            btnRGDelete.Enabled = panelRg;
            ////////////////////////////////////
            timerUpdate.Start();
            ////////////////////////////////////
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This form and the open delivery lists reload only when the wizard ends with OK.
        /// </summary>
        private void btnWsBereinigen_Click(object sender, EventArgs e)
        {
            ////////////////////////////////////////////////////////////////////
            frmWizardStreifenDelete frm = new frmWizardStreifenDelete(dbInstance);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                RefreshData();
                InvalidateWiegestreifen(MdiParent);
            }
            ////////////////////////////////////////////////////////////////////
        }

        /// <summary>
        /// Opens the statement form under the same MDI parent; no reload of this form follows here.
        /// </summary>
        private void btnNeuAbrechnung_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            frmAbrech.New(MdiParent, dbInstance);
            /////////////////////////////////////////
        }

        /// <summary>
        /// Starts the booking export wizard with DBNull.Value as its second argument; after OK, the
        /// booking lists and this form reload.
        /// </summary>
        private void btnNeuExportSCBuch_Click(object sender, EventArgs e)
        {
            //////////////////////////////////////////////////////////
            frmWizardExportSCBuch frm = 
                new frmWizardExportSCBuch(dbInstance, DBNull.Value);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                InvalidateBuch(MdiParent);
                RefreshData();
            }
            ////////////////////////////////////////////////////////////
        }

        private void btnRGDelete_Click(object sender, EventArgs e)
        {
            //////////////////////////////////////////////////////////
            if (MessageBox.Show( "Alle Proforma-Abrechnungen löschen?" 
                    , "Löschen" 
                    , MessageBoxButtons.YesNo 
                    , MessageBoxIcon.Question) == DialogResult.Yes )
            {
                // The three deletes run in one transaction, child rows first. Positions and
                // statement rows are found through a join to the MAP_RECH rows without RG_NR, so
                // those MAP_RECH rows must still exist when the first two statements run.
                ISQLQuery query = dbInstance.CreateQuery();
                query.BeginTransaction();
                query.ExecuteCommand("DELETE FROM MAP_ABRECH_POS WHERE MAP_ABRECH_POS.ABR_ID IN (SELECT MAP_ABRECH.ABR_ID FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE RG_NR IS NULL)", SQLQueryType.SQLUpdateData);
                query.ExecuteCommand("DELETE FROM MAP_ABRECH WHERE ABR_ID IN (SELECT MAP_ABRECH.ABR_ID FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE RG_NR IS NULL)", SQLQueryType.SQLUpdateData);
                query.ExecuteCommand("DELETE FROM MAP_RECH WHERE RG_NR IS NULL", SQLQueryType.SQLUpdateData);
                query.Commit();
                InvalidateAbrechnung(MdiParent);
                RefreshData();
            }
            //////////////////////////////////////////////////////////
        }

        /// <summary>
        /// Each static helper walks the children of the given MDI parent and flags every open form
        /// of one type for reload. mdiParent must not be null, because MdiChildren is read from it,
        /// and forms flagged in the background reload when they are next activated.
        /// </summary>
        public static void InvalidateAufgaben(Form mdiParent)
        {
            foreach (Form frm in mdiParent.MdiChildren)
            {
                frmAufgaben f = frm as frmAufgaben;
                if (f != null)
                    f.InvalidateData();
            }
        }

        public static void InvalidateWaage(Form mdiParent)
        {
            foreach (Form frm in mdiParent.MdiChildren)
            {
                frmWaage f = frm as frmWaage;
                if (f != null)
                    f.InvalidateData();
            }
        }

        public static void InvalidateWiegestreifen(Form mdiParent)
        {
            foreach (Form frm in mdiParent.MdiChildren)
            {
                frmStreifen f = frm as frmStreifen;
                if (f != null)
                    f.InvalidateData();
            }
        }

        public static void InvalidateChargen(Form mdiParent)
        {
            foreach (Form frm in mdiParent.MdiChildren)
            {
                frmChargen f = frm as frmChargen;
                if (f != null)
                    f.InvalidateData();
            }
        }

        public static void InvalidateAbrechnung(Form mdiParent)
        {
            foreach (Form frm in mdiParent.MdiChildren)
            {
                frmAbrech f = frm as frmAbrech;
                if (f != null)
                    f.InvalidateData();
            }
        }

        public static void InvalidateBuch(Form mdiParent)
        {
            foreach (Form frm in mdiParent.MdiChildren)
            {
                frmBuch f = frm as frmBuch;
                if (f != null)
                    f.InvalidateData();
            }
        }
        
        /// <summary>
        /// Adds an empty row to the table returned for id -1 and passes it to the edit dialog,
        /// which fills it in place; after OK, that row's columns decide what happens next.
        /// </summary>
        private void btnWG1_Click(object sender, EventArgs e)
        {
            DataTable waageTab = WAAGE.Select(dbInstance, -1, false, (int)-1);
            DataRow waageRec = waageTab.NewRow();
            waageTab.Rows.Add(waageRec);
            frmWaageEdit frm = new frmWaageEdit(dbInstance, waageRec);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Whether columns 16 and 21 are set decides both whether a delivery is created and
                // which reports are printed.
                bool wieStrNoteWaage = waageRec[16] != System.DBNull.Value;
			    bool wieStrNoteKunde = waageRec[21] != System.DBNull.Value;
			    Config config = new Config();
			    config.Read();
			    // ErfassungWS 1 creates a delivery when column 16 is set and 2 when column 21 is
			    // set; any other value creates none here.
			    if( (config.ErfassungWS == 1 && wieStrNoteWaage == true)
				        || (config.ErfassungWS == 2 && wieStrNoteKunde == true) ) 
                {
				    if (frmWaage.WiegestreifenNeu(MdiParent, dbInstance, waageRec))
                        InvalidateWiegestreifen(MdiParent);
			    }
                // Report1 prints when column 16 is set; Report and ReportE print when column 21 is
                // set, each only if its report name is configured.
                if (wieStrNoteWaage)
                {
                    if (!string.IsNullOrEmpty(config.Report1))
					    frmWaage.PrintAuto1(MdiParent, config, dbInstance
						    , waageRec[0].ToString(), waageRec[1].ToString());
                }

			    if (wieStrNoteKunde)
                {
                    if (!string.IsNullOrEmpty(config.Report))
					    frmWaage.PrintAuto(MdiParent, config, dbInstance
						    , waageRec[0].ToString(), waageRec[1].ToString());
                    if (!string.IsNullOrEmpty(config.ReportE))
                    {
                        string sa = config.DruckFallE;
		                char[] sep1 = {';', ','};
				        // DruckFallE is split at ';' and ','; ReportE prints only when one entry
				        // equals the text of column 1 exactly. Example: "12;15,20" with column 1
				        // "15" prints, but an entry " 15" with a leading space would not match.
				        ReadOnlyCollection<string> arr = new ReadOnlyCollection<string>(sa.Split(sep1));
				        if (arr.Contains(waageRec[1].ToString() ) )
						    frmWaage.PrintAutoE(MdiParent, config, dbInstance, waageRec[0].ToString());
                    }
			    }

                InvalidateWaage(MdiParent);
                RefreshData();
            }//  if (frm.ShowDialog() == DialogResult.OK)
            frm = null;
        }

        private void btnWG2_Click(object sender, EventArgs e)
        {
            DataRow waageRec = null;
            // If exactly one row is loaded it is edited directly. With none or several rows the
            // selection dialog opens, and cancelling it or choosing nothing ends the click.
            DataTable waageTab = WAAGE.Select(dbInstance, wg_nr, false);
            if(waageTab.Rows.Count == 1)
                waageRec = waageTab.Rows[0];

            if (waageRec == null)
            {
                frmWaageSelect frm2 = new frmWaageSelect(waageTab, new CFG(dbInstance));
                if (frm2.ShowDialog(this) == DialogResult.OK && frm2.CountSelectedRows > 0)
                    waageRec = frm2.GetSelectedDataRow(0);
            }
            ///////////////////////////////////////////////
            if (waageRec != null)
            {
                // Columns 16 and 21 are saved before editing so they can be compared with the
                // edited values afterwards.
                object kundenNrAlt = waageRec[16];
			    object altXgewichtAlt = waageRec[21];
                frmWaageEdit frm = new frmWaageEdit(dbInstance, waageRec);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bool druck = false;
			        // Printing follows when column 21 went from empty to set, or was set before
			        // and now column 16 or 21 differs. Example: 21 empty before and filled now
			        // prints; 21 and 16 both unchanged do not.
			        if(  (altXgewichtAlt ==DBNull.Value && waageRec[21] != System.DBNull.Value )
				        || ( altXgewichtAlt != System.DBNull.Value 
					        && (!kundenNrAlt.Equals(waageRec[16]) || !altXgewichtAlt.Equals(waageRec[21])) ) )
				        druck = true;
			
			        Config config = new Config();
			        config.Read();
                    if (druck == true)
                    {
                        // If column 36 is set, the existing delivery is updated; otherwise a new
                        // one is created only when ErfassungWS is above 0.
                        if (waageRec[36] != System.DBNull.Value)
                        {
					        if (frmWaage.WiegestreifenEdit(MdiParent, dbInstance,waageRec))
                                    InvalidateWiegestreifen(MdiParent);
                        }
					    else if (config.ErfassungWS > 0)
					    {
						    if (frmWaage.WiegestreifenNeu(MdiParent, dbInstance, waageRec))
							    InvalidateWiegestreifen(MdiParent);
					    }
					    if (!string.IsNullOrEmpty(config.Report))
					    {	
						    frmWaage.PrintAuto(MdiParent, config, dbInstance, waageRec[0].ToString(), waageRec[1].ToString());
					    }
                        if (!String.IsNullOrEmpty(config.ReportE))
                        {
				            string sa = config.DruckFallE;
				            char[] sep1 = {';', ','};
				            ReadOnlyCollection<string> arr = new ReadOnlyCollection<string>(sa.Split(sep1));
				            if (arr.Contains(waageRec[1].ToString() ) )
						        frmWaage.PrintAutoE(MdiParent, config, dbInstance, waageRec[0].ToString());
                        }
				    }//if( druck == true )
                    InvalidateWaage(this.MdiParent);
                    RefreshData();
                }//if (frm.ShowDialog() == DialogResult.OK)
                frm = null;
            }//if( rec != null )
        }

        private void btnWGDelete_Click(object sender, EventArgs e)
        {
            frmWizardWaageDelete frm = new frmWizardWaageDelete(dbInstance);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                InvalidateWaage(this.MdiParent);
		        // The wizard's selection page reports whether deliveries were deleted as well; in
		        // that case the delivery lists reload too.
		        if( frm.pageAuswahl.DeleteStreifen == true)
			        InvalidateWiegestreifen(this.MdiParent);

                RefreshData();
            }
        }
        
        private void btnWGPrint_Click(object sender, EventArgs e)
        {
            frmWaageNachdruck f = new frmWaageNachdruck(dbInstance);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
        		// Looks up the weighing by the number entered in the dialog; an empty or null
        		// result shows a message and stops.
        		DataTable tab = WAAGE.Select(dbInstance, -1, true, f.Id);
                if (tab == null || tab.Rows.Count == 0)
        		{
        			MessageBox.Show(this, "Keine Daten zum Waagzettel Nummer " + f.Id.ToString() + " gefunden.",
        					"Nachdruck", 
        					MessageBoxButtons.OK,
        					MessageBoxIcon.Information);
        			return;
        		}
        		String kdNr = tab.Rows[0][1].ToString();
        		Config config = new Config();
        		config.Read();
        		if (!String.IsNullOrEmpty(config.Report))
        		{
        		    // The copy count from the dialog is written only into this freshly read Config
        		    // object, which is then passed to PrintAuto together with column 1 of the
        		    // found row.
        		    config.DruckAnzahl = f.Anzahl;
        			frmWaage.PrintAuto(MdiParent, config, dbInstance, f.Id.ToString(), kdNr);
        		}
            }
        }

        private void btnWsNeu_Click(object sender, EventArgs e)
        {
            DataTable tab = WIEGESTR.Select(dbInstance, true, (int)-1);
            DataRow newRec = tab.NewRow();
            tab.Rows.Add(newRec);
            // The edit dialog opens only if PrepareNewRecord returns true; otherwise the click
            // ends without showing anything.
            if (frmStreifen.PrepareNewRecord(dbInstance, newRec))
            {
                frmStreifenEdit frm = new frmStreifenEdit(dbInstance, newRec);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InvalidateWiegestreifen(this.MdiParent);
                    RefreshData();
                }
            }
        }

        private void chkShowOnStart_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each tick only flags the form. It reloads at once when this form is the active child,
        /// and otherwise on its next activation.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            InvalidateData();
        }
    }
}
