using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Win32;

namespace PELVIVEL.Base.Forms
{
	/// <summary>
	/// Base for all forms that are searching or deleting rows and are disaplying them in a grid
	/// </summary>
	public class frmBaseXGrid : DevExpress.XtraEditors.XtraForm
	{
		protected DevExpress.XtraEditors.LabelControl lblSearch;
		protected DevExpress.XtraEditors.SimpleButton btnNew;
		protected DevExpress.XtraEditors.SimpleButton btnEdit;
		protected DevExpress.XtraEditors.SimpleButton btnDel;
		protected DevExpress.XtraEditors.SimpleButton btnClose;

		// required for derived class 
		protected DevExpress.XtraEditors.TextEdit edtSearch;

		// required for derived class 
		protected DevExpress.XtraEditors.PanelControl panelSearch;

		protected DevExpress.XtraEditors.PanelControl panelNewEditDel;
		protected DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
		protected DevExpress.XtraGrid.GridControl gridData;
		protected DevExpress.XtraEditors.PanelControl panelGrid;
		protected DevExpress.XtraEditors.GroupControl grpFunktionen;
		protected DevExpress.XtraEditors.SimpleButton btnFnCopy;
		protected DevExpress.XtraEditors.SimpleButton btnFnPreview;
		protected DevExpress.XtraEditors.SimpleButton btnFnPrint;
		/// <summary> 
		/// the used writer to execute update queries
		/// </summary>
		protected PELVIVEL.Tools.SQL.DataWriter	writer;
		/// <summary>
		/// opens the edit window immeadiatly after creating a new record
		/// </summary>
		protected bool	performEditClickAfterNew;
		/// <summary>
		/// true when the form was completly loaded
		/// </summary>
		protected bool	loaded;
		private System.ComponentModel.IContainer components = null;

		public frmBaseXGrid()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// Registered here, not in the designer code, so the empty-to-DBNull conversion applies
			// to every derived grid.
			gridViewList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridViewList_ValidatingEditor);
			gridViewList.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gridViewList_SelectionChanged);
		}

		/// <summary>
		/// called for each row created by the Copy-Button
		/// </summary>
		/// <param name="e">the cancel flag is set to false. If the flag is set to true, the 
		/// copied row is removed again.
		/// </param>
		protected virtual void OnCopy(XGridRowCancelEventArgs e)
		{
			// The copied row is removed straight from its DataTable when a derived class sets
			// Cancel.
			if (e.Cancel)
				e.RowData.Table.Rows.Remove(e.RowData);
		}

		#region Interface
		/// <summary>
		/// Copies the CurrentSelection containing rows in the grid to the clipboard as text
		/// </summary>
		public void CopyToClipboard()
		{
			// Only the active MDI child copies to the clipboard, so the shared command never
			// copies from a background form.
			if (MdiParent != null && MdiParent.ActiveMdiChild == this)
				this.gridViewList.CopyToClipboard();
		}

		/// <summary>
		/// this is a performance improvement method. With this method you can
		/// set all forms to needed update data on activate. A form will only
		/// update its data if the form is actuallly activated
		/// </summary>
		/// <param name="invalidate"></param>
		public void InvalidateData(bool invalidate)
		{
			// Only the active MDI child refreshes at once. The other forms keep the flag and
			// refresh in OnActivated.
			invalidateData = invalidate;

			if (MdiParent != null && MdiParent.ActiveMdiChild == this)
				RefreshData();
		}
		/// <summary>
		/// this is a performance improvement method. With this method you can
		/// set all forms to needed update data on activate. A form will only
		/// update its data if the form is actuallly activated
		/// </summary>
		public void InvalidateData()
		{
			InvalidateData(true);
		}
		#endregion
		
		/// <summary>
		/// enables or disables buttons based on the number of selected rows
		/// </summary>
		public virtual void UpdateCmdUI()
		{
			int[] selectedRows = gridViewList.GetSelectedRows();
			// Delete, preview and print work on any number of selected rows. Edit and copy need
			// exactly one.
			btnDel.Enabled = btnFnPreview.Enabled = btnFnPrint.Enabled = selectedRows.Length > 0;
			btnEdit.Enabled = btnFnCopy.Enabled = selectedRows.Length == 1;
		}

		#region Refresh Data
		/// <summary>
		/// refreshes the search pattern and the grid
		/// </summary>
		protected virtual void RefreshData()
		{
			// Overrides must call the base method to clear the flag, otherwise every activation
			// reloads the data.
			invalidateData = false;
		}
		#endregion 

		private bool	invalidateData		= false;
		private bool	searchModified		= false;

		#region Private/Public Attributes
		/// <summary>
		/// true when the search text was modified since last search
		/// </summary>
		public bool SearchModified
		{
			get
			{
				return searchModified;
			}
			set
			{
				searchModified = value;
			}
		}

		/// <summary>
		/// search text after replacing the wildscards with sql syntax and adding a wildcard to the end of the text if nessesary
		/// </summary>
		public string SearchPattern
		{
			get
			{
				// Wildcards map to SQL LIKE syntax: "*" becomes "%" and "?" becomes "_". Example:
				// "Mü*er" gives "Mü%er", and "a?c" gives "a_c%".
				string pattern = this.edtSearch.Text.Replace("*", "%");
				pattern = pattern.Replace("?", "_");
				// A trailing "%" is added only when the text has no "%" yet, so a plain "Müller"
				// becomes the prefix search "Müller%". An empty text stays empty.
				if (pattern.Length > 0 && !pattern.Contains("%"))
					pattern += "%";

				return pattern;
			}
			set
			{
				this.edtSearch.Text = value;
			}
		}
		#endregion

		#region UnselectAllRows
		/// <summary>
		/// deselect all rows of the current visible grid
		/// </summary>
		public void UnselectAllRows()
		{
			UnselectAllRows(this.gridViewList);
		}
		/// <summary>
		/// deselect all rows of the specified grid
		/// </summary>
		public static void UnselectAllRows(GridView gridView)
		{
			// The selection is read once before the loop, so unselecting rows does not change the
			// array being walked.
			int[] selectedRows = gridView.GetSelectedRows();
			for (int i=0; i<selectedRows.Length; ++i)
			{
				gridView.UnselectRow(selectedRows[i]);
			}

		}
		#endregion // Select/Unselect Rows

		/// <summary>
		/// Gets the name of the user specific layout storage file
		/// </summary>
		/// <value>File Path</value>
		protected string GridLayoutFileName
		{
			get
			{
				// The file name comes from the form's Name, so every derived form with its own
				// Name keeps its own layout per user.
				return System.IO.Path.Combine(
					AfxFunc.GetLocalUserAppDataPath(true)
					, this.Name + ".grid.layout.xml"
					);
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			if (invalidateData)
				RefreshData();

			base.OnActivated (e);
		}
		protected override void OnLoad(EventArgs e)
		{
			// Default grid settings are applied first, so that a saved user layout can override
			// them.
			frmBase.InitGridView(gridViewList);
			// Versuchen, unsere Benutzerdefinierten Layout zu laden
			try
			{
				// A missing or unreadable layout file leaves the default layout in place.
				if (System.IO.File.Exists(GridLayoutFileName))
					gridViewList.RestoreLayoutFromXml(GridLayoutFileName);
			}
			catch
			{
				// Wenn irgendwas schief geht, wird es ignoriert
			}
			base.OnLoad (e);

			// Set only after base.OnLoad has finished, which is the point the layout is ready to
			// be saved.
			loaded = true;
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The layout is saved only for a form that finished loading, so a failed load never
			// overwrites the stored layout.
			if (!e.Cancel && this.loaded)
			{
				// Versuchen, unser Benutzerdefinierten Layout zu speichern
				try
				{
					gridViewList.SaveLayoutToXml(GridLayoutFileName);
				}
				catch
				{
					// Wenn irgendwas schief geht, wird es ignoriert
				}
			}
			base.OnClosing (e);
		}

		#region Event Handler gridViewList
		private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// Empty editor text is stored as DBNull rather than an empty string.
			if (e.Value.Equals(string.Empty))
				e.Value = System.DBNull.Value;
		}
		#endregion

		/// <summary>
		/// copys the selected rows on screen
		/// </summary>
		protected virtual void Copy()
		{
			int[] rows = this.gridViewList.GetSelectedRows();
			int oldRowCount = gridViewList.DataRowCount;
			bool cancelAll = false;
			for (int i=0; i < rows.Length; ++i)
			{
				// create new row with same values
				System.Data.DataRow existingRow = gridViewList.GetDataRow(rows[i]);
				// Rows.Add appends the copy to the end of the table, so it is not visible in the
				// grid at a selected handle.
				System.Data.DataRow rowData = existingRow.Table.Rows.Add(existingRow.ItemArray);

				XGridRowCancelEventArgs cancelArgs = new XGridRowCancelEventArgs(rows[i], rowData);
				this.OnCopy(cancelArgs);
				// A cancel stops the copy loop. Copies made before it stay in the table, and the
				// base OnCopy has already removed the cancelled one.
				if (cancelArgs.Cancel)
				{
					cancelAll = true;
					break;   // exit loop
				}
			}

			// test if we need to show the edit form of a new row
			if (!cancelAll && rows.Length > 0 && gridViewList.DataRowCount > oldRowCount)
			{
				// unselect all rows
				this.UnselectAllRows();

				// select  newly added row and set focus
				int handle = gridViewList.GetRowHandle(oldRowCount);
				gridViewList.SelectRow(handle);
				gridViewList.FocusedRowHandle = handle;

				if (performEditClickAfterNew)
					Edit();
			}
		}

		#region Search
		/// <summary>
		/// populates the grid with records containing the search text
		/// </summary>
		protected virtual void Search()
		{
			// Overrides must call the base method to reset the flag, otherwise leaving the search
			// box searches again.
			SearchModified = false;
		}
		#endregion

		/// <summary>
		/// Called when New-Button is pressed. This function may be overridden to do additional tasks
		/// and will be concatenated to the Edit-Function as soon as you call it from the base class
		/// </summary>
		/// <param name="e">the cancel flag is set to false. If the flag is set to true when calling the base OnNew, the 
		/// record will be deleted
		/// </param>
		protected virtual void OnNew(XGridRowCancelEventArgs e)
		{
			// if cancel is set in derived class, delete the newly created row
			if (e.Cancel)
			{
				// initialize fields first to clear NULL-Errors
				for (int i=0; i < e.RowData.ItemArray.Length; ++i)
				{
					try
					{
						e.RowData[i] = System.DBNull.Value;
					}
					catch
					{
						// Handle not allowed columns - can't set to NULL
					}
				}
				// delete the new created row
				this.gridViewList.DeleteRow(e.RowHandle);
			}
		}
		/// <summary>
		/// adds a new record and sets it to the window
		/// </summary>
		protected virtual void New()
		{
			int oldFocusedRow = gridViewList.FocusedRowHandle;
			// create new entry in the grid
			this.UnselectAllRows();
			this.gridViewList.AddNewRow();
			// The DataRow is fetched while the new row still holds focus. UpdateCurrentRow then
			// commits it, so the row exists in the table before OnNew sees it.
			System.Data.DataRow rowData = this.gridViewList.GetDataRow(this.gridViewList.FocusedRowHandle);
			this.gridViewList.UpdateCurrentRow();

			// if the edit was canceled by derived classes, delete the row
			XGridRowCancelEventArgs cancelArgs = new XGridRowCancelEventArgs(this.gridViewList.FocusedRowHandle, rowData);
			this.OnNew(cancelArgs);
			
			// On cancel the previously focused row is selected again, because the new row has just
			// been deleted.
			this.gridViewList.SelectRow(cancelArgs.Cancel ? oldFocusedRow : this.gridViewList.FocusedRowHandle);

			if (!cancelArgs.Cancel && performEditClickAfterNew)
				Edit();
		}

		/// <summary>
		/// called when Edit-Button or ENTER in Grid is pressed. This function may be overridden to do additional tasks
		/// and will be concatenated to the Edit-Function as soon as you call it from the base class
		/// </summary>
		/// <param name="e">the cancel flag is set to false. If the flag is set to true after calling OnEdit, the 
		/// remaining selected rows are not edited.
		/// </param>
		protected virtual void OnEdit(XGridRowCancelEventArgs e)
		{
		}
		protected virtual void OnGridViewListDoubleClick(object sender, XGridRowDoubleClickEventArgs e)
		{
			// Group rows are ignored. The double click goes through the Edit button, so it honours
			// that button's enabled and visible state.
			if (!e.View.IsGroupRow(e.HitInfo.RowHandle) && btnEdit.Enabled && btnEdit.Visible)
			{
				e.View.FocusedRowHandle = e.HitInfo.RowHandle;
				this.btnEdit.PerformClick();
			}
		}

		#region Read only Properties
		public int RowCount
		{
			get
			{
				return (this.gridViewList.DataRowCount);
			}
		}

		public int SelectedRowCount
		{
			get
			{
				return (this.gridViewList.GetSelectedRows().Length);
			}
		}
		#endregion

		#region Edit
		/// <summary>
		/// edits the first selected record in the grid or all in the new case
		/// </summary>
		protected virtual void Edit()
		{
			int[] rows = this.gridViewList.GetSelectedRows();
			// Every selected row is handed to OnEdit in selection order, and a cancel stops the
			// remaining rows.
			for (int i=0; i < rows.Length; ++i)
			{
				System.Data.DataRow rowData = this.gridViewList.GetDataRow(rows[i]);

				XGridRowCancelEventArgs cancelArgs = new XGridRowCancelEventArgs(rows[i], rowData);
				this.OnEdit(cancelArgs);
				if (cancelArgs.Cancel)
					break;   // exit loop
			}
		}
		#endregion
		#region OnDelete
		/// <summary>
		/// this Event Handler deletes the record from the database
		/// </summary>
		/// <param name="e">cancel flag.
		/// </param>
		protected virtual void OnDelete(XGridRowCancelEventArgs e)
		{
			// if cancel is not set in derived class, delete the row
			if (!e.Cancel)
				this.gridViewList.DeleteRow(e.RowHandle);
		}
		#endregion
		#region Delete
		protected virtual void Delete()
		{
			int rowsToDelete = this.gridViewList.GetSelectedRows().Length;
			if (rowsToDelete > 0)
			{
				// The singular or plural question depends on the selected row count. Example: 3
				// selected rows give "Sollen die 3 markierten Einträge gelöscht werden?".
				string msg  = this.gridViewList.GetSelectedRows().Length > 1 ? 
					string.Format("Sollen die {0} markierten Einträge gelöscht werden?", rowsToDelete) :
					"Soll der markierte Eintrag gelöscht werden?";

				if (MessageBox.Show(this, msg, "Löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The selection is read again on every pass, because each deletion shifts the
					// row handles. The first selected row is always taken, and the loop is bounded
					// by the count confirmed in the dialog.
					for (; rowsToDelete > 0 && this.gridViewList.GetSelectedRows().Length > 0; --rowsToDelete)
					{
						int[] rows = this.gridViewList.GetSelectedRows();
						System.Data.DataRow rowData = this.gridViewList.GetDataRow(rows[0]);

						XGridRowCancelEventArgs cancelArgs = new XGridRowCancelEventArgs(rows[0], rowData);
						this.OnDelete(cancelArgs);
						if (cancelArgs.Cancel)
							break;   // exit loop
					}
				}
			}
		}
		#endregion

		#region Print
		protected virtual void OnPrint(bool preview, XGridPrintRowsEventArgs e)
		{
		}
		protected virtual void Print(bool preview)
		{
			int[] rows = this.gridViewList.GetSelectedRows();
			XGridPrintRowsEventArgs e = new XGridPrintRowsEventArgs(preview);
			// All selected rows are collected first, then OnPrint runs once with the whole set.
			for (int i=0; i < rows.Length; ++i)
			{
				System.Data.DataRow rowData = this.gridViewList.GetDataRow(rows[i]);
				e.Add(rows[i], rowData);
			}
			this.OnPrint(preview, e);
		}
		#endregion
		#region SearchFilter Events
		private void edtSearch_Leave(object sender, System.EventArgs e)
		{
			// The search runs only when the text changed since the last search.
			if (SearchModified)
				this.Search();
		}
		#endregion

		#region Button Event Handler
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			this.New();
		}
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			this.Edit();
		}
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			this.Delete();
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void btnFnCopy_Click(object sender, System.EventArgs e)
		{
			Copy();
		}
		private void btnFnPreview_Click(object sender, System.EventArgs e)
		{
			Print(true);
		}
		private void btnFnPrint_Click(object sender, System.EventArgs e)
		{
			Print(false);
		}
		#endregion

		private void edtSearch_TextChanged(object sender, System.EventArgs e)
		{
			SearchModified = true;
		}

		private void gridViewList_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			UpdateCmdUI();
		}

		private void gridViewList_DoubleClick(object sender, System.EventArgs e)
		{
			OnGridViewListDoubleClick(sender, new XGridRowDoubleClickEventArgs(sender as GridView));
		}

		private void gridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return starts Edit only when the Edit button is enabled and at least one row is
			// selected.
			if (e.KeyCode == System.Windows.Forms.Keys.Return && this.btnEdit.Enabled && this.SelectedRowCount > 0) 
				this.Edit();
		}

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBaseXGrid));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnDel = new DevExpress.XtraEditors.SimpleButton();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.edtSearch = new DevExpress.XtraEditors.TextEdit();
			this.panelSearch = new DevExpress.XtraEditors.PanelControl();
			this.lblSearch = new DevExpress.XtraEditors.LabelControl();
			this.panelNewEditDel = new DevExpress.XtraEditors.PanelControl();
			this.gridData = new DevExpress.XtraGrid.GridControl();
			this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.grpFunktionen = new DevExpress.XtraEditors.GroupControl();
			this.btnFnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.btnFnPreview = new DevExpress.XtraEditors.SimpleButton();
			this.btnFnCopy = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
			this.panelSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
			this.panelNewEditDel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
			this.panelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
			this.grpFunktionen.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnNew
			// 
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.Location = new System.Drawing.Point(0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(100, 20);
			toolTipTitleItem1.Text = "Legt einen neuen Eintrag an.";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Anschließend wird ein Formular geöffnet, in dem die Werte des neuen Eintrages bea" +
				"rbeitet werden können.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.btnNew.SuperTip = superToolTip1;
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "&Neu";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
			this.btnEdit.Location = new System.Drawing.Point(106, 0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(100, 20);
			toolTipTitleItem2.Text = "Bearbeitet die ausgewählten Einträge.";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Öffnet ein Formular, in dem die Werte eines Eintrages bearbeitet werden können.";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.btnEdit.SuperTip = superToolTip2;
			this.btnEdit.TabIndex = 1;
			this.btnEdit.Text = "&Bearbeiten";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDel
			// 
			this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
			this.btnDel.Location = new System.Drawing.Point(212, 0);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(100, 20);
			toolTipTitleItem3.Text = "Löscht die ausgewählten Einträge.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnDel.SuperTip = superToolTip3;
			this.btnDel.TabIndex = 2;
			this.btnDel.Text = "&Löschen";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(552, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 20);
			toolTipTitleItem4.Text = "Schließt das Formular";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnClose.SuperTip = superToolTip4;
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "&Schließen";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// edtSearch
			// 
			this.edtSearch.EnterMoveNextControl = true;
			this.edtSearch.Location = new System.Drawing.Point(45, 0);
			this.edtSearch.Name = "edtSearch";
			this.edtSearch.Size = new System.Drawing.Size(155, 20);
			toolTipTitleItem5.Text = "Geben Sie hier Ihren Suchtext ein und betätigen Sie die Enter-Taste.";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = resources.GetString("toolTipItem3.Text");
			toolTipTitleItem6.LeftIndent = 6;
			toolTipTitleItem6.Text = "\r\n";
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem3);
			superToolTip5.Items.Add(toolTipTitleItem6);
			this.edtSearch.SuperTip = superToolTip5;
			this.edtSearch.TabIndex = 4;
			this.edtSearch.Leave += new System.EventHandler(this.edtSearch_Leave);
			this.edtSearch.TextChanged += new System.EventHandler(this.edtSearch_TextChanged);
			// 
			// panelSearch
			// 
			this.panelSearch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSearch.Controls.Add(this.lblSearch);
			this.panelSearch.Controls.Add(this.edtSearch);
			this.panelSearch.Location = new System.Drawing.Point(12, 12);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Size = new System.Drawing.Size(200, 25);
			this.panelSearch.TabIndex = 5;
			// 
			// lblSearch
			// 
			this.lblSearch.Location = new System.Drawing.Point(3, 3);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(29, 13);
			this.lblSearch.TabIndex = 5;
			this.lblSearch.Text = "Suche";
			// 
			// panelNewEditDel
			// 
			this.panelNewEditDel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNewEditDel.Controls.Add(this.btnNew);
			this.panelNewEditDel.Controls.Add(this.btnEdit);
			this.panelNewEditDel.Controls.Add(this.btnDel);
			this.panelNewEditDel.Location = new System.Drawing.Point(218, 12);
			this.panelNewEditDel.Name = "panelNewEditDel";
			this.panelNewEditDel.Size = new System.Drawing.Size(315, 25);
			this.panelNewEditDel.TabIndex = 6;
			// 
			// gridData
			// 
			this.gridData.Dock = System.Windows.Forms.DockStyle.Fill;
			gridLevelNode1.RelationName = "Level1";
			this.gridData.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
			this.gridData.Location = new System.Drawing.Point(2, 2);
			this.gridData.MainView = this.gridViewList;
			this.gridData.Name = "gridData";
			this.gridData.Size = new System.Drawing.Size(636, 236);
			this.gridData.TabIndex = 7;
			this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
			// 
			// gridViewList
			// 
			this.gridViewList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gridViewList.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewList.GridControl = this.gridData;
			this.gridViewList.Name = "gridViewList";
			this.gridViewList.OptionsBehavior.Editable = false;
			this.gridViewList.DoubleClick += new System.EventHandler(this.gridViewList_DoubleClick);
			this.gridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewList_KeyDown);
			// 
			// panelGrid
			// 
			this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelGrid.Controls.Add(this.gridData);
			this.panelGrid.Location = new System.Drawing.Point(12, 38);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Size = new System.Drawing.Size(640, 240);
			this.panelGrid.TabIndex = 8;
			// 
			// grpFunktionen
			// 
			this.grpFunktionen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpFunktionen.Controls.Add(this.btnFnPrint);
			this.grpFunktionen.Controls.Add(this.btnFnPreview);
			this.grpFunktionen.Controls.Add(this.btnFnCopy);
			this.grpFunktionen.Location = new System.Drawing.Point(658, 12);
			this.grpFunktionen.Name = "grpFunktionen";
			this.grpFunktionen.Size = new System.Drawing.Size(152, 266);
			this.grpFunktionen.TabIndex = 9;
			this.grpFunktionen.Text = "zusätzliche Funktionen";
			// 
			// btnFnPrint
			// 
			this.btnFnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnFnPrint.Image")));
			this.btnFnPrint.Location = new System.Drawing.Point(4, 75);
			this.btnFnPrint.Name = "btnFnPrint";
			this.btnFnPrint.Size = new System.Drawing.Size(140, 20);
			toolTipTitleItem7.Text = "Druckt einen Report für die ausgewählten Einträge.";
			superToolTip6.Items.Add(toolTipTitleItem7);
			this.btnFnPrint.SuperTip = superToolTip6;
			this.btnFnPrint.TabIndex = 2;
			this.btnFnPrint.Text = "&Drucken";
			this.btnFnPrint.Click += new System.EventHandler(this.btnFnPrint_Click);
			// 
			// btnFnPreview
			// 
			this.btnFnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnFnPreview.Image")));
			this.btnFnPreview.Location = new System.Drawing.Point(4, 49);
			this.btnFnPreview.Name = "btnFnPreview";
			this.btnFnPreview.Size = new System.Drawing.Size(140, 20);
			toolTipTitleItem8.Text = "Zeigt eine Druckvorschau für die ausgewählten Einträge";
			superToolTip7.Items.Add(toolTipTitleItem8);
			this.btnFnPreview.SuperTip = superToolTip7;
			this.btnFnPreview.TabIndex = 1;
			this.btnFnPreview.Text = "Druck&vorschau";
			this.btnFnPreview.Click += new System.EventHandler(this.btnFnPreview_Click);
			// 
			// btnFnCopy
			// 
			this.btnFnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnFnCopy.Image")));
			this.btnFnCopy.Location = new System.Drawing.Point(5, 23);
			this.btnFnCopy.Name = "btnFnCopy";
			this.btnFnCopy.Size = new System.Drawing.Size(140, 20);
			toolTipTitleItem9.Text = "Erstellt eine exakte Kopie des ausgewählten Eintrages";
			superToolTip8.Items.Add(toolTipTitleItem9);
			this.btnFnCopy.SuperTip = superToolTip8;
			this.btnFnCopy.TabIndex = 0;
			this.btnFnCopy.Text = "&Kopieren";
			this.btnFnCopy.Click += new System.EventHandler(this.btnFnCopy_Click);
			// 
			// frmBaseXGrid
			// 
			this.ClientSize = new System.Drawing.Size(814, 281);
			this.Controls.Add(this.grpFunktionen);
			this.Controls.Add(this.panelNewEditDel);
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.panelSearch);
			this.Name = "frmBaseXGrid";
			this.Text = "Listenansicht";
			((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
			this.panelNewEditDel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
			this.grpFunktionen.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
