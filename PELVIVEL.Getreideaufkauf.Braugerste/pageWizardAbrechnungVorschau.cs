/*
 * Builds and saves the Braugerste settlement preview as a page of the settlement wizard, derived
 * from the shared settlement preview page. PrepareAbrechTables reads the checked weigh tickets
 * from the wizard's ticket page and computes a settlement row in dtAbrech for each one, with its
 * priced positions in dtAbrechPos. It groups the settlements by customer into invoice rows in
 * dtRech. Each ticket's quantity is split by two sievings into Braugerste and Ausputzgerste, which
 * are priced separately. SaveAbrechTables must run after the preparation: it writes invoices,
 * settlements and positions and, unless the run is pro forma, adds three accounting entries per
 * invoice and may lock the tickets.
 */
namespace PELVIVEL.Getreideaufkauf.Braugerste {
	/// <summary>
	/// Zusammenfassung für pageWizardAbrechnungVorschau.
	/// </summary>
	public class pageWizardAbrechnungVorschau : PELVIVEL.Getreideaufkauf.Forms.pageWizardAbrechnungVorschau {
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		protected System.ComponentModel.IContainer components;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The designer container is disposed only when disposing is true and
			// InitializeComponent created one; the base class cleanup runs in every case
			// afterwards.
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		/// <summary>
		/// Only the designer setup runs here; the inherited tables and grid stay empty until
		/// PrepareAbrechTables fills them.
		/// </summary>
		public pageWizardAbrechnungVorschau() {
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the three preview tables from scratch on every call, so calling it again after
		/// the user changes wizard pages replaces the earlier result instead of adding to it. Any
		/// exception leaves the tables partly filled and is passed on to the caller.
		/// </summary>
		public override void PrepareAbrechTables() {
			// The page expects its wizard to be a frmWizardAbrechnung; all ticket, parameter and
			// Brau data is reached through wiz.
			frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;

			PELVIVEL.Getreideaufkauf.Database.Tables.CFG cfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(wiz.DbInstance);
			// UstIDLand is compared with each customer by HasDifferentCountryUID to decide whether
			// a zero tax rate applies.
			object UstIDLand = cfg.FA_USTID;

			// The current cursor is kept, or Default when there is none, so the finally block
			// always has a cursor to restore.
			System.Windows.Forms.Cursor crsr = (System.Windows.Forms.Cursor.Current == null) ? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try {
				#region Einstellungen
				// An empty invoice date editor gets a default from CompareGJahr for today: a
				// positive result picks the fiscal year's end date and a negative one its start
				// date. A result of zero leaves dtRechungsdatum unchanged and writes its current
				// value into the editor.
				if ( edtRgDatum.EditValue == null || edtRgDatum.EditValue == System.DBNull.Value ) {
					int comp = wiz.DbInstance.CompareGJahr( System.DateTime.Today );
					if ( comp > 0 ) dtRechungsdatum = wiz.DbInstance.GJahrEnde.Date;
					if ( comp < 0 ) dtRechungsdatum = wiz.DbInstance.GJahrStart.Date;
					this.edtRgDatum.EditValue = dtRechungsdatum;
				}

				// The value date follows the same rule, checked on its own, so a date the user
				// already entered in either editor is kept.
				if ( edtValDatum.EditValue == null || edtValDatum.EditValue == System.DBNull.Value ) {
					int comp = wiz.DbInstance.CompareGJahr( System.DateTime.Today );
					if ( comp > 0 ) dtValutendatum = wiz.DbInstance.GJahrEnde.Date;
					if ( comp < 0 ) dtValutendatum = wiz.DbInstance.GJahrStart.Date;
					this.edtValDatum.EditValue = dtValutendatum;
				}


				#endregion

				// The grid is initialised only once. Its rows are then deleted from the front
				// until none remain, and the three tables are cleared.
				if ( gridData.DataSource == null ) this.InitGrid();
				while ( gridViewList.DataRowCount > 0 ) gridViewList.DeleteRow( 0 );

				dtRech.Rows.Clear();
				dtAbrech.Rows.Clear();
				dtAbrechPos.Rows.Clear();

				// These are the starting rows. dr and drArtikel are swapped per ticket when the
				// ticket names another customer or article; drArtikelBrau and drBrauQT1 stay fixed
				// for the whole run.
				System.Data.DataRow dr = wiz.pageStreifen.GetKundeDataRow();
				System.Data.DataRow drArtikel = wiz.pageStreifen.GetArtikelDataRow();
				System.Data.DataRow drArtikelBrau = wiz.pageBrau.GetArtikelDataRow();
				System.Data.DataRow drBrauQT1 = wiz.pageBrau.GetSiebung1QTDataRow();
				// The factor is read from index 7 of the starting article row, with 1 used for a
				// missing row or value and for zero, so the later divisions never divide by zero.
				// It is not re-read when drArtikel is swapped for a later ticket.
				decimal dStatistikFaktor = ( drArtikel != null && drArtikel[7] != System.DBNull.Value ) ? System.Convert.ToDecimal( drArtikel[7] ) : 1;
				if ( dStatistikFaktor == 0 )
					dStatistikFaktor = 1;

				// Without a starting article row no ticket is processed: the tables stay empty and
				// only the header text is set.
				if ( drArtikel != null ) { // Warenwert
					// The index counts every ticket row, checked or not, and the loop ends at the
					// first null row. Settlement keys are -(index+1), so they stay unique but can
					// have gaps; for example, checked tickets 0 and 2 get -1 and -3.
					for ( int nRowStr = 0; true; nRowStr++ ) {
						int rowper = 1;

						System.Data.DataRow drSource = wiz.pageStreifen.GetStreifenDataRow( nRowStr );
						if ( drSource == null ) break;
						if ( !wiz.pageStreifen.GetStreifenChecked( drSource[(int)dsWiegeStreifen.IDCol] ) ) continue;

						#region Artikel und Kunde ermitteln
						// The article must resolve to exactly one row. Zero or several rows raise
						// an ApplicationException naming the ticket number and the row count,
						// which ends the whole preparation.
						if ( !drArtikel[(int)dsArtikel.IDCol].Equals( drSource[(int)dsWiegeStreifen.ARTIKEL_ID] ) ) {
							System.Data.DataTable t = Getreideaufkauf.Database.Tables.ARTIKEL.Select( wiz.DbInstance, drSource[(int)dsWiegeStreifen.ARTIKEL_ID] );
							if ( t.Rows.Count == 1 )
								drArtikel = t.Rows[0];
							else
								throw new System.ApplicationException( "Fehler beim Ermitteln des Artikeldatensatzes für die Lieferung " + drSource[(int)dsWiegeStreifen.NrCol].ToString() + " cnt=" + t.Rows.Count.ToString() );
						}

						// The customer is resolved by the same rule; the customer row found here
						// decides the tax rate below.
						if ( !dr[(int)dsKunde.IDCol].Equals( drSource[(int)dsWiegeStreifen.KUNDE_ID] ) ) {
							System.Data.DataTable t = Getreideaufkauf.Database.Tables.KUNDE.Select( wiz.DbInstance, drSource[(int)dsWiegeStreifen.KUNDE_ID] );
							if ( t.Rows.Count == 1 )
								dr = t.Rows[0];
							else
								throw new System.ApplicationException( "Fehler beim Ermitteln des Kundendatensatzes für die Lieferung " + drSource[(int)dsWiegeStreifen.NrCol].ToString() + " cnt=" + t.Rows.Count.ToString() );
						}
						#endregion

						// The sign of the net weight drives all the sign handling below: a
						// negative menge flips quantities and amounts.
						decimal menge = System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.NettoCol] );
						// A missing price is written back as 0 into the ticket row itself, so the
						// conversion below finds a number; the ticket page sees this change.
						if ( drSource[(int)dsWiegeStreifen.PreisCol] == System.DBNull.Value )
							drSource[(int)dsWiegeStreifen.PreisCol] = 0m;
						// When the ticket page's price override is checked, its single Preis
						// applies to every ticket; otherwise each ticket's own price is used.
						decimal gpreis = wiz.pageStreifen.PreisChecked ? wiz.pageStreifen.Preis :
									System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.PreisCol] );

						#region Abrechnung.WiegestreifenCol
						// The settlement row takes the negative temporary key, ticket, article and
						// customer data, LOT_NR in the Warenwert column and ABHOL_ID in the WWb
						// column. Every amount starts at 0, so the Convert calls in later sums
						// always find a number.
						System.Data.DataRow drAbrechung = dtAbrech.NewRow();
						drAbrechung[(int)dsAbrechnung.PosCol] = -(nRowStr + 1);
						drAbrechung[(int)dsAbrechnung.WiegestreifenCol] = drSource[(int)dsWiegeStreifen.IDCol];
						drAbrechung[(int)dsAbrechnung.WiegestreifenNrCol] = drSource[(int)dsWiegeStreifen.NrCol];
						drAbrechung[(int)dsAbrechnung.ArtikelCol] = drSource[(int)dsWiegeStreifen.ARTIKEL_ID];
						drAbrechung[(int)dsAbrechnung.ArtikelNrCol] = drSource[(int)dsWiegeStreifen.ARTIKEL_NAME];
						drAbrechung[(int)dsAbrechnung.KundeCol] = drSource[(int)dsWiegeStreifen.KUNDE_ID];
						drAbrechung[(int)dsAbrechnung.KundeNrCol] = drSource[(int)dsWiegeStreifen.KUNDE_NAME];
						drAbrechung[(int)dsAbrechnung.EWGCol] = gpreis;
						drAbrechung[(int)dsAbrechnung.StatFaktorCol] = dStatistikFaktor;
						drAbrechung[(int)dsAbrechnung.WarenwertCol] = drSource[(int)dsWiegeStreifen.LOT_NR];
						drAbrechung[(int)dsAbrechnung.WWbCol] = drSource[(int)dsWiegeStreifen.ABHOL_ID];
						drAbrechung[(int)dsAbrechnung.HLGCol] = 0;
						drAbrechung[(int)dsAbrechnung.QTkgCol] = 0;
						drAbrechung[(int)dsAbrechnung.ZapStelleCol] = 0;
						drAbrechung[(int)dsAbrechnung.ZusatzZapCol] = 0;
						drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] = 0;
						drAbrechung[(int)dsAbrechnung.UmsatzSteuerCol] = 0;
						drAbrechung[(int)dsAbrechnung.RechDatumCol] = this.dtRechungsdatum;
						drAbrechung[(int)dsAbrechnung.TrocknungCol] = 0;
						drAbrechung[(int)dsAbrechnung.AspirationCol] = 0;
						drAbrechung[(int)dsAbrechnung.RestbetragCol] = 0;
						drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] = 0;
						drAbrechung[(int)dsAbrechnung.MengeNachSiebung2Col] = 0;

						// For a negative menge the Warenwert quantity is negated, for example
						// 12,000 becomes -12,000; DBNull is left as it is.
						if ( menge < 0 && drAbrechung[(int)dsAbrechnung.WarenwertCol] != System.DBNull.Value ) // Lieferung
							drAbrechung[(int)dsAbrechnung.WarenwertCol] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.WarenwertCol] );

						gridViewList.UpdateCurrentRow();

						// The rate is 0 when the customer has a different country UID. Otherwise
						// it is the customer's rate, falling back to the article's rate when the
						// customer's is DBNull. It can still be DBNull if both are empty, and the
						// tax step skips that case.
						if(Getreideaufkauf.Database.Tables.KUNDE.HasDifferentCountryUID(dr, UstIDLand)) {
						drAbrechung[(int)dsAbrechnung.RG_UstCol] = 0m; }
						else {
						drAbrechung[(int)dsAbrechnung.RG_UstCol] = dr[(int)dsKunde.UmsatzsteuerCol] != System.DBNull.Value ?
							dr[(int)dsKunde.UmsatzsteuerCol] : drArtikel[(int)dsArtikel.UmsatzSteuerCol]; }
							
						#endregion

						#region EVPos
						// The base price position is always the first one, with Pos 1. Every
						// position of this settlement carries the settlement's negative key in its
						// LfdNr column and is numbered by rowper.
						System.Data.DataRow drAbrechPos = dtAbrechPos.NewRow();
						drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
						drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
						drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "BP";
						drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = "Basispreis";
						drAbrechPos[(int)dsAbrechnungPos.WertCol] = gpreis;
						drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = System.DBNull.Value;

						dtAbrechPos.Rows.Add( drAbrechPos );
						#endregion

						// HLG
						if ( wiz.pageParam.HLG && drSource[(int)dsWiegeStreifen.HLG] != System.DBNull.Value ) {
							// HLG applies only with the HLG parameter on and a value on the
							// ticket. The value becomes an addend of the unit result and an HL
							// position.
							drAbrechung[(int)dsAbrechnung.HLGCol] = System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.HLG] );

							drAbrechPos = dtAbrechPos.NewRow();
							drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
							drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
							drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "HL";
							drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = "Zuschlag HLG";
							drAbrechPos[(int)dsAbrechnungPos.WertCol] = drAbrechung[(int)dsAbrechnung.HLGCol];
							drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = System.DBNull.Value;

							dtAbrechPos.Rows.Add( drAbrechPos );
						}

						// Qualitäten
						System.Data.DataTable dtQT = Getreideaufkauf.Database.Tables.WIEGESTR_QT.Select( wiz.DbInstance, drSource[(int)dsWiegeStreifen.IDCol] );

						// Siebung 1 keeps ANTEIL_BRT percent of |Warenwert|, rounded to whole
						// units, as Warenwert and moves the rest to MengeNachSiebung1. Example:
						// -12,000 with share 85 gives 10,200 and 1,800, both negated to -10,200
						// and -1,800 because menge is negative. Several matching rows would apply
						// one after another to the already reduced value.
						for ( int j = 0; j < dtQT.Rows.Count; j++ ) { // Siebungen
							if ( dtQT.Rows[j][(int)dsQT.QUALITAET_IDCol].Equals( wiz.pageBrau.Siebung1Id ) &&
								dtQT.Rows[j][(int)dsQT.ANTEIL_BRTCol] != System.DBNull.Value ) {
								decimal dbXgewicht = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.WarenwertCol] );

								decimal dbBraugerste = System.Math.Round( ( System.Math.Abs( dbXgewicht ) / 100 )
									* System.Convert.ToDecimal( dtQT.Rows[j][(int)dsQT.ANTEIL_BRTCol] ), 0, System.MidpointRounding.AwayFromZero );

								drAbrechung[(int)dsAbrechnung.WarenwertCol] = dbBraugerste;
								drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] = System.Math.Abs( dbXgewicht ) - dbBraugerste;

								if ( menge < 0 && drAbrechung[(int)dsAbrechnung.WarenwertCol] != System.DBNull.Value )
									drAbrechung[(int)dsAbrechnung.WarenwertCol] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.WarenwertCol] );

								if ( menge < 0 && drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] != System.DBNull.Value )
									drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] );
							}
						}

						// Siebung 2 splits the Siebung 1 remainder again: its share stays in
						// MengeNachSiebung1 and the rest goes to MengeNachSiebung2. Example: 1,800
						// with share 60 gives 1,080 and 720, negated for a negative menge. It must
						// run after Siebung 1 because it reads that result; without a Siebung 1
						// match it works on 0.
						for ( int j = 0; j < dtQT.Rows.Count; j++ ) { // Siebungen
							if ( dtQT.Rows[j][(int)dsQT.QUALITAET_IDCol].Equals( wiz.pageBrau.Siebung2Id ) &&
								dtQT.Rows[j][(int)dsQT.ANTEIL_BRTCol] != System.DBNull.Value ) {
								decimal dbXgewicht = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] );

								decimal dbBraugerste = System.Math.Round( ( System.Math.Abs( dbXgewicht ) / 100 )
									* System.Convert.ToDecimal( dtQT.Rows[j][(int)dsQT.ANTEIL_BRTCol] ), 0, System.MidpointRounding.AwayFromZero );

								drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] = dbBraugerste;
								drAbrechung[(int)dsAbrechnung.MengeNachSiebung2Col] = System.Math.Abs( dbXgewicht ) - dbBraugerste;

								if ( menge < 0 && drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] != System.DBNull.Value )
									drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] );

								if ( menge < 0 && drAbrechung[(int)dsAbrechnung.MengeNachSiebung2Col] != System.DBNull.Value )
									drAbrechung[(int)dsAbrechnung.MengeNachSiebung2Col] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.MengeNachSiebung2Col] );
							}
						}

						// Each quality selected on the parameter page that has a correction amount
						// adds a QT position and is summed into QTkg, which enters the unit
						// result. Example: corrections of -0.30 and +0.10 give QTkg -0.20.
						for (int j = 0; j < dtQT.Rows.Count; j++) { // QT
							if (wiz.pageParam.QT(dtQT.Rows[j][(int)dsQT.QUALITAET_IDCol]) && dtQT.Rows[j][(int)dsQT.KORREKTUR_EURO] != System.DBNull.Value) {
								decimal dbKorrektur = System.Convert.ToDecimal(dtQT.Rows[j][(int)dsQT.KORREKTUR_EURO]);

								drAbrechPos = dtAbrechPos.NewRow();
								drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
								drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
								drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "QT";
								drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = dtQT.Rows[j][(int)dsQT.QUALITAET_NAME].ToString();
								drAbrechPos[(int)dsAbrechnungPos.WertCol] = dbKorrektur;
								drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = System.DBNull.Value;

								dtAbrechPos.Rows.Add( drAbrechPos );

								drAbrechung[(int)dsAbrechnung.QTkgCol] = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.QTkgCol] ) + dbKorrektur;
							}
						}

						// The ticket's ZAP rows are read once and scanned twice: first for
						// SZ_PLUSMINUS "0", whose amounts are summed into ZusatzZap and so into
						// the unit result, and later for "1", whose amounts are flat deductions.
						System.Data.DataTable dtZapStellen = Getreideaufkauf.Database.Tables.WIEGESTR_ZAP.Select( wiz.DbInstance, drSource[(int)dsWiegeStreifen.IDCol] );

						for ( int j = 0; j < dtZapStellen.Rows.Count; j++ ) { // ZAP
							if ( wiz.pageParam.ZAP( dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.VERR_ZAP_IDCol] )
								&& dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.SZ_PLUSMINUSCol].ToString() == "0"
								&& dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.VERRECHNUNGS_KENNUNGCol].ToString() == "1"
								&& dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.BETRAGCol] != System.DBNull.Value ) {
								
								drAbrechPos = dtAbrechPos.NewRow();
								drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
								drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;

								decimal dbZAP = System.Convert.ToDecimal( dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.BETRAGCol] );
								drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "SZ";
								drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.BEZEICHNUNGCol].ToString();
								drAbrechPos[(int)dsAbrechnungPos.WertCol] = dbZAP;
								drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = System.DBNull.Value;

								drAbrechung[(int)dsAbrechnung.ZusatzZapCol] = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ZusatzZapCol] ) + dbZAP;

								dtAbrechPos.Rows.Add( drAbrechPos );
							}
						}

						// uste /Zw
						drAbrechung[(int)dsAbrechnung.ErgebnisCol] =
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.EWGCol] ) +
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.HLGCol] ) +
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.QTkgCol] ) +
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ZusatzZapCol] );

						// The unit result is EWG + HLG + QTkg + ZusatzZap. For example, 18.50 +
						// 0.50 - 0.20 + 0.20 gives 19.00, which is negated for a negative menge.
						if ( menge < 0 )
							drAbrechung[(int)dsAbrechnung.ErgebnisCol] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ErgebnisCol] );

						// The total is round(|Warenwert| / factor × unit result, 2), using the
						// Warenwert left after sieving. Example: 10,200 / 100 × 19.00 = 1,938.00.
						decimal dMenge = System.Math.Abs( System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.WarenwertCol] ) )
										/ dStatistikFaktor;
						drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] = decimal.Round( dMenge * System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ErgebnisCol] ), 2, System.MidpointRounding.AwayFromZero );

						// The total is negated only when Warenwert and menge have opposite signs.
						// With both negative, -19.00 × 102 = -1,938.00 is kept as it is.
						if ( ( menge > 0 && System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.WarenwertCol] ) < 0 )
							|| ( menge < 0 && System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.WarenwertCol] ) > 0 ) )
							drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] );

						// uste / Zw pos
						drAbrechPos = dtAbrechPos.NewRow();
						// The WW position holds the unit result in Wert and the total in the
						// Wechselkurs column. The save step sums these totals into the WALVAT
						// booking.
						drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
						drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
						drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "WW";
						drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = "Warenwert Braugerste";
						drAbrechPos[(int)dsAbrechnungPos.WertCol] = drAbrechung[(int)dsAbrechnung.ErgebnisCol];
						drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol];
						dtAbrechPos.Rows.Add( drAbrechPos );

						#region Ausputzgerste
						// The Brau article's own statistics factor is used here, with 1 used when
						// it is missing or zero.
						decimal dbStatistikfaktorBrau =	( drArtikelBrau[(int)dsArtikel.StatFaktorCol] != System.DBNull.Value ) ? 
							System.Convert.ToDecimal( drArtikelBrau[(int)dsArtikel.StatFaktorCol] ) : 1;
						if(dbStatistikfaktorBrau == 0)
							dbStatistikfaktorBrau = 1;

						// The Ausputzgerste value is round(|MengeNachSiebung1| / factor ×
						// pageBrau.Preis, 2). Example: 1,800 / 100 × 12.00 = 216.00. Because the
						// quantity is taken as an absolute value, the sign follows the Brau price
						// alone.
						decimal dbMengeBrau = System.Math.Abs( System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.MengeNachSiebung1Col] ) )
						/ dbStatistikfaktorBrau;
						decimal dbPreisBrau = wiz.pageBrau.Preis;
						decimal dbWarenwertBrau = decimal.Round( dbMengeBrau * dbPreisBrau, 2, System.MidpointRounding.AwayFromZero );

						// The W2 position holds the Brau price in Wert and the Ausputzgerste value
						// in Wechselkurs. That value is added to the total, for example 1,938.00 +
						// 216.00 = 2,154.00, and the save step sums it into the WARE booking.
						drAbrechPos = dtAbrechPos.NewRow();
						drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
						drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
						drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "W2";
						drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = "Warenwert Ausputzgerste";
						drAbrechPos[(int)dsAbrechnungPos.WertCol] = dbPreisBrau;
						drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = dbWarenwertBrau;
						dtAbrechPos.Rows.Add( drAbrechPos );
						drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] ) + System.Convert.ToDecimal( drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] );
						
						//Fibumgen
						System.Data.DataRow dr_noarray = drAbrechung;
						// dr_noarray is the same row object. Index 31 receives eight
						// semicolon-separated fields taken from the Brau quality row, the Brau
						// article row, the settlement's value at index 33, the Brau price and the
						// Ausputzgerste value. Semicolons are removed from the text fields so they
						// cannot add extra separators.
						dr_noarray[31] = string.Format("{0};{1};{2};{3};{4};{5};{6};{7}",
							drBrauQT1[0],drBrauQT1[2].ToString().Replace(";",""),
							drArtikelBrau[0],drArtikelBrau[1].ToString().Replace(";",""),
							drArtikelBrau[2].ToString().Replace(";",""),
							drAbrechung[33],dbPreisBrau,dbWarenwertBrau);


						#endregion

						// Trocknung
						if ( wiz.pageParam.Trocknung && drSource[(int)dsWiegeStreifen.TROCKNUNG] != System.DBNull.Value ) {
							// This runs only with the drying parameter on and a drying value on
							// the ticket. The rate is also shown as the TR position's unit value.
							decimal dbSatz = System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.TROCKNUNG_PREIS] )
											* System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.TROCKNUNG] );

							// The drying deduction is EW / statistics factor × the position's rate
							// (TROCKNUNG_PREIS × TROCKNUNG), rounded to cents and stored negative.
							// Example: 25,000 / 100 × 1 × 1.20 gives −300.00. EW and
							// TROCKNUNG_PREIS must also be set, or the conversions throw.
							drAbrechung[(int)dsAbrechnung.TrocknungCol] = - decimal.Round( ( System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.EW] ) / dStatistikFaktor )
								* dbSatz, 2, System.MidpointRounding.AwayFromZero );

							// A negative menge flips the sign, so -300.00 becomes 300.00.
							if ( menge < 0 )
								drAbrechung[(int)dsAbrechnung.TrocknungCol] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.TrocknungCol] );

							// The TR position holds the negated rate in Wert and the signed drying
							// amount in Wechselkurs.
							drAbrechPos = dtAbrechPos.NewRow();
							drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
							drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
							drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "TR";
							drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = "Trocknungskosten";
							drAbrechPos[(int)dsAbrechnungPos.WertCol] = - dbSatz;
							drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = drAbrechung[(int)dsAbrechnung.TrocknungCol];
							dtAbrechPos.Rows.Add( drAbrechPos );
						}

						// Aspiration
						if ( wiz.pageParam.Aspiration && drSource[(int)dsWiegeStreifen.ASPIRATION] != System.DBNull.Value ) {
							// Aspiration is -round(EW / factor × ASPIRATION, 2), based on the
							// ticket's EW rather than the sieved Warenwert. Example: 25,000 / 100
							// × 0.80 = -200.00; the sign is flipped for a negative menge.
							drAbrechung[(int)dsAbrechnung.AspirationCol] = - decimal.Round( ( System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.EW] ) / dStatistikFaktor )
								* System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.ASPIRATION] ), 2, System.MidpointRounding.AwayFromZero );

							if ( menge < 0 )
								drAbrechung[(int)dsAbrechnung.AspirationCol] = - System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.AspirationCol] );

							// The AS position holds the negated aspiration rate in Wert and the
							// signed amount in Wechselkurs.
							drAbrechPos = dtAbrechPos.NewRow();
							drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
							drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;
							drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "AS";
							drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = "Aspiration";
							drAbrechPos[(int)dsAbrechnungPos.WertCol] = - System.Convert.ToDecimal( drSource[(int)dsWiegeStreifen.ASPIRATION] ); ;
							drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = drAbrechung[(int)dsAbrechnung.AspirationCol];
							dtAbrechPos.Rows.Add( drAbrechPos );
						}

						// This second ZAP pass takes the flat amounts marked "1". Each one becomes
						// an SP position with no unit value and is added to ZusatzZapAbzug,
						// negated for a negative menge; for example, 50.00 on a negative menge
						// adds -50.00.
						for ( int j = 0; j < dtZapStellen.Rows.Count; j++ ) {
							if ( wiz.pageParam.ZAP( dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.VERR_ZAP_IDCol] )
								&& dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.SZ_PLUSMINUSCol].ToString() == "1"
								&& dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.VERRECHNUNGS_KENNUNGCol].ToString() == "1"
								&& dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.BETRAGCol] != System.DBNull.Value ) { // SZ negativ
								drAbrechPos = dtAbrechPos.NewRow();
								drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
								drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;

								decimal dbZAP = System.Convert.ToDecimal( dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.BETRAGCol] );
								if ( menge < 0 ) dbZAP = - dbZAP;

								drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "SP";
								drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = dtZapStellen.Rows[j][(int)dsWiegestreifenZAP.BEZEICHNUNGCol].ToString();
								drAbrechPos[(int)dsAbrechnungPos.WertCol] = System.DBNull.Value;
								drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = dbZAP;

								drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] ) + dbZAP;

								dtAbrechPos.Rows.Add( drAbrechPos );
							}
						}

						// Rechnung
						System.Data.DataRow drRech = null;
						// The invoice row for this customer is found by a linear search that stops
						// at the first match.
						for ( int j = 0; j < dtRech.Rows.Count && drRech == null; j++ ) {
							if ( dtRech.Rows[j][(int)dsAbrechnung.KundeCol].Equals(
								drAbrechung[(int)dsAbrechnung.KundeCol] ) ) {
								drRech = dtRech.Rows[j];
							}
						}
						// The first settlement of a customer creates its invoice with zeroed
						// counters and copies that settlement's tax rate.
						if ( drRech == null ) {
							drRech = dtRech.NewRow();
							drRech[(int)dsAbrechnung.KundeCol] = drAbrechung[(int)dsAbrechnung.KundeCol];
							drRech[(int)dsRechnungseingang.RG_DATUMCol] =
								this.dtRechungsdatum;
							drRech[(int)dsAbrechnung.WiegeartCol] = 0;
							drRech[(int)dsAbrechnung.BruttoCol] = 0;
							drRech[(int)dsAbrechnung.NettoCol] = 0;
							drRech[(int)dsAbrechnung.RG_USTCol] = drAbrechung[(int)dsAbrechnung.RG_UstCol];
							dtRech.Rows.Add( drRech );

							// The Drusch deduction is added only when an invoice is created, so it
							// appears once per customer. It is attached as an SP position to that
							// customer's first settlement.
							if(wiz.pageParam.DruschBetrag > 0){
								drAbrechPos = dtAbrechPos.NewRow();
								drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrechung[(int)dsAbrechnung.PosCol];
								drAbrechPos[(int)dsAbrechnungPos.PosCol] = rowper++;

								drAbrechPos[(int)dsAbrechnungPos.KennungCol] = "SP";
								drAbrechPos[(int)dsAbrechnungPos.BezeichnungCol] = wiz.pageParam.DruschPosText;

								decimal dbBrutto = wiz.pageParam.DruschPreis;
								decimal dbRechBrutto = wiz.pageParam.DruschBetrag;

								// With DruschBrutto set and a positive rate, both price and amount
								// are converted from gross to net as round(x / (100 + rate) × 100,
								// 2); for example, 107.00 at 7 gives 100.00. Otherwise both are
								// used as entered.
								if(wiz.pageParam.DruschBrutto && drAbrechung[(int)dsAbrechnung.RG_UstCol] != System.DBNull.Value &&
									System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RG_UstCol] ) > 0){
									dbBrutto = decimal.Round(dbBrutto / (100+System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RG_UstCol] )) * 100, 2, System.MidpointRounding.AwayFromZero);
									dbRechBrutto = decimal.Round(dbRechBrutto / (100+System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RG_UstCol] )) * 100, 2, System.MidpointRounding.AwayFromZero);
								}

								// Both values are stored negative, and the amount is subtracted
								// from ZusatzZapAbzug; for example, -50.00 - 100.00 gives -150.00.
								drAbrechPos[(int)dsAbrechnungPos.WertCol] = -dbBrutto;
								drAbrechPos[(int)dsAbrechnungPos.WechselkursCol] = -dbRechBrutto;

								drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] = System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] ) - dbRechBrutto;

								dtAbrechPos.Rows.Add( drAbrechPos );
							}
						}

						// Restbetrag is the total plus drying, aspiration and flat deductions.
						// Example: 2,154.00 - 300.00 - 200.00 - 150.00 = 1,504.00.
						drAbrechung[(int)dsAbrechnung.RestbetragCol] =
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.GesamtErgebnisCol] ) +
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.TrocknungCol] ) +
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.AspirationCol] ) +
							System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.ZusatzZapAbzugCol] );

						// Tax is computed only for a positive rate and rounded to cents. A
						// zero or empty rate keeps the 0 set above. Example: 4,620.63 at 7% gives
						// 323.44.
						if ( drAbrechung[(int)dsAbrechnung.RG_UstCol] != System.DBNull.Value
							&& System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RG_UstCol] ) > 0 ) {

							drAbrechung[(int)dsAbrechnung.UmsatzSteuerCol] =
								decimal.Round( ( System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RestbetragCol] ) / 100 )
								* System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RG_UstCol] ), 2, System.MidpointRounding.AwayFromZero );
						}
						// The settlement is added only after all its values are final.
						dtAbrech.Rows.Add( drAbrechung );

						// The invoice counts its settlements in Wiegeart, sums Restbetrag in
						// Brutto and sums UmsatzSteuer in Netto. Example: settlements of 1,504.00
						// and 800.00 give a count of 2 and a Brutto of 2,304.00.
						drRech[(int)dsAbrechnung.WiegeartCol] = System.Convert.ToDecimal( drRech[(int)dsAbrechnung.WiegeartCol] ) + 1;
						drRech[(int)dsAbrechnung.BruttoCol] = System.Convert.ToDecimal( drRech[(int)dsAbrechnung.BruttoCol] ) + System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.RestbetragCol] );
						drRech[(int)dsAbrechnung.NettoCol] = System.Convert.ToDecimal( drRech[(int)dsAbrechnung.NettoCol] ) + System.Convert.ToDecimal( drAbrechung[(int)dsAbrechnung.UmsatzSteuerCol] );
						// When a settlement's rate differs from the invoice's, the invoice rate
						// becomes DBNull, marking the invoice as having mixed rates.
						if ( !drRech[(int)dsAbrechnung.RG_USTCol].Equals( drAbrechung[(int)dsAbrechnung.RG_UstCol] ) )
							drRech[(int)dsAbrechnung.RG_USTCol] = System.DBNull.Value;

					} // for
				} // if null
				#region Nachberechnung
				// An override price of zero or less produces the header "Nachberechnung" followed
				// by the active QT, HLG, Trocknung and Aspiration words in that order, for example
				// "Nachberechnung Qualitäten HLG". Otherwise the header is "Aufkauf" or "Verkauf",
				// depending on AllowAddEingang.
				if ( wiz.pageStreifen.PreisChecked && wiz.pageStreifen.Preis <= 0 ) {
					this.edtRgKopf.Text = "Nachberechnung";
					if ( wiz.pageParam.QTCount > 0 )
						this.edtRgKopf.Text += " Qualitäten";
					if ( wiz.pageParam.HLG )
						this.edtRgKopf.Text += " HLG";
					if ( wiz.pageParam.Trocknung )
						this.edtRgKopf.Text += " Trocknung";
					if ( wiz.pageParam.Aspiration )
						this.edtRgKopf.Text += " Aspiration";
				} else
					this.edtRgKopf.Text = wiz.pageStreifen.AllowAddEingang ? "Aufkauf" : "Verkauf";
				#endregion
			}
			catch { throw; }
			finally {
				// The saved cursor is restored even when the preparation throws.
				System.Windows.Forms.Cursor.Current = crsr;
			}
		}
		
		/// <summary>
		/// Writes the tables built by PrepareAbrechTables. It returns true on completion and passes
		/// any exception on to the caller.
		/// </summary>
		public override bool SaveAbrechTables() {
			// Both editors must hold a DateTime for these casts to succeed. Dates the user changed
			// after the preparation take effect from here on.
			dtRechungsdatum = (System.DateTime)this.edtRgDatum.EditValue;
			dtValutendatum = (System.DateTime)this.edtValDatum.EditValue;
			#region Initialisierung
			System.Windows.Forms.Cursor crsr = (System.Windows.Forms.Cursor.Current == null) ? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			#endregion
			try {
				frmWizardAbrechnung wiz = this.Wizard as frmWizardAbrechnung;

				PELVIVEL.Getreideaufkauf.Database.Tables.CFG cfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(wiz.DbInstance);
				object UstIDLand = cfg.FA_USTID;

				#region Initialisierung
				// The settlement writer's transaction is begun here and committed only after all
				// invoices are written, so an exception skips the commit. The BUCH table serves
				// only to create and hold the new booking rows.
				PELVIVEL.Tools.SQL.DataWriter wrFibu = Getreideaufkauf.Database.Tables.BUCH.CreateWriter( wiz.DbInstance );
				PELVIVEL.Tools.SQL.DataWriter wrRech = Getreideaufkauf.Database.Tables.RECH.CreateWriter( wiz.DbInstance );
				PELVIVEL.Tools.SQL.DataWriter wrAbrechung = Getreideaufkauf.Database.Tables.ABRECH.CreateWriter( wiz.DbInstance );
				PELVIVEL.Tools.SQL.DataWriter wrAbrechPos = Getreideaufkauf.Database.Tables.ABRECH_POS.CreateWriter( wiz.DbInstance );
				System.Data.DataTable dtFibu = Getreideaufkauf.Database.Tables.BUCH.Select( wiz.DbInstance, -1 );
				wrAbrechung.BeginTransaction();
				#endregion

				// The Brau article row supplies the accounts for each invoice's WARE booking.
				System.Data.DataRow drArtikelBrau = wiz.pageBrau.GetArtikelDataRow();

				for ( int nRowRech = 0; nRowRech < this.dtRech.Rows.Count; nRowRech++ ) {
					System.Data.DataRow drRech = this.dtRech.Rows[nRowRech];
					// SachNr is cleared first, so a pro forma invoice is saved without a number.
					drRech[(int)dsRechnungseingang.SachNrCol] = System.DBNull.Value;
					drRech[(int)dsRechnungseingang.RG_DATUMCol] = this.dtRechungsdatum;
					// The invoice date is set both in the row and as a parameter of the invoice
					// writer's query.
					wrRech.Query.SetParam( "RG_DATUM", drRech[(int)dsRechnungseingang.RG_DATUMCol] );

					if ( !wiz.Proforma ) {
						// A number is drawn per invoice date; a leading "__" is replaced by "ER",
						// so "__0042" becomes "ER0042". Other numbers are kept as they are.
						string sArNr = Getreideaufkauf.Database.Tables.RECH.NextNr( wiz.DbInstance, (System.DateTime)drRech[(int)dsRechnungseingang.RG_DATUMCol] );
						if ( sArNr.StartsWith( "__" ) ) sArNr = "ER" + sArNr.Substring( 2 );
						drRech[(int)dsRechnungseingang.SachNrCol] = sArNr;
					}
					// The header comes from the editor, and MWST is rounded to cents before the
					// insert.
					drRech[(int)dsRechnungseingang.RG_KOPFCol] = this.edtRgKopf.EditValue;
					drRech[(int)dsRechnungseingang.MWSTCol] =
						decimal.Round( System.Convert.ToDecimal( drRech[(int)dsRechnungseingang.MWSTCol] ), 2, System.MidpointRounding.AwayFromZero );
					wrRech.Insert( drRech );

					// rowper restarts for each invoice and numbers its settlements 1 to n in
					// LfdNr. The three booking rows stay null until the first matching settlement
					// in a run that is not pro forma.
					int rowper = 1;
					System.Data.DataRow drFibu = null;
					System.Data.DataRow drFibuWALVAT = null;
					System.Data.DataRow drFibuWARE = null;
					for ( int j = 0; j < dtAbrech.Rows.Count; j++ ) {
						System.Data.DataRow drAbrech = dtAbrech.Rows[j];
						// Settlements are matched to the invoice by customer, the same key the
						// preparation used for grouping.
						if ( drAbrech[(int)dsAbrechnung.KundeCol].Equals( drRech[(int)dsAbrechnung.KundeCol] ) ) {
							// The temporary key is kept before the insert because the positions
							// still carry it.
							object lfdNr = drAbrech[(int)dsAbrechnung.PosCol];
							drAbrech[(int)dsAbrechnung.RechNrCol] = drRech[(int)dsRechnungseingang.IDCol];
							drAbrech[(int)dsAbrechnung.LfdNrCol] = rowper++;

							wrAbrechung.Insert( drAbrech );

							#region Ausputzgerste
							// The sieving quantities are read from the inserted row for the
							// alternative amounts below.
							decimal dbGerste = System.Convert.ToDecimal( 
								drAbrech[(int)dsAbrechnung.MengeNachSiebung1Col] );
							decimal dbMenge = System.Convert.ToDecimal( 
								drAbrech[(int)dsAbrechnung.WarenwertCol] );
							decimal dbWarenwert = 0;
							decimal dbWarenwertFutter = 0;

							// Every position is scanned for each settlement. Matching positions
							// get the settlement's Pos value as it stands after its insert and are
							// then inserted; the Wechselkurs amounts of WW and W2 positions are
							// summed.
							for(int j2 = 0; j2 < dtAbrechPos.Rows.Count; j2++) {
								System.Data.DataRow drAbrechPos = dtAbrechPos.Rows[j2];
								if(drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol].Equals(lfdNr)) {
									drAbrechPos[(int)dsFibuBuchungDetail.LfdNrCol] = drAbrech[(int)dsAbrechnung.PosCol];
									wrAbrechPos.Insert(drAbrechPos);
									if (drAbrechPos[(int)dsFibuBuchungDetail.KennungCol].Equals("WW"))
										dbWarenwert += System.Convert.ToDecimal(drAbrechPos[(int)dsAbrechnungPos.WechselkursCol]);
									if (drAbrechPos[(int)dsFibuBuchungDetail.KennungCol].Equals("W2"))
										dbWarenwertFutter += System.Convert.ToDecimal(drAbrechPos[(int)dsAbrechnungPos.WechselkursCol]);
								} 
							}
							#endregion
							if ( !wiz.Proforma ) {
								// Three booking rows are created at the first settlement of an
								// invoice: drFibu marked "FIBU ONLY" with customer and article
								// accounts, WALVAT marked "WARE ONLY" for the Braugerste value,
								// and WARE marked "WARE ONLY" with the Brau article's accounts.
								if ( drFibu == null ) {
									drFibu = dtFibu.NewRow();
									drFibu[(int)dsFibuBuchungen.KZIdCol] = "ABRECH";
									drFibu[(int)dsFibuBuchungen.HbNrCol] = drRech[(int)dsRechnungseingang.IDCol];
									drFibu[(int)dsFibuBuchungen.RechNrCol] = drRech[(int)dsRechnungseingang.SachNrCol];
									drFibu[(int)dsFibuBuchungen.TextCol] = drRech[(int)dsRechnungseingang.RG_KOPFCol];
									drFibu[(int)dsFibuBuchungen.DatumCol] = drRech[(int)dsRechnungseingang.RG_DATUMCol];
									drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol] = 0.0m;
									drFibu[(int)dsFibuBuchungen.BetragCol] = 0.0m;
									drFibu[(int)dsFibuBuchungen.AlternativBetragCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.AlternativBetrag_MWSTCol] = 0.0m;
									drFibu[(int)dsFibuBuchungen.MWSTCol] = 0.0m;
									drFibu[(int)dsFibuBuchungen.KontoCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.KtoUidLandCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.KreditorenKontoCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.KtoUidNummerCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.ArtUstCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.FibuKtoCol] = System.DBNull.Value;
									drFibu[(int)dsFibuBuchungen.KzWCol] = 0;
									drFibu[(int)dsFibuBuchungen.ExportArtCol] = "FIBU ONLY";
									drFibu[(int)dsFibuBuchungen.DatumfaelligkeitCol] = dtValutendatum;

									// The accounts come from the invoice's customer and from the
									// first settlement's article; later settlements of the same
									// invoice do not change them. Customer values at indexes 1 and
									// 25 are used when a row is found and stay DBNull otherwise.
									System.Data.DataTable dtKunde = Getreideaufkauf.Database.Tables.KUNDE.Select( wiz.DbInstance, drRech[(int)dsAbrechnung.KundeCol] );
									System.Data.DataTable dtArtikel = Getreideaufkauf.Database.Tables.ARTIKEL.Select( wiz.DbInstance, drAbrech[(int)dsAbrechnung.ArtikelCol] );
									if ( dtKunde.Rows.Count > 0 ) {
										drFibu[(int)dsFibuBuchungen.KontoCol] = dtKunde.Rows[0][1];
										drFibu[(int)dsFibuBuchungen.KtoUidNummerCol] = dtKunde.Rows[0][25];
									}
									// The article account at index 1 is replaced by a non-empty
									// value at index 28. Index 12 is copied, and index 14 is
									// replaced by index 15 when the customer has a different
									// country UID.
									if ( dtArtikel.Rows.Count > 0 ) {
										drFibu[(int)dsFibuBuchungen.FibuKtoCol] = dtArtikel.Rows[0][1];
										if (dtArtikel.Rows[0][28] != null && dtArtikel.Rows[0][28] != System.DBNull.Value && !string.IsNullOrEmpty(dtArtikel.Rows[0][28].ToString()))
											drFibu[(int)dsFibuBuchungen.FibuKtoCol] = dtArtikel.Rows[0][28];
										drFibu[(int)dsFibuBuchungen.KtoUidLandCol] = dtArtikel.Rows[0][12];
										drFibu[(int)dsFibuBuchungen.KreditorenKontoCol] = dtArtikel.Rows[0][14];
										if ( dtKunde.Rows.Count > 0 && Getreideaufkauf.Database.Tables.KUNDE.HasDifferentCountryUID( dtKunde.Rows[0], UstIDLand ) )
											drFibu[(int)dsFibuBuchungen.KreditorenKontoCol] = dtArtikel.Rows[0][15];
									}
									drFibu[(int)dsFibuBuchungen.ArtUstCol] = System.DBNull.Value;

									// WALVAT copies the header fields and all the accounts of
									// drFibu.
									drFibuWALVAT = dtFibu.NewRow();
									drFibuWALVAT[(int)dsFibuBuchungen.KZIdCol] = drFibu[(int)dsFibuBuchungen.KZIdCol];
									drFibuWALVAT[(int)dsFibuBuchungen.HbNrCol] = drFibu[(int)dsFibuBuchungen.HbNrCol];
									drFibuWALVAT[(int)dsFibuBuchungen.RechNrCol] = drFibu[(int)dsFibuBuchungen.RechNrCol];
									drFibuWALVAT[(int)dsFibuBuchungen.TextCol] = drFibu[(int)dsFibuBuchungen.TextCol];
									drFibuWALVAT[(int)dsFibuBuchungen.DatumCol] = drFibu[(int)dsFibuBuchungen.DatumCol];
									drFibuWALVAT[(int)dsFibuBuchungen.Betrag_MWSTCol] = 0.0m;
									drFibuWALVAT[(int)dsFibuBuchungen.BetragCol] = 0.0m;
									drFibuWALVAT[(int)dsFibuBuchungen.AlternativBetragCol] = System.DBNull.Value;
									drFibuWALVAT[(int)dsFibuBuchungen.AlternativBetrag_MWSTCol] = 0.0m;
									drFibuWALVAT[(int)dsFibuBuchungen.MWSTCol] = 0.0m;
									drFibuWALVAT[(int)dsFibuBuchungen.KontoCol] = drFibu[(int)dsFibuBuchungen.KontoCol];
									drFibuWALVAT[(int)dsFibuBuchungen.KtoUidNummerCol] = drFibu[(int)dsFibuBuchungen.KtoUidNummerCol];
									drFibuWALVAT[(int)dsFibuBuchungen.FibuKtoCol] = drFibu[(int)dsFibuBuchungen.FibuKtoCol];
									drFibuWALVAT[(int)dsFibuBuchungen.KtoUidLandCol] = drFibu[(int)dsFibuBuchungen.KtoUidLandCol];
									drFibuWALVAT[(int)dsFibuBuchungen.KreditorenKontoCol] = drFibu[(int)dsFibuBuchungen.KreditorenKontoCol];
									drFibuWALVAT[(int)dsFibuBuchungen.ArtUstCol] = System.DBNull.Value;
									drFibuWALVAT[(int)dsFibuBuchungen.KzWCol] = 0;
									drFibuWALVAT[(int)dsFibuBuchungen.ExportArtCol] = "WARE ONLY";
									drFibuWALVAT[(int)dsFibuBuchungen.DatumfaelligkeitCol] = dtValutendatum;

									// WARE copies the header fields and the customer fields; its
									// article accounts start as DBNull and are then filled from
									// the Brau article by the same index rule.
									drFibuWARE = dtFibu.NewRow();
									drFibuWARE[(int)dsFibuBuchungen.KZIdCol] = drFibu[(int)dsFibuBuchungen.KZIdCol];
									drFibuWARE[(int)dsFibuBuchungen.HbNrCol] = drFibu[(int)dsFibuBuchungen.HbNrCol];
									drFibuWARE[(int)dsFibuBuchungen.RechNrCol] = drFibu[(int)dsFibuBuchungen.RechNrCol];
									drFibuWARE[(int)dsFibuBuchungen.TextCol] = drFibu[(int)dsFibuBuchungen.TextCol];
									drFibuWARE[(int)dsFibuBuchungen.DatumCol] = drFibu[(int)dsFibuBuchungen.DatumCol];
									drFibuWARE[(int)dsFibuBuchungen.Betrag_MWSTCol] = 0.0m;
									drFibuWARE[(int)dsFibuBuchungen.BetragCol] = 0.0m;
									drFibuWARE[(int)dsFibuBuchungen.AlternativBetragCol] = System.DBNull.Value;
									drFibuWARE[(int)dsFibuBuchungen.AlternativBetrag_MWSTCol] = 0.0m;
									drFibuWARE[(int)dsFibuBuchungen.MWSTCol] = 0.0m;
									drFibuWARE[(int)dsFibuBuchungen.KontoCol] = drFibu[(int)dsFibuBuchungen.KontoCol];
									drFibuWARE[(int)dsFibuBuchungen.KtoUidNummerCol] = drFibu[(int)dsFibuBuchungen.KtoUidNummerCol];
									drFibuWARE[(int)dsFibuBuchungen.FibuKtoCol] = System.DBNull.Value;
									drFibuWARE[(int)dsFibuBuchungen.KtoUidLandCol] = System.DBNull.Value;
									drFibuWARE[(int)dsFibuBuchungen.KreditorenKontoCol] = System.DBNull.Value;
									drFibuWARE[(int)dsFibuBuchungen.ArtUstCol] = System.DBNull.Value;
									drFibuWARE[(int)dsFibuBuchungen.KzWCol] = 0;
									drFibuWARE[(int)dsFibuBuchungen.ExportArtCol] = "WARE ONLY";
									drFibuWARE[(int)dsFibuBuchungen.DatumfaelligkeitCol] = dtValutendatum;

									drFibuWARE[(int)dsFibuBuchungen.FibuKtoCol] = drArtikelBrau[1];
									if (drArtikelBrau[28] != null && drArtikelBrau[28] != System.DBNull.Value && !string.IsNullOrEmpty(drArtikelBrau[28].ToString()))
									{ drFibuWARE[(int)dsFibuBuchungen.FibuKtoCol] = drArtikelBrau[28];};
									
									drFibuWARE[(int)dsFibuBuchungen.KtoUidLandCol] = drArtikelBrau[12];
									drFibuWARE[(int)dsFibuBuchungen.KreditorenKontoCol] = drArtikelBrau[14];
									
									if(dtKunde.Rows.Count > 0 && Getreideaufkauf.Database.Tables.KUNDE.HasDifferentCountryUID(dtKunde.Rows[0], UstIDLand)) {
									drFibuWARE[(int)dsFibuBuchungen.KreditorenKontoCol] = drArtikelBrau[15];};
									
								} 
								// Tax and Restbetrag are summed into drFibu for each settlement.
								// The rate is overwritten each time, so the last settlement's rate
								// stays.
								drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol] = System.Convert.ToDecimal( drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol] ) + System.Convert.ToDecimal( drAbrech[(int)dsAbrechnung.UmsatzSteuerCol] );
								drFibu[(int)dsFibuBuchungen.BetragCol] = System.Convert.ToDecimal( drFibu[(int)dsFibuBuchungen.BetragCol] ) + System.Convert.ToDecimal( drAbrech[(int)dsAbrechnung.RestbetragCol] );
								drFibu[(int)dsFibuBuchungen.MWSTCol] = drAbrech[(int)dsAbrechnung.RG_UstCol];

								// WW totals go to WALVAT and W2 totals go to WARE.
								drFibuWALVAT[(int)dsFibuBuchungen.BetragCol] = System.Convert.ToDecimal(drFibuWALVAT[(int)dsFibuBuchungen.BetragCol]) + dbWarenwert;
								drFibuWARE[(int)dsFibuBuchungen.BetragCol] = System.Convert.ToDecimal(drFibuWARE[(int)dsFibuBuchungen.BetragCol]) + dbWarenwertFutter;

								// Alternative amounts are added only when CountAbrechnung returns
								// exactly 1. drFibu and WALVAT each get the settlement's Warenwert
								// quantity, and WARE gets MengeNachSiebung1; the first value
								// replaces DBNull and later ones are added to it.
								int artStkCount = Getreideaufkauf.Database.Tables.WIEGESTR.CountAbrechnung( wiz.DbInstance, drAbrech[(int)dsAbrechnung.WiegestreifenCol] );
								if ( artStkCount == 1 ) { // erste Abrechung zum Streifen
									if ( drAbrech[(int)dsAbrechnung.WarenwertCol] != System.DBNull.Value ) {
										decimal dbWwb = System.Convert.ToDecimal( drAbrech[(int)dsAbrechnung.WarenwertCol] );
										if ( drFibu[(int)dsFibuBuchungen.AlternativBetragCol] == System.DBNull.Value )
											drFibu[(int)dsFibuBuchungen.AlternativBetragCol] = dbWwb;
										else
											drFibu[(int)dsFibuBuchungen.AlternativBetragCol] = System.Convert.ToDecimal( drFibu[(int)dsFibuBuchungen.AlternativBetragCol] ) + dbWwb;
									}
									if ( drAbrech[(int)dsAbrechnung.WarenwertCol] != System.DBNull.Value ) {
										decimal dbWarenwertVAT = dbMenge;
										if ( drFibuWALVAT[(int)dsFibuBuchungen.AlternativBetragCol] == System.DBNull.Value )
											drFibuWALVAT[(int)dsFibuBuchungen.AlternativBetragCol] = dbWarenwertVAT;
										else
											drFibuWALVAT[(int)dsFibuBuchungen.AlternativBetragCol] = System.Convert.ToDecimal( drFibuWALVAT[(int)dsFibuBuchungen.AlternativBetragCol] ) + dbWarenwertVAT;
									}
									if ( drAbrech[(int)dsAbrechnung.MengeNachSiebung1Col] != System.DBNull.Value ) {
										decimal dbMengeFutter = dbGerste;
										if ( drFibuWARE[(int)dsFibuBuchungen.AlternativBetragCol] == System.DBNull.Value )
											drFibuWARE[(int)dsFibuBuchungen.AlternativBetragCol] = dbMengeFutter;
										else
											drFibuWARE[(int)dsFibuBuchungen.AlternativBetragCol] = System.Convert.ToDecimal( drFibuWARE[(int)dsFibuBuchungen.AlternativBetragCol] ) + dbMengeFutter;
									}
								}
							}

							// Tickets are locked only for a final settlement that is not pro
							// forma.
							if ( !wiz.Proforma ) {
								if ( wiz.EndAbrechnung )
									Getreideaufkauf.Database.Tables.WIEGESTR.SperrAbrechnung( wiz.DbInstance,
										drAbrech[(int)dsAbrechnung.WiegestreifenCol] );
							}
						} // drAbrech.Kunde==Kunde
					} // for dtAbrech

					// Entries are inserted only once all settlements of the invoice are summed.
					// The alternative tax amount is set to net plus tax just before the insert.
					// Example: 4,620.63 + 323.44 = 4,944.07.
					if ( drFibu != null ) {
						dtFibu.Rows.Add( drFibu );
						drFibu[(int)dsFibuBuchungen.AlternativBetrag_MWSTCol] = System.Convert.ToDecimal( drFibu[(int)dsFibuBuchungen.BetragCol] )
							+ System.Convert.ToDecimal( drFibu[(int)dsFibuBuchungen.Betrag_MWSTCol] );
						wrFibu.Insert( drFibu );
					}
					// WALVAT and WARE exist exactly when drFibu does, since all three are created
					// together. They get no alternative tax amount.
					if ( drFibuWALVAT != null ) {
						dtFibu.Rows.Add( drFibuWALVAT );
						wrFibu.Insert( drFibuWALVAT );
					}
					if ( drFibuWARE != null ) {
						dtFibu.Rows.Add( drFibuWARE );
						wrFibu.Insert( drFibuWARE );
					}
				} // for dtRech
				// A single commit covers every invoice of the run.
				wrAbrechung.CommitTransaction();
			}
			catch { throw; }
			finally {
				System.Windows.Forms.Cursor.Current = crsr;
			}
			// No path returns false; a failure shows as an exception.
			return true;
		}
	}
}
