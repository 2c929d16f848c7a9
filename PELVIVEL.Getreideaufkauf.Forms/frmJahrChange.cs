/*
 * Dialog for choosing a business year and whether lists are limited to that year. The caller sets
 * and reads Jahr and AnzeigeNurJahr around ShowDialog. The OK and Cancel buttons set DialogResult,
 * and Enter and Escape trigger them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public class frmJahrChange : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SpinEdit spinJahr;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit checkAnzeigeNurJahr;
		public frmJahrChange()
		{
			InitializeComponent();
		}
		public int Jahr
		{
			// The spin editor holds a decimal from 1900 to 2100, which is converted to int here.
			get { return Convert.ToInt32(spinJahr.EditValue); }
			// This value is written straight to the editor, which is limited to 1900–2100.
			set { spinJahr.EditValue = value; }
		}
		public bool AnzeigeNurJahr
		{
			// The box starts checked unless the caller sets it otherwise.
			get { return this.checkAnzeigeNurJahr.Checked; }
			set { this.checkAnzeigeNurJahr.Checked = value; }
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer erzeugter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJahrChange));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.spinJahr = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkAnzeigeNurJahr = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJahr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnzeigeNurJahr.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(252, 142);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Abbrechen";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(85, 142);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            // 
            // spinJahr
            // 
            this.spinJahr.EditValue = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.spinJahr.Location = new System.Drawing.Point(372, 32);
            this.spinJahr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinJahr.Name = "spinJahr";
            this.spinJahr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJahr.Properties.Mask.EditMask = "f0";
            this.spinJahr.Properties.MaxValue = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.spinJahr.Properties.MinValue = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.spinJahr.Size = new System.Drawing.Size(65, 22);
            toolTipTitleItem1.Text = "für Erfassung neuer Geschäftsfälle";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Neue Lieferungen, Abrechnungen, Chargen, etc. werden dem aktuell ausgewählten Ges" +
                "chäftsjahr  hinzugefügt.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.spinJahr.SuperTip = superToolTip1;
            this.spinJahr.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 36);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(335, 16);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Auswahl Geschäftsjahr für Erfassung neuer Geschäftsfälle:";
            // 
            // checkAnzeigeNurJahr
            // 
            this.checkAnzeigeNurJahr.EditValue = true;
            this.checkAnzeigeNurJahr.Location = new System.Drawing.Point(14, 76);
            this.checkAnzeigeNurJahr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkAnzeigeNurJahr.Name = "checkAnzeigeNurJahr";
            this.checkAnzeigeNurJahr.Properties.Caption = "Anzeigen (Listen) ebenfalls auf das aktuelle Geschäftsjahr einschränken.";
            this.checkAnzeigeNurJahr.Size = new System.Drawing.Size(437, 21);
            this.checkAnzeigeNurJahr.TabIndex = 2;
            // 
            // frmJahrChange
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(476, 193);
            this.Controls.Add(this.checkAnzeigeNurJahr);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinJahr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmJahrChange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Geschäftsjahr wechseln";
            ((System.ComponentModel.ISupportInitialize)(this.spinJahr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnzeigeNurJahr.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
    
}
