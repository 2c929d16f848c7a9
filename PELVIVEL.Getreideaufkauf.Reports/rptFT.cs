/*
 * Prints FT tables. With a database instance it selects the MAP_FT_TAB heads and MAP_FT_POS
 * positions for the numeric IDs in the key, relates them, binds the heads and writes the set with
 * its schema to DataFileName. Without an instance it reads that file back and binds MAP_FT_TAB
 * from it.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraPrinting;

using PELVIVEL.Getreideaufkauf.Database;

using PELVIVEL.Tools.SQL;

using DevExpress.XtraReports.UI;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Summary description for rptFT.
	/// </summary>
	public class rptFT : rptBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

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
			// rptFT
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
																		 this.Detail,
																		 this.PageHeader,
																		 this.PageFooter});
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

		/// <summary>
		/// DBNull.Value by default, which produces an empty ID list.
		/// </summary>
		private object key = DBNull.Value;

		public rptFT()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeReport();
		}

		public rptFT(Instance dbInstance, object key)
		{
			rptName = "FT-Tabelle";

			this.dbInstance = dbInstance;
			// Both fields are set before InitializeReport runs, because it reads them to choose
			// between querying and loading the saved file.
			this.key = key;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeReport();
		}

		protected override void InitializeReport()
		{
			base.InitializeReport();

			if (dbInstance != null)
			{
				Cursor previousCursor = Cursor.Current;
				if (previousCursor == null) previousCursor = Cursors.Default;
				Cursor.Current = Cursors.WaitCursor;
				try 
				{
					try
					{
						ISQLQuery qyCmd = dbInstance.CreateQuery();
						// "3;4" has no comma, fails to parse and yields an empty list, while " 5 ,
						// 6 " yields "5,6".
						string strKeyList = ReportKeys.ToNumericKeyList(key);



						qyCmd.ExecuteCommand("SELECT" +
							" FT_TAB_ID," +
							" FT_TAB_NAME" +
							" FROM MAP_FT_TAB" +
							" WHERE FT_TAB_ID IN ("  + strKeyList + ")",
							SQLQueryType.SQLSelect);

						System.Data.DataTable TableHead = qyCmd.GetTable();
						TableHead.TableName = "MAP_FT_TAB";




						// Positions are sorted by table, then by FT_POS_WERT, with FT_POS_ID
						// breaking ties, so each table's rows print in ascending value order.
						qyCmd.ExecuteCommand("SELECT" +
							" FT_TAB_ID," +
							" FT_POS_ID," +
							" FT_POS_WERT," +
							" FT_POS_AB," +
							" FT_POS_TR" +
							" FROM MAP_FT_POS" +
							" WHERE FT_TAB_ID IN ("  + strKeyList + ") ORDER BY FT_TAB_ID, FT_POS_WERT, FT_POS_ID",
							SQLQueryType.SQLSelect);

						System.Data.DataTable TablePos = qyCmd.GetTable();
						TablePos.TableName = "MAP_FT_POS";








						System.Data.DataSet ds = new DataSet();

						ds.Tables.Add(TableHead);
						ds.Tables.Add(TablePos);

						// Relies on FT_TAB_ID being column 0 of both results. The relation also
						// adds a unique constraint on the head IDs.
						ds.Relations.Add("Positionen", TableHead.Columns[0], TablePos.Columns[0]);

						if (qyCmd.DatabaseType == SQLDatabaseType.Oracle)
							MakeAllColumnNamesUpperInvariant(ds);

						
						this.DataSource = TableHead;

						// Written with its schema so the file branch can rebuild the typed tables
						// and the relation.
						ds.WriteXml(base.DataFileName, System.Data.XmlWriteMode.WriteSchema);
					}
					catch
					{
						throw;
					}
				}
				finally
				{
					// Runs whether or not the queries succeed.
					Cursor.Current = previousCursor;
				}
			}
			else if(File.Exists(base.DataFileName))
			{
				DataSet ds = new DataSet();

				ds.ReadXml(base.DataFileName, System.Data.XmlReadMode.ReadSchema);

				this.DataSource = ds.Tables["MAP_FT_TAB"];
			}
		}
	}
}
