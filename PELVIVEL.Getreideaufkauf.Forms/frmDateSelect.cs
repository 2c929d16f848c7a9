using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Asks for one date (the statistics' quick select "anderes Datum..."): Datum holds the date
	/// shown first and, after OK, the date chosen.
	/// </summary>
	public class frmDateSelect : Form
	{
		private DateEdit edtDatum;
		private SimpleButton btnOK;
		private SimpleButton btnCancel;

		public frmDateSelect()
		{
			edtDatum = new DateEdit();
			edtDatum.Name = "edtDatum";
			edtDatum.Location = new System.Drawing.Point(12, 12);
			edtDatum.Size = new System.Drawing.Size(180, 20);
			btnOK = new SimpleButton();
			btnOK.Name = "btnOK";
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(12, 48);
			btnOK.Size = new System.Drawing.Size(85, 24);
			btnCancel = new SimpleButton();
			btnCancel.Name = "btnCancel";
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(107, 48);
			btnCancel.Size = new System.Drawing.Size(85, 24);
			Controls.AddRange(new Control[] { edtDatum, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(204, 84);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "frmDateSelect";
			Text = "Datum";
		}

		/// <summary>The date (DateTime), or DBNull when none is entered.</summary>
		public object Datum
		{
			get { return edtDatum.EditValue is DateTime ? edtDatum.EditValue : DBNull.Value; }
			set { edtDatum.EditValue = value; }
		}
	}
}
