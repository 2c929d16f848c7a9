// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraEditors.Controls
// (editor buttons, item collections, event arguments, styles and the localizer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D }
	public enum ButtonPredefines { Ellipsis, Combo, Delete }
	public enum TextEditStyles { Standard, DisableTextEditor }
	public enum CheckStyles { Standard, Default, Style16, UserDefined }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
	}

	public class EditorButtonCollection : List<EditorButton>
	{
		internal event EventHandler Changed;
		/// <summary>
		/// Only Add and AddRange raise Changed in this stub, so inserting, removing or clearing
		/// buttons reports nothing, while the DevExpress button collection reports every change.
		/// </summary>
		public new void Add(EditorButton b) { base.Add(b); if (Changed != null) Changed(this, EventArgs.Empty); }
		public void AddRange(EditorButton[] bs) { base.AddRange(bs); if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	/// <summary>Items of a combo box editor; the editor refills its list on Changed.</summary>
	public class ComboBoxItemCollection : CollectionBase
	{
		internal event EventHandler Changed;
		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public int Add(object item) { return List.Add(item); }
		public void AddRange(object[] items) { foreach (object o in items) List.Add(o); }
		public bool Contains(object item) { return List.Contains(item); }
		public int IndexOf(object item) { return List.IndexOf(item); }
		public void Remove(object item) { List.Remove(item); }
		protected override void OnClearComplete() { Fire(); }
		protected override void OnInsertComplete(int index, object value) { Fire(); }
		protected override void OnRemoveComplete(int index, object value) { Fire(); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { Fire(); }
		void Fire() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	public class RadioGroupItem
	{
		public RadioGroupItem() { }
		string description;
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public object Value { get; set; }
		/// <summary>A new text shows at once (the purchase statistic names its third item after the unit shown).</summary>
		public string Description { get { return description; } set { description = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
		internal event EventHandler Changed;
	}

	public class RadioGroupItemCollection : CollectionBase
	{
		internal event EventHandler Changed;
		public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
		public int Add(RadioGroupItem item) { return List.Add(item); }
		public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem i in items) List.Add(i); }
		protected override void OnClearComplete() { Fire(); }
		protected override void OnInsertComplete(int index, object value) { ((RadioGroupItem)value).Changed += delegate { Fire(); }; Fire(); }
		protected override void OnRemoveComplete(int index, object value) { Fire(); }
		void Fire() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	public class LookUpColumnInfo
	{
		public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public bool Visible { get; set; } = true;
	}
	public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }

	/// <summary>Raised before an editor takes a new value; Cancel keeps the old one.</summary>
	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
		public object OldValue { get; private set; }
		public object NewValue { get; set; }
	}
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	/// <summary>Raised by a grid view when a cell edit is about to be stored; Value may be replaced.</summary>
	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
		public object Value { get; set; }
	}
	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
		public int Index { get; private set; }
		public CheckState State { get; private set; }
	}
	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	public enum StringId
	{
		Cancel, CaptionError, DataEmpty, DateEditClear, DateEditToday, InvalidValueText, LookUpEditValueIsNull, OK,
		TextEditMenuCut, TextEditMenuCopy, TextEditMenuPaste, TextEditMenuDelete, TextEditMenuSelectAll, TextEditMenuUndo,
		PictureEditMenuCut, PictureEditMenuCopy, PictureEditMenuPaste, PictureEditMenuDelete, PictureEditMenuLoad, PictureEditMenuSave,
		XtraMessageBoxAbortButtonText, XtraMessageBoxCancelButtonText, XtraMessageBoxIgnoreButtonText, XtraMessageBoxNoButtonText,
		XtraMessageBoxOkButtonText, XtraMessageBoxRetryButtonText, XtraMessageBoxYesButtonText
	}

	/// <summary>The texts the editors show (menus, date popup buttons, error captions); Active may be replaced.</summary>
	public class Localizer
	{
		static Localizer active = new Localizer();
		public static Localizer Active { get { return active; } set { active = value ?? new Localizer(); } }

		public virtual string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.CaptionError: return "Error";
				case StringId.DataEmpty: return "No data";
				case StringId.DateEditClear: return "Clear";
				case StringId.DateEditToday: return "Today";
				case StringId.InvalidValueText: return "Invalid value";
				// In this stub the null text of a lookup is empty, while DevExpress shows
				// [EditValue is null].
				case StringId.LookUpEditValueIsNull: return "";
				case StringId.TextEditMenuSelectAll: return "Select All";
				// Any other id gets its own name with those parts removed, so
				// XtraMessageBoxOkButtonText gives Ok and TextEditMenuCopy gives Copy, whereas
				// DevExpress keeps a set text for each id.
				default:
					string s = id.ToString();
					foreach (string p in new string[] { "XtraMessageBox", "ButtonText", "TextEditMenu", "PictureEditMenu" })
						s = s.Replace(p, "");
					return s;
			}
		}
	}
}
