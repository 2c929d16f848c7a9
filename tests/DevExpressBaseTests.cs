/*
 * Drives the base forms frmBase, frmBaseXGrid and frmSQLGrid through their real WinForms controls
 * and checks what they show and hand on. ListForm subclasses frmBaseXGrid to expose its protected
 * grid view, data binding and edit button, and it records each argument the base passes to OnEdit,
 * so tests can see which row an edit targets. Find walks the control tree so tests can reach
 * controls by type or name. A modal dialog is answered by a timer that polls
 * Application.OpenForms, and that timer must be started before the click that opens the dialog,
 * because the dialog blocks that click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Base.Database;
using PELVIVEL.Base.Forms;
using Xunit;

namespace Getreideaufkauf.Tests
{
	/// <summary>A list window over a plain table, recording what the base hands to OnEdit.</summary>
	class ListForm : frmBaseXGrid
	{
		/// <summary>
		/// Each OnEdit call is appended here in call order, and tests clear the list between
		/// scenarios so their assertions see only the latest edits.
		/// </summary>
		public readonly List<XGridRowCancelEventArgs> Edited = new List<XGridRowCancelEventArgs>();
		public GridView View { get { return gridViewList; } }
		public void Bind(DataTable t) { gridData.DataSource = t; }
		public void ClickEdit() { btnEdit.PerformClick(); }
		public bool CanEdit { get { return btnEdit.Enabled; } }
		/// <summary>
		/// Records the event instead of opening an edit window, so the test sees exactly the row
		/// data and handle that the base chose.
		/// </summary>
		protected override void OnEdit(XGridRowCancelEventArgs e) { Edited.Add(e); }
	}

	public class DevExpressBaseTests
	{
		/// <summary>
		/// Depth-first, pre-order search. A matching parent is returned before its children, and
		/// the first match in Controls order wins. It returns null when nothing matches.
		/// </summary>
		static Control Find(Control root, Func<Control, bool> match)
		{
			foreach (Control c in root.Controls)
			{
				if (match(c)) return c;
				Control r = Find(c, match);
				if (r != null) return r;
			}
			return null;
		}

		[Fact]
		public void ShowOnce_ShowsOneChildPerText_AndActivatesTheOpenOne()
		{
			// ShowOnce needs a shown MDI parent, and the two children with different Text values
			// must both stay open.
			Form mdi = new Form { IsMdiContainer = true };
			mdi.Show();
			Form first = new frmBase { Text = "Kunden" };
			Assert.Same(first, frmBase.ShowOnce(mdi, first, "Text"));
			frmBase.ShowOnce(mdi, new frmBase { Text = "Artikel" }, "Text");
			// DoEvents processes the pending MDI child creation and activation messages before the
			// children are counted.
			Application.DoEvents();

			Form again = new frmBase { Text = "Kunden" };
			// A second form whose Text is already open is not shown. ShowOnce returns and
			// activates the open one instead, so the count stays at two and the new form stays
			// hidden.
			Assert.Same(first, frmBase.ShowOnce(mdi, again, "Text"));
			Application.DoEvents();
			Assert.Equal(2, mdi.MdiChildren.Length);
			Assert.False(again.Visible);
			Assert.Same(first, mdi.ActiveMdiChild);
			mdi.Close();
		}

		[Fact]
		public void InitLookUpEditNullable_ListsTheTable_AndGivesTheChosenKey()
		{
			DataTable t = new DataTable();
			t.Columns.Add("ID", typeof(decimal));
			t.Columns.Add("NAME", typeof(string));
			t.Rows.Add(1m, "Weizen");
			t.Rows.Add(2m, "Gerste");
			LookUpEdit edit = new LookUpEdit();
			frmBase.InitLookUpEditNullable(edit, t);

			// InitLookUpEditNullable inserts an extra row at index 0 whose key is DBNull, so the
			// two rows become three.
			Assert.Equal(3, t.Rows.Count);
			Assert.Equal(DBNull.Value, t.Rows[0][0]);
			// Setting the int key 2 finds the decimal key 2m. The edit value read back is the
			// table's decimal, and the text shows the matching name.
			edit.EditValue = 2;
			Assert.Equal(2m, edit.EditValue);
			Assert.Equal("Gerste", edit.Text);
			edit.EditValue = DBNull.Value;
			Assert.Equal("<keine Auswahl>", edit.Text);
		}

		[Fact]
		public void BaseXGrid_FocusSortSumAndEditGetTheRightRows()
		{
			DataTable t = new DataTable();
			t.Columns.Add("NR", typeof(int));
			t.Columns.Add("MENGE", typeof(decimal));
			t.Rows.Add(1, 12.5m);
			t.Rows.Add(2, 40m);
			t.Rows.Add(3, 7.25m);
			ListForm f = new ListForm();
			f.Show();
			f.Bind(t);
			GridView v = f.View;

			v.Columns["MENGE"].SortOrder = ColumnSortOrder.Descending;
			// Sorting MENGE descending gives 40 (NR 2), 12.5 (NR 1) and 7.25 (NR 3). Row handles
			// follow the view's sorted order, not the table's.
			Assert.Equal(new[] { 2, 1, 3 }, Enumerable.Range(0, v.DataRowCount).Select(h => (int)v.GetDataRow(h)["NR"]));
			v.FocusedRowHandle = 2;
			// Handle 2 is the last visible row, 7.25, which is table row 2, so a handle maps back
			// to its original DataRow.
			Assert.Same(t.Rows[2], v.GetDataRow(v.FocusedRowHandle));

			v.Columns["MENGE"].SummaryItem.SummaryType = SummaryItemType.Sum;
			v.OptionsView.ShowFooter = true;
			t.Rows.Add(4, 0.25m);
			// The footer sum also counts the row added afterwards: 12.5 + 40 + 7.25 + 0.25 = 60.
			Assert.Equal(60m, v.Columns["MENGE"].SummaryItem.SummaryValue);

			// Edit needs exactly one selected row (UpdateCmdUI follows the selection) and hands it over.
			v.SelectRow(0);
			// Row 0 and the focused row 2 make two selected rows, so clicking Edit does nothing.
			f.ClickEdit();
			Assert.Empty(f.Edited);
			v.UnselectRow(2);
			f.ClickEdit();
			// After the descending sort, handle 0 holds NR 2.
			Assert.Equal(new[] { 2 }, f.Edited.Select(e => (int)e.RowData["NR"]));
			Assert.Equal(new[] { 0 }, f.Edited.Select(e => e.RowHandle));

			// A double click edits the row under the mouse.
			f.Edited.Clear();
			// The grid view is backed by a DataGridView in the control tree. The double click is
			// raised on it through the protected OnDoubleClick, with the cursor placed inside
			// display row 1 so the hit test finds that row.
			DataGridView grid = (DataGridView)Find(f, c => c is DataGridView);
			Rectangle cell = grid.GetCellDisplayRectangle(0, 1, false);
			Cursor.Position = grid.PointToScreen(new Point(cell.X + 3, cell.Y + 3));
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
			// Display row 1 is NR 1 (12.5). It becomes focused and is the row handed to OnEdit.
			Assert.Equal(1, v.FocusedRowHandle);
			Assert.Equal(new[] { 1 }, f.Edited.Select(e => (int)e.RowData["NR"]));

			// A removed row: the next one is focused and selected, and the buttons follow.
			f.Edited.Clear();
			// Deleting handle 1 removes NR 1, which leaves NR 3 (7.25) at handle 1, and a plain
			// Edit click now gets NR 3.
			v.DeleteRow(v.FocusedRowHandle);
			f.ClickEdit();
			Assert.Equal(new[] { 3 }, f.Edited.Select(e => (int)e.RowData["NR"]));
			while (v.DataRowCount > 0) v.DeleteRow(0);
			// With no rows left nothing can be selected, so the edit button is disabled.
			Assert.False(f.CanEdit);
			f.Close();
		}

		[Fact]
		public void SqlGrid_RunsTheTypedScript_AndShowsTheLastResult()
		{
			frmSQLGrid f = new frmSQLGrid(SqlLayerTests.NewCeQuery());
			f.Show();
			Timer fill = new Timer { Interval = 50 };
			// Polls until the SQL edit dialog opened by btnNew appears, then types the script and
			// confirms it.
			fill.Tick += delegate
			{
				frmSQLEdit edit = Application.OpenForms.OfType<frmSQLEdit>().FirstOrDefault();
				if (edit == null) return;
				fill.Stop();
				// The script mixes semicolons, a comment line and a go line. The test expects
				// every statement to run and the grid to show only the last SELECT.
				edit.SQL = "CREATE TABLE T_SQLGRID (ID int, NAME nvarchar(20));\n-- zwei Zeilen\nINSERT INTO T_SQLGRID VALUES (1, 'Weizen');\n"
					+ "INSERT INTO T_SQLGRID VALUES (2, 'Gerste')\ngo\nSELECT NAME, ID FROM T_SQLGRID ORDER BY ID DESC";
				((Button)Find(edit, c => c.Name == "btnOK")).PerformClick();
			};
			fill.Start();
			((Button)Find(f, c => c.Name == "btnNew")).PerformClick();

			// gridViewList is declared private on frmBaseXGrid, so the field is read through that
			// type rather than through frmSQLGrid.
			GridView v = (GridView)typeof(frmBaseXGrid).GetField("gridViewList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
			// Columns follow the SELECT order, NAME before ID, and ORDER BY ID DESC puts ID 2
			// first.
			Assert.Equal(new[] { "NAME", "ID" }, v.Columns.Select(c => c.FieldName));
			Assert.Equal("Gerste", v.GetDataRow(0)["NAME"]);
			Assert.Equal(2, v.DataRowCount);
			Assert.Contains("OK (2 Zeilen)", Find(f, c => c.Name == "edtInfo").Text);
			f.Close();
		}
	}
}
