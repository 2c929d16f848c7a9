/*
 * Builds the preview of a settlement from the deliveries and options chosen on the earlier wizard
 * pages, and writes it when the user finishes. OnSetActive calls PrepareAbrechTables, which
 * creates the three tables once through InitGrid and then clears and refills them on every
 * activation, one settlement row per checked delivery and one invoice row per customer.
 * OnWizardFinish calls SaveAbrechTables, which writes those same rows in one transaction and then
 * collects the invoice keys into rechnungCSV. DeleteAbrechTables uses the rows still held in
 * dtRech, so it only works after a save and before the next preparation. The page must be hosted
 * in a frmWizardAbrechnung, whose pageStreifen and pageParam supply every input.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Last page of the billing wizard: builds the settlement in dtRech (RECH layout), dtAbrech
	/// (ABRECH layout) and dtAbrechPos (ABRECH_POS layout), shows it, and writes it on Finish.
	/// Derived pages (Braugerste) override PrepareAbrechTables and SaveAbrechTables.
	/// </summary>
	public class pageWizardAbrechnungVorschau : WizardPageInt
	{
		#region Spalten der Abrechnungstabellen
		/// <summary>Columns of dtAbrech (ABRECH) and, where named for the invoice, of dtRech (RECH).</summary>
		public enum dsAbrechnung
		{
			/// <summary>
			/// Each member's value is a column index, so rows are addressed as row[(int)member].
			/// The names do not describe the content: StatFaktorCol holds the unit ART_ME,
			/// WarenwertCol the billed quantity, GesamtErgebnisCol the goods amount and
			/// RestbetragCol the net of a settlement.
			/// </summary>
			PosCol = ABRECH.Columns.ABR_ID, RechNrCol = ABRECH.Columns.RG_ID, LfdNrCol = ABRECH.Columns.ABR_RG_POS,
			KundeCol = ABRECH.Columns.KD_ID, KundeNrCol = ABRECH.Columns.KD_NAME,
			WiegestreifenCol = ABRECH.Columns.WS_ID, WiegestreifenNrCol = ABRECH.Columns.WS_NR,
			ArtikelCol = ABRECH.Columns.ART_ID, ArtikelNrCol = ABRECH.Columns.ART_NAME,
			EWGCol = ABRECH.Columns.ABR_ART_PREIS, StatFaktorCol = ABRECH.Columns.ABR_ART_ME, WarenwertCol = ABRECH.Columns.ABR_MENGE,
			WWbCol = ABRECH.Columns.WS_LAGER, HLGCol = ABRECH.Columns.ABR_HL_PREIS, QTkgCol = ABRECH.Columns.ABR_QT_PREIS,
			ZusatzZapCol = ABRECH.Columns.ABR_SONST_PREIS, ErgebnisCol = ABRECH.Columns.ABR_END_PREIS,
			GesamtErgebnisCol = ABRECH.Columns.ABR_BETRAG_WARE, ZapStelleCol = ABRECH.Columns.ABR_BETRAG_RETOUR,
			TrocknungCol = ABRECH.Columns.ABR_BETRAG_TR, AspirationCol = ABRECH.Columns.ABR_BETRAG_AS,
			ZusatzZapAbzugCol = ABRECH.Columns.ABR_BETRAG_SONST, RestbetragCol = ABRECH.Columns.ABR_NETTO,
			UmsatzSteuerCol = ABRECH.Columns.ABR_UST, RG_UstCol = ABRECH.Columns.ABR_UST_SATZ, RechDatumCol = ABRECH.Columns.ABR_DATUM,
			MengeNachSiebung1Col = ABRECH.Columns.ABR_MENGE_S1, MengeNachSiebung2Col = ABRECH.Columns.ABR_MENGE_S2,
			/// <summary>
			/// These four address RECH columns of the invoice row. WiegeartCol counts its
			/// settlements, BruttoCol sums their nets, NettoCol sums their tax and RG_USTCol holds
			/// the shared VAT rate.
			/// </summary>
			WiegeartCol = RECH.Columns.ABR_CNT, BruttoCol = RECH.Columns.ABR_SUM_NETTO, NettoCol = RECH.Columns.ABR_SUM_UST,
			RG_USTCol = RECH.Columns.ABR_UST_SATZ
		}

		/// <summary>Columns of dtRech (RECH).</summary>
		public enum dsRechnungseingang
		{
			/// <summary>
			/// IDCol is the invoice key used for rechnungCSV and the deletes. SachNrCol is the
			/// invoice number that SaveAbrechTables assigns when the settlement is not proforma.
			/// </summary>
			IDCol = RECH.Columns.RG_ID, SachNrCol = RECH.Columns.RG_NR, RG_DATUMCol = RECH.Columns.RG_DATUM,
			MWSTCol = RECH.Columns.ABR_SUM_UST, RG_KOPFCol = RECH.Columns.RG_KOPF
		}

		/// <summary>Columns of dtAbrechPos (ABRECH_POS): rate in WertCol, amount in WechselkursCol.</summary>
		public enum dsAbrechnungPos
		{
			/// <summary>
			/// PosCol numbers the positions within one settlement from 1. WertCol holds a rate per
			/// unit and WechselkursCol an amount, and either may be DBNull.
			/// </summary>
			PosCol = ABRECH_POS.Columns.ABR_POS_ID, KennungCol = ABRECH_POS.Columns.ABR_POS_CODE, BezeichnungCol = ABRECH_POS.Columns.ABR_POS_TEXT,
			WertCol = ABRECH_POS.Columns.ABR_POS_PREIS, WechselkursCol = ABRECH_POS.Columns.ABR_POS_BETRAG
		}

		/// <summary>Columns of dtAbrechPos (ABRECH_POS) naming the settlement link.</summary>
		public enum dsFibuBuchungDetail
		{
			/// <summary>
			/// LfdNrCol links a position to its settlement through ABR_ID. It holds the negative
			/// temporary key until SaveAbrechTables replaces it.
			/// </summary>
			LfdNrCol = ABRECH_POS.Columns.ABR_ID, KennungCol = ABRECH_POS.Columns.ABR_POS_CODE
		}

		/// <summary>Columns of the bookings (BUCH).</summary>
		public enum dsFibuBuchungen
		{
			/// <summary>
			/// The names do not match the content. KontoCol takes the customer number,
			/// KtoUidNummerCol the customer's debit account, FibuKtoCol the article's booking
			/// number and AlternativBetragCol the summed quantity.
			/// </summary>
			KZIdCol = BUCH.Columns.BUCH_TYP, HbNrCol = BUCH.Columns.RG_ID, RechNrCol = BUCH.Columns.BUCH_BELEGNR,
			TextCol = BUCH.Columns.BUCH_TEXT, DatumCol = BUCH.Columns.BUCH_DATUM, BetragCol = BUCH.Columns.BUCH_NETTO,
			Betrag_MWSTCol = BUCH.Columns.BUCH_STEUER, MWSTCol = BUCH.Columns.BUCH_STSATZ, AlternativBetragCol = BUCH.Columns.BUCH_MENGE,
			AlternativBetrag_MWSTCol = BUCH.Columns.BUCH_BRUTTO, KontoCol = BUCH.Columns.BUCH_KDNR,
			KreditorenKontoCol = BUCH.Columns.BUCH_KTO_WARE, FibuKtoCol = BUCH.Columns.BUCH_ARTNR, KzWCol = BUCH.Columns.BUCH_STORNO,
			ExportArtCol = BUCH.Columns.BUCH_INFO, DatumfaelligkeitCol = BUCH.Columns.BUCH_DATUM2,
			KtoUidLandCol = BUCH.Columns.BUCH_KTO_HABEN, KtoUidNummerCol = BUCH.Columns.BUCH_KTO_SOLL, ArtUstCol = BUCH.Columns.BUCH_KTO_STEUER
		}

		/// <summary>Columns of a delivery (WIEGESTR).</summary>
		public enum dsWiegeStreifen
		{
			/// <summary>
			/// LOT_NR (WS_GW_NETTO2) is the quantity that is billed, and ABHOL_ID is the storage
			/// flag. EW is the gross weight, which is the basis for drying and aspiration.
			/// </summary>
			IDCol = WIEGESTR.Columns.WS_ID, NrCol = WIEGESTR.Columns.WS_NR, KUNDE_ID = WIEGESTR.Columns.KD_ID, KUNDE_NAME = WIEGESTR.Columns.KD_NAME,
			ARTIKEL_ID = WIEGESTR.Columns.ART_ID, ARTIKEL_NAME = WIEGESTR.Columns.ART_NAME, PreisCol = WIEGESTR.Columns.WS_ART_PREIS,
			NettoCol = WIEGESTR.Columns.WS_GW_NETTO, LOT_NR = WIEGESTR.Columns.WS_GW_NETTO2, ABHOL_ID = WIEGESTR.Columns.WS_LAGER,
			HLG = WIEGESTR.Columns.WS_HL_AB, TROCKNUNG = WIEGESTR.Columns.WS_FT_TR, TROCKNUNG_PREIS = WIEGESTR.Columns.WS_FT_TR_FAKTOR,
			ASPIRATION = WIEGESTR.Columns.WS_AS_AB, EW = WIEGESTR.Columns.WS_GW_BRUTTO
		}

		/// <summary>
		/// KD_UST is the customer's own VAT rate, which takes precedence over the article's rate.
		/// </summary>
		public enum dsKunde { IDCol = KUNDE.Columns.KD_ID, UmsatzsteuerCol = KUNDE.Columns.KD_UST }

		/// <summary>
		/// ART_ME is the unit that quantities are divided by before pricing.
		/// </summary>
		public enum dsArtikel { IDCol = ARTIKEL.Columns.ART_ID, UmsatzSteuerCol = ARTIKEL.Columns.ART_UST, StatFaktorCol = ARTIKEL.Columns.ART_ME }

		/// <summary>Columns of a delivery's qualities (WIEGESTR_QT).</summary>
		public enum dsQT
		{
			/// <summary>
			/// KORREKTUR_EURO (QT_AB) is the per-unit correction that is added to the price.
			/// </summary>
			QUALITAET_IDCol = WIEGESTR_QT.Columns.QT_ID, QUALITAET_NAME = WIEGESTR_QT.Columns.QT_NAME,
			ANTEIL_BRTCol = WIEGESTR_QT.Columns.QT_WERT, KORREKTUR_EURO = WIEGESTR_QT.Columns.QT_AB
		}

		/// <summary>Columns of a delivery's surcharges (WIEGESTR_ZAP).</summary>
		public enum dsWiegestreifenZAP
		{
			/// <summary>
			/// VERRECHNUNGS_KENNUNGCol must be "1" for a surcharge to be billed. SZ_PLUSMINUSCol
			/// "0" marks a per-unit surcharge and "1" a flat one.
			/// </summary>
			VERR_ZAP_IDCol = WIEGESTR_ZAP.Columns.ZAP_ID, VERRECHNUNGS_KENNUNGCol = WIEGESTR_ZAP.Columns.ZAP_JA,
			SZ_PLUSMINUSCol = WIEGESTR_ZAP.Columns.ZAP_PAUSCH, BETRAGCol = WIEGESTR_ZAP.Columns.ZAP_AB, BEZEICHNUNGCol = WIEGESTR_ZAP.Columns.ZAP_NAME
		}
		#endregion

		/// <summary>
		/// Both dates start as today. PrepareAbrechTables and SaveAbrechTables replace them with
		/// the editor values.
		/// </summary>
		protected DateTime dtRechungsdatum = DateTime.Today;
		protected DateTime dtValutendatum = DateTime.Today;
		/// <summary>
		/// Created once by InitGrid and refilled by each PrepareAbrechTables. SaveAbrechTables and
		/// DeleteAbrechTables work on whatever rows they hold at that moment.
		/// </summary>
		protected DataTable dtRech;
		protected DataTable dtAbrech;
		protected DataTable dtAbrechPos;
		/// <summary>
		/// Holds the keys of the last written invoices. It is cleared by DeleteAbrechTables.
		/// </summary>
		private string rechnungCSV = string.Empty;

		protected Label lblRgDatum;
		protected DateEdit edtRgDatum;
		protected Label lblValDatum;
		protected DateEdit edtValDatum;
		protected Label lblRgKopf;
		protected TextEdit edtRgKopf;
		protected GridControl gridData;
		protected GridView gridViewList;
		protected CheckEdit chkEndAbrechnung;
		protected CheckEdit chkDeleteAfterPrint;

		public pageWizardAbrechnungVorschau()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Final settlement: the settled deliveries are locked against further settlement.
		/// </summary>
		public bool EndAbrechnung
		{
			// The checkbox is hidden for proforma runs, and SaveAbrechTables ignores it when
			// Proforma is set.
			get { return chkEndAbrechnung.Checked; }
			set { chkEndAbrechnung.Checked = value; }
		}

		/// <summary>
		/// Trial run: a proforma settlement is deleted again after its preview.
		/// </summary>
		public bool DeleteAfterPrint
		{
			// The checkbox is only visible for proforma runs. The wizard's caller reads this value
			// after the wizard has finished.
			get { return chkDeleteAfterPrint.Checked; }
			set { chkDeleteAfterPrint.Checked = value; }
		}

		/// <summary>
		/// Creates the empty tables in the layouts of RECH, ABRECH and ABRECH_POS and shows the
		/// settlements.
		/// </summary>
		protected void InitGrid()
		{
			// The page must sit in a frmWizardAbrechnung; otherwise wiz is null and the next line
			// throws.
			frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;
			// Only the column layout matters here, because rows are added later with NewRow.
			dtRech = RECH.Select(wiz.DbInstance, true, -1);
			dtAbrech = ABRECH.Select(wiz.DbInstance, -1);
			dtAbrechPos = ABRECH_POS.Select(wiz.DbInstance, -1);
			gridData.DataSource = dtAbrech;
			// shown lists ABRECH column indexes in display order, and captions pairs with it by
			// position.
			int[] shown = { (int)ABRECH.Columns.WS_NR, (int)ABRECH.Columns.KD_NAME, (int)ABRECH.Columns.ABR_MENGE, (int)ABRECH.Columns.ABR_ART_PREIS, (int)ABRECH.Columns.ABR_END_PREIS,
				(int)ABRECH.Columns.ABR_BETRAG_WARE, (int)ABRECH.Columns.ABR_BETRAG_TR, (int)ABRECH.Columns.ABR_BETRAG_AS, (int)ABRECH.Columns.ABR_BETRAG_SONST, (int)ABRECH.Columns.ABR_NETTO, (int)ABRECH.Columns.ABR_UST };
			string[] captions = { "Lieferung", "Kunde", "Menge", "Basispreis", "Endpreis", "Warenwert", "Trocknung", "Aspiration", "Sonst", "Netto", "UST" };
			foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridViewList.Columns)
			{
				// A grid column's field is mapped back to its index in dtAbrech and then to its
				// place in shown. For example, ABR_MENGE is third in shown, so it gets the caption
				// "Menge" and VisibleIndex 2.
				int i = Array.IndexOf(shown, dtAbrech.Columns.IndexOf(c.FieldName));
				if (i < 0)
					c.Visible = false;
				else
				{
					c.Caption = captions[i];
					c.VisibleIndex = i;
					// The first two shown columns, delivery number and customer, are text; every
					// column from index 2 on is formatted as a number with two decimals.
					if (i >= 2)
					{
						c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
						c.DisplayFormat.FormatString = "n2";
					}
				}
			}
		}

		protected internal override bool OnSetActive()
		{
			// When the base page refuses activation, no tables are built.
			if (!base.OnSetActive())
				return false;
			frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;
			// The two checkboxes share one location, so exactly one of them is visible.
			chkDeleteAfterPrint.Visible = wiz.Proforma;
			chkEndAbrechnung.Visible = !wiz.Proforma;
			m_titleLabel.Text = wiz.Proforma ? "Vorschau der Proforma-Abrechnung" : "Vorschau der Abrechnung";
			// The tables are rebuilt on each activation, so changes made after going back to
			// earlier pages appear in the preview.
			PrepareAbrechTables();
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		protected internal override bool OnWizardFinish()
		{
			try
			{
				// A false result or an exception keeps the wizard open. SaveAbrechTables has
				// already rolled back its transaction before the exception arrives here.
				if (!SaveAbrechTables())
					return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Die Abrechnung konnte nicht gespeichert werden:" + Environment.NewLine + ex.Message, "Abrechnung",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// The written invoices, for the preview and for DeleteAbrechTables.
			rechnungCSV = string.Empty;
			// For example, two invoices with RG_ID 17 and 18 give "17,18". The IDs are taken as
			// they stand in dtRech after the inserts.
			foreach (DataRow r in dtRech.Rows)
				rechnungCSV += (rechnungCSV.Length > 0 ? "," : "") + r[(int)dsRechnungseingang.IDCol].ToString();
			return true;
		}

		/// <summary>
		/// The RG_IDs of the invoices just written, comma separated; empty before Finish.
		/// </summary>
		public string GetRechnungCSV()
		{
			return rechnungCSV;
		}

		/// <summary>
		/// Deletes the invoices just written, with their settlements, positions and bookings.
		/// </summary>
		public void DeleteAbrechTables()
		{
			frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;
			// Positions are found through MAP_ABRECH, so they must be deleted before the
			// settlements. The bookings and the invoice follow, one invoice at a time, all within
			// one transaction.
			DataWriter writer = RECH.CreateWriter(wiz.DbInstance);
			writer.BeginTransaction();
			foreach (DataRow r in dtRech.Rows)
			{
				writer.Query.SetParam("RG_ID", r[(int)dsRechnungseingang.IDCol]);
				writer.Query.ExecuteCommand("DELETE FROM MAP_ABRECH_POS WHERE MAP_ABRECH_POS.ABR_ID IN (SELECT MAP_ABRECH.ABR_ID FROM MAP_ABRECH WHERE RG_ID = :RG_ID)", SQLQueryType.SQLUpdateData);
				writer.Query.ExecuteCommand("DELETE FROM MAP_ABRECH WHERE RG_ID = :RG_ID", SQLQueryType.SQLUpdateData);
				writer.Query.ExecuteCommand("DELETE FROM MAP_BUCH WHERE RG_ID = :RG_ID", SQLQueryType.SQLUpdateData);
				writer.Query.ExecuteCommand("DELETE FROM MAP_RECH WHERE RG_ID = :RG_ID", SQLQueryType.SQLUpdateData);
			}
			writer.CommitTransaction();
			// Clearing the keys marks that no written invoices remain.
			rechnungCSV = string.Empty;
		}

		private static decimal Dec(object value)
		{
			// Missing numbers count as zero, so sums and sign tests never meet DBNull.
			return value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value);
		}

		private DataRow AddPos(DataRow drAbrech, ref int rowper, string code, string text, object wert, object betrag)
		{
			// The position is linked through the settlement's current PosCol, which is the
			// negative temporary key during preparation. Passing rowper by ref numbers positions
			// 1, 2, 3 in the order they are added.
			DataRow drPos = dtAbrechPos.NewRow();
			drPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrech[(int)dsAbrechnung.PosCol];
			drPos[(int)dsAbrechnungPos.PosCol] = rowper++;
			drPos[(int)dsAbrechnungPos.KennungCol] = code;
			drPos[(int)dsAbrechnungPos.BezeichnungCol] = text;
			drPos[(int)dsAbrechnungPos.WertCol] = wert;
			drPos[(int)dsAbrechnungPos.WechselkursCol] = betrag;
			dtAbrechPos.Rows.Add(drPos);
			return drPos;
		}

		/// <summary>
		/// Builds one settlement per checked delivery with its price build-up (BP base price, HL
		/// hectolitre weight, QT qualities, SZ surcharges per unit, WW goods value) and amounts (TR
		/// drying, AS aspiration, SP flat surcharges and the threshing charge), and one invoice per
		/// customer. Quantities are divided by the article's unit (ART_ME) before pricing.
		/// </summary>
		public virtual void PrepareAbrechTables()
		{
			frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;
			// This is the company's VAT id, which is compared with each customer's to decide on
			// tax.
			object ustIdLand = new CFG(wiz.DbInstance).FA_USTID;

			// This runs only while no date has been set. Inside the fiscal year (comp 0) the date
			// stays today; after it, the year end is used, and before it, the year start.
			if (!(edtRgDatum.EditValue is DateTime))
			{
				// Outside the fiscal year the date defaults to the nearer year boundary.
				int comp = wiz.DbInstance.CompareGJahr(DateTime.Today);
				if (comp > 0) dtRechungsdatum = wiz.DbInstance.GJahrEnde.Date;
				if (comp < 0) dtRechungsdatum = wiz.DbInstance.GJahrStart.Date;
				edtRgDatum.EditValue = dtRechungsdatum;
			}
			// On first entry the value date follows the invoice date; later it keeps the user's
			// choice.
			if (!(edtValDatum.EditValue is DateTime))
				edtValDatum.EditValue = dtValutendatum = dtRechungsdatum;
			// This picks up a date the user has changed since the previous activation.
			dtRechungsdatum = (DateTime)edtRgDatum.EditValue;

			// Clearing all three tables stops repeated activations from duplicating rows.
			if (gridData.DataSource == null) this.InitGrid();
			dtRech.Rows.Clear();
			dtAbrech.Rows.Clear();
			dtAbrechPos.Rows.Clear();

			// The loop stops at the first null row, and each row is fetched twice.
			for (int nRowStr = 0; wiz.pageStreifen.GetStreifenDataRow(nRowStr) != null; nRowStr++)
			{
				DataRow drSource = wiz.pageStreifen.GetStreifenDataRow(nRowStr);
				// Unchecked deliveries are skipped, but nRowStr still advances, so the temporary
				// keys stay unique even with gaps.
				if (!wiz.pageStreifen.GetStreifenChecked(drSource[(int)dsWiegeStreifen.IDCol]))
					continue;
				int rowper = 1;
				// The article and the customer are expected to exist, because Rows[0] throws on an
				// empty result.
				DataRow drArtikel = ARTIKEL.Select(wiz.DbInstance, drSource[(int)dsWiegeStreifen.ARTIKEL_ID]).Rows[0];
				DataRow drKunde = KUNDE.Select(wiz.DbInstance, drSource[(int)dsWiegeStreifen.KUNDE_ID]).Rows[0];
				// A missing or zero unit becomes 1 to avoid dividing by zero. For example, ART_ME
				// 100 turns 2500 kg into 25 units.
				decimal faktor = Dec(drArtikel[(int)dsArtikel.StatFaktorCol]);
				if (faktor == 0) faktor = 1;

				decimal menge = Dec(drSource[(int)dsWiegeStreifen.NettoCol]);
				// A fixed price entered on the delivery page replaces every delivery's own price.
				decimal gpreis = wiz.pageStreifen.PreisChecked ? wiz.pageStreifen.Preis : Dec(drSource[(int)dsWiegeStreifen.PreisCol]);

				DataRow drAbrechung = dtAbrech.NewRow();
				// The negative key links the settlement to its positions until it is saved.
				drAbrechung[(int)dsAbrechnung.PosCol] = -(nRowStr + 1);
				drAbrechung[(int)dsAbrechnung.WiegestreifenCol] = drSource[(int)dsWiegeStreifen.IDCol];
				drAbrechung[(int)dsAbrechnung.WiegestreifenNrCol] = drSource[(int)dsWiegeStreifen.NrCol];
				drAbrechung[(int)dsAbrechnung.ArtikelCol] = drSource[(int)dsWiegeStreifen.ARTIKEL_ID];
				drAbrechung[(int)dsAbrechnung.ArtikelNrCol] = drSource[(int)dsWiegeStreifen.ARTIKEL_NAME];
				drAbrechung[(int)dsAbrechnung.KundeCol] = drSource[(int)dsWiegeStreifen.KUNDE_ID];
				drAbrechung[(int)dsAbrechnung.KundeNrCol] = drSource[(int)dsWiegeStreifen.KUNDE_NAME];
				drAbrechung[(int)dsAbrechnung.EWGCol] = gpreis;
				drAbrechung[(int)dsAbrechnung.StatFaktorCol] = faktor;
				// The billed quantity is net minus the dry return, negative for a delivery out.
				decimal abrMenge = Dec(drSource[(int)dsWiegeStreifen.LOT_NR]);
				// A delivery out has a negative net. For example, net -3000 with a billed quantity
				// of 2900 gives -2900.
				if (menge < 0 && abrMenge > 0) abrMenge = -abrMenge;
				drAbrechung[(int)dsAbrechnung.WarenwertCol] = abrMenge;
				drAbrechung[(int)dsAbrechnung.WWbCol] = drSource[(int)dsWiegeStreifen.ABHOL_ID];
				// The amount columns start at zero so that the later Dec sums add onto a number.
				drAbrechung[(int)dsAbrechnung.HLGCol] = 0m;
				drAbrechung[(int)dsAbrechnung.QTkgCol] = 0m;
				drAbrechung[(int)dsAbrechnung.ZusatzZapCol] = 0m;
				drAbrechung[(int)dsAbrechnung.ZapStelleCol] = 0m;
				drAbrechung[(int)dsAbrechnung.TrocknungCol] = 0m;
				drAbrechung[(int)dsAbrechnung.AspirationCol] = 0m;
				drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] = 0m;
				drAbrechung[(int)dsAbrechnung.UmsatzSteuerCol] = 0m;
				drAbrechung[(int)dsAbrechnung.RechDatumCol] = dtRechungsdatum;
				// A customer from another VAT country pays no tax; otherwise the customer's rate,
				// else the article's.
				if (KUNDE.HasDifferentCountryUID(drKunde, ustIdLand))
					drAbrechung[(int)dsAbrechnung.RG_UstCol] = 0m;
				else
					drAbrechung[(int)dsAbrechnung.RG_UstCol] = drKunde[(int)dsKunde.UmsatzsteuerCol] != DBNull.Value ?
						drKunde[(int)dsKunde.UmsatzsteuerCol] : drArtikel[(int)dsArtikel.UmsatzSteuerCol];

				// The base price is always position 1, and the end price starts from it.
				AddPos(drAbrechung, ref rowper, "BP", "Basispreis", gpreis, DBNull.Value);
				decimal preis = gpreis;
				// The hectolitre surcharge is applied only when it was chosen and the delivery has
				// a value.
				if (wiz.pageParam.HLG && drSource[(int)dsWiegeStreifen.HLG] != DBNull.Value)
				{
					drAbrechung[(int)dsAbrechnung.HLGCol] = Dec(drSource[(int)dsWiegeStreifen.HLG]);
					AddPos(drAbrechung, ref rowper, "HL", "Zuschlag HLG", drAbrechung[(int)dsAbrechnung.HLGCol], DBNull.Value);
					preis += Dec(drSource[(int)dsWiegeStreifen.HLG]);
				}
				// Each chosen quality with a correction adds a position and raises both QTkgCol
				// and the end price.
				foreach (DataRow q in WIEGESTR_QT.Select(wiz.DbInstance, drSource[(int)dsWiegeStreifen.IDCol]).Rows)
				{
					if (wiz.pageParam.QT(q[(int)dsQT.QUALITAET_IDCol]) && q[(int)dsQT.KORREKTUR_EURO] != DBNull.Value)
					{
						decimal k = Dec(q[(int)dsQT.KORREKTUR_EURO]);
						AddPos(drAbrechung, ref rowper, "QT", q[(int)dsQT.QUALITAET_NAME].ToString(), k, DBNull.Value);
						drAbrechung[(int)dsAbrechnung.QTkgCol] = Dec(drAbrechung[(int)dsAbrechnung.QTkgCol]) + k;
						preis += k;
					}
				}
				// The surcharges are read once and walked twice. Per-unit surcharges come here;
				// flat ones come after drying and aspiration, which keeps the position order BP,
				// HL, QT, SZ, WW, TR, AS, SP.
				DataTable dtZap = WIEGESTR_ZAP.Select(wiz.DbInstance, drSource[(int)dsWiegeStreifen.IDCol]);
				foreach (DataRow z in dtZap.Rows)
				{
					// Per-unit surcharges: ZAP_PAUSCH "0"; flat ones ("1") follow below.
					if (wiz.pageParam.ZAP(z[(int)dsWiegestreifenZAP.VERR_ZAP_IDCol]) && z[(int)dsWiegestreifenZAP.SZ_PLUSMINUSCol].ToString() == "0"
						&& z[(int)dsWiegestreifenZAP.VERRECHNUNGS_KENNUNGCol].ToString() == "1" && z[(int)dsWiegestreifenZAP.BETRAGCol] != DBNull.Value)
					{
						decimal b = Dec(z[(int)dsWiegestreifenZAP.BETRAGCol]);
						AddPos(drAbrechung, ref rowper, "SZ", z[(int)dsWiegestreifenZAP.BEZEICHNUNGCol].ToString(), b, DBNull.Value);
						drAbrechung[(int)dsAbrechnung.ZusatzZapCol] = Dec(drAbrechung[(int)dsAbrechnung.ZusatzZapCol]) + b;
						preis += b;
					}
				}
				// For a delivery out, the end price is stored negated.
				drAbrechung[(int)dsAbrechnung.ErgebnisCol] = menge < 0 ? -preis : preis;

				// Goods value = |quantity| / unit x end price, rounded to cents, with the sign of the quantity.
				decimal ware = decimal.Round(Math.Abs(abrMenge) / faktor * preis, 2, MidpointRounding.AwayFromZero);
				// For example, 2500 kg with unit 100 at an end price of 18.40 gives 460.00; for a
				// delivery out it gives -460.00.
				if (menge < 0) ware = -ware;
				drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] = ware;
				// The WW position carries the end price as its rate and the goods amount.
				AddPos(drAbrechung, ref rowper, "WW", "Warenwert", drAbrechung[(int)dsAbrechnung.ErgebnisCol], ware);

				if (wiz.pageParam.Trocknung && drSource[(int)dsWiegeStreifen.TROCKNUNG] != DBNull.Value)
				{
					// The rate is the drying cost times the delivery's drying factor (1 when none is set).
					decimal satz = Dec(drSource[(int)dsWiegeStreifen.TROCKNUNG]) * (drSource[(int)dsWiegeStreifen.TROCKNUNG_PREIS] == DBNull.Value ? 1m : Dec(drSource[(int)dsWiegeStreifen.TROCKNUNG_PREIS]));
					// Drying is a deduction based on the gross weight. For example, gross 2600,
					// unit 100, cost 0.50 and factor 2 give a rate of 1.00 and an amount of
					// -26.00; for a delivery out it becomes +26.00.
					decimal tr = -decimal.Round(Dec(drSource[(int)dsWiegeStreifen.EW]) / faktor * satz, 2, MidpointRounding.AwayFromZero);
					if (menge < 0) tr = -tr;
					drAbrechung[(int)dsAbrechnung.TrocknungCol] = tr;
					AddPos(drAbrechung, ref rowper, "TR", "Trocknungskosten", -satz, tr);
				}
				if (wiz.pageParam.Aspiration && drSource[(int)dsWiegeStreifen.ASPIRATION] != DBNull.Value)
				{
					// Aspiration is computed like drying, on the gross weight, with the delivery's
					// rate.
					decimal asp = -decimal.Round(Dec(drSource[(int)dsWiegeStreifen.EW]) / faktor * Dec(drSource[(int)dsWiegeStreifen.ASPIRATION]), 2, MidpointRounding.AwayFromZero);
					if (menge < 0) asp = -asp;
					drAbrechung[(int)dsAbrechnung.AspirationCol] = asp;
					AddPos(drAbrechung, ref rowper, "AS", "Aspiration", -Dec(drSource[(int)dsWiegeStreifen.ASPIRATION]), asp);
				}
				// Flat surcharges are amounts per delivery with no rate. Their sign follows the
				// direction of the delivery.
				foreach (DataRow z in dtZap.Rows)
				{
					if (wiz.pageParam.ZAP(z[(int)dsWiegestreifenZAP.VERR_ZAP_IDCol]) && z[(int)dsWiegestreifenZAP.SZ_PLUSMINUSCol].ToString() == "1"
						&& z[(int)dsWiegestreifenZAP.VERRECHNUNGS_KENNUNGCol].ToString() == "1" && z[(int)dsWiegestreifenZAP.BETRAGCol] != DBNull.Value)
					{
						decimal b = Dec(z[(int)dsWiegestreifenZAP.BETRAGCol]);
						if (menge < 0) b = -b;
						AddPos(drAbrechung, ref rowper, "SP", z[(int)dsWiegestreifenZAP.BEZEICHNUNGCol].ToString(), DBNull.Value, b);
						drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] = Dec(drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol]) + b;
					}
				}

				// All deliveries of one customer share one invoice; the threshing charge comes once per invoice.
				DataRow drRech = null;
				// At most one invoice exists per customer, because a new one is created only when
				// this search finds none.
				foreach (DataRow r in dtRech.Rows)
					if (r[(int)dsAbrechnung.KundeCol].Equals(drAbrechung[(int)dsAbrechnung.KundeCol]))
						drRech = r;
				if (drRech == null)
				{
					// The invoice starts with the first settlement's VAT rate and zeroed totals.
					drRech = dtRech.NewRow();
					drRech[(int)dsAbrechnung.KundeCol] = drAbrechung[(int)dsAbrechnung.KundeCol];
					drRech[(int)RECH.Columns.KD_NAME] = drAbrechung[(int)dsAbrechnung.KundeNrCol];
					drRech[(int)dsRechnungseingang.RG_DATUMCol] = dtRechungsdatum;
					drRech[(int)dsAbrechnung.WiegeartCol] = 0;
					drRech[(int)dsAbrechnung.BruttoCol] = 0m;
					drRech[(int)dsAbrechnung.NettoCol] = 0m;
					drRech[(int)dsAbrechnung.RG_USTCol] = drAbrechung[(int)dsAbrechnung.RG_UstCol];
					dtRech.Rows.Add(drRech);
					// This block runs only when a customer's invoice is created, so the threshing
					// charge lands on that customer's first settlement.
					if (wiz.pageParam.DruschBetrag > 0)
					{
						decimal satz = Dec(drAbrechung[(int)dsAbrechnung.RG_UstCol]);
						decimal dPreis = wiz.pageParam.DruschPreis;
						decimal dBetrag = wiz.pageParam.DruschBetrag;
						if (wiz.pageParam.DruschBrutto && satz > 0)
						{
							// A gross charge is converted to net. For example, 50.00 at 20 % gives
							// 50 / 120 × 100 = 41.67.
							dPreis = decimal.Round(dPreis / (100 + satz) * 100, 2, MidpointRounding.AwayFromZero);
							dBetrag = decimal.Round(dBetrag / (100 + satz) * 100, 2, MidpointRounding.AwayFromZero);
						}
						AddPos(drAbrechung, ref rowper, "SP", wiz.pageParam.DruschPosText, -dPreis, -dBetrag);
						// The threshing charge lowers the flat deductions and therefore the net.
						drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] = Dec(drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol]) - dBetrag;
					}
				}

				// Net = goods amount + drying + aspiration + flat surcharges, where deductions are
				// already negative.
				drAbrechung[(int)dsAbrechnung.RestbetragCol] = ware + Dec(drAbrechung[(int)dsAbrechnung.TrocknungCol])
					+ Dec(drAbrechung[(int)dsAbrechnung.AspirationCol]) + Dec(drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol]);
				decimal ust = Dec(drAbrechung[(int)dsAbrechnung.RG_UstCol]);
				// Tax is computed only for a positive rate. For example, a net of 434.00 at 13 %
				// gives 56.42.
				if (ust > 0)
					drAbrechung[(int)dsAbrechnung.UmsatzSteuerCol] = decimal.Round(Dec(drAbrechung[(int)dsAbrechnung.RestbetragCol]) / 100 * ust, 2, MidpointRounding.AwayFromZero);
				dtAbrech.Rows.Add(drAbrechung);

				// The invoice keeps a running count, net sum and tax sum of its settlements.
				drRech[(int)dsAbrechnung.WiegeartCol] = Dec(drRech[(int)dsAbrechnung.WiegeartCol]) + 1;
				drRech[(int)dsAbrechnung.BruttoCol] = Dec(drRech[(int)dsAbrechnung.BruttoCol]) + Dec(drAbrechung[(int)dsAbrechnung.RestbetragCol]);
				drRech[(int)dsAbrechnung.NettoCol] = Dec(drRech[(int)dsAbrechnung.NettoCol]) + Dec(drAbrechung[(int)dsAbrechnung.UmsatzSteuerCol]);
				// When an invoice mixes VAT rates, its rate becomes DBNull.
				if (!drRech[(int)dsAbrechnung.RG_USTCol].Equals(drAbrechung[(int)dsAbrechnung.RG_UstCol]))
					drRech[(int)dsAbrechnung.RG_USTCol] = DBNull.Value;
			}

			// A fixed price of zero or less is a subsequent charge; the header names what it bills.
			if (wiz.pageStreifen.PreisChecked && wiz.pageStreifen.Preis <= 0)
			{
				// For example, a fixed price of 0 with HLG and drying chosen gives the header
				// "Nachberechnung HLG Trocknung".
				edtRgKopf.Text = "Nachberechnung";
				if (wiz.pageParam.QTCount > 0) edtRgKopf.Text += " Qualitäten";
				if (wiz.pageParam.HLG) edtRgKopf.Text += " HLG";
				if (wiz.pageParam.Trocknung) edtRgKopf.Text += " Trocknung";
				if (wiz.pageParam.Aspiration) edtRgKopf.Text += " Aspiration";
			}
			else
				edtRgKopf.Text = wiz.pageStreifen.AllowAddEingang ? "Aufkauf" : "Verkauf";
		}

		/// <summary>
		/// Writes the invoices (numbered unless proforma), settlements, positions and one booking
		/// per invoice in one transaction; a final settlement then locks its deliveries.
		/// </summary>
		public virtual bool SaveAbrechTables()
		{
			frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;
			// PrepareAbrechTables has filled both editors, so they hold dates unless the user
			// cleared them.
			dtRechungsdatum = (DateTime)edtRgDatum.EditValue;
			dtValutendatum = (DateTime)edtValDatum.EditValue;
			object ustIdLand = new CFG(wiz.DbInstance).FA_USTID;

			DataWriter wrRech = RECH.CreateWriter(wiz.DbInstance);
			DataWriter wrAbrechung = ABRECH.CreateWriter(wiz.DbInstance);
			DataWriter wrAbrechPos = ABRECH_POS.CreateWriter(wiz.DbInstance);
			DataWriter wrFibu = BUCH.CreateWriter(wiz.DbInstance);
			// All writers run on one connection so the transaction covers every row.
			wrAbrechung.Query = wrAbrechPos.Query = wrFibu.Query = wrRech.Query;
			// This is an empty table in the BUCH layout, used to build the booking rows.
			DataTable dtFibu = BUCH.Select(wiz.DbInstance, -1);

			// The numbers are drawn before the transaction: the counter is written on its own connection.
			foreach (DataRow drRech in dtRech.Rows)
			{
				// The number is reset so that a proforma invoice is written without one.
				drRech[(int)dsRechnungseingang.SachNrCol] = DBNull.Value;
				drRech[(int)dsRechnungseingang.RG_DATUMCol] = dtRechungsdatum;
				drRech[(int)dsRechnungseingang.RG_KOPFCol] = edtRgKopf.EditValue;
				if (!wiz.Proforma)
				{
					string nr = RECH.NextNr(wiz.DbInstance, dtRechungsdatum);
					// A number beginning with "__" gets "ER" in place of those two characters; the
					// rest is kept.
					if (nr.StartsWith("__")) nr = "ER" + nr.Substring(2);
					drRech[(int)dsRechnungseingang.SachNrCol] = nr;
				}
			}

			// The shared query puts the invoice, settlement, position and booking inserts into one
			// transaction.
			wrRech.BeginTransaction();
			try
			{
				foreach (DataRow drRech in dtRech.Rows)
				{
					// The invoice is inserted before its settlements, whose RechNrCol takes its
					// IDCol.
					wrRech.Insert(drRech);
					int lfd = 1;
					DataRow drFibu = null;
					foreach (DataRow drAbrech in dtAbrech.Rows)
					{
						// Settlements belong to the invoice of their customer, and deleted rows
						// are skipped.
						if (drAbrech.RowState == DataRowState.Deleted || !drAbrech[(int)dsAbrechnung.KundeCol].Equals(drRech[(int)dsAbrechnung.KundeCol]))
							continue;
						// The temporary key is kept because positions are matched on it. Each
						// match then gets the settlement's PosCol as it stands after Insert.
						object tempKey = drAbrech[(int)dsAbrechnung.PosCol];
						drAbrech[(int)dsAbrechnung.RechNrCol] = drRech[(int)dsRechnungseingang.IDCol];
						// Settlements are numbered 1, 2, 3 within each invoice.
						drAbrech[(int)dsAbrechnung.LfdNrCol] = lfd++;
						wrAbrechung.Insert(drAbrech);
						foreach (DataRow drPos in dtAbrechPos.Rows)
						{
							if (drPos[(int)dsFibuBuchungDetail.LfdNrCol].Equals(tempKey))
							{
								drPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrech[(int)dsAbrechnung.PosCol];
								wrAbrechPos.Insert(drPos);
							}
						}

						// A proforma settlement writes no booking.
						if (wiz.Proforma)
							continue;
						// One booking per invoice: net, tax and quantity summed, accounts from the
						// customer and the first settlement's article.
						if (drFibu == null)
						{
							// The booking is created from the invoice's first settlement, so its
							// accounts come from that settlement's article.
							drFibu = dtFibu.NewRow();
							drFibu[(int)dsFibuBuchungen.KZIdCol] = "ABRECH";
							drFibu[(int)dsFibuBuchungen.HbNrCol] = drRech[(int)dsRechnungseingang.IDCol];
							drFibu[(int)dsFibuBuchungen.RechNrCol] = drRech[(int)dsRechnungseingang.SachNrCol];
							drFibu[(int)dsFibuBuchungen.TextCol] = drRech[(int)dsRechnungseingang.RG_KOPFCol];
							drFibu[(int)dsFibuBuchungen.DatumCol] = dtRechungsdatum;
							drFibu[(int)dsFibuBuchungen.DatumfaelligkeitCol] = dtValutendatum;
							drFibu[(int)dsFibuBuchungen.BetragCol] = 0m;
							drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol] = 0m;
							drFibu[(int)dsFibuBuchungen.AlternativBetragCol] = 0m;
							drFibu[(int)dsFibuBuchungen.KzWCol] = 0;
							DataTable dtKunde = KUNDE.Select(wiz.DbInstance, drRech[(int)dsAbrechnung.KundeCol]);
							DataTable dtArtikel = ARTIKEL.Select(wiz.DbInstance, drAbrech[(int)dsAbrechnung.ArtikelCol]);
							if (dtKunde.Rows.Count > 0)
							{
								drFibu[(int)dsFibuBuchungen.KontoCol] = dtKunde.Rows[0][(int)KUNDE.Columns.KD_NR];
								drFibu[(int)dsFibuBuchungen.KtoUidNummerCol] = dtKunde.Rows[0][(int)KUNDE.Columns.KD_KTO_DEBIT];
							}
							if (dtArtikel.Rows.Count > 0)
							{
								DataRow a = dtArtikel.Rows[0];
								// The article's booking number is used when it is non-empty;
								// otherwise its article number.
								drFibu[(int)dsFibuBuchungen.FibuKtoCol] = a[(int)ARTIKEL.Columns.ART_NR_BUCH] != DBNull.Value && a[(int)ARTIKEL.Columns.ART_NR_BUCH].ToString().Length > 0
									? a[(int)ARTIKEL.Columns.ART_NR_BUCH] : a[(int)ARTIKEL.Columns.ART_NR];
								drFibu[(int)dsFibuBuchungen.KtoUidLandCol] = a[(int)ARTIKEL.Columns.ART_KTO_ERLOES];
								// Customers with a VAT id from another country are booked to the
								// article's EU goods account.
								drFibu[(int)dsFibuBuchungen.KreditorenKontoCol] = dtKunde.Rows.Count > 0 && KUNDE.HasDifferentCountryUID(dtKunde.Rows[0], ustIdLand)
									? a[(int)ARTIKEL.Columns.ART_KTO_WARE_EU] : a[(int)ARTIKEL.Columns.ART_KTO_WARE];
							}
						}
						// Net, tax and quantity accumulate over all settlements of the invoice.
						drFibu[(int)dsFibuBuchungen.BetragCol] = Dec(drFibu[(int)dsFibuBuchungen.BetragCol]) + Dec(drAbrech[(int)dsAbrechnung.RestbetragCol]);
						drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol] = Dec(drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol]) + Dec(drAbrech[(int)dsAbrechnung.UmsatzSteuerCol]);
						// Each settlement overwrites the rate, so the last settlement's rate is
						// kept.
						drFibu[(int)dsFibuBuchungen.MWSTCol] = drAbrech[(int)dsAbrechnung.RG_UstCol];
						drFibu[(int)dsFibuBuchungen.AlternativBetragCol] = Dec(drFibu[(int)dsFibuBuchungen.AlternativBetragCol]) + Dec(drAbrech[(int)dsAbrechnung.WarenwertCol]);
					}
					if (drFibu != null)
					{
						// Gross = summed net + summed tax, set once all settlements are counted.
						drFibu[(int)dsFibuBuchungen.AlternativBetrag_MWSTCol] = Dec(drFibu[(int)dsFibuBuchungen.BetragCol]) + Dec(drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol]);
						dtFibu.Rows.Add(drFibu);
						wrFibu.Insert(drFibu);
					}
				}
				wrRech.CommitTransaction();
			}
			catch
			{
				// The rollback covers all four writers; the exception goes on to OnWizardFinish,
				// which shows it.
				wrRech.RollbackTransaction();
				throw;
			}

			// Deliveries are locked after the commit, outside the transaction, one call per
			// settlement.
			if (!wiz.Proforma && wiz.EndAbrechnung)
				foreach (DataRow drAbrech in dtAbrech.Rows)
					WIEGESTR.SperrAbrechnung(wiz.DbInstance, drAbrech[(int)dsAbrechnung.WiegestreifenCol]);
			return true;
		}

		/// <summary>
		/// The date editors start without a value so that PrepareAbrechTables applies its defaults.
		/// The two checkboxes share one position.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRgDatum = new Label();
			this.edtRgDatum = new DateEdit();
			this.lblValDatum = new Label();
			this.edtValDatum = new DateEdit();
			this.lblRgKopf = new Label();
			this.edtRgKopf = new TextEdit();
			this.gridData = new GridControl();
			this.gridViewList = new GridView();
			this.chkEndAbrechnung = new CheckEdit();
			this.chkDeleteAfterPrint = new CheckEdit();
			this.SuspendLayout();
			this.lblRgDatum.Location = new System.Drawing.Point(8, 68);
			this.lblRgDatum.Size = new System.Drawing.Size(96, 16);
			this.lblRgDatum.Text = "Rechnungsdatum:";
			this.edtRgDatum.Location = new System.Drawing.Point(108, 66);
			this.edtRgDatum.Size = new System.Drawing.Size(110, 20);
			this.edtRgDatum.EditValue = null;
			this.lblValDatum.Location = new System.Drawing.Point(232, 68);
			this.lblValDatum.Size = new System.Drawing.Size(86, 16);
			this.lblValDatum.Text = "Valutadatum:";
			this.edtValDatum.Location = new System.Drawing.Point(322, 66);
			this.edtValDatum.Size = new System.Drawing.Size(110, 20);
			this.edtValDatum.EditValue = null;
			this.lblRgKopf.Location = new System.Drawing.Point(8, 94);
			this.lblRgKopf.Size = new System.Drawing.Size(96, 16);
			this.lblRgKopf.Text = "Kopftext:";
			this.edtRgKopf.Location = new System.Drawing.Point(108, 92);
			this.edtRgKopf.Size = new System.Drawing.Size(324, 20);
			this.gridData.MainView = this.gridViewList;
			this.gridData.Location = new System.Drawing.Point(8, 120);
			this.gridData.Size = new System.Drawing.Size(684, 220);
			this.gridData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridViewList.OptionsBehavior.Editable = false;
			this.chkEndAbrechnung.Location = new System.Drawing.Point(8, 348);
			this.chkEndAbrechnung.Size = new System.Drawing.Size(400, 19);
			this.chkEndAbrechnung.Properties.Caption = "Endabrechnung (Lieferungen für weitere Abrechnungen sperren)";
			this.chkDeleteAfterPrint.Location = new System.Drawing.Point(8, 348);
			this.chkDeleteAfterPrint.Size = new System.Drawing.Size(400, 19);
			this.chkDeleteAfterPrint.Properties.Caption = "Probelauf (nach der Vorschau wieder löschen)";
			this.m_titleLabel.Text = "Vorschau der Abrechnung";
			this.m_subtitleLabel.Text = "Prüfen Sie die Abrechnung und speichern Sie sie mit Fertigstellen.";
			this.Controls.AddRange(new Control[] { lblRgDatum, edtRgDatum, lblValDatum, edtValDatum, lblRgKopf, edtRgKopf, gridData, chkEndAbrechnung, chkDeleteAfterPrint });
			this.Name = "pageWizardAbrechnungVorschau";
			this.Size = new System.Drawing.Size(700, 380);
			this.ResumeLayout(false);
		}
	}
}
