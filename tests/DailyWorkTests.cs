/*
 * Drives the daily-work windows the way a user would: the delivery list, the scale list, the task
 * window and the settings dialog, on databases seeded by StreifenTests.WithArticle and by raw SQL
 * through Sql. Buttons are reached through Find or FormFields.Field and clicked. Answering polls
 * for modal dialogs on a timer, so each dialog a click opens can be filled in or closed, and the
 * captions it collects are what several tests assert on. The scale test writes the scale
 * configuration and sets ErfassungWS back to 1 in finally, so a failing test does not leave the
 * changed value saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.App;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;
using Xunit;

using static Getreideaufkauf.Tests.FormFields;

namespace Getreideaufkauf.Tests
{
	/// <summary>The daily-work windows (deliveries, scale list, task window, settings) as the main window opens them.</summary>
	public class DailyWorkTests
	{
		/// <summary>
		/// Runs one statement without parameters on a fresh query of the instance; here it only
		/// seeds or changes the rows the forms then read.
		/// </summary>
		static void Sql(Instance db, string stmt)
		{
			db.CreateQuery().ExecuteCommand(stmt, SQLQueryType.SQLUpdateData);
		}

		/// <summary>
		/// Depth-first search through all nested containers, returning the first match in Controls
		/// order or null, so a misspelt name surfaces as a NullReferenceException at the caller's
		/// cast or click.
		/// </summary>
		static Control Find(Control root, string name)
		{
			foreach (Control c in root.Controls)
			{
				if (c.Name == name) return c;
				Control d = Find(c, name);
				if (d != null) return d;
			}
			return null;
		}

		/// <summary>While the action runs, each modal dialog is handed once to answer (false: answered Yes); returns "Type: caption" of each.</summary>
		static List<string> Answering(Func<Form, bool> answer, Action action)
		{
			List<string> seen = new List<string>();
			// Dialogs already handed to answer; done.Add returns false for a dialog still open on
			// a later tick, so it is not answered twice.
			HashSet<Form> done = new HashSet<Form>();
			// A WinForms timer ticks on the UI thread even while a modal dialog runs its own
			// message loop, which is how dialogs opened inside action are reached.
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate
			{
				// ToArray takes a snapshot first, because answering can open and close forms and
				// so change OpenForms during enumeration.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && done.Add(f)).ToArray())
				{
					seen.Add(f.GetType().Name + ": " + f.Text);
					// answered after the tick, so that dialogs the answer opens get their turn
					f.BeginInvoke(new Action(delegate { if (!answer(f)) f.DialogResult = DialogResult.Yes; }));
				}
			};
			// The timer must run before action, since action blocks inside the dialog until it is
			// answered; finally stops it even when action throws, so no stray ticks reach later
			// tests.
			t.Start();
			try { action(); }
			finally { t.Stop(); }
			return seen;
		}

		static Form MdiParent()
		{
			Form main = new Form { IsMdiContainer = true };
			main.Show();
			return main;
		}

		[Fact]
		public void Demo_Limit_Refuses_The_100th_Delivery_Without_A_Licence()
		{
			Instance db = StreifenTests.WithArticle();
			db.SetGJahr(DateTime.Today.Year, 1, 1);
			// 98 stored deliveries, so the first click on New is the 99th delivery and must still
			// open the edit dialog.
			for (int i = 1; i <= 98; i++)
				Sql(db, "INSERT INTO MAP_WIEGESTR (WS_ID, WS_NR, WS_EA, KD_ID, ART_ID, WS_ABR_SPERR) VALUES (" + i + ", 'EW" + i + "', 1, 1, 1, 0)");
			Form main = MdiParent();
			frmStreifen list = (frmStreifen)frmBase.ShowOnce(main, new frmStreifen(db), "Text");
			// neu clicks New and cancels the edit dialog if it opens; any other dialog, such as
			// the licence box, returns false and is answered Yes, and the captions show which one
			// came up.
			Func<List<string>> neu = () => Answering(f => { if (f is frmStreifenEdit) f.DialogResult = DialogResult.Cancel; return f is frmStreifenEdit; },
				() => ((SimpleButton)Find(list, "btnNew")).PerformClick());

			// the 99th delivery may still be entered (the edit dialog opens) ...
			Assert.Contains(neu(), s => s.StartsWith("frmStreifenEdit"));
			// Only now does the table hold 99 rows, which makes the next attempt the 100th.
			Sql(db, "INSERT INTO MAP_WIEGESTR (WS_ID, WS_NR, WS_EA, KD_ID, ART_ID, WS_ABR_SPERR) VALUES (99, 'EW99', 1, 1, 1, 0)");
			// ... the 100th is refused with the licence notice
			Assert.Equal(new[] { "MessageBoxForm: Lizenz erforderlich" }, neu());
			// Neither the cancelled edit nor the refused attempt added a row: 98 seeded plus this
			// one inserted by SQL.
			Assert.Equal(99, Convert.ToInt32(db.CreateQuery().ExecuteScalar("SELECT COUNT(*) FROM MAP_WIEGESTR")));
			main.Close();
		}

		[Fact]
		public void Second_Weighing_In_The_Scale_List_Creates_The_Delivery_With_The_Net_Weight()
		{
			Instance db = StreifenTests.WithArticle();
			// An open weighing with only its first weight, 24000 gross.
			Sql(db, "INSERT INTO MAP_WAAGE (WG_ID, WG_FALL, WG_NR, KD_ID, ART_ID, WG_LAGER, WG_DT_1, WG_GW_1) VALUES (1, 1, 1, 1, 1, 1, '2024-08-01 08:00:00', 24000)");
			PELVIVEL.Getreideaufkauf.Waage.Config cfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
			cfg.Read();
			// The test relies on ErfassungWS = 2 for the delivery edit dialog to follow the
			// completed weighing; finally writes back 1, not the value that was read.
			cfg.ErfassungWS = 2;
			cfg.Save();
			// Filled inside the dialog callback, while the delivery dialog's editor still holds
			// the value.
			decimal waageInDelivery = 0;
			Form main = MdiParent();
			try
			{
				frmWaage list = (frmWaage)frmBase.ShowOnce(main, new frmWaage(db), "Text");
				Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridViewList").SelectRow(0);
				// The weighing dialog gets the second weight, 9000 at 09:00, and OK; the delivery
				// dialog is read and confirmed; any other dialog returns false and so is answered
				// Yes.
				Answering(f =>
				{
					if (f is frmWaageEdit)
					{
						Field<DateEdit>(f, "edtZeit2").EditValue = new DateTime(2024, 8, 1, 9, 0, 0);
						Field<TextEdit>(f, "edtGewicht2").EditValue = 9000m;
						Field<SimpleButton>(f, "btnOK").PerformClick();
						return true;
					}
					if (f is frmStreifenEdit)
					{
						waageInDelivery = Convert.ToDecimal(Field<TextEdit>(f, "edtWaage").EditValue);
						Field<SimpleButton>(f, "btnOK").PerformClick();
						return true;
					}
					return false; // "no silo" question: Yes
				}, () => ((SimpleButton)Find(list, "btnEdit")).PerformClick());
			}
			finally
			{
				cfg.ErfassungWS = 1;
				cfg.Save();
				main.Close();
			}
			// 24000 first weight minus 9000 second weight gives 15000, both on the dialog and in
			// the stored incoming delivery (WS_EA = 1) of weighing 1.
			Assert.Equal(15000m, waageInDelivery);
			Assert.Equal(15000m, Convert.ToDecimal(db.CreateQuery().ExecuteScalar("SELECT WS_GW_WAAGE FROM MAP_WIEGESTR WHERE WG_ID = 1 AND WS_EA = 1")));
		}

		[Fact]
		public void Scale_List_Search_Selects_The_Focused_Row_For_The_Print_Preview()
		{
			Instance db = StreifenTests.WithArticle();
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			Sql(db, "INSERT INTO MAP_WAAGE (WG_ID, WG_FALL, WG_NR, KD_ID, ART_ID, WG_LAGER, WG_DT_1, WG_GW_1) VALUES (1, 1, 1, 1, 1, 1, '" + today + " 08:00:00', 24000)");
			Form main = MdiParent();
			frmWaage list = (frmWaage)frmBase.ShowOnce(main, new frmWaage(db), "Text");
			// Inserted after the list is open, so the count of 2 below proves that the search
			// reloads the data.
			Sql(db, "INSERT INTO MAP_WAAGE (WG_ID, WG_FALL, WG_NR, KD_ID, ART_ID, WG_LAGER, WG_DT_1, WG_GW_1) VALUES (2, 1, 1, 1, 1, 1, '" + today + " 09:00:00', 25000)");
			// search as a user does: type into the search field and leave it
			Find(list, "edtSearch").Focus();
			Find(list, "edtSearch").Text = "Weizen";
			// Moving focus away from the search field is what runs the search, so the order focus,
			// text, focus matters.
			Find(list, "gridData").Focus();
			DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridViewList");
			Assert.Equal(2, view.DataRowCount);
			// Druckvorschau prints the selected rows (WG_ID IN (...)): the focused one
			Assert.Equal(new[] { view.FocusedRowHandle }, view.GetSelectedRows());
			// The window is closed before the report part, which needs only the database.
			main.Close();

			// the print of weighing 1 names the silo of each of its deliveries, whatever order they were entered in
			foreach (int i in new[] { 1, 2 })
			{
				Sql(db, "INSERT INTO MAP_SILO (SILO_ID, SILO_NAME) VALUES (" + i + ", 'Zelle " + i + "')");
				// Delivery i gets number EW(3 − i): delivery 1 is EW2 in silo 1, delivery 2 is EW1
				// in silo 2, each with its own batch and a 1000 kg position.
				Sql(db, "INSERT INTO MAP_WIEGESTR (WS_ID, WG_ID, WS_NR, WS_EA, WS_ABR_SPERR) VALUES (" + i + ", 1, 'EW" + (3 - i) + "', 1, 0)");
				Sql(db, "INSERT INTO MAP_CHARGE (CHARGE_ID, SILO_ID, CHARGE_NR) VALUES (" + i + ", " + i + ", 'CH" + i + "')");
				Sql(db, "INSERT INTO MAP_CHARGE_POS (CHARGE_ID, CHARGE_POS_ID, HKFT_WS_ID, CHARGE_POS_MENGE) VALUES (" + i + ", 1, " + i + ", 1000)");
			}
			System.Data.DataTable strips = ((System.Data.DataTable)new PELVIVEL.Getreideaufkauf.Reports.rptWaage(db, "1", "").DataSource).DataSet.Tables[1];
			// The rows come out EW1 before EW2, the reverse of insertion, and each is paired with
			// the silo of its own batch.
			Assert.Equal(new[] { "EW1:Zelle 2", "EW2:Zelle 1" }, strips.Rows.Cast<System.Data.DataRow>().Select(r => r["WS_NR"] + ":" + r["SILO_NAME"]));
		}

		[Fact]
		public void Task_Window_Counts_Open_Weighings_And_Unsettled_Deliveries()
		{
			Instance db = StreifenTests.WithArticle();
			// Sets KD_ABR_SPERR to 0 for every customer before the unsettled deliveries are
			// counted.
			Sql(db, "UPDATE MAP_KUNDE SET KD_ABR_SPERR = 0");
			// A weighing with only its first weight, which the label counts as not completed.
			Sql(db, "INSERT INTO MAP_WAAGE (WG_ID, WG_FALL, KD_ID, ART_ID, WG_DT_1, WG_GW_1) VALUES (1, 1, 1, 1, '2024-08-01 08:00:00', 24000)");
			StreifenTests.Lieferung(db, "EW00001", 1, null);
			// One incoming and one outgoing delivery, yet the label expects 1, so only one of the
			// two is counted.
			StreifenTests.Lieferung(db, "AW00001", -1, null);
			using (frmAufgaben f = new frmAufgaben(db, true))
			{
				Assert.Equal("1 Wiegungen noch nicht abgeschlossen", Field<Control>(f, "lblAufgabenWiegestreifen").Text);
				Assert.Equal("1 Lieferungen wurden noch nicht abgerechnet.", Field<Control>(f, "lblAufgabenBuchung").Text);
			}
		}

		[Fact]
		public void Company_Dialog_Moving_The_Year_Start_Reapplies_The_Year_In_The_Main_Window()
		{
			// A start after today takes today out of the year; on 31 December no start can, so there is nothing to check.
			DateTime start = DateTime.Today.AddDays(1);
			if (start.Year != DateTime.Today.Year)
				return;
			// A new database file and the task window off, so the main window opens without that
			// extra dialog, which would otherwise be answered too.
			Config.Connection = "Data Source=" + SqlLayerTests.NewFile(".sdf");
			Config.GJahr = DateTime.Today.Year;
			Config.AnzeigeAufgaben = false;
			frmMain main = new frmMain();
			main.Show();
			try
			{
				Form settings = frmBase.ShowOnce(main, new frmDbSettings(main.DbInstance), "Text");
				// The company dialog moves the year start to tomorrow; the dialog that follows is
				// confirmed with OK.
				List<string> dialogs = Answering(f =>
				{
					if (f is frmCfgFirma)
					{
						Field<CheckEdit>(f, "chkGJahrAbw").Checked = true;
						Field<ComboBoxEdit>(f, "cboxGJahrStartM").SelectedIndex = start.Month - 1;
						Field<SpinEdit>(f, "edtGJahrStartT").EditValue = (decimal)start.Day;
						Field<SimpleButton>(f, "btnOK").PerformClick();
					}
					else
						f.DialogResult = DialogResult.OK; // frmJahrChange: keep the year
					return true;
				}, () => Field<SimpleButton>(settings, "btnFirma").PerformClick());
				// Exactly the company dialog and the one following it.
				Assert.Equal(2, dialogs.Count);
				// The main window's caption now starts the business year on tomorrow's day and
				// month of this year.
				Assert.Contains("Geschäftsjahr " + new DateTime(DateTime.Today.Year, start.Month, start.Day).ToShortDateString() + " - ", main.Text);
			}
			finally
			{
				main.Close();
			}
		}
	}
}
