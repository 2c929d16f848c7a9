/*
 * Prints a statistics chart from data handed in rather than queried. The constructor copies NAME,
 * WERT and PROZENT rows from the caller's DataTable into a DATA table, puts the chart image,
 * header and two captions in a one-row SERIES table, relates both through ID 1, binds SERIES and
 * writes the set to DataFileName. The parameterless constructor, through InitializeReport, reloads
 * that file and binds SERIES again.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using DevExpress.XtraPrinting;

using PELVIVEL.Getreideaufkauf.Database;

using PELVIVEL.Tools.SQL;

using DevExpress.XtraReports.UI;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Summary description for rptStatistik.
	/// </summary>
	public class rptStatistik : rptBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

		public rptStatistik()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// dataSource must be a DataTable with NAME, WERT and PROZENT columns. dbInstance is only
		/// stored here and used in InitializeReport to decide not to read the file.
		/// </summary>
		public rptStatistik(Instance dbInstance, string header, object dataSource, byte[] imgBuffer, string caption_value, string caption_percent)
		{
			rptName = "Statistik";

			this.dbInstance = dbInstance;


			byte[] imageBuffer = null;
			string chart_header = string.Empty;
			DataTable parameter = null;

			chart_header = header;
			parameter = dataSource as DataTable;
			imageBuffer = imgBuffer;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Calls the base setup directly instead of the override, so the saved file is not read
			// while the new data is being built.
			base.InitializeReport();

			DataTable dataTable = new DataTable("DATA");
			dataTable.Columns.Add("ID", typeof(decimal));
			dataTable.Columns.Add("NAME", typeof(string));
			dataTable.Columns.Add("WERT", typeof(decimal));
			dataTable.Columns.Add("PROZENT", typeof(decimal));
			for (int i = 0; i < parameter.Rows.Count; i++) 
			{
				DataRow newRow = dataTable.NewRow();
				newRow["NAME"] = parameter.Rows[i]["NAME"];
				newRow["WERT"] = parameter.Rows[i]["WERT"];
				newRow["PROZENT"] = parameter.Rows[i]["PROZENT"];
				// Every data row gets ID 1, matching the single SERIES row, so the Chart relation
				// makes all rows children of that one series; for example, three input rows give
				// three children.
				newRow["ID"] = 1;
				dataTable.Rows.Add(newRow);
				newRow.AcceptChanges();
			}

			DataTable series = new DataTable("SERIES");
			series.Columns.Add(new DataColumn("ID", typeof(decimal)));
			series.Columns.Add(new DataColumn("IMAGE", System.Type.GetType("System.Byte[]")));
			series.Columns.Add(new DataColumn("TEXT", typeof(string)));
			series.Columns.Add(new DataColumn("CAPTION_VALUE", typeof(string)));
			series.Columns.Add(new DataColumn("CAPTION_PERCENT", typeof(string)));
			DataRow newRows = series.NewRow();
			newRows[0] = 1;
			newRows[1] = imageBuffer;
			newRows[2] = chart_header;
			newRows[3] = caption_value;
			newRows[4] = caption_percent;
			series.Rows.Add(newRows);
			newRows.AcceptChanges();

			// put your data into dataset
			DataSet ds = new DataSet();


			ds.Tables.Add(dataTable);
			ds.Tables.Add(series);
			// Both ID columns are decimal, as the relation needs matching types.
			ds.Relations.Add("Chart", series.Columns["ID"], dataTable.Columns["ID"]);

			this.DataSource = series;
				
			ds.WriteXml(base.DataFileName, System.Data.XmlWriteMode.WriteSchema);
		}

		protected override void InitializeReport()
		{
			base.InitializeReport();

			// With an instance the constructor supplies the data, so the file is not read.
			if (dbInstance != null) return;

			if(File.Exists(base.DataFileName))
			{
				DataSet ds = new DataSet();

				ds.ReadXml(base.DataFileName, System.Data.XmlReadMode.ReadSchema);

				this.DataSource = ds.Tables["SERIES"];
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


		#region Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 30;
			// 
			// PageHeader
			// 
			this.PageHeader.Height = 30;
			// 
			// rptStatistik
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
