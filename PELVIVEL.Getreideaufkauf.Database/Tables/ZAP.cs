/*
 * Reads the MAP_ZAP rows, either all of them or one by ID, and creates a writer for that table.
 * Both queries list the columns in the order of the Columns enum, which is also used to map the
 * writer fields.
 */
using System.Data;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class ZAP
  {
    /// <summary>
    /// Alle Datensätze
    /// </summary>
    /// <param name="dbInstance"></param>
    /// <returns></returns>
    public static System.Data.DataTable Select( Instance dbInstance )
      {
      ISQLQuery query = dbInstance.CreateQuery();
      // Deleted rows are included; ZAP_DELETED is returned for the caller to filter.
      query.ExecuteCommand( "SELECT ZAP_ID, ZAP_NAME, ZAP_KURZ, ZAP_AB, ZAP_PAUSCH, ZAP_DELETED FROM MAP_ZAP ORDER BY ZAP_PAUSCH, ZAP_KURZ, ZAP_NAME, ZAP_ID " , SQLQueryType.SQLSelect , false , false );
      System.Data.DataTable table = query.GetTable();
      table.TableName = "MAP_ZAP";
      return table;
    }
          /// <summary>
    /// Einen Datensatz nach Schlüssel suchen
    /// </summary>
    /// <param name="dbInstance"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static System.Data.DataRow Select( Instance dbInstance , object key )
    {
      // key is bound as given, without a null check.
      ISQLQuery query = dbInstance.CreateQuery();
      query.SetParam( "ID" , key );
      query.ExecuteCommand( "SELECT ZAP_ID, ZAP_NAME, ZAP_KURZ, ZAP_AB, ZAP_PAUSCH, ZAP_DELETED FROM MAP_ZAP WHERE ZAP_ID = :ID ORDER BY ZAP_PAUSCH, ZAP_KURZ, ZAP_NAME, ZAP_ID " , SQLQueryType.SQLSelect , false , false );
      System.Data.DataTable table = query.GetTable();
      table.TableName = "MAP_ZAP";
      // Returns the first row found, or null when no row has that ID.
      if ( table.Rows.Count > 0 ) return table.Rows[0];
      return null;
    }

    public static DataWriter CreateWriter( Instance dbInstance )
    {
      DataWriter dw = new PELVIVEL.Tools.SQL.DataWriter( dbInstance.CreateQuery(), "MAP_ZAP" );
      // The ID is KeyGen, so the writer supplies it; all other columns are written as plain
      // values.
      dw.AddField( (int)Columns.ZAP_ID      , "ZAP_ID",  DataWriter.FieldType.KeyGen      );
      dw.AddField( (int)Columns.ZAP_NAME    , "ZAP_NAME",  DataWriter.FieldType.Value    );
      dw.AddField( (int)Columns.ZAP_KURZ    , "ZAP_KURZ",  DataWriter.FieldType.Value    );
      dw.AddField( (int)Columns.ZAP_AB      , "ZAP_AB",  DataWriter.FieldType.Value    );
      dw.AddField( (int)Columns.ZAP_PAUSCH  , "ZAP_PAUSCH",  DataWriter.FieldType.Value    );
      dw.AddField( (int)Columns.ZAP_DELETED , "ZAP_DELETED",  DataWriter.FieldType.Value    );
      return dw;
    }

    /// <summary>
    /// Verwendete Felder der Tabelle MAP_ZAP
    /// </summary>
    public enum Columns
    {
      ZAP_ID = 0,
      ZAP_NAME = 1,
      ZAP_KURZ = 2,
      ZAP_AB = 3,
      ZAP_PAUSCH = 4,
      ZAP_DELETED = 5,
    }
  }
}
