/*
 * Tests the delivery slips (WIEGESTR): splitting and joining, recalculation after a deduction
 * table changes, refused splits, the wet-price calculator, and a file export and import.
 * WithArticle and Lieferung build the fixture that other test classes use as well. InBatch and
 * Batch put a delivery into batch 1 and read the batch back as "id:quantity" text, which the
 * assertions compare whole. AnswerDialogs answers modal dialogs from a timer until the test stops
 * it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Getreideaufkauf.Import;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class StreifenTests
	{
		static void Sql(Instance db, string stmt)
		{
			db.CreateQuery().ExecuteCommand(stmt, SQLQueryType.SQLUpdateData);
		}

		/// <summary>
		/// Customers 10 Huber (1) and 11 Maier (2); article 1 "WEI - Weizen" with moisture table 1
		/// (from 14 %: 1.5 % deduction, drying 1.2; from 16 %: 3 %, 2.0), admixture table 1
		/// (0-5 %: 0.5) and the quality table 1 "Protein" (0-12: 2.5) of the article.
		/// </summary>
		internal static Instance WithArticle()
		{
			Instance db = ReportsTests.WithCustomers();
			Sql(db, "INSERT INTO MAP_FT_TAB (FT_TAB_ID, FT_TAB_NAME, FT_TAB_DELETED) VALUES (1, 'Weizen', 0)");
			Sql(db, "INSERT INTO MAP_FT_POS (FT_TAB_ID, FT_POS_ID, FT_POS_WERT, FT_POS_AB, FT_POS_TR) VALUES (1, 1, 14, 1.5, 1.2)");
			Sql(db, "INSERT INTO MAP_FT_POS (FT_TAB_ID, FT_POS_ID, FT_POS_WERT, FT_POS_AB, FT_POS_TR) VALUES (1, 2, 16, 3, 2)");
			Sql(db, "INSERT INTO MAP_AS_TAB (AS_TAB_ID, AS_TAB_NAME, AS_TAB_DELETED) VALUES (1, 'Besatz', 0)");
			Sql(db, "INSERT INTO MAP_AS_POS (AS_TAB_ID, AS_POS_ID, AS_POS_WERT_VON, AS_POS_WERT_BIS, AS_POS_AB) VALUES (1, 1, 0, 5, 0.5)");
			Sql(db, "INSERT INTO MAP_QT_TAB (QT_TAB_ID, QT_TAB_NAME, QT_TAB_KURZ, QT_TAB_DELETED) VALUES (1, 'Protein', 'PR', 0)");
			Sql(db, "INSERT INTO MAP_QT_POS (QT_TAB_ID, QT_POS_ID, QT_POS_WERT_VON, QT_POS_WERT_BIS, QT_POS_AB) VALUES (1, 1, 0, 12, 2.5)");
			Sql(db, "INSERT INTO MAP_ARTIKEL (ART_ID, ART_NR, ART_NAME, ART_PREIS, ART_ME, FT_TAB_ID, AS_TAB_ID, ART_BESATZ, ART_ABR_SPERR, ART_DELETED) VALUES (1, 'WEI', 'Weizen', 18.5, 100, 1, 1, 1, 0, 0)");
			Sql(db, "INSERT INTO MAP_ART_QT_TAB (ART_ID, QT_TAB_ID) VALUES (1, 1)");
			return db;
		}

		/// <summary>A stored delivery of customer 1, article 1: gross 20000 kg, 16 % moisture (600 kg), net 19400 kg, protein 11.</summary>
		internal static int Lieferung(Instance db, string nr, short ea, string text)
		{
			// The key −1 gives a table with the delivery columns; values go in by column index.
			DataTable t = WIEGESTR.Select(db, true, -1);
			DataRow dr = t.Rows.Add();
			// Null entries are skipped, so those columns keep their defaults and Save fills the
			// key in column 0; the weights follow the 16 % moisture row with 3 % deduction: 20000
			// × 3 % = 600, 20000 − 600 = 19400.
			object[] v = { null, null, nr, ea, 1, null, null, null, 1, null, null, null, 18.5m, 100m, 1, new DateTime(2024, 8, 1),
				20000m, 0m, 20000m, null, 600m, 19400m, 200m, null, 1, 16m, 3m, 2m, 1m, 1, null, null, null, null, null, text, null, null, null, 0 };
			for (int i = 0; i < v.Length; i++) if (v[i] != null) dr[i] = v[i];
			WIEGESTR.CreateWriter(db).Save(dr);
			// Protein 11 lies in the 0–12 band of quality table 1, hence deduction 2.5.
			Sql(db, "INSERT INTO MAP_WIEGESTR_QT (WS_ID, WS_QT_ID, WS_QT_WERT, WS_QT_AB) VALUES (" + dr[0] + ", 1, 11, 2.5)");
			return Convert.ToInt32(dr[0]);
		}

		/// <summary>Answers modal dialogs: a file dialog gets the given path, message boxes their default/No.</summary>
		static Timer AnswerDialogs(string path)
		{
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					// A combo box in DropDown style marks a file dialog's name field, which gets
					// the path before the dialog is accepted; there is no done set, so a dialog
					// still open is answered again on the next tick.
					ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
					if (name != null) { name.Text = path; f.AcceptButton.PerformClick(); }
					else f.DialogResult = DialogResult.No;
				}
			};
			t.Start();
			return t;
		}

		static System.Collections.Generic.IEnumerable<Control> All(Control c)
		{
			// Depth-first, each parent before its children.
			foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; }
		}

		/// <summary>Puts the delivery into batch 1 as the delivery window does: direction × (net − return).</summary>
		static void InBatch(Instance db, int id, decimal menge)
		{
			// Always position 1 of batch 1, so each test puts in only one delivery.
			Sql(db, "INSERT INTO MAP_CHARGE_POS (CHARGE_ID, CHARGE_POS_ID, HKFT_WS_ID, CHARGE_POS_MENGE) VALUES (1, 1, " + id + ", " + menge + ")");
		}

		/// <summary>The quantities of batch 1 by delivery id.</summary>
		static string Batch(Instance db)
		{
			// Ordered by delivery id, so a negative split part comes first.
			return string.Join(" ", CHARGE_POS.Select(db, 1).Select("", "HKFT_WS_ID").Select(p => p["HKFT_WS_ID"] + ":" + Convert.ToDecimal(p["CHARGE_POS_MENGE"])));
		}

		static DataRow Row(Instance db, int id)
		{
			DataTable t = WIEGESTR.Select(db, true, id);
			// null when the id has no row, as for the part after a join.
			return t.Rows.Count == 1 ? t.Rows[0] : null;
		}

		[Fact]
		public void Split_Moves_The_Share_To_A_Negative_Partner_And_Joins_Back()
		{
			Instance db = WithArticle();
			int id = Lieferung(db, "EW00001", 1, null);
			// Net 19400 less 200 return gives 19200 in the batch.
			InBatch(db, id, 19200m);

			frmWizardStreifenSplit split = new frmWizardStreifenSplit(db, id);
			split.pageSplit.KundeId = 2;
			split.pageSplit.Menge = 4850m;
			split.Show();
			split.Finish();
			Assert.Equal(DialogResult.OK, split.DialogResult);
			Assert.Equal(id, split.WS_ID);
			DataRow teil1 = Row(db, id), teil2 = Row(db, -id);
			// 19400 − 4850 = 14550 stays; the part (key −id) gets a quarter of the weights, 4850 /
			// 19400: 5000 gross and 150 moisture.
			Assert.Equal(14550m, Convert.ToDecimal(teil1[(int)WIEGESTR.Columns.WS_GW_NETTO]));
			Assert.Equal(4850m, Convert.ToDecimal(teil2[(int)WIEGESTR.Columns.WS_GW_NETTO]));
			Assert.Equal(5000m, Convert.ToDecimal(teil2[(int)WIEGESTR.Columns.WS_GW_BRUTTO]));
			Assert.Equal(150m, Convert.ToDecimal(teil2[(int)WIEGESTR.Columns.WS_GW_FEUCHTE]));
			Assert.Equal(2, Convert.ToInt32(teil2[(int)WIEGESTR.Columns.KD_ID]));
			Assert.Equal("EW00001/2", teil2[(int)WIEGESTR.Columns.WS_NR]);
			Assert.Equal(1, WIEGESTR_QT.Select(db, -id).Rows.Count);
			Assert.True(WIEGESTR.IsSplit(db, id));
			// the part takes its share (4850 less 50 return) as its own position in the batch
			Assert.Equal(-id + ":4800 " + id + ":14400", Batch(db));
			split.Dispose();

			// the same wizard on the part undoes the split
			frmWizardStreifenSplit join = new frmWizardStreifenSplit(db, -id);
			join.Show();
			join.Finish();
			Assert.Equal(DialogResult.OK, join.DialogResult);
			Assert.Null(Row(db, -id));
			Assert.Equal(19400m, Convert.ToDecimal(Row(db, id)[(int)WIEGESTR.Columns.WS_GW_NETTO]));
			Assert.Equal(0, WIEGESTR_QT.Select(db, -id).Rows.Count);
			// Back to the single position of 19200.
			Assert.Equal(id + ":19200", Batch(db));
			join.Dispose();
		}

		[Fact]
		public void Neuberechnung_Takes_The_New_Moisture_Deduction_Into_Net_And_Batch()
		{
			Instance db = WithArticle();
			int id = Lieferung(db, "EW00001", 1, null);
			InBatch(db, id, 19200m);
			// Raises the deduction of the 16 % row from 3 to 4 %.
			Sql(db, "UPDATE MAP_FT_POS SET FT_POS_AB = 4 WHERE FT_POS_ID = 2");

			frmWizardStreifenUpdate wiz = new frmWizardStreifenUpdate(db);
			wiz.pageStreifen.AddStreifen(Row(db, id));
			wiz.Show();
			wiz.Finish();
			Assert.Equal(DialogResult.OK, wiz.DialogResult);
			// 20000 less 4 % moisture (800): net 19200, less 200 return in the batch
			Assert.Equal(19200m, Convert.ToDecimal(Row(db, id)[(int)WIEGESTR.Columns.WS_GW_NETTO]));
			Assert.Equal(id + ":19000", Batch(db));
			wiz.Dispose();
		}

		[Fact]
		public void Split_Is_Refused_For_A_Settled_Delivery_And_For_A_Share_Above_The_Net()
		{
			Instance db = WithArticle();
			int id = Lieferung(db, "EW00001", 1, null);
			// No file dialog is expected here, so the null path is never used; refusal messages
			// get No.
			Timer t = AnswerDialogs(null);
			frmWizardStreifenSplit split = new frmWizardStreifenSplit(db, id);
			// A share equal to the whole net is refused.
			split.pageSplit.Menge = 19400m;
			split.Show();
			split.Finish();
			Assert.NotEqual(DialogResult.OK, split.DialogResult);
			// A settlement row naming the delivery makes it settled, and then even a share of 100
			// is refused.
			Sql(db, "INSERT INTO MAP_ABRECH (ABR_ID, WS_ID) VALUES (1, " + id + ")");
			split.pageSplit.Menge = 100m;
			split.Finish();
			t.Stop();
			Assert.NotEqual(DialogResult.OK, split.DialogResult);
			Assert.Null(Row(db, -id));
			split.Dispose();
		}

		[Fact]
		public void Nasspreis_Calculator_Gives_The_Net_Price_Per_Dry_Unit()
		{
			Instance db = WithArticle();
			frmCalcNasspreis dlg = new frmCalcNasspreis(db);
			dlg.ArtikelME = 100m;
			dlg.UstSatz = 7m;
			dlg.Feuchtigkeitstabelle = 1;
			dlg.Feuchte = 14.5m;   // drying cost 1.2 per 100 kg wet
			dlg.MengeNass = 1000m;
			dlg.MengeTrocken = 900m;
			dlg.NPreis = 20m;
			dlg.Show();
			// (20 * 10 / 107 * 100 + 1.2 * 10) / 9 = 22.1018
			Assert.Equal(22.1018m, dlg.GPreis);
			dlg.Dispose();

			// before the weighing (no quantities) a preset price leaves the other one empty, and nothing fails
			Exception failed = null;
			// Exceptions on the UI thread go to Application.ThreadException, so this captures any
			// failure during Show that would otherwise not reach the test.
			System.Threading.ThreadExceptionEventHandler failure = (s, e) => failed = e.Exception;
			Application.ThreadException += failure;
			frmCalcNasspreis nass = new frmCalcNasspreis(db) { NPreis = 20m };
			nass.Show();
			frmCalcNasspreis trocken = new frmCalcNasspreis(db) { GPreis = 20m };
			trocken.Show();
			Application.ThreadException -= failure;
			Assert.Null(failed);
			// With no quantities, the price that was not preset stays 0.
			Assert.Equal(new[] { 0m, 0m }, new[] { nass.GPreis, trocken.NPreis });
			nass.Dispose();
			trocken.Dispose();
		}

		[Fact]
		public void Lph83_Export_Then_Import_Round_Trips_Two_Deliveries_In_Codepage_850()
		{
			Instance db = WithArticle();
			int a = Lieferung(db, "EW00001", 1, "Weizen für Bäcker Groß");
			int b = Lieferung(db, "AW00002", -1, "Rücklieferung");
			string file = SqlLayerTests.NewFile(".txt");
			Timer t = AnswerDialogs(file);
			// Writes both rows in codepage 850 to the path that AnswerDialogs types into the save
			// dialog.
			Assert.True(new GrainPurchaseTransfer(db).Export_WIEGESTR(new[] { Row(db, a), Row(db, b) }, 850));
			byte[] bytes = File.ReadAllBytes(file);
			Assert.Contains((byte)0x81, bytes);   // ü in codepage 850

			Instance db2 = DatabaseTests.NewDatabase();
			// Imports into an empty database from the same file, picked through the open dialog
			// answered with the same path.
			Assert.True(new GrainPurchaseTransfer(db2).Import_WIEGESTR(false));
			t.Stop();
			// Business-year filter off, as the imported date of 1 August 2024 may lie outside the
			// set year.
			db2.AnzeigeNurGJahr = false;
			DataTable rows = WIEGESTR.Select(db2, true);
			Assert.Equal(2, rows.Rows.Count);
			foreach (DataRow r in rows.Rows)
			{
				bool aus = r[(int)WIEGESTR.Columns.WS_NR].Equals("AW00002");
				Assert.Equal(aus ? -1 : 1, Convert.ToInt32(r[(int)WIEGESTR.Columns.WS_EA]));
				Assert.Equal(aus ? "Rücklieferung" : "Weizen für Bäcker Groß", r[(int)WIEGESTR.Columns.WS_TXT_1]);
				Assert.Equal(new DateTime(2024, 8, 1), r[(int)WIEGESTR.Columns.WS_DATUM]);
				Assert.Equal(20000m, Convert.ToDecimal(r[(int)WIEGESTR.Columns.WS_GW_BRUTTO]));
				Assert.Equal(600m, Convert.ToDecimal(r[(int)WIEGESTR.Columns.WS_GW_FEUCHTE]));
				Assert.Equal(19400m, Convert.ToDecimal(r[(int)WIEGESTR.Columns.WS_GW_NETTO]));
				Assert.Equal(200m, Convert.ToDecimal(r[(int)WIEGESTR.Columns.WS_GW_RETOUR]));
				Assert.Equal(16m, Convert.ToDecimal(r[(int)WIEGESTR.Columns.WS_FT_WERT]));
			}
			// The customer is created from the file with the exporting database's customer number,
			// 10.
			Assert.Equal("10", KUNDE.Select(db2).Rows[0][(int)KUNDE.Columns.KD_NR]);
		}
	}
}
