/*
 * Holds the settings for a serial scale connection, three print setups (Wareneingang capture,
 * Wareneingang print, Eingangslogistik capture) and a set of default values, and stores them as
 * one XML file named waage.config.xml. The constructor resets the fields through Clear. Read then
 * fills them from the file, and Save writes them back using the same element names. Read clears
 * the fields before parsing, so any field Clear resets falls back to its default when its element
 * is missing. When the loaded file starts with a processing instruction, Read calls Save to
 * rewrite it. Failures are logged through Writer and shown to the user in a message box.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

using System.Text;
using System.Xml;
using System.IO;

using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Win32;

namespace PELVIVEL.Getreideaufkauf.Waage
{
    /// <summary>
    /// All settings are public fields that callers read and assign directly. No member checks their
    /// ranges, so Save writes each value exactly as it was set.
    /// </summary>
    public class Config
    {

        /// <summary>
        /// Stored under the element name "Vendor", not under the field name.
        /// </summary>
        public string WaageName = string.Empty;
        public string WaagePort = string.Empty;
        /// <summary>
        /// The serial defaults are 9600 baud, 8 data bits, one stop bit, no parity and no
        /// handshake. Clear assigns the same values again.
        /// </summary>
        public int WaageBaud = 9600;
        public int WaageDataBits = 8;
        /// <summary>
        /// Saved as the enum's integer value, for example StopBits.One as "1", and cast back from
        /// that integer on Read.
        /// </summary>
        public StopBits WaageStopBits = StopBits.One;
        public Parity WaageParity = Parity.None;
        public Handshake WaageHandshake = Handshake.None;
        /// <summary>
        /// Saved as "Timeout". The unit is not fixed anywhere in this class.
        /// </summary>
        public int WaageTimeout = 1000;
        ///Erfassung Wareneingang
        public int ErfassungWS = 1;
        /// <summary>
        /// This group maps to Report, Printer, PrintCopies and PaperSource. The groups suffixed 1
        /// and E use the same element names with that suffix added.
        /// </summary>
        public string Report = string.Empty;
        public string Printer = string.Empty;
        /// <summary>
        /// Int16, so Read fails if the file holds a copy count outside -32768..32767.
        /// </summary>
        public Int16 DruckAnzahl = 1;
        /// <summary>
        /// Defaults to -1 here and in Clear.
        /// </summary>
        public int DruckSchacht = -1;
        ///Druck Wareneingang
        public string Report1 = string.Empty;
        public string Printer1 = string.Empty;
        public Int16 DruckAnzahl1 = 1;
        public int DruckSchacht1 = -1;
        ///Erfassung Eingangslogistik
        public string ReportE = string.Empty;
        public string PrinterE = string.Empty;
        public Int16 DruckAnzahlE = 1;
        public int DruckSchachtE = -1;
        /// <summary>
        /// Stored and read back as one plain string. This class never splits it into its
        /// comma-separated parts.
        /// </summary>
        public string DruckFallE = "1,2,3,4,5,6";
        /// <summary>
        /// Written as "1" or "0". On Read, only the exact text "1" gives true, so "true" or " 1"
        /// read as false.
        /// </summary>
        public bool DruckFrageE = false;
        /// <summary>
        /// Each default text value is written as a CDATA section inside DefaultValues and is left
        /// out of the file when it is empty.
        /// </summary>
        public string default_WG_ACKERSCHLAG = string.Empty;
        public string default_WG_MUSTER = string.Empty;
        public string default_WG_REIN_MDR = string.Empty;
        public string default_WG_SENSO = string.Empty;
        public string default_WG_VORFRACHT = string.Empty;
        public string default_WG_VORFRACHT2 = string.Empty;
        public string default_WG_VORFRACHT3 = string.Empty;
        public string default_WG_HKFT = string.Empty;
        public string default_WG_REIN_KFZ1 = string.Empty;
        /// <summary>
        /// Written only when it differs from 1. A missing element therefore reads back as 1, the
        /// same value Clear sets.
        /// </summary>
        public Int16 default_WG_LAGER = 1;
        public string default_WG_ANM = string.Empty;
        public Int16 default_WG_NR = 1;

        /// <summary>
        /// Calls Clear so that the constructor and Read start from the same defaults.
        /// </summary>
        public Config() 
        {
            Clear();
        }

        /// <summary>
        /// Recomputed on each access by combining the path returned from
        /// AfxFunc.GetLocalUserAppDataPath(false) with the file name.
        /// </summary>
        public string ConfigFilePath
        {
            get
            {
                return System.IO.Path.Combine(Tools.Win32.AfxFunc.GetLocalUserAppDataPath(false), "waage.config.xml");
            }
        }

        /// <summary>
        /// Combines "Waagen" with the path that AfxFunc.CombineStartupOrDeploymentPath resolves.
        /// </summary>
        public string BaseDirectory
        {
            get 
            { 
                return AfxFunc.CombineStartupOrDeploymentPath("Waagen");
            }
        }

        /// <summary>
        /// Must stay in step with the field initializers, because Read relies on it to supply the
        /// default for every element the file lacks.
        /// </summary>
        public void Clear()
        {
            WaageName = string.Empty;
            WaagePort = string.Empty;
            WaageBaud = 9600;
            WaageDataBits = 8;
            WaageStopBits = StopBits.One;
            WaageParity = Parity.None;
            WaageHandshake = Handshake.None;
            WaageTimeout = 1000;
            //Erfassung Wareneingang
            ErfassungWS = 1;
            Report = string.Empty;
            Printer = string.Empty;
            DruckAnzahl = 1;
            DruckSchacht = -1;
            //Druck Wareneingang
            Report1 = string.Empty;
            Printer1 = string.Empty;
            DruckAnzahl1 = 1;
            DruckSchacht1 = -1;
            //Erfassung Eingangslogistik
            ReportE = string.Empty;
            PrinterE = string.Empty;
            DruckAnzahlE = 1;
            DruckSchachtE = -1;
            DruckFrageE = false;
            default_WG_ACKERSCHLAG = string.Empty;
            default_WG_MUSTER = string.Empty;
            default_WG_REIN_MDR = string.Empty;
            default_WG_SENSO = string.Empty;
            default_WG_VORFRACHT = string.Empty;
            default_WG_VORFRACHT2 = string.Empty;
            default_WG_VORFRACHT3 = string.Empty;
            default_WG_HKFT = string.Empty;
            default_WG_REIN_KFZ1 = string.Empty;
            default_WG_LAGER = 1;
            default_WG_ANM = string.Empty;
            default_WG_NR = 1;
        }
        
        /// <summary>
        /// Returns false when the file does not exist or when loading or parsing throws. Returns
        /// true once every element has been applied.
        /// </summary>
        public bool Read()
        {
            string tmpFile = ConfigFilePath;
            // On this early return, Clear has not run, so the fields keep whatever values they
            // held before the call.
            if (!(System.IO.File.Exists(tmpFile)))
            {
                return false;
            }

            try
            {
                // Clearing happens inside the try. A file that fails halfway leaves the earlier
                // fields loaded from the file and the rest at their defaults.
                Clear();

                XmlDocument doc = new XmlDocument();
                // With no resolver, the document does not fetch external DTDs or entities while it
                // loads.
                doc.XmlResolver = null;
                doc.Load(tmpFile);
                XmlNode node = null;
                XmlCDataSection cdata = null;

                // Each lookup uses an absolute XPath under the root ApplicationSettings. A missing
                // element returns null and leaves the default in place.
                node = doc.SelectSingleNode("/ApplicationSettings/Vendor"); 
                if (node != null)
                    WaageName = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/Port"); 
                if (node != null)
                    WaagePort = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/Baud"); 
                if (node != null)
                    WaageBaud = Convert.ToInt32(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/Databits"); 
                if (node != null)
                    WaageDataBits = Convert.ToInt32(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/Stopbits"); 
                if (node != null)
                    WaageStopBits = (StopBits)(Convert.ToInt32(node.InnerText));

                node = doc.SelectSingleNode("/ApplicationSettings/Parity"); 
                // Parity round-trips by number, for example Parity.Even is stored as "2".
                if (node != null)
                    WaageParity = (Parity) Convert.ToInt32(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/Handshake"); 
                if (node != null)
                    WaageHandshake = (Handshake) Convert.ToInt32(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/Timeout"); 
                if (node != null)
                    WaageTimeout = Convert.ToInt32(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/WS"); 
                if (node != null)
                    ErfassungWS = Convert.ToInt32(node.InnerText);
                
                //Erfassung Wareneingang
                node = doc.SelectSingleNode("/ApplicationSettings/Report");
                if (node != null)
                    Report = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/Printer");
                if (node != null)
                    Printer = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/PrintCopies");
                // Convert.ToInt16 throws OverflowException for text such as "40000", which the
                // catch below reports like any other error.
                if (node != null)
                    DruckAnzahl = Convert.ToInt16(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/PaperSource");
                if (node != null)
                    DruckSchacht = Convert.ToInt32(node.InnerText);

                //Druck Wareneingang
                node = doc.SelectSingleNode("/ApplicationSettings/Report1");
                if (node != null)
                    Report1 = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/Printer1");
                if (node != null)
                    Printer1 = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/PrintCopies1");
                if (node != null)
                    DruckAnzahl1 = Convert.ToInt16(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/PaperSource1");
                if (node != null)
                    DruckSchacht1 = Convert.ToInt32(node.InnerText);

                //Erfassung Eingangslogistik
                node = doc.SelectSingleNode("/ApplicationSettings/ReportE");
                if (node != null)
                    ReportE = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/PrinterE");
                if (node != null)
                    PrinterE = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/PrintCopiesE");
                if (node != null)
                    DruckAnzahlE = Convert.ToInt16(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/PaperSourceE");
                if (node != null)
                    DruckSchachtE = Convert.ToInt32(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/PrintCaseE");
                if (node != null)
                    DruckFallE = node.InnerText;

                node = doc.SelectSingleNode("/ApplicationSettings/PrintAskE");
                if (node != null)
                    DruckFrageE = ( node.InnerText == "1");
                
                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_ACKERSCHLAG");
                // Only a first child that is a CDATA section is used. Plain text or a comment in
                // that position leaves the default empty string in place.
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_ACKERSCHLAG = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_MUSTER");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_MUSTER = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_REIN_MDR");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_REIN_MDR = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_SENSO");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_SENSO = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_VORFRACHT");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_VORFRACHT = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_VORFRACHT2");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_VORFRACHT2 = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_VORFRACHT3");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_VORFRACHT3 = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_HKFT");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_HKFT = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_REIN_KFZ1");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_REIN_KFZ1 = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_LAGER");
                // Read as plain text, not CDATA, because Save writes this number with
                // WriteElementString.
                if (node != null)
                    default_WG_LAGER = Convert.ToInt16(node.InnerText);

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_ANM");
                if (node != null && node.ChildNodes.Count > 0)
                {
                    cdata = node.ChildNodes[0] as XmlCDataSection;
                    if (cdata != null)
                        default_WG_ANM = cdata.Value;
                }

                node = doc.SelectSingleNode("/ApplicationSettings/DefaultValues/WG_NR");
                if (node != null)
                    default_WG_NR = Convert.ToInt16(node.InnerText);
                
                //write file to remove xml version header
                if (doc.InnerXml.StartsWith("<?"))
                {
                    // Save writes no XML declaration, so after this rewrite the next Read finds no
                    // leading "<?" and does not save again. If Save throws here, the catch reports
                    // a read error and Read returns false, even though all fields are already
                    // loaded.
                    Save();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Logs a fixed message first and then the exception itself, before the modal
                // dialog blocks the caller.
                Writer.Write("ERR: Lesen der Konfiguration waage.config.xml");
                Writer.Write(ex, true);

                MessageBox.Show("Beim lesen der Einstellungen zu Verwiegung und Waagzetteldruck ein Fehler aufgetreten. Bitte überprüfen Sie die Konfiguration im Programmpunkt 'Administration' >> 'Einstellungen'. Falls das Problem weiterhin besteht, wenden Sie sich bitte an den Hersteller. " 
                    + Environment.NewLine + Environment.NewLine + "Folgender Fehler trat beim lesen der Datei waage.config.xml auf:" + Environment.NewLine + ex.Message
                    , "waage.config.xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The caller gets only false. The fields keep whatever Clear and the partial parse
                // left in them.
                return false;
            }
        }

        /// <summary>
        /// Overwrites the file at ConfigFilePath with the current field values and returns true,
        /// also when the UnauthorizedAccessException branch has run.
        /// </summary>
        public bool Save()
        {
            try
            {
                string tmpFile = ConfigFilePath;
               
                Writer.Write("INF: Schreiben von waage.config.xml");

                // Creating the writer opens and truncates the target file. Because
                // WriteStartDocument is never called, no XML declaration is written.
                XmlTextWriter writer = new XmlTextWriter(tmpFile, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                // The element names written here must match the XPaths in Read. Renaming one on
                // one side only makes the value silently revert to its default on the next Read.
                writer.WriteStartElement("ApplicationSettings");
                writer.WriteElementString("Vendor", WaageName);
                writer.WriteElementString("Port", WaagePort);
                writer.WriteElementString("Baud", WaageBaud.ToString());
                writer.WriteElementString("Databits", WaageDataBits.ToString());
                // Enums are converted to their integer values so that Read can cast them back.
                writer.WriteElementString("Stopbits", Convert.ToInt32(WaageStopBits).ToString());
                writer.WriteElementString("Parity", Convert.ToInt32(WaageParity).ToString());
                writer.WriteElementString("Handshake", Convert.ToInt32(WaageHandshake).ToString());
                writer.WriteElementString("Timeout", WaageTimeout.ToString());
                //Erfassung Wareneingang
                writer.WriteElementString("WS", ErfassungWS.ToString());
                writer.WriteElementString("Report", Report);
                writer.WriteElementString("Printer", Printer);
                writer.WriteElementString("PrintCopies", DruckAnzahl.ToString());
                writer.WriteElementString("PaperSource", DruckSchacht.ToString());
                //Druck Wareneingang
                writer.WriteElementString("Report1", Report1);
                writer.WriteElementString("Printer1", Printer1);
                writer.WriteElementString("PrintCopies1", DruckAnzahl1.ToString());
                writer.WriteElementString("PaperSource1", DruckSchacht1.ToString());
                //Erfassung Eingangslogistik
                writer.WriteElementString("ReportE", ReportE);
                writer.WriteElementString("PrinterE", PrinterE);
                writer.WriteElementString("PrintCopiesE", DruckAnzahlE.ToString());
                writer.WriteElementString("PaperSourceE", DruckSchachtE.ToString());
                writer.WriteElementString("PrintCaseE", DruckFallE);
                // Writes the boolean as "1" or "0" to match the comparison in Read.
                writer.WriteElementString("PrintAskE", DruckFrageE ? "1" : "0");
                // Stays open until the first of the two closing calls at the end, so every default
                // value becomes a child of DefaultValues.
                writer.WriteStartElement("DefaultValues");

                // Empty or null strings are skipped, and Read then leaves the field at
                // string.Empty. The round trip gives the same result without an empty element in
                // the file.
                if (string.IsNullOrEmpty(default_WG_ACKERSCHLAG) == false)
                {
                    writer.WriteStartElement("WG_ACKERSCHLAG");
                    // CDATA keeps characters such as < and & in the value without escaping them.
                    writer.WriteCData(default_WG_ACKERSCHLAG);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_MUSTER) == false)
                {
                    writer.WriteStartElement("WG_MUSTER");
                    writer.WriteCData(default_WG_MUSTER);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_REIN_MDR) == false)
                {
                    writer.WriteStartElement("WG_REIN_MDR");
                    writer.WriteCData(default_WG_REIN_MDR);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_SENSO) == false)
                {
                    writer.WriteStartElement("WG_SENSO");
                    writer.WriteCData(default_WG_SENSO);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_VORFRACHT) == false)
                {
                    writer.WriteStartElement("WG_VORFRACHT");
                    writer.WriteCData(default_WG_VORFRACHT);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_VORFRACHT2) == false)
                {
                    writer.WriteStartElement("WG_VORFRACHT2");
                    writer.WriteCData(default_WG_VORFRACHT2);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_VORFRACHT3) == false)
                {
                    writer.WriteStartElement("WG_VORFRACHT3");
                    writer.WriteCData(default_WG_VORFRACHT3);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_HKFT) == false)
                {
                    writer.WriteStartElement("WG_HKFT");
                    writer.WriteCData(default_WG_HKFT);
                    writer.WriteEndElement();
                }

                if (string.IsNullOrEmpty(default_WG_REIN_KFZ1) == false)
                {
                    writer.WriteStartElement("WG_REIN_KFZ1");
                    writer.WriteCData(default_WG_REIN_KFZ1);
                    writer.WriteEndElement();
                }

                // Only values other than 1 are written, for example 3 is saved as "3" and 1 is
                // left out.
                if (default_WG_LAGER != 1)
                {
                    writer.WriteElementString("WG_LAGER", default_WG_LAGER.ToString());
                }

                if (string.IsNullOrEmpty(default_WG_ANM) == false)
                {
                    writer.WriteStartElement("WG_ANM");
                    writer.WriteCData(default_WG_ANM);
                    writer.WriteEndElement();
                }

                if (default_WG_NR != 1)
                {
                    writer.WriteElementString("WG_NR", default_WG_NR.ToString());
                }

                // The first call closes DefaultValues and the second closes ApplicationSettings.
                // Reversing or dropping one leaves the document malformed.
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Flush pushes any buffered output to the file before Close releases it.
                writer.Flush();
                writer.Close();
            }
            catch (UnauthorizedAccessException ex)
            {
                // This case is logged and shown as a warning but not rethrown, so the method
                // continues to return true.
                Writer.Write("ERR: UnauthorizedAccessException beim Speichern von waage.config.xml. " + ex.Message);
                MessageBox.Show("Fehler beim Speichern der Konfiguration." + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Every other exception goes back to the caller. When Save runs from Read, Read's
                // own catch handles it.
                throw ex;
            }

            return true;
        }

    }
}
