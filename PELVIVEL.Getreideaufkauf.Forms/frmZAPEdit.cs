/*
 * Edits one data row of five positional columns (number, name, short name, amount, kind) in a
 * fixed dialog. The constructor copies the columns into the editors. The FinishEdit override
 * checks the kind, the amount and the name. The Save override copies the editors back into columns
 * 1 to 4, hands the row to a writer created from Database.Tables.ZAP, and then calls the base
 * save. The row is changed in place, so the code that passed it in sees the new values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms {
  public class frmZAPEdit : PELVIVEL.Base.Forms.frmBase {

    /// <summary>
    /// Used only to create the table writer in Save.
    /// </summary>
    private Database.Instance dbInstance;

    /// <summary>
    /// The row being edited; its column order must match the indices 0 to 4 used in the constructor
    /// and in Save.
    /// </summary>
    private System.Data.DataRow dr;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.LabelControl lblNr;
    private DevExpress.XtraEditors.LabelControl lblName;
    private DevExpress.XtraEditors.TextEdit edtName;
    private DevExpress.XtraEditors.TextEdit edtNr;
    private DevExpress.XtraEditors.LabelControl lblBetrag;
    private DevExpress.XtraEditors.TextEdit edtBetrag;
    private DevExpress.XtraEditors.RadioGroup radioGroupZAP;
    private DevExpress.XtraEditors.TextEdit edtKurz;
    private DevExpress.XtraEditors.LabelControl lblKurz;


    /// <summary>
    /// Reads dr by index 0 to 4, so the row needs at least five columns; a null row fails at the
    /// first read of dr[0].
    /// </summary>
    public frmZAPEdit(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, System.Data.DataRow dr) {

      InitializeComponent();

      AddSuperTipAcceptButton(this.btnOK);
      AddSuperTipCancelButton(this.btnCancel);

      this.dbInstance = dbInstance;
      this.dr = dr; 

      this.edtNr.EditValue = dr[0];
      this.edtName.EditValue = dr[1];
      this.edtKurz.EditValue = dr[2];
      this.edtBetrag.EditValue = dr[3];
      // Cleared first so a row with no stored kind shows no option selected, which FinishEdit then
      // rejects.
      this.radioGroupZAP.EditValue = DBNull.Value;

      if (dr[4] != DBNull.Value) {
        // The radio items carry decimal values 0 and 1, so the stored value must be converted to
        // decimal; an int or other numeric type would not match any item and no option would
        // appear selected.
        this.radioGroupZAP.EditValue = System.Convert.ToDecimal(dr[4]);
      }

      // A row without a number is new, so it starts as modified and can be saved even if the user
      // changes nothing; an existing row starts unmodified.
      this.Modified = (dr[0] == DBNull.Value);

    }
    
    /// <summary>
    /// Checks run in the order kind, amount, name, and only the first failing check is shown before
    /// false is returned.
    /// </summary>
    protected override bool FinishEdit() {

      // The radio group can hold either null or DBNull when nothing is chosen, so both are
      // checked.
      if ((this.radioGroupZAP.EditValue == null) || (this.radioGroupZAP.EditValue == DBNull.Value)) {
        MessageBox.Show(this, "Geben Sie an, ob es sich um einen Preiszuschlag bzw Abschlag oder um eine Pauschale handelt", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }

      // Only DBNull is caught here; a null EditValue passes this check.
      if (this.edtBetrag.EditValue == DBNull.Value) {
        MessageBox.Show(this, "Geben Sie einen Betrag für den Zu/Abschlag bzw die Pauschale an", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }

      // A name made only of spaces passes this check, and the short name is not checked at all.
      if (this.edtName.Text == string.Empty) {
        MessageBox.Show(this, "Geben Sie eine Bezeichnung für den Zu/Abschlag bzw die Pauschale an", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }

      return true;
    }

    protected override bool Save() {

      DataWriter writer = Database.Tables.ZAP.CreateWriter(this.dbInstance);

      // Column 0, the number, is never written here; it stays as loaded and is shown read-only.
      this.dr[1] = this.edtName.EditValue;
      this.dr[2] = this.edtKurz.EditValue;
      this.dr[3] = this.edtBetrag.EditValue;
      // Stores the selected item's value, which is decimal 0 or 1.
      this.dr[4] = this.radioGroupZAP.EditValue;

      // The row is written before base.Save, so a failure in the writer leaves the base save
      // unrun.
      writer.SaveModified(this.dr);

      return base.Save();
    }
    

    /// <summary>
    /// Forwards to the base form's OnOk; this form does not override it.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e) {
      OnOk();
    }

    private void btnCancel_Click(object sender, System.EventArgs e) {
      OnCancel();
    }

    /// <summary>
    /// Manual tab stop handling for the radio group.
    /// </summary>
    private void radioGroupZAP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      // Tab or Enter without modifiers moves forward; Shift+Tab moves back. Handled is set so the
      // radio group does not act on the key itself.
      if (e.KeyCode == System.Windows.Forms.Keys.Tab || e.KeyCode == System.Windows.Forms.Keys.Enter) {
        // A zero Modifiers means no Shift, Ctrl or Alt is held, so Shift+Enter and Ctrl+Tab are
        // left unhandled here and reach the radio group.
        if (e.Modifiers == 0) {
          this.radioGroupZAP.Parent.FindForm().SelectNextControl(this.radioGroupZAP, true, true, true, true);
          e.Handled = true;
        }
      }
      // Moves focus to the previous control in tab order.
      if (e.KeyCode == System.Windows.Forms.Keys.Tab && e.Modifiers == System.Windows.Forms.Keys.Shift) {
        this.radioGroupZAP.Parent.FindForm().SelectNextControl(this.radioGroupZAP, false, true, true, true);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Disposes the designer's component container if it was set, then lets the base form clean up.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.lblNr = new DevExpress.XtraEditors.LabelControl();
      this.lblName = new DevExpress.XtraEditors.LabelControl();
      this.edtName = new DevExpress.XtraEditors.TextEdit();
      this.edtNr = new DevExpress.XtraEditors.TextEdit();
      this.lblBetrag = new DevExpress.XtraEditors.LabelControl();
      this.edtBetrag = new DevExpress.XtraEditors.TextEdit();
      this.radioGroupZAP = new DevExpress.XtraEditors.RadioGroup();
      this.edtKurz = new DevExpress.XtraEditors.TextEdit();
      this.lblKurz = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBetrag.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupZAP.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtKurz.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(118, 94);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(108, 23);
      this.btnOK.TabIndex = 9;
      this.btnOK.Text = "&OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(261, 94);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(108, 23);
      this.btnCancel.TabIndex = 10;
      this.btnCancel.Text = "&Abbrechen";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // lblNr
      // 
      this.lblNr.Location = new System.Drawing.Point(12, 15);
      this.lblNr.Name = "lblNr";
      this.lblNr.Size = new System.Drawing.Size(54, 16);
      this.lblNr.TabIndex = 0;
      this.lblNr.Text = "Nummer:";
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(130, 15);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(38, 16);
      this.lblName.TabIndex = 2;
      this.lblName.Text = "Name:";
      // 
      // edtName
      // 
      this.edtName.EnterMoveNextControl = true;
      this.edtName.Location = new System.Drawing.Point(174, 12);
      this.edtName.Name = "edtName";
      this.edtName.Properties.MaxLength = 50;
      this.edtName.Size = new System.Drawing.Size(188, 22);
      toolTipTitleItem1.Text = "Bezeichhnung";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Ausführlicher Name der den Zuschlag / die Pauschale beschreibt.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.edtName.SuperTip = superToolTip1;
      this.edtName.TabIndex = 3;
      // 
      // edtNr
      // 
      this.edtNr.Enabled = false;
      this.edtNr.EnterMoveNextControl = true;
      this.edtNr.Location = new System.Drawing.Point(72, 12);
      this.edtNr.Name = "edtNr";
      this.edtNr.Properties.ReadOnly = true;
      this.edtNr.Size = new System.Drawing.Size(50, 22);
      toolTipTitleItem2.Text = "Automatisch vergebene eindeutige Nummer";
      toolTipItem2.LeftIndent = 6;
      toolTipItem2.Text = "Durch diese Nummer wird der Zuschlag / die Pauschale eindeutig identifiziert (auc" +
    "h über die Änderungen des Namens hinaus)";
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      this.edtNr.SuperTip = superToolTip2;
      this.edtNr.TabIndex = 1;
      // 
      // lblBetrag
      // 
      this.lblBetrag.Location = new System.Drawing.Point(12, 53);
      this.lblBetrag.Name = "lblBetrag";
      this.lblBetrag.Size = new System.Drawing.Size(42, 16);
      this.lblBetrag.TabIndex = 6;
      this.lblBetrag.Text = "Betrag:";
      // 
      // edtBetrag
      // 
      this.edtBetrag.EnterMoveNextControl = true;
      this.edtBetrag.Location = new System.Drawing.Point(72, 50);
      this.edtBetrag.Name = "edtBetrag";
      this.edtBetrag.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.edtBetrag.Properties.Mask.EditMask = "c";
      this.edtBetrag.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.edtBetrag.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.edtBetrag.Size = new System.Drawing.Size(66, 22);
      this.edtBetrag.TabIndex = 7;
      // 
      // radioGroupZAP
      // 
      this.radioGroupZAP.Location = new System.Drawing.Point(174, 42);
      this.radioGroupZAP.Name = "radioGroupZAP";
      this.radioGroupZAP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.radioGroupZAP.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((decimal)(0)), "Preiszu- / abschlag"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((decimal)(1)), "Pauchale")});
      this.radioGroupZAP.Size = new System.Drawing.Size(300, 28);
      this.radioGroupZAP.TabIndex = 8;
      this.radioGroupZAP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioGroupZAP_KeyDown);
      // 
      // edtKurz
      // 
      this.edtKurz.EnterMoveNextControl = true;
      this.edtKurz.Location = new System.Drawing.Point(404, 12);
      this.edtKurz.Name = "edtKurz";
      this.edtKurz.Properties.MaxLength = 10;
      this.edtKurz.Size = new System.Drawing.Size(70, 22);
      toolTipTitleItem3.Text = "Kurzbezeichnung";
      toolTipItem3.LeftIndent = 6;
      toolTipItem3.Text = "Verwendung u.a. für Tabellenüberschriften, Ausdruck und Sortierung";
      superToolTip3.Items.Add(toolTipTitleItem3);
      superToolTip3.Items.Add(toolTipItem3);
      this.edtKurz.SuperTip = superToolTip3;
      this.edtKurz.TabIndex = 5;
      // 
      // lblKurz
      // 
      this.lblKurz.Location = new System.Drawing.Point(368, 15);
      this.lblKurz.Name = "lblKurz";
      this.lblKurz.Size = new System.Drawing.Size(30, 16);
      this.lblKurz.TabIndex = 4;
      this.lblKurz.Text = "Kurz:";
      // 
      // frmZAPEdit
      // 
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(486, 129);
      this.Controls.Add(this.edtKurz);
      this.Controls.Add(this.lblKurz);
      this.Controls.Add(this.radioGroupZAP);
      this.Controls.Add(this.edtBetrag);
      this.Controls.Add(this.lblBetrag);
      this.Controls.Add(this.edtNr);
      this.Controls.Add(this.edtName);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.lblNr);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "frmZAPEdit";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Zu-, Abschlag bzw. Pauschale bearbeiten ";
      ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBetrag.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupZAP.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtKurz.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
