/*
 * Dialog that edits one silo DataRow in place, for both new and existing rows. The constructor
 * copies columns 0 to 3 into the editors, and Save writes the edited values back into the same row
 * before passing it to the SILO writer. FinishEdit rejects an empty name before saving. The type
 * radio group gets its own key handling so Tab and Enter move focus as they do in text fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;
using DevExpress.XtraEditors;
using DevExpress.Utils; 
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;


namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Formal zur Bearbeitung der Silo-Stammdaten.
	/// </summary>
	public class frmSiloEdit : PELVIVEL.Base.Forms.frmBase
	{
		private System.ComponentModel.IContainer components;
		private SimpleButton btnOK;
		private SimpleButton btnCancel;
		private LabelControl lblNr;
		private LabelControl lblName;
		private TextEdit edtName;
		private TextEdit edtNr;
		private LabelControl lblKap;
		private TextEdit edtKap;
		private LabelControl labelControl1;
		private RadioGroup radioGrpTyp;
		private LabelControl lblTyp;
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
		private DataRow dr;
		

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		private void InitializeComponent()
		{
			//Initialisierung des Formulars
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblNr = new DevExpress.XtraEditors.LabelControl();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.edtName = new DevExpress.XtraEditors.TextEdit();
			this.edtNr = new DevExpress.XtraEditors.TextEdit();
			this.lblKap = new DevExpress.XtraEditors.LabelControl();
			this.edtKap = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.radioGrpTyp = new DevExpress.XtraEditors.RadioGroup();
			this.lblTyp = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtKap.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGrpTyp.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(98, 94);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 94);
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
			this.lblName.Location = new System.Drawing.Point(141, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(76, 16);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Bezeichnung:";
			// 
			// edtName
			// 
			this.edtName.EnterMoveNextControl = true;
			this.edtName.Location = new System.Drawing.Point(223, 12);
			this.edtName.Name = "edtName";
			this.edtName.Properties.MaxLength = 50;
			this.edtName.Size = new System.Drawing.Size(197, 22);
			this.edtName.TabIndex = 3;
			// 
			// edtNr
			// 
			this.edtNr.Enabled = false;
			this.edtNr.EnterMoveNextControl = true;
			this.edtNr.Location = new System.Drawing.Point(72, 12);
			this.edtNr.Name = "edtNr";
			this.edtNr.Properties.ReadOnly = true;
			this.edtNr.Size = new System.Drawing.Size(52, 22);
			this.edtNr.TabIndex = 1;
			// 
			// lblKap
			// 
			this.lblKap.Location = new System.Drawing.Point(284, 52);
			this.lblKap.Name = "lblKap";
			this.lblKap.Size = new System.Drawing.Size(57, 16);
			this.lblKap.TabIndex = 6;
			this.lblKap.Text = "Kapazität:";
			// 
			// edtKap
			// 
			this.edtKap.EnterMoveNextControl = true;
			this.edtKap.Location = new System.Drawing.Point(347, 49);
			this.edtKap.Name = "edtKap";
			this.edtKap.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.edtKap.Properties.Mask.EditMask = "n2";
			this.edtKap.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtKap.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edtKap.Size = new System.Drawing.Size(58, 22);
			this.edtKap.TabIndex = 7;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(412, 52);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(17, 16);
			this.labelControl1.TabIndex = 8;
			this.labelControl1.Text = "m³";
			// 
			// radioGrpTyp
			// 
			this.radioGrpTyp.Location = new System.Drawing.Point(72, 42);
			this.radioGrpTyp.Name = "radioGrpTyp";
			this.radioGrpTyp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGrpTyp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																											new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Alle"),
																											new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Korn"),
																											new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Mehl")});
			this.radioGrpTyp.Size = new System.Drawing.Size(200, 29);
			this.radioGrpTyp.TabIndex = 5;
			this.radioGrpTyp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioGrpTyp_KeyDown);
			// 
			// lblTyp
			// 
			this.lblTyp.Location = new System.Drawing.Point(12, 52);
			this.lblTyp.Name = "lblTyp";
			this.lblTyp.Size = new System.Drawing.Size(26, 16);
			this.lblTyp.TabIndex = 4;
			this.lblTyp.Text = "Typ:";
			// 
			// frmSiloEdit
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(441, 129);
			this.Controls.Add(this.lblTyp);
			this.Controls.Add(this.radioGrpTyp);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.edtKap);
			this.Controls.Add(this.lblKap);
			this.Controls.Add(this.edtNr);
			this.Controls.Add(this.edtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmSiloEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Silo Stammdaten";
			((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtKap.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGrpTyp.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}



		/// <summary>
		/// Konstruktor für Bearbeiten - Modus
		/// </summary>
		/// <param name="dbInstance">Aktuelle Datenbankinstanz</param>
		/// <param name="dr">DataRow für entsprechende Silo-Daten</param>
		public frmSiloEdit(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, DataRow dr)
		{
			InitializeComponent();
			// SuperTips für OK/Abbrechen aktivieren.
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);

            
			//parameter holen
			
			this.dbInstance = dbInstance;
			this.dr = dr;

			// Columns are used by position: 0 key, 1 name, 2 capacity, 3 type.
			edtNr.EditValue = dr[0];
			edtName.EditValue = dr[1];
			edtKap.EditValue = dr[2];


			// A missing type is shown as 0, "Alle"; 1 is "Korn" and 2 is "Mehl".
			if(dr[3] == DBNull.Value)
			{
				radioGrpTyp.EditValue = 0;
			}
			else
			{
				radioGrpTyp.EditValue = Convert.ToInt32(dr[3]);
			}
		
			// Falls keine SILO_ID im Datensatz vorhanden ist, wurde eine Neuer Datensatz
			// übergeben => Flag Neu
			Modified = dr[0] == DBNull.Value;
		}

		#region "Abschließende Prüfungen in OnClosing"

		protected override bool FinishEdit()
		{
			// Prüfen ob SILO_NAME eingegeben wurde
			if(string.IsNullOrEmpty(edtName.Text))
			{
				MessageBox.Show(this, "Die Eingabe eines Namens für die Lagertstelle ist erforderlich", 
					"Eingabe",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return base.FinishEdit();
		}

		#endregion

		/// <summary>
		/// SaveMethode muß überschrieben werden und die Spezifische Speichermethode aufrufen!
		/// </summary>
		protected override bool Save()
		{
			// A new writer is created on each save; the key in column 0 is never written back from
			// the form.
			DataWriter writer	= PELVIVEL.Getreideaufkauf.Database.Tables.SILO.CreateWriter(dbInstance);

            // Neue Werte in den Madenten Ersetzen.
			dr[1] = edtName.EditValue;
			dr[2] = edtKap.EditValue;
			// The radio value is stored as a 16-bit integer, so 2 ("Mehl") is written as short 2.
			dr[3] = Convert.ToInt16(radioGrpTyp.EditValue);

			writer.SaveModified(dr);

			// The base save runs only after the row has been written.
			return base.Save();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			OnOk();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel();
		}

		private void radioGrpTyp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Plain Tab or Enter moves focus to the next tab stop, the capacity field, instead of
			// the radio group handling the key.
			if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
			{
				if(e.Modifiers == Keys.None)
				{
					radioGrpTyp.Parent.FindForm().SelectNextControl(radioGrpTyp,true,true,true,true);
					e.Handled = true;
				}
			}
			// Shift+Tab moves focus backwards; e.Handled stops the radio group from also acting on
			// the key.
			if(e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift)
			{
				radioGrpTyp.Parent.FindForm().SelectNextControl(radioGrpTyp,false,true,true,true);
				e.Handled = true;
			}
		}
	}
}
