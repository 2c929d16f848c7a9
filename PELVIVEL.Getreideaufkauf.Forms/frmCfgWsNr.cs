/*
 * A settings dialog for delivery numbers. The constructor reads the stored number format, the next
 * number for the selected year, the manual-entry setting and the silo/batch settings from a CFG
 * object and fills the editors with them. The format string is split into a type prefix, two
 * separators, a date pattern and a number pattern, which BuildFmtString reassembles and
 * UpdateExsample previews. Change handlers raise a modified flag only once Loaded is true, and
 * Save writes back just the flagged settings before calling the base Save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PELVIVEL.Base;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;


namespace PELVIVEL.Getreideaufkauf.Forms {
	/// <summary>
	/// Summary description for frmCfgWsNr.
	/// </summary>
	public class frmCfgWsNr : frmBase {
		private Instance dbInstance;
		private CFG cfg;
		/// <summary>
		/// There are five flags, each raised by its control's change handler, and together they
		/// decide which settings Save writes back to cfg.
		/// </summary>
		private bool bNummerModified;
		private bool bFmtModified;
		private bool bEingabeManuellModified;
		private bool bChargeModified;
		private bool bOpenSiloOnlyModified;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private SimpleButton btnCancel;
		private SimpleButton btnOK;

        private SpinEdit edtNummer;
		private ComboBoxEdit cboxJahr;
		private LabelControl lblJahr;
		private LabelControl lblNummer;
		private GroupControl grpNummer;
		private GroupControl grpFormat;
		private ComboBoxEdit cboxFmtTyp;
		private ComboBoxEdit cboxFmtNr;
		private ComboBoxEdit cboxFmtYYYY;
		private DevExpress.XtraEditors.TextEdit edtBeispiel;
		private DevExpress.XtraEditors.LabelControl lblBeispiel;
		private DevExpress.XtraEditors.TextEdit edtSep2;
		private DevExpress.XtraEditors.TextEdit edtSep1;
		private DevExpress.XtraEditors.GroupControl grpCharge;
		private DevExpress.XtraEditors.RadioGroup radioCharge;
		private DevExpress.XtraEditors.CheckEdit chkEingabeManuell;
		private DevExpress.XtraEditors.CheckEdit chkSiloOpenChargeOnly;

        public frmCfgWsNr(Instance dbInstance) {
            this.dbInstance = dbInstance;
            // cfg is created before any control is filled, because SyncJahr and the format parsing
            // below both read from it.
            this.cfg = new CFG(dbInstance);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            AddSuperTipAcceptButton(this.btnOK);
            AddSuperTipCancelButton(this.btnCancel);

            //
            // Fill data from database
            //

			this.cboxJahr.Properties.Items.Add(DateTime.Today.Year - 1);
			this.cboxJahr.Properties.Items.Add(DateTime.Today.Year);
			this.cboxJahr.Properties.Items.Add(DateTime.Today.Year + 1);
			this.cboxJahr.Text = Convert.ToString(DateTime.Today.Year);

			// Index 1 is the current year among the three items (last, current, next). SyncJahr is
			// called directly so the next number is loaded even if no selection event fires here.
			this.cboxJahr.SelectedIndex = 1;
			SyncJahr();

			string nr_fmt = this.cfg.WS_NR_FORMAT;
			// Assumes the stored format holds "{0:" before "{1:", each closed by "}"; with a
			// marker missing, IndexOf returns -1 and the +3 offsets make the Substring calls throw
			// or take the wrong slice.
			int monthStart = nr_fmt.IndexOf("{0:") + 3;
			// Worked example for "-{0:yy}/{1:0000}": monthStart is 4, monthEnd is 6, nrStart is 11
			// and nrEnd is 15. This yields number pattern "0000", date pattern "yy", Sep2 "/" and
			// Sep1 "-".
			int monthEnd = nr_fmt.IndexOf("}", monthStart);
			int nrStart = nr_fmt.IndexOf("{1:") + 3;
			int nrEnd = nr_fmt.IndexOf("}", nrStart);

			this.cboxFmtNr.Text = nr_fmt.Substring(nrStart, nrEnd - nrStart);
			// Sep2 is the text between the "}" closing the date field and the "{1:" marker, so
			// "-{0:yy}/{1:0000}" gives "/".
			this.edtSep2.Text = nr_fmt.Substring((monthEnd+1),((nrStart-3) - (monthEnd+1))).Replace("{{", "{").Replace("}}", "}");
			this.cboxFmtYYYY.Text = nr_fmt.Substring(monthStart, monthEnd - monthStart);

			// A leading "__" marks the EW/AW type; it is skipped so Sep1 holds only the text
			// before "{0:".
			if (nr_fmt.StartsWith("__")) {
				// Doubled braces are the escaped form written by BuildFmtString and are turned
				// back into single braces for display.
				this.edtSep1.Text = nr_fmt.Substring(2, (monthStart-3)-2).Replace("{{", "{").Replace("}}", "}");
				this.cboxFmtTyp.SelectedIndex = 1;
			} else {
				this.edtSep1.Text = nr_fmt.Substring(0, monthStart-3).Replace("{{", "{").Replace("}}", "}");
				this.cboxFmtTyp.SelectedIndex = 0;
			}

			// Year and example fields are removed from change notification, so picking a year or
			// refreshing the example alone does not count as a change to the dialog.
			RemoveNotifyChanges(this.cboxJahr);
			RemoveNotifyChanges(this.edtBeispiel);

			// The example is built once here from the parsed fields, because fmtEditChanged does
			// nothing before Loaded is true.
			UpdateExsample();

			// The settings are stored as the strings "1"/"0"; anything other than "1" reads as
			// unchecked.
			this.chkEingabeManuell.Checked = (this.cfg.WS_NR_MANUELL.ToString() == "1");
			// The radio items carry decimal values 0, 1 and 2, so the stored setting is converted
			// to decimal to match one of them.
			this.radioCharge.EditValue = Convert.ToDecimal(this.cfg.WS_CHARGE_REQ);
			this.chkSiloOpenChargeOnly.EditValue = (this.cfg.WS_CHARGE_OPENONLY.ToString() == "1");

		}

		/// <summary>
		/// Builds the inverse of the parsing in the constructor: optional "__", Sep1, "{0:date}",
		/// Sep2, "{1:number}". Example: "-{0:yy}/{1:0000}".
		/// </summary>
		string BuildFmtString() {
			string nr_fmt = String.Empty;
			// Index 1 ("EW/AW") adds the prefix; index 0 ("<leer>") and no selection add nothing.
			if (this.cboxFmtTyp.SelectedIndex > 0) {
				nr_fmt += "__";
			} 
			// Braces typed into a separator are doubled so that String.Format treats them as
			// literal text rather than as a placeholder.
			nr_fmt += this.edtSep1.Text.Replace("{", "{{").Replace("}", "}}");
			nr_fmt += "{0:" + this.cboxFmtYYYY.Text + "}"; 
			nr_fmt += this.edtSep2.Text.Replace("{", "{{").Replace("}", "}}");
			nr_fmt += "{1:" + this.cboxFmtNr.Text + "}";
			return nr_fmt;
		}

		int SelectedJahr {
			get {
				// The year combo's text editor is disabled, so the text comes from one of the
				// three year items added in the constructor.
				return Convert.ToInt32(cboxJahr.Text);
			}
		}

		void SyncJahr() {
			int next = cfg.WS_NR_GetNextValue(SelectedJahr);
			// After loading, this assignment also fires edtNummer's change handler when the value
			// differs, so switching years marks the number as modified and replaces any unsaved
			// number.
			this.edtNummer.EditValue = next;
		}

        private void cboxJahr_SelectedIndexChanged(object sender, System.EventArgs e) {
            SyncJahr();
        }

		/// <summary>
		/// Only settings whose flag was raised after loading are written, so untouched values keep
		/// their stored form.
		/// </summary>
		protected override bool Save() {
			if (this.bNummerModified) {
				// The next number is saved only for the year selected at save time; numbers shown
				// for other years are not kept.
				this.cfg.WS_NR_SetNextValue(SelectedJahr, Convert.ToInt32(this.edtNummer.EditValue));
			}

			if (this.bFmtModified) {
				string nr_fmt = BuildFmtString();
				this.cfg.WS_NR_FORMAT = nr_fmt;
			}

			if (this.bEingabeManuellModified) {
				this.cfg.WS_NR_MANUELL = (this.chkEingabeManuell.Checked) ? "1" : "0";
			}

			if (this.bChargeModified) {
				// The radio values are scale-0 decimals, so the selected item is stored as "0",
				// "1" or "2".
				this.cfg.WS_CHARGE_REQ = this.radioCharge.EditValue.ToString();
			}

			if (this.bOpenSiloOnlyModified) {
				this.cfg.WS_CHARGE_OPENONLY = (this.chkSiloOpenChargeOnly.Checked) ? "1" : "0";
			}

			return base.Save ();
		}

        private void btnOK_Click(object sender, System.EventArgs e) {
            this.OnOk();
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.OnCancel();
        }

        private void edtNummer_EditValueChanged(object sender, System.EventArgs e) {
			// Loaded guards against the values set in the constructor marking the setting as
			// changed.
			if (Loaded) {
				bNummerModified = true;
			}
        }

		void UpdateExsample() {
			// Formats today's date and the number 42; with "-{0:yy}/{1:0000}" in a year ending in
			// 25 this shows "-25/0042".
			this.edtBeispiel.Text = String.Format(BuildFmtString(), DateTime.Today, 42);
			// The "__" prefix stands for the EW/AW part and is shown as "EW" in the example.
			if (this.edtBeispiel.Text.StartsWith("__")) {
				this.edtBeispiel.Text = "EW" + this.edtBeispiel.Text.Substring(2);
			}
		}

        private void fmtEditChanged(object sender, System.EventArgs e) {
			// Five format controls share this handler, so any edit to them both flags the format
			// and refreshes the example.
			if (Loaded) {
				bFmtModified = true;
				UpdateExsample();
			}
        }

        private void chkEingabeManuell_CheckedChanged(object sender, System.EventArgs e) {
			// The enabling below runs outside the Loaded check. Setting Checked in the constructor
			// therefore already disables the fields when manual entry is stored as on.
			if (Loaded) {
				bEingabeManuellModified = true;
			}
			// With manual entry, format and numbering are disabled, but their stored values are
			// left as they were.
			this.cboxFmtTyp.Enabled = this.edtSep1.Enabled = this.cboxFmtYYYY.Enabled
				= this.edtSep2.Enabled = this.cboxFmtNr.Enabled
				= this.cboxJahr.Enabled = this.edtNummer.Enabled = !this.chkEingabeManuell.Checked;
        }

        private void radioCharge_EditValueChanged(object sender, System.EventArgs e) {
			if (Loaded) {
				bChargeModified = true;
			}
        }

        private void chkSiloOpenChargeOnly_CheckedChanged(object sender, System.EventArgs e) {
			if (Loaded) {
				bOpenSiloOnlyModified = true;
			}
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Child components are released only on an explicit Dispose call, not when called with
			// disposing false.
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgWsNr));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.edtNummer = new DevExpress.XtraEditors.SpinEdit();
            this.cboxJahr = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblJahr = new DevExpress.XtraEditors.LabelControl();
            this.lblNummer = new DevExpress.XtraEditors.LabelControl();
            this.grpNummer = new DevExpress.XtraEditors.GroupControl();
            this.grpFormat = new DevExpress.XtraEditors.GroupControl();
            this.edtBeispiel = new DevExpress.XtraEditors.TextEdit();
            this.lblBeispiel = new DevExpress.XtraEditors.LabelControl();
            this.edtSep2 = new DevExpress.XtraEditors.TextEdit();
            this.edtSep1 = new DevExpress.XtraEditors.TextEdit();
            this.cboxFmtTyp = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxFmtNr = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxFmtYYYY = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grpCharge = new DevExpress.XtraEditors.GroupControl();
            this.radioCharge = new DevExpress.XtraEditors.RadioGroup();
            this.chkEingabeManuell = new DevExpress.XtraEditors.CheckEdit();
            this.chkSiloOpenChargeOnly = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNummer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxJahr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNummer)).BeginInit();
            this.grpNummer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormat)).BeginInit();
            this.grpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBeispiel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSep2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSep1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtTyp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtYYYY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCharge)).BeginInit();
            this.grpCharge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEingabeManuell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSiloOpenChargeOnly.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 554);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(162, 33);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.Location = new System.Drawing.Point(73, 554);
			this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(162, 33);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // edtNummer
            // 
            this.edtNummer.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.edtNummer.EnterMoveNextControl = true;
            this.edtNummer.Location = new System.Drawing.Point(341, 46);
            this.edtNummer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.edtNummer.Name = "edtNummer";
            this.edtNummer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.edtNummer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtNummer.Properties.Mask.EditMask = "d0";
            this.edtNummer.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.edtNummer.Size = new System.Drawing.Size(103, 26);
            this.edtNummer.TabIndex = 3;
            this.edtNummer.EditValueChanged += new System.EventHandler(this.edtNummer_EditValueChanged);
            // 
            // cboxJahr
            // 
            this.cboxJahr.EnterMoveNextControl = true;
            this.cboxJahr.Location = new System.Drawing.Point(62, 46);
            this.cboxJahr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cboxJahr.Name = "cboxJahr";
            this.cboxJahr.Properties.AutoComplete = false;
            this.cboxJahr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxJahr.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxJahr.Size = new System.Drawing.Size(114, 26);
            this.cboxJahr.TabIndex = 1;
            this.cboxJahr.SelectedIndexChanged += new System.EventHandler(this.cboxJahr_SelectedIndexChanged);
            // 
            // lblJahr
            // 
            this.lblJahr.Location = new System.Drawing.Point(13, 51);
            this.lblJahr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblJahr.Name = "lblJahr";
            this.lblJahr.Size = new System.Drawing.Size(36, 19);
            this.lblJahr.TabIndex = 0;
            this.lblJahr.Text = "Jahr:";
            // 
            // lblNummer
            // 
            this.lblNummer.Location = new System.Drawing.Point(206, 51);
            this.lblNummer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblNummer.Name = "lblNummer";
            this.lblNummer.Size = new System.Drawing.Size(126, 19);
            this.lblNummer.TabIndex = 2;
            this.lblNummer.Text = "nächste Nummer:";
            // 
            // grpNummer
            // 
            this.grpNummer.Controls.Add(this.cboxJahr);
            this.grpNummer.Controls.Add(this.lblNummer);
            this.grpNummer.Controls.Add(this.edtNummer);
            this.grpNummer.Controls.Add(this.lblJahr);
            this.grpNummer.Location = new System.Drawing.Point(9, 169);
            this.grpNummer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpNummer.Name = "grpNummer";
            this.grpNummer.Size = new System.Drawing.Size(476, 107);
            this.grpNummer.TabIndex = 1;
            this.grpNummer.Text = "Nummernvergabe";
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.Add(this.edtBeispiel);
            this.grpFormat.Controls.Add(this.lblBeispiel);
            this.grpFormat.Controls.Add(this.edtSep2);
            this.grpFormat.Controls.Add(this.edtSep1);
            this.grpFormat.Controls.Add(this.cboxFmtTyp);
            this.grpFormat.Controls.Add(this.cboxFmtNr);
            this.grpFormat.Controls.Add(this.cboxFmtYYYY);
            this.grpFormat.Location = new System.Drawing.Point(9, 18);
            this.grpFormat.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(476, 141);
            this.grpFormat.TabIndex = 0;
            this.grpFormat.Text = "Format Liefernummer";
            // 
            // edtBeispiel
            // 
            this.edtBeispiel.EditValue = "";
            this.edtBeispiel.EnterMoveNextControl = true;
            this.edtBeispiel.Location = new System.Drawing.Point(91, 96);
            this.edtBeispiel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.edtBeispiel.Name = "edtBeispiel";
            this.edtBeispiel.Properties.ReadOnly = true;
            this.edtBeispiel.Size = new System.Drawing.Size(352, 26);
            this.edtBeispiel.TabIndex = 6;
            this.edtBeispiel.TabStop = false;
            // 
            // lblBeispiel
            // 
            this.lblBeispiel.Location = new System.Drawing.Point(13, 101);
            this.lblBeispiel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblBeispiel.Name = "lblBeispiel";
            this.lblBeispiel.Size = new System.Drawing.Size(59, 19);
            this.lblBeispiel.TabIndex = 5;
            this.lblBeispiel.Text = "Beispiel:";
            // 
            // edtSep2
            // 
            this.edtSep2.EditValue = "/";
            this.edtSep2.EnterMoveNextControl = true;
            this.edtSep2.Location = new System.Drawing.Point(285, 50);
            this.edtSep2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.edtSep2.Name = "edtSep2";
            this.edtSep2.Size = new System.Drawing.Size(28, 26);
            this.edtSep2.TabIndex = 3;
            this.edtSep2.EditValueChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // edtSep1
            // 
            this.edtSep1.EditValue = "-";
            this.edtSep1.EnterMoveNextControl = true;
            this.edtSep1.Location = new System.Drawing.Point(129, 50);
            this.edtSep1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.edtSep1.Name = "edtSep1";
            this.edtSep1.Size = new System.Drawing.Size(28, 26);
            this.edtSep1.TabIndex = 1;
            this.edtSep1.EditValueChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // cboxFmtTyp
            // 
            this.cboxFmtTyp.EnterMoveNextControl = true;
            this.cboxFmtTyp.Location = new System.Drawing.Point(13, 50);
            this.cboxFmtTyp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cboxFmtTyp.Name = "cboxFmtTyp";
            this.cboxFmtTyp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtTyp.Properties.Items.AddRange(new object[] {
            "<leer>",
            "EW/AW"});
            this.cboxFmtTyp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtTyp.Size = new System.Drawing.Size(107, 26);
            this.cboxFmtTyp.TabIndex = 0;
            this.cboxFmtTyp.SelectedIndexChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // cboxFmtNr
            // 
            this.cboxFmtNr.EnterMoveNextControl = true;
            this.cboxFmtNr.Location = new System.Drawing.Point(323, 50);
            this.cboxFmtNr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cboxFmtNr.Name = "cboxFmtNr";
            this.cboxFmtNr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtNr.Properties.Items.AddRange(new object[] {
            "0",
            "00",
            "000",
            "0000",
            "00000",
            "000000",
            "0000000"});
            this.cboxFmtNr.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtNr.Size = new System.Drawing.Size(121, 26);
            this.cboxFmtNr.TabIndex = 4;
            this.cboxFmtNr.SelectedIndexChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // cboxFmtYYYY
            // 
            this.cboxFmtYYYY.EnterMoveNextControl = true;
            this.cboxFmtYYYY.Location = new System.Drawing.Point(166, 50);
            this.cboxFmtYYYY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cboxFmtYYYY.Name = "cboxFmtYYYY";
            this.cboxFmtYYYY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtYYYY.Properties.Items.AddRange(new object[] {
            "%y",
            "yy",
            "yyyy"});
            this.cboxFmtYYYY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtYYYY.Size = new System.Drawing.Size(107, 26);
            this.cboxFmtYYYY.TabIndex = 2;
            this.cboxFmtYYYY.SelectedIndexChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // grpCharge
            // 
            this.grpCharge.Controls.Add(this.chkSiloOpenChargeOnly);
            this.grpCharge.Controls.Add(this.radioCharge);
            this.grpCharge.Location = new System.Drawing.Point(9, 331);
            this.grpCharge.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpCharge.Name = "grpCharge";
            this.grpCharge.Size = new System.Drawing.Size(476, 203);
            this.grpCharge.TabIndex = 3;
            this.grpCharge.Text = "Angabe Silozelle/Charge";
            // 
            // radioCharge
            // 
            this.radioCharge.Location = new System.Drawing.Point(9, 33);
            this.radioCharge.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioCharge.Name = "radioCharge";
            this.radioCharge.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        0,
                        0,
                        0,
                        0}), "keine Erfassung von Silozelle/Charge zur Lieferung"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}), "optionale Erfassung von Silozelle/Charge zur Lieferung"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        2,
                        0,
                        0,
                        0}), "zwingende Erfassung von Silozelle/Charge zur Lieferung")});
            this.radioCharge.Size = new System.Drawing.Size(459, 128);
            this.radioCharge.TabIndex = 0;
            this.radioCharge.EditValueChanged += new System.EventHandler(this.radioCharge_EditValueChanged);
            // 
            // chkEingabeManuell
            // 
            this.chkEingabeManuell.Location = new System.Drawing.Point(9, 284);
            this.chkEingabeManuell.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkEingabeManuell.Name = "chkEingabeManuell";
            this.chkEingabeManuell.Properties.Caption = "Manuelle Eingabe der Liefernummer";
            this.chkEingabeManuell.Size = new System.Drawing.Size(476, 24);
            this.chkEingabeManuell.TabIndex = 2;
            this.chkEingabeManuell.CheckedChanged += new System.EventHandler(this.chkEingabeManuell_CheckedChanged);
            // 
            // chkSiloOpenChargeOnly
            // 
            this.chkSiloOpenChargeOnly.Location = new System.Drawing.Point(11, 171);
            this.chkSiloOpenChargeOnly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSiloOpenChargeOnly.Name = "chkSiloOpenChargeOnly";
            this.chkSiloOpenChargeOnly.Properties.Caption = "Nur Silozellen mit offener Charge zur Auswahl anbieten";
            this.chkSiloOpenChargeOnly.Size = new System.Drawing.Size(457, 24);
            this.chkSiloOpenChargeOnly.TabIndex = 3;
            this.chkSiloOpenChargeOnly.CheckedChanged += new System.EventHandler(this.chkSiloOpenChargeOnly_CheckedChanged);
            // 
            // frmCfgWsNr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(503, 605);
            this.Controls.Add(this.chkEingabeManuell);
            this.Controls.Add(this.grpCharge);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.grpNummer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCfgWsNr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguration Erfassung von Lieferungen";
            ((System.ComponentModel.ISupportInitialize)(this.edtNummer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxJahr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNummer)).EndInit();
            this.grpNummer.ResumeLayout(false);
            this.grpNummer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormat)).EndInit();
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBeispiel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSep2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSep1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtTyp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFmtYYYY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCharge)).EndInit();
            this.grpCharge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEingabeManuell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSiloOpenChargeOnly.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
