/*
 * Grid dialog listing the rows of AGRO_KD.Select: each customer with its agroXML id, import and
 * export flags and source and target folders. The constructor binds that table, captions the
 * columns by their AGRO_KD.Columns positions and locks customer number and name. It also shows
 * both flags through one check editor mapped to short 1 and 0. Any cell change sets Modified, and
 * FinishEdit commits the open cell editor. Save then walks the grid's data rows and rewrites each
 * row that is not Unchanged, as a delete followed by an insert inside one writer transaction.
 */
using System;

using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database.Tables;


namespace PELVIVEL.Getreideaufkauf.Forms {
	/// <summary>
	/// Zuordnung agroXML-Kunden: agroXML id, import/export flags and folders per customer
	/// (MAP_AGRO_KD). The delivery window offers its agroXML button for a customer whose import
	/// flag is set here.
	/// </summary>
	public class frmCfgAgroXmlKd : PELVIVEL.Base.Forms.frmBase	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridData;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		
		private Database.Instance dbInstance;
		
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null) {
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
		private void InitializeComponent() {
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
            this.gridData.Location = new System.Drawing.Point(2, 2);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(778, 319);
            this.gridData.TabIndex = 0;
            this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            // 
            // gridViewList
            // 
            this.gridViewList.Name = "gridViewList";
            this.gridViewList.GridControl = this.gridData;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(407, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCfgAgroXmlKd
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(782, 371);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCfgAgroXmlKd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zuordnung agroXML-Kunden bearbeiten";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

		
		public frmCfgAgroXmlKd(Database.Instance dbInstance) {
			InitializeComponent();
			
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);
			
			this.dbInstance = dbInstance;
			
			// Import and export are smallint flags: 1 checked, 0 not.
			DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reposFlag = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			// Boxed shorts, so a click writes a value of the same type as the smallint flag column
			// into the row; one editor instance serves both flag columns.
			reposFlag.ValueChecked = (short)1;
			reposFlag.ValueUnchecked = (short)0;

			// This one table is both what the grid shows and what Save reads back row by row
			// through GetDataRow.
			gridData.DataSource = AGRO_KD.Select(dbInstance);
			
			// Columns are addressed by position, in the column order returned by AGRO_KD.Select.
			gridViewList.Columns[(int)AGRO_KD.Columns.KD_ID].Visible = false;
			gridViewList.Columns[(int)AGRO_KD.Columns.KD_NR].Caption = "Kunden-Nr.";
			// Only the agroXML columns are editable; customer number and name are display only.
			gridViewList.Columns[(int)AGRO_KD.Columns.KD_NR].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[(int)AGRO_KD.Columns.KD_NAME].Caption = "Name";
			gridViewList.Columns[(int)AGRO_KD.Columns.KD_NAME].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_ID].Caption = "agroXML-Id";
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_IN].Caption = "Import";
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_IN].ColumnEdit = reposFlag;
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_OUT].Caption = "Export";
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_OUT].ColumnEdit = reposFlag;
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_SRC].Caption = "Quellordner";
			gridViewList.Columns[(int)AGRO_KD.Columns.AGROKD_DEST].Caption = "Zielordner";
			
			gridViewList.OptionsBehavior.Editable = true;
			gridViewList.OptionsView.ShowGroupPanel = false;
			
			gridViewList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewList_CellValueChanged);
		}
		
		/// <summary>
		/// Commits a pending cell edit into the data source before saving.
		/// </summary>
		protected override bool FinishEdit() {
			// The grid's result is passed on unchanged, so a focused row that fails validation
			// makes FinishEdit return false.
			return gridViewList.UpdateCurrentRow();
		}
		
		/// <summary>
		/// Writes only changed rows. A customer may have no MAP_AGRO_KD row yet (outer join), so
		/// its row is deleted and inserted again.
		/// </summary>
		protected override bool Save() {
			Tools.SQL.DataWriter writer = AGRO_KD.CreateWriter(dbInstance);

			writer.BeginTransaction();
			for (int i=0; i<this.gridViewList.DataRowCount; i++) {
				DataRow row = this.gridViewList.GetDataRow(i);
				// Added and Modified rows alike are written as the whole DataRow. For example,
				// ticking Import for one customer deletes whatever mapping it had and inserts the
				// row with all its current column values.
				if (row.RowState != DataRowState.Unchanged) {
					writer.Delete(row);
					writer.Insert(row);
				}
			}
			writer.CommitTransaction();

			// Returns true after the commit without calling base.Save.
			return true;
		}
		
		#region Gitter
		private void gridViewList_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
			// An edit in any column, flag or folder, marks the dialog modified.
			Modified = true;
		}
		#endregion

		
		#region OK/Abbrechen
		private void btnOK_Click(object sender, EventArgs e) {
			OnOk();
		}
		
		private void btnCancel_Click(object sender, EventArgs e) {
			OnCancel();
		}
		#endregion
	}
}
