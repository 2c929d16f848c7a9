/*
 * Collects date, text and quantity for new batch positions and passes them to the wizard's
 * AddChargePos, reading the origin and the chosen rows from the pageHerkunft page. OnSetActive
 * prefills the fields by origin: for deliveries the summed delivery quantities, for a move the
 * stock of the source batch, by hand nothing. OnWizardFinish validates, then adds one position per
 * delivery, or a single position otherwise. The two static helpers keep a move's mirror position
 * in the source batch in step, inserting or deleting it through the given DataWriter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Last page of the Silobuch: date, text and quantity of the new position(s). Also holds the
	/// bookkeeping of a move between batches: a position in batch A taken from batch B
	/// (HKFT_CHARGE_ID = B) has a mirror position in B (HKFT_CHARGE_ID = A) with the opposite
	/// quantity.
	/// </summary>
	public class pageWizardSilobuchFinish : WizardPageInt
	{
		private LabelControl lblInfo;
		private LabelControl lblDatum;
		private DateEdit edtDatum;
		private LabelControl lblText;
		private TextEdit edtText;
		private LabelControl lblMenge;
		private TextEdit edtMenge;

		public pageWizardSilobuchFinish()
		{
			Name = "pageFinish";
			m_titleLabel.Text = "Buchung";
			m_subtitleLabel.Text = "Datum, Text und Menge der Position (positive Menge = Zugang, negative Menge = Abgang).";
			lblInfo = new LabelControl();
			lblInfo.Location = new Point(16, 72);
			lblInfo.Size = new Size(600, 40);
			lblInfo.AutoSizeMode = LabelAutoSizeMode.None;
			lblDatum = new LabelControl();
			lblDatum.Text = "Datum:";
			lblDatum.Location = new Point(16, 125);
			edtDatum = new DateEdit();
			edtDatum.Location = new Point(120, 122);
			edtDatum.Size = new Size(120, 22);
			lblText = new LabelControl();
			lblText.Text = "Text:";
			lblText.Location = new Point(16, 155);
			edtText = new TextEdit();
			edtText.Location = new Point(120, 152);
			edtText.Size = new Size(400, 22);
			edtText.Properties.MaxLength = 100;
			lblMenge = new LabelControl();
			lblMenge.Text = "Menge (kg):";
			lblMenge.Location = new Point(16, 185);
			edtMenge = new TextEdit();
			edtMenge.Location = new Point(120, 182);
			edtMenge.Size = new Size(120, 22);
			Controls.AddRange(new Control[] { lblInfo, lblDatum, edtDatum, lblText, edtText, lblMenge, edtMenge });
		}

		private frmWizardSilobuch Silobuch
		{
			get { return Wizard as frmWizardSilobuch; }
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);

			pageWizardSilobuchHerkunft herkunft = Silobuch.pageHerkunft;
			DataRow[] rows = herkunft.GetSelectedDataRows();
			edtDatum.EditValue = DateTime.Today;
			// Deliveries bring their own quantities, so for them the quantity field is locked and
			// only shows their sum.
			edtMenge.Enabled = herkunft.Herkunft != pageWizardSilobuchHerkunft.Lieferung;
			if (herkunft.Herkunft == pageWizardSilobuchHerkunft.Lieferung)
			{
				decimal summe = 0;
				foreach (DataRow r in rows)
					summe += r[5] == DBNull.Value ? 0 : Convert.ToDecimal(r[5]);
				lblInfo.Text = rows.Length + " Lieferung(en), die Mengen werden aus den Lieferungen übernommen.";
				edtText.EditValue = DBNull.Value;
				edtMenge.EditValue = summe;
			}
			else if (herkunft.Herkunft == pageWizardSilobuchHerkunft.Umbuchung)
			{
				// rows[0] exists because the Herkunft page refuses Next without a selection;
				// columns 3 and 12 are the batch shown as Charge and its Bestand, so the whole
				// stock is proposed.
				lblInfo.Text = "Umbuchung aus Charge " + rows[0][3] + " (Bestand " + rows[0][12] + " kg)";
				edtText.EditValue = "Umbuchung aus Charge " + rows[0][3];
				edtMenge.EditValue = rows[0][12] == DBNull.Value ? 0 : rows[0][12];
			}
			else
			{
				lblInfo.Text = "Handerfassung";
				edtText.EditValue = DBNull.Value;
				edtMenge.EditValue = DBNull.Value;
			}
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			pageWizardSilobuchHerkunft herkunft = Silobuch.pageHerkunft;
			decimal menge;
			if (edtDatum.EditValue == null || edtDatum.EditValue == DBNull.Value)
			{
				MessageBox.Show(this, "Geben Sie ein Datum an.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// For hand entry and moves the quantity must parse as a decimal and be non-zero;
			// negative values pass.
			if (herkunft.Herkunft != pageWizardSilobuchHerkunft.Lieferung
				&& (!decimal.TryParse(Convert.ToString(edtMenge.EditValue), out menge) || menge == 0))
			{
				MessageBox.Show(this, "Geben Sie eine Menge an.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// Repeated so menge is assigned on every path; a failed parse leaves 0, which only the
			// delivery branch can reach, and that branch does not use menge.
			decimal.TryParse(Convert.ToString(edtMenge.EditValue), out menge);

			if (herkunft.Herkunft == pageWizardSilobuchHerkunft.Lieferung)
			{
				// One position per chosen delivery, with the delivery's id, number, customer,
				// article, its own date r[2] in place of the entered date, and its quantity; only
				// the entered text is shared.
				foreach (DataRow r in herkunft.GetSelectedDataRows())
					Silobuch.AddChargePos(r[0], r[1], r[3], r[4], DBNull.Value, DBNull.Value, r[2], edtText.EditValue, r[5]);
			}
			else if (herkunft.Herkunft == pageWizardSilobuchHerkunft.Umbuchung)
			{
				DataRow r = herkunft.GetSelectedDataRows()[0];
				// Columns 2 and 3 of the chosen batch fill the origin slots; the entered date,
				// text and quantity are used.
				Silobuch.AddChargePos(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, r[2], r[3], edtDatum.EditValue, edtText.EditValue, menge);
			}
			else
			{
				Silobuch.AddChargePos(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, edtDatum.EditValue, edtText.EditValue, menge);
			}
			return true;
		}

		/// <summary>
		/// Writes the mirror of a position taken from another batch into that batch: batch
		/// HKFT_CHARGE_ID of pos, origin = the batch of pos, same date and text, opposite quantity.
		/// </summary>
		public static void ChargeUmzugAddPosToHkftCharge(DataWriter chargePosWriter, DataRow pos)
		{
			// A clone gives a row of the same layout while leaving pos.Table without a new row.
			DataTable table = pos.Table.Clone();
			DataRow mirror = table.NewRow();
			// Batch and origin are swapped and the quantity negated: a position of 500 in batch A
			// taken from B yields -500 in B with origin A.
			mirror[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_ID] = pos[(int)Database.Tables.CHARGE_POS.Columns.HKFT_CHARGE_ID];
			mirror[(int)Database.Tables.CHARGE_POS.Columns.HKFT_CHARGE_ID] = pos[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_ID];
			mirror[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_DATUM] = pos[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_DATUM];
			mirror[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_TEXT] = pos[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_TEXT];
			mirror[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_MENGE] = -Convert.ToDecimal(pos[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_MENGE]);
			table.Rows.Add(mirror);
			chargePosWriter.Insert(mirror);
		}

		/// <summary>
		/// Deletes the mirror of a position taken from another batch (one position of batch
		/// HKFT_CHARGE_ID of pos with the batch of pos as origin and the opposite quantity).
		/// </summary>
		public static void ChargeUmzugRemovePosFromHkftCharge(Instance dbInstance, DataWriter chargePosWriter, DataRow pos)
		{
			ISQLQuery q = chargePosWriter.Query;
			q.ClearParams();
			// Looks for the mirror exactly as ChargeUmzugAddPosToHkftCharge writes it: swapped
			// batch ids and negated quantity.
			q.SetParam("CHARGE_ID", pos[(int)Database.Tables.CHARGE_POS.Columns.HKFT_CHARGE_ID]);
			q.SetParam("HKFT_CHARGE_ID", pos[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_ID]);
			q.SetParam("MENGE", -Convert.ToDecimal(pos[(int)Database.Tables.CHARGE_POS.Columns.CHARGE_POS_MENGE]));
			q.ExecuteCommand("SELECT CHARGE_ID, CHARGE_POS_ID FROM MAP_CHARGE_POS WHERE CHARGE_ID = :CHARGE_ID AND HKFT_CHARGE_ID = :HKFT_CHARGE_ID AND CHARGE_POS_MENGE = :MENGE ORDER BY CHARGE_POS_ID", SQLQueryType.SQLSelect, false, false);
			DataTable mirrors = q.GetTable();
			// Only the match with the lowest CHARGE_POS_ID is deleted, so two equal moves need two
			// calls; without a match nothing happens.
			if (mirrors.Rows.Count > 0)
				chargePosWriter.Delete(mirrors.Rows[0]);
		}
	}
}
