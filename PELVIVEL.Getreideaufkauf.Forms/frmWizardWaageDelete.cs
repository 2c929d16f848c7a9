/*
 * Deletes weighings the user ticks from the incomplete weighings listed, all in one transaction.
 * The form gives the database instance to its only page. The page loads the weighings the first
 * time it is shown and lists them in row order, so a list index is also a row index in dtWaage. On
 * Finish, each ticked weighing's delivery is either deleted (when allowed and asked for) or kept
 * and unlinked, and then the weighing is deleted. Any exception rolls everything back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Lists the incomplete weighings (a weight missing) to be deleted, and whether their
	/// deliveries go too (DeleteStreifen); otherwise a delivery stays, unlinked.
	/// </summary>
	public class pageWizardWaageDeleteAuswahl : WizardPageInt
	{
		private CheckedListBox lboxWiegungen = new CheckedListBox();
		private CheckBox chkDeleteStreifen = new CheckBox();
		internal Instance dbInstance;
		internal DataTable dtWaage;

		public pageWizardWaageDeleteAuswahl()
		{
			m_titleLabel.Text = "Unvollständige Wiegungen löschen";
			m_subtitleLabel.Text = "Wählen Sie die Wiegungen ohne Ausfahrtsgewicht, die gelöscht werden sollen.";
			lboxWiegungen.Location = new Point(16, 70);
			lboxWiegungen.Size = new Size(440, 200);
			lboxWiegungen.CheckOnClick = true;
			chkDeleteStreifen.Text = "Zugehörige Lieferungen ebenfalls löschen";
			chkDeleteStreifen.Location = new Point(16, 276);
			chkDeleteStreifen.Size = new Size(440, 22);
			Controls.Add(lboxWiegungen);
			Controls.Add(chkDeleteStreifen);
		}

		public bool DeleteStreifen
		{
			get { return chkDeleteStreifen.Checked; }
			set { chkDeleteStreifen.Checked = value; }
		}

		/// <summary>Checks the weighing with this WG_ID.</summary>
		public void SetChecked(object wg_id, bool check)
		{
			// Compares ids as strings and ticks every matching row. Requires dtWaage, which is
			// loaded only when the page is first shown.
			for (int i = 0; i < dtWaage.Rows.Count; i++)
			{
				if (dtWaage.Rows[i][(int)WAAGE.Columns.WG_ID].ToString() == wg_id.ToString())
				{
					lboxWiegungen.SetItemChecked(i, check);
				}
			}
		}

		protected internal override bool OnSetActive()
		{
			if (dtWaage == null)
			{
				// Loaded only once, so ticks survive when the page is shown again.
				dtWaage = WAAGE.Select(dbInstance, -1, false);
				foreach (DataRow dr in dtWaage.Rows)
				{
					lboxWiegungen.Items.Add(dr[(int)WAAGE.Columns.WG_ID].ToString() + "  " +
						string.Format("{0:dd.MM.yyyy HH:mm}", dr[(int)WAAGE.Columns.WG_DT_1]) + "  " +
						dr[(int)WAAGE.Columns.KD_NAME].ToString() + "  " + dr[(int)WAAGE.Columns.ART_NAME].ToString());
				}
			}
			// Only Finish is offered.
			Wizard.SetWizardButtons(WizardButton.Finish);
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			if (lboxWiegungen.CheckedIndices.Count == 0)
			{
				MessageBox.Show(this, "Es wurde keine Wiegung ausgewählt.", "Löschen", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			DataWriter writer = WAAGE.CreateWriter(dbInstance);
			writer.BeginTransaction();
			try
			{
				foreach (int i in lboxWiegungen.CheckedIndices)
				{
					// List index and row index match, because the items were added in row order.
					DataRow dr = dtWaage.Rows[i];
					object ws_id = dr[(int)WAAGE.Columns.WS_ID];
					if (ws_id != DBNull.Value)
					{
						writer.Query.SetParam("WS_ID", ws_id);
						if (DeleteStreifen)
						{
							// A delivery that may not be deleted keeps its weighing as well.
							if (!WIEGESTR.CanDeleteWS(writer.Query, ws_id))
							{
								continue;
							}
							WIEGESTR.PrepareDeleteWS(writer.Query, ws_id);
							// Set again because PrepareDeleteWS works on the same query object.
							writer.Query.SetParam("WS_ID", ws_id);
							writer.Query.ExecuteCommand("DELETE FROM MAP_WIEGESTR WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
						}
						else
						{
							// The delivery stays but loses its link to the weighing.
							writer.Query.ExecuteCommand("UPDATE MAP_WIEGESTR SET WG_ID = NULL WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
						}
					}
					// Weighings without a delivery are deleted directly; when the delivery is
					// kept, the weighing goes after it has been unlinked.
					writer.Delete(dr);
				}
				writer.CommitTransaction();
			}
			catch
			{
				writer.RollbackTransaction();
				throw;
			}
			return true;
		}
	}

	/// <summary>
	/// Deletes incomplete weighings (task window "Unvollständige Wiegungen löschen").
	/// </summary>
	public class frmWizardWaageDelete : WizardForm
	{
		public pageWizardWaageDeleteAuswahl pageAuswahl = new pageWizardWaageDeleteAuswahl();

		public frmWizardWaageDelete(Instance dbInstance)
		{
			this.Text = "Löschassistent Wiegungen";
			pageAuswahl.dbInstance = dbInstance;
			this.Controls.Add(pageAuswahl);
		}
	}
}
