/*
 * Checks the report preview window in four cases: saving a customer report in four formats,
 * reusing one preview on an MDI parent, mailing the report as an attachment, and splitting an
 * invoice report into one file per invoice. WithCustomers builds the shared customer data, and
 * Call reaches private preview methods by reflection. AcceptDialogs answers modal dialogs from a
 * timer while a blocking call runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class ReportsTests
	{
		/// <summary>A new database with the customers 10 Huber (KD_ID 1) and 11 Maier (KD_ID 2).</summary>
		internal static Instance WithCustomers()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataTable kunden = KUNDE.Select(db);
			DataWriter w = KUNDE.CreateWriter(db);
			foreach (string[] k in new[] { new[] { "10", "Huber" }, new[] { "11", "Maier" } })
			{
				DataRow r = kunden.Rows.Add();
				r[(int)KUNDE.Columns.KD_NR] = k[0];
				r[(int)KUNDE.Columns.KD_NAME] = k[1];
				r[(int)KUNDE.Columns.KD_DELETED] = 0;
				w.Save(r);
			}
			return db;
		}

		static object Call(object target, string method, params object[] args)
		{
			// Only non-public instance methods are searched. An exception thrown inside the method
			// surfaces wrapped in a TargetInvocationException.
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		/// <summary>Answers every modal dialog (mail dialog, message boxes) with its default button.</summary>
		static Timer AcceptDialogs()
		{
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate
			{
				// ToArray copies the open modal forms first, because clicking a button can close a
				// form and change OpenForms during the loop. A form without an AcceptButton gets
				// OK set directly.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
					if (f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.DialogResult = DialogResult.OK;
			};
			t.Start();
			return t;
		}

		[Fact]
		public void Preview_Save_Writes_The_Customer_Rows_In_Each_Format()
		{
			frmPreview preview = new frmPreview();
			preview.Report = new rptKunden(WithCustomers(), "1,2");
			string dir = Directory.CreateDirectory(SqlLayerTests.NewFile("")).FullName;
			string[] ext = { "csv", "html", "pdf", "txt" };
			// Format numbers 1 to 4 map through ext[fmt - 1] to csv, html, pdf and txt, in that
			// order.
			for (int fmt = 1; fmt <= 4; fmt++)
			{
				string file = Path.Combine(dir, "Kunden." + ext[fmt - 1]);
				Assert.True((bool)Call(preview, "SaveToFile", fmt, file));
				string text = File.ReadAllText(file);
				Assert.Contains("Huber", text);
				Assert.Contains("Maier", text);
			}
			// The CSV header must start with the three key columns, separated by semicolons, in
			// any letter case.
			Assert.StartsWith("kd_id;kd_nr;kd_name;", File.ReadAllLines(Path.Combine(dir, "Kunden.csv"))[0], StringComparison.OrdinalIgnoreCase);
			Assert.Contains("<td>Huber</td>", File.ReadAllText(Path.Combine(dir, "Kunden.html")));
			Assert.StartsWith("%PDF-1.4", File.ReadAllText(Path.Combine(dir, "Kunden.pdf")));
			preview.Dispose();
		}

		[Fact]
		public void Preview_Opens_One_Window_On_The_Mdi_Parent_And_Shows_The_Latest_Report()
		{
			Instance db = WithCustomers();
			Form mdi = new Form { IsMdiContainer = true };
			mdi.Show();
			// The second Preview call on the same parent is expected to reuse the open window and
			// swap in the newer report, so exactly one preview child remains.
			frmPreview.Preview(mdi, new rptKunden(db, "1"));
			rptKunden second = new rptKunden(db, "2");
			frmPreview.Preview(mdi, second);
			Application.DoEvents();
			frmPreview preview = Assert.Single(mdi.MdiChildren.OfType<frmPreview>());
			Assert.Same(second, preview.Report);
			mdi.Close();
		}

		[Fact]
		public void Mail_Leaves_An_Eml_With_The_Report_Attached()
		{
			string outbox = Directory.CreateDirectory(SqlLayerTests.NewFile("")).FullName;
			// The variable names the folder where the mail is expected as an .eml file. It is
			// cleared in finally so later tests don't see it.
			Environment.SetEnvironmentVariable("OUTLOOK_STUB_OUTBOX", outbox);
			Form mdi = new Form { IsMdiContainer = true };
			Timer accept = AcceptDialogs();
			try
			{
				mdi.Show();
				frmPreview.Preview(mdi, new rptKunden(WithCustomers(), "1,2"));
				frmPreview preview = mdi.MdiChildren.OfType<frmPreview>().Single();
				preview.SendMailDialog = new frmMail("huber@example.org", "Kundenliste", "", "Kunden");
				// The click handler shows modal dialogs, and the accept timer confirms them so the
				// call can return.
				Call(preview, "btnFnMail_Click", null, EventArgs.Empty);
			}
			finally
			{
				// Cleanup runs even if the mail call throws, so no timer goes on answering dialogs
				// in later tests.
				accept.Dispose();
				mdi.Close();
				Environment.SetEnvironmentVariable("OUTLOOK_STUB_OUTBOX", null);
			}
			string eml = File.ReadAllText(Assert.Single(Directory.GetFiles(outbox, "*.eml")));
			Assert.Contains("huber@example.org", eml);
			Assert.Contains("Kundenliste", eml);
			Assert.Contains("Kunden.pdf", eml);
			// The temporary PDF made for the attachment must be gone afterwards.
			Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Kunden.pdf")));
		}

		[Fact]
		public void Split_Save_Writes_One_File_Per_Invoice_Named_By_Its_Part()
		{
			Instance db = WithCustomers();
			ISQLQuery q = db.CreateQuery();
			foreach (string sql in new[] {
				"INSERT INTO MAP_RECH (RG_ID, RG_NR, RG_DATUM, KD_ID) VALUES (1, 'R1', '2023-08-03', 1)",
				"INSERT INTO MAP_RECH (RG_ID, RG_NR, RG_DATUM, KD_ID) VALUES (2, 'R2', '2023-08-04', 2)",
				"INSERT INTO MAP_ABRECH (ABR_ID, RG_ID, ABR_RG_POS, ABR_MENGE, ABR_BETRAG_WARE, ABR_NETTO, ABR_UST) VALUES (1, 1, 1, 17500, 3500, 3500, 350)",
				"INSERT INTO MAP_ABRECH (ABR_ID, RG_ID, ABR_RG_POS, ABR_MENGE, ABR_BETRAG_WARE, ABR_NETTO, ABR_UST) VALUES (2, 2, 1, 18000, 3600, 3600, 360)" })
				q.ExecuteCommand(sql, SQLQueryType.SQLUpdateData);

			frmPreview preview = new frmPreview();
			preview.Report = new rptAbrech(db, "1,2", "");
			string dir = Directory.CreateDirectory(SqlLayerTests.NewFile("")).FullName;
			// SaveToFiles with format 1 (csv) returns the number of files written: two, one per
			// invoice, each named from its invoice number and customer name.
			Assert.Equal(2, Call(preview, "SaveToFiles", 1, dir));
			string first = File.ReadAllText(Path.Combine(dir, "Abrechnung_R1_Huber.csv"));
			string second = File.ReadAllText(Path.Combine(dir, "Abrechnung_R2_Maier.csv"));
			// Each file holds only its own invoice's amounts: 3500 in the first file, 3600 in the
			// second.
			Assert.Contains("3500", first);
			Assert.DoesNotContain("3600", first);
			Assert.Contains("3600", second);
			Assert.Equal(2, Directory.GetFiles(dir).Length);
			preview.Dispose();
		}
	}
}
