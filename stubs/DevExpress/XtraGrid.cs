// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraGrid
// (the grid control that shows its main view's rows, the level tree for detail views, group summaries,
// its print preview).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraGrid
{
	/// <summary>Shows MainView (a table of its rows); an expanded detail view is shown below it.</summary>
	public class GridControl : Control, ISupportInitialize
	{
		public const int InvalidRowHandle = int.MinValue;

		object dataSource;
		BaseView mainView;
		internal readonly Panel detailPanel = new Panel();
		internal readonly Label detailCaption = new Label();

		public GridControl()
		{
			Size = new Size(400, 200);
			detailPanel.Dock = DockStyle.Bottom;
			detailPanel.Height = 120;
			detailPanel.Visible = false;
			detailCaption.Dock = DockStyle.Top;
			detailCaption.Height = 18;
			detailPanel.Controls.Add(detailCaption);
			Controls.Add(detailPanel);
		}

		public event KeyEventHandler ProcessGridKey;
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
		public GridLevelTree LevelTree { get; } = new GridLevelTree();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public Control EmbeddedNavigator { get; } = new Control();

		/// <summary>
		/// Always true in this stub; the DevExpress grid reports true only when its printing
		/// library can be loaded.
		/// </summary>
		public bool IsPrintingAvailable { get { return true; } }

		/// <summary>A preview window of the print engine: per row of the view its visible columns as "Caption: text".</summary>
		public void ShowPrintPreview()
		{
			PrintingSystem ps = new PrintingSystem();
			// This stub lays out each row as caption and text lines, unlike the DevExpress
			// preview, which prints the grid as it is drawn.
			ps.Document = Document.Build(new List<ReportRow>(), ((GridView)MainView).PrintRows(), new List<ReportRow>(), new Margins(100, 100, 100, 100));
			PrintControl pc = new PrintControl { Dock = DockStyle.Fill, PrintingSystem = ps };
			ToolStrip bar = new ToolStrip();
			bar.Items.Add("<", null, delegate { pc.SelectPrevPage(); });
			bar.Items.Add(">", null, delegate { pc.SelectNextPage(); });
			bar.Items.Add("Drucken", null, delegate { using (PrintDialog d = new PrintDialog { Document = new PrintDocument(), UseEXDialog = true }) if (d.ShowDialog() == DialogResult.OK) ps.Print(d.Document); });
			Form f = new Form { Text = "Druckvorschau", Size = new Size(720, 900), StartPosition = FormStartPosition.CenterScreen };
			f.Controls.Add(pc);
			f.Controls.Add(bar);
			f.Show(FindForm());
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				if (mainView != null && mainView.Display.Parent == this) Controls.Remove(mainView.Display);
				mainView = value;
				if (mainView == null) return;
				mainView.GridControl = this;
				mainView.Display.Dock = DockStyle.Fill;
				Controls.Add(mainView.Display);
				mainView.Display.BringToFront();
				if (dataSource != null) mainView.SetDataSource(dataSource);
			}
		}

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				if (mainView != null) mainView.SetDataSource(value);
			}
		}

		internal void RaiseProcessGridKey(KeyEventArgs e)
		{
			if (ProcessGridKey != null) ProcessGridKey(this, e);
		}

		/// <summary>
		/// Empty in this stub, whereas DevExpress holds back layout and data updates between
		/// BeginInit and EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class GridLevelNode
	{
		public string RelationName { get; set; }
		public BaseView LevelTemplate { get; set; }
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
	}

	public class GridLevelNodeCollection : List<GridLevelNode> { }

	public class GridLevelTree
	{
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
	}

	public class GridSummaryItem
	{
		public string FieldName { get; set; } = "";
		public SummaryItemType SummaryType { get; set; }
		/// <summary>A composite format, e.g. "{0:n0} kg", or a plain .NET format like "n2".</summary>
		public string DisplayFormat { get; set; } = "";
		public object SummaryValue { get; internal set; }

		internal string GetDisplayText()
		{
			if (SummaryType == SummaryItemType.None || SummaryValue == null) return "";
			string f = string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat.Contains("{") ? DisplayFormat : "{0:" + DisplayFormat + "}";
			try { return string.Format(f, SummaryValue); }
			catch (FormatException) { return Convert.ToString(SummaryValue); }
		}
	}

	public class GridGroupSummaryItem : GridSummaryItem
	{
		/// <summary>The column under which the group's summary stands.</summary>
		public DevExpress.XtraGrid.Columns.GridColumn ShowInGroupColumnFooter { get; set; }
	}

	public class GridGroupSummaryItemCollection : List<GridGroupSummaryItem> { }
}
