// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraEditors.Repository
// (the settings object behind each editor, reached as editor.Properties, and used as a grid cell editor).
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		bool readOnly;
		internal event EventHandler PropertiesChanged;

		public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
		public DefaultBoolean AllowNullInput { get; set; }
		/// <summary>
		/// Of the editors in this stub, only the radio group reads this Appearance, and only its
		/// back and fore colors, while DevExpress applies it to each editor.
		/// </summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public BorderStyles BorderStyle { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public event ChangingEventHandler EditValueChanging;

		public void BeginInit() { }
		public void EndInit() { OnPropertiesChanged(); }

		internal void RaiseEditValueChanging(object sender, ChangingEventArgs e)
		{
			if (EditValueChanging != null) EditValueChanging(sender, e);
		}

		protected internal void OnPropertiesChanged()
		{
			if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
		}

		/// <summary>Text shown for a value while the editor is not being edited.</summary>
		internal virtual string GetDisplayText(object value)
		{
			if (value == null || value == DBNull.Value) return "";
			if (DisplayFormat.FormatType != FormatType.None || DisplayFormat.Format != null)
				return DisplayFormat.GetDisplayText(value);
			return Convert.ToString(value);
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		int maxLength;
		char passwordChar;
		public MaskProperties Mask { get; } = new MaskProperties();
		public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
		public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }

		internal override string GetDisplayText(object value)
		{
			if (Mask.MaskType != MaskType.None && (Mask.UseMaskAsDisplayFormat || DisplayFormat.FormatType == FormatType.None))
				return Mask.Format(value);
			return base.GetDisplayText(value);
		}

		/// <summary>Text of a value while it is being edited.</summary>
		internal virtual string GetEditText(object value)
		{
			if (value == null || value == DBNull.Value) return "";
			if (Mask.MaskType != MaskType.None) return Mask.Format(value);
			if (EditFormat.FormatType != FormatType.None) return EditFormat.GetDisplayText(value);
			return Convert.ToString(value);
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public bool AcceptsReturn { get; set; } = true;
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		TextEditStyles textEditStyle;
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemSpinEdit() { Mask.MaskType = MaskType.Numeric; }
		public decimal Increment { get; set; } = 1m;
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
	}

	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

	public class RepositoryItemDateEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemDateEdit() { Mask.MaskType = MaskType.DateTime; Mask.EditMask = "d"; }
		public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		/// <summary>
		/// AutoComplete is stored but not acted on, so typing into this stub's combo box does not
		/// complete the text from Items as DevExpress does.
		/// </summary>
		public bool AutoComplete { get; set; } = true;
	}

	/// <summary>Settings of a lookup editor: its list (DataSource), the column giving the value and the one shown.</summary>
	public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
	{
		object dataSource;
		string valueMember = "", displayMember = "";
		public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
		public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; OnPropertiesChanged(); } }
		public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; OnPropertiesChanged(); } }
		public string NullText { get; set; } = Localizer.Active.GetLocalizedString(StringId.LookUpEditValueIsNull);
		public bool ShowHeader { get; set; } = true;
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

		/// <summary>
		/// Only a DataTable or a DataView gives rows, and any other DataSource leaves the list
		/// empty in this stub, while DevExpress also binds other list sources.
		/// </summary>
		internal DataTable Table
		{
			get
			{
				DataTable t = dataSource as DataTable;
				if (t == null && dataSource is DataView) t = ((DataView)dataSource).Table;
				return t;
			}
		}

		public void PopulateColumns()
		{
			Columns.Clear();
			if (Table != null)
				foreach (DataColumn c in Table.Columns)
					Columns.Add(new LookUpColumnInfo(c.ColumnName));
		}

		/// <summary>The display text of the list row whose value column equals value.</summary>
		internal override string GetDisplayText(object value)
		{
			DataRow r = FindRow(value);
			if (r == null) return value == null || value == DBNull.Value ? NullText : Convert.ToString(value);
			return Convert.ToString(r[DisplayMember.Length > 0 ? DisplayMember : ValueMember]);
		}

		/// <summary>While focused, too, the editor shows the row's text, not its key.</summary>
		internal override string GetEditText(object value) { return GetDisplayText(value); }

		internal DataRow FindRow(object value)
		{
			DataTable t = Table;
			if (t == null || ValueMember.Length == 0 || !t.Columns.Contains(ValueMember)) return null;
			foreach (DataRow r in t.Rows)
				if (r.RowState != DataRowState.Deleted && SameValue(r[ValueMember], value)) return r;
			return null;
		}

		/// <summary>Values are equal when both are empty, or equal as numbers or as strings (an int key matches a decimal one).</summary>
		internal static bool SameValue(object a, object b)
		{
			bool an = a == null || a == DBNull.Value, bn = b == null || b == DBNull.Value;
			if (an || bn) return an && bn;
			if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && !(a is DateTime) && !(b is DateTime))
			{
				try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); } catch (Exception) { }
			}
			return a.Equals(b) || Convert.ToString(a) == Convert.ToString(b);
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		string caption = "";
		public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
		public CheckStyles CheckStyle { get; set; }
		public Image PictureChecked { get; set; }
		public Image PictureGrayed { get; set; }
		public Image PictureUnchecked { get; set; }
		public object ValueChecked { get; set; } = true;
		public object ValueGrayed { get; set; }
		public object ValueUnchecked { get; set; } = false;
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
	}

	public class RepositoryItemCollection : System.Collections.Generic.List<RepositoryItem>
	{
		/// <summary>Creates and keeps an item of the named editor kind ("CheckEdit", "TextEdit", ...).</summary>
		public RepositoryItem Add(string editorName)
		{
			RepositoryItem item;
			switch (editorName)
			{
				case "CheckEdit": item = new RepositoryItemCheckEdit(); break;
				// Any other name gives a text editor in this stub, whereas DevExpress creates the
				// repository item of the named kind.
				default: item = new RepositoryItemTextEdit(); break;
			}
			Add(item);
			return item;
		}
	}
}
