/*
 * Shows a dialog for reprinting a weighing slip: the user picks a record number and a copy count.
 * The constructor runs one query for the highest WG_ID whose two weight columns are both filled,
 * suggests it, and makes it the upper limit of the number field. The caller shows the dialog and
 * reads Id and Anzahl after it returns OK. Drucken sets OK in code; Abbrechen returns Cancel
 * through its designer setting.
 */
#pragma warning disable 1591

namespace PELVIVEL.Getreideaufkauf.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PELVIVEL.Getreideaufkauf.Database;
	using PELVIVEL.Tools.SQL;

	/// <summary>
	/// Dialog zum Nachdrucken eines Waagzettels.
	/// </summary>
	public class frmWaageNachdruck : DevExpress.XtraEditors.XtraForm
	{
	
		/// <summary>
		/// Konstruktor
		/// </summary>
		public frmWaageNachdruck(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The query is disposed when the block ends, so the constructor holds it only for this
			// lookup.
			using(ISQLQuery q = dbInstance.CreateQuery())
			{
				object max = q.ExecuteScalar("SELECT MAX(WG_ID) FROM MAP_WAAGE WHERE NOT WG_GW_1 IS NULL AND NOT WG_GW_2 IS NULL");
				// If no weighing has both weights, MAX returns no value and the designer range 1
				// to 10 with value 1 stays in effect.
				if(max != null && max != DBNull.Value)
				{
					// Raise MaxValue before assigning Value, otherwise the designer limit of 10
					// would clamp the suggested number.
					this.spinNummer.Properties.MaxValue = Convert.ToDecimal(max);
					this.spinNummer.Properties.MinValue = 1;
                    this.spinNummer.Value = Convert.ToDecimal(max);
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// btnOK has no DialogResult set in the designer, so this closes the dialog with OK.
			this.DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// The value stays between the limits the constructor sets. For example, if the highest
        /// complete WG_ID is 57, Id lies from 1 to 57.
        /// </summary>
        public decimal Id
        {
            get { return this.spinNummer.Value; }
        }

        public short Anzahl
        {
            // The designer limits the copy count to 1 to 10, so it fits a short.
            get { return Convert.ToInt16(this.spinDruckAnzahl.Value); }
        }

        #region Windows Form Designer generated code
        private DevExpress.XtraEditors.SpinEdit spinDruckAnzahl;
        private DevExpress.XtraEditors.LabelControl labelAnzahl;
        private DevExpress.XtraEditors.SpinEdit spinNummer;
        private DevExpress.XtraEditors.LabelControl lblNr;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null here and the check
            // skips the call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaageNachdruck));
            this.spinDruckAnzahl = new DevExpress.XtraEditors.SpinEdit();
            this.labelAnzahl = new DevExpress.XtraEditors.LabelControl();
            this.spinNummer = new DevExpress.XtraEditors.SpinEdit();
            this.lblNr = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNummer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinDruckAnzahl
            // 
            this.spinDruckAnzahl.EditValue = new decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
            this.spinDruckAnzahl.EnterMoveNextControl = true;
            this.spinDruckAnzahl.Location = new System.Drawing.Point(262, 15);
            this.spinDruckAnzahl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinDruckAnzahl.Name = "spinDruckAnzahl";
            this.spinDruckAnzahl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinDruckAnzahl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDruckAnzahl.Properties.Mask.EditMask = "f0";
            this.spinDruckAnzahl.Properties.MaxValue = new decimal(new int[] {
                                                                                 10,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.spinDruckAnzahl.Properties.MinValue = new decimal(new int[] {
                                                                                 1,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.spinDruckAnzahl.Size = new System.Drawing.Size(67, 22);
            this.spinDruckAnzahl.TabIndex = 1;
            // 
            // labelAnzahl
            // 
            this.labelAnzahl.Location = new System.Drawing.Point(192, 18);
            this.labelAnzahl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelAnzahl.Name = "labelAnzahl";
            this.labelAnzahl.Size = new System.Drawing.Size(65, 16);
            this.labelAnzahl.TabIndex = 0;
            this.labelAnzahl.Text = "Exemplare:";
            // 
            // spinNummer
            // 
            this.spinNummer.EditValue = new decimal(new int[] {
                                                                  1,
                                                                  0,
                                                                  0,
                                                                  0});
            this.spinNummer.EnterMoveNextControl = true;
            this.spinNummer.Location = new System.Drawing.Point(66, 15);
            this.spinNummer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinNummer.Name = "spinNummer";
            this.spinNummer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinNummer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                               new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinNummer.Properties.Mask.EditMask = "f0";
            this.spinNummer.Properties.MaxValue = new decimal(new int[] {
                                                                            10,
                                                                            0,
                                                                            0,
                                                                            0});
            this.spinNummer.Properties.MinValue = new decimal(new int[] {
                                                                            1,
                                                                            0,
                                                                            0,
                                                                            0});
            this.spinNummer.Size = new System.Drawing.Size(98, 22);
            this.spinNummer.TabIndex = 5;
            // 
            // lblNr
            // 
            this.lblNr.Location = new System.Drawing.Point(9, 18);
            this.lblNr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblNr.Name = "lblNr";
            this.lblNr.Size = new System.Drawing.Size(54, 16);
            this.lblNr.TabIndex = 4;
            this.lblNr.Text = "Nummer:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(192, 64);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Abbrechen";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(38, 64);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&Drucken";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmWaageNachdruck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 111);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnCancel,
                                                                          this.btnOK,
                                                                          this.spinNummer,
                                                                          this.lblNr,
                                                                          this.spinDruckAnzahl,
                                                                          this.labelAnzahl});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaageNachdruck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Waagzettel nachdrucken";
            ((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNummer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
		#endregion
	}
}
#pragma warning restore 1591
