// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraGrid.Views.*
// (the grid view: rows of its DataSource with columns, focus, selection, sorting, footer summaries,
// cell editing, detail rows, layout files, and the events the forms subscribe).
// Row handles are the positions of the rows in the view's current order (0..ShownRowCount-1).
// Grouped columns order the rows; the rows are shown as one flat list (no group rows).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }

	public class ValidateRowEventArgs : EventArgs
	{
		public ValidateRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
	}
	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
	}
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public abstract class BaseView : Component, ISupportInitialize
	{
		GridControl gridControl;
		public string Name { get; set; }
		public GridControl GridControl
		{
			get { return gridControl; }
			set { gridControl = value; }
		}
		internal abstract Control Display { get; }
		internal abstract void SetDataSource(object source);
		/// <summary>
		/// BeginInit and EndInit do nothing in this stub; in DevExpress they hold back the view's
		/// updates until EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A view over the rows of a DataTable/DataView with columns.</summary>
	public abstract class ColumnView : BaseView
	{
		protected ColumnView() { Columns = new GridColumnCollection(this); }
		public GridColumnCollection Columns { get; private set; }
		internal abstract void OnColumnsChanged();
		internal abstract void OnSortChanged();
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		internal GridHitInfo(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	using DevExpress.XtraGrid.Views.Base;

	public enum GridMultiSelectMode { RowSelect, CellSelect }
	public enum NewItemRowPosition { None, Top, Bottom }

	public class GridViewAppearances
	{
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
	}

	public class GridOptionsBehavior
	{
		public bool AllowIncrementalSearch { get; set; }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool AutoUpdateTotalSummary { get; set; } = true;
		public bool Editable { get; set; } = true;
	}
	public class GridOptionsCustomization
	{
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
		public bool AllowRowSizing { get; set; }
		public bool AllowSort { get; set; } = true;
	}
	public class GridOptionsHint
	{
		public bool ShowCellHints { get; set; }
		public bool ShowColumnHeaderHints { get; set; }
	}
	public class OptionsColumnLayout
	{
		public bool AddNewColumns { get; set; } = true;
		public bool RemoveOldColumns { get; set; } = true;
		public bool StoreAllOptions { get; set; }
		public bool StoreAppearance { get; set; }
		public bool StoreLayout { get; set; } = true;
	}
	public class OptionsLayoutGrid
	{
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
		public string LayoutVersion { get; set; } = "";
		public bool StoreAllOptions { get; set; }
		public bool StoreAppearance { get; set; }
		public bool StoreDataSettings { get; set; } = true;
		public bool StoreVisualOptions { get; set; } = true;
	}
	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
	}
	public class GridOptionsNavigation
	{
		public bool AutoFocusNewRow { get; set; }
		public bool EnterMoveNextColumn { get; set; }
		public bool UseTabKey { get; set; } = true;
	}
	public class GridOptionsSelection
	{
		internal event EventHandler Changed;
		bool multiSelect;
		public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
		public GridMultiSelectMode MultiSelectMode { get; set; }
		public bool UseIndicatorForSelection { get; set; }
	}
	public class GridOptionsView
	{
		internal event EventHandler Changed;
		bool showFooter, showIndicator = true;
		NewItemRowPosition newItemRowPosition;
		public bool AllowCellMerge { get; set; }
		public bool ColumnAutoWidth { get; set; } = true;
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowFooter { get { return showFooter; } set { showFooter = value; Fire(); } }
		public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; Fire(); } }
		public NewItemRowPosition NewItemRowPosition { get { return newItemRowPosition; } set { newItemRowPosition = value; Fire(); } }
		void Fire() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	public class CustomMasterRowEventArgs : EventArgs
	{
		public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
		public int RowHandle { get; private set; }
		public int RelationIndex { get; private set; }
	}
	public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

	public class MasterRowEmptyEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowEmptyEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
		public bool IsEmpty { get; set; }
	}
	public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);

	public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
		public System.Collections.IList ChildList { get; set; }
	}
	public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

	public class MasterRowGetLevelDefaultViewEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex, BaseView view) : base(rowHandle, relationIndex) { DefaultView = view; }
		public BaseView DefaultView { get; set; }
	}
	public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

	public class MasterRowGetRelationCountEventArgs : EventArgs
	{
		public MasterRowGetRelationCountEventArgs(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
		public int RelationCount { get; set; }
	}
	public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);

	public class MasterRowGetRelationNameEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex, string name) : base(rowHandle, relationIndex) { RelationName = name; }
		public string RelationName { get; set; }
	}
	public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

	/// <summary>A table view of the rows of its DataSource, shown in a DataGridView.</summary>
	public class GridView : ColumnView
	{
		readonly DataGridView grid = new DataGridView();
		readonly Panel display = new Panel();
		readonly Panel footer = new Panel();
		readonly HashSet<DataRow> selected = new HashSet<DataRow>();
		DataView rows;
		DataRowView newRow;
		int focused = GridControl.InvalidRowHandle;
		int syncing;
		bool valueModified;
		Dictionary<string, XmlElement> pendingLayout;
		GridView expandedDetail;
		int expandedRow = GridControl.InvalidRowHandle;

		public GridView()
		{
			grid.Dock = DockStyle.Fill;
			grid.VirtualMode = true;
			grid.AutoGenerateColumns = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.MultiSelect = false;
			grid.ReadOnly = true;
			grid.RowHeadersWidth = 24;
			grid.BackgroundColor = SystemColors.Window;
			footer.Dock = DockStyle.Bottom;
			footer.Height = 20;
			footer.Visible = false;
			footer.Paint += PaintFooter;
			display.Controls.Add(grid);
			display.Controls.Add(footer);
			grid.CellValueNeeded += OnCellValueNeeded;
			grid.CellValuePushed += OnCellValuePushed;
			grid.CellFormatting += OnCellFormatting;
			// Typed text reaches CellValuePushed as text: ValidatingEditor and the column type decide what it becomes.
			grid.CellParsing += delegate(object s, DataGridViewCellParsingEventArgs e) { if (e.Value is string) e.ParsingApplied = true; };
			grid.CurrentCellChanged += delegate { if (syncing == 0 && grid.CurrentCell != null) SetFocused(grid.CurrentCell.RowIndex, false); };
			grid.SelectionChanged += delegate { if (syncing == 0) ReadSelectionFromGrid(); };
			// A click on the row that is already current changes no grid selection; it still selects that row.
			grid.CellClick += delegate { if (syncing == 0) ReadSelectionFromGrid(); };
			grid.ColumnHeaderMouseClick += OnHeaderClick;
			grid.ColumnWidthChanged += delegate(object s, DataGridViewColumnEventArgs e) { GridColumn c = e.Column.Tag as GridColumn; if (c != null && syncing == 0) { syncing++; c.Width = e.Column.Width; syncing--; } };
			grid.DoubleClick += delegate { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); };
			grid.KeyDown += OnGridKeyDown;
			grid.GotFocus += delegate { if (GotFocus != null) GotFocus(this, EventArgs.Empty); };
			grid.LostFocus += delegate { if (LostFocus != null) LostFocus(this, EventArgs.Empty); };
			// Leaving the grid (e.g. for a button) posts the typed value and a new row, as clicking another row does.
			grid.Leave += delegate { if (syncing == 0) UpdateCurrentRow(); };
			grid.RowValidating += delegate(object s, DataGridViewCellCancelEventArgs e) { if (syncing == 0 && (grid.IsCurrentRowDirty || newRow != null)) CommitRow(e.RowIndex); };
			grid.NewRowNeeded += delegate { AddNewRow(); };
			grid.Scroll += delegate { footer.Invalidate(); };
			grid.ColumnDisplayIndexChanged += delegate { footer.Invalidate(); };
			// The grid clears its selection when MultiSelect changes; the focused row stays the selected one.
			OptionsSelection.Changed += delegate { syncing++; try { grid.MultiSelect = OptionsSelection.MultiSelect; } finally { syncing--; } ShowFocusAndSelection(); };
			OptionsView.Changed += delegate
			{
				footer.Visible = OptionsView.ShowFooter;
				CalcSummaries();
				grid.RowHeadersVisible = OptionsView.ShowIndicator;
				grid.AllowUserToAddRows = OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && OptionsBehavior.Editable;
			};
			Appearance.EvenRow.Changed += delegate { grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor; };
			Appearance.SelectedRow.Changed += delegate { grid.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor; grid.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor.IsEmpty ? Color.Black : Appearance.SelectedRow.ForeColor; };
		}

		#region options and events
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
		public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
		/// <summary>
		/// Only stored in this stub: the view applies no filter of its own, only the RowFilter of a
		/// DataView passed as the source, while in DevExpress this turns the view's active filter
		/// on or off.
		/// </summary>
		public bool ActiveFilterEnabled { get; set; }

		public event EventHandler DoubleClick;
		public event KeyEventHandler KeyDown;
		public event EventHandler GotFocus;
		public event EventHandler LostFocus;
		public event SelectionChangedEventHandler SelectionChanged;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event ValidateRowEventHandler ValidateRow;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CustomSummaryEventHandler CustomSummaryCalculate;
		public event MasterRowEmptyEventHandler MasterRowEmpty;
		public event CustomMasterRowEventHandler MasterRowExpanded;
		public event MasterRowGetChildListEventHandler MasterRowGetChildList;
		public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;
		public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
		public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;
		#endregion

		internal override Control Display { get { return display; } }

		#region data
		internal override void SetDataSource(object source)
		{
			// Only a DataTable or DataView gives rows here; any other source, such as a list of
			// objects that DevExpress would bind, leaves the view with no rows.
			DataTable table = source as DataTable;
			DataView given = source as DataView;
			if (given != null) table = given.Table;
			newRow = null;
			selected.Clear();
			if (rows != null) rows.ListChanged -= OnListChanged;
			rows = table == null ? null : new DataView(table, given != null ? given.RowFilter : "", "", DataViewRowState.CurrentRows);
			if (rows != null) rows.ListChanged += OnListChanged;
			if (table != null && Columns.Count == 0) PopulateColumns();
			ApplySort();
			focused = ShownRowCount > 0 ? 0 : GridControl.InvalidRowHandle;
			// New data: the focused row is the selected one.
			if (IsValidRowHandle(focused)) selected.Add(GetDataRow(focused));
			RefreshDisplay();
			RaiseSelectionChanged();
		}

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (syncing > 0) return;
			if (focused >= ShownRowCount) focused = ShownRowCount - 1;
			if (focused < 0 && ShownRowCount > 0) focused = 0;
			if (ShownRowCount == 0) focused = GridControl.InvalidRowHandle;
			selected.RemoveWhere(delegate(DataRow r) { return r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached; });
			// A removed row: as after a reload, the focused row is the selected one when none is left.
			bool removed = e.ListChangedType == ListChangedType.ItemDeleted;
			if (removed && selected.Count == 0 && IsValidRowHandle(focused)) selected.Add(GetDataRow(focused));
			RefreshDisplay();
			if (removed) RaiseSelectionChanged();
		}

		/// <summary>Creates one column per field of the data source, named and captioned by the field.</summary>
		public void PopulateColumns()
		{
			Columns.Clear();
			DataTable t = rows != null ? rows.Table : null;
			if (t == null) return;
			syncing++;
			try
			{
				foreach (DataColumn dc in t.Columns)
				{
					GridColumn c = new GridColumn();
					c.FieldName = dc.ColumnName;
					c.Name = dc.ColumnName;
					if (dc.DataType == typeof(DateTime)) { c.DisplayFormat.FormatType = FormatType.DateTime; c.DisplayFormat.FormatString = "d"; }
					Columns.Add(c);
					ApplyPendingLayout(c);
				}
			}
			finally { syncing--; }
			OnColumnsChanged();
			OnSortChanged();
		}

		/// <summary>The stored rows; a row added by AddNewRow counts once UpdateCurrentRow (or a move) stores it.</summary>
		public int DataRowCount { get { return ShownRowCount - (newRow != null ? 1 : 0); } }
		/// <summary>The rows shown, including a new row not yet stored (it has the last handle).</summary>
		int ShownRowCount { get { return rows == null ? 0 : rows.Count; } }

		public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < ShownRowCount; }
		public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
		/// <summary>
		/// Always false in this stub, as no group rows are built; DevExpress gives group rows
		/// negative handles and returns true for them.
		/// </summary>
		public bool IsGroupRow(int rowHandle) { return false; }
		/// <summary>
		/// The index is taken as a position in the view's current order here; in DevExpress it is
		/// an index into the data source, mapped through sorting to a row handle.
		/// </summary>
		public int GetRowHandle(int dataRowIndex) { return IsValidRowHandle(dataRowIndex) ? dataRowIndex : GridControl.InvalidRowHandle; }
		/// <summary>
		/// Gives the row's own handle in this stub; DevExpress gives the handle of the group row
		/// that holds the row.
		/// </summary>
		public int GetParentRowHandle(int rowHandle) { return rowHandle; }

		public DataRow GetDataRow(int rowHandle)
		{
			return IsValidRowHandle(rowHandle) ? rows[rowHandle].Row : null;
		}

		public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : null; }

		public object GetRowCellValue(int rowHandle, GridColumn column) { return CellValue(rowHandle, column.FieldName); }
		internal object CellValue(int rowHandle, string fieldName)
		{
			DataRow r = GetDataRow(rowHandle);
			return r == null || !r.Table.Columns.Contains(fieldName) ? null : r[fieldName];
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			DataRow r = GetDataRow(rowHandle);
			if (r == null) return;
			r[column.FieldName] = value ?? DBNull.Value;
			if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle));
			// The rows stay as they are: only the cells (an open editor too) and the footer are drawn again.
			if (grid.IsCurrentCellInEditMode) grid.RefreshEdit();
			CalcSummaries();
			grid.Invalidate();
			footer.Invalidate();
		}

		public void SetRowCellValue(int rowHandle, string fieldName, object value)
		{
			GridColumn c = Columns[fieldName];
			if (c != null) SetRowCellValue(rowHandle, c, value);
			else if (GetDataRow(rowHandle) != null) { GetDataRow(rowHandle)[fieldName] = value ?? DBNull.Value; RefreshDisplay(); }
		}

		/// <summary>The first row at or after startRowHandle (from 0 when negative) whose cell equals value.</summary>
		public int LocateByValue(int startRowHandle, GridColumn column, object value)
		{
			for (int h = Math.Max(0, startRowHandle); h < ShownRowCount; h++)
				if (RepositoryItemLookUpEdit.SameValue(GetRowCellValue(h, column), value)) return h;
			return GridControl.InvalidRowHandle;
		}

		/// <summary>Appends an empty row and focuses it; UpdateCurrentRow stores it in the table.</summary>
		public void AddNewRow()
		{
			if (rows == null) return;
			CommitRow(focused);
			syncing++;
			try { newRow = rows.AddNew(); }
			finally { syncing--; }
			// The new row gets the last ordinary handle here; in DevExpress AddNewRow focuses the
			// new item row under GridControl.NewItemRowHandle, a negative handle.
			focused = rows.Count - 1;
			RefreshDisplay();
		}

		/// <summary>Ends a cell edit and stores a pending new row; false when the typed value was not taken.</summary>
		public bool UpdateCurrentRow()
		{
			bool ok = !grid.IsCurrentCellInEditMode || grid.EndEdit();
			CommitRow(focused);
			return ok;
		}

		void CommitRow(int rowHandle)
		{
			if (newRow == null) return;
			DataRowView r = newRow;
			newRow = null;
			syncing++;
			try { r.EndEdit(); }
			finally { syncing--; }
			if (ValidateRow != null) ValidateRow(this, new ValidateRowEventArgs(IndexOf(r.Row)));
			focused = IndexOf(r.Row);
			RefreshDisplay();
		}

		int IndexOf(DataRow r)
		{
			for (int i = 0; i < ShownRowCount; i++) if (rows[i].Row == r) return i;
			return GridControl.InvalidRowHandle;
		}

		/// <summary>Deletes the row from the data source (a row not yet stored is dropped).</summary>
		public void DeleteRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle)) return;
			DataRowView r = rows[rowHandle];
			if (r == newRow) { newRow = null; r.CancelEdit(); }
			else r.Delete();
		}
		#endregion

		#region focus and selection
		public int FocusedRowHandle
		{
			get { return focused; }
			set { SetFocused(value, true); }
		}

		public GridColumn FocusedColumn
		{
			get { return grid.CurrentCell == null ? null : grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn; }
			set
			{
				foreach (DataGridViewColumn c in grid.Columns)
					if (c.Tag == value && IsValidRowHandle(focused)) { syncing++; try { grid.CurrentCell = grid[c.Index, focused]; } finally { syncing--; } }
			}
		}

		public bool IsFirstRow { get { return focused == 0; } }
		public bool IsLastRow { get { return focused >= 0 && focused == ShownRowCount - 1; } }

		void SetFocused(int rowHandle, bool fromCode)
		{
			if (!IsValidRowHandle(rowHandle)) { if (!fromCode) return; focused = rowHandle; return; }
			if (rowHandle != focused && newRow != null) CommitRow(focused);
			focused = rowHandle;
			// Focusing a row from code makes it the selection; the user's clicks select through the grid.
			if (fromCode || !OptionsSelection.MultiSelect) { selected.Clear(); selected.Add(GetDataRow(rowHandle)); }
			if (fromCode) ShowFocusAndSelection();
		}

		/// <summary>Handles of the selected rows in view order; without MultiSelect the focused row.</summary>
		public int[] GetSelectedRows()
		{
			List<int> r = new List<int>();
			if (!OptionsSelection.MultiSelect)
			{
				if (IsValidRowHandle(focused)) r.Add(focused);
				return r.ToArray();
			}
			for (int i = 0; i < ShownRowCount; i++) if (selected.Contains(rows[i].Row)) r.Add(i);
			return r.ToArray();
		}

		public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

		public void SelectRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle)) return;
			if (!OptionsSelection.MultiSelect) { SetFocused(rowHandle, true); return; }
			if (selected.Add(GetDataRow(rowHandle))) { ShowFocusAndSelection(); RaiseSelectionChanged(); }
		}

		public void UnselectRow(int rowHandle)
		{
			if (IsValidRowHandle(rowHandle) && selected.Remove(GetDataRow(rowHandle))) { ShowFocusAndSelection(); RaiseSelectionChanged(); }
		}

		void RaiseSelectionChanged()
		{
			if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
		}

		void ReadSelectionFromGrid()
		{
			selected.Clear();
			foreach (DataGridViewRow r in grid.SelectedRows)
				if (IsValidRowHandle(r.Index)) selected.Add(GetDataRow(r.Index));
			RaiseSelectionChanged();
		}

		void ShowFocusAndSelection()
		{
			if (grid.Columns.Count == 0 || grid.RowCount != ShownRowCount + (grid.AllowUserToAddRows ? 1 : 0)) return;
			syncing++;
			try
			{
				if (IsValidRowHandle(focused) && grid.Columns.Count > 0)
				{
					int col = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn();
					if (col >= 0 && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != focused)) grid.CurrentCell = grid[col, focused];
				}
				for (int i = 0; i < ShownRowCount; i++)
				{
					bool sel = OptionsSelection.MultiSelect ? selected.Contains(rows[i].Row) : i == focused;
					if (grid.Rows[i].Selected != sel) grid.Rows[i].Selected = sel;
				}
			}
			finally { syncing--; }
		}

		int FirstVisibleGridColumn()
		{
			foreach (DataGridViewColumn c in grid.Columns) if (c.Visible) return c.Index;
			return -1;
		}

		public GridHitInfo CalcHitInfo(Point pt)
		{
			Point p = GridControl != null ? grid.PointToClient(GridControl.PointToScreen(pt)) : pt;
			DataGridView.HitTestInfo h = grid.HitTest(p.X, p.Y);
			int row = h.Type == DataGridViewHitTestType.Cell || h.Type == DataGridViewHitTestType.RowHeader ? h.RowIndex : GridControl.InvalidRowHandle;
			return new GridHitInfo(IsValidRowHandle(row) ? row : GridControl.InvalidRowHandle);
		}
		#endregion

		#region sorting
		/// <summary>Orders the rows by grouped columns (GroupIndex), then by sorted columns (SortIndex).</summary>
		void ApplySort()
		{
			if (rows == null) return;
			List<GridColumn> keys = new List<GridColumn>();
			foreach (GridColumn c in Columns) if (c.GroupIndex >= 0 && rows.Table.Columns.Contains(c.FieldName)) keys.Add(c);
			keys.Sort(delegate(GridColumn a, GridColumn b) { return a.GroupIndex.CompareTo(b.GroupIndex); });
			List<GridColumn> sorted = new List<GridColumn>();
			// A DataView cannot sort by a name holding a comma (an unnamed expression column, as SQLite names it).
			foreach (GridColumn c in Columns) if (c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None && rows.Table.Columns.Contains(c.FieldName) && c.FieldName.IndexOf(',') < 0) sorted.Add(c);
			sorted.Sort(delegate(GridColumn a, GridColumn b) { return a.SortIndex.CompareTo(b.SortIndex); });
			keys.AddRange(sorted);
			StringBuilder sb = new StringBuilder();
			foreach (GridColumn c in keys)
			{
				if (sb.Length > 0) sb.Append(", ");
				sb.Append("[").Append(c.FieldName.Replace("]", "\\]")).Append("]").Append(c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC");
			}
			DataRow f = GetDataRow(focused);
			syncing++;
			try { rows.Sort = sb.ToString(); }
			finally { syncing--; }
			if (f != null) focused = IndexOf(f);
		}

		internal override void OnSortChanged()
		{
			if (syncing > 0) return;
			ApplySort();
			RefreshDisplay();
		}

		void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridColumn c = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (c == null || !OptionsCustomization.AllowSort || e.Button != MouseButtons.Left) return;
			ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			syncing++;
			try
			{
				foreach (GridColumn o in Columns) if (o != c && o.GroupIndex < 0) o.SortOrder = ColumnSortOrder.None;
				c.SortIndex = 0;
				c.SortOrder = next;
			}
			finally { syncing--; }
			OnSortChanged();
		}

		/// <summary>
		/// These three do nothing in this stub, as rows are never grouped into group rows;
		/// DevExpress expands or collapses group rows.
		/// </summary>
		public void ExpandAllGroups() { }
		public void CollapseAllGroups() { }
		public void ExpandGroupRow(int rowHandle) { }
		#endregion

		#region display
		internal override void OnColumnsChanged()
		{
			if (syncing > 0) return;
			syncing++;
			try
			{
				grid.Columns.Clear();
				List<GridColumn> visible = Columns.FindAll(delegate(GridColumn c) { return c.Visible; });
				visible.Sort(delegate(GridColumn a, GridColumn b) { return a.VisibleIndex.CompareTo(b.VisibleIndex); });
				foreach (GridColumn c in visible)
				{
					// Only a check edit changes the cell here, into a check box; any other
					// repository editor is used for display text only, while DevExpress edits the
					// cell with that editor.
					DataGridViewColumn dc = c.ColumnEdit is RepositoryItemCheckEdit ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
					dc.Tag = c;
					dc.HeaderText = c.Caption;
					dc.ToolTipText = c.ToolTip;
					dc.Width = Math.Max(c.Width, 5);
					dc.SortMode = DataGridViewColumnSortMode.Programmatic;
					dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
					dc.ReadOnly = !c.OptionsColumn.AllowEdit;
					dc.Resizable = c.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
					if (c.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
						dc.DefaultCellStyle.Alignment = c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
							: c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
					else if (c.DisplayFormat.FormatType == FormatType.Numeric)
						dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					grid.Columns.Add(dc);
				}
			}
			finally { syncing--; }
			RefreshDisplay();
		}

		/// <summary>Redraws rows, focus, selection and the footer from the current data.</summary>
		void RefreshDisplay()
		{
			syncing++;
			try
			{
				grid.ReadOnly = !OptionsBehavior.Editable;
				// Mono refuses RowCount 0 while the new-item row is allowed.
				grid.AllowUserToAddRows = false;
				grid.RowCount = 0;
				grid.AllowUserToAddRows = OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && OptionsBehavior.Editable && rows != null;
				// Rows are shown only with columns (a grid without columns would add one of its own).
				if (grid.Columns.Count > 0) grid.RowCount = ShownRowCount + (grid.AllowUserToAddRows ? 1 : 0);
			}
			finally { syncing--; }
			ShowFocusAndSelection();
			CalcSummaries();
			grid.Invalidate();
			footer.Invalidate();
		}

		void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn c = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (c == null || !IsValidRowHandle(e.RowIndex)) return;
			object v = CellValue(e.RowIndex, c.FieldName);
			RepositoryItemCheckEdit check = c.ColumnEdit as RepositoryItemCheckEdit;
			if (check != null) { e.Value = RepositoryItemLookUpEdit.SameValue(v, check.ValueChecked) || true.Equals(v); return; }
			e.Value = v;
		}

		void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			GridColumn c = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (c == null || c.ColumnEdit is RepositoryItemCheckEdit) return;
			object v = e.Value;
			if (c.ColumnEdit != null) e.Value = c.ColumnEdit.GetDisplayText(v);
			else if (c.DisplayFormat.FormatType != FormatType.None || c.DisplayFormat.Format != null) e.Value = c.DisplayFormat.GetDisplayText(v);
			else e.Value = v == null || v == DBNull.Value ? "" : Convert.ToString(v);
			e.FormattingApplied = true;
		}

		/// <summary>A typed cell value goes through ValidatingEditor (which may replace it) into the row.</summary>
		void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn c = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (c == null) return;
			if (e.RowIndex >= ShownRowCount) AddNewRow();
			DataRow r = GetDataRow(e.RowIndex);
			if (r == null) return;
			object v = e.Value;
			RepositoryItemCheckEdit check = c.ColumnEdit as RepositoryItemCheckEdit;
			if (check != null) v = true.Equals(v) ? check.ValueChecked : check.ValueUnchecked;
			// Mono marks no cell dirty while text is typed: the editor (for a check box the value) tells whether it changed.
			IDataGridViewEditingControl ec = grid.EditingControl as IDataGridViewEditingControl;
			valueModified = ec != null ? ec.EditingControlValueChanged : !RepositoryItemLookUpEdit.SameValue(v, r[c.FieldName]);
			BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(v ?? string.Empty);
			if (ValidatingEditor != null) ValidatingEditor(this, ve);
			v = ve.Value;
			if (!IsValidRowHandle(e.RowIndex) || GetDataRow(e.RowIndex) != r) { valueModified = false; return; }
			Type t = r.Table.Columns[c.FieldName].DataType;
			if (v is string && t != typeof(string)) v = ((string)v).Length == 0 ? DBNull.Value : Convert.ChangeType(v, t);
			syncing++;
			try { r[c.FieldName] = v ?? DBNull.Value; }
			finally { syncing--; }
			if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(e.RowIndex));
			valueModified = false;
			CalcSummaries();
			footer.Invalidate();
		}

		public Control ActiveEditor { get { return grid.EditingControl; } }
		public bool IsEditing { get { return grid.IsCurrentCellInEditMode; } }
		public bool EditingValueModified { get { return valueModified || grid.IsCurrentCellInEditMode && grid.IsCurrentCellDirty; } }
		public void ShowEditor() { if (OptionsBehavior.Editable && grid.CurrentCell != null) grid.BeginEdit(true); }
		public void CloseEditor() { if (grid.IsCurrentCellInEditMode) grid.EndEdit(); }

		void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if (GridControl != null) GridControl.RaiseProcessGridKey(e);
			if (e.Handled) return;
			if (KeyDown != null) KeyDown(this, e);
			if (e.Handled) return;
			if (e.Control && e.KeyCode == Keys.C) { CopyToClipboard(); e.Handled = true; }
			if (e.KeyCode == Keys.Add && IsValidRowHandle(focused)) { ExpandMasterRow(focused); e.Handled = true; }
			if (e.KeyCode == Keys.Subtract && IsValidRowHandle(focused)) { CollapseMasterRow(focused); e.Handled = true; }
			if (e.KeyCode == Keys.Enter) e.Handled = true;
		}

		/// <summary>The selected rows' visible cells as tab-separated text lines.</summary>
		public void CopyToClipboard()
		{
			StringBuilder sb = new StringBuilder();
			foreach (int h in GetSelectedRows())
			{
				List<string> cells = new List<string>();
				foreach (DataGridViewColumn dc in grid.Columns)
				{
					GridColumn c = (GridColumn)dc.Tag;
					object v = CellValue(h, c.FieldName);
					cells.Add(c.DisplayFormat.FormatType != FormatType.None || c.DisplayFormat.Format != null ? c.DisplayFormat.GetDisplayText(v) : Convert.ToString(v));
				}
				sb.AppendLine(string.Join("\t", cells.ToArray()));
			}
			if (sb.Length > 0) Clipboard.SetText(sb.ToString());
		}

		/// <summary>The shown rows' visible cells as the grid shows them, one record per row, for the print preview.</summary>
		internal List<ReportRow> PrintRows()
		{
			List<ReportRow> list = new List<ReportRow>();
			for (int h = 0; h < ShownRowCount && h < grid.RowCount; h++)
			{
				ReportRow r = new ReportRow { Table = Name ?? "", Names = new string[grid.Columns.Count], Values = new string[grid.Columns.Count] };
				foreach (DataGridViewColumn dc in grid.Columns) { r.Names[dc.Index] = dc.HeaderText; r.Values[dc.Index] = Convert.ToString(grid[dc.Index, h].FormattedValue); }
				list.Add(r);
			}
			return list;
		}
		#endregion

		#region summaries
		/// <summary>Computes each column's footer summary over all rows of the view.</summary>
		void CalcSummaries()
		{
			foreach (GridColumn c in Columns)
				c.SummaryItem.SummaryValue = CalcSummary(c.SummaryItem, c.FieldName.Length > 0 && c.SummaryItem.FieldName.Length == 0 ? c.FieldName : c.SummaryItem.FieldName);
		}

		object CalcSummary(GridSummaryItem item, string field)
		{
			if (item.SummaryType == SummaryItemType.None || rows == null) return null;
			if (item.SummaryType == SummaryItemType.Custom)
			{
				CustomSummaryEventArgs e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Start, GridControl.InvalidRowHandle, null);
				if (CustomSummaryCalculate == null) return null;
				CustomSummaryCalculate(this, e);
				for (int h = 0; h < ShownRowCount; h++)
				{
					e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Calculate, h, e.TotalValue);
					CustomSummaryCalculate(this, e);
				}
				e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Finalize, GridControl.InvalidRowHandle, e.TotalValue);
				CustomSummaryCalculate(this, e);
				return e.TotalValue;
			}
			if (item.SummaryType == SummaryItemType.Count) return ShownRowCount;
			if (!rows.Table.Columns.Contains(field)) return null;
			decimal sum = 0; int n = 0; object min = null, max = null;
			for (int h = 0; h < ShownRowCount; h++)
			{
				object v = rows[h][field];
				if (v == DBNull.Value || v == null) continue;
				if (min == null || Comparer<object>.Default.Compare(v, min) < 0) min = v;
				if (max == null || Comparer<object>.Default.Compare(v, max) > 0) max = v;
				if (v is IConvertible && !(v is string) && !(v is DateTime)) sum += Convert.ToDecimal(v);
				n++;
			}
			switch (item.SummaryType)
			{
				case SummaryItemType.Sum: return sum;
				case SummaryItemType.Average: return n == 0 ? (object)null : sum / n;
				case SummaryItemType.Min: return min;
				case SummaryItemType.Max: return max;
			}
			return null;
		}

		void PaintFooter(object sender, PaintEventArgs e)
		{
			foreach (DataGridViewColumn dc in grid.Columns)
			{
				GridColumn c = (GridColumn)dc.Tag;
				string text = c.SummaryItem.GetDisplayText();
				if (text.Length == 0) continue;
				Rectangle r = grid.GetColumnDisplayRectangle(dc.Index, false);
				if (r.Width <= 0) continue;
				TextRenderer.DrawText(e.Graphics, text, grid.Font, new Rectangle(r.X, 2, r.Width - 2, footer.Height - 4), SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
			}
		}
		#endregion

		#region detail rows
		/// <summary>Shows the row's detail list (from MasterRowGetChildList) in the view the level gives, below the grid.</summary>
		public void ExpandMasterRow(int rowHandle)
		{
			// Only relation 0 is shown here, one detail at a time, in a panel below the grid;
			// DevExpress opens a master row's details inside the grid beneath that row.
			if (!IsValidRowHandle(rowHandle) || GridControl == null) return;
			MasterRowGetRelationCountEventArgs rc = new MasterRowGetRelationCountEventArgs(rowHandle);
			rc.RelationCount = GridControl.LevelTree.Nodes.Count;
			if (MasterRowGetRelationCount != null) MasterRowGetRelationCount(this, rc);
			if (rc.RelationCount <= 0) return;
			MasterRowEmptyEventArgs empty = new MasterRowEmptyEventArgs(rowHandle, 0);
			if (MasterRowEmpty != null) MasterRowEmpty(this, empty);
			if (empty.IsEmpty) return;
			GridLevelNode node = GridControl.LevelTree.Nodes.Count > 0 ? GridControl.LevelTree.Nodes[0] : null;
			MasterRowGetLevelDefaultViewEventArgs lv = new MasterRowGetLevelDefaultViewEventArgs(rowHandle, 0, node != null ? node.LevelTemplate : null);
			if (MasterRowGetLevelDefaultView != null) MasterRowGetLevelDefaultView(this, lv);
			MasterRowGetChildListEventArgs cl = new MasterRowGetChildListEventArgs(rowHandle, 0);
			if (MasterRowGetChildList != null) MasterRowGetChildList(this, cl);
			GridView detail = lv.DefaultView as GridView;
			if (detail == null || cl.ChildList == null) return;
			MasterRowGetRelationNameEventArgs rn = new MasterRowGetRelationNameEventArgs(rowHandle, 0, node != null ? node.RelationName : "");
			if (MasterRowGetRelationDisplayCaption != null) MasterRowGetRelationDisplayCaption(this, rn);
			CollapseMasterRow(expandedRow);
			detail.GridControl = GridControl;
			detail.SetDataSource(cl.ChildList);
			GridControl.detailCaption.Text = rn.RelationName;
			detail.Display.Dock = DockStyle.Fill;
			GridControl.detailPanel.Controls.Add(detail.Display);
			detail.Display.BringToFront();
			GridControl.detailPanel.Visible = true;
			expandedDetail = detail;
			expandedRow = rowHandle;
			if (MasterRowExpanded != null) MasterRowExpanded(this, new CustomMasterRowEventArgs(rowHandle, 0));
		}

		public void CollapseMasterRow(int rowHandle)
		{
			if (expandedDetail == null || rowHandle != expandedRow) return;
			GridControl.detailPanel.Controls.Remove(expandedDetail.Display);
			GridControl.detailPanel.Visible = false;
			expandedDetail = null;
			expandedRow = GridControl.InvalidRowHandle;
		}

		public BaseView GetDetailView(int rowHandle, int relationIndex)
		{
			return rowHandle == expandedRow && relationIndex == 0 ? expandedDetail : null;
		}
		#endregion

		#region layout
		/// <summary>Writes the columns' layout (order, visibility, width) and, with StoreDataSettings, sort and group state.</summary>
		public void SaveLayoutToXml(string fileName)
		{
			// The file is an XML format of this stub's own, holding field name, order, width, sort
			// and group state; it is not the layout format DevExpress writes and reads.
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("GridLayout");
			root.SetAttribute("version", OptionsLayout.LayoutVersion);
			doc.AppendChild(root);
			foreach (GridColumn c in Columns)
			{
				XmlElement x = doc.CreateElement("Column");
				x.SetAttribute("FieldName", c.FieldName);
				if (OptionsLayout.Columns.StoreLayout)
				{
					x.SetAttribute("VisibleIndex", c.VisibleIndex.ToString());
					x.SetAttribute("Width", c.Width.ToString());
				}
				if (OptionsLayout.StoreDataSettings)
				{
					x.SetAttribute("SortIndex", c.SortIndex.ToString());
					x.SetAttribute("SortOrder", c.SortOrder.ToString());
					x.SetAttribute("GroupIndex", c.GroupIndex.ToString());
				}
				root.AppendChild(x);
			}
			doc.Save(fileName);
		}

		/// <summary>Applies a saved layout to the columns by field name, also to columns that appear later with the data.</summary>
		public void RestoreLayoutFromXml(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			if (doc.DocumentElement.GetAttribute("version") != OptionsLayout.LayoutVersion) return;
			pendingLayout = new Dictionary<string, XmlElement>();
			foreach (XmlElement x in doc.DocumentElement.SelectNodes("Column"))
				pendingLayout[x.GetAttribute("FieldName")] = x;
			syncing++;
			try { foreach (GridColumn c in Columns) ApplyPendingLayout(c); }
			finally { syncing--; }
			OnColumnsChanged();
			OnSortChanged();
		}

		void ApplyPendingLayout(GridColumn c)
		{
			XmlElement x;
			if (pendingLayout == null || !pendingLayout.TryGetValue(c.FieldName, out x)) return;
			if (x.HasAttribute("VisibleIndex")) { c.VisibleIndex = int.Parse(x.GetAttribute("VisibleIndex")); c.Width = int.Parse(x.GetAttribute("Width")); }
			if (x.HasAttribute("SortIndex"))
			{
				c.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), x.GetAttribute("SortOrder"));
				c.SortIndex = int.Parse(x.GetAttribute("SortIndex"));
				c.GroupIndex = int.Parse(x.GetAttribute("GroupIndex"));
			}
		}
		#endregion
	}
}
