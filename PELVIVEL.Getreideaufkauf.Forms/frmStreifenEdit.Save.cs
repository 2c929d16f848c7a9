/*
 * Validates and saves one delivery record edited in this form, held in the shared row dr.
 * FinishEdit runs a fixed sequence of input checks. On the first failure it warns, usually focuses
 * the offending editor, and returns false; it defers to the base class only when every check
 * passes. Save copies the editor values into dr and writes it. It then replaces the quality and
 * ZAP rows for the record, rebuilds its charge position when updateCharge is set, syncs the linked
 * scale row, and rewrites the stored agroXML documents before committing. NewCharge lets the user
 * open a charge for the selected silo cell from inside validation.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PELVIVEL.Base.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmStreifenEdit : frmBase
    {
        #region "FinishEdit & Save"

        /// <summary>
        /// Checks run top to bottom and stop at the first failure, so the order decides which
        /// message the user sees. Only the fiscal-year check and the missing-charge prompt can be
        /// answered to continue instead of aborting.
        /// </summary>
        protected override bool FinishEdit()
        {
            // The date is converted from the editor value. A date outside the fiscal year gjahr is
            // only a warning, which the user can override with Yes.
            if (!dbInstance.IsDateInGJahr(Convert.ToDateTime(edtWSDate.EditValue), gjahr))
            {
                // The fiscal year bounds are shown as day.month without a year, for example
                // 1.7-30.6.
                if (MessageBox.Show(this, "Die Lieferung wurde für das Geschäftsjahr " + gjahr +
                    " erstellt." + Environment.NewLine +
                    "Das eingegebene Datum liegt nicht innerhalb dieses Geschäftsjahres! (" + dbInstance.GJahrStart.Day.ToString() + "." + dbInstance.GJahrStart.Month.ToString()
                    + "-" + dbInstance.GJahrEnde.Day.ToString() + "." + dbInstance.GJahrEnde.Month.ToString() + ")" + Environment.NewLine +
                    "Vorgang fortsetzen und die Rechnung mit dem eingegeben Datum speichern?", 
                    "Eingabe", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    // Any answer other than Yes aborts, returning focus to the date so it can be
                    // corrected.
                    edtWSDate.Focus();
                    return false;
                }
            }
            // The receipt/dispatch choice must be set, because Save copies it into dr[3] and
            // multiplies the charge quantity by it.
            if (radioGrpEA.EditValue == null || radioGrpEA.EditValue == DBNull.Value)
            {
                MessageBox.Show(this, "Bitte wählen Sie aus, ob es sich um eine Anlieferung (Wareneingang) oder Auslieferung (Warenausgang) handelt.",
                    "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                radioGrpEA.Focus();
                return false;
            }
            // This branch applies only when the manual-number setting is exactly the string "1";
            // otherwise an empty number is allowed and Save assigns one.
            if (cfg_WS_NR_MANUELL == "1")
            {
                // The number counts as missing if the value is null, DBNull, or an empty string,
                // or the displayed text is empty.
                if (edtWSNr.EditValue == null || edtWSNr.EditValue == DBNull.Value || edtWSNr.EditValue.ToString() == string.Empty
                    || edtWSNr.Text == string.Empty)
                {
                    MessageBox.Show(this, "In den Programmeinstellungen wurde festgelegt, dass die Liefernummer manuell erfasst werden soll." + Environment.NewLine +
                        "Bitte geben Sie eine Nummer für die Lieferung an.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtWSNr.Focus();
                    return false;
                }
                else if (!dr[2].Equals(edtWSNr.EditValue))
                {
                    // The uniqueness query runs only when the number differs from the one already
                    // stored in dr[2]. This way a record keeping its own number does not collide
                    // with itself.
                    qry.SetParam("WS_NR_NEW", edtWSNr.EditValue);
                    qry.ExecuteCommand("SELECT MAP_WIEGESTR.WS_ID FROM MAP_WIEGESTR WHERE WS_NR = :WS_NR_NEW", SQLQueryType.SQLSelect, false, false);
                    // Any existing row with the new number is treated as a duplicate.
                    if (qry.GetRowCount() > 0)
                    {
                        MessageBox.Show(this, "Die Liefernummer " + edtWSNr.Text + " ist bereits vergeben. Bitte geben Sie eine andere Nummer für die Lieferung an.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        edtWSNr.Focus();
                        return false;
                    }
                }
            }
            // Customer and article are required; only DBNull is tested as the empty value here.
            if (lookUpKunde.EditValue == DBNull.Value)
            {
                MessageBox.Show(this, "Bitte wählen Sie den Kunden aus.",
                    "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                lookUpKunde.Focus();
                return false;
            }
            if (lookUpArtikel.EditValue == DBNull.Value)
            {
                MessageBox.Show(this, "Bitte wählen Sie den Artikel aus.",
                    "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                lookUpArtikel.Focus();
                return false;
            }
            // The weight fields share an upper bound of 99999999; a null check on each field comes
            // first so that an empty editor is skipped rather than converted.
            if (edtWaage.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtWaage.EditValue) > 99999999)
                {
                    MessageBox.Show(this, "Eingaben für das Gewicht von mehr als 99999999kg sind nicht zulässig.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtWaage.Focus();
                    return false;
                }
            if (edtAbfall.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtAbfall.EditValue) > 99999999)
                {
                    MessageBox.Show(this, "Eingaben für das Gewicht von mehr als 99999999kg sind nicht zulässig.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtAbfall.Focus();
                    return false;
                }
            // Waste must lie between 0 and the weighed weight when one is given. For example, a
            // weighed 5000 with waste 6000 is rejected, while waste 5000 passes.
            if (edtAbfall.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtAbfall.EditValue) < 0 ||
                     (edtWaage.EditValue != DBNull.Value &&  Convert.ToDecimal(edtAbfall.EditValue) > Convert.ToDecimal(edtWaage.EditValue)))
                {
                    MessageBox.Show(this, "Die Eingabe für den Aspirationsabfall ist nicht zulässig." + Environment.NewLine +
                        "Geben Sie für den Abfall einen Wert an, der größer oder gleich 0 und kleiner oder gleich dem gewogenen Gewicht ist.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtAbfall.Focus();
                    return false;
                }
            if (edtBrutto.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtBrutto.EditValue) > 99999999)
                {
                    MessageBox.Show(this, "Eingaben für das Gewicht von mehr als 99999999kg sind nicht zulässig.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtBrutto.Focus();
                    return false;
                }
            // Moisture, admixture and the HL value are each limited to the range 0 to 100
            // inclusive.
            if (edtFTWert.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtFTWert.EditValue) < 0 || Convert.ToDecimal(edtFTWert.EditValue) > 100)
                {
                    MessageBox.Show(this, "Die Eingabe für die Feuchte ist nicht zulässig." + Environment.NewLine +
                        "Geben Sie einen Wert zwischen 0 und 100 an.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtFTWert.Focus();
                    return false;
                }
            if (edtASWert.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtASWert.EditValue) < 0 || Convert.ToDecimal(edtASWert.EditValue) > 100)
                {
                    MessageBox.Show(this, "Die Eingabe für den Besatz ist nicht zulässig." + Environment.NewLine +
                        "Geben Sie einen Wert zwischen 0 und 100 an.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtASWert.Focus();
                    return false;
                }
            if (edtHLWert.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtHLWert.EditValue) < 0 || Convert.ToDecimal(edtHLWert.EditValue) > 100)
                {
                    MessageBox.Show(this, "Die Eingabe für das HL-Gewicht ist nicht zulässig." + Environment.NewLine +
                        "Geben Sie einen Wert zwischen 0 und 100 an.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtHLWert.Focus();
                    return false;
                }
            // The net weight is derived from the other inputs, so no single editor is focused; the
            // message points the user to moisture and admixture instead.
            if (edtNetto.EditValue != DBNull.Value && Convert.ToDecimal(edtNetto.EditValue) < 0)
            {
                MessageBox.Show(this, "Aus den Eingaben ergibt sich ein Nettogewicht kleiner 0. Dies ist nicht zulässig." + Environment.NewLine +
                    "Korrigieren Sie Ihre Eingaben für Feuchte und/oder Besatz.",
                    "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here leaves focus where it was.
                return false;
            }
            if (edtRetour.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtRetour.EditValue) > 99999999)
                {
                    MessageBox.Show(this, "Eingaben für das Gewicht von mehr als 99999999kg sind nicht zulässig.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtRetour.Focus();
                    return false;
                }
            // The base price has its own bound of 999999, separate from the weight limit.
            if (edtGPreis.EditValue != DBNull.Value)
                if (Convert.ToDecimal(edtGPreis.EditValue) > 999999)
                {
                    MessageBox.Show(this, "Eingaben für den Grundpreis von mehr als 999999,00000€ sind nicht zulässig.",
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edtGPreis.Focus();
                    return false;
                }
            // A silo cell is mandatory only when the charge setting is the string "2".
            if (cfg_WS_CHARGE_REQ == "2" && lookUpSilo.EditValue == DBNull.Value)
            {
                lookUpSilo.Focus();
                MessageBox.Show(this, "Die Angabe einer Silozelle ist erforderlich.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A storage number is always required, whatever the settings.
            if (spinLager.EditValue == null || spinLager.EditValue == DBNull.Value)
            {
                spinLager.Focus();
                MessageBox.Show(this, "Die Angabe eines Lagers (Lagernummer) ist erforderlich.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A selected silo without an open charge is resolved by the user. Yes opens a new
            // charge and stops the save so the user can review it. Cancel aborts, and No continues
            // without a charge assignment.
            if (lookUpSilo.EditValue != DBNull.Value && edtChargeId.EditValue == DBNull.Value)
            {
                lookUpSilo.Focus();
                DialogResult res = MessageBox.Show(this, "Für die gewählte Silozelle existiert keine offene Charge. Wollen Sie jetzt eine neue Charge eröffnen?",
                    "Eingabe", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    // NewCharge refreshes the silo data after a successful dialog, but this save
                    // attempt is still ended so the user has to confirm again.
                    NewCharge();
                    return false;
                }
                else if (res == DialogResult.Cancel)
                {
                    MessageBox.Show(this, "Wählen Sie eine Silozelle aus, für die bereits Charge eröffnet wurde.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else if (res == DialogResult.No)
                {
                    // With No, validation falls through to the remaining checks and the record is
                    // saved without a charge.
                    MessageBox.Show(this, "Die Speicherung erfolgt ohne Zuordnung der Silozelle/Charge.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Charge compatibility is rechecked only when the charge differs from chargeOrg or the
            // article differs from the one stored in dr[8]. An unchanged pairing skips the two
            // database reads.
            if (edtChargeId.EditValue != DBNull.Value && (!chargeOrg.Equals(edtChargeId.EditValue) || !lookUpArtikel.EditValue.Equals(dr[8])))
            {
                // Prüfen, ob der ausgewählte Artikel in der ausgewählten Charge eingelagert werden darf
                DataTable tabChargeTemp = CHARGE.Select(dbInstance, true, edtChargeId.EditValue);
                // Exactly one returned row is required; zero or several rows leave drChargeTemp
                // null, which skips both charge checks.
                DataRow drChargeTemp = (tabChargeTemp.Rows.Count == 1 ? tabChargeTemp.Rows[0] : null);
                // When the charge row names an article in column 8, only that article may be
                // stored, and column 9 supplies the name for the message.
                if(drChargeTemp != null && drChargeTemp[8] != null && drChargeTemp[8] != DBNull.Value && 
                    !drChargeTemp[8].Equals(lookUpArtikel.EditValue))
                {
                    MessageBox.Show(this, "Für die ausgewählte Charge ist nur die Einlagerung des Artikels '" + drChargeTemp[9].ToString() + "' zugelassen.", 
                        "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Prüfen, ob der ausgewählte Artikel zur Kulturart der ausgewählten Charge gehört
                if (drChargeTemp != null && drChargeTemp[6] != null && drChargeTemp[6] != DBNull.Value)
                {
                    // When the charge names a value in column 6, the article's column 10 must
                    // equal it; column 7 supplies the name for the message.
                    DataTable tabArtikelTemp = ARTIKEL.Select(dbInstance, lookUpArtikel.EditValue);
                    DataRow drArtikelTemp = (tabArtikelTemp.Rows.Count == 1 ? tabArtikelTemp.Rows[0] : null);
                    if (drArtikelTemp != null && !drArtikelTemp[10].Equals(drChargeTemp[6]))
                    {
                        MessageBox.Show(this, "Für die ausgewählte Charge ist nur die Einlagerung von Artikeln der Kulturart '" + drChargeTemp[7].ToString() + "' zugelassen.",
                            "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            // All local checks passed, so the final result comes from the base class.
            return base.FinishEdit();
        }

        /// <summary>
        /// The new charge row is created in a fresh table, pre-filled with the current silo in
        /// column 0, and handed to the dialog to complete.
        /// </summary>
        private void NewCharge()
        {
            // Selecting with key -1 serves to obtain a table with the right schema for the new
            // row.
            DataTable tabChargeTemp = CHARGE.Select(dbInstance, false, -1);
            DataRow drChargeTemp = tabChargeTemp.NewRow();
            tabChargeTemp.Rows.Add(drChargeTemp);
            // The column 0 value is assigned after the row is added to the table.
            drChargeTemp[0] = lookUpSilo.EditValue;
            frmChargeNew frmNew = new frmChargeNew(dbInstance, drChargeTemp);
            if(frmNew.ShowDialog() == DialogResult.OK)
            {
                // The flag is set only when the dialog returns OK; a cancelled dialog leaves the
                // form state unchanged.
                newChargeCreated = true;
                // Calling the silo change handler directly re-runs the logic that picks up the
                // charge for the silo, so edtChargeId can be filled.
                lookUpSilo_EditValueChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// True when any value that feeds the charge position differs from what was loaded:
        /// direction, net weight, return weight, charge id, or position text.
        /// </summary>
        private bool ChargeNeedsUpdate
        {
            get
            {
                // Equals on the stored values means a type difference, such as a decimal against
                // an int, also counts as a change.
                return !dr[3].Equals(radioGrpEA.EditValue) || !dr[21].Equals(edtNetto.EditValue) || !dr[22].Equals(edtRetour.EditValue) ||
                    !chargeOrg.Equals(edtChargeId.EditValue) || !chargePosTextOrg.Equals(edtChargePosText.EditValue);
            }
        }

        /// <summary>
        /// One writer on the main table opens a transaction that is committed only at the end. The
        /// child tables are written through their own writers between those two calls.
        /// </summary>
        protected override bool Save()
        {
            DataWriter writer = WIEGESTR.CreateWriter(dbInstance);
            writer.BeginTransaction();

            //------- WIEGESTR

            if (edtWSNr.EditValue == null || edtWSNr.EditValue == DBNull.Value || edtWSNr.EditValue.ToString() == string.Empty
                || edtWSNr.Text == string.Empty)
            {
                // A missing number is drawn from WIEGESTR.NextNr for the delivery date, and
                // UpdateWSNr is then called so the form reflects it.
                edtWSNr.EditValue = WIEGESTR.NextNr(dbInstance, Convert.ToDateTime(edtWSDate.EditValue));
                UpdateWSNr();
            }
            // updateCharge is only ever switched on here, never off. A flag set earlier, for
            // example by a new charge, survives even when nothing compared in ChargeNeedsUpdate
            // differs.
            if (!updateCharge)
                updateCharge = ChargeNeedsUpdate;
            // ChargeNeedsUpdate compares dr with the editors, so it has to run before these
            // assignments overwrite dr.
            dr[2] = edtWSNr.EditValue;
            dr[15] = edtWSDate.EditValue;
            dr[4] = lookUpKunde.EditValue;
            // Both the key and the display text are stored for the customer and the article.
            dr[5] = lookUpKunde.Text;
            dr[8] = lookUpArtikel.EditValue;
            dr[9] = lookUpArtikel.Text;
            dr[12] = edtGPreis.EditValue;
            dr[3] = radioGrpEA.EditValue;
            dr[16] = edtWaage.EditValue;
            dr[17] = edtAbfall.EditValue;
            dr[18] = edtBrutto.EditValue;
            dr[20] = edtFTAbKg.EditValue;
            dr[19] = edtASWertKg.EditValue;
            dr[21] = edtNetto.EditValue;
            dr[22] = edtRetour.EditValue;
            // Column 23 defaults to the net weight and is reduced by the return only when both
            // values exist. For example, a net of 24000 and a return of 1000 store 23000, while an
            // empty return stores 24000.
            dr[23] = edtNetto.EditValue;
            if (edtRetour.EditValue != DBNull.Value && edtNetto.EditValue != DBNull.Value)
                dr[23] = Convert.ToDecimal(edtNetto.EditValue) - Convert.ToDecimal(edtRetour.EditValue);
            dr[24] = lookUpArtFT.EditValue;
            dr[25] = edtFTWert.EditValue;
            dr[26] = edtFTAb.EditValue;
            dr[27] = edtFTTr.EditValue;
            dr[28] = edtFTTrFaktor.EditValue;
            dr[32] = lookUpArtHL.EditValue;
            dr[33] = edtHLWert.EditValue;
            dr[34] = edtHLAb.EditValue;
            dr[29] = lookUpArtAS.EditValue;
            dr[30] = edtASWert.EditValue;
            dr[31] = edtASAb.EditValue;
            dr[14] = spinLager.EditValue;
            dr[35] = edtTxt1.EditValue;
            // The checkbox is stored as 1 or 0.
            dr[39] = chkWsAbrechSperr.Checked ? 1 : 0;

            // The main row is written first, so the child rows below can use its key dr[0].
            writer.SaveModified(dr);

            //------- WIEGESTR_QT

            DataWriter qualityWriter = WIEGESTR_QT.CreateWriter(dbInstance);
            qualityWriter.Query.SetParam("WS_ID", dr[0]);
            // The quality rows are replaced wholesale: all rows for the record are deleted, then
            // every grid row is inserted again.
            qualityWriter.Query.ExecuteCommand("DELETE FROM MAP_WIEGESTR_QT WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);

            for (int i = 0; i < gridViewListQT.DataRowCount; i++)
            {
                DataRow drQT = gridViewListQT.GetDataRow(i);
                // Each grid row is stamped with the record key before insert, which covers rows
                // added for a new record.
                drQT[0] = dr[0];
                qualityWriter.Insert(drQT);
            }

            //------- WIEGESTR_ZAP

            DataWriter zapWriter = WIEGESTR_ZAP.CreateWriter(dbInstance);
            zapWriter.Query.SetParam("WS_ID", dr[0]);
            // The ZAP rows follow the same delete-then-reinsert pattern keyed on dr[0].
            zapWriter.Query.ExecuteCommand("DELETE FROM MAP_WIEGESTR_ZAP WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);

            for (int i = 0; i < gridViewListZAP.DataRowCount; i++)
            {
                DataRow drZAP = gridViewListZAP.GetDataRow(i);
                drZAP[0] = dr[0];
                zapWriter.Insert(drZAP);
            }

            //------- CHARGE_POS

            if (updateCharge)
            {
                // The charge position is touched only when updateCharge is set. Its rows are
                // linked through HKFT_WS_ID, not WS_ID.
                DataWriter chargePosWriter = CHARGE_POS.CreateWriter(dbInstance);

                chargePosWriter.Query.SetParam("WS_ID", dr[0]);
                // Old positions are removed even when no charge is selected now, which detaches
                // the record from its previous charge.
                chargePosWriter.Query.ExecuteCommand("DELETE FROM MAP_CHARGE_POS WHERE HKFT_WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);

                if (edtChargeId.EditValue != DBNull.Value)
                {
                    // The select with -1 and null is used only to obtain an empty table of the
                    // right shape.
                    DataTable tabCharge = CHARGE_POS.Select(dbInstance, -1, null);
                    DataRow drCHARGE_POS = tabCharge.NewRow();
                    drCHARGE_POS[0] = edtChargeId.EditValue;
                    drCHARGE_POS[10] = edtWSDate.EditValue;
                    drCHARGE_POS[12] = DBNull.Value;
                    // The quantity is signed by the direction value. With a direction of 1, a net
                    // of 24000 and a return of 1000, the quantity is 24000 - 1000 = 23000; a
                    // direction of -1 gives -23000.
                    if (edtNetto.EditValue != DBNull.Value && radioGrpEA.EditValue != DBNull.Value)
                    {
                        drCHARGE_POS[12] = Convert.ToDecimal(radioGrpEA.EditValue) * Convert.ToDecimal(edtNetto.EditValue);
                        if (edtRetour.EditValue != DBNull.Value)
                            drCHARGE_POS[12] = Convert.ToDecimal(drCHARGE_POS[12]) - Convert.ToDecimal(radioGrpEA.EditValue) * Convert.ToDecimal(edtRetour.EditValue);
                    }
                    // The position stores the record key and the delivery number, which Save
                    // filled in earlier if it was missing.
                    drCHARGE_POS[2] = dr[0];
                    drCHARGE_POS[3] = edtWSNr.EditValue;
                    drCHARGE_POS[11] = edtChargePosText.EditValue;
                    tabCharge.Rows.Add(drCHARGE_POS);
                    chargePosWriter.Insert(drCHARGE_POS);
                }
            }

            //------- WAAGE

            if (dr[1] != DBNull.Value)
            {
                // When dr[1] links to a scale record, that row is loaded so its customer, article,
                // silo and storage number can be kept in step.
                DataTable tabWaage = WAAGE.Select(dbInstance, -1, true, dr[1]);

                // No row found means nothing is synced.
                if (tabWaage.Rows.Count > 0)
                {
                    DataRow drWaage = tabWaage.Rows[0];
                    // The scale row is rewritten only when one of the four values differs, and
                    // then all four, plus the display texts, are written together.
                    if (!drWaage[6].Equals(lookUpKunde.EditValue) ||
                         !drWaage[9].Equals(lookUpArtikel.EditValue) ||
                         !drWaage[13].Equals(lookUpSilo.EditValue) ||
                         !drWaage[12].Equals(spinLager.EditValue))
                    {
                        DataWriter waageWriter = WAAGE.CreateWriter(dbInstance);
                        tabWaage.Rows[0][6] = lookUpKunde.EditValue;
                        tabWaage.Rows[0][7] = lookUpKunde.Text;
                        tabWaage.Rows[0][9] = lookUpArtikel.EditValue;
                        tabWaage.Rows[0][10] = lookUpArtikel.Text;
                        tabWaage.Rows[0][13] = lookUpSilo.EditValue;
                        tabWaage.Rows[0][12] = spinLager.EditValue;
                        waageWriter.Update(tabWaage.Rows[0]);
                        // The updated scale row is kept in drWaageUpdated.
                        drWaageUpdated = tabWaage.Rows[0];
                    }
                }
            }

            //------- AGRO XML

            if (agroXmlModified)
            {
                // The agroXML rows are rewritten only when agroXmlModified is set; otherwise the
                // stored documents stay as they are.
                DataWriter xmlWriter = AGRO_XML.CreateWriter(dbInstance);
                xmlWriter.Query.SetParam("WS_ID", dr[0]);
                // The existing documents are always deleted first. A cleared filename or document
                // therefore leaves the record with no XML at all.
                xmlWriter.Query.ExecuteCommand("DELETE FROM MAP_AGRO_XML WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);

                if (!string.IsNullOrEmpty(agroXmlFilename) && agroXmlDocument != null)
                {
                    // Hauptdokument mit Dateiname und Record-Index 0 einfügen
                    int recordIndex = 0;
                    // A single statement is reused for every document, with only its parameters
                    // changed between executions.
                    string stmt = "INSERT INTO MAP_AGRO_XML (WS_ID, AGROXML_LFDNR, AGROXML_FILENAME, AGROXML_CONTENT) VALUES (:WS_ID, :LFDNR, :FILENAME, :CONTENT)";
                    xmlWriter.Query.SetParam("LFDNR", recordIndex);
                    xmlWriter.Query.SetParam("FILENAME", agroXmlFilename);
                    xmlWriter.Query.SetParam("CONTENT", agroXmlDocument.OuterXml);
                    xmlWriter.Query.ExecuteCommand(stmt, SQLQueryType.SQLUpdateData);

                    // Inkludierte Dokumente mit Record-Index ab 1 einfügen
                    foreach (string filename in agroXmlIncludes.Keys)
                    {
                        // Included documents take sequence numbers 1, 2, 3 and so on, in the order
                        // of the dictionary's keys, after the main document at 0.
                        recordIndex++;
                        XmlDocument agroXmlInclude = agroXmlIncludes[filename];
                        xmlWriter.Query.SetParam("LFDNR", recordIndex);
                        xmlWriter.Query.SetParam("FILENAME", filename);
                        xmlWriter.Query.SetParam("CONTENT", agroXmlInclude.OuterXml);
                        xmlWriter.Query.ExecuteCommand(stmt, SQLQueryType.SQLUpdateData);
                    }
                }
            }

            // Transaktion abschließen
            writer.CommitTransaction();
            // True is returned only after the commit; this method has no false path of its own.
            return true;
        }

        /// <summary>
        /// Sets the article from outside the form and runs the same change handling as a selection
        /// made by the user.
        /// </summary>
        public void SetArtikel(object key)
        {
            lookUpArtikel.EditValue = key;
            OnChangeArtikel();
        }

        /// <summary>
        /// Sets the customer from outside the form and triggers OnChangeKunde, just as a user
        /// selection would.
        /// </summary>
        public void SetKunde(object key)
        {
            lookUpKunde.EditValue = key;
            OnChangeKunde();
        }
        #endregion
    }
}
