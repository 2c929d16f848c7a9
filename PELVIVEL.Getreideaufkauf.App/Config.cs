/*
 * Loads and stores the application's settings as static fields, kept in app.config.xml in the
 * user's local application data folder. Read walks the file element by element, fills the static
 * fields and the log Writer settings, and may call Save to rewrite the file. Save writes every
 * field back in the same element layout. The connection string is kept encrypted and
 * BinHex-encoded in the file, so Read and Save must use opposite Crypt directions and the same
 * encoding.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using PELVIVEL.Tools.Win32;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.App
{
	public class Config
	{
		public static string ConfigFileName = "app.config.xml";
		/// <summary>
		/// Defaults to the current calendar year and is replaced when a GJahr element is read.
		/// </summary>
		public static int GJahr = DateTime.Today.Year;
		public static bool AnzeigeNurGJahr = true;
		public static bool AnzeigeAufgaben = true;
		public static string Connection = string.Empty;

		public static bool Read()
		{
			string fileName = Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), "app.config.xml");
			// A missing file is not an error: false is returned with no message and every field
			// keeps its default.
			if(File.Exists(fileName) == false)
				return false;

			try
			{
				// The log defaults are set first so that LogLevel, LogFormat and LogBackupDays
				// elements in the file override them; a file without those elements resets the
				// Writer to these values.
				Writer.Level = LogLevel.DBG;
				Writer.Format = LogFormat.Txt;
				Writer.BackupDays = 90;

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				// The whole file is parsed once as a document, so a malformed file throws here and
				// reaches the catch block before any field is changed.
				doc.Load(fileName);
				
				XmlTextReader reader = new XmlTextReader(fileName);
				reader.XmlResolver = null;
				while(reader.Read())
				{
                   if(reader.NodeType == XmlNodeType.Element)
                   {
						if(reader.Name == "Connection")
						{
                            byte[] buffer = new byte[1000];
                            // At most 1000 decoded bytes are taken from the element in this single
                            // call; they are UTF-8 text that Crypt with false turns back into the
                            // plain connection string, the reverse of Save.
                            int n = reader.ReadBinHex(buffer, 0, buffer.Length);

                            string sDec = System.Text.Encoding.UTF8.GetString(buffer, 0, n);                            
                            Connection = PELVIVEL.Tools.SQL.frmConnectSqlServer.Crypt(sDec, false);
						}
						if(reader.Name == "GJahr")
						{
							// A non-numeric value throws and lands in the catch block, while
							// fields assigned from earlier elements keep their new values.
							Config.GJahr = Convert.ToInt32(reader.ReadString());
						}
						if(reader.Name == "AnzeigeNurGJahr")
						{
							// Any value other than "0" counts as true, including an empty element;
							// Save writes "1" or "0".
							Config.AnzeigeNurGJahr = reader.ReadString().ToLower() != "0";
						}
						if(reader.Name == "AnzeigeAufgaben")
						{
							Config.AnzeigeAufgaben = reader.ReadString().ToLower() != "0";
						}
						
						if(reader.Name == "LogLevel")
						{
							Writer.Level = (LogLevel)Convert.ToInt32(reader.ReadString());
						}
						if(reader.Name == "LogFormat")
						{
							Writer.Format = (LogFormat)Convert.ToInt32(reader.ReadString());
						}
						if(reader.Name == "LogBackupDays")
						{
							Writer.BackupDays = Convert.ToInt32(reader.ReadString());
						}
                   }
				}
				reader.Close();
				// A file that starts with an XML declaration is rewritten by Save, whose writer
				// emits none, so later reads skip this step.
				if(doc.InnerXml.StartsWith("<?"))
					Save();
				return true;
			}
			catch(System.Exception objError)
			{
				// On any failure the error is logged and shown and false is returned; values
				// already read before the failure stay set.
				PELVIVEL.Tools.Log.Writer.Write("ERR: Lesen der Konfiguration app.config.xml");
				PELVIVEL.Tools.Log.Writer.Write(objError,true);
				System.Windows.Forms.MessageBox.Show("Beim lesen der allgemeinen Programmeinstellungen ist ein Fehler aufgetreten. Falls das Problem weiterhin besteht, wenden Sie sich bitte an den Hersteller. Es werden die Standardeinstellungen verwendet." + System.Environment.NewLine + System.Environment.NewLine + "Folgender Fehler trat beim lesen der Datei app.config.xml auf:" + System.Environment.NewLine + objError.Message, "app.config.xml",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
		}

		public static bool Save()
		{
			try
			{
				string fileName = Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), "app.config.xml");
				// The writer creates or overwrites the file; with no WriteStartDocument call the
				// file gets no XML declaration.
				XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			
				writer.Formatting = Formatting.Indented;
				writer.WriteStartElement("ApplicationSettings");
                writer.WriteStartElement("Connection");

                // Encrypt, then UTF-8 bytes, then BinHex: the exact reverse of the decoding steps
                // in Read.
                byte[] enc = System.Text.Encoding.UTF8.GetBytes(PELVIVEL.Tools.SQL.frmConnectSqlServer.Crypt(Connection, true));
                writer.WriteBinHex(enc, 0, enc.Length);
                
                writer.WriteEndElement();
				writer.WriteElementString("GJahr", Config.GJahr.ToString());
				writer.WriteElementString("AnzeigeNurGJahr", Config.AnzeigeNurGJahr ? "1" : "0");
				writer.WriteElementString("AnzeigeAufgaben", Config.AnzeigeAufgaben ? "1" : "0");
				
				writer.WriteElementString("LogLevel", ((int)Writer.Level).ToString());
				writer.WriteElementString("LogFormat", ((int)Writer.Format).ToString());
				writer.WriteElementString("LogBackupDays", Writer.BackupDays.ToString());
				
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
			}
			catch (UnauthorizedAccessException ue)
			{
				// Access-denied errors are shown to the user instead of thrown; any other
				// exception goes on to the caller.
				MessageBox.Show("Fehler beim speichern der Konfiguration." + System.Environment.NewLine + ue.Message,"Fehler",MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch(Exception objError)
			{
				throw objError;
			}
			
			return true;
		}

		/// <summary>
		/// Builds a registry path of the form Software\Company\Product from the entry assembly's
		/// attributes; if either attribute is missing, both parts come from Application.CompanyName
		/// and Application.ProductName instead.
		/// </summary>
		public static string GetDefaultRegistrySubkeyKey()
		{
			System.Reflection.Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
			AssemblyCompanyAttribute compAttr = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(ass,typeof(AssemblyCompanyAttribute));
			AssemblyProductAttribute prodAttr = (AssemblyProductAttribute)Attribute.GetCustomAttribute(ass,typeof(AssemblyProductAttribute));

			if(compAttr != null && prodAttr != null)
				return "Software\\" + compAttr.Company + "\\" + prodAttr.Product;
			else
				return "Software\\" + Application.CompanyName + "\\" + Application.ProductName;		
		}

	}
}
