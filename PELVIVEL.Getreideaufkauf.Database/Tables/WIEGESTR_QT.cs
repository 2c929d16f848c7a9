/*
 * Reads and writes the quality values of one delivery in MAP_WIEGESTR_QT. Select adds each value's
 * name and short name from MAP_QT_TAB and returns the columns in the order of the Columns enum.
 */
using System.Windows.Forms;
using System.Data;

using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	public class WIEGESTR_QT
	{
		public enum Columns
		{
			WS_ID,
			QT_ID,
			QT_NAME,
			QT_KURZ,
			QT_WERT,
			QT_AB
		}

		public static DataTable Select(Instance dbInstance, object key)
		{
			ISQLQuery qry = dbInstance.CreateQuery();
			qry.SetParam("ID", key);
			// The LEFT OUTER JOIN keeps values whose quality entry is missing from MAP_QT_TAB, and
			// their name columns are then NULL.
			qry.ExecuteCommand("SELECT WS_ID, WS_QT_ID, MAP_QT_TAB.QT_TAB_NAME, MAP_QT_TAB.QT_TAB_KURZ, WS_QT_WERT, WS_QT_AB FROM MAP_WIEGESTR_QT LEFT OUTER JOIN MAP_QT_TAB ON MAP_WIEGESTR_QT.WS_QT_ID = MAP_QT_TAB.QT_TAB_ID WHERE WS_ID = :ID ORDER BY WS_ID, MAP_QT_TAB.QT_TAB_KURZ, MAP_QT_TAB.QT_TAB_NAME, WS_QT_ID", SQLQueryType.SQLSelect, false, false); 

			DataTable result = qry.GetTable();
			result.TableName = "MAP_WIEGESTR_QT";
			return result;
		}

		/// <summary>
		/// WS_ID and WS_QT_ID together form the key of each row. The name columns come from the
		/// join and are not written.
		/// </summary>
		public static DataWriter CreateWriter(Instance dbInstance)
		{
			DataWriter dw = new DataWriter(dbInstance.CreateQuery(), "MAP_WIEGESTR_QT");
			dw.AddField((int)Columns.WS_ID,		"WS_ID",		DataWriter.FieldType.Key );	
			dw.AddField((int)Columns.QT_ID,		"WS_QT_ID",		DataWriter.FieldType.Key );	
			dw.AddField((int)Columns.QT_WERT,	"WS_QT_WERT",	DataWriter.FieldType.Value );	
			dw.AddField((int)Columns.QT_AB,		"WS_QT_AB",		DataWriter.FieldType.Value );	
			return dw;
		}
	}
}
