/*
 * Runs the program's Main from its assembly with no saved configuration, while a timer answers the
 * startup dialogs. The connection dialog gets a new .sdf and the year dialog a year. Once the main
 * window holds a database, the year button is clicked on the UI thread, the window closes and Main
 * returns. The test then checks the database version, the applied year and the saved
 * configuration.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PELVIVEL.Getreideaufkauf.App;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Win32;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class StartTests
	{
		[Fact]
		public void First_Start_Creates_The_Database_And_The_Year_Button_Applies_A_Year()
		{
			// Deleting the saved configuration makes this a first start, which asks for a
			// connection.
			File.Delete(Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), "app.config.xml"));
			string sdf = SqlLayerTests.NewFile(".sdf");
			int version = -1, yearApplied = -1;
			bool clicking = false;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					frmConnectSqlServer connect = form as frmConnectSqlServer;
					frmJahrChange year = form as frmJahrChange;
					frmMain main = form as frmMain;
					if (connect != null && connect.Visible)
					{
						connect.ConnectionString = "Data Source=" + sdf;
						connect.AcceptButton.PerformClick();
					}
					else if (year != null && year.Visible)
					{
						year.Jahr = 2024;
						year.DialogResult = DialogResult.OK;
					}
					else if (main != null && main.DbInstance != null && !clicking)
					{
						// The flag stops later ticks from queuing a second click before the posted
						// action runs.
						clicking = true;
						version = main.DbInstance.CheckVersion();
						BarButtonItem button = (BarButtonItem)typeof(frmMain).GetField("barButtonStartJahr", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
						main.BeginInvoke(new Action(delegate
						{
							button.PerformClick();
							yearApplied = main.DbInstance.GJahr;
							timer.Stop();
							main.Close();
						}));
					}
					else
						continue;
					// One form is handled per tick; continue skips forms that have nothing to do.
					return;
				}
			};
			timer.Start();
			typeof(frmMain).Assembly.GetType("PELVIVEL.Getreideaufkauf.App.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

			Assert.Equal(7, version);
			Assert.Equal(2024, yearApplied);
			Assert.Equal("Data Source=" + sdf, Config.Connection);
			Assert.True(Config.Read());
			Assert.Equal(2024, Config.GJahr);
		}
	}
}
