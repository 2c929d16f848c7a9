/*
 * Event handlers for the Streifen edit form. Two grids (QT and ZAP) get custom keyboard exits and
 * open their editor as soon as they take focus. OnClosing copies grid and silo values into form
 * fields. btnNassPreis_Click and edtGPreis_Properties_EditValueChanging share the string in
 * dr[36], formatted as "VERTRAG_BP=x;VERTRAG_FT=y;". The first writes it after the price dialog,
 * and the second reads it to warn before a computed price is overwritten by hand.
 * btnChargeQt_Click fills quality fields from charge averages.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial class frmStreifenEdit : PELVIVEL.Base.Forms.frmBase
    {
        /// <summary>
        /// Without modifiers, Tab or Return on column 4 of the last row moves focus to the next
        /// form control. CloseEditor runs first so the pending cell value is committed before focus
        /// leaves. Handled stops the grid from also processing the key.
        /// </summary>
        private void gridDataQT_ProcessGridKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
            {
                if (e.Modifiers == Keys.None && gridViewListQT.FocusedColumn == gridViewListQT.Columns[4] && gridViewListQT.IsLastRow)
                {
                    if (gridViewListQT.ActiveEditor != null)
                        gridViewListQT.CloseEditor();
                    gridDataQT.Parent.FindForm().SelectNextControl(gridDataQT, true, true, true, true);
                    e.Handled = true;
                }
            }
            // This check is separate from the one above: Shift+Tab on column 4 of the first row
            // leaves the grid backwards instead of wrapping inside it.
            if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift && gridViewListQT.FocusedColumn == gridViewListQT.Columns[4] && gridViewListQT.IsFirstRow)
            {
                if (gridViewListQT.IsEditing)
                    gridViewListQT.CloseEditor();
                gridDataQT.Parent.FindForm().SelectNextControl(gridDataQT, false, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same pattern as the QT grid, but the forward exit is on column 5 and the backward exit
        /// is on column 2, the column the GotFocus handler opens.
        /// </summary>
        private void gridDataZAP_ProcessGridKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
            {
                if (e.Modifiers == Keys.None && gridViewListZAP.FocusedColumn == gridViewListZAP.Columns[5] && gridViewListZAP.IsLastRow)
                {
                    if (gridViewListZAP.ActiveEditor != null)
                        gridViewListZAP.CloseEditor();
                    gridDataZAP.Parent.FindForm().SelectNextControl(gridDataZAP, true, true, true, true);
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift && gridViewListZAP.FocusedColumn == gridViewListZAP.Columns[2] && gridViewListZAP.IsFirstRow)
            {
                if (gridViewListZAP.ActiveEditor != null)
                    gridViewListZAP.CloseEditor();
                gridDataZAP.Parent.FindForm().SelectNextControl(gridDataZAP, false, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Entering the grid opens the editor on column 4, so typing edits the value at once. An
        /// empty grid is skipped because it has no row to edit, and an editor that is already open
        /// is left alone.
        /// </summary>
        private void gridViewListQT_GotFocus(object sender, System.EventArgs e)
        {
            if (gridViewListQT.ActiveEditor == null && gridViewListQT.DataRowCount > 0)
            {
                gridViewListQT.FocusedColumn = gridViewListQT.Columns[4];
                gridViewListQT.ShowEditor();
            }
        }

        private void gridViewListZAP_GotFocus(object sender, System.EventArgs e)
        {
            if (gridViewListZAP.ActiveEditor == null && gridViewListZAP.DataRowCount > 0)
            {
                gridViewListZAP.FocusedColumn = gridViewListZAP.Columns[2];
                gridViewListZAP.ShowEditor();
            }
        }

        /// <summary>
        /// The base runs first so its handlers can cancel. On cancel, the flag set by
        /// lblHinweis_MouseClick is reset and nothing is captured.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel)
            {
                linkAbrechClicked = false;
                return;
            }
            FilterValue1 = DBNull.Value;
            FilterValue2 = DBNull.Value;
            FilterValue3 = DBNull.Value;
            // Only the first three QT rows are kept, as column 4 values. With two rows,
            // FilterValue3 stays DBNull, and rows after the third are ignored.
            for (int i = 0; i < gridViewListQT.DataRowCount; i++)
            {
                DataRow row = gridViewListQT.GetDataRow(i);
                if (i == 0) FilterValue1 = row[4];
                if (i == 1) FilterValue2 = row[4];
                if (i == 2) FilterValue3 = row[4];
            }
            SILO_NAME = DBNull.Value;
            SILO_CHARGE = DBNull.Value;
            SILO_KDREF = DBNull.Value;
            // Silo values are stored as display texts and only when a silo is selected; otherwise
            // all three stay DBNull.
            if (lookUpSilo.EditValue != DBNull.Value)
            {
                SILO_NAME = lookUpSilo.Text;
                SILO_CHARGE = edtChargeNr.Text;
                SILO_KDREF = edtChargePosText.Text;
            }
        }

        private void lblHinweis_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only acts on an already settled (abgerechnet) entry. The flag is set before the
            // cancel button click so it is already true when OnClosing runs, and it is cleared
            // there again if closing is cancelled.
            if (this.bAbgerechnet)
            {
                linkAbrechClicked = true;
                btnCancel.PerformClick();
            }
        }

        private void btnNassPreis_Click(object sender, System.EventArgs e)
        {
            // Gathers the inputs for the wet price dialog. Article columns 7 and 8 give the unit
            // and VAT rate, and the customer can then override the VAT rate.
            frmCalcNasspreis dlg = new frmCalcNasspreis(dbInstance);
            // Artikel
            if (lookUpArtikel.EditValue != DBNull.Value && lookUpArtikel.EditValue != null)
            {
                DataTable dt = Database.Tables.ARTIKEL.Select(dbInstance, lookUpArtikel.EditValue);
                if (dt.Rows.Count == 1)
                {
                    DataRow row = dt.Rows[0];
                    if (row[7] != DBNull.Value) dlg.ArtikelME = Convert.ToDecimal(row[7]);
                    if (row[8] != DBNull.Value) dlg.UstSatz = Convert.ToDecimal(row[8]);
                }
            }
            // Kunde
            if (lookUpKunde.EditValue != DBNull.Value && lookUpKunde.EditValue != null)
            {
                DataTable dt = Database.Tables.KUNDE.Select(dbInstance, lookUpKunde.EditValue);
                if (dt.Rows.Count == 1)
                {
                    DataRow row = dt.Rows[0];
                    // prüfen ob Kunden USTID ein anderes Ursprungsland als die Firma hat
                    Database.Tables.CFG cfg=new CFG(dbInstance);
                    object FirmaUSTID = cfg.FA_USTID;
                    // A customer VAT ID from another country than the company's forces a VAT rate
                    // of 0. Otherwise column 23 replaces the article's rate, but only when it is
                    // set.
                    if(Database.Tables.KUNDE.HasDifferentCountryUID(row,FirmaUSTID))
                        dlg.UstSatz = 0;
                    else if (row[23] != DBNull.Value)
                            dlg.UstSatz = Convert.ToDecimal(row[23]);
                }
            }
            dlg.Feuchtigkeitstabelle = lookUpArtFT.EditValue;
            // Null or DBNull editor values are passed as 0 so Convert.ToDecimal does not fail.
            dlg.Feuchte = edtFTWert.EditValue == null || edtFTWert.EditValue == DBNull.Value ? 0 : Convert.ToDecimal(edtFTWert.EditValue);
            dlg.GPreis = edtGPreis.EditValue == null || edtGPreis.EditValue == DBNull.Value ? 0 : Convert.ToDecimal(edtGPreis.EditValue);
            dlg.MengeTrocken = edtNetto.EditValue == null || edtNetto.EditValue == DBNull.Value ? 0 : Convert.ToDecimal(edtNetto.EditValue);
            dlg.MengeNass = edtBrutto.EditValue == null || edtBrutto.EditValue == DBNull.Value ? 0 : Convert.ToDecimal(edtBrutto.EditValue);
            // Vertragswerte zuweisen, falls vorhanden
            if (dr[36] != DBNull.Value)
            {
                // The stored string ends with ';', so Split yields a trailing empty entry that
                // matches neither prefix. Substring(11) skips the 11-character prefix, and
                // InvariantCulture expects '.' as decimal point, e.g. "VERTRAG_FT=14.5" gives
                // 14.5.
                String[] vars = dr[36].ToString().Split(new char[] { ';' });
                foreach (String var in vars)
                {
                    if (var.StartsWith("VERTRAG_BP="))
                    {
                        Decimal testvalue = 0;
                        Decimal.TryParse(var.Substring(11), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out testvalue);
                    }
                    if (var.StartsWith("VERTRAG_FT="))
                    {
                        Decimal testvalue = 0;
                        // A stored moisture value replaces the one from edtFTWert, so the dialog
                        // reopens with the moisture the last calculation used.
                        if (Decimal.TryParse(var.Substring(11), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out testvalue))
                        {
                            dlg.Feuchte = testvalue;
                        }
                    }
                }
            }
            // Called after every input is assigned, so the dialog starts from the complete set of
            // values.
            dlg.UpdateTrKosten();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // dr[36] is cleared before edtGPreis changes, so if the assignment raises the
                // EditValueChanging check, it finds no stored price and asks nothing. Afterwards,
                // the new net price and moisture are written back.
                dr[36] = DBNull.Value;
                edtGPreis.EditValue = dlg.GPreis;
                dr[36] = String.Format(System.Globalization.CultureInfo.InvariantCulture, "VERTRAG_BP={0};VERTRAG_FT={1};", dlg.NPreis, dlg.Feuchte);
                Modified = true;
            }
        }

        private void btnChargeQt_Click(object sender, System.EventArgs e)
        {
            // Each average row carries a kind in column 1 and a value in column 3. Values are
            // rounded to two places away from zero, e.g. 12.345 becomes 12.35. A field is only
            // written while it is enabled and not read-only.
            DataTable dt = Database.Tables.CHARGE.Durchschnittswerte(dbInstance, edtChargeId.EditValue, 0);
            foreach (DataRow row in dt.Rows)
            {
                object ID = row[1];
                // Artikel bestimmen
                switch (Convert.ToInt32(ID))
                {
                    case -1: // HL
                        if (edtHLWert.Enabled && !edtHLWert.Properties.ReadOnly)
                        {
                            edtHLWert.EditValue = Decimal.Round(Convert.ToDecimal(row[3]), 2, MidpointRounding.AwayFromZero);
                            UpdateHL();
                        }
                        break;
                    case -3: // FT
                        if (edtFTWert.Enabled && !edtFTWert.Properties.ReadOnly)
                        {
                            edtFTWert.EditValue = Decimal.Round(Convert.ToDecimal(row[3]), 2, MidpointRounding.AwayFromZero);
                            UpdateFT();
                            // A new moisture value also changes the net weight, so UpdateNetto
                            // follows UpdateFT.
                            UpdateNetto();
                        }
                        break;
                    case -2: // Fremdbelastung
                        // Bislang noch keine Behandlung
                        break;
                    default:
                        if (gridViewListQT.OptionsBehavior.Editable)
                        {
                            // QT bestimmen
                            for (int li = 0; li < gridViewListQT.DataRowCount; li++)
                            {
                                DataRow listrow = gridViewListQT.GetDataRow(li);
                                // Equals on the two boxed values is also false when the numbers
                                // match but their types differ, e.g. Int32 against Int64. Every
                                // matching row is updated and recalculated through its row handle.
                                if (listrow[1].Equals(ID))
                                {
                                    int rowhandle = gridViewListQT.GetRowHandle(li);
                                    listrow[4] = Decimal.Round(Convert.ToDecimal(row[3]), 2, MidpointRounding.AwayFromZero);
                                    UpdateQT(rowhandle);
                                }
                            }
                        }
                        break;
                }
            }
        }

        private void edtGPreis_Properties_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Values set while the form is still loading pass without a prompt.
            if (!this.Loaded) return;
            // Prüfung, ob der Preis vorher berechnet wurde, und ob sich das Preisfeld geändert hat
            // Falls ja, muss eine Rückfrage erfolgen.
            Decimal oldPreis = 0;
            Decimal oldFeuchte = 0;
            if (dr[36] != DBNull.Value)
            {
                String[] vars = dr[36].ToString().Split(new char[] { ';' });
                foreach (String var in vars)
                {
                    if (var.StartsWith("VERTRAG_BP="))
                    {
                        // TryParse sets the out value to 0 on failure, so an unreadable or missing
                        // entry leaves oldPreis at 0 and no prompt follows.
                        Decimal.TryParse(var.Substring(11), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out oldPreis);
                    }
                    if (var.StartsWith("VERTRAG_FT="))
                    {
                        Decimal.TryParse(var.Substring(11), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out oldFeuchte);
                    }
                }
            }
            // Yes drops the stored contract values and allows manual entry. No cancels the change
            // and keeps the computed price.
            if (oldPreis > 0)
            {
                if (System.Windows.Forms.MessageBox.Show(this, String.Format("Der angezeigte Nettopreis wurde für einen Bruttopreis von {0} bei {1}% Feuchte errechnet. Wollen Sie den berechneten Preis verwerfen und stattdessen eine manuelle Preiseingabe vornehmen?", oldPreis, oldFeuchte), "Preiseingabe", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    dr[36] = DBNull.Value;
                }
                else
                    e.Cancel = true;
            }
        }

        private void frmStreifenEdit_Load(object sender, EventArgs e)
        {

        }

        private void grpPreis_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not during
        /// finalization; base.Dispose always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
