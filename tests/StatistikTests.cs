/*
 * Drives the statistics windows and their wizard over a database whose fiscal year begins in July,
 * with one customer, two articles and three deliveries. Delivery saves a weighing slip with a
 * gross weight 20 above its net and an optional moisture value. Rows reads the grid as
 * NAME|WERT|PROZENT lines in invariant culture. OnWizard must be set up before the click that
 * opens the wizard. It acts on the wizard from one timer while a second timer counts and confirms
 * message boxes until act finishes.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Statistik;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class StatistikTests
	{
		/// <summary>Fiscal year 2023/24, customer 1 "Huber", articles 1 "W1 Weizen" and 2 "G1 Gerste".</summary>
		static Instance Db()
		{
			Instance db = DatabaseTests.NewDatabase();
			db.SetGJahr(2023, 7, 1);
			DataRow kd = KUNDE.Select(db).Rows.Add();
			kd[(int)KUNDE.Columns.KD_NR] = "10";
			kd[(int)KUNDE.Columns.KD_NAME] = "Huber";
			kd[(int)KUNDE.Columns.KD_DELETED] = 0;
			KUNDE.CreateWriter(db).Save(kd);
			DataTable artikel = ARTIKEL.Select(db);
			foreach (string[] a in new[] { new[] { "W1", "Weizen" }, new[] { "G1", "Gerste" } })
			{
				DataRow ar = artikel.Rows.Add();
				ar[(int)ARTIKEL.Columns.ART_NR] = a[0];
				ar[(int)ARTIKEL.Columns.ART_NAME] = a[1];
				ARTIKEL.CreateWriter(db).Save(ar);
			}
			return db;
		}

		static void Delivery(Instance db, string nr, int art, decimal netto, object feuchte)
		{
			DataRow ws = WIEGESTR.Select(db, true).Rows.Add();
			ws[(int)WIEGESTR.Columns.WS_NR] = nr;
			ws[(int)WIEGESTR.Columns.WS_EA] = 1;
			ws[(int)WIEGESTR.Columns.KD_ID] = 1;
			ws[(int)WIEGESTR.Columns.ART_ID] = art;
			ws[(int)WIEGESTR.Columns.WS_DATUM] = new DateTime(2023, 8, 1);
			// Gross is net plus 20, so the gross total for the two W1 deliveries is 1020 + 520 =
			// 1540.
			ws[(int)WIEGESTR.Columns.WS_GW_BRUTTO] = netto + 20m;
			ws[(int)WIEGESTR.Columns.WS_GW_NETTO] = netto;
			ws[(int)WIEGESTR.Columns.WS_FT_WERT] = feuchte;
			ws[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
			WIEGESTR.CreateWriter(db).Save(ws);
		}

		static GridView View(Form f)
		{
			return (GridView)typeof(PELVIVEL.Base.Forms.frmBaseXGrid).GetField("gridViewList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		/// <summary>The grid's rows as "NAME|WERT|PROZENT".</summary>
		static string[] Rows(Form f)
		{
			GridView v = View(f);
			// Row handles 0 to DataRowCount - 1 follow the grid's sorted order.
			return Enumerable.Range(0, v.DataRowCount).Select(i => v.GetDataRow(i))
				.Select(r => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}|{1:0}|{2:0.00}", r["NAME"].ToString().Trim(), r["WERT"], r["PROZENT"])).ToArray();
		}

		static void Click(Control root, string name)
		{
			((Button)root.Controls.Find(name, true).Single()).PerformClick();
		}

		/// <summary>Runs act on the wizard once its dialog is open; message boxes met meanwhile are counted and confirmed.</summary>
		static int[] OnWizard(Action<frmWizardStatistik> act)
		{
			// The count sits in a one-element array so the timer delegate can change it and the
			// caller can read it after the wizard closes.
			int[] messages = { 0 };
			Timer boxes = new Timer { Interval = 50 };
			boxes.Tick += delegate
			{
				// Message boxes are matched by the type name MessageBoxForm and answered with OK.
				foreach (Form m in Application.OpenForms.Cast<Form>().Where(d => d.Modal && d.Visible && d.GetType().Name == "MessageBoxForm").ToArray())
				{
					messages[0]++;
					m.DialogResult = DialogResult.OK;
				}
			};
			boxes.Start();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				frmWizardStatistik w = Application.OpenForms.OfType<frmWizardStatistik>().FirstOrDefault(d => d.Visible && d.Modal);
				if (w == null) return;
				timer.Stop();
				act(w);
				// The message box timer stops only after act returns, so boxes raised by its
				// clicks are still counted.
				boxes.Stop();
			};
			timer.Start();
			return messages;
		}

		[Fact]
		public void QuantityStatistic_SumsPerArticle_AndItsWizardChoosesWeightAndArticle()
		{
			Instance db = Db();
			Delivery(db, "230001", 1, 1000m, 13.5m);
			Delivery(db, "230002", 1, 500m, 14.5m);
			Delivery(db, "230003", 2, 500m, DBNull.Value);
			frmStatistikMengen f = new frmStatistikMengen(db);
			f.Show();
			// Totals per article: G1 has 500 of 2000, which is 25 percent, and W1 has 1000 + 500 =
			// 1500, which is 75 percent.
			Assert.Equal(new[] { "G1 - Gerste|500|25.00", "W1 - Weizen|1500|75.00" }, Rows(f));

			OnWizard(w =>
			{
				Click(w, "m_nextButton");
				w.ArtikelId = 1;
				w.Menge = StatistikMenge.Brutto;
				Click(w, "m_nextButton");

				Click(w, "m_finishButton");
			});
			// btnNew opens the wizard that OnWizard answers, and the wizard's choices replace the
			// grid's rows.
			Click(f, "btnNew");
			// Gross weights of article W1, grouped by customer.
			Assert.Equal(new[] { "10 - Huber|1540|100.00" }, Rows(f));
			f.Close();
		}

		[Fact]
		public void QualityStatistic_IntervalPageRefusesMissingInputs_AndSplitsTheWeightByInterval()
		{
			Instance db = Db();
			Delivery(db, "230001", 1, 1000m, 13.5m);
			Delivery(db, "230002", 1, 500m, 14.5m);
			Delivery(db, "230003", 2, 500m, DBNull.Value);
			frmStatistikQT f = new frmStatistikQT(db);
			bool stayed = false;
			int[] messages = OnWizard(w =>
			{
				Click(w, "m_nextButton");
				Click(w, "m_nextButton");
				// On the interval page: neither parameter nor interval given, then no interval.
				Click(w, "m_nextButton");
				w.QtId = -1;
				Click(w, "m_nextButton");
				stayed = w.pageInterval.Visible;
				// The limits 14 and 15 give the groups up to 13.99, 14.00 to 14.99, and from 15.00
				// on.
				w.Interval = new[] { 14m, 15m };
				Click(w, "m_nextButton");
				Click(w, "m_finishButton");
			});
			f.Show();
			// The form opens its wizard when first activated; without a window manager that is left to "Neu".
			Click(f, "btnNew");
			Assert.True(stayed);
			Assert.Equal(2, messages[0]);
			// Moisture 13.5, 14.5 and none: the last delivery falls into "ohne Angabe".
			Assert.Equal(new[] { "... 13.99|1000|50.00", "14.00 ... 14.99|500|25.00", "15.00 ...|0|0.00", "ohne Angabe|500|25.00" },
				Rows(f).Select(r => r.Replace(',', '.')).ToArray());
			f.Close();
		}

		[Fact]
		public void SavedStatisticParameters_LoadThroughTheWelcomePage_IntoANewWizard()
		{
			Instance db = Db();
			frmWizardStatistik a = new frmWizardStatistik(db, StatistikTyp.Qualität);
			a.Show();
			// Next moves to the parameter page before its values are set, and again to the quality
			// page before QtId and Interval are set.
			a.Next();
			a.ArtikelId = 2;
			a.DatumVon = new DateTime(2023, 8, 1);
			a.DatumBis = new DateTime(2023, 9, 30);
			a.Lager = 3;
			a.Stichtag = StatistikStichtag.Abrechnung;
			a.Menge = StatistikMenge.Netto2;
			a.Next();
			a.QtId = -2;
			a.Interval = new[] { 1.5m, 3m };
			string file = SqlLayerTests.NewFile(".gtrstat");
			Assert.True(a.SaveSettingsToFile(file));
			a.Close();

			frmWizardStatistik b = new frmWizardStatistik(db, StatistikTyp.Qualität);
			b.Show();
			// The welcome page's open-file dialog: the file's path typed into its name box, then its accept button.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// The open-file dialog is taken to be the visible modal form that has an accept
				// button, and the path is typed into its active control.
				Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.AcceptButton != null);
				if (d == null) return;
				timer.Stop();
				d.ActiveControl.Text = file;
				((Button)d.AcceptButton).PerformClick();
			};
			timer.Start();
			// btnDatei on the welcome page opens the file dialog and loads the saved settings into
			// b, and the two Next calls carry them to the last page.
			Click(b.pageWelcome, "btnDatei");
			b.Next();
			b.Next();
			// The loaded values come back as other types, so they are converted before comparison,
			// and dates are compared by day only.
			Assert.Equal(2, Convert.ToInt32(b.ArtikelId));
			Assert.Equal(new DateTime(2023, 8, 1), Convert.ToDateTime(b.DatumVon).Date);
			Assert.Equal(new DateTime(2023, 9, 30), Convert.ToDateTime(b.DatumBis).Date);
			Assert.Equal(3, b.Lager);
			Assert.Equal(StatistikStichtag.Abrechnung, b.Stichtag);
			Assert.Equal(StatistikMenge.Netto2, b.Menge);
			Assert.Equal(-2, Convert.ToInt32(b.QtId));
			Assert.Equal(new[] { 1.5m, 3m }, b.Interval);
			b.Close();
		}
	}
}
