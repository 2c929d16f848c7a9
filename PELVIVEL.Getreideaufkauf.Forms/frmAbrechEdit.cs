/*
 * Lets the user edit the date, header text and footer text of one invoice row, and shows its
 * positions in a read-only grid whose footer sums the net and tax columns. The constructor fills
 * the editors from fixed column indexes of the passed DataRow, loads the positions by dr[0] and
 * fixes the fiscal year from the loaded date. FinishEdit checks the edited date against that year,
 * and Save writes the three edited columns back through a RECH writer. Cancellation state lives in
 * dr[15] and dr[16]; UpdateStornoUI derives the visible controls from them and runs again after a
 * successful cancellation dialog.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using PELVIVEL.Getreideaufkauf.Database;
using Tables = PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Editieren einer Abrechnung mit Summe der Positionen
    /// </summary>
    public partial class frmAbrechEdit : PELVIVEL.Base.Forms.frmBase
    {
        /// <summary>
        /// The row is read purely by position, so it must have at least 17 columns. dr[2] must hold
        /// a DateTime, because the cast when computing gjahr throws on DBNull.
        /// </summary>
        public frmAbrechEdit(Database.Instance dbInstance, DataRow dr)
		{
			InitializeComponent();

			AddSuperTipAcceptButton(this.btnOK);
			AddSuperTipCancelButton(this.btnCancel);

			this.dbInstance = dbInstance;
			this.dr = dr;
			this.edtNr.EditValue = dr[1];
			this.edtKdName.EditValue = dr[4];
			this.edtRgKopf.EditValue = dr[13];
			this.edtRgFuss.EditValue = dr[14];
			this.edtRgDatum.EditValue = dr[2];
			// The fiscal year comes from the stored date before any edit, so FinishEdit later
			// compares the edited date against the year the invoice was created in.
			gjahr = dbInstance.GetGJahrForDate((DateTime)edtRgDatum.EditValue);
            UpdateStornoUI();

            // All column indexes below assume the position query returns at least 35 columns in
            // this fixed order.
            this.gridData.DataSource = Tables.ABRECH.SelectRechnungPos(dbInstance, dr[0]);
			// The chained assignment gives all eight listed columns the value false.
			this.gridViewList.Columns[0].Visible =    // guid
				this.gridViewList.Columns[1].Visible = // nr
				this.gridViewList.Columns[2].Visible = // da_id
				this.gridViewList.Columns[3].Visible = // re_id
				this.gridViewList.Columns[4].Visible = // rgNr
				this.gridViewList.Columns[5].Visible = // name
				this.gridViewList.Columns[6].Visible = // status
				this.gridViewList.Columns[8].Visible = false; // infotext

			this.gridViewList.Columns[7].Caption = "#";
			this.gridViewList.Columns[7].Visible = true;

			this.gridViewList.Columns[9].Caption = "WS";

			this.gridViewList.Columns[10].Visible = false; // geb_nr

			this.gridViewList.Columns[11].Caption = "Artikel";
			this.gridViewList.Columns[11].Visible = true;
			this.gridViewList.Columns[12].Visible = false; // art_nr

			this.gridViewList.Columns[13].Caption = "Basispreis";
			this.gridViewList.Columns[13].ToolTip = "Verwendeter Basispreis des Artikels";
			this.gridViewList.Columns[13].Visible = false;

			this.gridViewList.Columns[14].Caption = "Mengeneinheit";
			this.gridViewList.Columns[14].ToolTip = "Alle Preise je Mengeneinheit";
			this.gridViewList.Columns[14].Visible = false;

			this.gridViewList.Columns[15].Caption = "Menge";
			this.gridViewList.Columns[15].ToolTip = "Menge in kg";
			this.gridViewList.Columns[15].Visible = false;

			this.gridViewList.Columns[16].Caption = "Lager";
			this.gridViewList.Columns[16].Visible = false;

			this.gridViewList.Columns[17].Caption = "Z/A HLG";
			this.gridViewList.Columns[17].ToolTip = "Preiszu / -abschlag für HLG";
			this.gridViewList.Columns[17].Visible = false;

			this.gridViewList.Columns[18].Caption = "Z/A Q";
			this.gridViewList.Columns[18].ToolTip = "Summe Preiszu / -abschläge für Qualitäten";
			this.gridViewList.Columns[18].Visible = false;

			this.gridViewList.Columns[19].Caption = "Z/A Sonst";
			this.gridViewList.Columns[19].ToolTip = "Summe sonstige Preiszu / -abschläge";
			this.gridViewList.Columns[19].Visible = false;

			this.gridViewList.Columns[20].Caption = "Endpreis";
			this.gridViewList.Columns[20].ToolTip = "Endpreis nach Zu- und Abschlägen";
			this.gridViewList.Columns[20].Visible = false;

			this.gridViewList.Columns[21].Caption = "Warenwert";
			this.gridViewList.Columns[21].ToolTip = "Warenwert nach Endpreis";
			this.gridViewList.Columns[21].Visible = false;

			this.gridViewList.Columns[22].Caption = "Retour";
			this.gridViewList.Columns[22].ToolTip = "Warenwert trocken Retour";
			this.gridViewList.Columns[22].Visible = false;

			this.gridViewList.Columns[23].Caption = "Trocknung";
			this.gridViewList.Columns[23].ToolTip = "Kosten für Trocknung";
			this.gridViewList.Columns[23].Visible = false;

			this.gridViewList.Columns[24].Caption = "Aspiration";
			this.gridViewList.Columns[24].ToolTip = "Kosten für Aspiration";
			this.gridViewList.Columns[24].Visible = false;

			this.gridViewList.Columns[25].Caption = "Sonst";
			this.gridViewList.Columns[25].ToolTip = "Sonstige Kosten / Pauschalen";
			this.gridViewList.Columns[25].Visible = false;

			this.gridViewList.Columns[26].Caption = "Netto";
			this.gridViewList.Columns[26].ToolTip = "Nettobetrag Position";

			this.gridViewList.Columns[27].Caption = "UST";
			 
			this.gridViewList.Columns[29].Visible = false; // MWST %
			this.gridViewList.Columns[30].Visible = false; // VK-Nr extern
			this.gridViewList.Columns[28].Visible = false; // BA-Nr extern
			this.gridViewList.Columns[31].Visible = false; // stat flag
			this.gridViewList.Columns[32].Visible = false; // FA-Nr extern
			this.gridViewList.Columns[33].Visible = false; // Produkt-Nr extern
			this.gridViewList.Columns[34].Visible = false; // Netto-Betrag

            // The footer sums of Netto (26) and UST (27) feed the gross total computed below.
            this.gridViewList.Columns[26].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.gridViewList.Columns[27].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.gridViewList.OptionsView.ShowFooter = true;

			this.gridViewList.OptionsBehavior.Editable = false;
            this.gridViewList.OptionsView.ShowGroupPanel = false;

			// display sum
			object oNetto = gridViewList.Columns[26].SummaryItem.SummaryValue;
			object oUST = gridViewList.Columns[27].SummaryItem.SummaryValue;
			// If both sums exist, the total is netto plus tax, e.g. 100 + 7 gives 107. If either
			// sum is DBNull, the net sum alone is shown.
			if( oNetto != DBNull.Value && oUST != DBNull.Value )
				this.edtSumme.EditValue =  Convert.ToDecimal(oNetto) + Convert.ToDecimal(oUST);
			else
				this.edtSumme.EditValue =  oNetto;

			this.writer = Tables.ABRECH.CreateWriter(dbInstance);
		}

        /// <summary>
        /// Update storno info UI elements
        /// </summary>
        private void UpdateStornoUI()
        {
            // dr[15] being non-null marks the invoice as cancelled. If dr[1] has no number,
            // neither the cancellation info nor the button is shown.
            edtStornoDt.EditValue = dr[15];
            edtStornoNr.EditValue = dr[16];
            bool visible = dr[15] != DBNull.Value;
            lblStornoDt.Visible = edtStornoDt.Visible = lblStornoNr.Visible = edtStornoNr.Visible =
                visible && dr[1] != DBNull.Value; // no info if not storniert
            btnStorno.Visible = !visible && dr[1] != DBNull.Value; // can start if not yet stornoed and used (has number)
        }

		protected override bool FinishEdit()
		{
			// The cast throws if the date editor was cleared. If the user declines the warning,
			// saving is aborted and focus returns to the date field.
			if( !dbInstance.IsDateInGJahr((DateTime)edtRgDatum.EditValue, gjahr) )
			{
				if( MessageBox.Show(this, "Die Abrechnung wurde für das Geschäftsjahr " + gjahr + " erstellt." + Environment.NewLine +
					"Das eingegebene Rechnungsdatum liegt nicht innerhalb dieses Geschäftsjahres! (" + dbInstance.GJahrStart.Day + "." + dbInstance.GJahrStart.Month + "-" + dbInstance.GJahrEnde.Day + "." + dbInstance.GJahrEnde.Month + ")" + Environment.NewLine +
					"Vorgang fortsetzen und die Rechnung mit dem eingegeben Datum speichern?", "Eingabe", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK )
				{
					this.edtRgDatum.Focus();
					return false;
				}
			}

            // Commits any pending grid edit; a failure stops FinishEdit with false.
            if (!this.gridViewList.UpdateCurrentRow())
                return false;

			return true;
		}

		protected override bool Save()
		{
			// Only the date, header and footer are copied back into dr before SaveModified. The
			// position grid is not saved here.
			DataWriter wr = Tables.RECH.CreateWriter(dbInstance);
			dr[2] = edtRgDatum.EditValue;
			dr[13] = edtRgKopf.EditValue;
			dr[14] = edtRgFuss.EditValue;
			wr.SaveModified(dr);
			return true;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			OnCancel();
		}

		private void gridViewList_DoubleClick(object sender, EventArgs e)
		{
			GridView gv = sender as GridView;
			// The screen cursor position is converted to grid-client coordinates, because
			// CalcHitInfo expects them.
			GridHitInfo ghi = gv.CalcHitInfo(gridData.PointToClient(Cursor.Position));
			// Only real data rows open the position editor, so clicks on headers, the footer or
			// empty space do nothing.
			if( gv.IsDataRow(ghi.RowHandle) )
			{
				DataRow drPos = gv.GetDataRow(ghi.RowHandle);
				frmAbrechPosEdit form = new frmAbrechPosEdit(dbInstance, drPos);
				form.ShowDialog();
			}
		}

        private void btnStorno_Click(object sender, EventArgs e)
        {
            // Guards against cancelling twice when the row already carries a cancellation date.
            if( dr[15] != DBNull.Value ) // already storno info
            {
                MessageBox.Show(this, "Die Abrechnung " + dr[1] + " wurde bereits storniert.", "Stornieren", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataWriter wr = Tables.RECH.CreateWriter(dbInstance);
            frmAbrechStorno form = new frmAbrechStorno(dbInstance, dr, wr);
            // On OK, the flag exposed through Storno is set and the controls are rebuilt from
            // dr[15] and dr[16] of the same row instance that was handed to the dialog.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                storno = true;
                UpdateStornoUI();
            }
        }
    }
}
