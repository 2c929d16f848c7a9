/*
 * Loads the stored article groups, reconciles them with the merchandise groups read over ODBC, and
 * offers lookup, search, recovery and writer helpers for the MAP_ARTIKEL_GRP table. SelectSync
 * reads the stored rows, gets the ODBC rows from TableFromSCOdbc, and merges both lists with
 * MergeWithSCLine9. The merged rows carry DataRow states (Added, Modified, Unchanged), so a writer
 * from CreateWriter can tell new groups from changed ones. Every method reads columns by position,
 * so the Columns enum, SelectStatement and the writer fields must keep the same order.
 */
using System;
using System.Data;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class ARTIKEL_GRP
  {
    #region LookUpStatement
    /// <summary>
    /// Builds lookup SQL that lists the groups that are not deleted, plus the row whose ID equals
    /// value even when that row is deleted. For example, value 17 adds " OR ARTGRP_ID = 17" before
    /// the ORDER BY. A null, DBNull or non-numeric value adds nothing. The ID reaches the SQL text
    /// only after long.TryParse, so only digits and a sign can appear.
    /// </summary>
    public static string LookUpStatement( object value )
    {
      string stmt = "SELECT ARTGRP_ID, NVL(ARTGRP_NR + ' - ', '') + ARTGRP_NAME " + "FROM MAP_ARTIKEL_GRP " +
        "WHERE ARTGRP_DELETED = 0 ";
      long id;
      if ( value != null && value != System.DBNull.Value && long.TryParse( value.ToString(), out id ) )
      {
        stmt = stmt + " OR ARTGRP_ID = " + id.ToString();
      }
      stmt += " ORDER BY ARTGRP_NR,ARTGRP_NAME ";
      return stmt;
    }
    #endregion
    /// <summary>
    /// Column order here matches the Columns enum, and every positional index in this class depends
    /// on that.
    /// </summary>
    private static string SelectStatement = " SELECT ARTGRP_ID, ARTGRP_NR, ARTGRP_NAME, ARTGRP_CREATOR, ARTGRP_DELETED" +
                                            " FROM MAP_ARTIKEL_GRP ";
    #region Columns
    public enum Columns
    {
      ARTGRP_ID      = 0 ,
      ARTGRP_NR      = 1 ,
      ARTGRP_NAME    = 2 ,
      ARTGRP_CREATOR = 3 ,
      ARTGRP_DELETED = 4
    }
    #endregion

    /// <summary>
    /// Copies number and name of a merchandise group into a row of the article group table
    /// </summary>
    /// <param name="drMap">Row to populate</param>
    /// <param name="drSC">Merchandise group row (number, name)</param>
    private static void CopyRowDataSCLine9( DataRow drMap , DataRow drSC )
    {
      // The number is always copied; drSC holds the number at position 0 and the name at position
      // 1, as TableFromSCOdbc selects them.
      Copy.SetRowDataObject( drMap , (int)Columns.ARTGRP_NR   , drSC[0].ToString() );
      // If the incoming name only repeats the number, an existing name is kept. For example, drSC
      // ("12","12") leaves a stored name untouched but fills an empty one.
      if ( drSC[1].ToString() != drSC[0].ToString()  ||  drMap[ (int)Columns.ARTGRP_NAME ] == null || drMap[ ( int )Columns.ARTGRP_NAME ] == DBNull.Value )
{
        Copy.SetRowDataObject( drMap , (int)Columns.ARTGRP_NAME , drSC[1]              );
}
    }
    /// <summary>
    /// Returns a new table with dtMap's schema. It holds the ODBC rows first, in dtSC order, then
    /// the stored rows that had no match. Matched rows end as Unchanged or Modified. Unmatched ODBC
    /// rows end as Added. The stored row that is matched is changed in place as well.
    /// </summary>
    private static System.Data.DataTable MergeWithSCLine9( ref System.Data.DataTable dtMap , ref System.Data.DataTable dtSC )
    {
      System.Data.DataTable tbResult = dtMap.Clone();
      System.Collections.Generic.SortedList<string,System.Data.DataRow> slMap = new System.Collections.Generic.SortedList<string,System.Data.DataRow>();
      System.Collections.Generic.List<System.Data.DataRow> lstRest = new System.Collections.Generic.List<System.Data.DataRow>();
      string strKey;
      foreach ( DataRow drMap in dtMap.Rows )
      {
        // The key is the number without trailing null characters and spaces. Stored groups with
        // the same key keep one row for matching, preferring one that is not deleted; the other
        // rows are handled like rows without a match.
        strKey = Copy.CutTrailingNull( drMap[ (int)Columns.ARTGRP_NR ].ToString() ).TrimEnd();
        // If two stored rows share a key, the first one stays in slMap unless it is deleted and
        // the later one is not.
        if ( ! slMap.ContainsKey( strKey ) )
          slMap.Add( strKey , drMap );
        else if ( slMap[ strKey ][ (int)Columns.ARTGRP_DELETED ].ToString() == "1" && drMap[ (int)Columns.ARTGRP_DELETED ].ToString() != "1" )
        {
          lstRest.Add( slMap[ strKey ] );
          slMap[ strKey ] = drMap;
        }
        else
          lstRest.Add( drMap );
      }
      // New rows get -1, -2, … as IDs, so they cannot collide with stored IDs. Real keys come from
      // the KeyGen field when the row is written.
      int iNegativeMapID = -1; // Negative ID for lines present in dtSC but not in dtMap
      string strKeySC; DataRow drValueMap; object[] aOriginalRow; DataRow drNew; DataRow drAdd;
      foreach ( DataRow drSC in dtSC.Rows )
      {
        strKeySC = Copy.CutTrailingNull( drSC[0].ToString() ).TrimEnd();
        // A second ODBC row with the same key no longer finds the key, because the first match
        // removed it. That row is then added as a new row.
        if ( slMap.ContainsKey( strKeySC ) )
        {
          drValueMap = slMap[ strKeySC ];
          // The snapshot is taken before CopyRowDataSCLine9 changes drValueMap, because it is
          // needed to compare against the merged values.
          aOriginalRow = ( object[] ) drValueMap.ItemArray.Clone();
          CopyRowDataSCLine9( drValueMap , drSC );
          drNew = tbResult.Rows.Add( drValueMap.ItemArray );
          drNew[ (int)Columns.ARTGRP_DELETED ] = 0;
          drNew[ (int)Columns.ARTGRP_CREATOR ] = "SCLINE";
          // AcceptChanges and then SetModified leave the row Unchanged when nothing differs, so
          // only real changes become updates.
          drNew.AcceptChanges();
          if ( ! Compare.EqualArrays( drNew.ItemArray , aOriginalRow ) )
          {
            drNew.SetModified();
          }
          slMap.Remove( strKeySC );
        }
        else
        {
          drAdd = tbResult.NewRow();
          drAdd[ (int)Columns.ARTGRP_ID ] = iNegativeMapID--;
          drAdd[ (int)Columns.ARTGRP_DELETED ] = 0;
          drAdd[ (int)Columns.ARTGRP_CREATOR ] = "SCLINE";
          CopyRowDataSCLine9( drAdd , drSC );
          tbResult.Rows.Add( drAdd );
        }
      }
      // The leftovers are duplicates plus stored rows that no ODBC row matched.
      lstRest.AddRange( slMap.Values );
      foreach ( DataRow drRest in lstRest )
      {
        // Rows are accepted first, so setting the deleted flag below turns them into Modified
        // rows. Only rows created by the sync are flagged, and rows that are already deleted are
        // left as they are.
        drNew = tbResult.Rows.Add( drRest.ItemArray );
        drNew.AcceptChanges();
        if ( drRest[ (int)Columns.ARTGRP_CREATOR ].ToString() == "SCLINE" && drRest[ (int)Columns.ARTGRP_DELETED ].ToString() != "1" )
        {
          drNew[ (int)Columns.ARTGRP_DELETED ] = 1;
        }
      }
      return tbResult;
    }
    /// <summary>
    /// Merges the two tables in a single pass, as a merge of two sorted lists. This works only if
    /// both inputs are sorted by number in the same way that the comparison below orders them. New
    /// rows take the negated ODBC row index as their ID.
    /// </summary>
    [Obsolete( )] 
    private static System.Data.DataTable GruppenWechselSCLine9( ref System.Data.DataTable dtMap , ref System.Data.DataTable dtSC )
    {
      int iMap = 0; int iSC = 0; DataRow drNew; DataRow dr;
      System.Data.DataTable tbResult = dtMap.Clone();
      while ( true )
      {
        if ( iMap >= dtMap.Rows.Count )
        {
          while ( iSC < dtSC.Rows.Count )
          {
            drNew = tbResult.NewRow();
            drNew[ (int)Columns.ARTGRP_ID ] = -iSC;
            drNew[ (int)Columns.ARTGRP_DELETED ] = 0;
            drNew[ (int)Columns.ARTGRP_CREATOR ] = "SCLINE";
            CopyRowDataSCLine9( drNew , dtSC.Rows[iSC] );
            tbResult.Rows.Add( drNew );
            iSC++;
          }
          break;
        }
        if ( iSC >= dtSC.Rows.Count )
        {
          while ( iMap < dtMap.Rows.Count )
          {
            dr = tbResult.Rows.Add( dtMap.Rows[iMap].ItemArray );
            dr.AcceptChanges();
            if ( dtMap.Rows[iMap][ (int)Columns.ARTGRP_CREATOR ].ToString() == "SCLINE"
              && dtMap.Rows[iMap][ (int)Columns.ARTGRP_DELETED ].ToString() != "1" )
            {
              dr[ (int)Columns.ARTGRP_DELETED ] = 1;
            }
            iMap++;
          }
          break;
        }
        string strMap = Copy.CutTrailingNull( dtMap.Rows[iMap][ (int)Columns.ARTGRP_NR ].ToString() ).TrimEnd();
        string strSC = Copy.CutTrailingNull( dtSC.Rows[iSC][ 0 ].ToString() ).TrimEnd();
        // When the stored number holds only digits, the shorter of the two strings is padded with
        // leading zeros, so the comparison is numeric. For example, "12" against "5" compares "12"
        // with "05".
        if ( Compare.CheckAllowedChars( strMap , "0123456789" ) )
        {
          if ( strSC.Length < strMap.Length )
            strSC = new string( '0' , ( strMap.Length - strSC.Length ) ) + strSC;
          else if ( strSC.Length > strMap.Length )
            strMap = new string( '0' , ( strSC.Length - strMap.Length ) ) + strMap;
        }
        // A stored key that sorts later means the ODBC row has no stored row, so it is added and
        // only the ODBC side moves on.
        if ( strMap.CompareTo( strSC ) > 0 )
        {
          drNew = tbResult.NewRow();
          drNew[ (int)Columns.ARTGRP_ID      ] = -iSC                                   ;
          drNew[ (int)Columns.ARTGRP_DELETED ] = 0                                      ;
          drNew[ (int)Columns.ARTGRP_CREATOR ] = "SCLINE"                               ;
          CopyRowDataSCLine9( drNew , dtSC.Rows[ iSC ] )                                ;
          tbResult.Rows.Add( drNew )                                                    ;
          iSC++                                                                         ;
        }
        else if ( strMap.CompareTo( strSC ) == 0 )
        {
          object[] aOriginalRow = ( object[] ) dtMap.Rows[ iMap ].ItemArray.Clone()     ;
          CopyRowDataSCLine9( dtMap.Rows[ iMap ] , dtSC.Rows[ iSC ] )                   ;
          dr = tbResult.Rows.Add( dtMap.Rows[ iMap ].ItemArray )                        ;
          dr[ (int)Columns.ARTGRP_DELETED ] = 0                                         ;
          dr[ (int)Columns.ARTGRP_CREATOR ] = "SCLINE"                                  ;
          dr.AcceptChanges()                                                            ;
          if (! Compare.EqualArrays( dr.ItemArray , aOriginalRow ))
          {
            dr.SetModified()                                                            ;
          }
          iMap++                                                                        ;
          iSC++                                                                         ;
        }
        else
        {
          // A stored key that sorts earlier has no ODBC row, so the stored row is kept. It is
          // marked deleted when the sync created it.
          dr = tbResult.Rows.Add( dtMap.Rows[ iMap ].ItemArray )                        ;
          dr.AcceptChanges()                                                            ;
          if ( dtMap.Rows[ iMap ][ (int)Columns.ARTGRP_CREATOR ].ToString() == "SCLINE"
            && dtMap.Rows[ iMap ][ (int)Columns.ARTGRP_DELETED ].ToString() != "1" )
          {
            dr[ (int)Columns.ARTGRP_DELETED ] = 1                                       ;
          }
          iMap++                                                                        ;
        }
      }
      return tbResult                                                                   ;
    }
    public static System.Data.DataTable TableFromSCOdbc( Instance dbInstance )
    {
      CFG dbCFG = new CFG( dbInstance );

      // int.Parse throws if the configured value is not an integer.
      string strMandant = dbCFG.SC_MANDANT.ToString();
      int iMandant = int.Parse( strMandant );
      SCOdbc dbOleDB = new SCOdbc( iMandant );
      System.Data.DataTable dtable = null;
      // When the shared data set is present, its "Warengruppe" table is returned without querying.
      // That table must also have number and name at positions 0 and 1.
      if ( SCOdbc.StaticDataSet != null )
        return SCOdbc.StaticDataSet.Tables["Warengruppe"];
      try
      {
        dtable = dbOleDB.QueryTable("SELECT Nummer," + "\tBezeichnung" + " FROM Warengruppe" + " ORDER" + " BY Nummer");
      }
      catch (Exception ex)
      {
        // On SQLSTATE 42S02 the query is retried with the plural table name. Any other error is
        // rethrown.
        if ( ex.Message.Contains("42S02")) // Tabelle oder Ansicht nicht gefunden - falsche Tabellenbezeichung WG08
          dtable = dbOleDB.QueryTable("SELECT Nummer," + "\tBezeichnung" + " FROM Warengruppen" + " ORDER" + " BY Nummer");
        else
          throw;
      }
      return dtable;
    }
    public static System.Data.DataTable SelectSync( Instance dbInstance )
    {
      ISQLQuery query = dbInstance.CreateQuery();
      string cmd = SelectStatement;
      // Sorted by the stored number as text, so group numbers that are not numeric load as well.
      cmd += " ORDER BY ARTGRP_NR, ARTGRP_ID" ;
      query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
      query.ExecuteCommand( cmd, SQLQueryType.SQLSelect , false , true ) ;
      query.WaitCursor = null;
      System.Data.DataTable tbMap = query.GetTable();
      // SqlServerCe results come back with read-only columns. The merge writes into these rows, so
      // the flags are cleared first.
      if (dbInstance.DbType == SQLDatabaseType.SqlServerCe)
      {
        for ( int x = 0 ; x < tbMap.Columns.Count; x++ )
        {
          tbMap.Columns[x].ReadOnly = false ;
        };
      }
      System.Data.DataTable tbMap1 = null;
      System.Data.DataTable tbSC;
      tbSC = TableFromSCOdbc( dbInstance );
      // If no ODBC table is available, the stored rows are returned unmerged.
      if ( tbSC != null )
      {
        tbMap1 = MergeWithSCLine9( ref tbMap , ref tbSC );
      }
      if ( tbMap1 == null ) tbMap1 = tbMap;
      return tbMap1;
    }
    public static System.Data.DataTable Select( Instance dbInstance )
    {
      ISQLQuery query = dbInstance.CreateQuery();
      query.ExecuteCommand( SelectStatement + " ORDER BY ARTGRP_NR, ARTGRP_ID" , SQLQueryType.SQLSelect , false , false );
      System.Data.DataTable table = query.GetTable();
      table.TableName = "MAP_ARTIKEL_GRP";
      return table;
    }
    /// <summary>
    /// A null or empty pattern returns all rows through Select, including deleted ones, whatever
    /// deleted says. Otherwise the pattern is passed to LIKE unchanged, so the caller adds any
    /// wildcards. It is bound twice, once for the number and once for the name.
    /// </summary>
    public static System.Data.DataTable Search( Instance dbInstance , string muster , bool deleted )
    {
      if ( muster == null || muster == String.Empty ) return Select( dbInstance );
      ISQLQuery query = dbInstance.CreateQuery();
      string cmd = SelectStatement;
      query.SetParam("ARTGRP_NR",muster)                                          ;
      query.SetParam("ARTGRP_NAME",muster)                                        ;
      cmd += " WHERE ";
      if ( ! deleted )
      {
        cmd += " ARTGRP_DELETED = 0 AND ";
      }
      cmd += " (ARTGRP_NR LIKE :ARTGRP_NR OR ARTGRP_NAME LIKE :ARTGRP_NAME) " ;
      cmd += " ORDER BY ARTGRP_NR ";
      query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
      query.ExecuteCommand( cmd, SQLQueryType.SQLSelect , false , false ) ;
      query.WaitCursor = null;
      System.Data.DataTable table = query.GetTable();
      table.TableName = "MAP_ARTIKEL_GRP";
      return table;
    }
    /// <summary>
    /// Returns only deleted groups, so they can be offered for recovery.
    /// </summary>
    public static System.Data.DataTable SelectRecover( Instance dbInstance )
    {
      ISQLQuery query = dbInstance.CreateQuery();
      string cmd = SelectStatement ;
      cmd += " WHERE ARTGRP_DELETED = 1 " ;
      cmd += " ORDER BY ARTGRP_NR" ;
      query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
      query.ExecuteCommand( cmd , SQLQueryType.SQLSelect , false , false ) ;
      query.WaitCursor = null;
      System.Data.DataTable table = query.GetTable();
      table.TableName = "MAP_ARTIKEL_GRP";
      return table;
    }

    /// <summary>
    /// Field indexes follow Columns. The ID is KeyGen, so the writer supplies keys for rows with
    /// placeholder IDs.
    /// </summary>
    public static DataWriter CreateWriter( Instance dbInstance )
    {
      DataWriter dw = new PELVIVEL.Tools.SQL.DataWriter( dbInstance.CreateQuery(), "MAP_ARTIKEL_GRP" );
      dw.AddField( (int)Columns.ARTGRP_ID      , "ARTGRP_ID",  DataWriter.FieldType.KeyGen        );
      dw.AddField( (int)Columns.ARTGRP_NR      , "ARTGRP_NR",  DataWriter.FieldType.Value      );
      dw.AddField( (int)Columns.ARTGRP_NAME    , "ARTGRP_NAME",  DataWriter.FieldType.Value      );
      dw.AddField( (int)Columns.ARTGRP_CREATOR , "ARTGRP_CREATOR",  DataWriter.FieldType.Value      );
      dw.AddField( (int)Columns.ARTGRP_DELETED , "ARTGRP_DELETED",  DataWriter.FieldType.Value      );
      return dw;
    }
  }
}
