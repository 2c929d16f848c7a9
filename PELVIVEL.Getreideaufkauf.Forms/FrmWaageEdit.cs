/*
 * Edits one weighing record, a row of the WAAGE table stored in MAP_WAAGE, in a dialog. The
 * constructor reads configuration and the row into the controls, fills the lookups and locks
 * fields according to what is already recorded for the record. Weights come either from a serial
 * scale through WaageBase, in which case the raw hex buffer and the decoded XML fields are kept
 * with the weight, or from hand entry, which discards that scale data. When the user confirms,
 * FinishEdit validates the input and Save writes the controls back into the same DataRow and
 * persists it. Save can then also remove the chosen order line and append a text export after the
 * second weighing. OnActivated runs once to offer pending orders for a new record, and changes in
 * the lookups rebuild the silo list and show or hide the totals button.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors.DXErrorProvider;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Waage;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.SQL;

using Tables = PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public partial class frmWaageEdit : PELVIVEL.Base.Forms.frmBase
    {
        #region private variablen

        /// <summary>
        /// The caller's row that is being edited. The constructor reads it and also refreshes its
        /// hex and XML columns, and Save writes every edited value back into this same object
        /// before handing it to the DataWriter.
        /// </summary>
        private System.Data.DataRow dr;

        // Waage und Controls für Artikelsuche Kunde
        private ISQLQuery qry = null;
        /// <summary>
        /// Database instance used for queries, cached lookup tables, configuration and the writer
        /// in Save.
        /// </summary>
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
        /// <summary>
        /// Scale connection. It stays null when the local config names no scale; then both weigh
        /// buttons are disabled and OnLoad prefills the weighing time itself.
        /// </summary>
        private WaageBase waage = null;

        // XML Datenfelder von Waagedaten
        private string sWaage1FieldsXML = string.Empty;
        /// <summary>
        /// Decoded scale fields of the first and second weighing as XML text. An empty string means
        /// no scale data: Save stores it as DBNull and the info button reports hand entry.
        /// </summary>
        private string sWaage2FieldsXML = string.Empty;

        // waage hex datenfelder
        private object oWaage1Hex = System.DBNull.Value;
        /// <summary>
        /// Raw receive buffer of each weighing as a hex string, or DBNull for hand entry. The
        /// EditValueChanging handlers ask before manual overwrite only when this holds a non-empty
        /// value.
        /// </summary>
        private object oWaage2Hex = System.DBNull.Value;

        /// <summary>
        /// Wrappers that couple the search text boxes to the customer and article lookups. They are
        /// initialised at the end of the constructor, after the lookups have their data sources.
        /// </summary>
        private wrapperCtrlSearchKunde wrpSearchKunde = new wrapperCtrlSearchKunde();
        private wrapperCtrlSearchArtikel wrpSearchArtikel = new wrapperCtrlSearchArtikel();

        /// <summary>
        /// Configuration flags kept as strings and compared with "0" or "1". The constructor
        /// overwrites these initial values from CFG before any of them is used.
        /// </summary>
        private string cfg_WS_CHARGE_REQ = "1";
        private string cfg_WS_CHARGE_OPENONLY = "0";

        //Flag welches angibt ob die Waage mehrere Waagen verwaltet
        private string cfg_WG_NR_ENABLED = "0";

        // liegen für den Addatensatz bereits Druck- bzw. Verladedaten vor?
        private bool bWiegestreifenExist = false;
        /// <summary>
        /// Order list source, created only for a new record. For an existing record it stays null,
        /// so OnActivated offers no orders and Save deletes no order line.
        /// </summary>
        private WaageAuftraege auftragsAuswahl = null;
        /// <summary>
        /// CSV line of the order picked in OnActivated. Save passes it to DeleteLine when deletion
        /// is configured.
        /// </summary>
        private String auftragCSV = null;

        /// <summary>
        /// Whether Save removes the picked order line, and which Geschäftsfall value OnActivated
        /// sets when an order is picked, both read from CFG.
        /// </summary>
        private Boolean cfgAuftragCSVDelete = true;
        private Int32 cfgAuftragCSVDfefaultTyp = 4;

        /// <summary>
        /// OnActivated fires every time the form regains focus, so this flag limits the order
        /// selection and the first button update to the first activation.
        /// </summary>
        private Boolean firstTimeActivated = true;


        #endregion private variablen

        /// <summary>
        /// The order of the steps matters. Configuration is read first, then the hex and XML
        /// columns are refreshed, the scale is set up, the lookups get their data sources and only
        /// then are the values assigned. Assigning a value to a lookup before its data source
        /// exists would leave it with nothing to match.
        /// </summary>
        public frmWaageEdit(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance, System.Data.DataRow dr)
        {
            // Creates all controls; every later step relies on them existing.
            InitializeComponent();

            //
            base.AddSuperTipAcceptButton(btnOK);
            // The OK and Cancel buttons get their tooltips from the base form.
            base.AddSuperTipCancelButton(btnCancel);

            this.dr = dr;
            this.dbInstance = dbInstance;
            // Query object reused by the constructor, OnLoad and the lookups for deleted entries.
            // Dispose in the designer part releases it.
            this.qry = dbInstance.CreateQuery();

            // Config Einstellungen aus Datenbank (BEGIN)
            CFG cfg = new CFG(dbInstance);
            // Reads the charge, scale-number and order settings once. Later checks use these
            // copies instead of reading CFG again.
            this.cfg_WS_CHARGE_OPENONLY = cfg.WS_CHARGE_OPENONLY;
            this.cfg_WS_CHARGE_REQ = cfg.WS_CHARGE_REQ;
            this.cfg_WG_NR_ENABLED = cfg.WG_NR_ENABLED;

            this.cfgAuftragCSVDelete = cfg.SC_AUFTRAGWAAGE_DEL;
            this.cfgAuftragCSVDfefaultTyp = cfg.SC_AUFTRAGWAAGE_TYP;

            // With WS_CHARGE_REQ "0" the silo field is hidden. FinishEdit then also skips its
            // question about a missing silo.
            if (this.cfg_WS_CHARGE_REQ == "0")
            {
                lblSilo.Visible = this.lookUpSilo.Visible = false;
            }
            else
            {
                lblSilo.Visible = this.lookUpSilo.Visible = true;
            }


            // The scale number can be changed only when several scales are enabled. Otherwise it
            // keeps the row's value or the local default.
            this.spinWaage.Enabled = (this.cfg_WG_NR_ENABLED == "1");

            // Config Einstellungen aus Datenbank (END)

            //
            // init form values
            //
            if (dr[(int)Tables.WAAGE.Columns.WG_ID] != null && dr[(int)Tables.WAAGE.Columns.WG_ID] != System.DBNull.Value)
            {
                // DR und DB Satz aktualisieren; Hex Felder müssen gefüllt werden
                this.edtWgNr.Text = dr[(int)Tables.WAAGE.Columns.WG_ID].ToString();

                // For an existing record, the two hex and two XML columns are loaded fresh from
                // MAP_WAAGE by WG_ID. The selected columns are read back by position 0 to 3, so
                // that order must match the SELECT list.
                qry.SetParam(Tables.WAAGE.Columns.WG_ID.ToString(), dr[(int)Tables.WAAGE.Columns.WG_ID]);
                qry.ExecuteCommand("SELECT " +
                    Tables.WAAGE.Columns.WG_HEX_1.ToString() + ", " + Tables.WAAGE.Columns.WG_XML_1.ToString() + ", " +
                    Tables.WAAGE.Columns.WG_HEX_2.ToString() + ", " + Tables.WAAGE.Columns.WG_XML_2.ToString() +
                    " FROM " + "MAP_WAAGE" + " WHERE " + Tables.WAAGE.Columns.WG_ID.ToString() + " = :" + Tables.WAAGE.Columns.WG_ID.ToString(), SQLQueryType.SQLSelect, false, false);
                // The row is updated only when exactly one record matches. With no match the
                // DataRow keeps whatever it had.
                if (qry.GetRowCount() == 1)
                {
                    dr[(int)Tables.WAAGE.Columns.WG_HEX_1] = qry[0, 0];
                    dr[(int)Tables.WAAGE.Columns.WG_XML_1] = qry[0, 1];
                    dr[(int)Tables.WAAGE.Columns.WG_HEX_2] = qry[0, 2];
                    dr[(int)Tables.WAAGE.Columns.WG_XML_2] = qry[0, 3];
                }
            }
            else
            {
                // neu erstellen
                object neu = qry.ExecuteScalar("SELECT MAX(" + Tables.WAAGE.Columns.WG_ID.ToString() + ") FROM " + "MAP_WAAGE");
                // For a new record the next number is only shown and never stored here. With
                // MAX(WG_ID) = 41 the field shows "neu [42]", and with an empty table MAX returns
                // DBNull and the field shows "neu [1]".
                if (neu == null || neu == System.DBNull.Value)
                {
                    neu = 1;
                }
                else
                {
                    // The scalar is parsed through its string form, so any numeric type the
                    // provider returns works.
                    neu = Decimal.Parse(neu.ToString()) + 1;
                }
                this.edtWgNr.Text = "neu [" + neu.ToString() + "]";

                // auftragsliste prüfen
                this.auftragsAuswahl = new WaageAuftraege(cfg);
            }
            // Waageninstanzierung

            PELVIVEL.Getreideaufkauf.Waage.Config lcfg = new PELVIVEL.Getreideaufkauf.Waage.Config();
            // Reads the local scale configuration, which supplies the port settings and the
            // default values used for new records.
            lcfg.Read();

            // waagenanschluss initialisieren
            if (lcfg.WaageName != string.Empty)
            {
                // An empty scale name leaves waage null, which disables the scale buttons further
                // down.
                waage = new WaageBase(lcfg.WaageName);
                // Opens the serial settings with the locally configured port, baud rate, parity,
                // data bits, stop bits, handshake and timeout.
                waage.InitPort(lcfg.WaagePort, lcfg.WaageBaud, lcfg.WaageParity, lcfg.WaageDataBits, lcfg.WaageStopBits, lcfg.WaageHandshake, lcfg.WaageTimeout);
            }

            // Table for Geschäftsfall
            DataTable dtFall = new DataTable();

            // Defintion der Suchfelder
            dtFall.Columns.Add("Nr", typeof(decimal));
            // The Nr column is decimal. This is why OnActivated casts the default case type to
            // decimal before assigning it to lookUpFall.
            dtFall.Columns.Add("Fall", typeof(String));

            // Formatter
            PELVIVEL.Getreideaufkauf.Forms.frmWaageSelect.WaageFallFormatter WaageFallFormat = new PELVIVEL.Getreideaufkauf.Forms.frmWaageSelect.WaageFallFormatter();

            // The six case numbers 1 to 6 are the codes the checks use: FinishEdit treats 1, 3 and
            // 5 as deliveries and 2, 4 and 6 as outgoing, and the silo list switches on 1/2 and
            // 3/4. The display text comes from the formatter in frmWaageSelect.
            dtFall.Rows.Add(1, WaageFallFormat.Format("", 1, null));
            dtFall.Rows.Add(2, WaageFallFormat.Format("", 2, null));
            dtFall.Rows.Add(3, WaageFallFormat.Format("", 3, null));
            dtFall.Rows.Add(4, WaageFallFormat.Format("", 4, null));
            dtFall.Rows.Add(5, WaageFallFormat.Format("", 5, null));
            dtFall.Rows.Add(6, WaageFallFormat.Format("", 6, null));

            // DataSources for LookupEdits
            // --
            // Geschäftsfall
            PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpFall, dtFall);
            // Kunde
            if (dr[(int)Tables.WAAGE.Columns.KD_DELETED].ToString() == "1")
            {
                // When the row's customer is flagged as deleted, the lookup is built from a
                // statement that takes the row's own KD_ID and is run live through qry. Otherwise
                // the shared cached table built with DBNull is used.
                PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpKunde, qry, Tables.KUNDE.LookUpStatement(dr[(int)Tables.WAAGE.Columns.KD_ID]));
            }
            else
            {
                PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpKunde, this.dbInstance.GetCachedQueryTable(Tables.KUNDE.LookUpStatement(DBNull.Value), false));
            }
            // Artikel
            if (dr[(int)Tables.WAAGE.Columns.ART_DELETED].ToString() == "1")
            {
                // Same choice for the article: a live query with the row's ART_ID when the article
                // is flagged as deleted, otherwise the cached list.
                PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpArtikel, qry, Tables.ARTIKEL.LookUpStatement(dr[(int)Tables.WAAGE.Columns.ART_ID]));
            }
            else
            {
                PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpArtikel, this.dbInstance.GetCachedQueryTable(Tables.ARTIKEL.LookUpStatement(DBNull.Value), false));
            }
            // Silo
            if (dr[(int)Tables.WAAGE.Columns.SILO_DELETED].ToString() == "1")
            {
                // Same choice for the silo, which also passes the open-charge-only flag.
                PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpSilo, qry, Tables.SILO.LookUpStatement(dr[(int)Tables.WAAGE.Columns.SILO_ID], this.cfg_WS_CHARGE_OPENONLY == "1"));
            }
            else
            {
                // The silo list depends on the stored case: 1 or 2 use the Korn statement, 3 or 4
                // the Mehl statement, any other value (including DBNull, whose string is empty)
                // the general one. lookUpFall_EditValueChanged repeats this switch later, but with
                // DBNull instead of the row's SILO_ID.
                switch (dr[(int)Tables.WAAGE.Columns.WG_FALL].ToString())
                {
                    case "1":
                    case "2":
                        PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpSilo, this.dbInstance.GetCachedQueryTable(Tables.SILO.LookUpStatementKorn(dr[(int)Tables.WAAGE.Columns.SILO_ID], this.cfg_WS_CHARGE_OPENONLY == "1"), false));
                        break;
                    case "3":
                    case "4":
                        PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpSilo, this.dbInstance.GetCachedQueryTable(Tables.SILO.LookUpStatementMehl(dr[(int)Tables.WAAGE.Columns.SILO_ID], this.cfg_WS_CHARGE_OPENONLY == "1"), false));
                        break;
                    default:
                        PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(this.lookUpSilo, this.dbInstance.GetCachedQueryTable(Tables.SILO.LookUpStatement(dr[(int)Tables.WAAGE.Columns.SILO_ID], this.cfg_WS_CHARGE_OPENONLY == "1"), false));
                        break;
                }
            }

            // which values are set?
            this.lookUpFall.EditValue = dr[(int)Tables.WAAGE.Columns.WG_FALL];
            // The EditValueChanged handlers act only when Loaded is set. The values below are
            // copied into the controls without those handlers rebuilding the silo list.
            this.lookUpKunde.EditValue = dr[(int)Tables.WAAGE.Columns.KD_ID];
            this.lookUpArtikel.EditValue = dr[(int)Tables.WAAGE.Columns.ART_ID];
            this.edtKennzeichen1.EditValue = dr[(int)Tables.WAAGE.Columns.WG_KFZ_1];
            this.edtKennzeichen2.EditValue = dr[(int)Tables.WAAGE.Columns.WG_KFZ_2];
            this.edtFahrer.EditValue = dr[(int)Tables.WAAGE.Columns.WG_FAHRER];

            // First weighing: time, weight, note and the stored scale data.
            this.edtZeit1.EditValue = dr[(int)Tables.WAAGE.Columns.WG_DT_1];
            this.edtGewicht1.EditValue = dr[(int)Tables.WAAGE.Columns.WG_GW_1];
            this.edtTxt1.EditValue = dr[(int)Tables.WAAGE.Columns.WG_TXT_1];
            this.oWaage1Hex = dr[(int)Tables.WAAGE.Columns.WG_HEX_1];
            // A null or DBNull XML column becomes an empty string, the value the rest of the form
            // treats as "no scale data".
            this.sWaage1FieldsXML = dr[(int)Tables.WAAGE.Columns.WG_XML_1] == System.DBNull.Value || dr[(int)Tables.WAAGE.Columns.WG_XML_1] == null ? string.Empty : dr[(int)Tables.WAAGE.Columns.WG_XML_1].ToString();

            // Second weighing, loaded the same way as the first.
            this.edtZeit2.EditValue = dr[(int)Tables.WAAGE.Columns.WG_DT_2];
            this.edtGewicht2.EditValue = dr[(int)Tables.WAAGE.Columns.WG_GW_2];
            this.edtTxt2.EditValue = dr[(int)Tables.WAAGE.Columns.WG_TXT_2];
            this.oWaage2Hex = dr[(int)Tables.WAAGE.Columns.WG_HEX_2];
            this.sWaage2FieldsXML = dr[(int)Tables.WAAGE.Columns.WG_XML_2] == System.DBNull.Value || dr[(int)Tables.WAAGE.Columns.WG_XML_2] == null ? string.Empty : dr[(int)Tables.WAAGE.Columns.WG_XML_2].ToString();

            // Storage place, scale number and silo come from the row. Empty values are filled just
            // below.
            this.spinLager.EditValue = dr[(int)Tables.WAAGE.Columns.WG_LAGER];
            this.spinWaage.EditValue = dr[(int)Tables.WAAGE.Columns.WG_NR];
            this.lookUpSilo.EditValue = dr[(int)Tables.WAAGE.Columns.SILO_ID];
            // Fahrzeugreinigung vorher
            this.cboxReinKfz1.EditValue = dr[(int)Tables.WAAGE.Columns.WG_REIN_KFZ1];
            // Mähdrescherreinigung vorher
            this.cboxReinMdr.EditValue = dr[(int)Tables.WAAGE.Columns.WG_REIN_MDR];
            // Vorfrucht/Vorladung 1
            this.edtVorfracht.EditValue = dr[(int)Tables.WAAGE.Columns.WG_VORFRACHT];
            // Vorfrucht/Vorladung 2
            this.edtVorfracht2.EditValue = dr[(int)Tables.WAAGE.Columns.WG_VORFRACHT2];
            // Vorfrucht/Vorladung 3
            this.edtVorfracht3.EditValue = dr[(int)Tables.WAAGE.Columns.WG_VORFRACHT3];
            // Ackerschlag
            this.edtAckerschlag.EditValue = dr[(int)Tables.WAAGE.Columns.WG_ACKERSCHLAG];
            // Muster vorhanden
            this.cboxMuster.EditValue = dr[(int)Tables.WAAGE.Columns.WG_MUSTER];
            // Sensorische Prüfung
            this.cboxSenso.EditValue = dr[(int)Tables.WAAGE.Columns.WG_SENSO];
            // Herkunft Österreich
            this.cboxHkft.EditValue = dr[(int)Tables.WAAGE.Columns.WG_HKFT];
            // Anm
            this.edtAnm.EditValue = dr[(int)Tables.WAAGE.Columns.WG_ANM];

            // wenn Wert leer, dann Voreinstellung aus CFG
            if (this.spinLager.EditValue == null || this.spinLager.EditValue == System.DBNull.Value)
            {
                // A record without a storage place gets the local default. FinishEdit still
                // rejects the record if the value is empty at save time.
                this.spinLager.EditValue = Convert.ToDecimal(lcfg.default_WG_LAGER);
            }

            // wenn Wert leer, dann Voreinstellung aus CFG
            if (this.spinWaage.EditValue == null || this.spinWaage.EditValue == System.DBNull.Value)
            {
                // A record without a scale number gets the local default number.
                this.spinWaage.EditValue = Convert.ToDecimal(lcfg.default_WG_NR);
            }

            // Cleared here; filled only if a linked Wiegestreifen is found below.
            this.lblHinweis.Text = "";

            // Button für Waagenanschluss nur anzeigen wenn Waage dafür konfiguriert ist
            this.btnGewicht1.Enabled = this.btnGewicht2.Enabled = (this.waage != null);

            // Locks only apply to a record that already exists; a new record gets the configured
            // defaults instead.
            if (dr[(int)Tables.WAAGE.Columns.WG_ID] != System.DBNull.Value)
            {
                // Checks ob WS exist für WG

                qry.SetParam(Tables.WAAGE.Columns.WG_ID.ToString(), dr[(int)Tables.WAAGE.Columns.WG_ID]);
                // Looks up Wiegestreifen rows linked to this WG_ID. The query replaces qry's
                // previous result set, so the hex and XML values read above must already be
                // copied.
                qry.ExecuteCommand("SELECT " +
                    Tables.WIEGESTR.Columns.WS_ID.ToString() + ", " + Tables.WIEGESTR.Columns.WS_NR.ToString() + ", " +
                    Tables.WIEGESTR.Columns.WS_GW_WAAGE.ToString() +
                    " FROM " + "MAP_WIEGESTR" +
                    " WHERE " + Tables.WAAGE.Columns.WG_ID.ToString() + " = :" + Tables.WAAGE.Columns.WG_ID.ToString(), SQLQueryType.SQLSelect, false, false);

                // Any row at all counts as linked.
                bWiegestreifenExist = (qry.GetRowCount() == 0 ? false : true);

                if (this.bWiegestreifenExist)
                {
                    // The hint names the WS_NR of the first linked row only.
                    this.lblHinweis.Text += ("Hinweis: Kunde, Artikel, Lager und Silo können über die Lieferung '" +
                        qry[0, Tables.WIEGESTR.Columns.WS_NR.ToString()].ToString() + "' bearbeitet werden");

                    // Satz ist bereits den Wiegestreifenn zugeordnet
                    this.spinLager.Properties.ReadOnly = true;
                    // Case, customer, article and storage place then become read-only, including
                    // the search boxes that would otherwise change the lookups.
                    this.lookUpFall.Properties.ReadOnly = true;
                    this.lookUpKunde.Properties.ReadOnly = this.edtSearchKunde.Properties.ReadOnly = true;
                    this.lookUpArtikel.Properties.ReadOnly = this.edtSearchArtikel.Properties.ReadOnly = true;

                    // Check ob SiloNr gesperrt werden soll, da eine Charge auf Wiegug besteht
                    qry.SetParam(Tables.WIEGESTR.Columns.WS_ID.ToString(), qry[0, Tables.WIEGESTR.Columns.WS_ID.ToString()]);
                    // Counts charge positions that reference the first linked WS_ID.
                    object o = qry.ExecuteScalar("SELECT " +
                                "COUNT(*) " +
                                "FROM " + "MAP_CHARGE_POS" + " " +
                                "WHERE " + Tables.CHARGE_POS.Columns.HKFT_WS_ID.ToString() + " = :" + Tables.WIEGESTR.Columns.WS_ID.ToString());

                    // sperren der SIloNr falls von Charge zu Wiegung hinterlegt
                    this.lookUpSilo.Properties.ReadOnly = !(o == null || o == System.DBNull.Value || Convert.ToInt32(o) <= 0);
                }

                // An already stored first weight locks its time and weight and hides the weigh
                // button. The info button sits at the same position in the designer and takes its
                // place.
                if (dr[(int)Tables.WAAGE.Columns.WG_GW_1] != null && dr[(int)Tables.WAAGE.Columns.WG_GW_1] != System.DBNull.Value)
                {
                    this.edtZeit1.Properties.ReadOnly = this.edtGewicht1.Properties.ReadOnly = true;
                    this.btnGewicht1.Enabled = this.btnGewicht1.Visible = false;
                    this.btnInfoGewicht1.Visible = true;
                }
                // The same applies to a stored second weight.
                if (dr[(int)Tables.WAAGE.Columns.WG_GW_2] != null && dr[(int)Tables.WAAGE.Columns.WG_GW_2] != System.DBNull.Value)
                {
                    this.edtZeit2.Properties.ReadOnly = this.edtGewicht2.Properties.ReadOnly = true;
                    this.btnGewicht2.Enabled = this.btnGewicht2.Visible = false;
                    this.btnInfoGewicht2.Visible = true;
                }
            }
            else
            {
                // für neuen Wiegevorgang INI Werte aus der Konfiguration vorbelegen
                this.cboxReinKfz1.EditValue = lcfg.default_WG_REIN_KFZ1;
                this.cboxReinMdr.EditValue = lcfg.default_WG_REIN_MDR;
                this.edtVorfracht.EditValue = lcfg.default_WG_VORFRACHT;
                this.edtVorfracht2.EditValue = lcfg.default_WG_VORFRACHT2;
                this.edtVorfracht3.EditValue = lcfg.default_WG_VORFRACHT3;
                this.edtAckerschlag.EditValue = lcfg.default_WG_ACKERSCHLAG;
                this.cboxMuster.EditValue = lcfg.default_WG_MUSTER;
                this.cboxSenso.EditValue = lcfg.default_WG_SENSO;
                this.cboxHkft.EditValue = lcfg.default_WG_HKFT;
                // The new record's storage place is set again from config, unconditionally.
                this.spinLager.EditValue = Convert.ToDecimal(lcfg.default_WG_LAGER);
                this.edtAnm.EditValue = lcfg.default_WG_ANM;
            }

            // Connects the search text boxes to their lookups now that the lookups have data and
            // values.
            wrpSearchKunde.Init(this.dbInstance, this.edtSearchKunde, this.lookUpKunde);
            wrpSearchArtikel.Init(this.dbInstance, this.edtSearchArtikel, this.lookUpArtikel);

            // ein noch nicht gespeicherter Satz gilt als geändert
            this.Modified = dr[(int)Tables.WAAGE.Columns.WG_ID] == System.DBNull.Value;
        }

        /// <summary>
        /// Prefills times and focus once the form is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base class loads first; the prefills below then apply on top of that.
            base.OnLoad(e);

            // #29367
            if (this.edtGewicht1.EditValue == System.DBNull.Value)
            {
                // ohne Waage Zeitpunkt vorbelegen
                if (this.waage == null)
                {
                    // No first weight and no scale: the first time is taken from the database
                    // clock. With a scale, the weigh button supplies the time instead.
                    this.edtZeit1.EditValue = qry.SelectCurrentDateTime();
                }
            }
            else if (this.edtGewicht2.EditValue == System.DBNull.Value)
            {
                // First weight present but second missing: the cursor goes straight to the second
                // weight, and without a scale the second time is prefilled from the database.
                if (this.waage != null)
                {
                    this.edtGewicht2.Focus();
                }
                else
                {
                    this.edtZeit2.EditValue = qry.SelectCurrentDateTime();
                    this.edtGewicht2.Focus();
                }
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (this.firstTimeActivated == true)
            {
                // The flag is cleared before any dialog is shown, so the activation caused by
                // closing that dialog does not reopen it.
                this.firstTimeActivated = false;

                // Only new records have an order source.
                if (this.auftragsAuswahl != null)
                {
                    DataTable dt = null;
                    try
                    {
                        // Reading the orders may fail. The error is only logged and the form
                        // continues without an order.
                        dt = auftragsAuswahl.GetAuftraege(this.dbInstance);
                    }
                    catch (Exception ex)
                    {
                        PELVIVEL.Tools.Log.Writer.Write("ERR: Aufträge für Waage einlesen. " + ex.Message);
                    }

                    // anzeige fenster falls aufträge vorliegen
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The user may pick orders. Only the first selected row is used.
                        frmTableSelect frm = new frmTableSelect(dt);
                        if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK &&
                            (frm.CountSelectedRows > 0))
                        {
                            DataRow drAuswahl = frm.GetSelectedDataRow(0);
                            // Keeps the order's CSV line so that Save can remove it later.
                            this.auftragCSV = drAuswahl["CSV"].ToString();

                            // Modified is cleared before the caption gets the order number and set
                            // afterwards. After picking an order the record always counts as
                            // changed.
                            this.Modified = false;
                            this.Text = this.Text + " für Auftrag " + drAuswahl["AuftragNummer"].ToString();
                            this.Modified = true;

                            // Eingabefelder vorbelegen
                            if (drAuswahl["KUNDE_ID"] != DBNull.Value)
                            {
                                this.lookUpKunde.EditValue = drAuswahl["KUNDE_ID"];
                            }

                            if (drAuswahl["ARTIKEL_ID"] != DBNull.Value)
                            {
                                this.lookUpArtikel.EditValue = drAuswahl["ARTIKEL_ID"];
                            }

                            // Sets the configured case type, cast to decimal to match the Nr
                            // column of the case table.
                            this.lookUpFall.EditValue = (decimal)this.cfgAuftragCSVDfefaultTyp;
                        }
                    }
                }

                // Shows or hides the totals button once the values, including any taken from an
                // order, are in place.
                this.UpdateInfoButtonVisibility();
            }
        }

        /// <summary>
        /// Checks run in a fixed order. The first failing check shows a message and returns false,
        /// which keeps the dialog open. Yes/No questions let the user accept an unusual value.
        /// </summary>
        protected override bool FinishEdit()
        {
            // Case, customer, article, first time and first weight are all required. The second
            // weighing may still be empty.
            if (this.lookUpFall.EditValue == DBNull.Value)
            {
                System.Windows.Forms.MessageBox.Show(this, "Bitte wählen Sie den Geschäftsfall aus.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            if (this.lookUpKunde.EditValue == DBNull.Value)
            {
                System.Windows.Forms.MessageBox.Show(this, "Bitte wählen Sie den Kunden aus.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            if (this.lookUpArtikel.EditValue == DBNull.Value)
            {
                System.Windows.Forms.MessageBox.Show(this, "Bitte wählen Sie den Artikel aus.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            if (this.edtZeit1.EditValue == DBNull.Value)
            {
                System.Windows.Forms.MessageBox.Show(this, "Bitte geben Sie den Zeitpunkt der ersten Wiegung an.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            if (this.edtGewicht1.EditValue == DBNull.Value)
            {
                System.Windows.Forms.MessageBox.Show(this, "Bitte geben Sie das Gewicht für die erste Wiegung an.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            // Weights above 99,999,999 are rejected. 99,999,999 itself is accepted.
            if ((this.edtGewicht1.EditValue != System.DBNull.Value) &&
                (Convert.ToDecimal(this.edtGewicht1.EditValue) > 99999999))
            {
                System.Windows.Forms.MessageBox.Show(this, "Eingaben für das Gewicht von mehr als 99999999kg sind nicht zulässig.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.edtGewicht1.Focus();
                return false;
            }
            if ((this.edtGewicht2.EditValue != System.DBNull.Value) &&
                (Convert.ToDecimal(this.edtGewicht2.EditValue) > 99999999))
            {
                System.Windows.Forms.MessageBox.Show(this, "Eingaben für das Gewicht von mehr als 99999999kg sind nicht zulässig.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.edtGewicht2.Focus();
                return false;
            }

            // The plausibility checks run only when both weights are present.
            if (this.edtGewicht1.EditValue != DBNull.Value && this.edtGewicht2.EditValue != DBNull.Value)
            {
                Decimal decWert1 = Convert.ToDecimal(this.edtGewicht1.EditValue);
                Decimal decWert2 = Convert.ToDecimal(this.edtGewicht2.EditValue);

                // Werterprobung nach Fall
                if (this.lookUpFall.EditValue.ToString() == "1" ||
                    this.lookUpFall.EditValue.ToString() == "3" ||
                    this.lookUpFall.EditValue.ToString() == "5")
                {
                    // Bruttogewicht muss größer sein wie Taragewicht
                    if (decWert1 < decWert2)
                    {
                        // For cases 1, 3 and 5 a first weight below the second prompts a question.
                        // For example, 9,000 then 24,000 asks the user; only Yes continues.
                        if (MessageBox.Show(this, "Bei einer Anlieferung sollte das Gewicht der ersten Wiegung nicht kleiner sein als das Gewicht der zweiten Wiegung." + Environment.NewLine +
                            "Sind Sie sicher, dass Sie den richtigen Geschäftsfall (" + this.lookUpFall.Text + ") ausgewählt haben?",
                            "Eingabehinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
                if (this.lookUpFall.EditValue.ToString() == "2" ||
                    this.lookUpFall.EditValue.ToString() == "4" ||
                    this.lookUpFall.EditValue.ToString() == "6")
                {
                    // Bruttogewicht muss größer sein wie Taragewicht
                    if (decWert2 < decWert1)
                    {
                        // For cases 2, 4 and 6 the direction is reversed: 24,000 then 9,000 asks
                        // the user.
                        if (MessageBox.Show(this, "Bei einer Auslieferung sollte das Gewicht der ersten Wiegung nicht größer sein als das Gewicht der zweiten Wiegung." + Environment.NewLine +
                            "Sind Sie sicher, dass Sie den richtigen Geschäftsfall (" + this.lookUpFall.Text + ") ausgewählt haben?",
                            "Eingabehinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
                // Werterprobung ENDE

                // Nachfrage, falls zweiter Wert identisch mit dem ersten Wert
                if (decWert1 == decWert2)
                {
                    // Equal weights count as an empty weighing and need a Yes. This question can
                    // follow one of the direction questions above.
                    if (MessageBox.Show(this, "Das Gewicht der ersten Wiegung und das Gewicht der zweiten Wiegung sind gleich." + Environment.NewLine +
                        "Wollen Sie eine Leerwiegung speichern?",
                        "Eingabehinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }

            // ISSUE #22465
            // Lagerstelle muss immer eingegeben werden
            if (this.spinLager.EditValue == null || this.spinLager.EditValue == System.DBNull.Value)
            {
                // The storage place is required even though the constructor fills a default,
                // because the user can clear the field.
                this.spinLager.Focus();
                System.Windows.Forms.MessageBox.Show(this, "Die Angabe eines Lagers (Lagernummer) ist erforderlich.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            // ISSUE WaageNr muss immer eingegeben werden; bestehende Werte überschreiben
            if (this.spinWaage.EditValue == null || this.spinWaage.EditValue == System.DBNull.Value)
            {
                // The scale number is required as well.
                this.spinWaage.Focus();
                System.Windows.Forms.MessageBox.Show(this, "Die Angabe der Waage (Nnummer) ist erforderlich.", "Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            //ISSUE #38378: Silo muss nur bei Anlieferung, ausser Leerwiegung angegeben werden
            if (this.cfg_WS_CHARGE_REQ != "0")
            {
                // The silo question applies only when charges are required, the case is 1 or 2 and
                // no silo is chosen.
                if ((this.lookUpFall.EditValue.ToString() == "1" ||
                    this.lookUpFall.EditValue.ToString() == "2"))
                {
                    if (this.lookUpSilo.EditValue == null || this.lookUpSilo.EditValue == System.DBNull.Value)
                    {
                        // The condition reads the weights from the DataRow, not from the controls.
                        // A record whose two weights were both stored before this edit skips the
                        // question.
                        if (dr[(int)Tables.WAAGE.Columns.WG_GW_1] == System.DBNull.Value ||
                           dr[(int)Tables.WAAGE.Columns.WG_GW_2] == System.DBNull.Value)
                        {
                            if (System.Windows.Forms.MessageBox.Show(this, "Es wurde keine Silozelle ausgewählt. Sollen die Eingaben ohne Angabe einer Silozelle gespeichert werden?", "Eingabe Silozelle", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
                                return false;
                        }
                    }
                }
            }

            // The base class decides the final result once all checks have passed.
            return base.FinishEdit();
        }

        /// <summary>
        /// Copies every control value into the DataRow, derives the weight difference, saves the
        /// row, then handles the order line and the optional export. The result is true even when
        /// the export fails, because the row has already been saved by then.
        /// </summary>
        protected override bool Save()
        {
            // The writer for the WAAGE table, used once the row holds all edited values.
            PELVIVEL.Tools.SQL.DataWriter dataWriter = Tables.WAAGE.CreateWriter(dbInstance);

            dr[(int)Tables.WAAGE.Columns.WG_FALL] = this.lookUpFall.EditValue;
            dr[(int)Tables.WAAGE.Columns.KD_ID] = this.lookUpKunde.EditValue;
            // The customer and article names are stored as the lookups' display text alongside
            // their ids.
            dr[(int)Tables.WAAGE.Columns.KD_NAME] = this.lookUpKunde.Text;
            dr[(int)Tables.WAAGE.Columns.ART_ID] = this.lookUpArtikel.EditValue;
            dr[(int)Tables.WAAGE.Columns.ART_NAME] = this.lookUpArtikel.Text;

            dr[(int)Tables.WAAGE.Columns.WG_NR] = this.spinWaage.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_KFZ_1] = this.edtKennzeichen1.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_KFZ_2] = this.edtKennzeichen2.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_FAHRER] = this.edtFahrer.EditValue;

            dr[(int)Tables.WAAGE.Columns.WG_DT_1] = this.edtZeit1.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_GW_1] = this.edtGewicht1.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_TXT_1] = this.edtTxt1.EditValue;
            // The hex and XML scale data reflect the last weighing or a hand-entry reset. An empty
            // XML string is stored as DBNull.
            dr[(int)Tables.WAAGE.Columns.WG_HEX_1] = this.oWaage1Hex;
            dr[(int)Tables.WAAGE.Columns.WG_XML_1] = this.sWaage1FieldsXML == string.Empty ? System.DBNull.Value : (object)this.sWaage1FieldsXML;
            dr[(int)Tables.WAAGE.Columns.WG_DT_2] = this.edtZeit2.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_GW_2] = this.edtGewicht2.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_TXT_2] = this.edtTxt2.EditValue;
            dr[(int)Tables.WAAGE.Columns.WG_HEX_2] = this.oWaage2Hex;
            dr[(int)Tables.WAAGE.Columns.WG_XML_2] = this.sWaage2FieldsXML == string.Empty ? System.DBNull.Value : (object)this.sWaage2FieldsXML;

            dr[(int)Tables.WAAGE.Columns.SILO_ID] = this.lookUpSilo.EditValue;
            // Fahrzeugreinigung vorher
            dr[(int)Tables.WAAGE.Columns.WG_REIN_KFZ1] = this.cboxReinKfz1.EditValue;
            // Mähdrescherreinigung vorher
            dr[(int)Tables.WAAGE.Columns.WG_REIN_MDR] = this.cboxReinMdr.EditValue;
            // Vorfrucht/Vorladung
            dr[(int)Tables.WAAGE.Columns.WG_VORFRACHT] = this.edtVorfracht.EditValue;
            // Vorfrucht/Vorladung 2
            dr[(int)Tables.WAAGE.Columns.WG_VORFRACHT2] = this.edtVorfracht2.EditValue;
            // Vorfrucht/Vorladung 3
            dr[(int)Tables.WAAGE.Columns.WG_VORFRACHT3] = this.edtVorfracht3.EditValue;
            // Ackerschlag
            dr[(int)Tables.WAAGE.Columns.WG_ACKERSCHLAG] = this.edtAckerschlag.EditValue;
            // Muster vorhanden
            dr[(int)Tables.WAAGE.Columns.WG_MUSTER] = this.cboxMuster.EditValue;
            // Sensorische Prüfung
            dr[(int)Tables.WAAGE.Columns.WG_SENSO] = this.cboxSenso.EditValue;
            // Herkunft Österreich
            dr[(int)Tables.WAAGE.Columns.WG_HKFT] = this.cboxHkft.EditValue;
            // Anm
            dr[(int)Tables.WAAGE.Columns.WG_ANM] = this.edtAnm.EditValue;
            // The storage place is copied last among the plain fields.
            dr[(int)Tables.WAAGE.Columns.WG_LAGER] = this.spinLager.EditValue;

            if (this.edtGewicht1.EditValue != DBNull.Value && this.edtGewicht2.EditValue != DBNull.Value)
            {
                // The difference is first weight minus second weight. A delivery of 24,000 then
                // 9,000 stores 15,000; an outgoing load of 9,000 then 24,000 stores -15,000. With
                // either weight missing the column becomes DBNull.
                dr[(int)Tables.WAAGE.Columns.WG_GW_DIFF] = (Convert.ToDecimal(this.edtGewicht1.EditValue) - Convert.ToDecimal(this.edtGewicht2.EditValue));
            }
            else
            {
                dr[(int)Tables.WAAGE.Columns.WG_GW_DIFF] = System.DBNull.Value;
            }

            // Persists the row. The order deletion and export below happen only after this call
            // returns.
            dataWriter.SaveModified(dr);

            // update auftrag-verwalter
            if ((this.auftragsAuswahl != null) && !String.IsNullOrEmpty(this.auftragCSV) && this.cfgAuftragCSVDelete)
            {
                // A failed deletion of the order line is logged and does not stop the save.
                try
                {
                    this.auftragsAuswahl.DeleteLine(this.auftragCSV);
                }
                catch (Exception ex)
                {
                    PELVIVEL.Tools.Log.Writer.Write("ERR: Zeile '" + this.auftragCSV + "' aus Auftragsdatei für Waage löschen. " + ex.Message);
                }
            }

            // Export nach Programm Waage falls CFG Gesetzt wurde
            string exportPathForError = string.Empty;
            try
            {
                // The export happens only when the second weight was editable in this session.
                // Reopening a record whose second weight was already stored does not export it
                // again.
                if (!this.edtGewicht2.Properties.ReadOnly)
                {
                    // die zweite Wiegung ist erfolgt
                    if ((this.edtGewicht2.EditValue != System.DBNull.Value) && (this.edtGewicht2.EditValue != null))
                    {
                        // es wird nur dann exportiert, wenn ExportPath für 'Waage' und Geschäftsfall hinterlegt wurde
                        CFG cfg = new CFG(dbInstance);
                        // Both the export path and the list of cases must be configured; a null or
                        // DBNull value in either skips the export.
                        object value = cfg.SC_EXPORTPATHWAAGE;
                        object valueFall = cfg.SC_EXPORTFALLWAAGE;
                        if (value != null && value != DBNull.Value &&
                            valueFall != null && valueFall != DBNull.Value)
                        {
                            string tmpStr = valueFall.ToString();
                            // The case list is separated by semicolons. With "1;3" a record of
                            // case 1 is exported and one of case 2 is not.
                            ReadOnlyCollection<string> cfgFalls = new ReadOnlyCollection<string>(tmpStr.Split(';'));
                            if (cfgFalls.Contains(dr[(int)Tables.WAAGE.Columns.WG_FALL].ToString()))
                            {
                                exportPathForError = value.ToString();
                                // A path that ends in a backslash is treated as a folder, and
                                // waage.txt is appended to it.
                                if (exportPathForError.EndsWith(@"\"))
                                {
                                    exportPathForError += string.Format("waage.txt");
                                }

                                // The file is opened in append mode, so each exported weighing
                                // adds to the existing file.
                                StreamWriter sw = new StreamWriter(exportPathForError, true);

                                // The record is written in the format of the export wizard page.
                                pageWizardExportSCWaageFinish.WriteRecord(sw, dr, dbInstance);
                                sw.Close();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The row is already saved at this point, so the error is only shown and logged
                // and Save still reports success.
                System.Windows.Forms.MessageBox.Show(this, "Beim exportieren der Wiegung nach '" + exportPathForError + "' ist ein Fehler aufgetreten." + Environment.NewLine +
                    "Fehlertext:" + Environment.NewLine + ex.Message + Environment.NewLine +
                    Environment.NewLine + "Wenn die Ursache für den Fehler beseitigt wurde, kann der Export von der Liste aller Verwiegungen nachgeholt werden.", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                PELVIVEL.Tools.Log.Writer.Write("ERR: Exportieren der Wiegung nach " + exportPathForError + ". " + ex.Message);
                return true;
            }

            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Hands over to the base dialog flow, which calls FinishEdit and Save.
            OnOk();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hands over to the base cancel flow.
            OnCancel();
        }

        /// <summary>
        /// Makes one reading from the scale and returns false if the reading itself fails, or if
        /// reading the "Fehler" or "Stillstand" field leaves a non-empty LastError. Callers show
        /// LastError to the user and offer a retry.
        /// </summary>
        private bool Wiegung()
        {
            if (waage.Wiegung() == false)
            {
                return false;
            }
            // XML Decoding
            waage.GetFieldValuesAsXML(waage.GetLastReceivedBufferAsByteArray());
            waage.GetLastReceivedBufferAsHexString();

            // Check auf Waagenfehler
            if (waage.HasField("Fehler") == true)
            {
                // The field is read only so that WaageBase sets LastError when it reports an
                // error. The returned value is not used.
                waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Fehler");
                if (waage.LastError != string.Empty)
                {
                    return false;
                }
            }

            if (waage.HasField("Stillstand") == true)
            {
                // Same for the standstill field.
                waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Stillstand");
                if (waage.LastError != string.Empty)
                {
                    return false;
                }
            }
            // Ende Waagenfehler
            return true;
        }

        /// <summary>
        /// Asks the scale for the first weighing and repeats until a reading succeeds or the user
        /// declines. Declining leaves the weight and time fields unchanged.
        /// </summary>
        private void btnGewicht1_Click(object sender, EventArgs e)
        {
            while (Wiegung() == false)
            {
                // Each failed attempt is logged as a warning before the user is asked.
                PELVIVEL.Tools.Log.Writer.Write("WRN: Fehler bei 1. Verwiegung. " + waage.LastError);
                if (MessageBox.Show(this, waage.LastError + Environment.NewLine + "Gewichtsabfrage von Waage wiederholen?", "Waagenanschluss", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    // Moves focus past the button either way, so Enter continues through the form.
                    btnGewicht1.Parent.FindForm().SelectNextControl(btnGewicht1, true, true, true, true);
                    return;
                }
            }

            // Decoding is Ok - write to fields
            sWaage1FieldsXML = waage.GetFieldValuesAsXML(waage.GetLastReceivedBufferAsByteArray());
            oWaage1Hex = waage.GetLastReceivedBufferAsHexString();
            // The weight comes from the "Brutto" field of the received buffer.
            this.edtGewicht1.EditValue = waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Brutto");
            if (waage.HasField("Zeit") == true)
            {
                // The scale's own time is used when the protocol has a "Zeit" field; otherwise the
                // database clock is used.
                this.edtZeit1.EditValue = waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Zeit");
            }
            else
            {
                this.edtZeit1.EditValue = this.dbInstance.CreateQuery().SelectCurrentDateTime();
            }

            // Ende Wiegung
            btnGewicht1.Parent.FindForm().SelectNextControl(btnGewicht1, true, true, true, true);
        }

        /// <summary>
        /// Second weighing, same flow as btnGewicht1_Click but filling the second-weighing fields.
        /// </summary>
        private void btnGewicht2_Click(object sender, EventArgs e)
        {
            while (Wiegung() == false)
            {
                PELVIVEL.Tools.Log.Writer.Write("WRN: Fehler bei 2. Verwiegung. " + waage.LastError);
                if (MessageBox.Show(this, waage.LastError + Environment.NewLine + "Gewichtsabfrage von Waage wiederholen?", "Waagenanschluss", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    btnGewicht2.Parent.FindForm().SelectNextControl(btnGewicht2, true, true, true, true);
                    return;
                }
            }

            // Decoding OK - write to fields
            sWaage2FieldsXML = waage.GetFieldValuesAsXML(waage.GetLastReceivedBufferAsByteArray());
            oWaage2Hex = waage.GetLastReceivedBufferAsHexString();
            // The "Brutto" field is used for the second weighing too.
            this.edtGewicht2.EditValue = waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Brutto");
            if (waage.HasField("Zeit") == true)
            {
                this.edtZeit2.EditValue = waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Zeit");
            }
            else
            {
                this.edtZeit2.EditValue = this.dbInstance.CreateQuery().SelectCurrentDateTime();
            }

            // Ende Wiegung
            btnGewicht2.Parent.FindForm().SelectNextControl(btnGewicht2, true, true, true, true);
        }

        /// <summary>
        /// Lists each received scale field as "name: value". For
        /// &lt;Fields&gt;&lt;Brutto&gt;24000&lt;/Brutto&gt;&lt;/Fields&gt; the message contains the
        /// line "  Brutto: 24000". An empty or null string shows the hand-entry text instead.
        /// </summary>
        private void ShowInfoGewicht(string sWaageFieldsXML)
        {
            string sMsg = string.Empty;
            if (sWaageFieldsXML != null &&
                !string.IsNullOrEmpty(sWaageFieldsXML))
            {
                sMsg += "Von der Waage empfangene Daten:";
                sMsg += Environment.NewLine;
                sMsg += "-------------------------------";
                sMsg += Environment.NewLine;

                XmlDocument xmlDoc = new XmlDocument();
                // No external resources are resolved while the received XML is parsed.
                xmlDoc.XmlResolver = null;

                // string-XML (verläuft immer mit einem BOM string, deshalb index 1)
                xmlDoc.LoadXml(sWaageFieldsXML.Substring(1));

                // anhand von XPath die Elemente des XML filtern
                XmlNodeList nodes = xmlDoc.SelectNodes("Fields/*");
                foreach (XmlNode nodesHeader in nodes)
                {
                    sMsg += "  ";
                    sMsg += nodesHeader.Name;
                    sMsg += ": ";
                    sMsg += nodesHeader.InnerText.Trim();
                    sMsg += Environment.NewLine;
                }
            }
            else
            {
                // Shown after hand entry, when the XML has been cleared.
                sMsg = "Handerfassung - Keine Waagedaten vorhanden.";
            }

            MessageBox.Show(this, sMsg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnInfoGewicht1_Click(object sender, EventArgs e)
        {
            // Shows the first weighing's stored fields.
            this.ShowInfoGewicht(this.sWaage1FieldsXML);
        }

        private void btnInfoGewicht2_Click(object sender, EventArgs e)
        {
            // Shows the second weighing's stored fields.
            this.ShowInfoGewicht(this.sWaage2FieldsXML);
        }

        /// <summary>
        /// Runs before each change of the first weight. A change typed while the editor is active,
        /// while scale data is present, asks whether the scale reading should be discarded. Yes
        /// clears the hex and XML so that Save stores hand entry; No cancels the change.
        /// </summary>
        private void edtGewicht1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // prüfen ob editor aktiv, dann darf überschrieben werden
            if ((this.edtGewicht1.IsEditorActive == true) &&
                (oWaage1Hex != null && oWaage1Hex != System.DBNull.Value && !string.IsNullOrEmpty(oWaage1Hex.ToString())))
            {
                if (MessageBox.Show(this, "Soll die automatische Wiegung verworfen und das Gewicht per Hand erfasst werden?", "Handerfassung", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Handerfassung - Waagewerte löschen
                    this.oWaage1Hex = System.DBNull.Value;
                    this.sWaage1FieldsXML = string.Empty;
                }
                else
                {
                    // Eingabe nicht in das Feld zulassen
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same rule for the second weight, except that the condition checks Focused rather than
        /// IsEditorActive.
        /// </summary>
        private void edtGewicht2_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // prüfen ob editor aktiv, dann darf überschrieben werden
            if ((this.edtGewicht2.Focused) &&
                (oWaage2Hex != null && oWaage2Hex != System.DBNull.Value && !string.IsNullOrEmpty(oWaage2Hex.ToString())))
            {
                if (MessageBox.Show(this, "Soll die automatische Wiegung verworfen und das Gewicht per Hand erfasst werden?", "Handerfassung", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Handerfassung - Waagewerte löschen
                    this.oWaage2Hex = System.DBNull.Value;
                    this.sWaage2FieldsXML = string.Empty;
                }
                else
                {
                    // Eingabe nicht in das Feld zulassen
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the silo list for the new case. The chosen silo is remembered and assigned
        /// again afterwards.
        /// </summary>
        private void lookUpFall_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Loaded)
            {
                object si_id = this.lookUpSilo.EditValue;

                // A cleared case gives DBNull, whose string is empty, so the general silo list is
                // used.
                switch (this.lookUpFall.EditValue.ToString())
                {
                    case "1":
                    case "2":
                        PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(
                            this.lookUpSilo,
                            this.dbInstance.GetCachedQueryTable(Tables.SILO.LookUpStatementKorn(DBNull.Value, this.cfg_WS_CHARGE_OPENONLY == "1"), false));
                        break;
                    case "3":
                    case "4":
                        PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(
                            this.lookUpSilo,
                            this.dbInstance.GetCachedQueryTable(Tables.SILO.LookUpStatementMehl(DBNull.Value, this.cfg_WS_CHARGE_OPENONLY == "1"), false));
                        break;
                    default:
                        PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(
                            this.lookUpSilo,
                            this.dbInstance.GetCachedQueryTable(Tables.SILO.LookUpStatement(DBNull.Value, this.cfg_WS_CHARGE_OPENONLY == "1"), false));
                        break;
                }

                // Restores the silo chosen before the list was rebuilt.
                this.lookUpSilo.EditValue = si_id;

                // The case also affects the totals button.
                this.UpdateInfoButtonVisibility();
            }
        }

        private void lookUpKunde_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Loaded)
            {
                // Customer changes update the totals button once the form is loaded.
                this.UpdateInfoButtonVisibility();
            }
        }

        private void lookUpArtikel_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Loaded)
            {
                // Article changes update the totals button once the form is loaded.
                this.UpdateInfoButtonVisibility();
            }
        }

        /// <summary>
        /// The totals button is shown only when case, customer and article all hold a value; a null
        /// or DBNull in any of them hides it.
        /// </summary>
        private void UpdateInfoButtonVisibility()
        {
            if ((this.lookUpFall.EditValue == null) ||
                (this.lookUpFall.EditValue == DBNull.Value) ||
                (this.lookUpArtikel.EditValue == null) ||
                (this.lookUpArtikel.EditValue == DBNull.Value) ||
                (this.lookUpKunde.EditValue == null) ||
                (this.lookUpKunde.EditValue == DBNull.Value))
            {
                this.btnInfo.Visible = false;
                return;
            }

            this.btnInfo.Visible = ((this.lookUpFall.EditValue != null) && (this.lookUpFall.EditValue != DBNull.Value));
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            if ((this.lookUpArtikel.EditValue != null) &&
                (this.lookUpArtikel.EditValue != DBNull.Value) &&
                (this.lookUpKunde.EditValue != null) &&
                (this.lookUpKunde.EditValue != DBNull.Value))
            {
                // Cases 2, 4 and 6 count as outgoing; every other case sums incoming weighings.
                Boolean ausgang = (this.lookUpFall.EditValue.ToString() == "2" ||
                    this.lookUpFall.EditValue.ToString() == "4" ||
                    this.lookUpFall.EditValue.ToString() == "6");
                // Sums the weighings of the current business year for this customer and article in
                // the chosen direction.
                Decimal summe = (ausgang ?
                    WAAGE.SelectSumAusgangGJahr(this.dbInstance, this.lookUpKunde.EditValue, this.lookUpArtikel.EditValue) :
                    WAAGE.SelectSumEingangGJahr(this.dbInstance, this.lookUpKunde.EditValue, this.lookUpArtikel.EditValue));
                DataTable dtArtikel = ARTIKEL.Select(this.dbInstance, this.lookUpArtikel.EditValue);                
                DataTable dtKunde= KUNDE.Select(this.dbInstance, this.lookUpKunde.EditValue);

                // Nothing is shown unless exactly one article row and one customer row are found.
                if (dtArtikel.Rows.Count == 1 &&
                    dtKunde.Rows.Count == 1)
                {                    
                    // The message lists customer number and name, article number and name, and the
                    // year's total in kg.
                    String text = "Informationen zu Verwiegungen für " + Environment.NewLine + Environment.NewLine;
                    text += " KUNDE    " + dtKunde.Rows[0][(int)KUNDE.Columns.KD_NR].ToString() + " - " + dtKunde.Rows[0][(int)KUNDE.Columns.KD_NAME].ToString() + Environment.NewLine;
                    text += " ARTIKEL  " + dtArtikel.Rows[0][(int)ARTIKEL.Columns.ART_NR].ToString() + " - " + dtArtikel.Rows[0][(int)ARTIKEL.Columns.ART_NAME].ToString() + Environment.NewLine;
                    text += Environment.NewLine;
                    text += "Im Geschäftsjahr " + dbInstance.GJahr.ToString() + " verwogene ";
                    text += (ausgang ? "Ausgänge: " : "Eingänge: ");
                    text += summe.ToString() + " kg" + Environment.NewLine;

                    // erfolgsabhängig für Kontrakt
                    AuftraegeKontrakt kontraktDaten = new AuftraegeKontrakt(new CFG(dbInstance));
                    // Contract figures are added only for outgoing cases and only when a contract
                    // file path is configured.
                    if (ausgang &&
                        !String.IsNullOrEmpty(kontraktDaten.FullPathToAuftraegeKontrakt))
                    {
                        try
                        {
                            Decimal kontraktSumme = kontraktDaten.GetKontraktSum(this.dbInstance, dtKunde.Rows[0], dtArtikel.Rows[0], null);
                            // A contract sum of 0 is reported as no contracts.
                            if (kontraktSumme == 0)
                            {
                                text += Environment.NewLine + "Keine Kontrakte für Kunde/Artikel" + Environment.NewLine;
                            }
                            else
                            {
                                text += Environment.NewLine + "Summe ermittelter Kontrakte : " + kontraktSumme.ToString() + " kg" + Environment.NewLine;
                                // With contracts of 50,000 and a total of 42,000 the message shows
                                // "Rest: 8000 kg". With a total of 55,000 it shows an overrun of
                                // 5,000 kg. An exact match of 50,000 falls into the overrun branch
                                // with 0 kg.
                                if (kontraktSumme - summe > 0)
                                {
                                    text += "Rest: " + (kontraktSumme - summe).ToString() + " kg" + Environment.NewLine;
                                }
                                else
                                {
                                    text += "Überschritten um " + (summe - kontraktSumme).ToString() + " kg" + Environment.NewLine;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A failure while reading the contract file is added to the message
                            // text instead of ending the display.
                            text += Environment.NewLine + "Kontrakdatei kann wegen eines Fehlers nicht ausgewertet werden." + Environment.NewLine + ex.Message + Environment.NewLine;
                        }
                    }
                

                    // Shows the collected figures in one information box.
                    MessageBox.Show(this, text, "Summen und Statistik", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
