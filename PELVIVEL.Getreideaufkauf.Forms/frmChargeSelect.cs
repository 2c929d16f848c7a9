using System;
using System.Data;

using PELVIVEL.Base.Forms;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Dialog for picking one batch out of a CHARGE.Search result (frmChargeGraph, when a search
	/// finds more than one batch). The caller reads column 2 (CHARGE_ID) of the chosen row.
	/// </summary>
	public class frmChargeSelect : frmBaseSelect
	{
		public frmChargeSelect(DataTable dtCharge)
		{
			this.Name = "frmChargeSelect";
			this.Text = "Charge auswählen";
			this.ClientSize = new System.Drawing.Size(744, 495);
			gridData.DataSource = dtCharge;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Columns as in CHARGE.Columns.
			gridViewList.Columns[0].Visible = false;
			gridViewList.Columns[1].Caption = "Silo";
			gridViewList.Columns[2].Visible = false;
			gridViewList.Columns[3].Caption = "Charge";
			gridViewList.Columns[4].Caption = "eröffnet am";
			gridViewList.Columns[5].Caption = "geschlossen am";
			gridViewList.Columns[6].Visible = false;
			gridViewList.Columns[7].Caption = "Kulturart";
			gridViewList.Columns[8].Visible = false;
			gridViewList.Columns[9].Caption = "Artikel";
			gridViewList.Columns[10].Visible = false;
			gridViewList.Columns[11].Visible = false;
			gridViewList.Columns[12].Caption = "Bestand";
			for (int i = 13; i < gridViewList.Columns.Count; i++)
				gridViewList.Columns[i].Visible = false;
			base.OnLoad(e);
		}
	}
}
