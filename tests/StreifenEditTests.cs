/*
 * Drives the delivery window and the agroXML settings windows the way a user would, then checks
 * the window's computed fields and the rows written to the database. Type and NewDelivery are the
 * shared helpers: Type enters text through the editor's focus cycle, and NewDelivery builds a new
 * incoming delivery row and shows its window. Each test starts from its own database from
 * StreifenTests.WithArticle. Settings saved by one configuration window are read back by the next
 * window opened on that same database.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using Xunit;

using static Getreideaufkauf.Tests.FormFields;

namespace Getreideaufkauf.Tests
{
	public class StreifenEditTests
	{
		/// <summary>Types into an editor and leaves it, as the user does.</summary>
		static void Type(Form f, string name, string text, string next)
		{
			BaseEdit e = Field<BaseEdit>(f, name);
			e.Focus();
			e.Text = text;
			// Moving the focus to another field raises the editor's Leave and Validating events,
			// so dependent fields update as they would after a user tabs out.
			Field<Control>(f, next).Focus();
			// Processes pending window messages so events queued by the focus change are handled
			// before the caller reads any field.
			Application.DoEvents();
		}

		/// <summary>The delivery window on a new incoming delivery of today, shown.</summary>
		static frmStreifenEdit NewDelivery(Instance db, out DataRow dr)
		{
			// The new row is added to the table this select returns; its key dr[0] is used later
			// to read back what the window stored.
			dr = WIEGESTR.Select(db, true, -1).Rows.Add();
			// Fills the columns a fresh delivery starts with before the window reads the row:
			// WS_EA 1, today's date, factor 1 and WS_ABR_SPERR 0.
			dr[(int)WIEGESTR.Columns.WS_EA] = 1;
			dr[(int)WIEGESTR.Columns.WS_DATUM] = DateTime.Today;
			dr[(int)WIEGESTR.Columns.WS_FT_TR_FAKTOR] = 1;
			dr[(int)WIEGESTR.Columns.WS_ABR_SPERR] = 0;
			frmStreifenEdit frm = new frmStreifenEdit(db, dr);
			frm.Show();
			return frm;
		}

		[Fact]
		public void Delivery_Typed_Into_frmStreifenEdit_With_AgroXml_Moisture_Is_Stored_With_Deductions_And_Quality()
		{
			Instance db = StreifenTests.WithArticle();
			// The moisture element is not in the element list: it is typed.
			frmCfgAgroXmlQt cfg = new frmCfgAgroXmlQt(db);
			cfg.Show();
			Type(cfg, "cboxFeuchte", "Feuchte", "cboxHLG");
			Field<SimpleButton>(cfg, "btnOK").PerformClick();
			Assert.Equal(DialogResult.OK, cfg.DialogResult);
			// A fresh window on the same database shows the typed name, so the OK click saved it
			// rather than only keeping it in the open window.
			Assert.Equal("Feuchte", Field<ComboBoxEdit>(new frmCfgAgroXmlQt(db), "cboxFeuchte").Text);
			string agroXml = SqlLayerTests.NewFile(".xml");
			// The file carries a moisture value of 16 under the element name configured above.
			File.WriteAllText(agroXml, "<BasicDocumentation xmlns='http://www.agroxml.de/schema/devel'><Storage><Shipment direction='outbound'>"
				+ "<Quality><Feuchte>16</Feuchte></Quality></Shipment></Storage></BasicDocumentation>");
			DataRow dr;
			frmStreifenEdit frm = NewDelivery(db, out dr);
			Field<LookUpEdit>(frm, "lookUpKunde").EditValue = 1;
			Field<LookUpEdit>(frm, "lookUpArtikel").EditValue = 1;
			Type(frm, "edtWaage", "25000", "edtAbfall");
			// UseAgroXml is not public, so reflection calls it with the path of the file just
			// written.
			typeof(frmStreifenEdit).GetMethod("UseAgroXml", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { agroXml });
			Assert.Equal(16m, Convert.ToDecimal(Field<BaseEdit>(frm, "edtFTWert").EditValue));
			Type(frm, "edtASWert", "2", "edtTxt1");
			DataRow qt = Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewListQT").GetDataRow(0);
			Assert.Equal(1, Convert.ToInt32(qt[1]));
			Assert.Equal(0.5m, Convert.ToDecimal(Field<BaseEdit>(frm, "edtASAb").EditValue));
			// 25000 gross less 750 in WS_GW_FEUCHTE and 500 in WS_GW_BESATZ gives 23750, the same
			// values asserted on the stored row below.
			Assert.Equal(23750m, Convert.ToDecimal(Field<BaseEdit>(frm, "edtNetto").EditValue));
			Field<SimpleButton>(frm, "btnOK").PerformClick();
			Assert.Equal(DialogResult.OK, frm.DialogResult);

			// Reads the saved delivery back by the key of the row the window was opened on.
			DataRow ws = WIEGESTR.Select(db, true, dr[0]).Rows[0];
			Assert.Equal(25000m, Convert.ToDecimal(ws[(int)WIEGESTR.Columns.WS_GW_BRUTTO]));
			Assert.Equal(750m, Convert.ToDecimal(ws[(int)WIEGESTR.Columns.WS_GW_FEUCHTE]));   // 3 % of 25000
			Assert.Equal(500m, Convert.ToDecimal(ws[(int)WIEGESTR.Columns.WS_GW_BESATZ]));    // 2 % of 25000
			Assert.Equal(23750m, Convert.ToDecimal(ws[(int)WIEGESTR.Columns.WS_GW_NETTO]));
			Assert.Equal(2m, Convert.ToDecimal(ws[(int)WIEGESTR.Columns.WS_FT_TR]));
			Assert.Equal(18.5m, Convert.ToDecimal(ws[(int)WIEGESTR.Columns.WS_ART_PREIS]));
			Assert.Equal(1, WIEGESTR_QT.Select(db, dr[0]).Rows.Count);
			// Only the file name is stored with the delivery, not the full path.
			Assert.Equal(Path.GetFileName(agroXml), AGRO_XML.Select(db, dr[0]).Rows[0][(int)AGRO_XML.Columns.AGROXML_FILENAME]);
			frm.Dispose();

			// Clearing the article clears its deductions, and the net weight is the gross again.
			frm = NewDelivery(db, out dr);
			// This delivery has no customer and no agroXML import, so the moisture value is typed
			// directly into edtFTWert.
			Field<LookUpEdit>(frm, "lookUpArtikel").EditValue = 1;
			Type(frm, "edtWaage", "25000", "edtAbfall");
			Type(frm, "edtFTWert", "16", "edtAbfall");
			Type(frm, "edtASWert", "2", "edtTxt1");
			Assert.Equal(23750m, Convert.ToDecimal(Field<BaseEdit>(frm, "edtNetto").EditValue));
			Field<LookUpEdit>(frm, "lookUpArtikel").EditValue = DBNull.Value;
			Assert.Equal(25000m, Convert.ToDecimal(Field<BaseEdit>(frm, "edtNetto").EditValue));
			frm.Dispose();
		}

		[Fact]
		public void Import_Flag_Set_In_frmCfgAgroXmlKd_Shows_The_AgroXml_Button_Of_The_Delivery()
		{
			Instance db = StreifenTests.WithArticle();
			frmCfgAgroXmlKd cfg = new frmCfgAgroXmlKd(db);
			cfg.Show();
			DevExpress.XtraGrid.Views.Grid.GridView v = Field<DevExpress.XtraGrid.Views.Grid.GridView>(cfg, "gridViewList");
			// Sets the import flag to 1, passed as a short, on the first row of the customer grid
			// before saving.
			v.SetRowCellValue(0, v.Columns[(int)AGRO_KD.Columns.AGROKD_IN], (short)1);
			Field<SimpleButton>(cfg, "btnOK").PerformClick();
			Assert.Equal(DialogResult.OK, cfg.DialogResult);

			DataRow dr;
			frmStreifenEdit frm = NewDelivery(db, out dr);
			// The button is checked right after customer 1 is chosen, with no other field of the
			// delivery set.
			Field<LookUpEdit>(frm, "lookUpKunde").EditValue = 1;
			Assert.True(Field<SimpleButton>(frm, "btnAgroXml").Visible);
			frm.Dispose();
		}
	}
}
