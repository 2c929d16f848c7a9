/*
 * Reads, searches and saves MAP_ARTIKEL articles, and synchronizes them with an article list read
 * over ODBC through SCOdbc. Every select builds on one joined statement whose column order the
 * Columns enum mirrors, so rows are read and written by enum position. SelectSync loads all local
 * articles, fetches the external list with TableFromSCOdbc, sorts both by article number and
 * merges them in MergeWithSCLine9, which copies fields with CopyRowDataSCLine9. The merged rows
 * end up Added, Modified or Unchanged, and a writer from CreateWriter can store them by those
 * states.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables {
    //
    // MAP_ARTIKEL
    // 

    public class ARTIKEL { 

    /// <summary>
    /// The left outer joins keep articles that have no group, culture or table entry, with the
    /// joined names as DBNull. The column order must stay in step with the Columns enum, because
    /// every row is accessed by (int)Columns.
    /// </summary>
    private static string SelectStatement = @"SELECT MAP_ARTIKEL.ART_ID, MAP_ARTIKEL.ART_NR, MAP_ARTIKEL.ART_NAME, MAP_ARTIKEL.ARTGRP_ID, MAP_ARTIKEL_GRP.ARTGRP_NR, MAP_ARTIKEL.ART_HLG, MAP_ARTIKEL.ART_PREIS, MAP_ARTIKEL.ART_ME, MAP_ARTIKEL.ART_UST, MAP_ARTIKEL.ART_TEXT, MAP_ARTIKEL.KULTUR_ID, MAP_KULTUR.KULTUR_NAME, MAP_ARTIKEL.ART_KTO_ERLOES, MAP_ARTIKEL.ART_KTO_ERLOES_EU, MAP_ARTIKEL.ART_KTO_WARE, MAP_ARTIKEL.ART_KTO_WARE_EU, MAP_ARTIKEL.ART_SILOBUCH, MAP_ARTIKEL.ART_BESATZ, MAP_ARTIKEL.ART_RETOUR, MAP_ARTIKEL.ART_ABFALL, MAP_ARTIKEL.FT_TAB_ID, MAP_FT_TAB.FT_TAB_NAME, MAP_ARTIKEL.HL_TAB_ID, MAP_HL_TAB.HL_TAB_NAME, MAP_ARTIKEL.AS_TAB_ID, MAP_AS_TAB.AS_TAB_NAME,ART_PCK, ART_ABR_SPERR, ART_NR_BUCH, MAP_ARTIKEL.ART_CREATOR, MAP_ARTIKEL.ART_DELETED FROM ((((( MAP_ARTIKEL LEFT OUTER JOIN MAP_ARTIKEL_GRP ON MAP_ARTIKEL.ARTGRP_ID = MAP_ARTIKEL_GRP.ARTGRP_ID ) LEFT OUTER JOIN MAP_KULTUR ON MAP_ARTIKEL.KULTUR_ID = MAP_KULTUR.KULTUR_ID ) LEFT OUTER JOIN MAP_FT_TAB ON MAP_ARTIKEL.FT_TAB_ID = MAP_FT_TAB.FT_TAB_ID) LEFT OUTER JOIN MAP_HL_TAB ON MAP_ARTIKEL.HL_TAB_ID = MAP_HL_TAB.HL_TAB_ID) LEFT OUTER JOIN MAP_AS_TAB ON MAP_ARTIKEL.AS_TAB_ID = MAP_AS_TAB.AS_TAB_ID) ";

        /// <summary>
        /// Copies an external article row into a local row by column position, following the column
        /// list of the query in TableFromSCOdbc: 0 to ART_NR, 1 to ART_NAME, 6 to ART_ME, 7 to
        /// ART_UST, 8 to ART_KTO_ERLOES, 9 to ART_KTO_WARE and 12 to ART_KTO_WARE_EU. Reordering
        /// that query's columns breaks this mapping.
        /// </summary>
        private static void CopyRowDataSCLine9(Instance dbInstance, DataRow drMap, DataRow drSC)
        {
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_NR, drSC[0]);
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_NAME, drSC[1]);
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_ME, drSC[6]);
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_UST, drSC[7]);
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_KTO_ERLOES, drSC[8]);
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_KTO_WARE, drSC[9]);
            Copy.SetRowDataObject(drMap, (int)ARTIKEL.Columns.ART_KTO_WARE_EU, drSC[12]);


            // External column 3 holds a group number, not a local ID. It is looked up in
            // MAP_ARTIKEL_GRP, and a number with no group stores DBNull in ARTGRP_ID.
            ISQLQuery sqGrp = dbInstance.CreateQuery();
            sqGrp.SetParam("ARTGRP_NR", Copy.CutTrailingNull(drSC[3].ToString()).TrimEnd());
            object artGrpId = sqGrp.ExecuteScalar("SELECT ARTGRP_ID FROM MAP_ARTIKEL_GRP WHERE ARTGRP_NR = :ARTGRP_NR");
            drMap[(int)ARTIKEL.Columns.ARTGRP_ID] = artGrpId ?? DBNull.Value;
        }

		/// <summary>
		/// Matches external rows to local rows by trimmed article number through a dictionary, so
		/// neither input has to be sorted for matching. Matched local rows are updated in place,
		/// and the copy placed in the result is Unchanged or Modified. Unmatched external rows
		/// become Added rows, and unmatched local rows are carried over, with sync-created ones
		/// marked deleted.
		/// </summary>
		private static DataTable MergeWithSCLine9(Instance dbInstance, ref DataTable dtMap, ref DataTable dtSC)
        {
            // Clone copies only the schema, so the result starts empty and every row state in it
            // is set below.
            DataTable dtResult = dtMap.Clone();

            CFG CFG = new CFG(dbInstance);
            // When set, this configuration value overrides ART_ME on every matched and every new
            // row after the field copy.
            object oArtAbrMenge = CFG.ART_ABRMENGE;
            
            SortedList<string, DataRow> srtDict = new SortedList<string,DataRow>();
            List<DataRow> lstRest = new List<DataRow>();
            foreach (DataRow dr in dtMap.Rows)
            {
                string strKey = Copy.CutTrailingNull(dr[(int)Columns.ART_NR].ToString()).TrimEnd();

                // Local articles with the same trimmed number keep one row for matching,
                // preferring one that is not deleted. The other rows are handled like rows
                // without a match.
                if (!srtDict.ContainsKey(strKey))
                    srtDict.Add(strKey, dr);
                else if (srtDict[strKey][(int)Columns.ART_DELETED].ToString() == "1" && dr[(int)Columns.ART_DELETED].ToString() != "1")
                {
                    lstRest.Add(srtDict[strKey]);
                    srtDict[strKey] = dr;
                }
                else
                    lstRest.Add(dr);
            }

			// New rows get temporary negative IDs counting down from -1, so they cannot collide
			// with stored positive IDs.
			int minRowCount = -1;
            foreach(DataRow drSC in dtSC.Rows)
            {
                string strKey = Copy.CutTrailingNull(drSC[0].ToString()).TrimEnd();

                if (srtDict.ContainsKey(strKey))
                {
                    //map with sc
                    DataRow drMap = srtDict[strKey];
					// Snapshot taken before the copy, so that after the update it can be decided
					// whether anything actually changed.
					object[] orgRow = (object[])drMap.ItemArray.Clone();
                    // This writes into the row of dtMap itself, not into a copy. The result row is
                    // then added from its updated values.
                    CopyRowDataSCLine9(dbInstance, drMap, drSC);
                    DataRow insddr = dtResult.Rows.Add(drMap.ItemArray);
					insddr[(int)Columns.ART_DELETED] = 0;
					insddr[(int)Columns.ART_CREATOR] = "SCLINE";

                    if (oArtAbrMenge != null && oArtAbrMenge != DBNull.Value)
                    {
                        insddr[(int)Columns.ART_ME] = Convert.ToDecimal(oArtAbrMenge.ToString());
                    }
					
					// AcceptChanges turns the Added row into Unchanged, and it is marked Modified
					// only if the values differ from the snapshot. An article whose external data,
					// creator and flags already match is therefore not written again.
					insddr.AcceptChanges();
					if( !Compare.EqualArrays( insddr.ItemArray, orgRow ) )
						insddr.SetModified();

                    // Removing the key means a second external row with the same number finds no
                    // match and is added as a new article.
                    srtDict.Remove(strKey);
                }
                else
                {
                    //neu aus sc 
                    DataRow insddr = dtResult.NewRow();
                    // For example, the first three unmatched external rows get the IDs -1, -2 and
                    // -3.
                    insddr[(int)Columns.ART_ID] = minRowCount--;
					insddr[(int)Columns.ART_DELETED] = 0;
					insddr[(int)Columns.ART_ABR_SPERR] = 0;
					insddr[(int)Columns.ART_SILOBUCH] = 1;
					insddr[(int)Columns.ART_BESATZ] = 1;
					insddr[(int)Columns.ART_RETOUR] = 1;
					insddr[(int)Columns.ART_ABFALL] = 1;
					insddr[(int)Columns.ART_CREATOR] = "SCLINE";
						
					CopyRowDataSCLine9(dbInstance, insddr, drSC);

                    if (oArtAbrMenge != null && oArtAbrMenge != DBNull.Value)
                    {
                        insddr[(int)Columns.ART_ME] = Convert.ToDecimal(oArtAbrMenge.ToString());
                    }
					
                    // Rows from NewRow stay Added, so the writer inserts them.
                    dtResult.Rows.Add(insddr);
                }
            }

            // Rows left in the dictionary had no match in the external list, and the other rows
            // share a number with a matching row. They are copied as
            // unchanged, and only rows created by the sync ("SCLINE") that are not already deleted
            // get ART_DELETED = 1, so they are saved as modified. Articles entered by hand are
            // never marked here.
            lstRest.AddRange(srtDict.Values);
            foreach (DataRow dr in lstRest) //nicht in sc
            {
                DataRow insddr = dtResult.Rows.Add(dr.ItemArray);
				insddr.AcceptChanges();
				if( dr[(int)Columns.ART_CREATOR].ToString() == "SCLINE" )
				{
					if( dr[(int)Columns.ART_DELETED].ToString() != "1" )
						insddr[(int)Columns.ART_DELETED] = 1;
				}

			}


            return dtResult;
        }

        /// <summary>
        /// Walks both tables with one cursor each, in the manner of a merge join. Both inputs must
        /// already be sorted in the order this key comparison uses. Otherwise, matching numbers are
        /// passed over and treated as new or missing. Each step takes the smaller key: an
        /// external-only row becomes a new article, equal keys update the local row, and a
        /// local-only row is carried over.
        /// </summary>
        private static DataTable GruppenWechselSCLine9(Instance dbInstance, ref DataTable dtMap, ref DataTable dtSC)
        {
            int nMap = 0;
            int nSC = 0;

            DataTable dtResult = dtMap.Clone();

            CFG CFG = new CFG(dbInstance);
            object oArtAbrMenge = CFG.ART_ABRMENGE;

           	while(true)
			{
                // Local rows are exhausted, so every remaining external row is added as a new
                // article.
                if (nMap >= dtMap.Rows.Count  )
                {
                    for (; nSC < dtSC.Rows.Count; nSC++)
                    {
                        DataRow drNew = dtResult.NewRow();
						// The temporary ID is the negated position of the external row, for
						// example -3 for the row at index 3.
						drNew[(int)Columns.ART_ID] = -nSC;
						drNew[(int)Columns.ART_DELETED] = 0;
						drNew[(int)Columns.ART_ABR_SPERR] = 0;
						drNew[(int)Columns.ART_SILOBUCH] = 1;
						drNew[(int)Columns.ART_BESATZ] = 1;
						drNew[(int)Columns.ART_RETOUR] = 1;
						drNew[(int)Columns.ART_ABFALL] = 1;
						drNew[(int)Columns.ART_CREATOR] = "SCLINE";
						
						CopyRowDataSCLine9(dbInstance, drNew, dtSC.Rows[nSC]);
                        if (oArtAbrMenge != null && oArtAbrMenge != DBNull.Value)
                            drNew[(int)Columns.ART_ME] = Convert.ToDecimal(oArtAbrMenge.ToString());
							
						dtResult.Rows.Add(drNew);
                    }
                    break;
                }

                // External rows are exhausted, so the remaining local rows are kept. Those created
                // by the sync that are not yet deleted are flagged deleted, which makes them
                // Modified.
                if (nSC >= dtSC.Rows.Count)
                {
                    for (; nMap < dtMap.Rows.Count; nMap++)
                    {
						DataRow drMap = dtResult.Rows.Add(dtMap.Rows[nMap].ItemArray);
						drMap.AcceptChanges();
						if( dtMap.Rows[nMap][(int)Columns.ART_CREATOR].ToString() == "SCLINE" )
						{
							if( dtMap.Rows[nMap][(int)Columns.ART_DELETED].ToString() != "1" )
								drMap[(int)Columns.ART_DELETED] = 1;
						}
                    }
                    break;
                }
				
                string key1 = Copy.CutTrailingNull(dtMap.Rows[nMap][(int)Columns.ART_NR].ToString()).TrimEnd();
                string key2 = Copy.CutTrailingNull(dtSC.Rows[nSC][(int)0].ToString()).TrimEnd();

                // When the local key passes the digit check, the shorter key is left-padded with
                // zeros so numbers compare by length first. For example, "42" against "105"
                // becomes "042" against "105" and sorts first, while the plain strings would put
                // "42" after "105".
                if ( Compare.CheckAllowedChars( key1, "0123456789" )  )
                {
                    if (key2.Length < key1.Length)
                        key2 = new string('0', key1.Length - key2.Length) + key2;
                    else if (key2.Length > key1.Length)
                        key1 = new string('0', key2.Length - key1.Length) + key1;
                }

                
                // The external key is smaller, so no local row can match it any more and it
                // becomes a new article.
                if( key1.CompareTo( key2 ) > 0 )	//key 2 (sc) < key 1
                {
                    DataRow drNew = dtResult.NewRow();
					drNew[(int)Columns.ART_ID] = -nSC;
					drNew[(int)Columns.ART_DELETED] = 0;
					drNew[(int)Columns.ART_ABR_SPERR] = 0;
					drNew[(int)Columns.ART_SILOBUCH] = 1;
					drNew[(int)Columns.ART_BESATZ] = 1;
					drNew[(int)Columns.ART_RETOUR] = 1;
					drNew[(int)Columns.ART_ABFALL] = 1;
					drNew[(int)Columns.ART_CREATOR] = "SCLINE";
						
                    CopyRowDataSCLine9(dbInstance, drNew, dtSC.Rows[nSC]);
                    if (oArtAbrMenge != null && oArtAbrMenge != DBNull.Value)
                        drNew[(int)Columns.ART_ME] = Convert.ToDecimal(oArtAbrMenge.ToString());
					
                    dtResult.Rows.Add(drNew);
                    nSC++;
                }
                else if (key1.CompareTo( key2 ) == 0)
                {
					// As in MergeWithSCLine9, the local row in dtMap is overwritten. The snapshot
					// decides between Unchanged and Modified.
					object[] orgRow = (object[])dtMap.Rows[nMap].ItemArray.Clone();
                    CopyRowDataSCLine9(dbInstance, dtMap.Rows[nMap], dtSC.Rows[nSC]);
					DataRow drMap = dtResult.Rows.Add(dtMap.Rows[nMap].ItemArray);
					drMap[(int)Columns.ART_DELETED] = 0;
					drMap[(int)Columns.ART_CREATOR] = "SCLINE";
					
					if ( oArtAbrMenge != null && oArtAbrMenge != DBNull.Value)
						drMap[(int)Columns.ART_ME] = Convert.ToDecimal(oArtAbrMenge.ToString());
						
					drMap.AcceptChanges();
					if( !Compare.EqualArrays( drMap.ItemArray, orgRow ) )
						drMap.SetModified();
														
					nMap++; nSC++;
                }
                else
                {
					// The local key is smaller, so it has no external counterpart.
					DataRow drMap = dtResult.Rows.Add(dtMap.Rows[nMap].ItemArray);
					drMap.AcceptChanges();
					if( dtMap.Rows[nMap][(int)Columns.ART_CREATOR].ToString() == "SCLINE" )
					{
						if( dtMap.Rows[nMap][(int)Columns.ART_DELETED].ToString() != "1" )
							drMap[(int)Columns.ART_DELETED] = 1;
					}
					
					nMap++;
                }
			}
			
			return dtResult;
        }

        /// <summary>
        /// Returns null when no SC_MANDANT is configured, and SelectSync then returns the local
        /// table unmerged. The value must parse as an int, or int.Parse throws.
        /// </summary>
        public static DataTable TableFromSCOdbc(Instance dbInstance)
        {
			CFG CFG = new CFG(dbInstance);
				
			if( CFG.SC_MANDANT == null )
				return null;
				
			SCOdbc scodbc = new SCOdbc( int.Parse(CFG.SC_MANDANT.ToString()));
			

            DataTable dtSelect = null;
				
            // A preloaded StaticDataSet takes precedence, and its "Artikel" table is returned
            // without querying.
            if( SCOdbc.StaticDataSet != null)
            	return SCOdbc.StaticDataSet.Tables["Artikel"];
				
            try
            {
            	// Only articles with ArtikelType 3 are read. The column order here fixes the
            	// positions CopyRowDataSCLine9 reads.
            	dtSelect = scodbc.QueryTable("SELECT Nummer,	Bezeichnung1, Bezeichnung2, Wagru, Kurztext, EkPreis, VKPreisJe, UST, ErloesKonto, Warenkonto, MatchCode1, MatchCode2, WekEU FROM Artikel WHERE ArtikelType = 3 ORDER BY Nummer");
			}
			catch( Exception ex)
			{
                // ODBC SQLSTATE 42S22 means column not found. The query is retried once with
                // Warengruppe in place of Wagru, and any other error is rethrown.
                if (ex.Message.Contains("42S22"))
                {
                    dtSelect = scodbc.QueryTable("SELECT Nummer,	Bezeichnung1, Bezeichnung2, Warengruppe, Kurztext, EkPreis, VKPreisJe, UST, ErloesKonto, Warenkonto, MatchCode1, MatchCode2, WekEU FROM Artikel WHERE ArtikelType = 3 ORDER BY Nummer");

                }
                else
                {
                    throw;
                }
                
			}
			
			return dtSelect;
        }

	    /// <summary>
	    /// Loads every local article, deleted ones included, so that articles flagged deleted can
	    /// be matched again and revived with ART_DELETED = 0.
	    /// </summary>
	    public static DataTable SelectSync( Instance dbInstance) 
        {
		    ISQLQuery sq = dbInstance.CreateQuery();
		    string strSql = SelectStatement;
    		strSql += " ORDER BY ART_NR";
	
		    sq.WaitCursor = Cursors.WaitCursor;
		    sq.ExecuteCommand(strSql, SQLQueryType.SQLSelect, false, true );
		    sq.WaitCursor = null;
		    DataTable dt = sq.GetTable();
            // On SQL Server CE the columns are made writable so the merge can assign to rows of
            // the tables copied from this one.
            if (dbInstance.DbType == SQLDatabaseType.SqlServerCe)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                    dt.Columns[i].ReadOnly = false;
            }

            DataTable dtResult = null;
            
			DataTable dtSC = null;
			
			dtSC = TableFromSCOdbc(dbInstance);
			
		    if( dtSC != null )
            {
				// Both tables are sorted by article number before merging. The result then lists
				// matched and new articles in external order, followed by the remaining local
				// ones.
				DataView dvSC = dtSC.DefaultView;
                dvSC.Sort = "Nummer";
                DataTable dtSorted = dvSC.ToTable();
	
                DataView dv = dt.DefaultView;
                dv.Sort = "ART_NR";
                DataTable dtSortedMap = dv.ToTable();
                
        		dtResult = MergeWithSCLine9(dbInstance, ref dtSortedMap, ref dtSorted);
			}
			
			// Without an external list, the plain local table is returned and all its rows keep
			// the state they were loaded with.
			if( dtResult == null )
				dtResult = dt;
			
		    return dtResult;
        }

	    /// <summary>
	    /// Loads only articles flagged deleted, for restoring them.
	    /// </summary>
	    public static DataTable SelectRecover( Instance dbInstance) 
        {
		    ISQLQuery sq = dbInstance.CreateQuery();
		    string strSql = SelectStatement;
		    strSql += " WHERE ART_DELETED = 1 ";
		    strSql += " ORDER BY ART_NR";
	
		    sq.WaitCursor = Cursors.WaitCursor;
		    sq.ExecuteCommand(strSql, SQLQueryType.SQLSelect, false, false);
		    sq.WaitCursor = null;
		    DataTable dt = sq.GetTable();
		    dt.TableName = "MAP_ARTIKEL";
		    return dt;
        }

	    public static DataTable Select( Instance dbInstance) 
        {
		    return Select( dbInstance, DBNull.Value);
        }

	    /// <summary>
	    /// With a key, the article with that ID is loaded whether deleted or not. Without one, that
	    /// is null or DBNull, all non-deleted articles are loaded.
	    /// </summary>
	    public static DataTable Select( Instance dbInstance, object key) 
        {
		    ISQLQuery sq = dbInstance.CreateQuery();
		    string strSql = SelectStatement;
            if (key != null && key != DBNull.Value)
            {
		        sq.SetParam("ID", key);
		        strSql += " WHERE ART_ID = :ID ";
            }
            else
            {
		        strSql += " WHERE ART_DELETED = 0 ";
            }
		    strSql += " ORDER BY ART_NR ";
	
		    sq.WaitCursor = Cursors.WaitCursor;
		    sq.ExecuteCommand(strSql, SQLQueryType.SQLSelect, false, false);
		    sq.WaitCursor = null;
		    DataTable dt = sq.GetTable();
		    dt.TableName = "MAP_ARTIKEL";
		    return dt;
        }

	    public static DataTable Search( Instance dbInstance, string muster, bool deleted) 
        {
            // An empty pattern returns all non-deleted articles and ignores the deleted flag.
            if (muster == null || muster == String.Empty)
                return Select(dbInstance);

		    ISQLQuery sq = dbInstance.CreateQuery();
		    string strSql = SelectStatement;
		    // The pattern goes unchanged into both LIKE parameters, so any wildcards must come
		    // from the caller.
		    sq.SetParam("ART_NR", muster );
		    sq.SetParam("ART_NAME", muster );
		    strSql += " WHERE " ;
		    if( ! deleted )
			    strSql += " ART_DELETED = 0 AND ";
		    strSql += " (ART_NR LIKE :ART_NR OR ART_NAME LIKE :ART_NAME) " ;
		    strSql += " ORDER BY ART_NR ";
	
		    sq.WaitCursor = Cursors.WaitCursor;
		    sq.ExecuteCommand(strSql, SQLQueryType.SQLSelect, false, false);
		    sq.WaitCursor = null;
		    DataTable dt = sq.GetTable();
		    dt.TableName = "MAP_ARTIKEL";
		    return dt;
        }

        /// <summary>
        /// Maps column positions to MAP_ARTIKEL fields for saving. The joined name columns,
        /// ARTGRP_NR and ART_TEXT are not listed and so are not written.
        /// </summary>
        public static DataWriter CreateWriter(Instance dbInstance)
        {
            DataWriter dw = new DataWriter(dbInstance.CreateQuery(), "MAP_ARTIKEL");
            // ART_ID is registered as KeyGen rather than as a plain value.
            dw.AddField((int)Columns.ART_ID, "ART_ID", DataWriter.FieldType.KeyGen);
            dw.AddField((int)Columns.ART_NR, "ART_NR", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_NAME, "ART_NAME", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ARTGRP_ID, "ARTGRP_ID", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_HLG, "ART_HLG", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_PREIS, "ART_PREIS", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_ME, "ART_ME", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_UST, "ART_UST", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.KULTUR_ID, "KULTUR_ID", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.FT_TAB_ID, "FT_TAB_ID", DataWriter.FieldType.Value );
			dw.AddField((int)Columns.HL_TAB_ID, "HL_TAB_ID", DataWriter.FieldType.Value );
			dw.AddField((int)Columns.AS_TAB_ID, "AS_TAB_ID", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_KTO_ERLOES, "ART_KTO_ERLOES", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_KTO_ERLOES_EU, "ART_KTO_ERLOES_EU", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_KTO_WARE, "ART_KTO_WARE", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_KTO_WARE_EU, "ART_KTO_WARE_EU", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_SILOBUCH, "ART_SILOBUCH", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_BESATZ, "ART_BESATZ", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_RETOUR, "ART_RETOUR", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_ABFALL, "ART_ABFALL", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_PCK, "ART_PCK", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_ABR_SPERR, "ART_ABR_SPERR", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_NR_BUCH, "ART_NR_BUCH", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_CREATOR, "ART_CREATOR", DataWriter.FieldType.Value );
            dw.AddField((int)Columns.ART_DELETED, "ART_DELETED", DataWriter.FieldType.Value);
            return dw;
        }

        /// <summary>
        /// Positions must match the SELECT column order in SelectStatement, since each DataRow is
        /// indexed by these values.
        /// </summary>
        public enum Columns { ART_ID, ART_NR, ART_NAME, ARTGRP_ID, ARTGRP_NR, ART_HLG, ART_PREIS, ART_ME, ART_UST, ART_TEXT, KULTUR_ID, KULTUR_NAME, ART_KTO_ERLOES, ART_KTO_ERLOES_EU, ART_KTO_WARE, ART_KTO_WARE_EU, ART_SILOBUCH, ART_BESATZ, ART_RETOUR, ART_ABFALL, FT_TAB_ID, FT_TAB_NAME, HL_TAB_ID, HL_TAB_NAME, AS_TAB_ID, AS_TAB_NAME, ART_PCK, ART_ABR_SPERR, ART_NR_BUCH, ART_CREATOR, ART_DELETED };

        /// <summary>
        /// Builds a lookup of ID and "number - name" for non-deleted articles. The given ID is
        /// added with OR, so an already chosen article still shows after it was deleted.
        /// </summary>
        public static string LookUpStatement(object value) 
        {
		    string statement = "SELECT MAP_ARTIKEL.ART_ID, ART_NR + ' - ' + MAP_ARTIKEL.ART_NAME FROM MAP_ARTIKEL WHERE ART_DELETED = 0 ";
		    if (value != null && value != DBNull.Value)
		    {
			    // The value is formatted with the invariant culture, so the decimal separator is a
			    // dot whatever the user's locale. For example, 12 gives " OR ART_ID = 12", and a
			    // non-numeric value throws in Convert.ToDecimal.
			    statement += " OR ART_ID = "+Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
		    }
		    statement +=" ORDER BY ART_NR ";
		    return statement;
        }

         }
    } //namepsace database.tables
