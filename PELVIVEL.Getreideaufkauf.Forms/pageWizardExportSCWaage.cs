using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// First page of the SC-Line weighing export: the weighings handed over by the caller.
	/// </summary>
	public class pageWizardExportSCWaageAuswahl : WizardPageInt
	{
		private ListBox lboxWiegungen = new ListBox();
		internal List<DataRow> Wiegungen = new List<DataRow>();

		public pageWizardExportSCWaageAuswahl()
		{
			m_titleLabel.Text = "Auswahl";
			m_subtitleLabel.Text = "Diese Wiegungen werden in die Exportdatei geschrieben.";
			lboxWiegungen.Location = new Point(16, 70);
			lboxWiegungen.Size = new Size(440, 220);
			Controls.Add(lboxWiegungen);
		}

		/// <summary>Adds one row of the WAAGE query to the export.</summary>
		public void AddWiegung(DataRow waageRow)
		{
			Wiegungen.Add(waageRow);
			lboxWiegungen.Items.Add(waageRow[(int)WAAGE.Columns.WG_ID].ToString() + "  " +
				waageRow[(int)WAAGE.Columns.KD_NAME].ToString() + "  " + waageRow[(int)WAAGE.Columns.ART_NAME].ToString());
		}

		protected internal override bool OnSetActive()
		{
			Wizard.SetWizardButtons(Wiegungen.Count > 0 ? WizardButton.Next : 0);
			return true;
		}
	}

	/// <summary>
	/// Last page of the SC-Line weighing export: the export file (CFG SC_EXPORTPATHWAAGE; a folder
	/// gets "waage.txt") to which each weighing is appended as one record.
	/// </summary>
	public class pageWizardExportSCWaageFinish : WizardPageInt
	{
		private TextBox edtDatei = new TextBox();
		internal Instance dbInstance;
		internal pageWizardExportSCWaageAuswahl pageAuswahl;

		public pageWizardExportSCWaageFinish()
		{
			m_titleLabel.Text = "Exportdatei";
			m_subtitleLabel.Text = "Die Wiegungen werden an diese Datei angehängt.";
			edtDatei.Location = new Point(16, 80);
			edtDatei.Size = new Size(440, 22);
			Controls.Add(edtDatei);
		}

		protected internal override bool OnSetActive()
		{
			if (edtDatei.Text == string.Empty)
			{
				object path = new CFG(dbInstance).SC_EXPORTPATHWAAGE;
				edtDatei.Text = path == null || path == DBNull.Value ? string.Empty : path.ToString();
			}
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			string datei = edtDatei.Text;
			if (datei.EndsWith(@"\") || Directory.Exists(datei))
			{
				datei = Path.Combine(datei, "waage.txt");
			}
			try
			{
				using (StreamWriter sw = new StreamWriter(datei, true))
				{
					foreach (DataRow dr in pageAuswahl.Wiegungen)
					{
						WriteRecord(sw, dr, dbInstance);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Beim Exportieren nach '" + datei + "' ist ein Fehler aufgetreten." + Environment.NewLine + ex.Message,
					"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			MessageBox.Show(this, pageAuswahl.Wiegungen.Count.ToString() + " Wiegung(en) nach '" + datei + "' exportiert.",
				"Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}

		/// <summary>
		/// Writes one weighing (a row of the WAAGE query) as one ';'-separated line: date of the 2nd
		/// weighing, article number, customer number, ticket number, case, store, net weight
		/// (|1st - 2nd|), 1st weight, 2nd weight, number plate.
		/// </summary>
		public static void WriteRecord(StreamWriter sw, DataRow drWaage, Instance dbInstance)
		{
			DataTable kunde = KUNDE.Select(dbInstance, drWaage[(int)WAAGE.Columns.KD_ID]);
			DataTable artikel = ARTIKEL.Select(dbInstance, drWaage[(int)WAAGE.Columns.ART_ID]);
			object gw1 = drWaage[(int)WAAGE.Columns.WG_GW_1];
			object gw2 = drWaage[(int)WAAGE.Columns.WG_GW_2];
			sw.WriteLine("{0:dd.MM.yyyy};{1};{2};{3};{4};{5};{6};{7};{8};{9}",
				drWaage[(int)WAAGE.Columns.WG_DT_2],
				artikel.Rows.Count == 1 ? artikel.Rows[0][(int)ARTIKEL.Columns.ART_NR] : DBNull.Value,
				kunde.Rows.Count == 1 ? kunde.Rows[0][(int)KUNDE.Columns.KD_NR] : DBNull.Value,
				drWaage[(int)WAAGE.Columns.WG_ID],
				drWaage[(int)WAAGE.Columns.WG_FALL],
				drWaage[(int)WAAGE.Columns.WG_LAGER],
				gw1 != DBNull.Value && gw2 != DBNull.Value ? (object)Math.Abs(Convert.ToDecimal(gw1) - Convert.ToDecimal(gw2)) : DBNull.Value,
				gw1,
				gw2,
				drWaage[(int)WAAGE.Columns.WG_KFZ_1]);
		}
	}

	/// <summary>
	/// Exports the weighings chosen in the weighing list to the SC-Line file.
	/// </summary>
	public class frmWizardExportSCWaage : WizardForm
	{
		public pageWizardExportSCWaageAuswahl pageAuswahl = new pageWizardExportSCWaageAuswahl();
		public pageWizardExportSCWaageFinish pageFinish = new pageWizardExportSCWaageFinish();

		public frmWizardExportSCWaage(Instance dbInstance)
		{
			this.Text = "Export Wiegungen (SC-Line)";
			pageFinish.dbInstance = dbInstance;
			pageFinish.pageAuswahl = pageAuswahl;
			this.Controls.AddRange(new Control[] { pageAuswahl, pageFinish });
		}
	}
}
