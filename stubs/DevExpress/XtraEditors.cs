// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraEditors
// (form, buttons, labels, panels and the value editors). Each editor is a real WinForms control that
// holds its value in EditValue.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, BottomCenter }

	public class XtraForm : Form { }

	public class SimpleButton : Button
	{
		SuperToolTip superTip;
		string toolTip;
		ImageLocation imageLocation;

		public SimpleButton()
		{
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Appearance.Changed += delegate { if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment(); };
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// Every style other than Default is drawn flat in this stub, NoBorder and Style3D
		/// included, while DevExpress draws each style its own way.
		/// </summary>
		public BorderStyles ButtonStyle { get { return FlatStyle == FlatStyle.Flat ? BorderStyles.Flat : BorderStyles.Default; } set { FlatStyle = value == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat; } }
		public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; SuperToolTip.Attach(this, superTip, toolTip); } }
		public string ToolTip { get { return toolTip; } set { toolTip = value; SuperToolTip.Attach(this, superTip, toolTip); } }
		public ImageLocation ImageLocation
		{
			get { return imageLocation; }
			set
			{
				imageLocation = value;
				TextImageRelation = value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
				ImageAlign = value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
			}
		}
	}

	public class LabelControl : Label
	{
		SuperToolTip superTip;
		LabelAutoSizeMode autoSizeMode;

		public LabelControl()
		{
			AutoSize = true;
			Appearance.Changed += delegate { ApplyAppearance(); };
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; SuperToolTip.Attach(this, superTip, null); } }
		public new BorderStyles BorderStyle { get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; } set { base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
		/// <summary>Default sizes to the text; None and Vertical keep the designed width (Vertical wraps the text).</summary>
		public LabelAutoSizeMode AutoSizeMode { get { return autoSizeMode; } set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }

		void ApplyAppearance()
		{
			if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
			if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
			if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
			if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
		}
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		BorderStyles borderStyle;
		public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class GroupControl : GroupBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>Base of the value editors (a panel holding the inner control): EditValue is the value, EditValueChanging may veto a change,
	/// EditValueChanged reports it. Keys typed into the inner control are raised on the editor first.</summary>
	public class BaseEdit : Panel
	{
		object editValue;
		RepositoryItem properties;
		SuperToolTip superTip;
		string toolTip;
		internal int updating;

		internal BaseEdit(RepositoryItem properties)
		{
			this.properties = properties;
			properties.PropertiesChanged += delegate { OnPropertiesChanged(); };
			Size = new Size(100, 20);
		}

		public RepositoryItem Properties { get { return properties; } }
		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public bool IsModified { get; set; }
		public bool EnterMoveNextControl { get; set; }
		public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; SuperToolTip.Attach(this, superTip, toolTip); } }
		public string ToolTip { get { return toolTip; } set { toolTip = value; SuperToolTip.Attach(this, superTip, toolTip); } }
		/// <summary>True while the user is in the editor.</summary>
		public bool IsEditorActive { get { return ContainsFocus; } }
		public new bool Focused { get { return ContainsFocus; } }

		public virtual object EditValue
		{
			get { return editValue; }
			set { ChangeEditValue(value, true); }
		}

		/// <summary>Takes a new value unless EditValueChanging cancels; returns whether it was taken. With show the inner
		/// control shows the value before EditValueChanged is raised (typed text already shows it).</summary>
		internal bool ChangeEditValue(object value, bool show = false)
		{
			if (SameValue(value, editValue))
			{
				if (show) UpdateDisplay();
				return true;
			}
			ChangingEventArgs e = new ChangingEventArgs(editValue, value);
			properties.RaiseEditValueChanging(this, e);
			if (!e.Cancel && EditValueChanging != null) EditValueChanging(this, e);
			if (e.Cancel)
			{
				UpdateDisplay();
				return false;
			}
			editValue = e.NewValue;
			if (show) UpdateDisplay();
			OnEditValueChanged();
			return true;
		}

		static bool SameValue(object a, object b)
		{
			if (a == null || b == null) return a == b;
			return a.GetType() == b.GetType() && a.Equals(b);
		}

		protected virtual void OnEditValueChanged()
		{
			if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
		}

		/// <summary>Shows EditValue in the inner control.</summary>
		internal virtual void UpdateDisplay() { }
		internal virtual void OnPropertiesChanged() { }

		/// <summary>Lets key and focus events of an inner control reach the editor's own subscribers.</summary>
		internal void HookInner(Control c)
		{
			c.KeyDown += delegate(object s, KeyEventArgs e)
			{
				OnKeyDown(e);
				if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && !WantsReturn)
				{
					// Forward the search starts at the editor's last inner control, else it would find its own text box.
					Form f = FindForm();
					Control start = this;
					if (f != null && !e.Shift)
						for (Control n = f.GetNextControl(this, true); n != null && Contains(n); n = f.GetNextControl(n, true)) start = n;
					if (f != null) f.SelectNextControl(start, !e.Shift, true, true, true);
					e.Handled = e.SuppressKeyPress = true;
				}
			};
			c.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
			c.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
			c.MouseClick += delegate(object s, MouseEventArgs e) { OnMouseClick(e); };
			c.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
		}

		internal virtual bool WantsReturn { get { return false; } }

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			foreach (Control c in Controls)
				if (c.CanSelect) { c.Focus(); break; }
		}
	}

	/// <summary>A text box; with a numeric or date mask its EditValue is a decimal or DateTime (null when empty).</summary>
	public class TextEdit : BaseEdit
	{
		internal readonly TextBox box = new TextBox();

		public TextEdit() : this(new RepositoryItemTextEdit()) { }

		internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
		{
			box.AutoSize = false;
			box.Dock = DockStyle.Fill;
			box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Controls.Add(box);
			HookInner(box);
			box.TextChanged += delegate { OnBoxTextChanged(); };
			box.KeyPress += delegate(object s, KeyPressEventArgs e)
			{
				if (!e.Handled && !Properties.Mask.AcceptsChar(e.KeyChar)) e.Handled = true;
			};
			box.Enter += delegate
			{
				SetBoxText(Properties.GetEditText(EditValue));
				// A date is typed anew as a whole: entering the field (also by a click) selects it, so typing replaces it.
				if (Properties.Mask.IsDate && IsHandleCreated) BeginInvoke((MethodInvoker)box.SelectAll);
			};
			box.Leave += delegate { UpdateDisplay(); };
			box.ContextMenuStrip = CreateTextMenu(box);
		}

		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

		public override string Text
		{
			get { return box.Text; }
			set { box.Text = value ?? ""; }
		}

		public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
		public int SelectionLength { get { return box.SelectionLength; } set { box.SelectionLength = value; } }

		/// <summary>Text typed by the user (or set through Text) becomes the EditValue when the mask accepts it.</summary>
		void OnBoxTextChanged()
		{
			OnTextChanged(EventArgs.Empty);
			if (updating > 0) return;
			object value;
			if (Properties.Mask.TryParse(box.Text, out value))
			{
				if (value == null && !Properties.Mask.IsNumeric && !Properties.Mask.IsDate) value = "";
				IsModified = true;
				ChangeEditValue(value);
			}
		}

		internal void SetBoxText(string text)
		{
			updating++;
			try { if (box.Text != text) box.Text = text; }
			finally { updating--; }
		}

		internal override void UpdateDisplay()
		{
			object v = EditValue;
			// Plain text stays as typed; masked and formatted values are shown formatted.
			if (v is string && Properties.Mask.MaskType == MaskType.None) { SetBoxText((string)v); return; }
			SetBoxText(box.Focused ? Properties.GetEditText(v) : Properties.GetDisplayText(v));
		}

		/// <summary>
		/// The box ignores Appearance, BorderStyle and AllowNullInput from the properties. A
		/// MaxLength of 0 caps the text at 32767 characters, where DevExpress takes 0 as no limit.
		/// </summary>
		internal override void OnPropertiesChanged()
		{
			box.ReadOnly = Properties.ReadOnly;
			box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
			box.PasswordChar = Properties.PasswordChar;
			if (Properties.Mask.IsNumeric) box.TextAlign = HorizontalAlignment.Right;
		}

		static ContextMenuStrip CreateTextMenu(TextBox box)
		{
			ContextMenuStrip m = new ContextMenuStrip();
			m.Opening += delegate
			{
				m.Items.Clear();
				Localizer l = Localizer.Active;
				m.Items.Add(l.GetLocalizedString(StringId.TextEditMenuUndo), null, delegate { box.Undo(); }).Enabled = box.CanUndo && !box.ReadOnly;
				m.Items.Add(new ToolStripSeparator());
				m.Items.Add(l.GetLocalizedString(StringId.TextEditMenuCut), null, delegate { box.Cut(); }).Enabled = box.SelectionLength > 0 && !box.ReadOnly;
				m.Items.Add(l.GetLocalizedString(StringId.TextEditMenuCopy), null, delegate { box.Copy(); }).Enabled = box.SelectionLength > 0;
				m.Items.Add(l.GetLocalizedString(StringId.TextEditMenuPaste), null, delegate { box.Paste(); }).Enabled = !box.ReadOnly;
				m.Items.Add(l.GetLocalizedString(StringId.TextEditMenuDelete), null, delegate { box.SelectedText = ""; }).Enabled = box.SelectionLength > 0 && !box.ReadOnly;
				m.Items.Add(new ToolStripSeparator());
				m.Items.Add(l.GetLocalizedString(StringId.TextEditMenuSelectAll), null, delegate { box.SelectAll(); });
			};
			return m;
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit() : base(new RepositoryItemMemoEdit())
		{
			box.Multiline = true;
			box.ScrollBars = ScrollBars.Vertical;
			box.AcceptsReturn = true;
			Size = new Size(100, 96);
		}

		public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
		public string[] Lines { get { return box.Lines; } set { box.Lines = value; } }
		internal override bool WantsReturn { get { return Properties.AcceptsReturn; } }

		internal override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			box.AcceptsReturn = Properties.AcceptsReturn;
		}
	}

	/// <summary>A spin box for decimals: the arrows and the Up/Down keys step by Increment within MinValue..MaxValue
	/// (no bounds when both are 0).</summary>
	public class SpinEdit : TextEdit
	{
		public SpinEdit() : base(new RepositoryItemSpinEdit())
		{
			Panel arrows = new Panel();
			arrows.Dock = DockStyle.Right;
			arrows.Width = 16;
			Button up = new Button(), down = new Button();
			up.Text = "▲"; down.Text = "▼";
			foreach (Button b in new Button[] { down, up })
			{
				b.Dock = DockStyle.Top;
				b.Height = 10;
				b.TabStop = false;
				b.FlatStyle = FlatStyle.Flat;
				b.Font = new Font(FontFamily.GenericSansSerif, 5f);
				arrows.Controls.Add(b);
			}
			up.Click += delegate { Step(1); };
			down.Click += delegate { Step(-1); };
			Controls.Add(arrows);
			box.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Step(e.KeyCode == Keys.Up ? 1 : -1); e.Handled = true; }
			};
		}

		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

		public decimal Value
		{
			get { return EditValue == null || EditValue == DBNull.Value ? 0m : Convert.ToDecimal(EditValue); }
			set { EditValue = value; }
		}

		void Step(int direction)
		{
			if (Properties.ReadOnly) return;
			decimal v = Value + direction * Properties.Increment;
			if (Properties.MinValue != 0 || Properties.MaxValue != 0)
				v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
			IsModified = true;
			EditValue = v;
		}

		protected override void OnLeave(EventArgs e)
		{
			if (EditValue != null && EditValue != DBNull.Value && (Properties.MinValue != 0 || Properties.MaxValue != 0))
				Value = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, Value));
			base.OnLeave(e);
		}
	}

	/// <summary>An editor with a drop-down arrow that opens a popup below it.</summary>
	public abstract class PopupBaseEdit : TextEdit
	{
		/// <summary>
		/// This stub builds the drop button itself and never reads Properties.Buttons, so buttons
		/// added there are not shown, while DevExpress draws the buttons of that collection.
		/// </summary>
		readonly Button dropButton = new Button();
		ToolStripDropDown popup;

		internal PopupBaseEdit(RepositoryItemButtonEdit properties) : base(properties)
		{
			dropButton.Text = "▼";
			dropButton.Dock = DockStyle.Right;
			dropButton.Width = 18;
			dropButton.TabStop = false;
			dropButton.FlatStyle = FlatStyle.Flat;
			dropButton.Font = new Font(FontFamily.GenericSansSerif, 6f);
			dropButton.Click += delegate { ShowPopup(); };
			Controls.Add(dropButton);
			box.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) { ShowPopup(); e.Handled = true; }
			};
			box.MouseClick += delegate { if (box.ReadOnly && !Properties.ReadOnly) ShowPopup(); };
		}

		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

		/// <summary>The control shown in the popup; it calls ClosePopup when a value was chosen.</summary>
		internal abstract Control CreatePopupContent();

		internal void ShowPopup()
		{
			if (Properties.ReadOnly || !Enabled) return;
			Control content = CreatePopupContent();
			ToolStripControlHost host = new ToolStripControlHost(content);
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.AutoSize = false;
			host.Size = content.Size;
			popup = new PopupDropDown();
			popup.Padding = Padding.Empty;
			popup.Items.Add(host);
			popup.Show(this, new Point(0, Height));
			content.Focus();
		}

		internal void ClosePopup()
		{
			if (popup != null) popup.Close();
			popup = null;
			box.Focus();
		}

		/// <summary>Mono gives the keys to a shown drop-down until it is dismissed by a click outside; closed by a choice it
		/// kept them, so the keys typed next were lost. Closing lets go of them as a clicked item does.</summary>
		class PopupDropDown : ToolStripDropDown
		{
			protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
			{
				base.OnClosed(e);
				if (Items.Count > 0) OnItemClicked(new ToolStripItemClickedEventArgs(Items[0]));
			}
		}

		internal override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			dropButton.Enabled = !Properties.ReadOnly;
		}
	}

	/// <summary>A date field: typed dates are read by the mask, the popup offers a calendar, "today" and "clear".</summary>
	public class DateEdit : PopupBaseEdit
	{
		public DateEdit() : base(new RepositoryItemDateEdit()) { }

		public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

		internal override Control CreatePopupContent()
		{
			Panel p = new Panel();
			MonthCalendar cal = new MonthCalendar();
			cal.MaxSelectionCount = 1;
			if (EditValue is DateTime) cal.SetDate((DateTime)EditValue);
			cal.Location = new Point(0, 0);
			cal.DateSelected += delegate(object s, DateRangeEventArgs e) { Choose(e.Start.Date.Add(TimeOf(EditValue))); };
			Button today = new Button(), clear = new Button();
			today.Text = Localizer.Active.GetLocalizedString(StringId.DateEditToday);
			clear.Text = Localizer.Active.GetLocalizedString(StringId.DateEditClear);
			today.Click += delegate { Choose(System.DateTime.Today); };
			clear.Click += delegate { Choose(null); };
			p.Controls.Add(cal);
			p.Size = new Size(Math.Max(cal.Width, 180), cal.Height + 28);
			today.SetBounds(2, cal.Height + 2, 86, 24);
			clear.SetBounds(92, cal.Height + 2, 86, 24);
			p.Controls.Add(today);
			p.Controls.Add(clear);
			return p;
		}

		static TimeSpan TimeOf(object v) { return v is DateTime ? ((DateTime)v).TimeOfDay : TimeSpan.Zero; }

		void Choose(object value)
		{
			IsModified = true;
			EditValue = value;
			ClosePopup();
		}
	}

	/// <summary>A list popup: the items are shown in a list box, Up/Down step through them.</summary>
	public abstract class ListPopupEdit : PopupBaseEdit
	{
		internal ListPopupEdit(RepositoryItemButtonEdit properties) : base(properties)
		{
			box.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (Properties.ReadOnly || e.Alt) return;
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					int i = Math.Max(-1, Math.Min(ItemCount - 1, ListIndex + (e.KeyCode == Keys.Down ? 1 : -1)));
					if (i >= 0) ChooseIndex(i);
					e.Handled = true;
				}
			};
		}

		internal abstract int ItemCount { get; }
		internal abstract string ItemText(int index);
		internal abstract int ListIndex { get; }
		internal abstract void ChooseIndex(int index);

		internal override Control CreatePopupContent()
		{
			ListBox list = new ListBox { Font = Font, IntegralHeight = false };
			for (int i = 0; i < ItemCount; i++) list.Items.Add(ItemText(i));
			list.SelectedIndex = ListIndex < ItemCount ? ListIndex : -1;
			list.Size = new Size(Math.Max(Width, 80), Math.Min(Math.Max(ItemCount, 1), 12) * list.ItemHeight + 6);
			EventHandler choose = delegate { if (list.SelectedIndex >= 0) { IsModified = true; ChooseIndex(list.SelectedIndex); } ClosePopup(); };
			list.Click += choose;
			list.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) choose(s, e); else if (e.KeyCode == Keys.Escape) ClosePopup(); };
			return list;
		}

		internal override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			box.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle == TextEditStyles.DisableTextEditor || ForcesList;
			box.BackColor = SystemColors.Window;
		}

		internal virtual bool ForcesList { get { return false; } }
	}

	/// <summary>A combo box over Properties.Items; EditValue is the chosen item (or the typed text).</summary>
	public class ComboBoxEdit : ListPopupEdit
	{
		int lastIndex = -1;

		public ComboBoxEdit() : base(new RepositoryItemComboBox())
		{
			Properties.Items.Changed += delegate { OnSelectionMaybeChanged(); };
		}

		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex
		{
			get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		}

		public object SelectedItem
		{
			// A typed value that is no list item is the selected item too (SelectedIndex is -1).
			get { return SelectedIndex >= 0 ? Properties.Items[SelectedIndex] : EditValue; }
			set { EditValue = value; }
		}

		internal override int ItemCount { get { return Properties.Items.Count; } }
		internal override string ItemText(int index) { return Convert.ToString(Properties.Items[index]); }
		internal override int ListIndex { get { return SelectedIndex; } }
		internal override void ChooseIndex(int index) { SelectedIndex = index; }

		public override object EditValue
		{
			get
			{
				// A typed text that names an item stands for that item.
				object v = base.EditValue;
				if (v is string)
					for (int i = 0; i < Properties.Items.Count; i++)
						if (!(Properties.Items[i] is string) && Convert.ToString(Properties.Items[i]) == (string)v) return Properties.Items[i];
				return v;
			}
			set { base.EditValue = value; }
		}

		internal override void UpdateDisplay() { SetBoxText(EditValue == null || EditValue == DBNull.Value ? "" : Convert.ToString(EditValue)); }

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			OnSelectionMaybeChanged();
		}

		void OnSelectionMaybeChanged()
		{
			int i = SelectedIndex;
			if (i == lastIndex) return;
			lastIndex = i;
			if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>Chooses a row of Properties.DataSource: shows its DisplayMember, gives its ValueMember as EditValue.</summary>
	public class LookUpEdit : ListPopupEdit
	{
		public LookUpEdit() : base(new RepositoryItemLookUpEdit()) { }

		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

		/// <summary>
		/// The text box of this stub's lookup is always read-only, so no text can be typed to
		/// search the list, unlike a DevExpress lookup, which searches the list as the user types.
		/// </summary>
		internal override bool ForcesList { get { return true; } }

		List<DataRow> Rows
		{
			get
			{
				List<DataRow> rows = new List<DataRow>();
				DataTable t = Properties.Table;
				if (t != null)
					foreach (DataRow r in t.Rows)
						if (r.RowState != DataRowState.Deleted) rows.Add(r);
				return rows;
			}
		}

		internal override int ItemCount { get { return Rows.Count; } }
		/// <summary>
		/// The popup is a plain list of display texts, and Columns and ShowHeader go unused,
		/// whereas DevExpress shows the visible columns with a header row.
		/// </summary>
		internal override string ItemText(int index) { return Properties.GetDisplayText(Rows[index][Properties.ValueMember]); }
		internal override int ListIndex { get { DataRow r = Properties.FindRow(EditValue); return r == null ? -1 : Rows.IndexOf(r); } }
		internal override void ChooseIndex(int index) { EditValue = Rows[index][Properties.ValueMember]; }

		/// <summary>The key of the chosen row, stored as the list gives it (DBNull for the "no choice" row).</summary>
		public override object EditValue
		{
			get { return base.EditValue; }
			set
			{
				DataRow r = Properties.FindRow(value);
				base.EditValue = r != null ? r[Properties.ValueMember] : value;
			}
		}

		internal override void UpdateDisplay() { SetBoxText(Properties.GetDisplayText(EditValue)); }

		internal override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			UpdateDisplay();
		}
	}

	public class CheckEdit : BaseEdit
	{
		readonly CheckBox check = new CheckBox();

		public CheckEdit() : base(new RepositoryItemCheckEdit())
		{
			check.Dock = DockStyle.Fill;
			Controls.Add(check);
			HookInner(check);
			base.EditValue = false;
			check.CheckStateChanged += delegate
			{
				if (updating > 0) return;
				IsModified = true;
				if (!ChangeEditValue(ValueOf(check.CheckState))) UpdateDisplay();
			};
		}

		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
		public event EventHandler CheckedChanged;

		public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }

		public CheckState CheckState
		{
			get
			{
				object v = EditValue;
				if (RepositoryItemLookUpEdit.SameValue(v, Properties.ValueChecked)) return CheckState.Checked;
				if (RepositoryItemLookUpEdit.SameValue(v, Properties.ValueUnchecked)) return CheckState.Unchecked;
				if (v is bool) return (bool)v ? CheckState.Checked : CheckState.Unchecked;
				return v == null || v == DBNull.Value || RepositoryItemLookUpEdit.SameValue(v, Properties.ValueGrayed) ? CheckState.Indeterminate : CheckState.Unchecked;
			}
			set { EditValue = ValueOf(value); }
		}

		object ValueOf(CheckState s)
		{
			return s == CheckState.Checked ? Properties.ValueChecked : s == CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed;
		}

		public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

		protected override void OnEditValueChanged()
		{
			UpdateDisplay();
			base.OnEditValueChanged();
			if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
		}

		internal override void UpdateDisplay()
		{
			updating++;
			try { check.CheckState = CheckState; }
			finally { updating--; }
		}

		internal override void OnPropertiesChanged()
		{
			check.Text = Properties.Caption;
			check.AutoCheck = !Properties.ReadOnly;
		}
	}

	/// <summary>Radio buttons for Properties.Items; EditValue is the chosen item's Value.</summary>
	public class RadioGroup : BaseEdit
	{
		readonly Panel panel = new Panel();
		readonly List<RadioButton> buttons = new List<RadioButton>();
		int lastIndex = -1;

		public RadioGroup() : base(new RepositoryItemRadioGroup())
		{
			panel.Dock = DockStyle.Fill;
			panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Controls.Add(panel);
			Properties.Items.Changed += delegate { BuildButtons(); };
			Properties.Appearance.Changed += delegate
			{
				if (Properties.Appearance.Options.UseBackColor) panel.BackColor = Properties.Appearance.BackColor;
				if (Properties.Appearance.Options.UseForeColor) panel.ForeColor = Properties.Appearance.ForeColor;
			};
		}

		public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < Properties.Items.Count; i++)
					if (RepositoryItemLookUpEdit.SameValue(Properties.Items[i].Value, EditValue)) return i;
				return -1;
			}
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
		}

		void BuildButtons()
		{
			panel.Controls.Clear();
			buttons.Clear();
			for (int i = 0; i < Properties.Items.Count; i++)
			{
				RadioButton b = new RadioButton();
				b.Text = Properties.Items[i].Description;
				b.AutoSize = true;
				b.AutoCheck = false;
				int index = i;
				b.Click += delegate { if (!Properties.ReadOnly) { IsModified = true; SelectedIndex = index; } };
				HookInner(b);
				buttons.Add(b);
				panel.Controls.Add(b);
			}
			LayoutButtons();
			UpdateDisplay();
		}

		/// <summary>Items stand one below the other when the height allows, else side by side with the space their texts
		/// leave shared out equally. Each is as wide as its text (in narrow equal columns "- nummer" wrapped to "-").</summary>
		void LayoutButtons()
		{
			int n = buttons.Count;
			if (n == 0) return;
			Size area = panel.ClientSize;
			bool vertical = area.Height >= n * 20;
			int sum = 0, x = 0;
			foreach (RadioButton b in buttons) sum += b.PreferredSize.Width;
			for (int i = 0; i < n; i++)
			{
				if (vertical) buttons[i].SetBounds(4, 2 + i * (area.Height - 4) / n, Math.Max(area.Width - 8, 10), 20);
				else buttons[i].SetBounds(x, Math.Max((area.Height - 20) / 2, 0), 0, 20);
				x += buttons[i].PreferredSize.Width + Math.Max(area.Width - sum, 0) / n;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutButtons();
		}

		internal override void UpdateDisplay()
		{
			int sel = SelectedIndex;
			for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == sel;
		}

		protected override void OnEditValueChanged()
		{
			UpdateDisplay();
			base.OnEditValueChanged();
			int i = SelectedIndex;
			if (i != lastIndex)
			{
				lastIndex = i;
				if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		internal override void OnPropertiesChanged()
		{
			panel.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}
	}

	/// <summary>A list of check boxes, filled from DataSource (DisplayMember shown, ValueMember as item value).</summary>
	public class CheckedListBoxControl : Control, ISupportInitialize
	{
		readonly CheckedListBox list = new CheckedListBox();
		readonly List<object> values = new List<object>();
		object dataSource;
		string displayMember = "", valueMember = "";

		public CheckedListBoxControl()
		{
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			Controls.Add(list);
			list.ItemCheck += delegate(object s, System.Windows.Forms.ItemCheckEventArgs e)
			{
				// Raised after the new state is in place, like the callers read it.
				BeginInvokeIfCreated(delegate { if (ItemCheck != null) ItemCheck(this, new Controls.ItemCheckEventArgs(e.Index, list.GetItemCheckState(e.Index))); });
			};
			list.MouseLeave += delegate { OnMouseLeave(EventArgs.Empty); };
		}

		void BeginInvokeIfCreated(MethodInvoker m) { if (IsHandleCreated) BeginInvoke(m); else m(); }

		public event Controls.ItemCheckEventHandler ItemCheck;
		public bool CheckOnClick { get { return list.CheckOnClick; } set { list.CheckOnClick = value; } }
		/// <summary>
		/// HotTrackItems is stored but not used, so items are not highlighted under the mouse as
		/// they are in DevExpress.
		/// </summary>
		public bool HotTrackItems { get; set; }
		public new bool Focused { get { return ContainsFocus; } }
		public CheckedListBox.CheckedIndexCollection CheckedIndices { get { return list.CheckedIndices; } }
		public CheckedListBox.CheckedItemCollection CheckedItems { get { return list.CheckedItems; } }
		public int ItemCount { get { return list.Items.Count; } }
		public int SelectedIndex { get { return list.SelectedIndex; } set { list.SelectedIndex = value; } }
		public object DataSource { get { return dataSource; } set { dataSource = value; Fill(); } }
		public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; Fill(); } }
		public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; Fill(); } }

		public string GetItemText(int index) { return Convert.ToString(list.Items[index]); }
		public object GetItemValue(int index) { return values[index]; }
		public void SetItemChecked(int index, bool value) { list.SetItemChecked(index, value); }

		void Fill()
		{
			list.Items.Clear();
			values.Clear();
			// Only a DataTable or a DataView fills the list in this stub, while DevExpress binds
			// other list sources too.
			DataTable t = dataSource as DataTable;
			if (t == null && dataSource is DataView) t = ((DataView)dataSource).Table;
			if (t == null) return;
			foreach (DataRow r in t.Rows)
			{
				if (r.RowState == DataRowState.Deleted) continue;
				object text = displayMember.Length > 0 && t.Columns.Contains(displayMember) ? r[displayMember] : r[0];
				values.Add(valueMember.Length > 0 && t.Columns.Contains(valueMember) ? r[valueMember] : (object)r);
				list.Items.Add(Convert.ToString(text));
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
