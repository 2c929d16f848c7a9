using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Silo list: the silos whose SILO_IDs are given as comma-separated text, in table MAP_SILO.
	/// </summary>
	public class rptSilo : rptBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

		/// <summary>
		/// Stays DBNull when the parameterless constructor is used, because only the other
		/// constructor sets a key.
		/// </summary>
		private object key = DBNull.Value;

		public rptSilo()
		{
			InitializeComponent();
			InitializeReport();
		}

		public rptSilo(Instance dbInstance, object key)
		{
			rptName = "Silo";

			this.dbInstance = dbInstance;
			this.key = key;

			InitializeComponent();
			InitializeReport();
		}

		/// <summary>
		/// With a database instance, the silos are queried and also written to DataFileName with
		/// schema. Without one, the report is filled from the last file written, if it exists.
		/// </summary>
		protected override void InitializeReport()
		{
			base.InitializeReport();

			if (dbInstance != null)
			{
				Cursor previousCursor = Cursor.Current;
				// Cursor.Current can be null, so Default is restored in that case.
				if (previousCursor == null) previousCursor = Cursors.Default;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					ISQLQuery qyCmd = dbInstance.CreateQuery();
					qyCmd.ExecuteCommand("SELECT SILO_ID, SILO_NAME, SILO_KAP, SILO_TYP, SILO_DELETED" +
						" FROM MAP_SILO" +
						" WHERE SILO_ID IN (" + ReportKeys.ToNumericKeyList(key) + ")" +
						" ORDER BY SILO_NAME, SILO_ID", SQLQueryType.SQLSelect);

					DataTable tableSilo = qyCmd.GetTable();
					// This name must match the table looked up when the file is read back below.
					tableSilo.TableName = "MAP_SILO";

					DataSet ds = new DataSet();
					ds.Tables.Add(tableSilo);

					this.DataSource = tableSilo;

					ds.WriteXml(base.DataFileName, XmlWriteMode.WriteSchema);
				}
				finally
				{
					Cursor.Current = previousCursor;
				}
			}
			else if (File.Exists(base.DataFileName))
			{
				DataSet ds = new DataSet();
				ds.ReadXml(base.DataFileName, XmlReadMode.ReadSchema);
				this.DataSource = ds.Tables["MAP_SILO"];
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.PageFooter.Height = 30;
			this.PageHeader.Height = 30;
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Detail,
				this.PageHeader,
				this.PageFooter});
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
