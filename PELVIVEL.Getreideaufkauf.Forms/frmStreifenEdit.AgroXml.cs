/*
 * Links an agroXML file to the strip being edited and copies quality measurements from it into the
 * form's editors and quality grid. A device-change message for a newly connected volume opens a
 * file dialog at that drive's root, but only while no file is assigned; the button opens the same
 * dialog with no start folder. UseAgroXml checks the root namespace and element, stores the
 * document and its file name, loads referenced previous documentation into agroXmlIncludes, and
 * then writes the parsed values into the fields and grid rows, calling the matching Update
 * methods. The state shared across these methods is agroXmlFilename, agroXmlDocument,
 * agroXmlIncludes, Modified and agroXmlModified.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmStreifenEdit : frmBase
    {
        #region override frmBase

        /// <summary>
        /// Focus the first unset edit field on form load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Focus handling is skipped in the designer, where the editors hold no data.
            if (!DesignMode)
            {
                // An empty, enabled customer lookup ends the search without moving focus, so none
                // of the later fields can take focus before a customer is chosen.
                if (lookUpKunde.EditValue == DBNull.Value && lookUpKunde.Enabled)
                {
                    return;
                }
                else if (lookUpArtikel.EditValue == DBNull.Value && lookUpArtikel.Enabled)
                {
                    // An empty article is filled through the search editor, so that editor gets
                    // focus rather than the lookup itself.
                    edtSearchArtikel.Focus();
                    return;
                }
                else if (edtWSNr.EditValue == DBNull.Value && edtWSNr.Enabled && !edtWSNr.Properties.ReadOnly)
                {
                    edtWSNr.Focus();
                    return;
                }
                else if (edtWaage.EditValue == DBNull.Value && edtWaage.Enabled && !edtWaage.Properties.ReadOnly && dr[1] == DBNull.Value)
                {
                    edtWaage.Focus();
                    return;
                }
                else if (edtFTWert.EditValue == DBNull.Value && edtFTWert.Enabled && !edtFTWert.Properties.ReadOnly)
                {
                    edtFTWert.Focus();
                    return;
                }
                else if (edtASWert.EditValue == DBNull.Value && edtASWert.Enabled && !edtASWert.Properties.ReadOnly)
                {
                    edtASWert.Focus();
                    return;
                }
                else if (edtHLWert.EditValue == DBNull.Value && edtHLWert.Enabled && !edtHLWert.Properties.ReadOnly)
                {
                    edtHLWert.Focus();
                    return;
                }
            }
        }

        #endregion

        #region implement new forms

        /// <summary>
        /// Get the drive letter from the unit mask of a DBT_DEVICEARRIVAL volume message. 
        /// </summary>
        static public char FirstDriveFromMask(int unitmask)
        {
            int T;

            // Bits are tested from the lowest upward, and the index of the first set bit is the
            // drive number, where 0 is A. For example, mask 0x0C shifts once past bit 0 and once
            // past bit 1, stops at T = 2 and yields 'C'.
            for (T = 0; T < 26; T++)
            {
                if ((unitmask & 0x0001) == 0x0001)
                {
                    break;
                }
                unitmask = unitmask >> 1;
            }

            // 65 is the code of 'A'. A mask with none of its low 26 bits set leaves T at 26 and
            // gives the character after 'Z'.
            return (char)(Convert.ToChar(T) + 65);
        }

        /// <summary>
        /// Message Handler for new Devices. 
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            // The base handler runs first, so normal message processing is unaffected by the
            // agroXML logic below.
            base.WndProc(ref msg);

            if (msg.Msg == WM_DEVICECHANGE)
            {
                // The header is read first to learn the device type, and only then is the larger
                // volume structure read from the same pointer.
                if (msg.WParam.ToInt32() == DBT_DEVICEARRIVAL)
                {
                    // new drive connected
                    DEV_BROADCAST_HEADER hdr = (DEV_BROADCAST_HEADER)msg.GetLParam(typeof(DEV_BROADCAST_HEADER));
                    // Device type 2 is the volume type, so the unit mask exists only in this case.
                    if (hdr.dbcd_devicetype == 2)
                    {
                        DEV_BROADCAST_VOLUME vol = (DEV_BROADCAST_VOLUME)msg.GetLParam(typeof(DEV_BROADCAST_VOLUME));

                        // An existing assignment suppresses the dialog, so plugging in a drive
                        // never asks to replace the current file.
                        if(string.IsNullOrEmpty(agroXmlFilename))
                        {

                            ShowAgroXmlFileDialog(FirstDriveFromMask(vol.dbcv_unitmask) + @":\");
                        }
                    }
                }
            }
        }

        private void ShowAgroXmlFileDialog(string initialDirectory)
        {
            // With a file already assigned, the user must confirm removing it first. No is the
            // default button, and answering No aborts without opening the dialog.
            if (!string.IsNullOrEmpty(agroXmlFilename))
            {
                if (MessageBox.Show(this, @"Wollen Sie die existierende Zuordnung zur agroXML-Datei '" + agroXmlFilename + "' entfernen?", "agroXML-Daten zuordnen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The assignment is cleared before the dialog opens, so cancelling the dialog
                    // afterwards leaves the record with no agroXML file.
                    agroXmlFilename = string.Empty;
                    agroXmlDocument = null;
                    agroXmlIncludes.Clear();

                    Modified = true;
                    agroXmlModified = true;
                }
                else
                {
                    return;
                }
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.RestoreDirectory = false;
            dlg.Filter = "XML-Dateien (*.xml)|*.xml|Alle Dateien (*.*)|*.*";

            if (!string.IsNullOrEmpty(initialDirectory))
            {
                dlg.InitialDirectory = initialDirectory;
            }

            if(dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                UseAgroXml(dlg.FileName);
            }
        }

        private void btnAgroXml_Click(object sender, EventArgs e)
        {
            ShowAgroXmlFileDialog(string.Empty);
        }

        /// <summary>
        /// Load all documents referenced by xinclude elements of the previous documentation (recursive).
        /// </summary>
        private void UseAgroXmlIncludes(string path)
        {
            // A path that does not exist ends the recursion silently.
            if (!File.Exists(path))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched. XmlDocument also does
            // not expand xinclude elements, so they are loaded by hand below.
            doc.XmlResolver = null;
            doc.Load(path);
            XmlElement root = doc.DocumentElement;

            XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace("agro", "http://www.agroxml.de/schema/devel");
            nsManager.AddNamespace("xinclude", "http://www.w3.org/2001/XInclude");

            XmlNodeList includes = null;
            // Name includes any prefix, so these checks match only a root element written without
            // a namespace prefix.
            if (root.Name.Equals("BasicDocumentation"))
            {
                includes = root.SelectNodes("/agro:BasicDocumentation/agro:PreviousDocumentation/xinclude:include", nsManager);
            }
            if (root.Name.Equals("AgroxmlDoc"))
            {
                includes = root.SelectNodes("/agro:AgroxmlDoc/agro:PreviousDocumentation/xinclude:include", nsManager);
            }

            if (includes != null)
            {
                foreach (XmlNode include in includes)
                {
                    // An include element without an href attribute makes this line throw.
                    string href = include.Attributes["href"].Value;
                    // Documents are keyed by the href text, so the same href is loaded once even
                    // when several files reference it, which also stops include cycles between
                    // identical hrefs.
                    if (!agroXmlIncludes.ContainsKey(href))
                    {
                        // The href is resolved relative to the folder of the file that contains
                        // it, not the folder of the top-level file.
                        string includePath = Path.Combine(Path.GetDirectoryName(path), href);
                        XmlDocument includeDoc = new XmlDocument();
                        includeDoc.XmlResolver = null;
                        includeDoc.Load(includePath);
                        agroXmlIncludes.Add(href, includeDoc);

                        // Each included document's own previous documentation is loaded in turn,
                        // depth first.
                        UseAgroXmlIncludes(includePath);
                    }
                }
            }
        }

        /// <summary>
        /// Assign an agroXML file and take over its quality values.
        /// </summary>
        private void UseAgroXml(string path)
        {
            // The old assignment is cleared before loading, so any rejected file leaves the form
            // with no agroXML file at all.
            agroXmlFilename = string.Empty;
            agroXmlDocument = null;
            agroXmlIncludes.Clear();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Only XML parse errors are reported here; other errors from Load, such as I/O
            // failures, are not caught.
            try
            {
                doc.Load(path);
            }
            catch (XmlException ex)
            {
                MessageBox.Show(this, "Die Datei '" + path + "' kann nicht eingelesen werden." + Environment.NewLine + "Fehler: " + ex.Message, "Dateiformat nicht unterstützt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            XmlElement root = doc.DocumentElement;

            // Any namespace that begins with this text passes, but the prefix below is bound to
            // the exact URI only, so under a longer namespace the selections find nothing.
            if (!root.NamespaceURI.StartsWith("http://www.agroxml.de/schema/devel"))
            {
                MessageBox.Show(this, "Die Datei '" + path + "' kann nicht eingelesen werden." + Environment.NewLine + "Fehler: Es wurde keine agroXML-namespace in der Datei gefunden.", "Dateiformat nicht unterstützt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!root.Name.Equals("BasicDocumentation") && !root.Name.Equals("AgroxmlDoc"))
            {
                MessageBox.Show(this, "Die Datei '" + path + "' kann nicht eingelesen werden." + Environment.NewLine + "Fehler: Unbekanntes Startelement + '" + root.Name + "'", "Dateiformat nicht unterstützt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The form and the agroXML link are marked changed before the includes load and before
            // any value is copied.
            Modified = true;
            agroXmlModified = true;
            agroXmlDocument = doc;
            agroXmlFilename = Path.GetFileName(path);

            XmlNamespaceManager nsManager = new XmlNamespaceManager(agroXmlDocument.NameTable);
            nsManager.AddNamespace("agro", "http://www.agroxml.de/schema/devel");

            UseAgroXmlIncludes(path);

            XmlNodeList shipments = null;
            if (root.Name.Equals("BasicDocumentation"))
            {
                // For a BasicDocumentation root only outbound shipments are read; for an
                // AgroxmlDoc root each Storage element itself serves as the shipment node.
                shipments = root.SelectNodes("/agro:BasicDocumentation/agro:Storage/agro:Shipment[@direction='outbound']", nsManager);
            }
            if (root.Name.Equals("AgroxmlDoc"))
            {
                shipments = root.SelectNodes("/agro:AgroxmlDoc/agro:Storage", nsManager);
            }

            if (shipments == null)
            {
                return;
            }

            double value;

            // Each node overwrites the fields, so with several matching nodes the last one that
            // contains an element supplies that value.
            foreach (XmlNode shipment in shipments)
            {
                // hectolitre weight
                if (edtHLWert.Enabled && !edtHLWert.Properties.ReadOnly)
                {
                    // The XML element name for each quality comes from AGRO_QT for the current
                    // database, and an empty name skips that quality.
                    string elementHL = AGRO_QT.SelectElementHLG(dbInstance);
                    if (!string.IsNullOrEmpty(elementHL))
                    {
                        XmlNode nodeHL = shipment.SelectSingleNode("agro:Quality/agro:" + elementHL, nsManager);
                        // Numbers are parsed with the invariant culture: "76.5" gives 76.5, while
                        // "76,5" fails to parse and leaves the field unchanged.
                        if (nodeHL != null && double.TryParse(nodeHL.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            edtHLWert.EditValue = Convert.ToDecimal(value);
                            // Each value is followed by its Update call, so dependent values are
                            // recalculated right after the editor changes.
                            UpdateHL();
                        }
                    }
                }

                // moisture
                if (edtFTWert.Enabled && !edtFTWert.Properties.ReadOnly)
                {
                    string elementFT = AGRO_QT.SelectElementFeuchte(dbInstance);
                    if (!string.IsNullOrEmpty(elementFT))
                    {
                        XmlNode nodeFT = shipment.SelectSingleNode("agro:Quality/agro:" + elementFT, nsManager);
                        if (nodeFT != null && double.TryParse(nodeFT.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            edtFTWert.EditValue = Convert.ToDecimal(value);
                            UpdateFT();
                            // Moisture and aspiration both feed the net weight, so the net is
                            // recalculated after each of them.
                            UpdateNetto();
                        }
                    }
                }

                // aspiration
                if (edtASWert.Enabled && !edtASWert.Properties.ReadOnly)
                {
                    string elementAS = AGRO_QT.SelectElementAspiration(dbInstance);
                    if (!string.IsNullOrEmpty(elementAS))
                    {
                        XmlNode nodeAS = shipment.SelectSingleNode("agro:Quality/agro:" + elementAS, nsManager);
                        if (nodeAS != null && double.TryParse(nodeAS.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            edtASWert.EditValue = Convert.ToDecimal(value);
                            UpdateAS();
                            UpdateNetto();
                        }
                    }
                }

                // further quality values
                if (gridViewListQT.OptionsBehavior.Editable)
                {
                    for (int i = 0; i < gridViewListQT.DataRowCount; i++)
                    {
                        DataRow row = gridViewListQT.GetDataRow(i);
                        // The quality in column 1 of the grid row is looked up in AGRO_QT, and its
                        // column 3 holds the XML element name.
                        DataTable qtTable = AGRO_QT.Select(dbInstance, row[1]);

                        // Only a single, unambiguous lookup row with a non-empty element name is
                        // used; zero or several matches skip the grid row.
                        if (qtTable.Rows.Count == 1 && qtTable.Rows[0][3] != null && qtTable.Rows[0][3] != DBNull.Value && !string.IsNullOrEmpty(qtTable.Rows[0][3].ToString()))
                        {
                            XmlNode nodeQT = shipment.SelectSingleNode("agro:Quality/agro:" + qtTable.Rows[0][3].ToString(), nsManager);
                            if (nodeQT != null && double.TryParse(nodeQT.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                            {
                                // The value is written to the DataRow, and UpdateQT is then called
                                // with the grid row handle of that row.
                                row[4] = Convert.ToDecimal(value);
                                UpdateQT(i);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
