/*
 * Edits one batch row handed in by the caller, together with the batch's positions shown in a
 * grid. The constructor copies the row's columns into the header editors and loads the positions.
 * If the row already has an end date, it locks the header and the add and remove buttons and swaps
 * the close button for the reopen button. Positions added through the wizard or removed from the
 * grid are only recorded in two in-memory lists. Save then writes the header and these position
 * changes inside one transaction and drops cached silo lookups. FinishEdit checks crop type,
 * article, silo and the closing question before saving, and the grid layout is restored on load
 * and stored on close per user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using PELVIVEL.Base.Forms;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.Win32;
using PELVIVEL.Getreideaufkauf.Database;
using Tables = PELVIVEL.Getreideaufkauf.Database.Tables;

using DevExpress.XtraGrid ;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public class frmChargeEdit : frmBase
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Bound in the constructor to the article search box and the article lookup, after both
		/// lookups have been filled.
		/// </summary>
		private wrapperCtrlSearchArtikel wrpSearchArtikel = new wrapperCtrlSearchArtikel() ;
		/// <summary>
		/// One query object serves the lookups, the checks in FinishEdit and the reopen check. Each
		/// use sets its parameters just before executing.
		/// </summary>
		private ISQLQuery qry;
		private Instance dbInstance;
		/// <summary>
		/// The edited batch row, read and written by index: 0 silo id, 1 silo text, 2 CHARGE_ID, 3
		/// number, 4 begin, 5 end, 6 crop type id, 7 crop type text, 8 article id, 9 article text.
		/// Save writes the editor values back into this same row.
		/// </summary>
		private DataRow dr;
		/// <summary>
		/// Holds imported copies of positions that were loaded from the database and removed in
		/// this session. Save deletes them and then clears the table.
		/// </summary>
		private DataTable rowsRemoved ;
		/// <summary>
		/// Holds the rows returned by the wizard that are not inserted yet. RemoveRow matches grid
		/// rows against this list by reference.
		/// </summary>
		private List<DataRow> rowsAdded = new List<DataRow>() ;

		private DevExpress.XtraGrid.GridControl gridData;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblNr;
		private DevExpress.XtraEditors.TextEdit edtNr;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnDel;
		private DevExpress.XtraEditors.LabelControl lblSilo;
		private DevExpress.XtraEditors.LookUpEdit lookUpSilo;
		private DevExpress.XtraEditors.LabelControl lblBegin;
		private DevExpress.XtraEditors.DateEdit dtBegin;
		private DevExpress.XtraEditors.LabelControl lblEnde;
		private DevExpress.XtraEditors.DateEdit dtEnde;
		private DevExpress.XtraEditors.SimpleButton btnChargeEnde;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtikel;
		private DevExpress.XtraEditors.LabelControl lblArtikel;
		private DevExpress.XtraEditors.LabelControl lblArtKultur;
		private DevExpress.XtraEditors.LookUpEdit lookUpArtKultur;
		private DevExpress.XtraEditors.TextEdit edtSearchArtikel;
		private DevExpress.XtraEditors.SimpleButton btnChargeEndeUndo;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// btnChargeEndeUndo sits at the same location as btnChargeEnde and starts hidden, so only
		/// one of the two is seen at a time.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChargeEdit));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			this.gridData = new DevExpress.XtraGrid.GridControl();
			this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblNr = new DevExpress.XtraEditors.LabelControl();
			this.edtNr = new DevExpress.XtraEditors.TextEdit();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnDel = new DevExpress.XtraEditors.SimpleButton();
			this.lblSilo = new DevExpress.XtraEditors.LabelControl();
			this.lookUpSilo = new DevExpress.XtraEditors.LookUpEdit();
			this.lblBegin = new DevExpress.XtraEditors.LabelControl();
			this.dtBegin = new DevExpress.XtraEditors.DateEdit();
			this.lblEnde = new DevExpress.XtraEditors.LabelControl();
			this.dtEnde = new DevExpress.XtraEditors.DateEdit();
			this.btnChargeEnde = new DevExpress.XtraEditors.SimpleButton();
			this.lookUpArtikel = new DevExpress.XtraEditors.LookUpEdit();
			this.lblArtikel = new DevExpress.XtraEditors.LabelControl();
			this.lblArtKultur = new DevExpress.XtraEditors.LabelControl();
			this.lookUpArtKultur = new DevExpress.XtraEditors.LookUpEdit();
			this.edtSearchArtikel = new DevExpress.XtraEditors.TextEdit();
			this.btnChargeEndeUndo = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpSilo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtEnde.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtEnde.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtKultur.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridData
			// 
			this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.gridData.Location = new System.Drawing.Point(2, 96);
			this.gridData.MainView = this.gridViewList;
			this.gridData.Name = "gridData";
			this.gridData.Size = new System.Drawing.Size(643, 208);
			this.gridData.TabIndex = 15;
			this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
			// 
			// gridViewList
			// 
			this.gridViewList.GridControl = this.gridData;
			this.gridViewList.Name = "gridViewList";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(198, 336);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(341, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblNr
			// 
			this.lblNr.Location = new System.Drawing.Point(8, 15);
			this.lblNr.Name = "lblNr";
			this.lblNr.Size = new System.Drawing.Size(94, 16);
			this.lblNr.TabIndex = 0;
			this.lblNr.Text = "Chargenummer:";
			// 
			// edtNr
			// 
			this.edtNr.EnterMoveNextControl = true;
			this.edtNr.Location = new System.Drawing.Point(108, 12);
			this.edtNr.Name = "edtNr";
			this.edtNr.Properties.ReadOnly = true;
			this.edtNr.Size = new System.Drawing.Size(165, 22);
			this.edtNr.TabIndex = 1;
			this.edtNr.TabStop = false;
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.Location = new System.Drawing.Point(597, 310);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(24, 23);
			toolTipTitleItem1.Text = "Menge zur Charge hinzufügen";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Mit Hilfe eines Assistenten können Sie Mengen per Handeingabe, aus Anlieferungen " +
				"oder anderen Chargen hinzuügen. ";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.btnNew.SuperTip = superToolTip1;
			this.btnNew.TabIndex = 16;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnDel
			// 
			this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
			this.btnDel.Location = new System.Drawing.Point(621, 310);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(24, 23);
			toolTipTitleItem2.Text = "Entfernt die Mengenposition aus der Charge";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnDel.SuperTip = superToolTip2;
			this.btnDel.TabIndex = 17;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// lblSilo
			// 
			this.lblSilo.Location = new System.Drawing.Point(280, 15);
			this.lblSilo.Name = "lblSilo";
			this.lblSilo.Size = new System.Drawing.Size(26, 16);
			this.lblSilo.TabIndex = 2;
			this.lblSilo.Text = "Silo:";
			// 
			// lookUpSilo
			// 
			this.lookUpSilo.EnterMoveNextControl = true;
			this.lookUpSilo.Location = new System.Drawing.Point(326, 12);
			this.lookUpSilo.Name = "lookUpSilo";
			this.lookUpSilo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.lookUpSilo.Properties.ReadOnly = true;
			this.lookUpSilo.Size = new System.Drawing.Size(306, 22);
			this.lookUpSilo.TabIndex = 3;
			this.lookUpSilo.TabStop = false;
			// 
			// lblBegin
			// 
			this.lblBegin.Location = new System.Drawing.Point(8, 67);
			this.lblBegin.Name = "lblBegin";
			this.lblBegin.Size = new System.Drawing.Size(72, 16);
			this.lblBegin.TabIndex = 9;
			this.lblBegin.Text = "eröffnet am:";
			// 
			// dtBegin
			// 
			this.dtBegin.EditValue = null;
			this.dtBegin.EnterMoveNextControl = true;
			this.dtBegin.Location = new System.Drawing.Point(108, 64);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.dtBegin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.dtBegin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.dtBegin.Properties.ReadOnly = true;
			this.dtBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dtBegin.Size = new System.Drawing.Size(95, 22);
			this.dtBegin.TabIndex = 10;
			this.dtBegin.TabStop = false;
			// 
			// lblEnde
			// 
			this.lblEnde.Location = new System.Drawing.Point(279, 67);
			this.lblEnde.Name = "lblEnde";
			this.lblEnde.Size = new System.Drawing.Size(96, 16);
			this.lblEnde.TabIndex = 11;
			this.lblEnde.Text = "geschlossen am:";
			// 
			// dtEnde
			// 
			this.dtEnde.EditValue = null;
			this.dtEnde.EnterMoveNextControl = true;
			this.dtEnde.Location = new System.Drawing.Point(397, 63);
			this.dtEnde.Name = "dtEnde";
			this.dtEnde.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.dtEnde.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.dtEnde.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.dtEnde.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dtEnde.Size = new System.Drawing.Size(95, 22);
			this.dtEnde.TabIndex = 12;
			// 
			// btnChargeEnde
			// 
			this.btnChargeEnde.Location = new System.Drawing.Point(508, 63);
			this.btnChargeEnde.Name = "btnChargeEnde";
			this.btnChargeEnde.Size = new System.Drawing.Size(124, 23);
			toolTipTitleItem3.Text = "aktuelles Datum";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "trägt das aktuelle Datum in das nebenstehende Datumsfeld ein.";
			toolTipTitleItem4.LeftIndent = 6;
			toolTipTitleItem4.Text = "Das Schließen der Charge wird erst durch anschließendes Betätigen der Schaltfläc" +
				"he [OK] wirksam.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem2);
			superToolTip3.Items.Add(toolTipSeparatorItem1);
			superToolTip3.Items.Add(toolTipTitleItem4);
			this.btnChargeEnde.SuperTip = superToolTip3;
			this.btnChargeEnde.TabIndex = 13;
			this.btnChargeEnde.Text = "Heute schließen";
			this.btnChargeEnde.Click += new System.EventHandler(this.btnChargeEnde_Click);
			// 
			// lookUpArtikel
			// 
			this.lookUpArtikel.EnterMoveNextControl = true;
			this.lookUpArtikel.Location = new System.Drawing.Point(397, 38);
			this.lookUpArtikel.Name = "lookUpArtikel";
			this.lookUpArtikel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.lookUpArtikel.Size = new System.Drawing.Size(235, 22);
			this.lookUpArtikel.TabIndex = 8;
			this.lookUpArtikel.EditValueChanged += new System.EventHandler(this.lookUpArtikel_EditValueChanged);
			// 
			// lblArtikel
			// 
			this.lblArtikel.Location = new System.Drawing.Point(279, 41);
			this.lblArtikel.Name = "lblArtikel";
			this.lblArtikel.Size = new System.Drawing.Size(41, 16);
			this.lblArtikel.TabIndex = 6;
			this.lblArtikel.Text = "Artikel:";
			// 
			// lblArtKultur
			// 
			this.lblArtKultur.Location = new System.Drawing.Point(8, 41);
			this.lblArtKultur.Name = "lblArtKultur";
			this.lblArtKultur.Size = new System.Drawing.Size(54, 16);
			this.lblArtKultur.TabIndex = 4;
			this.lblArtKultur.Text = "Kulturart:";
			// 
			// lookUpArtKultur
			// 
			this.lookUpArtKultur.EnterMoveNextControl = true;
			this.lookUpArtKultur.Location = new System.Drawing.Point(108, 37);
			this.lookUpArtKultur.Name = "lookUpArtKultur";
			this.lookUpArtKultur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.lookUpArtKultur.Size = new System.Drawing.Size(165, 22);
			this.lookUpArtKultur.TabIndex = 5;
			this.lookUpArtKultur.EditValueChanged += new System.EventHandler(this.lookUpArtKultur_EditValueChanged);
			// 
			// edtSearchArtikel
			// 
			this.edtSearchArtikel.EnterMoveNextControl = true;
			this.edtSearchArtikel.Location = new System.Drawing.Point(326, 38);
			this.edtSearchArtikel.Name = "edtSearchArtikel";
			this.edtSearchArtikel.Size = new System.Drawing.Size(65, 22);
			this.edtSearchArtikel.TabIndex = 7;
			
			// 
			// btnChargeEndeUndo
			// 
			this.btnChargeEndeUndo.Location = new System.Drawing.Point(508, 63);
			this.btnChargeEndeUndo.Name = "btnChargeEndeUndo";
			this.btnChargeEndeUndo.Size = new System.Drawing.Size(124, 23);
			toolTipTitleItem5.Text = "Charge wieder öffnen.";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Macht das schließen der Charge rückgängig.\r\nAnschließend können wieder Buchungen " +
				"zur Charge durchgeführt werden.";
			toolTipTitleItem6.LeftIndent = 6;
			toolTipTitleItem6.Text = "Ein Wiedereröffnen der Charge ist nur möglich, wenn nicht bereits eine neue Charg" +
				"e für die gleiche Silozelle eröffnent wurde!";
			superToolTip4.Items.Add(toolTipTitleItem5);
			superToolTip4.Items.Add(toolTipItem3);
			superToolTip4.Items.Add(toolTipSeparatorItem2);
			superToolTip4.Items.Add(toolTipTitleItem6);
			this.btnChargeEndeUndo.SuperTip = superToolTip4;
			this.btnChargeEndeUndo.TabIndex = 14;
			this.btnChargeEndeUndo.Text = "Wiedereröffnen";
			this.btnChargeEndeUndo.Visible = false;
			this.btnChargeEndeUndo.Click += new System.EventHandler(this.btnChargeEndeUndo_Click);
			// 
			// frmChargeEdit
			// 
			this.ClientSize = new System.Drawing.Size(644, 371);
			this.Controls.Add(this.edtSearchArtikel);
			this.Controls.Add(this.lookUpArtikel);
			this.Controls.Add(this.lblArtikel);
			this.Controls.Add(this.lblArtKultur);
			this.Controls.Add(this.lookUpArtKultur);
			this.Controls.Add(this.dtEnde);
			this.Controls.Add(this.lblEnde);
			this.Controls.Add(this.dtBegin);
			this.Controls.Add(this.lblBegin);
			this.Controls.Add(this.lookUpSilo);
			this.Controls.Add(this.lblSilo);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.edtNr);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gridData);
			this.Controls.Add(this.btnChargeEnde);
			this.Controls.Add(this.btnChargeEndeUndo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmChargeEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Charge bearbeiten";
			((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpSilo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBegin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtEnde.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtEnde.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtKultur.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion

		/// <summary>
		/// The grid layout is stored per user, in a file named after the form's Name.
		/// </summary>
		protected string GridLayoutFileName { get { return Path.Combine(AfxFunc.GetLocalUserAppDataPath(true), Name + ".grid.layout.xml"); } }

		public frmChargeEdit(Instance dbInstance, DataRow dr)
		{
			InitializeComponent();
			AddSuperTipAcceptButton(this.btnOK);
			AddSuperTipCancelButton(this.btnCancel);

			this.dr = dr;
			this.dbInstance = dbInstance;
			this.qry = dbInstance.CreateQuery();

			// The silo lookup is read-only in the designer, so the silo always comes from dr[0].
			InitLookUpEditNullable(lookUpSilo, qry, "SELECT SILO_ID, SILO_NAME FROM MAP_SILO ORDER BY SILO_ID");
			InitLookUpEditNullable(lookUpArtKultur, dbInstance.GetCachedQueryTable(Tables.KULTUR.LookUpStatement(DBNull.Value),false), "<alle>");

			// The crop type is set before the article list is built, so that list is already
			// filtered by it. The article is assigned only afterwards, so its value matches an
			// entry.
			edtNr.EditValue = dr[3] ;
			lookUpSilo.EditValue = dr[0]; 
			lookUpArtKultur.EditValue = dr[6]; 
			InitLookUpEditArtikel();
			lookUpArtikel.EditValue = dr[8]; 
			dtBegin.EditValue = dr[4]; 
			dtEnde.EditValue = dr[5];
			// A batch with an end date is closed. Its end date, the close button and the add and
			// remove buttons are disabled.
			dtEnde.Enabled = (dr[5] == DBNull.Value);
			// dr[5] is the end date. DBNull means open, so all three buttons are enabled only for
			// an open batch.
			btnChargeEnde.Enabled = btnNew.Enabled = btnDel.Enabled = (dr[5] == DBNull.Value);
            // The grid shows the positions of the batch whose CHARGE_ID is in dr[2].
            gridData.DataSource = Tables.CHARGE_POS.Select(dbInstance, dr[2], null);
			// For a closed batch, the reopen button takes the place of the close button at the
			// same position.
			if(!btnChargeEnde.Enabled) {
				btnChargeEnde.Visible = false;
				btnChargeEndeUndo.Visible = true ;
			}

			// format columns
            gridViewList.Columns[0].OptionsColumn.AllowEdit = false;
			// Column indexes are positions in the table returned by CHARGE_POS.Select. If its
			// column order changes, these captions and flags land on the wrong columns.
			gridViewList.Columns[0].Visible                 = false;
			gridViewList.Columns[1].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[1].Visible                 = false;
			gridViewList.Columns[11].Caption                = "Herkunft/Beschreibung" ;
			gridViewList.Columns[11].OptionsColumn.AllowEdit= false ;
			gridViewList.Columns[12].Caption                = "Menge";
			gridViewList.Columns[12].OptionsColumn.AllowEdit= false;

			gridViewList.Columns[2].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[2].Visible = false;
			gridViewList.Columns[3].Caption                 = "von Lieferung";
			gridViewList.Columns[3].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[4].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[4].Visible = false;
			gridViewList.Columns[5].Caption                 = "Kunde";
			gridViewList.Columns[5].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[6].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[6].Visible = false;
			gridViewList.Columns[7].Caption                 = "Artikel";
			gridViewList.Columns[7].OptionsColumn.AllowEdit = false;
			gridViewList.Columns[7].Visible = false;
			gridViewList.Columns[8].OptionsColumn.AllowEdit = false;
			// Column 8 is hidden, but Save reads it: a value above zero makes Save also call the
			// pageWizardSilobuchFinish helpers for that position.
			gridViewList.Columns[8].Visible = false;

            gridViewList.Columns[9].Caption                 = "aus Charge";
			gridViewList.Columns[13].OptionsColumn.AllowEdit= false;
			gridViewList.Columns[13].Visible = false;
			gridViewList.Columns[10].Caption                = "Datum";
			gridViewList.Columns[10].OptionsColumn.AllowEdit= false;

			gridViewList.Columns[14].Caption                = "Ackerschlag";
			gridViewList.Columns[14].Visible                = false;
			gridViewList.Columns[14].OptionsColumn.AllowEdit= false;
			gridViewList.Columns[15].Caption                = "Vorfracht";
			gridViewList.Columns[15].Visible                = false;
			gridViewList.Columns[15].OptionsColumn.AllowEdit= false ;

			gridViewList.OptionsBehavior.Editable = false;
			gridViewList.OptionsView.ShowGroupPanel = false;
			gridViewList.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.gridViewList_ValidatingEditor);

			// The crop type and the article can only be edited while the batch is open.
			edtSearchArtikel.TabStop = 
			lookUpArtikel.TabStop = 
			lookUpArtKultur.TabStop = btnChargeEnde.Enabled ;

			// ReadOnly is the inverse of the TabStop just set. For a closed batch, all three
			// editors become read-only.
			edtSearchArtikel.Properties.ReadOnly = 
			lookUpArtikel.Properties.ReadOnly = 
			lookUpArtKultur.Properties.ReadOnly = !lookUpArtikel.TabStop ;

			wrpSearchArtikel.Init(this.dbInstance, this.edtSearchArtikel, this.lookUpArtikel) ;

			// The clone copies only the schema, so removed positions can be imported and kept here
			// until Save deletes them from the database.
			this.rowsRemoved = (gridData.DataSource as DataTable).Clone() ;
		}

		#region overrides

		protected override void OnLoad(EventArgs e)
		{
			try {
				// A missing or unreadable layout file is ignored, and the grid keeps its default
				// columns.
				if ( File.Exists(GridLayoutFileName) ) {							
					// This runs after the constructor's column setup, so a stored layout can
					// override those captions and visibility flags.
					gridViewList.RestoreLayoutFromXml(GridLayoutFileName);
				}
			}
			catch {}
			base.OnLoad(e);
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The layout is saved only when closing is not cancelled. Write errors are ignored.
			if ( !e.Cancel ) {
				try {
					// The file is overwritten on each close, so the last closed instance's layout
					// wins.
					gridViewList.SaveLayoutToXml(GridLayoutFileName);
				}
				catch {}
			}
			base.OnClosing(e);
		}

		#endregion

		private void InitLookUpEditArtikel() 
		{
			// Builds the article list from scratch. It is called from the constructor and after
			// every crop type change.
			String sql = @"SELECT ART_ID, MAP_ARTIKEL.ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME FROM MAP_ARTIKEL WHERE ART_DELETED = 0" ; 
			// With no crop type, every article that is not deleted is offered.
			if(lookUpArtKultur.EditValue != null && lookUpArtKultur.EditValue != DBNull.Value) {
				// For crop type 3, the statement becomes "... WHERE ART_DELETED = 0 AND KULTUR_ID
				// = :KULTUR_ID ORDER BY ART_NR" with KULTUR_ID = 3.
				qry.SetParam("KULTUR_ID",lookUpArtKultur.EditValue) ;
				sql += " AND KULTUR_ID = :KULTUR_ID " ;
			}
			sql += " ORDER BY ART_NR " ;
			qry.ExecuteCommand(sql, SQLQueryType.SQLSelect, false, false);
			InitLookUpEditNullable(lookUpArtikel, qry.GetTable(), "<alle>");
		}

		private void AddRow()
		{
			// The wizard receives this batch's CHARGE_ID from dr[2] and the grid's table as its
			// target.
			frmWizardSilobuch wiz = new frmWizardSilobuch(dbInstance, dr[2], DBNull.Value) ;
            wiz.TargetDataTable = (gridData.DataSource as DataTable) ;
			if(wiz.ShowDialog() == DialogResult.OK) {
				foreach(DataRow dr in wiz.NewChargePosDataRows) rowsAdded.Add(dr) ;
				// Modified is set only when the wizard ends with OK. Its rows are then queued for
				// insert by Save.
				Modified = true;
			}

			// The crop type and the article can only be changed while the batch has no positions
			// and is still open. Adding a row locks them again.
			lookUpArtikel.Enabled = lookUpArtKultur.Enabled = (gridViewList.DataRowCount == 0) && btnChargeEnde.Enabled ;
		}

		private void RemoveRow()
		{
			int[] iSelected = gridViewList.GetSelectedRows();
			if (iSelected.Length > 0)
			{
				// With three rows selected, the question reads "Wollen Sie 3 ausgewählte
				// Position(en) entfernen?". Answering No leaves everything unchanged.
				if (MessageBox.Show(this, "Wollen Sie " + iSelected.Length + " ausgewählte Position(en) entfernen?",
					"Charge bearbeiten",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
				{
					for (int i = 0; i < iSelected.Length; i++)
					{
						DataRow dr = gridViewList.GetDataRow(iSelected[i]) ;
						// A position added in this session is not in the database yet, so it is
						// just dropped from rowsAdded. Any other row is queued for deletion on
						// Save.
						if(rowsAdded.Contains(dr)) rowsAdded.Remove(dr) ;
						else rowsRemoved.ImportRow(dr) ;
						// ImportRow above copies the row, so the copy in rowsRemoved keeps its
						// values after the grid row is deleted here.
						gridViewList.DeleteRow(iSelected[i]);
						Modified = true;
					}
				}
			}

			// Deleting the last position unlocks the crop type and the article again, but only for
			// an open batch.
			lookUpArtikel.Enabled = lookUpArtKultur.Enabled = (gridViewList.DataRowCount == 0) && btnChargeEnde.Enabled ;
		}

		/// <summary>
		/// Each failing check shows a message and returns false, which stops the save. The checks
		/// run in order: crop type, article, silo, pending grid edit, closing question.
		/// </summary>
		protected override bool FinishEdit() 
		{
			// Änderung d. Kulturart daraufhin prüfen, ob bereits Lieferungen mit anderer Kulturart
			// zugeordnet sind; wenn JA -> Fehlermeldung
			if(lookUpArtKultur.EditValue != DBNull.Value && !dr[6].Equals(lookUpArtKultur.EditValue)) {
				// Choosing <alle> (DBNull) skips this check, so lifting the crop type restriction
				// is never blocked. The query lists the crop types of assigned deliveries that
				// differ from the new one or have none.
				qry.SetParam("CHARGE_ID",dr[2]) ;
				qry.SetParam("KULTUR_ID",lookUpArtKultur.EditValue) ;
				qry.ExecuteCommand("SELECT DISTINCT MAP_KULTUR.KULTUR_ID, MAP_KULTUR.KULTUR_NAME FROM MAP_CHARGE_POS "
					+ "INNER JOIN MAP_WIEGESTR ON MAP_WIEGESTR.WS_ID = HKFT_WS_ID "
					+ "INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID "
					+ "INNER JOIN MAP_KULTUR ON MAP_ARTIKEL.KULTUR_ID = MAP_KULTUR.KULTUR_ID "
					+ "WHERE MAP_CHARGE_POS.CHARGE_ID = :CHARGE_ID AND (MAP_ARTIKEL.KULTUR_ID IS NULL OR MAP_ARTIKEL.KULTUR_ID <> :KULTUR_ID)", SQLQueryType.SQLSelect, false, false) ;
				if(qry.GetRowCount() > 0) {
					// Error
					string msg = "Die Kulturart kann nicht geändert werden, da der Charge bereits Lieferungen mit folgenden anderen Kulturen zugeordnet sind:" 
						+ Environment.NewLine ;
					// With seven conflicting crop types, the message shows five names followed by
					// "...".
					for(int rowIndex = 0; rowIndex < qry.GetRowCount(); rowIndex++) {
						// At most five conflicting crop types are listed; a sixth row adds "..."
						// instead.
						if(rowIndex == 5) {
							msg += "..." ;
							break;  
						}
						msg += " + " + qry[rowIndex,1].ToString() ;
						msg += Environment.NewLine ;
					}
					MessageBox.Show(this, msg, "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			// Änderung d. Artikels daraufhin prüfen, ob bereits Lieferungen mit anderem Artikel
			// zugeordnet sind; wenn JA -> Fehlermeldung
			if(lookUpArtikel.EditValue != DBNull.Value && !dr[8].Equals(lookUpArtikel.EditValue)) {
				// As with the crop type, choosing <alle> for the article skips this check.
				qry.SetParam("CHARGE_ID",dr[2]) ;
				qry.SetParam("ART_ID",lookUpArtikel.EditValue) ;
				qry.ExecuteCommand("SELECT MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME FROM MAP_CHARGE_POS "
					+ "INNER JOIN MAP_WIEGESTR ON MAP_WIEGESTR.WS_ID = HKFT_WS_ID "
					+ "INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID "
					+ "WHERE MAP_CHARGE_POS.CHARGE_ID = :CHARGE_ID AND MAP_ARTIKEL.ART_ID <> :ART_ID") ;
				if(qry.GetRowCount() > 0) {
					// Error
					string msg = "Der Artikel kann nicht geändert werden, da der Charge bereits Lieferungen mit folgenden anderen Artikeln zugeordnet sind:" 
						+ Environment.NewLine ;
					for(int rowIndex = 0; rowIndex < qry.GetRowCount(); rowIndex++) {
						// At most five conflicting articles are listed, as in the crop type check.
						if(rowIndex == 5) {
							msg += "..." ;
							break;  
						}
						msg += " + " + qry[rowIndex,0].ToString() + " - " + qry[rowIndex,1].ToString() ;
						msg += Environment.NewLine ;
					}
					MessageBox.Show(this, msg, "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}

			// An empty silo can only come from an empty dr[0], since the lookup is read-only.
			if(lookUpSilo.EditValue == null || lookUpSilo.EditValue == DBNull.Value) {
				MessageBox.Show("Kein Silo ausgewählt");
				return false;
			}

			// An open grid edit that fails validation stops the save.
			if(!gridViewList.UpdateCurrentRow()) return false;

			// The user is asked only when a batch that was open gets an end date. Answering No
			// clears the date, so the batch is saved open.
			if(dr[5] == DBNull.Value && dtEnde.EditValue != DBNull.Value) {
				DialogResult res = MessageBox.Show(this, "Soll die Charge jetzt geschlossen werden?","Charge schließen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) ;
				if(res == DialogResult.Cancel) return false;
				// Answering Yes keeps the date, and Save then writes the batch as closed.
				if(res == DialogResult.No) dtEnde.EditValue = DBNull.Value;
			}
			return true;
		}

		protected override bool Save()
		{
			DataWriter chWriter = Tables.CHARGE.CreateWriter(dbInstance);
			DataWriter writer = Tables.CHARGE_POS.CreateWriter(dbInstance);
			// The transaction is opened on chWriter. The header update and all position deletes
			// and inserts run inside the try that commits or rolls it back.
			chWriter.BeginTransaction();
			try {

			dr[0] = lookUpSilo.EditValue ;
			dr[1] = lookUpSilo.Text ;
			dr[6] = lookUpArtKultur.EditValue ;
			dr[7] = (lookUpArtKultur.EditValue != DBNull.Value ? lookUpArtKultur.Text : "alle") ;
			dr[8] = lookUpArtikel.EditValue ;
			dr[9] = (lookUpArtikel.EditValue != DBNull.Value ? lookUpArtikel.Text : "alle") ;
			dr[4] = dtBegin.EditValue ;
			dr[5] = dtEnde.EditValue ;
			// dr is updated before SaveModified, so the caller's row holds the new values even if
			// a later step fails and is rolled back.
			chWriter.SaveModified(dr);

			if(rowsRemoved.Rows.Count > 0) {
				// The CHARGE_ID parameter is set on the position writer's query once, before the
				// loop, for all deletes.
				writer.Query.SetParam("CHARGE_ID",dr[2]) ;
				foreach(DataRow drRemove in rowsRemoved.Rows) {
					writer.Delete(drRemove) ;
					// ggf. Charge-position-HkftCharge auch löschen :
					if(drRemove[8] != null && drRemove[8] != DBNull.Value && Convert.ToDecimal(drRemove[8]) > 0)
						pageWizardSilobuchFinish.ChargeUmzugRemovePosFromHkftCharge(dbInstance, writer, drRemove) ;
				}
			}

			if(rowsAdded.Count > 0) {
				// The parameter is set again here, because the insert branch can run without the
				// delete branch.
				writer.Query.SetParam("CHARGE_ID",dr[2]) ;
				foreach(DataRow drAdded in rowsAdded) {
					writer.Insert(drAdded) ;
					// ggf. Charge-position-HkftCharge auch eintragen :
					if(drAdded[8] != null && drAdded[8] != DBNull.Value && Convert.ToDecimal(drAdded[8]) > 0)
						pageWizardSilobuchFinish.ChargeUmzugAddPosToHkftCharge(writer, drAdded) ;
				}
			}
			chWriter.CommitTransaction() ;
			}
			catch {
				// After a rollback the exception is rethrown. The pending lists are not cleared,
				// so a retried Save works on the same positions.
				chWriter.RollbackTransaction() ;
				throw ;
			}
			// The lists are cleared after the commit, so a later Save does not delete or insert
			// the same positions twice.
			rowsRemoved.Clear(); 
			rowsAdded.Clear() ;
			// Cache-Einträge bezüglich Silo-Belegungen, die sich indirekt ggf. durch die
			// Bearbeitung der Charge geändert haben, können, hier gezielt entfernt werden :
			dbInstance.InvalidateCachedQueryTable(Tables.SILO.LookUpStatement(DBNull.Value,true)) ;
			dbInstance.InvalidateCachedQueryTable(Tables.SILO.LookUpStatementKorn(DBNull.Value,true)) ;
			dbInstance.InvalidateCachedQueryTable(Tables.SILO.LookUpStatementMehl(DBNull.Value,true)) ;
			dbInstance.InvalidateCachedQueryTable(Tables.SILO.LookUpStatementSonst(DBNull.Value,true)) ;

			return true;
		}

		#region event handlers

		private void gridViewList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// An empty text is stored as DBNull rather than as an empty string.
			if(e.Value.Equals(string.Empty)) e.Value = DBNull.Value ;
			// Modified is only ever raised here, never reset, once any edit has changed a value.
			Modified = Modified || gridViewList.EditingValueModified ;
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// New positions are checked against the saved crop type and article in dr[6] and
			// dr[8], so a changed selection must be saved before the wizard opens.
			if(!lookUpArtKultur.EditValue.Equals(dr[6]) || !lookUpArtikel.EditValue.Equals(dr[8])) {
				if(MessageBox.Show(this, 
					"Die Festlegung der Charge auf eine Kulturart bzw. einen Artikel wurde geändert. Diese Änderung muss gespeichert werden, bevor Positionen hinzugefügt werden können." 
					+ Environment.NewLine + "Jetzt speichern?", 
					"Speichern", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					// OnSave is the base form's save path. If it succeeds, Modified is expected to
					// be cleared, and the check below then lets AddRow run.
					OnSave() ;
				}
				// If the user declined to save, or the save left the form modified, no position is
				// added.
				if(Modified) return ;
			}
			AddRow();
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			RemoveRow();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// OnOk belongs to the base form. The FinishEdit and Save overrides above supply this
			// form's checks and writes.
			OnOk() ;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel() ;
		}

		private void btnChargeEnde_Click(object sender, System.EventArgs e)
		{
			// This only fills in the date. The batch is closed when OK saves it.
			dtEnde.EditValue = DateTime.Now ;
		}

		private void btnChargeEndeUndo_Click(object sender, System.EventArgs e)
		{
			// Answering No leaves the batch closed, and no query runs.
			if(MessageBox.Show(this, "Soll das schließen der Charge rückgängig gemacht werden?", "Charge Wiedereröffnen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
			{
				qry.SetParam("SILO_ID",lookUpSilo.EditValue) ;
				qry.SetParam("CHARGE_ID",dr[2]) ;
				// A higher CHARGE_ID on the same silo counts as a later batch. Any such row blocks
				// reopening, and the first one is named in the message.
				qry.ExecuteCommand("SELECT CHARGE_ID, CHARGE_NR, CHARGE_BEGIN FROM MAP_CHARGE WHERE CHARGE_ID > :CHARGE_ID AND SILO_ID = :SILO_ID ORDER BY CHARGE_ID", SQLQueryType.SQLSelect, false, false) ;
				DataTable dtCheck = qry.GetTable() ;
				if(dtCheck.Rows.Count > 0) {
					MessageBox.Show(this, "Für die Silozelle existiert bereits mindestens eine nachfolgende Charge. (" + dtCheck.Rows[0]["CHARGE_NR"].ToString() + ")"
						+ Environment.NewLine + "Das Schließen dieser Charge kann daher nicht mehr rückgängig gemacht werden." 
						+ Environment.NewLine + "Löschen Sie falls erforderlich zunächst die nachfolgende Charge.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
					return ;
				}

				// Clearing the end date and pressing OK saves the reopened batch at once.
				// FinishEdit does not ask about closing here, because dr[5] still holds the old
				// end date.
				dtEnde.EditValue = DBNull.Value ;
				// PerformClick runs btnOK_Click, so the reopened state is saved immediately
				// without a second user action.
				btnOK.PerformClick() ;
			}
		}

		private void lookUpArtKultur_EditValueChanged(object sender, System.EventArgs e)
		{
			// Reloading the article list uses the new crop type as its filter. <alle> reloads
			// every article that is not deleted.
			InitLookUpEditArtikel();
		}

		private void lookUpArtikel_EditValueChanged(object sender, System.EventArgs e)
		{
			// Without the Loaded guard, setting the article in the constructor would overwrite the
			// crop type loaded from dr[6].
			if(Loaded && lookUpArtikel.EditValue != DBNull.Value && lookUpArtikel.EditValue != null) {
				// The crop type is copied only when the article id finds exactly one row with a
				// crop type that differs from the current one.
				DataTable dt = Tables.ARTIKEL.Select(dbInstance, lookUpArtikel.EditValue) ;
				// Column 10 of the article row is used as its crop type. Setting it fires
				// lookUpArtKultur_EditValueChanged, which reloads the article list filtered by
				// that crop type.
				if(dt.Rows.Count == 1 && dt.Rows[0][10] != DBNull.Value && !dt.Rows[0][10].Equals(lookUpArtKultur.EditValue)) {
					lookUpArtKultur.EditValue = dt.Rows[0][10] ;
				}
			}
		}
		#endregion
	}
}
