// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraGrid.Columns
// (the columns of a grid view: field, caption, visibility, format, sort/group state, footer summary).
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
		public bool AllowSize { get; set; } = true;
	}

	public class GridColumn
	{
		/// <summary>
		/// A new column is visible here and receives the next VisibleIndex when added to a
		/// collection; in DevExpress a column made by Columns.Add stays hidden until Visible or
		/// VisibleIndex is set.
		/// </summary>
		bool visible = true;
		int visibleIndex = -1, width = 75, sortIndex = -1, groupIndex = -1;
		ColumnSortOrder sortOrder;
		string caption, fieldName = "";

		public GridColumn()
		{
			AppearanceCell.Changed += delegate { Changed(); };
		}

		internal ColumnView View { get; set; }
		public string Name { get; set; } = "";
		public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
		public string Caption { get { return caption ?? FieldName; } set { caption = value; Changed(); } }
		public string ToolTip { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
		public RepositoryItem ColumnEdit { get; set; }
		public int Width { get { return width; } set { width = value; Changed(); } }
		public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value) return;
				visible = value;
				visibleIndex = value && View != null ? View.Columns.NextVisibleIndex() : -1;
				Changed();
			}
		}

		public int VisibleIndex
		{
			get { return visible ? visibleIndex : -1; }
			set { visible = value >= 0; visibleIndex = value; Changed(); }
		}

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set
			{
				sortOrder = value;
				if (value == ColumnSortOrder.None) sortIndex = -1;
				else if (sortIndex < 0 && View != null) sortIndex = View.Columns.NextSortIndex();
				SortChanged();
			}
		}

		public int SortIndex
		{
			get { return sortIndex; }
			set
			{
				sortIndex = value;
				if (value < 0) sortOrder = ColumnSortOrder.None;
				else if (sortOrder == ColumnSortOrder.None) sortOrder = ColumnSortOrder.Ascending;
				SortChanged();
			}
		}

		/// <summary>Grouped columns sort the rows first (by GroupIndex), so each group's rows stand together.</summary>
		public int GroupIndex
		{
			get { return groupIndex; }
			set { groupIndex = value; SortChanged(); }
		}

		public void Group() { if (groupIndex < 0 && View != null) GroupIndex = View.Columns.NextGroupIndex(); }
		public void UnGroup() { GroupIndex = -1; }

		void Changed() { if (View != null) View.OnColumnsChanged(); }
		void SortChanged() { if (View != null) View.OnSortChanged(); }
	}

	public class GridColumnSummaryItem : GridSummaryItem { }

	public class GridColumnCollection : List<GridColumn>
	{
		readonly ColumnView view;
		internal GridColumnCollection(ColumnView view) { this.view = view; }

		/// <summary>By FieldName.</summary>
		public GridColumn this[string fieldName]
		{
			get { return Find(delegate(GridColumn c) { return c.FieldName == fieldName; }); }
		}

		public new GridColumn this[int index] { get { return base[index]; } }

		public GridColumn ColumnByName(string name)
		{
			// A name that matches no column's Name falls back to a FieldName match in this stub;
			// DevExpress ColumnByName looks a column up by its Name only.
			return Find(delegate(GridColumn c) { return c.Name == name; }) ?? this[name];
		}

		public GridColumn Add()
		{
			GridColumn c = new GridColumn();
			Add(c);
			return c;
		}

		public new void Add(GridColumn c)
		{
			c.View = view;
			base.Add(c);
			if (c.Visible && c.VisibleIndex < 0) c.VisibleIndex = NextVisibleIndex();
			view.OnColumnsChanged();
		}

		public new bool Remove(GridColumn c)
		{
			bool r = base.Remove(c);
			c.View = null;
			view.OnColumnsChanged();
			return r;
		}

		public new void Clear()
		{
			base.Clear();
			view.OnColumnsChanged();
		}

		internal int NextVisibleIndex() { int m = -1; foreach (GridColumn c in this) m = Math.Max(m, c.VisibleIndex); return m + 1; }
		internal int NextSortIndex() { int m = -1; foreach (GridColumn c in this) m = Math.Max(m, c.SortIndex); return m + 1; }
		internal int NextGroupIndex() { int m = -1; foreach (GridColumn c in this) m = Math.Max(m, c.GroupIndex); return m + 1; }
	}
}
