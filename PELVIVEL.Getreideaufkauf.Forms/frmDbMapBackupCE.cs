/*
 * Lets the user choose a folder and back up the database file there. The constructor fills the
 * read-only folder box from the CFG settings of the given database instance. The browse button is
 * the only way to change that folder. The OK handler checks the folder and the source file, copies
 * the file, writes the date and folder back through a new CFG object on the same instance, and
 * only then closes the dialog as OK. Cancel closes the dialog without touching the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Dialog that copies the database file into a chosen folder as a timestamped .bak file and
    /// records the folder and time in the CFG settings.
    /// </summary>
    public class frmDbMapBackupCE : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnBackupPath;
        private DevExpress.XtraEditors.TextEdit edtBackupPath;
        private DevExpress.XtraEditors.LabelControl labelBackupPath;

        /// <summary>
        /// Supplied by the caller and used twice: its Database property gives the source file path,
        /// and both the constructor and btnOK_Click build CFG objects on it.
        /// </summary>
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// edtBackupPath is read-only, so its text changes only through the stored setting or the
        /// folder dialog. btnOK is the AcceptButton, so Enter runs the checks in btnOK_Click.
        /// btnCancel is the CancelButton, so Esc closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDbMapBackupCE));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnBackupPath = new DevExpress.XtraEditors.SimpleButton();
            this.edtBackupPath = new DevExpress.XtraEditors.TextEdit();
            this.labelBackupPath = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(344, 79);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Nicht Sichern";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(203, 79);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Jetzt &Sichern";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnBackupPath
            // 
            this.btnBackupPath.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnBackupPath.Image = ((System.Drawing.Image)(resources.GetObject("btnBackupPath.Image")));
            this.btnBackupPath.Location = new System.Drawing.Point(612, 23);
            this.btnBackupPath.Name = "btnBackupPath";
            this.btnBackupPath.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem1.Text = "Auswahldialog für den Sicherungsordner";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Zeigt einen Dialog zur Auswahl eines Ordners in dem die Sicherungsdateien abgelegt" +
                " werden.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnBackupPath.SuperTip = superToolTip1;
            this.btnBackupPath.TabIndex = 2;
            this.btnBackupPath.Click += new System.EventHandler(this.btnBackupPath_Click);
            // 
            // edtBackupPath
            // 
            this.edtBackupPath.EnterMoveNextControl = true;
            this.edtBackupPath.Location = new System.Drawing.Point(110, 23);
            this.edtBackupPath.Name = "edtBackupPath";
            this.edtBackupPath.Properties.ReadOnly = true;
            this.edtBackupPath.Size = new System.Drawing.Size(496, 20);
            toolTipTitleItem2.Text = "Speicherort der SC-Line";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Geben Sie hier den (UNC) Pfad zum SC-Line Ordner an, um auf Artikeltexte u.ä. zuge" +
                "reifen zu können.  (z.B. für Formularddruck)";
            toolTipTitleItem3.LeftIndent = 6;
            toolTipTitleItem3.Text = "(empfohlen)";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipTitleItem3);
            this.edtBackupPath.SuperTip = superToolTip2;
            this.edtBackupPath.TabIndex = 1;
            // 
            // labelBackupPath
            // 
            this.labelBackupPath.Location = new System.Drawing.Point(12, 26);
            this.labelBackupPath.Name = "labelBackupPath";
            this.labelBackupPath.Size = new System.Drawing.Size(80, 13);
            this.labelBackupPath.TabIndex = 0;
            this.labelBackupPath.Text = "Sicherung unter:";
            // 
            // frmDbMapBackupCE
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(655, 114);
            this.Controls.Add(this.btnBackupPath);
            this.Controls.Add(this.edtBackupPath);
            this.Controls.Add(this.labelBackupPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDbMapBackupCE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datenbank Sicherung";
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public frmDbMapBackupCE(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
        {
            // This must run first, because edtBackupPath is created here and filled just below.
            InitializeComponent();
            this.dbInstance = dbInstance;

            PELVIVEL.Getreideaufkauf.Database.Tables.CFG dbCfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(dbInstance);

            object oBackupDate = dbCfg.SQLCE_BACKUPDATE;
            object oBackupPath = dbCfg.SQLCE_BACKUPATH;
            // Null and DBNull both leave the field empty.
            if (oBackupPath != null)
            {
                if (oBackupPath != System.DBNull.Value)
                {
                    this.edtBackupPath.Text = oBackupPath.ToString();
                }
            }
        }

        private void btnBackupPath_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            // Whitespace-only text skips seeding, so the folder dialog opens at its default
            // location.
            if (this.edtBackupPath.Text.Trim().Length > 0)
            {
                // A trailing backslash is appended when missing, e.g. D:\Sich becomes D:\Sich\ as
                // the starting selection.
                dlg.SelectedPath = (this.edtBackupPath.Text.EndsWith("\\") ? this.edtBackupPath.Text : this.edtBackupPath.Text + "\\");
            }
            // Cancelling the folder dialog keeps the previous text.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.edtBackupPath.Text = dlg.SelectedPath;
            }
        }


        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only text passes this check but then fails Directory.Exists below.
            if (string.IsNullOrEmpty(this.edtBackupPath.Text))
            {
                System.Windows.Forms.MessageBox.Show("Geben Sie einen Ordner an, in dem die Sicherung abgelegt werden soll.", "Ordner", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
                return;
            }
            // The field is read-only, but a stored folder may no longer exist.
            if (!System.IO.Directory.Exists(this.edtBackupPath.Text))
            {
                System.Windows.Forms.MessageBox.Show("Der angegebene Pfad wurde nicht gefunden." + System.Environment.NewLine + "Geben Sie einen Ordner an, in dem die Sicherung abgelegt werden soll.", "Ordner", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
                return;
            }

            // Quotes are removed because the stored database path may be quoted, which would break
            // the file checks.
            string sourceFile = this.dbInstance.Database.Replace("\"", "");
            if (!System.IO.File.Exists(sourceFile))
            {
                System.Windows.Forms.MessageBox.Show("Die zu sichernde Datei wurde nicht gefunden.", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            // Minute resolution, e.g. Daten.sdf becomes Daten-yyyy-MM-dd-HH-mm.bak; the same
            // string is stored as the backup date.
            string date = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm");
            // Path.Combine inserts the separator itself, so a folder with or without a trailing
            // backslash gives the same target path.
            string destFile = System.IO.Path.Combine(this.edtBackupPath.Text, System.IO.Path.GetFileNameWithoutExtension(sourceFile) + "-" + date + ".bak");
            // File.Copy without overwrite throws if the target exists, so a second backup within
            // the same minute is refused with a message and the dialog stays open.
            try
            {
                System.IO.File.Copy(sourceFile, destFile);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show("Die Sicherung konnte nicht erstellt werden." + System.Environment.NewLine + ex.Message, "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            // Settings are written only after the copy returned, so a failed copy leaves the
            // previous date and folder.
            PELVIVEL.Getreideaufkauf.Database.Tables.CFG dbCfg = new PELVIVEL.Getreideaufkauf.Database.Tables.CFG(this.dbInstance);
            // This is the same minute-resolution string that appears in the backup file name.
            dbCfg.SQLCE_BACKUPDATE = date;
            dbCfg.SQLCE_BACKUPATH = this.edtBackupPath.Text;

            // btnOK has no DialogResult of its own, so the early returns above keep the dialog
            // open; only this assignment closes it as OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Assigning DialogResult closes the modal form; the designer also gives btnCancel the
            // Cancel result.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
