using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using PELVIVEL.Base.Reporting;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Reports
{
    public class rptHL : rptBase
    {
        private IContainer components = null;
        private DetailBand Detail;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private object key = DBNull.Value;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public rptHL()
        {
            InitializeComponent();
            InitializeReport();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dbInstance"></param>
        public rptHL(Instance dbInstance, object key)
        {
            this.rptName = "HL-Tabelle";
            this.dbInstance = dbInstance;
            this.key = key;

            InitializeComponent();
            InitializeReport();
        }

        /// <summary>
        /// Liefert die Schlüsselliste nur mit numerischen IDs für die IN-Klausel.
        /// </summary>
        private static string ToIdList(object key)
        {
            List<string> ids = new List<string>();
            foreach (string part in key.ToString().Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// Initialisiert den Report und erstellt eine Datenquelle. Datenbankzugriff und Läsen der Daten aus Datei.
        /// </summary>
        protected override void InitializeReport()
        {
            base.InitializeReport();

            if (dbInstance != null)
            {
                #region SQL

                Cursor csr = (Cursor.Current == null) ? Cursors.Default : Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					ISQLQuery query = dbInstance.CreateQuery();

					string s_key = ToIdList(key);

					query.ExecuteCommand(
						"SELECT HL_TAB_ID, HL_TAB_NAME " +
						"FROM MAP_HL_TAB " +
						"WHERE HL_TAB_ID IN (" + s_key + ")"
						);

					DataTable tableHd = query.GetTable();
					tableHd.TableName = "PELVIVEL_HL_TAB";

					query.ExecuteCommand(
						"SELECT HL_TAB_ID, HL_POS_ID, HL_POS_WERT, HL_POS_AB " +
						"FROM MAP_HL_POS " +
						"WHERE HL_TAB_ID IN (" + s_key + ") " +
						"ORDER BY HL_TAB_ID, HL_POS_WERT, HL_POS_ID");

					DataTable tableChild = query.GetTable();
					tableChild.TableName = "PELVIVEL_HL_POS";

					//
					// DataSet erstellen
					//
					DataSet ds = new DataSet();

					ds.Tables.Add(tableHd);			// 0
					ds.Tables.Add(tableChild);		// 1

					ds.Relations.Add("Positionen", tableHd.Columns[0], tableChild.Columns[0]);

					if (query.DatabaseType == SQLDatabaseType.SqlServerCe)
					{
						MakeAllColumnNamesUpperInvariant(ds);
					}

					this.DataSource = tableHd;
					ds.WriteXml(this.DataFileName, XmlWriteMode.WriteSchema);

					#endregion
				}
				catch
				{
					throw;
                }
				finally
				{
					Cursor.Current = csr;
				}
            }
            else
            {
                if (System.IO.File.Exists(this.DataFileName))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(this.DataFileName, XmlReadMode.ReadSchema);

                    this.DataSource = ds.Tables["PELVIVEL_HL_TAB"];
                }
            }
        }


        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand();
            PageHeader = new PageHeaderBand();
            PageFooter = new PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PageFooter
            // 
            PageFooter.Height = 30;
            // 
            // PageHeader
            // 
            PageHeader.Height = 30;
            // 
            // Root
            // 
            Bands.AddRange(new Band[] { Detail, PageHeader, PageFooter });
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        #endregion

    }
}
