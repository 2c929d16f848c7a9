/*
 * Shows article master data in a grid and adds three text columns, Q1 to Q3, that list the quality
 * tables linked to each article. OnLoad binds the data first, then sets up the columns by position
 * and creates the writer that OnDelete and the recover button use. New and edit go through the
 * frmArtikelEdit dialog and copy its quality texts back into the row. Delete marks an article that
 * is still in use as deleted and removes an unused one for real. After any change, the cached
 * article lookup query is invalidated.
 */
using System;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Base.Forms;
using PELVIVEL.Base.Reporting;

using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;

using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Reports;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial class frmArtikel : frmBaseXGrid
	{
		/// <summary>
		/// Database connection from the constructor; every query, the writer, the dialogs and the
		/// reports use it.
		/// </summary>
		Instance dbInstance; 

		public frmArtikel(Instance dbInstance)
		{
			InitializeComponent();
			this.dbInstance = dbInstance;
		}


		protected override void OnLoad(EventArgs e)
		{
			// The column setup below reads the grid's columns, so the table has to be bound first.
			// Columns are found by position, so a change in the column order returned by
			// ARTIKEL.Search moves every caption.
			UpdateDataSource(true);

			// Tabelle aufmachen/zusammenbauen
			this.gridViewList.Columns[0].Caption = "Id";
			this.gridViewList.Columns[0].Visible = false;
			this.gridViewList.Columns[1].Caption = "Nr";
			this.gridViewList.Columns[2].Caption = "Bezeichnung";
			this.gridViewList.Columns[3].Visible = false;
			this.gridViewList.Columns[4].Visible = false;
			this.gridViewList.Columns[5].Visible = false;
			this.gridViewList.Columns[6].Caption = "Grundpreis";
			this.gridViewList.Columns[6].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridViewList.Columns[6].DisplayFormat.FormatString = "c4";
			this.gridViewList.Columns[7].Caption = "je Menge";
			this.gridViewList.Columns[7].Visible = true;
			this.gridViewList.Columns[8].Caption = "UST-Satz";
			this.gridViewList.Columns[8].Visible = true;
			this.gridViewList.Columns[9].Visible = false;
			this.gridViewList.Columns[10].Visible = false;
			this.gridViewList.Columns[11].Visible = true;
			this.gridViewList.Columns[11].Caption = "Kultur";
			this.gridViewList.Columns[12].Visible = true;
			this.gridViewList.Columns[12].Caption = "Erlöskonto";
			this.gridViewList.Columns[13].Visible = false;
			this.gridViewList.Columns[14].Visible = true;
			this.gridViewList.Columns[14].Caption = "Warenkonto";
			this.gridViewList.Columns[15].Visible = false;
			this.gridViewList.Columns[16].Visible = false;
			this.gridViewList.Columns[19].Visible = false;
			this.gridViewList.Columns[17].Visible = false;
            this.gridViewList.Columns[18].Visible = false;
			this.gridViewList.Columns[20].Visible = false;
			this.gridViewList.Columns[21].Caption = "FT-Tabelle";
			this.gridViewList.Columns[21].Visible = true;
			this.gridViewList.Columns[22].Visible = false;
			this.gridViewList.Columns[23].Caption = "HL-Tabelle";
			this.gridViewList.Columns[23].Visible = true;
			this.gridViewList.Columns[24].Visible = false;
			this.gridViewList.Columns[25].Caption = "AS-Tabelle";
			this.gridViewList.Columns[25].Visible = true;
			this.gridViewList.Columns[26].Visible = false;
			this.gridViewList.Columns[27].Caption = "Abrechnung";
			this.gridViewList.Columns[27].Visible = true;
			this.gridViewList.Columns[27].Width = 60;
			this.gridViewList.Columns[27].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// Column 27 shows its value through the formatter defined in frmAbrech instead of the
			// raw value.
			this.gridViewList.Columns[27].DisplayFormat.Format = 
				new frmAbrech.AbrSperrKzFormatter();
			this.gridViewList.Columns[27].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridViewList.Columns[28].Visible = false;
			this.gridViewList.Columns[30].Caption = "Gelöscht";
			this.gridViewList.Columns[30].Visible = false;
			this.gridViewList.Columns[29].Caption = "Herkunft";
			this.gridViewList.Columns[29].Visible = true;

			// Q1 to Q3 can be found by name here only because UpdateDataSource(true) added them to
			// the bound table.
			this.gridViewList.Columns["Q1"].Width = 50;
			this.gridViewList.Columns["Q2"].Width = 50;
			this.gridViewList.Columns["Q3"].Width = 50;

			// OnDelete and btnFnRecover_Click use this writer, so they depend on OnLoad having
			// run.
			this.writer = ARTIKEL.CreateWriter(dbInstance);

			base.OnLoad (e);
		}

		private void UpdateDataSource(bool showQ)
		{
			DataTable table = ARTIKEL.Search(dbInstance, SearchPattern, false);

			// evtl. alte Q-Spalten (man kann auch zwischen zwei Tabellen wechseln) rauswerfen
			DevExpress.XtraGrid.Columns.GridColumn q1Col = this.gridViewList.Columns.ColumnByName("Q1");
			DevExpress.XtraGrid.Columns.GridColumn q2Col = this.gridViewList.Columns.ColumnByName("Q2");
			DevExpress.XtraGrid.Columns.GridColumn q3Col = this.gridViewList.Columns.ColumnByName("Q3");
			if (q1Col != null)
			{
				this.gridViewList.Columns.Remove(q1Col);
			}
			if (q2Col != null)
			{
				this.gridViewList.Columns.Remove(q2Col);
			}
			if (q3Col != null)
			{
				this.gridViewList.Columns.Remove(q3Col);
			}

			if (showQ)
			{
				// The Q columns live only in the in-memory table, and every row starts with DBNull
				// in them.
				table.Columns.Add("Q1", typeof(string));
				table.Columns.Add("Q2", typeof(string));
				table.Columns.Add("Q3", typeof(string));

				// "Qualitätstabellentabelle" nachladen
				if (table.Rows.Count > 0)
				{
					ISQLQuery query = dbInstance.CreateQuery();
					// The join reads the quality links of all articles, not just the searched
					// ones. It is sorted by article, then QT_TAB_KURZ, name and id, so that order
					// decides which names go into Q1, Q2 and Q3.
					query.ExecuteCommand("SELECT MAP_ARTIKEL.ART_ID, MAP_QT_TAB.QT_TAB_ID, MAP_QT_TAB.QT_TAB_NAME FROM ((" +
						" MAP_ARTIKEL INNER JOIN MAP_ART_QT_TAB ON MAP_ARTIKEL.ART_ID = MAP_ART_QT_TAB.ART_ID ) INNER JOIN MAP_QT_TAB ON " + 
						"MAP_ART_QT_TAB.QT_TAB_ID = MAP_QT_TAB.QT_TAB_ID ) ORDER BY MAP_ARTIKEL.ART_ID, MAP_QT_TAB.QT_TAB_KURZ, " +
						"MAP_QT_TAB.QT_TAB_NAME, MAP_QT_TAB.QT_TAB_ID", SQLQueryType.SQLSelect, false, false);

					DataTable tableQ = query.GetTable();
					tableQ.TableName = "PELVIVEL_ART_QT";

					for (int r=0; r< tableQ.Rows.Count; r++)
					{
						// Links to articles that are not in the current result, or that match more
						// than one row, are skipped. For example, if article 17 has links A, B, C
						// and D in sort order, it gets Q1=A, Q2=B and Q3=C, and D is dropped
						// because all three slots are already filled.
						DataRow[] Q_rows = table.Select("ART_ID = " + tableQ.Rows[r]["ART_ID"].ToString());
						if (Q_rows != null && Q_rows.Length == 1)
						{
							DataRow Qrow = Q_rows[0];
								if (Qrow["Q1"] == System.DBNull.Value)
								{
									Qrow["Q1"] = tableQ.Rows[r]["QT_TAB_NAME"];
								}
								else if (Qrow["Q2"] == System.DBNull.Value)
								{
									Qrow["Q2"] = tableQ.Rows[r]["QT_TAB_NAME"];
								}
								else if (Qrow["Q3"] == System.DBNull.Value)
								{
									Qrow["Q3"] = tableQ.Rows[r]["QT_TAB_NAME"];
								}
						}
					}

				}

			}
			// With showQ false, the bound table has no Q columns at all.
			gridData.DataSource = table;
		}


		protected override void OnNew(XGridRowCancelEventArgs e)
		{
            // Defaults for a new article: not deleted (30), columns 16 to 19 set to 1, and origin
            // "MAP".
            e.RowData[30] = 0;
            e.RowData[16] = 1;
            e.RowData[17] = 1;
            e.RowData[18] = 1;
            e.RowData[19] = 1;
			e.RowData[29] = "MAP";

			// Column 7 is prefilled from the configured ART_ABRMENGE only when that value is set.
			// A null or DBNull value leaves the column as it is.
			CFG cfg = new CFG(this.dbInstance);
			object obj = cfg.ART_ABRMENGE;
			if (obj != null && obj != DBNull.Value)
			{
				e.RowData[7] = obj;
			}


			frmArtikelEdit edit = new frmArtikelEdit(dbInstance, e.RowData);
			// The dialog writes into e.RowData. Any result other than OK sets Cancel, and
			// base.OnNew receives that state.
			e.Cancel = !(edit.ShowDialog() == DialogResult.OK);

			base.OnNew (e);

			// starte die Qualitätstabellen
			if (!e.Cancel)
			{
				// The quality texts are copied from the dialog only after base.OnNew has run. The
				// cached lookup is then invalidated so later article lookups load fresh data.
				e.RowData["Q1"] = edit.QualityText1;
				e.RowData["Q2"] = edit.QualityText2;
				e.RowData["Q3"] = edit.QualityText3;
				this.dbInstance.InvalidateCachedQueryTable(ARTIKEL.LookUpStatement(System.DBNull.Value));
			}
		}
        
		protected override void OnEdit(XGridRowCancelEventArgs e)
		{
			// Same flow as OnNew, just without the defaults for a new row.
			frmArtikelEdit edit = new frmArtikelEdit(dbInstance, e.RowData);
			e.Cancel = !(edit.ShowDialog() == DialogResult.OK);

			base.OnEdit (e);

			// starte die Aktualisierung der Qualitätstabellen
			if (!e.Cancel)
			{
				e.RowData["Q1"] = edit.QualityText1;
				e.RowData["Q2"] = edit.QualityText2;
				e.RowData["Q3"] = edit.QualityText3;
				this.dbInstance.InvalidateCachedQueryTable(ARTIKEL.LookUpStatement(System.DBNull.Value));
			}
		}

		/// <summary>
		/// beim Löschen muss der Artikel in Waage, Wiegestreifen, Chargen gesucht werden, nur wenn nicht
		/// vorhanden kann er wirklich gelöscht werden, sonst soll er auf gelöscht gesetzt werden.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDelete(XGridRowCancelEventArgs e)
		{
			// Im ersten Schritt werden alle Tabellen nach gelöschten / wiedergewonnenen Artikeln abgesucht !
			writer.Query.SetParam("ART_ID", e.RowData[0]);
			// The ART_ID parameter is set once and shared by every statement below, including the
			// two DELETEs.
			object occurentArt = DBNull.Value;
			object occurentWs = DBNull.Value;
			object occurentCh = DBNull.Value;

			// Usage is checked in order: scale entries, then weighing slips, then batches. Each
			// later count runs only when the earlier one is null or zero, so the first place the
			// article is found ends the search.
			occurentArt = writer.Query.ExecuteScalar("SELECT COUNT(WG_ID) FROM MAP_WAAGE WHERE ART_ID = :ART_ID", false, false);
			if (occurentArt == DBNull.Value || Convert.ToDecimal(occurentArt) <= 0 )
			{
				occurentWs = writer.Query.ExecuteScalar("SELECT COUNT(WS_ID) FROM MAP_WIEGESTR WHERE ART_ID = :ART_ID", false, false);
				if (occurentWs == DBNull.Value || Convert.ToDecimal(occurentWs) <= 0 )
				{	
					occurentCh = writer.Query.ExecuteScalar("SELECT COUNT(CHARGE_ID) FROM MAP_CHARGE WHERE ART_ID = :ART_ID", false, false);
				}
			}

			// If the article is in use anywhere, it is only marked deleted: column 30 becomes 1,
			// the row is saved, and it stays in the table.
			if ((occurentArt != DBNull.Value && Convert.ToDecimal(occurentArt) > 0) ||
				(occurentWs != DBNull.Value && Convert.ToDecimal(occurentWs) > 0) ||
				(occurentCh != DBNull.Value && Convert.ToDecimal(occurentCh) > 0))
			{
				e.RowData[30] = 1;
				writer.Save(e.RowData);
			}
			else
			{
				// delete art_qt_tab / art_zap
				writer.BeginTransaction();
				// An unused article has its links in MAP_ART_QT_TAB and MAP_ART_ZAP removed before
				// the article row itself. All three deletes run in one transaction.
				writer.Query.ExecuteCommand("DELETE FROM MAP_ART_QT_TAB WHERE ART_ID = :ART_ID", SQLQueryType.SQLUpdateData);
				writer.Query.ExecuteCommand("DELETE FROM MAP_ART_ZAP WHERE ART_ID = :ART_ID", SQLQueryType.SQLUpdateData);

				writer.Delete(e.RowData);
				writer.CommitTransaction();
			}
			// base.OnDelete runs in both branches. The lookup cache is invalidated only if
			// e.Cancel is still false afterwards.
			base.OnDelete (e);

			if (!e.Cancel)
			{
				this.dbInstance.InvalidateCachedQueryTable(ARTIKEL.LookUpStatement(System.DBNull.Value));
			}
		}

		protected override void RefreshData()
		{
			// Search already rebinds the data through UpdateDataSource(true), so a refresh needs
			// nothing more.
			Search();
			base.RefreshData();
		}

		protected override void Search()
		{
			UpdateDataSource(true);
			base.Search();
		}

		protected override void OnPrint(bool preview, XGridPrintRowsEventArgs e)
		{
			if (preview)
			{
				// A preview opens under the MDI parent, and printing goes through a print dialog.
				// In both cases the report gets e.CSVString(0).
				frmPreview.Preview(this.MdiParent, new rptArtikel(dbInstance, e.CSVString(0)));
			}
			else
			{
				frmPreview.PrintDialog(new rptArtikel(dbInstance, e.CSVString(0)));
			}
			base.OnPrint (preview, e);
		}

		private void btnFnRecover_Click ( object sender , System.EventArgs e )
		{
			// The selection dialog lists the rows that ARTIKEL.SelectRecover returns.
			frmArtikelSelect rd = 
				new frmArtikelSelect(PELVIVEL.Getreideaufkauf.Database.Tables.ARTIKEL.SelectRecover(this.dbInstance));

			if (rd.ShowDialog(this) == DialogResult.OK && rd.CountSelectedRows > 0)
			{
				// For each selected article, a new grid row is created and filled with all of the
				// selected row's values. Column 30 is reset to 0 so the article no longer counts
				// as deleted, and the row is then written with writer.Update.
				for (int i=0; i < rd.CountSelectedRows; i++)
				{
					base.UnselectAllRows();
					gridViewList.AddNewRow();
					DataRow row = gridViewList.GetDataRow(gridViewList.FocusedRowHandle);
					row.ItemArray = rd.GetSelectedDataRow(i).ItemArray;
                    row[30] = 0;
					gridViewList.UpdateCurrentRow();
					writer.Update(row);
				}
				// The cache is invalidated once, after all selected rows have been restored.
				this.dbInstance.InvalidateCachedQueryTable(ARTIKEL.LookUpStatement(System.DBNull.Value));
			}
		}
	}
}
