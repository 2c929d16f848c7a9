/*
 * Collects the mail fields in a modal dialog and exposes them through properties that are read
 * after the dialog closes. The attachment format is a 1-based number held in mailAttachmentFmt and
 * mirrored by the combo box index, which is the format minus one. MailAttachmentExt maps the same
 * number onto the extensions array, whose order matches the combo entries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELVIVEL.Base.Reporting
{
	/// <summary>
	/// Asks for recipients, subject, text and the name and format of the attachment before a
	/// report is sent by mail. Formats 1 to 4 follow the save dialog: CSV, HTML, PDF, text.
	/// </summary>
	public class frmMail : XtraForm
	{
		/// <summary>
		/// The order must match the combo box items: index 0 is csv, 1 html, 2 pdf and 3 txt.
		/// </summary>
		private static readonly string[] extensions = { "csv", "html", "pdf", "txt" };

		private TextEdit edtTo, edtCc, edtBcc, edtSubject, edtAttachment;
		private MemoEdit edtBody;
		private ComboBoxEdit cboxFmt;
		private SimpleButton btnOK, btnCancel;
		/// <summary>
		/// The number is 1-based, so the default 3 selects PDF.
		/// </summary>
		private int mailAttachmentFmt = 3;

		public frmMail()
		{
			InitializeComponent();
		}

		public frmMail(string mailTo, string subject, string body, string attachmentName) : this()
		{
			edtTo.Text = mailTo;
			edtSubject.Text = subject;
			edtBody.Text = body;
			edtAttachment.Text = attachmentName;
		}

		public string MailTo { get { return edtTo.Text; } }
		public string MailCc { get { return edtCc.Text; } }
		public string MailBcc { get { return edtBcc.Text; } }
		public string MailSubject { get { return edtSubject.Text; } set { edtSubject.Text = value; } }
		public string MailBody { get { return edtBody.Text; } set { edtBody.Text = value; } }
		public string MailAttachmentName { get { return edtAttachment.Text; } }
		/// <summary>The attachment's extension without the dot, e.g. "pdf".</summary>
		public string MailAttachmentExt { get { return extensions[MailAttachmentFmt - 1]; } }

		public int MailAttachmentFmt
		{
			get { return mailAttachmentFmt; }
			// The number is shifted down for the combo box: a value of 2 selects index 1, which is
			// HTML.
			set { mailAttachmentFmt = value; cboxFmt.SelectedIndex = value - 1; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Applies the format again at load, so the combo shows the default PDF even when the
			// property was never set.
			cboxFmt.SelectedIndex = mailAttachmentFmt - 1;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Only the To field is required; Cc, Bcc, subject and body may stay empty.
			if (string.IsNullOrEmpty(edtTo.Text))
			{
				MessageBox.Show(this, "Bitte geben Sie einen Empfänger an.", "Versenden", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The combo index is copied back only on OK, so after Cancel MailAttachmentFmt keeps
			// its earlier value.
			mailAttachmentFmt = cboxFmt.SelectedIndex + 1;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			string[] captions = { "An", "Cc", "Bcc", "Betreff", "Text", "Anhang", "Format" };
			for (int i = 0; i < captions.Length; i++)
			{
				LabelControl label = new LabelControl();
				label.Text = captions[i];
				label.Location = new Point(12, i < 5 ? 15 + i * 28 : 215 + (i - 5) * 28);
				label.Size = new Size(60, 13);
				Controls.Add(label);
			}
			edtTo = NewTextEdit(12);
			edtCc = NewTextEdit(40);
			edtBcc = NewTextEdit(68);
			edtSubject = NewTextEdit(96);
			edtBody = new MemoEdit();
			edtBody.Location = new Point(80, 124);
			edtBody.Size = new Size(360, 80);
			Controls.Add(edtBody);
			edtAttachment = NewTextEdit(212);
			cboxFmt = new ComboBoxEdit();
			cboxFmt.Properties.Items.AddRange(new object[] { "CSV Datei (*.csv)", "HTML Datei (*.html)", "PDF Datei (*.pdf)", "Text Datei (*.txt)" });
			cboxFmt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			cboxFmt.Location = new Point(80, 240);
			cboxFmt.Size = new Size(160, 20);
			Controls.Add(cboxFmt);
			btnOK = new SimpleButton();
			btnOK.Text = "Senden";
			btnOK.Location = new Point(254, 276);
			btnOK.Size = new Size(90, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new SimpleButton();
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(350, 276);
			btnCancel.Size = new Size(90, 23);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(452, 311);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Dokument versenden";
		}

		private TextEdit NewTextEdit(int y)
		{
			TextEdit edit = new TextEdit();
			edit.Location = new Point(80, y);
			edit.Size = new Size(360, 20);
			Controls.Add(edit);
			return edit;
		}
	}
}
