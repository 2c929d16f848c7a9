/*
 * Reads and writes the surcharge and deduction entries of one delivery in MAP_WIEGESTR_ZAP. Select
 * adds each entry's name, short name and flat-rate flag from MAP_ZAP and returns the columns in
 * the order of the Columns enum.
 */
using System.Windows.Forms;
using System.Data;

using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class WIEGESTR_ZAP
	{
		public enum Columns
		{
			WS_ID,
			ZAP_ID,
			ZAP_JA,
			ZAP_NAME,
			ZAP_KURZ,
			ZAP_AB,
			ZAP_PAUSCH
		}

		public static DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery qry = dbInstance.CreateQuery();
			qry.SetParam("ID", key);
			// The LEFT OUTER JOIN keeps entries whose ZAP_ID is missing from MAP_ZAP, and their
			// name and flat-rate columns are then NULL.
			qry.ExecuteCommand("SELECT WS_ID, WS_ZAP_ID, WS_ZAP_JA, MAP_ZAP.ZAP_NAME, MAP_ZAP.ZAP_KURZ, WS_ZAP_AB, MAP_ZAP.ZAP_PAUSCH FROM MAP_WIEGESTR_ZAP LEFT OUTER JOIN MAP_ZAP ON MAP_WIEGESTR_ZAP.WS_ZAP_ID = MAP_ZAP.ZAP_ID WHERE WS_ID = :ID ORDER BY WS_ID, MAP_ZAP.ZAP_KURZ, WS_ZAP_ID", SQLQueryType.SQLSelect, false, false); 

			DataTable result = qry.GetTable();
			result.TableName = "MAP_WIEGESTR_ZAP";
			return result;
		}

		/// <summary>
		/// WS_ID and WS_ZAP_ID together form the key. Only the amount and the WS_ZAP_JA flag are
		/// written, while the name, short name and flat-rate columns stay read-only.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dw = new DataWriter(dbInstance.CreateQuery(), "MAP_WIEGESTR_ZAP");
			dw.AddField((int)Columns.WS_ID,		"WS_ID",		DataWriter.FieldType.Key );	
			dw.AddField((int)Columns.ZAP_ID,		"WS_ZAP_ID",	DataWriter.FieldType.Key );	
			dw.AddField((int)Columns.ZAP_AB,		"WS_ZAP_AB",	DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.ZAP_JA,		"WS_ZAP_JA",	DataWriter.FieldType.Value );	
			return dw;
		}
	}
}
