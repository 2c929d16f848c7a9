/*
 * Chooses where the quantity of a new batch position comes from and, for deliveries or a move,
 * which rows. The radio group switches between Hand, Lieferung and Umbuchung, and every change
 * refills the grid. The grid lists deliveries not yet in any batch with multi-select, or the other
 * batches with single select. The finish page reads Herkunft and GetSelectedDataRows, and
 * OnWizardNext requires a chosen row for the last two origins.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// First page of the Silobuch: where the quantity comes from, and for deliveries or another
	/// batch which ones.
	/// </summary>
	public class pageWizardSilobuchHerkunft : WizardPageInt
	{
		/// <summary>
		/// Stored as the radio items' values and compared against Herkunft by the finish page.
		/// </summary>
		public const int Hand = 0;
		public const int Lieferung = 1;
		public const int Umbuchung = 2;

		private RadioGroup radioHerkunft;
		private DevExpress.XtraGrid.GridControl gridData;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;

		public pageWizardSilobuchHerkunft()
		{
			Name = "pageHerkunft";
			m_titleLabel.Text = "Herkunft der Menge";
			m_subtitleLabel.Text = "Wählen Sie, ob die Menge von Hand erfasst, aus Lieferungen oder aus einer anderen Charge übernommen wird.";
			radioHerkunft = new RadioGroup();
			radioHerkunft.Location = new Point(16, 70);
			radioHerkunft.Size = new Size(520, 28);
			radioHerkunft.Properties.Items.AddRange(new RadioGroupItem[] {
				new RadioGroupItem(Hand, "Handerfassung"),
				new RadioGroupItem(Lieferung, "aus Lieferungen"),
				new RadioGroupItem(Umbuchung, "aus anderer Charge") });
			radioHerkunft.EditValue = Hand;
			radioHerkunft.EditValueChanged += new EventHandler(radioHerkunft_EditValueChanged);
			gridData = new DevExpress.XtraGrid.GridControl();
			gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridData.MainView = gridViewList;
			gridData.Location = new Point(16, 106);
			gridData.Size = new Size(640, 250);
			gridData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gridViewList.OptionsBehavior.Editable = false;
			Controls.Add(radioHerkunft);
			Controls.Add(gridData);
		}

		private frmWizardSilobuch Silobuch
		{
			get { return Wizard as frmWizardSilobuch; }
		}

		/// <summary>
		/// Hand, Lieferung or Umbuchung.
		/// </summary>
		public int Herkunft
		{
			get { return Convert.ToInt32(radioHerkunft.EditValue); }
			set { radioHerkunft.EditValue = value; }
		}

		/// <summary>
		/// The chosen deliveries (WS_ID, WS_NR, WS_DATUM, KD_NAME, ART_NAME, MENGE) or the chosen
		/// batch (CHARGE.Columns).
		/// </summary>
		public DataRow[] GetSelectedDataRows()
		{
			// Grid row handles of the selection are turned into the bound DataRows, so column
			// positions are those of the table set in FillGrid.
			int[] sel = gridViewList.GetSelectedRows();
			DataRow[] rows = new DataRow[sel.Length];
			for (int i = 0; i < sel.Length; i++)
				rows[i] = gridViewList.GetDataRow(sel[i]);
			return rows;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// A delivery id on the wizard switches to deliveries before the first fill, so
			// FillGrid can preselect that delivery.
			if (Silobuch.WsId != null && Silobuch.WsId != DBNull.Value)
				Herkunft = Lieferung;
			FillGrid();
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			Wizard.SetWizardButtons(WizardButton.Cancel | WizardButton.Next);
			return true;
		}

		protected internal override string OnWizardNext()
		{
			if (Herkunft != Hand && gridViewList.GetSelectedRows().Length == 0)
			{
				MessageBox.Show(this, Herkunft == Lieferung ? "Wählen Sie mindestens eine Lieferung aus." : "Wählen Sie die Charge aus, aus der umgebucht wird.",
					"Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return WizardForm.NoPageChange;
			}
			return base.OnWizardNext();
		}

		private void radioHerkunft_EditValueChanged(object sender, EventArgs e)
		{
			// The handler may run before the page belongs to a frmWizardSilobuch, and the fill
			// needs its database and batch.
			if (Silobuch != null)
				FillGrid();
		}

		/// <summary>
		/// Deliveries that are in no batch yet (and not among the new positions), of the batch's
		/// article or crop when it has one; or the other batches.
		/// </summary>
		private void FillGrid()
		{
			Instance db = Silobuch.DbInstance;
			gridData.Visible = Herkunft != Hand;
			gridViewList.OptionsSelection.MultiSelect = Herkunft == Lieferung;
			DataTable charge = Database.Tables.CHARGE.Select(db, true, Silobuch.ChargeId);
			DataTable table = null;
			if (Herkunft == Lieferung)
			{
				ISQLQuery q = db.CreateQuery();
				// The quantity column is (net - return) * WS_EA, with a missing return counted as
				// 0. The subquery excludes NULL HKFT_WS_ID because a NULL inside NOT IN would
				// leave the condition unknown for every delivery.
				string sql = "SELECT MAP_WIEGESTR.WS_ID, WS_NR, WS_DATUM, NVL(MAP_KUNDE.KD_NR + ' - ', '') + MAP_KUNDE.KD_NAME, NVL(MAP_ARTIKEL.ART_NR + ' - ', '') + MAP_ARTIKEL.ART_NAME, (WS_GW_NETTO - ISNULL(WS_GW_RETOUR, 0)) * WS_EA "
					+ "FROM (MAP_WIEGESTR LEFT OUTER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID) "
					+ "LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID "
					+ "WHERE NOT MAP_WIEGESTR.WS_ID IN (SELECT HKFT_WS_ID FROM MAP_CHARGE_POS WHERE NOT HKFT_WS_ID IS NULL) ";
				// The batch's column 8 restricts the list to its article; only without an article
				// does column 6 restrict it to the crop; with neither, all free deliveries are
				// listed.
				if (charge.Rows.Count == 1 && charge.Rows[0][8] != DBNull.Value)
				{
					q.SetParam("ART_ID", charge.Rows[0][8]);
					sql += "AND MAP_WIEGESTR.ART_ID = :ART_ID ";
				}
				else if (charge.Rows.Count == 1 && charge.Rows[0][6] != DBNull.Value)
				{
					q.SetParam("KULTUR_ID", charge.Rows[0][6]);
					sql += "AND MAP_ARTIKEL.KULTUR_ID = :KULTUR_ID ";
				}
				q.ExecuteCommand(sql + "ORDER BY WS_DATUM, WS_NR", SQLQueryType.SQLSelect, false, false);
				table = q.GetTable();
				// Also drops deliveries already used by positions added in this session, matched
				// through column 2 of the target rows. Deleted rows are skipped because their
				// values cannot be read, and backward iteration keeps RemoveAt from skipping rows.
				if (Silobuch.TargetDataTable != null)
					foreach (DataRow pos in Silobuch.TargetDataTable.Rows)
						for (int i = table.Rows.Count - 1; i >= 0; i--)
							if (pos.RowState != DataRowState.Deleted && table.Rows[i][0].ToString() == pos[2].ToString())
								table.Rows.RemoveAt(i);
			}
			else if (Herkunft == Umbuchung)
			{
				table = Database.Tables.CHARGE.Select(db, true);
				// Removes the batch being booked so stock cannot be moved onto itself.
				for (int i = table.Rows.Count - 1; i >= 0; i--)
					if (table.Rows[i][2].ToString() == Silobuch.ChargeId.ToString())
						table.Rows.RemoveAt(i);
			}
			gridData.DataSource = table;
			// Hand entry has no table and a hidden grid.
			if (table == null)
				return;
			if (Herkunft == Lieferung)
			{
				// Captions go by position in the SELECT list; WS_ID stays in the data for the
				// finish page but is hidden.
				string[] captions = { "", "Lieferung", "Datum", "Kunde", "Artikel", "Menge" };
				for (int i = 0; i < captions.Length; i++)
					gridViewList.Columns[i].Caption = captions[i];
				gridViewList.Columns[0].Visible = false;
			}
			else
			{
				for (int i = 0; i < gridViewList.Columns.Count; i++)
					gridViewList.Columns[i].Visible = i == 1 || i == 3 || i == 4 || i == 9 || i == 12;
				gridViewList.Columns[1].Caption = "Silo";
				gridViewList.Columns[3].Caption = "Charge";
				gridViewList.Columns[4].Caption = "eröffnet am";
				gridViewList.Columns[9].Caption = "Artikel";
				gridViewList.Columns[12].Caption = "Bestand";
			}
			// GetRowHandle maps the data index to the grid handle before the wizard's delivery is
			// selected.
			for (int i = 0; i < table.Rows.Count; i++)
				if (Herkunft == Lieferung && table.Rows[i][0].ToString() == Convert.ToString(Silobuch.WsId))
					gridViewList.SelectRow(gridViewList.GetRowHandle(i));
		}
	}
}
