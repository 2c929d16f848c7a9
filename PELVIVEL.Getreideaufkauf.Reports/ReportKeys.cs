using System;
using System.Collections.Generic;
using System.Globalization;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Builds a key list for an IN clause from numeric identifiers only.
	/// </summary>
	internal static class ReportKeys
	{
		/// <summary>
		/// Returns an empty string for a null key. Otherwise every comma-separated part of
		/// key.ToString() is tried as a number.
		/// </summary>
		public static string ToNumericKeyList(object key)
		{
			if (key == null) return string.Empty;

			List<string> ids = new List<string>();
			foreach (string part in key.ToString().Split(','))
			{
				decimal value;
				// Parts that do not parse are dropped and the rest are rewritten in invariant
				// form, so " 7, x, 1e2" becomes "7,100".
				if (decimal.TryParse(part.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					ids.Add(value.ToString(CultureInfo.InvariantCulture));
			}
			return string.Join(",", ids.ToArray());
		}
	}
}
