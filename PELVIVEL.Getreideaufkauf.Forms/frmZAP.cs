/*
 * Shows the entries read by ZAP.Select in a grid form built on frmBaseXGrid, titled as surcharges,
 * deductions and flat rates. The type column is shown as text through the nested ZAPTypFormatter.
 * New and edit go through the frmZAPEdit dialog. Delete first checks MAP_ART_ZAP. Copy saves a
 * renamed row directly, and print only shows a notice. The writer used by delete and copy is
 * created in OnLoad.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using PELVIVEL.Base.Forms;
using PELVIVEL.Base;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Summary description for frmZAP.
	/// </summary>
	public class frmZAP : PELVIVEL.Base.Forms.frmBaseXGrid
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Passed in by the caller and used for selects, for creating the writer and for the edit
		/// dialogs.
		/// </summary>
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;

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

		#region InitializeComponent
		/// <summary>
		/// Only adjusts the inherited controls: layout, tab order, the hidden search panel, the
		/// icon and the window title.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZAP));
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
			// frmZAP
			// 
			this.ClientSize = new System.Drawing.Size(871, 256);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmZAP";
			this.Text = "Zu-, Abschläge und Pauschalen";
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

		public frmZAP(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
			InitializeComponent();

			this.dbInstance = dbInstance;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// Column indexes assume the Select order: 0 is the hidden ID, 3 the amount, 4 the type
			// code and 5 is hidden.
			this.gridData.DataSource = ZAP.Select( this.dbInstance );

			this.gridViewList.Columns[0].Caption = "Nr.";
			this.gridViewList.Columns[0].Visible = false;
			this.gridViewList.Columns[1].Caption = "Name";
			this.gridViewList.Columns[2].Caption = "Kurzbezeichnung";
			this.gridViewList.Columns[3].Caption = "Betrag";
			this.gridViewList.Columns[4].Caption = "Typ";
			this.gridViewList.Columns[4].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// With FormatType.Custom, the grid passes each type value through
			// ZAPTypFormatter.Format; a value of 1 is displayed as "Pauschale".
			this.gridViewList.Columns[4].DisplayFormat.Format = new ZAPTypFormatter();
			this.gridViewList.Columns[4].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridViewList.Columns[5].Visible = false;

			this.writer = ZAP.CreateWriter( this.dbInstance );
						
			base.OnLoad( e );
		}

		protected override void RefreshData()
		{
			this.gridData.DataSource = ZAP.Select( dbInstance );
			
			base.RefreshData ();
		}

		#region Custom Format Class: ZAPTypFormatter
		/// <summary>
		/// GetFormat returns this instance for any requested type, so one object acts as both
		/// provider and formatter.
		/// </summary>
		public class ZAPTypFormatter: IFormatProvider, ICustomFormatter
		{
			public object GetFormat( Type type )
			{
				return this;
			}
		
			public string Format( string format ,
				object arg, 
				System.IFormatProvider formatProvider )
			{
				// Missing values show as empty. Matching is done on ToString, so a numeric 0 of
				// any type matches "0", and unknown codes such as 2 are shown as "2".
				if( arg==null || arg==DBNull.Value)
				{
					return "";
				}
				else
				{
					if (arg.ToString() == "0")
					{
						return "Preiszu- / abschlag";
					}
					else if (arg.ToString() == "1")
					{
						return "Pauschale";
					}
					else
					{
						return arg.ToString();
					}
				}
			}
		}
		#endregion
		#region Grid-Funktionen als AddIn zur Basisklasse frmBaseXGrid
		protected override void OnNew( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
            // New rows get 0 in the hidden sixth column before the dialog edits the row.
            e.RowData[5] = 0;
			frmZAPEdit frm = new frmZAPEdit( this.dbInstance, e.RowData );
			// Any dialog result other than OK cancels, and base.OnNew sees that flag.
			e.Cancel = ( frm.ShowDialog() != DialogResult.OK );
			base.OnNew (e);
		}

		protected override void OnEdit( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			frmZAPEdit frm = new frmZAPEdit( this.dbInstance, e.RowData );
			e.Cancel = ( frm.ShowDialog() != DialogResult.OK );
			base.OnEdit (e);
		}

		/// <summary>
		/// Deletion is refused while any row in PELVIVEL_ART_ZAP still points at this entry; only
		/// the header row is removed otherwise.
		/// </summary>
		protected override void OnDelete( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			this.writer.Query.SetParam( "ZAP_ID", e.RowData[0]);
			this.writer.Query.ExecuteCommand( "SELECT ART_ID FROM MAP_ART_ZAP WHERE ZAP_ID = :ZAP_ID");
			if( this.writer.Query.GetRowCount()>0)
			{
				MessageBox.Show ("Der Eintrag ist noch mindestens einem Artikel zugeordnet.","Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			else
			{
				this.writer.Delete( e.RowData );
			}
			base.OnDelete (e);
		}

		protected override void OnCopy( PELVIVEL.Base.Forms.XGridRowCancelEventArgs e)
		{
			// No dialog opens; for example, "Fracht" is saved as "Kopie von Fracht", with the
			// other values kept as they are in the row array.
			e.RowData[1] = "Kopie von " + e.RowData[1].ToString();
			this.writer.Save( e.RowData );
			base.OnCopy (e);
		}

		protected override void OnPrint(bool preview, PELVIVEL.Base.Forms.XGridPrintRowsEventArgs e)
		{
			// No report exists for these entries; base.OnPrint still runs after the notice is
			// closed.
			MessageBox.Show( this, "Kein Report verfügbar.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
			base.OnPrint (preview, e);
		}
		#endregion
	}
}
