/*
 * Hands bookings to accounting as two files and records the handover in a journal. The wizard
 * keeps the Instance and the journal id. Its single page loads the bookings for that id each time
 * it is shown, lists them with the target folders, and on Finish passes the same table to Export.
 * Export reads formats and folders from CFG and, for a new handover, inserts the journal row first
 * so its id can go into the file names. It then writes each booking to both files, assigns every
 * booking to the journal and stores the two file paths in the journal row.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Hands the bookings over to accounting: with no journal, every booking not yet in a journal
	/// is written to the goods file (SC-Line) and the accounting file (SC-Line or BMD NTCS, as set
	/// in the export settings) and a new journal is created; with a journal, its export is repeated.
	/// </summary>
	public class frmWizardExportSCBuch : WizardForm
	{
		private Instance dbInstance;
		/// <summary>
		/// Null or DBNull means a new handover; Export replaces it with the JRN_ID of the journal
		/// row it inserts.
		/// </summary>
		private object journalId;
		public pageWizardExportSCBuch pageExport = new pageWizardExportSCBuch();

		public frmWizardExportSCBuch(Instance dbInstance, object journalId)
		{
			this.dbInstance = dbInstance;
			this.journalId = journalId;
			this.Text = (journalId == null || journalId == DBNull.Value) ? "Buchungen übergeben" : "Export wiederholen";
			SetFinishText("Exportieren");
			this.ClientSize = new System.Drawing.Size(700, 430);
			this.Controls.AddRange(new Control[] { pageExport });
		}

		public Instance DbInstance
		{
			get { return dbInstance; }
		}

		/// <summary>
		/// The journal exported; DBNull for a new handover until it is written.
		/// </summary>
		public object JournalId
		{
			get { return journalId; }
		}

		/// <summary>
		/// The files written by the last export.
		/// </summary>
		public string FileWare;
		/// <summary>
		/// Built in Export from the folder, a time stamp and the journal id; the journal's
		/// JRN_DATEI stores both paths joined by ';'.
		/// </summary>
		public string FileFiBu;

		/// <summary>
		/// Writes the files; false (with a message) when there is nothing to export or a folder is
		/// missing.
		/// </summary>
		public bool Export(DataTable dtBuch)
		{
			CFG cfg = new CFG(dbInstance);
			// The accounting format and the goods folder are chosen separately: the goods folder
			// follows EXP_FMT_WAWI, while the goods file itself is written by ExportSCWare in each
			// case.
			bool bmd = cfg.EXP_FMT_FIBU == "BMD";
			string pathWare = Convert.ToString(cfg.EXP_FMT_WAWI == "BMD" ? cfg.BMD_EXPORTPATHWARE : cfg.SC_EXPORTPATHWARE);
			string pathFiBu = Convert.ToString(bmd ? cfg.BMD_EXPORTPATHFIBU : cfg.SC_EXPORTPATHFIBU);
			// Both checks run before a journal row is created, so an empty list or a missing
			// folder leaves the database unchanged.
			if (dtBuch.Rows.Count == 0)
			{
				MessageBox.Show(this, "Es sind keine Buchungen zu übergeben.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// An unset path arrives as an empty string from Convert.ToString, and Directory.Exists
			// returns false for it, so unset folders are caught here as well.
			if (!Directory.Exists(pathWare) || !Directory.Exists(pathFiBu))
			{
				MessageBox.Show(this, "Die Exportordner sind nicht eingestellt oder nicht vorhanden:" + Environment.NewLine +
					pathWare + Environment.NewLine + pathFiBu, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// A numeric code page in SC_EXPORTCODEPAGE is passed to Encoding.GetEncoding; an empty
			// value keeps Encoding.Default. Both files share the encoding.
			Encoding enc = Encoding.Default;
			if (cfg.SC_EXPORTCODEPAGE != null && cfg.SC_EXPORTCODEPAGE != DBNull.Value && cfg.SC_EXPORTCODEPAGE.ToString().Length > 0)
				enc = Encoding.GetEncoding(Convert.ToInt32(cfg.SC_EXPORTCODEPAGE));

			bool neu = journalId == null || journalId == DBNull.Value;
			DataWriter wrJournal = JOURNAL.CreateWriter(dbInstance);
			DataRow drJournal;
			if (neu)
			{
				// The new row is made from the table returned for id -1 and inserted at once.
				// JRN_ID is read back after Insert so the id can appear in the file names.
				// JRN_DATEI stays empty until the files exist.
				drJournal = JOURNAL.Select(dbInstance, -1).NewRow();
				drJournal[(int)JOURNAL.Columns.JRN_DATUM] = DateTime.Now;
				drJournal[(int)JOURNAL.Columns.JRN_TXT] = dtBuch.Rows.Count.ToString() + " Buchungen";
				drJournal[(int)JOURNAL.Columns.JRN_DATEI] = string.Empty;
				drJournal.Table.Rows.Add(drJournal);
				wrJournal.Insert(drJournal);
				journalId = drJournal[(int)JOURNAL.Columns.JRN_ID];
			}
			else
				drJournal = JOURNAL.Select(dbInstance, journalId).Rows[0];

			// For journal 42 the stamp reads yyyyMMdd_HHmmss_42, giving WARE_<stamp>.txt and
			// FIBU_<stamp>.txt or BMD_<stamp>.csv. Repeating a journal's export therefore writes
			// new files instead of overwriting the earlier ones.
			string stamp = string.Format("{0:yyyyMMdd_HHmmss}_{1}", DateTime.Now, journalId);
			FileWare = Path.Combine(pathWare, "WARE_" + stamp + ".txt");
			FileFiBu = Path.Combine(pathFiBu, (bmd ? "BMD_" : "FIBU_") + stamp + (bmd ? ".csv" : ".txt"));
			// A storage place set in the export settings replaces the one taken from each
			// invoice's deliveries.
			object fixLager = cfg.SC_EXPORTLAGERWARE;
			string ktoS = Convert.ToString(cfg.FA_EWSTKTO_S);
			string ktoH = Convert.ToString(cfg.FA_EWSTKTO_H);
			ISQLQuery qry = dbInstance.CreateQuery();
			// Stays true until an ExportBMD_NTCS call returns more than zero, so a header is
			// requested only up to the first booking that writes lines.
			bool header = true;
			using (StreamWriter wWare = new StreamWriter(FileWare, false, enc))
			using (StreamWriter wFiBu = new StreamWriter(FileFiBu, false, enc))
			{
				foreach (DataRow drBuch in dtBuch.Rows)
				{
					// Country and storage place come from the invoice's customer and deliveries.
					DataRow drKunde = null;
					// The RG_ID parameter set here serves both the customer query and the storage
					// place query for this booking.
					qry.ClearParams();
					qry.SetParam("RG_ID", drBuch[(int)BUCH.Columns.RG_ID]);
					object kdId = qry.ExecuteScalar("SELECT KD_ID FROM MAP_RECH WHERE RG_ID = :RG_ID", false, false);
					if (kdId != null && kdId != DBNull.Value)
					{
						DataTable t = KUNDE.Select(dbInstance, kdId);
						if (t.Rows.Count > 0) drKunde = t.Rows[0];
					}
					// The default is 0 when neither the setting nor the deliveries give a storage
					// place. MIN picks the lowest WS_LAGER among the weighings settled on the
					// invoice.
					int lager = 0;
					if (fixLager != null && fixLager != DBNull.Value && fixLager.ToString().Length > 0)
						lager = Convert.ToInt32(fixLager);
					else
					{
						object l = qry.ExecuteScalar("SELECT MIN(WS_LAGER) FROM MAP_ABRECH INNER JOIN MAP_WIEGESTR ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID WHERE MAP_ABRECH.RG_ID = :RG_ID", false, false);
						if (l != null && l != DBNull.Value) lager = Convert.ToInt32(l);
					}
					// Foreign treatment needs a customer found for the invoice. Its country VAT id
					// is compared with the company's FA_USTID.
					bool ausland = drKunde != null && KUNDE.HasDifferentCountryUID(drKunde, cfg.FA_USTID);
					string land = drKunde == null ? string.Empty : Convert.ToString(drKunde[(int)KUNDE.Columns.KD_ADR1_LAND]);

					BUCH.ExportSCWare(wWare, drBuch, lager, land);
					if (bmd)
					{
						if (BUCH.ExportBMD_NTCS(wFiBu, drBuch, dbInstance, ausland, ktoS, ktoH, header, cfg.BMD_BS_ER, cfg.BMD_BS_AR) > 0)
							header = false;
					}
					else
						BUCH.ExportSCFiBu(wFiBu, drBuch, dbInstance, ausland, ktoS, ktoH);
				}
			}

			// The bookings join the journal, which names the files written last.
			qry.ClearParams();
			// Runs after both writers are closed. ClearParams drops RG_ID, JRN_ID is set once, and
			// BUCH_ID is replaced for every booking.
			qry.SetParam("JRN_ID", journalId);
			foreach (DataRow drBuch in dtBuch.Rows)
			{
				qry.SetParam("BUCH_ID", drBuch[(int)BUCH.Columns.BUCH_ID]);
				qry.ExecuteCommand("UPDATE MAP_BUCH SET JRN_ID = :JRN_ID WHERE BUCH_ID = :BUCH_ID", SQLQueryType.SQLUpdateData);
			}
			// Overwritten on every export, so a repeated journal names only the files written
			// last.
			drJournal[(int)JOURNAL.Columns.JRN_DATEI] = FileWare + ";" + FileFiBu;
			wrJournal.Save(drJournal);
			return true;
		}
	}

	/// <summary>
	/// The only page of the booking export: lists the bookings and the target folders.
	/// </summary>
	public class pageWizardExportSCBuch : WizardPageInt
	{
		protected GridControl gridData;
		protected GridView gridViewList;
		protected Label lblZiel;
		/// <summary>
		/// Loaded on each activation; OnWizardFinish hands this same table to Export, so exactly
		/// the listed bookings are written.
		/// </summary>
		private DataTable dtBuch;

		public pageWizardExportSCBuch()
		{
			this.gridData = new GridControl();
			this.gridViewList = new GridView();
			this.lblZiel = new Label();
			this.gridData.MainView = this.gridViewList;
			this.gridData.Location = new System.Drawing.Point(8, 66);
			this.gridData.Size = new System.Drawing.Size(684, 248);
			this.gridData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridViewList.OptionsBehavior.Editable = false;
			this.lblZiel.Location = new System.Drawing.Point(8, 322);
			this.lblZiel.Size = new System.Drawing.Size(684, 48);
			this.lblZiel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_titleLabel.Text = "Übergabe an die Buchhaltung";
			this.m_subtitleLabel.Text = "Diese Buchungen werden in die Exportdateien geschrieben.";
			this.Controls.AddRange(new Control[] { gridData, lblZiel });
			this.Name = "pageWizardExportSCBuch";
			this.Size = new System.Drawing.Size(700, 380);
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			frmWizardExportSCBuch wiz = Wizard as frmWizardExportSCBuch;
			dtBuch = BUCH.SelectJournal(wiz.DbInstance, wiz.JournalId);
			gridData.DataSource = dtBuch;
			int[] shown = { (int)BUCH.Columns.BUCH_BELEGNR, (int)BUCH.Columns.BUCH_DATUM, (int)BUCH.Columns.BUCH_KDNR, (int)BUCH.Columns.BUCH_TEXT,
				(int)BUCH.Columns.BUCH_MENGE, (int)BUCH.Columns.BUCH_NETTO, (int)BUCH.Columns.BUCH_STEUER, (int)BUCH.Columns.BUCH_STORNO };
			string[] captions = { "Beleg", "Datum", "Konto", "Text", "Menge", "Netto", "Steuer", "Storno" };
			// Columns not in 'shown' are hidden. 'captions' runs parallel to 'shown'. For example,
			// BUCH_NETTO sits at position 5 in 'shown', so it gets the caption "Netto" and becomes
			// the sixth visible column.
			foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridViewList.Columns)
			{
				int i = Array.IndexOf(shown, dtBuch.Columns.IndexOf(c.FieldName));
				if (i < 0) c.Visible = false;
				else { c.Caption = captions[i]; c.VisibleIndex = i; }
			}
			CFG cfg = new CFG(wiz.DbInstance);
			// Uses the same folder choice as Export, so the label shows the folders Export will
			// check.
			lblZiel.Text = "Warenwirtschaft (" + cfg.EXP_FMT_WAWI + "): " + Convert.ToString(cfg.EXP_FMT_WAWI == "BMD" ? cfg.BMD_EXPORTPATHWARE : cfg.SC_EXPORTPATHWARE) + Environment.NewLine +
				"Finanzbuchhaltung (" + cfg.EXP_FMT_FIBU + "): " + Convert.ToString(cfg.EXP_FMT_FIBU == "BMD" ? cfg.BMD_EXPORTPATHFIBU : cfg.SC_EXPORTPATHFIBU);
			Wizard.SetWizardButtons(WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			// Export's result is returned; it is false after Export has shown its message about
			// missing bookings or folders.
			return (Wizard as frmWizardExportSCBuch).Export(dtBuch);
		}
	}
}
