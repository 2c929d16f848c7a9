/*
 * Loads the report settings into a fixed dialog of edit fields and, on OK, checks the layout
 * folder and writes every field back before saving. The one Config instance is read in the
 * constructor and is the only store the form touches, so Cancel leaves the saved settings as they
 * were. InitializeComponent builds a column of labels and one editor per row, and each text row
 * also gets a "..." button that opens a folder or file picker and puts the choice into that row's
 * edit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELVIVEL.Base.Reporting
{
	/// <summary>
	/// Edits the report settings of report.config.xml: layout folder, top and bottom margin and the
	/// images with their heights at the top and bottom of each page. OK saves them.
	/// </summary>
	public class frmConfig : XtraForm
	{
		/// <summary>
		/// Shared by the constructor, which fills the fields from it, and btnOK_Click, which writes
		/// them back and saves it.
		/// </summary>
		private Config config = new Config();

		private TextEdit edtBaseDirectory, edtTopImageUrl, edtBottomImageUrl;
		private SpinEdit spinTopMargin, spinBottomMargin, spinTopImageHeight, spinBottomImageHeight;
		private SimpleButton btnOK, btnCancel;

		public frmConfig()
		{
			// Must run before the assignments below, because it creates the editors they write
			// into.
			InitializeComponent();
			config.Read();
			edtBaseDirectory.Text = config.BaseDirectory;
			spinTopMargin.Value = config.TopMargin;
			spinBottomMargin.Value = config.BottomMargin;
			edtTopImageUrl.Text = config.TopImageUrl;
			spinTopImageHeight.Value = config.TopImageHeight;
			edtBottomImageUrl.Text = config.BottomImageUrl;
			spinBottomImageHeight.Value = config.BottomImageHeight;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The default folder is accepted even if it does not exist yet; any other path must
			// exist, otherwise the dialog stays open with a warning and nothing is saved.
			if (edtBaseDirectory.Text != config.DefaultBaseDirectory && !Directory.Exists(edtBaseDirectory.Text))
			{
				MessageBox.Show(this, "Das Verzeichnis " + edtBaseDirectory.Text + " existiert nicht.", "Einstellungen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			config.BaseDirectory = edtBaseDirectory.Text;
			// SpinEdit values are decimals, and the casts drop any fraction.
			config.TopMargin = (int)spinTopMargin.Value;
			config.BottomMargin = (int)spinBottomMargin.Value;
			config.TopImageUrl = edtTopImageUrl.Text;
			config.TopImageHeight = (int)spinTopImageHeight.Value;
			config.BottomImageUrl = edtBottomImageUrl.Text;
			config.BottomImageHeight = (int)spinBottomImageHeight.Value;
			config.Save();
			// Setting DialogResult closes the modal form, so it closes here only after a
			// successful save.
			DialogResult = DialogResult.OK;
		}

		private void btnBaseDirectory_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				// Opens the browser at the folder that is currently typed in.
				dlg.SelectedPath = edtBaseDirectory.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					edtBaseDirectory.Text = dlg.SelectedPath;
			}
		}

		private void SelectImage(TextEdit edit)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "Bilder (*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.bmp;*.gif|Alle Dateien (*.*)|*.*";
				dlg.FileName = edit.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					edit.Text = dlg.FileName;
			}
		}

		private void InitializeComponent()
		{
			string[] captions = { "Layoutverzeichnis", "Rand oben", "Rand unten", "Bild oben", "Höhe Bild oben", "Bild unten", "Höhe Bild unten" };
			for (int i = 0; i < captions.Length; i++)
			{
				LabelControl label = new LabelControl();
				label.Text = captions[i];
				label.Location = new Point(12, 15 + i * 28);
				label.Size = new Size(100, 13);
				Controls.Add(label);
			}
			edtBaseDirectory = NewTextEdit(0, btnBaseDirectory_Click);
			spinTopMargin = NewSpinEdit(1);
			spinBottomMargin = NewSpinEdit(2);
			edtTopImageUrl = NewTextEdit(3, delegate { SelectImage(edtTopImageUrl); });
			spinTopImageHeight = NewSpinEdit(4);
			edtBottomImageUrl = NewTextEdit(5, delegate { SelectImage(edtBottomImageUrl); });
			spinBottomImageHeight = NewSpinEdit(6);
			btnOK = new SimpleButton();
			btnOK.Text = "OK";
			btnOK.Location = new Point(274, 210);
			btnOK.Size = new Size(90, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new SimpleButton();
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(370, 210);
			btnCancel.Size = new Size(90, 23);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(472, 245);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Einstellungen Berichte";
		}

		/// <summary>
		/// The row number sets y = 12 + row * 28, which lines up with the labels at 15 + row * 28;
		/// row 3, for example, puts the edit at y 96 and its button at y 95. browse becomes the
		/// Click handler of the "..." button.
		/// </summary>
		private TextEdit NewTextEdit(int row, EventHandler browse)
		{
			TextEdit edit = new TextEdit();
			edit.Location = new Point(120, 12 + row * 28);
			edit.Size = new Size(305, 20);
			Controls.Add(edit);
			SimpleButton button = new SimpleButton();
			button.Text = "...";
			button.Location = new Point(430, 11 + row * 28);
			button.Size = new Size(30, 22);
			button.Click += browse;
			Controls.Add(button);
			return edit;
		}

		private SpinEdit NewSpinEdit(int row)
		{
			SpinEdit spin = new SpinEdit();
			spin.Location = new Point(120, 12 + row * 28);
			spin.Size = new Size(80, 20);
			Controls.Add(spin);
			return spin;
		}
	}
}
