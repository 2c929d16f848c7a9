/*
 * Reads the positions of batches together with their weighing slip, the slip's customer and
 * article, and the source batch. It builds the writer for the position table and keeps position
 * quantities in line with their slips. UpdateMenge sets the quantity for one slip on a query the
 * caller passes in. CheckAndUpdateMissingValues uses the same net-minus-return times direction
 * rule to fill every slip-linked position whose quantity is still null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class CHARGE_POS
  {
    #region Columns
    public enum Columns
    {
      CHARGE_ID = 0,
      CHARGE_POS_ID = 1,
      HKFT_WS_ID = 2,
      HKFT_WS_NR = 3,
      KD_ID = 4,
      KD_NAME = 5,
      ART_ID = 6,
      ART_NAME = 7,
      HKFT_CHARGE_ID = 8,
      HKFT_CHARGE_NR = 9,
      CHARGE_POS_DATUM = 10,
      CHARGE_POS_TEXT = 11,
      CHARGE_POS_MENGE = 12,
      CHARGE_POS_MEMO = 13,
      WG_ACKERSCHLAG = 14,
      WG_VORFRACHT = 15
    }
    #endregion

    /// <summary>
    /// Null pos means every position of the batch.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object charge)
    {
      return Select(dbInstance, charge, null);
    }

    /// <summary>
    /// With charge null or DBNull, every position of every batch is returned and pos is ignored;
    /// pos narrows only within a batch.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object charge, object pos)
    {
      ISQLQuery q = dbInstance.CreateQuery();

      // HKFT_CHARGE_NR is the number of the source batch joined through HKFT_CHARGE_ID, not of the
      // batch that holds the position. Customer and article come through the slip, so they are
      // null for positions without one.
      string SQL = "SELECT MAP_CHARGE_POS.CHARGE_ID, MAP_CHARGE_POS.CHARGE_POS_ID, HKFT_WS_ID, MAP_WIEGESTR.WS_NR, MAP_WIEGESTR.KD_ID, NVL(MAP_KUNDE.KD_NR + ' - ', '') + MAP_KUNDE.KD_NAME, MAP_WIEGESTR.ART_ID, NVL(MAP_ARTIKEL.ART_NR + ' - ', '') + MAP_ARTIKEL.ART_NAME, HKFT_CHARGE_ID, MAP_CHARGE.CHARGE_NR, CHARGE_POS_DATUM, CHARGE_POS_TEXT, CHARGE_POS_MENGE, CHARGE_POS_MEMO, MAP_WAAGE.WG_ACKERSCHLAG, MAP_WAAGE.WG_VORFRACHT "
        + "FROM ((((( MAP_CHARGE_POS LEFT OUTER JOIN MAP_CHARGE ON HKFT_CHARGE_ID = MAP_CHARGE.CHARGE_ID ) "
        + "LEFT OUTER JOIN MAP_WIEGESTR ON HKFT_WS_ID = MAP_WIEGESTR.WS_ID ) "
        + "LEFT OUTER JOIN MAP_WAAGE ON MAP_WIEGESTR.WG_ID = MAP_WAAGE.WG_ID ) "
        + "LEFT OUTER JOIN MAP_KUNDE ON MAP_WIEGESTR.KD_ID = MAP_KUNDE.KD_ID) "
        + "LEFT OUTER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID)";


      if ((charge != null) && (charge != DBNull.Value))
      {
        q.SetParam("CHARGE", charge);
        SQL += " WHERE MAP_CHARGE_POS.CHARGE_ID = :CHARGE ";

        if ((pos != null) && (pos != DBNull.Value))
        {
          q.SetParam("POS", pos);
          SQL += " AND MAP_CHARGE_POS.CHARGE_POS_ID = :POS ";
        }
      }
      
      SQL += " ORDER BY MAP_CHARGE_POS.CHARGE_ID, MAP_CHARGE_POS.CHARGE_POS_ID ";
      q.ExecuteCommand(SQL, SQLQueryType.SQLSelect, false, false);
      DataTable dt = q.GetTable();
      dt.TableName = "MAP_CHARGE_POS";
      return dt;
    }

    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dw = new DataWriter(dbInstance.CreateQuery(), "MAP_CHARGE_POS");

      dw.AddField((int)Columns.CHARGE_ID, "CHARGE_ID", DataWriter.FieldType.Key);
      // The next position ID is the largest one in the same batch plus one, so IDs count per
      // batch: existing 1, 2 and 5 give 6, and an empty batch gives 1. CHARGE_ID is a key the
      // caller sets, and it is needed before this query runs.
      dw.AddField((int)Columns.CHARGE_POS_ID, "CHARGE_POS_ID", DataWriter.FieldType.KeyGen, ":CHARGE_POS_ID", "SELECT NVL( MAX(CHARGE_POS_ID) , 0 ) + 1 FROM MAP_CHARGE_POS WHERE CHARGE_ID = :CHARGE_ID");
      dw.AddField((int)Columns.HKFT_WS_ID, "HKFT_WS_ID", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.HKFT_CHARGE_ID, "HKFT_CHARGE_ID", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_POS_MENGE, "CHARGE_POS_MENGE", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_POS_TEXT, "CHARGE_POS_TEXT", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_POS_MEMO, "CHARGE_POS_MEMO", DataWriter.FieldType.Value);
      dw.AddField((int)Columns.CHARGE_POS_DATUM, "CHARGE_POS_DATUM", DataWriter.FieldType.Value);

      return dw;
    }

    /// <summary>
    /// Sets the quantity of a slip's position as the delivery window saves it: direction × (net − return),
    /// null without net or direction.
    /// </summary>
    public static void UpdateMenge(ISQLQuery q, object wsId, object ea, object netto, object retour)
    {
      // Clears parameters left on the caller's query so only WS_ID and MENGE are bound.
      q.ClearParams();
      q.SetParam("WS_ID", wsId);
      // Example: ea -1, net 25000 and return 500 give -24500; a missing return counts as 0. Every
      // position linked to the slip gets this value.
      q.SetParam("MENGE", ea == DBNull.Value || netto == DBNull.Value ? DBNull.Value
        : (object)(Convert.ToDecimal(ea) * (Convert.ToDecimal(netto) - (retour == DBNull.Value ? 0m : Convert.ToDecimal(retour)))));
      q.ExecuteCommand("UPDATE MAP_CHARGE_POS SET CHARGE_POS_MENGE = :MENGE WHERE HKFT_WS_ID = :WS_ID", SQLQueryType.SQLUpdateData);
    }

    public static void CheckAndUpdateMissingValues(Instance dbInstance)
    {
      ISQLQuery q = dbInstance.CreateQuery();
      // The count skips the update when no position needs it. A slip with null net or direction
      // yields null again, so its positions stay empty.
      object o = q.ExecuteScalar("SELECT COUNT(CHARGE_POS_ID) FROM MAP_CHARGE_POS WHERE NOT HKFT_WS_ID IS NULL AND CHARGE_POS_MENGE IS NULL", false, false);
      if ((o != null) && (o != DBNull.Value) && (Convert.ToDecimal(o) > 0))
      {
        // Only the empty slip-linked entries are filled; manually changed quantities stay.
        q.ExecuteCommand("UPDATE MAP_CHARGE_POS SET CHARGE_POS_MENGE = (SELECT (WS_GW_NETTO - isnull(WS_GW_RETOUR, 0)) * WS_EA FROM MAP_WIEGESTR WHERE HKFT_WS_ID = WS_ID) WHERE NOT HKFT_WS_ID IS NULL AND CHARGE_POS_MENGE IS NULL ", SQLQueryType.SQLUpdateData);
      }
    }

  }
}
