/*
 * Tests silo and batch handling. The silo and new-batch dialogs are never shown: their private
 * editor fields are set and OnOk is called through reflection. The main test builds one silo with
 * three batches in turn: A takes a delivery, B takes over part of A's rest, and C follows B. It
 * then checks the figures, the batch graph, the averages report and the removal of a taken-over
 * position. Each step depends on the rows the previous one saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Getreideaufkauf.Graph;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class SiloChargeTests
	{
		/// <summary>
		/// Non-public instance fields only, unlike FormFields.Field; a wrong name makes GetValue
		/// throw NullReferenceException.
		/// </summary>
		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		static object Call(object o, string name)
		{
			// Matches only parameterless non-public instance methods.
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(o, null);
		}

		/// <summary>Opens a batch in the silo through frmChargeNew's OK; rest &gt; 0 takes that much over from the previous batch.</summary>
		static DataRow NewCharge(Instance db, object siloId, decimal rest)
		{
			DataTable t = CHARGE.Select(db, false, -1);
			DataRow dr = t.Rows.Add();
			// The silo id goes into column 0 before the dialog is built; OnOk fills the key in
			// column 2 and the number in column 3 that the test reads later.
			dr[0] = siloId;
			frmChargeNew dlg = new frmChargeNew(db, dr);
			if (rest > 0)
			{
				((CheckEdit)Field(dlg, "checkÜbernahme")).Checked = true;
				((TextEdit)Field(dlg, "edtVorChargeRest")).EditValue = rest;
			}
			Call(dlg, "OnOk");
			return dr;
		}

		/// <summary>
		/// The second argument true brings the computed figures; columns 10 to 12 hold, as asserted
		/// below, the incoming, transferred and remaining quantity, for example 12000, −5000 and
		/// 7000 for A.
		/// </summary>
		static DataRow Figures(Instance db, object chargeId)
		{
			return CHARGE.Select(db, true, chargeId).Rows[0];
		}

		[Fact]
		public void SiloEdit_Stores_A_New_Silo_With_A_Generated_Key()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataRow dr = SILO.Select(db, -1).Rows.Add();
			dr[4] = 0;
			frmSiloEdit dlg = new frmSiloEdit(db, dr);
			((TextEdit)Field(dlg, "edtName")).EditValue = "Zelle 1";
			((TextEdit)Field(dlg, "edtKap")).EditValue = 50m;
			((RadioGroup)Field(dlg, "radioGrpTyp")).EditValue = 1;
			Call(dlg, "OnOk");

			DataRow back = SILO.Select(db, dr[0]).Rows[0];
			// Key generation on the empty table yields 1.
			Assert.Equal(1, Convert.ToInt32(back[0]));
			Assert.Equal("Zelle 1", back[1]);
			Assert.Equal(50m, Convert.ToDecimal(back[2]));
			Assert.Equal(1, Convert.ToInt32(back[3]));
		}

		[Fact]
		public void Batch_Takes_Over_The_Rest_Of_The_Previous_One_With_A_Mirror_Position_And_The_Graph_Draws_Both()
		{
			Instance db = DatabaseTests.NewDatabase();
			db.SetGJahr(DateTime.Today.Year, 1, 1);
			DataRow silo = SILO.Select(db, -1).Rows.Add();
			silo[1] = "Zelle 1"; silo[3] = 1; silo[4] = 0;
			// Saved first, so silo[0] holds its generated key for the batches.
			SILO.CreateWriter(db).Save(silo);

			DataRow a = NewCharge(db, silo[0], 0);
			Assert.StartsWith("CH-", a[3].ToString());
			// a delivery of 12000 kg into batch A
			DataRow ws = WIEGESTR.Select(db, true, -1).Rows.Add();
			ws[(int)WIEGESTR.Columns.WS_NR] = "1001";
			ws[(int)WIEGESTR.Columns.WS_EA] = 1;
			ws[(int)WIEGESTR.Columns.WS_GW_NETTO] = 12000m;
			ws[(int)WIEGESTR.Columns.WS_FT_WERT] = 14m;
			ws[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
			WIEGESTR.CreateWriter(db).Save(ws);
			DataWriter posWriter = CHARGE_POS.CreateWriter(db);
			DataRow pos = CHARGE_POS.Select(db, a[2], null).Rows.Add();
			// Position columns: 0 batch, 2 delivery, 10 date, 12 quantity; the whole 12000 goes
			// into A.
			pos[0] = a[2]; pos[2] = ws[0]; pos[10] = DateTime.Today; pos[12] = 12000m;
			posWriter.Insert(pos);
			// A gets a date in column 5 before B is opened, as B does before C below.
			a[5] = DateTime.Today;
			CHARGE.CreateWriter(db).Save(a);

			// the next batch in the silo takes 5000 kg over: position in B, mirror (-5000) in A
			DataRow b = NewCharge(db, silo[0], 5000m);
			Assert.NotEqual(a[2].ToString(), b[2].ToString());
			// B shows 5000 in and 5000 remaining; its middle figure is not checked (0m on both
			// sides).
			Assert.Equal(new[] { 5000m, 0m, 5000m }, new[] { Convert.ToDecimal(Figures(db, b[2])[10]), 0m, Convert.ToDecimal(Figures(db, b[2])[12]) });
			DataRow fa = Figures(db, a[2]);
			// 12000 in, minus 5000 transferred, leaves 7000.
			Assert.Equal(new[] { 12000m, -5000m, 7000m }, new[] { Convert.ToDecimal(fa[10]), Convert.ToDecimal(fa[11]), Convert.ToDecimal(fa[12]) });
			DataRow mirror = CHARGE_POS.Select(db, a[2], null).Select("CHARGE_POS_MENGE < 0")[0];
			// The mirror position in A points to B through column 8.
			Assert.Equal(b[2].ToString(), mirror[8].ToString());

			// the graph of B shows A as its source
			frmChargeGraph graph = new frmChargeGraph(db);
			graph.SearchPattern = b[3].ToString();
			graph.Show();
			List<DrawableCharge> boxes = (List<DrawableCharge>)Field(graph, "dcs");
			// A sits at level −1, one step before B at level 0.
			Assert.Equal(new[] { -1, 0 }, new[] { boxes[0].Level, boxes[1].Level });
			Assert.Equal(a[3].ToString(), boxes[0].Name);
			Bitmap bmp = (Bitmap)Call(graph, "getBitmapForGraph");
			ChargeDrawerContainerPanel panel = (ChargeDrawerContainerPanel)Field(graph, "_pnlChargeFlow");
			// The bitmap covers the panel's whole MaxSize and is wider than both boxes side by
			// side.
			Assert.Equal(panel.MaxSize, bmp.Size);
			Assert.True(bmp.Width > boxes[0].Width + boxes[1].Width);
			graph.Close();

			// printed together, each batch keeps its own moisture: A its 12000 kg, B the 5000 kg taken over
			DataTable avg = CHARGE.Durchschnittswerte(db, a[2] + "," + b[2], 10);
			// Rows with QT_ID −3 carry each batch's weighting quantity: A its own 12000 rather
			// than its 7000 rest, and B the 5000 taken over.
			Assert.Equal(new[] { a[2] + ":12000", b[2] + ":5000" }, avg.Select("QT_ID = -3", "CHARGE_ID").Select(r => r["CHARGE_ID"] + ":" + Convert.ToDecimal(r["QT_MENGE"]).ToString("0")));
			b[5] = DateTime.Today;
			CHARGE.CreateWriter(db).Save(b);
			DataRow c = NewCharge(db, silo[0], 0);
			// C has no positions yet, so only B yields rows.
			Assert.Equal(b[2].ToString(), CHARGE.Durchschnittswerte(db, b[2] + "," + c[2], 10).Rows.Cast<DataRow>().Single()["CHARGE_ID"].ToString());

			// taking the position out of B removes the mirror from A again
			DataRow inB = CHARGE_POS.Select(db, b[2], null).Rows[0];
			// Runs before Delete, while inB still holds the position; afterwards A is back to
			// 12000 and B's remainder is DBNull, not 0.
			pageWizardSilobuchFinish.ChargeUmzugRemovePosFromHkftCharge(db, posWriter, inB);
			posWriter.Delete(inB);
			Assert.Equal(12000m, Convert.ToDecimal(Figures(db, a[2])[12]));
			Assert.Equal(DBNull.Value, Figures(db, b[2])[12]);

			// opening the batch list fills an empty slip quantity and keeps one changed by hand
			db.CreateQuery().ExecuteCommand("UPDATE MAP_CHARGE_POS SET CHARGE_POS_MENGE = 11000 WHERE HKFT_WS_ID = " + ws[0], SQLQueryType.SQLUpdateData);
			DataRow ws2 = WIEGESTR.Select(db, true, -1).Rows.Add();
			ws2[(int)WIEGESTR.Columns.WS_NR] = "1002";
			ws2[(int)WIEGESTR.Columns.WS_EA] = 1;
			ws2[(int)WIEGESTR.Columns.WS_GW_NETTO] = 8000m;
			ws2[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
			WIEGESTR.CreateWriter(db).Save(ws2);
			DataRow empty = CHARGE_POS.Select(db, a[2], null).Rows.Add();
			empty[0] = a[2]; empty[2] = ws2[0]; empty[10] = DateTime.Today;
			posWriter.Insert(empty);
			// Only constructing the batch list triggers the fill; the form is never shown.
			new frmChargen(db).Dispose();
			// 11000 stays and the empty one gets the delivery's net, 8000.
			Assert.Equal(new[] { 11000m, 8000m }, new[] { ws[0], ws2[0] }.Select(id => Convert.ToDecimal(db.CreateQuery().ExecuteScalar("SELECT CHARGE_POS_MENGE FROM MAP_CHARGE_POS WHERE HKFT_WS_ID = " + id, false, false))));
		}
	}
}
