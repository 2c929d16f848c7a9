/*
 * Dialog that edits the number and name of one article-group row handed in by the caller. The
 * constructor copies the row's two fields into text boxes. FinishEdit insists both are filled.
 * Save writes the box values back into the same DataRow, passes it to an ARTIKEL_GRP writer's
 * SaveModified and then calls the base Save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Edits one article group (ARTIKEL_GRP row: 1 number, 2 name), like frmKulturEdit does a crop.
	/// </summary>
	public class frmArtikelGrpEdit : frmBase
	{
		private DevExpress.XtraEditors.TextEdit edtName;
		private DevExpress.XtraEditors.TextEdit edtNr;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblNr;
		private DevExpress.XtraEditors.LabelControl lblName;
		private System.ComponentModel.IContainer components;
		private Instance dbInstance;
		private DataRow dr;

		public frmArtikelGrpEdit(Instance dbInstance, DataRow dr)
		{
			InitializeComponent();
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);
			this.dbInstance = dbInstance;
			this.dr = dr;
			// The caller's row is only read here; it gets the edited values only in Save.
			edtNr.EditValue = dr[(int)ARTIKEL_GRP.Columns.ARTGRP_NR];
			edtName.EditValue = dr[(int)ARTIKEL_GRP.Columns.ARTGRP_NAME];
			// A row without a key is new and starts out modified.
			Modified = dr[(int)ARTIKEL_GRP.Columns.ARTGRP_ID] == DBNull.Value;
		}

		protected override bool FinishEdit()
		{
			// The test is on Text, so a blank-only entry such as " " counts as given; MaxLength 20
			// and 50 in InitializeComponent cap the two lengths.
			if (String.IsNullOrEmpty(edtNr.Text) || String.IsNullOrEmpty(edtName.Text))
			{
				MessageBox.Show(this, "Die Eingabe von Nummer und Bezeichnung ist erforderlich", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return base.FinishEdit();
		}

		protected override bool Save()
		{
			DataWriter writer = ARTIKEL_GRP.CreateWriter(dbInstance);
			// Values go into the row only now, right before the writer sees it, so the row keeps
			// its old contents until saving.
			dr[(int)ARTIKEL_GRP.Columns.ARTGRP_NR] = edtNr.EditValue;
			dr[(int)ARTIKEL_GRP.Columns.ARTGRP_NAME] = edtName.EditValue;
			writer.SaveModified(dr);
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblNr = new DevExpress.XtraEditors.LabelControl();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.edtName = new DevExpress.XtraEditors.TextEdit();
			this.edtNr = new DevExpress.XtraEditors.TextEdit();
			this.SuspendLayout();
			this.btnOK.Location = new System.Drawing.Point(110, 53);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(253, 53);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.lblNr.Location = new System.Drawing.Point(12, 15);
			this.lblNr.Name = "lblNr";
			this.lblNr.TabIndex = 0;
			this.lblNr.Text = "Nummer:";
			this.lblName.Location = new System.Drawing.Point(170, 15);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Bezeichnung:";
			this.edtNr.EnterMoveNextControl = true;
			this.edtNr.Location = new System.Drawing.Point(72, 12);
			this.edtNr.Name = "edtNr";
			this.edtNr.Properties.MaxLength = 20;
			this.edtNr.Size = new System.Drawing.Size(91, 22);
			this.edtNr.TabIndex = 1;
			this.edtName.EnterMoveNextControl = true;
			this.edtName.Location = new System.Drawing.Point(252, 12);
			this.edtName.Name = "edtName";
			this.edtName.Properties.MaxLength = 50;
			this.edtName.Size = new System.Drawing.Size(222, 22);
			this.edtName.TabIndex = 3;
			this.ClientSize = new System.Drawing.Size(486, 91);
			this.Controls.Add(this.edtNr);
			this.Controls.Add(this.edtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmArtikelGrpEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Warengruppe bearbeiten";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
