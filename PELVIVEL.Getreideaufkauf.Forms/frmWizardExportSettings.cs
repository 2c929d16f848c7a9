/*
 * Copies this computer's scale configuration and grid layout files to or from a chosen folder, or
 * deletes them. The single page holds the action, the folder and the kinds of file. On Finish it
 * checks the folder unless resetting. Import then copies recognised files from the folder to the
 * place their name belongs, while export and reset work through the list from SettingsFiles. A
 * finished action is logged; any exception is shown and keeps the wizard open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Wizard;
using PELVIVEL.Tools.Win32;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Exports, imports or resets this computer's own settings: the scale configuration
    /// (waage.config.xml) and the column widths and order of the lists (*.grid.layout.xml).
    /// </summary>
    public class frmWizardExportSettings : WizardForm
    {
        private pageAuswahl page = new pageAuswahl();

        public frmWizardExportSettings()
        {
            Text = "Einstellungen exportieren, importieren, zurücksetzen";
            this.Controls.Add(page);
        }

        /// <summary>
        /// The settings files: the scale configuration beside app.config.xml, the grid layouts in
        /// the folder of the program version.
        /// </summary>
        public static string[] SettingsFiles(bool waage, bool layouts)
        {
            System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
            // The scale file is listed only if it exists. Layout files are found by pattern in the
            // other folder, and Directory.GetFiles throws if that folder is missing, which
            // OnWizardFinish catches.
            string waageFile = Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), "waage.config.xml");
            if (waage && File.Exists(waageFile))
                files.Add(waageFile);
            if (layouts)
                files.AddRange(Directory.GetFiles(AfxFunc.GetLocalUserAppDataPath(true), "*.grid.layout.xml"));
            return files.ToArray();
        }

        public class pageAuswahl : WizardPageInt
        {
            /// <summary>
            /// The three radio buttons share one container, so exactly one action is selected;
            /// export is the default.
            /// </summary>
            public RadioButton radioExport = new RadioButton { Text = "Exportieren in den Ordner", Location = new Point(30, 70), Width = 300, Checked = true };
            public RadioButton radioImport = new RadioButton { Text = "Importieren aus dem Ordner", Location = new Point(30, 95), Width = 300 };
            public RadioButton radioReset = new RadioButton { Text = "Zurücksetzen (Dateien löschen)", Location = new Point(30, 120), Width = 300 };
            public TextBox edtOrdner = new TextBox { Location = new Point(50, 150), Width = 330 };
            public CheckBox chkWaage = new CheckBox { Text = "Konfiguration des Waagenanschlusses", Location = new Point(30, 185), Width = 350, Checked = true };
            public CheckBox chkLayout = new CheckBox { Text = "Spaltenbreiten und -reihenfolge der Listen", Location = new Point(30, 210), Width = 350, Checked = true };

            public pageAuswahl()
            {
                Name = "pageAuswahl";
                m_titleLabel.Text = "Einstellungen dieses Computers";
                m_subtitleLabel.Text = "Wählen Sie, welche Einstellungen exportiert, importiert oder zurückgesetzt werden.";
                Button btnOrdner = new Button { Text = "...", Location = new Point(385, 149), Width = 30 };
                btnOrdner.Click += delegate
                {
                    using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                    {
                        // The folder dialog opens at the folder already typed.
                        dlg.SelectedPath = edtOrdner.Text;
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                            edtOrdner.Text = dlg.SelectedPath;
                    }
                };
                Controls.AddRange(new Control[] { radioExport, radioImport, radioReset, edtOrdner, btnOrdner, chkWaage, chkLayout });
            }

            protected internal override bool OnSetActive()
            {
                // Only one page exists, so only Finish and Cancel are offered.
                Wizard.SetWizardButtons(WizardButton.Finish | WizardButton.Cancel);
                return true;
            }

            protected internal override bool OnWizardFinish()
            {
                // Reset touches only the local files, so only export and import need an existing
                // folder.
                if (!radioReset.Checked && !Directory.Exists(edtOrdner.Text))
                {
                    MessageBox.Show(this, "Der Ordner '" + edtOrdner.Text + "' existiert nicht.", Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                try
                {
                    if (radioImport.Checked)
                    {
                        // A file from the folder goes back where its name belongs.
                        foreach (string file in Directory.GetFiles(edtOrdner.Text, "*.xml"))
                        {
                            // Only the exact name waage.config.xml or names ending in
                            // .grid.layout.xml are copied, both compared case-sensitively. Other
                            // xml files in the folder are skipped, and existing local files are
                            // overwritten.
                            string name = Path.GetFileName(file);
                            if (chkWaage.Checked && name == "waage.config.xml")
                                File.Copy(file, Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), name), true);
                            else if (chkLayout.Checked && name.EndsWith(".grid.layout.xml"))
                                File.Copy(file, Path.Combine(AfxFunc.GetLocalUserAppDataPath(true), name), true);
                        }
                    }
                    else
                    {
                        // Export overwrites files of the same name in the target folder; reset
                        // deletes the listed files.
                        foreach (string file in SettingsFiles(chkWaage.Checked, chkLayout.Checked))
                        {
                            if (radioExport.Checked)
                                File.Copy(file, Path.Combine(edtOrdner.Text, Path.GetFileName(file)), true);
                            else
                                File.Delete(file);
                        }
                    }
                    // Logged only when every copy or delete succeeded.
                    Writer.Write("INF: Einstellungen " + (radioExport.Checked ? "exportiert nach " + edtOrdner.Text : radioImport.Checked ? "importiert aus " + edtOrdner.Text : "zurückgesetzt"));
                }
                catch (Exception ex)
                {
                    // A failure stops the loop partway; files already copied or deleted stay as
                    // they are.
                    MessageBox.Show(this, ex.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
        }
    }
}
