/*
 * Manages the calculation part of a weighing-ticket edit form: a scale weight minus waste gives a
 * gross weight, and percentage deductions taken from it give a net weight. The chain always runs
 * UpdateBrutto, then UpdateFT and UpdateAS, then UpdateNetto, because each step reads the edit
 * value the step before it wrote. Factor, volume-weight, moisture and quality results come from
 * the Find methods of the position tables, keyed by a table id and an entered value. Customer,
 * article and batch data are loaded through the shared qry object, which each query reuses with
 * its own parameters. Most event handlers do their work only when Loaded is true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;

using PELVIVEL.Tools.SQL;
using PELVIVEL.Getreideaufkauf;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial class frmStreifenEdit : PELVIVEL.Base.Forms.frmBase
	{
		/// <summary>
		/// Assigns a weight from outside and runs the full recalculation chain. Waste becomes
		/// read-only while there is no weight, because a percentage waste entry needs the weight to
		/// convert into kilograms.
		/// </summary>
		public void SetWaage(decimal gewicht)
		{
			edtWaage.EditValue = gewicht;
			edtAbfall.Properties.ReadOnly = edtWaage.EditValue == DBNull.Value;
			UpdateBrutto();
			UpdateFT();
			UpdateAS();
			UpdateNetto();
		}

		/// <summary>
		/// Calls the batch search directly, so the batch fields are filled even when the change
		/// handler skips its work because Loaded is false.
		/// </summary>
		public void SetSilo(object silo)
		{
			lookUpSilo.EditValue = silo;
			FindChargeForSelectedSilo();
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			OnOk();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel();
		}

		/// <summary>
		/// Swaps the two-character prefix for the direction, but only when the number already
		/// starts with "__", "EW" or "AW". For example, "EW123" with ea -1 gives "AW123", with 1
		/// gives "EW123", and with any other value gives "__123". "XY1" is returned unchanged.
		/// Substring(2) is safe because a matching prefix guarantees at least two characters.
		/// </summary>
		public static string UpdateWSNr(string wsnr, short ea)
		{
			string result = wsnr;
			if (wsnr.StartsWith("__") || wsnr.StartsWith("EW") || wsnr.StartsWith("AW"))
			{
				switch (ea)
				{
					case -1:
						result = "AW" + wsnr.Substring(2);
						return result;
					case 1:
						result = "EW" + wsnr.Substring(2);
						return result;
					default:
						result = "__" + wsnr.Substring(2);
						return result;
				}
			}

			return result;
		}

		private void UpdateWSNr()
		{
			edtWSNr.Text = UpdateWSNr(edtWSNr.Text, Convert.ToInt16(radioGrpEA.EditValue));
		}

		private void radioGrpEA_EditValueChanged(object sender, System.EventArgs e)
		{
			// Nothing runs while Loaded is false, so values set during loading do not rewrite the
			// number or query batches.
			if (Loaded)
			{
				UpdateWSNr();
				FindChargeForSelectedSilo();
			}
		}

		private void gridViewListQT_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// Leere Werte NULL setzen, damit nicht die Null-Eigenschaft verloren geht!
			if (e.Value.Equals(string.Empty))
			{
				e.Value = DBNull.Value;
			}

			// InztModified sonst nicht richtig (wegen Verwendung von BaseContainerValidateEditorEventArgs statt
			// von DevExpress.XtraGrid.Columns.GridColumnValidateEditorEventArgs)
			Modified = Modified || gridViewListQT.EditingValueModified;
		}

		/// <summary>
		/// Recalculates only when the user actually changed the cell, not on every value change of
		/// the grid.
		/// </summary>
		private void gridViewListQT_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (gridViewListQT.EditingValueModified)
			{
				UpdateQT();
			}
		}

		private void gridViewListZAP_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// Leere Werte NULL setzen, damit nicht die Null-Eigenschaft verloren geht!
			if (e.Value.Equals(string.Empty))
			{
				e.Value = DBNull.Value;
			}

			// InztModified sonst nicht richtig (wegen Verwendung von BaseContainerValidateEditorEventArgs statt
			// von DevExpress.XtraGrid.Columns.GridColumnValidateEditorEventArgs)
			Modified = Modified || gridViewListZAP.EditingValueModified;
		}

		private void UpdateFT_UI()
		{
			// Without a factor table, an info label replaces the deduction fields.
			bool enable = lookUpArtFT.EditValue != DBNull.Value;
			lblFTInfoKeineTabelle.Visible = !enable;
			lblFTAb.Visible = lblFTAbProzent.Visible = edtFTAb.Visible = enable;
			// Wenn die Faktoren-Tabelle abgewählt wird, den Wert behalten, bis er im Edit-Steuerelement mit Enter/Esc/Mausklick
			// auf ein anders Steuerelement bestätigt oder zurückgesetzt wird
			edtFTWert.Enabled = enable || edtFTWert.EditValue != DBNull.Value;
		}

		private void UpdateFT()
		{
			// Results are cleared first, so a failed lookup or missing input never leaves stale
			// values behind.
			edtFTAb.EditValue = DBNull.Value;
			edtFTAbKg.EditValue = DBNull.Value;
			edtFTTr.EditValue = DBNull.Value;
			if (edtFTWert.EditValue!=DBNull.Value && lookUpArtFT.EditValue!=DBNull.Value)
			{
				DataRow row = FT_TAB_POS.Find(dbInstance, Convert.ToDecimal(lookUpArtFT.EditValue), Convert.ToDecimal(edtFTWert.EditValue));
				if (row != null)
				{
					// Column 4 of the found position is the deduction percentage, and column 5
					// goes to edtFTTr.
					edtFTAb.EditValue = row[4];
					if (edtBrutto.EditValue!=DBNull.Value)
					{
						// Needs the gross weight that UpdateBrutto has just written. For example,
						// gross 12345 kg and 1.5 % give 12345 / 100 * 1.5 = 185.175, which rounds
						// to 185 kg.
						edtFTAbKg.EditValue = (decimal)Decimal.Round(Convert.ToDecimal(edtBrutto.EditValue)/(decimal)100*Convert.ToDecimal(edtFTAb.EditValue), 0, MidpointRounding.AwayFromZero);
					}
					edtFTTr.EditValue = row[5];
				}
			}
		}

		private void UpdateAS()
		{
			edtASWertKg.EditValue = DBNull.Value;
			edtASAb.EditValue = DBNull.Value;
			if (edtASWert.EditValue!=DBNull.Value)
			{
				// AS in kg ermitteln (unabhängig von der Angabe einer AB-Tabelle)
				if (edtBrutto.EditValue!=DBNull.Value)
				{
					// For example, gross 10000 kg with a value of 2.5 gives 250 kg, which
					// UpdateNetto later subtracts.
					edtASWertKg.EditValue = (decimal)Decimal.Round(Convert.ToDecimal(edtBrutto.EditValue)/(decimal)100*Convert.ToDecimal(edtASWert.EditValue), 0, MidpointRounding.AwayFromZero);
				}

				// Falls im Artikel angegeben, AB für den AS-Wert aus der HL-AB-Tabelle ermitteln
				if (lookUpArtAS.EditValue!=DBNull.Value)
				{
					DataRow row = AS_TAB_POS.Find(dbInstance, Convert.ToDecimal(lookUpArtAS.EditValue), Convert.ToDecimal(edtASWert.EditValue));
					if (row != null)
					{
						// This table result is display only and does not feed into the net weight.
						edtASAb.EditValue = row[5];
					}
				}
			}
		}

		private void UpdateHL_UI()
		{
			bool enable = lookUpArtHL.EditValue!=DBNull.Value;
			lblHLInfoKeineTabelle.Visible = !enable;
			// Wenn die Faktoren-Tabelle abgewählt wird, den Wert behalten, bis er im Edit-Steuerelement mit Enter/Esc/Mausklick
			// auf ein anders Steuerelement bestätigt oder zurückgesetzt wird
			edtHLWert.Enabled = enable || edtHLWert.EditValue!=DBNull.Value;
		}

		private void UpdateHL()
		{
			// This result never enters UpdateNetto, so a change here needs no net recalculation.
			edtHLAb.EditValue = DBNull.Value;
			if (lookUpArtHL.EditValue!=DBNull.Value && edtHLWert.EditValue!=DBNull.Value)
			{
				DataRow row = HL_TAB_POS.Find(dbInstance, Convert.ToDecimal(lookUpArtHL.EditValue), Convert.ToDecimal(edtHLWert.EditValue));
				if (row != null)
				{
					edtHLAb.EditValue = row[4];
				}
			}
		}

		private void UpdateQT(int rowHandle)
		{
			// Handle 0 liefert beim EditValueChanged an der gridViewListQT anscheinend immer Zeile 0, selbst wenn in Zeile 1
			// editiert wird -> RowHandle direkt übergeben
			DataRow row = gridViewListQT.GetDataRow(rowHandle);
			// Row column 1 holds the table id, column 4 the entered value, and column 5 receives
			// column 6 of the found position. Column 5 is cleared first, so the result is empty
			// whenever either input is missing or no position matches.
			if (row[1]!=DBNull.Value && row[4]!=DBNull.Value)
			{
				DataRow rowPos = QT_TAB_POS.Find(dbInstance, Convert.ToDecimal(row[1]), Convert.ToDecimal(row[4]));
				row[5] = DBNull.Value;
				if (rowPos != null)
				{
					row[5] = rowPos[6];
				}
			}
			else
			{
				row[5] = DBNull.Value;
			}
		}

		private void UpdateQT()
		{
			// Recalculates every selected row, not only the row whose cell raised the event.
			int[] rows = gridViewListQT.GetSelectedRows();
			for (int i = 0; i<rows.Length; ++i)
			{
				UpdateQT(rows[i]);
			}
		}


		private void OnChangeKunde()
		{
			// The address is cleared first, so it stays empty when the customer lookup does not
			// return exactly one row.
			edtAdr.EditValue = DBNull.Value;
			qry.SetParam("KD_ID", lookUpKunde.EditValue);
			qry.ExecuteCommand(
				"SELECT KD_NR, KD_NAME, " +
				"    KD_ADR1_PERS, " +
				"    KD_ADR1_FIRMA, " +
				"    KD_ADR1_LZIP, KD_ADR1_ZIP, KD_ADR1_ORT, " +
				"    KD_ADR1_1,    KD_ADR1_2,  KD_ADR1_LAND,   KD_ADR1_PF, " +
				"    KD_MAIL1,     KD_MAIL2," +
				"    KD_WWW1,      KD_WWW2, " +
				"    KD_TEL1,      KD_TEL2, " +
				"    KD_MOBIL1,    KD_MOBIL2, " +
				"    KD_FAX1,      KD_FAX2 " +
				"FROM MAP_KUNDE WHERE KD_ID = :KD_ID", SQLQueryType.SQLSelect, false, false);
			if (qry.GetRowCount() == 1)
			{
				StringBuilder sb = new StringBuilder();
				if (qry[0, "KD_ADR1_PERS"] != DBNull.Value)
				{
					sb.AppendLine(qry[0, "KD_ADR1_PERS"].ToString());
				}
				if (qry[0, "KD_ADR1_FIRMA"] != DBNull.Value)
				{
					sb.AppendLine(qry[0, "KD_ADR1_FIRMA"].ToString());
				}
				if (qry[0, "KD_ADR1_1"] != DBNull.Value)
				{
					sb.AppendLine(qry[0, "KD_ADR1_1"].ToString());
				}
				if (qry[0, "KD_ADR1_2"] != DBNull.Value)
				{
					sb.AppendLine(qry[0, "KD_ADR1_2"].ToString());
				}
				// Postal code and city share one line joined by "-", for example "1234-Town". If
				// the city is missing, the text ends with the dangling hyphen.
				if (qry[0, "KD_ADR1_ZIP"] != DBNull.Value)
				{
					sb.Append(qry[0, "KD_ADR1_ZIP"].ToString());
					sb.Append("-");
				}
				if (qry[0, "KD_ADR1_ORT"] != DBNull.Value)
				{
					sb.AppendLine(qry[0, "KD_ADR1_ORT"].ToString());
				}
				edtAdr.EditValue = sb.ToString();
				DataTable dt = AGRO_KD.Select(dbInstance, lookUpKunde.EditValue);
				// The button appears only when exactly one agro record exists and its column 4
				// reads "1".
				btnAgroXml.Visible = dt.Rows.Count == 1 && dt.Rows[0][4].ToString() == "1";	// Aufzeichnungspflicht
			}
			else
			{
				btnAgroXml.Visible = false;
			}
		}

		private void OnChangeArtikel()
		{
			// Übergeordnetes Steuerelement merken, da dieses sonst bei Steuerementwechsel (z.B. Loseversand) verloren geht
			Control parent = this.ActiveControl;

			// All article-dependent values are reset before the new article's defaults are loaded,
			// so nothing from the previous article survives.
			edtGPreis.EditValue = DBNull.Value;
			lookUpArtFT.EditValue = DBNull.Value;
			edtFTWert.EditValue = DBNull.Value;
			edtFTAb.EditValue = DBNull.Value;
			edtFTTr.EditValue = DBNull.Value;
			edtFTAbKg.EditValue = DBNull.Value;
			lookUpArtHL.EditValue = DBNull.Value;
			edtHLWert.EditValue = DBNull.Value;
			edtHLAb.EditValue = DBNull.Value;
			lookUpArtAS.EditValue = DBNull.Value;
			edtASWert.EditValue = DBNull.Value;
			edtASAb.EditValue = DBNull.Value;
			edtASWertKg.EditValue = DBNull.Value;
			// With both kilogram deductions cleared, this sets the net weight equal to the gross
			// weight.
			UpdateNetto();
			// Deleting row 0 repeatedly empties the grid, since the rows shift up after each
			// delete.
			while (gridViewListQT.DataRowCount > 0)
			{
				gridViewListQT.DeleteRow(0);
			}
			while (gridViewListZAP.DataRowCount > 0)
			{
				gridViewListZAP.DeleteRow(0);
			}
			if (lookUpArtikel.EditValue != DBNull.Value && lookUpArtikel.EditValue != null)
			{
				qry.SetParam("ART_ID", lookUpArtikel.EditValue);
				qry.ExecuteCommand(
					"SELECT ART_ID, ART_NR, ART_NAME, ART_PREIS, ART_TEXT, FT_TAB_ID,HL_TAB_ID,AS_TAB_ID " +
					"FROM MAP_ARTIKEL WHERE ART_ID = :ART_ID", SQLQueryType.SQLSelect, false, false);
				if (qry.GetRowCount() == 1)
				{
					// According to the file's own comments, setting these lookup values
					// programmatically raises their EditValueChanged handlers, which recalculate
					// once Loaded is true.
					edtGPreis.EditValue = qry[0, "ART_PREIS"];
					lookUpArtFT.EditValue = qry[0, "FT_TAB_ID"];
					lookUpArtHL.EditValue = qry[0, "HL_TAB_ID"];
					lookUpArtAS.EditValue = qry[0, "AS_TAB_ID"];
				}
				// The query reuses the ART_ID parameter set above on the same qry object.
				qry.ExecuteCommand(
					"SELECT MAP_ART_QT_TAB.QT_TAB_ID, MAP_QT_TAB.QT_TAB_NAME " +
					"FROM   MAP_ART_QT_TAB INNER JOIN MAP_QT_TAB ON MAP_ART_QT_TAB.QT_TAB_ID = MAP_QT_TAB.QT_TAB_ID " +
					"WHERE ART_ID = :ART_ID " +
					"ORDER BY MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, MAP_QT_TAB.QT_TAB_ID ", SQLQueryType.SQLSelect);
				for (int i = 0; i<qry.GetRowCount(); ++i)
				{
					// The newly added row becomes the focused row, so it is filled through
					// FocusedRowHandle and committed with UpdateCurrentRow before the next row is
					// added.
					gridViewListQT.AddNewRow();
					DataRow row = gridViewListQT.GetDataRow(gridViewListQT.FocusedRowHandle);
					row[1] = qry[i, 0];
					row[2] = qry[i, 1];
					gridViewListQT.UpdateCurrentRow();
				}
				qry.ExecuteCommand(
					"SELECT MAP_ART_ZAP.ZAP_ID, MAP_ZAP.ZAP_NAME, MAP_ZAP.ZAP_AB " +
					"FROM   MAP_ART_ZAP INNER JOIN MAP_ZAP ON MAP_ART_ZAP.ZAP_ID = MAP_ZAP.ZAP_ID " +
					"WHERE ART_ID = :ART_ID " +
					"ORDER BY MAP_ZAP.ZAP_PAUSCH, MAP_ZAP.ZAP_KURZ, MAP_ZAP.ZAP_NAME, MAP_ZAP.ZAP_ID ", SQLQueryType.SQLSelect);
				for (int i = 0; i<qry.GetRowCount(); ++i)
				{
					gridViewListZAP.AddNewRow();
					DataRow row = gridViewListZAP.GetDataRow(gridViewListZAP.FocusedRowHandle);
					row[1] = qry[i, 0];
					row[3] = qry[i, 1];
					row[5] = qry[i, 2];
					// Each surcharge/deduction row starts with a count of 1, its name in column 3
					// and ZAP_AB in column 5.
					row[2] = (short)1; // Anzahl
					gridViewListZAP.UpdateCurrentRow();
				}
			}
			UpdateHL_UI();
			UpdateFT_UI();
			UpdateART_UI();
			// A grid with no rows is removed from the tab order. Otherwise its first row gets
			// focus.
			if (gridViewListQT.DataRowCount>0)
			{
				gridDataQT.TabStop = true;
				gridViewListQT.FocusedRowHandle = 0;
			}
			else
			{
				gridDataQT.TabStop = false;
			}
			if (gridViewListZAP.DataRowCount>0)
			{
				gridDataZAP.TabStop = true;
				gridViewListZAP.FocusedRowHandle = 0;
			}
			else
			{
				gridDataZAP.TabStop = false;
			}

			// übergeordnetes Steuerelement auch nach Steuerelementwechsel wieder setzen
			if (parent != null)
			{
				ActiveControl = parent;
			}
		}

		private void UpdateART_UI()
		{
			// Article columns 16 to 19 are flags: "1" allows silo, moisture, return and waste
			// entry respectively.
			DataRow artikelData = null;
			if (lookUpArtikel.EditValue != DBNull.Value && lookUpArtikel.EditValue != null)
			{
				DataTable dtArtikel = ARTIKEL.Select(dbInstance, lookUpArtikel.EditValue);
				if (dtArtikel.Rows.Count>0)
				{
					artikelData = dtArtikel.Rows[0];
				}
			}
			if (artikelData != null)
			{
				// Wenn eingegebene Teilwerte beim Wechsel zwischen anderem Artikel und 'Kein Artikel' nicht verloren
				// gehen sollen, nicht resetten, d.h. den Zustand des Steuerelements ausgeschaltet belassen, bis
				// er im Edit-Steuerelement mit Enter/Esc/Mausklick auf ein anders Steuerelement bestätigt oder
				// zurückgesetzt wird (ähnlich wie bei edtFTWert und edtHLWert)
				edtAbfall.Enabled = edtAbfall.Text.Length > 0 || artikelData[19].ToString() == "1";
				edtAbfall.SuperTip = (artikelData[19].ToString() == "1") ? null : superToolTipDisabledForArtikel;
				edtRetour.Enabled = edtRetour.Text.Length > 0 || artikelData[18].ToString() == "1";
				edtRetour.SuperTip = (artikelData[18].ToString() == "1") ? null : superToolTipDisabledForArtikel;
				edtASWert.Enabled = edtASWert.Text.Length > 0 || artikelData[17].ToString() == "1";
				edtASWert.SuperTip = (artikelData[17].ToString() == "1") ? null : superToolTipDisabledForArtikel;
				lookUpSilo.Enabled = (lookUpSilo.EditValue != DBNull.Value && lookUpSilo.EditValue != null) || artikelData[16].ToString() == "1";
				lookUpSilo.SuperTip = (artikelData[16].ToString() == "1") ? null : superToolTipDisabledForArtikel;
			}
			else
			{
				// With no article or no article record found, every restricted field is enabled
				// and has no tooltip.
				edtAbfall.Enabled = true;
				edtAbfall.SuperTip = null;
				edtRetour.Enabled = true;
				edtRetour.SuperTip = null;
				edtASWert.Enabled = true;
				edtASWert.SuperTip = null;
				lookUpSilo.Enabled = true;
				lookUpSilo.SuperTip = null;
			}
		}

		private void UpdateBrutto()
		{
			// For example, scale 10000 kg minus waste 250 kg gives 9750 kg. Without a scale weight
			// the gross stays empty even if waste is set.
			edtBrutto.EditValue = DBNull.Value;
			if (edtWaage.EditValue!=DBNull.Value)
			{
				decimal br = Convert.ToDecimal(edtWaage.EditValue);
				if (edtAbfall.EditValue!= DBNull.Value)
				{
					br = br - Convert.ToDecimal(edtAbfall.EditValue);
				}
				edtBrutto.EditValue = (decimal)Decimal.Round(br, 0, MidpointRounding.AwayFromZero);
			}
		}

		private void UpdateNetto()
		{
			// For example, gross 9750 kg minus factor deduction 185 kg minus moisture 250 kg gives
			// 9315 kg. A missing deduction is treated as nothing to subtract.
			edtNetto.EditValue = DBNull.Value;
			if (edtBrutto.EditValue!=DBNull.Value)
			{
				decimal netto = Convert.ToDecimal(edtBrutto.EditValue);
				if (edtFTAbKg.EditValue != DBNull.Value)
				{
					netto -= Convert.ToDecimal(edtFTAbKg.EditValue);
				}

				if (edtASWertKg.EditValue != DBNull.Value)
				{
					netto -= Convert.ToDecimal(edtASWertKg.EditValue);
				}

				edtNetto.EditValue = (decimal)Decimal.Round(netto, 0, MidpointRounding.AwayFromZero);
			}
		}

		private void lookUpKunde_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Loaded)
			{
				OnChangeKunde();
			}
		}

		private void lookUpArtikel_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Loaded)
			{
				OnChangeArtikel();
			}
		}

		private void edtFTWert_Validated(object sender, System.EventArgs e)
		{
			if (edtFTWert.IsModified)
			{
				UpdateFT();
				UpdateNetto();
			}
		}

		private void edtHLWert_Validated(object sender, System.EventArgs e)
		{
			if (edtHLWert.IsModified)
			{
				UpdateHL();
			}
		}

		private void edtASWert_Validated(object sender, System.EventArgs e)
		{
			if (edtASWert.IsModified)
			{
				UpdateAS();
				UpdateNetto();
			}
		}

		private void edtAbfall_Leave(object sender, System.EventArgs e)
		{
			// EditValueChanged wird ausgelöst, wenn der Wert programmmäßig geändert wird

			if (edtAbfall.IsModified)
			{
				// Clearing the text stores DBNull, and the checks below then match nothing.
				if (edtAbfall.Text.Length == 0)
				{
					edtAbfall.EditValue = DBNull.Value;
				}
				// A trailing "%" gives a percentage of the scale weight, parsed with the current
				// culture and clamped to 0 to 100. For example, "3%" with a 10000 kg scale weight
				// gives 300 kg. Without a scale weight the entry is dropped.
				if (edtAbfall.Text.EndsWith("%"))
				{
					if (edtWaage.EditValue!=DBNull.Value)
					{
						decimal val = Convert.ToDecimal(edtAbfall.Text.Substring(0, edtAbfall.Text.Length - 1));
						if (val < 0)
						{
							val = 0;
						}
						if (val > 100)
						{
							val = 100;
						}
						edtAbfall.EditValue = (decimal)Decimal.Round(Convert.ToDecimal(edtWaage.EditValue)/(decimal)100*val, 0, MidpointRounding.AwayFromZero);
					}
					else
					{
						edtAbfall.EditValue = DBNull.Value;
					}
				}
				else if (edtAbfall.Text.Contains(","))
				{
					// Input with a comma is rounded to whole kilograms, for example "12,6" becomes
					// 13 where the comma is the decimal separator.
					edtAbfall.EditValue = (decimal)Decimal.Round(Convert.ToDecimal(edtAbfall.Text), 0, MidpointRounding.AwayFromZero);
				}
				// The waste feeds the gross weight, so the whole chain must rerun in order.
				UpdateBrutto();
				UpdateFT();
				UpdateAS();
				UpdateNetto();
			}
		}

		private void edtWaage_Validated(object sender, System.EventArgs e)
		{
			// EditValueChanged wird ausgelöst, wenn der Wert programmmäßig geändert wird
			if (edtWaage.IsModified)
			{
				// The same recalculation chain as SetWaage, triggered only by a user edit.
				edtAbfall.Properties.ReadOnly = edtWaage.EditValue == DBNull.Value;
				UpdateBrutto();
				UpdateFT();
				UpdateAS();
				UpdateNetto();
			}
		}

		private void FindChargeForSelectedSilo()
		{
			// Batch fields are reset to "no open batch" first. They stay that way when there is no
			// silo or the query does not return exactly one row.
			this.edtChargeId.EditValue = DBNull.Value;
			this.edtChargeNr.EditValue = DBNull.Value;
			this.lblChargeInfo.Text = "<keine offene Charge>";
			edtChargePosText.Enabled = false;
			if (lookUpSilo.EditValue != null && lookUpSilo.EditValue != DBNull.Value)
			{
				qry.SetParam("SILO_ID", lookUpSilo.EditValue);
				string sql = "SELECT CHARGE_ID, CHARGE_NR, CHARGE_BEGIN, CHARGE_ENDE FROM MAP_CHARGE WHERE SILO_ID = :SILO_ID";
				// A direction above zero means inbound and needs the batch that is still open. A
				// missing direction or any other value takes the outbound branch.
				if (radioGrpEA.EditValue != null && radioGrpEA.EditValue != DBNull.Value && Convert.ToDecimal(radioGrpEA.EditValue) > 0)
				{
					// Eingang: Aktuell offene Charge verwenden
					sql += " AND CHARGE_ENDE IS NULL";
					btnChargeQt.Visible = false;
				}
				else
				{
					// Ausgang (Schwund): Unabhängig davon, ob die Charge offen oder geschlossen ist, die Neueste verwenden
					sql += " AND CHARGE_ID = (SELECT MAX(CHARGE_ID) FROM MAP_CHARGE AS MAX_CHARGE WHERE MAX_CHARGE.SILO_ID = MAP_CHARGE.SILO_ID)";
					btnChargeQt.Visible = true;
				}
				qry.ExecuteCommand(sql, SQLQueryType.SQLSelect);
				if (qry.GetRowCount() == 1)
				{
					this.edtChargeId.EditValue = qry[0,0];
					this.edtChargeNr.EditValue = qry[0,1];
					// Shows the start date and either the end date or "<offen>" while the batch is
					// still open.
					this.lblChargeInfo.Text = string.Format("{0:dd/MM/yyyy} - ", qry[0,2]);
					this.lblChargeInfo.Text += (qry[0,3] != DBNull.Value) ? string.Format("{0:dd/MM/yyyy}", qry[0,3]) : "<offen>";
				}
				else
				{
					btnChargeQt.Visible = false;
				}
				// The position text becomes editable whenever a silo is chosen, even if no batch
				// was found.
				edtChargePosText.Enabled = true;
			}
		}

		private void lookUpSilo_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Loaded)
			{
				FindChargeForSelectedSilo();
			}
		}

		private void lookUpArtFT_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Loaded)
			{
				// The deduction must be recalculated before the net weight, which reads the
				// kilogram value it produces.
				UpdateFT();
				UpdateFT_UI();
				UpdateNetto();
			}
		}

		private void lookUpArtAS_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Loaded)
			{
				UpdateAS();
				UpdateNetto();
			}
		}

		private void lookUpArtHL_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Loaded)
			{
				// Net weight is not recalculated here, because the volume-weight deduction does
				// not enter it.
				UpdateHL();
				UpdateHL_UI();
			}
		}

		private void radioGrpEA_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Bei der Radiogroup tabbt KeyDown nicht weiter (bei den Textfeldern wird Tab unterdrückt,
			// so dass stattdessen KeyPress übergeben wird)
			if ((e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return) && e.Modifiers == 0)
			{
				// The arguments mean: move forward, only through tab-stop controls, include nested
				// controls, and wrap around at the end.
				radioGrpEA.Parent.FindForm().SelectNextControl(radioGrpEA, true, true, true, true);
				e.Handled = true;
			}
			if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift)
			{
				radioGrpEA.Parent.FindForm().SelectNextControl(radioGrpEA, false, true, true, true);
				e.Handled = true;
			}
		}
	}
}
