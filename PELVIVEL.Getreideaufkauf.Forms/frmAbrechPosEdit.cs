/*
 * Shows the settlement details of one delivery row passed in by the caller. The constructor reads
 * the delivery number, the quantity basis and the net and VAT amounts from fixed column positions
 * of that row. It then loads the ABRECH_POS records for dr[6] and splits them into two read-only
 * grids, each with a footer sum. Save writes every row of the price grid through the writer and
 * copies net and VAT back into the caller's row. The OK and cancel buttons hand over to the base
 * form's OnOk and OnCancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial class frmAbrechPosEdit : frmBase
  {
    public frmAbrechPosEdit(Instance dbInstance, DataRow dr)
    {
      this.dr = dr;

      InitializeComponent();

      edtNr.EditValue = dr[9];
      // The designer text contains a {0} placeholder, so a value of 100 in dr[14] yields
      // "Preisbildung (alle Angaben je 100 kg)".
      grpPreis.Text = string.Format(grpPreis.Text, dr[14]);

      edtNetto.EditValue = dr[26];
      edtUST.EditValue = dr[27];
      // Gross is net plus VAT when both are present, for example 200 + 38 = 238.
      if ((dr[26] != DBNull.Value) && (dr[27] != DBNull.Value))
      {
        edtBrutto.EditValue = Convert.ToDecimal(dr[26]) + Convert.ToDecimal(dr[27]);
      }
      else
      {
        edtBrutto.EditValue = Convert.ToDecimal(dr[26]);
      }

      // The same query runs twice so that each grid gets its own table, and removing rows from one
      // does not touch the other.
      DataTable dt = ABRECH_POS.Select(dbInstance, dr[6]);
      DataTable dt2 = ABRECH_POS.Select(dbInstance, dr[6]);
      // Walks backwards so that removing a row does not shift the rows still to be visited; rows
      // with a value in column 5 are dropped, leaving only rows without one for the price grid.
      for (int i = dt.Rows.Count - 1; i >= 0; i--)
      {
        DataRow row = dt.Rows[i];
        if (row[5] != DBNull.Value)
        {
          dt.Rows.Remove(row);
        }
      }
      // The opposite filter: only rows with a value in column 5 stay, and they fill the amount
      // grid.
      for (int i = dt2.Rows.Count - 1; i >= 0; i--)
      {
        DataRow row = dt2.Rows[i];
        if (row[5] == DBNull.Value)
        {
          dt2.Rows.Remove(row);
        }
      }

      gridDataPreis.DataSource = dt;
      // Columns are addressed by position, so this setup depends on the column order of the table
      // returned by ABRECH_POS.Select.
      gridViewListPreis.Columns[0].Visible = false;
      gridViewListPreis.Columns[0].OptionsColumn.AllowEdit = false;
      gridViewListPreis.Columns[1].Visible = false;
      gridViewListPreis.Columns[1].OptionsColumn.AllowEdit = false;
      gridViewListPreis.Columns[2].Visible = false;
      gridViewListPreis.Columns[2].OptionsColumn.AllowEdit = false;
      gridViewListPreis.Columns[3].Visible = true;
      gridViewListPreis.Columns[3].Caption = "Bezeichnung";
      gridViewListPreis.Columns[3].OptionsColumn.AllowEdit = false;
      gridViewListPreis.Columns[4].Visible = true;
      gridViewListPreis.Columns[4].Caption = "+/- je Mengeneinheit";
      gridViewListPreis.Columns[4].OptionsColumn.AllowEdit = false;
      gridViewListPreis.Columns[5].Visible = false;
      gridViewListPreis.Columns[5].Caption = "Netto";
      gridViewListPreis.Columns[5].OptionsColumn.AllowEdit = false;
      
      gridViewListPreis.OptionsBehavior.Editable = false;
      gridViewListPreis.OptionsView.ShowGroupPanel = false;
      gridViewListPreis.OptionsView.ShowFooter = true;
      // The footer shows the sum of the per-unit surcharges.
      gridViewListPreis.Columns[4].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
      
      gridDataBetrag.DataSource = dt2;
      gridViewListBetrag.Columns[0].Visible = false;
      gridViewListBetrag.Columns[0].OptionsColumn.AllowEdit = false;
      gridViewListBetrag.Columns[1].Visible = false;
      gridViewListBetrag.Columns[1].OptionsColumn.AllowEdit = false;
      gridViewListBetrag.Columns[2].Visible = false;
      gridViewListBetrag.Columns[2].OptionsColumn.AllowEdit = false;
      gridViewListBetrag.Columns[3].Visible = true;
      gridViewListBetrag.Columns[3].Caption = "Bezeichnung";
      gridViewListBetrag.Columns[3].OptionsColumn.AllowEdit = false;
      gridViewListBetrag.Columns[4].Visible = true;
      gridViewListBetrag.Columns[4].Caption = "€ je Mengeneinheit";
      gridViewListBetrag.Columns[4].OptionsColumn.AllowEdit = false;
      gridViewListBetrag.Columns[5].Visible = true;
      gridViewListBetrag.Columns[5].Caption = "Netto";
      gridViewListBetrag.Columns[5].OptionsColumn.AllowEdit = false;

      gridViewListBetrag.OptionsBehavior.Editable = false;
      gridViewListBetrag.OptionsView.ShowGroupPanel = false;
      gridViewListBetrag.OptionsView.ShowFooter = true;
      // The footer shows the total net amount of the amount rows.
      gridViewListBetrag.Columns[5].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

      writer = ABRECH_POS.CreateWriter(dbInstance);

      // The handler is attached only to the price grid.
      gridViewListPreis.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridViewList_ValidatingEditor);
      RemoveNotifyChanges(this);
    }

    private void AddRow()
    {
      // A new row is added only if the pending edit of the current row could be committed.
      if (gridViewListPreis.UpdateCurrentRow())
      {
        gridViewListPreis.AddNewRow();
        int rowHandle = gridViewListPreis.FocusedRowHandle;
        gridViewListPreis.GetRow(rowHandle);
      }
    }

    private void RemoveRow()
    {
      int[] RowHandle = gridViewListPreis.GetSelectedRows();
      for (int i = 0; i < RowHandle.Length; i++)
      {
        gridViewListPreis.DeleteRow(RowHandle[i]);
      }
    }

    protected override bool FinishEdit()
    {
      // Returns false when the edited row cannot be committed.
      if (!gridViewListPreis.UpdateCurrentRow())
      {
        return false;
      }

      return true;
    }

    protected override bool Save()
    {
      // Only rows of the price grid are passed to the writer.
      for (int i = 0; i < gridViewListPreis.DataRowCount; i++)
      {
        DataRow dr = gridViewListPreis.GetDataRow(i);
        writer.SaveModified(dr);
      }
      // The editors are read-only, so this writes back the values loaded in the constructor.
      this.dr[26] = edtNetto.EditValue;
      this.dr[27] = edtUST.EditValue;

      return true;
    }

    #region Events

    private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
      // An empty entry is stored as DBNull instead of an empty string.
      if (e.Value.Equals(string.Empty))
      {
        e.Value = DBNull.Value;
      }

      // Once set, Modified stays true here.
      Modified = Modified || gridViewListPreis.EditingValueModified;
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
      AddRow();
    }

    private void btnDel_Click(object sender, EventArgs e)
    {
      RemoveRow();
    }

		private void btnOK_Click(object sender, EventArgs e)
		{
			OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			OnCancel();
		}
		#endregion

  }
}
