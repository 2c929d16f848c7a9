using System;
using System.Data;

using PELVIVEL.Base.Forms;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Picks one row of any table (orders for a new weighing, quality tables in the statistics):
	/// the table is shown as it is; CountSelectedRows and GetSelectedDataRow come from frmBaseSelect.
	/// </summary>
	public class frmTableSelect : frmBaseSelect
	{
		public frmTableSelect(DataTable table)
		{
			this.Text = "Auswahl";
			gridData.DataSource = table;
		}
	}
}
