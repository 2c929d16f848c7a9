using System;
using System.Windows.Forms;
using PELVIVEL.Base.Forms;
using PELVIVEL.Tools.Error;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.App
{
	static class Program
	{
		/// <summary>
		/// Starts the program: exception dialog, German texts, the settings (asking for the
		/// database connection on the first start), then the main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			frmExceptionInfo.Install();
			DevExpress.XtraEditors.Controls.Localizer.Active = new GermanLocalizer();

			if (!Config.Read())
			{
				using (frmConnectSqlServer dlg = new frmConnectSqlServer())
				{
					if (Config.Connection.Length > 0)
						dlg.ConnectionString = Config.Connection;
					if (dlg.ShowDialog() != DialogResult.OK)
						return;
					Config.Connection = dlg.ConnectionString;
				}
				Config.Save();
			}
			Application.Run(new frmMain());
		}
	}
}
