/*
 * Base MDI/dialog form that tracks unsaved edits, marks them in the title bar and asks before
 * closing. It also offers static helpers that fill combo boxes and lookup editors from SQL queries
 * and that style grids and tooltips. When a control is added, the form walks its child tree and
 * attaches change, numeric-key and editor-setup handlers; the same walk detaches them on removal.
 * A change event sets Modified, which appends ModifiedFlag to Text. OnOk, OnSave and OnClosing
 * route through the virtual FinishEdit/Save/RejectChanges hooks. ShowOnce reuses an open MDI child
 * whose chosen properties equal those of a new form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Reflection;
using System.Resources;

namespace PELVIVEL.Base.Forms
{
	public class frmBase : DevExpress.XtraEditors.XtraForm
	{
    /// <summary>
    /// Resource lookup for the FRMBASE_* prompt texts used by SaveModified and RejectChanges, read
    /// from this class's own assembly.
    /// </summary>
    protected ResourceManager resStrings = new ResourceManager("MAP.Base.strings", typeof(frmBase).Assembly);

    /// <summary>
    /// Created once in the constructor and kept as protected fields, so subclasses can attach or
    /// detach the same delegates on controls they manage themselves.
    /// </summary>
    protected EventHandler ehNotifyChanges;
    protected KeyPressEventHandler ehNumericXEditKeyPress;
    protected KeyEventHandler ehNumericXEditKeyDown;

    /// <summary>
    /// Cursor that was current before the constructor switched to the wait cursor; stays null if
    /// the wait cursor was already showing, so OnClosed restores nothing then.
    /// </summary>
    private Cursor backupCursor;
    /// <summary>
    /// Suffix appended to Text while Modified is true; an empty value disables the title marker.
    /// </summary>
    private string modifiedFlag = "*";
    /// <summary>
    /// Suffix appended to Text while ReadOnly is true; the default empty value leaves the title
    /// unchanged.
    /// </summary>
    private string readOnlyFlag = "";
    protected bool readOnly;
    protected bool modified;
    /// <summary>
    /// Set only at the end of OnLoad; until then OnNotifyChanges ignores control changes.
    /// </summary>
    protected bool loaded;
    private bool notifyChanges = true;

    #region ShowOnce-stuff
    /// <summary>
    /// Single-property overload of the ShowOnce lookup below.
    /// </summary>
    public static Form ShowOnce(Form mdiParent, Form form, string propertyName, string messageBoxText, string messageBoxCaption, MessageBoxButtons messageBoxButtons)
    {
      return ShowOnce(mdiParent, form, new string[]{propertyName}, messageBoxText, messageBoxCaption, messageBoxButtons);
    }

    /// <summary>
    /// Looks for an open MDI child of the same type as form whose listed properties all equal those
    /// on form, activates and returns it instead of showing form. Otherwise form becomes a child of
    /// mdiParent, is shown and returned. A null or empty propertyNames never matches, so form is
    /// always shown then.
    /// </summary>
    public static Form ShowOnce(Form mdiParent, Form form, string[] propertyNames, string messageBoxText, string messageBoxCaption, MessageBoxButtons messageBoxButtons)
    {
      PropertyInfo propInfoOld, propInfoNew;
      bool sameState;
      DialogResult messageBoxResult;
      
      if (propertyNames != null)
      {
        foreach (string propertyName in propertyNames)
        {
          // Validate every name up front against the new form's type, so a typo fails immediately
          // rather than silently never matching.
          if (form.GetType().GetProperty(propertyName) == null)
            throw new ApplicationException("Eine Eigenschaft " + propertyName + " ist nicht in " + form.GetType().ToString() + " definiert.");
        }

        foreach (Form formOld in mdiParent.MdiChildren)
        {
          // Skips form itself in case it is already a child, and compares only windows of exactly
          // the same runtime type.
          if (formOld != form && formOld.GetType() == form.GetType())
          {
            sameState = false;
            foreach (string propertyName in propertyNames)
            {
              // Reset per property and stop at the first mismatch, so sameState ends true only if
              // every listed property compared equal.
              sameState = false;
              propInfoNew = form.GetType().GetProperty(propertyName);
              propInfoOld = formOld.GetType().GetProperty(propertyName);
              if (propInfoOld != null && propInfoNew != null)
              {
                // object.Equals handles null on either side and uses the values' own Equals, so
                // boxed numbers or strings compare by value.
                sameState = object.Equals(propInfoOld.GetValue(formOld, null), propInfoNew.GetValue(form, null));
              }
              if (!sameState)
              {
                break;
              }
            }
            if (sameState)
            {
              // An empty messageBoxText skips the prompt and goes straight to the existing window.
              if (messageBoxText.Length > 0)
              {
                messageBoxResult = MessageBox.Show(mdiParent, messageBoxText, messageBoxCaption, messageBoxButtons,
                  (messageBoxButtons == MessageBoxButtons.OK) ? MessageBoxIcon.Information : MessageBoxIcon.Question);
                // Cancel leaves the MdiChildren loop, so the code falls through and shows the new
                // form. Any other answer, for example OK or No, activates the existing one.
                if (messageBoxResult == DialogResult.Cancel || messageBoxResult == System.Windows.Forms.DialogResult.Cancel)
                {
                  break;
                }
              }
              // A minimized child would stay invisible after Activate, so it is restored to Normal
              // first.
              if (formOld.WindowState == FormWindowState.Minimized)
              {
                formOld.WindowState = FormWindowState.Normal;
              }
              formOld.Activate();
              return formOld;
            }
          }
        }
      }
      form.MdiParent = mdiParent;
      form.Show();
      return form;
    }

    /// <summary>
    /// Property-matching overload without a prompt.
    /// </summary>
    public static Form ShowOnce(Form mdiParent, Form form, string propertyName)
    {
      return ShowOnce(mdiParent, form, new string[]{propertyName});
    }

    public static Form ShowOnce(Form mdiParent, Form form, string[] propertyNames)
    {
      // An empty text suppresses the message box, so a match is activated silently.
      return ShowOnce(mdiParent, form, propertyNames, "", "", MessageBoxButtons.OK);
    }
    #endregion

    #region Konstruktor
    /// <summary>
    /// Shows the wait cursor for the time a derived form spends building itself; OnClosed puts the
    /// previous cursor back.
    /// </summary>
    public frmBase()
		{
			//
			// Required for Windows Form Designer support
			//
      if (Cursor.Current != Cursors.WaitCursor)
      {
        backupCursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;
      }
			// The handler delegates are assigned in the base constructor. That way they exist
			// before a derived class's InitializeComponent adds controls and OnControlAdded
			// subscribes them.
			InitializeComponent();
      ehNotifyChanges = new EventHandler(OnNotifyChanges);
      ehNumericXEditKeyPress = new KeyPressEventHandler(OnNumericXEditKeyPress);
      ehNumericXEditKeyDown = new KeyEventHandler(OnNumericXEditKeyDown);
		}
    #endregion

    #region Init SuperToolTips
    /// <summary>
    /// Sets a fixed German title and body text on an accept button's tooltip.
    /// </summary>
    protected void AddSuperTipAcceptButton(SimpleButton btn)
    {
      btn.SuperTip = CreateSuperTip("Änderungen übernehmen", "Übernimmt die Änderungen und schließt den Dialog.",  null);
    }

    protected void AddSuperTipCancelButton(SimpleButton btn)
    {
      btn.SuperTip = CreateSuperTip("Änderungen verwerfen", "Schließt den Dialog ohne die Änderungen zu übernehmen.",  null);
    }

    /// <summary>
    /// Builds a DevExpress tooltip that has only the parts given as non-empty strings. The title
    /// and footer are indented title items, and the text is a plain item between them. With all
    /// three empty the tooltip has no items.
    /// </summary>
    public static DevExpress.Utils.SuperToolTip CreateSuperTip(string titel, string text, string footer)
    {
      DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
      if (!string.IsNullOrEmpty(titel))
      {
        DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();
        titleItem.Text = titel;
        titleItem.LeftIndent = 6;
        superTip.Items.Add(titleItem);
      }
      if (!string.IsNullOrEmpty(text))
      {
        DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
        toolTipItem.Text = text;
        superTip.Items.Add(toolTipItem);
      }
      if (!string.IsNullOrEmpty(footer))
      {
        DevExpress.Utils.ToolTipTitleItem footerItem = new DevExpress.Utils.ToolTipTitleItem();
        footerItem.Text = footer;
        footerItem.LeftIndent = 6;
        superTip.Items.Add(footerItem);
      }
      return superTip;
    }
    #endregion

    #region Init Controls / Selectlisten
    /// <summary>
    /// Recursively applies InitTextEdit to every TextEdit in the subtree, including controls nested
    /// inside a TextEdit's own Controls.
    /// </summary>
    protected virtual void InitControlProperties(Control ctrl)
    {
      if (ctrl is TextEdit)
        InitTextEdit((TextEdit)ctrl);

      if (ctrl.Controls.Count > 0)
      {
        foreach (Control sctrl in ctrl.Controls)
        {
          InitControlProperties(sctrl);
        }
      }
    }

    /// <summary>
    /// Attaches the numeric key handlers to each TextEdit with a Numeric mask and enables null
    /// input on it, because the handlers clear the value to DBNull. A matching editor's own
    /// children are not searched; other controls are walked recursively.
    /// </summary>
    protected virtual void AddNumericXEditHandler(Control ctrl)
    {
      TextEdit e = ctrl as TextEdit;
      if (e != null && e.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
      {
        e.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        ctrl.KeyDown += ehNumericXEditKeyDown;
        ctrl.KeyPress += ehNumericXEditKeyPress;
      }
      else
      {
        if (ctrl.Controls.Count > 0)
        {
          foreach (Control sctrl in ctrl.Controls)
            AddNumericXEditHandler(sctrl);
        }
      }
    }

    /// <summary>
    /// Mirror of AddNumericXEditHandler, walking the same subtree and detaching the same delegates.
    /// </summary>
    protected virtual void RemoveNumericXEditHandler(Control ctrl)
    {
      TextEdit e = ctrl as TextEdit;
      if (e != null && e.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
      {
        ctrl.KeyDown -= ehNumericXEditKeyDown;
        ctrl.KeyPress -= ehNumericXEditKeyPress;
      }
      else
      {
        if (ctrl.Controls.Count > 0)
        {
          foreach (Control sctrl in ctrl.Controls)
            RemoveNumericXEditHandler(sctrl);
        }
      }
    }

    /// <summary>
    /// Backspace in a numeric editor that would leave at most a bare sign or nothing sets the value
    /// to DBNull instead of letting the mask keep a digit.
    /// </summary>
    private void OnNumericXEditKeyPress(Object sender, KeyPressEventArgs e)
    {
      TextEdit numericEdit = sender as TextEdit;
      if (numericEdit != null && numericEdit.Enabled && !numericEdit.Properties.ReadOnly && 
        (e.KeyChar == '\b' && numericEdit.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric))
      {
        // && binds tighter than ||, giving four cases: a single character with the caret after it;
        // the whole text selected; caret after a lone leading digit; caret after the digit of a
        // negative one. Example: Text "5.00", EditValue 5, caret 1 gives 5 - 5 = 0, so it clears.
        // Text "-7", EditValue -7, caret 2 gives -7 + 7 = 0, which also clears. Text "50", caret 1
        // gives 50 - 5 = 45, so the key is handled normally.
        if (numericEdit.Text.Length == 1 && numericEdit.SelectionStart == 1 || 
          numericEdit.SelectionLength == numericEdit.Text.Length ||
          (numericEdit.SelectionStart == 1 && numericEdit.Text.Substring(0,1) != "-" && 
            Convert.ToDecimal(numericEdit.EditValue) - Convert.ToDecimal(numericEdit.Text.Substring(0,1)) == 0 ||
           numericEdit.SelectionStart == 2 && numericEdit.Text.Substring(0,1) == "-" && 
            Convert.ToDecimal(numericEdit.EditValue) + Convert.ToDecimal(numericEdit.Text.Substring(1,1)) == 0))
        {
          ((BaseEdit)numericEdit).EditValue = DBNull.Value;
          // Marking the key handled stops the mask from also processing the backspace after the
          // value was cleared.
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Delete-key counterpart of the backspace handler. Ctrl+Delete is excluded.
    /// </summary>
    private void OnNumericXEditKeyDown(Object sender, KeyEventArgs e)
    {
      TextEdit numericEdit = sender as TextEdit;
      if (numericEdit != null && numericEdit.Enabled && !numericEdit.Properties.ReadOnly &&
        (e.KeyCode == Keys.Delete && !e.Control && numericEdit.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric))
      {
        // Same four cases as for backspace, shifted one position left, because Delete removes the
        // character to the right of the caret. Example: Text "-3", EditValue -3, caret 1: -3 + 3 =
        // 0, so it clears. The Text.Length checks keep Substring within range.
        if (numericEdit.Text.Length == 1 && numericEdit.SelectionStart == 0 ||
          numericEdit.SelectionLength == numericEdit.Text.Length ||
          (numericEdit.SelectionStart == 0 && numericEdit.Text.Length > 0 && numericEdit.Text.Substring(0,1) != "-" && 
            Convert.ToDecimal(numericEdit.EditValue) - Convert.ToDecimal(numericEdit.Text.Substring(0,1)) == 0 || 
           numericEdit.SelectionStart == 1 && numericEdit.Text.Length > 1 && numericEdit.Text.Substring(0,1) == "-" && 
           Convert.ToDecimal(numericEdit.EditValue) + Convert.ToDecimal(numericEdit.Text.Substring(1,1)) == 0))
        {
          ((BaseEdit)numericEdit).EditValue = DBNull.Value;
          e.Handled = true;
        }
      }
    }
    #endregion

    #region Event-Handler
    /// <summary>
    /// Restores the cursor saved by the constructor once, then clears the field so a second call
    /// does nothing.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      if (backupCursor != null)
      {
        Cursor.Current = backupCursor;
        backupCursor = null;
      }
      base.OnClosed(e);
    }

    /// <summary>
    /// Asks the user only when another handler has not already cancelled and there are unsaved
    /// changes. Answering No to the discard prompt keeps the form open.
    /// </summary>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      if (!e.Cancel && Modified)
      {
        e.Cancel = !RejectChanges();
      }
      base.OnClosing (e);
    }

    /// <summary>
    /// Short-circuit order matters: Save runs only if FinishEdit succeeds, and Modified is cleared
    /// only if both return true.
    /// </summary>
    protected virtual void OnSave()
    {
      if (Modified && FinishEdit() && Save())
      {
        Modified = false;
      }
    }

    /// <summary>
    /// A failed save leaves Modified true, so DialogResult is not set and the dialog stays open.
    /// After a successful save OnClosing finds nothing modified and does not prompt.
    /// </summary>
    protected virtual void OnOk()
    {
      OnSave();
      if (!Modified)
      {
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Setting DialogResult closes a modal form, which still passes through OnClosing and its
    /// discard prompt if changes remain.
    /// </summary>
    protected virtual void OnCancel()
    {
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Hook for committing pending editor input before Save; returning false aborts saving.
    /// </summary>
    protected virtual bool FinishEdit()
    {
      return true;
    }

    /// <summary>
    /// Hook for persisting data; the base has nothing to store and reports success.
    /// </summary>
    protected virtual bool Save()
    {
      return true;
    }

    /// <summary>
    /// Returns true when the caller may continue. That is the case when nothing is modified, when
    /// the user answered Yes and the save succeeded, or when the user answered No. It returns false
    /// on Cancel or a failed save.
    /// </summary>
    protected virtual bool SaveModified()
    {
      if (!Modified)
      {
        return true;
      }
      // The form's title is passed to the resource text as the format argument.
      DialogResult res = MessageBox.Show(
        string.Format(resStrings.GetString("FRMBASE_SAVE_TEXT"), this.Text),
        resStrings.GetString("FRMBASE_SAVE_CAPTION"), 
        MessageBoxButtons.YesNoCancel, 
        MessageBoxIcon.Question);
      if (res == DialogResult.Yes)
      {
        if (FinishEdit() && Save())
        {
          Modified = false;
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return res == DialogResult.No;
      }
    }

    /// <summary>
    /// Returns true when there is nothing to lose or the user agrees to discard the changes.
    /// </summary>
    protected virtual bool RejectChanges()
    {
      if (!Modified)
      {
        return true;
      }
      DialogResult res = MessageBox.Show(
        string.Format(resStrings.GetString("FRMBASE_REJECT_TEXT"), this.Text),
        resStrings.GetString("FRMBASE_REJECT_CAPTION"),
        MessageBoxButtons.YesNo, 
        MessageBoxIcon.Question);
      return res == DialogResult.Yes;
    }
    #endregion

    #region Eigenschaften
    [Category("FormEdit-Darstellung")]
    [Description("Ruft die ReadOnly Eigenschaft ab, oder legt diese fest.")]
    [DefaultValue(false)]
    public virtual bool ReadOnly
    {
      get { return readOnly; }
      set 
      {
        // The title is only edited on a real state change and only when a flag is configured.
        if (readOnly != value && ReadOnlyFlag.Length > 0)
        {
          if (value)
          {
            this.Text += ReadOnlyFlag;
          }
          else
          {
            // Everything from the last occurrence of the flag to the end is removed. Example: flag
            // " [RO]", Text "Orders [RO]*" becomes "Orders", dropping a modified flag appended
            // after it as well.
            int pos = this.Text.LastIndexOf(ReadOnlyFlag);
            if (pos >= 0)
            {
              this.Text = this.Text.Remove(pos, this.Text.Length - pos);
            }
          }
        }
        // The field is updated even when the title was not touched.
        readOnly = value;
      }
    }

    [DefaultValue("*")]
    [Description("Ruft das Modifiedkennzeichen welches in der Titelzeile angezeigt wird ab oder legt dieses fest.")]
    [Category("FormEdit-Darstellung")]
    public virtual string ModifiedFlag
    {
      get { return modifiedFlag;  }
      set { modifiedFlag = value; }
    }

    [Description("Ruft das ReadOnly-Kennzeichen, welches in der Titelzeile angezeigt wird ab oder legt dieses fest.")]
    [Category("FormEdit-Darstellung")]
    [DefaultValue("")]
    public virtual string ReadOnlyFlag
    {
      get { return readOnlyFlag;  }
      set { readOnlyFlag = value; }
    }

    [Category("FormEdit-Verhalten")]
    [Description("Ruft das Modifiedkennzeichen ab oder legt dieses fest.")]
    [DefaultValue(false)]
    public virtual bool Modified
    {
      get { return modified; }
      set 
      {
        // In the designer, Text must not be altered, because the designer would serialize the flag
        // into it.
        if (!DesignMode && value != modified)
        {
          string txt = this.Text;
          if (ModifiedFlag.Length > 0)
          {
            // Strip any existing trailing flag first, so repeated toggling never stacks markers.
            // Example: "Orders*" becomes "Orders", then "*" is re-added only if value is true.
            if (txt.EndsWith(ModifiedFlag))
            {
              txt = txt.Remove(txt.Length - ModifiedFlag.Length, ModifiedFlag.Length);
            }
          }
          modified = value;
          if (modified)
          {
            txt += ModifiedFlag;
          }
          Text = txt;
        }
      }
    }

    /// <summary>
    /// Only direct children of the form raise this, so each helper walks the new control's subtree
    /// itself. The numeric handlers and editor settings are applied once, here.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
      AddNotifyChanges(e.Control);
      AddMultilineTextBoxHandler(e.Control);
      AddNumericXEditHandler(e.Control);
      InitControlProperties(e.Control);
    }

    /// <summary>
    /// Handlers are detached before the base removal runs, using the same tree walks as on
    /// addition.
    /// </summary>
    protected override void OnControlRemoved(ControlEventArgs e)
    {
      RemoveNotifyChanges(e.Control);
      RemoveMultilineTextBoxHandler(e.Control);
      RemoveNumericXEditHandler(e.Control);
      base.OnControlRemoved(e);
    }

    private void AddMultilineTextBoxHandler(Control ctrl)
    {
      if (ctrl.Controls.Count > 0)
      {
        foreach (Control sctrl in ctrl.Controls)
          AddMultilineTextBoxHandler(sctrl);
      }
    }

    private void RemoveMultilineTextBoxHandler(Control ctrl)
    {
      if (ctrl.Controls.Count > 0)
      {
        foreach (Control sctrl in ctrl.Controls)
          RemoveMultilineTextBoxHandler(sctrl);
      }
    }

    /// <summary>
    /// True once OnLoad has finished; derived forms can use it to tell initial population from user
    /// edits.
    /// </summary>
    protected bool Loaded
    {
      get { return loaded; }
    }

    protected override void OnLoad(EventArgs e)
    {
      // Load handlers run inside base.OnLoad, before loaded is set, so values they fill in do not
      // mark the form modified.
      base.OnLoad (e);
      if (!DesignMode && FormBorderStyle == FormBorderStyle.FixedDialog)
      {
        // A fixed dialog gets no minimize or maximize buttons.
        MinimizeBox = MaximizeBox = false;
      }
      loaded = true;
    }

    [DefaultValue(true)]
    [Category("FormEdit-Verhalten")]
    [Description("Ruft den Status ab, ob aktuelle Änderungen in Steuerelementen eine Änderung des Modified-Flags nach sich ziehen, oder legt diesen fest. (z.b. false bei internen Änderungen durch Ändern der Selektion der Listenauswahl)")]
    protected bool NotifyChanges
    {
      get { return notifyChanges; }
      set { notifyChanges = value; }
    }
    #endregion

    /// <summary>
    /// Subscribes ehNotifyChanges to the change event that fits each control type. Order matters:
    /// ComboBox is itself a ListControl, so the ListControl branch excludes it and the ComboBox
    /// branch hooks both its text and its index changes. A matched control's own children are not
    /// searched; unmatched containers are walked recursively.
    /// </summary>
    protected virtual void AddNotifyChanges(Control ctrl)
    {
      if (ctrl is TextBoxBase)
      {
        ((TextBoxBase)ctrl).TextChanged += ehNotifyChanges;
      }
      else if (ctrl is BaseEdit)
      {
        ((BaseEdit)ctrl).EditValueChanged += ehNotifyChanges;
      }
      else if (ctrl is CheckBox)
      {
        ((CheckBox)ctrl).CheckStateChanged += ehNotifyChanges;
      }
      else if (ctrl is RadioButton)
      {
        ((RadioButton)ctrl).CheckedChanged += ehNotifyChanges;
      }
      else if (ctrl is ListControl && !(ctrl is ComboBox))
      {
        ((ListControl)ctrl).SelectedValueChanged += ehNotifyChanges;
      }
      else if (ctrl is ComboBox)
      {
        ((ComboBox)ctrl).TextChanged += ehNotifyChanges;
        ((ComboBox)ctrl).SelectedIndexChanged += ehNotifyChanges;
      }
      else if (ctrl is ListBox)
      {
        ((ListBox)ctrl).SelectedIndexChanged += ehNotifyChanges;
      }
      else if (ctrl is DateTimePicker)
      {
        ((DateTimePicker)ctrl).ValueChanged += ehNotifyChanges;
      }
      else if (ctrl is NumericUpDown)
      {
        ((NumericUpDown)ctrl).ValueChanged += ehNotifyChanges;
      }
      else if (ctrl is TrackBar)
      {
        ((TrackBar)ctrl).ValueChanged += ehNotifyChanges;
      }
      else if (ctrl is UserControl)
      {
        // A UserControl that exposes a public ValueChanged event is treated as one value source;
        // otherwise its child controls are hooked individually.
        EventInfo e = ctrl.GetType().GetEvent("ValueChanged");
        if (e != null)
        {
          e.AddEventHandler(ctrl, ehNotifyChanges);
        }
        else
        {
          foreach (Control sctrl in ctrl.Controls)
            AddNotifyChanges(sctrl);
        }
      }
      else if (ctrl.Controls.Count > 0)
      {
        foreach (Control sctrl in ctrl.Controls)
          AddNotifyChanges(sctrl);
      }
    }

    /// <summary>
    /// Detaches exactly what AddNotifyChanges attached, following the same branch order and
    /// recursion. Removing a delegate that was never added has no effect.
    /// </summary>
    protected virtual void RemoveNotifyChanges(Control ctrl)
    {
      if (ctrl is TextBoxBase)
      {
        ((TextBoxBase)ctrl).TextChanged -= ehNotifyChanges;
      }
      else if (ctrl is BaseEdit)
      {
        ((BaseEdit)ctrl).EditValueChanged -= ehNotifyChanges;
      }
      else if (ctrl is CheckBox)
      {
        ((CheckBox)ctrl).CheckStateChanged -= ehNotifyChanges;
      }
      else if (ctrl is RadioButton)
      {
        ((RadioButton)ctrl).CheckedChanged -= ehNotifyChanges;
      }
      else if (ctrl is ListControl && !(ctrl is ComboBox))
      {
        ((ListControl)ctrl).SelectedValueChanged -= ehNotifyChanges;
      }
      else if (ctrl is ComboBox)
      {
        ((ComboBox)ctrl).TextChanged -= ehNotifyChanges;
        ((ComboBox)ctrl).SelectedIndexChanged -= ehNotifyChanges;
      }
      else if (ctrl is ListBox)
      {
        ((ListBox)ctrl).SelectedIndexChanged -= ehNotifyChanges;
      }
      else if (ctrl is DateTimePicker)
      {
        ((DateTimePicker)ctrl).ValueChanged -= ehNotifyChanges;
      }
      else if (ctrl is NumericUpDown)
      {
        ((NumericUpDown)ctrl).ValueChanged -= ehNotifyChanges;
      }
      else if (ctrl is TrackBar)
      {
        ((TrackBar)ctrl).ValueChanged -= ehNotifyChanges;
      }
      else if (ctrl is UserControl)
      {
        EventInfo e = ctrl.GetType().GetEvent("ValueChanged");
        if (e != null)
        {
          e.RemoveEventHandler(ctrl, ehNotifyChanges);
        }
        else
        {
          foreach (Control sctrl in ctrl.Controls)
            RemoveNotifyChanges(sctrl);
        }
      }
      else if (ctrl.Controls.Count > 0)
      {
        foreach (Control sctrl in ctrl.Controls)
          RemoveNotifyChanges(sctrl);
      }
    }

    /// <summary>
    /// Marks the form modified on any hooked change once loading is finished, unless notifications
    /// are switched off. Modified's setter updates the title only on the first change, because it
    /// ignores assignments of the current value.
    /// </summary>
    protected virtual void OnNotifyChanges(object sender, EventArgs e)
    {
      if (NotifyChanges && Loaded)
      {
        // Value changes in a read-only DevExpress editor do not count as user edits.
        if (sender is BaseEdit && ((BaseEdit)sender).Properties.ReadOnly)
        {
          return;
        }
        Modified = true;
      }
    }

    #region SelectList functions
    /// <summary>
    /// Runs selectStmt, if given, and returns the result table with extra rows taken pairwise from
    /// start (prepended) and end (appended). When there is no query result but extra rows are
    /// wanted, a two-column table is created: "0" as decimal and "1" as string. It returns null
    /// when there is no query result and no extras.
    /// </summary>
    protected static DataTable CreateSelectList(PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt, object[] start, object[] end)
    {
      DataTable liste = null;
      if (qry != null && selectStmt.Length > 0)
      {
        qry.ExecuteCommand(selectStmt, PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect, false, false);
        liste = qry.GetTable();
      }
      if (liste == null)
      {
        if (start != null || end != null)
        {
          liste = new DataTable();
          liste.Columns.Add("0", typeof(decimal));
          liste.Columns.Add("1", typeof(string));
        }
      }
      if (start != null)
      {
        // i + 1 < Length ignores a trailing unpaired element. Example: start of length 5 inserts
        // pairs from indices 0 and 2 at rows 0 and 1, keeping their order above the queried rows;
        // index 4 is dropped.
        for (int i = 0; i + 1 < start.Length; i += 2)
        {
          DataRow r = liste.NewRow();
          r.ItemArray = new object[2]{start.GetValue(i), start.GetValue(i + 1)};
          liste.Rows.InsertAt(r, Math.Abs(i / 2));
        }
      }
      if (end != null)
      {
        for (int i = 0; i + 1 < end.Length; i += 2)
        {
          DataRow r = liste.NewRow();
          r.ItemArray = new object[2]{end.GetValue(i), end.GetValue(i + 1)};
          liste.Rows.Add(r);
        }
      }
      return liste;
    }

    /// <summary>
    /// Fills a WinForms combo box from a query with no extra rows.
    /// </summary>
    protected virtual void InitComboBox(ComboBox comboBox, PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt)
    {
      InitComboBox(comboBox, qry, selectStmt, null, null); 
    }

    protected virtual void InitComboBox(ComboBox comboBox, PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt, object[] start, object[] end)
    {
      InitComboBox(comboBox, CreateSelectList(qry, selectStmt, start, end));
    }

    protected virtual void InitComboBox(ComboBox comboBox, DataTable dataTable)
    {
      // Clearing DataSource first drops the old binding, so setting a new table rebinds even when
      // it is the same instance.
      comboBox.DataSource = null;
      comboBox.DataSource = dataTable;
      if (dataTable != null)
      {
        // Column 0 is always the value and column 1 the display text, so the table needs at least
        // two columns.
        comboBox.ValueMember = dataTable.Columns[0].ColumnName;
        comboBox.DisplayMember = dataTable.Columns[1].ColumnName;
      }
    }

    public static void InitLookUpEdit(LookUpEdit lookUpEdit, PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt)
    {
      InitLookUpEdit(lookUpEdit, qry, selectStmt, null, null); 
    }

    public static void InitLookUpEdit(LookUpEdit lookUpEdit, PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt, object[] start, object[] end)
    {
      InitLookUpEdit(lookUpEdit, CreateSelectList(qry, selectStmt, start, end));
    }

    /// <summary>
    /// A null table leaves the editor unbound rather than keeping stale data.
    /// </summary>
    public static void InitLookUpEdit(LookUpEdit lookUpEdit, DataTable dataTable)
    {
      lookUpEdit.Properties.DataSource = null;
      if (dataTable != null)
      {
        lookUpEdit.Properties.DataSource = dataTable;
        lookUpEdit.Properties.ValueMember = dataTable.Columns[0].ColumnName;
        lookUpEdit.Properties.DisplayMember = dataTable.Columns[1].ColumnName;
      }
    }


    /// <summary>
    /// Uses "&lt;keine Auswahl&gt;" as the text for the empty choice.
    /// </summary>
    public static void InitLookUpEditNullable(LookUpEdit lookUpEdit, PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt)
    {
      InitLookUpEditNullable(lookUpEdit, qry, selectStmt, "<keine Auswahl>");
    }

    public static void InitLookUpEditNullable(LookUpEdit lookUpEdit, PELVIVEL.Tools.SQL.ISQLQuery qry, string selectStmt, string nullDisplayValue)
    {
      // The start pair puts a DBNull row at the top, so the user can pick "no selection" from the
      // list.
      InitLookUpEdit(lookUpEdit, qry, selectStmt, new object[]{DBNull.Value, nullDisplayValue}, null);
      // NullText matches the null row's text, so a null EditValue looks the same as choosing that
      // row.
      lookUpEdit.Properties.NullText = nullDisplayValue;
      lookUpEdit.Properties.ShowHeader = false;
    }

    public static void InitLookUpEditNullable(LookUpEdit lookUpEdit, DataTable dataTable, string nullDisplayValue)
    {
      InitLookUpEditNullable(lookUpEdit, dataTable, 0, 1, nullDisplayValue);
    }

    public static void InitLookUpEditNullable(LookUpEdit lookUpEdit, DataTable dataTable)
    {
      InitLookUpEditNullable(lookUpEdit, dataTable, 0, 1, "<keine Auswahl>");
    }

    public static void InitLookUpEditNullable(LookUpEdit lookUpEdit, DataTable dataTable, int colIdxValueMember, int colIdxDisplayMember)
    {
      InitLookUpEditNullable(lookUpEdit, dataTable, colIdxValueMember, colIdxDisplayMember, "<keine Auswahl>");
    }

    /// <summary>
    /// Adds an empty-choice row to the caller's table in place and binds it with the given value
    /// and display column indices. The header row is hidden.
    /// </summary>
    public static void InitLookUpEditNullable(LookUpEdit lookUpEdit, DataTable dataTable, int colIdxValueMember, int colIdxDisplayMember, string nullDisplayValue)
    {
      lookUpEdit.Properties.DataSource = null;
      lookUpEdit.Properties.NullText = nullDisplayValue;
      if (dataTable != null)
      {
        // Insertion is skipped if row 0 already holds DBNull, so binding the same table again does
        // not add a second empty row. An empty table gets no null row.
        if (dataTable.Rows.Count > 0 && dataTable.Rows[0][colIdxValueMember] != DBNull.Value)
        {
          DataRow row = dataTable.NewRow();
          row[colIdxValueMember] = DBNull.Value;
          row[colIdxDisplayMember] = nullDisplayValue;
          dataTable.Rows.InsertAt(row, 0);
        }
        lookUpEdit.Properties.DataSource = dataTable;
        lookUpEdit.Properties.ValueMember = dataTable.Columns[colIdxValueMember].ColumnName;
        lookUpEdit.Properties.DisplayMember = dataTable.Columns[colIdxDisplayMember].ColumnName;
      }
      lookUpEdit.Properties.ShowHeader = false;
    }

    /// <summary>
    /// Enter moves focus to the next control, except in a memo that accepts Return, where Enter
    /// must insert a line break.
    /// </summary>
    public static void InitTextEdit(TextEdit edt)
    {
      if (edt is MemoEdit)
      {
        ((TextEdit)(edt as MemoEdit)).EnterMoveNextControl = !(edt as MemoEdit).Properties.AcceptsReturn;
      }
      else
      {
        edt.EnterMoveNextControl = true;
      }
    }

    #endregion

    /// <summary>
    /// Applies a shared read-only grid style. It enables multi-row selection with the indicator,
    /// sorting, column moving and resizing. Filtering, grouping, footer and group panel are turned
    /// off, and focused and selected rows share the same vertical two-colour gradient.
    /// </summary>
    public static void InitGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
    {
      view.ActiveFilterEnabled = false;
      view.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 252, 174);
      view.Appearance.FocusedRow.BackColor2 = Color.FromArgb(255, 203, 30);
      view.Appearance.FocusedRow.ForeColor = Color.Black;
      view.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      view.Appearance.FocusedRow.Options.UseBackColor = true;
      view.Appearance.FocusedRow.Options.UseForeColor = true;
      view.Appearance.SelectedRow.BackColor = Color.FromArgb(255, 252, 174);
      view.Appearance.SelectedRow.BackColor2 = Color.FromArgb(255, 203, 30);
      view.Appearance.SelectedRow.ForeColor = Color.Black;
      view.Appearance.SelectedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      view.Appearance.SelectedRow.Options.UseBackColor = true;
      view.Appearance.SelectedRow.Options.UseForeColor = true;
      view.OptionsBehavior.AllowIncrementalSearch = true;
      // Columns are not generated from the data source, so only columns defined on the view are
      // shown.
      view.OptionsBehavior.AutoPopulateColumns = false;
      view.OptionsBehavior.Editable = false;
      view.OptionsCustomization.AllowColumnMoving = true;
      view.OptionsCustomization.AllowColumnResizing = true;
      view.OptionsCustomization.AllowFilter = false;
      view.OptionsCustomization.AllowGroup = false;
      view.OptionsCustomization.AllowRowSizing = false;
      view.OptionsCustomization.AllowSort = true;
      view.OptionsMenu.EnableColumnMenu = true;
      view.OptionsMenu.EnableFooterMenu = false;
      view.OptionsMenu.EnableGroupPanelMenu = false;
      view.OptionsNavigation.AutoFocusNewRow = false;
      view.OptionsNavigation.EnterMoveNextColumn = false;
      view.OptionsNavigation.UseTabKey = false;
      view.OptionsSelection.MultiSelect = true;
      view.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
      view.OptionsSelection.UseIndicatorForSelection = true;
      view.OptionsView.AllowCellMerge = false;
      view.OptionsView.ColumnAutoWidth = false;
      view.OptionsView.EnableAppearanceEvenRow = true;
      view.OptionsView.EnableAppearanceOddRow = true;
      view.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      view.OptionsView.ShowFooter = false;
      view.OptionsView.ShowGroupPanel = false;
      view.OptionsView.ShowIndicator = true;
      view.OptionsHint.ShowCellHints = true;
      view.OptionsHint.ShowColumnHeaderHints = true;
      // Saved layouts keep only column layout and data settings; columns added or removed since
      // saving are reconciled on restore.
      view.OptionsLayout.Columns.AddNewColumns = true;
      view.OptionsLayout.Columns.RemoveOldColumns = true;
      view.OptionsLayout.Columns.StoreAllOptions = false;
      view.OptionsLayout.Columns.StoreAppearance = false;
      view.OptionsLayout.Columns.StoreLayout = true;
      view.OptionsLayout.LayoutVersion = "";
      view.OptionsLayout.StoreAllOptions = false;
      view.OptionsLayout.StoreAppearance = false;
      view.OptionsLayout.StoreDataSettings = true;
      view.OptionsLayout.StoreVisualOptions = false;
    }

    #region Windows-Designer-stuff
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose (bool disposing)
    {
      // Container-held components are disposed only on an explicit Dispose, not from the finalizer
      // path.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose (disposing);
    }

		#region Dom-Editor generierter Code
		/// <summary>
		/// Container created in InitializeComponent for components that need disposal with the
		/// form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
    #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      components = new System.ComponentModel.Container();
      this.Size = new System.Drawing.Size(300,300);
			this.Text = "frmBase";
		}
		#endregion
    #endregion
	}
}
