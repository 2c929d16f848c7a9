/*
 * Shows two link labels, each beside an icon in its own 140-pixel panel, that expand or collapse
 * every group of an assigned DevExpress GridView. The host sets XtraGridView first, since both
 * click handlers call straight into that view and hold no other state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
namespace PELVIVEL.Base
{
    public class ctrlXGridExpandCollapseAll : UserControl
    {
        /// <summary>
        /// Backing field for XtraGridView; it stays null until the setter runs.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gv;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel lnkExpandAll;
        private System.Windows.Forms.PictureBox picExpandAll;
        private System.Windows.Forms.Panel pnlExpandAll;
        private System.Windows.Forms.Panel pnlCollapseAll;
        private System.Windows.Forms.LinkLabel lnlCollapseAll;
        private System.Windows.Forms.PictureBox picCollapseAll;
        public GridView XtraGridView 
        {
            get { return gv; }
            set { gv = value;}
        }

        public ctrlXGridExpandCollapseAll()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        private void lnkExpandAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens every group row at all grouping levels of the assigned view.
            XtraGridView.ExpandAllGroups();
        }

        private void lnlCollapseAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Closes every group row, leaving only top-level group rows visible.
            XtraGridView.CollapseAllGroups();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlXGridExpandCollapseAll));
			this.lnkExpandAll = new System.Windows.Forms.LinkLabel();
			this.picExpandAll = new System.Windows.Forms.PictureBox();
			this.pnlExpandAll = new System.Windows.Forms.Panel();
			this.pnlCollapseAll = new System.Windows.Forms.Panel();
			this.lnlCollapseAll = new System.Windows.Forms.LinkLabel();
			this.picCollapseAll = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picExpandAll)).BeginInit();
			this.pnlExpandAll.SuspendLayout();
			this.pnlCollapseAll.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCollapseAll)).BeginInit();
			this.SuspendLayout();
			// 
			// lnkExpandAll
			// 
			this.lnkExpandAll.AutoSize = true;
			this.lnkExpandAll.Location = new System.Drawing.Point(18, 0);
			this.lnkExpandAll.Name = "lnkExpandAll";
			this.lnkExpandAll.Size = new System.Drawing.Size(108, 17);
			this.lnkExpandAll.TabIndex = 0;
			this.lnkExpandAll.TabStop = true;
			this.lnkExpandAll.Text = "alle Ausklappen";
			this.lnkExpandAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExpandAll_LinkClicked);
			// 
			// picExpandAll
			// 
			this.picExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("picExpandAll.Image")));
			this.picExpandAll.Location = new System.Drawing.Point(0, 1);
			this.picExpandAll.Name = "picExpandAll";
			this.picExpandAll.Size = new System.Drawing.Size(16, 16);
			this.picExpandAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picExpandAll.TabIndex = 1;
			this.picExpandAll.TabStop = false;
			// 
			// pnlExpandAll
			// 
			this.pnlExpandAll.Controls.Add(this.lnkExpandAll);
			this.pnlExpandAll.Controls.Add(this.picExpandAll);
			this.pnlExpandAll.Location = new System.Drawing.Point(0, 0);
			this.pnlExpandAll.Name = "pnlExpandAll";
			this.pnlExpandAll.Size = new System.Drawing.Size(140, 20);
			this.pnlExpandAll.TabIndex = 1;
			// 
			// pnlCollapseAll
			// 
			this.pnlCollapseAll.Controls.Add(this.lnlCollapseAll);
			this.pnlCollapseAll.Controls.Add(this.picCollapseAll);
			this.pnlCollapseAll.Location = new System.Drawing.Point(140, 0);
			this.pnlCollapseAll.Name = "pnlCollapseAll";
			this.pnlCollapseAll.Size = new System.Drawing.Size(140, 20);
			this.pnlCollapseAll.TabIndex = 2;
			// 
			// lnlCollapseAll
			// 
			this.lnlCollapseAll.AutoSize = true;
			this.lnlCollapseAll.Location = new System.Drawing.Point(18, 0);
			this.lnlCollapseAll.Name = "lnlCollapseAll";
			this.lnlCollapseAll.Size = new System.Drawing.Size(104, 17);
			this.lnlCollapseAll.TabIndex = 0;
			this.lnlCollapseAll.TabStop = true;
			this.lnlCollapseAll.Text = "alle Einklappen";
			this.lnlCollapseAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnlCollapseAll_LinkClicked);
			// 
			// picCollapseAll
			// 
			this.picCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("picCollapseAll.Image")));
			this.picCollapseAll.Location = new System.Drawing.Point(0, 1);
			this.picCollapseAll.Name = "picCollapseAll";
			this.picCollapseAll.Size = new System.Drawing.Size(16, 16);
			this.picCollapseAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCollapseAll.TabIndex = 1;
			this.picCollapseAll.TabStop = false;
			// 
			// ctrlXGridExpandCollapseAll
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlCollapseAll);
			this.Controls.Add(this.pnlExpandAll);
			this.Name = "ctrlXGridExpandCollapseAll";
			this.Size = new System.Drawing.Size(282, 20);
			((System.ComponentModel.ISupportInitialize)(this.picExpandAll)).EndInit();
			this.pnlExpandAll.ResumeLayout(false);
			this.pnlExpandAll.PerformLayout();
			this.pnlCollapseAll.ResumeLayout(false);
			this.pnlCollapseAll.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCollapseAll)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
