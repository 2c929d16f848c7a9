/*
 * Cancels one settlement row after the user confirms it in a dialog. The constructor fills the
 * prompt and both date editors from the passed row. The OK button sets Modified and hands control
 * to the base OnOk. FinishEdit checks the dates, and Save writes the changes under the shared
 * writer's transaction. Save sets the cancellation date on the settlement and gives it a new
 * number. It then inserts a reversing copy of each booking that is not already a reversal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Database = PELVIVEL.Getreideaufkauf.Database;
using SQL = PELVIVEL.Tools.SQL;



namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Dialog that cancels a settlement: stores the cancellation date, gives the settlement a new
    /// number and inserts a reversing copy of each of its bookings.
    /// </summary>
    public class frmAbrechStorno : PELVIVEL.Base.Forms.frmBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblText;
        protected DevExpress.XtraEditors.DateEdit edtStornoDatum;
        protected DevExpress.XtraEditors.LabelControl lglStornoDatum;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        protected DevExpress.XtraEditors.DateEdit edtValDatum;
        protected DevExpress.XtraEditors.LabelControl lglValDatum;
        /// <summary>
        /// Used only in Save, to draw the next number and to select and write the settlement's
        /// bookings.
        /// </summary>
        private Database.Instance dbInstance;
        /// <summary>
        /// Supplied by the caller; Save begins, commits or rolls back its transaction and saves the
        /// settlement row through it.
        /// </summary>
        protected PELVIVEL.Tools.SQL.DataWriter writer;
        /// <summary>
        /// The code reads this row by position: column 0 is the key bound to RG_ID, 1 is the number
        /// shown in the prompt and 2 is the invoice date; Save writes columns 15 and 16.
        /// </summary>
        private DataRow dr;

        #region von Windows Form-Designer generierter Code

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new DevExpress.XtraEditors.LabelControl();
            this.edtStornoDatum = new DevExpress.XtraEditors.DateEdit();
            this.lglStornoDatum = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.edtValDatum = new DevExpress.XtraEditors.DateEdit();
            this.lglValDatum = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtStornoDatum.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStornoDatum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtValDatum.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtValDatum.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblText.Appearance.Options.UseBorderColor = true;
            this.lblText.Appearance.Options.UseTextOptions = true;
            this.lblText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lblText.Location = new System.Drawing.Point(14, 15);
            this.lblText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(444, 89);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Wollen Sie die Abrechnung {0} jetzt stornieren?\r\n\r\nDieser Vorgang kann nicht Rück" +
                "gängig gemacht werden!";
            // 
            // edtStornoDatum
            // 
            this.edtStornoDatum.EditValue = null;
            this.edtStornoDatum.EnterMoveNextControl = true;
            this.edtStornoDatum.Location = new System.Drawing.Point(328, 118);
            this.edtStornoDatum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtStornoDatum.Name = "edtStornoDatum";
            this.edtStornoDatum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtStornoDatum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.edtStornoDatum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtStornoDatum.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtStornoDatum.Size = new System.Drawing.Size(131, 22);
            this.edtStornoDatum.TabIndex = 2;
            // 
            // lglStornoDatum
            // 
            this.lglStornoDatum.Location = new System.Drawing.Point(14, 122);
            this.lglStornoDatum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lglStornoDatum.Name = "lglStornoDatum";
            this.lglStornoDatum.Size = new System.Drawing.Size(308, 16);
            this.lglStornoDatum.TabIndex = 1;
            this.lglStornoDatum.Text = "Datum mit dem die Abrechnung storniert werden soll:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 193);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(92, 193);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&Stornieren";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // edtValDatum
            // 
            this.edtValDatum.EditValue = null;
            this.edtValDatum.EnterMoveNextControl = true;
            this.edtValDatum.Location = new System.Drawing.Point(328, 146);
            this.edtValDatum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtValDatum.Name = "edtValDatum";
            this.edtValDatum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtValDatum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.edtValDatum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtValDatum.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtValDatum.Size = new System.Drawing.Size(131, 22);
            this.edtValDatum.TabIndex = 4;
            // 
            // lglValDatum
            // 
            this.lglValDatum.Location = new System.Drawing.Point(237, 149);
            this.lglValDatum.Name = "lglValDatum";
            this.lglValDatum.Size = new System.Drawing.Size(84, 16);
            this.lglValDatum.TabIndex = 3;
            this.lglValDatum.Text = "Valutendatum:";
            // 
            // frmAbrechStorno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 234);
            this.Controls.Add(this.lglValDatum);
            this.Controls.Add(this.edtValDatum);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.edtStornoDatum);
            this.Controls.Add(this.lglStornoDatum);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbrechStorno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Abrechnung stornieren";
            ((System.ComponentModel.ISupportInitialize)(this.edtStornoDatum.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStornoDatum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtValDatum.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtValDatum.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        public frmAbrechStorno(Database.Instance dbInstance, DataRow dr, SQL.DataWriter writer)
        {
            this.dbInstance = dbInstance;
            this.dr = dr;
            this.writer = writer;
            // The controls are created here, so the label and editors below can only be filled
            // after this call.
            InitializeComponent();

            // The label text holds a {0} placeholder that is filled with the settlement number
            // from column 1.
            lblText.Text = String.Format(lblText.Text, dr[1].ToString());
            // Both dates start at the invoice date in column 2, which is also the earliest
            // cancellation date FinishEdit accepts.
            edtStornoDatum.EditValue = dr[2];
            edtValDatum.EditValue = dr[2];
            ModifiedFlag = "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Modified = true;
            OnOk();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Modified = false;
            OnCancel();
        }

        protected override bool FinishEdit()
        {
            // Both null and DBNull count as an empty date, since the editor can hold either.
            if (edtStornoDatum.EditValue == null || edtStornoDatum.EditValue == DBNull.Value)
            {
                MessageBox.Show(this, "Wählen Sie ein Stornodatum aus!", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edtStornoDatum.Focus();
                return false;
            }
            // The cast assumes column 2 holds a DateTime; a DBNull there would throw here.
            if ((DateTime)edtStornoDatum.EditValue < (DateTime)dr[2])
            {
                MessageBox.Show(this, "Das Stornodatum darf nicht vor dem Rechnungsdatum "
                    + ((DateTime)dr[2]).ToShortDateString() + "" +
                    " liegen!", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edtStornoDatum.Focus();
                return false;
            }
            // An empty value date is not an error; it silently takes the cancellation date.
            if (edtValDatum.EditValue == null || edtValDatum.EditValue == DBNull.Value)
            {
                edtValDatum.EditValue = edtStornoDatum.EditValue;
            }
            return true;
        }

        protected override bool Save()
        {
            // The settlement update, its row save and the commit all go through this writer's
            // transaction.
            writer.BeginTransaction();
            try
            {

            object stornoDatum = edtStornoDatum.EditValue;
            SQL.ISQLQuery qry = writer.Query;

            qry.SetParam("RG_ID", dr[0]);
            qry.SetParam("ABR_STORNO", stornoDatum);
            // The parameter names match the :ABR_STORNO and :RG_ID placeholders, and the rows are
            // matched by column 0 of the settlement row.
            qry.ExecuteCommand("UPDATE MAP_ABRECH SET ABR_STORNO = :ABR_STORNO WHERE RG_ID = :RG_ID", SQL.SQLQueryType.SQLUpdateData);

            // Abrechnung in DataRow updaten
            dr[15] = stornoDatum;

            // Neuer ReNr
            string rg_Nr = Database.Tables.RECH.NextNr(dbInstance, (DateTime)dr[15]);
            // A number starting with "__" gets the prefix "ER" in place of those two characters,
            // e.g. "__0042" becomes "ER0042".
            if (rg_Nr.StartsWith("__"))
            {
                rg_Nr = "ER" + rg_Nr.Substring(2);
            }
            dr[16] = rg_Nr;

            // The row is saved after the new number is set, so column 16 is written in the same
            // save as the cancellation date.
            writer.Save(dr);

            // Stornobuchungen erstellen
            DataTable buchungen = Database.Tables.BUCH.SelectRech(this.dbInstance, this.dr[0]);
            // Booking inserts use their own writer; its query shares the connection and so the
            // settlement writer's transaction.
            SQL.DataWriter buchWriter = Database.Tables.BUCH.CreateWriter(this.dbInstance);
            // For example, with three bookings of which one already has flag 1, two reversal rows
            // are inserted.
            for (int i = 0; i < buchungen.Rows.Count; i++)
            {
                DataRow drb = buchungen.Rows[i];
                // Rows with flag 1 are already reversals and are skipped, so cancelling twice does
                // not reverse a reversal.
                if (drb[6].ToString() != "1") // Keine Stornopostionen nochmals stornieren
                {
                    drb[17] = rg_Nr;            // Abrechnungsnummer
                    drb[5] = stornoDatum;       // Buchungsdatum
                    drb[21] = edtValDatum.EditValue; // Valuta von Stornodialog
                    drb[22] = DBNull.Value;            // keine Fälligkeit bei Stornos
                    // The text is prefixed rather than replaced, so the reversal still shows the
                    // original booking text.
                    drb[12] = "Storno: " + drb[12];
                    // The order ID is cleared so the reversal is not tied to the original order.
                    drb[1] = DBNull.Value; // Order-ID löschen
                    // Setting the flag last keeps the check above valid for rows read later.
                    drb[6] = 1;                 // Als Storno kennzeichnen
                    // Each changed row is only inserted; this loop writes no update to the
                    // original bookings.
                    buchWriter.Insert(drb);
                }
            }

            // The commit comes only after every insert. If any step throws, the catch rolls back
            // and rethrows, so the date, the number and the reversals are not kept in the
            // database. The values already set in dr and in the booking rows remain in memory.
            writer.CommitTransaction();
            }
            catch
            {
                writer.RollbackTransaction();
                throw;
            }

            // True is reached only after a successful commit; a failure surfaces as the rethrown
            // exception rather than as false.
            return true;
        }


    }
}
