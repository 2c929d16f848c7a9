/*
 * Holds the report layout settings: base directory, top and bottom margins, and image paths and
 * heights. It stores them as XML in the user's local application data folder. Clear sets the
 * defaults. Read calls Clear and then applies each element found in the file, and Save writes the
 * values back. BaseDirectory keeps only an override: an empty field means the default Reports path
 * is used.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;

using PELVIVEL.Base;
using PELVIVEL.Tools;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Win32;

namespace PELVIVEL.Base.Reporting
{
	public class Config
	{
		/// <summary>
		/// Empty means no override; the BaseDirectory getter then returns defaultBaseDirectory.
		/// </summary>
		private string	baseDirectory		= string.Empty;
		private string	defaultBaseDirectory	= string.Empty;
		public	int		TopMargin			= 25;
		public	int		BottomMargin		= 25;
		public	string	TopImageUrl			= string.Empty;
		public	int		TopImageHeight;
		public	string	BottomImageUrl		= string.Empty;
		public	int		BottomImageHeight;

		public Config()
		{
			Clear();
		}
		public string DefaultBaseDirectory
		{
			get { return defaultBaseDirectory; }
		}
		public string BaseDirectory
		{
			get { 
				if (baseDirectory == string.Empty)
					return defaultBaseDirectory; 
				else
					return baseDirectory;
			}
			set { 
				// Setting the current default path stores empty, so Save writes no BaseDirectory
				// element and a later read falls back to the default computed then.
				if (value == defaultBaseDirectory)
					baseDirectory = string.Empty;
				else
					baseDirectory = value; 
			}
		}
		public string ConfigFilePath
		{
			get { return Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), "report.config.xml"); }
		}
		public void Clear()
		{
			// The default is computed first because the BaseDirectory setter compares against it.
			defaultBaseDirectory	= AfxFunc.CombineStartupOrDeploymentPath("Reports");
			BaseDirectory			= string.Empty;
			TopMargin				= 25;
			BottomMargin			= 25;
			TopImageUrl				= string.Empty;
			TopImageHeight			= 0;
			BottomImageUrl			= string.Empty;
			BottomImageHeight		= 0;
		}
		public bool Read()
		{
      string fileName = ConfigFilePath;
			// When there is no file, Read returns false without calling Clear, so the current
			// values stay.
			if (!File.Exists(fileName))
				return false;

			try
			{
				// Clears first, so a setting missing from the file takes its default instead of an
				// earlier value.
				Clear();

				XmlDocument doc = new XmlDocument();
				// With no resolver, loading does not fetch external resources such as DTDs.
				doc.XmlResolver = null;
				doc.Load(fileName);

				XmlNode node = null;

				node = doc.SelectSingleNode("/ApplicationSettings/BaseDirectory");
				if (node != null)
				{
					// A non-empty path that does not exist is logged and skipped, which keeps the
					// default; an empty element also clears the override.
					if (!string.IsNullOrEmpty(node.InnerText) && !Directory.Exists(node.InnerText))
						Writer.Write("WRN: Der Reportpfad '" + node.InnerText + "' wurde nicht gefunden. Es wird der Standardwert '" + BaseDirectory + "' verwendet.");
					else
						BaseDirectory = node.InnerText;
				}

				node = doc.SelectSingleNode("/ApplicationSettings/TopMargin");
				if (node != null)
					TopMargin = Convert.ToInt32(node.InnerText);

				node = doc.SelectSingleNode("/ApplicationSettings/BottomMargin");
				if (node != null)
					BottomMargin = Convert.ToInt32(node.InnerText);

				node = doc.SelectSingleNode("/ApplicationSettings/TopImageUrl");
				if (node != null)
					TopImageUrl = node.InnerText;

				node = doc.SelectSingleNode("/ApplicationSettings/TopImageHeight");
				if (node != null)
					TopImageHeight = Convert.ToInt32(node.InnerText);

				node = doc.SelectSingleNode("/ApplicationSettings/BottomImageUrl");
				if (node != null)
					BottomImageUrl = node.InnerText;

				node = doc.SelectSingleNode("/ApplicationSettings/BottomImageHeight");
				if (node != null)
					BottomImageHeight = Convert.ToInt32(node.InnerText);

				return true;
			}
			catch (Exception ex)
			{
				throw(ex);
			}
		}
		public bool Save()
		{
			try
			{
        string fileName = ConfigFilePath;

        // Replaces the whole file; only the root element and its children are written, with no XML
        // declaration.
        XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8);
				writer.Formatting = Formatting.Indented;

				writer.WriteStartElement("ApplicationSettings");
	
				// Writes the field rather than the property, so the default path is never stored.
				if (!string.IsNullOrEmpty(this.baseDirectory))
				  writer.WriteElementString("BaseDirectory",		baseDirectory);
				writer.WriteElementString("TopMargin",				TopMargin.ToString());
				writer.WriteElementString("BottomMargin",			BottomMargin.ToString());
				writer.WriteElementString("TopImageUrl",			TopImageUrl);
				writer.WriteElementString("TopImageHeight",			TopImageHeight.ToString());
				writer.WriteElementString("BottomImageUrl",			BottomImageUrl);
				writer.WriteElementString("BottomImageHeight",		BottomImageHeight.ToString());

				writer.WriteEndElement();
	
				writer.Flush();
				writer.Close();
			}
			catch (UnauthorizedAccessException ex)
			{
				// Denied access only shows a warning, and Save still returns true; other
				// exceptions go to the caller.
				MessageBox.Show("Fehler beim speichern der Konfiguration." + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				throw(ex);
			}
			return true;
		}
	}
}
