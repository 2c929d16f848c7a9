/*
 * Reads all cultivation entries of MAP_KULTUR ordered by ID, builds lookup SQL for them, and
 * creates a writer for the table. Select, the writer and the Columns enum all use the same column
 * positions.
 */
using System;
using System.Data;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class KULTUR
  {
    #region Select
    /// <summary>
    /// Select
    /// </summary>
    /// <param name="dbInstance"></param>
    /// <returns></returns>
    public static System.Data.DataTable Select( Instance dbInstance )
    {
      // Deleted rows are included too; KULTUR_DELETED is left for the caller to filter.
      ISQLQuery query = dbInstance.CreateQuery();
      query.ExecuteCommand( "SELECT KULTUR_ID, KULTUR_NR, KULTUR_NAME, KULTUR_DELETED FROM MAP_KULTUR ORDER BY KULTUR_ID" , SQLQueryType.SQLSelect , false , false );
      System.Data.DataTable table = query.GetTable();
      table.TableName = "KULTUR";
      return table;
    }
    #endregion
    #region BasicDataWriter
    /// <summary>
    /// Creates a basic data table writer.
    /// </summary>
    /// <param name="dbInstance"></param>
    /// <returns></returns>
    public static DataWriter CreateWriter( Instance dbInstance )
    {
      DataWriter dw = new PELVIVEL.Tools.SQL.DataWriter( dbInstance.CreateQuery() , "MAP_KULTUR" );
      // The ID is KeyGen, so the writer generates it; the other three columns are written as plain
      // values.
      dw.AddField( (int)Columns.KULTUR_ID      , "KULTUR_ID",  DataWriter.FieldType.KeyGen );
      dw.AddField( (int)Columns.KULTUR_NR      , "KULTUR_NR",  DataWriter.FieldType.Value );
      dw.AddField( (int)Columns.KULTUR_NAME    , "KULTUR_NAME",  DataWriter.FieldType.Value );
      dw.AddField( (int)Columns.KULTUR_DELETED , "KULTUR_DELETED",  DataWriter.FieldType.Value );
      return dw;
    }
    #endregion
    #region LookUpStatement
    /// <summary>
    /// Lists the cultures that are not deleted, plus the culture whose ID is value even when it is
    /// deleted. A value that does not parse as a long adds no clause.
    /// </summary>
    public static string LookUpStatement( object value )
      {
      string stmt = "SELECT KULTUR_ID, NVL(KULTUR_NR + ' - ', '') + KULTUR_NAME " + "FROM MAP_KULTUR " + 
        "WHERE KULTUR_DELETED = 0 ";
      long id;
      if ( value != null && value != System.DBNull.Value && long.TryParse( value.ToString(), out id ) )
        {
        stmt = stmt + " OR KULTUR_ID = " + id.ToString();
        }
      stmt += " ORDER BY KULTUR_NR,KULTUR_NAME ";
      return stmt;
      }
    #endregion
    #region Columns
    public enum Columns
    {
        KULTUR_ID = 0,
        KULTUR_NR = 1,
        KULTUR_NAME = 2,
        KULTUR_DELETED = 3
    }
    #endregion
  }
}
