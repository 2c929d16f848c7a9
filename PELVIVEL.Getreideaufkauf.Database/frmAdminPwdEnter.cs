/*
 * A modal dialog that asks for the administrator password and checks it against the given database
 * instance. OK closes the dialog only after a successful check; Cancel, Escape or closing the
 * window ends it with Cancel.
 */
using System;
using System.Drawing;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Log;
using DevExpress.XtraEditors;

namespace PELVIVEL.Getreideaufkauf.Database
{
	public class frmAdminPwdEnter : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private LabelControl lblPwd;
		private TextEdit edtPwd;
		private SimpleButton btnCancel;
		private SimpleButton btnOK;
		/// <summary>
		/// Supplies CheckAdminPwd; the constructor sets it before building the controls.
		/// </summary>
		private Instance dbInstance;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdminPwdEnter));
			this.lblPwd = new DevExpress.XtraEditors.LabelControl();
			this.edtPwd = new DevExpress.XtraEditors.TextEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.edtPwd.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPwd
			// 
			this.lblPwd.Location = new System.Drawing.Point(12, 23);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(48, 13);
			this.lblPwd.TabIndex = 0;
			this.lblPwd.Text = "Passwort:";
			// 
			// edtPwd
			// 
			this.edtPwd.Location = new System.Drawing.Point(88, 20);
			this.edtPwd.Name = "edtPwd";
			this.edtPwd.Properties.PasswordChar = '*';
			this.edtPwd.Size = new System.Drawing.Size(224, 20);
			this.edtPwd.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(190, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(47, 66);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmAdminPwdEnter
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(342, 101);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.edtPwd);
			this.Controls.Add(this.lblPwd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAdminPwdEnter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zugang Admininistration";
			((System.ComponentModel.ISupportInitialize)(this.edtPwd.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		public frmAdminPwdEnter(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			InitializeComponent();
		}

		/// <summary>
		/// A wrong password is logged and reported while the dialog stays open; setting
		/// DialogResult to OK closes a modal dialog. The OK button has no DialogResult of its own,
		/// so pressing Enter also goes through this check.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(!dbInstance.CheckAdminPwd(edtPwd.Text))
			{
				Writer.Write("WRN: Zugang Adminbereich verweigert. Ungültiges Adminpasswort.");
				System.Windows.Forms.MessageBox.Show(this, "Das angegebene Passwort ist ungültig", "Administration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			else
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
