using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELVIVEL.Getreideaufkauf.Import
{
	/// <summary>
	/// Small modeless window with a progress bar for imports running on the UI thread: set
	/// Maximum, Show, call Step once per item, Finish closes it.
	/// </summary>
	public class frmProgress : Form
	{
		private ProgressBar progressBar = new ProgressBar();

		public frmProgress()
		{
			this.Text = "Fortschritt";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(360, 40);
			this.progressBar.SetBounds(10, 10, 340, 20);
			this.progressBar.Step = 1;
			this.Controls.Add(this.progressBar);
		}

		public int Maximum
		{
			get { return progressBar.Maximum; }
			set { progressBar.Maximum = value; }
		}

		public void Step()
		{
			progressBar.PerformStep();
			this.Refresh();
		}

		public void Finish()
		{
			this.Close();
		}
	}
}
