using System.Resources;
using System.Windows.Forms;

using PELVIVEL.Tools;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;
using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial  class frmAS : frmBaseXGrid
	{
        #region Vom Windows Form Designer generierter Code
        private System.ComponentModel.IContainer components;

       
		
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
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
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAS));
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
			toolTipItem1.Text = "Anschließend wird ein Formular geöffnet, in dem die Bezeichnung und die Werte der " +
				"neuen Tabelle bearbeitet werden können.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.btnNew.SuperTip = superToolTip1;
			// 
			// btnEdit
			// 
			toolTipTitleItem2.Text = "Bearbeitet die ausgewählte Tabelle.";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Öffnet ein Formular, in dem die Bezeichnung und die Werte der ausgewählten Tabelle " +
				"bearbeitet werden können.";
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
			this.btnClose.Location = new System.Drawing.Point(540, 12);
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
			this.panelGrid.Size = new System.Drawing.Size(628, 219);
			this.panelGrid.TabIndex = 4;
			// 
			// grpFunktionen
			// 
			this.grpFunktionen.Location = new System.Drawing.Point(646, 12);
			this.grpFunktionen.Size = new System.Drawing.Size(148, 243);
			this.grpFunktionen.TabIndex = 3;
			// 
			// btnFnCopy
			// 
			toolTipTitleItem4.Text = "Erstellt eine exakte Kopie der ausgewählten Tabelle.";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnFnCopy.SuperTip = superToolTip4;
			// 
			// frmAS
			// 
			this.ClientSize = new System.Drawing.Size(798, 256);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAS";
			this.Text = "Aspirationstabellen";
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
		#endregion
    }
}
