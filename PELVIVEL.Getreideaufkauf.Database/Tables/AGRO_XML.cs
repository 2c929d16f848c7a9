/*
 * Loads the file name and content rows stored in MAP_AGRO_XML for one WS_ID, ordered by
 * AGROXML_LFDNR. It also builds a DataWriter that saves such rows back to the same table.
 */
using System;
using PELVIVEL.Tools.SQL;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class AGRO_XML
  {
    /// <summary>
    /// Unlike the other Select methods there is no unfiltered branch: the key is always bound to
    /// :ID, so only rows of that WS_ID are returned.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object key)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      dbQuery.SetParam("ID", key);
      dbQuery.ExecuteCommand(SelectStatement, SQLQueryType.SQLSelect, false, false);
      DataTable table = dbQuery.GetTable();
      table.TableName = "MAP_AGRO_XML";
      return table;
    }

    private static String SelectStatement = "SELECT WS_ID, AGROXML_LFDNR, AGROXML_FILENAME, AGROXML_CONTENT FROM MAP_AGRO_XML WHERE WS_ID = :ID ORDER BY WS_ID, AGROXML_LFDNR";                  

    #region DataWriter

    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dbWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_AGRO_XML");
      // WS_ID and AGROXML_LFDNR are plain keys, so their values come from the row and are not
      // generated, and a statement hits only the one part.
      dbWriter.AddField((int)Columns.WS_ID, "WS_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Key);
      dbWriter.AddField((int)Columns.AGROXML_LFDNR, "AGROXML_LFDNR", PELVIVEL.Tools.SQL.DataWriter.FieldType.Key);
      dbWriter.AddField((int)Columns.AGROXML_FILENAME, "AGROXML_FILENAME", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.AGROXML_CONTENT, "AGROXML_CONTENT", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      return dbWriter;
    }

    #endregion

    #region Columns

    /// <summary>
    /// The enum order matches the column order of SelectStatement, so each value indexes both the
    /// loaded DataTable and the writer field with the same number.
    /// </summary>
    public enum Columns
    {
      WS_ID,
      AGROXML_LFDNR,
      AGROXML_FILENAME,
      AGROXML_CONTENT
    }

    #endregion
  }
}
