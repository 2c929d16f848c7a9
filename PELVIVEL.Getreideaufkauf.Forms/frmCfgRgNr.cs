/*
 * Dialog for editing the numbering format and the next counter for each year. The constructor
 * reads the stored format string from a CFG object and splits it into a prefix choice, two
 * separators, a year pattern and a counter pattern. BuildFmtString joins those controls back into
 * the same layout, both for the live example and for saving. Edits count only once the form's
 * Loaded flag is set; they raise two flags, and Save writes only the parts whose flag is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public class frmCfgRgNr : PELVIVEL.Base.Forms.frmBase
	{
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

		private Instance dbInstance;
		/// <summary>
		/// Every read and write of the stored format and counters goes through this object, built
		/// once from dbInstance in the constructor.
		/// </summary>
		private CFG cfg;
		/// <summary>
		/// Set only by edits made after Loaded; Save writes the counter only when this is true.
		/// </summary>
		private bool bNummerModified = false;
		/// <summary>
		/// Set by any format control changing after Loaded; Save then rebuilds and stores the
		/// format.
		/// </summary>
		private bool bFmtModified = false;

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgRgNr));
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
            "ER/AR"});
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
            // frmCfgRgNr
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
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCfgRgNr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguration Rechnungsnummer";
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
		#endregion

		/// <summary>
		/// cboxJahr disables free text, so its text is one of the three years added in the
		/// constructor and parses as an int.
		/// </summary>
		private int SelectedJahr { get { return Convert.ToInt32(cboxJahr.Text); } }

		public frmCfgRgNr(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			this.cfg = new CFG(dbInstance);

			InitializeComponent();

			AddSuperTipAcceptButton(btnOK);
			AddSuperTipCancelButton(btnCancel);

			// Offers last, current and next year; index 1 is the current year. SyncJahr is also
			// called directly, so the counter is loaded even if setting the index raises no event.
			cboxJahr.Properties.Items.Add(DateTime.Today.Year - 1);
			cboxJahr.Properties.Items.Add(DateTime.Today.Year);
			cboxJahr.Properties.Items.Add(DateTime.Today.Year + 1);
			cboxJahr.Text = DateTime.Today.Year.ToString();
			cboxJahr.SelectedIndex = 1;
			SyncJahr();

			string format = cfg.RG_NR_FORMAT;
			// The stored format must have the shape [__]sep1{0:year}sep2{1:counter}; the +3 skips
			// the "{0:" and "{1:" openers. For "__-{0:yy}/{1:0000}" this yields sep1 "-", year
			// "yy", sep2 "/" and counter "0000".
			int beginYYYY = format.IndexOf("{0:") + 3;
			int endYYYY = format.IndexOf("}", beginYYYY);
			int beginNumber = format.IndexOf("{1:") + 3;
			int endNumber = format.IndexOf("}", beginNumber);
			cboxFmtNr.Text = format.Substring(beginNumber, endNumber - beginNumber);
			// sep2 is the text between the year's closing brace and the "{1:" opener, so it may be
			// empty.
			edtSep2.Text = format.Substring(endYYYY + 1, beginNumber - 3 - endYYYY - 1).Replace("{{", "{").Replace("}}", "}");
			cboxFmtYYYY.Text = format.Substring(beginYYYY, endYYYY - beginYYYY);
			// A leading "__" stands for the ER/AR prefix. It is not part of sep1, so it is skipped
			// before sep1 is cut out.
			if (format.StartsWith("__"))
			{
				edtSep1.Text = format.Substring(2, beginYYYY - 3 - 2).Replace("{{", "{").Replace("}}", "}");
				cboxFmtTyp.SelectedIndex = 1;
			}
			else
			{
				edtSep1.Text = format.Substring(0, beginYYYY - 3).Replace("{{", "{").Replace("}}", "}");
				cboxFmtTyp.SelectedIndex = 0;
			}
			RemoveNotifyChanges(cboxJahr);
			RemoveNotifyChanges(edtBeispiel);

			// fmtEditChanged skips the example before Loaded, so the first example must be built
			// here from the parsed values.
			UpdateExsample();
		}

		/// <summary>
		/// Builds the inverse of the parsing in the constructor. Both must keep the same layout, or
		/// the next load splits the format wrongly.
		/// </summary>
		private string BuildFmtString()
		{
			string newFmt = String.Empty;
			// Index 0 is "<leer>" and adds nothing; index 1, "ER/AR", adds the "__" marker. Braces
			// in separators are doubled so String.Format prints them literally; with "-", "yy",
			// "/" and "0000" this gives "__-{0:yy}/{1:0000}".
			if (cboxFmtTyp.SelectedIndex > 0) newFmt += "__";
			newFmt += edtSep1.Text.Replace("{", "{{").Replace("}", "}}");
			newFmt += "{0:" + cboxFmtYYYY.Text + "}";
			newFmt += edtSep2.Text.Replace("{", "{{").Replace("}", "}}");
			newFmt += "{1:" + cboxFmtNr.Text + "}";
			return newFmt;
		}

		/// <summary>
		/// Reloads the next number whenever the year changes. This happens before Loaded, so it
		/// does not mark the number as modified.
		/// </summary>
		private void SyncJahr()
		{
			// The counter shown is always the one stored for the year now selected in cboxJahr.
			int nr = cfg.RG_NR_GetNextValue(SelectedJahr);
			edtNummer.EditValue = nr;
		}

		private void cboxJahr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SyncJahr();
		}

		protected override bool Save()
		{
			// Only the changed parts are written. The number is stored for the year selected when
			// saving.
			if (bNummerModified) cfg.RG_NR_SetNextValue(SelectedJahr, Convert.ToInt32(edtNummer.EditValue));
			if (bFmtModified) cfg.RG_NR_FORMAT = BuildFmtString();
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

		/// <summary>
		/// Fires both for typing and for SyncJahr loading a new year's value.
		/// </summary>
		private void edtNummer_EditValueChanged(object sender, System.EventArgs e)
		{
			// Values set while the form loads must not count as user edits. Otherwise Save would
			// write them back.
			if (this.Loaded) bNummerModified = true;
		}

		private void UpdateExsample()
		{
			// Formats today's date and the counter 123. With "0000" the counter shows as 0123.
			edtBeispiel.Text = String.Format(BuildFmtString(), DateTime.Today, 123);
			// The "__" marker is shown as "ER" only in the example. The stored format keeps "__".
			if (edtBeispiel.Text.StartsWith("__"))
				edtBeispiel.Text = @"ER" + edtBeispiel.Text.Substring(2);
		}

		/// <summary>
		/// Shared by both separators and all three format combo boxes. Any change after load marks
		/// the format as modified and rebuilds the example, so the example shows the format that
		/// Save would store.
		/// </summary>
		private void fmtEditChanged(object sender, System.EventArgs e)
		{
			if (this.Loaded)
			{
				bFmtModified = true;
				UpdateExsample();
			}
		}
	}
}
