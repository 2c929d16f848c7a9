/*
 * Reads MAP_JOURNAL rows into a named DataTable and builds a DataWriter for the same table. Select
 * chooses between a single-key filter, a fiscal-year filter and no filter, and always sorts by
 * JRN_ID. The Columns ordinals used by CreateWriter rely on the column order of Select's
 * statement.
 */
using System;
using PELVIVEL.Tools.SQL;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class JOURNAL
  {
    /// <summary>
    /// A key selects one journal. Without a key, and with a fiscal year set and AnzeigeNurGJahr on,
    /// only journals with JRN_ID &gt; 0 dated within the fiscal year (both ends inclusive) are
    /// returned. Otherwise every journal is returned.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object key)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      // The column order here fixes the ordinals in Columns, so adding or moving a column means
      // changing both.
      String sbStatement = "SELECT JRN_ID, JRN_DATUM, JRN_DATEI, JRN_TXT FROM MAP_JOURNAL ";
      if (key != null && key != DBNull.Value)
      {
        dbQuery.SetParam("ID", key);
        sbStatement += " WHERE JRN_ID = :ID ";
      }
      else if(dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr)
      {
        dbQuery.SetParam("GJAHR_START", dbInstance.GJahrStart);
        dbQuery.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);
        sbStatement += " WHERE (JRN_ID > 0 AND JRN_DATUM >= :GJAHR_START AND JRN_DATUM <= :GJAHR_ENDE) ";
      }

      sbStatement += " ORDER BY JRN_ID ";
      // The wait cursor is set only around the query and cleared before the table is read.
      dbQuery.WaitCursor = Cursors.WaitCursor;
      dbQuery.ExecuteCommand(sbStatement, SQLQueryType.SQLSelect, false, false);
      dbQuery.WaitCursor = null;
      DataTable table = dbQuery.GetTable();
      // The table is named after MAP_JOURNAL, the same table name CreateWriter writes to.
      table.TableName = "MAP_JOURNAL";
      return table;
    }

    #region DataWriter

    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dbWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_JOURNAL");
      // JRN_ID is a KeyGen field, unlike the plain Key fields of the mapping tables.
      dbWriter.AddField((int)Columns.JRN_ID, "JRN_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.KeyGen);
      dbWriter.AddField((int)Columns.JRN_DATUM, "JRN_DATUM", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.JRN_DATEI, "JRN_DATEI", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.JRN_TXT, "JRN_TXT", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      return dbWriter;
    }

    #endregion

    #region Columns

    /// <summary>
    /// Ordinals must match the column order of the SELECT in Select.
    /// </summary>
    public enum Columns
    {
      JRN_ID,
      JRN_DATUM,
      JRN_DATEI,
      JRN_TXT
    }

    #endregion
  }
}
