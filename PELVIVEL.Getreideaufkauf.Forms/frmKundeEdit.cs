/*
 * Runs a dialog that edits one customer record held in a DataRow. The constructor copies the row's
 * columns into the editors by fixed index and reads CFG to decide whether the flat-rate box can be
 * edited. It also decides whether the fields are locked, based on the record's owner in column 28.
 * OK is handed to the base class's OnOk, and this class supplies FinishEdit for input checks and
 * Save. Save writes the editor values back into the same row at the same indexes and passes the
 * row to a KUNDE writer. Both dbInstance and dr are shared by every step, so the index layout in
 * the constructor and in Save must stay in step.
 */
namespace PELVIVEL.Getreideaufkauf.Forms {

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

public class frmKundeEdit : PELVIVEL.Base.Forms.frmBase
{
    /// <summary>
    /// The connection used for CFG lookups, the duplicate-number search and the writer in Save.
    /// </summary>
    private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
    /// <summary>
    /// The row being edited. The constructor reads it, FinishEdit compares against its loaded
    /// number and key, and Save overwrites its columns.
    /// </summary>
    private System.Data.DataRow dr;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.GroupControl grpKdAllg;
    private DevExpress.XtraEditors.TextEdit edtKdName;
    private DevExpress.XtraEditors.LabelControl lblKdName;
    private DevExpress.XtraEditors.LabelControl lblKdNr;
    private DevExpress.XtraEditors.TextEdit edtKdNr;
    private DevExpress.XtraEditors.GroupControl grpKdAbr;
    private DevExpress.XtraEditors.CheckEdit chkKdPausch;
    private DevExpress.XtraEditors.TextEdit edtKdLiefnr;
    private DevExpress.XtraEditors.LabelControl lblKdLiefnr;
    private DevExpress.XtraEditors.TextEdit edtKdPausch;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.LabelControl lblHinweis;
    private DevExpress.XtraEditors.GroupControl grpKdAdr;
    private DevExpress.XtraEditors.LabelControl lblKdAdr2;
    private DevExpress.XtraEditors.TextEdit edtKdAdr2;
    private DevExpress.XtraEditors.TextEdit edtKdAdr1;
    private DevExpress.XtraEditors.LabelControl lblKdAdr1;
    private DevExpress.XtraEditors.TextEdit edtKdAdrFa;
    private DevExpress.XtraEditors.LabelControl lblKdAdrFa;
    private DevExpress.XtraEditors.TextEdit edtKdAdrPers;
    private DevExpress.XtraEditors.LabelControl lblKdAdrPers;
    private DevExpress.XtraEditors.TextEdit edtKdAdrLand;
    private DevExpress.XtraEditors.LabelControl lblKdAdrLand;
    private DevExpress.XtraEditors.TextEdit edtKdAdrOrt;
    private DevExpress.XtraEditors.TextEdit edtKdAdrZip;
    private DevExpress.XtraEditors.TextEdit edtKdAdrLZip;
    private DevExpress.XtraEditors.LabelControl lblKdAdrZipOrt;
    private DevExpress.XtraEditors.GroupControl grpKdKontakt;
    private DevExpress.XtraEditors.TextEdit edtKdFax2;
    private DevExpress.XtraEditors.TextEdit edtKdFax1;
    private DevExpress.XtraEditors.LabelControl lblKdFax;
    private DevExpress.XtraEditors.TextEdit edtKdMobil2;
    private DevExpress.XtraEditors.TextEdit edtKdMobil1;
    private DevExpress.XtraEditors.LabelControl lblKdMobil;
    private DevExpress.XtraEditors.TextEdit edtKdTel2;
    private DevExpress.XtraEditors.TextEdit edtKdTel1;
    private DevExpress.XtraEditors.LabelControl lblKdTel;
    private DevExpress.XtraEditors.TextEdit edtKdWWW1;
    private DevExpress.XtraEditors.LabelControl lblKdWWW;
    private DevExpress.XtraEditors.TextEdit edtKdMail2;
    private DevExpress.XtraEditors.LabelControl lblKdMail2;
    private DevExpress.XtraEditors.TextEdit edtKdMail1;
    private DevExpress.XtraEditors.LabelControl lblKdMail1;
    private System.Windows.Forms.PictureBox picMail2;
    private System.Windows.Forms.PictureBox picMail1;
    private System.Windows.Forms.PictureBox picWWW;
    private DevExpress.XtraEditors.TextEdit edtKdUID;
    private DevExpress.XtraEditors.LabelControl lblKdUID;
    private DevExpress.XtraEditors.CheckEdit chkKdAbrechSperr;

    public frmKundeEdit(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, System.Data.DataRow dr)
    {
        this.dbInstance = dbInstance;
        this.dr = dr;
        // The editors must exist before values are loaded. This call also wires chkKdPausch's
        // CheckedChanged handler, so setting Checked below already runs that handler.
        InitializeComponent();
        AddSuperTipAcceptButton(btnOK);
        AddSuperTipCancelButton(btnCancel);

        // Columns are read by index, not name: 1 number, 2 name, 3 to 10 address, 12 to 21
        // contact, 22 to 24 billing. Save writes exactly these indexes back.
        edtKdNr.EditValue = dr[1];
        edtKdName.EditValue = dr[2];
        edtKdAdrPers.EditValue = dr[3];
        edtKdAdrFa.EditValue = dr[4];
        edtKdAdr1.EditValue = dr[8];
        edtKdAdr2.EditValue = dr[9];
        edtKdAdrLZip.EditValue = dr[5];
        edtKdAdrZip.EditValue = dr[6];
        edtKdAdrOrt.EditValue = dr[7];
        edtKdAdrLand.EditValue = dr[10];

        edtKdTel1.EditValue = dr[16];
        edtKdTel2.EditValue = dr[17];
        edtKdMobil1.EditValue = dr[18];
        edtKdMobil2.EditValue = dr[19];
        edtKdFax1.EditValue = dr[20];
        edtKdFax2.EditValue = dr[21];
        edtKdMail1.EditValue = dr[12];
        edtKdMail2.EditValue = dr[13];
        edtKdWWW1.EditValue = dr[14];

        edtKdLiefnr.EditValue = dr[22];
        edtKdUID.EditValue = dr[24];
        // Column 27 holds the billing lock as 1 or 0. Save writes it back as an int, so its string
        // form is compared here.
        chkKdAbrechSperr.Checked = dr[27].ToString() == "1";

        // The rate is loaded before Checked is set. Setting Checked to true fires the handler,
        // which replaces this value with the global KD_USTPAUSCH when one exists.
        edtKdPausch.EditValue = dr[23];
        // A stored rate of 0 still counts as flat-rate billing; only DBNull means none.
        chkKdPausch.Checked = dr[23] != System.DBNull.Value;
        // CFG is read once here for both the flat-rate rule and the edit-permission rule below.
        PELVIVEL.Getreideaufkauf.Database.Tables.CFG cfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(this.dbInstance);
        System.Object val = cfg.KD_USTPAUSCH;
        // The rate box is editable only when a flat rate is stored for this customer and CFG holds
        // no global KD_USTPAUSCH. When a global rate exists, it always governs and the box stays
        // locked.
        edtKdPausch.Enabled = chkKdPausch.Checked && (val == null || val == System.DBNull.Value);

        // Only rows whose column 28 reads "MAP" are maintained by this program. Any other
        // value names the system that owns the record, and its fields become read-only unless the
        // CFG setting SC_ALLOW_EDIT is exactly "1".
        if (dr[28].ToString() != "MAP")
        {
            // Any value other than the string "1", null included, leaves the listed fields
            // read-only.
            System.Object allowEdit = cfg.SC_ALLOW_EDIT;
            edtKdNr.Properties.ReadOnly =
            edtKdName.Properties.ReadOnly =
            edtKdAdrPers.Properties.ReadOnly =
            edtKdAdrFa.Properties.ReadOnly =
            edtKdAdr1.Properties.ReadOnly =
            edtKdAdr2.Properties.ReadOnly =
            edtKdAdrLZip.Properties.ReadOnly =
            edtKdAdrZip.Properties.ReadOnly =
            edtKdAdrOrt.Properties.ReadOnly =
            edtKdAdrLand.Properties.ReadOnly =
            edtKdTel1.Properties.ReadOnly =
            edtKdTel2.Properties.ReadOnly =
            edtKdMobil1.Properties.ReadOnly =
            edtKdMobil2.Properties.ReadOnly =
            edtKdFax1.Properties.ReadOnly =
            edtKdFax2.Properties.ReadOnly =
            edtKdMail1.Properties.ReadOnly =
            edtKdWWW1.Properties.ReadOnly =
            edtKdUID.Properties.ReadOnly =
            edtKdLiefnr.Properties.ReadOnly =
            chkKdPausch.Properties.ReadOnly =
            edtKdPausch.Properties.ReadOnly =
              (allowEdit == null || allowEdit.ToString() != "1")
              ;
            // The owning system's name from column 28 is appended to the design-time "Hinweis:"
            // text. Rows owned by this program get an empty label instead.
            lblHinweis.Text += " Es können nicht alle Eigenschaften bearbeitet werden, da der Datensatz in einem anderen System gepflegt wird. (" + dr[28].ToString() + ")";
        }
        else
        {
            // A "MAP" row shows no notice, not even the design-time "Hinweis:" prefix.
            lblHinweis.Text = "";
        }

        // A row whose first column is still DBNull has never been saved, so the form starts as
        // modified and OK stores it even if nothing was typed.
        Modified = (dr[0] == System.DBNull.Value);
    }

    /// <summary>
    /// Each check shows one warning and returns false at the first failure, in this order: number,
    /// name, duplicate number, rate range, VAT ID. The dialog then stays open with the user's input
    /// intact.
    /// </summary>
    protected override bool FinishEdit()
    {
        if (string.IsNullOrEmpty(edtKdNr.Text))
        {
            System.Windows.Forms.MessageBox.Show(this, "Die Eingabe einer Kundennummer ist erforderlich", "Eingabe",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return (false);
        }

        if (string.IsNullOrEmpty(edtKdName.Text))
        {
            System.Windows.Forms.MessageBox.Show(this, "Die Eingabe eines Namens für den Kunden ist erforderlich", "Eingabe",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return (false);
        }

        // The duplicate search runs only when the number differs from the loaded one, so an
        // unchanged number never blocks saving its own row.
        if (!edtKdNr.EditValue.Equals(dr[1]))
        {
            // The search may return partial matches, so each hit is compared again for an exact
            // number.
            System.Data.DataTable dt = PELVIVEL.Getreideaufkauf.Database.Tables.KUNDE.Search(dbInstance, edtKdNr.EditValue.ToString(), true);
            // The first matching row stops the loop, so only one conflicting customer is reported.
            foreach (System.Data.DataRow d in dt.Rows)
            {
                // The comparison skips the row being edited by its key in column 0.
                if (edtKdNr.EditValue.Equals(d[1]) && !d[0].Equals(dr[0]))
                {
                    System.String msg;
                    // For number K100 held by deleted customer Meyer, the text reads "Die
                    // Kundennummer K100 wird bereits für den (gelöschten) Kunden Meyer verwendet."
                    // The {1} argument carries its own spaces, so either branch leaves single
                    // spaces.
                    msg = System.String.Format("Die Kundennummer {0} wird bereits für den{1}Kunden {2} verwendet.",
                        edtKdNr.EditValue.ToString(),
                        (d[29].ToString() == "1" ? " (gelöschten) " : " "),
                        d[2].ToString());
                    // Column 29 equal to "1" marks the conflicting customer as deleted, so the
                    // message also points to the restore function instead of only rejecting.
                    if (d[29].ToString() == "1")
                    {
                        msg += System.Environment.NewLine;
                        msg += "Wählen Sie die Funktion [Wiederherstellen] aus der Kundenliste um gelöschte Daten wiederherzustellen";
                    }

                    System.Windows.Forms.MessageBox.Show(this, msg, "Eingabe",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return (false);
                }
            }
        }

        // DBNull means no flat rate. Any other value must lie within 0 to 100, inclusive at both
        // ends.
        if (edtKdPausch.EditValue != System.DBNull.Value)
        {
            // For example, 13 passes, and 100 passes because both ends are inclusive. A value of
            // 120 or -1 is rejected.
            if (System.Convert.ToDecimal(edtKdPausch.EditValue) < 0 || System.Convert.ToDecimal(edtKdPausch.EditValue) > 100)
            {
                System.Windows.Forms.MessageBox.Show(this, "Geben Sie einen Steuersatz zwischen 0 und 100 % an.", "Eingabe",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return (false);
            }
        }

        // An empty VAT ID is allowed. A non-empty one must have at least two characters, and the
        // editor caps it at 15.
        if (!string.IsNullOrEmpty(this.edtKdUID.Text) && this.edtKdUID.Text.Length < 2)
        {
            // A one-character entry such as "A" lands here; "AT" already passes.
            System.Windows.Forms.MessageBox.Show(this, "Die eingegebene USt-IdNr. ist ungültig", "Eingabe",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return (false);
        }

        // The base class gets the last word only after all local checks pass.
        return (base.FinishEdit());
    }

    // update database
    protected override bool Save()
    {
        // Values are copied back into the same DataRow passed to the constructor, so the caller
        // sees the changes even before SaveModified runs.
        PELVIVEL.Tools.SQL.DataWriter dw = PELVIVEL.Getreideaufkauf.Database.Tables.KUNDE.CreateWriter(dbInstance);
        // These assignments mirror the constructor's reads index by index. A column added to one
        // place must be added to the other, or it will load without saving or save a blank.
        dr[1] = edtKdNr.EditValue;
        dr[2] = edtKdName.EditValue;
        dr[3] = edtKdAdrPers.EditValue;
        dr[4] = edtKdAdrFa.EditValue;
        dr[8] = edtKdAdr1.EditValue;
        dr[9] = edtKdAdr2.EditValue;
        dr[5] = edtKdAdrLZip.EditValue;
        dr[6] = edtKdAdrZip.EditValue;
        dr[7] = edtKdAdrOrt.EditValue;
        dr[10] = edtKdAdrLand.EditValue;

        dr[16] = edtKdTel1.EditValue;
        dr[17] = edtKdTel2.EditValue;
        dr[18] = edtKdMobil1.EditValue;
        dr[19] = edtKdMobil2.EditValue;
        dr[20] = edtKdFax1.EditValue;
        dr[21] = edtKdFax2.EditValue;
        dr[12] = edtKdMail1.EditValue;
        dr[13] = edtKdMail2.EditValue;
        dr[14] = edtKdWWW1.EditValue;
        // The rate is stored as shown. When the checkbox is cleared, the handler has already set
        // it to DBNull, and that clears flat-rate billing.
        dr[23] = edtKdPausch.EditValue;
        dr[22] = edtKdLiefnr.EditValue;
        dr[24] = edtKdUID.EditValue;
        // Stored as an int so the constructor's ToString() comparison with "1" reads it back as
        // checked.
        dr[27] = chkKdAbrechSperr.Checked ? 1 : 0;

        // The writer receives the row only after every column above has been set.
        dw.SaveModified(dr);

        // Reaching this line always reports success. Any exception from the writer propagates
        // instead of yielding false.
        return (true);
    }

    // "OK" button
    private void btnOK_Click(System.Object sender, System.EventArgs e)
    {
        // The base class drives the close sequence from here, including the FinishEdit and Save
        // overrides above.
        OnOk();
    }

    // "Cancel" button
    private void btnCancel_Click(System.Object sender, System.EventArgs e)
    {
        // Closing without saving is left to the base class; dr is only written in Save.
        OnCancel();
    }

    // "Pauschal" checkbox
    private void chkKdPausch_CheckedChanged(System.Object sender, System.EventArgs e)
    {
        // Also runs inside the constructor when a stored rate makes Checked true, so it must not
        // assume the dialog is already shown.
        if (chkKdPausch.Checked)
        {
            // CFG is read again on each check, so a global rate set while the dialog is open still
            // applies.
            Database.Tables.CFG cfg = new CFG(dbInstance);
            System.Object val = cfg.KD_USTPAUSCH;
            if (val != null && val != System.DBNull.Value)
            {
                // A global rate overwrites any per-customer value and locks the box.
                edtKdPausch.EditValue = val;
                // With the box locked, the user cannot override the global rate for this customer.
                edtKdPausch.Enabled = false;
            }
            else
            {
                // No global rate, so the per-customer value kept in the editor becomes editable.
                edtKdPausch.Enabled = true;
            }
        }
        else
        {
            // Clearing the checkbox drops the rate, so Save writes DBNull to column 23.
            edtKdPausch.EditValue = System.DBNull.Value;
            // Disabled so a rate cannot be typed while flat-rate billing is off.
            edtKdPausch.Enabled = false;
        }
    }

    // open mail programm with primary mail address
    private void picMail1_Click(System.Object sender, System.EventArgs e)
    {
        // The address goes unchanged after the "mailto:" scheme, and the system's default mail
        // handler opens it.
        System.Diagnostics.Process.Start("mailto:" + edtKdMail1.Text);
    }

    // open mail programm with secondary mail address
    private void picMail2_Click(System.Object sender, System.EventArgs e)
    {
        // Works the same way as the primary address, using the second mail field.
        System.Diagnostics.Process.Start("mailto:" + edtKdMail2.Text);
    }

    // open browser with web address
    private void picWWW_Click(System.Object sender, System.EventArgs e)
    {
        System.Diagnostics.Process.Start("http://" + edtKdWWW1.Text);
    }

    // clean up
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer's component container if one was created, then lets the base form
        // release the controls.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// Builds the layout: three group boxes for general, address and contact data, plus a billing
    /// group, buttons and the red notice label. The MaxLength values (for example 20 for the number
    /// and 15 for the VAT ID) limit what FinishEdit and Save can receive. Images and the icon come
    /// from the form's resources, and each BeginInit is paired with an EndInit at the end.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PELVIVEL.Getreideaufkauf.Forms.frmKundeEdit));
        this.grpKdAllg = new DevExpress.XtraEditors.GroupControl();
        this.edtKdName = new DevExpress.XtraEditors.TextEdit();
        this.lblKdName = new DevExpress.XtraEditors.LabelControl();
        this.lblKdNr = new DevExpress.XtraEditors.LabelControl();
        this.edtKdNr = new DevExpress.XtraEditors.TextEdit();
        this.grpKdAbr = new DevExpress.XtraEditors.GroupControl();
        this.chkKdAbrechSperr = new DevExpress.XtraEditors.CheckEdit();
        this.edtKdUID = new DevExpress.XtraEditors.TextEdit();
        this.lblKdUID = new DevExpress.XtraEditors.LabelControl();
        this.edtKdLiefnr = new DevExpress.XtraEditors.TextEdit();
        this.lblKdLiefnr = new DevExpress.XtraEditors.LabelControl();
        this.edtKdPausch = new DevExpress.XtraEditors.TextEdit();
        this.chkKdPausch = new DevExpress.XtraEditors.CheckEdit();
        this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
        this.btnOK = new DevExpress.XtraEditors.SimpleButton();
        this.lblHinweis = new DevExpress.XtraEditors.LabelControl();
        this.grpKdAdr = new DevExpress.XtraEditors.GroupControl();
        this.edtKdAdrLand = new DevExpress.XtraEditors.TextEdit();
        this.lblKdAdrLand = new DevExpress.XtraEditors.LabelControl();
        this.edtKdAdrOrt = new DevExpress.XtraEditors.TextEdit();
        this.edtKdAdrZip = new DevExpress.XtraEditors.TextEdit();
        this.edtKdAdrLZip = new DevExpress.XtraEditors.TextEdit();
        this.lblKdAdrZipOrt = new DevExpress.XtraEditors.LabelControl();
        this.lblKdAdr2 = new DevExpress.XtraEditors.LabelControl();
        this.edtKdAdr2 = new DevExpress.XtraEditors.TextEdit();
        this.edtKdAdr1 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdAdr1 = new DevExpress.XtraEditors.LabelControl();
        this.edtKdAdrFa = new DevExpress.XtraEditors.TextEdit();
        this.lblKdAdrFa = new DevExpress.XtraEditors.LabelControl();
        this.edtKdAdrPers = new DevExpress.XtraEditors.TextEdit();
        this.lblKdAdrPers = new DevExpress.XtraEditors.LabelControl();
        this.grpKdKontakt = new DevExpress.XtraEditors.GroupControl();
        this.picMail2 = new System.Windows.Forms.PictureBox();
        this.picMail1 = new System.Windows.Forms.PictureBox();
        this.picWWW = new System.Windows.Forms.PictureBox();
        this.edtKdWWW1 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdWWW = new DevExpress.XtraEditors.LabelControl();
        this.edtKdMail2 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdMail2 = new DevExpress.XtraEditors.LabelControl();
        this.edtKdMail1 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdMail1 = new DevExpress.XtraEditors.LabelControl();
        this.edtKdFax2 = new DevExpress.XtraEditors.TextEdit();
        this.edtKdFax1 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdFax = new DevExpress.XtraEditors.LabelControl();
        this.edtKdMobil2 = new DevExpress.XtraEditors.TextEdit();
        this.edtKdMobil1 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdMobil = new DevExpress.XtraEditors.LabelControl();
        this.edtKdTel2 = new DevExpress.XtraEditors.TextEdit();
        this.edtKdTel1 = new DevExpress.XtraEditors.TextEdit();
        this.lblKdTel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdAllg)).BeginInit();
        this.grpKdAllg.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdNr.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdAbr)).BeginInit();
        this.grpKdAbr.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chkKdAbrechSperr.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdUID.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdLiefnr.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdPausch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkKdPausch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdAdr)).BeginInit();
        this.grpKdAdr.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrLand.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrOrt.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrZip.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrLZip.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdr2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdr1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrFa.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrPers.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdKontakt)).BeginInit();
        this.grpKdKontakt.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picMail2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMail1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picWWW)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdWWW1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMail2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMail1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdFax2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdFax1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMobil2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMobil1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdTel2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdTel1.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // grpKdAllg
        // 
        this.grpKdAllg.Controls.Add(this.edtKdName);
        this.grpKdAllg.Controls.Add(this.lblKdName);
        this.grpKdAllg.Controls.Add(this.lblKdNr);
        this.grpKdAllg.Controls.Add(this.edtKdNr);
        this.grpKdAllg.Location = new System.Drawing.Point(12, 12);
        this.grpKdAllg.Name = "grpKdAllg";
        this.grpKdAllg.Size = new System.Drawing.Size(626, 57);
        this.grpKdAllg.TabIndex = 0;
        this.grpKdAllg.Text = "Kundendaten";
        // 
        // edtKdName
        // 
        this.edtKdName.EnterMoveNextControl = true;
        this.edtKdName.Location = new System.Drawing.Point(265, 29);
        this.edtKdName.Name = "edtKdName";
        this.edtKdName.Properties.MaxLength = 100;
        this.edtKdName.Size = new System.Drawing.Size(355, 20);
        this.edtKdName.TabIndex = 3;
        // 
        // lblKdName
        // 
        this.lblKdName.Location = new System.Drawing.Point(211, 32);
        this.lblKdName.Name = "lblKdName";
        this.lblKdName.Size = new System.Drawing.Size(31, 13);
        this.lblKdName.TabIndex = 2;
        this.lblKdName.Text = "Name:";
        // 
        // lblKdNr
        // 
        this.lblKdNr.Location = new System.Drawing.Point(5, 32);
        this.lblKdNr.Name = "lblKdNr";
        this.lblKdNr.Size = new System.Drawing.Size(54, 13);
        this.lblKdNr.TabIndex = 0;
        this.lblKdNr.Text = "Kundennr.:";
        // 
        // edtKdNr
        // 
        this.edtKdNr.EnterMoveNextControl = true;
        this.edtKdNr.Location = new System.Drawing.Point(88, 29);
        this.edtKdNr.Name = "edtKdNr";
        this.edtKdNr.Properties.MaxLength = 20;
        this.edtKdNr.Size = new System.Drawing.Size(82, 20);
        this.edtKdNr.TabIndex = 1;
        // 
        // grpKdAbr
        // 
        this.grpKdAbr.Controls.Add(this.chkKdAbrechSperr);
        this.grpKdAbr.Controls.Add(this.edtKdUID);
        this.grpKdAbr.Controls.Add(this.lblKdUID);
        this.grpKdAbr.Controls.Add(this.edtKdLiefnr);
        this.grpKdAbr.Controls.Add(this.lblKdLiefnr);
        this.grpKdAbr.Controls.Add(this.edtKdPausch);
        this.grpKdAbr.Controls.Add(this.chkKdPausch);
        this.grpKdAbr.Location = new System.Drawing.Point(12, 270);
        this.grpKdAbr.Name = "grpKdAbr";
        this.grpKdAbr.Size = new System.Drawing.Size(625, 89);
        this.grpKdAbr.TabIndex = 3;
        this.grpKdAbr.Text = "Abrechnung";
        // 
        // chkKdAbrechSperr
        // 
        this.chkKdAbrechSperr.Location = new System.Drawing.Point(278, 32);
        this.chkKdAbrechSperr.Name = "chkKdAbrechSperr";
        this.chkKdAbrechSperr.Properties.Caption = "Kunden für die Erstellung von Abrechungen sperren";
        this.chkKdAbrechSperr.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.chkKdAbrechSperr.Size = new System.Drawing.Size(338, 19);
        this.chkKdAbrechSperr.TabIndex = 3;
        // 
        // edtKdUID
        // 
        this.edtKdUID.EnterMoveNextControl = true;
        this.edtKdUID.Location = new System.Drawing.Point(89, 56);
        this.edtKdUID.Name = "edtKdUID";
        this.edtKdUID.Properties.MaxLength = 15;
        this.edtKdUID.Size = new System.Drawing.Size(109, 20);
        this.edtKdUID.TabIndex = 5;
        // 
        // lblKdUID
        // 
        this.lblKdUID.Location = new System.Drawing.Point(7, 59);
        this.lblKdUID.Name = "lblKdUID";
        this.lblKdUID.Size = new System.Drawing.Size(54, 13);
        this.lblKdUID.TabIndex = 4;
        this.lblKdUID.Text = "USt.-IdNr.:";
        // 
        // edtKdLiefnr
        // 
        this.edtKdLiefnr.EnterMoveNextControl = true;
        this.edtKdLiefnr.Location = new System.Drawing.Point(88, 31);
        this.edtKdLiefnr.Name = "edtKdLiefnr";
        this.edtKdLiefnr.Properties.MaxLength = 15;
        this.edtKdLiefnr.Size = new System.Drawing.Size(109, 20);
        this.edtKdLiefnr.TabIndex = 2;
        // 
        // lblKdLiefnr
        // 
        this.lblKdLiefnr.Location = new System.Drawing.Point(6, 34);
        this.lblKdLiefnr.Name = "lblKdLiefnr";
        this.lblKdLiefnr.Size = new System.Drawing.Size(57, 13);
        this.lblKdLiefnr.TabIndex = 1;
        this.lblKdLiefnr.Text = "Betriebsnr.:";
        // 
        // edtKdPausch
        // 
        this.edtKdPausch.EnterMoveNextControl = true;
        this.edtKdPausch.Location = new System.Drawing.Point(558, 56);
        this.edtKdPausch.Name = "edtKdPausch";
        this.edtKdPausch.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        this.edtKdPausch.Properties.Mask.EditMask = "P1";
        this.edtKdPausch.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.edtKdPausch.Size = new System.Drawing.Size(58, 20);
        this.edtKdPausch.TabIndex = 7;
        // 
        // chkKdPausch
        // 
        this.chkKdPausch.Location = new System.Drawing.Point(278, 57);
        this.chkKdPausch.Name = "chkKdPausch";
        this.chkKdPausch.Properties.Caption = "Pauschalierte Abrechnungen mit UST-Satz:";
        this.chkKdPausch.Size = new System.Drawing.Size(274, 19);
        this.chkKdPausch.TabIndex = 6;
        this.chkKdPausch.CheckedChanged += new System.EventHandler(this.chkKdPausch_CheckedChanged);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnCancel.Location = new System.Drawing.Point(348, 371);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(108, 23);
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "&Abbrechen";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnOK.Location = new System.Drawing.Point(205, 371);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(108, 23);
        this.btnOK.TabIndex = 4;
        this.btnOK.Text = "&OK";
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // lblHinweis
        // 
        this.lblHinweis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblHinweis.Appearance.ForeColor = System.Drawing.Color.Red;
        this.lblHinweis.Appearance.Options.UseForeColor = true;
        this.lblHinweis.Location = new System.Drawing.Point(2, 396);
        this.lblHinweis.Name = "lblHinweis";
        this.lblHinweis.Size = new System.Drawing.Size(40, 13);
        this.lblHinweis.TabIndex = 6;
        this.lblHinweis.Text = "Hinweis:";
        // 
        // grpKdAdr
        // 
        this.grpKdAdr.Controls.Add(this.edtKdAdrLand);
        this.grpKdAdr.Controls.Add(this.lblKdAdrLand);
        this.grpKdAdr.Controls.Add(this.edtKdAdrOrt);
        this.grpKdAdr.Controls.Add(this.edtKdAdrZip);
        this.grpKdAdr.Controls.Add(this.edtKdAdrLZip);
        this.grpKdAdr.Controls.Add(this.lblKdAdrZipOrt);
        this.grpKdAdr.Controls.Add(this.lblKdAdr2);
        this.grpKdAdr.Controls.Add(this.edtKdAdr2);
        this.grpKdAdr.Controls.Add(this.edtKdAdr1);
        this.grpKdAdr.Controls.Add(this.lblKdAdr1);
        this.grpKdAdr.Controls.Add(this.edtKdAdrFa);
        this.grpKdAdr.Controls.Add(this.lblKdAdrFa);
        this.grpKdAdr.Controls.Add(this.edtKdAdrPers);
        this.grpKdAdr.Controls.Add(this.lblKdAdrPers);
        this.grpKdAdr.Location = new System.Drawing.Point(12, 75);
        this.grpKdAdr.Name = "grpKdAdr";
        this.grpKdAdr.Size = new System.Drawing.Size(317, 189);
        this.grpKdAdr.TabIndex = 1;
        this.grpKdAdr.Text = "Adresse";
        // 
        // edtKdAdrLand
        // 
        this.edtKdAdrLand.EnterMoveNextControl = true;
        this.edtKdAdrLand.Location = new System.Drawing.Point(88, 158);
        this.edtKdAdrLand.Name = "edtKdAdrLand";
        this.edtKdAdrLand.Properties.MaxLength = 50;
        this.edtKdAdrLand.Size = new System.Drawing.Size(213, 20);
        this.edtKdAdrLand.TabIndex = 13;
        // 
        // lblKdAdrLand
        // 
        this.lblKdAdrLand.Location = new System.Drawing.Point(5, 161);
        this.lblKdAdrLand.Name = "lblKdAdrLand";
        this.lblKdAdrLand.Size = new System.Drawing.Size(27, 13);
        this.lblKdAdrLand.TabIndex = 12;
        this.lblKdAdrLand.Text = "Land:";
        // 
        // edtKdAdrOrt
        // 
        this.edtKdAdrOrt.EnterMoveNextControl = true;
        this.edtKdAdrOrt.Location = new System.Drawing.Point(158, 132);
        this.edtKdAdrOrt.Name = "edtKdAdrOrt";
        this.edtKdAdrOrt.Properties.MaxLength = 50;
        this.edtKdAdrOrt.Size = new System.Drawing.Size(143, 20);
        this.edtKdAdrOrt.TabIndex = 11;
        // 
        // edtKdAdrZip
        // 
        this.edtKdAdrZip.EnterMoveNextControl = true;
        this.edtKdAdrZip.Location = new System.Drawing.Point(108, 132);
        this.edtKdAdrZip.Name = "edtKdAdrZip";
        this.edtKdAdrZip.Properties.MaxLength = 10;
        this.edtKdAdrZip.Size = new System.Drawing.Size(48, 20);
        this.edtKdAdrZip.TabIndex = 10;
        // 
        // edtKdAdrLZip
        // 
        this.edtKdAdrLZip.EditValue = "";
        this.edtKdAdrLZip.EnterMoveNextControl = true;
        this.edtKdAdrLZip.Location = new System.Drawing.Point(88, 132);
        this.edtKdAdrLZip.Name = "edtKdAdrLZip";
        this.edtKdAdrLZip.Properties.MaxLength = 3;
        this.edtKdAdrLZip.Size = new System.Drawing.Size(18, 20);
        this.edtKdAdrLZip.TabIndex = 9;
        // 
        // lblKdAdrZipOrt
        // 
        this.lblKdAdrZipOrt.Location = new System.Drawing.Point(6, 135);
        this.lblKdAdrZipOrt.Name = "lblKdAdrZipOrt";
        this.lblKdAdrZipOrt.Size = new System.Drawing.Size(47, 13);
        this.lblKdAdrZipOrt.TabIndex = 8;
        this.lblKdAdrZipOrt.Text = "PLZ / Ort:";
        // 
        // lblKdAdr2
        // 
        this.lblKdAdr2.Location = new System.Drawing.Point(6, 109);
        this.lblKdAdr2.Name = "lblKdAdr2";
        this.lblKdAdr2.Size = new System.Drawing.Size(39, 13);
        this.lblKdAdr2.TabIndex = 7;
        this.lblKdAdr2.Text = "2. Zeile:";
        // 
        // edtKdAdr2
        // 
        this.edtKdAdr2.EnterMoveNextControl = true;
        this.edtKdAdr2.Location = new System.Drawing.Point(88, 106);
        this.edtKdAdr2.Name = "edtKdAdr2";
        this.edtKdAdr2.Properties.MaxLength = 100;
        this.edtKdAdr2.Size = new System.Drawing.Size(213, 20);
        this.edtKdAdr2.TabIndex = 6;
        // 
        // edtKdAdr1
        // 
        this.edtKdAdr1.EnterMoveNextControl = true;
        this.edtKdAdr1.Location = new System.Drawing.Point(88, 80);
        this.edtKdAdr1.Name = "edtKdAdr1";
        this.edtKdAdr1.Properties.MaxLength = 100;
        this.edtKdAdr1.Size = new System.Drawing.Size(213, 20);
        this.edtKdAdr1.TabIndex = 5;
        // 
        // lblKdAdr1
        // 
        this.lblKdAdr1.Location = new System.Drawing.Point(5, 83);
        this.lblKdAdr1.Name = "lblKdAdr1";
        this.lblKdAdr1.Size = new System.Drawing.Size(43, 13);
        this.lblKdAdr1.TabIndex = 4;
        this.lblKdAdr1.Text = "Adresse:";
        // 
        // edtKdAdrFa
        // 
        this.edtKdAdrFa.EnterMoveNextControl = true;
        this.edtKdAdrFa.Location = new System.Drawing.Point(88, 54);
        this.edtKdAdrFa.Name = "edtKdAdrFa";
        this.edtKdAdrFa.Properties.MaxLength = 50;
        this.edtKdAdrFa.Size = new System.Drawing.Size(213, 20);
        this.edtKdAdrFa.TabIndex = 3;
        // 
        // lblKdAdrFa
        // 
        this.lblKdAdrFa.Location = new System.Drawing.Point(6, 57);
        this.lblKdAdrFa.Name = "lblKdAdrFa";
        this.lblKdAdrFa.Size = new System.Drawing.Size(30, 13);
        this.lblKdAdrFa.TabIndex = 2;
        this.lblKdAdrFa.Text = "Firma:";
        // 
        // edtKdAdrPers
        // 
        this.edtKdAdrPers.EnterMoveNextControl = true;
        this.edtKdAdrPers.Location = new System.Drawing.Point(88, 29);
        this.edtKdAdrPers.Name = "edtKdAdrPers";
        this.edtKdAdrPers.Properties.MaxLength = 50;
        this.edtKdAdrPers.Size = new System.Drawing.Size(213, 20);
        this.edtKdAdrPers.TabIndex = 1;
        // 
        // lblKdAdrPers
        // 
        this.lblKdAdrPers.Location = new System.Drawing.Point(5, 32);
        this.lblKdAdrPers.Name = "lblKdAdrPers";
        this.lblKdAdrPers.Size = new System.Drawing.Size(74, 13);
        this.lblKdAdrPers.TabIndex = 0;
        this.lblKdAdrPers.Text = "Person (z.Hd.):";
        // 
        // grpKdKontakt
        // 
        this.grpKdKontakt.Controls.Add(this.picMail2);
        this.grpKdKontakt.Controls.Add(this.picMail1);
        this.grpKdKontakt.Controls.Add(this.picWWW);
        this.grpKdKontakt.Controls.Add(this.edtKdWWW1);
        this.grpKdKontakt.Controls.Add(this.lblKdWWW);
        this.grpKdKontakt.Controls.Add(this.edtKdMail2);
        this.grpKdKontakt.Controls.Add(this.lblKdMail2);
        this.grpKdKontakt.Controls.Add(this.edtKdMail1);
        this.grpKdKontakt.Controls.Add(this.lblKdMail1);
        this.grpKdKontakt.Controls.Add(this.edtKdFax2);
        this.grpKdKontakt.Controls.Add(this.edtKdFax1);
        this.grpKdKontakt.Controls.Add(this.lblKdFax);
        this.grpKdKontakt.Controls.Add(this.edtKdMobil2);
        this.grpKdKontakt.Controls.Add(this.edtKdMobil1);
        this.grpKdKontakt.Controls.Add(this.lblKdMobil);
        this.grpKdKontakt.Controls.Add(this.edtKdTel2);
        this.grpKdKontakt.Controls.Add(this.edtKdTel1);
        this.grpKdKontakt.Controls.Add(this.lblKdTel);
        this.grpKdKontakt.Location = new System.Drawing.Point(335, 75);
        this.grpKdKontakt.Name = "grpKdKontakt";
        this.grpKdKontakt.Size = new System.Drawing.Size(302, 189);
        this.grpKdKontakt.TabIndex = 2;
        this.grpKdKontakt.Text = "Kontakt";
        // 
        // picMail2
        // 
        this.picMail2.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picMail2.Image = ((System.Drawing.Image)(resources.GetObject("picMail2.Image")));
        this.picMail2.Location = new System.Drawing.Point(277, 130);
        this.picMail2.Name = "picMail2";
        this.picMail2.Size = new System.Drawing.Size(20, 21);
        this.picMail2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.picMail2.TabIndex = 18;
        this.picMail2.TabStop = false;
        this.picMail2.Click += new System.EventHandler(this.picMail2_Click);
        // 
        // picMail1
        // 
        this.picMail1.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picMail1.Image = ((System.Drawing.Image)(resources.GetObject("picMail1.Image")));
        this.picMail1.Location = new System.Drawing.Point(277, 106);
        this.picMail1.Name = "picMail1";
        this.picMail1.Size = new System.Drawing.Size(20, 21);
        this.picMail1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.picMail1.TabIndex = 17;
        this.picMail1.TabStop = false;
        this.picMail1.Click += new System.EventHandler(this.picMail1_Click);
        // 
        // picWWW
        // 
        this.picWWW.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picWWW.Image = ((System.Drawing.Image)(resources.GetObject("picWWW.Image")));
        this.picWWW.Location = new System.Drawing.Point(277, 157);
        this.picWWW.Name = "picWWW";
        this.picWWW.Size = new System.Drawing.Size(20, 21);
        this.picWWW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.picWWW.TabIndex = 16;
        this.picWWW.TabStop = false;
        this.picWWW.Click += new System.EventHandler(this.picWWW_Click);
        // 
        // edtKdWWW1
        // 
        this.edtKdWWW1.EnterMoveNextControl = true;
        this.edtKdWWW1.Location = new System.Drawing.Point(49, 158);
        this.edtKdWWW1.Name = "edtKdWWW1";
        this.edtKdWWW1.Properties.MaxLength = 50;
        this.edtKdWWW1.Size = new System.Drawing.Size(225, 20);
        this.edtKdWWW1.TabIndex = 15;
        // 
        // lblKdWWW
        // 
        this.lblKdWWW.Location = new System.Drawing.Point(5, 161);
        this.lblKdWWW.Name = "lblKdWWW";
        this.lblKdWWW.Size = new System.Drawing.Size(24, 13);
        this.lblKdWWW.TabIndex = 14;
        this.lblKdWWW.Text = "web:";
        // 
        // edtKdMail2
        // 
        this.edtKdMail2.EnterMoveNextControl = true;
        this.edtKdMail2.Location = new System.Drawing.Point(49, 132);
        this.edtKdMail2.Name = "edtKdMail2";
        this.edtKdMail2.Properties.MaxLength = 50;
        this.edtKdMail2.Size = new System.Drawing.Size(225, 20);
        this.edtKdMail2.TabIndex = 13;
        this.edtKdMail2.ToolTip = "alternative Mailadresse (z.b. für Rechnungsversand)";
        // 
        // lblKdMail2
        // 
        this.lblKdMail2.Location = new System.Drawing.Point(5, 135);
        this.lblKdMail2.Name = "lblKdMail2";
        this.lblKdMail2.Size = new System.Drawing.Size(31, 13);
        this.lblKdMail2.TabIndex = 12;
        this.lblKdMail2.Text = "mail 2:";
        // 
        // edtKdMail1
        // 
        this.edtKdMail1.EnterMoveNextControl = true;
        this.edtKdMail1.Location = new System.Drawing.Point(49, 106);
        this.edtKdMail1.Name = "edtKdMail1";
        this.edtKdMail1.Properties.MaxLength = 50;
        this.edtKdMail1.Size = new System.Drawing.Size(225, 20);
        this.edtKdMail1.TabIndex = 11;
        // 
        // lblKdMail1
        // 
        this.lblKdMail1.Location = new System.Drawing.Point(5, 109);
        this.lblKdMail1.Name = "lblKdMail1";
        this.lblKdMail1.Size = new System.Drawing.Size(31, 13);
        this.lblKdMail1.TabIndex = 10;
        this.lblKdMail1.Text = "mail 1:";
        // 
        // edtKdFax2
        // 
        this.edtKdFax2.EnterMoveNextControl = true;
        this.edtKdFax2.Location = new System.Drawing.Point(172, 80);
        this.edtKdFax2.Name = "edtKdFax2";
        this.edtKdFax2.Properties.MaxLength = 25;
        this.edtKdFax2.Size = new System.Drawing.Size(125, 20);
        this.edtKdFax2.TabIndex = 9;
        // 
        // edtKdFax1
        // 
        this.edtKdFax1.EnterMoveNextControl = true;
        this.edtKdFax1.Location = new System.Drawing.Point(49, 80);
        this.edtKdFax1.Name = "edtKdFax1";
        this.edtKdFax1.Properties.MaxLength = 25;
        this.edtKdFax1.Size = new System.Drawing.Size(117, 20);
        this.edtKdFax1.TabIndex = 8;
        // 
        // lblKdFax
        // 
        this.lblKdFax.Location = new System.Drawing.Point(5, 83);
        this.lblKdFax.Name = "lblKdFax";
        this.lblKdFax.Size = new System.Drawing.Size(22, 13);
        this.lblKdFax.TabIndex = 7;
        this.lblKdFax.Text = "Fax:";
        // 
        // edtKdMobil2
        // 
        this.edtKdMobil2.EnterMoveNextControl = true;
        this.edtKdMobil2.Location = new System.Drawing.Point(172, 54);
        this.edtKdMobil2.Name = "edtKdMobil2";
        this.edtKdMobil2.Properties.MaxLength = 25;
        this.edtKdMobil2.Size = new System.Drawing.Size(125, 20);
        this.edtKdMobil2.TabIndex = 6;
        // 
        // edtKdMobil1
        // 
        this.edtKdMobil1.EnterMoveNextControl = true;
        this.edtKdMobil1.Location = new System.Drawing.Point(49, 54);
        this.edtKdMobil1.Name = "edtKdMobil1";
        this.edtKdMobil1.Properties.MaxLength = 25;
        this.edtKdMobil1.Size = new System.Drawing.Size(117, 20);
        this.edtKdMobil1.TabIndex = 5;
        // 
        // lblKdMobil
        // 
        this.lblKdMobil.Location = new System.Drawing.Point(5, 57);
        this.lblKdMobil.Name = "lblKdMobil";
        this.lblKdMobil.Size = new System.Drawing.Size(28, 13);
        this.lblKdMobil.TabIndex = 4;
        this.lblKdMobil.Text = "Mobil:";
        // 
        // edtKdTel2
        // 
        this.edtKdTel2.EnterMoveNextControl = true;
        this.edtKdTel2.Location = new System.Drawing.Point(172, 29);
        this.edtKdTel2.Name = "edtKdTel2";
        this.edtKdTel2.Properties.MaxLength = 25;
        this.edtKdTel2.Size = new System.Drawing.Size(125, 20);
        this.edtKdTel2.TabIndex = 3;
        // 
        // edtKdTel1
        // 
        this.edtKdTel1.EnterMoveNextControl = true;
        this.edtKdTel1.Location = new System.Drawing.Point(49, 29);
        this.edtKdTel1.Name = "edtKdTel1";
        this.edtKdTel1.Properties.MaxLength = 25;
        this.edtKdTel1.Size = new System.Drawing.Size(117, 20);
        this.edtKdTel1.TabIndex = 2;
        // 
        // lblKdTel
        // 
        this.lblKdTel.Location = new System.Drawing.Point(5, 32);
        this.lblKdTel.Name = "lblKdTel";
        this.lblKdTel.Size = new System.Drawing.Size(22, 13);
        this.lblKdTel.TabIndex = 0;
        this.lblKdTel.Text = "Tel.:";
        // 
        // frmKundeEdit
        // 
        this.ClientSize = new System.Drawing.Size(650, 411);
        this.Controls.Add(this.grpKdKontakt);
        this.Controls.Add(this.grpKdAdr);
        this.Controls.Add(this.lblHinweis);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.grpKdAbr);
        this.Controls.Add(this.grpKdAllg);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmKundeEdit";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Kunde";
        ((System.ComponentModel.ISupportInitialize)(this.grpKdAllg)).EndInit();
        this.grpKdAllg.ResumeLayout(false);
        this.grpKdAllg.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdNr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdAbr)).EndInit();
        this.grpKdAbr.ResumeLayout(false);
        this.grpKdAbr.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chkKdAbrechSperr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdUID.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdLiefnr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdPausch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkKdPausch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdAdr)).EndInit();
        this.grpKdAdr.ResumeLayout(false);
        this.grpKdAdr.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrLand.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrOrt.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrZip.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrLZip.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdr2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdr1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrFa.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdAdrPers.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpKdKontakt)).EndInit();
        this.grpKdKontakt.ResumeLayout(false);
        this.grpKdKontakt.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picMail2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMail1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picWWW)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdWWW1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMail2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMail1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdFax2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdFax1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMobil2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdMobil1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdTel2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edtKdTel1.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
}
