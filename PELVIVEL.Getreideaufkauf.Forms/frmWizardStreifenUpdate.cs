/*
 * Recalculates the deductions and net weights of deliveries of one article, using that article's
 * current tables. The selection page fills the list page through AddStreifen when Next is pressed.
 * If rows were added before loading, the wizard opens directly on the list. On Finish, the list
 * page passes its rows to Neuberechnung. For each delivery that has no billing, it takes the
 * article's current moisture, hectolitre and admixture table ids and recomputes the deductions,
 * moisture and admixture kilograms and the net weight. It then writes the row, updates the batch
 * quantity and recomputes every quality deduction. Billed rows and rows whose article is not found
 * exactly once are skipped without a message.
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
	/// Neuberechnung von Qualitätsparametern: rechnet die Abzüge nicht abgerechneter Lieferungen
	/// eines Artikels mit dessen aktuellen Feuchte-, Besatz-, HL- und Qualitätstabellen neu (wie das
	/// Lieferungsformular) und daraus Feuchte-/Besatz-kg und Netto. Seite 1 wählt Kunde, Artikel und
	/// Zeitraum; sind Lieferungen vorgegeben (pageStreifen.AddStreifen), beginnt er auf Seite 2.
	/// </summary>
	public class frmWizardStreifenUpdate : WizardForm
	{
		public pageWizardStreifenUpdateAuswahl pageAuswahl = new pageWizardStreifenUpdateAuswahl();
		public pageWizardStreifenListe pageStreifen = new pageWizardStreifenListe();
		Instance dbInstance;

		public frmWizardStreifenUpdate(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			Text = "Neuberechnung von Qualitätsparametern";
			pageAuswahl.Init(dbInstance);
			pageStreifen.dbInstance = dbInstance;
			// The list page calls this delegate on Finish with its rows.
			pageStreifen.Finish = Neuberechnung;
			pageStreifen.Titel("Neu zu berechnende Lieferungen", "Die markierten Lieferungen werden mit [Fertig stellen] neu berechnet.");
			Controls.AddRange(new Control[] { pageAuswahl, pageStreifen });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Rows added to the list before the form loads skip the selection page.
			if (pageStreifen.Count > 0)
				ActivatePage(1);
		}

		bool Neuberechnung(DataRow[] streifen)
		{
			DataWriter writer = WIEGESTR.CreateWriter(dbInstance);
			DataWriter qtWriter = WIEGESTR_QT.CreateWriter(dbInstance);
			ISQLQuery qry = dbInstance.CreateQuery();
			foreach (DataRow dr in streifen)
			{
				// Billed deliveries are left unchanged.
				if (WIEGESTR.CountAbrechnung(dbInstance, dr[0]) > 0)
					continue;
				qry.SetParam("ART_ID", dr[(int)WIEGESTR.Columns.ART_ID]);
				qry.ExecuteCommand("SELECT FT_TAB_ID, HL_TAB_ID, AS_TAB_ID FROM MAP_ARTIKEL WHERE ART_ID = :ART_ID", SQLQueryType.SQLSelect, false, false);
				// Skips a delivery whose article is missing or not unique.
				if (qry.GetRowCount() != 1)
					continue;
				// The article's current table ids replace the ones stored on the delivery, so the
				// lookups below use the current tables.
				object ft = dr[(int)WIEGESTR.Columns.WS_FT_ID] = qry[0, 0];
				object hl = dr[(int)WIEGESTR.Columns.WS_HL_ID] = qry[0, 1];
				object aus = dr[(int)WIEGESTR.Columns.WS_AS_ID] = qry[0, 2];
				object brutto = dr[(int)WIEGESTR.Columns.WS_GW_BRUTTO];

				// Feuchte (UpdateFT)
				object ftWert = dr[(int)WIEGESTR.Columns.WS_FT_WERT];
				// Cleared first, so a value with no matching table position leaves the deduction
				// and kilograms empty.
				dr[(int)WIEGESTR.Columns.WS_FT_AB] = dr[(int)WIEGESTR.Columns.WS_GW_FEUCHTE] = dr[(int)WIEGESTR.Columns.WS_FT_TR] = DBNull.Value;
				DataRow pos = ftWert != DBNull.Value && ft != DBNull.Value ? FT_TAB_POS.Find(dbInstance, Convert.ToDecimal(ft), Convert.ToDecimal(ftWert)) : null;
				if (pos != null)
				{
					dr[(int)WIEGESTR.Columns.WS_FT_AB] = pos[4];
					dr[(int)WIEGESTR.Columns.WS_FT_TR] = pos[5];
					if (brutto != DBNull.Value && pos[4] != DBNull.Value)
						dr[(int)WIEGESTR.Columns.WS_GW_FEUCHTE] = Decimal.Round(Convert.ToDecimal(brutto) / 100 * Convert.ToDecimal(pos[4]), 0, MidpointRounding.AwayFromZero);
				}

				// Besatz (UpdateAS)
				object asWert = dr[(int)WIEGESTR.Columns.WS_AS_WERT];
				dr[(int)WIEGESTR.Columns.WS_AS_AB] = dr[(int)WIEGESTR.Columns.WS_GW_BESATZ] = DBNull.Value;
				if (asWert != DBNull.Value)
				{
					if (brutto != DBNull.Value)
						dr[(int)WIEGESTR.Columns.WS_GW_BESATZ] = Decimal.Round(Convert.ToDecimal(brutto) / 100 * Convert.ToDecimal(asWert), 0, MidpointRounding.AwayFromZero);
					pos = aus != DBNull.Value ? AS_TAB_POS.Find(dbInstance, Convert.ToDecimal(aus), Convert.ToDecimal(asWert)) : null;
					if (pos != null)
						dr[(int)WIEGESTR.Columns.WS_AS_AB] = pos[5];
				}

				// Hektolitergewicht (UpdateHL)
				object hlWert = dr[(int)WIEGESTR.Columns.WS_HL_WERT];
				dr[(int)WIEGESTR.Columns.WS_HL_AB] = DBNull.Value;
				pos = hlWert != DBNull.Value && hl != DBNull.Value ? HL_TAB_POS.Find(dbInstance, Convert.ToDecimal(hl), Convert.ToDecimal(hlWert)) : null;
				if (pos != null)
					dr[(int)WIEGESTR.Columns.WS_HL_AB] = pos[4];

				// Netto (UpdateNetto)
				if (brutto != DBNull.Value)
				{
					// Net is brutto minus moisture and admixture kg: 25000 − 625 − 300 = 24075.
					// Without brutto, the stored net stays unchanged.
					decimal netto = Convert.ToDecimal(brutto);
					if (dr[(int)WIEGESTR.Columns.WS_GW_FEUCHTE] != DBNull.Value) netto -= Convert.ToDecimal(dr[(int)WIEGESTR.Columns.WS_GW_FEUCHTE]);
					if (dr[(int)WIEGESTR.Columns.WS_GW_BESATZ] != DBNull.Value) netto -= Convert.ToDecimal(dr[(int)WIEGESTR.Columns.WS_GW_BESATZ]);
					dr[(int)WIEGESTR.Columns.WS_GW_NETTO] = Decimal.Round(netto, 0, MidpointRounding.AwayFromZero);
				}
				writer.Update(dr);
				// Chargenposition der Lieferung (wie beim Speichern im Lieferungsformular)
				CHARGE_POS.UpdateMenge(qry, dr[0], dr[(int)WIEGESTR.Columns.WS_EA], dr[(int)WIEGESTR.Columns.WS_GW_NETTO], dr[(int)WIEGESTR.Columns.WS_GW_RETOUR]);

				// Qualitäten (UpdateQT)
				foreach (DataRow qt in WIEGESTR_QT.Select(dbInstance, dr[0]).Rows)
				{
					// Each quality is looked up in its own table by QT_ID; without a measured
					// value its deduction becomes null.
					pos = qt[(int)WIEGESTR_QT.Columns.QT_WERT] != DBNull.Value
						? QT_TAB_POS.Find(dbInstance, Convert.ToDecimal(qt[(int)WIEGESTR_QT.Columns.QT_ID]), Convert.ToDecimal(qt[(int)WIEGESTR_QT.Columns.QT_WERT])) : null;
					qt[(int)WIEGESTR_QT.Columns.QT_AB] = pos != null ? pos[6] : DBNull.Value;
					qtWriter.Update(qt);
				}
			}
			return true;
		}
	}

	public class pageWizardStreifenUpdateAuswahl : WizardPageInt
	{
		Instance dbInstance;
		ComboBox cboKunde = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(130, 78, 330, 22) };
		ComboBox cboArtikel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(130, 108, 330, 22) };
		public DateTimePicker edtVon = new DateTimePicker { Format = DateTimePickerFormat.Short, Bounds = new Rectangle(130, 138, 120, 22) };
		public DateTimePicker edtBis = new DateTimePicker { Format = DateTimePickerFormat.Short, Bounds = new Rectangle(300, 138, 120, 22) };
		object kundeId = DBNull.Value, artikelId = DBNull.Value;

		public object KundeId
		{
			get { return kundeId; }
			set { kundeId = value; if (cboKunde.IsHandleCreated) cboKunde.SelectedValue = value; }
		}

		public object ArtikelId
		{
			get { return artikelId; }
			set { artikelId = value; if (cboArtikel.IsHandleCreated) cboArtikel.SelectedValue = value; }
		}

		public pageWizardStreifenUpdateAuswahl()
		{
			Name = "pageAuswahl";
			m_titleLabel.Text = "Auswahl der Lieferungen";
			m_subtitleLabel.Text = "Nicht abgerechnete Lieferungen eines Artikels (optional eines Kunden) im Zeitraum.";
			Controls.AddRange(new Control[] { new Label { Text = "Kunde:", Bounds = new Rectangle(16, 80, 110, 20) }, cboKunde,
				new Label { Text = "Artikel:", Bounds = new Rectangle(16, 110, 110, 20) }, cboArtikel,
				new Label { Text = "Zeitraum:", Bounds = new Rectangle(16, 140, 110, 20) }, edtVon, new Label { Text = "bis", Bounds = new Rectangle(260, 140, 30, 20) }, edtBis });
			cboKunde.SelectionChangeCommitted += delegate { kundeId = cboKunde.SelectedValue ?? DBNull.Value; };
			cboArtikel.SelectionChangeCommitted += delegate { artikelId = cboArtikel.SelectedValue ?? DBNull.Value; };
			cboKunde.HandleCreated += delegate { cboKunde.SelectedValue = kundeId; };
			cboArtikel.HandleCreated += delegate { cboArtikel.SelectedValue = artikelId; };
		}

		internal void Init(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			// The copy keeps the extra "(alle Kunden)" row out of the cached table, which the
			// split page also binds without copying.
			DataTable kd = dbInstance.GetCachedQueryTable(KUNDE.LookUpStatement(DBNull.Value), false).Copy();
			// The new row has a DBNull id, so choosing it sets kundeId to DBNull, which means no
			// customer filter.
			kd.Rows.InsertAt(kd.NewRow(), 0);
			kd.Rows[0][1] = "(alle Kunden)";
			cboKunde.DisplayMember = kd.Columns[1].ColumnName;
			cboKunde.ValueMember = kd.Columns[0].ColumnName;
			cboKunde.DataSource = kd;
			DataTable art = dbInstance.GetCachedQueryTable(ARTIKEL.LookUpStatement(DBNull.Value), false);
			cboArtikel.DisplayMember = art.Columns[1].ColumnName;
			cboArtikel.ValueMember = art.Columns[0].ColumnName;
			cboArtikel.DataSource = art;
			// Uses the business year if one is set; otherwise the range runs from 1 January of
			// this year to today.
			edtVon.Value = dbInstance.GJahr > 0 ? dbInstance.GJahrStart : new DateTime(DateTime.Today.Year, 1, 1);
			edtBis.Value = dbInstance.GJahr > 0 ? dbInstance.GJahrEnde : DateTime.Today;
		}

		protected internal override bool OnSetActive()
		{
			Wizard.SetWizardButtons(WizardButton.Next | WizardButton.Cancel);
			return true;
		}

		protected internal override string OnWizardNext()
		{
			// The article is required; the customer is optional.
			if (artikelId == null || artikelId == DBNull.Value)
			{
				MessageBox.Show(this, "Wählen Sie den Artikel aus.", Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return WizardForm.NoPageChange;
			}
			// This cast means the page works only inside frmWizardStreifenUpdate.
			pageWizardStreifenListe liste = ((frmWizardStreifenUpdate)Wizard).pageStreifen;
			// Cleared first, so going Back and then Next does not add the same deliveries twice.
			liste.Clear();
			// The end date is widened to 23:59:59 of the chosen day, so deliveries on that day are
			// included.
			foreach (DataRow dr in WIEGESTR.SelectRange(dbInstance, edtVon.Value.Date, edtBis.Value.Date.AddDays(1).AddSeconds(-1), artikelId, kundeId, false, true, 0, 0).Rows)
				liste.AddStreifen(dr);
			return WizardForm.NextPage;
		}
	}
}
