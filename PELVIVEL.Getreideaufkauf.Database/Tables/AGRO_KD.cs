/*
 * Reads MAP_KUNDE rows joined with their optional MAP_AGRO_KD settings into a DataTable, and
 * builds a DataWriter that saves those settings back to MAP_AGRO_KD. Result columns follow the
 * order of the Columns enum, which both the writer and callers use as indexes.
 */
using System;
using PELVIVEL.Tools.SQL;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class AGRO_KD
  {
    public static DataTable Select(Instance dbInstance)
    {
      return Select(dbInstance, DBNull.Value);
    }
    
    /// <summary>
    /// With a non-null, non-DBNull key, this returns only the row with that KD_ID, even if it is
    /// marked deleted. Otherwise it returns every row whose KD_DELETED is 0. Both cases are sorted
    /// by KD_NR.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object key)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      String sbStatement = SelectStatement;
      if (key != null && key != DBNull.Value)
      {
        dbQuery.SetParam("ID", key);
        sbStatement += " WHERE MAP_KUNDE.KD_ID = :ID ";
      }
      else
      {
        sbStatement += " WHERE MAP_KUNDE.KD_DELETED = 0 ";
      }
      sbStatement += " ORDER BY MAP_KUNDE.KD_NR";

      dbQuery.ExecuteCommand(sbStatement, SQLQueryType.SQLSelect, false, false);
      DataTable table = dbQuery.GetTable();
      table.TableName = "MAP_AGRO_KD";
      return table;
    }

    
    /// <summary>
    /// The left join keeps MAP_KUNDE rows that have no MAP_AGRO_KD row. Their AGROKD fields come
    /// back null, except IN and OUT, which NVL turns into 0.
    /// </summary>
    private static String SelectStatement = "SELECT MAP_KUNDE.KD_ID, MAP_KUNDE.KD_NR, MAP_KUNDE.KD_NAME, MAP_AGRO_KD.AGROKD_ID, NVL(MAP_AGRO_KD.AGROKD_IN,0), NVL(MAP_AGRO_KD.AGROKD_OUT,0), MAP_AGRO_KD.AGROKD_SRC, MAP_AGRO_KD.AGROKD_DEST FROM MAP_KUNDE LEFT OUTER JOIN MAP_AGRO_KD ON MAP_KUNDE.KD_ID = MAP_AGRO_KD.KD_ID";                  

    #region DataWriter

    /// <summary>
    /// KD_NR and KD_NAME are not registered, so only KD_ID and the MAP_AGRO_KD columns are written.
    /// </summary>
    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dbWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_AGRO_KD");
      dbWriter.AddField((int)Columns.KD_ID, "KD_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Key);
      dbWriter.AddField((int)Columns.AGROKD_ID, "AGROKD_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.AGROKD_IN, "AGROKD_IN", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.AGROKD_OUT, "AGROKD_OUT", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.AGROKD_SRC, "AGROKD_SRC", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.AGROKD_DEST, "AGROKD_DEST", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      return dbWriter;
    }

    #endregion

    #region Columns

    public enum Columns
    {
      KD_ID,
      KD_NR,
      KD_NAME,
      AGROKD_ID,
      AGROKD_IN,
      AGROKD_OUT,
      AGROKD_SRC,
      AGROKD_DEST
    }

    #endregion
  }
}
