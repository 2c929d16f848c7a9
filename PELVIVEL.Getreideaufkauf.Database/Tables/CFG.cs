/*
 * Reads and writes named settings kept as key/value rows in the MAP_CFG table, using one query
 * object created from the database instance. Most members build a key and go through GetValue and
 * SetValue, and typed getters substitute a fixed default when the row is missing. SetValue
 * replaces a row by deleting and reinserting it, logs the change, and treats a null value as
 * removal. The WG_NAME and FA_WERBUNG families are replaced or read all at once by LIKE pattern.
 * SetKundeDisplayFormatSelectByCfgValue turns one setting into a SQL fragment stored in a static
 * field of KUNDE.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.Database.Tables
{
    public class CFG
    {
        #region private vars & constructor

        /// <summary>
        /// One query object serves every call, and parameters set by one method stay on it. For
        /// that reason each method sets all the parameters its own statement uses before executing.
        /// </summary>
        private ISQLQuery qry;

        /// <summary>
        /// The query is created once, so a CFG stays bound to the database instance it was built
        /// with.
        /// </summary>
        public CFG(Instance dbInstance)
        {
            qry = dbInstance.CreateQuery();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Exposes the shared query object, so outside callers work on the same parameters as this
        /// class.
        /// </summary>
        public ISQLQuery Query
        {
            get { return qry; }
        }

        #endregion

        #region public functions

        /// <summary>
        /// Liefert den Wert des Systenwertes
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <returns>Wert</returns>
        public object GetValue(string key)
        {
            // Returns whatever ExecuteScalar yields; the typed getters below treat both null and
            // DBNull as a missing key.
            qry.SetParam("cfg_key", key);
            return qry.ExecuteScalar("SELECT CFG_VAL FROM MAP_CFG WHERE CFG_KEY = :cfg_key");

        }

        /// <summary>
        /// Setzt einen Systenwertes neu
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <param name="value">Wert</param>
        public void SetValue(string key, object value)
        {
            // Keys of 50 characters or more are logged and ignored: nothing is deleted or written.
            if (key.Length >= 50)
            {
                PELVIVEL.Tools.Log.Writer.Write("ERR: Systemwert Schlüssel zu lang. Schlüssel: " + key);
                return;
            }
            qry.SetParam("cfg_key", key);
            qry.SetParam("cfg_val", value);
            // The row is always deleted first, so a key written here ends with a single row, and a
            // null or DBNull value simply leaves the key deleted.
            qry.ExecuteCommand("DELETE FROM MAP_CFG WHERE CFG_KEY = :cfg_key", SQLQueryType.SQLUpdateData);
            if (value != null && value != DBNull.Value)
            {
                qry.ExecuteCommand("INSERT INTO MAP_CFG (CFG_KEY, CFG_VAL) VALUES (:cfg_key, :cfg_val)", SQLQueryType.SQLUpdateData);
                // Keys starting with CLIENT_ are stored without a change log entry. PWD_ADMIN and
                // SC_CONNECT are logged with the value masked.
                if (!key.StartsWith("CLIENT_"))
                {
                    if (key == "PWD_ADMIN" || key == "SC_CONNECT")
                    {
                        PELVIVEL.Tools.Log.Writer.Write("INF: Systemwert geändert. (" + key + "=*****)");
                    }
                    else
                    {
                        PELVIVEL.Tools.Log.Writer.Write("INF: Systemwert geändert. (" + key + "=" + value.ToString() + ")");
                    }
                }
            }
            else
            {
                // Deletions are logged for every key, CLIENT_ keys included.
                PELVIVEL.Tools.Log.Writer.Write("INF: Systemwert gelöscht. (" + key + ")");
            }
        }

        #endregion

        #region MAP Systeminterne Werte

        /// <summary>
        /// The properties below map one-to-one onto keys. Each get runs a query on every access and
        /// returns null or DBNull when the row is missing. Each set goes through SetValue, so
        /// assigning null deletes the key.
        /// </summary>
        public object SC_SYNCOPT
        {
            set
            {
                SetValue("SC_SYNCOPT", value);
            }
            get 
            {
                return GetValue("SC_SYNCOPT");
            }
        }

        public object SC_SYNCDATE
        {
            set
            {
                SetValue("SC_SYNCDATE", value);
            }
            get
            {
                return GetValue("SC_SYNCDATE");
            }
        }

        public object SC_SYNCLOCK
        {
            set
            {
                SetValue("SC_SYNCLOCK", value);
            }
            get
            {
                return GetValue("SC_SYNCLOCK");
            }
        }
        public object SC_VERSION
        {
            set
            {
                SetValue("SC_VERSION", value);
            }
            get
            {
                return GetValue("SC_VERSION");
            }
        }
        public object SC_MANDANT
        {
            set
            {
                SetValue("SC_MANDANT", value);
            }
            get
            {
                return GetValue("SC_MANDANT");
            }
        }
        /// <summary>
        /// Typed string properties return a fixed default when the row is missing. For example,
        /// after SC_KZPAUSCH is set to null the row is gone and the getter returns "0".
        /// </summary>
        public string SC_KZPAUSCH
        {
            set
            {
                SetValue("SC_KZPAUSCH", value);
            }
            get
            {
                object val = GetValue("SC_KZPAUSCH");
                return val == null || val == DBNull.Value ? "0" : val.ToString();
            }
        }
        /// <summary>
        /// SetValue masks this value in its change log entry.
        /// </summary>
        public object SC_CONNECT
        {
            set
            {
                SetValue("SC_CONNECT", value);
            }
            get { return GetValue("SC_CONNECT"); }
        }
        public object SC_PATH
        {
            set
            {
                SetValue("SC_PATH", value);
            }
            get
            {
                return GetValue("SC_PATH");
            }
        }
        public object SC_IMPORTFILEKONTRAKT
        {
            set
            {
                SetValue("SC_IMPORTFILEKONTRAKT", value);
            }
            get
            {
                return GetValue("SC_IMPORTFILEKONTRAKT");
            }
        }
        public object SC_IMPORTFILEWAAGE
        {
            set
            {
                SetValue("SC_IMPORTFILEWAAGE", value);
            }
            get
            {
                return GetValue("SC_IMPORTFILEWAAGE");
            }
        }
        /// <summary>
        /// Stored as text and read back with Convert.ToInt16. A missing row gives 4, and stored
        /// text that is not a number throws FormatException.
        /// </summary>
        public int SC_AUFTRAGWAAGE_TYP
        {
            set
            {
                SetValue("SC_AUFTRAGWAAGE_TYP", value.ToString());
            }
            get
            {
                object val = GetValue("SC_AUFTRAGWAAGE_TYP");
                return val == null || val == DBNull.Value ? 4 : Convert.ToInt16(val.ToString());
            }
        }
        /// <summary>
        /// Written as "1" or "0". On reading, a missing row counts as true, and so does any stored
        /// text other than "0"; for example, "no" reads as true.
        /// </summary>
        public bool SC_AUFTRAGWAAGE_DEL
        {
            set
            {
                SetValue("SC_AUFTRAGWAAGE_DEL", value ? "1" : "0");
            }
            get
            {
                object val = GetValue("SC_AUFTRAGWAAGE_DEL");
                return val == null || val == DBNull.Value ? true : val.ToString() != "0";
            }
        }
        public object SC_EXPORTPATHWARE
        {
            set
            {
                SetValue("SC_EXPORTPATHWARE", value);
            }
            get
            {
                return GetValue("SC_EXPORTPATHWARE");
            }
        }
        public object SC_EXPORTPATHFIBU
        {
            set
            {
                SetValue("SC_EXPORTPATHFIBU", value);
            }
            get
            {
                return GetValue("SC_EXPORTPATHFIBU");
            }
        }
        public object SC_EXPORTCODEPAGE
        {
            set
            {
                SetValue("SC_EXPORTCODEPAGE", value);
            }
            get
            {
                return GetValue("SC_EXPORTCODEPAGE");
            }
        }
        public object SC_EXPORTPATHWAAGE
        {
            set
            {
                SetValue("SC_EXPORTPATHWAAGE", value);
            }
            get
            {
                return GetValue("SC_EXPORTPATHWAAGE");
            }
        }
        public object SC_EXPORTFALLWAAGE
        {
            set
            {
                SetValue("SC_EXPORTFALLWAAGE", value);
            }
            get
            {
                return GetValue("SC_EXPORTFALLWAAGE");
            }
        }
        public object SC_EXPORTLAGERWARE
        {
            set
            {
                SetValue("SC_EXPORTLAGERWARE", value);
            }
            get
            {
                return GetValue("SC_EXPORTLAGERWARE");
            }
        }
    
        public object SC_ALLOW_EDIT
        {
            set
            {
                SetValue("SC_ALLOW_EDIT", value);
            }
            get
            {
                return GetValue("SC_ALLOW_EDIT");
            }
        }
        /// <summary>
        /// EXP_FMT_FIBU and EXP_FMT_WAWI both read as "SC" when unset.
        /// </summary>
        public string EXP_FMT_FIBU
        {
            set
            {
                SetValue("EXP_FMT_FIBU", value);
            }
            get
            {
                object val = GetValue("EXP_FMT_FIBU");
                return val == null || val == DBNull.Value ? "SC" : val.ToString();
            }
        }
        public string EXP_FMT_WAWI
        {
            set
            {
                SetValue("EXP_FMT_WAWI", value);
            }
            get
            {
                object val = GetValue("EXP_FMT_WAWI");
                return val == null || val == DBNull.Value ? "SC" : val.ToString();
            }
        }
        public object BMD_EXPORTPATHWARE
        {
            set
            {
                SetValue("BMD_EXPORTPATHWARE", value);
            }
            get
            {
                return GetValue("BMD_EXPORTPATHWARE");
            }
        }
        public object BMD_EXPORTPATHFIBU
        {
            set
            {
                SetValue("BMD_EXPORTPATHFIBU", value);
            }
            get
            {
                return GetValue("BMD_EXPORTPATHFIBU");
            }
        }
        /// <summary>
        /// Reads as "ER1" when unset; BMD_BS_AR below reads as "AR1" in the same case.
        /// </summary>
        public string BMD_BS_ER
        {
            set
            {
                SetValue("BMD_BS_ER", value);
            }
            get
            {
                object val = GetValue("BMD_BS_ER");
                return val == null || val == DBNull.Value ? "ER1" : val.ToString();
            }
        }
        public string BMD_BS_AR
        {
            set
            {
                SetValue("BMD_BS_AR", value);
            }
            get
            {
                object val = GetValue("BMD_BS_AR");
                return val == null || val == DBNull.Value ? "AR1" : val.ToString();
            }
        }
        /// <summary>
        /// Reads and writes the key WG_NR_AUSWAHL, not a key named after the property, and reads as
        /// "0" when unset.
        /// </summary>
        public string WG_NR_ENABLED
        {
            set
            {
                SetValue("WG_NR_AUSWAHL", value);
            }
            get
            {
                object val = GetValue("WG_NR_AUSWAHL");
                return val == null || val == DBNull.Value ? "0" : val.ToString();
            }
        }
        /// <summary>
        /// The key is built from the number, so nr 3 addresses WG_NAME_3.
        /// </summary>
        public object WG_NAME_N_get(short nr)
        {
            return GetValue("WG_NAME_" + nr.ToString());
        }
        public void WG_NAME_N_set(short nr, object value)
        {
            SetValue("WG_NAME_" + nr.ToString(), value);
        }
        /// <summary>
        /// Reverse lookup: the select filters by stored value only, and the returned key has its
        /// WG_NAME_ prefix removed and is parsed as a number, so a row WG_NAME_3 holding name gives
        /// 3. Returns -1 for an empty name or when no row holds that value.
        /// </summary>
        public short WG_NR_N_get(string name)
        {
            if (string.IsNullOrEmpty(name)) { return -1; }
            qry.SetParam("cfg_val", name);
            object val = qry.ExecuteScalar("SELECT CFG_KEY FROM MAP_CFG WHERE CFG_VAL = :cfg_val");
            if (val == null || val == DBNull.Value) { return -1; }
            return short.Parse((val.ToString()).Replace("WG_NAME_", ""));
        }
        public Dictionary<short, object> WG_NAME_N
        {
            set 
            {
                // Assigning replaces the whole family. Every key starting with WG_NAME is deleted
                // first, then each non-null entry is written through SetValue, so numbers left out
                // of the dictionary disappear and each write is logged.
                this.qry.ExecuteCommand("DELETE FROM MAP_CFG WHERE CFG_KEY LIKE 'WG_NAME%'", SQLQueryType.SQLUpdateData);
                foreach(short key in value.Keys)
                {
                    if (value[key] != null && value[key] != DBNull.Value)
                    {
                        SetValue("WG_NAME_" + key.ToString(), value[key]);
                    }
                }
            }
            get
            {
                // The loop reads the result rows from the same query object that ran this select.
                // The text after WG_NAME_ in each key becomes the dictionary key, so WG_NAME_12
                // gives 12.
                this.qry.ExecuteCommand("SELECT CFG_KEY, CFG_VAL FROM MAP_CFG WHERE CFG_KEY LIKE 'WG_NAME%' ORDER BY CFG_KEY", SQLQueryType.SQLSelect);
                Dictionary<short, object> values = new Dictionary<short, object>();
                for (int i = 0; i < qry.GetRowCount(); i++)
                {
                    values.Add(short.Parse(qry[i, 0].ToString().Replace("WG_NAME_","")), qry[i, 1]);
                }
                return values; 
            }
        }
        /// <summary>
        /// The counter key carries the year padded to four digits, so jahr 987 reads WS_NR_0987. A
        /// missing key starts the sequence at 1.
        /// </summary>
        public int WS_NR_GetNextValue(int jahr)
        {
            object val = GetValue("WS_NR_" + String.Format("{0:0000}", jahr));
            return val == null || val == DBNull.Value ? 1 : Convert.ToInt32(val);
        }
        /// <summary>
        /// Nothing here increments the counter: the value passed is stored as is and returned by
        /// the next WS_NR_GetNextValue for that year.
        /// </summary>
        public void WS_NR_SetNextValue(int jahr, int val)
        {
        this.SetValue("WS_NR_" + String.Format("{0:0000}", jahr), val);
        }
        /// <summary>
        /// A composite format string with placeholders {0} and {1}; the default applies when the
        /// key is unset.
        /// </summary>
        public string WS_NR_FORMAT
        {
            get
            {
                object val = GetValue("WS_NR_FORMAT");
                return val == null || val == DBNull.Value ? @"{0:yy}{1:0000}" : val.ToString();
            }
            set
            {
                SetValue("WS_NR_FORMAT", value);
            }
        }
        /// <summary>
        /// Reads as "0" when unset, as WS_CHARGE_OPENONLY below does.
        /// </summary>
        public string WS_NR_MANUELL
        {
            set
            {
                SetValue("WS_NR_MANUELL", value);
            }
            get
            {
                object val = GetValue("WS_NR_MANUELL");
                return val == null || val == DBNull.Value ? "0" : val.ToString();
            }
        }
        /// <summary>
        /// Unlike the neighbouring flags, this one reads as "1" when unset.
        /// </summary>
        public string WS_CHARGE_REQ
        {
            set
            {
                SetValue("WS_CHARGE_REQ", value);
            }
            get
            {
                object val = GetValue("WS_CHARGE_REQ");
                return val == null || val == DBNull.Value ? "1" : val.ToString();
            }
        }
        public string WS_CHARGE_OPENONLY
        {
            set
            {
                SetValue("WS_CHARGE_OPENONLY", value);
            }
            get
            {
                object val = GetValue("WS_CHARGE_OPENONLY");
                return val == null || val == DBNull.Value ? "0" : val.ToString();
            }
        }

        /// <summary>
        /// Uses the same per-year counter scheme as WS_NR with RG_NR_ keys, such as RG_NR_0987,
        /// starting at 1.
        /// </summary>
        public int RG_NR_GetNextValue(int jahr)
        {
            object val = GetValue("RG_NR_" + String.Format("{0:0000}", jahr));
            return val == null || val == DBNull.Value ? 1 : Convert.ToInt32(val);
        }
        public void RG_NR_SetNextValue(int jahr, int val)
        {
            this.SetValue("RG_NR_" + String.Format("{0:0000}", jahr), val);
        }
        public string RG_NR_FORMAT
        {
            get
            {
                object val = GetValue("RG_NR_FORMAT");
                return val == null || val == DBNull.Value ? @"{0:yy}/{1:0000}" : val.ToString();
            }
            set
            {
                SetValue("RG_NR_FORMAT", value);
            }
        }

        /// <summary>
        /// Uses the same per-year counter scheme under CH_NR_ keys, starting at 1 when unset.
        /// </summary>
        public int CH_NR_GetNextValue(int jahr)
        {
            object val = GetValue("CH_NR_" + String.Format("{0:0000}", jahr));
            return val == null || val == DBNull.Value ? 1 : Convert.ToInt32(val);
        }
        public void CH_NR_SetNextValue(int jahr, int val)
        {
            this.SetValue("CH_NR_" + String.Format("{0:0000}", jahr), val);
        }
        /// <summary>
        /// In the default format, "__-" and "/" sit outside the braces, so they are literal text
        /// emitted unchanged.
        /// </summary>
        public string CH_NR_FORMAT
        {
            get
            {
                object val = GetValue("CH_NR_FORMAT");
                return val == null || val == DBNull.Value ? "__-{0:yyyy}/{1:000}" : val.ToString();
            }
            set
            {
                SetValue("CH_NR_FORMAT", value);
            }
        }
        public object FA_NAME
        {
            set
            {
                SetValue("FA_NAME", value);
            }
            get
            {
                return GetValue("FA_NAME");
            }
        }
        public object FA_ADRESSE
        {
            set
            {
                SetValue("FA_ADRESSE", value);
            }
            get
            {
                return GetValue("FA_ADRESSE");
            }
        }
        public object FA_USTID
        {
            set
            {
                SetValue("FA_USTID", value);
            }
            get
            {
                return GetValue("FA_USTID");
            }
        }
        public object FA_USTKTO
        {
            set
            {
                SetValue("FA_USTKTO", value);
            }
            get
            {
                return GetValue("FA_USTKTO");
            }
        }
        public object FA_EWSTKTO_S
        {
            set
            {
                SetValue("FA_EWSTKTO_S", value);
            }
            get
            {
                return GetValue("FA_EWSTKTO_S");
            }
        }
        public object FA_EWSTKTO_H
        {
            set
            {
                SetValue("FA_EWSTKTO_H", value);
            }
            get
            {
                return GetValue("FA_EWSTKTO_H");
            }
        }
        /// <summary>
        /// Written as an int and read back with Convert.ToInt32; reads as 1 when unset. FA_GJAHR_T
        /// below follows the same rule.
        /// </summary>
        public int FA_GJAHR_M
        {
            set
            {
                SetValue("FA_GJAHR_M", value);
            }
            get
            {
                object val = GetValue("FA_GJAHR_M");
                return val == null || val == DBNull.Value ? 1 : Convert.ToInt32(val);
            }
        }
        public int FA_GJAHR_T
        {
            set
            {
                SetValue("FA_GJAHR_T", value);
            }
            get
            {
                object val = GetValue("FA_GJAHR_T");
                return val == null || val == DBNull.Value ? 1 : Convert.ToInt32(val);
            }
        }
        public object KD_USTPAUSCH
        {
            set
            {
                SetValue("KD_USTPAUSCH", value);
            }
            get
            {
                return GetValue("KD_USTPAUSCH");
            }
        }

        public object KD_USTPAUSCH_RGTEXT
        {
            set
            {
                SetValue("KD_USTPAUSCH_RGTEXT", value);
            }
            get
            {
                return GetValue("KD_USTPAUSCH_RGTEXT");
            }
        }
        /// <summary>
        /// Holds a selection code for GetMailByCfgValue. When unset it reads as "12", which prefers
        /// the first address and falls back to the second.
        /// </summary>
        public string KD_RG_MAIL
        {
            set
            {
                SetValue("KD_RG_MAIL", value);
            }
            get
            {
                object val = GetValue("KD_RG_MAIL");
                return val == null || val == DBNull.Value ? "12" : val.ToString();
            }
        }
        /// <summary>
        /// The first character of cfgValue picks the preferred address; when cfgValue is longer
        /// than one character, its last character picks the fallback. An address counts only if it
        /// is not DBNull and not blank, and the result is trimmed. For example, "21" with a blank
        /// second address returns the first, and "1" with a blank first address returns
        /// string.Empty.
        /// </summary>
        public string GetMailByCfgValue(string cfgValue, object dbValueMail1, object dbValueMail2)
        {
            if (cfgValue.StartsWith("1") && dbValueMail1 != DBNull.Value && !string.IsNullOrEmpty(dbValueMail1.ToString().Trim()))
            {
                return dbValueMail1.ToString().Trim();
            }
            if (cfgValue.StartsWith("2") && dbValueMail2 != DBNull.Value && !string.IsNullOrEmpty(dbValueMail2.ToString().Trim()))
            {
                return dbValueMail2.ToString().Trim();
            }
            if (cfgValue.Length > 1)
            {
                if (cfgValue.EndsWith("1") && dbValueMail1 != DBNull.Value && !string.IsNullOrEmpty(dbValueMail1.ToString().Trim()))
                {
                    return dbValueMail1.ToString().Trim();
                }
                if (cfgValue.EndsWith("2") && dbValueMail2 != DBNull.Value && !string.IsNullOrEmpty(dbValueMail2.ToString().Trim()))
                {
                    return dbValueMail2.ToString().Trim();
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads as an empty string when unset, which SetKundeDisplayFormatSelectByCfgValue treats
        /// like any unknown value.
        /// </summary>
        public string KD_FMT_DISPLAY
        {
            set
            {
                SetValue("KD_FMT_DISPLAY", value);
            }
            get
            {
                object val = GetValue("KD_FMT_DISPLAY");
                return val == null || val == DBNull.Value ? string.Empty : val.ToString();
            }
        }
        /// <summary>
        /// Rebuilds the static KUNDE.KundenNameDisplayFormatSelect from scratch, so repeated calls
        /// never append twice. The base shows number and name. "BNR" and "UID" each append a
        /// bracketed field, but only when that field is neither null nor empty; any other value
        /// keeps the base.
        /// </summary>
        public void SetKundeDisplayFormatSelectByCfgValue()
        {
            KUNDE.KundenNameDisplayFormatSelect = " MAP_KUNDE.KD_NR + ' - ' + MAP_KUNDE.KD_NAME ";
            switch (this.KD_FMT_DISPLAY)
            {
                case "BNR":
                    KUNDE.KundenNameDisplayFormatSelect += " + CASE WHEN NVL(MAP_KUNDE.KD_LIEFNR, '') = ''  THEN ''  ELSE ' [BNR ' + MAP_KUNDE.KD_LIEFNR + '] ' END ";
                    break;
                case "UID":
                    KUNDE.KundenNameDisplayFormatSelect += " + CASE WHEN NVL(MAP_KUNDE.KD_UID, '') = ''  THEN ''  ELSE ' [UID ' + MAP_KUNDE.KD_UID + '] ' END ";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the first entry of FA_WERBUNG_N in key order, or an empty string when none is
        /// stored.
        /// </summary>
        public object FA_WERBUNG
        {
            get 
            {
                object[] wns = FA_WERBUNG_N;
                return wns.Length > 0 ? wns[0] : string.Empty;
            }
        }
        public object[] FA_WERBUNG_N
        {
            set 
            {
                // Assigning replaces every FA_WERBUNG key. Non-empty entries are stored under
                // 1-based keys at their array position, so {"a", "", "c"} writes FA_WERBUNG_1 and
                // FA_WERBUNG_3.
                this.qry.ExecuteCommand("DELETE FROM MAP_CFG WHERE CFG_KEY LIKE 'FA_WERBUNG%'", SQLQueryType.SQLUpdateData);
                for( int i = 0; i < value.Length; i++)
                {
                    if (value[i] != null && value[i] != DBNull.Value && !string.IsNullOrEmpty(value[i].ToString()))
                    {
                        SetValue("FA_WERBUNG_" + (i+1).ToString(), value[i]);
                    }
                }
            }
            get
            {
                // Values come back ordered by key text with the gaps closed, so the example above
                // reads back as {"a", "c"}.
                this.qry.ExecuteCommand("SELECT CFG_VAL FROM MAP_CFG WHERE CFG_KEY LIKE 'FA_WERBUNG%' ORDER BY CFG_KEY", SQLQueryType.SQLSelect);
                object[] values = new object[qry.GetRowCount()];
                for (int i = 0; i < qry.GetRowCount(); i++)
                {
                    values.SetValue(qry[i,0], i);
                }
                return values; 
            }
        }        

        public object ART_ABRMENGE
        {
            set
            {
                SetValue("ART_ABRMENGE", value);
            }
            get
            {
                return GetValue("ART_ABRMENGE");
            }
        }

        /// <summary>
        /// Stored like any other key, but SetValue masks its value in the change log.
        /// </summary>
        public object PWD_ADMIN
        {
            set
            {
                SetValue("PWD_ADMIN", value);
            }
            get
            {
                return GetValue("PWD_ADMIN");
            }
        }

        public object UPGRADE_LOCK
        {
            set
            {
                SetValue("UPGRADE_LOCK", value);
            }
            get
            {
                return GetValue("UPGRADE_LOCK");
            }
        }

        public object SQLCE_BACKUPDATE
        {
            set
            {
                SetValue("SQLCE_BACKUPDATE", value);
            }
            get
            {
                return GetValue("SQLCE_BACKUPDATE");
            }
        }

        public object SQLCE_BACKUPATH
        {
            set
            {
                SetValue("SQLCE_BACKUPATH", value);
            }
            get
            {
                return GetValue("SQLCE_BACKUPATH");
            }
        }
        #endregion


    }
}
