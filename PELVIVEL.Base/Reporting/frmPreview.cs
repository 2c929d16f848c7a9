/*
 * A print preview window for a report object: it shows the generated pages in a print control and
 * adds page navigation, zoom, text search, printing, layout editing, file export and sending by
 * Outlook mail. The static Preview method reuses any preview already open among the MDI children,
 * or creates one, and hands it the report through the Report setter, which rebuilds the document
 * and refreshes the toolbar state. Save and send each exist in two ways: one file for the whole
 * report, or one file per split of the report. The split variants are offered only when
 * UpdateSaveButtons finds more than one split with names or addresses. The last chosen export
 * format and folder are kept in instance fields, so later dialogs open with them preselected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native.Navigation;

using PELVIVEL.Base.Forms;
using System.Diagnostics;

using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Office;


namespace PELVIVEL.Base.Reporting
{
    /// <summary>
    /// A form containing a report preview
    /// </summary>
    public class frmPreview : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Report currently shown; every export, split and edit step works on this object, and it
		/// is replaced as a whole through the Report setter.
		/// </summary>
		private rptBase report;
		/// <summary>
		/// Mail dialog kept across sends, so the recipients, subject and format the user entered
		/// stay preset the next time.
		/// </summary>
		private frmMail sendMailDialog;
		/// <summary>
		/// Bound to printControl in the constructor; used by Search to highlight matches in the
		/// rendered pages.
		/// </summary>
		private SearchProvider searchProvider;
		/// <summary>
		/// Set when the search text changes and cleared when a search runs, so leaving the field
		/// only searches again after an edit.
		/// </summary>
		private bool searchModified;

		#region Designer Components
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// our internal close button
        /// </summary>
        protected SimpleButton btnClose;
        protected SimpleButton btnFnSave;
        protected DevExpress.XtraEditors.GroupControl grpFunktionen;
        protected DevExpress.XtraBars.Bar bar1;
        protected DevExpress.XtraEditors.PanelControl panelPrintControl;
        protected DevExpress.XtraPrinting.Control.PrintControl printControl;
        protected DevExpress.XtraEditors.TextEdit edtSearch;
        protected DevExpress.XtraEditors.LabelControl lblSearch;
        protected SimpleButton btnFnEdit;
        protected SimpleButton btnFnPrint;
        protected SimpleButton btnPagePrev;
        protected SimpleButton btnPageFirst;
        protected SimpleButton btnPageNext;
        protected SimpleButton btnPageLast;
        protected DevExpress.XtraEditors.LabelControl lblPage;
        protected SimpleButton btnZoomOut;
        protected SimpleButton btnZoomIn;
        protected LabelControl lblZoom;
        protected SimpleButton btnFnMail;
        /// <summary>
        /// Der erweiterte Speicher Button mit Dropdownmenü
        /// </summary>
        protected SplitButton btnFnSaveSplit;
        /// <summary>
        /// Context menu of the split save button; it offers saving as one document or as one
        /// document per split.
        /// </summary>
        private ContextMenuStrip contextMenuStripSave;
        private ToolStripMenuItem toolStripMenuItemSave;
        private ToolStripMenuItem toolStripMenuItemSaveSplit;
        /// <summary>
        /// Der erweiterte Mail Button mit Dropdownmenü
        /// </summary>
        protected SplitButton btnFnMailSplit;
        /// <summary>
        /// Context menu of the split send button; it offers sending as one document or one mail per
        /// split.
        /// </summary>
        private ContextMenuStrip contextMenuStripSend;
        private ToolStripMenuItem toolStripMenuItemSend;
        private ToolStripMenuItem toolStripMenuItemSendSplit;

        #endregion

        /// <summary>
        /// Zeigt frmPreview als MDI Child an
        /// </summary>
        /// <param name="mdiParent"></param>
        /// <param name="report"></param>
        public static void Preview(Form mdiParent, rptBase report)
        {
            // A cancelled report is neither previewed nor any window touched.
            if (report.Cancel) return;

            // Stays null unless an open frmPreview is found below; the as-cast sets it to null for
            // every child that is not a preview.
            frmPreview preview = null;

            // if a preview dialog is already open, refresh
            foreach (Form form in mdiParent.MdiChildren)
            {
                // The first preview found is reused and the loop stops there, so at most one
                // preview window gets the new report.
                preview = form as frmPreview;
                if (preview != null)
                {
                    preview.Report = report;
                    // A new mail dialog is made each time so its defaults come from the new
                    // report's mail address and export name.
                    preview.SendMailDialog = new frmMail(report.MailAddress,report.ExportName, string.Empty,report.ExportName);
                    preview.Activate();
                    break;
                }
            }
            if (preview == null)
            {                
                // No preview is open yet, so one is created, filled and shown as an MDI child of
                // the given parent.
                preview = new frmPreview();
                preview.Report = report;
                preview.SendMailDialog = new frmMail(report.MailAddress,report.ExportName, string.Empty,report.ExportName);
                frmBase.ShowOnce(mdiParent, preview, "Text");
            }
        }
        /// <summary>
        /// Den Windows Druckdialog aufrufen. 
        /// </summary>
        /// <param name="report"></param>
        public static void PrintDialog(rptBase report)
        {
            // Cancelled reports do not open the print dialog.
            if (report.Cancel) return;
            report.PrintDialog();
        }
        /// <summary>
        /// Drucken auf dem Standardpraer wie in den Eigenschaften des Reports gesetzt.
        /// </summary>
        /// <param name="report"></param>
        public static void Print(rptBase report)
        {
            // Prints straight away without a dialog, using the printer settings stored in the
            // report.
            if (report.Cancel) return;
            report.Print();
        }
        /// <summary>
        /// Drucken auf einem ausgewählten Drucker
        /// </summary>
        /// <param name="report"></param>
        /// <param name="printerName"></param>
        public static void Print(rptBase report, string printerName)
        {
            // One copy, and -1 leaves the paper tray as the report has it.
            frmPreview.Print(report, printerName,1);
        }
        public static void Print(rptBase report, string printerName, short copies)
        {
            // Passes -1 as paper source, so no StartPrint handler is attached and the report's own
            // tray is used.
            frmPreview.Print(report, printerName,copies, -1);
        }

        /// <summary>
        /// Paper tray index for the next print; static because the static StartPrint handler reads
        /// it when printing begins, not when Print is called.
        /// </summary>
        static int _paperSource = -1;
        /// <summary>
        /// Drucken auf dem gewünschten Drucker in der bestimmten Anzahl und von dem angegebenen Schacht.
        /// Wenn copies = 0 oder PaperSource -1 wird der Wert aus dem Report verwendet. Wenn der Drucker nicht gefunden wird, 
        /// erfolgt der Druck auf den aktuellen Standardarucker.
        /// </summary>
        /// <param name="report"></param>
        /// <param name="printerName"></param>
        /// <param name="copies"></param>
        /// <param name="paperSource"></param>
        public static void Print(rptBase report, string printerName, short copies, int paperSource)
        {
            if (report.Cancel) return;

            // The value "1" and an empty name both keep the printer already set on the report; any
            // other name replaces it.
            if(printerName!="1" && printerName!=string.Empty) 
                report.PrinterName = printerName;
            // Copies is assigned unchanged, whatever value the caller passed.
            report.Copies=copies;
            _paperSource = paperSource;
            // The handler is attached only for a real tray index; it then picks the tray once the
            // printing system starts the print job.
            if (paperSource >= 0)
            {
                report.PrintingSystem.StartPrint += new PrintDocumentEventHandler(PrintingSystem_StartPrint);
            }
            report.Print();
        }

        /// <summary>
        /// Picks the paper tray by position in the printer's list of sources, e.g. _paperSource 1
        /// on a printer with three trays selects its second tray.
        /// </summary>
        private static void PrintingSystem_StartPrint(object sender, PrintDocumentEventArgs e)
        {
            // An index outside the printer's tray list is ignored and the page settings' default
            // tray stays in use.
            if (_paperSource >= 0 && _paperSource < e.PrintDocument.PrinterSettings.PaperSources.Count)
            {
                e.PrintDocument.DefaultPageSettings.PaperSource = e.PrintDocument.PrinterSettings.PaperSources[_paperSource];
            }
        }
		#region Constructor

        /// <summary>
        /// Folder of the last split export; empty means no split save has happened yet, so frmSplit
        /// keeps its own default.
        /// </summary>
        private string lastExportFolder=string.Empty;
        /// <summary>
        /// Filter index of the last export (1 CSV, 2 HTML, 3 PDF, 4 text); -1 means none yet and is
        /// skipped by the greater-than-zero checks.
        /// </summary>
        private int lastExportFormat=-1;
		/// <summary>
		/// Initializes a new instance of the PrintPreviewDialog class.
		/// </summary>
		public frmPreview()
		{
            InitializeComponent();
			// Needs printControl, so it must come after InitializeComponent has created the
			// controls.
			searchProvider = new SearchProvider(printControl);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Setting a report binds it to the viewer, builds its pages and refreshes all toolbar
		/// state that depends on them.
		/// </summary>
		public rptBase Report
		{
			set
			{
				report = value;
				// The control is bound to the report's printing system first, so the pages built
				// by CreateDocument appear in this preview.
				printControl.PrintingSystem = report.PrintingSystem;                
                // Must run before the navigation update, which reads the page count of the
                // document this call builds.
                report.CreateDocument();
                // Clears any search from the previous report so its text is not searched in the
                // new one.
                edtSearch.Text = string.Empty;
                UpdatePageNavigation();
                UpdatePageZoom();

                // Split buttons depend on the new report's split count and names, so they are
                // chosen again for every report.
                UpdateSaveButtons();
			}
			get
			{
				return report;
			}
		}
		#endregion

		#region Properties
        /// <summary>
        /// E-Mail Dialog
        /// </summary>
		public frmMail SendMailDialog
		{
			set
			{
				sendMailDialog = value;
			}
			get
			{
				return sendMailDialog;
			}
		}

		#endregion

		#region Overrides
		/// <summary>
		/// Only forwards to the base class; no setup of its own happens on load.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		#endregion

		#region Search
        /// <summary>
        /// Clears old highlights before finding all matches of the current text, so only the latest
        /// search is marked.
        /// </summary>
        protected virtual void Search()
		{
			// Reset first, so leaving the field again without editing does not repeat the search.
			SearchModified = false;
			searchProvider.ClearAll();
			searchProvider.FindAll(edtSearch.Text);
		}

		public bool SearchModified
		{
			set
			{
				searchModified = value;
			}
			get
			{
				return searchModified;
			}
		}

        /// <summary>
        /// Dieser String wird in der Vorschau gesucht.
        /// </summary>
        public string SearchPattern
        {
            get { return edtSearch.Text; }
            set { edtSearch.Text = value; }
        }

		/// <summary>
		/// Search runs when focus leaves the field, and only if the text changed since the last
		/// search.
		/// </summary>
		private void edtSearch_Leave(object sender, System.EventArgs e)
		{
			if(SearchModified)
				Search();
		}

		/// <summary>
		/// Only marks the text as changed; the search itself waits for the Leave event.
		/// </summary>
		private void edtSearch_TextChanged(object sender, System.EventArgs e)
		{
			SearchModified = true;
		}
		#endregion

		#region Dialog Button Event Handlers
		/// <summary>
		/// Closes the preview; the report object itself is not disposed here.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region Edit button

        /// <summary>
        /// Opens the report's layout in the DevExpress designer and rebuilds the preview from the
        /// changed layout after the designer closes.
        /// </summary>
        protected virtual void OnEdit()
		{
            // The report can stop editing here; nothing has been changed yet at this point.
            if (!Report.BeforeEdit()) return;

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(Report.LayoutFileName);
            // A read-only layout file is refused with a message before the designer opens.
            if (fileInfo.IsReadOnly)
            {
                MessageBox.Show(this, "Die Datei " + Report.LayoutFileName + " kann nicht bearbeitet werden." + Environment.NewLine +
                                        "Stellen Sie sicher das die Datei nicht schreibgeschützt ist und das der angemeldete Windowsbenutzer über die erforderlichen Schreibrechte verfügt.",
                                        "Bearbeiten",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                return;
            }

            // The viewer's layout stays suspended while the report is being edited; it is resumed
            // only after the document has been rebuilt.
            printControl.SuspendLayout();

            DevExpress.XtraReports.UserDesigner.XRDesignFormEx designForm = new DevExpress.XtraReports.UserDesigner.XRDesignFormEx();
            // Watermark and header/footer images are taken off before the designer opens the
            // report and added back after it closes.
            Report.RemoveDefaultWatermark();
            Report.RemovePageHeaderAndFooterImages();
            
            designForm.OpenReport(Report);
            // Tells the designer which file to save to, so saving there writes the report's own
            // layout file.
            designForm.FileName= Report.LayoutFileName;
            // GridSize is looked up by reflection and set only if the report type has such a
            // property.
            PropertyDescriptor gridsizeProperty = TypeDescriptor.GetProperties(Report)["GridSize"];

            if (gridsizeProperty != null)
            {
                gridsizeProperty.SetValue(Report, new Size(4, 4));
            }
            
            // Modal, so the code below runs only after the designer has closed.
            designForm.ShowDialog(this);
            
			try
			{
                // The user may have saved under another name, so the report takes over the
                // designer's file name.
                Report.LayoutFileName = designForm.FileName;
                designForm.Dispose();
                Report.AddDefaultWatermark();
                Report.AddPageHeaderAndFooterImages();
				// Rebuilds the pages so the preview shows the edited layout.
				Report.CreateDocument();
				printControl.ResumeLayout();
			}
			catch
			{
				// Any failure while restoring or rebuilding closes the preview and asks the user
				// to open it again.
				MessageBox.Show(this, "Die Druckvorschau konnte nicht aktualisiert werden und wird geschlossen." 
                    + Environment.NewLine 
                    + "Bitte rufen Sie die Druckvorschau für das Dokument neu auf."
                    , "Druckvorschau" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
			}
		}
        
        private void btnFnEdit_Click(object sender, EventArgs e)
        {
            OnEdit();
        }
		#endregion

		#region Page navigation
        /// <summary>
        /// Shows the 1-based page and the page count, e.g. index 0 of 3 pages gives "1 / 3" with
        /// first/previous disabled and next/last enabled.
        /// </summary>
        protected void UpdatePageNavigation()
		{
            lblPage.Text = string.Format("{0} / {1}", printControl.SelectedPageIndex + 1, printControl.PrintingSystem.Document.PageCount);

			// enable / disable first and previous buttons
            btnPageFirst.Enabled = btnPagePrev.Enabled = printControl.SelectedPageIndex > 0;
            // On the last page, or with a single page, both forward buttons are disabled.
            btnPageLast.Enabled = btnPageNext.Enabled = printControl.SelectedPageIndex < printControl.PrintingSystem.Document.PageCount - 1;
		}

		/// <summary>
		/// Each navigation handler moves the selection and then refreshes the label and buttons
		/// from the new index.
		/// </summary>
		private void btnPageFirst_Click(object sender, System.EventArgs e)
		{
			printControl.SelectFirstPage();
			UpdatePageNavigation();
		}

		private void btnPagePrev_Click(object sender, System.EventArgs e)
		{
			printControl.SelectPrevPage();
			UpdatePageNavigation();
		}

		private void btnPageNext_Click(object sender, System.EventArgs e)
		{
			printControl.SelectNextPage();
			UpdatePageNavigation();
		}

		private void btnPageLast_Click(object sender, System.EventArgs e)
		{
			printControl.SelectLastPage();
			UpdatePageNavigation();
		}
		#endregion

		#region Page Zoom
        /// <summary>
        /// Update page zoom label
        /// </summary>
        protected void UpdatePageZoom()
		{
            // The percent format multiplies by 100, so a zoom of 1.0 shows "100%" and 0.75 shows
            // "75%".
            lblZoom.Text = string.Format("{0:###0%}", printControl.Zoom);
		}

		/// <summary>
		/// The zoom step is left to the print control; the label is only read back afterwards.
		/// </summary>
		private void btnZoomOut_Click(object sender, System.EventArgs e)
		{
			printControl.ZoomOut();
			UpdatePageZoom();
		}

		private void btnZoomIn_Click(object sender, System.EventArgs e)
		{
			printControl.ZoomIn();
			UpdatePageZoom();
		}
		#endregion
		
		#region Print report button
		/// <summary>
		/// Opens the Windows print dialog for the current report.
		/// </summary>
		private void btnFnPrint_Click(object sender, EventArgs e)
		{
			report.PrintDialog();
		}
        #endregion

        #region Save report button
		
        /// <summary>
        /// Each pair is exact opposites, so only one save button and one send button is visible;
        /// both of a pair sit at the same spot in the group.
        /// </summary>
        protected void UpdateSaveButtons()
        {
            // bei mehr als einem Dokument, Split Buttons aktivieren
            btnFnSave.Visible = (report.GetSplitCount() <= 1 || string.IsNullOrEmpty(Report.SplitExportNames));
            // The split button appears only with more than one split and non-empty split export
            // names.
            btnFnSaveSplit.Visible = (report.GetSplitCount() > 1 && !string.IsNullOrEmpty(Report.SplitExportNames));

            btnFnMail.Visible = (report.GetSplitCount() <= 1 || string.IsNullOrEmpty(Report.SplitMailAddresses));
            // The split send button needs more than one split and non-empty split mail addresses.
            btnFnMailSplit.Visible = (report.GetSplitCount() > 1 && !string.IsNullOrEmpty(Report.SplitMailAddresses));
        }

        /// <summary>
        /// Aktuelles Dokument in den angegebenen Format speichern
        /// </summary>
        /// <param name="iFormatIdx"></param>
        /// <param name="strFilename"></param>
        /// <returns></returns>
        private bool SaveToFile(int iFormatIdx, string strFilename)
        {
            // The current cursor is saved (or the default if none) and put back in the finally
            // block.
            Cursor oldCursor = Cursor.Current == null ? Cursors.Default : Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The index follows the order of the save dialog's filter: 1 CSV, 2 HTML, 3 PDF, 4
                // text; any other value writes nothing and still returns true.
                switch (iFormatIdx)
                {
                    case 1: report.ExportToCsv(strFilename); break;
                    case 2: report.ExportToHtml(strFilename); break;
                    case 3: report.ExportToPdf(strFilename); break;
                    case 4: report.ExportToText(strFilename); break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and false tells the caller no file can be relied
                // on.
                Writer.Write("ERR: Export Report nach " + strFilename);
                Writer.Write(ex, true);
                MessageBox.Show("Beim Exportieren der Daten ist ein Fehler aufgetreten." + Environment.NewLine
                + Environment.NewLine
                + "Fehlertext:" + Environment.NewLine + ex.Message
                , "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so a failed format is still preselected next
                // time.
                lastExportFormat = iFormatIdx;
                Cursor.Current = oldCursor;
            }
            return true;
        }
        /// <summary>
        /// Maps a filter index to its file extension; unknown indexes give an empty string.
        /// </summary>
        private string GetFormatExtension(int saveFilterIndex)
        {
            switch (saveFilterIndex)
            {
                case 1: return ".csv";
                case 2: return ".html";
                case 3: return ".pdf";
                case 4: return ".txt";
                default: return string.Empty;
            }
        }
		/// <summary>
		/// Beim Speichern wird die Datei unter gleichem Namen wie das Dokument aber im Format csv, html, pdf, txt abgelegt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void btnFnSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog fd = new SaveFileDialog();
			fd.Filter = "CSV Datei (*.csv)|*.csv|HTML Datei (*.html)|*.html|PDF Datei (*.pdf)|*.pdf|Text Datei (*.txt)|*.txt";
            // The dialog opens on the last used format; without one it keeps the dialog's default
            // index, the first filter, CSV.
            if (lastExportFormat > 0) fd.FilterIndex = lastExportFormat;
			// The suggested name uses the extension of the preselected filter, e.g. export name
			// "Liste" with last format 3 gives "Liste.pdf".
			fd.FileName = report.ExportName + GetFormatExtension(fd.FilterIndex);
			if(fd.ShowDialog() == DialogResult.OK)
			{
                // The overwrite question is asked here; answering anything but Yes leaves without
                // saving.
                if (System.IO.File.Exists(fd.FileName))
                    if (MessageBox.Show(this, "Soll die existierende Datei " + fd.FileName + " überschrieben werden?", "Speichern",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                Writer.Write(String.Format("INF: Save Report to File {0}", fd.FileName));
                // The result is not checked; SaveToFile already reports its own errors.
                SaveToFile(fd.FilterIndex, fd.FileName);
                // Only HTML exports offer to open the new file, through the shell's "open" verb.
                if (fd.FilterIndex == 2 && MessageBox.Show(this, "Erstellte Datei jetzt öffnen?", fd.FileName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.Verb = "open";
                    info.FileName = fd.FileName;
                    try { Process.Start(info); }
                    catch (Exception ex)
                    {
                        Writer.Write("ERR: Öffnen der Exportdatei " + fd.FileName);
                        Writer.Write(ex, true);
                        MessageBox.Show(this, ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
			}
        }

        /// <summary>
        /// The split button's main part saves the whole report as a single file, like the plain
        /// save button.
        /// </summary>
        private void btnFnSaveSplit_Click(object sender, System.EventArgs e)
        {
            btnFnSave_Click(sender, e);
        }

        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            btnFnSave_Click(sender, e);
        }

        /// <summary>
        /// Exports each split of the report to its own file in the folder and returns how many
        /// files were completed.
        /// </summary>
        private int SaveToFiles(int iFormatIdx, string strFoldername)
        {
                Cursor oldCursor = Cursor.Current == null ? Cursors.Default : Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                string strFilename = string.Empty;
                int iFileCount = 0;
                try
                {
                    // The count is raised in the loop header, after a split's body has finished,
                    // so an error in split i returns i finished files.
                    for (int i = 0; i < report.GetSplitCount(); iFileCount++, i++)
                    {
                        rptBase pSplit = Report.CreateSplit(i);
                        // Each file is named by the split's export name plus the format extension,
                        // e.g. "Kunde1" and format 3 give "Kunde1.pdf" in the folder.
                        strFilename = System.IO.Path.Combine(strFoldername, Report.GetSplitExportName(i)) + GetFormatExtension(iFormatIdx);
                        Writer.Write(string.Format("INF: Save Report to File {0}", strFilename));

                        switch (iFormatIdx)
                        {
                            case 1: pSplit.ExportToCsv(strFilename); break;
                            case 2: pSplit.ExportToHtml(strFilename); break;
                            case 3: pSplit.ExportToPdf(strFilename); break;
                            case 4: pSplit.ExportToText(strFilename); break;
                            default: break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // strFilename still holds the file being written when the error occurred, so
                    // the log names it.
                    Writer.Write(string.Format("ERR: Save Report to File {0}", strFilename));
                    Writer.Write(ex, true);
                    MessageBox.Show("Beim Exportieren der Daten ist ein Fehler aufgetreten." + Environment.NewLine
                    + Environment.NewLine
                    + "Fehlertext:" + Environment.NewLine + ex.Message
                    , "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return iFileCount;
                }
                finally
                {
                    // Folder and format are kept even after a failure, so the next split dialog
                    // starts with them.
                    lastExportFolder = strFoldername;
                    lastExportFormat = iFormatIdx;
                    Cursor.Current = oldCursor;
                }
            
            return iFileCount;
        }
        private void toolStripMenuItemSaveSplit_Click(object sender, EventArgs e)
        {
            // False opens frmSplit for saving; the send path passes true.
            frmSplit fs = new frmSplit(Report,false);
            if(lastExportFormat>0) fs.ExportFmt = lastExportFormat;
            if(!string.IsNullOrEmpty(lastExportFolder)) fs.ExportFolder = lastExportFolder;
            if (fs.ShowDialog() == DialogResult.OK)
            {
                // The message shows the count of written files, which is lower than the split
                // count if the export stopped on an error.
                int filecount = SaveToFiles(fs.ExportFmt, fs.ExportFolder);
                MessageBox.Show(string.Format("{0} Dateien wurden in {1} gespeichert.", filecount, fs.ExportFolder), "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		#endregion

		#region Send mail report  button
        private bool CheckOutlook()
        {
            // Both send paths stop here with a message when Outlook is not installed.
            if (!Outlook.IsOutlookInstalled())
            {
                MessageBox.Show(this, "Diese Funktion erfordert, das Outlook auf diesem Computer installiert und eingerichtet ist.", "Outlook nicht gefunden", MessageBoxButtons.OK, MessageBoxIcon.Information);                    
                return false;
            }
            return true;            
        }

		private void btnFnMail_Click(object sender, EventArgs e)
		{
            if (!CheckOutlook()) return;

			// A dialog is made on demand if none was set through SendMailDialog.
			if (sendMailDialog == null)
                sendMailDialog = new frmMail();
			if (sendMailDialog.ShowDialog() == DialogResult.OK)
			{
                string filename = sendMailDialog.MailAttachmentName;
                // The extension is appended unless the lower-cased name already ends with it, e.g.
                // "Rechnung" with ext "pdf" becomes "Rechnung.pdf".
                if(!filename.ToLowerInvariant().EndsWith(sendMailDialog.MailAttachmentExt))
                    filename += "." + sendMailDialog.MailAttachmentExt;

                // The attachment is written to the temp folder under its final name, since that
                // name is what Outlook attaches.
                string tempName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), filename);
                if (SaveToFile(sendMailDialog.MailAttachmentFmt, tempName))
                {
                    try
                    {
                        Writer.Write(string.Format("INF: Send Mail to {0} with attchment {1}", sendMailDialog.MailTo, filename));
                        string address = sendMailDialog.MailTo;
                        string cc = sendMailDialog.MailCc;
                        string bcc = sendMailDialog.MailBcc;
                        string subject = sendMailDialog.MailSubject;
                        // Line breaks in the body are turned into HTML breaks before the text is
                        // passed to Outlook.
                        string body = sendMailDialog.MailBody.Replace(Environment.NewLine, "<br />");

                        Outlook.Send(address, cc, bcc, subject, body, tempName);
                        MessageBox.Show(this, "Das Dokument " + filename + " wurde gesendet.", "Mail gesendet", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Writer.Write("ERR: Send Mail");
                        Writer.Write(ex, true);

                        MessageBox.Show(
                            string.Format("Beim Senden des Dokuments {0} an {1} per Mail ist ein Fehler aufgetreten.", filename, sendMailDialog.MailTo)
                                  + Environment.NewLine
                                  + Environment.NewLine
                                  + "Fehlertext:" + Environment.NewLine + ex.Message
                        , "Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // The temp file is removed whether sending worked or not; a failed delete
                        // is ignored.
                        try 
                        { 
                            System.IO.File.Delete(tempName); 
                        } 
                        catch { }
                    }
				}
			}
		}

        /// <summary>
        /// Über den Button aufzurufender Mailversand.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFnMailSplit_Click(object sender, System.EventArgs e)
        {
            // The split button's main part sends the whole report as one mail, like the plain send
            // button.
            btnFnMail_Click(sender, e);
        }

        private void toolStripMenuItemSend_Click(object sender, EventArgs e)
        {
            btnFnMail_Click(sender, e);
        }

        /// <summary>
        /// Sends one mail per split that has an address, each with its own exported attachment.
        /// </summary>
        private void toolStripMenuItemSendSplit_Click(object sender, EventArgs e)
        {            
            if (!CheckOutlook()) return;            

            frmSplit fs = new frmSplit(Report, true);
            // The mail dialog's format, subject and body preset the split dialog, and the user's
            // choices are copied back after OK.
            if (SendMailDialog != null)
            {
                fs.ExportFmt = SendMailDialog.MailAttachmentFmt;
                fs.MailSubject = SendMailDialog.MailSubject;
                fs.MailBody = SendMailDialog.MailBody;
            }
            if (fs.ShowDialog() == DialogResult.OK)
            {
                if (SendMailDialog != null)
                {
                    SendMailDialog.MailAttachmentFmt = fs.ExportFmt;
                    SendMailDialog.MailSubject = fs.MailSubject;
                    SendMailDialog.MailBody = fs.MailBody;
                }
                int iMail = 0;
                string strTo=string.Empty;
                string fileName = string.Empty;
                try
                {
                    // Splits without a mail address are skipped and get no file or mail.
                    for (int i = 0; i < report.GetSplitCount(); i++)
                    {
                        // Reset per split so an error message names the split that failed, not the
                        // previous one.
                        strTo = string.Empty;
                        fileName = string.Empty;
                        strTo = Report.GetSplitMailAdress(i);
                        if (!string.IsNullOrEmpty(strTo))
                        {
                            rptBase pSplit = Report.CreateSplit(i);
                            // The attachment name is the split's export name plus the chosen
                            // format's extension.
                            fileName = Report.GetSplitExportName(i) + GetFormatExtension(fs.ExportFmt);
                            string tempName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                            try
                            {
                                switch (fs.ExportFmt)
                                {
                                    case 1: pSplit.ExportToCsv(tempName); break;
                                    case 2: pSplit.ExportToHtml(tempName); break;
                                    case 3: pSplit.ExportToPdf(tempName); break;
                                    case 4: pSplit.ExportToText(tempName); break;
                                    default: break;
                                }
                                Writer.Write(string.Format("INF: Send Mail to {0} with attchment {1}", strTo, fileName));
                                string address = strTo;
                                string cc = string.Empty;
                                string bcc = string.Empty;
                                string subject = fs.MailSubject;
                                // Every split mail gets the same subject and body, with no cc or
                                // bcc.
                                string body = fs.MailBody.Replace(Environment.NewLine, "<br />");
                                Outlook.Send(address, cc, bcc, subject, body, tempName);
                                iMail++;
                            }
                            catch {
                                // Rethrown to the outer handler, so the first failure ends the
                                // whole loop after its temp file is deleted.
                                throw;
                            }
                            finally
                            {
                                try
                                {
                                    System.IO.File.Delete(tempName);
                                }
                                catch { }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Later splits are not sent after an error; the message names the file and
                    // address that failed.
                    Writer.Write("ERR: Send Dokument " + fileName + " to " + strTo);
                    Writer.Write(ex, true);

                    MessageBox.Show(
                        string.Format("Beim Senden des Dokuments {0} an {1} per Mail ist ein Fehler aufgetreten.", fileName, strTo)
                              + Environment.NewLine
                              + Environment.NewLine
                              + "Fehlertext:" + Environment.NewLine + ex.Message
                    , "Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The count is shown only if at least one mail went out, including mails sent
                // before an error.
                if (iMail > 0)
                {
                    MessageBox.Show(this, "" + iMail + " Dokumente wurden gesendet.", "Mails gesendet", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

		#endregion

		#region Dispose and InitializeComponent

		/// <summary>
		/// Disposes the designer's component container when called from Dispose, then the base
		/// form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreview));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnSave = new DevExpress.XtraEditors.SimpleButton();
            this.grpFunktionen = new DevExpress.XtraEditors.GroupControl();
            this.btnFnMail = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnFnSaveSplit = new PELVIVEL.Base.Forms.SplitButton();
            this.contextMenuStripSave = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFnMailSplit = new PELVIVEL.Base.Forms.SplitButton();
            this.contextMenuStripSend = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSendSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.panelPrintControl = new DevExpress.XtraEditors.PanelControl();
            this.printControl = new DevExpress.XtraPrinting.Control.PrintControl();
            this.edtSearch = new DevExpress.XtraEditors.TextEdit();
            this.lblSearch = new DevExpress.XtraEditors.LabelControl();
            this.btnPagePrev = new DevExpress.XtraEditors.SimpleButton();
            this.btnPageFirst = new DevExpress.XtraEditors.SimpleButton();
            this.btnPageNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPageLast = new DevExpress.XtraEditors.SimpleButton();
            this.lblPage = new DevExpress.XtraEditors.LabelControl();
            this.btnZoomOut = new DevExpress.XtraEditors.SimpleButton();
            this.btnZoomIn = new DevExpress.XtraEditors.SimpleButton();
            this.lblZoom = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            this.contextMenuStripSave.SuspendLayout();
            this.contextMenuStripSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrintControl)).BeginInit();
            this.panelPrintControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(577, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 20);
            toolTipTitleItem1.Text = "Schließt die Druckvorschau";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnClose.SuperTip = superToolTip1;
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Schließen";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnFnSave
            // 
            this.btnFnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnFnSave.Image")));
            this.btnFnSave.Location = new System.Drawing.Point(5, 23);
            this.btnFnSave.Name = "btnFnSave";
            this.btnFnSave.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem2.Text = "Speichert das Dokument ab.";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Zum Speichern stehen verschiedene Formate wie pdf, csv, txt zur Verfügung.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.btnFnSave.SuperTip = superToolTip2;
            this.btnFnSave.TabIndex = 0;
            this.btnFnSave.Text = "Speichern";
            this.btnFnSave.Click += new System.EventHandler(this.btnFnSave_Click);
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFunktionen.Controls.Add(this.btnFnMail);
            this.grpFunktionen.Controls.Add(this.btnFnEdit);
            this.grpFunktionen.Controls.Add(this.btnFnPrint);
            this.grpFunktionen.Controls.Add(this.btnFnSave);
            this.grpFunktionen.Controls.Add(this.btnFnSaveSplit);
            this.grpFunktionen.Controls.Add(this.btnFnMailSplit);
            this.grpFunktionen.Location = new System.Drawing.Point(683, 10);
            this.grpFunktionen.Name = "grpFunktionen";
            this.grpFunktionen.Size = new System.Drawing.Size(152, 360);
            this.grpFunktionen.TabIndex = 16;
            this.grpFunktionen.Text = "zusätzliche Funktionen";
            // 
            // btnFnMail
            // 
            this.btnFnMail.Image = ((System.Drawing.Image)(resources.GetObject("btnFnMail.Image")));
            this.btnFnMail.Location = new System.Drawing.Point(5, 75);
            this.btnFnMail.Name = "btnFnMail";
            this.btnFnMail.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem3.Text = "Sendet das Dokument an ausgewählte Empfänger";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnFnMail.SuperTip = superToolTip3;
            this.btnFnMail.TabIndex = 3;
            this.btnFnMail.Text = "Versenden";
            this.btnFnMail.Click += new System.EventHandler(this.btnFnMail_Click);
            // 
            // btnFnEdit
            // 
            this.btnFnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnFnEdit.Image")));
            this.btnFnEdit.Location = new System.Drawing.Point(5, 100);
            this.btnFnEdit.Name = "btnFnEdit";
            this.btnFnEdit.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem4.Text = "Dokumentenlayout bearbeiten";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Ermöglicht das bearbeiten des Layouts. Sie können die Anordnung der Felder ändern" +
                ", Überschriften einfügen u.v.a.m.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem2);
            this.btnFnEdit.SuperTip = superToolTip4;
            this.btnFnEdit.TabIndex = 4;
            this.btnFnEdit.Text = "Layout bearbeiten";
            this.btnFnEdit.Click += new System.EventHandler(this.btnFnEdit_Click);
            // 
            // btnFnPrint
            // 
            this.btnFnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnFnPrint.Image")));
            this.btnFnPrint.Location = new System.Drawing.Point(5, 49);
            this.btnFnPrint.Name = "btnFnPrint";
            this.btnFnPrint.Size = new System.Drawing.Size(140, 20);
            toolTipTitleItem5.Text = "Sendet das Dokument an den Drucker";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnFnPrint.SuperTip = superToolTip5;
            this.btnFnPrint.TabIndex = 2;
            this.btnFnPrint.Text = "Drucken";
            this.btnFnPrint.Click += new System.EventHandler(this.btnFnPrint_Click);
            // 
            // btnFnSaveSplit
            // 
            this.btnFnSaveSplit.ClickedImage = "Clicked";
            this.btnFnSaveSplit.ContextMenuStrip = this.contextMenuStripSave;
            this.btnFnSaveSplit.DisabledImage = "Disabled";
            this.btnFnSaveSplit.FocusedImage = "Focused";
            this.btnFnSaveSplit.HoverImage = "Hover";
            this.btnFnSaveSplit.Image = ((System.Drawing.Image)(resources.GetObject("btnFnSaveSplit.Image")));
            this.btnFnSaveSplit.Location = new System.Drawing.Point(5, 23);
            this.btnFnSaveSplit.Name = "btnFnSaveSplit";
            this.btnFnSaveSplit.NormalImage = "Normal";
            this.btnFnSaveSplit.Size = new System.Drawing.Size(140, 20);
            this.btnFnSaveSplit.SplitImage = ((System.Drawing.Image)(resources.GetObject("btnFnSaveSplit.SplitImage")));
            this.btnFnSaveSplit.SplitImageAlign = System.Drawing.ContentAlignment.TopRight;
            toolTipTitleItem6.Text = "Speichert das Dokument ab.";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Zum Speichern stehen verschiedene Formate wie pdf, csv, txt zur Verfügung.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem3);
            this.btnFnSaveSplit.SuperTip = superToolTip6;
            this.btnFnSaveSplit.TabIndex = 1;
            this.btnFnSaveSplit.Text = "Speichern";
            this.btnFnSaveSplit.Visible = false;
            this.btnFnSaveSplit.ButtonClick += new System.EventHandler(this.btnFnSaveSplit_Click);
            // 
            // contextMenuStripSave
            // 
            this.contextMenuStripSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSave,
            this.toolStripMenuItemSaveSplit});
            this.contextMenuStripSave.Name = "contextMenuStripSave";
            this.contextMenuStripSave.Size = new System.Drawing.Size(255, 48);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItemSave.Text = "Speichern als ein Dokument";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
            // 
            // toolStripMenuItemSaveSplit
            // 
            this.toolStripMenuItemSaveSplit.Name = "toolStripMenuItemSaveSplit";
            this.toolStripMenuItemSaveSplit.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItemSaveSplit.Text = "Speichern als einzelne Dokumente";
            this.toolStripMenuItemSaveSplit.Click += new System.EventHandler(this.toolStripMenuItemSaveSplit_Click);
            // 
            // btnFnMailSplit
            // 
            this.btnFnMailSplit.ClickedImage = "Clicked";
            this.btnFnMailSplit.ContextMenuStrip = this.contextMenuStripSend;
            this.btnFnMailSplit.DisabledImage = "Disabled";
            this.btnFnMailSplit.FocusedImage = "Focused";
            this.btnFnMailSplit.HoverImage = "Hover";
            this.btnFnMailSplit.Image = ((System.Drawing.Image)(resources.GetObject("btnFnMailSplit.Image")));
            this.btnFnMailSplit.Location = new System.Drawing.Point(5, 75);
            this.btnFnMailSplit.Name = "btnFnMailSplit";
            this.btnFnMailSplit.NormalImage = "Normal";
            this.btnFnMailSplit.Size = new System.Drawing.Size(140, 20);
            this.btnFnMailSplit.SplitImage = ((System.Drawing.Image)(resources.GetObject("btnFnMailSplit.SplitImage")));
            this.btnFnMailSplit.SplitImageAlign = System.Drawing.ContentAlignment.TopRight;
            toolTipTitleItem7.Text = "Sendet das Dokument an ausgewählte Empfänger";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnFnMailSplit.SuperTip = superToolTip7;
            this.btnFnMailSplit.TabIndex = 5;
            this.btnFnMailSplit.Text = "Versenden";
            this.btnFnMailSplit.Visible = false;
            this.btnFnMailSplit.ButtonClick += new System.EventHandler(this.btnFnMailSplit_Click);
            // 
            // contextMenuStripSend
            // 
            this.contextMenuStripSend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSend,
            this.toolStripMenuItemSendSplit});
            this.contextMenuStripSend.Name = "contextMenuStripSave";
            this.contextMenuStripSend.Size = new System.Drawing.Size(258, 48);
            // 
            // toolStripMenuItemSend
            // 
            this.toolStripMenuItemSend.Name = "toolStripMenuItemSend";
            this.toolStripMenuItemSend.Size = new System.Drawing.Size(257, 22);
            this.toolStripMenuItemSend.Text = "Versenden als ein Dokument";
            this.toolStripMenuItemSend.Click += new System.EventHandler(this.toolStripMenuItemSend_Click);
            // 
            // toolStripMenuItemSendSplit
            // 
            this.toolStripMenuItemSendSplit.Name = "toolStripMenuItemSendSplit";
            this.toolStripMenuItemSendSplit.Size = new System.Drawing.Size(257, 22);
            this.toolStripMenuItemSendSplit.Text = "Versenden als einzelne Dokumente";
            this.toolStripMenuItemSendSplit.Click += new System.EventHandler(this.toolStripMenuItemSendSplit_Click);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 3";
            // 
            // panelPrintControl
            // 
            this.panelPrintControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPrintControl.Controls.Add(this.printControl);
            this.panelPrintControl.Location = new System.Drawing.Point(3, 33);
            this.panelPrintControl.Name = "panelPrintControl";
            this.panelPrintControl.Size = new System.Drawing.Size(674, 337);
            this.panelPrintControl.TabIndex = 17;
            // 
            // printControl
            // 
            this.printControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printControl.ForeColor = System.Drawing.Color.White;
            this.printControl.IsMetric = true;
            this.printControl.Location = new System.Drawing.Point(2, 2);
            this.printControl.Name = "printControl";
            this.printControl.Size = new System.Drawing.Size(670, 333);
            this.printControl.TabIndex = 0;
            // 
            // edtSearch
            // 
            this.edtSearch.EnterMoveNextControl = true;
            this.edtSearch.Location = new System.Drawing.Point(39, 10);
            this.edtSearch.Name = "edtSearch";
            this.edtSearch.Size = new System.Drawing.Size(155, 20);
            toolTipTitleItem8.Text = "Sucht den angegeben Text im Dokument";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.edtSearch.SuperTip = superToolTip8;
            this.edtSearch.TabIndex = 18;
            this.edtSearch.Leave += new System.EventHandler(this.edtSearch_Leave);
            this.edtSearch.TextChanged += new System.EventHandler(this.edtSearch_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.Location = new System.Drawing.Point(4, 13);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(29, 13);
            this.lblSearch.TabIndex = 19;
            this.lblSearch.Text = "Suche";
            // 
            // btnPagePrev
            // 
            this.btnPagePrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPagePrev.Image")));
            this.btnPagePrev.Location = new System.Drawing.Point(254, 9);
            this.btnPagePrev.Name = "btnPagePrev";
            this.btnPagePrev.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem9.Text = "Wechselt zur vorherigen Seite";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnPagePrev.SuperTip = superToolTip9;
            this.btnPagePrev.TabIndex = 20;
            this.btnPagePrev.Click += new System.EventHandler(this.btnPagePrev_Click);
            // 
            // btnPageFirst
            // 
            this.btnPageFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnPageFirst.Image")));
            this.btnPageFirst.Location = new System.Drawing.Point(224, 9);
            this.btnPageFirst.Name = "btnPageFirst";
            this.btnPageFirst.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem10.Text = "Wechselt zur ersten Seite";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnPageFirst.SuperTip = superToolTip10;
            this.btnPageFirst.TabIndex = 21;
            this.btnPageFirst.Click += new System.EventHandler(this.btnPageFirst_Click);
            // 
            // btnPageNext
            // 
            this.btnPageNext.Image = ((System.Drawing.Image)(resources.GetObject("btnPageNext.Image")));
            this.btnPageNext.Location = new System.Drawing.Point(336, 9);
            this.btnPageNext.Name = "btnPageNext";
            this.btnPageNext.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem11.Text = "Wechselt zur nächsten Seite";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnPageNext.SuperTip = superToolTip11;
            this.btnPageNext.TabIndex = 23;
            this.btnPageNext.Click += new System.EventHandler(this.btnPageNext_Click);
            // 
            // btnPageLast
            // 
            this.btnPageLast.Image = ((System.Drawing.Image)(resources.GetObject("btnPageLast.Image")));
            this.btnPageLast.Location = new System.Drawing.Point(366, 9);
            this.btnPageLast.Name = "btnPageLast";
            this.btnPageLast.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem12.Text = "Wechselt zur letzten Seite";
            superToolTip12.Items.Add(toolTipTitleItem12);
            this.btnPageLast.SuperTip = superToolTip12;
            this.btnPageLast.TabIndex = 22;
            this.btnPageLast.Click += new System.EventHandler(this.btnPageLast_Click);
            // 
            // lblPage
            // 
            this.lblPage.Appearance.Options.UseTextOptions = true;
            this.lblPage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblPage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPage.Location = new System.Drawing.Point(284, 12);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(46, 14);
            this.lblPage.TabIndex = 24;
            this.lblPage.Text = "0/0";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomOut.Image")));
            this.btnZoomOut.Location = new System.Drawing.Point(427, 9);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem13.Text = "Ansicht verkleinern";
            superToolTip13.Items.Add(toolTipTitleItem13);
            this.btnZoomOut.SuperTip = superToolTip13;
            this.btnZoomOut.TabIndex = 25;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomIn.Image")));
            this.btnZoomIn.Location = new System.Drawing.Point(499, 9);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem14.Text = "Ansicht vergrößern";
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnZoomIn.SuperTip = superToolTip14;
            this.btnZoomIn.TabIndex = 26;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // lblZoom
            // 
            this.lblZoom.Appearance.Options.UseTextOptions = true;
            this.lblZoom.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblZoom.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblZoom.Location = new System.Drawing.Point(457, 9);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(36, 18);
            this.lblZoom.TabIndex = 27;
            this.lblZoom.Text = "100%";
            // 
            // frmPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 372);
            this.Controls.Add(this.lblZoom);
            this.Controls.Add(this.btnZoomIn);
            this.Controls.Add(this.btnZoomOut);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.btnPageNext);
            this.Controls.Add(this.btnPageLast);
            this.Controls.Add(this.btnPageFirst);
            this.Controls.Add(this.btnPagePrev);
            this.Controls.Add(this.edtSearch);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.panelPrintControl);
            this.Controls.Add(this.grpFunktionen);
            this.Controls.Add(this.btnClose);
            this.Name = "frmPreview";
            this.Text = "Druckvorschau";
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            this.contextMenuStripSave.ResumeLayout(false);
            this.contextMenuStripSend.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPrintControl)).EndInit();
            this.panelPrintControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
