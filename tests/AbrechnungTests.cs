/*
 * Drives the billing forms end to end against a database: one helper seeds an article and two
 * weighing slips, another steps the billing wizard through its pages and finishes it, and the
 * tests then read the stored invoice, positions, bookings and locks back through the table
 * classes. The two-delivery figures recur through the invoice, the malting barley variant, the
 * cancellation and the export, so changing the seed data changes every expected amount. Steps that
 * open modal dialogs are answered from a WinForms timer, which ticks inside the dialog's message
 * loop while the calling line waits.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;
using Xunit;

using static Getreideaufkauf.Tests.FormFields;

namespace Getreideaufkauf.Tests
{
	public class AbrechnungTests
	{
		/// <summary>
		/// The year 2023 of this date gives the "23/" prefix of the invoice and cancellation
		/// numbers checked below, and the wizard's date range in Settle ends on it.
		/// </summary>
		static readonly DateTime Tag = new DateTime(2023, 8, 1);

		/// <summary>
		/// Customer Huber (KD_ID 1), article Weizen per 100 kg at 7 % VAT, and two deliveries:
		/// 10,000 kg at 20.00 with drying 0.50 × factor 1.5 on 10,500 kg, and 5,000 kg at 22.00.
		/// </summary>
		static Instance WithDeliveries()
		{
			Instance db = ReportsTests.WithCustomers();
			db.AnzeigeNurGJahr = false;
			// Rows are added to the table that Select returns and then stored through the table's
			// writer, as the slips below are.
			DataRow ar = ARTIKEL.Select(db).Rows.Add();
			ar[(int)ARTIKEL.Columns.ART_NR] = "W1";
			ar[(int)ARTIKEL.Columns.ART_NAME] = "Weizen";
			ar[(int)ARTIKEL.Columns.ART_ME] = 100m;
			ar[(int)ARTIKEL.Columns.ART_UST] = 7m;
			ar[(int)ARTIKEL.Columns.ART_ABR_SPERR] = 0;
			ar[(int)ARTIKEL.Columns.ART_DELETED] = 0;   // the column's default, as the article window leaves it
			ARTIKEL.CreateWriter(db).Save(ar);
			DataTable t = WIEGESTR.Select(db, true);
			DataWriter w = WIEGESTR.CreateWriter(db);
			// Each array is WS_NR, net weight, price, drying rate, gross weight, drying factor;
			// drying is charged on the gross weight, so the first slip pays 10,500/100 × 0.50 ×
			// 1.5, while the second, with no drying rate, pays none.
			foreach (object[] v in new[] { new object[] { "1", 10000m, 20m, 0.5m, 10500m, 1.5m }, new object[] { "2", 5000m, 22m, DBNull.Value, 5000m, 1m } })
			{
				DataRow ws = t.Rows.Add();
				ws[(int)WIEGESTR.Columns.WS_NR] = v[0];
				// The same 1 that Settle gives the wizard's EingangAusgang.
				ws[(int)WIEGESTR.Columns.WS_EA] = 1;
				ws[(int)WIEGESTR.Columns.KD_ID] = 1;
				ws[(int)WIEGESTR.Columns.ART_ID] = 1;
				ws[(int)WIEGESTR.Columns.WS_DATUM] = Tag;
				ws[(int)WIEGESTR.Columns.WS_GW_NETTO] = v[1];
				ws[(int)WIEGESTR.Columns.WS_ART_PREIS] = v[2];
				ws[(int)WIEGESTR.Columns.WS_FT_TR] = v[3];
				ws[(int)WIEGESTR.Columns.WS_FT_TR_FAKTOR] = v[5];   // the delivery window sets 1
				ws[(int)WIEGESTR.Columns.WS_GW_BRUTTO] = v[4];
				ws[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
				w.Save(ws);
			}
			return db;
		}

		/// <summary>Runs the billing wizard (the general one unless given) over customer 1 / article 1 and returns it after Finish.</summary>
		static frmWizardAbrechnung Settle(Instance db, bool proforma, frmWizardAbrechnung wiz = null, Action onSieving = null)
		{
			wiz = wiz ?? new frmWizardAbrechnung(db);
			wiz.Proforma = proforma;
			wiz.EingangAusgang = 1;
			wiz.Show();
			wiz.pageAuswahl.KundeId = 1m;
			wiz.pageAuswahl.ArtikelId = 1m;
			wiz.pageAuswahl.DatumVon = Tag.AddDays(-1);
			wiz.pageAuswahl.DatumBis = Tag;
			// Three Next calls step past the selection; the malting barley wizard then needs one
			// more for its sieving page, taken below after onSieving has run.
			wiz.Next();
			wiz.Next();
			wiz.Next();
			if (wiz is PELVIVEL.Getreideaufkauf.Braugerste.frmWizardAbrechnung)   // the sieving page
			{
				onSieving?.Invoke();
				wiz.Next();
			}
			// Only a non-proforma run is a final billing, which the first test shows getting a
			// number, a booking and locked slips.
			wiz.pageVorschau.EndAbrechnung = !proforma;
			// Set writes the private date editor, so the invoice is dated on the delivery day.
			Set(wiz.pageVorschau, "edtRgDatum", Tag);
			wiz.Finish();
			Assert.Equal(System.Windows.Forms.DialogResult.OK, wiz.DialogResult);
			return wiz;
		}

		static int Count(Instance db, string sql)
		{
			return Convert.ToInt32(db.CreateQuery().ExecuteScalar(sql, false, false));
		}

		[Fact]
		public void Two_Deliveries_Settled_Cancelled_And_Booked_Out()
		{
			Instance db = WithDeliveries();
			frmWizardAbrechnung wiz = Settle(db, false);

			DataTable rech = RECH.Select(db, true);
			Assert.Single(rech.Rows);
			DataRow rg = rech.Rows[0];
			// With a single invoice, the CSV of invoice ids is just its RG_ID.
			Assert.Equal(rg[(int)RECH.Columns.RG_ID].ToString(), wiz.pageVorschau.GetRechnungCSV());
			Assert.Equal("23/0001", rg[(int)RECH.Columns.RG_NR]);
			Assert.Equal("Aufkauf", rg[(int)RECH.Columns.RG_KOPF]);
			// 10,000/100 x 20 = 2,000.00 less drying 10,500/100 x 0.50 x 1.5 = 78.75; 5,000/100 x 22 = 1,100.00.
			DataTable abr = ABRECH.SelectRechnungPos(db, rg[0]);
			Assert.Equal(2, abr.Rows.Count);
			Assert.Equal(2000m, Convert.ToDecimal(abr.Rows[0][(int)ABRECH.Columns.ABR_BETRAG_WARE]));
			Assert.Equal(-78.75m, Convert.ToDecimal(abr.Rows[0][(int)ABRECH.Columns.ABR_BETRAG_TR]));
			// The drying position's unit price is −(0.50 × 1.5) = −0.75.
			Assert.Equal(-0.75m, Convert.ToDecimal(ABRECH_POS.Select(db, abr.Rows[0][(int)ABRECH.Columns.ABR_ID]).Select("ABR_POS_CODE = 'TR'")[0][(int)ABRECH_POS.Columns.ABR_POS_PREIS]));
			Assert.Equal(1921.25m, Convert.ToDecimal(abr.Rows[0][(int)ABRECH.Columns.ABR_NETTO]));
			// 7 % of 1,921.25 is 134.4875, stored rounded to cents.
			Assert.Equal(134.49m, Convert.ToDecimal(abr.Rows[0][(int)ABRECH.Columns.ABR_UST]));
			Assert.Equal(3021.25m, Convert.ToDecimal(rg[(int)RECH.Columns.ABR_SUM_NETTO]));
			// 134.49 plus 7 % of 1,100.00, which is 77.00.
			Assert.Equal(211.49m, Convert.ToDecimal(rg[(int)RECH.Columns.ABR_SUM_UST]));
			// Only codes that occur exactly once among the first position's detail rows are kept,
			// so the join equals "BP,TR,WW" only if each code has one row.
			Assert.Equal("BP,TR,WW", string.Join(",", new[] { "BP", "TR", "WW" }.Where(c =>
				ABRECH_POS.Select(db, abr.Rows[0][(int)ABRECH.Columns.ABR_ID]).Select("ABR_POS_CODE = '" + c + "'").Length == 1)));
			// Both slips are now locked against a second billing.
			Assert.Equal(2, Count(db, "SELECT COUNT(*) FROM MAP_WIEGESTR WHERE WS_ABR_SPERR = 1"));
			DataTable buch = BUCH.SelectRech(db, rg[0]);
			// One booking carries the invoice's whole net sum.
			Assert.Single(buch.Rows);
			Assert.Equal(3021.25m, Convert.ToDecimal(buch.Rows[0][(int)BUCH.Columns.BUCH_NETTO]));

			// Cancellation: a new number from the range and a reversing booking.
			frmAbrechStorno storno = new frmAbrechStorno(db, rg, RECH.CreateWriter(db));
			storno.Show();
			Set(storno, "edtStornoDatum", Tag.AddDays(1));
			// FinishEdit and Save are private, so they are called by reflection; each must report
			// true.
			Assert.True((bool)typeof(frmAbrechStorno).GetMethod("FinishEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(storno, null));
			Assert.True((bool)typeof(frmAbrechStorno).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(storno, null));
			rg = RECH.Select(db, true, rg[0]).Rows[0];
			// The cancellation takes the next number from the same 2023 range.
			Assert.Equal("23/0002", rg[(int)RECH.Columns.RG_STORNO_NR]);
			// Selected with false, no invoice rows remain once this one is cancelled.
			Assert.Equal(0, RECH.Select(db, false).Rows.Count);
			buch = BUCH.SelectRech(db, rg[0]);
			Assert.Equal(2, buch.Rows.Count);
			Assert.Equal("Storno: Aufkauf", buch.Rows[1][(int)BUCH.Columns.BUCH_TEXT]);
			// Printed, the invoice and its cancellation copy each show every position's details once.
			DataSet printed = ((DataTable)new PELVIVEL.Getreideaufkauf.Reports.rptAbrech(db, rg[0].ToString(), "").DataSource).DataSet;
			// 3, 2, 3, 2 is the first delivery's three details (BP, TR, WW) and the second's two,
			// without drying, once per copy.
			Assert.Equal(new[] { 3, 2, 3, 2 }, printed.Tables[1].Rows.Cast<DataRow>().Select(p => p.GetChildRows("Abrechnungsdetails").Length));

			// Booking export: both bookings into the SC-Line files and a journal.
			string dir = Directory.CreateDirectory(SqlLayerTests.NewFile("")).FullName;
			CFG cfg = new CFG(db);
			cfg.SC_EXPORTPATHWARE = dir;
			cfg.SC_EXPORTPATHFIBU = dir;
			frmWizardExportSCBuch export = new frmWizardExportSCBuch(db, DBNull.Value);
			export.Show();
			export.Finish();
			Assert.Equal(System.Windows.Forms.DialogResult.OK, export.DialogResult);
			// Two lines in the goods file, one per booking.
			Assert.Equal(2, File.ReadAllLines(export.FileWare).Length);
			Assert.Contains("23/0002", File.ReadAllText(export.FileFiBu));
			// No booking is left without a journal; the export's new journal holds both.
			Assert.Empty(BUCH.SelectJournal(db, DBNull.Value).Rows);
			Assert.Equal(2, BUCH.SelectJournal(db, export.JournalId).Rows.Count);
		}

		/// <summary>The sieving page wants the feed barley article; the malting barley invoice applies the drying factor and rounds its VAT to cents, as the general one does.</summary>
		[Fact]
		public void Braugerste_Invoice_Rounds_The_Vat_To_Cents()
		{
			Instance db = WithDeliveries();
			// The quality table needs the 'Siebung' row that Siebung1Id refers to.
			db.CreateQuery().ExecuteCommand("INSERT INTO MAP_QT_TAB (QT_TAB_ID, QT_TAB_NAME, QT_TAB_KURZ, QT_TAB_DELETED) VALUES (1, 'Siebung', 'SB', 0)", SQLQueryType.SQLUpdateData);
			PELVIVEL.Getreideaufkauf.Braugerste.frmWizardAbrechnung wiz = new PELVIVEL.Getreideaufkauf.Braugerste.frmWizardAbrechnung(db);
			wiz.pageBrau.Siebung1Id = 1m;
			Settle(db, false, wiz, () =>
			{
				// Without the feed barley article a message is shown, and the page stays.
				int messages = 0;
				// Next shows a modal message box and waits; this timer ticks inside that box's
				// message loop, counts each visible modal MessageBoxForm and closes it with OK.
				System.Windows.Forms.Timer box = new System.Windows.Forms.Timer { Interval = 50 };
				box.Tick += delegate
				{
					foreach (System.Windows.Forms.Form m in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
						.Where(d => d.Modal && d.Visible && d.GetType().Name == "MessageBoxForm").ToArray())
					{
						messages++;
						m.DialogResult = System.Windows.Forms.DialogResult.OK;
					}
				};
				box.Start();
				wiz.Next();
				box.Stop();
				Assert.Equal(1, messages);
				// The failed check leaves the sieving page shown.
				Assert.True(wiz.pageBrau.Visible);
				// With the feed barley article set, the Next in Settle passes.
				wiz.pageBrau.ArtikelId = 1m;
			});

			DataRow rg = RECH.Select(db, true).Rows[0];
			DataTable abr = ABRECH.SelectRechnungPos(db, rg[0]);
			// The same drying charge and cent-rounded VAT as the general invoice.
			Assert.Equal(-78.75m, Convert.ToDecimal(abr.Rows[0][(int)ABRECH.Columns.ABR_BETRAG_TR]));
			Assert.Equal(134.49m, Convert.ToDecimal(abr.Rows[0][(int)ABRECH.Columns.ABR_UST]));
			Assert.Equal(211.49m, Convert.ToDecimal(rg[(int)RECH.Columns.ABR_SUM_UST]));
		}

		static void Set(object form, string field, object value)
		{
			// GetField returns null for a misspelled name, and the next call then throws a
			// NullReferenceException.
			object edt = form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			edt.GetType().GetProperty("EditValue").SetValue(edt, value);
		}

		[Fact]
		public void Proforma_Gets_No_Number_Booking_Or_Lock_And_A_Trial_Run_Is_Deleted()
		{
			Instance db = WithDeliveries();
			frmWizardAbrechnung wiz = Settle(db, true);
			DataRow rg = RECH.Select(db, true).Rows[0];
			// A proforma invoice has no number.
			Assert.Equal(DBNull.Value, rg[(int)RECH.Columns.RG_NR]);
			Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM MAP_BUCH"));
			Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM MAP_WIEGESTR WHERE WS_ABR_SPERR = 1"));
			// The number range for 2023 still starts at 1, so the proforma run used none.
			Assert.Equal(1, new CFG(db).RG_NR_GetNextValue(2023));

			// Deleting the trial run leaves no rows in the invoice, position or detail tables.
			wiz.pageVorschau.DeleteAbrechTables();
			Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM MAP_RECH") + Count(db, "SELECT COUNT(*) FROM MAP_ABRECH") + Count(db, "SELECT COUNT(*) FROM MAP_ABRECH_POS"));
		}

		[Fact]
		public void BookingJournal_One_Selected_Row_Enables_Edit_And_Export_And_A_Booking_Edit_Is_Saved()
		{
			Instance db = DatabaseTests.NewDatabase();
			db.AnzeigeNurGJahr = false;
			DataRow jrn = JOURNAL.Select(db, DBNull.Value).Rows.Add();
			jrn[(int)JOURNAL.Columns.JRN_DATUM] = Tag;
			JOURNAL.CreateWriter(db).Save(jrn);
			// One booking of 1,850 net in that journal, written directly.
			db.CreateQuery().ExecuteCommand("INSERT INTO MAP_BUCH (BUCH_ID, JRN_ID, BUCH_NETTO) VALUES (1, " + jrn[0] + ", 1850)", SQLQueryType.SQLUpdateData);
			frmBuch buch = new frmBuch(db);
			buch.Show();
			DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(buch, "gridViewList");
			// The list opens with its first row focused; the user deselects and selects it again.
			view.UnselectRow(0);
			Assert.False(Field<DevExpress.XtraEditors.SimpleButton>(buch, "btnEdit").Enabled);
			view.SelectRow(0);
			Assert.True(Field<DevExpress.XtraEditors.SimpleButton>(buch, "btnFnExport").Enabled);

			// Bearbeiten opens frmBuchEdit: a debit account typed into the booking is saved.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			// PerformClick below waits until frmBuchEdit closes; the timer finds the shown editor,
			// stops first so that it acts only once, types the debit account and clicks OK.
			timer.Tick += delegate
			{
				frmBuchEdit edit = System.Windows.Forms.Application.OpenForms.OfType<frmBuchEdit>().FirstOrDefault(d => d.Visible);
				if (edit == null) return;
				timer.Stop();
				DevExpress.XtraGrid.Views.Grid.GridView rows = Field<DevExpress.XtraGrid.Views.Grid.GridView>(edit, "gridViewList");
				rows.FocusedColumn = rows.Columns[(int)BUCH.Columns.BUCH_KTO_SOLL];
				rows.ShowEditor();
				// The typed text reaches the row only when CloseEditor commits it.
				rows.ActiveEditor.Text = "1600";
				rows.CloseEditor();
				Field<DevExpress.XtraEditors.SimpleButton>(edit, "btnOK").PerformClick();
			};
			timer.Start();
			Field<DevExpress.XtraEditors.SimpleButton>(buch, "btnEdit").PerformClick();
			// Reading the booking back from the database shows that the edit was saved.
			Assert.Equal("1600", BUCH.SelectJournal(db, jrn[0]).Rows[0][(int)BUCH.Columns.BUCH_KTO_SOLL]);
			buch.Close();
		}
	}
}
