/*
 * Edits which agroXML element each quality table maps to, plus three separate element settings for
 * moisture, hectoliter weight and aspiration. The constructor loads the grid rows and the three
 * settings through AGRO_QT and fills every element list with the same fixed entries. Editing a
 * grid cell raises the base class Modified flag through ValidatingEditor. FinishEdit commits the
 * open row, and Save writes the changed rows and the three settings with one AGRO_QT writer inside
 * a transaction. The OK and cancel buttons hand control to the base class through OnOk and
 * OnCancel.
 */
using System;

using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database.Tables;


namespace PELVIVEL.Getreideaufkauf.Forms {
	/// <summary>
	/// Zusammenfassung für frmCfgAgroXmlQt.
	/// </summary>
	public class frmCfgAgroXmlQt : PELVIVEL.Base.Forms.frmBase	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridData;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblFeuchte;
		private DevExpress.XtraEditors.LabelControl lblHLG;
		private DevExpress.XtraEditors.LabelControl lblAspiration;
		private DevExpress.XtraEditors.ComboBoxEdit cboxFeuchte;
		private DevExpress.XtraEditors.ComboBoxEdit cboxHLG;
		private DevExpress.XtraEditors.ComboBoxEdit cboxAspiration;
		
		/// <summary>
		/// Set once in the constructor; both the initial load and the writer in Save use this
		/// instance.
		/// </summary>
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
            this.lblFeuchte = new DevExpress.XtraEditors.LabelControl();
            this.lblHLG = new DevExpress.XtraEditors.LabelControl();
            this.lblAspiration = new DevExpress.XtraEditors.LabelControl();
            this.cboxFeuchte = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxHLG = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxAspiration = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFeuchte.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxHLG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxAspiration.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.Location = new System.Drawing.Point(2, 104);
            this.gridData.MainView = this.gridViewList;
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(472, 217);
            this.gridData.TabIndex = 6;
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
            this.btnOK.Location = new System.Drawing.Point(114, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFeuchte
            // 
            this.lblFeuchte.Location = new System.Drawing.Point(12, 15);
            this.lblFeuchte.Name = "lblFeuchte";
            this.lblFeuchte.Size = new System.Drawing.Size(50, 16);
            this.lblFeuchte.TabIndex = 0;
            this.lblFeuchte.Text = "Feuchte:";
            // 
            // lblHLG
            // 
            this.lblHLG.Location = new System.Drawing.Point(12, 44);
            this.lblHLG.Name = "lblHLG";
            this.lblHLG.Size = new System.Drawing.Size(103, 16);
            this.lblHLG.TabIndex = 2;
            this.lblHLG.Text = "Hektolitergewicht:";
            // 
            // lblAspiration
            // 
            this.lblAspiration.Location = new System.Drawing.Point(12, 74);
            this.lblAspiration.Name = "lblAspiration";
            this.lblAspiration.Size = new System.Drawing.Size(113, 16);
            this.lblAspiration.TabIndex = 4;
            this.lblAspiration.Text = "Aspiration (Besatz):";
            // 
            // cboxFeuchte
            // 
            this.cboxFeuchte.EnterMoveNextControl = true;
            this.cboxFeuchte.Location = new System.Drawing.Point(132, 12);
            this.cboxFeuchte.Name = "cboxFeuchte";
            this.cboxFeuchte.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFeuchte.Size = new System.Drawing.Size(342, 22);
            this.cboxFeuchte.TabIndex = 1;
            // 
            // cboxHLG
            // 
            this.cboxHLG.EnterMoveNextControl = true;
            this.cboxHLG.Location = new System.Drawing.Point(132, 41);
            this.cboxHLG.Name = "cboxHLG";
            this.cboxHLG.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxHLG.Size = new System.Drawing.Size(342, 22);
            this.cboxHLG.TabIndex = 3;
            // 
            // cboxAspiration
            // 
            this.cboxAspiration.EnterMoveNextControl = true;
            this.cboxAspiration.Location = new System.Drawing.Point(132, 71);
            this.cboxAspiration.Name = "cboxAspiration";
            this.cboxAspiration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxAspiration.Size = new System.Drawing.Size(342, 22);
            this.cboxAspiration.TabIndex = 5;
            // 
            // frmCfgAgroXmlQt
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 371);
            this.Controls.Add(this.cboxAspiration);
            this.Controls.Add(this.cboxHLG);
            this.Controls.Add(this.cboxFeuchte);
            this.Controls.Add(this.lblAspiration);
            this.Controls.Add(this.lblHLG);
            this.Controls.Add(this.lblFeuchte);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCfgAgroXmlQt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zuordnung agroXML-Qualitäten bearbeiten";
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFeuchte.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxHLG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxAspiration.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		
		/// <summary>
		/// Fills one shared element list. The leading empty entry lets the user choose "no
		/// element"; Save treats it as no link for a grid row.
		/// </summary>
		private void FillAgroXmlElements(DevExpress.XtraEditors.Controls.ComboBoxItemCollection items) {
			items.Add(string.Empty);
			// The grid column and the three combo boxes all offer this one list, so an entry added
			// here shows up in all four places.
			items.Add("HectoliterWeight");
			items.Add("ProteinContent");
			items.Add("FallingNumber");
			items.Add("Besatz");
			items.Add("Bruch");
			items.Add("Outgrowth");
			items.Add("SedimentationValue");
			items.Add("Gluten");
			items.Add("FusariumInfestedGrain");
			items.Add("Mycotoxins");
			items.Add("GerminatingCapacity");
			items.Add("Friability");
			items.Add("DiastaticForce");
			items.Add("FineGrindExtract");
			items.Add("CrudeFiber");
			items.Add("CrudeFat");
			items.Add("Sieving");
		}
		
		public frmCfgAgroXmlQt(Database.Instance dbInstance) {
			InitializeComponent();
			
			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);
			
			this.dbInstance = dbInstance;
			
			// A single repository combo box serves every cell of the element column.
			DevExpress.XtraEditors.Repository.RepositoryItemComboBox reposAgroXmlElements = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			// Each call fills a different items collection; calling it twice on the same
			// collection would list every element twice.
			FillAgroXmlElements(reposAgroXmlElements.Items);
			FillAgroXmlElements(cboxFeuchte.Properties.Items);
			FillAgroXmlElements(cboxHLG.Properties.Items);
			FillAgroXmlElements(cboxAspiration.Properties.Items);

			// The bound table's RowState values track the user's edits, and Save relies on them to
			// find changed rows.
			gridData.DataSource = AGRO_QT.Select(dbInstance, null);
			cboxFeuchte.EditValue = AGRO_QT.SelectElementFeuchte(this.dbInstance);
			cboxHLG.EditValue = AGRO_QT.SelectElementHLG(this.dbInstance);
			cboxAspiration.EditValue = AGRO_QT.SelectElementAspiration(this.dbInstance);
			
			// Columns are addressed by position, so this relies on the column order returned by
			// AGRO_QT.Select: two hidden ids, the quality table, then the element.
			gridViewList.Columns[0].Caption = "Id";
			gridViewList.Columns[0].Visible = false;
			gridViewList.Columns[1].Caption = "Id";
			gridViewList.Columns[1].Visible = false;
			gridViewList.Columns[2].Caption = "Qualitätstabelle";
			gridViewList.Columns[3].Caption = "agroXML-Element";
			gridViewList.Columns[3].ColumnEdit = reposAgroXmlElements;
			
			// Without this setting the element column could not be edited and Save would find no
			// changed rows.
			gridViewList.OptionsBehavior.Editable = true;
			gridViewList.OptionsView.ShowGroupPanel = false;
			
			gridViewList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewList_ValidatingEditor);
			gridViewList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewList_ValidateRow);
		}
		
		/// <summary>
		/// Commits a pending row edit into the data source before saving; returns false if the grid
		/// rejects the row.
		/// </summary>
		protected override bool FinishEdit() {
			// The ValidateRow handler never rejects a row, so this fails only if the grid's own
			// checks fail.
			if (!gridViewList.UpdateCurrentRow())
				return false;

			return true;
		}
		
		/// <summary>
		/// Writes only rows whose state is not Unchanged. An edited row is deleted first and
		/// inserted again only when its agroXML element is non-empty, so clearing the element
		/// removes the link from the database.
		/// </summary>
		protected override bool Save() {
			Tools.SQL.DataWriter writer = AGRO_QT.CreateWriter(dbInstance);

			writer.BeginTransaction();
			// The loop works on the grid's data rows in their current order and reads each row's
			// RowState.
			for (int i=0; i<this.gridViewList.DataRowCount; i++) {
				DataRow row = this.gridViewList.GetDataRow(i);
				if (row.RowState != DataRowState.Unchanged) {
					// A change is stored as delete plus insert. Changing "Bruch" to "Gluten"
					// deletes the old row and inserts a row with "Gluten". Changing "Bruch" to the
					// empty entry only deletes the row.
					writer.Delete(row);
					// Null, DBNull and an empty string all count as "no element"; the empty first
					// entry of the element list lands here.
					if (row[3]!=null && row[3]!=DBNull.Value && !string.IsNullOrEmpty(row[3].ToString())) {
						writer.Insert(row);
					}
				}
			}
			// SelectedItem is read without a null check: it is the list entry or the typed
			// element (the moisture element is not in the list). The empty first entry is valid.
			AGRO_QT.SaveElementFeuchte(dbInstance, cboxFeuchte.SelectedItem.ToString());
			AGRO_QT.SaveElementHLG(dbInstance, cboxHLG.SelectedItem.ToString());
			AGRO_QT.SaveElementAspiration(dbInstance, cboxAspiration.SelectedItem.ToString());
			// The three element settings are saved before the commit, alongside the grid rows.
			writer.CommitTransaction();

			return true;
		}
		
		#region Gitter
		/// <summary>
		/// Writes to the base class flag that marks the form as having unsaved changes.
		/// </summary>
		private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
			// Once set, Modified stays true; a later unchanged edit does not reset it.
			Modified = Modified || gridViewList.EditingValueModified;
		}

		/// <summary>
		/// Leaves the event arguments untouched, so every row passes validation.
		/// </summary>
		private void gridViewList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e) {
		}
		#endregion

		
		#region OK/Abbrechen
		/// <summary>
		/// The base class decides what OK does, such as finishing the edit and saving.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			OnOk();
		}
		
		/// <summary>
		/// Escape also runs this handler, because the form's CancelButton points to this button.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			OnCancel();
		}
		#endregion
	}
}
