/*
 * Edits one article row in a fixed dialog built on frmBase. The constructor copies the row's
 * columns into the editors, fills four lookups from cached tables, binds two checked lists to all
 * QT_TAB and ZAP rows, and ticks the items already linked to the article in MAP_ART_QT_TAB and
 * MAP_ART_ZAP. FinishEdit checks number, name, number uniqueness and VAT rate before deferring to
 * the base class. Save writes the editors back into the same DataRow, stores it through a
 * DataWriter and rebuilds both link tables. The ItemCheck handlers set Modified only once Loaded
 * is true, and Save leaves the first three quality texts in public fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;

using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Zusammenfassung für frmArtikelEdit.
	/// </summary>
	public class frmArtikelEdit : PELVIVEL.Base.Forms.frmBase
	{
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.LabelControl lblArtNr;
		private DevExpress.XtraEditors.TextEdit edtArtNr;
		private DevExpress.XtraEditors.GroupControl grpArtAllg;
		private DevExpress.XtraEditors.TextEdit edtArtName;
		private DevExpress.XtraEditors.LabelControl lblArtName;
		private DevExpress.XtraEditors.TextEdit edtArtGPreis;
		private DevExpress.XtraEditors.LabelControl lblArtGPreis;
		private DevExpress.XtraEditors.GroupControl grpArtTab;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtFT;
		private DevExpress.XtraEditors.LabelControl lblArtAS;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtAS;
		private DevExpress.XtraEditors.LabelControl lblArtHL;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtHL;
		private DevExpress.XtraEditors.LabelControl lblArtFT;
		private DevExpress.XtraEditors.CheckedListBoxControl lboxArtQT;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckedListBoxControl lboxArtZAP;
		private DevExpress.XtraEditors.LabelControl lblArtKultur;
		private DevExpress.XtraEditors.TextEdit edtArtMenge;
		private DevExpress.XtraEditors.LabelControl lblArtPreisMenge;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtKultur;
		private DevExpress.XtraEditors.TextEdit edtArtKtoErloes;
		private DevExpress.XtraEditors.LabelControl lblArtKtoErloes;
		private DevExpress.XtraEditors.LabelControl lblKg;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit edtArtKtoWare;
		private DevExpress.XtraEditors.LabelControl lblArtKtoWare;
		private DevExpress.XtraEditors.LabelControl lblHinweis;
		private DevExpress.XtraEditors.TextEdit edtHLWert;
		private DevExpress.XtraEditors.LabelControl lblHLWert;
		private DevExpress.XtraEditors.GroupControl grpParam;
		private DevExpress.XtraEditors.CheckEdit chkBesatz;
		private DevExpress.XtraEditors.CheckEdit chkRetour;
		private DevExpress.XtraEditors.CheckEdit chkSilo;
		private DevExpress.XtraEditors.TextEdit edtArtKtoWareEU;
		private DevExpress.XtraEditors.LabelControl lblArtKtoWareEU;
		private DevExpress.XtraEditors.CheckEdit chkAbfall;
		private DevExpress.XtraEditors.LabelControl lblArtNrBuch;
		private DevExpress.XtraEditors.TextEdit edtArtNrBuch;
        private DevExpress.XtraEditors.GroupControl grpArtAbr;
        private DevExpress.XtraEditors.CheckEdit chkArtAbrechSperr;
        private LabelControl labelControl3;
        private TextEdit edtArtUst;

		/// <summary>
		/// Supplies the query objects, the cached lookup tables and the CFG settings used by this
		/// form.
		/// </summary>
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
		/// <summary>
		/// Both source and target: the constructor reads it and Save overwrites its columns in
		/// place, so the caller's row carries the edited values afterwards.
		/// </summary>
		private DataRow dr;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Public results of Save. Each is DBNull until Save runs, and also when fewer qualities
		/// are checked than its position.
		/// </summary>
		public object QualityText1 = DBNull.Value;
		public object QualityText2 = DBNull.Value;
		public object QualityText3 = DBNull.Value;
		public frmArtikelEdit(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, DataRow dr)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
	
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);
            this.dbInstance = dbInstance;
			this.dr = dr;
			// This single query object serves both link-table reads below. ART_ID is bound once
			// and reused by both SELECTs.
			ISQLQuery q = dbInstance.CreateQuery();

			InitLookUpEditNullable(lookUpArtKultur, dbInstance.GetCachedQueryTable(KULTUR.LookUpStatement(DBNull.Value), false));
			InitLookUpEditNullable(lookUpArtFT, dbInstance.GetCachedQueryTable(FT_TAB.LookUpStatement(DBNull.Value), false));
			InitLookUpEditNullable(lookUpArtHL, dbInstance.GetCachedQueryTable(HL_TAB.LookUpStatement(DBNull.Value), false));
			InitLookUpEditNullable(lookUpArtAS, dbInstance.GetCachedQueryTable(AS_TAB.LookUpStatement(DBNull.Value), false));
			// Values go into the editors as stored objects, DBNull included.
			edtArtNr.EditValue = dr[ARTIKEL.Columns.ART_NR.ToString()];
			edtArtName.EditValue = dr[ARTIKEL.Columns.ART_NAME.ToString()];
			edtArtGPreis.EditValue = dr[ARTIKEL.Columns.ART_PREIS.ToString()];
			edtArtMenge.EditValue = dr[ARTIKEL.Columns.ART_ME.ToString()];
			lookUpArtKultur.EditValue = dr[ARTIKEL.Columns.KULTUR_ID.ToString()];
			edtArtKtoErloes.EditValue = dr[ARTIKEL.Columns.ART_KTO_ERLOES.ToString()];
			edtArtKtoWare.EditValue = dr[ARTIKEL.Columns.ART_KTO_WARE.ToString()];
			edtArtKtoWareEU.EditValue = dr[ARTIKEL.Columns.ART_KTO_WARE_EU.ToString()];
			edtArtNrBuch.EditValue = dr[ARTIKEL.Columns.ART_NR_BUCH.ToString()];
			edtHLWert.EditValue = dr[ARTIKEL.Columns.ART_HLG.ToString()];
			lookUpArtFT.EditValue = dr[ARTIKEL.Columns.FT_TAB_ID.ToString()];
			lookUpArtHL.EditValue = dr[ARTIKEL.Columns.HL_TAB_ID.ToString()];
			lookUpArtAS.EditValue = dr[ARTIKEL.Columns.AS_TAB_ID.ToString()];

			// DisplayMember and ValueMember are set to the name and id column names, so
			// GetItemValue returns the id used in the link tables and GetItemText returns the
			// name.
			lboxArtQT.DataSource = QT_TAB.Select(dbInstance);
			lboxArtQT.DisplayMember = ((DataTable) lboxArtQT.DataSource).Columns[QT_TAB.Columns.QT_TAB_NAME.ToString()].ColumnName;
			lboxArtQT.ValueMember = ((DataTable) lboxArtQT.DataSource).Columns[QT_TAB.Columns.QT_TAB_ID.ToString()].ColumnName;			
			lboxArtZAP.DataSource = ZAP.Select(dbInstance);
			lboxArtZAP.DisplayMember = ((DataTable) lboxArtZAP.DataSource).Columns[ZAP.Columns.ZAP_NAME.ToString()].ColumnName;
			lboxArtZAP.ValueMember = ((DataTable) lboxArtZAP.DataSource).Columns[ZAP.Columns.ZAP_ID.ToString()].ColumnName;

			q.SetParam("ART_ID", dr[ARTIKEL.Columns.ART_ID.ToString()]);
			// Matching below uses Equals on boxed values, so an item is ticked only if the list's
			// id and the query's id have the same type and value.
			q.ExecuteCommand("SELECT QT_TAB_ID FROM MAP_ART_QT_TAB WHERE ART_ID = :ART_ID", SQLQueryType.SQLSelect);
			// Each stored QT_TAB_ID checks the matching list item; ids with no item in the list
			// are skipped.
			for (int i = 0; i < q.GetRowCount(); i++)
				for (int j = 0; j < lboxArtQT.ItemCount; j++)
					if (lboxArtQT.GetItemValue(j).Equals(q[i, QT_TAB.Columns.QT_TAB_ID.ToString()]))
					{
						lboxArtQT.SetItemChecked(j, true);
						break;
					}
            // This runs on the same query and parameter and replaces the quality result with the
            // surcharge links.
            q.ExecuteCommand("SELECT ZAP_ID FROM MAP_ART_ZAP WHERE ART_ID = :ART_ID", SQLQueryType.SQLSelect);
			for (int i = 0; i < q.GetRowCount(); i++)
				for (int j = 0; j < lboxArtZAP.ItemCount; j++)
					if (lboxArtZAP.GetItemValue(j).Equals(q[i, ZAP.Columns.ZAP_ID.ToString()]))
					{
						lboxArtZAP.SetItemChecked(j, true);
						break;
					}
			// Flags are stored as 1 or 0 and count as set only when their text is "1"; DBNull
			// reads as unchecked.
			chkBesatz.Checked = dr[ARTIKEL.Columns.ART_BESATZ.ToString()].ToString() == "1";
			chkSilo.Checked = dr[ARTIKEL.Columns.ART_SILOBUCH.ToString()].ToString() == "1";
			chkRetour.Checked = dr[ARTIKEL.Columns.ART_RETOUR.ToString()].ToString() == "1";
			chkAbfall.Checked = dr[ARTIKEL.Columns.ART_ABFALL.ToString()].ToString() == "1";
			chkArtAbrechSperr.Checked = dr[ARTIKEL.Columns.ART_ABR_SPERR.ToString()].ToString() == "1";
            edtArtUst.EditValue = dr[ARTIKEL.Columns.ART_UST.ToString()];

			// The reference quantity can be edited only while cfg.ART_ABRMENGE is null or DBNull.
			CFG cfg = new CFG(this.dbInstance);
			object b = cfg.ART_ABRMENGE;
			edtArtMenge.Enabled = b == null || b == DBNull.Value;

			// Records whose EXTERNALSOURCESYSTEM is not "MAP" come from another system. Number,
			// name, quantity, goods and revenue accounts and VAT rate stay read-only unless
			// cfg.SC_ALLOW_EDIT is "1"; a null setting counts as read-only.
			if (dr[ARTIKEL.Columns.ART_CREATOR.ToString()].ToString() != "MAP")
			{
				// rdonly is read only for rows whose ART_CREATOR text is not MAP. Any value other
				// than the text 1, including null, locks the six editors.
				object rdonly = cfg.SC_ALLOW_EDIT;
				// The chained assignment gives all six editors one flag. Price, booking number, EU
				// goods account, HL weight, lookups, lists and check boxes stay editable in every
				// case.
				edtArtNr.Properties.ReadOnly = 
					edtArtName.Properties.ReadOnly = 
					edtArtMenge.Properties.ReadOnly = 
					edtArtKtoWare.Properties.ReadOnly = 
					edtArtKtoErloes.Properties.ReadOnly = 
                    edtArtUst.Properties.ReadOnly = !(rdonly != null && rdonly.ToString() == "1");
				// The creator value is appended to the designer text "Hinweis:". For rows created
				// by MAP the label is emptied instead.
				lblHinweis.Text += " Es können nicht alle Eigenschaften bearbeitet werden, da der Datensatz in einem anderen System gepflegt wird. (" + dr[ARTIKEL.Columns.ART_CREATOR.ToString()] + ")";
			}
			else
				lblHinweis.Text = "";
			// The constructor checks items; clearing the selection afterwards leaves no item
			// highlighted on open.
			lboxArtQT.SelectedIndex = -1;
			lboxArtZAP.SelectedIndex = -1;
			// A record without ARTIKEL_ID is new and starts as modified, so it can be saved even
			// if nothing is typed.
			this.Modified = dr[ARTIKEL.Columns.ART_ID.ToString()] == DBNull.Value;
		}
		/// <summary>
		/// Returns false and keeps the dialog open on the first failed check; number and name are
		/// both required.
		/// </summary>
		protected override bool FinishEdit()
		{
			// The test is on Text, so a number made only of spaces passes this check.
			if (String.IsNullOrEmpty(edtArtNr.Text))
			{
				System.Windows.Forms.MessageBox.Show(this, "Die Eingabe einer Artikelnummer ist erforderlich", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (String.IsNullOrEmpty(edtArtName.Text))
			{
				System.Windows.Forms.MessageBox.Show(this, "Die Eingabe einer Bezeichnung für den Artikel ist erforderlich", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// The duplicate check runs only when the number differs from the stored one, so saving
			// an existing record under its own number does not find itself.
			if (!edtArtNr.EditValue.Equals(dr[ARTIKEL.Columns.ART_NR.ToString()]))
			{
				// The search result is filtered again. A row counts as a duplicate only if its
				// ART_NR equals the entry exactly and its ART_ID differs from this row's, deleted
				// articles included.
				DataTable t = ARTIKEL.Search(dbInstance, edtArtNr.EditValue.ToString(), true);
				foreach (DataRow r in t.Rows)
					if (edtArtNr.EditValue.Equals(r[ARTIKEL.Columns.ART_NR.ToString()]) && !r[ARTIKEL.Columns.ART_ID.ToString()].Equals(dr[ARTIKEL.Columns.ART_ID.ToString()]))
					{
						// Example: number 4711 held by a deleted article named Weizen gives "Die
						// Artikelnummer 4711 wird bereits für den (gelöschten) Artikel Weizen
						// verwendet." plus a restore hint. For a live article the middle argument
						// is a single space.
						string s = String.Format("Die Artikelnummer {0} wird bereits für den{1}Artikel {2} verwendet.", edtArtNr.EditValue.ToString(), r[ARTIKEL.Columns.ART_DELETED.ToString()].ToString() == "1" ? " (gelöschten) " : " ", r[ARTIKEL.Columns.ART_NAME.ToString()].ToString());
						if (r[ARTIKEL.Columns.ART_DELETED.ToString()].ToString() == "1")
							s += Environment.NewLine + "Wählen Sie die Funktion [Wiederherstellen] aus der Artikelliste um gelöschte Daten wiederherzustellen";
						System.Windows.Forms.MessageBox.Show(this, s, "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
			}
            // An empty VAT field passes; a value is accepted only from 0 to 100 inclusive.
            if (edtArtUst.EditValue != DBNull.Value)
            {
                // Example: 19 and 0 pass, while -1 or 100.5 shows the warning and keeps the dialog
                // open.
                if (Convert.ToDecimal(edtArtUst.EditValue) < 0 || Convert.ToDecimal(edtArtUst.EditValue) > 100)
                {
                    System.Windows.Forms.MessageBox.Show(this, "Geben Sie einen Steuersatz zwischen 0 und 100 % an.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
			// Reached only after all checks of this form have passed. The base class decides the
			// final result.
			return base.FinishEdit();
		}
		protected override bool Save()
		{
			DataWriter dw = ARTIKEL.CreateWriter(dbInstance);
			// All writes share dw's transaction, so the record and its QT and ZAP links are
			// committed together at CommitTransaction.
			dw.BeginTransaction();
			// The caller's row is changed here, before anything is stored, so if a later statement
			// throws, the row keeps the edited values.
			dr[ARTIKEL.Columns.ART_NR.ToString()] = this.edtArtNr.EditValue;
			dr[ARTIKEL.Columns.ART_NAME.ToString()] = this.edtArtName.EditValue;
			dr[ARTIKEL.Columns.ART_PREIS.ToString()] = this.edtArtGPreis.EditValue;
			dr[ARTIKEL.Columns.ART_ME.ToString()] = this.edtArtMenge.EditValue;
			dr[ARTIKEL.Columns.KULTUR_ID.ToString()] = this.lookUpArtKultur.EditValue;
			dr[ARTIKEL.Columns.ART_HLG.ToString()] = this.edtHLWert.EditValue;
			dr[ARTIKEL.Columns.ART_KTO_WARE.ToString()] = this.edtArtKtoWare.EditValue;
			dr[ARTIKEL.Columns.ART_KTO_ERLOES.ToString()] = this.edtArtKtoErloes.EditValue;
			dr[ARTIKEL.Columns.ART_KTO_WARE_EU.ToString()] = this.edtArtKtoWareEU.EditValue;
			dr[ARTIKEL.Columns.ART_NR_BUCH.ToString()] = this.edtArtNrBuch.EditValue;
			dr[ARTIKEL.Columns.FT_TAB_ID.ToString()] = this.lookUpArtFT.EditValue;
			// The table's display text is stored with its id, or DBNull when no table is chosen,
			// so id and text stay in step.
			dr[ARTIKEL.Columns.FT_TAB_NAME.ToString()] = this.lookUpArtFT.EditValue == null || this.lookUpArtFT.EditValue == DBNull.Value ? DBNull.Value : (object) this.lookUpArtFT.Text;
			dr[ARTIKEL.Columns.HL_TAB_ID.ToString()] = this.lookUpArtHL.EditValue;
			dr[ARTIKEL.Columns.HL_TAB_NAME.ToString()] = this.lookUpArtHL.EditValue == null || this.lookUpArtHL.EditValue == DBNull.Value ? DBNull.Value : (object) this.lookUpArtHL.Text;
			dr[ARTIKEL.Columns.AS_TAB_ID.ToString()] = this.lookUpArtAS.EditValue;
			dr[ARTIKEL.Columns.AS_TAB_NAME.ToString()] = this.lookUpArtAS.EditValue == null || this.lookUpArtAS.EditValue == DBNull.Value ? DBNull.Value : (object) this.lookUpArtAS.Text;
			// Flags are written as 1 or 0, the form the constructor reads back with its text test.
			dr[ARTIKEL.Columns.ART_BESATZ.ToString()] = chkBesatz.Checked ? 1 : 0;
			dr[ARTIKEL.Columns.ART_SILOBUCH.ToString()] = chkSilo.Checked ? 1 : 0;
			dr[ARTIKEL.Columns.ART_RETOUR.ToString()] = chkRetour.Checked ? 1 : 0;
			dr[ARTIKEL.Columns.ART_ABFALL.ToString()] = chkAbfall.Checked ? 1 : 0;
			dr[ARTIKEL.Columns.ART_ABR_SPERR.ToString()] = chkArtAbrechSperr.Checked ? 1: 0;
            dr[ARTIKEL.Columns.ART_UST.ToString()] = edtArtUst.EditValue;
			// SaveModified must run before ART_ID is read, because a new record may only get its
			// ARTIKEL_ID here; the link rows below need that id.
			dw.SaveModified(dr);

			ISQLQuery q = dw.Query;
			// Every DELETE and INSERT below reuses this one ART_ID parameter.
			q.SetParam("ART_ID", dr[ARTIKEL.Columns.ART_ID.ToString()]);
			// The quality links are rebuilt in full: all rows for the article are deleted and one
			// row is inserted per checked item, so unchecking an item removes its link.
			q.ExecuteCommand("DELETE FROM MAP_ART_QT_TAB WHERE ART_ID = :ART_ID", SQLQueryType.SQLUpdateData);
			// The fields are reset first, so texts from an earlier Save on this form do not
			// survive when fewer qualities are now checked.
			QualityText1 = DBNull.Value;
			QualityText2 = DBNull.Value;
			QualityText3 = DBNull.Value;
			// QualityText1 to QualityText3 take the texts of the first three checked qualities in
			// CheckedIndices order; further ones are stored in the table only. With none checked
			// all three stay DBNull.
			for (int i = 0; i < lboxArtQT.CheckedIndices.Count; i++)
			{
				// QT_TAB_ID is rebound on each pass. Example: if CheckedIndices holds 1, 3, 4 and
				// 6, four rows are inserted and the three texts come from the items at 1, 3 and 4.
				q.SetParam("QT_TAB_ID", lboxArtQT.GetItemValue(lboxArtQT.CheckedIndices[i]));
				q.ExecuteCommand("INSERT INTO MAP_ART_QT_TAB (ART_ID, QT_TAB_ID) VALUES (:ART_ID, :QT_TAB_ID)", SQLQueryType.SQLUpdateData);
				if (i == 0)
					QualityText1 = lboxArtQT.GetItemText(lboxArtQT.CheckedIndices[i]);
				if (i == 1)
					QualityText2 = lboxArtQT.GetItemText(lboxArtQT.CheckedIndices[i]);
				if (i == 2)
					QualityText3 = lboxArtQT.GetItemText(lboxArtQT.CheckedIndices[i]);
			}
			// Surcharge links are rebuilt the same way, delete all then insert each checked item,
			// with no text outputs.
			q.ExecuteCommand("DELETE FROM MAP_ART_ZAP WHERE ART_ID = :ART_ID", SQLQueryType.SQLUpdateData);
			for (int i = 0; i < lboxArtZAP.CheckedIndices.Count; i++)
			{
				q.SetParam("ZAP_ID", lboxArtZAP.GetItemValue(lboxArtZAP.CheckedIndices[i]));
				q.ExecuteCommand("INSERT INTO MAP_ART_ZAP (ART_ID, ZAP_ID) VALUES (:ART_ID, :ZAP_ID)", SQLQueryType.SQLUpdateData);
			}
			// Reached only if every statement above succeeded. If one throws, CommitTransaction is
			// skipped and no value is returned.
			dw.CommitTransaction();
			return true;
		}
		/// <summary>
		/// Disposes the designer's component container before the base disposal. With disposing
		/// false, only the base runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// OK and Cancel only forward to the base class's OnOk and OnCancel. Only btnCancel carries
		/// a DialogResult from the designer.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			OnOk();
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel();
		}
		/// <summary>
		/// Designer layout. It sets input limits: number and booking number 20 characters, name 50,
		/// accounts 10. It also sets masks: price c4 with edit format 0.00, quantity d, HL weight
		/// n2, VAT P1. Finally it wires the list handlers defined below.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArtikelEdit));
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.lblArtNr = new DevExpress.XtraEditors.LabelControl();
			this.edtArtNr = new DevExpress.XtraEditors.TextEdit();
			this.grpArtAllg = new DevExpress.XtraEditors.GroupControl();
			this.edtArtNrBuch = new DevExpress.XtraEditors.TextEdit();
			this.lblArtNrBuch = new DevExpress.XtraEditors.LabelControl();
			this.edtArtKtoWareEU = new DevExpress.XtraEditors.TextEdit();
			this.lblArtKtoWareEU = new DevExpress.XtraEditors.LabelControl();
			this.edtHLWert = new DevExpress.XtraEditors.TextEdit();
			this.lblHLWert = new DevExpress.XtraEditors.LabelControl();
			this.edtArtKtoWare = new DevExpress.XtraEditors.TextEdit();
			this.lblArtKtoWare = new DevExpress.XtraEditors.LabelControl();
			this.edtArtKtoErloes = new DevExpress.XtraEditors.TextEdit();
			this.lblArtKtoErloes = new DevExpress.XtraEditors.LabelControl();
			this.lblKg = new DevExpress.XtraEditors.LabelControl();
			this.lblArtKultur = new DevExpress.XtraEditors.LabelControl();
			this.edtArtMenge = new DevExpress.XtraEditors.TextEdit();
			this.lblArtPreisMenge = new DevExpress.XtraEditors.LabelControl();
			this.lookUpArtKultur = new DevExpress.XtraEditors.LookUpEdit();
			this.edtArtGPreis = new DevExpress.XtraEditors.TextEdit();
			this.lblArtGPreis = new DevExpress.XtraEditors.LabelControl();
			this.edtArtName = new DevExpress.XtraEditors.TextEdit();
			this.lblArtName = new DevExpress.XtraEditors.LabelControl();
			this.grpArtTab = new DevExpress.XtraEditors.GroupControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.lboxArtZAP = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.lboxArtQT = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpArtFT = new DevExpress.XtraEditors.LookUpEdit();
			this.lblArtAS = new DevExpress.XtraEditors.LabelControl();
			this.lblArtFT = new DevExpress.XtraEditors.LabelControl();
			this.lookUpArtAS = new DevExpress.XtraEditors.LookUpEdit();
			this.lblArtHL = new DevExpress.XtraEditors.LabelControl();
			this.lookUpArtHL = new DevExpress.XtraEditors.LookUpEdit();
			this.lblHinweis = new DevExpress.XtraEditors.LabelControl();
			this.grpParam = new DevExpress.XtraEditors.GroupControl();
			this.chkAbfall = new DevExpress.XtraEditors.CheckEdit();
			this.chkSilo = new DevExpress.XtraEditors.CheckEdit();
			this.chkRetour = new DevExpress.XtraEditors.CheckEdit();
			this.chkBesatz = new DevExpress.XtraEditors.CheckEdit();
            this.grpArtAbr = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.edtArtUst = new DevExpress.XtraEditors.TextEdit();
            this.chkArtAbrechSperr = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpArtAllg)).BeginInit();
			this.grpArtAllg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.edtArtNrBuch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtKtoWareEU.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtHLWert.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtKtoWare.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtKtoErloes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtMenge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtKultur.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtGPreis.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpArtTab)).BeginInit();
			this.grpArtTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.lboxArtZAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.lboxArtQT)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtFT.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtAS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtHL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpParam)).BeginInit();
			this.grpParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.chkAbfall.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.chkSilo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.chkRetour.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.chkBesatz.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpArtAbr)).BeginInit();
            this.grpArtAbr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.edtArtUst.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.chkArtAbrechSperr.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(357, 465);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.Location = new System.Drawing.Point(221, 465);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblArtNr
			// 
			this.lblArtNr.Location = new System.Drawing.Point(5, 32);
			this.lblArtNr.Name = "lblArtNr";
			this.lblArtNr.Size = new System.Drawing.Size(53, 16);
			this.lblArtNr.TabIndex = 0;
			this.lblArtNr.Text = "Artikelnr:";
			// 
			// edtArtNr
			// 
			this.edtArtNr.EnterMoveNextControl = true;
			this.edtArtNr.Location = new System.Drawing.Point(83, 29);
			this.edtArtNr.Name = "edtArtNr";
			this.edtArtNr.Properties.MaxLength = 20;
			this.edtArtNr.Size = new System.Drawing.Size(58, 22);
			this.edtArtNr.TabIndex = 1;
			// 
			// grpArtAllg
			// 
			this.grpArtAllg.Controls.Add(this.edtArtNrBuch);
			this.grpArtAllg.Controls.Add(this.lblArtNrBuch);
			this.grpArtAllg.Controls.Add(this.edtArtKtoWareEU);
			this.grpArtAllg.Controls.Add(this.lblArtKtoWareEU);
			this.grpArtAllg.Controls.Add(this.edtHLWert);
			this.grpArtAllg.Controls.Add(this.lblHLWert);
			this.grpArtAllg.Controls.Add(this.edtArtKtoWare);
			this.grpArtAllg.Controls.Add(this.lblArtKtoWare);
			this.grpArtAllg.Controls.Add(this.edtArtKtoErloes);
			this.grpArtAllg.Controls.Add(this.lblArtKtoErloes);
			this.grpArtAllg.Controls.Add(this.lblKg);
			this.grpArtAllg.Controls.Add(this.lblArtKultur);
			this.grpArtAllg.Controls.Add(this.edtArtMenge);
			this.grpArtAllg.Controls.Add(this.lblArtPreisMenge);
			this.grpArtAllg.Controls.Add(this.lookUpArtKultur);
			this.grpArtAllg.Controls.Add(this.edtArtGPreis);
			this.grpArtAllg.Controls.Add(this.lblArtGPreis);
			this.grpArtAllg.Controls.Add(this.edtArtName);
			this.grpArtAllg.Controls.Add(this.lblArtName);
			this.grpArtAllg.Controls.Add(this.lblArtNr);
			this.grpArtAllg.Controls.Add(this.edtArtNr);
			this.grpArtAllg.Location = new System.Drawing.Point(12, 12);
			this.grpArtAllg.Name = "grpArtAllg";
			this.grpArtAllg.Size = new System.Drawing.Size(655, 123);
			this.grpArtAllg.TabIndex = 0;
			this.grpArtAllg.Text = "Artikeldaten";
			// 
			// edtArtNrBuch
			// 
			this.edtArtNrBuch.EnterMoveNextControl = true;
			this.edtArtNrBuch.Location = new System.Drawing.Point(415, 59);
			this.edtArtNrBuch.Name = "edtArtNrBuch";
			this.edtArtNrBuch.Properties.MaxLength = 20;
			this.edtArtNrBuch.Size = new System.Drawing.Size(53, 22);
			this.edtArtNrBuch.TabIndex = 12;
			this.edtArtNrBuch.ToolTip = "Hier können Sie eine abweichende Artikelnummer angeben die für Lagerbuchungen ver" +
				"wendet werden soll.";
			// 
			// lblArtNrBuch
			// 
			this.lblArtNrBuch.Location = new System.Drawing.Point(239, 62);
			this.lblArtNrBuch.Name = "lblArtNrBuch";
			this.lblArtNrBuch.Size = new System.Drawing.Size(161, 16);
			this.lblArtNrBuch.TabIndex = 11;
			this.lblArtNrBuch.Text = "abw. Artikelnr. für Buchung:";
			// 
			// edtArtKtoWareEU
			// 
			this.edtArtKtoWareEU.EnterMoveNextControl = true;
			this.edtArtKtoWareEU.Location = new System.Drawing.Point(582, 59);
			this.edtArtKtoWareEU.Name = "edtArtKtoWareEU";
			this.edtArtKtoWareEU.Properties.MaxLength = 10;
			this.edtArtKtoWareEU.Size = new System.Drawing.Size(60, 22);
			this.edtArtKtoWareEU.TabIndex = 14;
			// 
			// lblArtKtoWareEU
			// 
			this.lblArtKtoWareEU.Location = new System.Drawing.Point(475, 62);
			this.lblArtKtoWareEU.Name = "lblArtKtoWareEU";
			this.lblArtKtoWareEU.Size = new System.Drawing.Size(103, 16);
			this.lblArtKtoWareEU.TabIndex = 13;
			this.lblArtKtoWareEU.Text = "Warenkonto (EU):";
			// 
			// edtHLWert
			// 
			this.edtHLWert.EnterMoveNextControl = true;
			this.edtHLWert.Location = new System.Drawing.Point(415, 90);
			this.edtHLWert.Name = "edtHLWert";
			this.edtHLWert.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.edtHLWert.Properties.Mask.EditMask = "n2";
			this.edtHLWert.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtHLWert.Size = new System.Drawing.Size(53, 22);
			toolTipTitleItem1.Text = "Angabe Hektolitergewicht";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.edtHLWert.SuperTip = superToolTip1;
			this.edtHLWert.TabIndex = 18;
			// 
			// lblHLWert
			// 
			this.lblHLWert.Location = new System.Drawing.Point(239, 93);
			this.lblHLWert.Name = "lblHLWert";
			this.lblHLWert.Size = new System.Drawing.Size(174, 16);
			this.lblHLWert.TabIndex = 17;
			this.lblHLWert.Text = "durchschnittliches HL-Gewicht:";
			// 
			// edtArtKtoWare
			// 
			this.edtArtKtoWare.EnterMoveNextControl = true;
			this.edtArtKtoWare.Location = new System.Drawing.Point(582, 29);
			this.edtArtKtoWare.Name = "edtArtKtoWare";
			this.edtArtKtoWare.Properties.MaxLength = 10;
			this.edtArtKtoWare.Size = new System.Drawing.Size(60, 22);
			this.edtArtKtoWare.TabIndex = 5;
			// 
			// lblArtKtoWare
			// 
			this.lblArtKtoWare.Location = new System.Drawing.Point(475, 32);
			this.lblArtKtoWare.Name = "lblArtKtoWare";
			this.lblArtKtoWare.Size = new System.Drawing.Size(74, 16);
			this.lblArtKtoWare.TabIndex = 4;
			this.lblArtKtoWare.Text = "Warenkonto:";
			// 
			// edtArtKtoErloes
			// 
			this.edtArtKtoErloes.EnterMoveNextControl = true;
			this.edtArtKtoErloes.Location = new System.Drawing.Point(582, 90);
			this.edtArtKtoErloes.Name = "edtArtKtoErloes";
			this.edtArtKtoErloes.Properties.MaxLength = 10;
			this.edtArtKtoErloes.Size = new System.Drawing.Size(60, 22);
			this.edtArtKtoErloes.TabIndex = 20;
			// 
			// lblArtKtoErloes
			// 
			this.lblArtKtoErloes.Location = new System.Drawing.Point(475, 93);
			this.lblArtKtoErloes.Name = "lblArtKtoErloes";
			this.lblArtKtoErloes.Size = new System.Drawing.Size(64, 16);
			this.lblArtKtoErloes.TabIndex = 19;
			this.lblArtKtoErloes.Text = "Erlöskonto:";
			// 
			// lblKg
			// 
			this.lblKg.Location = new System.Drawing.Point(212, 62);
			this.lblKg.Name = "lblKg";
			this.lblKg.Size = new System.Drawing.Size(13, 16);
			this.lblKg.TabIndex = 10;
			this.lblKg.Text = "kg";
			// 
			// lblArtKultur
			// 
			this.lblArtKultur.Location = new System.Drawing.Point(5, 93);
			this.lblArtKultur.Name = "lblArtKultur";
			this.lblArtKultur.Size = new System.Drawing.Size(54, 16);
			this.lblArtKultur.TabIndex = 15;
			this.lblArtKultur.Text = "Kulturart:";
			// 
			// edtArtMenge
			// 
			this.edtArtMenge.EnterMoveNextControl = true;
			this.edtArtMenge.Location = new System.Drawing.Point(162, 59);
			this.edtArtMenge.Name = "edtArtMenge";
			this.edtArtMenge.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.edtArtMenge.Properties.DisplayFormat.FormatString = "d";
			this.edtArtMenge.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtArtMenge.Properties.EditFormat.FormatString = "d";
			this.edtArtMenge.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtArtMenge.Properties.Mask.EditMask = "d";
			this.edtArtMenge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtArtMenge.Size = new System.Drawing.Size(44, 22);
			this.edtArtMenge.TabIndex = 9;
			// 
			// lblArtPreisMenge
			// 
			this.lblArtPreisMenge.Location = new System.Drawing.Point(147, 62);
			this.lblArtPreisMenge.Name = "lblArtPreisMenge";
			this.lblArtPreisMenge.Size = new System.Drawing.Size(11, 16);
			this.lblArtPreisMenge.TabIndex = 8;
			this.lblArtPreisMenge.Text = "je";
			// 
			// lookUpArtKultur
			// 
			this.lookUpArtKultur.EnterMoveNextControl = true;
			this.lookUpArtKultur.Location = new System.Drawing.Point(83, 90);
			this.lookUpArtKultur.Name = "lookUpArtKultur";
			this.lookUpArtKultur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpArtKultur.Size = new System.Drawing.Size(140, 22);
			this.lookUpArtKultur.TabIndex = 16;
			// 
			// edtArtGPreis
			// 
			this.edtArtGPreis.EnterMoveNextControl = true;
			this.edtArtGPreis.Location = new System.Drawing.Point(83, 59);
			this.edtArtGPreis.Name = "edtArtGPreis";
			this.edtArtGPreis.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.edtArtGPreis.Properties.DisplayFormat.FormatString = "c";
			this.edtArtGPreis.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtArtGPreis.Properties.EditFormat.FormatString = "0.00";
			this.edtArtGPreis.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtArtGPreis.Properties.Mask.EditMask = "c4";
			this.edtArtGPreis.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtArtGPreis.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edtArtGPreis.Size = new System.Drawing.Size(58, 22);
			this.edtArtGPreis.TabIndex = 7;
			// 
			// lblArtGPreis
			// 
			this.lblArtGPreis.Location = new System.Drawing.Point(5, 62);
			this.lblArtGPreis.Name = "lblArtGPreis";
			this.lblArtGPreis.Size = new System.Drawing.Size(67, 16);
			this.lblArtGPreis.TabIndex = 6;
			this.lblArtGPreis.Text = "Grundpreis:";
			// 
			// edtArtName
			// 
			this.edtArtName.EnterMoveNextControl = true;
			this.edtArtName.Location = new System.Drawing.Point(239, 29);
			this.edtArtName.Name = "edtArtName";
			this.edtArtName.Properties.MaxLength = 50;
			this.edtArtName.Size = new System.Drawing.Size(229, 22);
			this.edtArtName.TabIndex = 3;
			// 
			// lblArtName
			// 
			this.lblArtName.Location = new System.Drawing.Point(156, 32);
			this.lblArtName.Name = "lblArtName";
			this.lblArtName.Size = new System.Drawing.Size(80, 16);
			this.lblArtName.TabIndex = 2;
			this.lblArtName.Text = "Bezeichnung :";
			// 
			// grpArtTab
			// 
			this.grpArtTab.Controls.Add(this.labelControl2);
			this.grpArtTab.Controls.Add(this.lboxArtZAP);
			this.grpArtTab.Controls.Add(this.lboxArtQT);
			this.grpArtTab.Controls.Add(this.labelControl1);
			this.grpArtTab.Controls.Add(this.lookUpArtFT);
			this.grpArtTab.Controls.Add(this.lblArtAS);
			this.grpArtTab.Controls.Add(this.lblArtFT);
			this.grpArtTab.Controls.Add(this.lookUpArtAS);
			this.grpArtTab.Controls.Add(this.lblArtHL);
			this.grpArtTab.Controls.Add(this.lookUpArtHL);
			this.grpArtTab.Location = new System.Drawing.Point(12, 141);
			this.grpArtTab.Name = "grpArtTab";
			this.grpArtTab.Size = new System.Drawing.Size(654, 174);
			this.grpArtTab.TabIndex = 1;
			this.grpArtTab.Text = "Qualitätsmerkmale, Zuschläge, Abschläge Pauschalen";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(428, 32);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(188, 16);
			this.labelControl2.TabIndex = 10;
			this.labelControl2.Text = "Zu- und Abschläge / Pauschalen:";
			// 
			// lboxArtZAP
			// 
			this.lboxArtZAP.CheckOnClick = true;
			this.lboxArtZAP.HotTrackItems = true;
			this.lboxArtZAP.Location = new System.Drawing.Point(428, 51);
			this.lboxArtZAP.Name = "lboxArtZAP";
			this.lboxArtZAP.Size = new System.Drawing.Size(207, 111);
			this.lboxArtZAP.TabIndex = 9;
			this.lboxArtZAP.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lboxArtZAP_ItemCheck);
			this.lboxArtZAP.MouseLeave += new System.EventHandler(this.lboxArtZAP_MouseLeave);
			// 
			// lboxArtQT
			// 
			this.lboxArtQT.CheckOnClick = true;
			this.lboxArtQT.HotTrackItems = true;
			this.lboxArtQT.Location = new System.Drawing.Point(202, 51);
			this.lboxArtQT.Name = "lboxArtQT";
			this.lboxArtQT.Size = new System.Drawing.Size(211, 111);
			this.lboxArtQT.TabIndex = 8;
			this.lboxArtQT.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lboxArtQT_ItemCheck);
			this.lboxArtQT.MouseLeave += new System.EventHandler(this.lboxArtQT_MouseLeave);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(202, 32);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(110, 16);
			this.labelControl1.TabIndex = 7;
			this.labelControl1.Text = "weitere Qualitäten:";
			// 
			// lookUpArtFT
			// 
			this.lookUpArtFT.EnterMoveNextControl = true;
			this.lookUpArtFT.Location = new System.Drawing.Point(5, 51);
			this.lookUpArtFT.Name = "lookUpArtFT";
			this.lookUpArtFT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpArtFT.Size = new System.Drawing.Size(181, 22);
			this.lookUpArtFT.TabIndex = 1;
			// 
			// lblArtAS
			// 
			this.lblArtAS.Location = new System.Drawing.Point(5, 123);
			this.lblArtAS.Name = "lblArtAS";
			this.lblArtAS.Size = new System.Drawing.Size(106, 16);
			this.lblArtAS.TabIndex = 4;
			this.lblArtAS.Text = "Aspirationstabelle:";
			// 
			// lblArtFT
			// 
			this.lblArtFT.Location = new System.Drawing.Point(5, 32);
			this.lblArtFT.Name = "lblArtFT";
			this.lblArtFT.Size = new System.Drawing.Size(117, 16);
			this.lblArtFT.TabIndex = 0;
			this.lblArtFT.Text = "Feuchtigkeitstabelle:";
			// 
			// lookUpArtAS
			// 
			this.lookUpArtAS.EnterMoveNextControl = true;
			this.lookUpArtAS.Location = new System.Drawing.Point(5, 142);
			this.lookUpArtAS.Name = "lookUpArtAS";
			this.lookUpArtAS.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpArtAS.Size = new System.Drawing.Size(181, 22);
			this.lookUpArtAS.TabIndex = 5;
			// 
			// lblArtHL
			// 
			this.lblArtHL.Location = new System.Drawing.Point(5, 77);
			this.lblArtHL.Name = "lblArtHL";
			this.lblArtHL.Size = new System.Drawing.Size(74, 16);
			this.lblArtHL.TabIndex = 2;
			this.lblArtHL.Text = "HLG-Tabelle:";
			// 
			// lookUpArtHL
			// 
			this.lookUpArtHL.EnterMoveNextControl = true;
			this.lookUpArtHL.Location = new System.Drawing.Point(5, 96);
			this.lookUpArtHL.Name = "lookUpArtHL";
			this.lookUpArtHL.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpArtHL.Size = new System.Drawing.Size(181, 22);
			this.lookUpArtHL.TabIndex = 3;
			// 
			// lblHinweis
			// 
			this.lblHinweis.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblHinweis.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lblHinweis.Appearance.Options.UseForeColor = true;
			this.lblHinweis.Location = new System.Drawing.Point(2, 490);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(49, 16);
			this.lblHinweis.TabIndex = 6;
			this.lblHinweis.Text = "Hinweis:";
			// 
			// grpParam
			// 
			this.grpParam.Controls.Add(this.chkAbfall);
			this.grpParam.Controls.Add(this.chkSilo);
			this.grpParam.Controls.Add(this.chkRetour);
			this.grpParam.Controls.Add(this.chkBesatz);
			this.grpParam.Location = new System.Drawing.Point(12, 321);
			this.grpParam.Name = "grpParam";
			this.grpParam.Size = new System.Drawing.Size(654, 58);
			this.grpParam.TabIndex = 2;
			this.grpParam.Text = "weitere Parameter zur Erfassung von Lieferungen";
			// 
			// chkAbfall
			// 
			this.chkAbfall.Location = new System.Drawing.Point(5, 30);
			this.chkAbfall.Name = "chkAbfall";
			this.chkAbfall.Properties.Caption = "Eingabe Abfall";
			this.chkAbfall.Size = new System.Drawing.Size(136, 21);
			this.chkAbfall.TabIndex = 0;
			// 
			// chkSilo
			// 
			this.chkSilo.Location = new System.Drawing.Point(466, 30);
			this.chkSilo.Name = "chkSilo";
			this.chkSilo.Properties.Caption = "Eingabe Silozelle";
			this.chkSilo.Size = new System.Drawing.Size(134, 21);
			this.chkSilo.TabIndex = 3;
			// 
			// chkRetour
			// 
			this.chkRetour.Location = new System.Drawing.Point(285, 30);
			this.chkRetour.Name = "chkRetour";
			this.chkRetour.Properties.Caption = "Eingabe trocken Retour";
			this.chkRetour.Size = new System.Drawing.Size(161, 21);
			this.chkRetour.TabIndex = 2;
			// 
			// chkBesatz
			// 
			this.chkBesatz.Location = new System.Drawing.Point(147, 30);
			this.chkBesatz.Name = "chkBesatz";
			this.chkBesatz.Properties.Caption = "Eingabe Besatz";
			this.chkBesatz.Size = new System.Drawing.Size(118, 21);
			this.chkBesatz.TabIndex = 1;
			// 
			// grpArtAbr
			// 
            this.grpArtAbr.Controls.Add(this.labelControl3);
            this.grpArtAbr.Controls.Add(this.edtArtUst);
			this.grpArtAbr.Controls.Add(this.chkArtAbrechSperr);
            this.grpArtAbr.Location = new System.Drawing.Point(12, 385);
			this.grpArtAbr.Name = "grpArtAbr";
            this.grpArtAbr.Size = new System.Drawing.Size(655, 62);
			this.grpArtAbr.TabIndex = 3;
			this.grpArtAbr.Text = "Abrechnung";
			this.grpArtAbr.Paint += new System.Windows.Forms.PaintEventHandler(this.grpArtAbr_Paint);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(512, 34);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(57, 16);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "Ust.-Satz:";
            // 
            // edtArtUst
            // 
            this.edtArtUst.EnterMoveNextControl = true;
            this.edtArtUst.Location = new System.Drawing.Point(582, 31);
            this.edtArtUst.Name = "edtArtUst";
            this.edtArtUst.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.edtArtUst.Properties.Mask.EditMask = "P1";
            this.edtArtUst.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtArtUst.Size = new System.Drawing.Size(58, 22);
            this.edtArtUst.TabIndex = 8;
            // 
			// chkArtAbrechSperr
			// 
			this.chkArtAbrechSperr.Location = new System.Drawing.Point(7, 32);
			this.chkArtAbrechSperr.Name = "chkArtAbrechSperr";
			this.chkArtAbrechSperr.Properties.Caption = "Artikel für die Erstellung von Abrechungen sperren";
			this.chkArtAbrechSperr.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkArtAbrechSperr.Size = new System.Drawing.Size(380, 21);
			this.chkArtAbrechSperr.TabIndex = 0;
			// 
			// frmArtikelEdit
			// 
			this.ClientSize = new System.Drawing.Size(678, 505);
			this.Controls.Add(this.grpArtAbr);
			this.Controls.Add(this.grpParam);
			this.Controls.Add(this.lblHinweis);
			this.Controls.Add(this.grpArtTab);
			this.Controls.Add(this.grpArtAllg);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "frmArtikelEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Artikel";
			((System.ComponentModel.ISupportInitialize) (this.edtArtNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpArtAllg)).EndInit();
			this.grpArtAllg.ResumeLayout(false);
			this.grpArtAllg.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.edtArtNrBuch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtKtoWareEU.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtHLWert.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtKtoWare.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtKtoErloes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtMenge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtKultur.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtGPreis.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.edtArtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpArtTab)).EndInit();
			this.grpArtTab.ResumeLayout(false);
			this.grpArtTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.lboxArtZAP)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.lboxArtQT)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtFT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtAS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.lookUpArtHL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpParam)).EndInit();
			this.grpParam.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.chkAbfall.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.chkSilo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.chkRetour.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.chkBesatz.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpArtAbr)).EndInit();
            this.grpArtAbr.ResumeLayout(false);
            this.grpArtAbr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.edtArtUst.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.chkArtAbrechSperr.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void lboxArtQT_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			// Checks made while loading, before Loaded is set, must not mark the form modified.
			if (Loaded)
				this.Modified = true;
		}
		/// <summary>
		/// The surcharge list follows the same rule as the quality list: a check change marks the
		/// form modified only after loading.
		/// </summary>
		private void lboxArtZAP_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			if (Loaded)
				this.Modified = true;
		}
		/// <summary>
		/// Hot tracking moves the selection under the mouse; clearing it on leave keeps no item
		/// looking selected.
		/// </summary>
		private void lboxArtQT_MouseLeave(object sender, EventArgs e)
		{
			lboxArtQT.SelectedIndex = -1;
		}

		/// <summary>
		/// As with the quality list, the hot-tracked selection is cleared when the mouse leaves.
		/// </summary>
		private void lboxArtZAP_MouseLeave(object sender, EventArgs e)
		{
			lboxArtZAP.SelectedIndex = -1;
		}

        private void grpArtAbr_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }


	}
}
