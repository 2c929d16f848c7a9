/*
 * Tests the weighing window frmWaageEdit against a serial pseudo-terminal served by an external
 * Python script, plus the row picker frmTableSelect. WithScale saves the scale configuration
 * pointing at the script's port for the duration of an action, then empties and saves it again.
 * DatabaseWithCustomerAndArticle supplies the customer and article that the lookups choose by key
 * 1. The main test runs a first and a second weighing on one row through two windows, then checks
 * the stored weights, raw scale data and export file.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;
using Xunit;

using static Getreideaufkauf.Tests.FormFields;

namespace Getreideaufkauf.Tests
{
	public class WaageTests
	{
		/// <summary>
		/// Runs the scale stand-in on a pseudo-terminal with the settings (waage.config.xml) pointed
		/// at it while the action runs.
		/// </summary>
		static void WithScale(Action action, params string[] scaleArgs)
		{
			// A fresh path for the pseudo-terminal, handed to the script as its first argument.
			string port = SqlLayerTests.NewFile(".tty");
			string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/scale/scale.py"));
			PELVIVEL.Getreideaufkauf.Waage.Config cfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
			using (Process scale = Process.Start(new ProcessStartInfo("python3", script + " " + port + " " + string.Join(" ", scaleArgs)) { UseShellExecute = false }))
			{
				try
				{
					// Waits up to 5 s (50 × 100 ms) for the port to appear before the
					// configuration points at it.
					for (int i = 0; i < 50 && !File.Exists(port); i++)
						Thread.Sleep(100);
					cfg.WaageName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Waagen", "Stub.wgx");
					cfg.WaagePort = port;
					// Saved before the action so windows created inside it see the scale and port.
					cfg.Save();
					action();
				}
				finally
				{
					scale.Kill();
					// Emptying and saving both entries afterwards, even when the action threw,
					// keeps later tests from reaching a port whose script has been killed.
					cfg.WaageName = cfg.WaagePort = string.Empty;
					cfg.Save();
				}
			}
		}

		static Instance DatabaseWithCustomerAndArticle()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataRow kd = KUNDE.Select(db).Rows.Add();
			kd[(int)KUNDE.Columns.KD_NR] = "10";
			kd[(int)KUNDE.Columns.KD_NAME] = "Huber";
			kd[(int)KUNDE.Columns.KD_DELETED] = 0;
			// On a fresh database these are the only customer and article, chosen below by key 1.
			KUNDE.CreateWriter(db).Save(kd);
			DataRow ar = ARTIKEL.Select(db).Rows.Add();
			ar[(int)ARTIKEL.Columns.ART_NR] = "W1";
			ar[(int)ARTIKEL.Columns.ART_NAME] = "Weizen";
			ar[(int)ARTIKEL.Columns.ART_DELETED] = 0;
			ARTIKEL.CreateWriter(db).Save(ar);
			return db;
		}

		[Fact]
		public void First_And_Second_Weighing_From_The_Scale_Are_Stored_And_Exported()
		{
			Instance db = DatabaseWithCustomerAndArticle();
			string export = SqlLayerTests.NewFile(".txt");
			// Export path and the export setting "5;" are stored before any window opens; the test
			// sets lookUpFall to 5 below.
			new CFG(db).SC_EXPORTPATHWAAGE = export;
			new CFG(db).SC_EXPORTFALLWAAGE = "5;";
			WithScale(delegate
			{
				DataRow neu = WAAGE.Select(db, -1, false, -1).Rows.Add();
				using (frmWaageEdit f = new frmWaageEdit(db, neu))
				{
					f.Show();
					// The lookups are reached as Control, so EditValue is set by reflection:
					// lookUpFall takes the decimal 5, the others key 1.
					Field<Control>(f, "lookUpFall").GetType().GetProperty("EditValue").SetValue(Field<Control>(f, "lookUpFall"), 5m);
					Field<Control>(f, "lookUpKunde").GetType().GetProperty("EditValue").SetValue(Field<Control>(f, "lookUpKunde"), 1);
					Field<Control>(f, "lookUpArtikel").GetType().GetProperty("EditValue").SetValue(Field<Control>(f, "lookUpArtikel"), 1);
					Field<Control>(f, "edtKennzeichen1").Text = "B-XY 1";
					// The first weighing reads 24000, the first value handed to the script.
					Field<Button>(f, "btnGewicht1").PerformClick();
					Field<Button>(f, "btnOK").PerformClick();
					Assert.Equal(DialogResult.OK, f.DialogResult);
				}
				// The select with false returns open weighings; the row saved above is the only
				// one, still waiting for its second weight.
				DataRow offen = WAAGE.Select(db, -1, false).Rows[0];
				using (frmWaageEdit f = new frmWaageEdit(db, offen))
				{
					f.Show();
					// a click on "=" takes the focus from the weight field
					Field<Button>(f, "btnGewicht2").Focus();
					// The second weighing reads 9000, the second value handed to the script.
					Field<Button>(f, "btnGewicht2").PerformClick();
					Field<Button>(f, "btnOK").PerformClick();
					Assert.Equal(DialogResult.OK, f.DialogResult);
				}
			}, "24000", "9000");

			// After the second weighing no open weighing remains, and the completed row is read
			// with key 1.
			Assert.Empty(WAAGE.Select(db, -1, false).Rows);
			DataRow dr = WAAGE.Select(db, -1, true, 1).Rows[0];
			Assert.Equal(24000m, Convert.ToDecimal(dr[(int)WAAGE.Columns.WG_GW_1]));
			Assert.Equal(9000m, Convert.ToDecimal(dr[(int)WAAGE.Columns.WG_GW_2]));
			// 24000 − 9000 = 15000.
			Assert.Equal(15000m, Convert.ToDecimal(dr[(int)WAAGE.Columns.WG_GW_DIFF]));
			Assert.Contains("<Brutto>24000</Brutto>", dr[(int)WAAGE.Columns.WG_XML_1].ToString());
			Assert.Contains("<Speichernummer>000002</Speichernummer>", dr[(int)WAAGE.Columns.WG_XML_2].ToString());
			Assert.StartsWith("02 53 30 ", dr[(int)WAAGE.Columns.WG_HEX_2].ToString());
			// The export line holds the WG_DT_2 date, W1, 10, 5, the weights 15000, 24000 and 9000
			// and the plate, ending with a line break.
			Assert.Equal(string.Format("{0:dd.MM.yyyy};W1;10;1;5;1;15000;24000;9000;B-XY 1", dr[(int)WAAGE.Columns.WG_DT_2]) + Environment.NewLine,
				File.ReadAllText(export));
		}

		[Fact]
		public void Scale_Not_At_Rest_Fails_The_Weighing()
		{
			Instance db = DatabaseWithCustomerAndArticle();
			WithScale(delegate
			{
				using (frmWaageEdit f = new frmWaageEdit(db, WAAGE.Select(db, -1, false, -1).Rows.Add()))
				{
					f.Show();
					// Wiegung is not public, so reflection calls it; with --motion it returns
					// false.
					Assert.False((bool)typeof(frmWaageEdit).GetMethod("Wiegung", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null));
					// The window's private waage field holds the scale object whose error text is
					// checked.
					Assert.Equal("Waage nicht im Stillstand (M)", Field<PELVIVEL.Getreideaufkauf.Waage.WaageBase>(f, "waage").LastError);
				}
			}, "24000", "--motion");
		}

		[Fact]
		public void TableSelect_Returns_The_Chosen_Row()
		{
			DataTable auftraege = new DataTable();
			auftraege.Columns.Add("AuftragNummer");
			auftraege.Rows.Add("A1");
			auftraege.Rows.Add("A2");
			using (frmTableSelect f = new frmTableSelect(auftraege))
			{
				f.Show();
				// Row handle 1 is the second row, A2.
				Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridViewList").FocusedRowHandle = 1;
				Field<Button>(f, "btnOK").PerformClick();
				// With only the focused row, OK yields exactly one selected row.
				Assert.Equal(1, f.CountSelectedRows);
				Assert.Equal("A2", f.GetSelectedDataRow(0)["AuftragNummer"]);
			}
		}
	}
}
