/*
 * Lists grain batches in a grid whose rows can each be expanded into one detail level of booking
 * positions. The master rows come from CHARGE.Search, filtered by the search pattern and the
 * "alle" box. Each batch's positions are loaded from CHARGE_POS.Select when its row is first
 * expanded and cached by batch id until the next search. New, edit, delete and print are overrides
 * that the base grid form calls; each sets e.Cancel from a dialog or a check before passing on to
 * the base method. The function buttons open related MDI forms for the selected batch, and the
 * detail grid layout is saved to an XML file in the user's application data folder.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;

using PELVIVEL.Base;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Win32;




namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Batch list form built on frmBaseXGrid; master column 2 holds the batch id that links rows to
    /// detail lists, the cache and reports, and column 3 holds the batch number shown to users and
    /// passed to other forms.
    /// </summary>
    public class frmChargen : frmBaseXGrid
    {
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
        /// <summary>
        /// Template view for the detail level, returned as the default view for every master row.
        /// </summary>
        private GridView childGridViewList;
        /// <summary>
        /// Maps a batch id (master column 2) to a DataView of its positions; filled on first
        /// expansion, cleared by Search and trimmed after an edit.
        /// </summary>
        private Hashtable htDetailDataViews = new Hashtable();
        /// <summary>
        /// Set by OnNew after a confirmed dialog and read by New, which then goes straight on to
        /// Edit.
        /// </summary>
        private bool _editNew = false;
        /// <summary>
        /// Lets OnActivated sync the grouping checkbox only once.
        /// </summary>
        private bool firstTimeActivated = true;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnFnGraph;
        private DevExpress.XtraEditors.LabelControl lblGroup;
        private DevExpress.XtraEditors.CheckEdit chkGroupSilo;
        private DevExpress.XtraEditors.SimpleButton btnFnAvg;
        private DevExpress.XtraEditors.SimpleButton btnFnStreifen;
        private DevExpress.XtraEditors.CheckEdit chkSearchAll;

        /// <summary>
        /// The positions are checked and filled in through the parameter before the field is
        /// assigned; the level tree is built by hand with a single node named "Level1".
        /// </summary>
        public frmChargen(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
        {
            InitializeComponent();

            // create missing value sets:
            CHARGE_POS.CheckAndUpdateMissingValues(dbInstance);

            this.dbInstance = dbInstance;
            this.childGridViewList = new GridView();
            this.childGridViewList.GridControl = this.gridData;
            this.gridData.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { new DevExpress.XtraGrid.GridLevelNode() });
            this.gridData.LevelTree.Nodes[0].LevelTemplate = this.childGridViewList;
            this.gridData.LevelTree.Nodes[0].RelationName = "Level1";
            this.gridData.ViewCollection.AddRange(new BaseView[] { this.childGridViewList });

            // Detail rows come from these master-row events rather than from a DataSet relation,
            // so the grid asks for relation count, view, child list and emptiness through them.
            gridViewList.MasterRowGetRelationCount += new MasterRowGetRelationCountEventHandler(gridViewList_MasterRowGetRelationCount);
            gridViewList.MasterRowGetLevelDefaultView += new MasterRowGetLevelDefaultViewEventHandler(gridViewList_MasterRowGetLevelDefaultView);
            gridViewList.MasterRowGetChildList += new MasterRowGetChildListEventHandler(gridViewList_MasterRowGetChildList);
            gridViewList.MasterRowEmpty += new MasterRowEmptyEventHandler(gridViewList_MasterRowEmpty);
            gridViewList.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(gridViewList_MasterRowExpanded);
            gridViewList.MasterRowGetRelationDisplayCaption += new MasterRowGetRelationNameEventHandler(gridViewList_MasterRowGetRelationDisplayCaption);

            childGridViewList.DoubleClick += new System.EventHandler(this.childGridViewList_DoubleClick);

        }

        /// <summary>
        /// The data source is bound before the columns are set up because the columns are created
        /// from the bound table, so every index below follows the column order of CHARGE.Search.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // load missing data
            gridData.DataSource = CHARGE.Search(dbInstance, chkSearchAll.Checked, this.SearchPattern);


            // visibility needs to be ajusted here
            gridViewList.Columns[2].Visible = false;
            // set captions, visibility and formats
            gridViewList.Columns[3].Caption = "Nr";
            gridViewList.Columns[0].Caption = "Silo-Nr";
            gridViewList.Columns[1].Caption = "Silobezeichnung";
            gridViewList.Columns[4].Caption = "Charge eröffnet am";
            gridViewList.Columns[5].Caption = "Charge geschlossen am";
            gridViewList.Columns[6].Visible = false;	// kulturart_id
            gridViewList.Columns[7].Caption = "Kulturart";
            gridViewList.Columns[8].Visible = false;	// artikel_id
            gridViewList.Columns[9].Caption = "Artikel";
            gridViewList.Columns[10].Caption = "Eingänge";
            gridViewList.Columns[10].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[10].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[11].Caption = "Ausgänge";
            gridViewList.Columns[11].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[11].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[12].Caption = "Bestand";
            gridViewList.Columns[12].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[12].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[13].Visible = false;	// hlg_id
            gridViewList.Columns[14].Visible = false;	// hlg
            gridViewList.Columns[15].Caption = "Kapatzität";
            gridViewList.Columns[15].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[15].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[15].ToolTip = "Kapazität in kg - Abhängig von HLG des zugeordneten Artikels/Kulturart";
            gridViewList.Columns[16].Caption = "noch frei";
            gridViewList.Columns[16].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridViewList.Columns[16].DisplayFormat.FormatString = "{0:#,#0} kg";


            // The writer must exist before base.OnLoad, since OnDelete runs its queries and
            // deletes through it.
            writer = CHARGE.CreateWriter(dbInstance);
            base.OnLoad(e);
        }
        
        
        
        #region Masterview-Functions

        /// <summary>
        /// On the first activation the checkbox takes over whether the Silo column (index 1) is
        /// already grouped; if that changes its state, chkGroupSilo_CheckedChanged runs
        /// UpdateGroup.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if(firstTimeActivated)
            {
                firstTimeActivated = false;
                chkGroupSilo.Checked = gridViewList.Columns[1].GroupIndex >= 0;
                gridViewList.ExpandAllGroups();
            }
        }
        
        protected override void RefreshData()
        {
            Search();
            base.RefreshData();
        }

        /// <summary>
        /// Reloads the master list with the current "alle" flag and pattern.
        /// </summary>
        protected override void Search()
        {
            gridData.DataSource = CHARGE.Search(dbInstance, this.chkSearchAll.Checked, this.SearchPattern);

            base.Search();

            this.gridViewList.ExpandAllGroups();
            // Cached DataViews belong to the old result; clearing them makes each expansion query
            // its positions again.
            this.htDetailDataViews.Clear();
        }

        #endregion


        #region Detail View

        /// <summary>
        /// Double-clicking a detail row whose column 8 (the source batch) is set jumps to that
        /// batch in the master list: master rows are scanned in order, and the first whose column 2
        /// equals it has its group and master row expanded and is selected. If the source batch is
        /// not in the current result, nothing happens.
        /// </summary>
        private void childGridViewList_DoubleClick(object sender, System.EventArgs e)
        {
            GridView view = sender as GridView;
            // The cursor position is converted to grid coordinates because the event carries no
            // mouse position.
            GridHitInfo hitInfo = view.CalcHitInfo(gridData.PointToClient(Cursor.Position));
            if (view.IsDataRow(hitInfo.RowHandle))
            {
                DataRow DetailRow = view.GetDataRow(hitInfo.RowHandle);
                if (DetailRow[8] != DBNull.Value)
                {
                    for (int i = 0; i < this.gridViewList.DataRowCount; i++)
                    {
                        DataRow MasterRow = this.gridViewList.GetDataRow(i);
                        if (MasterRow[2].Equals(DetailRow[8]) == true)
                        {
                            this.gridViewList.ExpandGroupRow(this.gridViewList.GetParentRowHandle(i));
                            this.gridViewList.ExpandMasterRow(i);
                            this.gridViewList.SelectRow(i);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tab caption for the detail level, e.g. batch number 17 gives "Details für Charge 17".
        /// </summary>
        private void gridViewList_MasterRowGetRelationDisplayCaption(object sender, MasterRowGetRelationNameEventArgs e)
        {
            DataRow row = gridViewList.GetDataRow(e.RowHandle);
            if (row != null)
            {
                e.RelationName = "Details für Charge " + row[3].ToString();
            }
        }

        /// <summary>
        /// Sets up each detail view when it opens, by column index in the order CHARGE_POS.Select
        /// returns. Every column except 9 ("aus Charge") has editing switched off here. Afterwards
        /// InitGridView and the saved layout file are applied, so a stored layout can override the
        /// captions and visibility set above.
        /// </summary>
        private void gridViewList_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView detailView = this.gridViewList.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;

            // set visibility
            detailView.Columns[0].OptionsColumn.AllowEdit = false;
            detailView.Columns[0].Visible = false;	// CHARGE_POS_ID
            detailView.Columns[1].OptionsColumn.AllowEdit = false;
            detailView.Columns[1].Visible = false;	// CHARGE_ID
            detailView.Columns[11].Caption = "Herkunft/Beschreibung";
            detailView.Columns[11].OptionsColumn.AllowEdit = false;
            detailView.Columns[12].Caption = "Menge";
            detailView.Columns[12].OptionsColumn.AllowEdit = false;
            detailView.Columns[12].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            detailView.Columns[12].DisplayFormat.FormatString = "{0:#,#0} kg";
            detailView.Columns[2].OptionsColumn.AllowEdit = false;
            detailView.Columns[2].Visible = false;	// WAAGE_ID
            detailView.Columns[3].Caption = "von Lieferung";
            detailView.Columns[3].OptionsColumn.AllowEdit = false;
            detailView.Columns[4].OptionsColumn.AllowEdit = false;
            detailView.Columns[4].Visible = false;	// NAME
            detailView.Columns[5].Caption = "Kunde";
            detailView.Columns[5].OptionsColumn.AllowEdit = false;
            detailView.Columns[6].OptionsColumn.AllowEdit = false;
            detailView.Columns[6].Visible = false;	// KULTURART_ID
            detailView.Columns[7].Caption = "Artikel";
            detailView.Columns[7].OptionsColumn.AllowEdit = false;
            detailView.Columns[7].Visible = false;	// ARTIKEL_ID
            detailView.Columns[8].OptionsColumn.AllowEdit = false;
            detailView.Columns[8].Visible = false;	// CHARGE_ID_VON_CHARGE_POS
            detailView.Columns[9].Caption = "aus Charge";
            detailView.Columns[13].OptionsColumn.AllowEdit = false;
            detailView.Columns[13].Visible = false;
            detailView.Columns[10].Caption = "Datum";
            detailView.Columns[10].OptionsColumn.AllowEdit = false;
            detailView.Columns[14].Caption = "Ackerschlag";
            detailView.Columns[14].OptionsColumn.AllowEdit = false;
            detailView.Columns[15].Caption = "Vorfracht";
            detailView.Columns[15].Visible = false;
            detailView.Columns[15].OptionsColumn.AllowEdit = false;

            frmBase.InitGridView(detailView);
            if(File.Exists(DetailGridLayoutFileName))
            {
                detailView.RestoreLayoutFromXml(DetailGridLayoutFileName);
            }
            detailView.LostFocus += new EventHandler(detailView_LostFocus);
        }


        /// <summary>
        /// Stores the detail layout only once the base form reports loaded is true; all detail
        /// views share one file, so the last one to lose focus determines what is restored.
        /// </summary>
        private void detailView_LostFocus(object sender, EventArgs e)
        {
            if (loaded == true)
            {
                GridView view = sender as GridView;
                if (view != null)
                {
                    view.SaveLayoutToXml(DetailGridLayoutFileName);
                }
            }
        }
        /// <summary>
        /// File name is the form's Name plus "_detail.grid.layout.xml", e.g.
        /// "frmChargen_detail.grid.layout.xml" in the local user app data folder.
        /// </summary>
        protected string DetailGridLayoutFileName
        {
            get
            {
                return System.IO.Path.Combine(AfxFunc.GetLocalUserAppDataPath(true), this.Name + "_detail.grid.layout.xml");
            }
        }

        /// <summary>
        /// Reports no row as empty, so every batch shows an expand button even when it has no
        /// positions.
        /// </summary>
        private void gridViewList_MasterRowEmpty(object sender, MasterRowEmptyEventArgs e)
        {
            e.IsEmpty = false;
        }

        /// <summary>
        /// Lazily loads and caches positions per batch id, so a batch is queried only once until
        /// Search clears the cache or OnEdit removes its entry.
        /// </summary>
        private void gridViewList_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            DataRow master = this.gridViewList.GetDataRow(e.RowHandle);
            if (this.htDetailDataViews.Contains(master[2]) == false)
            {
                this.htDetailDataViews.Add(master[2], new DataView(CHARGE_POS.Select(dbInstance, master[2], null)));
            }
            e.ChildList = htDetailDataViews[master[2]] as DataView;
        }

        private void gridViewList_MasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
        {
            e.DefaultView = this.childGridViewList;
        }

        private void gridViewList_MasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            e.RelationCount = 1;
        }

        #endregion


        #region Base Control

        /// <summary>
        /// When OnNew confirmed a new batch, the flag is reset before Edit so the chained edit runs
        /// once and does not repeat.
        /// </summary>
        protected override void New()
        {
            base.New();
            if (_editNew == true)
            {
                _editNew = false;
                Edit();
            }
        }

        /// <summary>
        /// The new-batch dialog decides cancellation before base.OnNew runs, which reads e.Cancel.
        /// </summary>
        protected override void OnNew(XGridRowCancelEventArgs e)
        {
            frmChargeNew dlg = new frmChargeNew(dbInstance, e.RowData);
            e.Cancel = dlg.ShowDialog() != DialogResult.OK;
            base.OnNew (e);
            if (!e.Cancel)
            {
                _editNew = true;
            }
        }

        /// <summary>
        /// Opens the edit dialog for the batch; on OK its detail data is refreshed and the totals
        /// are reread. closeAfterEdit records whether column 5, the close date, was set before
        /// editing.
        /// </summary>
        protected override void OnEdit(XGridRowCancelEventArgs e)
        {
            bool closeAfterEdit = (e.RowData[5] != DBNull.Value);
            bool move4Close = false;
            // save chargenid
            object chargenId = e.RowData[2];
            frmChargeEdit dlg = new frmChargeEdit(dbInstance, e.RowData);
            e.Cancel = dlg.ShowDialog() != DialogResult.OK;
            base.OnEdit (e);
            if (!e.Cancel)
            {
                // Collapsing the edited batch and dropping its cached DataView makes the next
                // expansion show the positions as saved.
                if (this.gridViewList.SelectedRowsCount == 1)
                {
                    DataRow TempRow = this.gridViewList.GetDataRow(this.gridViewList.GetSelectedRows()[0]);
                    if ((TempRow[2]).Equals(chargenId) == true)
                    {
                        this.gridViewList.CollapseMasterRow(this.gridViewList.GetSelectedRows()[0]);
                        if (htDetailDataViews.Contains(TempRow[2]) == true)
                        { htDetailDataViews.Remove(TempRow[2]); }

                    }
                }
                // Rereads only the derived columns (incoming, outgoing, stock, capacity and free
                // space) from the database into the grid row.
                DataTable dt = CHARGE.Select(dbInstance, true, chargenId);
                if (dt != null && dt.Rows.Count == 1)
                {
                    e.RowData[10] = dt.Rows[0][10];
                    e.RowData[11] = dt.Rows[0][11];
                    e.RowData[12] = dt.Rows[0][12];
                    e.RowData[14] = dt.Rows[0][14];
                    e.RowData[15] = dt.Rows[0][15];
                    e.RowData[16] = dt.Rows[0][16];
                }
                // True only when the batch had a close date before and has none after the edit;
                // the edit button is then clicked again, which reopens the dialog through OnEdit.
                move4Close = closeAfterEdit && (e.RowData[5] == DBNull.Value);
            }
            if (move4Close)
            {
                this.btnEdit.PerformClick();
            }
        }

        /// <summary>
        /// Refuses to delete a closed batch (column 5 set), then counts positions booked in this
        /// batch and positions in other batches whose HKFT_CHARGE_ID refers to it. Any non-zero
        /// count cancels, and both checks run, so the user may see two messages.
        /// </summary>
        protected override void OnDelete(XGridRowCancelEventArgs e)
        {
            if (e.RowData[5] != DBNull.Value)
            {
                MessageBox.Show(this, "Die Charge kann nicht gelöscht werden, da sie bereits geschlossen wurde.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            else
            {
                // The :CHARGE_ID parameter bound here is also used by the DELETE below, which runs
                // only after this branch.
                writer.Query.SetParam("CHARGE_ID", e.RowData[2]);
                object res = writer.Query.ExecuteScalar("SELECT COUNT(*) FROM MAP_CHARGE_POS WHERE CHARGE_ID = :CHARGE_ID", false, false);
                object used4 = writer.Query.ExecuteScalar("SELECT COUNT(*) FROM MAP_CHARGE_POS WHERE HKFT_CHARGE_ID = :CHARGE_ID", false, false);
                if (used4 != DBNull.Value && Convert.ToDecimal(used4) > 0)
                {
                    MessageBox.Show(this, "Mengen aus dieser Charge wurden in " + used4.ToString() + " anderen Chargen umgebucht." + Environment.NewLine + "Löschen Sie zunächst alle Referenzen auf diese Charge aus allen Buchungspositionen anderer Chargen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
                if (res != DBNull.Value && Convert.ToDecimal(res) > 0)
                {
                    MessageBox.Show(this, "Zu dieser Charge existieren noch " + res.ToString() + " Buchungen." + Environment.NewLine + "Bearbeiten Sie die Charge und löschen Sie zuächst alle Buchungspositionen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
            if (!e.Cancel)
            {
                // Positions and main record are deleted in one transaction so they are committed
                // together.
                writer.BeginTransaction();
                // Positionen löschen
                writer.Query.ExecuteCommand("DELETE FROM MAP_CHARGE_POS WHERE CHARGE_ID = :CHARGE_ID", SQLQueryType.SQLUpdateData);
                // main record löschen
                writer.Delete(e.RowData);

                writer.CommitTransaction();
            }
            base.OnDelete (e);
        }

        /// <summary>
        /// The report receives column 2 (the batch id) of the rows chosen for printing as a CSV
        /// string, for both preview and print.
        /// </summary>
        protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
        {
            if (preview)
            {
                frmPreview.Preview(this.MdiParent,
                    new rptChargen(this.dbInstance, e.CSVString(2)));
            }
            else
            {
                frmPreview.PrintDialog(new rptChargen(this.dbInstance, e.CSVString(2)));
            }

            base.OnPrint (preview, e);
        }

        #endregion


        #region Functions
        /// <summary>
        /// Hands the batch number (column 3) to an existing tracking form and activates it,
        /// returning at once; if none is open, a new one is shown. UpdateCmdUI enables this only
        /// for a single selected row.
        /// </summary>
        private void btnFnGraph_Click(object sender, System.EventArgs e)
        { 
            int[] selIndexes = this.gridViewList.GetSelectedRows();
            for(int i=0; i < selIndexes.Length; i++)
            {
                DataRow row = this.gridViewList.GetDataRow(selIndexes[i]);
                frmChargeGraph dlg = null;
                foreach (Form frm in this.MdiParent.MdiChildren)
                {
                    dlg = frm as frmChargeGraph;
                    if (dlg != null)
                    {
                        dlg.SearchPattern = row[3].ToString();
                        dlg.InvalidateData ();
                        dlg.Activate();
                        return;
                    }
                }
                if (dlg == null)
                {
                    dlg = new frmChargeGraph(this.dbInstance);
                    dlg.SearchPattern = row[3].ToString();
                    frmBase.ShowOnce(MdiParent, dlg, "Text");
                }
            }
        }

        /// <summary>
        /// Ungrouping first ensures the Silo column is never grouped twice when the box is checked
        /// again; unchecking leaves it ungrouped.
        /// </summary>
        private void UpdateGroup () {
            this.gridViewList.Columns[1].UnGroup();
            if (chkGroupSilo.Checked) {
                this.gridViewList.Columns[1].Group();
                this.gridViewList.ExpandAllGroups();
            }
        }

        private void chkGroupSilo_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateGroup ();
        }
        #endregion

        /// <summary>
        /// Graph, quality and delivery buttons need exactly one selected row, e.g. 0 or 2 selected
        /// rows disable all three.
        /// </summary>
        public override void UpdateCmdUI()
        {
            base.UpdateCmdUI();

            bool selected = this.gridViewList.GetSelectedRows().Length == 1;
            this.btnFnStreifen.Enabled = this.btnFnGraph.Enabled = this.btnFnAvg.Enabled = selected;
        }

        /// <summary>
        /// Shows the quality averages modally for the first selected row only; break ends the loop
        /// after one dialog.
        /// </summary>
        private void btnFnAvg_Click(object sender, System.EventArgs e)
        {
            int[] selIndexes = this.gridViewList.GetSelectedRows();
            for(int i=0; i < selIndexes.Length; i++)
            {
                DataRow row = this.gridViewList.GetDataRow(selIndexes[i]);
                frmChargeQt dlg = new frmChargeQt(this.dbInstance, row);
                dlg.ShowDialog(this);
                break;
            }
        }

        /// <summary>
        /// Same pattern as btnFnGraph_Click, but for the delivery form, searched by batch number.
        /// </summary>
        private void btnFnStreifen_Click(object sender, System.EventArgs e)
        {
            int[] selIndexes = this.gridViewList.GetSelectedRows();
            for(int i=0; i < selIndexes.Length; i++)
            {
                DataRow row = this.gridViewList.GetDataRow(selIndexes[i]);
                frmStreifen dlg = null;
                foreach (Form frm in this.MdiParent.MdiChildren)
                {
                    dlg = frm as frmStreifen;
                    if (dlg != null)
                    {
                        dlg.SearchPattern = row[3].ToString();
                        dlg.InvalidateData ();
                        dlg.Activate();
                        return;
                    }
                }
                if (dlg == null)
                {
                    dlg = new frmStreifen(this.dbInstance);
                    dlg.SearchPattern = row[3].ToString();
                    frmBase.ShowOnce(MdiParent, dlg, "Text");
                }
            }
        }

        /// <summary>
        /// Searches only when the user toggled the box, so changes made in code do not reload the
        /// grid.
        /// </summary>
        private void chkSearchAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkSearchAll.Focused) {
                Search();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup: adds tooltips, places the three extra function buttons in the inherited
        /// grpFunktionen and hides the inherited copy button, whose position (5,54) btnFnGraph
        /// takes.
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
            DevExpress.Utils.SuperToolTip superToolTipGraph = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemGraph = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemGraph = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipAvg = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemAvg = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemAvg = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChargen));
            DevExpress.Utils.SuperToolTip superToolTipStreifen = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemStreifen = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemStreifen = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipSearchAll = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemSearchAll = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemSearchAll = new DevExpress.Utils.ToolTipItem();
            this.btnFnGraph = new DevExpress.XtraEditors.SimpleButton();
            this.lblGroup = new DevExpress.XtraEditors.LabelControl();
            this.chkGroupSilo = new DevExpress.XtraEditors.CheckEdit();
            this.btnFnAvg = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnStreifen = new DevExpress.XtraEditors.SimpleButton();
            this.chkSearchAll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
            this.panelNewEditDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupSilo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSearchAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnNew
            // 
            toolTipTitleItemNew.Text = "Eröffnet eine neue Charge";
            toolTipItemNew.LeftIndent = 6;
            toolTipItemNew.Text = "Es wird ein Formular angezeigt in dem der Silo, die Kultur und die Sorte für die Charge ausgewählt werden können. ";
            superToolTipNew.Items.Add(toolTipTitleItemNew);
            superToolTipNew.Items.Add(toolTipItemNew);
            this.btnNew.SuperTip = superToolTipNew;
            // 
            // btnEdit
            // 
            toolTipTitleItemEdit.Text = "Bearbeitet die ausgewählte Charge.";
            toolTipItemEdit.LeftIndent = 6;
            toolTipItemEdit.Text = "Öffnet ein Formular, in dem die Positionen aus denen die Charge besteht bearbeitet werden können.";
            superToolTipEdit.Items.Add(toolTipTitleItemEdit);
            superToolTipEdit.Items.Add(toolTipItemEdit);
            this.btnEdit.SuperTip = superToolTipEdit;
            // 
            // btnDel
            // 
            toolTipTitleItemDel.Text = "Löscht die ausgewählte Charge.";
            toolTipItemDel.LeftIndent = 6;
            toolTipItemDel.Text = "Hinweis: Geschlossene Chargen können nicht mehr gelöscht werden.";
            superToolTipDel.Items.Add(toolTipTitleItemDel);
            superToolTipDel.Items.Add(toolTipItemDel);
            this.btnDel.SuperTip = superToolTipDel;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(637, 12);
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
            this.edtSearch.Size = new System.Drawing.Size(155, 22);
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
            this.panelGrid.Size = new System.Drawing.Size(727, 196);
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Controls.Add(this.btnFnStreifen);
            this.grpFunktionen.Controls.Add(this.btnFnAvg);
            this.grpFunktionen.Controls.Add(this.btnFnGraph);
            this.grpFunktionen.Location = new System.Drawing.Point(745, 12);
            this.grpFunktionen.Size = new System.Drawing.Size(155, 241);
            this.grpFunktionen.TabIndex = 3;
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnGraph, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnAvg, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnStreifen, 0);
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Location = new System.Drawing.Point(5, 54);
            this.btnFnCopy.TabIndex = 1;
            this.btnFnCopy.Visible = false;
            // 
            // btnFnPreview
            // 
            this.btnFnPreview.Location = new System.Drawing.Point(5, 106);
            this.btnFnPreview.TabIndex = 3;
            // 
            // btnFnPrint
            // 
            this.btnFnPrint.Location = new System.Drawing.Point(5, 132);
            this.btnFnPrint.TabIndex = 4;
            // 
            // btnFnGraph
            // 
            this.btnFnGraph.Image = ((System.Drawing.Image)(resources.GetObject("btnFnGraph.Image")));
            this.btnFnGraph.Location = new System.Drawing.Point(5, 54);
            this.btnFnGraph.Name = "btnFnGraph";
            this.btnFnGraph.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItemGraph.Text = "Chargenverfolgung für die markierte Charge.";
            toolTipItemGraph.LeftIndent = 6;
            toolTipItemGraph.Text = "Öffnet bzw. Wechselt zur Anzeige der Chargenverfolgung.";
            superToolTipGraph.Items.Add(toolTipTitleItemGraph);
            superToolTipGraph.Items.Add(toolTipItemGraph);
            this.btnFnGraph.SuperTip = superToolTipGraph;
            this.btnFnGraph.TabIndex = 1;
            this.btnFnGraph.Text = "Verfolgung";
            this.btnFnGraph.Click += new System.EventHandler(this.btnFnGraph_Click);
            // 
            // lblGroup
            // 
            this.lblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGroup.Location = new System.Drawing.Point(15, 240);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(106, 16);
            this.lblGroup.TabIndex = 4;
            this.lblGroup.Text = "Gruppierung nach:";
            // 
            // chkGroupSilo
            // 
            this.chkGroupSilo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkGroupSilo.Location = new System.Drawing.Point(127, 238);
            this.chkGroupSilo.Name = "chkGroupSilo";
            this.chkGroupSilo.Properties.Caption = "Silo";
            this.chkGroupSilo.Size = new System.Drawing.Size(58, 21);
            this.chkGroupSilo.TabIndex = 5;
            this.chkGroupSilo.CheckedChanged += new System.EventHandler(this.chkGroupSilo_CheckedChanged);
            // 
            // btnFnAvg
            // 
            this.btnFnAvg.Image = ((System.Drawing.Image)(resources.GetObject("btnFnAvg.Image")));
            this.btnFnAvg.Location = new System.Drawing.Point(5, 80);
            this.btnFnAvg.Name = "btnFnAvg";
            this.btnFnAvg.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItemAvg.Text = "Durchschnitte der Qualitätswerte.";
            toolTipItemAvg.LeftIndent = 6;
            toolTipItemAvg.Text = "Berechnet und zeigt die Durchsnittswerte für die zugehörigen Anlieferungen.";
            superToolTipAvg.Items.Add(toolTipTitleItemAvg);
            superToolTipAvg.Items.Add(toolTipItemAvg);
            this.btnFnAvg.SuperTip = superToolTipAvg;
            this.btnFnAvg.TabIndex = 2;
            this.btnFnAvg.Text = "Qualitäten";
            this.btnFnAvg.Click += new System.EventHandler(this.btnFnAvg_Click);
            // 
            // btnFnStreifen
            // 
            this.btnFnStreifen.Image = ((System.Drawing.Image)(resources.GetObject("btnFnStreifen.Image")));
            this.btnFnStreifen.Location = new System.Drawing.Point(5, 28);
            this.btnFnStreifen.Name = "btnFnStreifen";
            this.btnFnStreifen.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItemStreifen.Text = "Zeigt die Lieferung zur markierten Chargennummer";
            toolTipItemStreifen.LeftIndent = 6;
            toolTipItemStreifen.Text = "Öffnet bzw. Wechselt zur Anzeige der Lieferungen und sucht Lieferungen mit der Nummer der ausgewählten Charge.";
            superToolTipStreifen.Items.Add(toolTipTitleItemStreifen);
            superToolTipStreifen.Items.Add(toolTipItemStreifen);
            this.btnFnStreifen.SuperTip = superToolTipStreifen;
            this.btnFnStreifen.TabIndex = 0;
            this.btnFnStreifen.Text = "Lieferung";
            this.btnFnStreifen.Click += new System.EventHandler(this.btnFnStreifen_Click);
            // 
            // chkSearchAll
            // 
            this.chkSearchAll.Location = new System.Drawing.Point(205, 0);
            this.chkSearchAll.Name = "chkSearchAll";
            this.chkSearchAll.Properties.Caption = "alle";
            this.chkSearchAll.Size = new System.Drawing.Size(55, 21);
            toolTipTitleItemSearchAll.Text = "Alle oder nur offene Chargen angezeigen.";
            toolTipItemSearchAll.LeftIndent = 6;
            toolTipItemSearchAll.Text = "Standardmäßig werden nur Chargen gezeigt die noch nicht abgeschlossen wurden.";
            superToolTipSearchAll.Items.Add(toolTipTitleItemSearchAll);
            superToolTipSearchAll.Items.Add(toolTipItemSearchAll);
            this.chkSearchAll.SuperTip = superToolTipSearchAll;
            this.chkSearchAll.TabIndex = 3;
            this.chkSearchAll.CheckedChanged += new System.EventHandler(this.chkSearchAll_CheckedChanged);
            // 
            // frmChargen
            // 
            this.ClientSize = new System.Drawing.Size(902, 256);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.chkGroupSilo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChargen";
            this.Text = "Chargen";
            this.Controls.SetChildIndex(this.panelSearch, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.panelGrid, 0);
            this.Controls.SetChildIndex(this.panelNewEditDel, 0);
            this.Controls.SetChildIndex(this.grpFunktionen, 0);
            this.Controls.SetChildIndex(this.chkGroupSilo, 0);
            this.Controls.SetChildIndex(this.lblGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
            this.panelNewEditDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupSilo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSearchAll.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
