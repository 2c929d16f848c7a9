/*
 * Reads a scale definition from an XML file, runs a weighing over a serial port and pulls named
 * values out of the telegram the scale sends back. The constructor loads the port defaults, the
 * framing sequences and a table of fields. A caller then configures the port with InitPort,
 * usually from the Default* properties, and calls Wiegung to collect one telegram. After that,
 * GetFieldValue or the GetLastReceived* methods read the stored telegram. Telegrams are kept as
 * space-separated upper-case hex text. ENQ, STX and ETX are written as hex digits and matched
 * against that text.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.IO.Ports;
using System.Threading;

using PELVIVEL.Tools.Win32;
using PELVIVEL.Tools.Log;

#endregion

namespace PELVIVEL.Getreideaufkauf.Waage
{
    /// <summary>
    /// Holds the scale settings, the field table and the port. Its reading properties return empty
    /// values unless a derived class overrides them.
    /// </summary>
    public class WaageBase
    {
        #region Class Variables

        #region private

        /// <summary>
        /// Starts with no settings applied. InitPort configures it, and the finalizer closes and
        /// disposes it.
        /// </summary>
        private SerialPort port = new SerialPort();
        /// <summary>
        /// Holds received telegrams as hex strings. Wiegung clears it and then adds at most one
        /// entry, and the GetLastReceived* methods read the newest entry.
        /// </summary>
        private List<string> log = new List<string>();
        /// <summary>
        /// Field definitions keyed by name. Because this is a SortedList, index-based access in
        /// GetFieldName walks the names in sorted key order, not file order. A repeated Name in the
        /// XML makes Add throw, which LoadXml reports as a format error.
        /// </summary>
        private SortedList fields = new SortedList();

        /// <summary>
        /// These have no initializer, so they stay at enum value 0 (Parity.None, Handshake.None)
        /// unless the XML sets them.
        /// </summary>
        private Parity defaultParity;
        private Handshake defaultHandshake;

        private string defaultPortName = "COM1";
        private int defaultBaudRate = 9600;
        private int defaultDataBits = 8;
        private StopBits defaultStopBits = StopBits.One;
        /// <summary>
        /// defaultTimeout is only the value read from the XML. timeout is the value InitPort
        /// applied, and Wiegung waits on it.
        /// </summary>
        private int defaultTimeout = 1000;
        private int timeout = 1000;

        /// <summary>
        /// These hold hex-digit strings. An empty value means that sequence is not used.
        /// </summary>
        private string enq = string.Empty;
        private string stx = string.Empty;
        private string etx = string.Empty;
        private string tst = string.Empty;
        /// <summary>
        /// Expected telegram length in bytes. Zero turns off the exact-length check in Wiegung.
        /// </summary>
        private int len;

        private string lastError = string.Empty;

        #endregion

        #region internal

        /// <summary>
        /// pos and len are character offsets into the UTF-8 text of the stored telegram, which
        /// still includes the STX bytes. For DateTime fields, fmt is the ParseExact pattern, and
        /// its length is the field width. chkValue, when set, is compared with the parsed value's
        /// ToString.
        /// </summary>
        public struct Field
        {
            public int pos;
            public int len;
            public string fmt;
            public Type type;
            public string chkValue;
            public string chkMsg;

            public Field(int pos, int len, Type type, string fmt, string chkValue, string chkMsg)
            {
                this.pos = pos;
                this.len = len;
                this.fmt = fmt;
                this.type = type;
                this.chkValue = chkValue;
                this.chkMsg = chkMsg;
            }
        }

        #endregion
        #endregion


        #region Constructor

        /// <summary>
        /// The result of LoadXml is discarded. If loading fails, the built-in defaults remain and
        /// the field table may be partly filled.
        /// </summary>
        public WaageBase(string name)
        {
            LoadXml(name);
        }

			  /// <summary>
			  /// Closes the port, swallowing any close error, before the port is disposed.
			  /// </summary>
			  ~WaageBase( )
			  {
            ClosePort();
            port.Dispose();
			  }

        /// <summary>
        /// Resolves the file under a "Waagen" folder. Returns false after showing a message when
        /// the file is missing or any read or parse step throws. Elements are matched by name at
        /// any depth, so a later element with the same name overwrites an earlier value.
        /// </summary>
        private bool LoadXml(string name)
        {
            string fileName = AfxFunc.CombineStartupOrDeploymentPath(Path.Combine("Waagen", name));
            if (!File.Exists(fileName))
            {
                MessageBox.Show("Die Wagendefinitionsdatei '" + fileName + "' wurde nicht gefunden");
                Writer.Write("WRN: Die Wagendefinitionsdatei '" + fileName + "' wurde nicht gefunden");                
                return false;
            }

            try
            {
                XmlTextReader r = new XmlTextReader(fileName);
                // With no resolver, external resources referenced by the document are not fetched.
                r.XmlResolver = null;
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Element)
                    {
                        if (r.Name == "Port")
                            defaultPortName = r.ReadString();
                        if (r.Name == "Baud")
                            defaultBaudRate = int.Parse(r.ReadString());
                        if (r.Name == "Databits")
                            defaultDataBits = int.Parse(r.ReadString());
                        if (r.Name == "Stopbits")
                            defaultStopBits = (StopBits)int.Parse(r.ReadString());
                        if (r.Name == "Parity")
                            defaultParity = (Parity)int.Parse(r.ReadString());
                        if (r.Name == "Handshake")
                            defaultHandshake = (Handshake)int.Parse(r.ReadString());
                        if (r.Name == "Timeout")
                            defaultTimeout = int.Parse(r.ReadString());
                        if (r.Name == "ENQ")
                            enq = r.ReadString();
                        if (r.Name == "STX")
                            stx = r.ReadString();
                        if (r.Name == "ETX")
                            etx = r.ReadString();
                        if (r.Name == "LEN")
                            len = int.Parse(r.ReadString());
                        if (r.Name == "TST")
                            tst = r.ReadString();

                        if (r.Name == "Field")
                        {
                            NumberFormatInfo numFmt = new System.Globalization.NumberFormatInfo();
                            numFmt.NumberDecimalSeparator = numFmt.CurrencyDecimalSeparator = ",";
                            numFmt.NumberGroupSeparator = numFmt.CurrencyGroupSeparator = "";

                            // Field data comes from attributes. A missing Pos or Len becomes 0
                            // through Convert.ToInt32. A missing Fmt, ChkValue or ChkMsg stays
                            // null, which GetFieldValue treats as no format, no check or default
                            // message. Type must be a name Type.GetType can resolve, such as
                            // "System.Decimal".
                            fields.Add(r.GetAttribute("Name"),
                                new Field(Convert.ToInt32(r.GetAttribute("Pos")),
                                          Convert.ToInt32(r.GetAttribute("Len")),
                                          Type.GetType(r.GetAttribute("Type")),
                                          r.GetAttribute("Fmt"),
                                          r.GetAttribute("ChkValue"),
                                          r.GetAttribute("ChkMsg")));
                        }
                    }
                }
                r.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Wagendefinitionsdatei '" + fileName + "' hat ein falsches Format" +
                                Environment.NewLine + ex.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region Properties

        public string DefaultPortName
        {
            get { return defaultPortName; }
        }

        public int DefaultBaudRate
        {
            get { return defaultBaudRate; }
        }

        public Parity DefaultParity
        {
            get { return defaultParity; }
        }

        public int DefaultDataBits
        {
            get { return defaultDataBits; }
        }

        public StopBits DefaultStopBits
        {
            get { return defaultStopBits; }
        }

        public Handshake DefaultHandshake
        {
            get { return defaultHandshake; }
        }

        public int DefaultTimeout
        {
            get { return defaultTimeout; }
        }

        public string ENQ
        {
            get { return enq; }
        }

        public string STX
        {
            get { return stx; }
        }

        public string ETX
        {
            get { return etx; }
        }

        public int LEN
        {
            get { return len; }
        }

        public string TST
        {
            get { return tst; }
        }

        public int GetFieldCount()
        {
            return fields.Count;
        }

        public string GetFieldName(int index)
        {
            // Index order follows the sorted keys of the field table.
            return fields.GetKey(index).ToString();
        }

        public bool HasField(string fieldName)
        {
            return fields.Contains(fieldName);
        }

        /// <summary>
        /// Returns DBNull.Value when the field is unknown, when its type is not Decimal, DateTime
        /// or String, or when the slice is too short or fails to parse. lastError is reset on every
        /// call, so it only describes this call.
        /// </summary>
        public object GetFieldValue(byte[] buffer, string fieldName)
        {
            object retVal = DBNull.Value;
            lastError = string.Empty;

            if (!HasField(fieldName))
            {
                lastError = "Das Feld " + fieldName + " ist in der Wagendefinitionsdatei nicht vorhanden." + Environment.NewLine +
                            "Wagendefinitionsdateien sind im Anwendungsverzeichniss unter \\Waagen installiert. Wenden Sie sich an den Hersteller um eine passende Definitionsdatei anzufordern.";
                return retVal;
            }

            Field f = (Field)fields[fieldName];
            switch (Type.GetTypeCode(f.type))
            {
                case TypeCode.Decimal: retVal = ParseDecimal(buffer, f.pos, f.len); break;
                case TypeCode.DateTime: retVal = ParseDateTime(buffer, f.pos, f.fmt); break;
                case TypeCode.String: retVal = ParseString(buffer, f.pos, f.len); break;
            }

            // A value that differs from chkValue is still returned; only lastError is set. For
            // example, with chkValue "ST", chkMsg "Waage unruhig" and a parsed "US", lastError
            // becomes "Waage unruhig (US)".
            if (retVal != null && retVal != DBNull.Value && f.chkValue != null && f.chkValue != retVal.ToString())
            {
                if (f.chkMsg != null) lastError = f.chkMsg + " (" + retVal.ToString() + ")";
                else lastError = "Für das Feld " + fieldName + " wurde nicht der erwartete Wert geliefert";
            }
            return retVal;
        }

        /// <summary>
        /// Writes one element per field, named after the field, with values taken from the last
        /// stored telegram. A DBNull value turns into an empty element. Field names must be valid
        /// XML element names, or the writer throws.
        /// </summary>
        public string GetFieldValuesAsXML(byte[] buffer)
        {
            MemoryStream m = new MemoryStream();
            XmlTextWriter x = new XmlTextWriter(m, Encoding.UTF8);
            x.Formatting = Formatting.Indented;
            x.WriteStartElement("Fields");
            for (int i = 0; i < GetFieldCount(); i++)
            {
                x.WriteElementString(GetFieldName(i),
                                     GetFieldValue(GetLastReceivedBufferAsByteArray(), GetFieldName(i)).ToString( ));
            }
            x.WriteEndElement();
            x.Flush();
            x.Close();
            return Encoding.UTF8.GetString(m.ToArray());
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base versions of these readings return DBNull.Value and Check returns false. A
        /// derived class supplies real values by overriding them.
        /// </summary>
        public virtual object Brutto
        {
            get { return DBNull.Value; }
        }

        public virtual object Tara
        {
            get { return DBNull.Value; }
        }

        public virtual object Netto
        {
            get { return DBNull.Value; }
        }

        public virtual object Zeit
        {
            get { return DBNull.Value; }
        }

        public virtual bool Check
        {
            get { return false; }
        }

        /// <summary>
        /// Closes the port first, because SerialPort rejects a PortName change while it is open.
        /// The timeout is clamped to at least 100 ms, so 50 becomes 100. That one value sets
        /// ReadTimeout, WriteTimeout and the wait limit in Wiegung.
        /// </summary>
        public void InitPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handShake, int timeout)
        {
            ClosePort();

            port.PortName = portName;
            port.BaudRate = baudRate;
            port.Parity = parity;
            port.DataBits = dataBits;
            port.StopBits = stopBits;
            port.Handshake = handShake;
            port.ReadTimeout = port.WriteTimeout = this.timeout = timeout < 100 ? 100 : timeout;
        }

        /// <summary>
        /// Open throws on failure, for example when the port is in use, rather than returning
        /// false. Wiegung catches that exception.
        /// </summary>
        public bool OpenPort()
        {
            if (!port.IsOpen) port.Open();
            return port.IsOpen;
        }

        /// <summary>
        /// Errors on close are swallowed so that InitPort and the finalizer can always continue.
        /// </summary>
        public void ClosePort()
        {
            try { if (port.IsOpen) port.Close(); }
            catch { }
        }

        public string LastError
        {
            get { return lastError; }
        }

        /// <summary>
        /// Returns true only when a telegram was read, framed and length-checked and then stored in
        /// the log. On failure, lastError says why. cpiw records whether the port was closed on
        /// entry: such a port is closed again in finally, while a port the caller opened stays
        /// open.
        /// </summary>
        public bool Wiegung()
        {
            bool cpiw = !port.IsOpen;
            lastError = string.Empty;

            // Clearing first means a failed weighing leaves no older telegram for the field
            // readers.
            ClearBuffer();
            string logLine = string.Empty;
            DateTime dtStart = DateTime.Now;

            try
            {
                if (!OpenPort())
                {
                    lastError = "Waagenanschluss konnte nicht geöffnet werden (" + port.PortName + ")";
                    return false;
                }

                Writer.Write("DBG: DiscardOutBuffer");
                port.DiscardOutBuffer();
                // restbytes marks bytes already waiting before this weighing. Both branches below
                // take those bytes off the port and reset it to zero, so old data is not read as
                // part of the new telegram.
                int restbytes = this.port.BytesToRead;
                Writer.Write("DBG: " + this.port.BytesToRead.ToString( ) + " bytes im Empfangspuffer.");

                // With ENQ set, pending input is dropped and the request bytes are sent, so only
                // the reply is read.
                if (ENQ != string.Empty)
                {
                    port.DiscardInBuffer();
                    restbytes = 0;
                    byte[] buffer = HexStringToByteArray(ENQ);
                    port.Write(buffer, 0, buffer.Length);
                    Writer.Write("DBG: Wiegen auf ENQ. '" + ENQ + "' an Waage gesendet");
                }
                else
                {
                    Writer.Write("DBG: Wiegen ohne ENQ. Restliche " + port.BytesToRead.ToString() +
                                 " bytes im Empfangspuffer übergehen");
                    // restbytes is reset so that this loop reads the stale bytes at the front
                    // of the buffer as well as any that arrive after them.
                    restbytes = 0;
                    // Reads and discards waiting input, rechecking BytesToRead on each pass so
                    // bytes that arrive meanwhile are dropped too.
                    while (port.BytesToRead - restbytes > 0)
                    {
                        int l = (port.BytesToRead - restbytes);
                        byte[] buffer = new byte[l];
                        port.Read(buffer, 0, l);
                        if (ETX != string.Empty && ByteArrayToHexString(buffer).EndsWith(ETX)) break;
                    }
                }

                bool telegramComplete = false;

                // Polls every 100 ms. It stops when a poll finds no new bytes after some data has
                // arrived, which treats a 100 ms gap as the end of the telegram. It also stops
                // when nothing has arrived and more than timeout ms have passed since the start,
                // or when the framing and length tests pass. With timeout 1000 and a silent scale,
                // this gives about ten polls before the timeout error.
                while (true)
                {
                    Thread.Sleep(100);
                    int receivedBytesCount = port.BytesToRead - restbytes;
                    Writer.Write("DBG: " + receivedBytesCount.ToString() + " bytes im Empfangspuffer.");

                    if (receivedBytesCount == 0 && logLine.Length > 0)
                    {
                        break;
                    }

                    TimeSpan diff = DateTime.Now - dtStart;
                    if (receivedBytesCount == 0 && diff.TotalMilliseconds > timeout)
                    {
                        Writer.Write("DBG: Timeout nach " + diff.TotalMilliseconds.ToString() + "ms");
                        lastError = "Überschreitung der Anwortzeit beim Warten auf Waage (>" + timeout.ToString() + "msec)";
                        break;
                    }

                    if (receivedBytesCount > 0)
                    {
                        byte[] buffer = new byte[receivedBytesCount];
                        int bytesRead = port.Read(buffer, 0, receivedBytesCount);
                        Writer.Write("DBG: " + bytesRead.ToString() + " bytes vom port gelesen");

                        // Chunks are joined with a space. HexStringToByteArray strips every space,
                        // so these separators do not change byte counts.
                        if (logLine.Length > 0)
                        {
                            logLine += " ";
                        }
                        logLine += ByteArrayToHexString(buffer, 0, bytesRead);
                    }

                    Writer.Write("DBG: bisher gelesene Telegramdaten = '" + logLine + "'");

                    // STX and ETX are searched as substrings of the hex text. For example, STX
                    // "02" is found in "30 02 41 ".
                    if (STX != string.Empty && !logLine.Contains(STX))
                        continue;
                    if (ETX != string.Empty && !logLine.Contains(ETX))
                        continue;
                    // Completion needs at least LEN bytes in total. The exact length is checked
                    // again after trimming below.
                    if (HexStringToByteArray(logLine).Length >= LEN)
                    {
                        telegramComplete = true;
                        break;
                    }
                }

                if (telegramComplete)
                    Writer.Write("DBG: Telegramdaten vollständig");
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed Open or a read timeout, becomes lastError and
                // makes the method return false.
                lastError = ex.Message;
            }
            finally
            {
                if (cpiw) ClosePort();
            }

            if (lastError != string.Empty)
            {
                Writer.Write("DBG: Waage LastError = " + lastError);
                return false;
            }

            Writer.Write("DBG: original Waagentelegram = '" + logLine + "'");

            if (logLine.Length > 0)
            {
                // Drops everything before the first STX. For example, "30 02 41 42 03 0D" becomes
                // "02 41 42 03 0D".
                if (STX != string.Empty)
                {
                    int i = logLine.IndexOf(STX);
                    if (i >= 0)
                    {
                        logLine = logLine.Substring(i);
                        Writer.Write("DBG: Waagentelegram nach Auswertung STX = '" + logLine + "'");
                    }
                    else
                    {
                        lastError = "Ungültige Waagedaten (Startseqenz des Waagentelegramms nicht gefunden)";
                        Writer.Write("DBG: Waage LastError = " + lastError);
                        return false;
                    }
                }

                // Keeps up to and including the first ETX. Continuing the example with ETX "03",
                // the result is "02 41 42 03", which is 4 bytes.
                if (ETX != string.Empty)
                {
                    int i = logLine.IndexOf(ETX);
                    if (i >= 0)
                    {
                        logLine = logLine.Substring(0, i + ETX.Length);
                        Writer.Write("DBG: Waagentelegram nach Auswertung ETX = '" + logLine + "'");
                    }
                    else
                    {
                        lastError = "Ungültige Waagedaten (Endseqenz des Waagentelegramms nicht gefunden)";
                        Writer.Write("DBG: Waage LastError = " + lastError);
                        return false;
                    }
                }

                // After trimming, the byte count must equal LEN exactly. In the example, LEN 4
                // passes and LEN 5 fails.
                if (LEN > 0 && HexStringToByteArray(logLine).Length != LEN)
                {
                    lastError = "Ungültige Waagedaten (Falsche Telegrammlänge)";
                    Writer.Write("DBG: Waage LastError = " + lastError);
                    return false;
                }


                // The stored telegram still starts with the STX bytes, so field positions count
                // from the first STX byte.
                log.Add(logLine);
                return true;
            }

            lastError = "Keine Daten von der Waage empfangen";
            Writer.Write("DBG: Waage LastError = " + lastError);
            return false;
        }

        /// <summary>
        /// Removes all spaces and parses each pair of digits as base 16. An odd number of digits
        /// makes the last Substring throw, and a non-hex pair throws FormatException.
        /// </summary>
        public byte[] HexStringToByteArray(string s)
        {
            s = s.Replace(" ", "");

            byte[] retVal = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
            {
                retVal[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            }
            return retVal;
        }

        /// <summary>
        /// For example, 10 becomes "a", then "0a", then "0a " with the trailing space. Upper-casing
        /// happens only in ByteArrayToHexString, so this method alone returns lower case.
        /// </summary>
        public string ByteToHexString(byte b)
        {
            return Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' ');
        }

        public string ByteArrayToHexString(byte[] data)
        {
            return ByteArrayToHexString(data, 0, data.Length);
        }

        /// <summary>
        /// Every byte takes three characters, which is why the capacity is len * 3; the result ends
        /// with a space. offset + len must stay within data, or the indexer throws.
        /// </summary>
        public string ByteArrayToHexString(byte[] data, int offset, int len)
        {
            StringBuilder line = new StringBuilder(len * 3);
            for (int i = 0; i < len; i++)
            {
                byte b = data[offset + i];
                line.Append(ByteToHexString(b));
            }
            return line.ToString().ToUpper();
        }

        public string GetLastReceivedBufferAsHexString()
        {
            if (log.Count > 0)
                return log[log.Count - 1];
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty array when nothing is stored, so the field parsers then return
        /// DBNull.Value.
        /// </summary>
        public byte[] GetLastReceivedBufferAsByteArray()
        {
            if (log.Count > 0)
                return HexStringToByteArray(log[log.Count - 1]);
            return new byte[0];
        }

        public void ClearBuffer()
        {
            log.Clear();
        }

        /// <summary>
        /// Stores bytes in the same hex form Wiegung uses, so the GetLastReceived* methods treat
        /// them as the newest telegram.
        /// </summary>
        public void AddBuffer(byte[] buffer)
        {
            log.Add(ByteArrayToHexString(buffer));
        }

        /// <summary>
        /// The width is the length of the format string. For example, "dd.MM.yy" at startIndex 10
        /// needs at least 18 bytes. The null provider means the current culture. The length check
        /// counts bytes while Substring counts characters, so multi-byte text can still throw. That
        /// exception is caught, and the logging in the catch is guarded because the same Substring
        /// may throw again.
        /// </summary>
        public object ParseDateTime(byte[] byteArray, int startIndex, string format)
        {
            if (byteArray.Length < startIndex + format.Length)
                return DBNull.Value;

            try
            {
                return DateTime.ParseExact(Encoding.UTF8.GetString(byteArray).Substring(startIndex, format.Length),
                    (string)format, null);
            }
            catch (Exception ex)
            {
                try
                {
                    Writer.Write("WRN: Waage.ParseDateTime fehlgeschlagen. Zeichenfolge: '" +
                        Encoding.UTF8.GetString(byteArray).Substring(startIndex, format.Length) +
                        "' Format: '" + format + "' " + ex.Message);
                }
                catch { }
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Removes bracket characters and "kg" and then calls decimal.Parse with the current
        /// culture, whose default style allows surrounding spaces. For example, "&lt;  12,5kg&gt;"
        /// becomes "  12,5", which gives 12.5 when the culture uses a comma decimal separator.
        /// </summary>
        public object ParseDecimal(byte[] byteArray, int startIndex, int length)
        {
            if (byteArray.Length < startIndex + length)
                return DBNull.Value;

            try
            {
                string digits = Encoding.UTF8.GetString(byteArray).Substring(startIndex, length);
                digits = digits.Replace("<", "");
                digits = digits.Replace(">", "");
                digits = digits.Replace("(", "");
                digits = digits.Replace(")", "");
                digits = digits.Replace("{", "");
                digits = digits.Replace("}", "");
                digits = digits.Replace("[", "");
                digits = digits.Replace("]", "");
                digits = digits.Replace("kg", "");
                return decimal.Parse(digits);
            }
            catch (Exception ex)
            {
                try
                {
                    Writer.Write("WRN: Waage.ParseDecimal fehlgeschlagen. Zeichenfolge: '" +
                        Encoding.UTF8.GetString(byteArray).Substring(startIndex, length) + " " + ex.Message);
                }
                catch { }
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Returns the raw slice, keeping any padding spaces. Bounds work as in ParseDecimal.
        /// </summary>
        public object ParseString(byte[] byteArray, int startIndex, int length)
        {
            if (byteArray.Length < startIndex + length)
                return DBNull.Value;

            try
            {
                return Encoding.UTF8.GetString(byteArray).Substring(startIndex, length);
            }
            catch (Exception ex)
            {
                try
                {
                    Writer.Write("WRN: Waage.ParseString fehlgeschlagen. Zeichenfolge: '" +
                        Encoding.UTF8.GetString(byteArray).Substring(startIndex, length) + " " + ex.Message);
                }
                catch { }
            }
            return DBNull.Value;
        }

        #endregion

    }
}
