/*
 * Dialog that edits one culture row: the number is shown read-only, and the name (up to 50
 * characters) is editable. The constructor copies columns 0 and 2 of the caller's row into the
 * editors. A row with a DBNull number starts as modified. FinishEdit rejects an empty name. Save
 * writes the name back into column 2 of the same row, persists it through a KULTUR writer, then
 * calls base.Save. The OK and Cancel buttons only delegate to OnOk and OnCancel.
 */
namespace PELVIVEL.Getreideaufkauf.Forms
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using PELVIVEL.Getreideaufkauf.Database;
	using PELVIVEL.Getreideaufkauf.Database.Tables;
	using PELVIVEL.Tools;
	using PELVIVEL.Tools.SQL;
	using PELVIVEL.Base.Forms;

	public class frmKulturEdit : frmBase
	{
		private DevExpress.XtraEditors.TextEdit edtName;
		private DevExpress.XtraEditors.TextEdit edtNr;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblNr;
		private DevExpress.XtraEditors.LabelControl lblName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblNr = new DevExpress.XtraEditors.LabelControl();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.edtName = new DevExpress.XtraEditors.TextEdit();
			this.edtNr = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(110, 53);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(253, 53);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 8;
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
			this.lblName.Location = new System.Drawing.Point(170, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(76, 16);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Bezeichnung:";
			// 
			// edtName
			// 
			this.edtName.EnterMoveNextControl = true;
			this.edtName.Location = new System.Drawing.Point(252, 12);
			this.edtName.Name = "edtName";
			this.edtName.Properties.MaxLength = 50;
			this.edtName.Size = new System.Drawing.Size(222, 22);
			this.edtName.TabIndex = 3;
			// 
			// edtNr
			// 
			this.edtNr.Enabled = false;
			this.edtNr.EnterMoveNextControl = true;
			this.edtNr.Location = new System.Drawing.Point(72, 12);
			this.edtNr.Name = "edtNr";
			this.edtNr.Properties.ReadOnly = true;
			this.edtNr.Size = new System.Drawing.Size(71, 22);
			this.edtNr.TabIndex = 1;
			// 
			// frmKulturEdit
			// 
			this.ClientSize = new System.Drawing.Size(486, 91);
			this.Controls.Add(this.edtNr);
			this.Controls.Add(this.edtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmKulturEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kultur bearbeiten ";
			((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private Instance dbInstance;
		/// <summary>
		/// The caller's row, changed in place by Save, so the caller sees the new name without
		/// reloading.
		/// </summary>
		private DataRow dr;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dbInstance"></param>
		/// <param name="dr"></param>
		public frmKulturEdit(Instance dbInstance, DataRow dr)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);
			this.dbInstance = dbInstance;
			this.dr = dr;
			// Only columns 0 and 2 are used; column 1 is neither shown nor changed.
			edtNr.EditValue = dr[0];
			edtName.EditValue = dr[2];
			// A row without a number (dr[0] is DBNull) starts modified; an existing row starts
			// unmodified.
			Modified = dr[0] == DBNull.Value;
		}

		protected override bool FinishEdit()
		{
			// Only an exactly empty text fails; a name of spaces passes.
			if (edtName.Text == String.Empty)
				return false;
			return true;
		}

		protected override bool Save()
		{
			DataWriter Writer = KULTUR.CreateWriter(dbInstance);
			// Only the name column is written back; the number in column 0 is left as it was.
			dr[2] = edtName.EditValue;
			Writer.SaveModified( dr);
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
	}
}
