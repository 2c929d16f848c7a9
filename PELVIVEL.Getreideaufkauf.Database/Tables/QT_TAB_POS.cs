/*
 * Reads the ranges stored in MAP_QT_POS together with the name and short name of their parent
 * MAP_QT_TAB, and finds the one range that contains a value. Select returns all positions, or the
 * positions of one table when a key is given. The Columns enum follows the joined select order.
 * The writer writes only the position's own columns, so name and short name at positions 1 and 2
 * are never written.
 */
using System;
using System.Data;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class QT_TAB_POS
  {
    #region staic strings
    /// <summary>
    /// The parentheses around the join are kept as written; the column order must match Columns.
    /// </summary>
    private static string SelectStatement = @" SELECT MAP_QT_POS.QT_TAB_ID, MAP_QT_TAB.QT_TAB_NAME, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_POS.QT_POS_ID, MAP_QT_POS.QT_POS_WERT_VON, MAP_QT_POS.QT_POS_WERT_BIS, MAP_QT_POS.QT_POS_AB " +
                              @" FROM ( MAP_QT_POS " +
                              @" INNER JOIN MAP_QT_TAB ON MAP_QT_POS.QT_TAB_ID = MAP_QT_TAB.QT_TAB_ID ) ";
    private static string OrderByStatement = @" ORDER BY MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, MAP_QT_POS.QT_TAB_ID, MAP_QT_POS.QT_POS_WERT_VON, MAP_QT_POS.QT_POS_WERT_BIS, MAP_QT_POS.QT_POS_ID ";
    #endregion
    /// <summary>
    /// Alle Datensätze
    /// </summary>
    /// <param name="dbInstance"></param>
    /// <returns></returns>
    public static System.Data.DataTable Select( Instance dbInstance )
    {
      return Select( dbInstance, DBNull.Value );
    }
    /// <summary>
    /// Einen Datensatz nach Schlüssel suchen
    /// </summary>
    /// <param name="dbInstance"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static System.Data.DataTable Select( Instance dbInstance , object key )
    {
      ISQLQuery query = dbInstance.CreateQuery();
      string cmd = SelectStatement ;
      // A null or DBNull key returns positions of all tables.
      if ( key != null && key != DBNull.Value )
      {
        query.SetParam( "ID", key );
        cmd = cmd + " WHERE MAP_QT_POS.QT_TAB_ID = :ID ";
      }
      cmd += OrderByStatement ;
      query.ExecuteCommand( cmd , SQLQueryType.SQLSelect , false , false );
      System.Data.DataTable table = query.GetTable();
      table.TableName = "MAP_QT_POS";
      return table;
    }

    /// <summary>
    /// Returns the position whose inclusive range VON..BIS contains wert, within table id. It
    /// returns null when no range matches, and also when several do. For example, ranges 0–10 and
    /// 10–20 both match wert 10, so the result is null.
    /// </summary>
    public static DataRow Find( Instance dbInstance, decimal id, decimal wert )
    {
        ISQLQuery query = dbInstance.CreateQuery();
        query.SetParam( "ID", id );
        // The same value is bound under two names, one for each placeholder in the WHERE clause.
        query.SetParam( "WERT1", wert );
        query.SetParam( "WERT2", wert );
        string cmd = SelectStatement;
        cmd = cmd + " WHERE MAP_QT_POS.QT_TAB_ID = :ID AND :WERT1 >= MAP_QT_POS.QT_POS_WERT_VON AND :WERT2 <= MAP_QT_POS.QT_POS_WERT_BIS ";
        cmd += OrderByStatement;
        query.ExecuteCommand( cmd, SQLQueryType.SQLSelect, false, false );
        if ( query.GetRowCount() != 1 ) return null;
        DataTable table = query.GetTable();
        return table.Rows[0];
    }

    public static DataWriter CreateWriter( Instance dbInstance )
    {
      DataWriter dw = new PELVIVEL.Tools.SQL.DataWriter( dbInstance.CreateQuery(), "MAP_QT_POS" );
      // QT_TAB_ID is a plain key that the caller must set to the parent table, while QT_POS_ID is
      // generated.
      dw.AddField( (int)Columns.QT_TAB_ID          , "QT_TAB_ID",  DataWriter.FieldType.Key             );
      dw.AddField( (int)Columns.QT_POS_ID          , "QT_POS_ID",  DataWriter.FieldType.KeyGen        );
      dw.AddField( (int)Columns.QT_POS_WERT_VON    , "QT_POS_WERT_VON",  DataWriter.FieldType.Value );
      dw.AddField( (int)Columns.QT_POS_WERT_BIS    , "QT_POS_WERT_BIS",  DataWriter.FieldType.Value );
      dw.AddField( (int)Columns.QT_POS_AB          , "QT_POS_AB",  DataWriter.FieldType.Value );
      return dw;
    }
    /// <summary>
    /// Verwendete Felder der Tabelle MAP_QT_POS
    /// </summary>
    public enum Columns
    {
      QT_TAB_ID             = 0 ,
      QT_TAB_NAME           = 1 ,
      QT_TAB_KURZ           = 2 ,
      QT_POS_ID             = 3 ,
      QT_POS_WERT_VON       = 4 ,
      QT_POS_WERT_BIS       = 5 ,
      QT_POS_AB             = 6
    }
  }
}
