/*
 * Prints customer master data. With a database instance it selects the MAP_KUNDE rows whose KD_ID
 * is in the given key list, binds that single table as the data source and writes it with its
 * schema to DataFileName. Without an instance it reads that file back and binds the MAP_KUNDE
 * table from it. Unlike the AS and FT reports, there is no position table and no relation.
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
	/// Summary description for rptKunden.
	/// </summary>
	public class rptKunden : rptBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

		/// <summary>
		/// Defaults to DBNull.Value, whose text yields an empty ID list.
		/// </summary>
		private object key = DBNull.Value;

		public rptKunden()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeReport();
		}

		public rptKunden(Instance dbInstance, object key)
		{
			rptName = "Kunden";

			this.dbInstance = dbInstance;
			// Both values must be set before InitializeReport runs, because it decides from
			// dbInstance whether to query or to read the file.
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

						// Keys are reduced to numeric IDs before they are concatenated into the IN
						// clause; a null key gives an empty list.
						string strKeyList = ReportKeys.ToNumericKeyList(key);
						// Sorted by customer number, with KD_ID breaking ties between equal
						// numbers.
						qyCmd.ExecuteCommand("SELECT" +
							" KD_ID," +
							" KD_NR," +
							" KD_NAME," +
							" KD_ADR1_PERS," +
							" KD_ADR1_FIRMA," +
							" KD_ADR1_LZIP," +
							" KD_ADR1_ZIP," +
							" KD_ADR1_ORT," +
							" KD_ADR1_1," +
							" KD_ADR1_2," +
							" KD_ADR1_LAND," +
							" KD_ADR1_PF," +
							" KD_MAIL1," +
							" KD_MAIL2," +
							" KD_WWW1," +
							" KD_WWW2," +
							" KD_TEL1," +
							" KD_TEL2," +
							" KD_MOBIL1," +
							" KD_MOBIL2," +
							" KD_FAX1," +
							" KD_FAX2," +
							" KD_LIEFNR," +
							" KD_UST," +
							" KD_UID," +
							" KD_KTO_DEBIT," +
							" KD_KTO_KREDIT," +
							" KD_ABR_SPERR," +
							" KD_CREATOR," +
							" KD_DELETED" +
							" FROM MAP_KUNDE" +
							" WHERE MAP_KUNDE.KD_ID IN (" + strKeyList + ")" +
							" ORDER BY MAP_KUNDE.KD_NR, MAP_KUNDE.KD_ID ", SQLQueryType.SQLSelect);

						System.Data.DataTable tableKUND = qyCmd.GetTable();
						// This name must match the one read back in the file branch below.
						tableKUND.TableName = "MAP_KUNDE";

						System.Data.DataSet ds = new DataSet();

						ds.Tables.Add(tableKUND);

						// On Oracle the column names pass through MakeAllColumnNamesUpperInvariant
						// before binding and writing, so the report and the file see the same
						// names.
						if (qyCmd.DatabaseType == SQLDatabaseType.Oracle)
							MakeAllColumnNamesUpperInvariant(ds);

						
						this.DataSource = tableKUND;

						ds.WriteXml(base.DataFileName, System.Data.XmlWriteMode.WriteSchema);
					}
					catch
					{
						throw;
					}
				}
				finally
				{
					// Restores the cursor even on failure.
					Cursor.Current = previousCursor;
				}
			}
			else if(File.Exists(base.DataFileName))
			{
				DataSet ds = new DataSet();

				ds.ReadXml(base.DataFileName, System.Data.XmlReadMode.ReadSchema);

				// The report stays unbound if no instance was given and no saved file exists.
				this.DataSource = ds.Tables["MAP_KUNDE"];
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
			// rptKunden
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
