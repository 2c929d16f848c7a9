/*
 * A modal dialog collects three choices before a new settlement is created: its kind, delivery
 * direction and proforma flag. The constructor asks frmAbrech.CheckBraugersteInstalled and, on
 * false, labels the second kind as not installed and makes the kind group read-only. OK and Cancel
 * only set DialogResult; callers then read Auswahl, Proforma and EingangAusgang.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class frmAbrechNewVorauswahl : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        #region
        private DevExpress.XtraEditors.RadioGroup radioAuswahl;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private bool braugersteInstalled = true;
        private DevExpress.XtraEditors.CheckEdit chkProforma;
        private DevExpress.XtraEditors.RadioGroup radioGrpEA;
        #endregion

        public frmAbrechNewVorauswahl()
        {
            braugersteInstalled = Forms.frmAbrech.CheckBraugersteInstalled();
            InitializeComponent();
            if (!braugersteInstalled) 
            {
                // Items[1] exists only once InitializeComponent has run, so this has to come after
                // it.
                radioAuswahl.Properties.Items[1].Description += " (nicht installiert)";
                radioAuswahl.Properties.ReadOnly = true;
            }
        }
        public Int32 Auswahl
        {
            // The index is 0 for the normal settlement and 1 for the Braugerste one.
            get { return radioAuswahl.SelectedIndex; }
        }
        public Boolean Proforma
        {
            get { return chkProforma.Checked; }
        }
        public Decimal EingangAusgang
        {
            get 
            {
                // The item values are 1 for Anlieferung and -1 for Auslieferung, and the designer
                // starts at 1.
                return Convert.ToDecimal(radioGrpEA.EditValue); 
            }
            set
            {
                radioGrpEA.EditValue = value;
            }
        }
        private void radioAuswahl_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // A second guard beside ReadOnly, so index 1 is reset to 0 whenever it gets selected
            // while Braugerste is unavailable.
            if (radioAuswahl.SelectedIndex == 1 && !braugersteInstalled)
            {
                radioAuswahl.SelectedIndex = 0;
            }
        }
        private void frmAbrechNewVorauswahl_Load(Object sender, EventArgs e)
        { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioAuswahl = new DevExpress.XtraEditors.RadioGroup();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkProforma = new DevExpress.XtraEditors.CheckEdit();
            this.radioGrpEA = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.radioAuswahl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProforma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpEA.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioAuswahl
            // 
            this.radioAuswahl.EditValue = ((decimal)(0));
            this.radioAuswahl.Location = new System.Drawing.Point(12, 52);
            this.radioAuswahl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioAuswahl.Name = "radioAuswahl";
            this.radioAuswahl.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((decimal)(0)), "Normale Abrechnung"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((decimal)(1)), "Braugerstenabrechnung")});
            this.radioAuswahl.Size = new System.Drawing.Size(405, 93);
            this.radioAuswahl.TabIndex = 0;
            this.radioAuswahl.SelectedIndexChanged += new System.EventHandler(this.radioAuswahl_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 190);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Abbrechen";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(72, 190);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            // 
            // chkProforma
            // 
            this.chkProforma.Location = new System.Drawing.Point(12, 152);
            this.chkProforma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkProforma.Name = "chkProforma";
            this.chkProforma.Properties.Caption = "Proforma-Abrechnung (zur Anzeige - es erfolgt keine Buchung)";
            this.chkProforma.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkProforma.Size = new System.Drawing.Size(405, 21);
            this.chkProforma.TabIndex = 6;
            // 
            // radioGrpEA
            // 
            this.radioGrpEA.EditValue = ((decimal)(1));
            this.radioGrpEA.Location = new System.Drawing.Point(14, 12);
            this.radioGrpEA.Name = "radioGrpEA";
            this.radioGrpEA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGrpEA.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((decimal)(1)), "Anlieferung"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((decimal)(-1)), "Auslieferung")});
            this.radioGrpEA.Size = new System.Drawing.Size(405, 27);
            this.radioGrpEA.TabIndex = 12;
            // 
            // frmAbrechNewVorauswahl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 233);
            this.Controls.Add(this.radioGrpEA);
            this.Controls.Add(this.chkProforma);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.radioAuswahl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbrechNewVorauswahl";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Neue Abrechnung erstellen";
            this.Load += new System.EventHandler(this.frmAbrechNewVorauswahl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radioAuswahl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProforma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpEA.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
