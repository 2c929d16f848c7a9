/*
 * Fills in the program's settings dialogs and checks what reaches the configuration, the fiscal
 * year, the number ranges, the log writer and the backup. Ok shows a dialog, lets the test set its
 * controls through Field, clicks btnOK, disposes the form and returns the dialog result it left.
 * The tests read the results back through CFG, the Instance and the table classes' NextNr. Some
 * tests also reopen a dialog to check that the stored values load again.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.App;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Win32;
using Xunit;

using static Getreideaufkauf.Tests.FormFields;

namespace Getreideaufkauf.Tests
{
	/// <summary>The settings dialogs of frmDbSettings and the database window, on a fresh .sdf.</summary>
	public class SettingsTests
	{
		/// <summary>Shows the dialog, lets the test type into it, clicks OK and returns the result.</summary>
		static DialogResult Ok(Form form, Action<Form> type)
		{
			form.Show();
			// DoEvents processes the pending messages from showing the form before the test types
			// into it.
			Application.DoEvents();
			type(form);
			Field<SimpleButton>(form, "btnOK").PerformClick();
			// DialogResult is read before Dispose, because the form is gone afterwards.
			DialogResult result = form.DialogResult;
			form.Dispose();
			return result;
		}

		static Instance NewProgramDatabase()
		{
			Instance db = frmMain.CreateInstance("Data Source=" + SqlLayerTests.NewFile(".sdf"));
			// The version found is passed to UpgradeVersion, which brings the new file up to the
			// program's schema.
			db.UpgradeVersion(db.CheckVersion());
			return db;
		}

		[Fact]
		public void Company_Settings_Are_Stored_And_The_Fiscal_Year_Start_Applied()
		{
			Instance db = DatabaseTests.NewDatabase();
			db.SetGJahr(2024, 1, 1);
			Assert.Equal(DialogResult.OK, Ok(new frmCfgFirma(db), f =>
			{
				Field<TextEdit>(f, "edtFaName").EditValue = "Lagerhaus Nord";
				Field<MemoEdit>(f, "edtFaAdresse").EditValue = "Feldweg 3\r\n4020 Linz";
				Field<MemoEdit>(f, "edtWerbung1").EditValue = "Danke für Ihre Lieferung";
				Field<CheckEdit>(f, "chkGJahrAbw").Checked = true;
				// Index 6 is the seventh month, July. FA_GJAHR_M stores 7, and the fiscal year
				// start moves to the first of July of the year set.
				Field<ComboBoxEdit>(f, "cboxGJahrStartM").SelectedIndex = 6;
			}));
			CFG cfg = new CFG(db);
			Assert.Equal("Lagerhaus Nord", cfg.FA_NAME);
			Assert.Equal(7, cfg.FA_GJAHR_M);
			// FA_WERBUNG_N comes back as an object array whose first element is the text typed
			// into edtWerbung1.
			Assert.Equal("Danke für Ihre Lieferung", ((object[])cfg.FA_WERBUNG_N)[0]);
			Assert.Equal(new DateTime(2024, 7, 1), db.GJahrStart);

			// Read back by the dialog; unticking the deviating year stores 1 January again.
			Ok(new frmCfgFirma(db), f =>
			{
				Assert.Equal("Feldweg 3\r\n4020 Linz", Field<MemoEdit>(f, "edtFaAdresse").EditValue);
				Assert.Equal(6, Field<ComboBoxEdit>(f, "cboxGJahrStartM").SelectedIndex);
				// Unticking resets the stored start month to 1, which moves the fiscal year start
				// back to January of the same year.
				Field<CheckEdit>(f, "chkGJahrAbw").Checked = false;
			});
			Assert.Equal(1, new CFG(db).FA_GJAHR_M);
			Assert.Equal(new DateTime(2024, 1, 1), db.GJahrStart);
		}

		[Fact]
		public void Number_Ranges_Give_The_Next_Number_In_The_Format_Set()
		{
			Instance db = DatabaseTests.NewDatabase();
			db.SetGJahr(DateTime.Today.Year, 1, 1);
			string yy = DateTime.Today.ToString("yy");
			var ranges = new Tuple<Form, Func<string>>[] {
				Tuple.Create<Form, Func<string>>(new frmCfgWsNr(db), () => WIEGESTR.NextNr(db, DateTime.Today)),
				Tuple.Create<Form, Func<string>>(new frmCfgChNr(db), () => CHARGE.NextNr(db, DateTime.Today)),
				Tuple.Create<Form, Func<string>>(new frmCfgRgNr(db), () => RECH.NextNr(db, DateTime.Today)) };
			foreach (var range in ranges)
			{
				Assert.Equal(DialogResult.OK, Ok(range.Item1, f =>
				{
					// With format type 0 the number is built from separator 1, the two-digit year,
					// separator 2 and a four-digit counter: L, yy, / and 17 give L, then the year,
					// then /0017.
					Field<ComboBoxEdit>(f, "cboxFmtTyp").SelectedIndex = 0;
					Field<TextEdit>(f, "edtSep1").Text = "L";
					Field<ComboBoxEdit>(f, "cboxFmtYYYY").Text = "yy";
					Field<TextEdit>(f, "edtSep2").Text = "/";
					Field<ComboBoxEdit>(f, "cboxFmtNr").Text = "0000";
					// The counter set here is the next number given out. Each NextNr call takes it
					// and advances it by one, so 17 is followed by 18.
					Field<SpinEdit>(f, "edtNummer").EditValue = 17;
				}));
				Assert.Equal("L" + yy + "/0017", range.Item2());
				Assert.Equal("L" + yy + "/0018", range.Item2());
			}
		}

		[Fact]
		public void Number_Ranges_Keep_Braces_Typed_As_Separators_And_Number_29_February_Of_A_Fiscal_Year_Begun_In_July()
		{
			Instance db = DatabaseTests.NewDatabase();
			// Forms are made by factories because each range opens its dialog twice: once to store
			// the settings, once to check that the brace reads back.
			var ranges = new Tuple<Func<Form>, Func<string>>[] {
				Tuple.Create<Func<Form>, Func<string>>(() => new frmCfgWsNr(db), () => WIEGESTR.NextNr(db, new DateTime(2024, 2, 29))),
				Tuple.Create<Func<Form>, Func<string>>(() => new frmCfgChNr(db), () => CHARGE.NextNr(db, new DateTime(2024, 2, 29))),
				Tuple.Create<Func<Form>, Func<string>>(() => new frmCfgRgNr(db), () => RECH.NextNr(db, new DateTime(2024, 2, 29))) };
			foreach (var range in ranges)
			{
				db.SetGJahr(DateTime.Today.Year, 1, 1);
				Assert.Equal(DialogResult.OK, Ok(range.Item1(), f =>
				{
					Field<ComboBoxEdit>(f, "cboxFmtTyp").SelectedIndex = 0;
					Field<TextEdit>(f, "edtSep1").Text = "{";
					Field<ComboBoxEdit>(f, "cboxFmtYYYY").Text = "yy";
					Field<TextEdit>(f, "edtSep2").Text = "}";
					Field<ComboBoxEdit>(f, "cboxFmtNr").Text = "0000";
				}));
				// The reopened dialog must show the brace exactly as it was typed.
				Assert.Equal(DialogResult.OK, Ok(range.Item1(), f => Assert.Equal("{", Field<TextEdit>(f, "edtSep1").Text)));
				// 29 February 2024 lies in the fiscal year 2023, which has no 29 February.
				db.SetGJahr(2023, 7, 1);
				// No starting number is set in this test, so the first number is 0001. The
				// two-digit year is the fiscal year's, 23, and it sits between the typed braces.
				Assert.Equal("{23}0001", range.Item2());
			}
		}

		[Fact]
		public void Number_Range_Shows_And_Stores_The_Number_Of_The_Year_Chosen()
		{
			Instance db = DatabaseTests.NewDatabase();
			int next = DateTime.Today.Year + 1;
			// Next year's counter is preset to 40, while the current year keeps its default of 1.
			new CFG(db).RG_NR_SetNextValue(next, 40);
			Assert.Equal(DialogResult.OK, Ok(new frmCfgRgNr(db), f =>
			{
				// Choosing index 2 must load next year's counter, 40, into the spin edit before it
				// is changed to 500.
				Field<ComboBoxEdit>(f, "cboxJahr").SelectedIndex = 2;
				Assert.Equal(40m, Convert.ToDecimal(Field<SpinEdit>(f, "edtNummer").EditValue));
				Field<SpinEdit>(f, "edtNummer").EditValue = 500;
			}));
			Assert.Equal(500, new CFG(db).RG_NR_GetNextValue(next));
			// Only the chosen year's counter changes; the current year's stays at 1.
			Assert.Equal(1, new CFG(db).RG_NR_GetNextValue(DateTime.Today.Year));
		}

		[Fact]
		public void Logging_Settings_Change_The_Writer_And_The_Saved_Config()
		{
			// Writer's level and backup days are static, so the test saves them and restores them
			// in finally for other tests.
			LogLevel level = Writer.Level;
			int days = Writer.BackupDays;
			try
			{
				Assert.Equal(DialogResult.OK, Ok(new frmCfgLogging(), f =>
				{
					Field<ComboBoxEdit>(f, "cboxLogLevel").SelectedIndex = (int)LogLevel.ERR;
					Field<SpinEdit>(f, "spinDays").Value = 14;
				}));
				Assert.Equal(LogLevel.ERR, Writer.Level);
				Assert.Equal(14, Writer.BackupDays);
				// The dialog also writes both choices, as numbers, into app.config.xml in the
				// local user app data folder.
				string saved = File.ReadAllText(Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), "app.config.xml"));
				Assert.Contains("<LogLevel>" + (int)LogLevel.ERR + "</LogLevel>", saved);
				Assert.Contains("<LogBackupDays>14</LogBackupDays>", saved);
			}
			finally
			{
				Writer.Level = level;
				Writer.BackupDays = days;
			}
		}

		[Fact]
		public void Compact_Backup_Copies_The_File_And_The_Database_Window_Shows_It_With_Version_And_Clients()
		{
			Instance db = NewProgramDatabase();
			string folder = Directory.CreateDirectory(SqlLayerTests.NewFile("")).FullName;
			CFG cfg = new CFG(db);
			// The logon is later than the logoff, and the database window is expected to show PC7
			// as connected.
			cfg.SetValue("CLIENT_PC7_LAST_LOGON", "2024-03-01-08-15-00");
			cfg.SetValue("CLIENT_PC7_APP_VERSION", "1.2.3");
			cfg.SetValue("CLIENT_PC7_LAST_LOGOFF", "2024-03-01-07-00-00");

			// Setting the backup path and clicking OK makes one .bak copy, named from the database
			// file and the backup timestamp, and stores the path in the config.
			Assert.Equal(DialogResult.OK, Ok(new frmDbMapBackupCE(db), f => Field<TextEdit>(f, "edtBackupPath").Text = folder));
			string copy = Assert.Single(Directory.GetFiles(folder, "*.bak"));
			// The copy opens as a SQL Server CE database and holds the client values written
			// before the backup.
			Instance restored = new Instance(PELVIVEL.Tools.SQL.SQLDatabaseType.SqlServerCe, "Data Source=" + copy);
			Assert.Equal("1.2.3", new CFG(restored).GetValue("CLIENT_PC7_APP_VERSION"));
			Assert.Equal(folder, cfg.SQLCE_BACKUPATH);
			Assert.Equal(Path.GetFileNameWithoutExtension(db.Database) + "-" + cfg.SQLCE_BACKUPDATE + ".bak", Path.GetFileName(copy));

			using (frmDbPELVIVEL f = new frmDbPELVIVEL(db))
			{
				// The database window shows the schema version, the last backup timestamp and one
				// client row per PC keyed by name. The logon time is parsed from the stored
				// dash-separated text.
				Assert.Equal(Instance.MaxVersion.ToString(), Field<TextEdit>(f, "edtPelvivelDbVer").Text);
				Assert.Equal(cfg.SQLCE_BACKUPDATE, Field<TextEdit>(f, "edtBackupTimestamp").Text);
				System.Data.DataTable clients = Field<System.Data.DataTable>(f, "dtClientInfo");
				System.Data.DataRow pc7 = clients.Rows.Find("PC7");
				Assert.Equal("1.2.3", pc7["CL_VERSION"]);
				Assert.Equal(new DateTime(2024, 3, 1, 8, 15, 0), pc7["CL_LOGON"]);
				Assert.Equal(true, pc7["CL_ON"]);
			}
		}
	}
}
