/*
 * Runs a dialog that opens a new charge for a silo, with its crop type, article and opening date,
 * and can carry over a remainder from the silo's previous charge. Picking a silo looks up that
 * previous charge and fills the carry-over fields. The crop type filters the article list, and
 * picking an article can set the crop type. FinishEdit checks the input, and Save writes the
 * caller's row, an optional carry-over position and a new number in one transaction, then drops
 * the cached silo lookups. Every query goes through the shared qry, which sets its parameters just
 * before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using PELVIVEL.Base.Forms;
using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Zusammenfassung für frmChargeNew.
	/// </summary>
	public class frmChargeNew : frmBase
	{
		/// <summary>
		/// Connects the search text box to the article lookup once Init is called in the
		/// constructor.
		/// </summary>
		private wrapperCtrlSearchArtikel wrpSearchArtikel = new wrapperCtrlSearchArtikel();
		/// <summary>
		/// The caller's charge row. Column 0 gives the starting silo, and Save writes the dialog's
		/// values into it by column position.
		/// </summary>
		private DataRow				dr;
		/// <summary>
		/// One query object for all lookups and checks, so each call replaces the result of the one
		/// before it.
		/// </summary>
		private ISQLQuery			qry;
		/// <summary>
		/// Id of the silo's previous charge, or DBNull when there is none. Only
		/// lookUpSilo_EditValueChanged sets it.
		/// </summary>
		private object				vorChargeId = DBNull.Value;
		private Database.Instance	dbInstance;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblSilo;
		private DevExpress.XtraEditors.LookUpEdit lookUpSilo;
		private DevExpress.XtraEditors.LabelControl lblBegin;
		private DevExpress.XtraEditors.DateEdit dtBegin;
		private DevExpress.XtraEditors.LabelControl lblArtKultur;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtKultur;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtikel;
		private DevExpress.XtraEditors.LabelControl lblArtikel;
		private DevExpress.XtraEditors.TextEdit edtNr;
		private DevExpress.XtraEditors.LabelControl lblNr;
		private DevExpress.XtraEditors.CheckEdit checkÜbernahme;
		private DevExpress.XtraEditors.TextEdit edtVorCharge;
		private DevExpress.XtraEditors.LabelControl lblVorCharge;
		private DevExpress.XtraEditors.TextEdit edtVorChargeRest;
		private DevExpress.XtraEditors.TextEdit edtVorChargeBestand;
		private DevExpress.XtraEditors.LabelControl lblVorChargeInfo;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.GroupControl grpVorCharge;
		private DevExpress.XtraEditors.TextEdit edtSearchArtikel;

		/// <summary>
		/// Save and SaveVorCharge read this and the next two properties to decide on and build the
		/// carry-over position.
		/// </summary>
		public object VorChargeId
		{
			get {return vorChargeId;}
		}

		public object VorChargeNr
		{
			get {return edtVorCharge.EditValue;}
		}


		/// <summary>
		/// After a silo change this holds 0, a whole kg amount, or DBNull once the field is
		/// cleared.
		/// </summary>
		public object VorChargeMenge
		{
			get {return edtVorChargeRest.EditValue;}
		}

		/// <summary>
		/// The order of steps matters here. The silo lookup needs its list before dr[0] is
		/// assigned, and the article list is built after the crop type is cleared, so it starts
		/// unfiltered.
		/// </summary>
		public frmChargeNew(Database.Instance dbInstance, DataRow dr)
		{
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);

			this.dr = dr;
			this.dbInstance = dbInstance;
			// The query must exist before the silo lookup below runs on it.
			qry = dbInstance.CreateQuery();

			InitLookUpEditNullable(lookUpSilo, qry, 
				"SELECT SILO_ID, SILO_NAME FROM MAP_SILO ORDER BY SILO_ID");

			InitLookUpEditNullable(lookUpArtKultur,
				dbInstance.GetCachedQueryTable(Database.Tables.KULTUR.LookUpStatement(DBNull.Value), false), "<alle>");

			// Assigning the silo raises lookUpSilo_EditValueChanged, which fills the
			// previous-charge fields.
			lookUpSilo.EditValue = dr[0];
			// Defaults to today. FinishEdit rejects the date if it lies outside the current fiscal
			// year.
			dtBegin.EditValue = DateTime.Now;
			lookUpArtKultur.EditValue = DBNull.Value;
			InitLookUpEditArtikel();
			lookUpArtikel.EditValue = DBNull.Value;
			wrpSearchArtikel.Init(dbInstance, edtSearchArtikel, lookUpArtikel);

			// The check box starts unchecked, so the carry-over fields begin disabled.
			UpdateVorChargeCmdUI();

			// The form starts as modified, because opening a charge is always a new record.
			Modified = true;
		}

		/// <summary>
		/// Rebuilds the article lookup from the database. It runs once in the constructor and again
		/// on every crop type change.
		/// </summary>
		private void InitLookUpEditArtikel()
		{
			string stmt = "SELECT ART_ID, MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME"+
                " FROM MAP_ARTIKEL WHERE ART_DELETED = 0";
			// The KULTUR_ID parameter is bound only when a crop type is chosen. With "<alle>", all
			// undeleted articles are listed.
			if (lookUpArtKultur.EditValue != null && lookUpArtKultur.EditValue != DBNull.Value)
			{
				qry.SetParam("KULTUR_ID", lookUpArtKultur.EditValue);
				stmt += " AND KULTUR_ID = :KULTUR_ID ";
			}
			stmt += " ORDER BY ART_NR ";
			qry.ExecuteCommand(stmt, SQLQueryType.SQLSelect, false, false);
			InitLookUpEditNullable(lookUpArtikel, qry.GetTable(), "<alle>");
		}

		/// <summary>
		/// Shows a warning and returns false at the first failed check. It returns true only when a
		/// date is set, the date lies in the fiscal year, a silo is chosen and that silo has no
		/// open charge.
		/// </summary>
		protected override bool FinishEdit()
		{
			if (dtBegin.EditValue == DBNull.Value)
			{
				MessageBox.Show(this, "Geben Sie ein Eröffnungsdatum an.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// A non-zero comparison means the date lies outside the currently selected fiscal
			// year.
			if (dbInstance.CompareGJahr((DateTime)dtBegin.EditValue) != 0)
			{
				MessageBox.Show(this, "Das eingegebene Datum fällt nicht in das aktuell gewählte Geschäftsjahr ("+dbInstance.GJahr.ToString()+")",
					"Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (lookUpSilo.EditValue == DBNull.Value)
			{
				MessageBox.Show(this, "Kein Silo ausgewählt", "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// The open-charge check is repeated at OK time because the silo selection, or the
			// database, may have changed since the dialog was filled.
			qry.SetParam("SILO_ID", lookUpSilo.EditValue);
			qry.ExecuteCommand(
				"SELECT CHARGE_ID, CHARGE_NR"+
				" FROM MAP_CHARGE"+
				" WHERE SILO_ID = :SILO_ID AND "+
				"CHARGE_ENDE IS NULL", SQLQueryType.SQLSelect);
			// Only one charge per silo may be open (CHARGE_ENDE is null). The dialog refuses to
			// continue and shows the open charge's number.
			if (qry.GetRowCount() > 0)
			{
				// Column 1 of the first row is CHARGE_NR, the number of the open charge.
				MessageBox.Show(this, String.Format("Für diesen Silo ist noch eine Charge offen. "+
					"Bevor eine neue Charge für diese Auswahl geöffnet werden kann, muss die Charge "+
					"mit Nummer {0} geschlossen werden.", qry[0,1].ToString()),
					"Existierende Charge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		protected override bool Save()
		{
			// The cast needs a date to be set, which FinishEdit checks.
			DateTime			begin = (DateTime)dtBegin.EditValue;
			DataWriter			writer = Database.Tables.CHARGE.CreateWriter(dbInstance);

			// The charge row is written inside this transaction. It is committed only after the
			// optional carry-over position.
			writer.BeginTransaction();
			try
			{

			// The columns are written by position: 0/1 are the silo id and text, 4 the begin date,
			// 6/7 the crop type id and text, 8/9 the article id and text. A text column gets
			// "alle" when nothing is selected.
			dr[0] = lookUpSilo.EditValue;
			dr[1] = lookUpSilo.Text;
			dr[4] = dtBegin.EditValue;
			dr[6] = lookUpArtKultur.EditValue;
			dr[7] = (lookUpArtKultur.EditValue != DBNull.Value)?lookUpArtKultur.Text:"alle";
			dr[8] = lookUpArtikel.EditValue;
			dr[9] = (lookUpArtikel.EditValue != DBNull.Value)?lookUpArtikel.Text:"alle";

			// The number comes from NextNr for the opening date and is written to column 3.
			string nr = Database.Tables.CHARGE.NextNr(dbInstance, begin);
			// A number from NextNr that starts with "__" gets the prefix "CH" in place of those
			// two characters. For example, "__0012" becomes "CH0012".
			if (nr.StartsWith("__"))
                nr = "CH"+nr.Substring(2);
			dr[3] = nr;

			// The charge row is written first, because SaveVorCharge then reads dr[2] and dr[4]
			// from it.
			writer.SaveModified(dr);
			// The remainder is carried over only when a previous charge was found and the amount
			// is set and above zero. A zero, empty or percent-only entry adds no position.
			if (VorChargeId != DBNull.Value && VorChargeNr != DBNull.Value && 
				VorChargeMenge != DBNull.Value && Convert.ToDecimal(VorChargeMenge) > 0)
			{
				SaveVorCharge();
			}
			// Reached only when both writes succeeded. Any exception rolls the charge back and is
			// rethrown, so the caches below are dropped only after a commit.
			writer.CommitTransaction();
			}
			catch
			{
				writer.RollbackTransaction();
				throw;
			}

			// The silo lookups are cached queries. They are dropped so that lists elsewhere are
			// re-read and reflect the new charge.
			dbInstance.InvalidateCachedQueryTable(Database.Tables.SILO.LookUpStatement(DBNull.Value, true));
            dbInstance.InvalidateCachedQueryTable(Database.Tables.SILO.LookUpStatementKorn(DBNull.Value, true));
			dbInstance.InvalidateCachedQueryTable(Database.Tables.SILO.LookUpStatementMehl(DBNull.Value, true));
            dbInstance.InvalidateCachedQueryTable(Database.Tables.SILO.LookUpStatementSonst(DBNull.Value, true));
			return true;
		}

		/// <summary>
		/// Builds one CHARGE_POS row for the new charge, holding the previous charge's id, number
		/// and carried-over amount. Save calls it between writing the charge and committing.
		/// </summary>
		public void SaveVorCharge()
		{
			DataWriter	chargePosWriter = Database.Tables.CHARGE_POS.CreateWriter(dbInstance);
			// The table is fetched only so that NewRow gives a row with the position columns.
			DataTable	tblChargePos = Database.Tables.CHARGE_POS.Select(dbInstance, -1, null);
			DataRow		newRow = tblChargePos.NewRow();

			// dr[2] is read after SaveModified has written the charge row.
			newRow[0]		= dr[2];
			// The carry-over position takes the opening date of the new charge.
			newRow[10]	    = dr[4];
			newRow[8]		= VorChargeId;
			newRow[9]		= VorChargeNr;
			newRow[11]		= "Restmenge vorherige Charge";
			newRow[12]		= VorChargeMenge;
			tblChargePos.Rows.Add(newRow);

			chargePosWriter.Insert(newRow);

			// The inserted row is passed on together with the writer that inserted it.
			pageWizardSilobuchFinish.ChargeUmzugAddPosToHkftCharge(chargePosWriter, newRow);   
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			OnOk();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel();
		}

		/// <summary>
		/// Each crop type change, including the one set from lookUpArtikel_EditValueChanged,
		/// reloads the article list.
		/// </summary>
		private void lookUpArtKultur_EditValueChanged(object sender, System.EventArgs e)
		{
			InitLookUpEditArtikel();
		}

		/// <summary>
		/// This also runs in the constructor when the initial silo is assigned.
		/// </summary>
		private void lookUpSilo_EditValueChanged(object sender, System.EventArgs e)
		{
			// All previous-charge fields are reset first, so a silo without charges shows no stale
			// data.
			vorChargeId = DBNull.Value;
			lblVorChargeInfo.Text = string.Empty;
			edtVorCharge.EditValue = DBNull.Value;
			edtVorChargeBestand.EditValue = DBNull.Value;
			edtVorChargeRest.EditValue = DBNull.Value;
			if (lookUpSilo.EditValue != null && lookUpSilo.EditValue != DBNull.Value)
			{
				qry.SetParam("SILO_ID", lookUpSilo.EditValue);
				// eventuell_vorhandene_unabgeschlossene_charge_im_silo
				qry.ExecuteCommand(
					"SELECT CHARGE_ID"+
					" FROM MAP_CHARGE"+
					" WHERE SILO_ID = :SILO_ID AND "+
					"CHARGE_ENDE IS NULL", SQLQueryType.SQLSelect);
				if (qry.GetRowCount() > 0)
				{
					// An open charge is still shown as the previous charge. FinishEdit blocks
					// saving while it stays open.
					vorChargeId = qry[0,0];
				}
				else
				{
					// With no open charge, the closed charge with the highest id counts as the
					// previous one.
					qry.ExecuteCommand(
						"SELECT MAX(CHARGE_ID)"+
						" FROM MAP_CHARGE"+
						" WHERE SILO_ID = :SILO_ID AND NOT "+
						"CHARGE_ENDE IS NULL", SQLQueryType.SQLSelect);
					// MAX returns one row even when no closed charge matches, with NULL as its
					// value.
					if (qry.GetRowCount() > 0)
					{
						vorChargeId = qry[0,0];
					}
				}
			}
			if (vorChargeId != DBNull.Value)
			{
				// Column 5 of the loaded charge is read as its closing date, column 3 as its
				// number and column 12 as its stock.
				DataTable vorChargeTable = Database.Tables.CHARGE.Select(dbInstance, true, vorChargeId);
				if (vorChargeTable.Rows.Count > 0)
				{
					if (vorChargeTable.Rows[0][5] == DBNull.Value)
					{
						lblVorChargeInfo.Text = "Noch nicht geschlossen";
					}
					else
					{
						lblVorChargeInfo.Text = "Geschlossen am "+vorChargeTable.Rows[0][5].ToString();
					}

					edtVorCharge.EditValue = vorChargeTable.Rows[0][3];
					edtVorChargeBestand.EditValue = vorChargeTable.Rows[0][12];
					// The carry-over amount starts at 0 each time the silo changes, so an old
					// value never sticks to a different silo.
					edtVorChargeRest.EditValue = 0;
				}
			}
			else
			{
				lblVorChargeInfo.Text = "Keine vorherige Charge";
			}
		}

		/// <summary>
		/// The carry-over amount and stock fields are enabled only while the check box is checked.
		/// </summary>
		private void UpdateVorChargeCmdUI()
		{
			edtVorChargeRest.Enabled = edtVorChargeBestand.Enabled = edtVorChargeRest.Enabled = checkÜbernahme.Checked;
		}

		private void checkÜbernahme_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateVorChargeCmdUI();
		}

		private void edtVorChargeRest_Leave(object sender, System.EventArgs e)
		{
			// The mask lets this field hold digits with an optional trailing "%", so the text is
			// either an amount or a percentage.
			if (edtVorChargeRest.IsModified)
			{
				// An emptied field becomes DBNull, which Save treats as "nothing to carry over".
				if (edtVorChargeRest.Text.Length == 0)
				{
					edtVorChargeRest.EditValue = DBNull.Value;
				}
				if (edtVorChargeRest.Text.EndsWith("%"))
				{
					// With no stock shown there is no base for the percentage, so the amount is
					// cleared.
					if (edtVorChargeBestand.EditValue != DBNull.Value)
					{
						Decimal percent = 
							Convert.ToDecimal(edtVorChargeRest.Text.Substring(0,edtVorChargeRest.Text.Length-1));
						// Clamps the percentage to 0..100, so the carried-over amount never
						// exceeds the previous charge's stock.
						if (percent < 0)
							percent = 0;
						if (percent > 100)
							percent = 100;
						// Converts a percentage of the shown stock into kg, rounded to whole units
						// with halves rounded up. For example, stock 12345 and "15%" gives 12345 /
						// 100 * 15 = 1851.75, stored as 1852.
						edtVorChargeRest.EditValue =
							Decimal.Round(Convert.ToDecimal(edtVorChargeBestand.EditValue) / 100M * percent, 0, MidpointRounding.AwayFromZero);
					}
					else
						edtVorChargeRest.EditValue = DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Setting the article pulls its crop type into lookUpArtKultur.
		/// </summary>
		private void lookUpArtikel_EditValueChanged(object sender, System.EventArgs e)
		{
			// The Loaded check keeps setup in the constructor from overwriting the crop type.
			// Changing the crop type below reloads the article list through
			// lookUpArtKultur_EditValueChanged.
			if (Loaded && lookUpArtikel.EditValue != DBNull.Value && lookUpArtikel.EditValue != null)
			{
				DataTable	t;
				t = Database.Tables.ARTIKEL.Select(dbInstance, lookUpArtikel.EditValue);
				// Column 10 of the article row is its crop type. It is applied only when exactly
				// one row matches, the crop type is set and it differs from the current one, which
				// keeps the reload from running without need.
				if (t.Rows.Count == 1 && t.Rows[0][10] != DBNull.Value && !t.Rows[0][10].Equals(lookUpArtKultur.EditValue))
				{
					lookUpArtKultur.EditValue = t.Rows[0][10];
				}
			}
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer's component container only on an explicit dispose, then hands
			// on to the base form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblSilo = new DevExpress.XtraEditors.LabelControl();
			this.lookUpSilo = new DevExpress.XtraEditors.LookUpEdit();
			this.lblBegin = new DevExpress.XtraEditors.LabelControl();
			this.dtBegin = new DevExpress.XtraEditors.DateEdit();
			this.lblArtKultur = new DevExpress.XtraEditors.LabelControl();
			this.lookUpArtKultur = new DevExpress.XtraEditors.LookUpEdit();
			this.lookUpArtikel = new DevExpress.XtraEditors.LookUpEdit();
			this.lblArtikel = new DevExpress.XtraEditors.LabelControl();
			this.edtNr = new DevExpress.XtraEditors.TextEdit();
			this.lblNr = new DevExpress.XtraEditors.LabelControl();
			this.checkÜbernahme = new DevExpress.XtraEditors.CheckEdit();
			this.edtVorCharge = new DevExpress.XtraEditors.TextEdit();
			this.lblVorCharge = new DevExpress.XtraEditors.LabelControl();
			this.edtVorChargeRest = new DevExpress.XtraEditors.TextEdit();
			this.edtVorChargeBestand = new DevExpress.XtraEditors.TextEdit();
			this.lblVorChargeInfo = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.grpVorCharge = new DevExpress.XtraEditors.GroupControl();
			this.edtSearchArtikel = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpSilo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtKultur.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkÜbernahme.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorCharge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorChargeRest.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorChargeBestand.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpVorCharge)).BeginInit();
			this.grpVorCharge.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(95, 293);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(230, 293);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblSilo
			// 
			this.lblSilo.Location = new System.Drawing.Point(208, 15);
			this.lblSilo.Name = "lblSilo";
			this.lblSilo.Size = new System.Drawing.Size(52, 16);
			this.lblSilo.TabIndex = 2;
			this.lblSilo.Text = "Silozelle:";
			// 
			// lookUpSilo
			// 
			this.lookUpSilo.EnterMoveNextControl = true;
			this.lookUpSilo.Location = new System.Drawing.Point(266, 12);
			this.lookUpSilo.Name = "lookUpSilo";
			this.lookUpSilo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpSilo.Size = new System.Drawing.Size(150, 22);
			this.lookUpSilo.TabIndex = 3;
			this.lookUpSilo.EditValueChanged += new System.EventHandler(this.lookUpSilo_EditValueChanged);
			// 
			// lblBegin
			// 
			this.lblBegin.Location = new System.Drawing.Point(7, 115);
			this.lblBegin.Name = "lblBegin";
			this.lblBegin.Size = new System.Drawing.Size(72, 16);
			this.lblBegin.TabIndex = 9;
			this.lblBegin.Text = "eröffnet am:";
			// 
			// dtBegin
			// 
			this.dtBegin.EditValue = null;
			this.dtBegin.EnterMoveNextControl = true;
			this.dtBegin.Location = new System.Drawing.Point(112, 112);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dtBegin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.dtBegin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.dtBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dtBegin.Size = new System.Drawing.Size(303, 22);
			this.dtBegin.TabIndex = 10;
			// 
			// lblArtKultur
			// 
			this.lblArtKultur.Location = new System.Drawing.Point(12, 52);
			this.lblArtKultur.Name = "lblArtKultur";
			this.lblArtKultur.Size = new System.Drawing.Size(54, 16);
			this.lblArtKultur.TabIndex = 4;
			this.lblArtKultur.Text = "Kulturart:";
			// 
			// lookUpArtKultur
			// 
			this.lookUpArtKultur.EnterMoveNextControl = true;
			this.lookUpArtKultur.Location = new System.Drawing.Point(112, 47);
			this.lookUpArtKultur.Name = "lookUpArtKultur";
			this.lookUpArtKultur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpArtKultur.Size = new System.Drawing.Size(303, 22);
			this.lookUpArtKultur.TabIndex = 5;
			this.lookUpArtKultur.EditValueChanged += new System.EventHandler(this.lookUpArtKultur_EditValueChanged);
			// 
			// lookUpArtikel
			// 
			this.lookUpArtikel.EnterMoveNextControl = true;
			this.lookUpArtikel.Location = new System.Drawing.Point(183, 75);
			this.lookUpArtikel.Name = "lookUpArtikel";
			this.lookUpArtikel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpArtikel.Size = new System.Drawing.Size(232, 22);
			this.lookUpArtikel.TabIndex = 8;
			this.lookUpArtikel.EditValueChanged += new System.EventHandler(this.lookUpArtikel_EditValueChanged);
			// 
			// lblArtikel
			// 
			this.lblArtikel.Location = new System.Drawing.Point(12, 78);
			this.lblArtikel.Name = "lblArtikel";
			this.lblArtikel.Size = new System.Drawing.Size(41, 16);
			this.lblArtikel.TabIndex = 6;
			this.lblArtikel.Text = "Artikel:";
			// 
			// edtNr
			// 
			this.edtNr.EditValue = "";
			this.edtNr.EnterMoveNextControl = true;
			this.edtNr.Location = new System.Drawing.Point(112, 12);
			this.edtNr.Name = "edtNr";
			this.edtNr.Properties.ReadOnly = true;
			this.edtNr.Size = new System.Drawing.Size(87, 22);
			toolTipTitleItem1.Text = "Chargennummer";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Die Chargennummer wir bei Betätigen der Schaltfläche [OK] automatisch vergeben";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.edtNr.SuperTip = superToolTip1;
			this.edtNr.TabIndex = 1;
			this.edtNr.TabStop = false;
			// 
			// lblNr
			// 
			this.lblNr.Location = new System.Drawing.Point(12, 15);
			this.lblNr.Name = "lblNr";
			this.lblNr.Size = new System.Drawing.Size(94, 16);
			this.lblNr.TabIndex = 0;
			this.lblNr.Text = "Chargenummer:";
			// 
			// checkÜbernahme
			// 
			this.checkÜbernahme.Location = new System.Drawing.Point(10, 23);
			this.checkÜbernahme.Name = "checkÜbernahme";
			this.checkÜbernahme.Properties.Caption = "Übernahme von Restmengen aus vorheriger Charge der Silozelle";
			this.checkÜbernahme.Size = new System.Drawing.Size(393, 21);
			this.checkÜbernahme.TabIndex = 0;
			this.checkÜbernahme.CheckedChanged += new System.EventHandler(this.checkÜbernahme_CheckedChanged);
			// 
			// edtVorCharge
			// 
			this.edtVorCharge.EditValue = "";
			this.edtVorCharge.Enabled = false;
			this.edtVorCharge.EnterMoveNextControl = true;
			this.edtVorCharge.Location = new System.Drawing.Point(105, 55);
			this.edtVorCharge.Name = "edtVorCharge";
			this.edtVorCharge.Properties.ReadOnly = true;
			this.edtVorCharge.Size = new System.Drawing.Size(87, 22);
			toolTipTitleItem2.Text = "Chargennummer";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Die Chargennummer wir bei Betätigen der Schaltfläche [OK] automatisch vergeben";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.edtVorCharge.SuperTip = superToolTip2;
			this.edtVorCharge.TabIndex = 2;
			// 
			// lblVorCharge
			// 
			this.lblVorCharge.Location = new System.Drawing.Point(13, 58);
			this.lblVorCharge.Name = "lblVorCharge";
			this.lblVorCharge.Size = new System.Drawing.Size(81, 16);
			this.lblVorCharge.TabIndex = 1;
			this.lblVorCharge.Text = "letzte Charge:";
			// 
			// edtVorChargeRest
			// 
			this.edtVorChargeRest.EnterMoveNextControl = true;
			this.edtVorChargeRest.Location = new System.Drawing.Point(287, 87);
			this.edtVorChargeRest.Name = "edtVorChargeRest";
			this.edtVorChargeRest.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtVorChargeRest.Properties.EditFormat.FormatString = "d";
			this.edtVorChargeRest.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtVorChargeRest.Properties.Mask.EditMask = "\\d+\\%{0,1}";
			this.edtVorChargeRest.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.edtVorChargeRest.Properties.MaxLength = 10;
			this.edtVorChargeRest.Size = new System.Drawing.Size(64, 22);
			this.edtVorChargeRest.TabIndex = 8;
			this.edtVorChargeRest.Leave += new System.EventHandler(this.edtVorChargeRest_Leave);
			// 
			// edtVorChargeBestand
			// 
			this.edtVorChargeBestand.Enabled = false;
			this.edtVorChargeBestand.EnterMoveNextControl = true;
			this.edtVorChargeBestand.Location = new System.Drawing.Point(105, 87);
			this.edtVorChargeBestand.Name = "edtVorChargeBestand";
			this.edtVorChargeBestand.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.edtVorChargeBestand.Properties.DisplayFormat.FormatString = "d";
			this.edtVorChargeBestand.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtVorChargeBestand.Properties.EditFormat.FormatString = "d";
			this.edtVorChargeBestand.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtVorChargeBestand.Properties.Mask.EditMask = "d";
			this.edtVorChargeBestand.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtVorChargeBestand.Properties.ReadOnly = true;
			this.edtVorChargeBestand.Size = new System.Drawing.Size(72, 22);
			this.edtVorChargeBestand.TabIndex = 5;
			// 
			// lblVorChargeInfo
			// 
			this.lblVorChargeInfo.Location = new System.Drawing.Point(197, 58);
			this.lblVorChargeInfo.Name = "lblVorChargeInfo";
			this.lblVorChargeInfo.Size = new System.Drawing.Size(22, 16);
			this.lblVorChargeInfo.TabIndex = 3;
			this.lblVorChargeInfo.Text = "Info";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(13, 90);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(50, 16);
			this.labelControl1.TabIndex = 4;
			this.labelControl1.Text = "Bestand:";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(210, 90);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(71, 16);
			this.labelControl2.TabIndex = 7;
			this.labelControl2.Text = "Übernahme:";
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(185, 90);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(13, 16);
			this.labelControl6.TabIndex = 6;
			this.labelControl6.Text = "kg";
			// 
			// grpVorCharge
			// 
			this.grpVorCharge.Controls.Add(this.checkÜbernahme);
			this.grpVorCharge.Controls.Add(this.labelControl6);
			this.grpVorCharge.Controls.Add(this.lblVorCharge);
			this.grpVorCharge.Controls.Add(this.labelControl2);
			this.grpVorCharge.Controls.Add(this.edtVorCharge);
			this.grpVorCharge.Controls.Add(this.labelControl1);
			this.grpVorCharge.Controls.Add(this.edtVorChargeRest);
			this.grpVorCharge.Controls.Add(this.lblVorChargeInfo);
			this.grpVorCharge.Controls.Add(this.edtVorChargeBestand);
			this.grpVorCharge.Location = new System.Drawing.Point(7, 149);
			this.grpVorCharge.Name = "grpVorCharge";
			this.grpVorCharge.Size = new System.Drawing.Size(408, 126);
			this.grpVorCharge.TabIndex = 11;
			this.grpVorCharge.Text = "Anfangsbestand";
			// 
			// edtSearchArtikel
			// 
			this.edtSearchArtikel.EnterMoveNextControl = true;
			this.edtSearchArtikel.Location = new System.Drawing.Point(112, 75);
			this.edtSearchArtikel.Name = "edtSearchArtikel";
			this.edtSearchArtikel.Size = new System.Drawing.Size(65, 22);
			this.edtSearchArtikel.TabIndex = 7;
			// 
			// frmChargeNew
			// 
			this.ClientSize = new System.Drawing.Size(428, 328);
			this.Controls.Add(this.edtSearchArtikel);
			this.Controls.Add(this.grpVorCharge);
			this.Controls.Add(this.edtNr);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.lookUpArtikel);
			this.Controls.Add(this.lblArtikel);
			this.Controls.Add(this.lblArtKultur);
			this.Controls.Add(this.lookUpArtKultur);
			this.Controls.Add(this.dtBegin);
			this.Controls.Add(this.lblBegin);
			this.Controls.Add(this.lookUpSilo);
			this.Controls.Add(this.lblSilo);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmChargeNew";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Neue Charge öffnen";
			((System.ComponentModel.ISupportInitialize)(this.lookUpSilo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtKultur.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkÜbernahme.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorCharge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorChargeRest.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorChargeBestand.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpVorCharge)).EndInit();
			this.grpVorCharge.ResumeLayout(false);
			this.grpVorCharge.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
