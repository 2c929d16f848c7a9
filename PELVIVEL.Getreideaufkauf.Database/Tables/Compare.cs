/*
 * Static helpers that compare arrays, check a string against a set of characters and recognise a
 * date range in a search pattern.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
	/// <summary>
	/// Vergleichs- und Überprüfungsfunktionen
	/// </summary>
	public static class Compare
	{
		#region array
		public static bool EqualArrays(object[] ar1, object[] ar2)
		{
			if(ar1.Length != ar2.Length)
				return false;

			for(int n=0; n<ar1.Length; n++)
			{
				// Elements are compared with Equals, so a null element in ar1 throws.
				if(ar1.GetValue(n).Equals(ar2.GetValue(n)) == false)
					return false;
			}
			return true;
		}

		public static bool CheckAllowedChars(string s, string allowedChars)
		{
			// Trimming the allowed characters from both ends leaves an empty string only if every
			// character is allowed; e.g. "12-3" with digits allowed leaves "-" and fails. An empty
			// s returns true.
			return string.IsNullOrEmpty(s.Trim(allowedChars.ToCharArray()));
		}
		#endregion

		#region search
		/// <summary>
		/// prüft ein Suchpattern auf ein Datumspattern
		/// z. B. 01.01.2008-31.01.2008 -> 1.1.2008 0:00:00, 31.1.2008 23:59:59
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="dtFrom"></param>
		/// <param name="dtTo"></param>
		/// <returns></returns>
		public static bool SearchPatternIsTimespan(string pattern, out DateTime dtFrom, out DateTime dtTo)
		{
			string search = pattern.Replace("%", "");
			// Exactly one dash is required, so dates written with dashes produce more parts and do
			// not match.
			string[] elem = search.Split(new char[]{'-'});
			if(elem.Length == 2 &&
				DateTime.TryParse(elem[0], CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out dtFrom) &&
				DateTime.TryParse(elem[1], CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out dtTo))
			{
				// Moves the end to the last second of that day.
				dtTo = dtTo.AddDays(1).AddSeconds(-1);
				return true;
			}
			else
			{
				dtFrom = DateTime.MinValue;
				dtTo = DateTime.MaxValue;
				return false;
			}
		}
		#endregion
	}
}
