/*
 * Shows and edits the SC-Line settings stored through CFG. The constructor reads every value and
 * keeps the loaded folder and file names in the *_old fields. The browse buttons pass names
 * through MakeFileNameAbsoluteWithSCLine and MakeFileNameRelativeToSCLine, so a file inside the
 * SC-Line folder is kept relative to it. FinishEdit turns file names relative to the folder and,
 * when any path differs from its loaded value, offers the UNC form from AfxFunc.GetUNCPath. Save
 * writes the editable values inside one query transaction.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using System.Data.SqlClient;
using System.IO;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.Win32;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Dialog built on frmBase; FinishEdit and Save are overridden, and the OK and Cancel buttons
	/// go to the base OnOk and OnCancel.
	/// </summary>
	public class frmDbSCLine : PELVIVEL.Base.Forms.frmBase
	{
		/// <summary>
		/// Database handle used to build a fresh CFG both when loading in the constructor and when
		/// writing in Save.
		/// </summary>
		private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpSync;
        private DevExpress.XtraEditors.DateEdit edtSyncZeit;
        private DevExpress.XtraEditors.LabelControl lblSyncZeit;
        private DevExpress.XtraEditors.TextEdit edtMandant;
        private DevExpress.XtraEditors.LabelControl lblMandant;
        private DevExpress.XtraEditors.LabelControl lblHinweis;
        private DevExpress.XtraEditors.GroupControl grpPath;
        private DevExpress.XtraEditors.SimpleButton btnOrdnerSCLine;
        private DevExpress.XtraEditors.TextEdit edtOrdnerSCLine;
        private DevExpress.XtraEditors.LabelControl labelOrdnerSCLine;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private SimpleButton btnFileAuftragWaage;
        private TextEdit edtFileAuftragWaage;
        private LabelControl lblFileAuftragWaage;
        private LabelControl lblKzPausch;
        private TextEdit edtKzPausch;
        private CheckEdit chkDeleteAuftragWaageFromFile;
        private SimpleButton btnFileAuftragKontrakt;
        private TextEdit edtFileAuftragKontrakt;
        private LabelControl lblFileAuftragKontrakt;
        private CheckEdit checkAllowEdit;

        /// <summary>
        /// Loaded values of the folder and the two file fields; FinishEdit runs the network-path
        /// check only when a field differs from one of these.
        /// </summary>
        string sc_path_old = String.Empty;
        string sc_filewaage_old = String.Empty;
        string sc_filekontrakt_old = String.Empty;

        public frmDbSCLine(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
		{
            this.dbInstance = dbInstance;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Mandant, sync date and KzPausch are only shown here; Save never writes them back.
            CFG _cfg = new CFG(dbInstance);

            object _sync_date = _cfg.SC_SYNCDATE;
            object _sc_version = _cfg.SC_VERSION;
            object _mandant = _cfg.SC_MANDANT;
            object _sc_connect = _cfg.SC_CONNECT;
            object _sc_path = _cfg.SC_PATH;
            object _sc_file = _cfg.SC_IMPORTFILEWAAGE;
            object _sc_iffile = _cfg.SC_IMPORTFILEKONTRAKT;
            object _allowEdit = _cfg.SC_ALLOW_EDIT;

            if (_mandant != null && _mandant != System.DBNull.Value)
            {
                edtMandant.Text = _mandant.ToString() + " ";
            }

            edtKzPausch.Text = _cfg.SC_KZPAUSCH;

            if (_sync_date != null && _sync_date != System.DBNull.Value)
            {
                // The value is converted through its string form, so that string must parse as a
                // date under the current culture or the constructor throws.
                edtSyncZeit.EditValue = Convert.ToDateTime(_sync_date.ToString());
            }

            if (_allowEdit != null && _allowEdit != System.DBNull.Value)
            {
                // Only the exact string "1" checks the box; any other stored value clears it, and
                // null or DBNull leaves the designer default.
                checkAllowEdit.Checked = _allowEdit.ToString() == "1"; 
            }

			if (_sc_path != null && _sc_path != System.DBNull.Value)
			{
                // The chained assignment fills the editor and records the same text as the
                // baseline for FinishEdit.
                sc_path_old = edtOrdnerSCLine.Text = _sc_path.ToString();					
			}

            if (_sc_file != null && _sc_file != System.DBNull.Value)
            {
                sc_filewaage_old = edtFileAuftragWaage.Text = _sc_file.ToString();
            }

            if (_sc_iffile != null && _sc_iffile != System.DBNull.Value)
            {
                sc_filekontrakt_old = edtFileAuftragKontrakt.Text = _sc_iffile.ToString();
            }

            // The checkbox is hidden in the designer, but its value is still loaded here and
            // written again in Save.
            chkDeleteAuftragWaageFromFile.Checked = _cfg.SC_AUFTRAGWAAGE_DEL;            
		}

        private void btnOrdnerSCLine_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();

            if (edtOrdnerSCLine.Text.Trim().Length > 0)
            {
                // A trailing backslash is added when missing, so "C:\SC" becomes "C:\SC\" before
                // the dialog opens.
                folderDlg.SelectedPath = edtOrdnerSCLine.Text.EndsWith(@"\") ? edtOrdnerSCLine.Text : edtOrdnerSCLine.Text + @"\";
            }

            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                edtOrdnerSCLine.Text = folderDlg.SelectedPath;
            }
        }

        /// <summary>
        /// The initial directory is the folder of the current entry, resolved against the SC-Line
        /// folder when relative, with the SC-Line folder as fallback. The chosen file is stored
        /// relative when it lies under that folder.
        /// </summary>
        private void SelectFile(TextEdit edt)
        {
            OpenFileDialog TextDialog = new OpenFileDialog();

            // A file name that does not exist yet can still be chosen.
            TextDialog.CheckFileExists = false;
            string filename = MakeFileNameAbsoluteWithSCLine(edt.Text.Trim(), edtOrdnerSCLine.Text.Trim());
            TextDialog.AddExtension = false;

            if (!string.IsNullOrEmpty(filename))
            {
                TextDialog.InitialDirectory = Path.GetDirectoryName(filename);
            }
            else if (edtOrdnerSCLine.Text.Trim().Length > 0)
            {
                TextDialog.InitialDirectory = edtOrdnerSCLine.Text.Trim();
            }
            TextDialog.RestoreDirectory = false;

            TextDialog.DefaultExt = "txt";
            TextDialog.Filter = "Text Dateien (*.txt)|*.txt|CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
            TextDialog.FilterIndex = 1;

            if (TextDialog.ShowDialog() == DialogResult.OK)
            {
                edt.Text = MakeFileNameRelativeToSCLine(TextDialog.FileName, edtOrdnerSCLine.Text.Trim());
            }			
        }

        private void btnFileAuftragWaage_Click(object sender, System.EventArgs e)
		{
            SelectFile(edtFileAuftragWaage);
		}

        private void btnFileAuftragKontrakt_Click(object sender, System.EventArgs e)
        {
            SelectFile(edtFileAuftragKontrakt);
        }

        /// <summary>
        /// A rooted name is returned unchanged. "auftrag.txt" with folder "\\srv\sc" gives
        /// "\\srv\sc\auftrag.txt". An empty name, or a relative name with no folder, gives an empty
        /// string.
        /// </summary>
        private string MakeFileNameAbsoluteWithSCLine(string filename, string pathSCLine)
        {
			if (filename.Length > 0)
			{
			    if (Path.IsPathRooted(filename))
				{
					return filename;
				}
				
				if (pathSCLine.Length > 0)
				{
					return Path.Combine(pathSCLine, filename);
				}
			}
			return string.Empty;
        }

        private string MakeFileNameRelativeToSCLine(string filename, string pathSCLine)
        {
            //we only make the path relative to the SCLine dir, if the filename is absolute and it points to a location inside the SCLine path
            if (filename.Length > 0 && Path.IsPathRooted(filename) && pathSCLine.Length > 0 && 
                filename.ToLower().StartsWith(pathSCLine.ToLower()))
			{
                // The match ignores case. With "C:\SC\data\a.txt" and folder "C:\SC", 5 + 1 = 6
                // characters are cut and "data\a.txt" is left; folder "C:\SC\" also cuts 6.
                return filename.Substring(pathSCLine.EndsWith(@"\") ? pathSCLine.Length : pathSCLine.Length + 1);
			}

            return filename;
        }

        /// <summary>
        /// Runs before the base FinishEdit. File names are first made relative, so the comparison
        /// below sees the form that will be saved.
        /// </summary>
        protected override bool FinishEdit()
        {
			if (edtFileAuftragWaage.Text.Trim().Length > 0)
			{
				edtFileAuftragWaage.Text = MakeFileNameRelativeToSCLine(edtFileAuftragWaage.Text, edtOrdnerSCLine.Text.Trim());
			}

			if (edtFileAuftragKontrakt.Text.Trim().Length > 0)
			{
				edtFileAuftragKontrakt.Text = MakeFileNameRelativeToSCLine(edtFileAuftragKontrakt.Text, edtOrdnerSCLine.Text.Trim());
			}
			// Nothing is asked if all three fields still equal their loaded values.
			if (edtOrdnerSCLine.Text != sc_path_old || edtFileAuftragWaage.Text != sc_filewaage_old || edtFileAuftragKontrakt.Text != sc_filekontrakt_old)
			{
				// An entry counts as a network resource when its GetUNCPath result differs from
				// it, ignoring case.
				string scPathTest = AfxFunc.GetUNCPath(edtOrdnerSCLine.Text);
                // Relative file names are only lowercased, so they never differ from the entry and
                // are never listed or replaced.
                string filewaageTest = Path.IsPathRooted(edtFileAuftragWaage.Text) ? AfxFunc.GetUNCPath(edtFileAuftragWaage.Text) : edtFileAuftragWaage.Text.ToLower();
                string filekontraktTest = Path.IsPathRooted(edtFileAuftragKontrakt.Text) ? AfxFunc.GetUNCPath(edtFileAuftragKontrakt.Text) : edtFileAuftragKontrakt.Text.ToLower();

                if (scPathTest.ToLower() != edtOrdnerSCLine.Text.ToLower() || filewaageTest.ToLower() != edtFileAuftragWaage.Text.ToLower() || filekontraktTest.ToLower() != edtFileAuftragKontrakt.Text.ToLower())
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.AppendLine("Folgende Pfadangabe(n) verweisen auf eine Netzwerkresource:");
                    if (scPathTest.ToLower() != edtOrdnerSCLine.Text.ToLower()) sb.AppendLine("   " + edtOrdnerSCLine.Text);
                    if (filewaageTest.ToLower() != edtFileAuftragWaage.Text.ToLower()) sb.AppendLine("   " + edtFileAuftragWaage.Text);
                    if (filekontraktTest.ToLower() != edtFileAuftragKontrakt.Text.ToLower()) sb.AppendLine("   " + edtFileAuftragKontrakt.Text);
					sb.AppendLine("Um sicherzustellen, dass auf diese Pfadangabe(n) von allen Arbeitsstationen zugegriffen werden kann,");
					sb.AppendLine("kann stattdessen der vollständige Netztwerkpfad verwendt werden:");
                    if (scPathTest.ToLower() != edtOrdnerSCLine.Text.ToLower()) sb.AppendLine("   " + scPathTest);
                    if (filewaageTest.ToLower() != edtFileAuftragWaage.Text.ToLower()) sb.AppendLine("   " + filewaageTest);
                    if (filekontraktTest.ToLower() != edtFileAuftragKontrakt.Text.ToLower()) sb.AppendLine("   " + filekontraktTest);
					sb.AppendLine("Stellen sie andernfalls sicher, dass die Pfadangabe auf allen Arbeitsstationen gültig ist");
					sb.AppendLine();
					sb.AppendLine("Soll statt der eingegeben Pfadangabe(n) der vollständige Netzwerkpfad verwendet werden?");
					// Yes replaces only the entries that differed. No keeps the text as typed.
					// Either way the base FinishEdit decides the result.
					if (MessageBox.Show(this, sb.ToString(), "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
                        if (scPathTest.ToLower() != edtOrdnerSCLine.Text.ToLower()) edtOrdnerSCLine.Text = scPathTest;

                        if (filewaageTest.ToLower() != edtFileAuftragWaage.Text.ToLower()) edtFileAuftragWaage.Text = filewaageTest;

                        if (filekontraktTest.ToLower() != edtFileAuftragKontrakt.Text.ToLower()) edtFileAuftragKontrakt.Text = filekontraktTest;

                    }
				}
			
			}

            return base.FinishEdit();
        }

        protected override bool Save()
        {
            // All writes below go through cfg.Query between BeginTransaction and Commit.
            CFG cfg = new CFG(dbInstance);
            var _query = cfg.Query;

            _query.BeginTransaction();

            cfg.SC_ALLOW_EDIT = checkAllowEdit.Checked ? "1" : "0";

			// Empty text is stored as DBNull. Otherwise the editor's EditValue is stored, which
			// FinishEdit may have replaced with a UNC path.
			cfg.SC_PATH = String.IsNullOrEmpty(edtOrdnerSCLine.Text) ? System.DBNull.Value : edtOrdnerSCLine.EditValue;

			cfg.SC_IMPORTFILEWAAGE = String.IsNullOrEmpty(edtFileAuftragWaage.Text) ? System.DBNull.Value : edtFileAuftragWaage.EditValue;
			
            cfg.SC_AUFTRAGWAAGE_DEL = chkDeleteAuftragWaageFromFile.Checked;

            cfg.SC_IMPORTFILEKONTRAKT = String.IsNullOrEmpty(edtFileAuftragKontrakt.Text) ? System.DBNull.Value : edtFileAuftragKontrakt.EditValue;

            _query.Commit();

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

		#region Disposed Methode - Globale Parameter entladen
		/// <summary>
		/// Releases the designer component container before the base disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Vom Designer erstellter Code
		/// <summary>
		/// Designer layout. Mandant and KzPausch are disabled and read-only, the sync date is
		/// read-only, and the delete checkbox is hidden. The Click handlers are wired here.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDbSCLine));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            this.grpSync = new DevExpress.XtraEditors.GroupControl();
            this.edtKzPausch = new DevExpress.XtraEditors.TextEdit();
            this.lblKzPausch = new DevExpress.XtraEditors.LabelControl();
            this.edtMandant = new DevExpress.XtraEditors.TextEdit();
            this.lblHinweis = new DevExpress.XtraEditors.LabelControl();
            this.lblMandant = new DevExpress.XtraEditors.LabelControl();
            this.edtSyncZeit = new DevExpress.XtraEditors.DateEdit();
            this.lblSyncZeit = new DevExpress.XtraEditors.LabelControl();
            this.grpPath = new DevExpress.XtraEditors.GroupControl();
            this.btnFileAuftragKontrakt = new DevExpress.XtraEditors.SimpleButton();
            this.edtFileAuftragKontrakt = new DevExpress.XtraEditors.TextEdit();
            this.lblFileAuftragKontrakt = new DevExpress.XtraEditors.LabelControl();
            this.chkDeleteAuftragWaageFromFile = new DevExpress.XtraEditors.CheckEdit();
            this.btnFileAuftragWaage = new DevExpress.XtraEditors.SimpleButton();
            this.edtFileAuftragWaage = new DevExpress.XtraEditors.TextEdit();
            this.lblFileAuftragWaage = new DevExpress.XtraEditors.LabelControl();
            this.btnOrdnerSCLine = new DevExpress.XtraEditors.SimpleButton();
            this.edtOrdnerSCLine = new DevExpress.XtraEditors.TextEdit();
            this.labelOrdnerSCLine = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllowEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSync)).BeginInit();
            this.grpSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtKzPausch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMandant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSyncZeit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSyncZeit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPath)).BeginInit();
            this.grpPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFileAuftragKontrakt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteAuftragWaageFromFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFileAuftragWaage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerSCLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSync
            // 
            this.grpSync.Controls.Add(this.checkAllowEdit);
            this.grpSync.Controls.Add(this.edtKzPausch);
            this.grpSync.Controls.Add(this.lblKzPausch);
            this.grpSync.Controls.Add(this.edtMandant);
            this.grpSync.Controls.Add(this.lblHinweis);
            this.grpSync.Controls.Add(this.lblMandant);
            this.grpSync.Controls.Add(this.edtSyncZeit);
            this.grpSync.Controls.Add(this.lblSyncZeit);
            this.grpSync.Location = new System.Drawing.Point(12, 12);
            this.grpSync.Name = "grpSync";
            this.grpSync.Size = new System.Drawing.Size(781, 103);
            this.grpSync.TabIndex = 0;
            this.grpSync.Text = "Synchronisierung";
            // 
            // edtKzPausch
            // 
            this.edtKzPausch.Enabled = false;
            this.edtKzPausch.EnterMoveNextControl = true;
            this.edtKzPausch.Location = new System.Drawing.Point(313, 32);
            this.edtKzPausch.Name = "edtKzPausch";
            this.edtKzPausch.Properties.ReadOnly = true;
            this.edtKzPausch.Size = new System.Drawing.Size(61, 20);
            this.edtKzPausch.TabIndex = 3;
            // 
            // lblKzPausch
            // 
            this.lblKzPausch.Location = new System.Drawing.Point(167, 35);
            this.lblKzPausch.Name = "lblKzPausch";
            this.lblKzPausch.Size = new System.Drawing.Size(140, 13);
            this.lblKzPausch.TabIndex = 2;
            this.lblKzPausch.Text = "Personenstatus pauschaliert:";
            // 
            // edtMandant
            // 
            this.edtMandant.Enabled = false;
            this.edtMandant.EnterMoveNextControl = true;
            this.edtMandant.Location = new System.Drawing.Point(77, 32);
            this.edtMandant.Name = "edtMandant";
            this.edtMandant.Properties.ReadOnly = true;
            this.edtMandant.Size = new System.Drawing.Size(64, 20);
            this.edtMandant.TabIndex = 1;
            // 
            // lblHinweis
            // 
            this.lblHinweis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHinweis.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblHinweis.Appearance.Options.UseForeColor = true;
            this.lblHinweis.Location = new System.Drawing.Point(8, 62);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Size = new System.Drawing.Size(626, 13);
            this.lblHinweis.TabIndex = 6;
            this.lblHinweis.Text = "Verwenden Sie die SCLineMAP-App auf dem Server, um diese Einstellungen zu ändern " +
    "und Synchronisation manuell durchzuführen.";
            // 
            // lblMandant
            // 
            this.lblMandant.Location = new System.Drawing.Point(8, 35);
            this.lblMandant.Name = "lblMandant";
            this.lblMandant.Size = new System.Drawing.Size(46, 13);
            this.lblMandant.TabIndex = 0;
            this.lblMandant.Text = "Mandant:";
            // 
            // edtSyncZeit
            // 
            this.edtSyncZeit.EditValue = null;
            this.edtSyncZeit.EnterMoveNextControl = true;
            this.edtSyncZeit.Location = new System.Drawing.Point(530, 32);
            this.edtSyncZeit.Name = "edtSyncZeit";
            this.edtSyncZeit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtSyncZeit.Properties.DisplayFormat.FormatString = "f";
            this.edtSyncZeit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtSyncZeit.Properties.Mask.EditMask = "f";
            this.edtSyncZeit.Properties.ReadOnly = true;
            this.edtSyncZeit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtSyncZeit.Size = new System.Drawing.Size(232, 20);
            this.edtSyncZeit.TabIndex = 5;
            // 
            // lblSyncZeit
            // 
            this.lblSyncZeit.Location = new System.Drawing.Point(408, 35);
            this.lblSyncZeit.Name = "lblSyncZeit";
            this.lblSyncZeit.Size = new System.Drawing.Size(116, 13);
            this.lblSyncZeit.TabIndex = 4;
            this.lblSyncZeit.Text = "letzte Synchronisierung:";
            // 
            // grpPath
            // 
            this.grpPath.Controls.Add(this.btnFileAuftragKontrakt);
            this.grpPath.Controls.Add(this.edtFileAuftragKontrakt);
            this.grpPath.Controls.Add(this.lblFileAuftragKontrakt);
            this.grpPath.Controls.Add(this.chkDeleteAuftragWaageFromFile);
            this.grpPath.Controls.Add(this.btnFileAuftragWaage);
            this.grpPath.Controls.Add(this.edtFileAuftragWaage);
            this.grpPath.Controls.Add(this.lblFileAuftragWaage);
            this.grpPath.Controls.Add(this.btnOrdnerSCLine);
            this.grpPath.Controls.Add(this.edtOrdnerSCLine);
            this.grpPath.Controls.Add(this.labelOrdnerSCLine);
            this.grpPath.Location = new System.Drawing.Point(12, 129);
            this.grpPath.Name = "grpPath";
            this.grpPath.Size = new System.Drawing.Size(781, 144);
            this.grpPath.TabIndex = 1;
            this.grpPath.Text = "Pfadangaben (zur Verwendung zusätzlicher SC-Line Daten wie Artikeltexte u.ä.)";
            // 
            // btnFileAuftragKontrakt
            // 
            this.btnFileAuftragKontrakt.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnFileAuftragKontrakt.Image = ((System.Drawing.Image)(resources.GetObject("btnFileAuftragKontrakt.Image")));
            this.btnFileAuftragKontrakt.Location = new System.Drawing.Point(742, 113);
            this.btnFileAuftragKontrakt.Name = "btnFileAuftragKontrakt";
            this.btnFileAuftragKontrakt.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem1.Text = "Auswahldialog";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Zeigt einen Dialog zur Auswahl eines Ordners.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnFileAuftragKontrakt.SuperTip = superToolTip1;
            this.btnFileAuftragKontrakt.TabIndex = 9;
            this.btnFileAuftragKontrakt.Click += new System.EventHandler(this.btnFileAuftragKontrakt_Click);
            // 
            // edtFileAuftragKontrakt
            // 
            this.edtFileAuftragKontrakt.EnterMoveNextControl = true;
            this.edtFileAuftragKontrakt.Location = new System.Drawing.Point(243, 113);
            this.edtFileAuftragKontrakt.Name = "edtFileAuftragKontrakt";
            this.edtFileAuftragKontrakt.Size = new System.Drawing.Size(496, 20);
            toolTipTitleItem2.Text = "Ordner mit Auftragsdateien für die Waage";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Geben Sie hier den (UNC) Pfad an, in dem Auftragsdateien aus der SC-Ware  abgelegt" +
    " werden.";
            toolTipTitleItem3.LeftIndent = 6;
            toolTipTitleItem3.Text = "(optional)";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipTitleItem3);
            this.edtFileAuftragKontrakt.SuperTip = superToolTip2;
            this.edtFileAuftragKontrakt.TabIndex = 8;
            // 
            // lblFileAuftragKontrakt
            // 
            this.lblFileAuftragKontrakt.Location = new System.Drawing.Point(8, 116);
            this.lblFileAuftragKontrakt.Name = "lblFileAuftragKontrakt";
            this.lblFileAuftragKontrakt.Size = new System.Drawing.Size(139, 13);
            this.lblFileAuftragKontrakt.TabIndex = 7;
            this.lblFileAuftragKontrakt.Text = "Auftragsdatei mit Kontraken:";
            // 
            // chkDeleteAuftragWaageFromFile
            // 
            this.chkDeleteAuftragWaageFromFile.Location = new System.Drawing.Point(438, 88);
            this.chkDeleteAuftragWaageFromFile.Name = "chkDeleteAuftragWaageFromFile";
            this.chkDeleteAuftragWaageFromFile.Properties.Caption = "Verwendete Aufträge nach Verwiegung aus Datei löschen";
            this.chkDeleteAuftragWaageFromFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDeleteAuftragWaageFromFile.Size = new System.Drawing.Size(338, 19);
            this.chkDeleteAuftragWaageFromFile.TabIndex = 6;
            this.chkDeleteAuftragWaageFromFile.Visible = false;
            // 
            // btnFileAuftragWaage
            // 
            this.btnFileAuftragWaage.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnFileAuftragWaage.Image = ((System.Drawing.Image)(resources.GetObject("btnFileAuftragWaage.Image")));
            this.btnFileAuftragWaage.Location = new System.Drawing.Point(742, 67);
            this.btnFileAuftragWaage.Name = "btnFileAuftragWaage";
            this.btnFileAuftragWaage.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem4.Text = "Auswahldialog";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Zeigt einen Dialog zur Auswahl eines Ordners.";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnFileAuftragWaage.SuperTip = superToolTip3;
            this.btnFileAuftragWaage.TabIndex = 5;
            this.btnFileAuftragWaage.Click += new System.EventHandler(this.btnFileAuftragWaage_Click);
            // 
            // edtFileAuftragWaage
            // 
            this.edtFileAuftragWaage.EnterMoveNextControl = true;
            this.edtFileAuftragWaage.Location = new System.Drawing.Point(243, 67);
            this.edtFileAuftragWaage.Name = "edtFileAuftragWaage";
            this.edtFileAuftragWaage.Size = new System.Drawing.Size(496, 20);
            toolTipTitleItem5.Text = "Ordner mit Auftragsdateien für die Waage";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Geben Sie hier den (UNC) Pfad an, in dem Auftragsdateien aus der SC-Ware  abgelegt" +
    " werden.";
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "(optional)";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipTitleItem6);
            this.edtFileAuftragWaage.SuperTip = superToolTip4;
            this.edtFileAuftragWaage.TabIndex = 4;
            // 
            // lblFileAuftragWaage
            // 
            this.lblFileAuftragWaage.Location = new System.Drawing.Point(8, 70);
            this.lblFileAuftragWaage.Name = "lblFileAuftragWaage";
            this.lblFileAuftragWaage.Size = new System.Drawing.Size(124, 13);
            this.lblFileAuftragWaage.TabIndex = 3;
            this.lblFileAuftragWaage.Text = "Auftragsdatei für Waage:";
            // 
            // btnOrdnerSCLine
            // 
            this.btnOrdnerSCLine.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnOrdnerSCLine.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdnerSCLine.Image")));
            this.btnOrdnerSCLine.Location = new System.Drawing.Point(742, 34);
            this.btnOrdnerSCLine.Name = "btnOrdnerSCLine";
            this.btnOrdnerSCLine.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem7.Text = "Auswahldialog";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Zeigt einen Dialog zur Auswahl eines Ordners.";
            superToolTip5.Items.Add(toolTipTitleItem7);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnOrdnerSCLine.SuperTip = superToolTip5;
            this.btnOrdnerSCLine.TabIndex = 2;
            this.btnOrdnerSCLine.Click += new System.EventHandler(this.btnOrdnerSCLine_Click);
            // 
            // edtOrdnerSCLine
            // 
            this.edtOrdnerSCLine.EnterMoveNextControl = true;
            this.edtOrdnerSCLine.Location = new System.Drawing.Point(243, 34);
            this.edtOrdnerSCLine.Name = "edtOrdnerSCLine";
            this.edtOrdnerSCLine.Size = new System.Drawing.Size(496, 20);
            toolTipTitleItem8.Text = "Speicherort der SC-Line";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Geben Sie hier den (UNC) Pfad zum SC-Line Ordner an, um auf Artikeltexte u.ä. zug" +
    "reifen zu können.  (z.B. für Formularddruck)";
            toolTipTitleItem9.LeftIndent = 6;
            toolTipTitleItem9.Text = "(empfohlen)";
            superToolTip6.Items.Add(toolTipTitleItem8);
            superToolTip6.Items.Add(toolTipItem6);
            superToolTip6.Items.Add(toolTipTitleItem9);
            this.edtOrdnerSCLine.SuperTip = superToolTip6;
            this.edtOrdnerSCLine.TabIndex = 1;
            // 
            // labelOrdnerSCLine
            // 
            this.labelOrdnerSCLine.Location = new System.Drawing.Point(8, 37);
            this.labelOrdnerSCLine.Name = "labelOrdnerSCLine";
            this.labelOrdnerSCLine.Size = new System.Drawing.Size(173, 13);
            this.labelOrdnerSCLine.TabIndex = 0;
            this.labelOrdnerSCLine.Text = "Netztwerkpfad zum SC-Line Ordner:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(420, 280);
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
            this.btnOK.Location = new System.Drawing.Point(255, 280);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkAllowEdit
            // 
            this.checkAllowEdit.Location = new System.Drawing.Point(6, 79);
            this.checkAllowEdit.Name = "checkAllowEdit";
            this.checkAllowEdit.Properties.Caption = "Bearbeitung von Daten die in SC-Line gepflegt werden zulassen. (Achtung: Manuelle " +
    "Änderungen haben nur bis zur nächsten Synchronisierung Bestand)";
            this.checkAllowEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkAllowEdit.Size = new System.Drawing.Size(756, 19);
            this.checkAllowEdit.TabIndex = 7;
            // 
            // frmDbSCLine
            // 
            this.ClientSize = new System.Drawing.Size(805, 314);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpPath);
            this.Controls.Add(this.grpSync);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDbSCLine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eigenschaften SC-Line";
            ((System.ComponentModel.ISupportInitialize)(this.grpSync)).EndInit();
            this.grpSync.ResumeLayout(false);
            this.grpSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtKzPausch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMandant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSyncZeit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSyncZeit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPath)).EndInit();
            this.grpPath.ResumeLayout(false);
            this.grpPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFileAuftragKontrakt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteAuftragWaageFromFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFileAuftragWaage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrdnerSCLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
