/*
 * Lists the deliveries of a settlement in a grid, each with an editable check, plus an optional
 * fixed price. Deliveries arrive in one of two ways. AddStreifen can hand them over before the
 * wizard is shown, which sets Preloaded and hides Back. Otherwise they come from
 * WIEGESTR.SelectRange with the choices of the pageWizardWSAuswahl page, each time the page is
 * entered. dtStreifen copies the WIEGESTR layout and appends one bool column. OnWizardNext
 * requires at least one checked row, and the customer and article getters resolve through the
 * first checked row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Wizard page listing the deliveries to settle (WIEGESTR layout) with a check per delivery,
	/// and an optional fixed price that replaces each delivery's own price.
	/// </summary>
	public class pageWizardAbrechnungStreifen : WizardPageInt
	{
		/// <summary>
		/// Name of the bool column appended after the WIEGESTR columns of dtStreifen, so it is
		/// always the last column; InitColumns and the copy loop in AddStreifen rely on that
		/// position.
		/// </summary>
		public const string CheckColumn = "ABR_CHECK";

		public Instance dbInstance;
		/// <summary>
		/// Null until the first accepted delivery or until OnSetActive builds an empty table; the
		/// getters return null or false while it is null.
		/// </summary>
		private DataTable dtStreifen;
		/// <summary>
		/// Set by every accepted AddStreifen call; OnSetActive resets it after its own AddStreifen
		/// calls, so only deliveries added from outside count as preloaded.
		/// </summary>
		private bool preloaded = false;
		private bool allowAddEingang = true;

		protected GridControl gridData;
		protected GridView gridViewList;
		protected CheckEdit chkPreis;
		protected SpinEdit edtPreis;

		public pageWizardAbrechnungStreifen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when deliveries were handed over with AddStreifen before the wizard was shown.
		/// </summary>
		public bool Preloaded
		{
			get { return preloaded; }
		}

		/// <summary>
		/// True for a purchase (deliveries in), false for a sale.
		/// </summary>
		public bool AllowAddEingang
		{
			get { return allowAddEingang; }
			set { allowAddEingang = value; }
		}

		public bool PreisChecked
		{
			get { return chkPreis.Checked; }
			set { chkPreis.Checked = value; }
		}

		public decimal Preis
		{
			// An empty or DBNull editor reads as 0.
			get { return edtPreis.EditValue == null || edtPreis.EditValue == DBNull.Value ? 0m : Convert.ToDecimal(edtPreis.EditValue); }
			set { edtPreis.EditValue = value; }
		}

		/// <summary>
		/// Adds one delivery (WIEGESTR layout). Deliveries locked for settlement, or whose customer
		/// or article is, are refused. A delivery already on a numbered invoice is listed unchecked.
		/// </summary>
		public bool AddStreifen(DataRow wiegestrRow)
		{
			// A customer, article or delivery settlement lock refuses the row with false; a
			// duplicate WS_ID is not added again but still returns true.
			if (IsSet(wiegestrRow[(int)WIEGESTR.Columns.KD_ABR_SPERR]) || IsSet(wiegestrRow[(int)WIEGESTR.Columns.ART_ABR_SPERR])
				|| IsSet(wiegestrRow[(int)WIEGESTR.Columns.WS_ABR_SPERR]))
				return false;
			if (dtStreifen == null)
			{
				dtStreifen = wiegestrRow.Table.Clone();
				dtStreifen.Columns.Add(CheckColumn, typeof(bool));
			}
			foreach (DataRow r in dtStreifen.Rows)
				if (r[(int)WIEGESTR.Columns.WS_ID].Equals(wiegestrRow[(int)WIEGESTR.Columns.WS_ID]))
					return true;
			DataRow dr = dtStreifen.NewRow();
			// Copies by position and stops before the appended check column; e.g. a source of 40
			// columns fills columns 0..39 of the 41-column copy.
			for (int i = 0; i < wiegestrRow.Table.Columns.Count && i < dtStreifen.Columns.Count - 1; i++)
				dr[i] = wiegestrRow[i];
			// Unchecked when RECH_ANZ is non-zero, checked when it is null, DBNull or 0.
			dr[CheckColumn] = !IsSet(wiegestrRow[(int)WIEGESTR.Columns.RECH_ANZ]);
			dtStreifen.Rows.Add(dr);
			preloaded = true;
			return true;
		}

		private static bool IsSet(object value)
		{
			// Null, DBNull and zero count as not set; any other value is converted to decimal and
			// counts as set.
			return value != null && value != DBNull.Value && Convert.ToDecimal(value) != 0;
		}

		public DataRow GetStreifenDataRow(int i)
		{
			if (dtStreifen == null || i < 0 || i >= dtStreifen.Rows.Count)
				return null;
			return dtStreifen.Rows[i];
		}

		public bool GetStreifenChecked(object wsId)
		{
			if (dtStreifen == null)
				return false;
			// true.Equals treats a DBNull check as false; a wsId not in the list also gives false.
			foreach (DataRow r in dtStreifen.Rows)
				if (r[(int)WIEGESTR.Columns.WS_ID].Equals(wsId))
					return true.Equals(r[CheckColumn]);
			return false;
		}

		private DataRow FirstChecked()
		{
			// Table order, not the grid's sort order, decides which checked row is first.
			if (dtStreifen != null)
				foreach (DataRow r in dtStreifen.Rows)
					if (true.Equals(r[CheckColumn]))
						return r;
			return null;
		}

		/// <summary>
		/// The customer (KUNDE layout) of the first checked delivery, null without one.
		/// </summary>
		public DataRow GetKundeDataRow()
		{
			DataRow ws = FirstChecked();
			if (ws == null) return null;
			// With checked deliveries of several customers, only the first one's customer is
			// returned.
			DataTable t = KUNDE.Select(dbInstance, ws[(int)WIEGESTR.Columns.KD_ID]);
			return t.Rows.Count > 0 ? t.Rows[0] : null;
		}

		/// <summary>
		/// The article (ARTIKEL layout) of the first checked delivery, null without one.
		/// </summary>
		public DataRow GetArtikelDataRow()
		{
			DataRow ws = FirstChecked();
			if (ws == null) return null;
			DataTable t = ARTIKEL.Select(dbInstance, ws[(int)WIEGESTR.Columns.ART_ID]);
			return t.Rows.Count > 0 ? t.Rows[0] : null;
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			if (!preloaded)
			{
				// The deliveries come from the choice on the previous page; each call lists them anew.
				frmWizardAbrechnung wiz = Wizard as frmWizardAbrechnung;
				pageWizardWSAuswahl a = wiz.pageAuswahl;
				// Refilled from scratch on every entry so that changed choices on the previous
				// page take effect; AddStreifen drops locked deliveries here too.
				DataTable t = WIEGESTR.SelectRange(dbInstance, a.DatumVon, a.DatumBis, a.ArtikelId, a.KundeId,
					a.MitAbrechnung, a.OhneAbrechnung, (int)wiz.EingangAusgang, a.Lager);
				dtStreifen = null;
				foreach (DataRow r in t.Rows)
					AddStreifen(r);
				preloaded = false;
				// When no row was found or every row was refused, an empty table of the same
				// layout is still bound so InitColumns has columns to work on.
				if (dtStreifen == null)
				{
					dtStreifen = t.Clone();
					dtStreifen.Columns.Add(CheckColumn, typeof(bool));
				}
			}
			gridData.DataSource = dtStreifen;
			InitColumns();
			// (WizardButton)0 adds no flag, so a preloaded list offers no Back to the selection
			// page.
			Wizard.SetWizardButtons((preloaded ? (WizardButton)0 : WizardButton.Back) | WizardButton.Next | WizardButton.Cancel);
			return true;
		}

		protected internal override string OnWizardNext()
		{
			// Commits a check edit still open in the grid before the rows are read.
			gridViewList.UpdateCurrentRow();
			if (FirstChecked() == null)
			{
				MessageBox.Show(this, "Es ist keine Lieferung zur Abrechnung ausgewählt.", "Abrechnung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return WizardForm.NoPageChange;
			}
			// Only a null editor stops here; a price of 0 passes.
			if (chkPreis.Checked && edtPreis.EditValue == null)
			{
				MessageBox.Show(this, "Bitte geben Sie den Preis ein.", "Abrechnung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return WizardForm.NoPageChange;
			}
			return base.OnWizardNext();
		}

		private void InitColumns()
		{
			// Columns by position in the WIEGESTR layout; the check column comes last.
			int[] shown = { dtStreifen.Columns.Count - 1, (int)WIEGESTR.Columns.WS_NR, (int)WIEGESTR.Columns.WS_DATUM, (int)WIEGESTR.Columns.KD_NAME,
				(int)WIEGESTR.Columns.ART_NAME, (int)WIEGESTR.Columns.WS_GW_NETTO2, (int)WIEGESTR.Columns.WS_ART_PREIS, (int)WIEGESTR.Columns.RECH_ANZ };
			string[] captions = { "Abrechnen", "Lieferung", "Datum", "Kunde", "Artikel", "Menge", "Preis", "Abgerechnet" };
			foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridViewList.Columns)
			{
				// The position in shown is both the caption index and the visible index; e.g. the
				// WS_DATUM column gives 2, caption Datum, third place. Columns missing from shown
				// give -1 and are hidden.
				int i = Array.IndexOf(shown, dtStreifen.Columns.IndexOf(c.FieldName));
				// Only the check column, at position 0, is editable, and it gets a checkbox
				// editor.
				c.OptionsColumn.AllowEdit = i == 0;
				if (i == 0)
					c.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
				if (i < 0)
					c.Visible = false;
				else
				{
					c.Caption = captions[i];
					c.VisibleIndex = i;
				}
			}
		}

		private void InitializeComponent()
		{
			this.gridData = new GridControl();
			this.gridViewList = new GridView();
			this.chkPreis = new CheckEdit();
			this.edtPreis = new SpinEdit();
			this.SuspendLayout();
			this.gridData.MainView = this.gridViewList;
			this.gridData.Location = new System.Drawing.Point(8, 66);
			this.gridData.Size = new System.Drawing.Size(684, 268);
			this.gridData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridData.TabIndex = 0;
			this.gridViewList.OptionsBehavior.Editable = true;
			this.gridViewList.OptionsView.ShowIndicator = false;
			this.chkPreis.Location = new System.Drawing.Point(8, 344);
			this.chkPreis.Size = new System.Drawing.Size(260, 19);
			this.chkPreis.Properties.Caption = "Festpreis je Einheit für alle Lieferungen:";
			this.chkPreis.TabIndex = 1;
			this.edtPreis.Location = new System.Drawing.Point(274, 343);
			this.edtPreis.Size = new System.Drawing.Size(100, 20);
			this.edtPreis.EditValue = 0m;
			this.edtPreis.TabIndex = 2;
			this.m_titleLabel.Text = "Lieferungen";
			this.m_subtitleLabel.Text = "Markieren Sie die Lieferungen, die abgerechnet werden sollen.";
			this.Controls.AddRange(new Control[] { gridData, chkPreis, edtPreis });
			this.Name = "pageWizardAbrechnungStreifen";
			this.Size = new System.Drawing.Size(700, 380);
			this.ResumeLayout(false);
		}
	}
}
