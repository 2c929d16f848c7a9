/*
 * Reads booking rows from MAP_BUCH, filtered by RG_ID, BUCH_ID or JRN_ID, and turns single rows
 * into semicolon-separated lines for export files. ExportSCWare writes one goods line.
 * ExportSCFiBu and ExportBMD_NTCS write finance lines, and both query the database for the ART_UST
 * rate linked to the row's RG_ID; the BMD variant also reads WS_EA. Each export method takes an
 * already open StreamWriter and returns how many records it wrote, so a caller can add up the
 * counts over a loop of rows. All row access goes through the Columns enum, whose order matches
 * SelectStatement.
 */
using System;
using PELVIVEL.Tools.SQL;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
  public class BUCH
  {
    /// <summary>
    /// With a key, returns the bookings of that RG_ID; without one, it returns every booking in
    /// MAP_BUCH. The wait cursor is set on the query only around the execute call.
    /// </summary>
    public static DataTable SelectRech(Instance dbInstance, object key)
    {

      ISQLQuery dbQuery = dbInstance.CreateQuery();
      String sbStatement = SelectStatement;
      if(key != null && key != DBNull.Value)
      {
        dbQuery.SetParam("ID", key);
        sbStatement += " WHERE RG_ID = :ID ";
      }
      sbStatement += " ORDER BY BUCH_ID ";
      dbQuery.WaitCursor = Cursors.WaitCursor;
      dbQuery.ExecuteCommand(sbStatement, SQLQueryType.SQLSelect, false, false);
      dbQuery.WaitCursor = null;      
      DataTable table = dbQuery.GetTable();
      table.TableName = "MAP_BUCH";
      return table;
    }

    /// <summary>
    /// Same shape as SelectRech but matches on BUCH_ID; a null or DBNull key returns the whole
    /// table.
    /// </summary>
    public static DataTable Select(Instance dbInstance, object key)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      String sbStatement = SelectStatement;
      if (key != null && key != DBNull.Value)
      {
          dbQuery.SetParam("ID", key);
          sbStatement += " WHERE BUCH_ID = :ID ";
      }
      sbStatement += " ORDER BY BUCH_ID ";
      dbQuery.WaitCursor = Cursors.WaitCursor;
      dbQuery.ExecuteCommand(sbStatement, SQLQueryType.SQLSelect, false, false);
      dbQuery.WaitCursor = null;
      DataTable table = dbQuery.GetTable();
      table.TableName = "MAP_BUCH";
      return table;
    }

    /// <summary>
    /// Without a key this returns the bookings whose JRN_ID is still null rather than all rows, so
    /// callers get the entries not yet assigned a JRN_ID.
    /// </summary>
    public static DataTable SelectJournal(Instance dbInstance, object key)
    {
      ISQLQuery dbQuery = dbInstance.CreateQuery();
      String sbStatement = SelectStatement;
      if (key != null && key != DBNull.Value)
      {
        dbQuery.SetParam("ID", key);
        sbStatement += " WHERE JRN_ID = :ID ";
      }
      else
      {
          sbStatement += " WHERE JRN_ID IS NULL ";
      }
      sbStatement += " ORDER BY BUCH_ID ";
      dbQuery.WaitCursor = Cursors.WaitCursor;
      dbQuery.ExecuteCommand(sbStatement, SQLQueryType.SQLSelect, false, false);
      dbQuery.WaitCursor = null;
      DataTable table = dbQuery.GetTable();
      table.TableName = "MAP_BUCH";
      return table;
    }
    
    
    /// <summary>
    /// The column order here defines the Columns enum indexes used by the export methods and the
    /// writer. Adding or moving a column needs the same change in the enum.
    /// </summary>
    private static String SelectStatement = "SELECT BUCH_ID, JRN_ID, RG_ID, ABR_ID, BUCH_TYP, BUCH_DATUM, BUCH_STORNO, " +
      "BUCH_MENGE, BUCH_NETTO, BUCH_STEUER, BUCH_STSATZ, BUCH_BRUTTO, BUCH_TEXT, BUCH_KTO_SOLL, BUCH_KTO_HABEN, " +
      "BUCH_KTO_STEUER, BUCH_KTO_WARE, BUCH_BELEGNR, BUCH_ARTNR, " +
      "BUCH_KDNR, BUCH_CHARGE, BUCH_DATUM2, BUCH_FEHLER, BUCH_INFO " +
      "FROM MAP_BUCH ";

    #region DataWriter

    public static DataWriter CreateWriter(Instance dbInstance)
    {
      DataWriter dbWriter = new DataWriter(dbInstance.CreateQuery(), "MAP_BUCH");
      // BUCH_ID is the only key field here and is registered as KeyGen, unlike the plain Key
      // fields used by the other tables.
      dbWriter.AddField((int)Columns.BUCH_ID, "BUCH_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.KeyGen);
      dbWriter.AddField((int)Columns.JRN_ID, "JRN_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.RG_ID, "RG_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.ABR_ID, "ABR_ID", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_TYP, "BUCH_TYP", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_DATUM, "BUCH_DATUM", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_STORNO, "BUCH_STORNO", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_MENGE, "BUCH_MENGE", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_NETTO, "BUCH_NETTO", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_STEUER, "BUCH_STEUER", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_STSATZ, "BUCH_STSATZ", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_BRUTTO, "BUCH_BRUTTO", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_TEXT, "BUCH_TEXT", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_KTO_SOLL, "BUCH_KTO_SOLL", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_KTO_HABEN, "BUCH_KTO_HABEN", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_KTO_STEUER, "BUCH_KTO_STEUER", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_KTO_WARE, "BUCH_KTO_WARE", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_BELEGNR, "BUCH_BELEGNR", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_ARTNR, "BUCH_ARTNR", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_KDNR, "BUCH_KDNR", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_CHARGE, "BUCH_CHARGE", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_DATUM2, "BUCH_DATUM2", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_FEHLER, "BUCH_FEHLER", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      dbWriter.AddField((int)Columns.BUCH_INFO, "BUCH_INFO", PELVIVEL.Tools.SQL.DataWriter.FieldType.Value);
      return dbWriter;
    }

    /// <summary>
    /// Maps BUCH_TYP, compared without regard to case via ToUpper, to a type number: CHARBU gives
    /// 2, ABRECH gives 3, and anything else gives 1. Rows whose BUCH_INFO is exactly "FIBU ONLY"
    /// are skipped and return 0; otherwise one line is written and 1 is returned.
    /// </summary>
    public static int ExportSCWare(StreamWriter writerFileWare, DataRow drBuch, int lager, String land)
    {
      int iRecs = 0;

      int iBelTyp = 1;
      if(drBuch[(int)Columns.BUCH_TYP].ToString().ToUpper() == "CHARBU")
          iBelTyp = 2;
      if (drBuch[(int)Columns.BUCH_TYP].ToString().ToUpper() == "ABRECH")
          iBelTyp = 3;

      if (drBuch[(int)Columns.BUCH_INFO].ToString() != "FIBU ONLY")
      {
        // Both dates are printed as dd.MM.yyyy. A null BUCH_MENGE is written as 0, while other
        // null fields are passed to the format call unchanged.
        writerFileWare.WriteLine("{0:dd.MM.yyyy};{1};{2};{3};{4:dd.MM.yyyy};{5};{6};{7};{8};{9};{10};{11}",
          drBuch[(int)Columns.BUCH_DATUM],
          drBuch[(int)Columns.BUCH_ARTNR],
          drBuch[(int)Columns.BUCH_KDNR],
          drBuch[(int)Columns.BUCH_CHARGE],
          drBuch[(int)Columns.BUCH_DATUM2],
          lager,
          drBuch[(int)Columns.BUCH_MENGE] != DBNull.Value ? drBuch[(int)Columns.BUCH_MENGE] : 0,
          drBuch[(int)Columns.BUCH_NETTO],
          drBuch[(int)Columns.BUCH_TEXT],
          drBuch[(int)Columns.BUCH_BELEGNR],
          iBelTyp,
          land);
        iRecs++;
      }
      return iRecs;
    }

    /// <summary>
    /// Writes nothing and returns 0 when net or tax is DBNull, when net plus tax is zero, or when
    /// BUCH_INFO is "WARE ONLY". Otherwise it writes two lines, or three when bAusland is set, and
    /// returns that count. Example: net 1000 and tax 100 give a gross of 1100 on the first two
    /// lines.
    /// </summary>
    public static int ExportSCFiBu(StreamWriter writerFileFiBu, DataRow drBuch, Instance dbInstance, bool bAusland, String KTO_ERWERBSTEUER_SOLL, String KTO_ERWERBSTEUER_HABEN)
    {
      int iRecs = 0;

        if (drBuch[(int)Columns.BUCH_NETTO] != DBNull.Value && drBuch[(int)Columns.BUCH_STEUER] != DBNull.Value)
      {
        if (!((Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) + Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER])).Equals(0)) && drBuch[(int)Columns.BUCH_INFO].ToString() != "WARE ONLY")
        {
          int iUIDLand = 0;
          // The first line carries BUCH_KDNR, the gross, a zero tax field, BUCH_BELEGNR, and both
          // dates as ddMMyy.
          writerFileFiBu.WriteLine("{0};{1};{2};{3};{4};{5};{6:ddMMyy};{7:ddMMyy};{8};{9};{10};{11};{12};{13};{14};{15}",
            drBuch[(int)Columns.BUCH_KDNR],
            iUIDLand,
            Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) + Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER]),
            0,
            "9999",
            drBuch[(int)Columns.BUCH_BELEGNR],
            drBuch[(int)Columns.BUCH_DATUM],
            drBuch[(int)Columns.BUCH_DATUM2],
            0,
            "",
            "",
            2,
            drBuch[(int)Columns.BUCH_TEXT],
            -1,
            -1,
            -1);
          iRecs++;

          // The second line uses BUCH_KTO_WARE with the row's own tax and rate. Its second field
          // is 1 when bAusland is set and 2 otherwise, after 0 on the first line.
          iUIDLand = bAusland ? 1 : 2;
          writerFileFiBu.WriteLine("{0};{1};{2};{3};{4};{5};{6:ddMMyy};{7:ddMMyy};{8};{9};{10};{11};{12};{13};{14};{15}",
            drBuch[(int)Columns.BUCH_KTO_WARE],
            iUIDLand,
            Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) + Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER]),
            drBuch[(int)Columns.BUCH_STEUER],
            "9999",
            "9999",
            drBuch[(int)Columns.BUCH_DATUM],
            drBuch[(int)Columns.BUCH_DATUM],
            drBuch[(int)Columns.BUCH_STSATZ],
            "",
            "",
            1,
            drBuch[(int)Columns.BUCH_TEXT],
            -1,
            -1,
            -1);
          iRecs++;

          if(bAusland)
          {
            iUIDLand = 3;
            ISQLQuery dbQuery = dbInstance.CreateQuery();
            dbQuery.SetParam("RG_ID", drBuch[(int)Columns.RG_ID]);
            // The rate is the ART_UST of the articles reached through MAP_ABRECH and MAP_WIEGESTR
            // for the row's RG_ID. When nothing is found or the value is null, 10 is used.
            Object oSTSatz = dbQuery.ExecuteScalar("SELECT DISTINCT MAP_ARTIKEL.ART_UST " +
                    "FROM MAP_RECH " +
                    "INNER JOIN MAP_ABRECH ON MAP_RECH.RG_ID = MAP_ABRECH.RG_ID " +
                    "INNER JOIN MAP_WIEGESTR ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID " +
                    "INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                    "WHERE MAP_RECH.RG_ID = :RG_ID", false, false);
            if (oSTSatz == null || oSTSatz == DBNull.Value)
                oSTSatz = 10m;

            // The amount is net / 100 * rate, rounded to two places away from zero: net 123.45 at
            // rate 13 gives 16.0485, written as 16.05. The tax field still repeats BUCH_STEUER.
            writerFileFiBu.WriteLine("{0};{1};{2};{3};{4};{5};{6:ddMMyy};{7:ddMMyy};{8};{9};{10};{11};{12};{13};{14};{15}",
            KTO_ERWERBSTEUER_SOLL,
            iUIDLand,
            decimal.Round(Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) / 100 * Convert.ToDecimal(oSTSatz), 2, MidpointRounding.AwayFromZero),
            drBuch[(int)Columns.BUCH_STEUER],
            KTO_ERWERBSTEUER_HABEN,
            "9999",
            drBuch[(int)Columns.BUCH_DATUM],
            drBuch[(int)Columns.BUCH_DATUM],
            drBuch[(int)Columns.BUCH_STSATZ],
            "",
            "",
            1,
            "Erwerbsteuer",
            -1,
            -1,
            -1);
            iRecs++;
          }
        }
      }
      return iRecs;
    }

    /// <summary>
    /// Uses the same skip rules as ExportSCFiBu but writes at most one data line, plus a header
    /// line before it when bHeader is true. The header is not counted, so the result is 0 or 1.
    /// bsER and bsAR are the two values the buchsymbol column can take.
    /// </summary>
    public static int ExportBMD_NTCS(StreamWriter writerFileFiBu, DataRow drBuch, Instance dbInstance, bool bAusland, String KTO_ERWERBSTEUER_SOLL, String KTO_ERWERBSTEUER_HABEN, bool bHeader, String bsER, String bsAR)
    {
      int iRecs = 0;

        if (drBuch[(int)Columns.BUCH_NETTO] != DBNull.Value && drBuch[(int)Columns.BUCH_STEUER] != DBNull.Value)
      {
        if (!((Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) + Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER])).Equals(0)) && drBuch[(int)Columns.BUCH_INFO].ToString() != "WARE ONLY")
        {
          // The "?" defaults stay in the output when the WS_EA query finds no value.
          String bsSatzart = "0";
          String bsSteuerkode = "?";
          String bsBuchcode = "?";
          String bsErlösknkto = "?";

          ISQLQuery dbQuery = dbInstance.CreateQuery();
          dbQuery.SetParam("RG_ID", drBuch[(int)Columns.RG_ID]);
          Object oER = dbQuery.ExecuteScalar("SELECT DISTINCT MAP_WIEGESTR.WS_EA " +
                  "FROM MAP_RECH " +
                  "INNER JOIN MAP_ABRECH ON MAP_RECH.RG_ID = MAP_ABRECH.RG_ID " +
                  "INNER JOIN MAP_WIEGESTR ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID " +
                  "WHERE MAP_RECH.RG_ID = :RG_ID", false, false);
          if (oER != null && oER != DBNull.Value)
          {
              // A WS_EA above 0 selects bsER with tax code "2"; anything else selects bsAR with
              // "1". The buchcode is "1" when bsER goes with a negative net or bsAR with a
              // positive net, provided BUCH_STORNO is "0" or "1"; all other cases get "2".
              // Example: WS_EA 1 and net -500 give bsER and buchcode "1".
              bsErlösknkto = Convert.ToDecimal(oER) > 0 ? bsER : bsAR;
              bsSteuerkode = Convert.ToDecimal(oER) > 0 ? "2" : "1";

              if((bsErlösknkto == bsER && Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) < 0 && drBuch[(int)Columns.BUCH_STORNO].ToString() == "1") ||
                  bsErlösknkto == bsER && Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) < 0 && drBuch[(int)Columns.BUCH_STORNO].ToString() == "0" ||
                  bsErlösknkto == bsAR && Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) > 0 && drBuch[(int)Columns.BUCH_STORNO].ToString() == "1" ||
                  bsErlösknkto == bsAR && Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) > 0 && drBuch[(int)Columns.BUCH_STORNO].ToString() == "0")
                  bsBuchcode = "1";
              else
                  bsBuchcode = "2";
          }

          // The header is written only after the skip checks pass, so a skipped row gets no header
          // even when bHeader is true.
          if(bHeader)
            writerFileFiBu.WriteLine("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}",
            "satzart",
            "konto",
            "gkonto",
            "belegnr",
            "belegdatum",
            "buchsymbol",
            "buchcode",
            "steuercode",
            "prozent",
            "betrag",
            "steuer",
            "text");

          // Domestic rows write the gross, positive for buchcode "1" and negative otherwise, and
          // the tax with the opposite sign. Example: net -500, tax -50 and buchcode "1" give
          // betrag 550.00 and steuer -50.00.
          if (!bAusland)
            writerFileFiBu.WriteLine("{0};{1};{2};{3};{4:dd.MM.yyyy};{5};{6};{7};{8:0.#};{9:0.00};{10:0.00};{11}",
            bsSatzart,
            drBuch[(int)Columns.BUCH_KDNR],
            drBuch[(int)Columns.BUCH_KTO_WARE],
            drBuch[(int)Columns.BUCH_BELEGNR],
            drBuch[(int)Columns.BUCH_DATUM],
            bsErlösknkto,
            bsBuchcode,
            bsSteuerkode,
            drBuch[(int)Columns.BUCH_STSATZ],
            bsBuchcode == "1" ? Math.Abs(Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) + Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER])) : -Math.Abs(Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) + Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER])),
            bsBuchcode == "1" ? -Math.Abs(Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER])) : Math.Abs(Convert.ToDecimal(drBuch[(int)Columns.BUCH_STEUER])),
            drBuch[(int)Columns.BUCH_TEXT]);

          else
          {
            // Foreign rows replace tax code "2" with "9", and any other value, including "1" and
            // "?", with "10".
            bsSteuerkode = bsSteuerkode == "2" ? "9" : "10";
            ISQLQuery dbQuery2 = dbInstance.CreateQuery();
            dbQuery2.SetParam("RG_ID", drBuch[(int)Columns.RG_ID]);
            Object oSTSatz = dbQuery2.ExecuteScalar("SELECT DISTINCT MAP_ARTIKEL.ART_UST " +
                    "FROM MAP_RECH " +
                    "INNER JOIN MAP_ABRECH ON MAP_RECH.RG_ID = MAP_ABRECH.RG_ID " +
                    "INNER JOIN MAP_WIEGESTR ON MAP_ABRECH.WS_ID = MAP_WIEGESTR.WS_ID " +
                    "INNER JOIN MAP_ARTIKEL ON MAP_WIEGESTR.ART_ID = MAP_ARTIKEL.ART_ID " +
                    "WHERE MAP_RECH.RG_ID = :RG_ID", false, false);
            if (oSTSatz == null || oSTSatz == DBNull.Value)
                oSTSatz = 10m;

            // Tax is recomputed from the net and ART_UST as in ExportSCFiBu, falling back to a
            // rate of 10; a net of 200 at that fallback gives 20.00.
            decimal decST = decimal.Round(Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO]) / 100 * Convert.ToDecimal(oSTSatz), 2, MidpointRounding.AwayFromZero);
            // The prozent column shows the looked-up rate instead of BUCH_STSATZ. Betrag carries
            // only the net, signed by buchcode, and steuer is negative only when BUCH_STORNO is
            // "1".
            writerFileFiBu.WriteLine("{0};{1};{2};{3};{4:dd.MM.yyyy};{5};{6};{7};{8:0.#};{9:0.00};{10:0.00};{11}",
            bsSatzart,
            drBuch[(int)Columns.BUCH_KDNR],
            drBuch[(int)Columns.BUCH_KTO_WARE],
            drBuch[(int)Columns.BUCH_BELEGNR],
            drBuch[(int)Columns.BUCH_DATUM],
            bsErlösknkto,
            bsBuchcode,
            bsSteuerkode,
            oSTSatz,
            bsBuchcode == "1" ? Math.Abs(Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO])) : -Math.Abs(Convert.ToDecimal(drBuch[(int)Columns.BUCH_NETTO])),
            drBuch[(int)Columns.BUCH_STORNO].ToString() == "1" ? -Math.Abs(decST) : Math.Abs(decST),
            drBuch[(int)Columns.BUCH_TEXT]);
          }

          iRecs++;
        }
      }
      return iRecs;
    }
    #endregion

    #region Columns

    /// <summary>
    /// Enum values are the zero-based column positions of SelectStatement and are cast to int for
    /// DataRow indexing and for AddField.
    /// </summary>
    public enum Columns
    {
      BUCH_ID,
      JRN_ID,
      RG_ID,
      ABR_ID,
      BUCH_TYP,
      BUCH_DATUM,
      BUCH_STORNO,
      BUCH_MENGE,
      BUCH_NETTO,
      BUCH_STEUER,
      BUCH_STSATZ,
      BUCH_BRUTTO,
      BUCH_TEXT,
      BUCH_KTO_SOLL,
      BUCH_KTO_HABEN,
      BUCH_KTO_STEUER,
      BUCH_KTO_WARE,
      BUCH_BELEGNR,
      BUCH_ARTNR,
      BUCH_KDNR,
      BUCH_CHARGE,
      BUCH_DATUM2,
      BUCH_FEHLER,
      BUCH_INFO
    }

    #endregion
  }
}
