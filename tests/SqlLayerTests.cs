/*
 * Exercises the SQL layer under the application: the same round trip through each query
 * implementation, parameters written as :name, transactions, the NVL translation, errors passed on
 * as exceptions, and the DataWriter. It also covers queries behind forms and reports whose numeric
 * types matter. Compact databases live in fresh temporary files from NewFile, so each test starts
 * empty. The MySQL and ODBC tests need a database server at 127.0.0.1.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class SqlLayerTests
	{
		internal static string NewFile(string ext)
		{
			// A new GUID per call, so no two tests share a file; the files are not deleted here.
			return Path.Combine(Path.GetTempPath(), "gtr-" + Guid.NewGuid().ToString("N") + ext);
		}

		internal static ISQLQuery NewCeQuery()
		{
			ISQLQuery q = new PELVIVEL.Tools.SQL.SqlServerCe.SQLQuery("Data Source=" + NewFile(".sdf") + ";flush interval=1", true);
			// Makes failures throw instead of being handled inside the query, which the error
			// assertion below relies on.
			q.PassException = true;
			return q;
		}

		/// <summary>Creates a table, writes rows with ":name" parameters and reads them back.</summary>
		static void RoundTrip(ISQLQuery q, string table)
		{
			q.ExecuteNonQuery("CREATE TABLE " + table + " (ID int NOT NULL PRIMARY KEY, NAME nvarchar(50), MENGE decimal(12,2))");
			// Parameters stay on the query between statements, so they are cleared before each new
			// set.
			q.ClearParams();
			q.SetParam("id", 1);
			q.SetParam("name", "Weizen");
			q.SetParam("menge", 12.5m);
			// An update command returns the number of affected rows, 1 for this insert.
			Assert.Equal(1, Convert.ToInt32(q.ExecuteCommand("INSERT INTO " + table + " (ID, NAME, MENGE) VALUES (:id, :name, :menge)", SQLQueryType.SQLUpdateData)));
			q.ClearParams();
			q.SetParam("name", "Weizen");
			q.ExecuteCommand("SELECT ID, NAME, MENGE FROM " + table + " WHERE NAME = :name", SQLQueryType.SQLSelect);
			Assert.Equal(1, q.GetRowCount());
			// q[row, column] indexes the result held by the query after the select.
			Assert.Equal(1, Convert.ToInt32(q[0, "ID"]));
			Assert.Equal(12.5m, Convert.ToDecimal(q[0, "MENGE"]));
		}

		[Fact]
		public void SqlServerCe_RoundTrip_Transaction_Nvl_And_Error()
		{
			ISQLQuery q = NewCeQuery();
			Assert.EndsWith(".sdf", q.DatabaseName);
			RoundTrip(q, "T_CE");

			q.BeginTransaction();
			q.ClearParams();
			q.SetParam("id", 2);
			q.ExecuteCommand("INSERT INTO T_CE (ID, NAME) VALUES (:id, 'Gerste')", SQLQueryType.SQLUpdateData);
			// Rolled back, so only row 1 from RoundTrip remains.
			q.Rollback();
			q.ClearParams();
			Assert.Equal(1L, Convert.ToInt64(q.ExecuteScalar("SELECT COUNT(*) FROM T_CE")));

			// NVL( is Oracle's; the Compact query turns it into its own function
			Assert.Equal(7L, Convert.ToInt64(q.ExecuteScalar("SELECT NVL(NULL, 7)")));

			// With PassException set, the provider's error on the missing table surfaces as a
			// DbException.
			Assert.ThrowsAny<System.Data.Common.DbException>(() => q.ExecuteCommand("INSERT INTO T_MISSING (ID) VALUES (1)", SQLQueryType.SQLUpdateData));
		}

		[Fact]
		public void DataWriter_Insert_Update_Delete_With_Generated_Key()
		{
			ISQLQuery q = NewCeQuery();
			q.ExecuteNonQuery("CREATE TABLE T_DW (ID int NOT NULL PRIMARY KEY, NAME nvarchar(50))");
			DataTable t = new DataTable();
			t.Columns.Add("ID", typeof(int));
			t.Columns.Add("NAME", typeof(string));
			DataWriter w = new DataWriter(q, "T_DW");
			// KeyGen makes Save fill ID; in the empty table the keys come out 1, then 2.
			w.AddField(0, "ID", DataWriter.FieldType.KeyGen);
			w.AddField(1, "NAME", DataWriter.FieldType.Value);

			DataRow a = t.Rows.Add(DBNull.Value, "Raps");
			w.Save(a);
			DataRow b = t.Rows.Add(DBNull.Value, "Hafer");
			w.Save(b);
			Assert.Equal(1, Convert.ToInt32(a["ID"]));
			Assert.Equal(2, Convert.ToInt32(b["ID"]));

			// Save picks the statement from the row state: the modified row is updated and the
			// deleted one removed, leaving only Roggen.
			b["NAME"] = "Roggen";
			w.Save(b);
			a.Delete();
			w.Save(a);

			q.ClearParams();
			q.ExecuteCommand("SELECT ID, NAME FROM T_DW", SQLQueryType.SQLSelect);
			Assert.Equal(1, q.GetRowCount());
			Assert.Equal("Roggen", q[0, "NAME"]);
		}

		/// <summary>frmQT copies the positions by INSERT INTO ... (cols) ( SELECT ... ), which SQL Server takes.</summary>
		[Fact]
		public void QualityTable_Copy_Takes_Its_Positions_Along()
		{
			Instance db = DatabaseTests.NewDatabase();
			// The key is generated on save, and tab[0] then links the position.
			DataRow tab = QT_TAB.Select(db).Rows.Add(DBNull.Value, "Protein", DBNull.Value, 0);
			QT_TAB.CreateWriter(db).Save(tab);
			DataRow pos = QT_TAB_POS.Select(db, tab[0]).Rows.Add(tab[0], "Protein", DBNull.Value, DBNull.Value, 10m, 12m, 1.5m);
			QT_TAB_POS.CreateWriter(db).Save(pos);
			frmQT f = new frmQT(db);
			f.Show();
			FormFields.Field<GridView>(f, "gridViewList").SelectRow(0);
			// Copy is non-public on the grid base class, so it is looked up there; it copies the
			// row selected above.
			typeof(PELVIVEL.Base.Forms.frmBaseXGrid).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
			f.Close();
			// The copy is found by its "Kopie von" name, and its single position keeps QT_POS_AB
			// 1.5.
			DataRow copy = QT_TAB.Select(db).Rows.Cast<DataRow>().Single(r => (string)r[1] == "Kopie von Protein");
			Assert.Equal(new[] { 1.5m }, QT_TAB_POS.Select(db, copy[0]).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[(int)QT_TAB_POS.Columns.QT_POS_AB])));
		}

		/// <summary>23,520 kg at 2 % and 17,280 kg at 4 % admixture in one batch average 2.847 %, not 2 (integer division).</summary>
		[Fact]
		public void Batch_Average_Divides_Decimals_As_Decimals()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataTable t = WIEGESTR.Select(db, true, -1);
			DataWriter posWriter = CHARGE_POS.CreateWriter(db);
			foreach (decimal[] d in new[] { new[] { 23520m, 2m }, new[] { 17280m, 4m } })
			{
				DataRow ws = t.Rows.Add();
				ws[(int)WIEGESTR.Columns.WS_NR] = d[0].ToString();
				ws[(int)WIEGESTR.Columns.WS_EA] = 1;
				ws[(int)WIEGESTR.Columns.WS_GW_NETTO] = d[0];
				ws[(int)WIEGESTR.Columns.WS_AS_WERT] = d[1];
				ws[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
				WIEGESTR.CreateWriter(db).Save(ws);
				// Both positions go into batch 1, the one Durchschnittswerte reads below.
				DataRow pos = CHARGE_POS.Select(db, 1, null).Rows.Add();
				pos[0] = 1; pos[2] = ws[0]; pos[10] = DateTime.Today; pos[12] = d[0];
				posWriter.Insert(pos);
			}
			DataRow besatz = CHARGE.Durchschnittswerte(db, 1, 0).Select("QT_CODE = 'AS'").Single();
			// (23520 × 2 + 17280 × 4) / 40800 = 116160 / 40800 ≈ 2.847, which rounds to 2.85.
			Assert.Equal(2.85m, Math.Round(Convert.ToDecimal(besatz["QT_WERT"]), 2));
		}

		/// <summary>
		/// The settlement list's rate and sums are expressions: they come back as decimal, whatever
		/// type the first row's value had (19 % before 10.7 % gave 11).
		/// </summary>
		[Fact]
		public void Settlement_List_Keeps_Decimal_Expression_Columns()
		{
			Instance db = ReportsTests.WithCustomers();
			// The business-year filter is turned off, so the rows dated by GETDATE() are listed
			// whatever year is set.
			db.AnzeigeNurGJahr = false;
			ISQLQuery q = db.CreateQuery();
			foreach (object[] v in new[] { new object[] { 1, "23/0001", 1000m, 19m }, new object[] { 2, "23/0002", 2856.06m, 10.7m } })
			{
				q.ClearParams();
				q.SetParam("ID", v[0]); q.SetParam("NR", v[1]); q.SetParam("NETTO", v[2]); q.SetParam("SATZ", v[3]);
				q.ExecuteCommand("INSERT INTO MAP_RECH (RG_ID, RG_NR, RG_DATUM, KD_ID) VALUES (:ID, :NR, GETDATE(), 1)", SQLQueryType.SQLUpdateData);
				q.ExecuteCommand("INSERT INTO MAP_ABRECH (ABR_ID, RG_ID, ABR_NETTO, ABR_UST_SATZ) VALUES (:ID, :ID, :NETTO, :SATZ)", SQLQueryType.SQLUpdateData);
			}
			// Row 1 is the second invoice; with 19 in row 0, its 10.7 and 2856.06 have to come
			// back as decimals.
			DataRow rg = RECH.Search(db, true, "").Rows[1];
			Assert.Equal(new object[] { "23/0002", 2856.06m, 10.7m }, new[] { rg[(int)RECH.Columns.RG_NR], rg[(int)RECH.Columns.ABR_SUM_NETTO], rg[(int)RECH.Columns.ABR_UST_SATZ] });
		}

		[Fact]
		public void Pervasive_RoundTrip()
		{
			ISQLQuery q = new PELVIVEL.Tools.SQL.PervasiveSql.SQLQuery("Data Source=" + NewFile(".db"));
			q.PassException = true;
			RoundTrip(q, "T_PSQL");
		}

		const string MariaDb = "Server=127.0.0.1;Port=3306;Database=gtrtest;Uid=gtr;Pwd=gtr;SslMode=None";

		[Fact]
		public void MySql_RoundTrip()
		{
			ISQLQuery q = new PELVIVEL.Tools.SQL.MySql.SQLQuery(MariaDb);
			q.PassException = true;
			// Drops a table left over from an earlier run in the shared server database.
			q.ExecuteNonQuery("DROP TABLE IF EXISTS T_MY");
			RoundTrip(q, "T_MY");
			q.ClearParams();
			// The query accepts || as text concatenation, appending ' 1' to the stored name.
			Assert.Equal("Weizen 1", q.ExecuteScalar("SELECT NAME || ' 1' FROM T_MY", false, false));
		}

		[Fact]
		public void Odbc_RoundTrip()
		{
			ISQLQuery q = new PELVIVEL.Tools.SQL.Odbc.SQLQuery("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=gtrtest;User=gtr;Password=gtr");
			q.PassException = true;
			q.ExecuteNonQuery("DROP TABLE IF EXISTS T_ODBC");
			RoundTrip(q, "T_ODBC");
		}
	}
}
