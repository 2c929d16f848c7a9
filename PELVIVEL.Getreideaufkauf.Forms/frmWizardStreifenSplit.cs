/*
 * Splits a delivery into two separately billable parts, or joins a split delivery back together.
 * The first part keeps the positive WS_ID and the second part gets -WS_ID. The form makes the id
 * positive and passes it to the page's Init, which works out the mode, loads the delivery row and
 * binds the customer lookup. On Finish, the page refuses if billing rows exist for either id and
 * checks the entered amount. It then runs Split or Join inside one writer transaction, which is
 * rolled back and rethrown on any exception. Init must run before the page is shown, because
 * OnWizardFinish uses every field it sets.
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
	/// Teilt eine Lieferung in zwei Teile, die getrennt abgerechnet werden können: der zweite Teil
	/// ist eine Lieferung mit der negativen WS_ID der ersten (ohne Wiegung), die Gewichte werden im
	/// Verhältnis der Teil-Nettomenge aufgeteilt. Auf einer geteilten Lieferung macht der Assistent
	/// die Teilung rückgängig.
	/// </summary>
	public class frmWizardStreifenSplit : WizardForm
	{
		public pageWizardStreifenSplit pageSplit = new pageWizardStreifenSplit();

		/// <summary>WS_ID of the (positive) delivery that was split or joined.</summary>
		public int WS_ID
		{
			// Always the positive id, because the constructor strips the sign; the second part is
			// addressed as -WsId.
			get { return pageSplit.WsId; }
		}

		public frmWizardStreifenSplit(Instance dbInstance, object wsId)
		{
			Text = "Lieferung teilen";
			// Math.Abs lets the wizard open from either part: passing 17 or -17 both work on
			// delivery 17.
			pageSplit.Init(dbInstance, Math.Abs(Convert.ToInt32(wsId)));
			Controls.Add(pageSplit);
		}
	}

	public class pageWizardStreifenSplit : WizardPageInt
	{
		/// <summary>The weight columns that are divided between the two parts.</summary>
		internal static readonly WIEGESTR.Columns[] Gewichte = { WIEGESTR.Columns.WS_GW_WAAGE, WIEGESTR.Columns.WS_GW_ABFALL,
			WIEGESTR.Columns.WS_GW_BRUTTO, WIEGESTR.Columns.WS_GW_BESATZ, WIEGESTR.Columns.WS_GW_FEUCHTE,
			WIEGESTR.Columns.WS_GW_NETTO, WIEGESTR.Columns.WS_GW_RETOUR };

		Instance dbInstance;
		int wsId;
		/// <summary>
		/// Decided once in Init: true means the wizard joins the parts, false means it splits.
		/// </summary>
		bool split;
		/// <summary>
		/// Null when the delivery row was not found; OnWizardFinish then writes nothing.
		/// </summary>
		DataRow drWs;
		Label lblInfo = new Label();
		ComboBox cboKunde = new ComboBox();
		TextBox edtMenge = new TextBox();

		public int WsId { get { return wsId; } }

		/// <summary>Customer of the second part (defaults to the delivery's customer).</summary>
		public object KundeId
		{
			get { return kundeId; }
			// Before the combo has a handle the value is only stored; the HandleCreated handler
			// added in Init copies it into the combo later.
			set { kundeId = value; if (cboKunde.IsHandleCreated) cboKunde.SelectedValue = value; }
		}
		/// <summary>
		/// DBNull.Value means no customer; OnWizardFinish refuses a split while it stays DBNull.
		/// </summary>
		object kundeId = DBNull.Value;

		/// <summary>Net weight (kg) of the second part.</summary>
		public decimal Menge
		{
			// Text that does not parse gives 0, which the Finish check rejects because part 2 must
			// be greater than 0.
			get { decimal d; return decimal.TryParse(edtMenge.Text, out d) ? d : 0m; }
			set { edtMenge.Text = value.ToString(); }
		}

		public pageWizardStreifenSplit()
		{
			Name = "pageSplit";
			lblInfo.SetBounds(16, 70, 440, 60);
			Label lblKunde = new Label { Text = "Kunde Teil 2:", Bounds = new Rectangle(16, 140, 130, 20) };
			cboKunde.SetBounds(150, 138, 300, 22);
			cboKunde.DropDownStyle = ComboBoxStyle.DropDownList;
			Label lblMenge = new Label { Text = "Netto Teil 2 (kg):", Bounds = new Rectangle(16, 172, 130, 20) };
			edtMenge.SetBounds(150, 170, 120, 22);
			Controls.AddRange(new Control[] { lblInfo, lblKunde, cboKunde, lblMenge, edtMenge });
		}

		internal void Init(Instance dbInstance, int wsId)
		{
			this.dbInstance = dbInstance;
			this.wsId = wsId;
			split = WIEGESTR.IsSplit(dbInstance, wsId);
			DataTable dt = WIEGESTR.Select(dbInstance, true, wsId);
			drWs = dt.Rows.Count > 0 ? dt.Rows[0] : null;
			// Column 0 of the lookup is bound as the value (customer id) and column 1 as the
			// display text.
			DataTable kd = dbInstance.GetCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value), false);
			cboKunde.DisplayMember = kd.Columns[1].ColumnName;
			cboKunde.ValueMember = kd.Columns[0].ColumnName;
			cboKunde.DataSource = kd;
			// Only user selections update kundeId; a null selection is stored as DBNull so the
			// Finish check catches it.
			cboKunde.SelectionChangeCommitted += delegate { kundeId = cboKunde.SelectedValue ?? DBNull.Value; };
			// By default, part 2 goes to the delivery's own customer; in join mode no customer is
			// needed.
			if (drWs != null && !split)
				kundeId = drWs[(int)WIEGESTR.Columns.KD_ID];
			m_titleLabel.Text = split ? "Teilung rückgängig machen" : "Lieferung teilen";
			if (drWs == null)
				lblInfo.Text = "Die Lieferung wurde nicht gefunden.";
			else if (split)
				lblInfo.Text = string.Format("Die Lieferung {0} ist geteilt. Mit [Fertig stellen] werden beide Teile wieder zu einer Lieferung zusammengeführt.", drWs[(int)WIEGESTR.Columns.WS_NR]);
			else
			{
				lblInfo.Text = string.Format("Lieferung {0} vom {1:d}, {2}, {3}: Netto {4:#,##0} kg.", drWs[(int)WIEGESTR.Columns.WS_NR],
					drWs[(int)WIEGESTR.Columns.WS_DATUM], drWs[(int)WIEGESTR.Columns.KD_NAME], drWs[(int)WIEGESTR.Columns.ART_NAME], drWs[(int)WIEGESTR.Columns.WS_GW_NETTO]);
			}
			m_subtitleLabel.Text = split ? "" : "Die Menge des zweiten Teils wird vom ersten abgezogen; beide Teile können getrennt abgerechnet werden.";
			// A join takes no input, so customer and amount are locked when the delivery is
			// already split.
			cboKunde.Enabled = edtMenge.Enabled = !split;
			cboKunde.HandleCreated += delegate { cboKunde.SelectedValue = kundeId; };
		}

		protected internal override bool OnSetActive()
		{
			// Single-page wizard, so only Finish and Cancel are offered.
			Wizard.SetWizardButtons(WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			if (drWs == null)
				return false;
			// Looks for billing rows on both parts, so neither a split nor a join can change a
			// delivery that is already billed.
			ISQLQuery check = dbInstance.CreateQuery();
			check.SetParam("WS_ID", wsId);
			check.SetParam("WS_ID_NEG", -wsId);
			check.ExecuteCommand("SELECT ABR_ID FROM MAP_ABRECH WHERE WS_ID IN (:WS_ID, :WS_ID_NEG)", SQLQueryType.SQLSelect);
			if (check.GetRowCount() > 0)
			{
				MessageBox.Show(this, "Zu dieser Lieferung existieren Abrechnungen. Sie kann nicht " + (split ? "zusammengeführt" : "geteilt") + " werden.",
					Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			object netto = drWs[(int)WIEGESTR.Columns.WS_GW_NETTO];
			// Part 2 must lie strictly between 0 and the net weight: with a net of 10000 kg, 10000
			// is rejected because part 1 would be empty. A missing net weight also blocks the
			// split.
			if (!split && (netto == DBNull.Value || Menge <= 0 || Menge >= Convert.ToDecimal(netto) || KundeId == DBNull.Value))
			{
				MessageBox.Show(this, "Geben Sie den Kunden und eine Nettomenge zwischen 0 und der Nettomenge der Lieferung an.",
					Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			DataWriter writer = WIEGESTR.CreateWriter(dbInstance);
			writer.BeginTransaction();
			try
			{
				if (split)
					Join(writer.Query);
				else
					Split(writer.Query, Menge / Convert.ToDecimal(netto));
				writer.CommitTransaction();
			}
			catch
			{
				writer.RollbackTransaction();
				throw;
			}
			return true;
		}

		/// <summary>
		/// Copies the delivery to -WS_ID (no weighing, customer of part 2, number "/2") with its
		/// qualities and surcharges, and moves the share of every weight to the copy.
		/// </summary>
		void Split(ISQLQuery qry, decimal anteil)
		{
			// Columns copied unchanged to part 2; WS_ID, WG_ID, WS_NR and KD_ID are set separately
			// in the INSERT below.
			string cols = "WS_EA, ART_ID, WS_ART_PREIS, WS_ART_ME, WS_LAGER, WS_DATUM, WS_FT_ID, WS_FT_WERT, WS_FT_AB, WS_FT_TR, WS_FT_TR_FAKTOR, " +
				"WS_AS_ID, WS_AS_WERT, WS_AS_AB, WS_HL_ID, WS_HL_WERT, WS_HL_AB, WS_TXT_1, WS_TXT_2, WS_UPDATE, WS_ABR_SPERR";
			string nr = drWs[(int)WIEGESTR.Columns.WS_NR].ToString() + "/2";
			qry.ClearParams();
			qry.SetParam("WS_ID_NEG", -wsId);
			// The "/2" suffix is kept by cutting from the front: a 19-character number plus "/2"
			// gives 21 characters, so its first character is dropped to fit 20.
			qry.SetParam("WS_NR", nr.Length > 20 ? nr.Substring(nr.Length - 20) : nr);
			qry.SetParam("KD_ID", KundeId);
			qry.SetParam("WS_ID", wsId);
			// WG_ID is NULL, so the copy has no weighing of its own.
			qry.ExecuteCommand("INSERT INTO MAP_WIEGESTR (WS_ID, WG_ID, WS_NR, KD_ID, " + cols + ") SELECT :WS_ID_NEG, NULL, :WS_NR, :KD_ID, " + cols +
				" FROM MAP_WIEGESTR WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
			// Leaves only the two ids, which the quality and surcharge copies below both use.
			qry.ClearParams();
			qry.SetParam("WS_ID_NEG", -wsId);
			qry.SetParam("WS_ID", wsId);
			qry.ExecuteCommand("INSERT INTO MAP_WIEGESTR_QT (WS_ID, WS_QT_ID, WS_QT_WERT, WS_QT_AB) SELECT :WS_ID_NEG, WS_QT_ID, WS_QT_WERT, WS_QT_AB FROM MAP_WIEGESTR_QT WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
			qry.ExecuteCommand("INSERT INTO MAP_WIEGESTR_ZAP (WS_ID, WS_ZAP_ID, WS_ZAP_AB, WS_ZAP_JA) SELECT :WS_ID_NEG, WS_ZAP_ID, WS_ZAP_AB, WS_ZAP_JA FROM MAP_WIEGESTR_ZAP WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);

			object[] teil1 = new object[Gewichte.Length], teil2 = new object[Gewichte.Length];
			for (int i = 0; i < Gewichte.Length; i++)
			{
				object v = drWs[(int)Gewichte[i]];
				teil1[i] = teil2[i] = DBNull.Value;
				if (v == DBNull.Value) continue;
				// Part 2 is rounded to whole kg and part 1 gets the remainder, so both always add
				// up to the original. Example: 10001 × 0.25 = 2500.25 becomes 2500, leaving 7501.
				// Null weights stay null in both parts.
				decimal t2 = Decimal.Round(Convert.ToDecimal(v) * anteil, 0, MidpointRounding.AwayFromZero);
				teil2[i] = t2;
				teil1[i] = Convert.ToDecimal(v) - t2;
			}
			SetGewichte(qry, wsId, teil1);
			SetGewichte(qry, -wsId, teil2);

			// The part takes its share as its own position in the delivery's batch; the rest stays with the delivery
			// (net and return are weights 5 and 6).
			qry.ClearParams();
			qry.SetParam("WS_ID", wsId);
			// Looks for a batch position of the delivery; only the first one found is copied for
			// part 2.
			qry.ExecuteCommand("SELECT CHARGE_ID, CHARGE_POS_DATUM, CHARGE_POS_TEXT FROM MAP_CHARGE_POS WHERE HKFT_WS_ID = :WS_ID", SQLQueryType.SQLSelect);
			if (qry.GetRowCount() > 0)
			{
				// Used for its column layout to build the new position row.
				DataTable tab = CHARGE_POS.Select(dbInstance, -1, null);
				DataRow pos = tab.NewRow();
				pos[(int)CHARGE_POS.Columns.CHARGE_ID] = qry[0, 0];
				pos[(int)CHARGE_POS.Columns.HKFT_WS_ID] = -wsId;
				pos[(int)CHARGE_POS.Columns.CHARGE_POS_DATUM] = qry[0, 1];
				pos[(int)CHARGE_POS.Columns.CHARGE_POS_TEXT] = qry[0, 2];
				tab.Rows.Add(pos);
				CHARGE_POS.CreateWriter(dbInstance).Insert(pos);
			}
			object ea = drWs[(int)WIEGESTR.Columns.WS_EA];
			// Indices 5 and 6 of Gewichte are WS_GW_NETTO and WS_GW_RETOUR, so each part's batch
			// quantity follows its own net and return weights.
			CHARGE_POS.UpdateMenge(qry, wsId, ea, teil1[5], teil1[6]);
			CHARGE_POS.UpdateMenge(qry, -wsId, ea, teil2[5], teil2[6]);
		}

		/// <summary>Adds the weights of the part -WS_ID back to WS_ID and deletes the part.</summary>
		void Join(ISQLQuery qry)
		{
			// If part -WS_ID is missing, Rows[0] throws and OnWizardFinish rolls the transaction
			// back.
			DataTable dt = WIEGESTR.Select(dbInstance, true, -wsId);
			object[] summe = new object[Gewichte.Length];
			for (int i = 0; i < Gewichte.Length; i++)
			{
				object a = drWs[(int)Gewichte[i]], b = dt.Rows[0][(int)Gewichte[i]];
				// A weight is null only if both parts are null; otherwise null counts as 0, e.g.
				// 7501 + 2500 = 10001.
				summe[i] = a == DBNull.Value && b == DBNull.Value ? DBNull.Value
					: (object)((a == DBNull.Value ? 0m : Convert.ToDecimal(a)) + (b == DBNull.Value ? 0m : Convert.ToDecimal(b)));
			}
			SetGewichte(qry, wsId, summe);
			CHARGE_POS.UpdateMenge(qry, wsId, drWs[(int)WIEGESTR.Columns.WS_EA], summe[5], summe[6]);
			qry.ClearParams();
			// Clears what depends on part -WS_ID before its row is deleted below.
			WIEGESTR.PrepareDeleteWS(qry, -wsId);
			qry.ExecuteCommand("DELETE FROM MAP_WIEGESTR WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
		}

		/// <summary>
		/// Builds "WS_GW_WAAGE = :WS_GW_WAAGE, …" from the enum names; werte must have the same
		/// length and order as Gewichte.
		/// </summary>
		static void SetGewichte(ISQLQuery qry, int id, object[] werte)
		{
			qry.ClearParams();
			string set = "";
			for (int i = 0; i < Gewichte.Length; i++)
			{
				set += (i > 0 ? ", " : "") + Gewichte[i] + " = :" + Gewichte[i];
				qry.SetParam(Gewichte[i].ToString(), werte[i]);
			}
			qry.SetParam("WS_ID", id);
			qry.ExecuteCommand("UPDATE MAP_WIEGESTR SET " + set + " WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
		}
	}
}
