using System;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.App;
using PELVIVEL.Tools.Log;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Dialog zur Konfiguration der Protokollierung.
	/// </summary>
	public partial class frmCfgLogging : PELVIVEL.Base.Forms.frmBase
	{
		#region Constructor

		public frmCfgLogging()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);

			// setze Properties
			cboxLogFormat.SelectedIndex	= (int) Writer.Format;
			// The combo items must stay in the same order as the LogLevel values, because the
			// selected index is cast straight to and from the enum. The same holds for the format
			// combo and LogFormat.
			cboxLogLevel.SelectedIndex	= (int) Writer.Level;
			edtLogDirectory.Text		= Writer.DirectoryName;
			spinDays.Value				= Writer.BackupDays;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Speichere und prüfe die Daten.
		/// </summary>
		protected override bool Save()
		{
			bool	bSetbackDir		= false;
			string	strBackupDir	= string.Empty;

			// wenn die Formate nicht gleich sind dann löge diese änderung
			if( (int) Writer.Format != cboxLogFormat.SelectedIndex )
			{
				// These change messages are written before the new settings are applied, so they
				// still use the old format and level.
				Writer.Write("INF: Änderung Format für Protokolldatei auf " + ((LogFormat) cboxLogFormat.SelectedIndex).ToString());
			}

			// wenn die Levels nicht gleich sind dann löge diese änderung
			if( (int) Writer.Level != cboxLogLevel.SelectedIndex )
			{
				Writer.Write("INF: Änderung Level für Protokolldatei auf " + ((LogLevel) cboxLogLevel.SelectedIndex).ToString());
			}

			// wenn sich das Verzeichnis geändert hat
			if( Writer.DirectoryName != edtLogDirectory.Text )
			{
				bSetbackDir		= true;
				strBackupDir	= Writer.DirectoryName;

				Writer.Write("INF: Änderung Verzeichnis für Protokolldateien auf " + edtLogDirectory.Text);
			}

			// wenn sich die Backup-Tage geändert haben dann logge diese Änderung
			if( Writer.BackupDays != Convert.ToInt32(spinDays.Value) )
			{
				Writer.Write("INF: Änderung Anzahl Backup-Tage für Protokolldateien auf " + Convert.ToInt32(spinDays.Value).ToString());
			}


			// setze die Logging-Eigenschaften vom Client
			Writer.Format		= (LogFormat) cboxLogFormat.SelectedIndex;
			Writer.Level		= (LogLevel)  cboxLogLevel.SelectedIndex;
			// The spin editor allows 0 to 9999 whole days; 0 turns deletion off.
			Writer.BackupDays	= Convert.ToInt32(spinDays.Value);

			if( bSetbackDir )
			{
				// This line is written after Format and Level are set, so it already uses the new
				// settings.
				Writer.Write("INF: Fortsetzung von Protokollverzeichniss " + strBackupDir);
			}
			// The result of saving the configuration is passed back as the result of Save.
			return Config.Save();
		}

		#endregion

		#region Events

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			OnOk();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel();
		}

		private void btnShow_Click(object sender, System.EventArgs e)
		{
			// If the log file cannot be shown, the error appears as a message box and the dialog
			// stays open.
			try
			{
				Writer.Show();
			}
			catch(Exception err)
			{
				MessageBox.Show(this, err.Message, "Protokolldatei", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion

		private void lblRemove_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
