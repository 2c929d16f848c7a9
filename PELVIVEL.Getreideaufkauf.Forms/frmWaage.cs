/*
 * Lists weighings in a DevExpress grid and runs their follow-up work: linked delivery records,
 * automatic ticket and label printing, deletion and grouping. OnLoad binds the WAAGE search result
 * and sets up columns by index, including a custom net-weight summary. OnNew and OnEdit open
 * frmWaageEdit and record in bErfWiegung1/bErfWiegung2 what the dialog captured. New and Edit then
 * read those flags, together with a freshly read Waage.Config, to open delivery forms
 * (WiegestreifenNeu/WiegestreifenEdit) and print reports (PrintAuto1/PrintAuto/PrintAutoE).
 * Grouping by store, transaction type, customer and article follows checkboxes whose column order
 * in tableLayoutPanelGroup sets the group order. OnActivated and UpdateGroup keep the checkboxes
 * and the grid in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;

using PELVIVEL.Tools.SQL;

using PELVIVEL.Getreideaufkauf.Waage;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;

// ---------------------------------------------------------------------------

namespace PELVIVEL.Getreideaufkauf.Forms
{
  /// <summary>
  /// Grid form on frmBaseXGrid. Its behavior hooks into the base overrides OnLoad, Search,
  /// RefreshData, OnNew/New, OnEdit/Edit, OnDelete, OnPrint and UpdateCmdUI, plus the function and
  /// grouping buttons.
  /// </summary>
  public class frmWaage : frmBaseXGrid
  {
    IContainer components;
    DevExpress.XtraEditors.SimpleButton btnFnStreifen;
    private DevExpress.XtraEditors.CheckEdit chkSearchAll;
    private DevExpress.XtraEditors.LabelControl lblGroup;
    private DevExpress.XtraEditors.SimpleButton btnGroupToggleKdArt;
    private DevExpress.XtraEditors.CheckEdit chkGroupArtikel;
    private DevExpress.XtraEditors.CheckEdit chkGroupKunde;
    private DevExpress.XtraEditors.SimpleButton btnFnExport;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGroup;
    private DevExpress.XtraEditors.CheckEdit chkGroupFall;
    private DevExpress.XtraEditors.SimpleButton btnGroupToggleLagerFall;
    private DevExpress.XtraEditors.CheckEdit chkGroupLager;
    private DevExpress.XtraEditors.SimpleButton btnFnResetWg2;
    private DevExpress.XtraEditors.SimpleButton btnExpandAll;
    private DevExpress.XtraEditors.SimpleButton btnCollapseAll;

    /// <summary>
    /// Database instance from the constructor. It is used for every query, report and child dialog
    /// opened by this form and by the static helpers it calls.
    /// </summary>
    Instance dbInstance;
    /// <summary>
    /// Settings read through dbInstance that supply WG_NR_ENABLED, the scale-number lookup in
    /// Search and the scale column formatter. It is a different object from the Waage.Config read
    /// locally in New and Edit.
    /// </summary>
    CFG cfg;
    /// <summary>
    /// Written by OnNew/OnEdit after the edit dialog closes and read by New/Edit. They say whether
    /// the row now holds a first or second weight that should trigger delivery entry and printing.
    /// </summary>
    bool bErfWiegung1, bErfWiegung2;
    /// <summary>
    /// Limits the checkbox sync in OnActivated to the first activation of this form instance.
    /// </summary>
    bool firstTimeActivated = true;

    /// <summary>
    /// InitializeComponent runs before the fields are assigned. cfg is built afterwards because it
    /// needs dbInstance.
    /// </summary>
    public frmWaage(Instance dbInstance) {
      InitializeComponent();

      this.dbInstance = dbInstance;

      this.cfg = new CFG(this.dbInstance);
    }
    
    /// <summary>
    /// Data is bound first so that Columns[n] exist to be addressed by index. Captions, formats,
    /// visibility and summaries are then set around the base.OnLoad call.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      // The first load passes -1 as the scale number, the same value Search keeps when no scale
      // number is taken from the search text.
      gridData.DataSource = WAAGE.Search(dbInstance, -1, chkSearchAll.Checked, SearchPattern);
      gridViewList.Columns[0].Caption = "Waagzettel-Nr.";

      gridViewList.Columns[2].Caption = "Waage";
      gridViewList.Columns[2].Visible = true;
      gridViewList.Columns[2].Width = 50;
      gridViewList.Columns[2].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      // The scale column's raw value is shown through a custom formatter from frmWaageSelect that
      // is given cfg.
      gridViewList.Columns[2].DisplayFormat.Format = new frmWaageSelect.WaageNummerNameFormatter(cfg);
      gridViewList.Columns[2].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

      gridViewList.Columns[1].Caption = "Fall";
      gridViewList.Columns[1].Visible = true;
      gridViewList.Columns[1].Width = 100;
      gridViewList.Columns[1].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      // The transaction-type column is likewise shown through a custom formatter from
      // frmWaageSelect.
      gridViewList.Columns[1].DisplayFormat.Format = new frmWaageSelect.WaageFallFormatter();
      gridViewList.Columns[1].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

      gridViewList.Columns[3].Caption = "KFZ";
      gridViewList.Columns[4].Caption = "Anhänger";
      gridViewList.Columns[5].Caption = "Fahrer";
      gridViewList.Columns[6].Visible = false;
      gridViewList.Columns[7].Caption = "Kunde";
      gridViewList.Columns[7].Width = 200;
      gridViewList.Columns[8].Visible = false;
      gridViewList.Columns[9].Visible = false;
      gridViewList.Columns[10].Caption = "Artikel";
      gridViewList.Columns[10].Width = 200;
      gridViewList.Columns[11].Visible = false;
      gridViewList.Columns[12].Caption = "Lager";
      gridViewList.Columns[12].Width = 40;
      gridViewList.Columns[12].Visible = true;
      gridViewList.Columns[13].Visible = false;
      gridViewList.Columns[14].Visible = false;
      // Wiegung #1
      gridViewList.Columns[15].Caption = "Einfahrt";
      gridViewList.Columns[16].Caption = "Gewicht 1";
      gridViewList.Columns[16].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      // With "{0:#,#0} kg", a weight of 24000 is shown with the current culture's group separator,
      // for example "24,000 kg". A value of 0 still shows as "0 kg" because of the trailing 0 in
      // the pattern.
      gridViewList.Columns[16].DisplayFormat.FormatString = "{0:#,#0} kg";
      gridViewList.Columns[17].Visible = false;
      gridViewList.Columns[18].Visible = false;
      gridViewList.Columns[19].Visible = false;
      //Wiegung #2
      gridViewList.Columns[20].Caption = "Ausfahrt";
      gridViewList.Columns[21].Caption = "Gewicht 2";
      gridViewList.Columns[21].DisplayFormat.FormatType=DevExpress.Utils.FormatType.Numeric;
      gridViewList.Columns[21].DisplayFormat.FormatString = "{0:#,#0} kg";
      gridViewList.Columns[22].Visible = false;
      gridViewList.Columns[23].Visible = false;
      gridViewList.Columns[24].Visible = false;
      gridViewList.Columns[25].Caption = "Differenzgewicht";
      gridViewList.Columns[25].DisplayFormat.FormatType=DevExpress.Utils.FormatType.Numeric;
      gridViewList.Columns[25].DisplayFormat.FormatString = "{0:#,#0} kg";

      gridViewList.Columns[26].Visible = false;
      gridViewList.Columns[27].Visible = false;
      gridViewList.Columns[28].Visible = false;
      gridViewList.Columns[29].Visible = false;
      gridViewList.Columns[30].Visible = false;
      gridViewList.Columns[31].Visible = false;
      gridViewList.Columns[32].Visible = false;
      gridViewList.Columns[33].Visible = false;
      gridViewList.Columns[34].Visible = false;
      gridViewList.Columns[35].Visible = false;
      gridViewList.Columns[36].Visible = false;
      gridViewList.Columns[37].Caption = "Lief.-Nr";
      gridViewList.Columns[38].Visible = false;
      // Column indexes here and below follow the column order of the WAAGE query result, so
      // changing that query shifts every index in this file.
      writer = WAAGE.CreateWriter(dbInstance);


      // One handler serves both the per-group summary and the footer total of column 25, which are
      // registered below.
      gridViewList.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(gridViewList_CustomSummaryCalculate);
      base.OnLoad(e);

      // The group summary puts a net-weight total under column 25 in each group footer.
      // SummaryType Custom routes it through gridViewList_CustomSummaryCalculate.
      GridGroupSummaryItem gridGroupSummaryItemGewNetto = new GridGroupSummaryItem();
      gridGroupSummaryItemGewNetto.FieldName = gridViewList.Columns[25].FieldName;
      gridGroupSummaryItemGewNetto.SummaryType = DevExpress.Data.SummaryItemType.Custom;
      gridGroupSummaryItemGewNetto.ShowInGroupColumnFooter = gridViewList.Columns[25];
      // The summaries use the same number pattern as the cells but without the "kg" suffix.
      gridGroupSummaryItemGewNetto.DisplayFormat = "{0:#,#0}";
      gridViewList.GroupSummary.Add(gridGroupSummaryItemGewNetto);
      // The footer total of column 25 uses the same custom calculation, so DBNull rows are skipped
      // there too.
      gridViewList.Columns[25].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
      gridViewList.Columns[25].SummaryItem.DisplayFormat = "{0:#,#0}";
      gridViewList.OptionsView.ShowFooter = true;
      // Footer totals are recomputed when rows change, for example after RemoveCompleteRows
      // deletes rows from the view.
      gridViewList.OptionsBehavior.AutoUpdateTotalSummary = true;
      // WG_NR_ENABLED decides the final visibility of the scale column, overriding what was set
      // above and any layout base.OnLoad may have restored.
      if(cfg.WG_NR_ENABLED == "1") {
        if(!gridViewList.Columns[2].Visible) {
          gridViewList.Columns[2].Visible = true;
          // Setting VisibleIndex to the AbsoluteIndex puts the re-shown column back at its place
          // in the column collection instead of wherever showing it placed it.
          gridViewList.Columns[2].VisibleIndex = gridViewList.Columns[2].AbsoluteIndex;
        }
      } else if(gridViewList.Columns[2].Visible) {
        gridViewList.Columns[2].Visible = false;
      }
    }
    
    private void gridViewList_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
      GridView view = sender as GridView;
      GridSummaryItem item = e.Item as GridSummaryItem;
      // The custom summary for column 25 runs in three passes: Start creates a fresh SumCalculator
      // per group or footer, Calculate adds each row, and Finalize swaps the accumulator for its
      // decimal total.
      if(e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start) {
        // Start runs once per group and once for the footer, so each gets its own accumulator.
        if(item.FieldName == view.Columns[25].FieldName) {
          e.TotalValue = new SumCalculator();
        }
      }
      if(e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate) {
        if(item.FieldName == view.Columns[25].FieldName) {
          // Each row's value is read through the view, so DBNull entries are skipped and a group
          // with only open weighings sums to 0 instead of failing in Convert.ToDecimal.
          object valAsObject = view.GetRowCellValue(e.RowHandle, gridViewList.Columns[25]);
          if(valAsObject != DBNull.Value) {
            ((SumCalculator)e.TotalValue).Add(Convert.ToDecimal(valAsObject));
          }
        }
      }
      if(e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize) {
        // Only a SumCalculator is unwrapped, so a summary for another field keeps whatever
        // TotalValue it already had.
        if(e.TotalValue is SumCalculator) {
          if(item.FieldName == view.Columns[25].FieldName) {
            // Example: net weights 14500, DBNull and 3200 accumulate to 17700, which the display
            // format shows as 17,700.
            e.TotalValue = ((SumCalculator)e.TotalValue).Value;
          }
        }
      }
    }

    /// <summary>
    /// base.OnActivated runs first. The grouping sync below runs only once, and later activations
    /// do nothing more here.
    /// </summary>
    protected override void OnActivated(EventArgs e) {
      base.OnActivated(e);
      if(firstTimeActivated) {
        firstTimeActivated = false;

        // The checkboxes take over the grid's restored grouping on first activation. The swap
        // keeps the on-screen order equal to the actual group order.
        chkGroupLager.Checked = gridViewList.Columns[12].GroupIndex >= 0;
        chkGroupFall.Checked = gridViewList.Columns[1].GroupIndex >= 0;
        // Example: Lager with GroupIndex 1 and Fall with GroupIndex 0 means Fall is grouped first,
        // so the two checkboxes swap panel columns 0 and 2.
        if(gridViewList.Columns[12].GroupIndex >= 0 && gridViewList.Columns[1].GroupIndex >= 0) {
          if(gridViewList.Columns[12].GroupIndex > gridViewList.Columns[1].GroupIndex) {
            SwitchGroupCheckboxes(chkGroupLager, chkGroupFall);
          }
        }

        chkGroupKunde.Checked = gridViewList.Columns[7].GroupIndex >= 0;
        chkGroupArtikel.Checked = gridViewList.Columns[10].GroupIndex >= 0;
        if(gridViewList.Columns[7].GroupIndex >= 0 && gridViewList.Columns[10].GroupIndex >= 0) {
          if(gridViewList.Columns[7].GroupIndex > gridViewList.Columns[10].GroupIndex) {
            SwitchGroupCheckboxes(chkGroupKunde, chkGroupArtikel);
          }
        }

        // Groups start expanded, so only the collapse button can be offered, and only when at
        // least one grouping checkbox is checked.
        gridViewList.ExpandAllGroups();
        btnExpandAll.Visible = false;
        btnCollapseAll.Visible = chkGroupKunde.Checked || chkGroupArtikel.Checked || chkGroupFall.Checked || chkGroupLager.Checked;
      }
    }

    /// <summary>
    /// The left-to-right column order of two checkboxes in the layout panel encodes which of the
    /// two fields is grouped first.
    /// </summary>
    private void SwitchGroupCheckboxes(CheckEdit chkGroup1, CheckEdit chkGroup2) {
      // In the designer layout Lager sits in column 0, Fall in 2, Kunde in 4 and Artikel in 6.
      // Swapping exchanges two of these numbers and leaves the toggle buttons in columns 1 and 5
      // where they are.
      int iPos1 = tableLayoutPanelGroup.GetColumn(chkGroup1);
      int iPos2 = tableLayoutPanelGroup.GetColumn(chkGroup2);

      tableLayoutPanelGroup.SetColumn(chkGroup1, iPos2);
      tableLayoutPanelGroup.SetColumn(chkGroup2, iPos1);
    }

    /// <summary>
    /// Reloads through this form's Search before the base refresh, so the current "alle" state and
    /// search text apply.
    /// </summary>
    protected override void RefreshData() {
      Search();
      base.RefreshData();
    }

    protected override void Search()
    {
      // The value stays -1 when the scale column is hidden or the search box is empty.
      short WgNr = -1;
      // When the scale column is shown, the search text is first tried as a scale number. A
      // positive result filters by scale and drops the text pattern.
      if( gridViewList.Columns[2].Visible && !String.IsNullOrEmpty(edtSearch.Text) ) {
        // WG_NR_N_get turns the search text into a scale number. Only a result above 0 is treated
        // as a match below.
        WgNr = cfg.WG_NR_N_get(edtSearch.Text);
      }
      // Example: if the text maps to scale 2, the pattern is replaced by an empty string. If it
      // maps to 0 or -1, that number is passed together with the normal pattern.
      gridData.DataSource = WAAGE.Search(dbInstance, WgNr, chkSearchAll.Checked, 
        WgNr > 0 ? string.Empty : SearchPattern);
      base.Search();

      // The grouping survives a new search, so the groups are expanded again and the
      // expand/collapse buttons reset to match.
      gridViewList.ExpandAllGroups();
      btnExpandAll.Visible = false;
      btnCollapseAll.Visible = chkGroupKunde.Checked || chkGroupArtikel.Checked || chkGroupFall.Checked || chkGroupLager.Checked;
    }

    /// <summary>
    /// Sets the state of this form's function buttons from the current selection after the base has
    /// updated its own buttons.
    /// </summary>
    public override void UpdateCmdUI() {
      base.UpdateCmdUI();
      int [] rows = gridViewList.GetSelectedRows();
      // Export and Lieferung need at least one selected row.
      btnFnExport.Enabled = btnFnStreifen.Enabled = rows.Length > 0;
      // Reset is offered only for exactly one selected row that already has a second weight.
      btnFnResetWg2.Enabled = rows.Length == 1 && gridViewList.GetDataRow(gridViewList.GetSelectedRows()[0])[21] != DBNull.Value;
    }
    
    private void chkSearchAll_CheckedChanged(object sender, EventArgs e)
    {
      // Only user clicks trigger a search. Programmatic changes to Checked, for example in the
      // designer, leave the current data alone.
      if(chkSearchAll.Focused) {
        Search();
      }
    }
    
    /// <summary>
    /// frmWaageEdit gets e.RowData, and the weights are read back from it afterwards. Any result
    /// other than OK cancels the new row.
    /// </summary>
    protected override void OnNew(XGridRowCancelEventArgs e) {
      frmWaageEdit f = new frmWaageEdit(dbInstance, e.RowData);
      e.Cancel = f.ShowDialog() != DialogResult.OK;

      base.OnNew (e);
      // The task list is invalidated after every new entry attempt, whether cancelled or not.
      frmAufgaben.InvalidateAufgaben(base.MdiParent);
      
      // These flags carry the dialog result over to New(), which runs after base.OnNew and decides
      // on delivery entry and auto-printing.
      bErfWiegung1 = !e.Cancel && e.RowData[16] != DBNull.Value;
      bErfWiegung2 = !e.Cancel && e.RowData[21] != DBNull.Value;
    }

    /// <summary>
    /// A "{0}" in the report file name is replaced by the transaction type, for example
    /// "waage{0}.repx" with type "2" gives "waage2.repx". If that file does not exist, the
    /// placeholder is removed and "waage.repx" is used.
    /// </summary>
    public static string GetAutoPrintReportFilename(string basefilename, string wg_fall) {
      // A name without "{0}" is returned unchanged and its existence is not checked.
      string filename = basefilename;
      if(basefilename.Contains("{0}")) {
        filename = string.Format(basefilename, wg_fall);
        if(!System.IO.File.Exists(filename)) {
          // fallback
          filename = basefilename.Replace("{0}", "");
        }
      }
      return filename;
    }

    /// <summary>
    /// Prints after the first weighing using the Report1, Printer1, DruckAnzahl1 and DruckSchacht1
    /// settings. PrintAuto does the same with the second-weighing settings.
    /// </summary>
    public static void PrintAuto1(Form mdiParent, PELVIVEL.Getreideaufkauf.Waage.Config waageCfg, Instance dbInstance, string wg_id, string wg_fall) {
      rptWaage reportAuto = new rptWaage(dbInstance, wg_id,
          GetAutoPrintReportFilename(waageCfg.Report1, wg_fall));
      // A printer setting of "0" means preview instead of direct printing.
      if(waageCfg.Printer1 == "0") {
        frmPreview.Preview(mdiParent, reportAuto);
      } else {
        // The number of copies and the tray come from DruckAnzahl1 and DruckSchacht1.
        frmPreview.Print(reportAuto, waageCfg.Printer1, waageCfg.DruckAnzahl1, waageCfg.DruckSchacht1);
      }
    }

    /// <summary>
    /// Second-weighing ticket print, called from both New and Edit with the transaction type for
    /// the file-name placeholder.
    /// </summary>
    public static void PrintAuto(Form mdiParent, PELVIVEL.Getreideaufkauf.Waage.Config waageCfg, Instance dbInstance, string wg_id, string wg_fall) {
      rptWaage reportAuto = new rptWaage(dbInstance, wg_id, 
        GetAutoPrintReportFilename(waageCfg.Report, wg_fall));
      if(waageCfg.Printer == "0") {
        frmPreview.Preview(mdiParent, reportAuto);
      } else {
        frmPreview.Print(reportAuto, waageCfg.Printer, waageCfg.DruckAnzahl, waageCfg.DruckSchacht);
      }
    }

    /// <summary>
    /// Label print. Unlike the other two print methods, ReportE is used as configured with no "{0}"
    /// substitution, and the user may be asked first.
    /// </summary>
    public static void PrintAutoE(Form mdiParent, PELVIVEL.Getreideaufkauf.Waage.Config waageCfg, Instance dbInstance, string wg_id) {
      
      // When a weigh ticket was printed just before, a short pause and a message pump run before
      // the label prompt.
      if(waageCfg.Report != String.Empty) {
        System.Threading.Thread.Sleep(100);
        Application.DoEvents();
      }
      
      // When DruckFrageE is set, any answer other than Yes skips the label without printing or
      // previewing.
      if(waageCfg.DruckFrageE) {
        if(MessageBox.Show("Etikettendruck starten?", "Etikettendruck", MessageBoxButtons.YesNo, 
          MessageBoxIcon.Question) != DialogResult.Yes) {
            return;
        }
      }

      rptWaage reportAuto = new rptWaage(dbInstance, wg_id, waageCfg.ReportE);
      if(waageCfg.PrinterE == "0") {
        frmPreview.Preview(mdiParent, reportAuto);
      } else {
        frmPreview.Print(reportAuto, waageCfg.PrinterE, waageCfg.DruckAnzahlE, waageCfg.DruckSchachtE);
      }
    }

    /// <summary>
    /// Runs after OnNew. Waage.Config is read anew on each call, so changed print and delivery
    /// settings take effect without reopening the form.
    /// </summary>
    protected override void New() {
      base.New ();

      // This local cfg hides the cfg field. It holds the report, printer, ErfassungWS and
      // DruckFallE settings.
      PELVIVEL.Getreideaufkauf.Waage.Config cfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
      cfg.Read();

      int [] rows = gridViewList.GetSelectedRows();
      for(int i = 0 ; i < rows.Length ; ++i) {
        DataRow dr = gridViewList.GetDataRow(rows[i]);
        // ErfassungWS selects after which weighing the delivery form opens: 1 after the first, 2
        // after the second. Any other value skips it here.
        if( (cfg.ErfassungWS == 1 && bErfWiegung1) ||
            (cfg.ErfassungWS == 2 && bErfWiegung2) ) {
            // The delivery list is invalidated only when a delivery was actually saved.
            if( WiegestreifenNeu(base.MdiParent, this.dbInstance, gridViewList.GetDataRow(rows[i])) ) {
              frmAufgaben.InvalidateWiegestreifen(base.MdiParent);
            }
          }

        // Prints run in this order: first-weighing ticket, second-weighing ticket, then labels. A
        // new entry with both weights entered can trigger all three.
        if( bErfWiegung1 && cfg.Report1 != String.Empty ) {
          PrintAuto1(base.MdiParent, cfg, dbInstance, dr[0].ToString(), dr[1].ToString()); 
        }

        if( bErfWiegung2 && cfg.Report != String.Empty ) {
          PrintAuto(base.MdiParent, cfg, dbInstance, dr[0].ToString(), dr[1].ToString());
        }
        // DruckFallE lists transaction types separated by ';' or ','. For example, "1;2" prints
        // labels only when column 1 is "1" or "2". An exact string match is required, so a list
        // entry with spaces around it never matches.
        if( bErfWiegung2 && cfg.ReportE != String.Empty &&
          new List<string>(cfg.DruckFallE.Split(';', ',')).Contains(dr[1].ToString())) {
          PrintAutoE(base.MdiParent, cfg, dbInstance, dr[0].ToString());
        }
      }
     
      // Only the default list of open weighings drops rows that now have both weights. With "alle"
      // checked or a search pattern set, the complete rows stay visible.
      if(!chkSearchAll.Checked && SearchPattern == String.Empty ) {
        RemoveCompleteRows();
      }
    }

    /// <summary>
    /// Only the selected rows, which are the ones just created or edited, are checked for
    /// completeness.
    /// </summary>
    private void RemoveCompleteRows() {
      int [] rows = gridViewList.GetSelectedRows();
      for(int i = 0; i < rows.Length; i++) {
        DataRow dr = gridViewList.GetDataRow(rows[i]);
        // A row counts as complete when both weight columns 16 and 21 hold values.
        if(dr[16] != DBNull.Value && dr[21] != DBNull.Value) {
          gridViewList.DeleteRow(rows[i]);
        }
      }
    }

    /// <summary>
    /// Returns true when a new delivery was confirmed or when an already linked one was confirmed
    /// through WiegestreifenEdit. drWaage is changed in place with the delivery id, the delivery
    /// number and any fields the delivery form passed back.
    /// </summary>
    public static bool WiegestreifenNeu(Form mdiParent, PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, DataRow drWaage) {
      bool neuZettelAngelegt = false;
      // Delivery records are created only for transaction types "1" and "2". For all other types
      // the method returns false without touching the database.
      if(drWaage[1].ToString() == "1" || drWaage[1].ToString() == "2") {
        using(Tools.SQL.ISQLQuery query = dbInstance.CreateQuery()) {
          query.SetParam("WG_ID", drWaage[0]);
          // Looks up a delivery already mapped to this weighing in MAP_WIEGESTR. A null or DBNull
          // result means none exists.
          object wsidAsObject  = query.ExecuteScalar("SELECT WS_ID FROM MAP_WIEGESTR WHERE WG_ID = :WG_ID", false, false);
          
          // An existing delivery linked to this weighing is reused and opened for edit rather than
          // duplicated. Its id is written to column 36 first, because WiegestreifenEdit reads it
          // from there.
          if(wsidAsObject != null && wsidAsObject != DBNull.Value) {
            drWaage[36] = wsidAsObject;
            neuZettelAngelegt = WiegestreifenEdit(mdiParent, dbInstance, drWaage);
          } else {
            // The table from WIEGESTR.Select provides the delivery row layout. The new row is
            // added to it before the dialog opens.
            DataTable dtStreifen = WIEGESTR.Select(dbInstance, true, -1);
            DataRow drStrNew = dtStreifen.NewRow();
            // Column mappings from weighing to delivery are 0→1, 9→8, 6→4, 15→15 and 12→14. These
            // indexes must match both query layouts.
            drStrNew[1] = drWaage[0];
            drStrNew[8] = drWaage[9];
            drStrNew[4] = drWaage[6];
            drStrNew[15] = drWaage[15];
            // A new delivery starts with column 28 set to 1.0 and column 39 set to 0.
            drStrNew[28] = 1.0d;
            drStrNew[14] = drWaage[12];
            // Type "1" stores direction 1 and type "2" stores -1. The default branch is
            // unreachable after the check above.
            switch(drWaage[1].ToString()) {
              case "1":
                drStrNew[3] = 1; // Einlagerung
                break;
              case "2":
                drStrNew[3] = -1; // Auslagerung
                break;
              default:
                throw new ApplicationException("Erfassung von Lieferungen für den Geschäftsfall nicht " + 
                  drWaage[1].ToString() + " unterstützt");
            }
            
            drStrNew[39] = 0;
            dtStreifen.Rows.Add(drStrNew);

            // The form edits drStrNew directly, which is why its columns 0 and 2 can be read back
            // after OK.
            frmStreifenEdit f = new frmStreifenEdit(dbInstance, drStrNew);
            f.SetArtikel(drWaage[9]);
            f.SetSilo(drWaage[13]);

            // 1. Wiegung und Nachgewicht setzen
            if(drWaage[16] != DBNull.Value && drWaage[21] != DBNull.Value) {
              decimal gewichtein = Convert.ToDecimal(drWaage[16]);
              decimal gewichtaus = Convert.ToDecimal(drWaage[21]);
              // Net weight is the absolute difference, so the order of the weighings does not
              // matter: 24,000 kg in and 9,500 kg out gives 14,500, and so does the reverse.
              decimal gewichtdiff = Math.Abs(gewichtein - gewichtaus);
              f.SetWaage(gewichtdiff);
            }

            // On cancel the method returns false and drWaage keeps its values.
            if(f.ShowDialog() == DialogResult.OK) {
              // 'Daten der Lieferungen für den aktuellen Zettel an "Wiegung" weiterleiten...
              drWaage[36] = drStrNew[0];
              // The weighing's columns 36 and 37 receive the delivery id and number. Edit and
              // btnFnStreifen_Click later use column 36 to open the existing delivery.
              drWaage[37] = drStrNew[2];
              // DataRowWaageUpdated is null when the delivery form changed nothing that belongs to
              // the weighing. Only then are store, silo, customer and article left as they were.
              if(f.DataRowWaageUpdated != null) {
                drWaage[12] = f.DataRowWaageUpdated[12];
                drWaage[13] = f.DataRowWaageUpdated[13];
                drWaage[6] = f.DataRowWaageUpdated[6];
                drWaage[7] = f.DataRowWaageUpdated[7];
                drWaage[9] = f.DataRowWaageUpdated[9];
                drWaage[10] = f.DataRowWaageUpdated[10];
              }
              neuZettelAngelegt = true;
            }
          }
        }
      }
      return neuZettelAngelegt;
    }
    
    /// <summary>
    /// The old weights are captured before the dialog because frmWaageEdit works on e.RowData
    /// itself.
    /// </summary>
    protected override void OnEdit(XGridRowCancelEventArgs e) {
      object gewichtAlt1 = e.RowData[16];
      object gewichtAlt2 = e.RowData[21];

      frmWaageEdit frm = new frmWaageEdit(dbInstance, e.RowData);
      e.Cancel = frm.ShowDialog() != DialogResult.OK;

      base.OnEdit (e);
      frmAufgaben.InvalidateAufgaben(base.MdiParent);

      // Editing never counts as a first weighing, so Edit only handles delivery records and prints
      // that belong to the second weighing.
      bErfWiegung1 = false;
      // A second weighing counts as newly captured when column 21 was empty before the dialog and
      // is filled after it.
      bErfWiegung2 = !e.Cancel && ( gewichtAlt2 == DBNull.Value && e.RowData[21] != DBNull.Value );
      // A second weighing that already existed also triggers follow-up work when either weight
      // changed. This term does not check e.Cancel, so it compares against e.RowData after a
      // cancelled dialog too.
      bErfWiegung2 = bErfWiegung2 || ( gewichtAlt2 != DBNull.Value && 
           ( !gewichtAlt1.Equals(e.RowData[16]) || !gewichtAlt2.Equals(e.RowData[21]) ));
    }
    
    /// <summary>
    /// Runs after OnEdit and acts only when bErfWiegung2 is set. For each selected row it edits the
    /// linked delivery or creates one, then prints.
    /// </summary>
    protected override void Edit() {
      base.Edit();

      PELVIVEL.Getreideaufkauf.Waage.Config cfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
      cfg.Read();

      if(bErfWiegung2) {
        int [] rows = gridViewList.GetSelectedRows();
        for(int i = 0 ; i < rows.Length ; ++i) {
          DataRow dr = gridViewList.GetDataRow(rows[i]);
          if(dr[36] != DBNull.Value) {
            if(WiegestreifenEdit(base.MdiParent, this.dbInstance, gridViewList.GetDataRow(rows[i]))) {
              frmAufgaben.InvalidateWiegestreifen(base.MdiParent);
            }
          } else if(cfg.ErfassungWS > 0) {
            if(WiegestreifenNeu(base.MdiParent, this.dbInstance, gridViewList.GetDataRow(rows[i]))) {
              frmAufgaben.InvalidateWiegestreifen(base.MdiParent);
            }
          }

          // Unlike New, no first-weighing ticket is printed here, because OnEdit always clears
          // bErfWiegung1.
          if(cfg.Report != String.Empty ) {
            PrintAuto(base.MdiParent, cfg, dbInstance, dr[0].ToString(), dr[1].ToString());
          }
          if(cfg.ReportE != String.Empty &&
            new List<string>(cfg.DruckFallE.Split(';', ',')).Contains(dr[1].ToString())) {
            PrintAutoE(base.MdiParent, cfg, dbInstance, dr[0].ToString());
          }
        }
      }
      
      // The same completeness rule as in New removes rows that have just been finished from the
      // default open list.
      if(!chkSearchAll.Checked && SearchPattern == String.Empty ) {
        RemoveCompleteRows();
      }
    }

    /// <summary>
    /// Returns true only when the delivery dialog closes with OK. It returns false when column 36
    /// is empty, when the lookup does not give exactly one row, or when the dialog is cancelled.
    /// </summary>
    public static bool WiegestreifenEdit(Form mdiParent, PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, DataRow drWaage) {
      bool retVal = false;
      if(drWaage[36] != DBNull.Value) {//"WS_ID"
        DataTable dtStreifen = WIEGESTR.Select(dbInstance, true, drWaage[36]);
        if(dtStreifen.Rows.Count == 1) {
            using (ISQLQuery query = dbInstance.CreateQuery()) {
              frmStreifenEdit f = new frmStreifenEdit(dbInstance, dtStreifen.Rows[0]);

              // Nachgewicht beachten
              if(drWaage[16] != DBNull.Value && drWaage[21] != DBNull.Value) {
                decimal gewichtein = Convert.ToDecimal(drWaage[16]);
                decimal gewichtaus = Convert.ToDecimal(drWaage[21]);

                // Example: 24,000 and 9,500 give 14,500. If the delivery's column 16 already holds
                // decimal 14500, the form opens unmodified.
                decimal newWert = Math.Abs(gewichtein - gewichtaus);
                // Equals on a boxed value also compares types, so a stored value that is not a
                // decimal is always treated as changed and marks the form modified.
                if(!dtStreifen.Rows[0][16].Equals(newWert)) {
                  f.SetWaage(newWert);
                  f.Modified = true;
                }
              }
              
              // The dialog opens even when the weights are incomplete, in which case the delivery
              // weight is left as stored.
              retVal = f.ShowDialog() == DialogResult.OK;
              
              if(retVal) {
                // 'Daten der Lieferung/en für den aktuellen Zettel an "Wiegung" weiterleiten...
                if(f.DataRowWaageUpdated != null) {
                  drWaage[12] = f.DataRowWaageUpdated[12];
                  drWaage[13] = f.DataRowWaageUpdated[13];
                  drWaage[6] = f.DataRowWaageUpdated[6];
                  drWaage[7] = f.DataRowWaageUpdated[7];
                  drWaage[9] = f.DataRowWaageUpdated[9];
                  drWaage[10] = f.DataRowWaageUpdated[10];
                }
              } else if(f.LinkAbrechClicked) {
                frmStreifen.ShowFrmAbrechForWiegestr(mdiParent, dbInstance, dtStreifen.Rows[0]);
              }
            }
          }
      }
      return retVal;
    }

    /// <summary>
    /// Works through the base class's writer query. The MAP_WIEGESTR lookup decides between a
    /// three-way prompt and a plain delete.
    /// </summary>
    protected override void OnDelete(XGridRowCancelEventArgs e)
    {
      writer.Query.SetParam("WG_ID", e.RowData[0]);
      // The linked delivery is looked up before deleting, so the user can choose to delete it too
      // (Yes), keep it but unlink it (No), or abort (Cancel).
      writer.Query.ExecuteCommand(@"SELECT WS_ID, WS_NR FROM MAP_WIEGESTR WHERE WG_ID = :WG_ID", SQLQueryType.SQLSelect);
      if(writer.Query.GetRowCount() > 0) {

        // [0,0] and [0,1] are the WS_ID and WS_NR of the first result row.
        object wstr_id = writer.Query[0,0];

        DialogResult rc = MessageBox.Show(this, "Die zu dieser Wiegung gehörige Lieferung "+writer.Query[0,1].ToString()+" ebenfalls löschen?", 
          "Löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        e.Cancel = rc == DialogResult.Cancel;
        switch(rc) {
          case DialogResult.Cancel:
            e.Cancel = true;
            break;
          case DialogResult.Yes:
            // Yes deletes the delivery only when CanDeleteWS allows it. Otherwise the whole delete
            // is cancelled and the weighing stays as well.
            e.Cancel = !WIEGESTR.CanDeleteWS(writer.Query, wstr_id);
            if(WIEGESTR.CanDeleteWS(writer.Query, wstr_id)) {
              // The preparation step, the delivery delete and the weighing delete share one
              // transaction, so a failure cannot leave one removed without the other.
              writer.BeginTransaction();
              WIEGESTR.PrepareDeleteWS(writer.Query, wstr_id);
              writer.Query.SetParam("WS_ID", wstr_id);
              writer.Query.ExecuteCommand("DELETE FROM MAP_WIEGESTR WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
              writer.Delete(e.RowData);
              writer.CommitTransaction();
              frmAufgaben.InvalidateWiegestreifen(base.MdiParent);
            } else {
              e.Cancel = true;
            }  
            break;
          case DialogResult.No:
            writer.BeginTransaction();
            writer.Query.SetParam("WS_ID", wstr_id);
            // With No, the delivery survives with WG_ID set to NULL before the weighing row is
            // removed.
            writer.Query.ExecuteCommand("UPDATE MAP_WIEGESTR SET WG_ID = NULL WHERE WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
            writer.Delete(e.RowData);
            writer.CommitTransaction();
            break;
        }
      } else {
        // Without a linked delivery the weighing is deleted without a prompt here.
        writer.Delete(e.RowData);
      }
      // base.OnDelete runs in every branch, with e.Cancel holding the outcome chosen above.
      base.OnDelete (e);
    }

    /// <summary>
    /// Manual print passes e.CSVString(0) as the id argument and an empty file name, unlike the
    /// auto-print paths, which pass a configured file.
    /// </summary>
    protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e) {
      if(preview) {
        frmPreview.Preview(base.MdiParent, new rptWaage(dbInstance, e.CSVString(0), String.Empty));
      } else {
        frmPreview.PrintDialog(new rptWaage(dbInstance, e.CSVString(0), String.Empty));
      }
      base.OnPrint(preview, e);
    }
    
    /// <summary>
    /// Walks the selected rows. A cancelled delivery dialog or a declined prompt stops the loop for
    /// all remaining rows, while an unsupported transaction type only shows a hint and moves on.
    /// </summary>
    private void btnFnStreifen_Click(object sender, EventArgs e)
    {
      int [] rows = gridViewList.GetSelectedRows();
      for(int i = 0 ; i < rows.Length ; ++i) {
        DataRow dr = gridViewList.GetDataRow(rows[i]);
        
        if(dr[36] != DBNull.Value) { // WS_ID
          if(!WiegestreifenEdit(base.MdiParent, this.dbInstance, gridViewList.GetDataRow(rows[i]))) {
            break;
          } else {
            frmAufgaben.InvalidateWiegestreifen(base.MdiParent);
          }
        } else {
          if(MessageBox.Show(this, "Keine Lieferdaten für diese Wiegung vorhanden. Wollen Sie eine neue Lieferung anlegen?", 
              "Lieferung", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
            // Abbrechen
            break;
          }

          // Neue Lieferung erfassen
          if(dr[1].ToString() == "1" || dr[1].ToString() == "2") {
            if(!WiegestreifenNeu(base.MdiParent, this.dbInstance, gridViewList.GetDataRow(rows[i]))) {
              break;
            } else {
              frmAufgaben.InvalidateWiegestreifen(base.MdiParent);
            }
          } else {
            MessageBox.Show(this, "Das Erfassen einer Lieferung für den Geschäftsfall " +
              dr[1].ToString() + " ist nicht möglich ", "Hinweis",  MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
    }

    /// <summary>
    /// Each selected row is handed to the wizard's selection page before the wizard opens modally.
    /// </summary>
    private void btnFnExport_Click(object sender, EventArgs e) {
      int [] rows = gridViewList.GetSelectedRows();
      frmWizardExportSCWaage frm = new frmWizardExportSCWaage(dbInstance);
      for(int i = 0 ; i < rows.Length ; ++i) {
        DataRow dr = gridViewList.GetDataRow(rows[i]);
        frm.pageAuswahl.AddWiegung(dr);
      }
      frm.ShowDialog();
    }
    
    private void btnFnResetWg2_Click(object sender, EventArgs e) {
      // This check runs again even though UpdateCmdUI enables the button only for exactly one
      // selected row.
      if(gridViewList.GetSelectedRows().Length != 1) {
        return;
      }
      if(MessageBox.Show("Wollen Sie die 2. Wiegung zurücksetzen und wiederholen?", 
          "Wiegung zurücksetzen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
        return;
      }

      DataRow dr = gridViewList.GetDataRow(gridViewList.GetSelectedRows()[0]);

      if(dr[36] != DBNull.Value) { // WS_ID
        DataTable dtStreifen = WIEGESTR.Select(dbInstance, true, dr[36]);
        // A lookup count other than 1 skips both messages and goes straight to the reset.
        if(dtStreifen.Rows.Count == 1) {
          // A delivery with a value above 0 in column 38 is treated as already settled, and
          // resetting is refused.
          if (dtStreifen.Rows[0][38] != DBNull.Value &&
              Convert.ToInt32(dtStreifen.Rows[0][38]) > 0) {
            MessageBox.Show(this, "Die zugehörige Lieferung wurde bereits abgerechnet. Zurücksetzen der 2. Wiegung nicht erlaubt.", 
                "Hinweis",  MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
          } else {
            MessageBox.Show(this, "ACHTUNG: Kontrollieren Sie nach Neuerfassung der 2. Wiegung auch die Daten " +
              "der zugehörigen Lieferung " + dtStreifen.Rows[0][2]  + "!", 
              "Hinweis",  MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }

      // Second-weighing time, weight, column 23 and net weight are cleared so the edit dialog
      // opens as a fresh second weighing.
      dr[20] = DBNull.Value;
      dr[21] = DBNull.Value;
      dr[23] = DBNull.Value;
      dr[25] = DBNull.Value;

      // The edit runs through the normal edit button, so OnEdit/Edit handle delivery update and
      // printing as for any completed weighing.
      btnEdit.PerformClick();

      // The stored row is read back afterwards, so a cancelled edit restores the database values
      // instead of leaving the columns empty.
      DataTable dt1 = WAAGE.Select(dbInstance, 0, true, dr[0]);
      // A count other than 1 leaves the four columns empty in the grid row.
      if(dt1.Rows.Count == 1) {
        dr[20] = dt1.Rows[0][20];
        dr[21] = dt1.Rows[0][21];
        dr[23] = dt1.Rows[0][23];
        dr[25] = dt1.Rows[0][25];
      }
    }

    /// <summary>
    /// Everything is ungrouped first, because Group() appends at the end. Regrouping in panel order
    /// then yields Lager/Fall before Kunde/Artikel, each pair in its on-screen order.
    /// </summary>
    private void UpdateGroup() {
      gridViewList.Columns[12].UnGroup();
      gridViewList.Columns[1].UnGroup();
      gridViewList.Columns[7].UnGroup();
      gridViewList.Columns[10].UnGroup();

      // With the default layout, Lager (column 0) is left of Fall (column 2), so Lager is grouped
      // first when both are checked.
      if(tableLayoutPanelGroup.GetColumn(chkGroupLager) < tableLayoutPanelGroup.GetColumn(chkGroupFall)) {
        if(chkGroupLager.Checked) {
          gridViewList.Columns[12].Group();
        }
        if(chkGroupFall.Checked) {
          gridViewList.Columns[1].Group();
        }
      } else {
        if(chkGroupFall.Checked) {
          gridViewList.Columns[1].Group();
        }
        if(chkGroupLager.Checked) {
          gridViewList.Columns[12].Group();
        }
      }

      if(tableLayoutPanelGroup.GetColumn(chkGroupKunde) < tableLayoutPanelGroup.GetColumn(chkGroupArtikel)) {
        if(chkGroupKunde.Checked) {
          gridViewList.Columns[7].Group();
        }
        if(chkGroupArtikel.Checked) {
          gridViewList.Columns[10].Group();
        }
      } else {
        if(chkGroupArtikel.Checked) {
          gridViewList.Columns[10].Group();
        }
        if(chkGroupKunde.Checked) {
          gridViewList.Columns[7].Group();
        }
      }

      gridViewList.ExpandAllGroups();
      btnExpandAll.Visible = false;
      btnCollapseAll.Visible = chkGroupKunde.Checked || chkGroupArtikel.Checked || chkGroupFall.Checked || chkGroupLager.Checked;
    }

    /// <summary>
    /// The swap changes the panel order first, and UpdateGroup then rebuilds the grouping from that
    /// order.
    /// </summary>
    private void btnGroupToggleKdArt_Click(object sender, EventArgs e) {
      SwitchGroupCheckboxes(chkGroupKunde, chkGroupArtikel);
      UpdateGroup();
    }

    /// <summary>
    /// The Focused check limits regrouping to user clicks. The programmatic Checked changes in
    /// OnActivated therefore do not regroup.
    /// </summary>
    private void chkGroupArtikel_CheckedChanged(object sender, EventArgs e) {
      if(chkGroupArtikel.Focused) {
        UpdateGroup();
      }
    }

    private void chkGroupKunde_CheckedChanged(object sender, EventArgs e) {
      if(chkGroupKunde.Focused) {
        UpdateGroup();
      }
    }

    private void chkGroupLager_CheckedChanged(object sender, EventArgs e) {
      if(chkGroupLager.Focused) {
        UpdateGroup();
      }
    }

    private void chkGroupFall_CheckedChanged(object sender, EventArgs e) {
      if(chkGroupFall.Focused) {
        UpdateGroup();
      }
    }

    private void btnGroupToggleLagerFall_Click(object sender, EventArgs e) {
      SwitchGroupCheckboxes(chkGroupLager, chkGroupFall);
      UpdateGroup();
    }

    /// <summary>
    /// Both buttons share one location, so each one hides itself and shows the other.
    /// </summary>
    private void btnCollapseAll_Click(object sender, EventArgs e) {
      gridViewList.CollapseAllGroups();
      btnExpandAll.Visible = true;
      btnCollapseAll.Visible = false;
    }

    private void btnExpandAll_Click(object sender, EventArgs e) {
      gridViewList.ExpandAllGroups();
      btnExpandAll.Visible = false;
      btnCollapseAll.Visible = true;
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      DevExpress.Utils.SuperToolTip superToolTipNew = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItemNew = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItemNew = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTipEdit = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItemEdit = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItemEdit = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTipDel = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItemDel = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItemDel = new DevExpress.Utils.ToolTipItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaage));
      DevExpress.Utils.SuperToolTip superToolTipStreifen = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItemStreifen = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItemStreifen = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTipSearchAll = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTipFnExport = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      this.btnFnStreifen = new DevExpress.XtraEditors.SimpleButton();
      this.chkSearchAll = new DevExpress.XtraEditors.CheckEdit();
      this.lblGroup = new DevExpress.XtraEditors.LabelControl();
      this.btnGroupToggleKdArt = new DevExpress.XtraEditors.SimpleButton();
      this.chkGroupArtikel = new DevExpress.XtraEditors.CheckEdit();
      this.chkGroupKunde = new DevExpress.XtraEditors.CheckEdit();
      this.btnFnExport = new DevExpress.XtraEditors.SimpleButton();
      this.tableLayoutPanelGroup = new System.Windows.Forms.TableLayoutPanel();
      this.chkGroupFall = new DevExpress.XtraEditors.CheckEdit();
      this.btnGroupToggleLagerFall = new DevExpress.XtraEditors.SimpleButton();
      this.chkGroupLager = new DevExpress.XtraEditors.CheckEdit();
      this.btnFnResetWg2 = new DevExpress.XtraEditors.SimpleButton();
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
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupArtikel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupKunde.Properties)).BeginInit();
      this.tableLayoutPanelGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupFall.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupLager.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblSearch
      // 
      this.lblSearch.TabIndex = 0;
      // 
      // btnNew
      // 
      toolTipTitleItemNew.Text = "Eröffnet eine neue Wiegung (Eingabe 1. Gewicht).";
      toolTipItemNew.LeftIndent = 6;
      toolTipItemNew.Text = "Es wird ein Formular angezeigt, in dem die Daten der ersten Wiegung erfasst werden" +
    " können. Anschließend können die Daten der Lieferung erfasst werden (Feuchte, Qu" +
    "alitäten, etc)";
      superToolTipNew.Items.Add(toolTipTitleItemNew);
      superToolTipNew.Items.Add(toolTipItemNew);
      this.btnNew.SuperTip = superToolTipNew;
      // 
      // btnEdit
      // 
      toolTipTitleItemEdit.Text = "Öffnet den gewählten Eintrag zur Vervollständigung der Eingaben (2. Gewicht)";
      toolTipItemEdit.LeftIndent = 6;
      toolTipItemEdit.Text = "Es wird ein Formular angezeigt, in dem die Daten der Wiegung vervollständigt werden" +
    " können. Anschließend können die Daten der Lieferung vervollständigt werden. (" +
    "Aspirationsabfall, etc).";
      superToolTipEdit.Items.Add(toolTipTitleItemEdit);
      superToolTipEdit.Items.Add(toolTipItemEdit);
      this.btnEdit.SuperTip = superToolTipEdit;
      // 
      // btnDel
      // 
      toolTipTitleItemDel.Text = "Löscht die ausgewählten Wiegedaten.";
      toolTipItemDel.LeftIndent = 6;
      toolTipItemDel.Text = "Optional werden dabei auch die Daten der zugehörigen Lieferung gelöscht.";
      superToolTipDel.Items.Add(toolTipTitleItemDel);
      superToolTipDel.Items.Add(toolTipItemDel);
      this.btnDel.SuperTip = superToolTipDel;
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(662, 12);
      this.btnClose.TabIndex = 2;
      // 
      // edtSearch
      // 
      this.edtSearch.Size = new System.Drawing.Size(137, 20);
      this.edtSearch.TabIndex = 1;
      // 
      // panelSearch
      // 
      this.panelSearch.Controls.Add(this.chkSearchAll);
      this.panelSearch.Size = new System.Drawing.Size(242, 25);
      this.panelSearch.TabIndex = 0;
      this.panelSearch.Controls.SetChildIndex(this.chkSearchAll, 0);
      this.panelSearch.Controls.SetChildIndex(this.edtSearch, 0);
      this.panelSearch.Controls.SetChildIndex(this.lblSearch, 0);
      // 
      // panelNewEditDel
      // 
      this.panelNewEditDel.Location = new System.Drawing.Point(261, 12);
      this.panelNewEditDel.TabIndex = 1;
      // 
      // panelGrid
      // 
      this.panelGrid.Location = new System.Drawing.Point(12, 40);
      this.panelGrid.Size = new System.Drawing.Size(750, 256);
      this.panelGrid.TabIndex = 4;
      // 
      // grpFunktionen
      // 
      this.grpFunktionen.Controls.Add(this.btnFnResetWg2);
      this.grpFunktionen.Controls.Add(this.btnFnExport);
      this.grpFunktionen.Controls.Add(this.btnFnStreifen);
      this.grpFunktionen.Location = new System.Drawing.Point(766, 12);
      this.grpFunktionen.Size = new System.Drawing.Size(149, 307);
      this.grpFunktionen.TabIndex = 3;
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnStreifen, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnExport, 0);
      this.grpFunktionen.Controls.SetChildIndex(this.btnFnResetWg2, 0);
      // 
      // btnFnCopy
      // 
      this.btnFnCopy.Location = new System.Drawing.Point(4, 112);
      this.btnFnCopy.TabIndex = 1;
      this.btnFnCopy.Visible = false;
      // 
      // btnFnPreview
      // 
      this.btnFnPreview.Location = new System.Drawing.Point(4, 138);
      this.btnFnPreview.TabIndex = 2;
      // 
      // btnFnPrint
      // 
      this.btnFnPrint.Location = new System.Drawing.Point(4, 164);
      this.btnFnPrint.TabIndex = 3;
      // 
      // btnFnStreifen
      // 
      this.btnFnStreifen.Image = ((System.Drawing.Image)(resources.GetObject("btnFnStreifen.Image")));
      this.btnFnStreifen.Location = new System.Drawing.Point(4, 28);
      this.btnFnStreifen.Name = "btnFnStreifen";
      this.btnFnStreifen.Size = new System.Drawing.Size(140, 20);
      toolTipTitleItemStreifen.Text = "Ruft die Daten der zugehörigen Lieferung auf bzw. legt diesen an.";
      toolTipItemStreifen.LeftIndent = 6;
      toolTipItemStreifen.Text = "Öffnet bzw. Wechselt zur Ansicht der Lieferungen. Falls noch keine Lieferung für" +
    " die Wägung erfasst wurde, kann dies hier nachgeholt werden.";
      superToolTipStreifen.Items.Add(toolTipTitleItemStreifen);
      superToolTipStreifen.Items.Add(toolTipItemStreifen);
      this.btnFnStreifen.SuperTip = superToolTipStreifen;
      this.btnFnStreifen.TabIndex = 0;
      this.btnFnStreifen.Text = "Lieferung";
      this.btnFnStreifen.Click += new System.EventHandler(this.btnFnStreifen_Click);
      // 
      // chkSearchAll
      // 
      this.chkSearchAll.Location = new System.Drawing.Point(188, 1);
      this.chkSearchAll.Name = "chkSearchAll";
      this.chkSearchAll.Properties.Caption = "alle";
      this.chkSearchAll.Size = new System.Drawing.Size(55, 19);
      toolTipTitleItem1.Text = "Alle oder nur unvollständige Wiegungen angezeigen.";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Standardmäßig werden nur die Vorgänge gezeigt die noch nicht abgeschlossen wurden" +
    ". (D.h. wo noch eine Wiegung aussteht)";
      superToolTipSearchAll.Items.Add(toolTipTitleItem1);
      superToolTipSearchAll.Items.Add(toolTipItem1);
      this.chkSearchAll.SuperTip = superToolTipSearchAll;
      this.chkSearchAll.TabIndex = 2;
      this.chkSearchAll.CheckedChanged += new System.EventHandler(this.chkSearchAll_CheckedChanged);
      // 
      // lblGroup
      // 
      this.lblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblGroup.Location = new System.Drawing.Point(9, 297);
      this.lblGroup.Name = "lblGroup";
      this.lblGroup.Size = new System.Drawing.Size(118, 24);
      this.lblGroup.TabIndex = 5;
      this.lblGroup.Text = "Gruppierung nach:";
      // 
      // btnGroupToggleKdArt
      // 
      this.btnGroupToggleKdArt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnGroupToggleKdArt.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupToggleKdArt.Image")));
      this.btnGroupToggleKdArt.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnGroupToggleKdArt.Location = new System.Drawing.Point(283, 3);
      this.btnGroupToggleKdArt.Name = "btnGroupToggleKdArt";
      this.btnGroupToggleKdArt.Size = new System.Drawing.Size(39, 20);
      this.btnGroupToggleKdArt.TabIndex = 7;
      this.btnGroupToggleKdArt.ToolTip = "Gruppierung tauschen";
      this.btnGroupToggleKdArt.Click += new System.EventHandler(this.btnGroupToggleKdArt_Click);
      // 
      // chkGroupArtikel
      // 
      this.chkGroupArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkGroupArtikel.Location = new System.Drawing.Point(333, 3);
      this.chkGroupArtikel.Name = "chkGroupArtikel";
      this.chkGroupArtikel.Properties.Caption = "Artikel";
      this.chkGroupArtikel.Size = new System.Drawing.Size(60, 19);
      this.chkGroupArtikel.TabIndex = 8;
      this.chkGroupArtikel.CheckedChanged += new System.EventHandler(this.chkGroupArtikel_CheckedChanged);
      // 
      // chkGroupKunde
      // 
      this.chkGroupKunde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkGroupKunde.Location = new System.Drawing.Point(213, 3);
      this.chkGroupKunde.Name = "chkGroupKunde";
      this.chkGroupKunde.Properties.Caption = "Kunde";
      this.chkGroupKunde.Size = new System.Drawing.Size(58, 19);
      this.chkGroupKunde.TabIndex = 6;
      this.chkGroupKunde.CheckedChanged += new System.EventHandler(this.chkGroupKunde_CheckedChanged);
      // 
      // btnFnExport
      // 
      this.btnFnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnFnExport.Image")));
      this.btnFnExport.Location = new System.Drawing.Point(4, 54);
      this.btnFnExport.Name = "btnFnExport";
      this.btnFnExport.Size = new System.Drawing.Size(140, 20);
      toolTipTitleItem2.Text = "Exportiert die Daten der markierten Wiegung(en)";
      superToolTipFnExport.Items.Add(toolTipTitleItem2);
      this.btnFnExport.SuperTip = superToolTipFnExport;
      this.btnFnExport.TabIndex = 4;
      this.btnFnExport.Text = "Exportieren";
      this.btnFnExport.Click += new System.EventHandler(this.btnFnExport_Click);
      // 
      // tableLayoutPanelGroup
      // 
      this.tableLayoutPanelGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.tableLayoutPanelGroup.ColumnCount = 7;
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tableLayoutPanelGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tableLayoutPanelGroup.Controls.Add(this.chkGroupFall, 2, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.btnGroupToggleKdArt, 5, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.btnGroupToggleLagerFall, 1, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.chkGroupArtikel, 6, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.chkGroupLager, 0, 0);
      this.tableLayoutPanelGroup.Controls.Add(this.chkGroupKunde, 4, 0);
      this.tableLayoutPanelGroup.Location = new System.Drawing.Point(130, 297);
      this.tableLayoutPanelGroup.Name = "tableLayoutPanelGroup";
      this.tableLayoutPanelGroup.RowCount = 1;
      this.tableLayoutPanelGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelGroup.Size = new System.Drawing.Size(419, 26);
      this.tableLayoutPanelGroup.TabIndex = 9;
      // 
      // chkGroupFall
      // 
      this.chkGroupFall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkGroupFall.Location = new System.Drawing.Point(123, 3);
      this.chkGroupFall.Name = "chkGroupFall";
      this.chkGroupFall.Properties.Caption = "Fall";
      this.chkGroupFall.Size = new System.Drawing.Size(60, 19);
      this.chkGroupFall.TabIndex = 12;
      this.chkGroupFall.CheckedChanged += new System.EventHandler(this.chkGroupFall_CheckedChanged);
      // 
      // btnGroupToggleLagerFall
      // 
      this.btnGroupToggleLagerFall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnGroupToggleLagerFall.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupToggleLagerFall.Image")));
      this.btnGroupToggleLagerFall.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnGroupToggleLagerFall.Location = new System.Drawing.Point(73, 3);
      this.btnGroupToggleLagerFall.Name = "btnGroupToggleLagerFall";
      this.btnGroupToggleLagerFall.Size = new System.Drawing.Size(39, 20);
      this.btnGroupToggleLagerFall.TabIndex = 11;
      this.btnGroupToggleLagerFall.ToolTip = "Gruppierung tauschen";
      this.btnGroupToggleLagerFall.Click += new System.EventHandler(this.btnGroupToggleLagerFall_Click);
      // 
      // chkGroupLager
      // 
      this.chkGroupLager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkGroupLager.Location = new System.Drawing.Point(3, 3);
      this.chkGroupLager.Name = "chkGroupLager";
      this.chkGroupLager.Properties.Caption = "Lager";
      this.chkGroupLager.Size = new System.Drawing.Size(58, 19);
      this.chkGroupLager.TabIndex = 10;
      this.chkGroupLager.CheckedChanged += new System.EventHandler(this.chkGroupLager_CheckedChanged);
      // 
      // btnFnResetWg2
      // 
      this.btnFnResetWg2.Image = ((System.Drawing.Image)(resources.GetObject("btnFnResetWg2.Image")));
      this.btnFnResetWg2.Location = new System.Drawing.Point(4, 80);
      this.btnFnResetWg2.Name = "btnFnResetWg2";
      this.btnFnResetWg2.Size = new System.Drawing.Size(140, 20);
      toolTipTitleItem3.Text = "Setzt das Gewicht der 2. Wiegung für den markierten Eintrag zurück.";
      superToolTip1.Items.Add(toolTipTitleItem3);
      this.btnFnResetWg2.SuperTip = superToolTip1;
      this.btnFnResetWg2.TabIndex = 5;
      this.btnFnResetWg2.Text = "2. Wiegung";
      this.btnFnResetWg2.Click += new System.EventHandler(this.btnFnResetWg2_Click);
      // 
      // btnExpandAll
      // 
      this.btnExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("btnExpandAll.Image")));
      this.btnExpandAll.Location = new System.Drawing.Point(555, 299);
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
      this.btnCollapseAll.Location = new System.Drawing.Point(555, 299);
      this.btnCollapseAll.Name = "btnCollapseAll";
      this.btnCollapseAll.Size = new System.Drawing.Size(107, 20);
      this.btnCollapseAll.TabIndex = 13;
      this.btnCollapseAll.Text = "alle einklappen";
      this.btnCollapseAll.ToolTip = "alle Gruppen einklappen";
      this.btnCollapseAll.Visible = false;
      this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
      // 
      // frmWaage
      // 
      this.ClientSize = new System.Drawing.Size(920, 321);
      this.Controls.Add(this.btnExpandAll);
      this.Controls.Add(this.btnCollapseAll);
      this.Controls.Add(this.tableLayoutPanelGroup);
      this.Controls.Add(this.lblGroup);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmWaage";
      this.Text = "Waage";
      this.Controls.SetChildIndex(this.lblGroup, 0);
      this.Controls.SetChildIndex(this.panelNewEditDel, 0);
      this.Controls.SetChildIndex(this.tableLayoutPanelGroup, 0);
      this.Controls.SetChildIndex(this.panelSearch, 0);
      this.Controls.SetChildIndex(this.btnClose, 0);
      this.Controls.SetChildIndex(this.panelGrid, 0);
      this.Controls.SetChildIndex(this.grpFunktionen, 0);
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
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupArtikel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupKunde.Properties)).EndInit();
      this.tableLayoutPanelGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupFall.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGroupLager.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// A per-summary accumulator: starts at 0 and is added to once per non-null row.
    /// </summary>
    internal sealed class SumCalculator
    {
      /// <summary>
      /// Starts at 0, so a group whose rows are all DBNull totals 0.
      /// </summary>
      private decimal sum = 0;

      public void Add(decimal wert)
      {
        sum = sum + wert;
      }
      /// <summary>
      /// Read once in the Finalize pass, where it replaces the accumulator as the summary value.
      /// </summary>
      public decimal Value
      {
        get { return sum;}
      }
    }

  }
}
