/*
 * Loads RTF texts for articles and customers from per-client folders and caches each loaded text
 * by its number for the life of the instance. The folder paths are built from the configuration's
 * SC_PATH and SC_MANDANT. The constructor checks each path once with a two second timeout, and an
 * unreachable folder leaves that path empty, which disables its lookups. The Get methods read the
 * number plus .rtf on the first request. The AsPlainText variants convert the result through a
 * RichTextBox.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables {
	public class RtfTexte {
		private SortedList<string, string> rtfTexteArtikel;

		private SortedList<string, string> rtfTexteKunde;

		private string pathToArtikelTexte;

		private string pathToKundenTexte;

		public RtfTexte(CFG cfg) {
			this.rtfTexteArtikel = new SortedList<string, string>();
			this.rtfTexteKunde = new SortedList<string, string>();
			this.pathToArtikelTexte = string.Empty;
			this.pathToKundenTexte = string.Empty;
			this.pathToArtikelTexte = RtfTexte.GetFullPathToArtikelTexte(cfg);
			// DirectoryTester bounds the wait on slow paths. If the folder is absent or the check
			// times out, the path is cleared so later lookups skip the disk.
			if (!string.IsNullOrEmpty(this.pathToArtikelTexte) && !DirectoryTester.DirectoryExists(this.pathToArtikelTexte, 2000)) {
				this.pathToArtikelTexte = string.Empty;
			}
			this.pathToKundenTexte = RtfTexte.GetFullPathToKundenTexte(cfg);
			if (!string.IsNullOrEmpty(this.pathToKundenTexte) && !DirectoryTester.DirectoryExists(this.pathToKundenTexte, 2000)) {
				this.pathToKundenTexte = string.Empty;
			}
		}

		/// <summary>
		/// A new RichTextBox is created on each call. Assigning Rtf parses the markup, and Text
		/// returns the content without formatting.
		/// </summary>
		public string GetPlainTextFromRtf(string rtf) {
			RichTextBox richTextBox = new RichTextBox();
			richTextBox.Rtf = rtf;
			return richTextBox.Text;
		}

		/// <summary>
		/// Once a number has been read from the folder, its result is cached even when empty, so a
		/// missing file is not retried. When the path is empty or the folder no longer exists,
		/// nothing is cached and an empty string is returned.
		/// </summary>
		public string GetRtfForArtikel(string artnr) {
			string str = string.Empty;
			if (this.rtfTexteArtikel.ContainsKey(artnr)) {
				str = this.rtfTexteArtikel[artnr];
			}
			else if (!string.IsNullOrEmpty(this.pathToArtikelTexte) && Directory.Exists(this.pathToArtikelTexte)) {
				string str1 = Path.Combine(this.pathToArtikelTexte, string.Concat(artnr, ".rtf"));
				str = this.ReadRtfFromFile(str1);
				this.rtfTexteArtikel.Add(artnr, str);
			}
			return str;
		}

		public string GetRtfForArtikelAsPlainText(string artnr) {
			string str = string.Empty;
			string rtfForArtikel = this.GetRtfForArtikel(artnr);
			if (!string.IsNullOrEmpty(rtfForArtikel)) {
				str = this.GetPlainTextFromRtf(rtfForArtikel);
			}
			return str;
		}

		/// <summary>
		/// Same caching rules as GetRtfForArtikel, using the customer folder and cache.
		/// </summary>
		public string GetRtfForKunde(string kdnr) {
			string str = string.Empty;
			if (this.rtfTexteKunde.ContainsKey(kdnr)) {
				str = this.rtfTexteKunde[kdnr];
			}
			else if (!string.IsNullOrEmpty(this.pathToKundenTexte) && Directory.Exists(this.pathToKundenTexte)) {
				string str1 = Path.Combine(this.pathToKundenTexte, string.Concat(kdnr, ".rtf"));
				str = this.ReadRtfFromFile(str1);
				this.rtfTexteKunde.Add(kdnr, str);
			}
			return str;
		}

		public string GetRtfForKundeAsPlainText(string kdnr) {
			string str = string.Empty;
			string rtfForKunde = this.GetRtfForKunde(kdnr);
			if (!string.IsNullOrEmpty(rtfForKunde)) {
				str = this.GetPlainTextFromRtf(rtfForKunde);
			}
			return str;
		}

		public static string GetFullPathToArtikelTexte(CFG cfg) {
			string str = string.Empty;
			object sCPATH = cfg.SC_PATH;
			if (sCPATH != null && sCPATH != DBNull.Value) {
				object sCMANDANT = cfg.SC_MANDANT;
				if (sCMANDANT != null && sCMANDANT != DBNull.Value) {
					// SC_MANDANT must parse as an int, or int.Parse throws. It is padded to four
					// digits: SC_PATH X with client 7 gives X\ARTF0007.
					str = Path.Combine(sCPATH.ToString(), "ARTF" + string.Format("{0:0000}", int.Parse(sCMANDANT.ToString())));
				}
			}
			return str;
		}

		public static string GetFullPathToKundenTexte(CFG cfg) {
			string str = string.Empty;
			object sCPATH = cfg.SC_PATH;
			if (sCPATH != null && sCPATH != DBNull.Value) {
				object sCMANDANT = cfg.SC_MANDANT;
				if (sCMANDANT != null && sCMANDANT != DBNull.Value) {
					// Same rules as the article path but with the prefix Klt, so client 7 gives
					// Klt0007.
					str = Path.Combine(sCPATH.ToString(), "Klt" + string.Format("{0:0000}", int.Parse(sCMANDANT.ToString())));
				}
			}
			return str;
		}

		/// <summary>
		/// A missing file yields an empty string. A read failure is logged and also yields an empty
		/// string, which the callers cache like any other result.
		/// </summary>
		private string ReadRtfFromFile(string filename) {
			string str = string.Empty;
			if (File.Exists(filename)) {
				try {
					str = File.ReadAllText(filename);
				}
				catch (Exception exception) {
					PELVIVEL.Tools.Log.Writer.Write(exception, false);
				}
			}
			return str;
		}
	}
}
