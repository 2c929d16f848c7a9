/*
 * Dialog that edits the batch-number format and the next number for a chosen year, both kept
 * through a CFG built on the database instance. The constructor splits the stored format string
 * into the prefix type, two separators, a year pattern and a number pattern, and fills the editors
 * with them. BuildFmtString joins them back, and UpdateExsample renders a preview from that
 * result. Change handlers count edits only once Loaded is set, and Save writes back just the
 * edited parts before calling the base Save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class frmCfgChNr : PELVIVEL.Base.Forms.frmBase
	{
        Instance dbInstance;
        /// <summary>
        /// Reads and writes both the format string and the per-year counters.
        /// </summary>
        CFG cfg;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SpinEdit edtNummer;
		private DevExpress.XtraEditors.ComboBoxEdit cboxJahr;
		private DevExpress.XtraEditors.LabelControl lblJahr;
		private DevExpress.XtraEditors.LabelControl lblNummer;
		private DevExpress.XtraEditors.GroupControl grpNummer;
		private DevExpress.XtraEditors.GroupControl grpFormat;
		private DevExpress.XtraEditors.ComboBoxEdit cboxFmtTyp;
		private DevExpress.XtraEditors.ComboBoxEdit cboxFmtNr;
		private DevExpress.XtraEditors.ComboBoxEdit cboxFmtYYYY;
		private DevExpress.XtraEditors.TextEdit edtBeispiel;
		private DevExpress.XtraEditors.LabelControl lblBeispiel;
		private DevExpress.XtraEditors.TextEdit edtSep2;
		private DevExpress.XtraEditors.TextEdit edtSep1;

        /// <summary>
        /// Set by the change handlers and read by Save to decide which parts to write back.
        /// </summary>
        bool bNummerModified;
        bool bFmtModified;

        /// <summary>
        /// Typing is disabled in the year box, so its text is one of the three years added in the
        /// constructor.
        /// </summary>
        int SelectedJahr { get { return Convert.ToInt32(cboxJahr.Text); } }

        public frmCfgChNr(Instance dbInstance)
        {
            this.dbInstance = dbInstance;
            this.cfg = new CFG(dbInstance);

            InitializeComponent();

            AddSuperTipAcceptButton(btnOK);
            AddSuperTipCancelButton(btnCancel);

            // The choice is the previous, current and next calendar year.
            cboxJahr.Properties.Items.Add(DateTime.Today.Year - 1);
            cboxJahr.Properties.Items.Add(DateTime.Today.Year);
            cboxJahr.Properties.Items.Add(DateTime.Today.Year + 1);

            cboxJahr.Text = DateTime.Today.Year.ToString();
            cboxJahr.SelectedIndex = 1;
            // Loads the stored next number for the current year into the spin edit.
            SyncJahr();

            string FmtStr = cfg.CH_NR_FORMAT;

            // Stored format is [optional "__"][sep1]{0:year}[sep2]{1:number}; e.g.
            // "__-{0:yy}/{1:0000}" gives sep1 "-", year "yy", sep2 "/", number "0000". The offsets
            // below assume both placeholders exist in that order.
            int p1P1 = FmtStr.IndexOf("{0:") + 3;
            // Searching from p1P1 makes this find the closing brace of the year placeholder and
            // not an earlier brace.
            int p1P2 = FmtStr.IndexOf("}", p1P1);
            int p2P1 = FmtStr.IndexOf("{1:") + 3;
            int p2P2 = FmtStr.IndexOf("}", p2P1);

            cboxFmtNr.Text = FmtStr.Substring(p2P1, p2P2 - p2P1);
            // (p2P1 - 3) steps back over "{1:" so sep2 is the text between the year's closing
            // brace and the number placeholder.
            edtSep2.Text = FmtStr.Substring(p1P2 + 1, (p2P1 - 3) - (p1P2 + 1)).Replace("{{", "{").Replace("}}", "}");
            cboxFmtYYYY.Text = FmtStr.Substring(p1P1, p1P2 - p1P1);
            // A leading "__" marks the "CH" prefix type; it is stripped before sep1 is read so it
            // never shows up as separator text.
            if (FmtStr.StartsWith("__"))
            {
                edtSep1.Text = FmtStr.Substring(2, (p1P1 - 3) - 2).Replace("{{", "{").Replace("}}", "}");
                cboxFmtTyp.SelectedIndex = 1;
            }
            else
            {
                edtSep1.Text = FmtStr.Substring(0, p1P1 - 3).Replace("{{", "{").Replace("}}", "}");
                cboxFmtTyp.SelectedIndex = 0;
            }

            // The year box and the sample field are excluded from change notification, as choosing
            // a year or rebuilding the sample is not an edit.
            RemoveNotifyChanges(cboxJahr);
            RemoveNotifyChanges(edtBeispiel);

            // The first sample comes from the parsed fields; later updates run only through
            // fmtEditChanged.
            UpdateExsample();
        }

        /// <summary>
        /// Must stay the exact inverse of the parsing in the constructor, or a saved format reloads
        /// with shifted fields.
        /// </summary>
        string BuildFmtString()
        {
            string str = String.Empty;

            // Index 1 is the "CH" entry, which is stored as the "__" marker.
            if (cboxFmtTyp.SelectedIndex > 0)
                str += "__";

            // Braces are doubled so String.Format takes them as literal text; a separator "{" is
            // stored as "{{". With CH, "-", "yy", "/" and "0000" the result is
            // "__-{0:yy}/{1:0000}".
            str += edtSep1.Text.Replace("{", "{{").Replace("}", "}}");
            str += "{0:" + cboxFmtYYYY.Text + "}";
            
            str += edtSep2.Text.Replace("{", "{{").Replace("}", "}}");
            str += "{1:" + cboxFmtNr.Text + "}";

            return str;
        }

        private void SyncJahr()
        {
            // Setting EditValue raises edtNummer_EditValueChanged, so a year change made after
            // loading also marks the number as edited.
            int nextValue = cfg.CH_NR_GetNextValue(SelectedJahr);
            edtNummer.EditValue = nextValue;
        }

        private void cboxJahr_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SyncJahr();
        }

		protected override bool Save()
		{
            // Each part is written only if it was edited, so OK on an untouched dialog leaves the
            // store unchanged.
            if (bNummerModified)
            {
                // The number is stored for the year selected at the time of saving.
                cfg.CH_NR_SetNextValue(SelectedJahr, Convert.ToInt32(edtNummer.EditValue));
            }
            if (bFmtModified)
            {
                cfg.CH_NR_FORMAT = BuildFmtString();
            }

            // The base Save runs only after the CFG writes.
            return base.Save();
		}

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            OnOk();
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            OnCancel();
        }

        private void edtNummer_EditValueChanged(object sender, System.EventArgs e)
        {
            // Before Loaded is set, value changes come from SyncJahr filling in the stored number,
            // not from the user, so they must not mark it for saving.
            if (Loaded)
                bNummerModified = true;
        }

        private void UpdateExsample()
        {
            // The year is taken from today and 42 is a fixed sample number; with "yy" and "0000"
            // the sample reads like "-24/0042".
            edtBeispiel.Text = String.Format(BuildFmtString(), DateTime.Today, 42);
            // The "__" marker in the format stands for the "CH" prefix, so the sample swaps it for
            // the visible text.
            if (edtBeispiel.Text.StartsWith("__"))
                edtBeispiel.Text = "CH" + edtBeispiel.Text.Substring(2);
        }

        /// <summary>
        /// Shared handler for both separators and the three format combo boxes.
        /// </summary>
        private void fmtEditChanged(object sender, System.EventArgs e)
        {
            // Before loading finishes, these events come from the constructor filling the
            // controls, so they neither mark the format as edited nor rebuild the sample.
            if (Loaded)
            {
                bFmtModified = true;
                UpdateExsample();
            }
        }

		protected override void Dispose( bool disposing )
		{
			// components holds designer-created components and may be null.
			if (disposing)
				if (components != null) 
					components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// The spin edit is limited to whole numbers from 0 to 99999. The number patterns run from
		/// "0" to "0000000", and the year patterns are "%y", "yy" and "yyyy". In .NET date
		/// formatting, "%y" gives the year without a leading zero.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgChNr));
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
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(212, 257);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(57, 257);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 2;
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
            this.edtNummer.Location = new System.Drawing.Point(265, 39);
            this.edtNummer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtNummer.Name = "edtNummer";
            this.edtNummer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.edtNummer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtNummer.Properties.Mask.EditMask = "d0";
            this.edtNummer.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.edtNummer.Size = new System.Drawing.Size(80, 22);
            this.edtNummer.TabIndex = 3;
            this.edtNummer.EditValueChanged += new System.EventHandler(this.edtNummer_EditValueChanged);
            // 
            // cboxJahr
            // 
            this.cboxJahr.EnterMoveNextControl = true;
            this.cboxJahr.Location = new System.Drawing.Point(48, 39);
            this.cboxJahr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboxJahr.Name = "cboxJahr";
            this.cboxJahr.Properties.AutoComplete = false;
            this.cboxJahr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxJahr.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxJahr.Size = new System.Drawing.Size(89, 22);
            this.cboxJahr.TabIndex = 1;
            this.cboxJahr.SelectedIndexChanged += new System.EventHandler(this.cboxJahr_SelectedIndexChanged);
            // 
            // lblJahr
            // 
            this.lblJahr.Location = new System.Drawing.Point(10, 43);
            this.lblJahr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblJahr.Name = "lblJahr";
            this.lblJahr.Size = new System.Drawing.Size(29, 16);
            this.lblJahr.TabIndex = 0;
            this.lblJahr.Text = "Jahr:";
            // 
            // lblNummer
            // 
            this.lblNummer.Location = new System.Drawing.Point(160, 43);
            this.lblNummer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblNummer.Name = "lblNummer";
            this.lblNummer.Size = new System.Drawing.Size(102, 16);
            this.lblNummer.TabIndex = 2;
            this.lblNummer.Text = "nächste Nummer:";
            // 
            // grpNummer
            // 
            this.grpNummer.Controls.Add(this.cboxJahr);
            this.grpNummer.Controls.Add(this.lblNummer);
            this.grpNummer.Controls.Add(this.edtNummer);
            this.grpNummer.Controls.Add(this.lblJahr);
            this.grpNummer.Location = new System.Drawing.Point(7, 142);
            this.grpNummer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpNummer.Name = "grpNummer";
            this.grpNummer.Size = new System.Drawing.Size(370, 90);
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
            this.grpFormat.Location = new System.Drawing.Point(7, 15);
            this.grpFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(370, 119);
            this.grpFormat.TabIndex = 0;
            this.grpFormat.Text = "Format";
            // 
            // edtBeispiel
            // 
            this.edtBeispiel.EditValue = "";
            this.edtBeispiel.EnterMoveNextControl = true;
            this.edtBeispiel.Location = new System.Drawing.Point(71, 81);
            this.edtBeispiel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtBeispiel.Name = "edtBeispiel";
            this.edtBeispiel.Properties.ReadOnly = true;
            this.edtBeispiel.Size = new System.Drawing.Size(274, 22);
            this.edtBeispiel.TabIndex = 6;
            this.edtBeispiel.TabStop = false;
            // 
            // lblBeispiel
            // 
            this.lblBeispiel.Location = new System.Drawing.Point(10, 85);
            this.lblBeispiel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblBeispiel.Name = "lblBeispiel";
            this.lblBeispiel.Size = new System.Drawing.Size(48, 16);
            this.lblBeispiel.TabIndex = 5;
            this.lblBeispiel.Text = "Beispiel:";
            // 
            // edtSep2
            // 
            this.edtSep2.EditValue = "/";
            this.edtSep2.EnterMoveNextControl = true;
            this.edtSep2.Location = new System.Drawing.Point(222, 42);
            this.edtSep2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtSep2.Name = "edtSep2";
            this.edtSep2.Size = new System.Drawing.Size(22, 22);
            this.edtSep2.TabIndex = 3;
            this.edtSep2.EditValueChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // edtSep1
            // 
            this.edtSep1.EditValue = "-";
            this.edtSep1.EnterMoveNextControl = true;
            this.edtSep1.Location = new System.Drawing.Point(100, 42);
            this.edtSep1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtSep1.Name = "edtSep1";
            this.edtSep1.Size = new System.Drawing.Size(22, 22);
            this.edtSep1.TabIndex = 1;
            this.edtSep1.EditValueChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // cboxFmtTyp
            // 
            this.cboxFmtTyp.EnterMoveNextControl = true;
            this.cboxFmtTyp.Location = new System.Drawing.Point(10, 42);
            this.cboxFmtTyp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboxFmtTyp.Name = "cboxFmtTyp";
            this.cboxFmtTyp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtTyp.Properties.Items.AddRange(new object[] {
            "<leer>",
            "CH"});
            this.cboxFmtTyp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtTyp.Size = new System.Drawing.Size(83, 22);
            this.cboxFmtTyp.TabIndex = 0;
            this.cboxFmtTyp.SelectedIndexChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // cboxFmtNr
            // 
            this.cboxFmtNr.EnterMoveNextControl = true;
            this.cboxFmtNr.Location = new System.Drawing.Point(251, 42);
            this.cboxFmtNr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.cboxFmtNr.Size = new System.Drawing.Size(94, 22);
            this.cboxFmtNr.TabIndex = 4;
            this.cboxFmtNr.SelectedIndexChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // cboxFmtYYYY
            // 
            this.cboxFmtYYYY.EnterMoveNextControl = true;
            this.cboxFmtYYYY.Location = new System.Drawing.Point(129, 42);
            this.cboxFmtYYYY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboxFmtYYYY.Name = "cboxFmtYYYY";
            this.cboxFmtYYYY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxFmtYYYY.Properties.Items.AddRange(new object[] {
            "%y",
            "yy",
            "yyyy"});
            this.cboxFmtYYYY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxFmtYYYY.Size = new System.Drawing.Size(83, 22);
            this.cboxFmtYYYY.TabIndex = 2;
            this.cboxFmtYYYY.SelectedIndexChanged += new System.EventHandler(this.fmtEditChanged);
            // 
            // frmCfgChNr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(391, 300);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.grpNummer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmCfgChNr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguration Chargennummer";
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
            this.ResumeLayout(false);

		}
	}
}
