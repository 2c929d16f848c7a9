/*
 * Builds and runs the queries for weighing records in MAP_WAAGE, and provides the writer that
 * saves them. Every read starts from the shared SelectStatement, whose column order is mirrored by
 * the Columns enum. Each read appends WHERE and ORDER BY text, runs the result through an
 * ISQLQuery from the passed Instance and returns a table named PELVIVEL_WAAGE. Search falls back
 * to Select for an empty pattern, and the two sum methods total net weights within the instance's
 * fiscal year range. CreateWriter maps the same Columns indexes back to MAP_WAAGE fields, so a
 * change to the select list must be matched in the enum and in the writer.
 */
using System;
using System.Data;
using System.Windows.Forms;

using PELVIVEL.Tools.SQL;


namespace PELVIVEL.Getreideaufkauf.Database.Tables {

	public class WAAGE {

		#region MemberVariablen

		/// <summary>
		/// Left outer joins keep a weighing row even when its article, customer, silo or
		/// MAP_WIEGESTR row is missing, leaving those columns NULL. NVL(KD_NR + ' - ', '') yields
		/// an empty prefix when the number is NULL: customer number 17 with name X shows as '17 -
		/// X', and a customer without a number shows just the name. Articles follow the same rule.
		/// </summary>
		private static string SelectStatement = @"
			SELECT
				MAP_WAAGE.WG_ID,
				WG_FALL,
				WG_NR,
				WG_KFZ_1,
				WG_KFZ_2,
				WG_FAHRER,
				MAP_WAAGE.KD_ID,
				NVL(MAP_KUNDE.KD_NR + ' - ', '') + MAP_KUNDE.KD_NAME,
				MAP_KUNDE.KD_DELETED,
				MAP_WAAGE.ART_ID,				
				NVL(MAP_ARTIKEL.ART_NR + ' - ', '') + MAP_ARTIKEL.ART_NAME,
				MAP_ARTIKEL.ART_DELETED,
				MAP_WAAGE.WG_LAGER,
				MAP_WAAGE.SILO_ID,
				MAP_SILO.SILO_DELETED,
				WG_DT_1,				
				WG_GW_1,
				WG_TXT_1,
				MAP_WAAGE.WG_HEX_1,
				MAP_WAAGE.WG_XML_1,
				WG_DT_2,				
				WG_GW_2,
				WG_TXT_2,
				MAP_WAAGE.WG_HEX_2,
				MAP_WAAGE.WG_XML_2,
				WG_GW_1 - WG_GW_2 AS WG_GW_DIFF,
        WG_ACKERSCHLAG,
        WG_VORFRACHT,
        WG_VORFRACHT2,
        WG_VORFRACHT3,
				WG_REIN_KFZ1,
				WG_REIN_KFZ2,
				WG_REIN_MDR,
				WG_MUSTER,
				WG_SENSO,
				WG_HKFT,
                MAP_WIEGESTR.WS_ID,
                MAP_WIEGESTR.WS_NR,
			    MAP_WAAGE.WG_ANM
			FROM 
				(((( MAP_WAAGE
					LEFT OUTER JOIN MAP_ARTIKEL
						ON MAP_WAAGE.ART_ID = MAP_ARTIKEL.ART_ID )
					LEFT OUTER JOIN MAP_KUNDE
						ON MAP_WAAGE.KD_ID = MAP_KUNDE.KD_ID )
					LEFT OUTER JOIN MAP_SILO
						ON MAP_WAAGE.SILO_ID = MAP_SILO.SILO_ID )
                    LEFT OUTER JOIN MAP_WIEGESTR
                        ON MAP_WAAGE.WG_ID = MAP_WIEGESTR.WG_ID )
			";

		#endregion

		#region Konstruktoren

		#endregion

		#region Properties

		/// <summary>
		/// Each value is the zero-based position of its column in SelectStatement's select list, so
		/// inserting a column there shifts every later index, and this enum and CreateWriter must
		/// be updated together.
		/// </summary>
		public enum Columns {
			WG_ID = 0,
			WG_FALL = 1,
			WG_NR = 2,
			WG_KFZ_1 = 3,
			WG_KFZ_2 = 4,
			WG_FAHRER = 5,
			KD_ID = 6,
			KD_NAME = 7,
			KD_DELETED = 8,
			ART_ID = 9,
			ART_NAME = 10,
			ART_DELETED = 11,
			WG_LAGER = 12,
			SILO_ID = 13,
			SILO_DELETED = 14,
			WG_DT_1 = 15,
			WG_GW_1 = 16,
			WG_TXT_1 = 17,
			WG_HEX_1 = 18,
			WG_XML_1 = 19,
			WG_DT_2 = 20,
			WG_GW_2 = 21,
			WG_TXT_2 = 22,
			WG_HEX_2 = 23,
			WG_XML_2 = 24,
			/// <summary>
			/// Computed in the query as WG_GW_1 - WG_GW_2, so 38000 and 12000 give 26000; it is
			/// NULL while either weight is missing.
			/// </summary>
			WG_GW_DIFF = 25,
			WG_ACKERSCHLAG = 26,
			WG_VORFRACHT = 27,
			WG_VORFRACHT2 = 28,
			WG_VORFRACHT3 = 29,
			WG_REIN_KFZ1 = 30,
			WG_REIN_KFZ2 = 31,
			WG_REIN_MDR = 32,
			WG_MUSTER = 33,
			WG_SENSO = 34,
			WG_HKFT = 35,
            WS_ID = 36,
            WS_NR = 37,
            WG_ANM = 38,
        }

		#endregion

		#region Methoden
		/// <summary>
		/// Passes DBNull.Value as the key, so filtering depends only on wg_nr and all.
		/// </summary>
		public static DataTable Select(Instance dbInstance, int wg_nr, bool all) {
			return Select(dbInstance, wg_nr, all, DBNull.Value);
		}
		public static DataTable Select(Instance dbInstance, int wg_nr, bool all, object key) {
			ISQLQuery q = dbInstance.CreateQuery();

			string sb = SelectStatement;

		  // A key that is neither null nor DBNull selects one record by WG_ID and ignores wg_nr,
		  // all and the fiscal year filter.
		  if (key != null && key != DBNull.Value) {

				q.SetParam("ID", key);

			  sb += " WHERE MAP_WAAGE.WG_ID = :ID ";
			  
			} else {
				// A wg_nr of zero or less adds no filter. A positive number is inlined as an
				// integer literal, and later conditions choose AND or WHERE depending on whether
				// this clause was added.
				if (wg_nr > 0) {
					sb = sb + " WHERE MAP_WAAGE.WG_NR = " + wg_nr + " ";
				}

				// With all false, only incomplete weighings are listed: those still missing the
				// first or the second weight.
				if (all == false) { 
					sb += (wg_nr > 0 ? " AND " : " WHERE ");
					sb += " (MAP_WAAGE.WG_GW_2 IS NULL OR WG_GW_1 IS NULL) ";
				} else {

					// For full lists the four HEX and XML columns become empty string literals,
					// which keeps every column at its Columns position without loading their
					// contents.
					sb = sb.Replace("MAP_WAAGE.WG_HEX_1", "''"); 
					sb = sb.Replace("MAP_WAAGE.WG_XML_1", "''"); 
					sb = sb.Replace("MAP_WAAGE.WG_HEX_2", "''"); 
					sb = sb.Replace("MAP_WAAGE.WG_XML_2", "''"); 

					// Limits rows to the instance's fiscal year by first weighing date, only when
					// a year is set and the instance is set to show only that year.
					if (dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr) {
						q.SetParam("GJAHR_START", dbInstance.GJahrStart);
						q.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);
						sb += (wg_nr > 0 ? " AND " : " WHERE ");
						sb += " (MAP_WAAGE.WG_DT_1 >= :GJAHR_START AND MAP_WAAGE.WG_DT_1 <= :GJAHR_ENDE) ";
					}
				}
			}

			sb += " ORDER BY MAP_WAAGE.WG_ID DESC ";

			// The wait cursor is shown only while ExecuteCommand runs.
			q.WaitCursor = Cursors.WaitCursor;
			q.ExecuteCommand(sb, SQLQueryType.SQLSelect, false, false);
			q.WaitCursor = null;

			DataTable tbl = q.GetTable();
			tbl.TableName = "PELVIVEL_WAAGE";

			return tbl;
		}

		/// <summary>
		/// A null or empty pattern gives the same result as Select with the same wg_nr and all.
		/// </summary>
		public static DataTable Search(Instance dbInstance, int wg_nr, bool all, string muster) {
			if(muster == null || muster == String.Empty) {
				return Select(dbInstance, wg_nr, all);
			}

			ISQLQuery q = dbInstance.CreateQuery();

			string sb = SelectStatement;
      if (wg_nr > 0) {
        sb = sb + " WHERE MAP_WAAGE.WG_NR = " + wg_nr + " ";
      }

			DateTime vonDatum, bisDatum;
			// A pattern that Compare recognises as a time span filters WG_DT_1 between the two
			// returned dates, inclusive, instead of matching text.
			if (Compare.SearchPatternIsTimespan(muster, out vonDatum, out bisDatum)) {
				q.SetParam("DATUM_VON", vonDatum);
				q.SetParam("DATUM_BIS", bisDatum);
				
				sb += (wg_nr > 0 ? " AND " : " WHERE ");
				sb += " (MAP_WAAGE.WG_DT_1 >= :DATUM_VON AND MAP_WAAGE.WG_DT_1 <= :DATUM_BIS) ";

			} else {
				// Each text column gets its own parameter holding the same value. The pattern is
				// passed unchanged, so wildcards such as % must already be in it.
				q.SetParam("WG_KFZ_1", muster);
				q.SetParam("WG_KFZ_2", muster);
				q.SetParam("WG_FAHRER", muster);
				q.SetParam("WS_NR", muster);
        q.SetParam("KD_NR", muster);
        q.SetParam("KD_NAME", muster);
        q.SetParam("ART_NR", muster);
        q.SetParam("ART_NAME", muster);

				sb += (wg_nr > 0 ? " AND (" : " WHERE (");

        sb += " WG_KFZ_1 LIKE :WG_KFZ_1 OR WG_KFZ_2 LIKE :WG_KFZ_2 OR WG_FAHRER LIKE :WG_FAHRER OR MAP_WIEGESTR.WS_NR LIKE :WS_NR " +
              "OR MAP_KUNDE.KD_NR LIKE :KD_NR OR MAP_KUNDE.KD_NAME LIKE :KD_NAME OR MAP_ARTIKEL.ART_NR LIKE :ART_NR OR MAP_ARTIKEL.ART_NAME LIKE :ART_NAME ";

				// A pattern of only digits and % also matches the record id as text, so '12%'
				// finds ids 12, 120 and 1234.
				bool containsOnlyNumbers = Compare.CheckAllowedChars(muster, "0123456789%");
				if (containsOnlyNumbers) {
					q.SetParam("WG_ID", muster);

          sb += " OR CAST (MAP_WAAGE.WG_ID AS VARCHAR(10)) LIKE :WG_ID ";
				}

				// A pattern of digits, % and dots also matches the first date in style 104
				// (dd.mm.yyyy), so '12.05%' finds weighings on 12 May of any year. A digits-only
				// pattern gets both this condition and the id condition.
				bool containsOnlyNumbersAndPoints = Compare.CheckAllowedChars(muster, "0123456789%.");
				if (containsOnlyNumbersAndPoints) {
					q.SetParam("DATUM", muster);

					sb += " OR CONVERT( NVARCHAR, WG_DT_1, 104) LIKE :DATUM ";
				}

				// Closes the group opened before the OR list, so the optional conditions stay
				// inside it.
				sb += ") ";
			}

			// Both branches above have already opened a WHERE clause, so this condition is always
			// joined with AND.
			if (dbInstance.GJahr > 0 && dbInstance.AnzeigeNurGJahr) {
				q.SetParam("GJAHR_START", dbInstance.GJahrStart);
				q.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);

				sb += " AND (MAP_WAAGE.WG_DT_1 >= :GJAHR_START AND MAP_WAAGE.WG_DT_1 <= :GJAHR_ENDE) ";
			}

			sb += " ORDER BY MAP_WAAGE.WG_ID DESC ";


			q.WaitCursor = Cursors.WaitCursor;
			q.ExecuteCommand(sb, SQLQueryType.SQLSelect, false, false);
			q.WaitCursor = null;

			DataTable tbl = q.GetTable();
			tbl.TableName = "PELVIVEL_WAAGE";

			return tbl;
		}

        /// <summary>
        /// A weighing without a MAP_WIEGESTR row leaves WS_ID NULL through the left join, which the
        /// added condition tests. No wg_nr or fiscal year filter is applied.
        /// </summary>
        public static DataTable SelectOhneWiegestreifen(Instance dbInstance) {
            ISQLQuery q = dbInstance.CreateQuery();

            string sb = SelectStatement;
            // Lists records of WG_FALL 1 or 2 that have no PELVIVEL_WIEGESTR row joined.
            sb += " WHERE WG_FALL IN (1,2) AND MAP_WIEGESTR.WS_ID IS NULL ";
            sb += " ORDER BY MAP_WAAGE.WG_ID DESC ";

            q.WaitCursor = Cursors.WaitCursor;
            q.ExecuteCommand(sb, SQLQueryType.SQLSelect, false, false);
            q.WaitCursor = null;

            DataTable tbl = q.GetTable();
            tbl.TableName = "PELVIVEL_WAAGE";

            return tbl;
        }



    /// <summary>
    /// Sums WG_GW_2 - WG_GW_1 over weighings of WG_FALL 2, 4 or 6 that have both weights and whose
    /// first date falls in the fiscal year range. A first weight of 12000 and a second of 38000 add
    /// 26000. The range is applied whatever GJahr or AnzeigeNurGJahr hold.
    /// </summary>
    public static decimal SelectSumAusgangGJahr(Instance dbInstance, object kd_id, object art_id) {
			ISQLQuery q = dbInstance.CreateQuery();

			q.SetParam("ARTIKEL", art_id);
			q.SetParam("KUNDE", kd_id);
			q.SetParam("GJAHR_START", dbInstance.GJahrStart);
			q.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);

			object val = q.ExecuteScalar(@"
								SELECT SUM(WG_GW_2 - WG_GW_1) FROM MAP_WAAGE
								WHERE WG_FALL IN (2,4,6) 
									AND	(NOT WG_GW_1 IS NULL AND NOT WG_GW_2 IS NULL)
									AND (ART_ID = :ARTIKEL AND KD_ID = :KUNDE)
									AND (MAP_WAAGE.WG_DT_1 >= :GJAHR_START AND MAP_WAAGE.WG_DT_1 <= :GJAHR_ENDE)
			");

			// SUM over no rows yields NULL, which arrives as DBNull and is returned as 0.
			if (val != DBNull.Value)
				return Convert.ToDecimal(val);
			else
				return 0;	
		}
		/// <summary>
		/// Same as SelectSumAusgangGJahr but for WG_FALL 1, 3 or 5, with the difference reversed to
		/// WG_GW_1 - WG_GW_2. A first weight of 38000 and a second of 12000 add 26000.
		/// </summary>
		public static decimal SelectSumEingangGJahr(Instance dbInstance, object kd_id, object art_id) {
      ISQLQuery q = dbInstance.CreateQuery();

      q.SetParam("ARTIKEL", art_id);
      q.SetParam("KUNDE", kd_id);
      q.SetParam("GJAHR_START", dbInstance.GJahrStart);
      q.SetParam("GJAHR_ENDE", dbInstance.GJahrEnde);

      object val = q.ExecuteScalar(@"
											SELECT SUM(WG_GW_1 - WG_GW_2) FROM MAP_WAAGE
											WHERE WG_FALL IN (1,3,5)
												AND	(NOT WG_GW_1 IS NULL AND NOT WG_GW_2 IS NULL)
												AND	(ART_ID = :ARTIKEL AND KD_ID = :KUNDE)
												AND	(MAP_WAAGE.WG_DT_1 >= :GJAHR_START AND MAP_WAAGE.WG_DT_1 <= :GJAHR_ENDE)
			");

      if (val != DBNull.Value)
				return Convert.ToDecimal(val);
			else
				return 0;	
		}


		/// <summary>
		/// Maps Columns indexes to PELVIVEL_WAAGE columns for writing back; joined display columns
		/// and WG_GW_DIFF are computed and therefore not written.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance) {
			
			DataWriter w = new DataWriter(dbInstance.CreateQuery(), "MAP_WAAGE");
			
			// WG_ID is registered as KeyGen rather than Value. Every index here is a Columns
			// position, and so a position in SelectStatement.
			w.AddField((int)Columns.WG_ID,			"WG_ID",			DataWriter.FieldType.KeyGen);
			w.AddField((int)Columns.WG_FALL,		"WG_FALL",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_NR,		"WG_NR",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_KFZ_1,		"WG_KFZ_1",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_KFZ_2,		"WG_KFZ_2",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_FAHRER,		"WG_FAHRER",		DataWriter.FieldType.Value);
			w.AddField((int)Columns.KD_ID,			"KD_ID",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.ART_ID,			"ART_ID",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_LAGER,		"WG_LAGER",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.SILO_ID,		"SILO_ID",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_DT_1,		"WG_DT_1",	DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_GW_1,		"WG_GW_1",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_TXT_1,		"WG_TXT_1",			DataWriter.FieldType.Value);
			// Rows loaded by Select with all true hold '' in the four HEX and XML columns rather
			// than their stored content.
			w.AddField((int)Columns.WG_HEX_1,		"WG_HEX_1",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_XML_1,		"WG_XML_1",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_DT_2,		"WG_DT_2",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_GW_2,		"WG_GW_2",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_TXT_2,		"WG_TXT_2",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_HEX_2,		"WG_HEX_2",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_XML_2,		"WG_XML_2",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_ACKERSCHLAG,	"WG_ACKERSCHLAG",	DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_VORFRACHT,	"WG_VORFRACHT",		DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_VORFRACHT2,	"WG_VORFRACHT2",	DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_VORFRACHT3,	"WG_VORFRACHT3",	DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_REIN_KFZ1,	"WG_REIN_KFZ1",		DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_REIN_KFZ2,	"WG_REIN_KFZ2",		DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_REIN_MDR,	"WG_REIN_MDR",		DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_MUSTER,		"WG_MUSTER",		DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_SENSO,		"WG_SENSO",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_HKFT,		"WG_HKFT",			DataWriter.FieldType.Value);
			w.AddField((int)Columns.WG_ANM,			"WG_ANM",           DataWriter.FieldType.Value);
			
			return w;
		}
				
		#endregion

	}

}
