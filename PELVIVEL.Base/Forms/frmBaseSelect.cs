/*
 * A selection dialog that lists rows in a grid and returns the rows the user picked. The grid
 * layout is restored from the user's local app-data folder on load and written back there on
 * close. Double-click and the Enter key both go through the OK button, so every way of confirming
 * passes the empty-selection check and the overridable ValidateOk. After the dialog returns OK,
 * callers read the result through CountSelectedRows and GetSelectedDataRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELVIVEL.Base.Forms
{
    /// <summary>
    /// Auswahl
    /// </summary>
    public class frmBaseSelect : XtraForm
    {
        /// <summary>
        /// Kept apart from the grid option so it can be set before the form loads; OnLoad copies it
        /// into the grid.
        /// </summary>
        private bool mulitSelect = true; // mehrere Selektiert
        private List<DataRow> selectedDataRows = new List<DataRow>(); // ausgewählte Zeilen
        /// <summary>
        /// Becomes true at the end of OnLoad; until then the MultiSelect setter only stores the
        /// flag.
        /// </summary>
        private bool loaded;

        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraGrid.GridControl gridData;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
        protected DevExpress.XtraEditors.SimpleButton btnOK;
        protected DevExpress.XtraEditors.SimpleButton btnCancel;

        public frmBaseSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mehrfachauswahl
        /// </summary>
        public bool MultiSelect
        {
            get { return mulitSelect; }
            set
            {
                mulitSelect = value;
                // only for Userinterface update
                if (loaded) gridViewList.OptionsSelection.MultiSelect = value;
            }
        }

        protected string GridLayoutFileName
        {
            // The file name comes from the form's Name, so forms with different names keep
            // separate layouts, e.g. "frmBaseSelect.grid.layout.xml".
            get { return Path.Combine(PELVIVEL.Tools.Win32.AfxFunc.GetLocalUserAppDataPath(true), this.Name + ".grid.layout.xml"); }
        }

        protected override void OnLoad(EventArgs e)
        {
            frmBase.InitGridView(gridViewList);

            // Any error while reading the layout file is swallowed, and the grid keeps its default
            // layout.
            try
            {
                // Layout vorhanden ?
                if (File.Exists(GridLayoutFileName)) gridViewList.RestoreLayoutFromXml(GridLayoutFileName);
            }
            catch { }

            base.OnLoad(e);

            // Runs after the layout restore, so the MultiSelect property decides the final
            // selection mode.
            gridViewList.OptionsSelection.MultiSelect = MultiSelect;
            // Select first entry
            if (gridViewList.IsValidRowHandle(0))
                gridViewList.SelectRow(0);

            loaded = true;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The layout is saved only if the close has not already been cancelled at this point,
            // and write errors are ignored.
            if (!e.Cancel)
            {
                try
                {
                    gridViewList.SaveLayoutToXml(GridLayoutFileName);
                }
                catch { }
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Overridable hook. Double-clicks on group rows, or while OK is disabled, do nothing;
        /// otherwise the clicked row gets focus and OK is clicked.
        /// </summary>
        protected virtual void OnGridViewListDoubleClick(object sender, XGridRowDoubleClickEventArgs e)
        {
            // only for better condition oder
            if (!e.View.IsGroupRow(e.HitInfo.RowHandle) && this.btnOK.Enabled)
            {
                // set Focus to Double clicked row
                e.View.FocusedRowHandle = e.HitInfo.RowHandle;
                btnOK.PerformClick();
            }
        }
        private void gridViewList_DoubleClick(object sender, EventArgs e)
        {
            OnGridViewListDoubleClick(sender, new XGridRowDoubleClickEventArgs(sender as DevExpress.XtraGrid.Views.Grid.GridView));
        }

        private void gridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // only for better condition oder
            if (e.KeyCode == System.Windows.Forms.Keys.Return && btnOK.Enabled && gridViewList.GetSelectedRows().Length > 0)
            {
                btnOK.PerformClick();
            }
        }
        /// <summary>
        /// Anzahl ausgewählter Zeilen
        /// </summary>
        public int CountSelectedRows
        {
            get { return selectedDataRows.Count; }
        }
        /// <summary>
        /// Ausgewählte Zeile
        /// </summary>
        /// <param name="idx">Index der Zeile</param>
        /// <returns>Datenzeile</returns>
        public DataRow GetSelectedDataRow(int idx)
        {
            // Valid indexes run from 0 to CountSelectedRows - 1; any other index makes the List
            // indexer throw.
            return selectedDataRows[idx];
        }

        /// <summary>
        /// Validieren
        /// </summary>
        /// <remarks>Validierungsroutine wird aus OKButton aufgerufen. Soll bei erfolgreicher Validierung
        /// true zurückgeben</remarks>
        /// <returns>Validierung erfolgreich</returns>
        protected virtual bool ValidateOk()
        {
            // The default accepts every selection. When an override returns false, the dialog
            // stays open and the earlier selection list is kept.
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (gridViewList.GetSelectedRows().Length == 0)
            {
                MessageBox.Show(this, "Kein Eintrag ausgewählt", "Auswahl", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ValidateOk())
            {
                // The list is cleared only after validation passes, and cleared at all so that
                // pressing OK again does not add to old results.
                selectedDataRows.Clear();
                for (int i = 0; i < gridViewList.GetSelectedRows().Length; i++)
                {
                    selectedDataRows.Add(gridViewList.GetDataRow(gridViewList.GetSelectedRows()[i]));
                }
                // Setting DialogResult closes the modal dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because btnCancel carries DialogResult.Cancel and is the form's CancelButton, Escape
        /// closes the dialog without touching the selection list.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridData = new DevExpress.XtraGrid.GridControl();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridLevelNode1.RelationName = "Level1";
            this.gridData.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridData.Location = new System.Drawing.Point(14, 15);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(716, 420);
            this.gridData.TabIndex = 0;
            this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            // 
            // gridViewList
            // 
            this.gridViewList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.gridViewList.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewList.GridControl = this.gridData;
            this.gridViewList.Name = "gridViewList";
            this.gridViewList.OptionsBehavior.Editable = false;
            this.gridViewList.DoubleClick += new System.EventHandler(this.gridViewList_DoubleClick);
            this.gridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewList_KeyDown);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(225, 452);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(393, 452);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            // 
            // frmBaseSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(744, 495);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBaseSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auswahl";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
