/*
 * Opens an edit dialog for one record, passed in as a DataRow, and fills every editor, lookup and
 * grid from it. The constructor reads configuration flags and builds the lookup lists. It then
 * copies the row's values into the editors, adds the article's mapped quality and surcharge
 * entries that the record's grids lack, and reads the record's silo charge booking. From that data
 * it derives the split, billed and charge-fixed flags, and those flags decide the hint text and
 * which editors stay read-only. One query object, qry, is shared by every database read in
 * sequence.
 */
namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial class frmStreifenEdit : PELVIVEL.Base.Forms.frmBase
	{

		#region Declarations
		/// <summary>
		/// These three tooltip parts are filled with text and joined into the super tooltip near
		/// the end of the constructor, before UpdateART_UI runs.
		/// </summary>
		DevExpress.Utils.SuperToolTip superToolTipDisabledForArtikel = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipTitleItem toolTipTitleItemDisabledForArtikel = new DevExpress.Utils.ToolTipTitleItem();
		DevExpress.Utils.ToolTipItem toolTipItemDisabledForArtikel = new DevExpress.Utils.ToolTipItem();

		// needed for agroXMLincludes
		System.Collections.Generic.Dictionary<string, System.Xml.XmlDocument> agroXmlIncludes = new System.Collections.Generic.Dictionary<string, System.Xml.XmlDocument>();

		/// <summary>
		/// Public filter and silo values start as DBNull; the constructor neither reads nor sets
		/// them.
		/// </summary>
		public object FilterValue1 = System.DBNull.Value;
		public object FilterValue2 = System.DBNull.Value;
		public object FilterValue3 = System.DBNull.Value;
		public object SILO_NAME = System.DBNull.Value;
		public object SILO_CHARGE = System.DBNull.Value;
		public object SILO_KDREF = System.DBNull.Value;

		/// <summary>
		/// Each wrapper is bound to its search text box and lookup editor only after the read-only
		/// states have been set.
		/// </summary>
		wrapperCtrlSearchKunde wrpSearchKunde = new wrapperCtrlSearchKunde();
		wrapperCtrlSearchArtikel wrpSearchArtikel = new wrapperCtrlSearchArtikel();

		#endregion

		/// <summary>
		/// Hold the charge, position text and silo read from the booking when the dialog opens;
		/// they stay DBNull when no booking row exists, and the charge values are written back into
		/// the editors after the booking loop.
		/// </summary>
		object chargeOrg = System.DBNull.Value;
		object chargePosTextOrg = System.DBNull.Value;
		object siloOrg = System.DBNull.Value;

		/// <summary>
		/// Stays -1 until the constructor derives it from the record's date.
		/// </summary>
		int gjahr = -1;

		/// <summary>
		/// Defaults are replaced from CFG in the constructor; all three are compared as strings, so
		/// a value other than "0" for WS_CHARGE_REQ shows the silo fields, and only "1" counts as
		/// set for the other two.
		/// </summary>
		string cfg_WS_CHARGE_OPENONLY = "0";
		string cfg_WS_CHARGE_REQ = "1";
		string cfg_WS_NR_MANUELL = "0";

		/// <summary>
		/// The row must contain every column read below, including KD_DELETED and ART_DELETED;
		/// WS_DATUM must hold a DateTime, because it is cast directly when the year is derived.
		/// </summary>
		public frmStreifenEdit(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, System.Data.DataRow dr)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);
			// qry is created once and reused for every query here, so each ExecuteCommand replaces
			// the previous result and each result is read completely before the next SetParam.
			this.dr = dr;
			this.dbInstance = dbInstance;
			qry = dbInstance.CreateQuery();

			// Configuration is read once per dialog; later changes to CFG do not affect an open
			// dialog.
			PELVIVEL.Getreideaufkauf.Database.Tables.CFG cfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(dbInstance);
			cfg_WS_CHARGE_REQ = cfg.WS_CHARGE_REQ;
			cfg_WS_NR_MANUELL = cfg.WS_NR_MANUELL;
			cfg_WS_CHARGE_OPENONLY = cfg.WS_CHARGE_OPENONLY;

			// combo-boxes
			if (((object)dr["KD_DELETED"]) != System.DBNull.Value && ((object)dr["KD_DELETED"]).ToString() == "1")
				InitLookUpEditNullable(lookUpKunde, qry, PELVIVEL.Getreideaufkauf.Database.Tables.KUNDE.LookUpStatement(dr["KD_ID"]));
			else
				InitLookUpEditNullable(lookUpKunde, this.dbInstance.GetCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.KUNDE.LookUpStatement(System.DBNull.Value), false));

			// For a customer or article flagged "1" as deleted, the list is built through qry with
			// the record's own ID; otherwise the shared cached table built with DBNull is used.
			if (((object)dr["ART_DELETED"]) != System.DBNull.Value && ((object)dr["ART_DELETED"]).ToString() == "1")
				InitLookUpEditNullable(lookUpArtikel, qry, PELVIVEL.Getreideaufkauf.Database.Tables.ARTIKEL.LookUpStatement(dr["ART_ID"]));
			else
				InitLookUpEditNullable(lookUpArtikel, this.dbInstance.GetCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.ARTIKEL.LookUpStatement(System.DBNull.Value), false));

			// With a stored FT ID the list comes from qry with that ID, without one from the
			// cached table.
			if (dr["WS_FT_ID"]!=System.DBNull.Value)
				InitLookUpEditNullable(lookUpArtFT, qry, PELVIVEL.Getreideaufkauf.Database.Tables.FT_TAB.LookUpStatement(dr["WS_FT_ID"]));
			else
				 InitLookUpEditNullable(lookUpArtFT, this.dbInstance.GetCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.FT_TAB.LookUpStatement(System.DBNull.Value), false));

			// HL follows the opposite branching: a stored ID uses the cached table keyed by that
			// ID, and no ID goes through qry.
			if (dr["WS_HL_ID"]!=System.DBNull.Value)
				InitLookUpEditNullable(lookUpArtHL, this.dbInstance.GetCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.HL_TAB.LookUpStatement(dr["WS_HL_ID"]), false));
			else
				InitLookUpEditNullable(lookUpArtHL, qry, PELVIVEL.Getreideaufkauf.Database.Tables.HL_TAB.LookUpStatement(System.DBNull.Value));

			if (dr["WS_AS_ID"]!=null)
				InitLookUpEditNullable(lookUpArtAS, this.dbInstance.GetCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.AS_TAB.LookUpStatement(dr["WS_AS_ID"]), false));
			else
				InitLookUpEditNullable(lookUpArtAS, qry, PELVIVEL.Getreideaufkauf.Database.Tables.AS_TAB.LookUpStatement(System.DBNull.Value));

			//
			// silos
			//
			InitLookUpEditNullable(lookUpSilo, this.dbInstance.GetCachedQueryTable(PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(
				System.DBNull.Value, cfg_WS_CHARGE_OPENONLY == "1"), false));


			// initialize dialog params
			lookUpKunde.EditValue = dr["KD_ID"];
			// Runs after the customer is set and before the article is assigned, so whatever it
			// changes in dependent editors happens first.
			OnChangeKunde();
			lookUpArtikel.EditValue = dr["ART_ID"];
			edtGPreis.EditValue = dr["WS_ART_PREIS"];
			edtWSNr.EditValue = dr["WS_NR"];
			edtWSDate.EditValue = dr["WS_DATUM"];
			// The cast throws if WS_DATUM is DBNull.
			gjahr = dbInstance.GetGJahrForDate((System.DateTime)edtWSDate.EditValue);

			// The radio group receives a decimal; when WS_EA is DBNull its value is left
			// unchanged.
			if (dr["WS_EA"]!=System.DBNull.Value)
				radioGrpEA.EditValue = System.Convert.ToDecimal(dr["WS_EA"]);
			edtWaage.EditValue = dr["WS_GW_WAAGE"];
			// The read-only rule further down reassigns this flag from the billed and split
			// states.
			edtAbfall.Properties.ReadOnly = (edtWaage.EditValue == System.DBNull.Value);
			edtAbfall.EditValue = dr["WS_GW_ABFALL"];
			edtBrutto.EditValue = dr["WS_GW_BRUTTO"];

			lookUpArtFT.EditValue = dr["WS_FT_ID"];
			edtFTWert.EditValue = dr["WS_FT_WERT"];
			edtFTAb.EditValue = dr["WS_FT_AB"];
			edtFTTr.EditValue = dr["WS_FT_TR"];
			edtFTTrFaktor.EditValue = dr["WS_FT_TR_FAKTOR"];

			edtFTAbKg.EditValue = dr["WS_GW_FEUCHTE"];
			// UpdateFT_UI and UpdateHL_UI run only after their lookup and value editors are
			// filled, so they see the stored values.
			UpdateFT_UI();

			lookUpArtHL.EditValue = dr["WS_HL_ID"];
			edtHLWert.EditValue = dr["WS_HL_WERT"];
			edtHLAb.EditValue = dr["WS_HL_AB"];

			UpdateHL_UI();

			lookUpArtAS.EditValue = dr["WS_AS_ID"];
			edtASWert.EditValue = dr["WS_AS_WERT"];
			edtASAb.EditValue = dr["WS_AS_AB"];
			edtASWertKg.EditValue = dr["WS_GW_BESATZ"];

			edtNetto.EditValue = dr["WS_GW_NETTO"];
			edtRetour.EditValue = dr["WS_GW_RETOUR"];
			edtTxt1.EditValue = dr["WS_TXT_1"];

			// load qualitaeten
			gridDataQT.DataSource = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR_QT.Select(this.dbInstance, dr["WS_ID"]);

			// Reads the quality tables mapped to the record's article, ordered by short name, name
			// and ID.
			qry.SetParam("ART_ID", dr["ART_ID"]);
			qry.ExecuteCommand(
				@"SELECT MAP_ART_QT_TAB.QT_TAB_ID, MAP_QT_TAB.QT_TAB_NAME FROM MAP_ART_QT_TAB INNER JOIN MAP_QT_TAB ON MAP_ART_QT_TAB.QT_TAB_ID = MAP_QT_TAB.QT_TAB_ID WHERE ART_ID = :ART_ID ORDER BY MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, MAP_QT_TAB.QT_TAB_ID "
				, PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect);
			int row;
			int idx;
			// Appends each mapped quality not yet in the grid; LocateByValue returns int.MinValue
			// when column 1 holds no such ID. Example: the record has IDs 3 and 7 and the article
			// maps 3, 5 and 7, so only 5 is added. AddNewRow focuses the new row, which GetDataRow
			// then fills with ID and name, and UpdateCurrentRow commits it.
			for (row = 0; row < qry.GetRowCount(); row++)
			{
				idx = gridViewListQT.LocateByValue(-1, gridViewListQT.Columns[1], qry[row, 0]);
				if (idx==int.MinValue)
				{
					gridViewListQT.AddNewRow();
					System.Data.DataRow drQT = gridViewListQT.GetDataRow(gridViewListQT.FocusedRowHandle);
					drQT[1] = qry[row, 0];
					drQT[2] = qry[row, 1];
					gridViewListQT.UpdateCurrentRow();
				}
			} // for

			// Columns are addressed by position, so this layout depends on the column order
			// returned by WIEGESTR_QT.Select: 0 and 1 are hidden, 2 is the name, 3 the hidden
			// short name, 4 the editable value and 5 the read-only deduction.
			gridViewListQT.Columns[0].OptionsColumn.AllowEdit = false;
			gridViewListQT.Columns[0].Visible = false;

			gridViewListQT.Columns[1].OptionsColumn.AllowEdit = false;
			gridViewListQT.Columns[1].Visible = false;

			gridViewListQT.Columns[2].Caption = "Qualität";
			gridViewListQT.Columns[2].OptionsColumn.AllowEdit = false;
			gridViewListQT.Columns[2].OptionsColumn.AllowFocus = false;

			gridViewListQT.Columns[3].Caption = "Kurzbez."; // the column might be allowed to have a different qt tab id than the article, show as read only
			gridViewListQT.Columns[3].OptionsColumn.AllowEdit = false;
			gridViewListQT.Columns[3].OptionsColumn.AllowFocus = false;
			gridViewListQT.Columns[3].Visible = false;

			gridViewListQT.Columns[4].Caption = "Wert";
			gridViewListQT.Columns[4].OptionsColumn.AllowEdit = true;
			gridViewListQT.Columns[4].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridViewListQT.Columns[4].DisplayFormat.FormatString = "##0.00";

			gridViewListQT.Columns[5].Caption = "Abschlag";
			gridViewListQT.Columns[5].OptionsColumn.AllowEdit = false;
			gridViewListQT.Columns[5].OptionsColumn.AllowFocus = false;
			gridViewListQT.Columns[5].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridViewListQT.Columns[5].DisplayFormat.FormatString = "c4";

			

			gridViewListQT.OptionsBehavior.Editable = true;
			gridViewListQT.OptionsView.ShowGroupPanel = false;

			// The validation handler is attached only after the grid has been filled in code.
			gridViewListQT.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridViewListQT_ValidatingEditor);

			// The grid joins the tab order and focuses its first row only when it has rows.
			if (gridViewListQT.DataRowCount > 0)
			{
				gridDataQT.TabStop = true;
				gridViewListQT.FocusedRowHandle = 0;
			}
			else
				gridDataQT.TabStop = false;

			// load zu/ab
			gridDataZAP.DataSource = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR_ZAP.Select(this.dbInstance, dr["WS_ID"]);
			// and restore the view layout ...
			gridViewListZAP.PopulateColumns();

			// define the RepositoryItemCheckBox
			DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edtBV = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			// The check editor maps unchecked, checked and grayed to short 0, 1 and 2, so column 2
			// holds short values.
			edtBV.ValueUnchecked = (short)0;
			edtBV.ValueChecked = (short)1;
			edtBV.ValueGrayed = (short)2;
			edtBV.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
			edtBV.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;

			// Assign the RepositoryItemCheckBox to the checked list box column's column edit
			gridViewListZAP.Columns[2].ColumnEdit = edtBV;
			gridViewListZAP.Columns[2].OptionsColumn.AllowSize = false;
			{
				// add missing Zu/Ab
				qry.SetParam("ART_ID", dr["ART_ID"]);
				// Reads the surcharges and flat rates mapped to the record's article, ordered by
				// the flat-rate flag, short name, name and ID.
				qry.ExecuteCommand(
					@"SELECT MAP_ART_ZAP.ZAP_ID, MAP_ZAP.ZAP_NAME, MAP_ZAP.ZAP_AB FROM MAP_ART_ZAP INNER JOIN MAP_ZAP ON MAP_ART_ZAP.ZAP_ID = MAP_ZAP.ZAP_ID WHERE ART_ID = :ART_ID ORDER BY MAP_ZAP.ZAP_PAUSCH, MAP_ZAP.ZAP_KURZ, MAP_ZAP.ZAP_NAME, MAP_ZAP.ZAP_ID "
					, PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect);
				// Adds each mapped surcharge missing from column 1, filling ID, name and amount.
				// The compute flag is 0 when the record already has a WS_NR and 1 otherwise, so a
				// record without a number gets new entries checked.
				for (row = 0; row < qry.GetRowCount(); row++)
				{
					idx = gridViewListZAP.LocateByValue(-1, gridViewListZAP.Columns[1], qry[row, 0]);
					if (idx==int.MinValue)
					{
						gridViewListZAP.AddNewRow();
						System.Data.DataRow drZAP = gridViewListZAP.GetDataRow(gridViewListZAP.FocusedRowHandle);
						drZAP[1] = qry[row, 0];
						drZAP[5] = qry[row, 2];
						drZAP[3] = qry[row, 1];
						drZAP[2] = dr["WS_NR"]!=System.DBNull.Value ? (short)0 : (short)1;
						gridViewListZAP.UpdateCurrentRow();
					}
				} // for

			} // add missing

			// Positional layout as for the quality grid: 0 and 1 hidden, 2 the compute check box,
			// 3 the read-only name, 4 the hidden short name, 5 the amount, 6 hidden.
			gridViewListZAP.Columns[0].OptionsColumn.AllowEdit = false;
			gridViewListZAP.Columns[0].Visible = false;

			gridViewListZAP.Columns[1].OptionsColumn.AllowEdit = false;
			gridViewListZAP.Columns[1].Visible = false;

			gridViewListZAP.Columns[2].Caption = "Berechnen";
			gridViewListZAP.Columns[2].OptionsColumn.AllowEdit = true;

			gridViewListZAP.Columns[3].Caption = "Zu./Ab./Pauschale";
			gridViewListZAP.Columns[3].OptionsColumn.AllowEdit = false; // the column might be allowed to have a different name than from the ZAP, show as read only
			gridViewListZAP.Columns[3].OptionsColumn.AllowFocus = false;

			gridViewListZAP.Columns[4].Caption = "Kurzbez.";
			gridViewListZAP.Columns[4].OptionsColumn.AllowEdit = false;
			gridViewListZAP.Columns[4].OptionsColumn.AllowFocus = false;
			gridViewListZAP.Columns[4].Visible = false;

			gridViewListZAP.Columns[5].Caption = "Abschlag/Pauschale";
			// Editing of the amount column is reassigned below from the billed and split flags.
			gridViewListZAP.Columns[5].OptionsColumn.AllowEdit = true;
			gridViewListZAP.Columns[5].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridViewListZAP.Columns[5].DisplayFormat.FormatString = "c4";

			gridViewListZAP.Columns[6].OptionsColumn.AllowEdit = false;
			gridViewListZAP.Columns[6].Visible = false;

			gridViewListZAP.OptionsBehavior.Editable = true;
			gridViewListZAP.OptionsView.ShowGroupPanel = false;

			gridViewListZAP.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridViewListZAP_ValidatingEditor);

			// As with the quality grid, tab stop and first-row focus only when rows exist.
			if (gridViewListZAP.DataRowCount > 0)
			{
				gridDataZAP.TabStop = true;
				gridViewListZAP.FocusedRowHandle = 0;
			}
			else
				gridDataZAP.TabStop = false;

			// load art_nr
			bSplit = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR.IsSplit(this.dbInstance, dr["WS_ID"]);

			// Any billing entry for the record makes it count as billed.
			int cnt = PELVIVEL.Getreideaufkauf.Database.Tables.WIEGESTR.CountAbrechnung(this.dbInstance, dr["WS_ID"]);
			edtAnzRech.EditValue = cnt;
			// ToString on DBNull gives an empty string, so a missing value leaves the box
			// unchecked.
			chkWsAbrechSperr.Checked = dr["WS_ABR_SPERR"].ToString()=="1";
			bAbgerechnet = cnt>0;

			// lager ort
			spinLager.EditValue = dr["WS_LAGER"];
			// When the record has no storage location, the default comes from the scale
			// configuration file.
			if (spinLager.EditValue==null || spinLager.EditValue==System.DBNull.Value)
			{
				PELVIVEL.Getreideaufkauf.Waage.Config waageCfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
				waageCfg.Read();
				spinLager.EditValue = System.Convert.ToDecimal(waageCfg.default_WG_LAGER);
			}

			// silo buch
			lookUpSilo.EditValue = System.DBNull.Value;
			// The charge text stays disabled unless a booking row is found below.
			edtChargePosText.Enabled = false;
			if (dr["WS_ID"] != null && dr["WS_ID"] != System.DBNull.Value)
			{
				qry.SetParam("WS_ID", dr["WS_ID"]); // => read from silo-buchung
				qry.ExecuteCommand(
					@"SELECT MAP_CHARGE.SILO_ID, MAP_CHARGE.CHARGE_ID, MAP_CHARGE.CHARGE_NR, MAP_CHARGE.CHARGE_BEGIN, MAP_CHARGE.CHARGE_ENDE, MAP_CHARGE_POS.CHARGE_POS_TEXT FROM MAP_CHARGE INNER JOIN MAP_CHARGE_POS ON MAP_CHARGE_POS.CHARGE_ID = MAP_CHARGE.CHARGE_ID WHERE HKFT_WS_ID = :WS_ID"
					, PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect, false, false);
				// Only the first booking row sets the editors, but every row is checked. A
				// positive WS_EA together with any row that has an end date marks the charge as
				// fixed.
				for (row = 0; row < qry.GetRowCount(); row++)
				{
					if (row == 0)
					{
						siloOrg = qry[row, 0];
						// The silo list is rebuilt with the booked silo's ID before that silo is
						// selected.
						InitLookUpEditNullable(lookUpSilo, this.dbInstance.GetCachedQueryTable(
							PELVIVEL.Getreideaufkauf.Database.Tables.SILO.LookUpStatementKorn(siloOrg, cfg_WS_CHARGE_OPENONLY == "1"), false));
						lookUpSilo.EditValue = siloOrg;

						chargeOrg = edtChargeId.EditValue = qry[row, 1];
						edtChargeNr.EditValue = qry[row, 2];
						// Shows start and end as dd/MM/yyyy, or "<offen>" when no end date is set.
						lblChargeInfo.Text = string.Format("{0:dd/MM/yyyy} - ", qry[0, 3]);
						lblChargeInfo.Text += qry[row, 4]!=System.DBNull.Value ? string.Format("{0:dd/MM/yyyy}", qry[0, 4]) : "<offen>";
						// The button is shown only when WS_EA is negative; Convert.ToDecimal
						// throws if WS_EA is DBNull here.
						btnChargeQt.Visible = System.Convert.ToDecimal(dr["WS_EA"]) < 0;
						chargePosTextOrg = qry[row, 5];
						edtChargePosText.Enabled = true;
					} // if

					// if there is a charge-pos, which is already closed, it's fixed
					bChargeFix = bChargeFix || (System.Convert.ToDecimal(dr["WS_EA"])>0 && (qry[row, 4]!=System.DBNull.Value));
				} // for
			}
			// Restores the booked charge and position text, or DBNull when no booking was read.
			edtChargeId.EditValue = chargeOrg;
			edtChargePosText.EditValue = chargePosTextOrg;
			
			//
			// set inital states given flags above
			//
			if (bSplit)
			{
				// Priority of the hint: split, then billed, then fixed charge; with none of them
				// the hint is cleared.
				lblNetto.Text = "Teil-" + lblNetto.Text;
				chkWsAbrechSperr.Text = "Teil-" + chkWsAbrechSperr.Text;
				Text = "Teil-" + Text;
				lblHinweis.Text += " Es können keine Daten bearbeitet werden, da die Lieferung geteilt wurde";
			} // if
			else if (bAbgerechnet)
			{
				// For a billed record the hint is underlined with a hand cursor and gets a tooltip
				// listing distinct invoice numbers whose billing is not cancelled and whose number
				// is set.
				lblHinweis.Text +=" Es können nicht alle Daten bearbeitet werden, da bereits abgerechnet wurde";
				lblHinweis.Font = new System.Drawing.Font(lblHinweis.Font, System.Drawing.FontStyle.Underline);
				lblHinweis.Cursor = System.Windows.Forms.Cursors.Hand;
				qry.SetParam("WS_ID", dr["WS_ID"]);
				qry.ExecuteCommand(
					"SELECT DISTINCT RG_NR FROM MAP_ABRECH INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID WHERE WS_ID = :WS_ID AND ABR_STORNO IS NULL AND NOT MAP_RECH.RG_NR IS NULL", 
					PELVIVEL.Tools.SQL.SQLQueryType.SQLSelect, false, false);
				if (qry.GetRowCount()>0)
				{
					// Numbers are joined with commas and no spaces, e.g. "Rechnung(en) zu dieser
					// Lieferung: 1001,1002".
					string text = "Rechnung(en) zu dieser Lieferung: ";
					for (int i=0; i<qry.GetRowCount(); i++)
					{
						if (i>0)
							text +=",";
						text +=qry[i, 0].ToString();
					}
					lblHinweis.SuperTip = PELVIVEL.Base.Forms.frmBase.CreateSuperTip(text, "Klicken Sie auf den Hinweis, um die Rechnungen anzuzeigen", null);
				}
			} // else
			else if (bChargeFix)
				lblHinweis.Text +=" Es können nicht alle Daten bearbeitet werden, da die Charge bereits geschlossen wurde";
			else
				lblHinweis.Text = "";

			// ReadOnly setzen falls bereits abgerechnet wurde oder Charge fix ist
			// stimmt nur bei ea=1 (durch die Pruefung bearge kann es sonst nicht fix sein);
			radioGrpEA.Properties.ReadOnly = bAbgerechnet || bChargeFix || bSplit;
			// Lock matrix: date, type and article lock on billed, fixed or split; the customer
			// locks only when billed; weights, FT and AS lock on billed or split; silo and charge
			// text lock on fixed charge or split; storage locks only on split.
			edtWSDate.Properties.ReadOnly = bAbgerechnet || bChargeFix || bSplit;
			edtSearchArtikel.Properties.ReadOnly = lookUpArtikel.Properties.ReadOnly = (bAbgerechnet || bChargeFix || bSplit);
			edtSearchKunde.Properties.ReadOnly = lookUpKunde.Properties.ReadOnly = (bAbgerechnet);
			edtWaage.Properties.ReadOnly = edtAbfall.Properties.ReadOnly = lookUpArtFT.Properties.ReadOnly = edtFTWert.Properties.ReadOnly = lookUpArtAS.Properties.ReadOnly = edtASWert.Properties.ReadOnly = edtRetour.Properties.ReadOnly = (bAbgerechnet || bSplit);
			edtFTTrFaktor.Properties.ReadOnly = edtGPreis.Properties.ReadOnly = (bAbgerechnet);
			lookUpArtHL.Properties.ReadOnly = edtHLWert.Properties.ReadOnly = (bAbgerechnet || bSplit);
			// Quality values, the amount column and the agroXML button are editable only when the
			// record is neither billed nor split.
			btnAgroXml.Enabled = gridViewListQT.OptionsBehavior.Editable = (!bAbgerechnet && !bSplit);
			gridViewListZAP.Columns[5].OptionsColumn.AllowEdit = (!bAbgerechnet && !bSplit);

			lookUpSilo.Properties.ReadOnly = edtChargePosText.Properties.ReadOnly = bChargeFix || bSplit;
			spinLager.Properties.ReadOnly = bSplit;

			//
			// kunden/artikel suche
			wrpSearchKunde.Init(this.dbInstance, edtSearchKunde, lookUpKunde);
			wrpSearchArtikel.Init(this.dbInstance, edtSearchArtikel, lookUpArtikel);

			// Config "0" hides all silo and charge fields and retitles the group; any other value
			// shows them.
			if (cfg_WS_CHARGE_REQ == "0")
			{
				grpSilobuch.Text = "Lagerstelle";
				lblSilo.Visible = lookUpSilo.Visible = lblCharge.Visible = edtChargeNr.Visible = lblChargeInfo.Visible = lblChargePosText.Visible = edtChargePosText.Visible = false;
			}
			else
			{
				lblSilo.Visible = lookUpSilo.Visible = lblCharge.Visible = edtChargeNr.Visible = lblChargeInfo.Visible = lblChargePosText.Visible = edtChargePosText.Visible = true;
				grpSilobuch.Text = "Lagerstelle/Silobuch";
			}
			// The number becomes editable only with config "1" and none of the three flags set;
			// otherwise its designer setting stays.
			if (cfg_WS_NR_MANUELL == "1" && !bAbgerechnet && !bChargeFix && !bSplit)
			{
				edtWSNr.Properties.ReadOnly = false;
				edtWSNr.TabStop = true;
			}
			
			// stip for disabled zap/qt
			toolTipTitleItemDisabledForArtikel.Text = "Eingabe nicht erlaubt für diesen Artikel";
			// The tooltip is assembled here, just before UpdateART_UI runs.
			toolTipItemDisabledForArtikel.LeftIndent = 6;
			toolTipItemDisabledForArtikel.Text = "Die Eingabe eines Wertes wurde in den Stammdaten des Artikels abgeschaltet";
			superToolTipDisabledForArtikel.Items.Add(toolTipTitleItemDisabledForArtikel);
			superToolTipDisabledForArtikel.Items.Add(toolTipItemDisabledForArtikel);

			UpdateART_UI();

			// agro-xml
			System.Data.DataTable agroXML = PELVIVEL.Getreideaufkauf.Database.Tables.AGRO_XML.Select(this.dbInstance, dr["WS_ID"]);
			// The agroXML file name comes from the third column of the first stored row, if any.
			if (agroXML.Rows.Count>0)
			{
				agroXmlFilename = agroXML.Rows[0][2].ToString();
			}
			// A record without a number starts as modified.
			Modified = dr["WS_NR"] == System.DBNull.Value;
		}
	}
}
