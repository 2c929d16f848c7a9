/*
 * Prints AS tables. Given a database instance and a comma-separated key, it loads the matching
 * MAP_AS_TAB head rows and their MAP_AS_POS positions, links them in a DataSet, binds the heads as
 * the data source and saves the whole set with its schema to DataFileName. Without a database
 * instance it reloads that saved file instead, so the table names set here must match the name
 * looked up when reading it back.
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
	/// Summary description for rptAS.
	/// </summary>
	public class rptAS : rptBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

		/// <summary>
		/// The default DBNull.Value turns into an empty key list, because its text splits into a
		/// single blank part that does not parse.
		/// </summary>
		private object key = DBNull.Value;

		/// <summary>
		/// Used without data: InitializeReport then falls through to the saved-file branch if
		/// dbInstance is null.
		/// </summary>
		public rptAS()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeReport();
		}

		public rptAS(Instance dbInstance, object key)
		{
			rptName = "AS-Tabelle";

			this.dbInstance = dbInstance;
			this.key = key;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitializeComponent must run first so the bands exist before InitializeReport fills
			// the report.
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

						// Only parts that parse as invariant decimals are kept, so "12, 7,x,1e2"
						// becomes "12,7,100". The same list filters both queries.
						string strKeyList = ReportKeys.ToNumericKeyList(key);


						qyCmd.ExecuteCommand("SELECT" +
							" AS_TAB_ID," +
							" AS_TAB_NAME" +
							" FROM MAP_AS_TAB" +
							" WHERE AS_TAB_ID IN ("  + strKeyList + ")",
							SQLQueryType.SQLSelect);

						System.Data.DataTable TableHead = qyCmd.GetTable();
						TableHead.TableName = "MAP_AS_TAB";



						qyCmd.ExecuteCommand("SELECT" +
							" AS_TAB_ID," +
							" AS_POS_ID," +
							" AS_POS_WERT_VON," +
							" AS_POS_WERT_BIS," +
							" AS_POS_AB" +
							" FROM MAP_AS_POS" +
							" WHERE AS_TAB_ID IN ("  + strKeyList + ") ORDER BY AS_TAB_ID, AS_POS_WERT_VON, AS_POS_WERT_BIS, AS_POS_ID ",
							SQLQueryType.SQLSelect);

						System.Data.DataTable TablePos = qyCmd.GetTable();
						TablePos.TableName = "MAP_AS_POS";





						System.Data.DataSet ds = new DataSet();

						ds.Tables.Add(TableHead);
						ds.Tables.Add(TablePos);

						// Column 0 is AS_TAB_ID in both SELECT lists, so it must stay first.
						// Adding the relation also creates a unique constraint on the head IDs and
						// a foreign key on the positions.
						ds.Relations.Add("Positionen", TableHead.Columns[0], TablePos.Columns[0]);

						if (qyCmd.DatabaseType == SQLDatabaseType.Oracle)
							MakeAllColumnNamesUpperInvariant(ds);

						
						// Only the heads are bound; the positions are reached through the
						// Positionen relation.
						this.DataSource = TableHead;

						ds.WriteXml(base.DataFileName, System.Data.XmlWriteMode.WriteSchema);
					}
					catch
					{
						throw;
					}
				}
				finally
				{
					// Restores the saved cursor even when a query throws.
					Cursor.Current = previousCursor;
				}
			}
			else if(File.Exists(base.DataFileName))
			{
				DataSet ds = new DataSet();

				ds.ReadXml(base.DataFileName, System.Data.XmlReadMode.ReadSchema);

				this.DataSource = ds.Tables["MAP_AS_TAB"];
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
			// rptAS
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
