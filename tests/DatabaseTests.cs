/*
 * Runs the database layer against new SQL Server Compact files: version upgrade, CFG persistence,
 * insert, update and delete with generated keys, the admin password dialog, the licence check and
 * fiscal-year arithmetic. Each test builds its database from a fresh file through NewInstance or
 * NewDatabase, so no test sees another's data.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class DatabaseTests
	{
		static Instance NewInstance(string file)
		{
			// The connection string is only "Data Source=" plus the file, which lets the CFG test
			// cut that prefix off to reopen the same file.
			return new Instance(SQLDatabaseType.SqlServerCe, "Data Source=" + file);
		}

		/// <summary>A new .sdf brought to the current schema version.</summary>
		internal static Instance NewDatabase()
		{
			Instance db = NewInstance(SqlLayerTests.NewFile(".sdf"));
			// Upgrades from whatever version CheckVersion reports, which is 0 for a new file
			// according to the first test, up to the current version.
			db.UpgradeVersion(db.CheckVersion());
			return db;
		}

		[Fact]
		public void Empty_File_Is_Version_0_And_Upgrades_To_7()
		{
			Instance db = NewInstance(SqlLayerTests.NewFile(".sdf"));
			Assert.Equal(0, db.CheckVersion());
			Assert.True(db.UpgradeVersion(0));
			Assert.Equal(Instance.MaxVersion, db.CheckVersion());
		}

		[Fact]
		public void Cfg_Value_Is_Replaced_And_Survives_A_New_Instance()
		{
			Instance db = NewDatabase();
			new CFG(db).SetValue("FA_NAME", "Mühle Alt");
			new CFG(db).SetValue("FA_NAME", "Mühle Neu");
			// A second Instance on the same file, so the value read must come from the file. It
			// also shows that the second SetValue replaced the first instead of adding a row.
			Instance again = NewInstance(db.ConnectionString.Substring("Data Source=".Length));
			Assert.Equal("Mühle Neu", new CFG(again).GetValue("FA_NAME"));
		}

		[Fact]
		public void Customer_Article_Delivery_Insert_Select_Update_Delete_With_Generated_Keys()
		{
			Instance db = NewDatabase();

			DataTable kunden = KUNDE.Select(db);
			DataWriter kw = KUNDE.CreateWriter(db);
			DataRow kd = kunden.Rows.Add();
			kd[(int)KUNDE.Columns.KD_NR] = "10";
			kd[(int)KUNDE.Columns.KD_NAME] = "Huber";
			kd[(int)KUNDE.Columns.KD_DELETED] = 0;
			kw.Save(kd);
			DataRow kd2 = kunden.Rows.Add();
			kd2[(int)KUNDE.Columns.KD_NR] = "11";
			kw.Save(kd2);
			// Save writes the generated key back into the row: the first two customers get 1 and 2
			// in save order, even though kd2 has only KD_NR set.
			Assert.Equal(1, Convert.ToInt32(kd[(int)KUNDE.Columns.KD_ID]));
			Assert.Equal(2, Convert.ToInt32(kd2[(int)KUNDE.Columns.KD_ID]));
			kd[(int)KUNDE.Columns.KD_NAME] = "Müller";
			kw.Save(kd);
			// Saving kd a second time updates the existing row instead of inserting a new one, as
			// the changed name read back under key 1 shows.
			Assert.Equal("Müller", KUNDE.Select(db, 1).Rows[0][(int)KUNDE.Columns.KD_NAME]);

			DataTable artikel = ARTIKEL.Select(db);
			DataWriter aw = ARTIKEL.CreateWriter(db);
			DataRow ar = artikel.Rows.Add();
			ar[(int)ARTIKEL.Columns.ART_NR] = "W1";
			ar[(int)ARTIKEL.Columns.ART_NAME] = "Weizen";
			ar[(int)ARTIKEL.Columns.ART_PREIS] = 0.2125m;
			aw.Save(ar);
			Assert.Equal(1, Convert.ToInt32(ar[(int)ARTIKEL.Columns.ART_ID]));
			ar[(int)ARTIKEL.Columns.ART_PREIS] = 0.25m;
			aw.Save(ar);
			Assert.Equal(0.25m, Convert.ToDecimal(ARTIKEL.Select(db, 1).Rows[0][(int)ARTIKEL.Columns.ART_PREIS]));

			DataTable streifen = WIEGESTR.Select(db, true);
			DataWriter ww = WIEGESTR.CreateWriter(db);
			DataRow ws = streifen.Rows.Add();
			ws[(int)WIEGESTR.Columns.WS_NR] = "230001";
			ws[(int)WIEGESTR.Columns.WS_EA] = 1;
			ws[(int)WIEGESTR.Columns.KD_ID] = 1;
			ws[(int)WIEGESTR.Columns.ART_ID] = 1;
			ws[(int)WIEGESTR.Columns.WS_DATUM] = new DateTime(2023, 8, 1);
			ws[(int)WIEGESTR.Columns.WS_GW_NETTO] = 1000m;
			ws[(int)WIEGESTR.Columns.WS_GW_RETOUR] = 50m;
			ws[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
			ww.Save(ws);
			Assert.Equal(1, Convert.ToInt32(ws[(int)WIEGESTR.Columns.WS_ID]));
			ws[(int)WIEGESTR.Columns.WS_GW_NETTO] = 2000m;
			ww.Save(ws);
			DataRow back = WIEGESTR.Select(db, true, 1).Rows[0];
			Assert.Equal("10 - Müller", back[(int)WIEGESTR.Columns.KD_NAME].ToString().Trim());
			Assert.Equal("W1 - Weizen", back[(int)WIEGESTR.Columns.ART_NAME]);
			// 2000 − 50 = 1950: the updated net weight minus the return weight set above.
			Assert.Equal(1950m, Convert.ToDecimal(back[(int)WIEGESTR.Columns.WS_GW_NETTO2]));
			// With AnzeigeNurGJahr off, the August 2023 slip is found by a pattern on the date in
			// day.month.year form, and a September pattern finds nothing.
			db.AnzeigeNurGJahr = false;
			Assert.Single(WIEGESTR.Search(db, true, "%.08.2023").Rows);
			Assert.Empty(WIEGESTR.Search(db, true, "%.09.2023").Rows);

			// The slip is deleted before the article and customer it refers to by ART_ID and
			// KD_ID.
			ws.Delete();
			ww.Save(ws);
			ar.Delete();
			aw.Save(ar);
			kd.Delete();
			kw.Save(kd);
			Assert.Equal(0, WIEGESTR.Select(db, true, 1).Rows.Count);
			Assert.Equal(0, ARTIKEL.Select(db, 1).Rows.Count);
			Assert.Equal(0, KUNDE.Select(db, 1).Rows.Count);
		}

		/// <summary>Types the password into the admin dialog and clicks OK; a refusal message is closed.</summary>
		static DialogResult EnterAdminPassword(Instance db, string pwd)
		{
			// The dialog is shown modelessly, and a 100 ms timer closes any other modal form, such
			// as a refusal message. Otherwise that message would block PerformClick and the test
			// would hang.
			using (frmAdminPwdEnter dlg = new frmAdminPwdEnter(db))
			using (Timer closeMessage = new Timer { Interval = 100 })
			{
				closeMessage.Tick += delegate
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != dlg && f.Modal).ToArray())
						f.Close();
				};
				closeMessage.Start();
				dlg.Show();
				((TextEdit)typeof(frmAdminPwdEnter).GetField("edtPwd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Text = pwd;
				((SimpleButton)typeof(frmAdminPwdEnter).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).PerformClick();
				// After the click, OK means the password was accepted.
				return dlg.DialogResult;
			}
		}

		[Fact]
		public void Admin_Password_Dialog_Any_Without_Stored_Hash_Else_Only_The_Stored_One()
		{
			Instance db = NewDatabase();
			// With no stored PWD_ADMIN, any text is accepted. Once the value is set, the test
			// expects "geheim" to pass and "map" to fail.
			Assert.Equal(DialogResult.OK, EnterAdminPassword(db, "irgendwas"));
			new CFG(db).PWD_ADMIN = "90 60 72 00 1E FD DF 3E 11 E6 D2 B5 78 2F 47 77 FE 03 87 39 ";
			Assert.Equal(DialogResult.OK, EnterAdminPassword(db, "geheim"));
			Assert.NotEqual(DialogResult.OK, EnterAdminPassword(db, "map"));
		}

		[Fact]
		public void Compact_Database_Without_Licence_File_Is_Not_Licensed()
		{
			// A fresh database file with no licence file next to it must not count as licensed.
			Assert.False(NewInstance(SqlLayerTests.NewFile(".sdf")).CheckLicense());
		}

		[Fact]
		public void Fiscal_Year_From_July()
		{
			Instance db = NewInstance(SqlLayerTests.NewFile(".sdf"));
			// A fiscal year 2023 starting 1 July 2023 runs through 30 June 2024, so 30 June 2024
			// belongs to 2023 and 1 July 2024 to 2024.
			db.SetGJahr(2023, 7, 1);
			Assert.Equal(2023, db.GetGJahrForDate(new DateTime(2024, 6, 30)));
			Assert.Equal(2024, db.GetGJahrForDate(new DateTime(2024, 7, 1)));
			Assert.True(db.IsDateInGJahr(new DateTime(2024, 6, 30, 23, 0, 0), 2023));
			Assert.False(db.IsDateInGJahr(new DateTime(2023, 6, 30), 2023));
			// CompareGJahr gives -1 for a date before the set fiscal year, 0 within it and 1 after
			// it.
			Assert.Equal(-1, db.CompareGJahr(new DateTime(2023, 6, 30)));
			Assert.Equal(0, db.CompareGJahr(new DateTime(2024, 1, 1)));
			Assert.Equal(1, db.CompareGJahr(new DateTime(2024, 7, 1)));
		}
	}
}
