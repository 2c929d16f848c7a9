/*
 * Shows one grid row per split part of a report (number, export name, recipient) and collects
 * either save settings or mail settings, depending on the mode chosen in the constructor. The
 * constructor builds the row table from the report. OnLoad shows the editors for that mode,
 * adjusts the layout, lets the base restore the grid, and then fills the editors from the
 * properties. When the user clicks OK, the base form calls ValidateOk. It writes the format,
 * folder, subject and text back into the properties, which the caller reads once the dialog has
 * closed with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PELVIVEL.Base.Forms;

namespace PELVIVEL.Base.Reporting
{
    /// <summary>
    /// Lists the parts of a split report. It collects the export folder and format, or the mail
    /// subject and text, depending on the mode passed in.
    /// </summary>
    public class frmSplit : frmBaseSelect
    {
        List<int> selectedNumbers = new List<int>();

        /// <summary>
        /// A 1-based position in the format combo. 3 selects the third entry, the PDF item.
        /// </summary>
        private int exportFmt = 3;
        /// <summary>
        /// The default folder is the user's Personal folder.
        /// </summary>
        private string exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private string mailSubject = string.Empty, mailBody = string.Empty;
        /// <summary>
        /// Set once in the constructor. It decides which editors OnLoad shows and which checks
        /// ValidateOk runs.
        /// </summary>
        private bool bSendMailMode = false;
        private rptBase report;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TextEdit edtExportFolder;
        private DevExpress.XtraEditors.SimpleButton btnExportFolder;
        private DevExpress.XtraEditors.LabelControl lblExportFolder;
        private DevExpress.XtraEditors.ComboBoxEdit cboxExportFmt;
        private DevExpress.XtraEditors.LabelControl lblExportFmt;
        private DevExpress.XtraEditors.TextEdit edtMailSubject;
        private DevExpress.XtraEditors.LabelControl lblMailSubject;
        private DevExpress.XtraEditors.MemoEdit edtMailBody;
        private DevExpress.XtraEditors.LabelControl lblMailBody;

        /// <summary>
        /// Create new instance of DlgSplit class
        /// </summary>
        public frmSplit(rptBase report, bool bMail)
        {
            this.report = report;
            this.bSendMailMode = bMail;

            InitializeComponent();

            // Create data grid

            DataTable data = new DataTable();
            data.Columns.Add("NR", typeof(int));
            data.Columns.Add("NAME", typeof(string));
            data.Columns.Add("MAIL", typeof(string));

            // A report with no split parts leaves the grid empty. OK then only shows the base
            // form's "Kein Eintrag ausgewählt" message.
            for (int i = 0; i < report.GetSplitCount(); i++)
            {
                // One row per split part. NR is 1-based, so part i shows as i + 1.
                data.Rows.Add(i + 1, report.GetSplitExportName(i), report.GetSplitMailAdress(i));
            }
            gridData.DataSource = data;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Column indexes follow the order the columns were added in the constructor: NR, NAME,
            // MAIL.
            gridViewList.Columns[0].Caption = "Nr";
            gridViewList.Columns[1].Caption = "Dokumentname";
            gridViewList.Columns[1].Width = 300;
            gridViewList.Columns[2].Caption = "Empfänger";
            gridViewList.Columns[2].Width = 200;

            // Control to Mail Or Export Mode
            lblExportFolder.Visible = edtExportFolder.Visible = btnExportFolder.Visible = !bSendMailMode;
            lblMailSubject.Visible = edtMailSubject.Visible = lblMailBody.Visible = edtMailBody.Visible = bSendMailMode;
            lblExportFmt.Visible = cboxExportFmt.Visible = true;

            // Only the width is kept. The height is reduced below in both modes.
            Size s = gridData.Size;
            // The grid gives up 30 pixels of height to make room for the fields below it.
            Size gs = new Size(s.Width, gridData.Size.Height - 30);
            if (bSendMailMode)
            {
                // The mode's verb is appended to the designer title, so "Dokumente" becomes
                // "Dokumente versenden" here and "Dokumente speichern" in save mode.
                this.Text = this.Text + " versenden";
                this.btnOK.Text = "Senden";
                // Mail mode grows the form by the memo's height and moves both buttons down by the
                // same amount.
                this.Size = new Size(this.Size.Width, this.Size.Height + edtMailBody.Size.Height);
                // The buttons move with the form so they stay below the memo. With the designer's
                // 89-pixel memo, OK moves from y 364 to y 453.
                this.btnOK.Location = new Point(this.btnOK.Location.X, this.btnOK.Location.Y + edtMailBody.Size.Height);
                this.btnCancel.Location = new Point(this.btnCancel.Location.X, this.btnCancel.Location.Y + edtMailBody.Size.Height);
            }
            else
            {
                this.Text = this.Text + " speichern";
                this.btnOK.Text = "Speichern";
            }

            // Applied in both modes, after any form resize. For example, a grid 400 pixels high
            // becomes 370.
            gridData.Size = gs;


            // The base restores the grid layout and selects the first row. The editors are filled
            // afterwards.
            base.OnLoad(e);

            // The editors show the property values. A caller that sets ExportFolder, ExportFmt,
            // MailSubject or MailBody before showing the dialog therefore presets these fields.
            edtExportFolder.Text = this.ExportFolder;
            // ExportFmt 1..4 maps to combo index 0..3, for example 3 to index 2.
            cboxExportFmt.SelectedIndex = this.ExportFmt - 1;
            edtMailSubject.Text = this.MailSubject;
            edtMailBody.Text = this.MailBody;

            // This runs after the layout is restored, so a stored layout cannot show the recipient
            // column in save mode.
            gridViewList.Columns[2].Visible = this.bSendMailMode;

            // With sorting off, the rows stay in split order as built from the report.
            gridViewList.OptionsCustomization.AllowSort = false;
        }

        /// <summary>
        /// The base OK handler calls this only when at least one row is selected. On true, it
        /// copies the selected rows and closes the dialog with OK.
        /// </summary>
        protected override bool ValidateOk()
        {
            // The format is stored before the other checks, so it is kept even when validation
            // fails below.
            this.ExportFmt = cboxExportFmt.SelectedIndex + 1;

            if (!bSendMailMode)
            {
                // The folder is checked only in save mode. A mistyped path keeps the dialog open.
                if (!Directory.Exists(edtExportFolder.Text))
                {
                    MessageBox.Show(this, "Das angegebene Ausgabeverzeichnis existiert nicht.", "Dokumente speichern",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                this.ExportFolder = edtExportFolder.Text;
            }
            else
            {
                bool missingAdress = false;
                // Every data row the view shows is checked, not only the selected ones. An
                // unselected part without an address still triggers the question.
                for (int i = 0; i < gridViewList.DataRowCount; i++)
                {
                    DataRow dr = gridViewList.GetDataRow(gridViewList.GetRowHandle(i));
                    // An empty MAIL value marks a missing address.
                    if (string.IsNullOrEmpty(dr["MAIL"].ToString()))
                    {
                        missingAdress = true;
                    }
                }
                if (missingAdress)
                {
                    // OK sends only the parts that have a recipient. Cancel keeps the dialog open.
                    if (MessageBox.Show(this, "Für einige der ausgewählten Dokumente ist keine Mailadresse verfügbar." + Environment.NewLine +
                        "Wollen Sie die Dokumente senden, für die ein Empfänger gefunden wurde?", "Dokumente senden",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return false;
                    }
                }

                // Only an empty string triggers the question. A subject made only of spaces passes
                // without one.
                if (string.IsNullOrEmpty(edtMailSubject.Text))
                {
                    // An empty subject is allowed once the user confirms it.
                    if (MessageBox.Show(this, "Wollen Sie die Mails ohne Betreff senden?", "Dokumente senden",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return false;
                    }
                }

                // Subject and text are stored only after all confirmations pass.
                this.MailSubject = edtMailSubject.Text;
                this.mailBody = edtMailBody.Text;
            }
            // Once all mode checks have passed, the base result is returned, and the base always
            // returns true.
            return base.ValidateOk();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The export editors and the mail editors share roughly the same area below the grid, for
        /// example the folder field at y 334 and the subject at y 333. OnLoad hides the set the
        /// mode does not use.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplit));
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.edtExportFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnExportFolder = new DevExpress.XtraEditors.SimpleButton();
            this.lblExportFolder = new DevExpress.XtraEditors.LabelControl();
            this.cboxExportFmt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblExportFmt = new DevExpress.XtraEditors.LabelControl();
            this.edtMailSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblMailSubject = new DevExpress.XtraEditors.LabelControl();
            this.edtMailBody = new DevExpress.XtraEditors.MemoEdit();
            this.lblMailBody = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtExportFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxExportFmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailBody.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // edtExportFolder
            // 
            this.edtExportFolder.EnterMoveNextControl = true;
            this.edtExportFolder.Location = new System.Drawing.Point(116, 334);
            this.edtExportFolder.Name = "edtExportFolder";
            this.edtExportFolder.Size = new System.Drawing.Size(241, 20);
            toolTipTitleItem1.Text = "Speicherort der Reportdateien";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Ändern Sie diese Einstellung z.B. um Reportdeien zu verwenden die zentral auf einem Server hinterlegt sind.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.edtExportFolder.SuperTip = superToolTip1;
            this.edtExportFolder.TabIndex = 4;
            // 
            // btnExportFolder
            // 
            this.btnExportFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnExportFolder.Image")));
            this.btnExportFolder.Location = new System.Drawing.Point(363, 332);
            this.btnExportFolder.Name = "btnExportFolder";
            this.btnExportFolder.Size = new System.Drawing.Size(29, 23);
            toolTipTitleItem3.Text = "Dateiauswahldialog";
            superToolTip2.Items.Add(toolTipTitleItem3);
            this.btnExportFolder.SuperTip = superToolTip2;
            this.btnExportFolder.TabIndex = 5;
            this.btnExportFolder.Click += new System.EventHandler(this.btnSelectPath_Click);
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.Location = new System.Drawing.Point(11, 336);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(99, 13);
            this.lblExportFolder.TabIndex = 3;
            this.lblExportFolder.Text = "Ausgabeverzeichnis:";
            // 
            // cboxExportFmt
            // 
            this.cboxExportFmt.EditValue = "PDF Datei (*.pdf)";
            this.cboxExportFmt.EnterMoveNextControl = true;
            this.cboxExportFmt.Location = new System.Drawing.Point(489, 333);
            this.cboxExportFmt.Margin = new System.Windows.Forms.Padding(2);
            this.cboxExportFmt.Name = "cboxExportFmt";
            this.cboxExportFmt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxExportFmt.Properties.Items.AddRange(new object[] {
            "CSV Datei (*.csv)",
            "HTML Datei (*.html)",
            "PDF Datei (*.pdf)",
            "Text Datei (*.txt)"});
            this.cboxExportFmt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxExportFmt.Size = new System.Drawing.Size(137, 20);
            this.cboxExportFmt.TabIndex = 12;
            // 
            // lblExportFmt
            // 
            this.lblExportFmt.Location = new System.Drawing.Point(406, 336);
            this.lblExportFmt.Name = "lblExportFmt";
            this.lblExportFmt.Size = new System.Drawing.Size(78, 13);
            this.lblExportFmt.TabIndex = 13;
            this.lblExportFmt.Text = "Ausgabeformat:";
            // 
            // edtMailSubject
            // 
            this.edtMailSubject.EnterMoveNextControl = true;
            this.edtMailSubject.Location = new System.Drawing.Point(58, 333);
            this.edtMailSubject.Margin = new System.Windows.Forms.Padding(2);
            this.edtMailSubject.Name = "edtMailSubject";
            this.edtMailSubject.Size = new System.Drawing.Size(333, 20);
            toolTipTitleItem4.Text = "Betreffzeile der Mail";
            superToolTip3.Items.Add(toolTipTitleItem4);
            this.edtMailSubject.SuperTip = superToolTip3;
            this.edtMailSubject.TabIndex = 15;
            // 
            // lblMailSubject
            // 
            this.lblMailSubject.Location = new System.Drawing.Point(16, 335);
            this.lblMailSubject.Margin = new System.Windows.Forms.Padding(2);
            this.lblMailSubject.Name = "lblMailSubject";
            this.lblMailSubject.Size = new System.Drawing.Size(38, 13);
            this.lblMailSubject.TabIndex = 14;
            this.lblMailSubject.Text = "Betreff:";
            // 
            // edtMailBody
            // 
            this.edtMailBody.Location = new System.Drawing.Point(59, 358);
            this.edtMailBody.Name = "edtMailBody";
            this.edtMailBody.Properties.MaxLength = 255;
            this.edtMailBody.Size = new System.Drawing.Size(567, 89);
            toolTipTitleItem5.Text = "Text";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Geben Sie hier zusätzlichen Text der Mail ein.";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem2);
            this.edtMailBody.SuperTip = superToolTip4;
            this.edtMailBody.TabIndex = 16;
            // 
            // lblMailBody
            // 
            this.lblMailBody.Location = new System.Drawing.Point(11, 361);
            this.lblMailBody.Margin = new System.Windows.Forms.Padding(2);
            this.lblMailBody.Name = "lblMailBody";
            this.lblMailBody.Size = new System.Drawing.Size(26, 13);
            this.lblMailBody.TabIndex = 17;
            this.lblMailBody.Text = "Text:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(225, 364);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(393, 364);
            // 
            // frmSplit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 401);
            this.Controls.Add(this.lblMailBody);
            this.Controls.Add(this.edtMailBody);
            this.Controls.Add(this.edtMailSubject);
            this.Controls.Add(this.lblMailSubject);
            this.Controls.Add(this.lblExportFmt);
            this.Controls.Add(this.cboxExportFmt);
            this.Controls.Add(this.edtExportFolder);
            this.Controls.Add(this.btnExportFolder);
            this.Controls.Add(this.lblExportFolder);
            this.Name = "frmSplit";
            this.Text = "Dokumente";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblExportFolder, 0);
            this.Controls.SetChildIndex(this.btnExportFolder, 0);
            this.Controls.SetChildIndex(this.edtExportFolder, 0);
            this.Controls.SetChildIndex(this.cboxExportFmt, 0);
            this.Controls.SetChildIndex(this.lblExportFmt, 0);
            this.Controls.SetChildIndex(this.lblMailSubject, 0);
            this.Controls.SetChildIndex(this.edtMailSubject, 0);
            this.Controls.SetChildIndex(this.edtMailBody, 0);
            this.Controls.SetChildIndex(this.lblMailBody, 0);
            ((System.ComponentModel.ISupportInitialize)(this.edtExportFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxExportFmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailBody.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Properties

        /// <summary>
        /// Parameter: ExportFmt
        /// </summary>
        public int ExportFmt
        {
            get
            {
                // Values 1 to 4 match the four combo entries in order: CSV, HTML, PDF, Text.
                // OnLoad selects entry value - 1, and ValidateOk stores SelectedIndex + 1.
                return exportFmt;
            }
            set
            {
                exportFmt = value;
            }
        }

        /// <summary>
        /// Parameter: Export destination folder
        /// </summary>
        public string ExportFolder
        {
            get
            {
                return exportFolder;
            }
            set
            {
                // Nothing is checked here. ValidateOk checks that the folder exists, and only in
                // save mode, before it assigns the value.
                exportFolder = value;
            }
        }

        public string MailSubject
        {
            get { return mailSubject; }
            set { mailSubject = value; }
        }

        public string MailBody
        {
            get { return mailBody; }
            set { mailBody = value; }
        }

        /// <summary>
        /// Opens a folder browser that starts at the folder typed in the field, if there is one.
        /// </summary>
        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();

            // Start folder exists?
            if (edtExportFolder.Text.Trim().Length > 0)
            {
                // A trailing backslash is added when the path lacks one, before it is used as the
                // dialog's start folder.
                folderBrowserDlg.SelectedPath = edtExportFolder.Text.EndsWith("\\") ? edtExportFolder.Text : edtExportFolder.Text + "\\";
            }

            if (folderBrowserDlg.ShowDialog() == DialogResult.OK)
            {
                // The path is taken over only when the user confirms the dialog. Cancel leaves the
                // text unchanged.
                this.edtExportFolder.Text = folderBrowserDlg.SelectedPath;
            }
        }
        #endregion
    }
}
