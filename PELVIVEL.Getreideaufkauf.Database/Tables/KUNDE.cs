/*
 * Keeps the customer rows of the MAP_KUNDE table in step with debtor accounts, and optionally
 * creditor accounts, read over ODBC through SCOdbc, and provides the plain reads, search, lookup
 * SQL and DataWriter setup for that table. Every read uses SelectStatement, whose column order is
 * the ordinal order of Columns, so rows are indexed by (int)Columns values throughout. SelectSync
 * loads the stored customers and fetches the SC rows with TableFromSCOdbc. It hands both to
 * MergeWithSCLine9, which copies SC fields into matching rows through CopyRowDataSCLine9 and
 * returns a new table whose row states (Added, Modified, Unchanged) show what changed.
 * CreateWriter registers the same column positions and names with a DataWriter for MAP_KUNDE.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PELVIVEL.Tools;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{

	/// <summary>
	/// Holds only static members; nothing is kept between calls.
	/// </summary>
	public class KUNDE
	{
		/// <summary>
		/// Spaltennamen.
		/// </summary>
		public enum Columns
		{
			/// <summary>
			/// Each value equals the position of its column in SelectStatement and in the
			/// DataWriter fields, so reordering or inserting a member shifts every indexed read and
			/// write in this class.
			/// </summary>
			KD_ID = 0, KD_NR, KD_NAME,
			KD_ADR1_PERS, KD_ADR1_FIRMA, KD_ADR1_LZIP, KD_ADR1_ZIP, KD_ADR1_ORT,
			KD_ADR1_1, KD_ADR1_2, KD_ADR1_LAND, KD_ADR1_PF,
			KD_MAIL1, KD_MAIL2, KD_WWW1, KD_WWW2,
			KD_TEL1, KD_TEL2, KD_MOBIL1, KD_MOBIL2,
			KD_FAX1, KD_FAX2, KD_LIEFNR, KD_UST, KD_UID, KD_KTO_DEBIT, KD_KTO_KREDIT, KD_ABR_SPERR,
			KD_CREATOR, KD_DELETED,
		}

		/// <summary>
		/// Copy the Data of from one to another DataRow in Special
		/// Case for SC Line 9
		/// </summary>
		/// <param name="drMap">The DataRow in the KUNDE Table to copy to</param>
		/// <param name="drSC">The DataRow in the SC Table to copy from</param>
		/// <param name="strKzPausch">Which Mode is used</param>
		private static void CopyRowDataSCLine9(System.Data.DataRow drMap, System.Data.DataRow drSC, object oUstPausch, string strKzPausch)
		{
			// Target positions are Columns ordinals, and source positions follow the column order
			// of the query in TableFromSCOdbc: Nummer (0) goes to KD_NR (1), and MatchCode (Ort2,
			// 1) goes to KD_LIEFNR (22).
			Copy.SetRowDataObject(drMap,  1, drSC[0]);
			Copy.SetRowDataObject(drMap, 22, drSC[1]);

			Copy.SetRowDataObject(drMap, 2, drSC[2]); //KD_NAME
			Copy.SetRowDataObject(drMap, 3, System.DBNull.Value); //KD_ADR1_PERS

			// Name_1 (4) becomes the company, Name_2 (5) the first address line and Strasse (8)
			// the second; Anrede, Name_3 and Name_4 are not copied.
			Copy.SetRowDataObject(drMap, 4, drSC[4]); //KD_ADR1_FIRMA
			Copy.SetRowDataObject(drMap, 8, drSC[5]); //KD_ADR1_1
			Copy.SetRowDataObject(drMap, 9, drSC[8]); //KD_ADR1_2

			// Staat (9) lands in KD_ADR1_LZIP, followed by Plz and Ort.
			Copy.SetRowDataObject(drMap, 5, drSC[9]); //KD_ADR1_LZIP
			Copy.SetRowDataObject(drMap, 6, drSC[10]); //KD_ADR1_ZIP
			Copy.SetRowDataObject(drMap, 7, drSC[11]); //KD_ADR1_ORT

			Copy.SetRowDataObject(drMap, 16, drSC[12]); //KD_TEL1
			Copy.SetRowDataObject(drMap, 17, drSC[13]); //KD_TEL2

			// In the query built by TableFromSCOdbc, EMailAdr and NetHomePage are always empty
			// strings, so these copy '' over any stored value.
			Copy.SetRowDataObject(drMap, 12, drSC[18]); //KD_MAIL1
			Copy.SetRowDataObject(drMap, 14, drSC[19]); //KD_WWW1

			// Gegenkonto (20) and UidNummer (21).
			Copy.SetRowDataObject(drMap, (int)Columns.KD_KTO_DEBIT, drSC[20]);
			Copy.SetRowDataObject(drMap, (int)Columns.KD_UID, drSC[21]);

			// KD_UST (23) is set only when StatusKennzeichen (22) equals strKzPausch as text; it
			// then takes oUstPausch, or 13 when that is null or DBNull. Any other status,
			// including null, clears it to DBNull. Example: status "P", strKzPausch "P" and
			// oUstPausch DBNull give KD_UST 13.
			if(drSC[22] != null && drSC[22] != DBNull.Value && drSC[22].ToString().Equals(strKzPausch))
			{
				if(oUstPausch != null && oUstPausch != DBNull.Value)
					drMap[23] = oUstPausch;
				else
					drMap[23] = 13;
			}
			else
				drMap[23] = DBNull.Value;
		}

		/// <summary>
		/// Mit den SC Daten abgleichen
		/// </summary>
		/// <param name="dtMap"></param>
		/// <param name="dtSC"></param>
		/// <param name="strKzPausch"></param>
		/// <returns></returns>
		private static System.Data.DataTable MergeWithSCLine9(ref System.Data.DataTable dtMap, ref System.Data.DataTable dtSC, object oUstPausch, string strKzPausch)
		{
			// Clone copies only the schema, so the result starts empty and every row is re-added
			// into it with a chosen row state.
			DataTable table = dtMap.Clone();

			// fill sorted List
			SortedList<string, DataRow> slKUNDE = new SortedList<string, DataRow>();
			// Keys are KD_NR after CutTrailingNull and TrimEnd; SortedList.Add throws
			// ArgumentException if two customer rows share the same trimmed number.
			string strNUMMER; 
			foreach(DataRow drMap in dtMap.Rows)
			{
				strNUMMER = Copy.CutTrailingNull(drMap[(int)Columns.KD_NR].ToString()).TrimEnd();
				slKUNDE.Add(strNUMMER, drMap);
			}

			// Temporary keys for new customers count down -1, -2, … in SC row order.
			int iTempIndex = -1;
			foreach(DataRow rowSC in dtSC.Rows)
			{
				strNUMMER = Copy.CutTrailingNull(rowSC[0].ToString()).TrimEnd();

				// Matching is exact text after trimming, so "0042" and "42" count as different
				// customers here.
				if(slKUNDE.ContainsKey(strNUMMER))
				{
					DataRow rowKUNDE = slKUNDE[strNUMMER];
					// Snapshot of the values taken before CopyRowDataSCLine9 writes into rowKUNDE
					// itself; that write also changes the row inside dtMap, which is why the
					// caller's columns must be writable.
					object[] arRow = (object[])rowKUNDE.ItemArray.Clone();
					CopyRowDataSCLine9(rowKUNDE, rowSC, oUstPausch, strKzPausch);

					// Rows.Add with an item array creates a new row in Added state. AcceptChanges
					// turns it Unchanged, and SetModified marks it only if its values differ from
					// the snapshot. Because KD_DELETED and KD_CREATOR are set before the
					// comparison, a previously deleted or non-SCLINE row also counts as modified.
					DataRow newRow = table.Rows.Add(rowKUNDE.ItemArray);
					Copy.SetRowDataObject(newRow, (int)Columns.KD_DELETED, 0);
					Copy.SetRowDataObject(newRow, (int)Columns.KD_CREATOR, "SCLINE");
					newRow.AcceptChanges();
					if(! (Compare.EqualArrays(newRow.ItemArray, arRow) )) newRow.SetModified();
					// Removing the key leaves only unmatched customer rows for the final loop. A
					// second SC row with the same number then falls to the else branch and is
					// added as a new customer.
					slKUNDE.Remove(strNUMMER);
				}
				else
				{
					// New SC customers stay in Added state. KD_ABR_SPERR is 1 only when column 23
					// is "1", which in the TableFromSCOdbc query is the Lieferant flag of Kreditor
					// rows.
					DataRow newRow = table.NewRow();
					newRow[(int)Columns.KD_ID] = (object)iTempIndex--;
					newRow[(int)Columns.KD_DELETED] = 0;
					newRow[(int)Columns.KD_ABR_SPERR] = rowSC[23] != null && rowSC[23] != DBNull.Value && rowSC[23].ToString().Equals("1") ? 1 : 0;
					newRow[(int)Columns.KD_CREATOR] = "SCLINE";
					CopyRowDataSCLine9(newRow, rowSC, oUstPausch, strKzPausch);

					table.Rows.Add(newRow);
				}
			}

			// SCLINE nur für die nicht aktualisierten Kunden aus MAP indizieren
			foreach(DataRow drMap in slKUNDE.Values)
			{
				// Customer rows without an SC counterpart are kept Unchanged, except rows created
				// by SCLINE and not yet deleted. Setting KD_DELETED to 1 makes those Modified,
				// soft-deleting customers that no longer appear in SC.
				DataRow newRow = table.Rows.Add(drMap.ItemArray);
				newRow.AcceptChanges();
				if( (drMap[(int)Columns.KD_CREATOR].ToString()          == "SCLINE") &&
					(drMap[(int)Columns.KD_DELETED].ToString()          != "1")
					)
				{
					newRow[(int)Columns.KD_DELETED] = 1;
				}
			}

			return table;
		}

		/// <summary>
		/// Walks both tables in parallel and assumes dtMap is ordered by KD_NR and dtSC by Nummer.
		/// Equal numbers are merged as in MergeWithSCLine9, a lower map number is kept or
		/// soft-deleted, and a lower SC number is added as a new row.
		/// </summary>
		[System.Obsolete]
		private static System.Data.DataTable GruppenWechselSCLine9(ref System.Data.DataTable dtMap, ref System.Data.DataTable dtSC, object oUstPausch, string strKzPausch)
		{
			int iIndexMap = 0;
			int iIndexSC  = 0;

			DataTable table = dtMap.Clone();
		
			while(iIndexMap < dtMap.Rows.Count && iIndexSC < dtSC.Rows.Count)
			{
				string strNumberMap = Copy.CutTrailingNull(dtMap.Rows[iIndexMap][1].ToString()).TrimEnd();
				string strNumberSC  = Copy.CutTrailingNull(dtSC.Rows[iIndexSC][0].ToString()).TrimEnd();

				// When the map number holds only digits, the shorter of the two numbers is
				// left-padded with zeros so that text comparison follows numeric order. Example:
				// map "123" and SC "45" become "123" and "045"; the map number compares greater,
				// so the SC row is added first.
				if(Compare.CheckAllowedChars(strNumberMap, "0123456789"))
				{
					if(strNumberSC.Length < strNumberMap.Length)
						strNumberSC  = new String('0', strNumberMap.Length - strNumberSC.Length)  + strNumberSC;
					else if(strNumberSC.Length > strNumberMap.Length)
						strNumberMap = new String('0', strNumberSC.Length  - strNumberMap.Length) + strNumberMap;
				}

				int iCmp = strNumberMap.CompareTo(strNumberSC);
				if(iCmp > 0)
				{
					DataRow newRow = table.NewRow();
					// The temporary key is the negated SC row index.
					newRow[0] = -iIndexSC;
					newRow[(int)Columns.KD_DELETED] = 0;
					newRow[(int)Columns.KD_ABR_SPERR] = dtSC.Rows[iIndexSC][23] != null && dtSC.Rows[iIndexSC][23] != DBNull.Value && dtSC.Rows[iIndexSC][23].ToString().Equals("1") ? 1 : 0;
					newRow[(int)Columns.KD_CREATOR] = "SCLINE";
					CopyRowDataSCLine9(newRow, dtSC.Rows[iIndexSC], oUstPausch, strKzPausch);
					table.Rows.Add(newRow);

					iIndexSC++;
				}
				else if(iCmp == 0)
				{
					object[] arRow = (object[])dtMap.Rows[iIndexMap].ItemArray.Clone();
					CopyRowDataSCLine9(dtMap.Rows[iIndexMap], dtSC.Rows[iIndexSC], oUstPausch, strKzPausch);
					DataRow newRow = table.Rows.Add(dtMap.Rows[iIndexMap].ItemArray);
					newRow[(int)Columns.KD_DELETED] = 0;
					newRow[(int)Columns.KD_CREATOR] = "SCLINE";
					newRow.AcceptChanges();
					if(! (Compare.EqualArrays(newRow.ItemArray, arRow) )) newRow.SetModified();
					iIndexMap++;
					iIndexSC++;
				}
				else
				{
					DataRow newRow = table.Rows.Add(dtMap.Rows[iIndexMap].ItemArray);
					newRow.AcceptChanges();
					if( (dtMap.Rows[iIndexMap][(int)Columns.KD_CREATOR].ToString()          == "SCLINE") &&
						(dtMap.Rows[iIndexMap][(int)Columns.KD_DELETED].ToString()          != "1")
						)
					{
						newRow[(int)Columns.KD_DELETED] = 1;
					}
					iIndexMap++;
				}
			}	
		
			// Once the SC rows run out, leftover map rows get the same keep-or-soft-delete
			// treatment.
			while(iIndexMap < dtMap.Rows.Count)
			{	
				DataRow newRow = table.Rows.Add(dtMap.Rows[iIndexMap].ItemArray);
				newRow.AcceptChanges();
				if( (dtMap.Rows[iIndexMap][(int)Columns.KD_CREATOR].ToString()          == "SCLINE") &&
					(dtMap.Rows[iIndexMap][(int)Columns.KD_DELETED].ToString()          != "1")
					)
				{
					newRow[(int)Columns.KD_DELETED] = 1;
				}

				iIndexMap++;
			}
		  
			// Once the map rows run out, leftover SC rows are added as new customers.
			while(iIndexSC < dtSC.Rows.Count)
			{
				DataRow newRow = table.NewRow();
				newRow[0] = -iIndexSC;
				newRow[(int)Columns.KD_DELETED] = 0;
				newRow[(int)Columns.KD_ABR_SPERR] = dtSC.Rows[iIndexSC][23] != null && dtSC.Rows[iIndexSC][23] != DBNull.Value && dtSC.Rows[iIndexSC][23].ToString().Equals("1") ? 1 : 0;
				newRow[(int)Columns.KD_CREATOR] = "SCLINE";
				CopyRowDataSCLine9(newRow, dtSC.Rows[iIndexSC], oUstPausch, strKzPausch);
				table.Rows.Add(newRow);

				iIndexSC++;
			}


			return table;
		}


		public static System.Data.DataTable TableFromSCOdbc(Instance dbInstance, bool bLieferanten)
		{
			// The SC_MANDANT setting must parse as an int, or int.Parse throws.
			CFG objCFG = new CFG(dbInstance);
			object oMandant       = objCFG.SC_MANDANT;

			SCOdbc objSCOdbc = new SCOdbc( int.Parse(oMandant.ToString() ));
			// When SCOdbc.StaticDataSet is set, its Debitor table is returned as it is and no
			// query runs, whatever bLieferanten says.
			if(SCOdbc.StaticDataSet != null)
				return SCOdbc.StaticDataSet.Tables["Debitor"];
			
			// CopyRowDataSCLine9 and MergeWithSCLine9 read these columns by position, so their
			// order must not change. Every Debitor row gets Lieferant 0.
			string strSCOdbcSelect =		 "SELECT Nummer, Ort2 AS MatchCode,	KontoName,	Anrede,	Name_1,	Name_2,	Name_3,	Name_4,	Strasse,	";
			strSCOdbcSelect = strSCOdbcSelect +		 			   			   "Staat,	Plz,	Ort,	Telefon1,	Telefon2,	Telefax,	Kontakt,	Briefanrede,	";
			strSCOdbcSelect = strSCOdbcSelect +		 			   			   "Titel,	'' AS EMailAdr,	'' AS NetHomePage,	Gegenkonto,	UidNummer,	StatusKennzeichen,	0 AS Lieferant		FROM Debitor ";
			if(bLieferanten)
			{
				// Kreditor rows are appended with Lieferant 1, and the combined result is sorted
				// by its first column, Nummer.
				strSCOdbcSelect = strSCOdbcSelect + "UNION ";
				strSCOdbcSelect = strSCOdbcSelect + "SELECT Nummer,	Ort2 AS MatchCode,	KontoName,	Anrede,	Name_1,	Name_2,	Name_3,	Name_4,	Strasse,	";
                strSCOdbcSelect = strSCOdbcSelect + "Staat,	Plz,	Ort,	Telefon1,	Telefon2,	Telefax,	Kontakt,	Briefanrede,	";
				strSCOdbcSelect = strSCOdbcSelect + "Titel,	'' AS EMailAdr,	'' AS NetHomePage,	Gegenkonto,	UidNummer,	StatusKennzeichen,	1 AS Lieferant		FROM Kreditor ";			
				strSCOdbcSelect = strSCOdbcSelect + "ORDER BY 1";
			}
			else
			{
				strSCOdbcSelect = strSCOdbcSelect + "ORDER BY Nummer";
			}

			DataTable tableSC = objSCOdbc.QueryTable(strSCOdbcSelect);
			return tableSC;
		}


		/// <summary>
		/// Vorhandene Kunden mit den SC Daten abgleichen
		/// </summary>
		/// <returns></returns>
		[System.Obsolete]
		public static System.Data.DataTable SelectSync(Instance dbInstance, bool bLieferanten)
		{
			CFG objCFG = new CFG(dbInstance);
			object oUstPausch     = objCFG.KD_USTPAUSCH;
			string strKzPausch    = objCFG.SC_KZPAUSCH;

			ISQLQuery query = dbInstance.CreateQuery();
			// No WHERE clause, so deleted rows load too. A returning SC customer is then matched
			// and gets KD_DELETED 0 instead of being added a second time.
			string strSelect = SelectStatement;
			strSelect += " ORDER BY KD_NR";
			query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
			query.ExecuteCommand(strSelect, SQLQueryType.SQLSelect, false, true);
			query.WaitCursor = null;
			DataTable table = query.GetTable();

			// On SQL Server CE the columns are made writable here, because CopyRowDataSCLine9
			// writes straight into these rows.
			if (dbInstance.DbType == SQLDatabaseType.SqlServerCe)
			{
				for (int i = 0; i < table.Columns.Count; ++i)
					table.Columns[i].ReadOnly = false;
			}
			
			DataTable temp = null;
			DataTable tableSC = null;
			
			tableSC = TableFromSCOdbc(dbInstance, bLieferanten);

			if(tableSC != null)
			{
				DataView dvSC = tableSC.DefaultView;
				dvSC.Sort = "Nummer";
				dvSC.ToTable();

				DataView dvKUNDE = table.DefaultView;
				dvKUNDE.Sort = "KD_NR";
				dvKUNDE.ToTable();

				// MergeWithSCLine9 matches by key, so it does not depend on either table's row
				// order.
				temp = MergeWithSCLine9(ref table, ref tableSC, oUstPausch, strKzPausch);
			}
			
			// If no SC table was returned, the stored rows come back unmerged.
			if(temp == null)
				temp = table;
			return temp;
		}

		public static System.Data.DataTable SelectRecover(Instance dbInstance)
		{
			ISQLQuery query = dbInstance.CreateQuery();
			string strSelect = SelectStatement;
			// Only soft-deleted rows, for restoring customers.
			strSelect += " WHERE KD_DELETED = 1 ";
			strSelect += " ORDER BY KD_NR";
			query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
			query.ExecuteCommand(strSelect, SQLQueryType.SQLSelect, false, false);
			query.WaitCursor = null;
			DataTable table = query.GetTable();
			table.TableName = "MAP_KUNDE";
			return table;
		}

		public static System.Data.DataTable Select(Instance dbInstance)
		{
			return Select(dbInstance, DBNull.Value);
		}

		public static System.Data.DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery query = dbInstance.CreateQuery();
			string strSelect = SelectStatement;
			// With a key, the one row with that KD_ID is returned even if it is soft-deleted; with
			// null or DBNull, all non-deleted rows are returned.
			if(key != null && key != DBNull.Value)
			{
				query.SetParam("ID", key);
				strSelect += " WHERE KD_ID = :ID ";
			}
			else
			{
				strSelect += " WHERE KD_DELETED = 0 ";
			}
			strSelect += " ORDER BY KD_NR";
			query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
			query.ExecuteCommand(strSelect, SQLQueryType.SQLSelect, false, false);
			query.WaitCursor = null;
			DataTable table = query.GetTable();
			table.TableName = "MAP_KUNDE";
			return table;
		}

		public static DataTable Search(Instance dbInstance, string muster, bool deleted)
		{
			// An empty pattern falls back to Select, which returns only non-deleted rows whatever
			// deleted says.
			if(muster == null || muster == string.Empty)
				return Select(dbInstance);

			ISQLQuery query = dbInstance.CreateQuery();
			string strSelect = SelectStatement;
			strSelect += " WHERE ";
			// With deleted false, the deletion filter is ANDed with the parenthesised OR group;
			// with deleted true, soft-deleted rows match as well.
			if (!deleted)
			{
				strSelect += " KD_DELETED = 0 AND ";
			}
			// The pattern is bound unchanged to every LIKE parameter, so any wildcards must
			// already be in muster; without one, only exact values match.
			query.SetParam("KD_NR",      muster);
			query.SetParam("KD_NAME",   muster);
			query.SetParam("KD_ADR1_PERS",   muster);
			query.SetParam("KD_ADR1_FIRMA",   muster);
			query.SetParam("KD_ADR1_ZIP",   muster);
			query.SetParam("KD_ADR1_ORT",   muster);
			query.SetParam("KD_ADR1_1",   muster);
			query.SetParam("KD_ADR1_2",   muster);
			query.SetParam("KD_LIEFNR",   muster);
			strSelect +=  "  ( KD_NR LIKE :KD_NR OR KD_NAME LIKE :KD_NAME " + 
				" OR KD_ADR1_PERS LIKE :KD_ADR1_PERS " + 
                " OR KD_ADR1_FIRMA LIKE :KD_ADR1_FIRMA " +
                " OR KD_ADR1_ZIP LIKE :KD_ADR1_ZIP " +
                " OR KD_ADR1_ORT LIKE :KD_ADR1_ORT " +
                " OR KD_ADR1_1 LIKE :KD_ADR1_1 " +
                " OR KD_ADR1_2 LIKE :KD_ADR1_2 " +
                " OR KD_LIEFNR LIKE :KD_LIEFNR ) ";
			strSelect += " ORDER BY KD_NR";
			query.WaitCursor = System.Windows.Forms.Cursors.WaitCursor;
			query.ExecuteCommand(strSelect, SQLQueryType.SQLSelect, false, false);
			query.WaitCursor = null;
			DataTable table = query.GetTable();
			table.TableName = "MAP_KUNDE";
			return table;
		}
		
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter writer = new DataWriter
				(
				dbInstance.CreateQuery(), "MAP_KUNDE"
				);
            
			// KD_ID is registered as the generated key; every other Columns entry is a plain value
			// field at the same position the reads use.
			writer.AddField((int)Columns.KD_ID, "KD_ID", DataWriter.FieldType.KeyGen);
			writer.AddField((int)Columns.KD_NR, "KD_NR", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_NAME, "KD_NAME", DataWriter.FieldType.Value);
            
			writer.AddField((int)Columns.KD_ADR1_PERS, "KD_ADR1_PERS", DataWriter.FieldType.Value);
            writer.AddField((int)Columns.KD_ADR1_FIRMA, "KD_ADR1_FIRMA", DataWriter.FieldType.Value);
            writer.AddField((int)Columns.KD_ADR1_LZIP, "KD_ADR1_LZIP", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ADR1_ZIP, "KD_ADR1_ZIP", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ADR1_ORT, "KD_ADR1_ORT", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ADR1_1, "KD_ADR1_1", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ADR1_2, "KD_ADR1_2", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ADR1_LAND, "KD_ADR1_LAND", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_ADR1_PF, "KD_ADR1_PF", DataWriter.FieldType.Value);

			writer.AddField((int)Columns.KD_MAIL1, "KD_MAIL1", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_MAIL2, "KD_MAIL2", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_WWW1, "KD_WWW1", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_WWW2, "KD_WWW2", DataWriter.FieldType.Value);

			writer.AddField((int)Columns.KD_TEL1, "KD_TEL1", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_TEL2, "KD_TEL2", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_MOBIL1, "KD_MOBIL1", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_MOBIL2, "KD_MOBIL2", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_FAX1, "KD_FAX1", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_FAX2, "KD_FAX2", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_LIEFNR, "KD_LIEFNR", DataWriter.FieldType.Value);

			writer.AddField((int)Columns.KD_UST, "KD_UST", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_UID, "KD_UID", DataWriter.FieldType.Value);

			writer.AddField((int)Columns.KD_KTO_DEBIT, "KD_KTO_DEBIT", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_KTO_KREDIT, "KD_KTO_KREDIT", DataWriter.FieldType.Value);
			
			writer.AddField((int)Columns.KD_ABR_SPERR, "KD_ABR_SPERR", DataWriter.FieldType.Value);

			writer.AddField((int)Columns.KD_CREATOR, "KD_CREATOR", DataWriter.FieldType.Value);
			writer.AddField((int)Columns.KD_DELETED, "KD_DELETED", DataWriter.FieldType.Value);

			return writer;
		}

		public static string LookUpStatement(object value)
		{
			string strSelect = "SELECT MAP_KUNDE.KD_ID, " + KundenNameDisplayFormatSelect +
				"FROM MAP_KUNDE WHERE MAP_KUNDE.KD_DELETED = 0 ";
			long lKey;
			// Selects non-deleted customers plus, when value parses as a long, the customer with
			// that id even if deleted, so an existing reference still resolves. Example: value
			// "17" appends " OR KD_ID = 17".
			if (value != null && value !=  System.DBNull.Value && long.TryParse(value.ToString(), out lKey))
			{
				strSelect += " OR KD_ID = " + lKey.ToString();
			}
			strSelect += " ORDER BY KD_NR ";

			return strSelect;
		}

		/// <summary>
		/// Schauen ob es unterschiedliche Länder gibt (z.B. vom Kunden UID ist mit ATU...., dann vom Faktura UID mit DE....)
		/// </summary>
		/// <param name="drKunde"></param>
		/// <param name="FA_USTID"></param>
		/// <returns></returns>
		public static bool HasDifferentCountryUID(DataRow drKunde, object FA_USTID)
		{
			// True only when both ids have at least two characters and their first two letters
			// differ, ignoring case. Example: "atu123" and "DE999" compare "AT" with "DE" and give
			// true; a missing or one-character id gives false.
			return 
				(drKunde[(int)Columns.KD_UID] != System.DBNull.Value && drKunde[(int)Columns.KD_UID].ToString().Length >= 2) &&
				(FA_USTID != null && FA_USTID != System.DBNull.Value && FA_USTID.ToString().Length >= 2) &&
				(drKunde[(int)Columns.KD_UID].ToString().ToUpper().Substring(0,2) != FA_USTID.ToString().ToUpper().Substring(0,2));
		}

		/// <summary>
		/// SQL expression for the lookup text: KD_NR " - " KD_NAME, with " [BNR x] " appended when
		/// KD_LIEFNR is not empty, e.g. "1001 - Hof [BNR 55] ". The field is public and static, so
		/// LookUpStatement picks up any change to it.
		/// </summary>
		public static string KundenNameDisplayFormatSelect = 
			" MAP_KUNDE.KD_NR + ' - ' + " +
			" MAP_KUNDE.KD_NAME " +
			" + CASE WHEN NVL(MAP_KUNDE.KD_LIEFNR, '') = ''  THEN ''  ELSE ' [BNR ' + MAP_KUNDE.KD_LIEFNR + '] ' END ";
		/// <summary>
		/// Column order must match Columns, because rows from these queries are read by ordinal.
		/// </summary>
		private static string SelectStatement = "SELECT KD_ID, KD_NR, KD_NAME, KD_ADR1_PERS, KD_ADR1_FIRMA, KD_ADR1_LZIP, KD_ADR1_ZIP, KD_ADR1_ORT, KD_ADR1_1, KD_ADR1_2, KD_ADR1_LAND, KD_ADR1_PF, KD_MAIL1, KD_MAIL2, KD_WWW1, KD_WWW2, KD_TEL1, KD_TEL2, KD_MOBIL1, KD_MOBIL2, KD_FAX1, KD_FAX2, KD_LIEFNR, KD_UST, KD_UID, KD_KTO_DEBIT, KD_KTO_KREDIT, KD_ABR_SPERR, KD_CREATOR, KD_DELETED "  +
											"FROM MAP_KUNDE ";
	}
}
