/*
 * Modal dialog in which the user types an SQL query or script, which the caller sets and reads
 * through the SQL property. The script can be loaded from, or saved to, a text file line by line.
 * OK closes the dialog with DialogResult.OK only after a keyword check asks for confirmation on
 * text that looks as if it changes structures or data. Cancel closes the dialog through the
 * DialogResult set on its button in the designer.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Base.Forms;

namespace PELVIVEL.Base.Database
{
    public partial class frmSQLEdit : frmBase
    {
        #region >>> Private and Public   >>>
        public string SQL
        {
            get
            {
                return this.edtSQL.Text;
            }
            set
            {
                this.edtSQL.Text = value;
            }
        }

        public frmSQLEdit() : base()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because edtSQL exists only from then on.
            this.RemoveNotifyChanges(this.edtSQL);
        }

        #endregion

        #region >>> Button - Events   >>>

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.RestoreDirectory = false;
        	dlg.DefaultExt = "txt";
        	dlg.Filter = "SQL Dateien (*.sql)|*.sql|Text Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
        	dlg.FilterIndex = 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Replacing Lines discards the current editor text rather than appending to it.
                this.edtSQL.Lines = System.IO.File.ReadAllLines(dlg.FileName);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
        	dlg.Filter = "SQL Datei (*.sql)|*.sql|Text Datei (*.txt)|*.txt";
        	dlg.FilterIndex = 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The explicit Yes/No question decides the overwrite. Any answer other than Yes
                // leaves the file untouched and the dialog open.
                if (System.IO.File.Exists( dlg.FileName ))
                {
                    if (MessageBox.Show(this, "Soll die existierende Datei " + dlg.FileName + " überschrieben werden?" , "Speichern", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                System.IO.File.WriteAllLines(dlg.FileName, this.edtSQL.Lines);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Lower-casing makes the check case-insensitive, so "DROP TABLE" matches "drop". The
            // match is a plain substring test, so a column named lastupdate also triggers the data
            // question.
            string tmp = this.SQL.ToLower();
            // Structure keywords are tested first, and the else-if means text containing both
            // "drop" and "delete" shows only the structure warning.
            if (tmp.Contains("alter") || tmp.Contains("drop"))
            {
                if (MessageBox.Show(this, "Die Ausführung führt möglicherweise zu grundlegenden Änderungen an den Datenbankstrukturen." + Environment.NewLine + "Sind Sie sicher, dass die Anweisung(en) ausgeführt werden soll(en)", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }
            else if (tmp.Contains("delete") || tmp.Contains("update"))
            {
                if (MessageBox.Show(this, "Die Ausführung ändert möglicherweise Daten." + Environment.NewLine + "Sind Sie sicher, dass die Anweisung(en) ausgeführt werden soll(en)", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }
            // btnOK has no DialogResult of its own. Setting it here closes the modal dialog, and
            // every early return above keeps the dialog open for editing.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }

}
