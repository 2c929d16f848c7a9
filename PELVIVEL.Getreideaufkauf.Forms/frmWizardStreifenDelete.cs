/*
 * Deletes incompletely recorded deliveries in two steps. The first page chooses what is missing;
 * its Next asks WIEGESTR.SelectIncomplete and fills the list page, where each entry starts
 * checked. The list page is general: this wizard plugs Delete into its Finish delegate and sets
 * its titles. Finish hands over the checked rows, and Delete removes each one that CanDeleteWS
 * allows, in its own transaction.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Wizard;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Löscht unvollständig erfasste Lieferungen (ohne Nettogewicht oder ohne Feuchtewert trotz
	/// Feuchtigkeitstabelle, nicht abgerechnet): Seite 1 wählt, was fehlt, Seite 2 listet die
	/// Lieferungen zum Abhaken; gelöscht wird wie in der Lieferungsliste.
	/// </summary>
	public class frmWizardStreifenDelete : WizardForm
	{
		public pageWizardStreifenDeleteAuswahl pageAuswahl = new pageWizardStreifenDeleteAuswahl();
		public pageWizardStreifenListe pageStreifen = new pageWizardStreifenListe();

		public frmWizardStreifenDelete(Instance dbInstance)
		{
			Text = "Unvollständige Lieferungen löschen";
			// Both pages work on the same database instance.
			pageAuswahl.dbInstance = pageStreifen.dbInstance = dbInstance;
			// Must be set before the list page's Finish is pressed, since OnWizardFinish calls the
			// delegate directly.
			pageStreifen.Finish = pageStreifen.Delete;
			pageStreifen.Titel("Zu löschende Lieferungen", "Die markierten Lieferungen werden mit [Fertig stellen] gelöscht.");
			Controls.AddRange(new Control[] { pageAuswahl, pageStreifen });
		}
	}

	public class pageWizardStreifenDeleteAuswahl : WizardPageInt
	{
		internal Instance dbInstance;
		public CheckBox chkNetto = new CheckBox { Text = "Lieferungen ohne Nettogewicht", Checked = true, Bounds = new Rectangle(24, 80, 400, 22) };
		public CheckBox chkFeuchte = new CheckBox { Text = "Lieferungen ohne Feuchtewert (mit Feuchtigkeitstabelle)", Checked = true, Bounds = new Rectangle(24, 108, 400, 22) };

		public pageWizardStreifenDeleteAuswahl()
		{
			Name = "pageAuswahl";
			m_titleLabel.Text = "Unvollständige Lieferungen";
			m_subtitleLabel.Text = "Wählen Sie, welche nicht abgerechneten Lieferungen gesucht werden.";
			Controls.AddRange(new Control[] { chkNetto, chkFeuchte });
		}

		protected internal override bool OnSetActive()
		{
			Wizard.SetWizardButtons(WizardButton.Next | WizardButton.Cancel);
			return true;
		}

		protected internal override string OnWizardNext()
		{
			// With neither box checked, the wizard stays on this page.
			if (!chkNetto.Checked && !chkFeuchte.Checked)
				return WizardForm.NoPageChange;
			pageWizardStreifenListe liste = ((frmWizardStreifenDelete)Wizard).pageStreifen;
			// Clearing first keeps Back and Next from listing the same deliveries twice.
			liste.Clear();
			foreach (DataRow dr in WIEGESTR.SelectIncomplete(dbInstance, chkNetto.Checked, chkFeuchte.Checked).Rows)
				liste.AddStreifen(dr);
			return WizardForm.NextPage;
		}
	}

	/// <summary>
	/// Wizard page listing deliveries (rows of WIEGESTR.Select) with a check box each; Finish runs
	/// the wizard's action on the checked ones.
	/// </summary>
	public class pageWizardStreifenListe : WizardPageInt
	{
		internal Instance dbInstance;
		internal Func<DataRow[], bool> Finish;
		public CheckedListBox listStreifen = new CheckedListBox { CheckOnClick = true, Bounds = new Rectangle(16, 66, 460, 190), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
		/// <summary>
		/// Parallel to listStreifen.Items: item i shows rows[i]. Clear and AddStreifen change both
		/// together, which OnWizardFinish relies on to map checked indices back to rows.
		/// </summary>
		System.Collections.Generic.List<DataRow> rows = new System.Collections.Generic.List<DataRow>();

		public pageWizardStreifenListe()
		{
			Name = "pageStreifen";
			Controls.Add(listStreifen);
		}

		internal void Titel(string titel, string text)
		{
			m_titleLabel.Text = titel;
			m_subtitleLabel.Text = text;
		}

		public int Count { get { return rows.Count; } }

		public void Clear()
		{
			rows.Clear();
			listStreifen.Items.Clear();
		}

		public void AddStreifen(DataRow dr)
		{
			rows.Add(dr);
			// The true argument adds the entry already checked. The net weight is formatted with
			// group separators, so 12500 shows as 12,500 or 12.500 depending on the culture.
			listStreifen.Items.Add(string.Format("{0}  {1:d}  {2}  {3}  Netto: {4:#,##0} kg", dr[(int)WIEGESTR.Columns.WS_NR], dr[(int)WIEGESTR.Columns.WS_DATUM],
				dr[(int)WIEGESTR.Columns.KD_NAME], dr[(int)WIEGESTR.Columns.ART_NAME], dr[(int)WIEGESTR.Columns.WS_GW_NETTO]), true);
		}

		protected internal override bool OnSetActive()
		{
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			System.Collections.Generic.List<DataRow> checkedRows = new System.Collections.Generic.List<DataRow>();
			// CheckedIndices gives positions in list order, and each one is mapped back through
			// 'rows'.
			foreach (int i in listStreifen.CheckedIndices)
				checkedRows.Add(rows[i]);
			return Finish(checkedRows.ToArray());
		}

		/// <summary>Deletes each delivery that CanDeleteWS allows, as the delivery list does.</summary>
		internal bool Delete(DataRow[] streifen)
		{
			DataWriter writer = WIEGESTR.CreateWriter(dbInstance);
			foreach (DataRow dr in streifen)
			{
				// The first column is passed as the delivery's id. Deliveries that may not be
				// deleted are skipped without a message.
				if (!WIEGESTR.CanDeleteWS(writer.Query, dr[0]))
					continue;
				// PrepareDeleteWS and the row delete for one delivery are committed together,
				// separately from the other deliveries.
				writer.BeginTransaction();
				WIEGESTR.PrepareDeleteWS(writer.Query, dr[0]);
				writer.Delete(dr);
				writer.CommitTransaction();
			}
			// Returns true even when some deliveries were skipped, so Finish completes.
			return true;
		}
	}
}
