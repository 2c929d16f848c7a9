/*
 * Shows the quality tables read by QT_TAB.Select in a grid form built on frmBaseXGrid, and fills
 * in that base class's handlers for new, edit, delete, copy and print. OnLoad binds the grid and
 * creates the writer. The delete and copy handlers reuse that writer's query for raw SQL against
 * MAP_QT_POS, so they depend on OnLoad having run first. New and edit open the frmQTEdit dialog,
 * and its result decides whether the base class keeps the row. After an uncancelled change, the
 * cached QT_TAB lookup table is invalidated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Reports;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Summary description for frmQT.
	/// </summary>
	public class frmQT : PELVIVEL.Base.Forms.frmBaseXGrid
	{
		/// <summary>
		/// Passed in by the caller and used for every select, for creating the writer, for the edit
		/// dialogs and for cache invalidation.
		/// </summary>
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
		private System.ComponentModel.IContainer components;

		public frmQT( PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			#region InitializeComponent
			this.InitializeComponent();
			#endregion
			
			this.dbInstance = dbInstance;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// The column indexes below assume the order of the Select result: 0 is the table ID
			// (the same value used as QT_TAB_ID when deleting), 1 and 2 are the names, and 3 is
			// hidden.
			this.gridData.DataSource = QT_TAB.Select( this.dbInstance );
			
			this.gridViewList.Columns[0].Caption = "Nr.";
			this.gridViewList.Columns[1].Caption = "Name";
			this.gridViewList.Columns[2].Caption = "Kurzbezeichnung";
			this.gridViewList.Columns[3].Visible = false;

			// Created before base.OnLoad; OnDelete and OnCopy use this writer's Query without
			// creating one.
			this.writer = QT_TAB.CreateWriter( this.dbInstance );
						
			base.OnLoad( e );
		}

		protected override void RefreshData()
		{
			this.gridData.DataSource = QT_TAB.Select( this.dbInstance );
			
			base.RefreshData ();
		}

		#region Grid-Funktionen als AddIn zur Basisklasse frmBaseXGrid
		protected override void OnNew( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{		
			// Fills in defaults before the dialog edits the same row array: a placeholder name and
			// 0 in the hidden fourth column.
			e.RowData[1] = "Neue Tabelle" ;
			e.RowData[3] = 0;
			frmQTEdit frm = new frmQTEdit( this.dbInstance,  e.RowData);
			// Any dialog result other than OK cancels, and base.OnNew sees that flag.
			e.Cancel = ( frm.ShowDialog() != DialogResult.OK );
			base.OnNew (e);

			if(e.Cancel == false)
			{
				// Runs after the base handler and only when the row was accepted, so a cancelled
				// dialog leaves the cache alone.
				this.dbInstance.InvalidateCachedQueryTable(QT_TAB.LookUpStatement( DBNull.Value ));
			}
		}

		protected override void OnEdit( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{			
			frmQTEdit frm = new frmQTEdit( this.dbInstance, e.RowData );
			e.Cancel = ( frm.ShowDialog() != DialogResult.OK );
			base.OnEdit (e);

			if(e.Cancel == false)
			{
				this.dbInstance.InvalidateCachedQueryTable(QT_TAB.LookUpStatement( DBNull.Value ));
			}
		}

		protected override void OnDelete( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{	
			// One parameter serves both the usage check and the later delete of positions.
			this.writer.Query.SetParam( "QT_TAB_ID", e.RowData[0]);
			this.writer.Query.ExecuteCommand( "SELECT ART_ID FROM MAP_ART_QT_TAB WHERE QT_TAB_ID = :QT_TAB_ID");
			// A single article mapping in MAP_ART_QT_TAB is enough to block deletion; the row
			// stays and the event is cancelled.
			if( this.writer.Query.GetRowCount()>0)
			{
				MessageBox.Show ("Die Tabelle ist noch mindestens einem Artikel zugeordnet.","Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			else
			{
				// The positions in MAP_QT_POS are removed before the table row, inside the same
				// transaction.
				this.writer.BeginTransaction();
				this.writer.Query.ExecuteCommand( "DELETE FROM MAP_QT_POS WHERE QT_TAB_ID = :QT_TAB_ID", SQLQueryType.SQLUpdateData);
				this.writer.Delete( e.RowData );
				this.writer.CommitTransaction();
			}
			base.OnDelete (e);
	
			if(e.Cancel == false)
			{
				this.dbInstance.InvalidateCachedQueryTable(QT_TAB.LookUpStatement( DBNull.Value ));
			}
		}

		protected override void OnCopy( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			e.RowData[1] = "Kopie von " + e.RowData[1].ToString();
			// Read before Save because the INSERT below takes e.RowData[0], as it stands after
			// Save, for QT_TAB_ID_NEW.
			object oldID = e.RowData[0];
			this.writer.BeginTransaction();
			this.writer.Save( e.RowData );	
			// Copy Positions
			this.writer.Query.SetParam( "QT_TAB_ID_OLD", oldID);
			this.writer.Query.SetParam( "QT_TAB_ID_NEW", e.RowData[0]);
			// INSERT ... SELECT copies every position of the old table under the new ID; for
			// example, a table with four positions gets four new MAP_QT_POS rows.
			string sSQL = "INSERT INTO MAP_QT_POS (QT_TAB_ID,QT_POS_ID,QT_POS_WERT_VON,QT_POS_WERT_BIS,QT_POS_AB) ";
			sSQL = sSQL + "( SELECT :QT_TAB_ID_NEW, QT_POS_ID, QT_POS_WERT_VON,QT_POS_WERT_BIS, QT_POS_AB";
			sSQL = sSQL + " FROM MAP_QT_POS WHERE QT_TAB_ID = :QT_TAB_ID_OLD) ";
			this.writer.Query.ExecuteCommand(  sSQL, SQLQueryType.SQLUpdateData);		
			this.writer.CommitTransaction();
			base.OnCopy (e);

			// Unlike the other handlers, this runs without checking e.Cancel.
			this.dbInstance.InvalidateCachedQueryTable(QT_TAB.LookUpStatement( DBNull.Value ));
		}

		protected override void OnPrint(bool preview, PELVIVEL.Base.Forms.XGridPrintRowsEventArgs e)
		{
			if (preview) 
			{
				// The report receives e.CSVString(0), built from column 0 (the table ID). The
				// preview is shown in the MDI parent.
				frmPreview.Preview( this.MdiParent, new rptQT( this.dbInstance, e.CSVString( 0 ) ));
			} 
			else 
			{
				frmPreview.PrintDialog(  new rptQT( this.dbInstance, e.CSVString( 0 ) ));
			}
			base.OnPrint(preview, e);
		}
		#endregion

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
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQT));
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
			// btnNew
			// 
			toolTipTitleItem1.Text = "Legt eine neue Tabelle an.";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Anschließend wird ein Formular geöffnet, in dem die Bezeichnung und die Werte der neuen Tabelle bearbeitet werden können.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.btnNew.SuperTip = superToolTip1;
			// 
			// btnEdit
			// 
			toolTipTitleItem2.Text = "Bearbeitet die ausgewählte Tabelle.";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Öffnet ein Formular, in dem die Bezeichnung und die Werte der ausgewählten Tabelle bearbeitet werden können.";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.btnEdit.SuperTip = superToolTip2;
			// 
			// btnDel
			// 
			toolTipTitleItem3.Text = "Löscht die ausgewählte Tabelle.";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Es werden ebenfalls alle Werte der Tabelle gelöscht.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			this.btnDel.SuperTip = superToolTip3;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(609, 12);
			this.btnClose.TabIndex = 2;
			// 
			// edtSearch
			// 
			this.edtSearch.TabIndex = 1;
			// 
			// panelSearch
			// 
			this.panelSearch.TabIndex = 0;
			this.panelSearch.Visible = false;
			// 
			// panelNewEditDel
			// 
			this.panelNewEditDel.TabIndex = 1;
			// 
			// panelGrid
			// 
			this.panelGrid.Size = new System.Drawing.Size(699, 214);
			this.panelGrid.TabIndex = 4;
			// 
			// grpFunktionen
			// 
			this.grpFunktionen.Location = new System.Drawing.Point(717, 9);
			this.grpFunktionen.Size = new System.Drawing.Size(151, 243);
			this.grpFunktionen.TabIndex = 3;
			// 
			// btnFnCopy
			// 
			toolTipTitleItem4.Text = "Erstellt eine exakte Kopie der ausgewählten Tabelle.";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnFnCopy.SuperTip = superToolTip4;
			// 
			// frmQT
			// 
			this.ClientSize = new System.Drawing.Size(871, 256);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmQT";
			this.Text = "Qualitätstabellen";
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
	}
}
