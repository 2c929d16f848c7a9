/*
 * Lists MAP_QT_TAB entries together with any element name assigned in MAP_AGRO_QT. It also reads
 * or replaces single element names stored under the fixed keys -1, -2 and -3. Writes go either
 * through the DataWriter or through SaveElement, which deletes a key's rows before inserting
 * again.
 */
using System;
using PELVIVEL.Tools.SQL;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class AGRO_QT
  {
    public static DataTable Select(Instance dbInstance)
    {
      return Select(dbInstance, DBNull.Value);
    }
    
    /// <summary>
    /// A keyed lookup ignores the deleted flag. Without a key, only rows with QT_TAB_DELETED = 0
    /// are returned, sorted by short name, then name, then ID, so entries with equal names keep a
    /// stable order.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object key)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      String sbStatement = SelectStatement;
      if (key != null && key != DBNull.Value)
      {
        dbQuery.SetParam("ID", key);
        sbStatement += " WHERE MAP_QT_TAB.QT_TAB_ID = :ID ";
      }
      else
      {
          sbStatement += " WHERE QT_TAB_DELETED = 0 ";
      }
      sbStatement += " ORDER BY QT_TAB_KURZ, QT_TAB_NAME, QT_TAB_ID ";

      dbQuery.ExecuteCommand(sbStatement, SQLQueryType.SQLSelect, false, false);
      DataTable table = dbQuery.GetTable();
      table.TableName = "MAP_AGRO_QT";
      return table;
    }

    /// <summary>
    /// Returns the AGROQT_ELEMENT stored for the given QT_TAB_ID. When no row exists or the value
    /// is null it returns an empty string, so callers never receive null.
    /// </summary>
    private static String SelectElement(Instance dbInstance, int id)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      dbQuery.SetParam("ID", id);
      object oResult = dbQuery.ExecuteScalar("SELECT AGROQT_ELEMENT FROM MAP_AGRO_QT WHERE QT_TAB_ID = :ID");
      if (oResult == null || oResult == DBNull.Value)
        return String.Empty;
      else
        return oResult.ToString();
    }

    /// <summary>
    /// Reads the element stored under key -1; the HLG and Aspiration readers below use -2 and -3
    /// the same way.
    /// </summary>
    public static String SelectElementFeuchte(Instance dbInstance)
    {
      return SelectElement(dbInstance, -1);
    }

    public static String SelectElementHLG(Instance dbInstance)
    {
      return SelectElement(dbInstance, -2);
    }

    public static String SelectElementAspiration(Instance dbInstance)
    {
      return SelectElement(dbInstance, -3);
    }

    #region DataWriter

    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dbWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_AGRO_QT");
      dbWriter.AddField((int)Columns.QT_TAB_ID, "QT_TAB_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Key);
      dbWriter.AddField((int)Columns.AGROQT_ELEMENT, "AGROQT_ELEMENT", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      return dbWriter;
    }

    /// <summary>
    /// Both parameters are set on the one query before either statement runs. The delete always
    /// runs first, so a null or empty name only removes the key's rows. A non-empty name replaces
    /// them with one new row.
    /// </summary>
    private static void SaveElement(Instance dbInstance, int id, String name)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      dbQuery.SetParam("ID", id);
      dbQuery.SetParam("NAME", name);
      dbQuery.ExecuteCommand("DELETE FROM MAP_AGRO_QT WHERE QT_TAB_ID = :ID", SQLQueryType.SQLUpdateData);
      if(!String.IsNullOrEmpty(name))
        dbQuery.ExecuteCommand("INSERT INTO MAP_AGRO_QT (QT_TAB_ID, AGROQT_ELEMENT) VALUES (:ID, :NAME)", SQLQueryType.SQLUpdateData);
    }


    /// <summary>
    /// Passes -1 as the key, matching SelectElementFeuchte; the HLG and Aspiration savers pair with
    /// -2 and -3.
    /// </summary>
    public static void SaveElementFeuchte(Instance dbInstance, String name)
    {
      SaveElement(dbInstance, -1, name);
    }

    public static void SaveElementHLG(Instance dbInstance, String name)
    {
      SaveElement(dbInstance, -2, name);
    }

    public static void SaveElementAspiration(Instance dbInstance, String name)
    {
      SaveElement(dbInstance, -3, name);
    }

    #endregion

    #region Columns

    public enum Columns
    {
      QT_TAB_ID,
      QT_TAB_KURZ,
      QT_TAB_NAME,
      AGROQT_ELEMENT
    }

    #endregion

    #region Statements

    /// <summary>
    /// Entries with no MAP_AGRO_QT row still appear, with a null AGROQT_ELEMENT.
    /// </summary>
    private static String SelectStatement = "SELECT MAP_QT_TAB.QT_TAB_ID, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, MAP_AGRO_QT.AGROQT_ELEMENT FROM MAP_QT_TAB LEFT OUTER JOIN MAP_AGRO_QT ON MAP_QT_TAB.QT_TAB_ID = MAP_AGRO_QT.QT_TAB_ID ";

    #endregion
  }
}
