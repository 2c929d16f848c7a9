/*
 * Shows a small dialog that edits two short booking codes, one for incoming and one for outgoing
 * invoices. The constructor reads both values from a CFG object built over the given database
 * instance and puts them into two text editors. Clicking OK assigns the edited text back to the
 * same CFG properties on a new CFG and closes the form. Cancel writes nothing: its DialogResult
 * closes a modally shown dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public class frmBMDSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Kept from construction so that the load in the constructor and the save in btnOK_Click
		/// both build their CFG over the same database instance.
		/// </summary>
		PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.GroupControl groupBS;
		private DevExpress.XtraEditors.LabelControl labelBSAR;
		private DevExpress.XtraEditors.TextEdit edtBSAR;
		private DevExpress.XtraEditors.LabelControl labelBSER;
		private DevExpress.XtraEditors.TextEdit edtBSER;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmBMDSettings(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			InitializeComponent();
			// Runs after InitializeComponent because the edit controls only exist from there on;
			// setting Text earlier would throw a NullReferenceException.
			PELVIVEL.Getreideaufkauf.Database.Tables.CFG cFG = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(this.dbInstance);
			// edtBSER pairs with BMD_BS_ER and edtBSAR with BMD_BS_AR, and btnOK_Click writes them
			// back in the same pairing; swapping one side would cross the two codes.
			this.edtBSER.Text = cFG.BMD_BS_ER;
			this.edtBSAR.Text = cFG.BMD_BS_AR;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A new CFG is built here because the constructor keeps no reference to the one it
			// read from.
			PELVIVEL.Getreideaufkauf.Database.Tables.CFG cFG = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(this.dbInstance);
			// Text is saved as typed, including empty; the editors cap input at 10 characters.
			cFG.BMD_BS_ER = this.edtBSER.Text;
			cFG.BMD_BS_AR = this.edtBSAR.Text;
			// No DialogResult is set on btnOK, so a caller using ShowDialog gets Cancel here too
			// and cannot tell saving from cancelling.
			Close();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// False on the finalizer path, where managed components must not be touched.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call also disposes the child controls added to Controls, such as the
			// buttons and the group box.
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupBS = new DevExpress.XtraEditors.GroupControl();
            this.labelBSER = new DevExpress.XtraEditors.LabelControl();
            this.edtBSER = new DevExpress.XtraEditors.TextEdit();
            this.labelBSAR = new DevExpress.XtraEditors.LabelControl();
            this.edtBSAR = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBS)).BeginInit();
            this.groupBS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSER.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSAR.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(145, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Abbrechen";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(12, 142);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            toolTipTitleItem1.Text = "Übernimmt den ermittelten Grundpreis in die Bearbeitungsmaske ";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnOK.SuperTip = superToolTip1;
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "&Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBS
            // 
            this.groupBS.Controls.Add(this.labelBSAR);
            this.groupBS.Controls.Add(this.edtBSAR);
            this.groupBS.Controls.Add(this.labelBSER);
            this.groupBS.Controls.Add(this.edtBSER);
            this.groupBS.Location = new System.Drawing.Point(12, 12);
            this.groupBS.Name = "groupBS";
            this.groupBS.Size = new System.Drawing.Size(245, 117);
            this.groupBS.TabIndex = 10;
            this.groupBS.Text = "Buchungssymbole";
            // 
            // labelBSER
            // 
            this.labelBSER.Location = new System.Drawing.Point(20, 35);
            this.labelBSER.Name = "labelBSER";
            this.labelBSER.Size = new System.Drawing.Size(95, 13);
            this.labelBSER.TabIndex = 4;
            this.labelBSER.Text = "Eingangsrechnung :";
            // 
            // edtBSER
            // 
            this.edtBSER.Location = new System.Drawing.Point(133, 32);
            this.edtBSER.Name = "edtBSER";
            this.edtBSER.Properties.MaxLength = 10;
            this.edtBSER.Size = new System.Drawing.Size(49, 20);
            toolTipTitleItem2.Text = "Ordner für Datenexport an SC-WARE";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Geben Sie hier den (UNC) Pfad an, in den die Dateien für den Export nach SC-Ware " +
                "abgelegt werden.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.edtBSER.SuperTip = superToolTip2;
            this.edtBSER.TabIndex = 5;
            // 
            // labelBSAR
            // 
            this.labelBSAR.Location = new System.Drawing.Point(20, 73);
            this.labelBSAR.Name = "labelBSAR";
            this.labelBSAR.Size = new System.Drawing.Size(99, 13);
            this.labelBSAR.TabIndex = 6;
            this.labelBSAR.Text = "Ausgangsrechnung :";
            // 
            // edtBSAR
            // 
            this.edtBSAR.Location = new System.Drawing.Point(133, 70);
            this.edtBSAR.Name = "edtBSAR";
            this.edtBSAR.Properties.MaxLength = 10;
            this.edtBSAR.Size = new System.Drawing.Size(49, 20);
            toolTipTitleItem3.Text = "Ordner für Datenexport an SC-WARE";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Geben Sie hier den (UNC) Pfad an, in den die Dateien für den Export nach SC-Ware " +
                "abgelegt werden.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem2);
            this.edtBSAR.SuperTip = superToolTip3;
            this.edtBSAR.TabIndex = 7;
            // 
            // frmBMDSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 177);
            this.Controls.Add(this.groupBS);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBMDSettings";
            this.Text = "BMD Einstellungen";
            ((System.ComponentModel.ISupportInitialize)(this.groupBS)).EndInit();
            this.groupBS.ResumeLayout(false);
            this.groupBS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSER.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSAR.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
