/*
 * Helpers that copy values into DataRow columns, cutting strings at a NUL character and at the
 * column's length limit.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	/// <summary>
	/// Copy Funktionen
	/// </summary>
	public static class Copy
	{
		#region strings
		/// <summary>
		/// schneidet ggf. Parameter Ende Zeichen von einem String ab
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string CutTrailingNull(string s)
		{
			// Everything from the first NUL on is dropped; a string without a NUL is returned as
			// it is.
			int nul = s.IndexOf('\0');
			if(nul == 0)
				return string.Empty;
			else if(nul > 0)
				return s.Substring(0, nul);
			else
				return s;
		}
		#endregion

		#region Daten eintragen
		public static void SetRowDataObject(DataRow drTarget, int col, object o)
		{
			// Both null and DBNull become DBNull.
			if(o == null || o == DBNull.Value)
			{
				drTarget[col] = DBNull.Value;
				return;
			}

			if(o is System.String)
			{
				string s = CutTrailingNull(o as string); // abgeschnitten

				// MaxLength -1 means no limit; otherwise the string is cut to the limit and
				// trailing whitespace is removed, e.g. limit 5 turns "ab   cd" into "ab".
				if(drTarget.Table.Columns[col].MaxLength >= 0 && s.Length > drTarget.Table.Columns[col].MaxLength)
					drTarget[col] = s.Substring(0, drTarget.Table.Columns[col].MaxLength).TrimEnd(new char[]{});
				else
					drTarget[col] = s.TrimEnd(new char[]{});
			}
			else
				drTarget[col] = o;
		}        
		#endregion
	}
}
