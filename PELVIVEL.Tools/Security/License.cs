using System.Collections.Generic;
using System.IO;

namespace PELVIVEL.Tools.Security
{
	/// <summary>
	/// Licence keys of the product, kept one a line in a licence file.
	/// </summary>
	public static class License
	{
		/// <summary>
		/// The keys in the file, one a line; null when there is no file.
		/// </summary>
		public static string[] ReadLicKeysFromFile(string fileName)
		{
			if (!File.Exists(fileName))
				return null;
			List<string> keys = new List<string>();
			foreach (string line in File.ReadAllLines(fileName))
			{
				if (line.Trim().Length > 0)
					keys.Add(line.Trim());
			}
			return keys.ToArray();
		}

		/// <summary>
		/// The product key scheme is not part of these sources, so no key is accepted.
		/// </summary>
		public static bool VerifyProductLicKey(string key)
		{
			return false;
		}
	}
}
