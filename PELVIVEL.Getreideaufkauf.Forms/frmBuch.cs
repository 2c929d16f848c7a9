/*
 * Shows the booking journal in a grid inherited from frmBaseXGrid, filled by JOURNAL.Select with a
 * DBNull filter on load and on every refresh. New opens the export wizard with DBNull; after OK it
 * invalidates the Aufgaben and Abrechnung views of the MDI parent and reloads the list. Editing a
 * row opens frmBuchEdit. The repeat-export button is enabled only when exactly one row is
 * selected, and reopens the wizard for that row's first column value.
 */
namespace PELVIVEL.Getreideaufkauf.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraEditors;
	using PELVIVEL.Base.Forms;
	using PELVIVEL.Tools;
	using PELVIVEL.Base;
	using PELVIVEL.Getreideaufkauf.Database;
	using PELVIVEL.Getreideaufkauf.Database.Tables;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Base;

	/// <summary>
	/// Booking journal list.
	/// </summary>
	public class frmBuch : frmBaseXGrid
	{
		#region Declarations
		/// <summary>
		/// Passed on to every JOURNAL call and to each dialog opened from this list.
		/// </summary>
		private Instance			dbInstance;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private SimpleButton btnFnExport;

		#endregion
		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public frmBuch(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			InitializeComponent();

		}

		#endregion

		#region Methods
		/// <summary>
		/// New record
		/// </summary>
		protected override void New()
		{
			frmWizardExportSCBuch dlg = new frmWizardExportSCBuch(dbInstance,DBNull.Value);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Reached only after the wizard closes with OK; a cancelled wizard leaves the list
				// and the parent's other views untouched.
				frmAufgaben.InvalidateAufgaben(MdiParent);
				frmAufgaben.InvalidateAbrechnung(MdiParent);
				RefreshData();
			}
		}

		protected override void OnEdit(XGridRowCancelEventArgs e)
		{
			frmBuchEdit dlg = new frmBuchEdit(dbInstance,e.RowData);
			// Cancel is true for any result other than OK, and base.OnEdit receives the event with
			// that flag set.
			e.Cancel = dlg.ShowDialog() != DialogResult.OK; 
			base.OnEdit(e);
		}
		#endregion

		public override void UpdateCmdUI()
		{
			base.UpdateCmdUI();
			// One selected row enables the button; zero or two selected rows disable it.
			btnFnExport.Enabled =gridViewList.GetSelectedRows().Length ==1;
		}

		#region Override
		protected override void OnLoad(EventArgs e)
		{
			// Captions are set by position after binding, so they assume the first three columns
			// of the JOURNAL result are number, date and file.
			gridData.DataSource = JOURNAL.Select(dbInstance,DBNull.Value); 
			gridViewList.Columns[0].Caption = "Nr";
			gridViewList.Columns[1].Caption = "Datum";
			gridViewList.Columns[2].Caption = "Datei";
			// Sets the inherited writer before base.OnLoad runs.
			writer = JOURNAL.CreateWriter(dbInstance); 
			base.OnLoad (e);
		
		}

	
		/// <summary>
		/// Daten auflisten
		/// </summary>
		protected override void RefreshData()
		{
			// Rebinds a fresh query result, replacing the whole data source before the base
			// refresh.
			gridData.DataSource =JOURNAL.Select(dbInstance,DBNull.Value); 
			
			base.RefreshData ();
		}

		#endregion

		private void btnFnExport_Click(object sender, System.EventArgs e)
		{
            int[] intSelectedRows = gridViewList.GetSelectedRows();
            // Loops over every selected row although the button allows only one; the dialog result
            // is ignored and the list is not refreshed afterwards.
            for (int i = 0; i < intSelectedRows.Length; i++)
            {
                System.Data.DataRow row = gridViewList.GetDataRow(intSelectedRows[i]);
                frmWizardExportSCBuch dlg = new frmWizardExportSCBuch(dbInstance, row[0]);
                dlg.ShowDialog();
            }
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuch));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnFnExport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
            this.panelNewEditDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            // 
            // btnDel
            // 
            this.btnDel.Enabled = false;
            this.btnDel.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
            this.edtSearch.TabIndex = 1;
            // 
            // panelSearch
            // 
            this.panelSearch.TabIndex = 0;
            // 
            // panelNewEditDel
            // 
            this.panelNewEditDel.TabIndex = 1;
            // 
            // panelGrid
            // 
            this.panelGrid.TabIndex = 4;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Controls.Add(this.btnFnExport);
            this.grpFunktionen.TabIndex = 3;
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPrint, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnCopy, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnPreview, 0);
            this.grpFunktionen.Controls.SetChildIndex(this.btnFnExport, 0);
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Location = new System.Drawing.Point(4, 54);
            this.btnFnCopy.TabIndex = 1;
            this.btnFnCopy.Visible = false;
            // 
            // btnFnPreview
            // 
            this.btnFnPreview.Location = new System.Drawing.Point(3, 80);
            this.btnFnPreview.TabIndex = 2;
            this.btnFnPreview.Visible = false;
            // 
            // btnFnPrint
            // 
            this.btnFnPrint.Location = new System.Drawing.Point(3, 106);
            this.btnFnPrint.TabIndex = 3;
            this.btnFnPrint.Visible = false;
            // 
            // btnFnExport
            // 
            this.btnFnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnFnExport.Image")));
            this.btnFnExport.Location = new System.Drawing.Point(4, 28);
            this.btnFnExport.Name = "btnFnExport";
            this.btnFnExport.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem1.Text = "Exporiert die Daten des Journals.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnFnExport.SuperTip = superToolTip1;
            this.btnFnExport.TabIndex = 0;
            this.btnFnExport.Text = "Export wiederholen";
            this.btnFnExport.Click += new System.EventHandler(this.btnFnExport_Click);
            // 
            // frmBuch
            // 
            this.ClientSize = new System.Drawing.Size(814, 281);
            this.Name = "frmBuch";
            this.Text = "Buchungsjournal";
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
            this.panelNewEditDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
