/*
 * Drives the master data edit dialogs against a fresh database and reads back what they stored.
 * Ctl finds a named control anywhere below a form and requires exactly one match, and View finds
 * the private gridViewList by walking up the form's type chain. OnDialog starts a timer that waits
 * for the next visible form of a type and acts on it, so it must be called before the click that
 * opens the dialog. FillAndOk types a name and position rows into an edit dialog and presses OK.
 * The tests then check the result through the table classes' Select, Search and Find.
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
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class MasterDataTests
	{
		static T Ctl<T>(Control root, string name) where T : Control
		{
			// Single throws on zero or several matches, so a renamed or duplicated control fails
			// the test right here.
			return (T)root.Controls.Find(name, true).Single();
		}

		static GridView View(Form f)
		{
			// Walks up from the concrete form type because GetField with NonPublic does not return
			// private fields declared on base types. It returns null when no type in the chain has
			// the field.
			for (Type t = f.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField("gridViewList", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fi != null) return (GridView)fi.GetValue(f);
			}
			return null;
		}

		/// <summary>Acts on the next modal dialog of type T once it is open.</summary>
		static void OnDialog<T>(Action<T> act) where T : Form
		{
			// Each call makes its own timer. Once the dialog is found the timer stops, so act runs
			// once.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// Only visible forms count, so a hidden instance of T still listed in OpenForms is
				// skipped.
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
				if (dlg == null) return;
				timer.Stop();
				act(dlg);
			};
			timer.Start();
		}

		/// <summary>Types position rows into an edit dialog's grid (values from column 3 on for FT/HL/AS, 4 on for QT) and clicks OK.</summary>
		static void FillAndOk(Form f, string name, int firstCol, params decimal[][] rows)
		{
			f.Show();
			Ctl<TextEdit>(f, "edtName").EditValue = name;
			foreach (decimal[] r in rows)
			{
				// Each row is added with btnNew and becomes the focused row, whose cells are then
				// set starting at column firstCol.
				Ctl<SimpleButton>(f, "btnNew").PerformClick();
				GridView v = View(f);
				for (int i = 0; i < r.Length; i++)
					v.SetRowCellValue(v.FocusedRowHandle, v.Columns[firstCol + i], r[i]);
			}
			GridView vv = View(f);
			Ctl<SimpleButton>(f, "btnOK").PerformClick();
		}

		[Fact]
		public void NewCustomerAndArticle_AreStored_AndOpenEditableAgain()
		{
			Instance db = DatabaseTests.NewDatabase();
			// As frmKunde.OnNew prepares a new row.
			DataRow kd = KUNDE.Select(db).Rows.Add();
			kd[(int)KUNDE.Columns.KD_ABR_SPERR] = 0;
			kd[(int)KUNDE.Columns.KD_DELETED] = 0;
			kd[(int)KUNDE.Columns.KD_CREATOR] = "MAP";
			frmKundeEdit fk = new frmKundeEdit(db, kd);
			fk.Show();
			// A new row's number must be editable. The later check on the stored row expects its
			// name to stay editable as well.
			Assert.False(Ctl<TextEdit>(fk, "edtKdNr").Properties.ReadOnly);
			Ctl<TextEdit>(fk, "edtKdNr").EditValue = "100";
			Ctl<TextEdit>(fk, "edtKdName").EditValue = "Huber";
			Ctl<SimpleButton>(fk, "btnOK").PerformClick();
			// Single expects the number search to find exactly one row, so a duplicate insert
			// would fail here.
			DataRow stored = KUNDE.Search(db, "100", false).Rows.Cast<DataRow>().Single();
			Assert.Equal("Huber", stored[(int)KUNDE.Columns.KD_NAME]);
			Assert.False(Ctl<TextEdit>(new frmKundeEdit(db, stored), "edtKdName").Properties.ReadOnly);

			// The culture row starts with a DBNull key. The test relies on Save writing the new
			// key back, because kultur[0] is used afterwards as the lookup value.
			DataRow kultur = KULTUR.Select(db).Rows.Add(DBNull.Value, "1", "Weizen", 0);
			KULTUR.CreateWriter(db).Save(kultur);
			// As frmArtikel.OnNew prepares a new row.
			DataRow ar = ARTIKEL.Search(db, "", false).Rows.Add();
			ar[30] = 0; ar[16] = 1; ar[17] = 1; ar[18] = 1; ar[19] = 1; ar[29] = "MAP";
			frmArtikelEdit fa = new frmArtikelEdit(db, ar);
			fa.Show();
			Assert.False(Ctl<TextEdit>(fa, "edtArtNr").Properties.ReadOnly);
			Ctl<TextEdit>(fa, "edtArtNr").EditValue = "W1";
			Ctl<TextEdit>(fa, "edtArtName").EditValue = "Weizen Brot";
			Ctl<TextEdit>(fa, "edtArtUst").Text = "7";	// percent mask: the rate as typed
			Ctl<LookUpEdit>(fa, "lookUpArtKultur").EditValue = kultur[0];
			Ctl<SimpleButton>(fa, "btnOK").PerformClick();
			DataRow art = ARTIKEL.Search(db, "W1", false).Rows.Cast<DataRow>().Single();
			// KULTUR_NAME comes back through the article search, which shows that the lookup's
			// choice was stored as the article's culture.
			Assert.Equal("Weizen", art[(int)ARTIKEL.Columns.KULTUR_NAME]);
			// The rate comes back as 7, the number typed, not as a fraction.
			Assert.Equal(7m, Convert.ToDecimal(art[(int)ARTIKEL.Columns.ART_UST]));
			Assert.False(Ctl<TextEdit>(new frmArtikelEdit(db, art), "edtArtName").Properties.ReadOnly);
		}

		[Fact]
		public void ArticleGroup_NewAndEdit_ThroughTheListAreStored()
		{
			Instance db = DatabaseTests.NewDatabase();
			frmArtikelGrp f = new frmArtikelGrp(db);
			f.Show();
			// The handler is set up before btnNew, because the dialog that btnNew opens blocks
			// until OK is clicked.
			OnDialog<frmArtikelGrpEdit>(d =>
			{
				Ctl<TextEdit>(d, "edtNr").EditValue = "G1";
				Ctl<TextEdit>(d, "edtName").EditValue = "Getreide";
				Ctl<SimpleButton>(d, "btnOK").PerformClick();
			});
			Ctl<SimpleButton>(f, "btnNew").PerformClick();
			Assert.Equal("Getreide", ARTIKEL_GRP.Search(db, "G1", false).Rows[0][(int)ARTIKEL_GRP.Columns.ARTGRP_NAME]);

			OnDialog<frmArtikelGrpEdit>(d =>
			{
				Ctl<TextEdit>(d, "edtName").EditValue = "Futtergetreide";
				Ctl<SimpleButton>(d, "btnOK").PerformClick();
			});
			// Focusing handle 0 picks the only group for btnEdit. The edit must change that group
			// in place and leave one row.
			View(f).FocusedRowHandle = 0;
			Ctl<SimpleButton>(f, "btnEdit").PerformClick();
			DataTable groups = ARTIKEL_GRP.Search(db, "G1", false);
			Assert.Equal(1, groups.Rows.Count);
			Assert.Equal("Futtergetreide", groups.Rows[0][(int)ARTIKEL_GRP.Columns.ARTGRP_NAME]);
			f.Close();
		}

		[Fact]
		public void QualityTable_PositionsGiveTheDeduction_AndAFailingPositionRollsBackTheTable()
		{
			Instance db = DatabaseTests.NewDatabase();
			// As frmQT.OnNew prepares a new table.
			DataRow tab = QT_TAB.Select(db).Rows.Add(DBNull.Value, "Neue Tabelle", DBNull.Value, 0);
			// Values start at column 4. The value 14 lies only between the third row's first two
			// values, 12 and 20, and Find is expected to return that row's 1.5.
			FillAndOk(new frmQTEdit(db, tab), "Protein", 4, new[] { 0m, 10m, -2m }, new[] { 10m, 12m, 0m }, new[] { 12m, 20m, 1.5m });
			Assert.Equal(1.5m, Convert.ToDecimal(QT_TAB_POS.Find(db, Convert.ToDecimal(tab[0]), 14m)[(int)QT_TAB_POS.Columns.QT_POS_AB]));
			Assert.Equal(3, QT_TAB_POS.Select(db, tab[0]).Rows.Count);

			// The trigger rejects any position whose QT_POS_AB is 99, so saving the second table
			// fails partway, after its header row.
			db.CreateQuery().ExecuteCommand("CREATE TRIGGER T_QT_FAIL BEFORE INSERT ON MAP_QT_POS WHEN NEW.QT_POS_AB = 99 BEGIN SELECT RAISE(ABORT, 'abgelehnt'); END", SQLQueryType.SQLUpdateData);
			DataRow bad = QT_TAB.Select(db).Rows.Add(DBNull.Value, "Neue Tabelle", DBNull.Value, 0);
			// The failure must surface as a DbException out of the OK click. The header row saved
			// before it must be rolled back, so only Protein remains.
			Assert.IsAssignableFrom<System.Data.Common.DbException>(Record.Exception(() => FillAndOk(new frmQTEdit(db, bad), "Fallzahl", 4, new[] { 0m, 10m, 99m })));
			Assert.Equal(new[] { "Protein" }, QT_TAB.Select(db).Rows.Cast<DataRow>().Select(r => (string)r[1]));
		}

		[Fact]
		public void QualityTable_ACellChangedInTheGridOfASavedPosition_IsSaved()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataRow tab = QT_TAB.Select(db).Rows.Add(DBNull.Value, "Neue Tabelle", DBNull.Value, 0);
			FillAndOk(new frmQTEdit(db, tab), "Protein", 4, new[] { 0m, 10m, 500m });
			frmQTEdit f = new frmQTEdit(db, QT_TAB.Select(db).Rows[0]);
			f.Show();
			// As a user does: type 600 into the cell, then click OK (the grid loses the focus).
			DataGridView grid = Ctl<Control>(f, "gridData").Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<DataGridView>()).Single();
			grid.Focus();
			GridView v = View(f);
			// With values starting at column 4, column 6 is the third value, the one first filled
			// with 500.
			v.FocusedColumn = v.Columns[6];
			v.ShowEditor();
			grid.EditingControl.Text = "600";
			Ctl<SimpleButton>(f, "btnOK").Focus();
			Ctl<SimpleButton>(f, "btnOK").PerformClick();
			// The new 600 must be written even though the position was already saved and only its
			// grid cell changed.
			Assert.Equal(600m, Convert.ToDecimal(QT_TAB_POS.Select(db, tab[0]).Rows[0][6]));
			f.Close();
		}

		[Fact]
		public void ValueTables_FT_HL_AS_AreStoredThroughTheirEditDialogs()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataRow ft = FT_TAB.Select(db).Rows.Add(DBNull.Value, "Neue Tabelle", 0);
			// For FT, HL and AS the values start at column 3. The value 15.3 is not below the
			// second row's start, 15, so that row's 1.2 is found.
			FillAndOk(new frmFTEdit(db, ft), "Weizen", 3, new[] { 14.5m, 0m, 0m }, new[] { 15m, 1.2m, 0.8m });
			Assert.Equal(1.2m, Convert.ToDecimal(FT_TAB_POS.Find(db, Convert.ToDecimal(ft[0]), 15.3m)[(int)FT_TAB_POS.Columns.FT_POS_AB]));

			DataRow hl = HL_TAB.Select(db).Rows.Add(DBNull.Value, "Neue Tabelle", 0);
			FillAndOk(new frmHLEdit(db, hl), "Gerste", 3, new[] { 60m, 2m }, new[] { 64m, 0m });
			// The value 62 lies from 60 and below 64, so the first row's 2 is found.
			Assert.Equal(2m, Convert.ToDecimal(HL_TAB_POS.Find(db, Convert.ToDecimal(hl[0]), 62m)[(int)HL_TAB_POS.Columns.HL_POS_AB]));

			DataRow asTab = AS_TAB.Select(db).Rows.Add(DBNull.Value, "Neue Tabelle", 0);
			FillAndOk(new frmASEdit(db, asTab), "Besatz", 3, new[] { 0m, 2m, 0m }, new[] { 2m, 5m, 1m });
			// The value 3 lies between the second row's 2 and 5, so its 1 is found. AS_TAB also
			// stores the name typed into edtName.
			Assert.Equal(1m, Convert.ToDecimal(AS_TAB_POS.Find(db, Convert.ToDecimal(asTab[0]), 3m)[(int)AS_TAB_POS.Columns.AS_POS_AB]));
			Assert.Equal("Besatz", AS_TAB.Select(db, asTab[0]).Rows[0][1]);

		}

		[Fact]
		public void CustomerSearch_WithSeveralHits_ReturnsTheCustomerChosenInFrmKundeSelect()
		{
			Instance db = DatabaseTests.NewDatabase();
			DataTable t = KUNDE.Select(db);
			DataWriter w = KUNDE.CreateWriter(db);
			foreach (string name in new[] { "Huber", "Hummel" })
			{
				DataRow r = t.Rows.Add();
				// Each number is the first three letters plus the name's length, so both numbers
				// start with Hu and the later search finds two hits.
				r[(int)KUNDE.Columns.KD_NR] = name.Substring(0, 3) + name.Length;
				r[(int)KUNDE.Columns.KD_NAME] = name;
				r[(int)KUNDE.Columns.KD_DELETED] = 0;
				w.Save(r);
			}
			Form host = new Form();
			TextEdit edt = new TextEdit();
			LookUpEdit look = new LookUpEdit();
			host.Controls.Add(edt);
			host.Controls.Add(look);
			host.Show();
			wrapperCtrlSearchKunde search = new wrapperCtrlSearchKunde();
			// Init ties the search wrapper to the text box and the lookup. The search text Hu
			// matches both customers, so Search is expected to open frmKundeSelect.
			search.Init(db, edt, look);
			edt.Text = "Hu";
			OnDialog<frmKundeSelect>(d =>
			{
				// Handle 1 picks the second hit, and the lookup is expected to hold that
				// customer's KD_ID afterwards.
				View(d).FocusedRowHandle = 1;
				Ctl<SimpleButton>(d, "btnOK").PerformClick();
			});
			// Search is private, so it is called through reflection. It blocks on the select
			// dialog until OnDialog answers it.
			typeof(wrapperCtrlSearchKunde).GetMethod("Search", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search, null);
			Assert.Equal(t.Rows[1][(int)KUNDE.Columns.KD_ID].ToString(), look.EditValue.ToString());
			host.Close();
		}
	}
}
