// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraBars
// (a bar manager whose bars are tool strips on the form, and clickable bar items).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// Each bar item wraps a ToolStripMenuItem whose Click raises ItemClick, and a sub item nests
	/// other items' menu items in its drop-down. Each bar wraps a MenuStrip that BarManager adds to
	/// its Form, either when the bar joins Bars or when Form is set. The first strip shown becomes
	/// the form's MainMenuStrip. A DockStyle of None docks at the top.
	/// </summary>
	public enum BarDockStyle { None, Top, Bottom, Left, Right }
	[Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Top = 2, Bottom = 4, Left = 8, Right = 16, All = 31 }

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item) { Item = item; }
		public BarItem Item { get; private set; }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItem : Component
	{
		internal readonly ToolStripMenuItem strip = new ToolStripMenuItem();

		public BarItem() { strip.Click += delegate { PerformClick(); }; }

		public event ItemClickEventHandler ItemClick;
		public string Caption { get { return strip.Text; } set { strip.Text = value; } }
		public bool Enabled { get { return strip.Enabled; } set { strip.Enabled = value; } }

		/// <summary>Does what a click on the item does: raises ItemClick.</summary>
		public void PerformClick()
		{
			if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
		}
	}

	public class BarButtonItem : BarItem
	{
		public BarButtonItem() { }
		public BarButtonItem(BarManager manager, string caption) { Caption = caption; }
	}

	/// <summary>A menu of items, dropped down when clicked.</summary>
	public class BarSubItem : BarItem
	{
		public BarSubItem(BarManager manager, string caption) { Caption = caption; }
		public void AddItem(BarItem item) { strip.DropDownItems.Add(item.strip); }
	}

	public class OptionsBar
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool UseWholeRow { get; set; }
	}

	/// <summary>A row of items; shown as a menu strip on the manager's form, docked by DockStyle.</summary>
	public class Bar
	{
		internal readonly MenuStrip strip = new MenuStrip();
		BarDockStyle dockStyle = BarDockStyle.Top;

		public Bar() { strip.Dock = System.Windows.Forms.DockStyle.Top; }
		public Bar(BarManager manager, string barName) : this() { BarName = barName; manager.Bars.Add(this); }
		public string BarName { get; set; }
		public string Text { get { return strip.Text; } set { strip.Text = value; } }
		public BarCanDockStyle CanDockStyle { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public OptionsBar OptionsBar { get; } = new OptionsBar();
		public BarDockStyle DockStyle
		{
			get { return dockStyle; }
			set { dockStyle = value; strip.Dock = value == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : value == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : value == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top; }
		}

		public void AddItem(BarItem item) { strip.Items.Add(item.strip); }
	}

	/// <summary>Puts its bars onto Form.</summary>
	public class BarManager : Component
	{
		Form form;
		public BarManager() { Bars = new BarCollection(this); }
		public BarManager(IContainer container) : this() { container.Add(this); }
		public BarCollection Bars { get; private set; }
		public Bar MainMenu { get; set; }
		public Form Form
		{
			get { return form; }
			set { form = value; foreach (Bar b in Bars) Show(b); }
		}

		internal void Show(Bar b)
		{
			if (form == null) return;
			form.Controls.Add(b.strip);
			if (form.MainMenuStrip == null) form.MainMenuStrip = b.strip;
		}
	}

	public class BarCollection : System.Collections.ObjectModel.Collection<Bar>
	{
		readonly BarManager manager;
		internal BarCollection(BarManager manager) { this.manager = manager; }
		protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); manager.Show(item); }
	}
}
