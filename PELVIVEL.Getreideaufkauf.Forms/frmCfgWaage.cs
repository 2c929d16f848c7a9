/*
 * Shows and edits the settings for weighing: the scale protocol file and its serial-port
 * parameters, default values for new weighings, automatic ticket printing after the first and
 * second weighing, and label printing per business case. The constructor reads the stored
 * configuration into the controls, and Save validates the inputs and writes them back through the
 * same configuration object. Printer combos hold two fixed entries (preview, default printer)
 * followed by installed printers, and changing the printer rebuilds its paper-tray combo, so
 * printers must be chosen before trays are restored. The Loaded and Focused checks keep
 * programmatic value changes from being treated as user edits.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using PELVIVEL.Tools.Win32;
using PELVIVEL.Tools.Log;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Waage;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;

using PELVIVEL.Base.Reporting;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Formular für die Konfiguration der Verwiegung
	/// </summary>
	public class frmCfgWaage : frmBase
	{
		#region Members

		/// <summary>
		/// Waage-Konfigurationsklasse (hier nur Schnittstelle)
		/// </summary>
		PELVIVEL.Getreideaufkauf.Waage.Config waageCfg = new PELVIVEL.Getreideaufkauf.Waage.Config();

		#endregion

		#region Funktionen
		/// <summary>
		/// Fills every control from the stored configuration. The order matters: the configuration
		/// is read only after the scale, port and printer lists exist, and each printer is selected
		/// before its tray index is applied, because selecting a printer clears and refills the
		/// tray list.
		/// </summary>
		public frmCfgWaage(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			cfg = new CFG(dbInstance);

			InitializeComponent();

			// Bei Tastendruck (<Escape>, <Enter>) sofort reagieren
			this.AddSuperTipAcceptButton(this.btnOK);
			this.AddSuperTipCancelButton(this.btnCancel);

			// Builds the six business cases shown in the label-case list; the decimal Nr column is
			// the value that is matched against the stored case list and written back by Save.
			DataTable dt = new DataTable();
			dt.Columns.Add("Nr", typeof(decimal));
			dt.Columns.Add("Fall", typeof(string));

			// The formatter only supplies the display text for each case number, with an empty
			// format string and no format provider.
			frmWaageSelect.WaageFallFormatter waageFallFormatter = new frmWaageSelect.WaageFallFormatter();

			dt.Rows.Add(1, waageFallFormatter.Format("", 1, null));
			dt.Rows.Add(2, waageFallFormatter.Format("", 2, null));
			dt.Rows.Add(3, waageFallFormatter.Format("", 3, null));
			dt.Rows.Add(4, waageFallFormatter.Format("", 4, null));
			dt.Rows.Add(5, waageFallFormatter.Format("", 5, null));
			dt.Rows.Add(6, waageFallFormatter.Format("", 6, null));

			this.lboxWaageFallE.DataSource = dt;
			this.lboxWaageFallE.DisplayMember = "Fall";
			this.lboxWaageFallE.ValueMember = "Nr";

			// Index 0 is the "no scale" entry; Save and both test buttons treat SelectedIndex 0 as
			// "no scale selected".
			cboxWaage.Properties.Items.Add("<keine Auswahl>");

			// Verzeichnis mit .wgx  Dateien prüfen
			if (!System.IO.Directory.Exists(waageCfg.BaseDirectory))
			{
				// A missing directory only warns and is logged; the form still opens, with just
				// the placeholder in the scale list.
				MessageBox.Show("Der Pfad mit den Waagenkonfigurationen '" + waageCfg.BaseDirectory + "' wurde nicht gefunden");
				Writer.Write("WRN: Der Pfad mit den Waagenkonfigurationen '" + waageCfg.BaseDirectory + "' wurde nicht gefunden");
			}
			else
			{
				DirectoryInfo dirInfo = new DirectoryInfo(this.waageCfg.BaseDirectory);
				// Only file names without a path are listed, so the stored WaageName is a bare
				// file name such as "X.wgx".
				FileInfo[] filesInfo = dirInfo.GetFiles("*.wgx");
				foreach (FileInfo fileInfo in filesInfo)
				{
					cboxWaage.Properties.Items.Add(fileInfo.Name);
				}
			}

			// Serielle Schnittstellen der Waage ermitteln
			this.cboxPort.Properties.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());

			// aktuelle Waagenkonfiguration laden
			this.waageCfg.Read();

			// With no stored name, the placeholder at index 0 is selected, which Save turns back
			// into an empty name.
			if (this.waageCfg.WaageName != String.Empty)
			{
				this.cboxWaage.Text = this.waageCfg.WaageName;
			}
			else
				this.cboxWaage.SelectedIndex = 0;

			this.cboxPort.Text = this.waageCfg.WaagePort;
			this.cboxBaud.Text = this.waageCfg.WaageBaud.ToString();
			this.cboxDatabits.Text = this.waageCfg.WaageDataBits.ToString();
			// The combo order is 1, 1.5, 2. A stored StopBits value outside these three cases
			// leaves the combo unselected.
			switch (this.waageCfg.WaageStopBits)
			{
				case StopBits.One:
					this.cboxStopbits.SelectedIndex = 0;
					break;
				case StopBits.OnePointFive:
					this.cboxStopbits.SelectedIndex = 1;
					break;
				case StopBits.Two:
					this.cboxStopbits.SelectedIndex = 2;
					break;
			}
			// Parity and Handshake use the enum value directly as the combo index: Parity None,
			// Odd, Even map to 0, 1, 2, and Handshake None, XOnXOff, RequestToSend,
			// RequestToSendXOnXOff map to 0 to 3, matching the item order set in
			// InitializeComponent.
			this.cboxParity.SelectedIndex = Convert.ToInt32(this.waageCfg.WaageParity);
			this.cboxHandshake.SelectedIndex = Convert.ToInt32(this.waageCfg.WaageHandshake);
			// The spin editor limits the timeout to 100 to 60000 milliseconds.
			this.spinTimeout.Value = Convert.ToDecimal(this.waageCfg.WaageTimeout);

			// The index (0 to 2) chooses when delivery data is captured: never, after the first
			// weighing, or after the second.
			this.cboxErfassungWS.SelectedIndex = this.waageCfg.ErfassungWS;

			// Konfiguration Waagzettel-(Etiketten)druck
			this.edtReportname2.Text = this.waageCfg.Report;
			// The same installed-printer collection fills all three printer combos. Each printer
			// is appended after the two fixed entries, so a real printer always has index 2 or
			// higher.
			PrinterSettings.StringCollection printers = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
			for (int i = 0; i < printers.Count; i++)
			{
				// Add returns the new item index; if the stored value equals this printer name, it
				// is selected, which fires cbPrinter2_SelectedIndexChanged and loads that
				// printer's trays.
				int iIndex = this.cbPrinter2.Properties.Items.Add(printers[i]);
				if (printers[i] == this.waageCfg.Printer)
				{
					this.cbPrinter2.SelectedIndex = iIndex;
				}
			}
			// The codes "0" and "1" stand for the fixed entries preview and default printer; Save
			// writes them for indices below 2.
			if (this.waageCfg.Printer == "0") this.cbPrinter2.SelectedIndex = 0; // [Druckvorschau]
			if (this.waageCfg.Printer == "1") this.cbPrinter2.SelectedIndex = 1; // [Standarddrucker]
			// The tray index is applied only if it fits the tray list that the printer selection
			// just produced. The value -1 that Save writes for disabled printing never matches.
			if ((this.waageCfg.DruckSchacht >= 0) && (this.waageCfg.DruckSchacht < this.cbSource2.Properties.Items.Count))
			{
				this.cbSource2.SelectedIndex = this.waageCfg.DruckSchacht;
			}
			this.spinDruckAnzahl2.Value = Convert.ToDecimal(this.waageCfg.DruckAnzahl);

			// Konfiguration Waagzettel-(Etiketten)druck
			this.edtReportname1.Text = this.waageCfg.Report1;
			for (int i = 0; i < printers.Count; i++)
			{
				int iIndex = this.cbPrinter1.Properties.Items.Add(printers[i]);
				if (printers[i] == this.waageCfg.Printer1)
				{
					this.cbPrinter1.SelectedIndex = iIndex;
				}
			}
			if (this.waageCfg.Printer1 == "0") this.cbPrinter1.SelectedIndex = 0; // [Druckvorschau]
			if (this.waageCfg.Printer1 == "1") this.cbPrinter1.SelectedIndex = 1; // [Standarddrucker]
			if ((this.waageCfg.DruckSchacht1 >= 0) && (this.waageCfg.DruckSchacht1 < this.cbSource1.Properties.Items.Count))
			{
				this.cbSource1.SelectedIndex = this.waageCfg.DruckSchacht1;
			}
			this.spinDruckAnzahl1.Value = Convert.ToDecimal(this.waageCfg.DruckAnzahl1);

			// Konfiguration für Etikettendruck
			this.edtReportnameE.Text = this.waageCfg.ReportE;
			for (int i = 0; i < printers.Count; i++)
			{
				int iIndex = this.cbPrinterE.Properties.Items.Add(printers[i]);
				if (printers[i] == this.waageCfg.PrinterE)
				{
					this.cbPrinterE.SelectedIndex = iIndex;
				}
			}
			if (this.waageCfg.PrinterE == "0") this.cbPrinterE.SelectedIndex = 0; // [Druckvorschau]
			if (this.waageCfg.PrinterE == "1") this.cbPrinterE.SelectedIndex = 1; // [Standarddrucker]
			if ((this.waageCfg.DruckSchachtE >= 0) && (this.waageCfg.DruckSchachtE < this.cbSourceE.Properties.Items.Count))
			{
				this.cbSourceE.SelectedIndex = this.waageCfg.DruckSchachtE;
			}
			this.spinDruckAnzahlE.Value = Convert.ToDecimal(this.waageCfg.DruckAnzahlE);

			// The stored case list is a string like "1,3," as written by Save. Splitting on ';'
			// and ',' gives {"1","3",""}; the trailing empty entry matches no case, so only cases
			// 1 and 3 are checked.
			String DruckFallE = this.waageCfg.DruckFallE;

			ReadOnlyCollection<string> items = new ReadOnlyCollection<string>(DruckFallE.Split(';', ','));
			for (int i = 0; i < this.lboxWaageFallE.ItemCount; i++)
			{
				// GetItemValue returns the decimal Nr, whose ToString gives "1" to "6" for
				// comparison with the split entries.
				this.lboxWaageFallE.SetItemChecked(i, items.Contains(this.lboxWaageFallE.GetItemValue(i).ToString()));
			}
			this.chkAskE.Checked = this.waageCfg.DruckFrageE;

			// Konfiguration Editiervorbelegung
			this.edtAckerschlag.Text = this.waageCfg.default_WG_ACKERSCHLAG;
			this.cboxMuster.Text = this.waageCfg.default_WG_MUSTER;
			this.cboxReinMdr.Text = this.waageCfg.default_WG_REIN_MDR;
			this.cboxSenso.Text = this.waageCfg.default_WG_SENSO;
			this.edtVorfracht.Text = this.waageCfg.default_WG_VORFRACHT;
			this.edtVorfracht2.Text = this.waageCfg.default_WG_VORFRACHT2;
			this.edtVorfracht3.Text = this.waageCfg.default_WG_VORFRACHT3;
			this.cboxHkft.Text = this.waageCfg.default_WG_HKFT;
			this.cboxReinKfz1.Text = this.waageCfg.default_WG_REIN_KFZ1;
			this.spinLager.Value = Convert.ToDecimal(this.waageCfg.default_WG_LAGER);
			this.edtAnm.Text = this.waageCfg.default_WG_ANM;
			this.spinWaageNr.Value = Convert.ToDecimal(this.waageCfg.default_WG_NR);

			// Called directly here because spinWaageNr_EditValueChanged ignores changes made
			// before the form is loaded.
			DisplayWaageKennzeichen();

			// Waagenzettel-(Etiketten)druck aktiviert
			this.chkDruck2.Checked = this.edtReportname2.Text.Length > 0;
			// Repeats the enabling that chkDruck2_CheckedChanged does, so the controls are correct
			// even when setting Checked fires no change event.
			this.edtReportname2.Enabled = this.btnSelectFile2.Enabled = this.cbPrinter2.Enabled = this.spinDruckAnzahl2.Enabled =
				this.chkDruck2.Checked;
			this.chkDruck1.Checked = this.edtReportname1.Text.Length > 0;
			this.edtReportname1.Enabled = this.btnSelectFile1.Enabled = this.cbPrinter1.Enabled = this.spinDruckAnzahl1.Enabled =
				this.chkDruck1.Checked;

			// Etikettendruck
			this.chkDruckE.Checked = this.edtReportnameE.Text.Length > 0;
			// The case list, the "all" box and the ask-before-printing box are enabled only
			// together with label printing.
			this.edtReportnameE.Enabled = this.btnSelectFileE.Enabled = this.cbPrinterE.Enabled =
				this.spinDruckAnzahlE.Enabled = this.lboxWaageFallE.Enabled =
				this.chkWaageFallAllE.Enabled = this.chkAskE.Enabled = this.chkDruckE.Checked;

			// Waagennummer bei der Wiegung erfassen lassen
			this.chkWaagenNr.Checked = this.btnCfgWaageKz.Enabled =
				this.cfg.WG_NR_ENABLED == "1";

			foreach (Handshake value in Enum.GetValues(typeof(Handshake)))
			{
			}
			foreach (StopBits value in Enum.GetValues(typeof(StopBits)))
			{
			}
			foreach (Parity value in Enum.GetValues(typeof(Parity)))
			{
			}
 		}
		#endregion

		/// <summary>
		/// Reads the scale number from the spin editor (limited to 1 to 9, so Int16 always fits),
		/// looks up its short name in the database configuration and shows it. The label stays
		/// empty when the lookup returns null or DBNull.
		/// </summary>
		private void DisplayWaageKennzeichen()
		{
			// aktuell angegebene Waagennummer ermitteln
			Int16 waageNr = Convert.ToInt16( this.spinWaageNr.Value);

			// Wiegungs-Kurzbezeichnung zu angegebener Waagennummer holen
			Object waageNameKz = this.cfg.WG_NAME_N_get(waageNr);

			// Inhalt anzeigen
			this.lblWgKz.Text = String.Empty;
			// Both null and DBNull count as "no name".
			if ((waageNameKz != System.DBNull.Value) && (waageNameKz != null))
			{
				this.lblWgKz.Text = waageNameKz.ToString();
			}
		}

		/// <summary>
		/// Änderungen sichern indem die aktuelle Konfiguration neu geschrieben wird
		/// </summary>
		protected override bool Save()
		{
			// All report checks run before any value is written to the configuration object;
			// returning false leaves the dialog open. For the first weighing, a name containing
			// "{0}" is accepted if the file exists either with the placeholder removed or replaced
			// by 1. For example, "Schein{0}.repx" passes if "Schein.repx" or "Schein1.repx"
			// exists, and a name without the placeholder must exist exactly.
			if (this.chkDruck1.Checked && (this.edtReportname1.Text == String.Empty))
			{
				MessageBox.Show("Wählen Sie die Reportdatei aus, die für den automatischen Druck des Wiegescheins nach der 1. Wiegung zu verwenden ist.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else if ((this.edtReportname1.Text != String.Empty) && 
				(!System.IO.File.Exists(this.edtReportname1.Text.Replace("{0}", ""))) && // für neue Report-Dateinamenskonvention (mehrere Blätter je Report)
				(!this.edtReportname1.Text.Contains("{0}") || !System.IO.File.Exists(this.edtReportname1.Text.Replace("{0}", "1"))))
			{
				MessageBox.Show("Die Reportdatei " + this.edtReportname1.Text.Replace("{0}", "") + " für die 1. Wiegung wurde nicht gefunden", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			
			// Same rules as for the first weighing, applied to the report for the second weighing.
			if (this.chkDruck2.Checked && (this.edtReportname2.Text == String.Empty))
			{
				MessageBox.Show("Wählen Sie die Reportdatei aus, die für den automatischen Druck des Wiegescheins nach der 2. Wiegung zu verwenden ist.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else if ((this.edtReportname2.Text != String.Empty) && 
				(!File.Exists(this.edtReportname2.Text.Replace("{0}", ""))) && // für neue Report-Dateinamenskonvention (mehrere Blätter je Report)
				(!this.edtReportname2.Text.Contains("{0}") || !File.Exists(this.edtReportname2.Text.Replace("{0}", "1"))))
			{
				MessageBox.Show("Die Reportdatei " + this.edtReportname2.Text.Replace("{0}", "") + " für die 2. Wiegung wurde nicht gefunden", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			// The label report supports no "{0}" placeholder; the file must exist under exactly
			// the given name.
			if (this.chkDruckE.Checked && (this.edtReportnameE.Text == String.Empty))
			{
				MessageBox.Show("Wählen Sie die Reportdatei aus, die für den automatischen Druck des Etiketts nach der 2. Wiegung zu verwenden ist.", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else if ((this.edtReportnameE.Text != String.Empty) && (!File.Exists(this.edtReportnameE.Text)))
			{
				MessageBox.Show("Die Reportdatei " + this.edtReportnameE.Text + " für den Etikettendruck wurde nicht gefunden", "Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			// The placeholder entry (index 0) is saved as an empty name, and a port is demanded
			// only when a real scale is chosen.
			this.waageCfg.WaageName = this.cboxWaage.SelectedIndex > 0 ? this.cboxWaage.Text : String.Empty;
			if ((!String.IsNullOrEmpty(this.waageCfg.WaageName)) && (String.IsNullOrEmpty(this.cboxPort.Text)))
			{
				MessageBox.Show(this, "Es ist kein Anschluss für die Waage ausgewählt.", "Auswahl erforderlich", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			this.waageCfg.WaagePort = this.cboxPort.Text;
			// The baud and data-bit combos do not allow free text, so their text is always one of
			// the listed numbers once an item is selected.
			this.waageCfg.WaageBaud = Convert.ToInt32(this.cboxBaud.Text);
			this.waageCfg.WaageDataBits = Convert.ToInt32(this.cboxDatabits.Text);
			// Reverses the constructor's mapping: combo index 0, 1, 2 gives One, OnePointFive,
			// Two. Any other index keeps the previous StopBits value.
			int selIndex = this.cboxStopbits.SelectedIndex;
			switch (selIndex)
			{
				case 0:
					this.waageCfg.WaageStopBits = StopBits.One;
					break;
				case 1:
					this.waageCfg.WaageStopBits = StopBits.OnePointFive;
					break;
				case 2:
					this.waageCfg.WaageStopBits = StopBits.Two;
					break;
			}
			// The casts rely on the combo item order matching the enum values, as in the
			// constructor.
			this.waageCfg.WaageParity = (Parity)this.cboxParity.SelectedIndex;
			this.waageCfg.WaageHandshake = (Handshake)this.cboxHandshake.SelectedIndex;
			this.waageCfg.WaageTimeout = Convert.ToInt32(this.spinTimeout.Value);
			this.waageCfg.ErfassungWS = this.cboxErfassungWS.SelectedIndex;
			
			// When printing after the second weighing is on, the printer is stored as "0" or "1"
			// for the fixed entries and as the printer name otherwise. When it is off, all print
			// fields fall back to fixed values so that the next load sees an empty report name and
			// shows printing as off.
			if (chkDruck2.Checked)
			{
				this.waageCfg.Report = this.edtReportname2.Text;
				// Indices 0 and 1 are stored as the text of the index; for example, index 1
				// (default printer) becomes "1".
				this.waageCfg.Printer = this.cbPrinter2.SelectedIndex < 2 ? this.cbPrinter2.SelectedIndex.ToString() : this.cbPrinter2.SelectedItem.ToString();
				this.waageCfg.DruckSchacht = this.cbSource2.SelectedIndex;
				this.waageCfg.DruckAnzahl = Convert.ToInt16( this.spinDruckAnzahl2.Value);
			}
			else
			{
				this.waageCfg.Report = String.Empty;
				this.waageCfg.Printer = String.Empty;
				// -1 means "no tray", which the constructor skips because it fails the range
				// check.
				this.waageCfg.DruckSchacht = -1;
				this.waageCfg.DruckAnzahl = 1;
			}

			// Same storage rules as for the second weighing, for printing after the first
			// weighing.
			if (chkDruck1.Checked)
			{
				this.waageCfg.Report1 = this.edtReportname1.Text;
				this.waageCfg.Printer1 = this.cbPrinter1.SelectedIndex < 2 ? this.cbPrinter1.SelectedIndex.ToString() : this.cbPrinter1.SelectedItem.ToString();
				this.waageCfg.DruckSchacht1 = this.cbSource1.SelectedIndex;
				this.waageCfg.DruckAnzahl1 = Convert.ToInt16(this.spinDruckAnzahl1.Value);
			}
			else
			{
				this.waageCfg.Report1 = String.Empty;
				this.waageCfg.Printer1 = String.Empty;
				this.waageCfg.DruckSchacht1 = -1;
				this.waageCfg.DruckAnzahl1 = 1;
			}

			// Konfiguration Etikettendruck
			if (chkDruckE.Checked)
			{
				this.waageCfg.ReportE = this.edtReportnameE.Text;
				this.waageCfg.PrinterE = this.cbPrinterE.SelectedIndex < 2 ? this.cbPrinterE.SelectedIndex.ToString() : this.cbPrinterE.SelectedItem.ToString();
				this.waageCfg.DruckSchachtE = this.cbSourceE.SelectedIndex;
				this.waageCfg.DruckAnzahlE = Convert.ToInt16(this.spinDruckAnzahlE.Value);

				// Builds a string such as "2,5," from the checked indices, with a comma after each
				// value including the last; the constructor's split tolerates the trailing comma.
				String temp = String.Empty;
				for (int i = 0; i < this.lboxWaageFallE.CheckedIndices.Count; i++)
				{
					temp += (this.lboxWaageFallE.GetItemValue(this.lboxWaageFallE.CheckedIndices[i])).ToString();
					temp += ",";
				}
				this.waageCfg.DruckFallE = temp;
				this.waageCfg.DruckFrageE = this.chkAskE.Checked;
			}
			else
			{
				this.waageCfg.ReportE = String.Empty;
				this.waageCfg.PrinterE = String.Empty;
				this.waageCfg.DruckSchachtE = -1;
				this.waageCfg.DruckAnzahlE = 1;
				this.waageCfg.DruckFallE = "1,2,3,4,5,6";
				this.waageCfg.DruckFrageE = false;
			}

			// Editier-Vorbelegung
			this.waageCfg.default_WG_ACKERSCHLAG = this.edtAckerschlag.Text;
			this.waageCfg.default_WG_MUSTER = this.cboxMuster.Text;
			this.waageCfg.default_WG_REIN_MDR = this.cboxReinMdr.Text;
			this.waageCfg.default_WG_SENSO = this.cboxSenso.Text;
			this.waageCfg.default_WG_VORFRACHT = this.edtVorfracht.Text;
			this.waageCfg.default_WG_VORFRACHT2 = this.edtVorfracht2.Text;
			this.waageCfg.default_WG_VORFRACHT3 = this.edtVorfracht3.Text;
			this.waageCfg.default_WG_HKFT = this.cboxHkft.Text;
			this.waageCfg.default_WG_REIN_KFZ1 = this.cboxReinKfz1.Text;
			// The spin editor limits the storage place to 1 to 99, so Int16 conversion cannot
			// overflow.
			this.waageCfg.default_WG_LAGER = Convert.ToInt16( this.spinLager.Value);
			this.waageCfg.default_WG_ANM = this.edtAnm.Text;
			this.waageCfg.default_WG_NR = Convert.ToInt16( this.spinWaageNr.Value);

			// Option zur Eingabe WG_NR im Wiegemodul 
			if (this.bEnableWaagenNummerModified)
			{
				// Hinweis: Aus Sicherheitsgründen nur die Werte "0" oder "1" speichern
				this.cfg.WG_NR_ENABLED = this.chkWaagenNr.Checked == true ? "1" : "0";
			}

			// The scale settings go through the waageCfg object; WG_NR_ENABLED above goes to the
			// database configuration instead, and only when the user changed the checkbox after
			// loading. The result of writing waageCfg is returned as the save result.
			return this.waageCfg.Save();
		}

		/// <summary>
		/// OK-gedrückt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			OnOk();
		}

		/// <summary>
		/// Abbruch-Button gedrückt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			OnCancel();
		}

		/// <summary>
		/// Standardeinstellungen der Waage wiederherstellen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnResetDefault_Click(object sender, EventArgs e)
		{
			// Waage ausgewählt
			if (this.cboxWaage.SelectedIndex > 0)
			{
				// Datei laden und Waage des Übergabeparameters instanziieren
				WaageBase waageBase = new WaageBase(this.cboxWaage.Text);

				if (waageBase != null)
				{
					// Only the serial parameters and the timeout are reset; the selected scale and
					// the port keep their values.
					this.cboxBaud.Text = waageBase.DefaultBaudRate.ToString();
					this.cboxDatabits.Text = waageBase.DefaultDataBits.ToString();
					// The combo text is the numeric StopBits value, so One gives "1" and Two gives
					// "2", matching the listed items.
					this.cboxStopbits.Text = Convert.ToInt32( waageBase.DefaultStopBits).ToString();
					this.cboxParity.SelectedIndex = Convert.ToInt32(waageBase.DefaultParity);
					this.cboxHandshake.SelectedIndex = Convert.ToInt32(waageBase.DefaultHandshake);
					this.spinTimeout.Value = Convert.ToDecimal( waageBase.DefaultTimeout);

					// The reset changes only the controls; nothing is stored until OK is pressed
					// and Save runs.
					Writer.Write("INF: Waagenkonfiguration zurückgesetzt.");
				}
			}
		}

		/// <summary>
		/// Test Abfrage an Waage senden
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnTest_Click(object sender, EventArgs e)
		{
			// Waage ausgewählt
			if (this.cboxWaage.SelectedIndex > 0)
			{
				// Datei laden und Waage des Übergabeparameters instanziieren
				WaageBase waageBase = new WaageBase(
					this.cboxWaage.Text);

				if (waageBase != null)
				{
					// Stop bits are mapped from the combo with the same index rule as in Save, so
					// the test uses the values on screen, not the stored ones.
					StopBits stopBits = StopBits.One;
					switch (this.cboxStopbits.SelectedIndex)
					{
						case 0:
							stopBits = StopBits.One;
							break;
						case 1:
							stopBits = StopBits.OnePointFive;
							break;
						case 2:
							stopBits = StopBits.Two;
							break;
					}
					// keinen seriellen Anschluss zur Verfügung?
					if (String.IsNullOrEmpty(this.cboxPort.Text))
					{
						// Without a port the reply can be simulated. The scale's TST hex string is
						// decoded and placed in the receive buffer instead of querying a real
						// device, and the same display path below is used.
						if (MessageBox.Show(this, "Es ist kein Anschluss ausgewählt. Soll eine Antwort der Waage vom Programm simuliert werden?", "Auswahl", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							return;
						}
						// "Schein" der Waage
						waageBase.AddBuffer(waageBase.HexStringToByteArray(waageBase.TST));
					}
					else // echter Anschluss
					{
						// The port is opened with the values currently on screen, so settings can
						// be tried before they are saved.
						waageBase.InitPort(
							this.cboxPort.Text,
							Convert.ToInt32(this.cboxBaud.Text),
							(Parity)this.cboxParity.SelectedIndex,
							Convert.ToInt32(this.cboxDatabits.Text),
							stopBits,
							(Handshake)this.cboxHandshake.SelectedIndex,
							Convert.ToInt32(this.spinTimeout.Value));
						waageBase.Wiegung();
					}
					// An empty hex string means nothing was received; LastError is shown with it
					// to explain why.
					if (waageBase.GetLastReceivedBufferAsHexString() == String.Empty)
					{
						MessageBox.Show(this, "Keine Daten im Empfangpuffer" + Environment.NewLine + waageBase.LastError, "Abfrage", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						System.Text.StringBuilder buffer = new System.Text.StringBuilder();
						buffer.Append("Zuletzt Empfangen: ");
						// The byte count, the hex dump and the UTF-8 text all come from the same
						// last received buffer.
						buffer.Append(waageBase.GetLastReceivedBufferAsByteArray().GetLength(0));
						buffer.Append(" Bytes");
						buffer.AppendLine();
						buffer.Append("Puffer: ");
						buffer.Append(waageBase.GetLastReceivedBufferAsHexString());
						buffer.AppendLine();
						buffer.Append("(");
						buffer.Append(System.Text.Encoding.UTF8.GetString(waageBase.GetLastReceivedBufferAsByteArray()));
						buffer.Append(")");
						buffer.AppendLine("  Felder");
						for (int i = 0; i < waageBase.GetFieldCount(); ++i)
						{
							buffer.Append("  ");
							buffer.Append(waageBase.GetFieldName(i));
							buffer.Append(": ");
							// Each field is parsed from the raw buffer by its name, and LastError
							// is checked after every field, so a parse error appears on the line
							// of the field that caused it.
							buffer.Append(waageBase.GetFieldValue(waageBase.GetLastReceivedBufferAsByteArray(), waageBase.GetFieldName(i)));
							if (waageBase.LastError != String.Empty)
							{
								buffer.Append(" -> Fehler: ");
								buffer.Append(waageBase.LastError);
							}
							buffer.AppendLine();
						}
						MessageBox.Show(this, buffer.ToString(), "Abfrage", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					// Reached in both the simulated and the real path, after the result has been
					// shown.
					waageBase.ClosePort();
				}
			}
		}

		/// <summary>
		/// Shows a file dialog for report files and returns the chosen path, or an empty string on
		/// cancel so the callers keep the old name. The start folder is the "Reports\Waage" folder
		/// under the startup or deployment path, unless a reporting configuration file exists, in
		/// which case its base directory plus "Waage" is used.
		/// </summary>
		private String SelectReportFile()
		{
			// Dateiauswahldialog anzeigen
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists = true;
			dlg.InitialDirectory = AfxFunc.CombineStartupOrDeploymentPath("Reports\\Waage");
			// Report-Konfiguration laden und deren Pfad verwenden
			PELVIVEL.Base.Reporting.Config Cfg = new PELVIVEL.Base.Reporting.Config();
			// The reporting configuration is read only when its file exists; otherwise the default
			// folder set just above is kept.
			if (System.IO.File.Exists(Cfg.ConfigFilePath))
			{
				Cfg.Read();
				dlg.InitialDirectory = Path.Combine(Cfg.BaseDirectory, "Waage");
			}
			dlg.RestoreDirectory = false;
			dlg.DefaultExt = "txt";
			dlg.Filter = "Reportdateien Dateien (*.repx)|*.repx|Alle Dateien (*.*)|*.*";
			dlg.FilterIndex = 1;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				return dlg.FileName;
			}

			return String.Empty;
		}

		private void btnSelectFile2_Click(object sender, EventArgs e)
		{
			String filename = this.SelectReportFile();
			if (!String.IsNullOrEmpty(filename))
			{
				this.edtReportname2.Text = filename;
			}
		}

		/// <summary>
		/// Enables the report, printer and copy controls together with the checkbox. When printing
		/// is turned on with no printer selected, the default-printer entry (index 1) is
		/// preselected so Save never stores a missing selection.
		/// </summary>
		private void chkDruck2_CheckedChanged(object sender, EventArgs e)
		{
			this.edtReportname2.Enabled = this.btnSelectFile2.Enabled = this.cbPrinter2.Enabled = this.spinDruckAnzahl2.Enabled =
				this.chkDruck2.Checked;

			if (this.chkDruck2.Checked && this.cbPrinter2.SelectedIndex < 0)
			{
				this.cbPrinter2.SelectedIndex = 1;
			}
		}

		/// <summary>
		/// Runs on every printer change, including those made by the constructor. The tray list is
		/// always cleared first, and trays are listed only for real printers (index 2 or higher),
		/// so preview and default printer end up with an empty tray list.
		/// </summary>
		private void cbPrinter2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Inhalt der Papierschächte löschen
			this.cbSource2.SelectedIndex = -1;
			this.cbSource2.Properties.Items.Clear();
			// Drucker (weder Druckvorschau noch Standarddrucker)?
			if (this.cbPrinter2.SelectedIndex >= 2)
			{
				// Papierschächte des Druckers auflisten
				PrinterSettings printSetting = new PrinterSettings();
				// Setting PrinterName makes PaperSources return the trays of that printer; the
				// saved tray value is an index into this list.
				printSetting.PrinterName = this.cbPrinter2.SelectedItem.ToString();
				for (int i = 0; i < printSetting.PaperSources.Count; ++i)
				{
					this.cbSource2.Properties.Items.Add(printSetting.PaperSources[i].SourceName);
				}
			}
		}

		private void btnSelectFile1_Click(object sender, EventArgs e)
		{
			String filename = this.SelectReportFile();
			if (!String.IsNullOrEmpty(filename))
			{
				this.edtReportname1.Text = filename;
			}
		}

		/// <summary>
		/// Same behaviour as chkDruck2_CheckedChanged, for printing after the first weighing.
		/// </summary>
		private void chkDruck1_CheckedChanged(object sender, EventArgs e)
		{
			this.edtReportname1.Enabled = this.btnSelectFile1.Enabled = this.cbPrinter1.Enabled = this.spinDruckAnzahl1.Enabled =
				this.chkDruck1.Checked;

			if (this.chkDruck1.Checked && this.cbPrinter1.SelectedIndex < 0)
			{
				this.cbPrinter1.SelectedIndex = 1;
			}
		}

		/// <summary>
		/// Same tray refresh as cbPrinter2_SelectedIndexChanged, for the printer used after the
		/// first weighing.
		/// </summary>
		private void cbPrinter1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Inhalt der Papierschächte löschen
			this.cbSource1.SelectedIndex = -1;
			this.cbSource1.Properties.Items.Clear();
			// Drucker (weder Druckvorschau noch Standarddrucker)?
			if (this.cbPrinter1.SelectedIndex >= 2)
			{
				// Papierschächte des Druckers auflisten
				PrinterSettings printSetting = new PrinterSettings();
				printSetting.PrinterName = this.cbPrinter1.SelectedItem.ToString();
				for (int i = 0; i < printSetting.PaperSources.Count; ++i)
				{
					this.cbSource1.Properties.Items.Add(printSetting.PaperSources[i].SourceName);
				}
			}
		}

		/// <summary>
		/// Enables all label-print controls, including the case list and its "all" box, and
		/// preselects the default printer when label printing is turned on with no printer chosen.
		/// </summary>
		private void chkDruckE_CheckedChanged(object sender, EventArgs e)
		{
			this.edtReportnameE.Enabled = this.btnSelectFileE.Enabled = this.cbPrinterE.Enabled = this.spinDruckAnzahlE.Enabled = 
				this.lboxWaageFallE.Enabled = this.chkWaageFallAllE.Enabled = this.chkAskE.Enabled = this.chkDruckE.Checked;

			if (this.chkDruckE.Checked && this.cbPrinterE.SelectedIndex < 0)
			{
				this.cbPrinterE.SelectedIndex = 1;
			}
		}
		private void btnSelectFileE_Click(object sender, EventArgs e)
		{
			String filename = this.SelectReportFile();
			if (!String.IsNullOrEmpty(filename))
			{
				this.edtReportnameE.Text = filename;
			}
		}

		/// <summary>
		/// Same tray refresh as cbPrinter2_SelectedIndexChanged, for the label printer.
		/// </summary>
		private void cbPrinterE_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Inhalt der Papierschächte löschen
			this.cbSourceE.SelectedIndex = -1;
			this.cbSourceE.Properties.Items.Clear();
			// Drucker (weder Druckvorschau noch Standarddrucker)?
			if (this.cbPrinterE.SelectedIndex >= 2)
			{
				// Papierschächte des Druckers auflisten
				PrinterSettings printSetting = new PrinterSettings();
				printSetting.PrinterName = this.cbPrinterE.SelectedItem.ToString();
				for (int i = 0; i < printSetting.PaperSources.Count; ++i)
				{
					this.cbSourceE.Properties.Items.Add(printSetting.PaperSources[i].SourceName);
				}
			}
		}

		/// <summary>
		/// Checks or unchecks every case only when the "all" box has focus, that is when the user
		/// clicked it. When lboxWaageFallE_ItemCheck sets this box from code, the list is left
		/// unchanged, so the two handlers cannot trigger each other.
		/// </summary>
		private void chkWaageFallAllE_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chkWaageFallAllE.Focused)
			{
				for (int i = 0; i < this.lboxWaageFallE.ItemCount; i++)
				{
					this.lboxWaageFallE.SetItemChecked(i, this.chkWaageFallAllE.Checked);
				}
			}

		}

		private void lboxWaageFallE_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			// Only user changes update the "all" box, so SetItemChecked during loading or from
			// chkWaageFallAllE does not feed back. The all, none and some states pelvivel to
			// checked, unchecked and indeterminate.
			if (this.lboxWaageFallE.Focused)
			{
				// No checked case clears the box, all six checked sets it, and any other count
				// shows the indeterminate state.
				if (this.lboxWaageFallE.CheckedItems.Count == 0)
				{
					this.chkWaageFallAllE.Checked = false;
				}
				else if (this.lboxWaageFallE.CheckedItems.Count == this.lboxWaageFallE.ItemCount)
				{
					this.chkWaageFallAllE.Checked = true;
				}
				else
				{
					this.chkWaageFallAllE.CheckState = System.Windows.Forms.CheckState.Indeterminate;
				}
			}
		}

		// CFG-Keys bzw Waage-Option NR
		private Boolean bEnableWaagenNummerModified = false;
		/// <summary>
		/// Kept so that frmCfgWaageKz can be opened on the same database instance.
		/// </summary>
		private Instance dbInstance;
		/// <summary>
		/// Database configuration used for the scale short names and the WG_NR_ENABLED switch.
		/// </summary>
		private CFG cfg;

		/// <summary>
		/// Values set while the form is loading, as the constructor does, are not counted as
		/// changes, so Save writes WG_NR_ENABLED only after a real user change. The management
		/// button follows the checkbox.
		/// </summary>
		private void chkWaagenNr_CheckedChanged(object sender, EventArgs e)
		{
			// Flag setzen dass die Waagennummer als Option geändert wurde
			// nur wenn Formular Loaded = True
			if (this.Loaded)
			{
				this.bEnableWaagenNummerModified = true;
				this.btnCfgWaageKz.Enabled = this.chkWaagenNr.Checked;
			}
		}
		/// <summary>
		/// During construction the label is filled by the explicit call in the constructor instead.
		/// </summary>
		private void spinWaageNr_EditValueChanged(object sender, EventArgs e)
		{
			// Feld für Waagenkennzeichen aktualisieren
			// hier nur bei OnLoaded beachten
			if (this.Loaded)
			{
				DisplayWaageKennzeichen();
			}
		}
		/// <summary>
		/// The dialog is modal; the label is refreshed afterwards because the short name for the
		/// current scale number may have been changed there.
		/// </summary>
		private void btnCfgWaageKz_Click(object sender, EventArgs e)
		{
			frmCfgWaageKz f = new frmCfgWaageKz(this.dbInstance);
			f.ShowDialog(); // anzeigen

			// nach Formularschließung muss das Waagenkennzeichen ev geändert sein
			DisplayWaageKennzeichen();
		}

		#region Vom Windows Form-Designer generierter Code

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit cboxPort;
		private DevExpress.XtraEditors.ComboBoxEdit cboxBaud;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.ComboBoxEdit cboxDatabits;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.ComboBoxEdit cboxStopbits;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.ComboBoxEdit cboxHandshake;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.ComboBoxEdit cboxParity;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.GroupControl grpParam;
		private DevExpress.XtraEditors.SimpleButton btnTest;
		private DevExpress.XtraEditors.SimpleButton btnResetDefault;
		private DevExpress.XtraEditors.ComboBoxEdit cboxWaage;
		private DevExpress.XtraEditors.GroupControl grpParamEditStreifen;
		private DevExpress.XtraEditors.ComboBoxEdit cboxErfassungWS;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.CheckEdit chkDruck2;
		private DevExpress.XtraEditors.TextEdit edtReportname2;
		private DevExpress.XtraEditors.SimpleButton btnSelectFile2;
		private DevExpress.XtraEditors.ComboBoxEdit cbPrinter2;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.SpinEdit spinDruckAnzahl2;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.GroupControl grpParamDruck2;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.ComboBoxEdit cbSource2;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.LabelControl lblTimeout;
		private DevExpress.XtraEditors.SpinEdit spinTimeout;
		private DevExpress.XtraEditors.LabelControl lblSec;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageWaage;
		private DevExpress.XtraTab.XtraTabPage tabPagePrint;
		private DevExpress.XtraTab.XtraTabPage tabPageEdit;
		private DevExpress.XtraEditors.GroupControl grpParamEditDefault;
		private DevExpress.XtraEditors.ComboBoxEdit cboxReinMdr;
		private DevExpress.XtraEditors.ComboBoxEdit cboxMuster;
		private DevExpress.XtraEditors.ComboBoxEdit cboxSenso;
		private DevExpress.XtraEditors.ComboBoxEdit cboxHkft;
		private DevExpress.XtraEditors.SpinEdit spinLager;
		private DevExpress.XtraEditors.LabelControl lblLager;
		private DevExpress.XtraEditors.MemoEdit edtAnm;
		private DevExpress.XtraEditors.LabelControl lblAnm;
		private DevExpress.XtraEditors.ComboBoxEdit cboxReinKfz1;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.LabelControl labelControl16;
		private DevExpress.XtraEditors.TextEdit edtAckerschlag;
		private DevExpress.XtraEditors.LabelControl labelControl17;
		private DevExpress.XtraEditors.LabelControl labelControl18;
		private DevExpress.XtraEditors.TextEdit edtVorfracht;
		private DevExpress.XtraEditors.LabelControl labelControl19;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cbSource1;
		private DevExpress.XtraEditors.LabelControl labelControl20;
		private DevExpress.XtraEditors.LabelControl labelControl21;
		private DevExpress.XtraEditors.SpinEdit spinDruckAnzahl1;
		private DevExpress.XtraEditors.TextEdit edtReportname1;
		private DevExpress.XtraEditors.LabelControl labelControl22;
		private DevExpress.XtraEditors.CheckEdit chkDruck1;
		private DevExpress.XtraEditors.ComboBoxEdit cbPrinter1;
		private DevExpress.XtraEditors.SimpleButton btnSelectFile1;
		private DevExpress.XtraEditors.LabelControl labelControl23;
		private DevExpress.XtraTab.XtraTabPage tabPageEtikett;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.ComboBoxEdit cbSourceE;
		private DevExpress.XtraEditors.LabelControl labelControl24;
		private DevExpress.XtraEditors.LabelControl labelControl25;
		private DevExpress.XtraEditors.SpinEdit spinDruckAnzahlE;
		private DevExpress.XtraEditors.TextEdit edtReportnameE;
		private DevExpress.XtraEditors.LabelControl labelControl26;
		private DevExpress.XtraEditors.CheckEdit chkDruckE;
		private DevExpress.XtraEditors.ComboBoxEdit cbPrinterE;
		private DevExpress.XtraEditors.SimpleButton btnSelectFileE;
		private DevExpress.XtraEditors.LabelControl labelControl27;
		protected DevExpress.XtraEditors.CheckEdit chkWaageFallAllE;
		private DevExpress.XtraEditors.LabelControl labelControl28;
		protected DevExpress.XtraEditors.CheckedListBoxControl lboxWaageFallE;
		private DevExpress.XtraEditors.LabelControl labelControl31;
		private DevExpress.XtraEditors.LabelControl labelControl30;
		private DevExpress.XtraEditors.TextEdit edtVorfracht3;
		private DevExpress.XtraEditors.TextEdit edtVorfracht2;
		private DevExpress.XtraEditors.LabelControl labelControl29;
		private DevExpress.XtraEditors.CheckEdit chkWaagenNr;
		private DevExpress.XtraEditors.LabelControl lblWaageNr;
		private DevExpress.XtraEditors.SpinEdit spinWaageNr;
		private DevExpress.XtraEditors.LabelControl labelControl32;
		private DevExpress.XtraEditors.LabelControl lblWgKz;
		private DevExpress.XtraEditors.SimpleButton btnCfgWaageKz;
		protected DevExpress.XtraEditors.CheckEdit chkAskE;

		/// <summary>
		/// Disposes the designer component container when disposing is true; the controls are
		/// released by the base class Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout: creates the controls, fills the fixed combo items (baud
		/// rates, data bits, stop bits, parity, handshake, cleaning and yes/no choices), sets the
		/// ranges of the spin editors and connects the event handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgWaage));
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.cboxPort = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cboxBaud = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.cboxDatabits = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.cboxStopbits = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.cboxHandshake = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.cboxParity = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.grpParam = new DevExpress.XtraEditors.GroupControl();
			this.lblSec = new DevExpress.XtraEditors.LabelControl();
			this.lblTimeout = new DevExpress.XtraEditors.LabelControl();
			this.spinTimeout = new DevExpress.XtraEditors.SpinEdit();
			this.btnTest = new DevExpress.XtraEditors.SimpleButton();
			this.btnResetDefault = new DevExpress.XtraEditors.SimpleButton();
			this.cboxWaage = new DevExpress.XtraEditors.ComboBoxEdit();
			this.grpParamEditStreifen = new DevExpress.XtraEditors.GroupControl();
			this.cboxErfassungWS = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.spinDruckAnzahl2 = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.cbPrinter2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.edtReportname2 = new DevExpress.XtraEditors.TextEdit();
			this.btnSelectFile2 = new DevExpress.XtraEditors.SimpleButton();
			this.chkDruck2 = new DevExpress.XtraEditors.CheckEdit();
			this.grpParamDruck2 = new DevExpress.XtraEditors.GroupControl();
			this.cbSource2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageWaage = new DevExpress.XtraTab.XtraTabPage();
			this.btnCfgWaageKz = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
			this.chkWaagenNr = new DevExpress.XtraEditors.CheckEdit();
			this.tabPageEdit = new DevExpress.XtraTab.XtraTabPage();
			this.grpParamEditDefault = new DevExpress.XtraEditors.GroupControl();
			this.lblWgKz = new DevExpress.XtraEditors.LabelControl();
			this.lblWaageNr = new DevExpress.XtraEditors.LabelControl();
			this.spinWaageNr = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
			this.edtVorfracht3 = new DevExpress.XtraEditors.TextEdit();
			this.edtVorfracht2 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
			this.cboxReinMdr = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cboxMuster = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cboxSenso = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cboxHkft = new DevExpress.XtraEditors.ComboBoxEdit();
			this.spinLager = new DevExpress.XtraEditors.SpinEdit();
			this.lblLager = new DevExpress.XtraEditors.LabelControl();
			this.edtAnm = new DevExpress.XtraEditors.MemoEdit();
			this.lblAnm = new DevExpress.XtraEditors.LabelControl();
			this.cboxReinKfz1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.edtAckerschlag = new DevExpress.XtraEditors.TextEdit();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.edtVorfracht = new DevExpress.XtraEditors.TextEdit();
			this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
			this.tabPagePrint = new DevExpress.XtraTab.XtraTabPage();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.cbSource1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
			this.spinDruckAnzahl1 = new DevExpress.XtraEditors.SpinEdit();
			this.edtReportname1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
			this.chkDruck1 = new DevExpress.XtraEditors.CheckEdit();
			this.cbPrinter1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnSelectFile1 = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
			this.tabPageEtikett = new DevExpress.XtraTab.XtraTabPage();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
			this.chkWaageFallAllE = new DevExpress.XtraEditors.CheckEdit();
			this.lboxWaageFallE = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.cbSourceE = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
			this.spinDruckAnzahlE = new DevExpress.XtraEditors.SpinEdit();
			this.edtReportnameE = new DevExpress.XtraEditors.TextEdit();
			this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
			this.chkDruckE = new DevExpress.XtraEditors.CheckEdit();
			this.cbPrinterE = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnSelectFileE = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
			this.chkAskE = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.cboxPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxBaud.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxDatabits.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxStopbits.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxHandshake.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxParity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpParam)).BeginInit();
			this.grpParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinTimeout.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxWaage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpParamEditStreifen)).BeginInit();
			this.grpParamEditStreifen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboxErfassungWS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahl2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrinter2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtReportname2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDruck2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpParamDruck2)).BeginInit();
			this.grpParamDruck2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbSource2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabPageWaage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkWaagenNr.Properties)).BeginInit();
			this.tabPageEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpParamEditDefault)).BeginInit();
			this.grpParamEditDefault.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinWaageNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorfracht3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorfracht2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxReinMdr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxMuster.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxSenso.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxHkft.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAnm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxReinKfz1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAckerschlag.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorfracht.Properties)).BeginInit();
			this.tabPagePrint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbSource1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtReportname1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDruck1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrinter1.Properties)).BeginInit();
			this.tabPageEtikett.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkWaageFallAllE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lboxWaageFallE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSourceE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahlE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtReportnameE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDruckE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrinterE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAskE.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(12, 18);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(122, 16);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Hersteller / Protokoll:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(290, 374);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(136, 374);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(16, 33);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(61, 16);
			this.labelControl2.TabIndex = 0;
			this.labelControl2.Text = "Anschluss:";
			// 
			// cboxPort
			// 
			this.cboxPort.EnterMoveNextControl = true;
			this.cboxPort.Location = new System.Drawing.Point(107, 33);
			this.cboxPort.Name = "cboxPort";
			this.cboxPort.Properties.AutoComplete = false;
			this.cboxPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxPort.Size = new System.Drawing.Size(120, 22);
			this.cboxPort.TabIndex = 1;
			// 
			// cboxBaud
			// 
			this.cboxBaud.EnterMoveNextControl = true;
			this.cboxBaud.Location = new System.Drawing.Point(340, 30);
			this.cboxBaud.Name = "cboxBaud";
			this.cboxBaud.Properties.AutoComplete = false;
			this.cboxBaud.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxBaud.Properties.Items.AddRange(new object[] {
				"50",
				"300",
				"1200",
				"2400",
				"4800",
				"9600",
				"19200",
				"38400",
				"57600",
				"115200",
				"230400",
				"460800"});
			this.cboxBaud.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxBaud.Size = new System.Drawing.Size(120, 22);
			this.cboxBaud.TabIndex = 3;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(261, 33);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(56, 16);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Baudrate:";
			// 
			// cboxDatabits
			// 
			this.cboxDatabits.EnterMoveNextControl = true;
			this.cboxDatabits.Location = new System.Drawing.Point(107, 61);
			this.cboxDatabits.Name = "cboxDatabits";
			this.cboxDatabits.Properties.AutoComplete = false;
			this.cboxDatabits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxDatabits.Properties.Items.AddRange(new object[] {
				"7",
				"8"});
			this.cboxDatabits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxDatabits.Size = new System.Drawing.Size(120, 22);
			this.cboxDatabits.TabIndex = 5;
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(15, 61);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(58, 16);
			this.labelControl4.TabIndex = 4;
			this.labelControl4.Text = "Datenbits:";
			// 
			// cboxStopbits
			// 
			this.cboxStopbits.EnterMoveNextControl = true;
			this.cboxStopbits.Location = new System.Drawing.Point(340, 58);
			this.cboxStopbits.Name = "cboxStopbits";
			this.cboxStopbits.Properties.AutoComplete = false;
			this.cboxStopbits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxStopbits.Properties.Items.AddRange(new object[] {
				"1",
				"1.5",
				"2"});
			this.cboxStopbits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxStopbits.Size = new System.Drawing.Size(120, 22);
			this.cboxStopbits.TabIndex = 7;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(261, 61);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(51, 16);
			this.labelControl5.TabIndex = 6;
			this.labelControl5.Text = "Stopbits:";
			// 
			// cboxHandshake
			// 
			this.cboxHandshake.EnterMoveNextControl = true;
			this.cboxHandshake.Location = new System.Drawing.Point(340, 86);
			this.cboxHandshake.Name = "cboxHandshake";
			this.cboxHandshake.Properties.AutoComplete = false;
			this.cboxHandshake.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxHandshake.Properties.Items.AddRange(new object[] {
				"Kein",
				"XON/XOFF Softwaresteuerprotokoll ",
				"RTS (Request-to-Send) Hardware-Datenflusssteuerung ",
				"XON/XOFF und RTS"});
			this.cboxHandshake.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxHandshake.Size = new System.Drawing.Size(120, 22);
			this.cboxHandshake.TabIndex = 11;
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(261, 89);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(67, 16);
			this.labelControl6.TabIndex = 10;
			this.labelControl6.Text = "Handshake:";
			// 
			// cboxParity
			// 
			this.cboxParity.EnterMoveNextControl = true;
			this.cboxParity.Location = new System.Drawing.Point(107, 89);
			this.cboxParity.Name = "cboxParity";
			this.cboxParity.Properties.AutoComplete = false;
			this.cboxParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxParity.Properties.Items.AddRange(new object[] {
				"Keine",
				"ungerade",
				"gerade"});
			this.cboxParity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxParity.Size = new System.Drawing.Size(120, 22);
			this.cboxParity.TabIndex = 9;
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(16, 89);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(42, 16);
			this.labelControl7.TabIndex = 8;
			this.labelControl7.Text = "Parität:";
			// 
			// grpParam
			// 
			this.grpParam.Controls.Add(this.lblSec);
			this.grpParam.Controls.Add(this.lblTimeout);
			this.grpParam.Controls.Add(this.spinTimeout);
			this.grpParam.Controls.Add(this.btnTest);
			this.grpParam.Controls.Add(this.btnResetDefault);
			this.grpParam.Controls.Add(this.labelControl2);
			this.grpParam.Controls.Add(this.cboxHandshake);
			this.grpParam.Controls.Add(this.cboxPort);
			this.grpParam.Controls.Add(this.labelControl6);
			this.grpParam.Controls.Add(this.cboxBaud);
			this.grpParam.Controls.Add(this.cboxParity);
			this.grpParam.Controls.Add(this.labelControl3);
			this.grpParam.Controls.Add(this.labelControl7);
			this.grpParam.Controls.Add(this.labelControl4);
			this.grpParam.Controls.Add(this.cboxStopbits);
			this.grpParam.Controls.Add(this.cboxDatabits);
			this.grpParam.Controls.Add(this.labelControl5);
			this.grpParam.Location = new System.Drawing.Point(8, 43);
			this.grpParam.Name = "grpParam";
			this.grpParam.Size = new System.Drawing.Size(479, 198);
			this.grpParam.TabIndex = 2;
			this.grpParam.Text = "Einstellungen";
			// 
			// lblSec
			// 
			this.lblSec.Location = new System.Drawing.Point(166, 123);
			this.lblSec.Name = "lblSec";
			this.lblSec.Size = new System.Drawing.Size(76, 16);
			this.lblSec.TabIndex = 14;
			this.lblSec.Text = "Millisekunden";
			// 
			// lblTimeout
			// 
			this.lblTimeout.Location = new System.Drawing.Point(16, 123);
			this.lblTimeout.Name = "lblTimeout";
			this.lblTimeout.Size = new System.Drawing.Size(52, 16);
			this.lblTimeout.TabIndex = 12;
			this.lblTimeout.Text = "Timeout:";
			// 
			// spinTimeout
			// 
			this.spinTimeout.EditValue = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.spinTimeout.EnterMoveNextControl = true;
			this.spinTimeout.Location = new System.Drawing.Point(107, 120);
			this.spinTimeout.Name = "spinTimeout";
			this.spinTimeout.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.spinTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinTimeout.Properties.Increment = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.spinTimeout.Properties.Mask.EditMask = "f0";
			this.spinTimeout.Properties.MaxValue = new decimal(new int[] {
				60000,
				0,
				0,
				0});
			this.spinTimeout.Properties.MinValue = new decimal(new int[] {
				100,
				0,
				0,
				0});
			this.spinTimeout.Size = new System.Drawing.Size(54, 22);
			this.spinTimeout.TabIndex = 13;
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(249, 158);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(211, 24);
			this.btnTest.TabIndex = 16;
			this.btnTest.Text = "Testabfrage an Waage senden";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btnResetDefault
			// 
			this.btnResetDefault.Location = new System.Drawing.Point(16, 158);
			this.btnResetDefault.Name = "btnResetDefault";
			this.btnResetDefault.Size = new System.Drawing.Size(211, 24);
			this.btnResetDefault.TabIndex = 15;
			this.btnResetDefault.Text = "Standard wiederherstellen";
			this.btnResetDefault.Click += new System.EventHandler(this.btnResetDefault_Click);
			// 
			// cboxWaage
			// 
			this.cboxWaage.EnterMoveNextControl = true;
			this.cboxWaage.Location = new System.Drawing.Point(150, 15);
			this.cboxWaage.Name = "cboxWaage";
			this.cboxWaage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxWaage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxWaage.Size = new System.Drawing.Size(322, 22);
			this.cboxWaage.TabIndex = 1;
			// 
			// grpParamEditStreifen
			// 
			this.grpParamEditStreifen.Controls.Add(this.cboxErfassungWS);
			this.grpParamEditStreifen.Controls.Add(this.labelControl8);
			this.grpParamEditStreifen.Location = new System.Drawing.Point(3, 250);
			this.grpParamEditStreifen.Name = "grpParamEditStreifen";
			this.grpParamEditStreifen.Size = new System.Drawing.Size(490, 62);
			this.grpParamEditStreifen.TabIndex = 4;
			this.grpParamEditStreifen.Text = "Geschäftsfälle Getreide-Ankauf / Getreide-Verkauf)";
			// 
			// cboxErfassungWS
			// 
			this.cboxErfassungWS.EnterMoveNextControl = true;
			this.cboxErfassungWS.Location = new System.Drawing.Point(224, 30);
			this.cboxErfassungWS.Name = "cboxErfassungWS";
			this.cboxErfassungWS.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxErfassungWS.Properties.Items.AddRange(new object[] {
				"keine Erfassung während der Wiegung",
				"nach der 1. Wiegung",
				"nach der 2. Wiegung"});
			this.cboxErfassungWS.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboxErfassungWS.Size = new System.Drawing.Size(236, 22);
			this.cboxErfassungWS.TabIndex = 1;
			// 
			// labelControl8
			// 
			this.labelControl8.Location = new System.Drawing.Point(16, 33);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(205, 16);
			this.labelControl8.TabIndex = 0;
			this.labelControl8.Text = "Erfassung Lieferdaten (Qualitäten) :";
			// 
			// spinDruckAnzahl2
			// 
			this.spinDruckAnzahl2.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinDruckAnzahl2.EnterMoveNextControl = true;
			this.spinDruckAnzahl2.Location = new System.Drawing.Point(446, 94);
			this.spinDruckAnzahl2.Name = "spinDruckAnzahl2";
			this.spinDruckAnzahl2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.spinDruckAnzahl2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinDruckAnzahl2.Properties.Mask.EditMask = "f0";
			this.spinDruckAnzahl2.Properties.MaxValue = new decimal(new int[] {
				10,
				0,
				0,
				0});
			this.spinDruckAnzahl2.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinDruckAnzahl2.Size = new System.Drawing.Size(40, 22);
			this.spinDruckAnzahl2.TabIndex = 9;
			// 
			// labelControl10
			// 
			this.labelControl10.Location = new System.Drawing.Point(376, 97);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(65, 16);
			this.labelControl10.TabIndex = 8;
			this.labelControl10.Text = "Exemplare:";
			// 
			// cbPrinter2
			// 
			this.cbPrinter2.EnterMoveNextControl = true;
			this.cbPrinter2.Location = new System.Drawing.Point(192, 61);
			this.cbPrinter2.Name = "cbPrinter2";
			this.cbPrinter2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbPrinter2.Properties.Items.AddRange(new object[] {
				"[Druckvorschau]",
				"[Standarddrucker]"});
			this.cbPrinter2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbPrinter2.Size = new System.Drawing.Size(293, 22);
			this.cbPrinter2.TabIndex = 5;
			this.cbPrinter2.SelectedIndexChanged += new System.EventHandler(this.cbPrinter2_SelectedIndexChanged);
			// 
			// labelControl9
			// 
			this.labelControl9.Location = new System.Drawing.Point(15, 64);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(124, 16);
			this.labelControl9.TabIndex = 4;
			this.labelControl9.Text = "Ausgabe auf Drucker:";
			// 
			// edtReportname2
			// 
			this.edtReportname2.EnterMoveNextControl = true;
			this.edtReportname2.Location = new System.Drawing.Point(193, 32);
			this.edtReportname2.Name = "edtReportname2";
			this.edtReportname2.Size = new System.Drawing.Size(259, 22);
			toolTipTitleItem1.Text = "Name der Reportdatei";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.edtReportname2.SuperTip = superToolTip1;
			this.edtReportname2.TabIndex = 2;
			// 
			// btnSelectFile2
			// 
			this.btnSelectFile2.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectFile2.Image")));
			this.btnSelectFile2.Location = new System.Drawing.Point(458, 29);
			this.btnSelectFile2.Name = "btnSelectFile2";
			this.btnSelectFile2.Size = new System.Drawing.Size(29, 23);
			toolTipTitleItem2.Text = "Dateiauswahldialog";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnSelectFile2.SuperTip = superToolTip2;
			this.btnSelectFile2.TabIndex = 3;
			this.btnSelectFile2.Click += new System.EventHandler(this.btnSelectFile2_Click);
			// 
			// chkDruck2
			// 
			this.chkDruck2.Location = new System.Drawing.Point(1, 0);
			this.chkDruck2.Name = "chkDruck2";
			this.chkDruck2.Properties.Caption = "automatischer Waagzetteldruck nach 2. Wiegung (vollständige Wiegung)";
			this.chkDruck2.Size = new System.Drawing.Size(484, 21);
			this.chkDruck2.TabIndex = 0;
			this.chkDruck2.CheckedChanged += new System.EventHandler(this.chkDruck2_CheckedChanged);
			// 
			// grpParamDruck2
			// 
			this.grpParamDruck2.Controls.Add(this.cbSource2);
			this.grpParamDruck2.Controls.Add(this.labelControl12);
			this.grpParamDruck2.Controls.Add(this.labelControl11);
			this.grpParamDruck2.Controls.Add(this.spinDruckAnzahl2);
			this.grpParamDruck2.Controls.Add(this.edtReportname2);
			this.grpParamDruck2.Controls.Add(this.labelControl10);
			this.grpParamDruck2.Controls.Add(this.chkDruck2);
			this.grpParamDruck2.Controls.Add(this.cbPrinter2);
			this.grpParamDruck2.Controls.Add(this.btnSelectFile2);
			this.grpParamDruck2.Controls.Add(this.labelControl9);
			this.grpParamDruck2.Location = new System.Drawing.Point(3, 149);
			this.grpParamDruck2.Name = "grpParamDruck2";
			this.grpParamDruck2.Size = new System.Drawing.Size(490, 128);
			this.grpParamDruck2.TabIndex = 4;
			// 
			// cbSource2
			// 
			this.cbSource2.EnterMoveNextControl = true;
			this.cbSource2.Location = new System.Drawing.Point(248, 94);
			this.cbSource2.Name = "cbSource2";
			this.cbSource2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbSource2.Properties.Items.AddRange(new object[] {
				"[Druckvorschau]",
				"[Standarddrucker]"});
			this.cbSource2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbSource2.Size = new System.Drawing.Size(122, 22);
			this.cbSource2.TabIndex = 7;
			// 
			// labelControl12
			// 
			this.labelControl12.Location = new System.Drawing.Point(192, 97);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(50, 16);
			this.labelControl12.TabIndex = 6;
			this.labelControl12.Text = "Schacht:";
			// 
			// labelControl11
			// 
			this.labelControl11.Location = new System.Drawing.Point(16, 35);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(170, 16);
			this.labelControl11.TabIndex = 1;
			this.labelControl11.Text = "Zu verwendende Reportdatei:";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Location = new System.Drawing.Point(12, 12);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabPageWaage;
			this.xtraTabControl1.Size = new System.Drawing.Size(505, 356);
			this.xtraTabControl1.TabIndex = 0;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.tabPageWaage,
				this.tabPageEdit,
				this.tabPagePrint,
				this.tabPageEtikett});
			this.xtraTabControl1.Text = "xtraTabControl1";
			// 
			// tabPageWaage
			// 
			this.tabPageWaage.Controls.Add(this.btnCfgWaageKz);
			this.tabPageWaage.Controls.Add(this.labelControl32);
			this.tabPageWaage.Controls.Add(this.chkWaagenNr);
			this.tabPageWaage.Controls.Add(this.labelControl1);
			this.tabPageWaage.Controls.Add(this.cboxWaage);
			this.tabPageWaage.Controls.Add(this.grpParam);
			this.tabPageWaage.Name = "tabPageWaage";
			this.tabPageWaage.Size = new System.Drawing.Size(496, 322);
			this.tabPageWaage.Text = "Waagenanschluß";
			this.tabPageWaage.Tooltip = "Konfiguration der angeschlossenen Waage";
			// 
			// btnCfgWaageKz
			// 
			this.btnCfgWaageKz.Location = new System.Drawing.Point(257, 290);
			this.btnCfgWaageKz.Name = "btnCfgWaageKz";
			this.btnCfgWaageKz.Size = new System.Drawing.Size(211, 24);
			this.btnCfgWaageKz.TabIndex = 16;
			this.btnCfgWaageKz.Text = "Waagenkennzeichen verwalten...";
			this.btnCfgWaageKz.Click += new System.EventHandler(this.btnCfgWaageKz_Click);
			// 
			// labelControl32
			// 
			this.labelControl32.Appearance.Options.UseTextOptions = true;
			this.labelControl32.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl32.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl32.Location = new System.Drawing.Point(30, 269);
			this.labelControl32.Name = "labelControl32";
			this.labelControl32.Size = new System.Drawing.Size(442, 32);
			this.labelControl32.TabIndex = 9;
			this.labelControl32.Text = "Ermöglicht die Eingabe der Waagennummer und Unterscheidung der Verwiegungen nach Waage.";
			// 
			// chkWaagenNr
			// 
			this.chkWaagenNr.Location = new System.Drawing.Point(12, 247);
			this.chkWaagenNr.Name = "chkWaagenNr";
			this.chkWaagenNr.Properties.Caption = "aktivieren Sie diese Option, falls weitere Waagen eingesetzt werden.";
			this.chkWaagenNr.Size = new System.Drawing.Size(475, 21);
			this.chkWaagenNr.TabIndex = 3;
			this.chkWaagenNr.CheckedChanged += new System.EventHandler(this.chkWaagenNr_CheckedChanged);
			// 
			// tabPageEdit
			// 
			this.tabPageEdit.Controls.Add(this.grpParamEditDefault);
			this.tabPageEdit.Controls.Add(this.grpParamEditStreifen);
			this.tabPageEdit.Name = "tabPageEdit";
			this.tabPageEdit.Size = new System.Drawing.Size(496, 322);
			this.tabPageEdit.Text = "Erfassung";
			this.tabPageEdit.Tooltip = "Einstellungen zur Erfassung";
			// 
			// grpParamEditDefault
			// 
			this.grpParamEditDefault.Controls.Add(this.lblWgKz);
			this.grpParamEditDefault.Controls.Add(this.lblWaageNr);
			this.grpParamEditDefault.Controls.Add(this.spinWaageNr);
			this.grpParamEditDefault.Controls.Add(this.labelControl31);
			this.grpParamEditDefault.Controls.Add(this.labelControl30);
			this.grpParamEditDefault.Controls.Add(this.edtVorfracht3);
			this.grpParamEditDefault.Controls.Add(this.edtVorfracht2);
			this.grpParamEditDefault.Controls.Add(this.labelControl29);
			this.grpParamEditDefault.Controls.Add(this.cboxReinMdr);
			this.grpParamEditDefault.Controls.Add(this.cboxMuster);
			this.grpParamEditDefault.Controls.Add(this.cboxSenso);
			this.grpParamEditDefault.Controls.Add(this.cboxHkft);
			this.grpParamEditDefault.Controls.Add(this.spinLager);
			this.grpParamEditDefault.Controls.Add(this.lblLager);
			this.grpParamEditDefault.Controls.Add(this.edtAnm);
			this.grpParamEditDefault.Controls.Add(this.lblAnm);
			this.grpParamEditDefault.Controls.Add(this.cboxReinKfz1);
			this.grpParamEditDefault.Controls.Add(this.labelControl13);
			this.grpParamEditDefault.Controls.Add(this.labelControl14);
			this.grpParamEditDefault.Controls.Add(this.labelControl15);
			this.grpParamEditDefault.Controls.Add(this.labelControl16);
			this.grpParamEditDefault.Controls.Add(this.edtAckerschlag);
			this.grpParamEditDefault.Controls.Add(this.labelControl17);
			this.grpParamEditDefault.Controls.Add(this.labelControl18);
			this.grpParamEditDefault.Controls.Add(this.edtVorfracht);
			this.grpParamEditDefault.Controls.Add(this.labelControl19);
			this.grpParamEditDefault.Location = new System.Drawing.Point(3, 12);
			this.grpParamEditDefault.Name = "grpParamEditDefault";
			this.grpParamEditDefault.Size = new System.Drawing.Size(490, 232);
			this.grpParamEditDefault.TabIndex = 3;
			this.grpParamEditDefault.Text = "Vorbelegung Eingabefelder für neue Wiegung";
			// 
			// lblWgKz
			// 
			this.lblWgKz.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblWgKz.Location = new System.Drawing.Point(383, 145);
			this.lblWgKz.Name = "lblWgKz";
			this.lblWgKz.Size = new System.Drawing.Size(102, 16);
			this.lblWgKz.TabIndex = 25;
			this.lblWgKz.Text = "___";
			// 
			// lblWaageNr
			// 
			this.lblWaageNr.Location = new System.Drawing.Point(244, 145);
			this.lblWaageNr.Name = "lblWaageNr";
			this.lblWaageNr.Size = new System.Drawing.Size(67, 16);
			this.lblWaageNr.TabIndex = 23;
			this.lblWaageNr.Text = "Waage-Nr.:";
			// 
			// spinWaageNr
			// 
			this.spinWaageNr.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinWaageNr.EnterMoveNextControl = true;
			this.spinWaageNr.Location = new System.Drawing.Point(319, 142);
			this.spinWaageNr.Name = "spinWaageNr";
			this.spinWaageNr.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.spinWaageNr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinWaageNr.Properties.Mask.EditMask = "f0";
			this.spinWaageNr.Properties.MaxValue = new decimal(new int[] {
				9,
				0,
				0,
				0});
			this.spinWaageNr.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinWaageNr.Size = new System.Drawing.Size(41, 22);
			this.spinWaageNr.TabIndex = 24;
			this.spinWaageNr.EditValueChanged += new System.EventHandler(this.spinWaageNr_EditValueChanged);
			// 
			// labelControl31
			// 
			this.labelControl31.Location = new System.Drawing.Point(369, 114);
			this.labelControl31.Name = "labelControl31";
			this.labelControl31.Size = new System.Drawing.Size(11, 16);
			this.labelControl31.TabIndex = 17;
			this.labelControl31.Text = "3.";
			// 
			// labelControl30
			// 
			this.labelControl30.Location = new System.Drawing.Point(244, 114);
			this.labelControl30.Name = "labelControl30";
			this.labelControl30.Size = new System.Drawing.Size(11, 16);
			this.labelControl30.TabIndex = 15;
			this.labelControl30.Text = "2.";
			// 
			// edtVorfracht3
			// 
			this.edtVorfracht3.EnterMoveNextControl = true;
			this.edtVorfracht3.Location = new System.Drawing.Point(383, 111);
			this.edtVorfracht3.Name = "edtVorfracht3";
			this.edtVorfracht3.Properties.MaxLength = 100;
			this.edtVorfracht3.Size = new System.Drawing.Size(102, 22);
			this.edtVorfracht3.TabIndex = 18;
			// 
			// edtVorfracht2
			// 
			this.edtVorfracht2.EnterMoveNextControl = true;
			this.edtVorfracht2.Location = new System.Drawing.Point(258, 111);
			this.edtVorfracht2.Name = "edtVorfracht2";
			this.edtVorfracht2.Properties.MaxLength = 100;
			this.edtVorfracht2.Size = new System.Drawing.Size(102, 22);
			this.edtVorfracht2.TabIndex = 16;
			// 
			// labelControl29
			// 
			this.labelControl29.Location = new System.Drawing.Point(118, 114);
			this.labelControl29.Name = "labelControl29";
			this.labelControl29.Size = new System.Drawing.Size(11, 16);
			this.labelControl29.TabIndex = 13;
			this.labelControl29.Text = "1.";
			// 
			// cboxReinMdr
			// 
			this.cboxReinMdr.EnterMoveNextControl = true;
			this.cboxReinMdr.Location = new System.Drawing.Point(132, 58);
			this.cboxReinMdr.Name = "cboxReinMdr";
			this.cboxReinMdr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxReinMdr.Properties.Items.AddRange(new object[] {
				"Nein",
				"Ja",
				"Besenrein",
				"Waschstrasse"});
			this.cboxReinMdr.Properties.MaxLength = 100;
			this.cboxReinMdr.Size = new System.Drawing.Size(102, 22);
			this.cboxReinMdr.TabIndex = 5;
			// 
			// cboxMuster
			// 
			this.cboxMuster.EnterMoveNextControl = true;
			this.cboxMuster.Location = new System.Drawing.Point(384, 33);
			this.cboxMuster.Name = "cboxMuster";
			this.cboxMuster.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxMuster.Properties.Items.AddRange(new object[] {
				"Nein",
				"Ja"});
			this.cboxMuster.Properties.MaxLength = 100;
			this.cboxMuster.Size = new System.Drawing.Size(101, 22);
			this.cboxMuster.TabIndex = 3;
			// 
			// cboxSenso
			// 
			this.cboxSenso.EnterMoveNextControl = true;
			this.cboxSenso.Location = new System.Drawing.Point(384, 59);
			this.cboxSenso.Name = "cboxSenso";
			this.cboxSenso.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxSenso.Properties.Items.AddRange(new object[] {
				"Nein",
				"Ja"});
			this.cboxSenso.Properties.MaxLength = 100;
			this.cboxSenso.Size = new System.Drawing.Size(101, 22);
			this.cboxSenso.TabIndex = 7;
			// 
			// cboxHkft
			// 
			this.cboxHkft.EnterMoveNextControl = true;
			this.cboxHkft.Location = new System.Drawing.Point(384, 85);
			this.cboxHkft.Name = "cboxHkft";
			this.cboxHkft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxHkft.Properties.Items.AddRange(new object[] {
				"Nein",
				"Ja"});
			this.cboxHkft.Properties.MaxLength = 100;
			this.cboxHkft.Size = new System.Drawing.Size(101, 22);
			this.cboxHkft.TabIndex = 11;
			// 
			// spinLager
			// 
			this.spinLager.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinLager.EnterMoveNextControl = true;
			this.spinLager.Location = new System.Drawing.Point(132, 139);
			this.spinLager.Name = "spinLager";
			this.spinLager.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.spinLager.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinLager.Properties.Mask.EditMask = "n0";
			this.spinLager.Properties.MaxValue = new decimal(new int[] {
				99,
				0,
				0,
				0});
			this.spinLager.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinLager.Size = new System.Drawing.Size(43, 22);
			this.spinLager.TabIndex = 20;
			// 
			// lblLager
			// 
			this.lblLager.Location = new System.Drawing.Point(16, 142);
			this.lblLager.Name = "lblLager";
			this.lblLager.Size = new System.Drawing.Size(67, 16);
			this.lblLager.TabIndex = 19;
			this.lblLager.Text = "Lagerstelle:";
			// 
			// edtAnm
			// 
			this.edtAnm.Location = new System.Drawing.Point(132, 169);
			this.edtAnm.Name = "edtAnm";
			this.edtAnm.Properties.MaxLength = 1024;
			this.edtAnm.Size = new System.Drawing.Size(353, 51);
			this.edtAnm.TabIndex = 22;
			// 
			// lblAnm
			// 
			this.lblAnm.Location = new System.Drawing.Point(16, 171);
			this.lblAnm.Name = "lblAnm";
			this.lblAnm.Size = new System.Drawing.Size(102, 16);
			this.lblAnm.TabIndex = 21;
			this.lblAnm.Text = "weitere Angaben:";
			// 
			// cboxReinKfz1
			// 
			this.cboxReinKfz1.EnterMoveNextControl = true;
			this.cboxReinKfz1.Location = new System.Drawing.Point(132, 85);
			this.cboxReinKfz1.Name = "cboxReinKfz1";
			this.cboxReinKfz1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboxReinKfz1.Properties.Items.AddRange(new object[] {
				"Nein",
				"Ja",
				"Besenrein",
				"Waschstrasse"});
			this.cboxReinKfz1.Properties.MaxLength = 100;
			this.cboxReinKfz1.Size = new System.Drawing.Size(102, 22);
			this.cboxReinKfz1.TabIndex = 9;
			// 
			// labelControl13
			// 
			this.labelControl13.Location = new System.Drawing.Point(246, 62);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(122, 16);
			this.labelControl13.TabIndex = 6;
			this.labelControl13.Text = "Sensorische Prüfung:";
			// 
			// labelControl14
			// 
			this.labelControl14.Location = new System.Drawing.Point(246, 37);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(88, 16);
			this.labelControl14.TabIndex = 2;
			this.labelControl14.Text = "Kontrollmuster:";
			// 
			// labelControl15
			// 
			this.labelControl15.Location = new System.Drawing.Point(246, 88);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size(119, 16);
			this.labelControl15.TabIndex = 10;
			this.labelControl15.Text = "aus österr. Herkunft:";
			// 
			// labelControl16
			// 
			this.labelControl16.Location = new System.Drawing.Point(16, 61);
			this.labelControl16.Name = "labelControl16";
			this.labelControl16.Size = new System.Drawing.Size(112, 16);
			this.labelControl16.TabIndex = 4;
			this.labelControl16.Text = "Mähdrescherreing.:";
			// 
			// edtAckerschlag
			// 
			this.edtAckerschlag.EnterMoveNextControl = true;
			this.edtAckerschlag.Location = new System.Drawing.Point(132, 33);
			this.edtAckerschlag.Name = "edtAckerschlag";
			this.edtAckerschlag.Properties.MaxLength = 100;
			this.edtAckerschlag.Size = new System.Drawing.Size(101, 22);
			this.edtAckerschlag.TabIndex = 1;
			// 
			// labelControl17
			// 
			this.labelControl17.Location = new System.Drawing.Point(16, 36);
			this.labelControl17.Name = "labelControl17";
			this.labelControl17.Size = new System.Drawing.Size(73, 16);
			this.labelControl17.TabIndex = 0;
			this.labelControl17.Text = "Ackerschlag:";
			// 
			// labelControl18
			// 
			this.labelControl18.Location = new System.Drawing.Point(16, 88);
			this.labelControl18.Name = "labelControl18";
			this.labelControl18.Size = new System.Drawing.Size(111, 16);
			this.labelControl18.TabIndex = 8;
			this.labelControl18.Text = "Fahrzeugreinigung:";
			// 
			// edtVorfracht
			// 
			this.edtVorfracht.EnterMoveNextControl = true;
			this.edtVorfracht.Location = new System.Drawing.Point(132, 111);
			this.edtVorfracht.Name = "edtVorfracht";
			this.edtVorfracht.Properties.MaxLength = 100;
			this.edtVorfracht.Size = new System.Drawing.Size(102, 22);
			this.edtVorfracht.TabIndex = 14;
			// 
			// labelControl19
			// 
			this.labelControl19.Location = new System.Drawing.Point(16, 114);
			this.labelControl19.Name = "labelControl19";
			this.labelControl19.Size = new System.Drawing.Size(58, 16);
			this.labelControl19.TabIndex = 12;
			this.labelControl19.Text = "Vorfracht:";
			// 
			// tabPagePrint
			// 
			this.tabPagePrint.Controls.Add(this.groupControl1);
			this.tabPagePrint.Controls.Add(this.grpParamDruck2);
			this.tabPagePrint.Name = "tabPagePrint";
			this.tabPagePrint.Size = new System.Drawing.Size(496, 322);
			this.tabPagePrint.Text = "Waagzetteldruck";
			this.tabPagePrint.Tooltip = "Konfiguration des automatischen Waagzetteldrucks";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.cbSource1);
			this.groupControl1.Controls.Add(this.labelControl20);
			this.groupControl1.Controls.Add(this.labelControl21);
			this.groupControl1.Controls.Add(this.spinDruckAnzahl1);
			this.groupControl1.Controls.Add(this.edtReportname1);
			this.groupControl1.Controls.Add(this.labelControl22);
			this.groupControl1.Controls.Add(this.chkDruck1);
			this.groupControl1.Controls.Add(this.cbPrinter1);
			this.groupControl1.Controls.Add(this.btnSelectFile1);
			this.groupControl1.Controls.Add(this.labelControl23);
			this.groupControl1.Location = new System.Drawing.Point(3, 15);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(490, 128);
			this.groupControl1.TabIndex = 5;
			// 
			// cbSource1
			// 
			this.cbSource1.EnterMoveNextControl = true;
			this.cbSource1.Location = new System.Drawing.Point(248, 94);
			this.cbSource1.Name = "cbSource1";
			this.cbSource1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbSource1.Properties.Items.AddRange(new object[] {
				"[Druckvorschau]",
				"[Standarddrucker]"});
			this.cbSource1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbSource1.Size = new System.Drawing.Size(122, 22);
			this.cbSource1.TabIndex = 7;
			// 
			// labelControl20
			// 
			this.labelControl20.Location = new System.Drawing.Point(192, 97);
			this.labelControl20.Name = "labelControl20";
			this.labelControl20.Size = new System.Drawing.Size(50, 16);
			this.labelControl20.TabIndex = 6;
			this.labelControl20.Text = "Schacht:";
			// 
			// labelControl21
			// 
			this.labelControl21.Location = new System.Drawing.Point(16, 35);
			this.labelControl21.Name = "labelControl21";
			this.labelControl21.Size = new System.Drawing.Size(170, 16);
			this.labelControl21.TabIndex = 1;
			this.labelControl21.Text = "Zu verwendende Reportdatei:";
			// 
			// spinDruckAnzahl1
			// 
			this.spinDruckAnzahl1.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinDruckAnzahl1.EnterMoveNextControl = true;
			this.spinDruckAnzahl1.Location = new System.Drawing.Point(446, 94);
			this.spinDruckAnzahl1.Name = "spinDruckAnzahl1";
			this.spinDruckAnzahl1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.spinDruckAnzahl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinDruckAnzahl1.Properties.Mask.EditMask = "f0";
			this.spinDruckAnzahl1.Properties.MaxValue = new decimal(new int[] {
				10,
				0,
				0,
				0});
			this.spinDruckAnzahl1.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinDruckAnzahl1.Size = new System.Drawing.Size(40, 22);
			this.spinDruckAnzahl1.TabIndex = 9;
			// 
			// edtReportname1
			// 
			this.edtReportname1.EnterMoveNextControl = true;
			this.edtReportname1.Location = new System.Drawing.Point(193, 32);
			this.edtReportname1.Name = "edtReportname1";
			this.edtReportname1.Size = new System.Drawing.Size(259, 22);
			toolTipTitleItem3.Text = "Name der Reportdatei";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem2);
			this.edtReportname1.SuperTip = superToolTip3;
			this.edtReportname1.TabIndex = 2;
			// 
			// labelControl22
			// 
			this.labelControl22.Location = new System.Drawing.Point(376, 97);
			this.labelControl22.Name = "labelControl22";
			this.labelControl22.Size = new System.Drawing.Size(65, 16);
			this.labelControl22.TabIndex = 8;
			this.labelControl22.Text = "Exemplare:";
			// 
			// chkDruck1
			// 
			this.chkDruck1.Location = new System.Drawing.Point(1, 0);
			this.chkDruck1.Name = "chkDruck1";
			this.chkDruck1.Properties.Caption = "automatischer Waagzetteldruck nach 1. Wiegung (Teilwiegung)";
			this.chkDruck1.Size = new System.Drawing.Size(484, 21);
			this.chkDruck1.TabIndex = 0;
			this.chkDruck1.CheckedChanged += new System.EventHandler(this.chkDruck1_CheckedChanged);
			// 
			// cbPrinter1
			// 
			this.cbPrinter1.EnterMoveNextControl = true;
			this.cbPrinter1.Location = new System.Drawing.Point(192, 61);
			this.cbPrinter1.Name = "cbPrinter1";
			this.cbPrinter1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbPrinter1.Properties.Items.AddRange(new object[] {
				"[Druckvorschau]",
				"[Standarddrucker]"});
			this.cbPrinter1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbPrinter1.Size = new System.Drawing.Size(293, 22);
			this.cbPrinter1.TabIndex = 5;
			this.cbPrinter1.SelectedIndexChanged += new System.EventHandler(this.cbPrinter1_SelectedIndexChanged);
			// 
			// btnSelectFile1
			// 
			this.btnSelectFile1.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectFile1.Image")));
			this.btnSelectFile1.Location = new System.Drawing.Point(458, 29);
			this.btnSelectFile1.Name = "btnSelectFile1";
			this.btnSelectFile1.Size = new System.Drawing.Size(29, 23);
			toolTipTitleItem4.Text = "Dateiauswahldialog";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnSelectFile1.SuperTip = superToolTip4;
			this.btnSelectFile1.TabIndex = 3;
			this.btnSelectFile1.Click += new System.EventHandler(this.btnSelectFile1_Click);
			// 
			// labelControl23
			// 
			this.labelControl23.Location = new System.Drawing.Point(15, 64);
			this.labelControl23.Name = "labelControl23";
			this.labelControl23.Size = new System.Drawing.Size(124, 16);
			this.labelControl23.TabIndex = 4;
			this.labelControl23.Text = "Ausgabe auf Drucker:";
			// 
			// tabPageEtikett
			// 
			this.tabPageEtikett.Controls.Add(this.groupControl2);
			this.tabPageEtikett.Name = "tabPageEtikett";
			this.tabPageEtikett.Size = new System.Drawing.Size(496, 322);
			this.tabPageEtikett.Text = "Etikettdruck";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.chkAskE);
			this.groupControl2.Controls.Add(this.labelControl28);
			this.groupControl2.Controls.Add(this.chkWaageFallAllE);
			this.groupControl2.Controls.Add(this.lboxWaageFallE);
			this.groupControl2.Controls.Add(this.cbSourceE);
			this.groupControl2.Controls.Add(this.labelControl24);
			this.groupControl2.Controls.Add(this.labelControl25);
			this.groupControl2.Controls.Add(this.spinDruckAnzahlE);
			this.groupControl2.Controls.Add(this.edtReportnameE);
			this.groupControl2.Controls.Add(this.labelControl26);
			this.groupControl2.Controls.Add(this.chkDruckE);
			this.groupControl2.Controls.Add(this.cbPrinterE);
			this.groupControl2.Controls.Add(this.btnSelectFileE);
			this.groupControl2.Controls.Add(this.labelControl27);
			this.groupControl2.Location = new System.Drawing.Point(3, 15);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(490, 304);
			this.groupControl2.TabIndex = 5;
			// 
			// labelControl28
			// 
			this.labelControl28.Location = new System.Drawing.Point(15, 155);
			this.labelControl28.Name = "labelControl28";
			this.labelControl28.Size = new System.Drawing.Size(161, 16);
			this.labelControl28.TabIndex = 11;
			this.labelControl28.Text = "für folgende Geschäftsfälle :";
			// 
			// chkWaageFallAllE
			// 
			this.chkWaageFallAllE.Location = new System.Drawing.Point(194, 278);
			this.chkWaageFallAllE.Name = "chkWaageFallAllE";
			this.chkWaageFallAllE.Properties.Caption = "alle aus- bzw abwählen";
			this.chkWaageFallAllE.Size = new System.Drawing.Size(293, 21);
			this.chkWaageFallAllE.TabIndex = 13;
			this.chkWaageFallAllE.CheckedChanged += new System.EventHandler(this.chkWaageFallAllE_CheckedChanged);
			// 
			// lboxWaageFallE
			// 
			this.lboxWaageFallE.CheckOnClick = true;
			this.lboxWaageFallE.HotTrackItems = true;
			this.lboxWaageFallE.Location = new System.Drawing.Point(192, 155);
			this.lboxWaageFallE.Name = "lboxWaageFallE";
			this.lboxWaageFallE.Size = new System.Drawing.Size(293, 117);
			this.lboxWaageFallE.TabIndex = 12;
			this.lboxWaageFallE.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lboxWaageFallE_ItemCheck);
			// 
			// cbSourceE
			// 
			this.cbSourceE.EnterMoveNextControl = true;
			this.cbSourceE.Location = new System.Drawing.Point(248, 89);
			this.cbSourceE.Name = "cbSourceE";
			this.cbSourceE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbSourceE.Properties.Items.AddRange(new object[] {
				"[Druckvorschau]",
				"[Standarddrucker]"});
			this.cbSourceE.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbSourceE.Size = new System.Drawing.Size(122, 22);
			this.cbSourceE.TabIndex = 7;
			// 
			// labelControl24
			// 
			this.labelControl24.Location = new System.Drawing.Point(194, 92);
			this.labelControl24.Name = "labelControl24";
			this.labelControl24.Size = new System.Drawing.Size(50, 16);
			this.labelControl24.TabIndex = 6;
			this.labelControl24.Text = "Schacht:";
			// 
			// labelControl25
			// 
			this.labelControl25.Location = new System.Drawing.Point(16, 35);
			this.labelControl25.Name = "labelControl25";
			this.labelControl25.Size = new System.Drawing.Size(170, 16);
			this.labelControl25.TabIndex = 1;
			this.labelControl25.Text = "Zu verwendende Reportdatei:";
			// 
			// spinDruckAnzahlE
			// 
			this.spinDruckAnzahlE.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinDruckAnzahlE.EnterMoveNextControl = true;
			this.spinDruckAnzahlE.Location = new System.Drawing.Point(445, 89);
			this.spinDruckAnzahlE.Name = "spinDruckAnzahlE";
			this.spinDruckAnzahlE.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.spinDruckAnzahlE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinDruckAnzahlE.Properties.Mask.EditMask = "f0";
			this.spinDruckAnzahlE.Properties.MaxValue = new decimal(new int[] {
				10,
				0,
				0,
				0});
			this.spinDruckAnzahlE.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinDruckAnzahlE.Size = new System.Drawing.Size(40, 22);
			this.spinDruckAnzahlE.TabIndex = 9;
			// 
			// edtReportnameE
			// 
			this.edtReportnameE.EnterMoveNextControl = true;
			this.edtReportnameE.Location = new System.Drawing.Point(193, 32);
			this.edtReportnameE.Name = "edtReportnameE";
			this.edtReportnameE.Size = new System.Drawing.Size(259, 22);
			toolTipTitleItem5.Text = "Name der Reportdatei";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Geben Sie hier den Namen der Reportdatei für den Druck des Waagscheins an, der direkt nach Abschluss einer Wiegung gedruckt werden soll.";
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem3);
			this.edtReportnameE.SuperTip = superToolTip5;
			this.edtReportnameE.TabIndex = 2;
			// 
			// labelControl26
			// 
			this.labelControl26.Location = new System.Drawing.Point(376, 92);
			this.labelControl26.Name = "labelControl26";
			this.labelControl26.Size = new System.Drawing.Size(65, 16);
			this.labelControl26.TabIndex = 8;
			this.labelControl26.Text = "Exemplare:";
			// 
			// chkDruckE
			// 
			this.chkDruckE.Location = new System.Drawing.Point(1, 0);
			this.chkDruckE.Name = "chkDruckE";
			this.chkDruckE.Properties.Caption = "automatischer Etiekttdruck nach 2. Wiegung (vollständige Wiegung)";
			this.chkDruckE.Size = new System.Drawing.Size(484, 21);
			this.chkDruckE.TabIndex = 0;
			this.chkDruckE.CheckedChanged += new System.EventHandler(this.chkDruckE_CheckedChanged);
			// 
			// cbPrinterE
			// 
			this.cbPrinterE.EnterMoveNextControl = true;
			this.cbPrinterE.Location = new System.Drawing.Point(192, 61);
			this.cbPrinterE.Name = "cbPrinterE";
			this.cbPrinterE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbPrinterE.Properties.Items.AddRange(new object[] {
				"[Druckvorschau]",
				"[Standarddrucker]"});
			this.cbPrinterE.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbPrinterE.Size = new System.Drawing.Size(293, 22);
			this.cbPrinterE.TabIndex = 5;
			this.cbPrinterE.SelectedIndexChanged += new System.EventHandler(this.cbPrinterE_SelectedIndexChanged);
			// 
			// btnSelectFileE
			// 
			this.btnSelectFileE.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectFileE.Image")));
			this.btnSelectFileE.Location = new System.Drawing.Point(458, 29);
			this.btnSelectFileE.Name = "btnSelectFileE";
			this.btnSelectFileE.Size = new System.Drawing.Size(29, 23);
			toolTipTitleItem6.Text = "Dateiauswahldialog";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnSelectFileE.SuperTip = superToolTip6;
			this.btnSelectFileE.TabIndex = 3;
			this.btnSelectFileE.Click += new System.EventHandler(this.btnSelectFileE_Click);
			// 
			// labelControl27
			// 
			this.labelControl27.Location = new System.Drawing.Point(15, 64);
			this.labelControl27.Name = "labelControl27";
			this.labelControl27.Size = new System.Drawing.Size(124, 16);
			this.labelControl27.TabIndex = 4;
			this.labelControl27.Text = "Ausgabe auf Drucker:";
			// 
			// chkAskE
			// 
			this.chkAskE.Location = new System.Drawing.Point(192, 117);
			this.chkAskE.Name = "chkAskE";
			this.chkAskE.Properties.Caption = "Nachfrage vor Druck";
			this.chkAskE.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkAskE.Size = new System.Drawing.Size(150, 21);
			this.chkAskE.TabIndex = 10;
			// 
			// frmCfgWaage
			// 
			this.ClientSize = new System.Drawing.Size(529, 411);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCfgWaage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Konfiguration Verwiegung";
			((System.ComponentModel.ISupportInitialize)(this.cboxPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxBaud.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxDatabits.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxStopbits.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxHandshake.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxParity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpParam)).EndInit();
			this.grpParam.ResumeLayout(false);
			this.grpParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinTimeout.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxWaage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpParamEditStreifen)).EndInit();
			this.grpParamEditStreifen.ResumeLayout(false);
			this.grpParamEditStreifen.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboxErfassungWS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahl2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrinter2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtReportname2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDruck2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpParamDruck2)).EndInit();
			this.grpParamDruck2.ResumeLayout(false);
			this.grpParamDruck2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbSource2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabPageWaage.ResumeLayout(false);
			this.tabPageWaage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkWaagenNr.Properties)).EndInit();
			this.tabPageEdit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpParamEditDefault)).EndInit();
			this.grpParamEditDefault.ResumeLayout(false);
			this.grpParamEditDefault.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinWaageNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorfracht3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorfracht2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxReinMdr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxMuster.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxSenso.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxHkft.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAnm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboxReinKfz1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAckerschlag.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtVorfracht.Properties)).EndInit();
			this.tabPagePrint.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbSource1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtReportname1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDruck1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrinter1.Properties)).EndInit();
			this.tabPageEtikett.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkWaageFallAllE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lboxWaageFallE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSourceE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDruckAnzahlE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtReportnameE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDruckE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrinterE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAskE.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
