// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraEditors.Mask
// (input masks of text editors: numeric, date and regular-expression masks).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, Numeric, DateTime, DateTimeAdvancingCaret, RegEx }

	/// <summary>What an editor accepts: Numeric masks take .NET numeric format strings ("n2", "c", "P1", "f0"),
	/// date masks .NET date formats ("d", "g", "dd.MM.yyyy"), RegEx masks a regular expression the whole text must match.
	/// A percent mask ("P1") holds the percentage itself (7 for 7 %), as the program's rate checks (0..100) and tax sums
	/// (100 + rate) read it.</summary>
	public class MaskProperties
	{
		public MaskType MaskType { get; set; }
		public string EditMask { get; set; } = "";
		public bool UseMaskAsDisplayFormat { get; set; }
		public bool ShowPlaceHolders { get; set; } = true;

		internal bool IsNumeric { get { return MaskType == MaskType.Numeric; } }
		internal bool IsDate { get { return MaskType == MaskType.DateTime || MaskType == MaskType.DateTimeAdvancingCaret; } }

		string NumberFormat { get { return string.IsNullOrEmpty(EditMask) ? "g" : EditMask; } }
		bool IsPercent { get { return NumberFormat.StartsWith("p", StringComparison.OrdinalIgnoreCase); } }
		internal bool AllowsDecimals
		{
			get
			{
				string f = NumberFormat;
				if (f.StartsWith("d", StringComparison.OrdinalIgnoreCase)) return false;
				int n;
				if (f.Length > 1 && int.TryParse(f.Substring(1), out n)) return n > 0 || IsPercent;
				return true;
			}
		}

		/// <summary>Text of a value as the mask shows it.</summary>
		internal string Format(object value)
		{
			if (value == null || value == DBNull.Value) return "";
			try
			{
				if (IsNumeric && IsPercent) return Convert.ToDecimal(value).ToString("N" + NumberFormat.Substring(1), CultureInfo.CurrentCulture) + " %";
				if (IsNumeric) return Convert.ToDecimal(value).ToString(NumberFormat, CultureInfo.CurrentCulture);
				if (IsDate) return Convert.ToDateTime(value).ToString(string.IsNullOrEmpty(EditMask) ? "d" : EditMask, CultureInfo.CurrentCulture);
			}
			catch (FormatException) { }
			catch (InvalidCastException) { }
			return Convert.ToString(value);
		}

		/// <summary>Reads a typed text; returns false when the text is not what the mask describes. Empty text gives null.</summary>
		internal bool TryParse(string text, out object value)
		{
			value = null;
			string t = (text ?? "").Trim();
			if (t.Length == 0) return true;
			NumberFormatInfo nf = NumberFormatInfo.CurrentInfo;
			if (IsNumeric)
			{
				string s = t.Replace(nf.CurrencySymbol, "").Replace(nf.PercentSymbol, "").Replace("%", "").Trim();
				decimal d;
				if (!decimal.TryParse(s, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out d)) return false;
				if (NumberFormat.StartsWith("d", StringComparison.OrdinalIgnoreCase) && d != decimal.Truncate(d)) return false;
				value = d;
				return true;
			}
			if (IsDate)
			{
				DateTime dt;
				if (DateTime.TryParseExact(t, string.IsNullOrEmpty(EditMask) ? "d" : EditMask, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)
					|| DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
				{
					value = dt;
					return true;
				}
				return false;
			}
			if (MaskType == MaskType.RegEx)
			{
				if (!Regex.IsMatch(t, "^(?:" + EditMask + ")$")) return false;
			}
			value = text;
			return true;
		}

		/// <summary>Whether a typed character can belong to a value of this mask.</summary>
		internal bool AcceptsChar(char c)
		{
			if (char.IsControl(c)) return true;
			NumberFormatInfo nf = NumberFormatInfo.CurrentInfo;
			if (IsNumeric)
				return char.IsDigit(c) || c == '-' || (AllowsDecimals && (nf.NumberDecimalSeparator.IndexOf(c) >= 0 || c == ',' || c == '.'))
					|| nf.NumberGroupSeparator.IndexOf(c) >= 0 || c == '%' || nf.CurrencySymbol.IndexOf(c) >= 0 || c == ' ';
			if (IsDate)
				return char.IsDigit(c) || c == '.' || c == '/' || c == '-' || c == ':' || c == ' ';
			return true;
		}
	}
}
