using System;
using System.Data;
using System.IO;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class SqlLayerTests
	{
		internal static string NewFile(string ext)
		{
			return Path.Combine(Path.GetTempPath(), "gtr-" + Guid.NewGuid().ToString("N") + ext);
		}

		internal static ISQLQuery NewCeQuery()
		{
			ISQLQuery q = new PELVIVEL.Tools.SQL.SqlServerCe.SQLQuery("Data Source=" + NewFile(".sdf") + ";flush interval=1", true);
			q.PassException = true;
			return q;
		}

		/// <summary>Creates a table, writes rows with ":name" parameters and reads them back.</summary>
		static void RoundTrip(ISQLQuery q, string table)
		{
			q.ExecuteNonQuery("CREATE TABLE " + table + " (ID int NOT NULL PRIMARY KEY, NAME nvarchar(50), MENGE decimal(12,2))");
			q.ClearParams();
			q.SetParam("id", 1);
			q.SetParam("name", "Weizen");
			q.SetParam("menge", 12.5m);
			Assert.Equal(1, Convert.ToInt32(q.ExecuteCommand("INSERT INTO " + table + " (ID, NAME, MENGE) VALUES (:id, :name, :menge)", SQLQueryType.SQLUpdateData)));
			q.ClearParams();
			q.SetParam("name", "Weizen");
			q.ExecuteCommand("SELECT ID, NAME, MENGE FROM " + table + " WHERE NAME = :name", SQLQueryType.SQLSelect);
			Assert.Equal(1, q.GetRowCount());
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
			q.Rollback();
			q.ClearParams();
			Assert.Equal(1L, Convert.ToInt64(q.ExecuteScalar("SELECT COUNT(*) FROM T_CE")));

			// NVL( is Oracle's; the Compact query turns it into its own function
			Assert.Equal(7L, Convert.ToInt64(q.ExecuteScalar("SELECT NVL(NULL, 7)")));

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
			w.AddField(0, "ID", DataWriter.FieldType.KeyGen);
			w.AddField(1, "NAME", DataWriter.FieldType.Value);

			DataRow a = t.Rows.Add(DBNull.Value, "Raps");
			w.Save(a);
			DataRow b = t.Rows.Add(DBNull.Value, "Hafer");
			w.Save(b);
			Assert.Equal(1, Convert.ToInt32(a["ID"]));
			Assert.Equal(2, Convert.ToInt32(b["ID"]));

			b["NAME"] = "Roggen";
			w.Save(b);
			a.Delete();
			w.Save(a);

			q.ClearParams();
			q.ExecuteCommand("SELECT ID, NAME FROM T_DW", SQLQueryType.SQLSelect);
			Assert.Equal(1, q.GetRowCount());
			Assert.Equal("Roggen", q[0, "NAME"]);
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
			q.ExecuteNonQuery("DROP TABLE IF EXISTS T_MY");
			RoundTrip(q, "T_MY");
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
