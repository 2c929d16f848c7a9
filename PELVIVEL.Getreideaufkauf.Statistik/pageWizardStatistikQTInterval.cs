/*
 * Lets the user pick one evaluation parameter and edit a one-column grid of decimal step values
 * for a statistics wizard. The choices are the QT_TAB rows plus three added entries with ids -1,
 * -2 and -3. Interval and QtId keep any value assigned before OnLoad in the preload fields, and
 * OnLoad applies it once the controls are built. The fill button rebuilds the step list from the
 * position rows of the table that belongs to the chosen parameter. OnWizardNext moves on only when
 * a parameter is chosen and at least one step exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
	/// <summary>
	/// Summary description for pageWizardStatistikQTInterval.
	/// </summary>
	public partial class pageWizardStatistikQTInterval : WizardPageInt
	{
		/// <summary>
		/// Passed to every table Select here, so it must be set before OnLoad, which already
		/// queries QT_TAB.
		/// </summary>
		public Instance	dbInstance;

		#region Eigenschaften
		/// <summary>
		/// Ruft die in der Liste angegebenen Schrittweiten ab oder legt sie fest.
		/// </summary>
		public decimal[] Interval
		{
			get
			{
				// One element per grid data row, taken from column 0; DataRowCount does not count
				// the empty new-item row.
				decimal[] iData = new Decimal[this.gridViewListInt.DataRowCount];
				for (int iLoop = 0;iLoop < this.gridViewListInt.DataRowCount; iLoop++)
				{
					iData.SetValue(Convert.ToDecimal(this.gridViewListInt.GetDataRow(iLoop)[0]),iLoop);
				}
				return iData;
			}
			set
			{
				// Before OnLoad the grid has no data source yet, so the value is buffered and
				// OnLoad assigns it again later.
				if (loaded)
				{
					// Deleting row 0 until none remain empties the grid, so assigning null just
					// clears it (btnClearQt_Click relies on this).
					while(gridViewListInt.DataRowCount > 0)
					{
						gridViewListInt.DeleteRow(0);
					}
					if(value != null)
					{
						for (int i = 0;i < value.Length;i++)
						{
							// AddNewRow focuses the new row (AutoFocusNewRow), which lets
							// FocusedRowHandle reach its DataRow; UpdateCurrentRow then commits
							// it, so {5, 10} ends as two rows.
							gridViewListInt.AddNewRow();
							DataRow row = gridViewListInt.GetDataRow(gridViewListInt.FocusedRowHandle);
							row[0] = value.GetValue(i);
							
							gridViewListInt.SelectRow(gridViewListInt.FocusedRowHandle);
							gridViewListInt.UpdateCurrentRow();
						}
					}
					// Cleared so a later OnLoad does not overwrite the grid with stale values.
					_preloadInterval = null;
				}
				else
				{
					_preloadInterval = value;
				}
			}
		}

		public object QtId
		{
			get
			{
				return this.lookUpQT.EditValue;
			}
			set
			{
				// Same buffering as Interval, because the lookup has no data source before OnLoad.
				if (loaded)
				{
					this.lookUpQT.EditValue = value;
					_preloadQtId = null;
				}
				else
				{
					_preloadQtId = value;
				}
			}
		}
		#endregion

		#region Konstruktoren
		public pageWizardStatistikQTInterval()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region variablen
		/// <summary>
		/// Hold values assigned before the page loaded; null means nothing pending.
		/// </summary>
		private decimal[]	_preloadInterval;
		private object		_preloadQtId;
		private bool		loaded;
		#endregion

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			// The loaded flag makes the control setup run only once, and it is skipped in the
			// designer.
			if (!this.DesignMode && !this.loaded)
			{
				// lookUpQT
				DataTable qtTable = QT_TAB.Select(dbInstance);

				// Column 0 is treated as the id and column 1 as the display name; the negative ids
				// select the Feuchte, Besatz and HLG branches in btnFillQt_Click.
				DataRow newRowFeuchte = qtTable.NewRow();
				newRowFeuchte[0] = -1;
				newRowFeuchte[1] = "Feuchte";
				qtTable.Rows.InsertAt(newRowFeuchte,0);

				DataRow newRowBesatz = qtTable.NewRow();
				newRowBesatz[0] = -2;
				newRowBesatz[1] = "Besatz";
				qtTable.Rows.InsertAt(newRowBesatz,1);

				DataRow newRowHL = qtTable.NewRow();
				newRowHL[0] = -3;
				newRowHL[1] = "HLG";
				qtTable.Rows.InsertAt(newRowHL,2);

				frmBase.InitLookUpEdit(this.lookUpQT,qtTable);
				this.lookUpQT.Properties.PopulateColumns();
				// Leaves only column 1, the name, visible; QT_TAB therefore needs at least four
				// columns.
				this.lookUpQT.Properties.Columns[0].Visible = false;
				this.lookUpQT.Properties.Columns[2].Visible = false;
				this.lookUpQT.Properties.Columns[3].Visible = false;
				this.lookUpQT.Properties.ShowHeader = false;

				// gridDataInt
				DataTable iData = new DataTable("SW");
				// The grid is bound to its own one-column decimal table that starts empty.
				iData.Columns.Add(new DataColumn("Wert",typeof(decimal)));
				this.gridDataInt.DataSource = iData;
				this.gridViewListInt.PopulateColumns();
				frmBase.InitGridView(this.gridViewListInt);
                this.gridViewListInt.OptionsBehavior.Editable = true;
				this.gridViewListInt.OptionsView.ShowGroupPanel = false;
				this.gridViewListInt.OptionsNavigation.AutoFocusNewRow = true;
				this.gridViewListInt.OptionsNavigation.EnterMoveNextColumn = true;
				this.gridViewListInt.OptionsNavigation.UseTabKey = true;
                this.gridViewListInt.OptionsSelection.MultiSelect = false;
				this.gridViewListInt.Columns[0].Caption = "Wert";
				this.gridViewListInt.Columns[0].OptionsColumn.AllowEdit = true;

				this.gridViewListInt.Columns[0].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				// Values display with two decimals, matching the 0.01 step added to upper bounds.
				this.gridViewListInt.Columns[0].DisplayFormat.FormatString ="##0.00";

				this.loaded = true;
			}

			base.OnLoad(e);

			// This runs after loaded is true, so the setters now write into the controls; a DBNull
			// id is not restored.
			if(_preloadInterval != null)
			{
				Interval = _preloadInterval;
			}
			if(_preloadQtId != null && _preloadQtId != System.DBNull.Value)
			{
				QtId = _preloadQtId;
			}
		}

		protected internal override bool OnSetActive()
		{
			if(!base.OnSetActive())
				return false;

			// The finish page follows, so Next (which checks the inputs) and Back are offered.
			Wizard.SetWizardButtons(PELVIVEL.Tools.Wizard.WizardButton.Next | PELVIVEL.Tools.Wizard.WizardButton.Back);
			return true;
		}


		protected internal override string OnWizardNext()
		{
			string sPageLabel = null;
			// Without a parameter or with an empty step list the method warns and returns null
			// instead of calling the base.
			if(this.QtId == null || this.QtId== System.DBNull.Value)
			{
				MessageBox.Show(this,"Wählen Sie den Parameter aus, für den die Statistik erstellt werden soll.","Eingabe erforderlich",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return null;
			}

			if (this.Interval.Length == 0)
			{
				MessageBox.Show(this,"Geben Sie das Intervall für die Auswertung an.","Eingabe erforderlich",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return null;
			}

			sPageLabel = base.OnWizardNext();

			return sPageLabel;
		}
		#endregion

		#region GridViewList
		/// <summary>
		/// A row whose value stayed DBNull is removed on validation, so empty rows never reach
		/// Interval.
		/// </summary>
		private void gridViewListInt_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			DataRow rCurrent = this.gridViewListInt.GetDataRow(e.RowHandle);

			if(rCurrent[0] == DBNull.Value)
			{
				this.gridViewListInt.DeleteRow(e.RowHandle);
			}
		}

		private void gridViewListInt_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// Clearing the editor deletes the focused row rather than keeping an empty value.
			if(e.Value == null || e.Value == System.DBNull.Value || e.Value.Equals(string.Empty))
			{
				this.gridViewListInt.DeleteRow(this.gridViewListInt.FocusedRowHandle);
			}
		}

		private void gridViewListInt_GotFocus(object sender, EventArgs e)
		{
			// Opening the editor on the value column lets the user type at once.
			this.gridViewListInt.FocusedColumn = this.gridViewListInt.Columns[0];
			this.gridViewListInt.ShowEditor();
		}

		#endregion

		#region lookUpQT
		private void lookUpQT_EditValueChanged(object sender, EventArgs e)
		{
			// Stays 0 when nothing is chosen; any non-zero id, including the negative ones,
			// enables the fill button.
			decimal qt = 0;
			if(this.lookUpQT.EditValue != null)
			{
				qt = Convert.ToDecimal(this.lookUpQT.EditValue);
			}
			this.btnFillQt.Enabled = (qt != 0);
		}
		#endregion

		#region btnClearQt
		private void btnClearQt_Click(object sender, EventArgs e)
		{
			Interval = null;
		}
		#endregion

		#region btnFillQt
		private void btnFillQt_Click(object sender, EventArgs e)
		{
			// Assigned to Interval at the end in every case, so a cancelled dialog or a table with
			// no rows clears the grid.
			List<decimal>	qtList = new List<decimal>();
			if(this.lookUpQT.EditValue != null)
			{
				decimal iQtId = Convert.ToDecimal(this.lookUpQT.EditValue);
				// For a positive id, column 4 of each position row is added as a lower bound,
				// except a zero while the list is still empty. After the loop, the last row's
				// column 5 plus 0.01 is appended. Rows (0–10) and (10.01–20) give {10.01, 20.01}.
				if(iQtId > 0)
				{
					object	von = DBNull.Value;
					object	bis = DBNull.Value;
					decimal let = 0.01m;
					DataTable tPos = QT_TAB_POS.Select(dbInstance,(object)iQtId);
					foreach (DataRow row in tPos.Rows)
					{
						von		= row[4];
						bis		= row[5];
						if(von != DBNull.Value)
						{
							if(qtList.Count != 0 || Convert.ToDecimal(von) != 0)
							{
								qtList.Add(Convert.ToDecimal(von));
							}
						}
					}
					if(bis != DBNull.Value)
					{
						qtList.Add(Convert.ToDecimal(bis)+let);
					}
				}
				if(iQtId == -1)
				{
					// Feuchte
					object	von = DBNull.Value;
					DataTable tFT = FT_TAB.Select(dbInstance);
					if(tFT.Rows.Count > 0)
					{
						DataTable tFTPos = null;
						// With a single table it is used directly; with several, frmTableSelect
						// lets the user pick, and column 0 of the first selected row is the key.
						// Cancelling or selecting nothing leaves the positions null.
						if(tFT.Rows.Count == 1)
						{
							tFTPos = FT_TAB_POS.Select(dbInstance,tFT.Rows[0][0]);
						}
						else
						{
							frmTableSelect frm = new frmTableSelect(tFT);
							if(frm.ShowDialog(this) == DialogResult.OK)
							{
								if(frm.CountSelectedRows > 0)
								{
									tFTPos = FT_TAB_POS.Select(dbInstance,frm.GetSelectedDataRow(0)[0]);
								}
							}
						}
						if(tFTPos != null)
						{
							foreach(DataRow row in tFTPos.Rows)
							{
								// Feuchte uses only column 3 as a lower bound and adds no closing
								// upper bound.
								von		= row[3];
								if(von != DBNull.Value)
								{
									if(qtList.Count != 0 || Convert.ToDecimal(von) != 0)
									{
										qtList.Add(Convert.ToDecimal(von));
									}
								}
							}
						}
					}
				}
				else if(iQtId == -2)
				{
					// Besatz
					object	von = DBNull.Value;
					object	bis = DBNull.Value;
					decimal let = 0.01m;
					DataTable tASTab = AS_TAB.Select(dbInstance);
					if(tASTab.Rows.Count > 0)
					{
						DataTable tASTabPos = null;
						if(tASTab.Rows.Count == 1)
						{
							tASTabPos = AS_TAB_POS.Select(dbInstance,tASTab.Rows[0][0]);
						}
						else
						{
							frmTableSelect frm = new frmTableSelect(tASTab);
							if(frm.ShowDialog(this) == DialogResult.OK)
							{
								if(frm.CountSelectedRows > 0)
								{
									tASTabPos = AS_TAB_POS.Select(dbInstance,frm.GetSelectedDataRow(0)[0]);
								}
							}
						}
						if(tASTabPos != null)
						{
							foreach(DataRow row in tASTabPos.Rows)
							{
								// Besatz reads lower bounds from column 3 and, like the
								// positive-id case, closes with the last row's column 4 plus 0.01.
								von		= row[3];
								bis		= row[4];
								if(von != DBNull.Value)
								{
									if(qtList.Count != 0 || Convert.ToDecimal(von) != 0)
									{
										qtList.Add(Convert.ToDecimal(von));
									}
								}
							}
							if(bis != DBNull.Value)
							{
								qtList.Add(Convert.ToDecimal(bis)+let);
							}
						}
					}
				}
				else if(iQtId == -3)
				{
					// HLG
					object	von = DBNull.Value;
					DataTable tHLTab = HL_TAB.Select(dbInstance);
					if(tHLTab.Rows.Count > 0)
					{
						DataTable tHLTabPos = null;
						if(tHLTab.Rows.Count == 1)
						{
							tHLTabPos = HL_TAB_POS.Select(dbInstance,tHLTab.Rows[0][0]);
						}
						else
						{
							frmTableSelect frm = new frmTableSelect(tHLTab);
							if(frm.ShowDialog(this) == DialogResult.OK)
							{
								if(frm.CountSelectedRows > 0)
								{
									tHLTabPos = HL_TAB_POS.Select(dbInstance,frm.GetSelectedDataRow(0)[0]);
								}
							}
						}
						if(tHLTabPos != null)
						{
							foreach(DataRow row in tHLTabPos.Rows)
							{
								// HLG follows the Feuchte pattern: column 3 lower bounds with a
								// leading zero skipped.
								von		= row[3];
								if(von != DBNull.Value)
								{
									if(qtList.Count != 0 || Convert.ToDecimal(von) != 0)
									{
										qtList.Add(Convert.ToDecimal(von));
									}
								}
							}
						}
					}
				}
			}
			// GRID
			this.Interval = qtList.ToArray();
		}
		#endregion
	}
}
