using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Silobuch: adds quantities to a batch by hand ("Handerfassung"), from deliveries or from
	/// another batch ("Umbuchung"). The new, not yet saved positions (CHARGE_POS layout) are added
	/// to TargetDataTable and listed in NewChargePosDataRows; the caller writes them.
	/// </summary>
	public class frmWizardSilobuch : WizardForm
	{
		private Instance dbInstance;
		private object chargeId;
		private object wsId;
		private DataTable targetDataTable;
		private List<DataRow> newChargePosDataRows = new List<DataRow>();

		public pageWizardSilobuchHerkunft pageHerkunft = new pageWizardSilobuchHerkunft();
		public pageWizardSilobuchFinish pageFinish = new pageWizardSilobuchFinish();

		/// <param name="chargeId">the batch the quantities are booked into</param>
		/// <param name="wsId">a delivery to offer first, or DBNull</param>
		public frmWizardSilobuch(Instance dbInstance, object chargeId, object wsId)
		{
			this.dbInstance = dbInstance;
			this.chargeId = chargeId;
			this.wsId = wsId;
			this.Name = "frmWizardSilobuch";
			this.Text = "Silobuch";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Controls.AddRange(new Control[] { pageHerkunft, pageFinish });
		}

		public Instance DbInstance
		{
			get { return dbInstance; }
		}

		public object ChargeId
		{
			get { return chargeId; }
		}

		public object WsId
		{
			get { return wsId; }
		}

		/// <summary>
		/// The positions of the batch (CHARGE_POS.Select layout) the new rows are added to.
		/// </summary>
		public DataTable TargetDataTable
		{
			get { return targetDataTable; }
			set { targetDataTable = value; }
		}

		public IEnumerable<DataRow> NewChargePosDataRows
		{
			get { return newChargePosDataRows; }
		}

		/// <summary>
		/// Adds a new position to TargetDataTable (not written to the database).
		/// </summary>
		internal DataRow AddChargePos(object hkftWsId, object hkftWsNr, object kdName, object artName,
			object hkftChargeId, object hkftChargeNr, object datum, object text, object menge)
		{
			DataRow row = targetDataTable.NewRow();
			row[0] = chargeId;
			row[2] = hkftWsId;
			row[3] = hkftWsNr;
			row[5] = kdName;
			row[7] = artName;
			row[8] = hkftChargeId;
			row[9] = hkftChargeNr;
			row[10] = datum;
			row[11] = text;
			row[12] = menge;
			targetDataTable.Rows.Add(row);
			newChargePosDataRows.Add(row);
			return row;
		}
	}
}
