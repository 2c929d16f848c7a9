/*
 * Shows invoices in a master-detail grid and lets the user create, edit, delete or cancel, print
 * and post them. Master rows come from RECH.Search. Detail rows are loaded from
 * ABRECH.SelectRechnungPos only when a master row is expanded, and the grid gets them through the
 * MasterRow* handlers wired in the constructor. Columns are configured by position, so their
 * indexes depend on the column order of those query results. The grouping by customer and article
 * comes from two checkboxes, and their left-to-right order in tableLayoutPanelGroup decides which
 * grouping is outer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public class frmAbrech : frmBaseXGrid
	{
    /// <summary>
    /// OnActivated runs on every activation; this flag limits the sync of the grouping checkboxes
    /// to the first one.
    /// </summary>
    private bool firstTimeActivated = true;
    private string bntDeleteText;
    private Instance dbInstance;
    /// <summary>
    /// Detail DataViews keyed by the master row's first column, so a row that is expanded again
    /// reuses its loaded positions instead of querying again.
    /// </summary>
    private Hashtable htDetailDataViews = new Hashtable();
    /// <summary>
    /// Template view for the single detail level; every expanded master row gets a clone of it,
    /// configured in gridViewList_MasterRowExpanded.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.GridView childGridViewList;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.SimpleButton btnFnBuchen;
    private DevExpress.XtraEditors.SimpleButton btnFnStreifen;
    private DevExpress.XtraEditors.LabelControl lblGroup;
    private DevExpress.XtraEditors.CheckEdit chkSearchAll;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGroup;
    private DevExpress.XtraEditors.CheckEdit chkGroupArtikel;
    private DevExpress.XtraEditors.CheckEdit chkGroupKunde;
    private DevExpress.XtraEditors.SimpleButton btnGroupToggleKdArt;
    private DevExpress.XtraEditors.SimpleButton btnExpandAll;
    private DevExpress.XtraEditors.SimpleButton btnCollapseAll;
    
		/// <summary>
		/// Builds one detail level named "Level1" in code after InitializeComponent, then hooks the
		/// master-row events that supply its relation count, view, child data and caption.
		/// </summary>
		public frmAbrech(Instance dbInstance)
		{
			this.dbInstance = dbInstance;

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      childGridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
      childGridViewList.GridControl = this.gridData;
      DevExpress.XtraGrid.GridLevelNode levelNode = new DevExpress.XtraGrid.GridLevelNode();
      levelNode.LevelTemplate = childGridViewList;
      levelNode.RelationName = "Level1";
      this.gridData.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {levelNode});
      this.gridData.ViewCollection.Add(childGridViewList);
      // These handlers take the place of DataSet relations: the grid asks for the relation count,
      // default view and child list of each master row through them.
      this.gridViewList.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.gridViewList_MasterRowGetRelationCount);
      this.gridViewList.MasterRowGetLevelDefaultView += new DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler(this.gridViewList_MasterRowGetLevelDefaultView);
      this.gridViewList.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.gridViewList_MasterRowGetChildList);
      this.gridViewList.MasterRowEmpty += new DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventHandler(this.gridViewList_MasterRowEmpty);
      this.gridViewList.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gridViewList_MasterRowExpanded);
      this.gridViewList.MasterRowGetRelationDisplayCaption += new MasterRowGetRelationNameEventHandler(this.gridViewList_MasterRowGetRelationDisplayCaption);
      childGridViewList.DoubleClick += new EventHandler(childGridViewList_DoubleClick);
		}

    #region AbrSperrKzFormatter
    /// <summary>
    /// Formats a flag value for display: only a value whose ToString() is "1" becomes "gesperrt";
    /// null, DBNull and every other value become an empty string, so 1 shows "gesperrt" and 0 shows
    /// nothing.
    /// </summary>
    public class AbrSperrKzFormatter: IFormatProvider, ICustomFormatter
    {
      #region IFormatProvider member
      /// <summary>
      /// Returns itself for any requested type, so the same object works as provider and formatter.
      /// </summary>
      public object GetFormat(System.Type type)
      {
        return this;
      }
      #endregion
      #region ICustomFormatter member
      public string Format(string format, Object arg, IFormatProvider formatProvider)
      {
        if (arg == null || arg == DBNull.Value)
        {
          return "";
        }

        if (arg.ToString() == "1")
        {
          return "gesperrt";
        }
        else
        {
          return "";
        }
      }
      #endregion
    }
    #endregion

    /// <summary>
    /// Re-queries through Search before the base refresh, so the refresh works on current data.
    /// </summary>
    protected override void RefreshData()
    {
      Search();
      base.RefreshData();
    }
    /// <summary>
    /// The data source is bound first because gridViewList.Columns is only populated after binding;
    /// indexes 0 to 17 follow the column order of the RECH.Search result.
    /// </summary>
    protected override void OnLoad(EventArgs e)
		{
      // Texst des UI-Elements Lösch-Button merken
      bntDeleteText = btnDel.Text;


      gridData.DataSource = RECH.Search(dbInstance, chkSearchAll.Checked, this.SearchPattern);

      this.gridViewList.Columns[0].Visible = false;
			this.gridViewList.Columns[1].Caption = "Rg.Nr";
			this.gridViewList.Columns[1].Visible = true;
			this.gridViewList.Columns[2].Caption = "Datum";
      this.gridViewList.Columns[2].Visible = true;
			this.gridViewList.Columns[3].Visible = false;
      this.gridViewList.Columns[4].Caption = "Kunde";
      this.gridViewList.Columns[4].Visible = true;
      this.gridViewList.Columns[4].Width = 200;
			this.gridViewList.Columns[5].Visible = false;
      this.gridViewList.Columns[6].Caption = "Artikel";
      this.gridViewList.Columns[6].Visible = true;
      this.gridViewList.Columns[6].Width = 200;
      this.gridViewList.Columns[7].Caption = "Positionen";
      this.gridViewList.Columns[7].Visible = true;

			// "c2" formats as currency with two decimals in the current culture, while the rate
			// column 12 uses a plain number pattern.
			this.gridViewList.Columns[10].Caption = "Rechnungsbetrag Netto";
			this.gridViewList.Columns[10].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridViewList.Columns[10].DisplayFormat.FormatString = "c2";
			this.gridViewList.Columns[10].Visible = true;

      this.gridViewList.Columns[11].Caption = "UST";
			this.gridViewList.Columns[11].Visible = true;
			this.gridViewList.Columns[11].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridViewList.Columns[11].DisplayFormat.FormatString = "c2";
			
      this.gridViewList.Columns[12].Caption = "UST-Satz";
			this.gridViewList.Columns[12].Visible = true;
			this.gridViewList.Columns[12].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridViewList.Columns[12].DisplayFormat.FormatString = "{0:#,#0.00}";
			
      // "{0:#,#0} kg" drops the decimals and adds a unit, e.g. 1234.4 shows as "1,234 kg", with
      // separators following the current culture.
      this.gridViewList.Columns[8].Caption = "Menge";
			this.gridViewList.Columns[8].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.gridViewList.Columns[8].DisplayFormat.FormatString = "{0:#,#0} kg";
			
      this.gridViewList.Columns[9].Caption = "Lager";
			this.gridViewList.Columns[9].ToolTip = "Lagerstelle(n) der Lieferungen";
			this.gridViewList.Columns[9].Width = 40;
			this.gridViewList.Columns[9].Visible = true;
			
      this.gridViewList.Columns[13].Caption = "Buch- / Kopftext";
			this.gridViewList.Columns[13].Visible = true;
			
      this.gridViewList.Columns[14].Visible = false;
			
      this.gridViewList.Columns[15].Caption = "Storniert am";
			this.gridViewList.Columns[15].Visible = true;
			
      this.gridViewList.Columns[16].Caption = "Stornonr.";
			this.gridViewList.Columns[16].Visible = true;
			
      this.gridViewList.Columns[17].Caption = "Gebucht am";
			this.gridViewList.Columns[17].Visible = true;

      // This writer is shared by OnDelete for the proforma delete transaction and is handed to the
      // cancellation dialog.
      writer = RECH.CreateWriter(dbInstance);

			// The group summaries sum net amount, VAT and quantity in each group's footer under
			// their own columns; they are added before base.OnLoad, and the total footer summaries
			// are set after it.
			DevExpress.XtraGrid.GridGroupSummaryItem item;
      item = new DevExpress.XtraGrid.GridGroupSummaryItem();
			item.FieldName = this.gridViewList.Columns[10].FieldName;
			item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			item.ShowInGroupColumnFooter = this.gridViewList.Columns[10];
			item.DisplayFormat = "{0:#,#0.00}";
			this.gridViewList.GroupSummary.Add(item);

			item = new DevExpress.XtraGrid.GridGroupSummaryItem();
			item.FieldName = this.gridViewList.Columns[11].FieldName;
			item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			item.ShowInGroupColumnFooter = this.gridViewList.Columns[11];
			item.DisplayFormat = "{0:#,#0.00}";
			this.gridViewList.GroupSummary.Add(item);

			item = new DevExpress.XtraGrid.GridGroupSummaryItem();
			item.FieldName = this.gridViewList.Columns[8].FieldName;
			item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			item.ShowInGroupColumnFooter = this.gridViewList.Columns[8];
			item.DisplayFormat = "{0:#,#0}";
			this.gridViewList.GroupSummary.Add(item);

			base.OnLoad(e);

			// Totals for the whole list under the same three columns, shown because ShowFooter is
			// switched on below.
			this.gridViewList.Columns[10].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.gridViewList.Columns[10].SummaryItem.DisplayFormat = "{0:#,#0.00}";

			this.gridViewList.Columns[11].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.gridViewList.Columns[11].SummaryItem.DisplayFormat = "{0:#,#0.00}";

			this.gridViewList.Columns[8].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.gridViewList.Columns[8].SummaryItem.DisplayFormat = "{0:#,#0}";

			this.gridViewList.OptionsView.ShowFooter = true;
			this.gridViewList.OptionsBehavior.AutoUpdateTotalSummary = true;
		}

    /// <summary>
    /// On the first activation the checkboxes are made to match the grouping the grid already has,
    /// without regrouping.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);
      
      if (firstTimeActivated)
      {
        firstTimeActivated = false;

        // GroupIndex is -1 for an ungrouped column, so >= 0 means that column is currently
        // grouped.
        this.chkGroupKunde.Checked = (this.gridViewList.Columns[4].GroupIndex >= 0);
        this.chkGroupArtikel.Checked = (this.gridViewList.Columns[6].GroupIndex >= 0);

        // If both are grouped and customer is the inner group (e.g. customer 1, article 0), the
        // checkboxes swap places so their left-to-right order matches the grid.
        if (this.gridViewList.Columns[4].GroupIndex >= 0 && 
          this.gridViewList.Columns[6].GroupIndex >= 0 && 
          this.gridViewList.Columns[4].GroupIndex > this.gridViewList.Columns[6].GroupIndex)
        {
          SwitchGroupCheckboxes(this.chkGroupKunde, this.chkGroupArtikel);
        }

        this.gridViewList.ExpandAllGroups();
        this.btnExpandAll.Visible = false;
        this.btnCollapseAll.Visible = this.chkGroupKunde.Checked || this.chkGroupArtikel.Checked;
      }
    }

    /// <summary>
    /// Enables the delivery button only while at least one row is selected.
    /// </summary>
    public override void UpdateCmdUI()
    {
      base.UpdateCmdUI();

      // Funktions-Tasten sperren falls keine Datensätze selektiert
      int[] rows = gridViewList.GetSelectedRows();
      btnFnStreifen.Enabled = (rows.Length > 0);
    }
		protected override void New()
		{
      // Neu
      New(this.MdiParent, this.dbInstance);
		}

    /// <summary>
    /// Static, so other forms can start invoice creation with their own MDI parent. Auswahl 1 picks
    /// the Braugerste wizard and 0 the standard one; any other value leaves wizard null and nothing
    /// more happens.
    /// </summary>
    public static void New(Form mdiParent, Instance dbInstance)
    {
      // Neu
      Forms.frmWizardAbrechnung wizard = null;

      // Vorauswahl Abrechnung / Abrechnung Braugerste
      Forms.frmAbrechNewVorauswahl dlg = new frmAbrechNewVorauswahl();
      if (dlg.ShowDialog(mdiParent) != DialogResult.OK)
        return;

      if (dlg.Auswahl == 1)
      {
        wizard = new Braugerste.frmWizardAbrechnung(dbInstance);
      }

      if (dlg.Auswahl == 0)
      {
        wizard = new Forms.frmWizardAbrechnung(dbInstance);
      }

      if (wizard != null)
      {
        wizard.Proforma = dlg.Proforma;
        wizard.EingangAusgang = dlg.EingangAusgang;
        if (wizard.ShowDialog() == DialogResult.OK)
        {
          // Only a proforma run with DeleteAfterPrint set counts as a throwaway; in that case the
          // task pane and the list are left untouched.
          bool deleteAfterPrint = (wizard.Proforma && wizard.DeleteAfterPrint);

          // Nach Erstellung der Abrechnung ggf. gleich in die Vorschau laden
          if (!deleteAfterPrint)
          {
            // Aufgabenbereich ungültig setzen um Anzahl der nicht gedruckten zu aktualisieren
            Forms.frmAufgaben.InvalidateAufgaben(mdiParent);
            // Liste aktualisieren
            Forms.frmAufgaben.InvalidateAbrechnung(mdiParent);
          }

          // An empty CSV means no invoices to show, so no preview opens.
          string rechnungCSV = wizard.pageVorschau.GetRechnungCSV();
          if (rechnungCSV.Length > 0)
          {
            frmPreview.Preview(mdiParent, new Reports.rptAbrech(dbInstance, rechnungCSV, frmWerbungSelect.SelectWerbetext(dbInstance)));
          }

          // The temporary tables are deleted only after the preview report was built from them.
          if (deleteAfterPrint)
          {
            wizard.pageVorschau.DeleteAbrechTables();
          }
        }
      }
    }

    /// <summary>
    /// Edit is cancelled unless the dialog returns OK; base.OnEdit still runs in both cases.
    /// </summary>
    protected override void OnEdit(XGridRowCancelEventArgs e)
		{
			// Edit
			frmAbrechEdit dlg = new frmAbrechEdit(this.dbInstance, e.RowData);
			e.Cancel = (dlg.ShowDialog() != DialogResult.OK);

      base.OnEdit(e);

      // Rechnung wurde storniert, also Stornorechnung drucken
      if (!e.Cancel && dlg.Storno)
      {
        frmPreview.Preview(this.MdiParent, new Reports.rptAbrech(this.dbInstance, e.RowData[0], frmWerbungSelect.SelectWerbetext(dbInstance)));
      }
		}

    /// <summary>
    /// A row without an invoice number (RowData[1] is DBNull) is a proforma invoice and is deleted
    /// outright. Otherwise RowData[15], the cancellation date, blocks the action if already set,
    /// and if not the user may cancel the invoice through frmAbrechStorno instead.
    /// </summary>
    protected override void OnDelete(XGridRowCancelEventArgs e)
    {
      if (e.RowData[1] == DBNull.Value)
      {
        // Proforma-Abrechnung ist noch keiner Rechnung zugeordnet
        
        // Datenbank löschen
        this.writer.BeginTransaction();
        
        // The one RG_ID parameter is used by all three DELETE statements that follow.
        this.writer.Query.SetParam("RG_ID", e.RowData[0]);

        // zuerst Positionen mit zugehörigen Lieferungen und Qualitäten
        this.writer.Query.ExecuteCommand("DELETE FROM MAP_ABRECH_POS " +
          "WHERE MAP_ABRECH_POS.ABR_ID IN (SELECT MAP_ABRECH.ABR_ID FROM MAP_ABRECH WHERE RG_ID = :RG_ID)", SQLQueryType.SQLUpdateData);

        // dann Zuordnungen zur Abrechnung
        this.writer.Query.ExecuteCommand("DELETE FROM MAP_ABRECH WHERE RG_ID = :RG_ID", SQLQueryType.SQLUpdateData);

        // falls Abrechnung schon gebucht (Stornoabrechnung könnten auch gebucht werden)
        this.writer.Query.ExecuteCommand("DELETE FROM MAP_BUCH WHERE RG_ID = :RG_ID", SQLQueryType.SQLUpdateData);

        // und zuletzt die Abrechnung selbst
        this.writer.Delete(e.RowData);

        this.writer.CommitTransaction();

        // Aufgabenbereich ungültig setzen um Anzahl der nicht gedruckten zu aktualisieren
        Forms.frmAufgaben.InvalidateAufgaben(this.MdiParent);
      }
      else
      {
        // A row with a cancellation date is not changed again; e.Cancel keeps base.OnDelete from
        // treating the row as deleted.
        if (e.RowData[15] != DBNull.Value)
        {
          MessageBox.Show(this, "Die Abrechnung " + e.RowData[1].ToString() + " wurde bereits storniert.", "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          e.Cancel = true;
        }
        else
        {
          if (MessageBox.Show(this, "Die Abrechnung " + e.RowData[1].ToString() + " ist keine Proforma-Abrechnung. Die Rechnung kann nicht gelöscht, sondern nur stornieren werden." + Environment.NewLine + "Wollen Sie die Rechnung stornieren?", "Löschen / Stornieren", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          {
            e.Cancel = true;
          }
          else
          {
            frmAbrechStorno dlg = new frmAbrechStorno(this.dbInstance, e.RowData, this.writer);
            e.Cancel = (dlg.ShowDialog(this) != DialogResult.OK);
          }
        }
      }

			// Anzeige aktualisieren
			base.OnDelete(e);
		}

    /// <summary>
    /// durch Text, die in Textfeld "Suche" eingestellt wurde, gefiltert suchen (überschreibbar)
    /// </summary>
    protected override void Search()
    {
      // chkSearchAll decides whether cancelled invoices are included, together with the search
      // text.
      gridData.DataSource = RECH.Search(dbInstance, chkSearchAll.Checked, this.SearchPattern);

      // Anzeige aktualisieren
      base.Search();

      // After each search every group is expanded, so only "collapse all" is offered, and only
      // when some grouping is active.
      this.gridViewList.ExpandAllGroups();
      this.btnExpandAll.Visible = false;
      this.btnCollapseAll.Visible = this.chkGroupKunde.Checked || this.chkGroupArtikel.Checked;
    }

    /// <summary>
    /// Opens the position editor for the detail row under the cursor; hits on headers, group rows
    /// or empty space are ignored because IsDataRow is false for them.
    /// </summary>
    private void childGridViewList_DoubleClick(object sender, EventArgs e)
    {
      // Zeile selektiert
      GridView view = sender as GridView;
      // The cursor position is converted into gridData coordinates, then hit-tested against the
      // detail view that raised the event.
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = view.CalcHitInfo(this.gridData.PointToClient(Cursor.Position));

      if (view.IsDataRow(hit.RowHandle))
      {
        // Abrechnungs-Detail-Zeile

        DataRow detailRow = view.GetDataRow(hit.RowHandle);

        // die jeweilige Lagerzeile bearbeiten
        frmAbrechPosEdit dlg = new frmAbrechPosEdit(this.dbInstance, detailRow);
        dlg.ShowDialog();
      }
    }


    /// <summary>
    /// Sets the detail tab caption to the invoice number from the master row's column 1.
    /// </summary>
    private void gridViewList_MasterRowGetRelationDisplayCaption(object sender, MasterRowGetRelationNameEventArgs e)
    {
      DataRow row = this.gridViewList.GetDataRow(e.RowHandle);
      if (row != null)
      {
        e.RelationName = "Positionen zu Abrechnung " + row[1].ToString();
      }
    }

    /// <summary>
    /// Runs on every expansion and configures that row's detail view clone by column position of
    /// the SelectRechnungPos result.
    /// </summary>
    private void gridViewList_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.GridView detailView = (this.gridViewList.GetDetailView(e.RowHandle, e.RelationIndex)) as DevExpress.XtraGrid.Views.Grid.GridView;
      detailView.Columns[0].Visible = false;
      detailView.Columns[1].Visible = false;
      detailView.Columns[2].Visible = false;
      detailView.Columns[3].Visible = false;
      detailView.Columns[4].Visible = false;
      detailView.Columns[5].Visible = false;
      detailView.Columns[6].Visible = false;
      detailView.Columns[8].Visible = false;

      // ABR_POSKZ
      detailView.Columns[7].Caption = "#";
			detailView.Columns[7].Visible = true;

      // LAGER_NR
      detailView.Columns[9].Caption = "WS";

      detailView.Columns[10].Visible = false;

      // ART_BEZ
      detailView.Columns[11].Caption = "Artikel";
			detailView.Columns[11].Visible = true;
      detailView.Columns[11].Width = 200;
			
      // IST_BWAREN
      detailView.Columns[12].Visible = false;
			
      // ART_BASISPREIS Basispreis
      detailView.Columns[13].Caption = "Basispreis";
      detailView.Columns[13].ToolTip = "Verwendeter Basispreis des Artikels";
      detailView.Columns[13].Visible = true;
			
      // ME_BEZ
      detailView.Columns[14].Caption = "Mengeneinheit";
      detailView.Columns[14].ToolTip = "Alle Preise je Mengeneinheit";
			detailView.Columns[14].Visible = true;
			
      // EW_GEWICHT "Eingangswägung"
      detailView.Columns[15].Caption = "Menge";
      detailView.Columns[15].ToolTip ="Menge in kg";
      detailView.Columns[15].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			detailView.Columns[15].DisplayFormat.FormatString = "{0:#,#0} kg";
      detailView.Columns[15].Visible = true;
			
      // LAGER_BEZ
      detailView.Columns[16].Caption = "Lager";
      detailView.Columns[16].ToolTip ="Lagerstelle der Lieferung";
			detailView.Columns[16].Width = 40;
      detailView.Columns[16].Visible = true;
			
      // POS_PREIS_Z_HLG
      detailView.Columns[17].Caption = "Z/A HLG";
      detailView.Columns[17].ToolTip ="Preiszu / -abschlag für HLG";
      detailView.Columns[17].Visible = true;
			
      // POS_PREIS_Z_Q
      detailView.Columns[18].Caption = "Z/A Q";
      detailView.Columns[18].ToolTip ="Summe Preiszu / -abschläge für Qualitäten";
      detailView.Columns[18].Visible = true;
			
      // POS_PREIS_Z_S
      detailView.Columns[19].Caption = "Z/A Sonst";
      detailView.Columns[19].ToolTip ="Summe sonstige Preiszu / -abschläge";
			detailView.Columns[19].Visible = true;
			
      // POS_ENDPREIS
      detailView.Columns[20].Caption = "Endpreis";
      detailView.Columns[20].ToolTip ="Endpreis nach Zu- und Abschlägen";
			detailView.Columns[20].Visible = true;
			
      // POS_WARENWERT
      detailView.Columns[21].Caption = "Warenwert";
      detailView.Columns[21].ToolTip ="Warenwert nach Endpreis";
      detailView.Columns[21].Visible = true;
			
      // POS_SALDO
      detailView.Columns[22].Caption = "Retour";
      detailView.Columns[22].ToolTip ="Warenwert trocken Retour";
			detailView.Columns[22].Visible = true;
			
      // POS_KOST_TROCKNUNG
      detailView.Columns[23].Caption = "Trocknung";
			detailView.Columns[23].ToolTip = "Kosten für Trocknung";
			detailView.Columns[23].Visible = true;
			
      // POS_KOST_ASPIRATION
      detailView.Columns[24].Caption = "Aspiration";
      detailView.Columns[24].ToolTip ="Kosten für Aspiration";
			detailView.Columns[24].Visible = true;
			
      // POS_KOST_SONST
      detailView.Columns[25].Caption = "Sonst";
      detailView.Columns[25].ToolTip ="Sonstige Kosten / Pauschalen";
			detailView.Columns[25].Visible = true;
			
      // POS_NETTO
      detailView.Columns[26].Caption = "Netto";
      detailView.Columns[26].ToolTip ="Nettobetrag für Abrechnung";
			
      // POS_UST
      detailView.Columns[27].Caption = "UST";
			
      // UST_SATZ
			detailView.Columns[28].Caption = "UST-Satz";
			detailView.Columns[28].Visible = false;
			
      // UST_ID
      detailView.Columns[29].Visible = false;
			
      // LIEF_ID
      detailView.Columns[30].Visible = false;
			
      // LIEF_POS
      detailView.Columns[31].Visible = false;

      // QUAL_ANSICHT
      detailView.Columns[32].Visible = false;
			
      // QUAL_DRUCK
      detailView.Columns[33].Visible = false;
			
      // PLAN_ID
      detailView.Columns[34].Visible = false;

      // Adds a column with no field name whose check editor uses the zoom icon.
      GridColumn col = detailView.Columns.Add();
      col.Caption = "";
      col.Visible = true;
      RepositoryItemCheckEdit rep = (RepositoryItemCheckEdit)this.gridData.RepositoryItems.Add("CheckEdit");
      rep.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      rep.PictureChecked = images.zoomin16.ToBitmap();
      rep.PictureUnchecked = images.zoomin16.ToBitmap();
      rep.PictureGrayed = images.zoomin16.ToBitmap();
      rep.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
      col.ColumnEdit = rep;
      col.OptionsColumn.AllowSize = false;
      
      // Shared grid setup of the base form, applied last so it sees the final column set.
      frmBase.InitGridView(detailView);
    }

    /// <summary>
    /// Treats every master row as having details, so each row can be expanded and its positions are
    /// only queried at that point.
    /// </summary>
    private void gridViewList_MasterRowEmpty(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventArgs e)
    {
      e.IsEmpty = false;
    }

    /// <summary>
    /// Supplies the positions of one invoice: on the first expansion of key 42 the query runs and
    /// the DataView is stored, and later expansions of 42 get the same DataView.
    /// </summary>
    private void gridViewList_MasterRowGetChildList(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventArgs e)
    {
      // Detail-Liste aus der Datenbank laden
      DataRow masterRow = this.gridViewList.GetDataRow(e.RowHandle);

      // prüfen ob Ansicht für Abschnitt schon vorhanden (also gecached)
      if (!htDetailDataViews.Contains(masterRow[0]))
      {
        // Artikel-Abschnitt-Detailview noch nicht vorhanden, also neu erzeugen
        DataView detailDataView = new DataView(ABRECH.SelectRechnungPos(this.dbInstance, masterRow[0]));
        htDetailDataViews.Add(masterRow[0], detailDataView);
      }
      e.ChildList = htDetailDataViews[masterRow[0]] as DataView;
    }

    private void gridViewList_MasterRowGetLevelDefaultView(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventArgs e)
    {
      e.DefaultView = this.childGridViewList;
    }

    /// <summary>
    /// Each invoice has exactly one detail relation, its positions.
    /// </summary>
    private void gridViewList_MasterRowGetRelationCount(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventArgs e)
    {
      e.RelationCount = 1;
    }
    /// <summary>
    /// Shows the deliveries for a selected invoice by putting its number into the search of the
    /// delivery window.
    /// </summary>
    private void btnFnStreifen_Click(object sender, System.EventArgs e)
    {
      // Zeilen-Selektion prüfen
      int[] rows = gridViewList.GetSelectedRows();

      for (int i=0; i<rows.Length; i++)
      {
        // Rechnungs-Datensatz
        DataRow row = gridViewList.GetDataRow(rows[i]);

        // Streifen-Fenster suchen
        frmStreifen streifen = null;
        foreach (Form form in this.MdiParent.MdiChildren)
        {
          // If a delivery window is already open it is reused and the method returns, so only the
          // first selected row is used in that case.
          if ((streifen = form as frmStreifen) != null)
          {
            streifen.SearchPattern = row[1].ToString();
            streifen.InvalidateData();
            streifen.Activate();
            return;
          }
        }

        // Streifen-Fenster öffnen falls noch nicht vorhanden
        if (streifen == null)
        {
          // With no open window a new one is created with the invoice number already set as its
          // search pattern.
          streifen = new frmStreifen(this.dbInstance);
          streifen.SearchPattern = row[1].ToString();
          frmBase.ShowOnce(this.MdiParent, streifen, "Text");
        }
      }
    }

    /// <summary>
    /// Starts the posting wizard with DBNull.Value as its second argument; after OK the task pane
    /// and this list are refreshed.
    /// </summary>
    private void btnFnBuchen_Click(object sender, System.EventArgs e)
    {
      // Buchen
      Forms.frmWizardExportSCBuch wizard = new frmWizardExportSCBuch(this.dbInstance, DBNull.Value);
      if (wizard.ShowDialog() == DialogResult.OK)
      {
        // Aufgabenbereich ungültig setzen um Anzahl der nicht gedruckten zu aktualisieren
        Forms.frmAufgaben.InvalidateAufgaben(this.MdiParent);

        RefreshData();
      }
    }

    /// <summary>
    /// Builds the report from e.CSVString(0), the same kind of CSV selection that New passes from
    /// its wizard, for either a preview or the print dialog.
    /// </summary>
    protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
    {
      if (preview)
      {
        frmPreview.Preview(this.MdiParent, new Reports.rptAbrech(this.dbInstance, e.CSVString(0), frmWerbungSelect.SelectWerbetext(dbInstance)));
      }
      else
      {
        frmPreview.PrintDialog(new Reports.rptAbrech(this.dbInstance, e.CSVString(0), frmWerbungSelect.SelectWerbetext(dbInstance)));
      }
      base.OnPrint(preview, e);
    }

    /// <summary>
    /// Clears both groupings, then groups again in the left-to-right order of the checkboxes; e.g.
    /// article in layout column 0 and customer in column 2 gives article as the outer group and
    /// customer as the inner group.
    /// </summary>
    private void UpdateGroup()
    {
      // Ungrouping first matters, because each Group() call adds the column after the existing
      // groups.
      this.gridViewList.Columns[4].UnGroup();
      this.gridViewList.Columns[6].UnGroup();
      if (this.tableLayoutPanelGroup.GetColumn(this.chkGroupKunde) < this.tableLayoutPanelGroup.GetColumn(this.chkGroupArtikel))
      {
        // Kunde kommt vor Artikel
        if (this.chkGroupKunde.Checked)
        {
          this.gridViewList.Columns[4].Group();
        }
        if (this.chkGroupArtikel.Checked)
        {
          this.gridViewList.Columns[6].Group();
        }
      }
      else
      {
        // Artikel kommt vor Kunde
        if (this.chkGroupArtikel.Checked)
        {
          this.gridViewList.Columns[6].Group();
        }
        if (this.chkGroupKunde.Checked)
        {
          this.gridViewList.Columns[4].Group();
        }
      }
      this.gridViewList.ExpandAllGroups();
      this.btnExpandAll.Visible = false;
      this.btnCollapseAll.Visible = this.chkGroupKunde.Checked || this.chkGroupArtikel.Checked;
    }



    /// <summary>
    /// Swaps the layout columns of the two checkboxes; UpdateGroup reads this order to decide the
    /// grouping order.
    /// </summary>
    private void SwitchGroupCheckboxes(DevExpress.XtraEditors.CheckEdit chkGroup1, DevExpress.XtraEditors.CheckEdit chkGroup2)
    {
      int column1 = this.tableLayoutPanelGroup.GetColumn(chkGroup1);
      int column2 = this.tableLayoutPanelGroup.GetColumn(chkGroup2);

      this.tableLayoutPanelGroup.SetColumn(chkGroup1, column2);
      this.tableLayoutPanelGroup.SetColumn(chkGroup2, column1);
    }

    private void btnGroupToggleKdArt_Click(object sender, System.EventArgs e)
    {
      this.SwitchGroupCheckboxes(this.chkGroupKunde, this.chkGroupArtikel);
      this.UpdateGroup();
    }

    private void chkGroupArtikel_CheckedChanged(object sender, System.EventArgs e)
    {
      // Reacts only while the checkbox has focus, so setting Checked in code, as OnActivated does,
      // does not regroup.
      if (this.chkGroupArtikel.Focused)
      {
        this.UpdateGroup();
      }
    }

    private void chkGroupKunde_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.chkGroupKunde.Focused)
      {
        this.UpdateGroup();
      }
    }
    private void chkSearchAll_CheckedChanged(object sender, System.EventArgs e)
    {
      // Reacts only to user clicks, so setting Checked in code does not start a new query.
      if (this.chkSearchAll.Focused)
      {
        this.Search();
      }
    }

    /// <summary>
    /// Expand and collapse buttons share one location and are toggled so that only one of them
    /// shows.
    /// </summary>
    private void btnCollapseAll_Click(object sender, System.EventArgs e)
    {
      this.gridViewList.CollapseAllGroups();
      this.btnExpandAll.Visible = true;
      this.btnCollapseAll.Visible = false;
    }

    private void btnExpandAll_Click(object sender, System.EventArgs e)
    {
      this.gridViewList.ExpandAllGroups();
      this.btnExpandAll.Visible = false;
      this.btnCollapseAll.Visible = true;
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      // Only the designer container is disposed here; the rest is left to base.Dispose.
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbrech));
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
      this.btnFnBuchen = new DevExpress.XtraEditors.SimpleButton();
      this.btnFnStreifen = new DevExpress.XtraEditors.SimpleButton();
      this.lblGroup = new DevExpress.XtraEditors.LabelControl();
      this.chkSearchAll = new DevExpress.XtraEditors.CheckEdit();
      this.tableLayoutPanelGroup = new System.Windows.Forms.TableLayoutPanel();
      this.chkGroupArtikel = new DevExpress.XtraEditors.CheckEdit();
      this.chkGroupKunde = new DevExpress.XtraEditors.CheckEdit();
      this.btnGroupToggleKdArt = new DevExpress.XtraEditors.SimpleButton();
      this.btnExpandAll = new DevExpress.XtraEditors.SimpleButton();
      this.btnCollapseAll = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
      this.panelSearch.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
      this.panelNewEditDel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
      this.grpFunktionen.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkSearchAll.Properties)).BeginInit();
      this.tableLayoutPanelGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupArtikel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupKunde.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblSearch
      // 
      this.lblSearch.TabIndex = 0;
      // 
      // btnNew
      // 
      toolTipTitleItem1.Text = "Erstellt neue Abrechnungen";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Zeigt einen Assistenten, mit dem Sie für ausgewählte Kunden, Artikel und Zeitraum" +
          " neue Abrechnungen erstellen können.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.btnNew.SuperTip = superToolTip1;
      // 
      // btnEdit
      // 
      toolTipTitleItem2.Text = "Bearbeitet die ausgewählte Abrechnung.";
      toolTipItem2.LeftIndent = 6;
      toolTipItem2.Text = "Öffnet ein Formular, in dem u.a. Kopf und Fusstexte der Rechnung bearbeitet werden" +
          " können.";
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      this.btnEdit.SuperTip = superToolTip2;
      // 
      // btnDel
      // 
      toolTipTitleItem3.Text = "Löscht bzw. Storniert die ausgewählten Abrechnungen.";
      toolTipItem3.LeftIndent = 6;
      toolTipItem3.Text = "Proforma-Abrechnungen können gelöscht werden. \'Echte\' Rechnungen werden mit dieser" +
          " Funktion storniert.";
      toolTipTitleItem4.LeftIndent = 6;
      toolTipTitleItem4.Text = "Hinweis: Proforma-Abrechnungen haben keine Rechnungsnummer";
      superToolTip3.Items.Add(toolTipTitleItem3);
      superToolTip3.Items.Add(toolTipItem3);
      superToolTip3.Items.Add(toolTipSeparatorItem1);
      superToolTip3.Items.Add(toolTipTitleItem4);
      this.btnDel.SuperTip = superToolTip3;
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(637, 12);
      this.btnClose.TabIndex = 2;
      // 
      // edtSearch
      // 
      this.edtSearch.TabIndex = 1;
      // 
      // panelSearch
      // 
      this.panelSearch.Controls.Add(this.chkSearchAll);
      this.panelSearch.Size = new System.Drawing.Size(260, 25);
      this.panelSearch.TabIndex = 0;
      this.panelSearch.Controls.SetChildIndex(this.edtSearch, 0);
      this.panelSearch.Controls.SetChildIndex(this.lblSearch, 0);
      this.panelSearch.Controls.SetChildIndex(this.chkSearchAll, 0);
      // 
      // panelNewEditDel
      // 
      this.panelNewEditDel.Location = new System.Drawing.Point(280, 12);
      this.panelNewEditDel.TabIndex = 1;
      // 
      // panelGrid
      // 
      this.panelGrid.Size = new System.Drawing.Size(725, 222);
      this.panelGrid.TabIndex = 4;
      // 
      // grpFunktionen
      // 
      this.grpFunktionen.Controls.Add(this.btnFnStreifen);
      this.grpFunktionen.Controls.Add(this.btnFnBuchen);
      this.grpFunktionen.Location = new System.Drawing.Point(743, 12);
      this.grpFunktionen.TabIndex = 3;
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnBuchen, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnStreifen, 0);
      // 
      // btnFnCopy
      // 
      this.btnFnCopy.Location = new System.Drawing.Point(4, 80);
      this.btnFnCopy.TabIndex = 2;
      this.btnFnCopy.Visible = false;
      // 
      // btnFnPreview
      // 
      this.btnFnPreview.Location = new System.Drawing.Point(5, 106);
      this.btnFnPreview.TabIndex = 3;
      // 
      // btnFnPrint
      // 
      this.btnFnPrint.Location = new System.Drawing.Point(4, 132);
      this.btnFnPrint.TabIndex = 4;
      // 
      // btnFnBuchen
      // 
      this.btnFnBuchen.Image = ((System.Drawing.Image)(resources.GetObject("btnFnBuchen.Image")));
      this.btnFnBuchen.Location = new System.Drawing.Point(4, 54);
      this.btnFnBuchen.Name = "btnFnBuchen";
      this.btnFnBuchen.Size = new System.Drawing.Size(140, 20);
      toolTipTitleItem5.Text = "Übergabe an die Buchhaltung";
      toolTipItem4.LeftIndent = 6;
      toolTipItem4.Text = "Erzeugt die Dateien für die Übergabe an die Buchhaltung";
      superToolTip4.Items.Add(toolTipTitleItem5);
      superToolTip4.Items.Add(toolTipItem4);
      this.btnFnBuchen.SuperTip = superToolTip4;
      this.btnFnBuchen.TabIndex = 1;
      this.btnFnBuchen.Text = "Buchen";
      this.btnFnBuchen.Click += new System.EventHandler(this.btnFnBuchen_Click);
      // 
      // btnFnStreifen
      // 
      this.btnFnStreifen.Image = ((System.Drawing.Image)(resources.GetObject("btnFnStreifen.Image")));
      this.btnFnStreifen.Location = new System.Drawing.Point(4, 28);
      this.btnFnStreifen.Name = "btnFnStreifen";
      this.btnFnStreifen.Size = new System.Drawing.Size(140, 20);
      toolTipTitleItem6.Text = "Zeigt die Lieferung zur markierten Abrechnungsnummer";
      toolTipItem5.LeftIndent = 6;
      toolTipItem5.Text = "Öffnet bzw. Wechselt zur Anzeige der Lieferungen und sucht Lieferungen mit der Nu" +
          "mmer der ausgewählten Rechnung.";
      superToolTip5.Items.Add(toolTipTitleItem6);
      superToolTip5.Items.Add(toolTipItem5);
      this.btnFnStreifen.SuperTip = superToolTip5;
      this.btnFnStreifen.TabIndex = 0;
      this.btnFnStreifen.Text = "Lieferung";
      this.btnFnStreifen.Click += new System.EventHandler(this.btnFnStreifen_Click);
      // 
      // lblGroup
      // 
      this.lblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lblGroup.Location = new System.Drawing.Point(15, 262);
      this.lblGroup.Name = "lblGroup";
      this.lblGroup.Size = new System.Drawing.Size(121, 17);
      this.lblGroup.TabIndex = 5;
      this.lblGroup.Text = "Gruppierung nach:";
      // 
      // chkSearchAll
      // 
      this.chkSearchAll.Location = new System.Drawing.Point(205, 0);
      this.chkSearchAll.Name = "chkSearchAll";
      this.chkSearchAll.Properties.Caption = "alle";
      this.chkSearchAll.Size = new System.Drawing.Size(55, 19);
      toolTipTitleItem7.Text = "Zeige alle (incl. Stornos)";
      toolTipItem6.LeftIndent = 6;
      toolTipItem6.Text = "Standardmäßig werden nur Rechnungen angezeigt, die nicht storniert wurden. Wählen" +
          " Sie diese Option um auch nach stornierten Rechnungen zu suchen.";
      superToolTip6.Items.Add(toolTipTitleItem7);
      superToolTip6.Items.Add(toolTipItem6);
      this.chkSearchAll.SuperTip = superToolTip6;
      this.chkSearchAll.TabIndex = 2;
      this.chkSearchAll.CheckedChanged += new System.EventHandler(this.chkSearchAll_CheckedChanged);
      // 
      // tableLayoutPanelGroup
      // 
      this.tableLayoutPanelGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.tableLayoutPanelGroup.ColumnCount = 3;
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelGroup.Controls.Add(this.chkGroupArtikel, 2, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.chkGroupKunde, 0, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.btnGroupToggleKdArt, 1, 0);
      this.tableLayoutPanelGroup.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
      this.tableLayoutPanelGroup.Location = new System.Drawing.Point(142, 258);
      this.tableLayoutPanelGroup.Name = "tableLayoutPanelGroup";
      this.tableLayoutPanelGroup.RowCount = 1;
      this.tableLayoutPanelGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelGroup.Size = new System.Drawing.Size(218, 26);
      this.tableLayoutPanelGroup.TabIndex = 6;
      // 
      // chkGroupArtikel
      // 
      this.chkGroupArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkGroupArtikel.Location = new System.Drawing.Point(123, 3);
      this.chkGroupArtikel.Name = "chkGroupArtikel";
      this.chkGroupArtikel.Properties.Caption = "Artikel";
      this.chkGroupArtikel.Size = new System.Drawing.Size(60, 19);
      this.chkGroupArtikel.TabIndex = 5;
      this.chkGroupArtikel.CheckedChanged += new System.EventHandler(this.chkGroupArtikel_CheckedChanged);
      // 
      // chkGroupKunde
      // 
      this.chkGroupKunde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkGroupKunde.Location = new System.Drawing.Point(3, 3);
      this.chkGroupKunde.Name = "chkGroupKunde";
      this.chkGroupKunde.Properties.Caption = "Kunde";
      this.chkGroupKunde.Size = new System.Drawing.Size(58, 19);
      this.chkGroupKunde.TabIndex = 3;
      this.chkGroupKunde.CheckedChanged += new System.EventHandler(this.chkGroupKunde_CheckedChanged);
      // 
      // btnGroupToggleKdArt
      // 
      this.btnGroupToggleKdArt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnGroupToggleKdArt.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupToggleKdArt.Image")));
      this.btnGroupToggleKdArt.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnGroupToggleKdArt.Location = new System.Drawing.Point(73, 3);
      this.btnGroupToggleKdArt.Name = "btnGroupToggleKdArt";
      this.btnGroupToggleKdArt.Size = new System.Drawing.Size(39, 20);
      this.btnGroupToggleKdArt.TabIndex = 4;
      this.btnGroupToggleKdArt.ToolTip = "Gruppierung tauschen";
      this.btnGroupToggleKdArt.Click += new System.EventHandler(this.btnGroupToggleKdArt_Click);
      // 
      // btnExpandAll
      // 
      this.btnExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("btnExpandAll.Image")));
      this.btnExpandAll.Location = new System.Drawing.Point(366, 260);
      this.btnExpandAll.Name = "btnExpandAll";
      this.btnExpandAll.Size = new System.Drawing.Size(107, 20);
      this.btnExpandAll.TabIndex = 14;
      this.btnExpandAll.Text = "alle ausklappen";
      this.btnExpandAll.ToolTip = "alle Gruppen ausklappen";
      this.btnExpandAll.Visible = false;
      this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
      // 
      // btnCollapseAll
      // 
      this.btnCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("btnCollapseAll.Image")));
      this.btnCollapseAll.Location = new System.Drawing.Point(366, 260);
      this.btnCollapseAll.Name = "btnCollapseAll";
      this.btnCollapseAll.Size = new System.Drawing.Size(107, 20);
      this.btnCollapseAll.TabIndex = 13;
      this.btnCollapseAll.Text = "alle einklappen";
      this.btnCollapseAll.ToolTip = "alle Gruppen einklappen";
      this.btnCollapseAll.Visible = false;
      this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
      // 
      // frmAbrech
      // 
      this.ClientSize = new System.Drawing.Size(899, 281);
      this.Controls.Add(this.btnExpandAll);
      this.Controls.Add(this.btnCollapseAll);
      this.Controls.Add(this.tableLayoutPanelGroup);
      this.Controls.Add(this.lblGroup);
      this.Name = "frmAbrech";
      this.Text = "Abrechnungen";
      this.Controls.SetChildIndex(this.panelSearch, 0);
      this.Controls.SetChildIndex(this.btnClose, 0);
      this.Controls.SetChildIndex(this.panelGrid, 0);
      this.Controls.SetChildIndex(this.panelNewEditDel, 0);
      this.Controls.SetChildIndex(this.grpFunktionen, 0);
      this.Controls.SetChildIndex(this.lblGroup, 0);
      this.Controls.SetChildIndex(this.tableLayoutPanelGroup, 0);
      this.Controls.SetChildIndex(this.btnCollapseAll, 0);
      this.Controls.SetChildIndex(this.btnExpandAll, 0);
      ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
      this.panelSearch.ResumeLayout(false);
      this.panelSearch.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
      this.panelNewEditDel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
      this.grpFunktionen.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkSearchAll.Properties)).EndInit();
      this.tableLayoutPanelGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupArtikel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupKunde.Properties)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// Returns false only when loading the Braugerste wizard's assembly by its full name throws
    /// FileNotFoundException; any other exception propagates to the caller.
    /// </summary>
    public static bool CheckBraugersteInstalled()
    {
      try
      {
        Assembly.Load(typeof(Braugerste.frmWizardAbrechnung).Assembly.FullName);
      }
      catch (FileNotFoundException)
      {
        return false;
      }

      return true;
    }
	}
}
