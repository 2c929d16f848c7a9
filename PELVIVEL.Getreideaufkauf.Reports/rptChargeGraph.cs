/*
 * Shows one bitmap handed in by the caller, stretched into the picture box of the detail band;
 * this class sets no data source of its own.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraPrinting;

using PELVIVEL.Getreideaufkauf.Database;

using PELVIVEL.Tools.SQL;

using DevExpress.XtraReports.UI;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Summary description for rptChargeGraph.
	/// </summary>
	public class rptChargeGraph : rptBase
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, which leaves the picture box
		/// empty.
		/// </summary>
		private System.Drawing.Bitmap bmpGraph = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;

		public rptChargeGraph()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeReport();
		}

		public rptChargeGraph(Bitmap bmp)
		{
			rptName = "ChargeGraph";

			// The bitmap is kept by reference and only assigned to the picture box in
			// InitializeReport.
			bmpGraph = bmp;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, which creates the xrPictureBox1 that
			// InitializeReport assigns to.
			InitializeReport();
		}

		protected override void InitializeReport()
		{
			base.InitializeReport();

			xrPictureBox1.Image = bmpGraph;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in this class, so this check is what skips
				// disposing it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
			this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
																						this.xrPictureBox1});
			this.Detail.Height = 114;
			this.Detail.Name = "Detail";
			// 
			// xrPictureBox1
			// 
			this.xrPictureBox1.Location = new System.Drawing.Point(8, 8);
			this.xrPictureBox1.Name = "xrPictureBox1";
			this.xrPictureBox1.Size = new System.Drawing.Size(634, 100);
			this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
			// 
			// PageHeader
			// 
			this.PageHeader.Height = 30;
			this.PageHeader.Name = "PageHeader";
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 30;
			this.PageFooter.Name = "PageFooter";
			// 
			// rptChargeGraph
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
																		 this.Detail,
																		 this.PageHeader,
																		 this.PageFooter});
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
	}
}
