/*
 * Looks up strings in one resource set embedded in the executing assembly, opened once by the
 * static constructor and shared by all static members. GetString throws MissingResourceException
 * for an absent key, while FindString returns an empty string instead. The DefaultDataRangeErr
 * helpers build validation messages from fixed resource keys and a label's text.
 */
namespace PELVIVEL.Getreideaufkauf.Forms
{
	using System;
	using System.Resources;
	using System.Windows.Forms;
	using System.Reflection;

	public class ResMgr
	{
		static ResourceManager	sStringRes;
 
		/// <summary>
		/// Runs once before the first use of any member, so every lookup depends on this base name
		/// matching the embedded resource set.
		/// </summary>
		static ResMgr()
		{
			string name	= "MAP.Getreideaufkauf.Forms";
			string resNm = name + ".strings";
            Assembly assy = Assembly.GetExecutingAssembly();
			sStringRes	= new System.Resources.ResourceManager(resNm, assy);
		}

		public static string DefaultDataRangeErrNumber(Label lbl, decimal min, decimal max)
		{
            // All colons in the label text are removed, not only a trailing one: "Menge:" is
            // passed as "Menge", followed by min and max as further format arguments.
            return (string.Format(ResMgr.GetString("DATARANGE_NUMBER_DEFAULT"), lbl.Text.Replace(":", ""),min, max));
		}

		public static string DefaultDataRangeErrText(Label lbl, int max)
		{
			return String.Format(GetString("DATARANGE_TEXT_DEFAULT"), lbl.Text.Replace(":", ""), max);
		}

		public static string DefaultDataRangeErrCombo(Label lbl)
		{
			return String.Format(GetString("DATARANGE_CB_DEFAULT"), lbl.Text.Replace(":", ""));
		}


		public static string GetString(string name)
		{
			String s = sStringRes.GetString(name);
			CheckResource(name, s);
			return s;
		}

		/// <summary>
		/// The null check runs before formatting, so a missing key raises MissingResourceException
		/// naming the key instead of a String.Format error.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			String s = sStringRes.GetString(name);
			CheckResource(name,s);
			return String.Format(s, args);
		}

		/// <summary>
		/// Use for optional keys: a missing key yields String.Empty instead of an exception.
		/// </summary>
		public static string FindString(String name)
		{
			String s = sStringRes.GetString(name);
			if (s == null) 
				s = string.Empty;
 
			return s;
		}

		private static void CheckResource(String name, Object val) 
		{
			if (val == null)
				throw new MissingResourceException(String.Format("Did not find the resource \"{0}\"",
					name));
		}
	};
}
