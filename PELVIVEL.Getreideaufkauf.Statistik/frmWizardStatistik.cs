/*
 * Collects the parameters for one statistic type through a wizard and saves them to or loads them
 * from a flat XML file. The constructor adds the page controls that type needs and sets which
 * radio options the selection page shows. The public properties store nothing themselves: each one
 * reads or writes a property of pageAuswahl or pageInterval, so the pages hold the state.
 * SaveSettingsToFile and LoadSettingsFromFile go through those same properties and use
 * statistikTyp to decide which type-specific elements to write or accept.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Statistik {
    /// <summary>
    /// Summary description for frmWizardStatistik.
    /// </summary>
    public partial class frmWizardStatistik : WizardForm {
        /// <summary>
        /// Fixed in the constructor; SaveSettingsToFile and LoadSettingsFromFile check it to decide
        /// which type-specific elements to handle.
        /// </summary>
        private StatistikTyp statistikTyp;
        private Instance dbInstance;

        public Instance DbInstance
        {
            get { return dbInstance; }
        }

        /// <summary>
        /// All four pages are created with the form, even for types whose constructor branch never
        /// adds pageInterval to Controls.
        /// </summary>
        public pageWizardStatistikWelcome   pageWelcome = new pageWizardStatistikWelcome();
        public pageWizardStatistikAuswahl   pageAuswahl = new pageWizardStatistikAuswahl();        
        public pageWizardStatistikQTInterval pageInterval = new pageWizardStatistikQTInterval();        
        public pageWizardStatistikFinish    pageFinish = new pageWizardStatistikFinish();

        public frmWizardStatistik(Instance dbInstance, StatistikTyp typ) {
            InitializeComponent();

            this.dbInstance = dbInstance;
            // Only the selection and interval pages get the database instance; the welcome and
            // finish pages are never given it.
            pageAuswahl.dbInstance = dbInstance;
            pageInterval.dbInstance = dbInstance;

            statistikTyp = typ;

            // The four type checks are separate ifs, so a type other than these four adds no pages
            // and leaves every radio setting at the pages' own defaults.
            if (typ == StatistikTyp.Qualität) {
                this.Controls.AddRange(new System.Windows.Forms.Control[] { pageWelcome, pageAuswahl, pageInterval, pageFinish });
                // The three flags passed to ShowRadioStatistikStichtag differ by type: Qualität
                // (false, true, true), Preis (false, true, false), Aufkauf (false, false, true),
                // Waage (true, false, false).
                pageAuswahl.ShowRadioStatistikStichtag(false, true, true);
                pageAuswahl.ShowRadioStatistikAufkauf(false);
                pageAuswahl.ShowRadioStatistikMenge(true);
            }
            if (typ == StatistikTyp.Preis) {
                // Preis, Aufkauf and Waage add three pages; only Qualität adds the interval page
                // between selection and finish.
                this.Controls.AddRange(new System.Windows.Forms.Control[] { pageWelcome, pageAuswahl, pageFinish });
                pageAuswahl.ShowRadioStatistikAufkauf(false);
                pageAuswahl.ShowRadioStatistikMenge(true);
                pageAuswahl.ShowRadioStatistikStichtag(false, true, false);
            }
            if (typ == StatistikTyp.Aufkauf) {
                this.Controls.AddRange(new System.Windows.Forms.Control[] { pageWelcome, pageAuswahl, pageFinish });
                pageAuswahl.ShowRadioStatistikMenge(false);
                pageAuswahl.ShowRadioStatistikAufkauf(true);
                pageAuswahl.ShowRadioStatistikStichtag(false, false, true);
            }
            if (typ == StatistikTyp.Waage) {
                this.Controls.AddRange(new System.Windows.Forms.Control[] { pageWelcome, pageAuswahl, pageFinish });
                pageAuswahl.ShowRadioStatistikMenge(false);
                pageAuswahl.ShowRadioStatistikAufkauf(false);
                // ShowRadioStatistikEA is called only in the Waage branch, so the other types
                // leave that radio as the page sets it.
                pageAuswahl.ShowRadioStatistikEA(false);
                pageAuswahl.ShowRadioStatistikStichtag(true, false, false);
            }
            
        }
        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad (e);
        }


        /// <summary>
        /// Artikel-Id aus Page 2
        /// </summary>
        public object ArtikelId {
            // Reads and writes go straight to pageAuswahl, so a value set here before the form is
            // shown is what the page starts with.
            get { return pageAuswahl.ArtikelId; }
            set { pageAuswahl.ArtikelId = value; }
        }

        /// <summary>
        /// Kunden-Id aus Page 2
        /// </summary>
        public object KundeId {
            get { return pageAuswahl.KundeId; }
            set { pageAuswahl.KundeId = value; }
        }

        /// <summary>
        /// QT-Item-ID aus Page 3
        /// </summary>
        public object QtId {
            // Forwards to pageInterval, which exists for every type, so QtId and Interval can be
            // read or set even when the page was never added.
            get { return pageInterval.QtId; }
            set { pageInterval.QtId = value; }
        }

        /// <summary>
        /// QT-Intervall aus Page 3
        /// </summary>
        public decimal[] Interval {
            get { return pageInterval.Interval; }
            set { pageInterval.Interval = value; }
        }

        /// <summary>
        /// Datum von aus Page 2
        /// </summary>
        public object DatumVon {
            get { return pageAuswahl.DatumVon; }
            set { pageAuswahl.DatumVon = value; }
        }

        /// <summary>
        /// Datum bis aus Page 2
        /// </summary>
        public object DatumBis {
            get { return pageAuswahl.DatumBis; }
            set { pageAuswahl.DatumBis = value; }
        }

        /// <summary>
        /// Stichtag aus Page 2
        /// </summary>
        public StatistikStichtag Stichtag {
            get { return pageAuswahl.Stichtag; }
            set { pageAuswahl.Stichtag = value; }
        }

        /// <summary>
        /// Lager aus Page 2
        /// </summary>
        public int Lager {
            get { return pageAuswahl.Lager; }
            set { pageAuswahl.Lager = value; }
        }

        /// <summary>
        /// Menge aus Page 2
        /// </summary>
        public StatistikMenge Menge {
            get { return pageAuswahl.Menge; }
            set { pageAuswahl.Menge = value; }
        }

        /// <summary>
        /// Aufkauf aus Page 2
        /// </summary>
        public StatistikAufkauf Aufkauf {
            get { return pageAuswahl.Aufkauf; }
            set { pageAuswahl.Aufkauf = value; }
        }

        /// <summary>
        /// FallEA aus Page 2
        /// </summary>
        public int FallEA
        {
            get { return pageAuswahl.FallEA; }
            set { pageAuswahl.FallEA = value; }
        }

        /// <summary>
        /// After the base close handling, the wizard goes back to its first page with only Cancel
        /// enabled, so the same instance shown again starts from the beginning.
        /// </summary>
        protected override void OnClosed(System.EventArgs e) {
            base.OnClosed (e);

            base.ActivatePage(0);
            base.SetWizardButtons(WizardButton.Cancel);
        }

        /// <summary>
        /// Writes a flat XML file under the root PelvivelStatistikParams. Unset ids and dates are
        /// left out, and the type-specific elements are written only for the matching statistic
        /// type.
        /// </summary>
        public bool SaveSettingsToFile(string fileName) {
            try {

                // Creates the file or overwrites an existing one, writing UTF-8 text.
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartElement("PelvivelStatistikParams");

                // Null and DBNull both count as unset, and the element is then left out rather
                // than written empty.
                if (ArtikelId != null && ArtikelId != DBNull.Value) {
                    // The format string is applied to the already converted string, which has no
                    // format handling, so the id's ToString text is written unchanged.
                    writer.WriteElementString("ArtikelId", string.Format("{0:#0}", ArtikelId.ToString()));
                }

                if (KundeId != null && KundeId != DBNull.Value) {
                    writer.WriteElementString("KundeId", string.Format("{0:#0}", KundeId.ToString()));
                }

                if (statistikTyp == StatistikTyp.Qualität) {
                    if (QtId != null && QtId != DBNull.Value) {
                        writer.WriteElementString("QtId", QtId.ToString());
                    }
                    if (Interval != null && Interval.Length > 0) {
                        // Each decimal goes through Convert.ToString, which uses the current
                        // culture, and the parts are joined with a pipe; for example 1.5 and 2
                        // become "1.5|2" under an English culture or "1,5|2" under a German one,
                        // and the load side parses with the current culture as well.
                        writer.WriteElementString("QtWerte", string.Join("|", Array.ConvertAll<decimal, string>(Interval, new Converter<decimal, string>(Convert.ToString))));
                    }
                }

                if (DatumVon != null && DatumVon != DBNull.Value) {
                    // Dates are written as eight digits, year then month then day, the exact
                    // pattern LoadSettingsFromFile parses with the invariant culture.
                    writer.WriteElementString("DatumVon", string.Format("{0:yyyyMMdd}", DatumVon));
                }

                if (DatumBis != null && DatumBis != DBNull.Value) {
                    writer.WriteElementString("DatumBis", string.Format("{0:yyyyMMdd}", DatumBis));
                }

                if (statistikTyp == StatistikTyp.Qualität) {
                    // Enum values are stored as their integer value and cast back on load.
                    writer.WriteElementString("Stichtag", ((int)Stichtag).ToString());
                }

                // Lager is the only parameter besides the ids and dates that is written for every
                // type.
                writer.WriteElementString("Lager", Lager.ToString());

                if (statistikTyp == StatistikTyp.Qualität || statistikTyp == StatistikTyp.Preis) {
                    writer.WriteElementString("Menge", ((int)Menge).ToString());
                }

                if (statistikTyp == StatistikTyp.Aufkauf) {
                    writer.WriteElementString("Aufkauf", ((int)Aufkauf).ToString());
                }

                if (statistikTyp == StatistikTyp.Waage)
                {
                    writer.WriteElementString("Fall", FallEA.ToString());
                }

                writer.WriteEndElement();
                writer.Flush();
                writer.Close();

            } catch (UnauthorizedAccessException uaex) {
                MessageBox.Show("Fehler beim speichern der Datei." + Environment.NewLine + uaex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } catch (Exception ex) {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Returns false after showing a message if the file does not exist or if reading or
        /// parsing throws; otherwise returns true. Each value is assigned as soon as its element is
        /// read, so a failure partway through leaves the earlier elements applied.
        /// </summary>
        public bool LoadSettingsFromFile(string fileName) {
            if (!File.Exists(fileName)) {
                MessageBox.Show("Die Datei '" + fileName + "' wurde nicht gefunden");
                return false;
            }

            try {
                XmlTextReader reader = new XmlTextReader(fileName);
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched.
                reader.XmlResolver = null;
                
                // Every element name is tested independently of its position, so the root and
                // unknown elements are skipped and a repeated element overwrites the earlier
                // value.
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        if (reader.Name == "ArtikelId") {
                            // Ids come back as boxed int, whatever type the page held before
                            // saving.
                            ArtikelId = Convert.ToInt32(reader.ReadString());
                        }
                        if (reader.Name == "KundeId") {
                            KundeId = Convert.ToInt32(reader.ReadString());
                        }
                        // Type-specific elements are ignored when the form's type differs, so a
                        // file saved for another type loads only the shared values.
                        if (statistikTyp == StatistikTyp.Qualität) {
                            if (reader.Name == "QtId") {
                                QtId = Convert.ToInt32(reader.ReadString());
                            }
                            if (reader.Name == "QtWerte") {
                                // An empty QtWerte text splits into one empty string, which
                                // decimal.Parse rejects, sending control to the catch block.
                                Interval = Array.ConvertAll(reader.ReadString().Split('|'), new Converter<string, decimal>(decimal.Parse));
                            }
                        }
                        if (reader.Name == "DatumVon") {
                            DatumVon = DateTime.ParseExact(reader.ReadString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                        }
                        if (reader.Name == "DatumBis") {
                            DatumBis = DateTime.ParseExact(reader.ReadString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                        }
                        if (statistikTyp == StatistikTyp.Qualität) {
                            if (reader.Name == "Stichtag") {
                                // The integer is cast without checking that it names a defined
                                // enum member, so any number is accepted.
                                Stichtag = (StatistikStichtag)int.Parse(reader.ReadString());
                            }
                        }
                        if (reader.Name == "Lager") {
                            Lager = int.Parse(reader.ReadString());
                        }
                        if (statistikTyp == StatistikTyp.Qualität || statistikTyp == StatistikTyp.Preis) {
                            if (reader.Name == "Menge") {
                                Menge = (StatistikMenge)int.Parse(reader.ReadString());
                            }
                        }
                        if (statistikTyp == StatistikTyp.Aufkauf) {
                            if (reader.Name == "Aufkauf") {
                                Aufkauf = (StatistikAufkauf)int.Parse(reader.ReadString());
                            }
                        }
                        if (statistikTyp == StatistikTyp.Waage)
                        {
                            if (reader.Name == "Fall")
                            {
                                FallEA = int.Parse(reader.ReadString());
                            }
                        }
                    }

                }
                reader.Close();
                return true;
            } catch (Exception ex) {
                // Any exception, including a bad date, number or malformed XML, ends up here with
                // its message appended.
                MessageBox.Show("Die Datei '" + fileName + "' hat ein falsches Format, oder enthält keine gültigen Statistikeinstellungen." + Environment.NewLine + ex.Message);
                return false;
            }
        }
    }
}
