/*
 * Edits the company settings held in one CFG record and writes them back together. The constructor
 * copies each stored value into its editor and builds one tab page per advertising text, plus an
 * empty trailing page. While the dialog is open, the shared Werbung handlers add a page when the
 * last one gets text and remove pages the user empties. FinishEdit checks the USt-IdNr. before
 * base.FinishEdit. Save writes every field inside the CFG query's transaction, commits, and only
 * then passes the fiscal year start to the database instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Forms
{
     /// <summary>
     /// This dialog edits the company settings: name, address, advertising texts, VAT data and the
     /// fiscal year start.
     /// </summary>
     public class frmCfgFirma : PELVIVEL.Base.Forms.frmBase
     {
          /// <summary>
          /// Used to build the CFG object and, after a save, to hand the new fiscal year start back
          /// through SetGJahr.
          /// </summary>
          private Database.Instance dbInstance;
          /// <summary>
          /// The single CFG object read by the constructor and written by Save. Its Query carries
          /// the transaction that Save opens and commits.
          /// </summary>
          private Database.Tables.CFG cfg;

          /// <summary>
          /// InitializeComponent has to run before the editors are filled, because the controls and
          /// the designer's first text page exist only afterwards.
          /// </summary>
          public frmCfgFirma(Database.Instance dbInstance)
          {
               this.dbInstance = dbInstance;
               this.cfg = new CFG(dbInstance);

               InitializeComponent();

               // Attaches the base form's standard super tips to the OK and Cancel buttons.
               base.AddSuperTipAcceptButton(this.btnOK);
               base.AddSuperTipCancelButton(this.btnCancel);

               this.edtFaName.EditValue = this.cfg.FA_NAME;
               this.edtFaAdresse.EditValue = this.cfg.FA_ADRESSE;
               this.edtFaUSTId.EditValue = this.cfg.FA_USTID;
               this.edtFaUSTKto.EditValue = this.cfg.FA_USTKTO;
               this.edtErwerbKtoSoll.EditValue = this.cfg.FA_EWSTKTO_S;
               this.edtErwerbKtoHaben.EditValue = this.cfg.FA_EWSTKTO_H;

               // Each stored text fills page i and then appends a page. Page 0 exists from the
               // designer, so N stored texts give N + 1 pages, with the last one empty as the slot
               // for a new text.
               object[] werbungText = this.cfg.FA_WERBUNG_N as object[];
               // Index i is always valid here: page 0 comes from the designer, and each earlier
               // pass appended the page that this pass fills. For example, two texts fill pages 0
               // and 1 and leave page 2 empty.
               for (int i = 0; i < werbungText.Length; i++)
               {
                    (this.xtraTabWerbung.TabPages[i].Controls[0] as DevExpress.XtraEditors.MemoEdit).EditValue = werbungText[i];
                    AppendTabPage();
               }

               // Replaces the designer caption of page 0 with the same "Text n" format the
               // appended pages get.
               RenumberTabPages();

               // The day editor is limited to 1 through 30 by its designer settings.
               edtGJahrStartT.EditValue = this.cfg.FA_GJAHR_T;
               // The month is stored 1-based and the combo index is 0-based. For example, a stored
               // 4 selects index 3, "April".
               cboxGJahrStartM.SelectedIndex = this.cfg.FA_GJAHR_M - 1;

               // The fiscal year counts as deviating when it starts on any date other than 1
               // January. For example, day 1 / month 7 ticks the box, and day 1 / month 1 does
               // not.
               chkGJahrAbw.Checked = Convert.ToInt32(edtGJahrStartT.EditValue) > 1 || cboxGJahrStartM.SelectedIndex > 0;

               // Sets the starting enabled state to match the box, the same rule
               // chkGJahrAbw_CheckedChanged applies later.
               edtGJahrStartT.Enabled = cboxGJahrStartM.Enabled =
                    chkGJahrAbw.Checked;
          }

          /// <summary>
          /// Returning false ends the edit here, so base.FinishEdit is not reached while the
          /// USt-IdNr. is rejected.
          /// </summary>
          protected override bool FinishEdit()
          {
               // Only a USt-IdNr. of exactly one character is rejected. An empty field is allowed
               // and saved as DBNull.
               if (!string.IsNullOrEmpty(edtFaUSTId.Text) && edtFaUSTId.Text.Length < 2)
               {
                    // The warning is shown with this form as owner, and the entered text is left
                    // in place for correction.
                    MessageBox.Show(this, "Die eingegebene USt-IdNr. ist ungültig", "Eingabe",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
               }

               return base.FinishEdit();
          }

          protected override bool Save()
          {
               // All configuration fields below are written in one transaction, which is committed
               // before base.Save runs.
               this.cfg.Query.BeginTransaction();
                    
               // An empty editor is stored as DBNull rather than as an empty string, and the same
               // rule applies to each field below.
               this.cfg.FA_NAME =
                    string.IsNullOrEmpty(this.edtFaName.Text) ? (object)DBNull.Value : this.edtFaName.EditValue;
               this.cfg.FA_ADRESSE =
                    string.IsNullOrEmpty(this.edtFaAdresse.Text) ? (object)DBNull.Value : this.edtFaAdresse.EditValue;
               this.cfg.FA_USTID =
                    string.IsNullOrEmpty(this.edtFaUSTId.Text) ? (object)DBNull.Value : this.edtFaUSTId.EditValue;
               this.cfg.FA_USTKTO =
                    string.IsNullOrEmpty(this.edtFaUSTKto.Text) ? (object)DBNull.Value : this.edtFaUSTKto.EditValue;
               this.cfg.FA_EWSTKTO_S =
                    string.IsNullOrEmpty(this.edtErwerbKtoSoll.Text) ? (object)DBNull.Value : this.edtErwerbKtoSoll.EditValue;
               this.cfg.FA_EWSTKTO_H =
                    string.IsNullOrEmpty(this.edtErwerbKtoHaben.Text) ? (object)DBNull.Value : this.edtErwerbKtoHaben.EditValue;

               // Every page is collected in tab order, the trailing empty page included. Array
               // positions match the tab numbers shown to the user.
               object[] werbungText = new object[this.xtraTabWerbung.TabPages.Count];
               // Each page holds exactly one MemoEdit at Controls[0], the designer's editor or one
               // added by AppendTabPage.
               for (int i = 0; i < this.xtraTabWerbung.TabPages.Count; i++)
               {
                    werbungText[i] = (this.xtraTabWerbung.TabPages[i].Controls[0] as DevExpress.XtraEditors.MemoEdit).EditValue;
               }

               // The array replaces the stored texts as a whole, so pages the user removed drop
               // out of it.
               this.cfg.FA_WERBUNG_N = werbungText;

               // When the box is unticked, the start is saved as 1/1, the calendar year, whatever
               // the disabled editors still show.
               var gjahrmModified = chkGJahrAbw.Checked ? Convert.ToInt32(edtGJahrStartT.EditValue) : 1;
               // For example, a ticked box with "Juli" selected (index 6) gives month 7.
               var gjahrmonthModified = chkGJahrAbw.Checked ? cboxGJahrStartM.SelectedIndex + 1 : 1;

               // Day and month are written before the commit so that both reach the database in
               // the same transaction.
               this.cfg.FA_GJAHR_T = gjahrmModified;
               this.cfg.FA_GJAHR_M = gjahrmonthModified;

               this.cfg.Query.Commit();

               // The database instance takes the new fiscal year start only after the commit, and
               // keeps its current GJahr value.
               dbInstance.SetGJahr(dbInstance.GJahr, gjahrmonthModified, gjahrmModified);

               // The base save runs only after the configuration is committed and the database
               // instance is updated.
               return base.Save();
          }

          /// <summary>
          /// OK and Cancel hand over to the base form, which drives the rest of the dialog flow.
          /// </summary>
          private void btnOK_Click(object sender, EventArgs e)
          {
               base.OnOk();
          }

          private void btnCancel_Click(object sender, EventArgs e)
          {
               base.OnCancel();
          }

          private void chkGJahrAbw_CheckedChanged(object sender, EventArgs e)
          {
               // Day and month can be edited only while the deviating fiscal year option is
               // ticked.
               edtGJahrStartT.Enabled = cboxGJahrStartM.Enabled =
                    chkGJahrAbw.Checked;
          }

          /// <summary>
          /// Shared by edtWerbung1 and every editor AppendTabPage creates. Any change to any text
          /// marks the form as modified.
          /// </summary>
          private void edtWerbung_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
          {
               // Loaded is checked so that filling the editors in the constructor neither marks
               // the form modified nor appends extra pages.
               if (!Loaded) return;

               Modified = true;

               DevExpress.XtraEditors.MemoEdit editor = sender as DevExpress.XtraEditors.MemoEdit;

               if (editor != null)
               {
                    // The editor's parent is its tab page, because both the designer and
                    // AppendTabPage add the editor directly to a page.
                    DevExpress.XtraTab.XtraTabPage tabPage = editor.Parent as DevExpress.XtraTab.XtraTabPage;

                    // A new empty page is appended only when the last page goes from empty to
                    // non-empty. This keeps exactly one empty page at the end.
                    if (tabPage == tabPage.TabControl.TabPages[tabPage.TabControl.TabPages.Count - 1]
                         && string.IsNullOrEmpty(Convert.ToString(e.OldValue))
                         && !string.IsNullOrEmpty(Convert.ToString(e.NewValue)))
                    {
                         // The page is appended before renumbering so it gets its caption at once.
                         // For example, typing the first letter on page 3 of 3 adds an empty "Text
                         // 4".
                         AppendTabPage();
                         RenumberTabPages();
                    }
               }
          }

          /// <summary>
          /// Handles only pages emptied by the user. Filling pages is handled in
          /// edtWerbung_EditValueChanging.
          /// </summary>
          private void edtWerbung_Validated(object sender, EventArgs e)
          {
               if (!Loaded) return;

               DevExpress.XtraEditors.MemoEdit editor = sender as DevExpress.XtraEditors.MemoEdit;

               if (editor != null)
               {
                    DevExpress.XtraTab.XtraTabPage tabPage = editor.Parent as DevExpress.XtraTab.XtraTabPage;

                    // A page emptied by the user is removed once its editor loses focus, except
                    // when it is the only page, so the tab control never becomes empty.
                    if (tabPage.TabControl.TabPages.Count > 1
                         && string.IsNullOrEmpty(Convert.ToString(editor.EditValue)))
                    {
                         // The editor is cleared off the page before the page itself is removed
                         // from the control.
                         tabPage.Controls.Clear();
                         // For example, with four pages, emptying page 2 removes it. After
                         // renumbering, the former pages 3 and 4 show as "Text 2" and "Text 3",
                         // and Save stores them at those positions.
                         tabPage.TabControl.TabPages.Remove(tabPage);

                         RenumberTabPages();
                    }
               }
          }

          /// <summary>
          /// Adds a page whose editor copies the size, position and MaxLength of the designer's
          /// first page and editor, so every text page looks and behaves alike.
          /// </summary>
          private void AppendTabPage()
          {
               // add a new tab for a new message text
               DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();
               // The size comes from the designer page, so new pages fill the tab control the same
               // way.
               tabPage.Size = new Size(this.xtraTabWerbungPage1.Width,
                              this.xtraTabWerbungPage1.Height);

               DevExpress.XtraEditors.MemoEdit edtWerbungN = new DevExpress.XtraEditors.MemoEdit();
               edtWerbungN.Location = new Point(this.edtWerbung1.Location.X,
                                        this.edtWerbung1.Location.Y);
               // Copying MaxLength keeps every text within the same 255-character limit as the
               // first editor.
               edtWerbungN.Properties.MaxLength = this.edtWerbung1.Properties.MaxLength;
               edtWerbungN.Size = new Size(this.edtWerbung1.Width,
                                        this.edtWerbung1.Height);
               // The same handlers as edtWerbung1 are attached; without them a new page would
               // neither grow the list nor be removed when emptied.
               edtWerbungN.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(edtWerbung_EditValueChanging);
               edtWerbungN.Validated += new EventHandler(edtWerbung_Validated);

               tabPage.Controls.Add(edtWerbungN);

               // New pages always go to the end, so page order, captions and the array built in
               // Save stay aligned.
               this.xtraTabWerbung.TabPages.Add(tabPage);
          }

          /// <summary>
          /// Captions depend only on position, so this is called after any page is added or
          /// removed.
          /// </summary>
          private void RenumberTabPages()
          {
               // renumber tabs
               for (int i = 0; i < this.xtraTabWerbung.TabPages.Count; i++)
               {
                    // For example, i = 0 gives "Text 1" and i = 2 gives "Text 3".
                    this.xtraTabWerbung.TabPages[i].Text =
                         string.Format("Text {0}", i + 1);
               }

               // The first page is always marked as the default text, whatever text it holds.
               this.xtraTabWerbung.TabPages[0].Text += " (Standart)";
          }

          #region Windows-Formular-Designer generierter Code

          /// <summary>
          /// Verwendete Ressourcen bereinigen.
          /// </summary>
          /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht
          /// werden sollen; andernfalls False.</param>
          protected override void Dispose(bool disposing)
          {
              // Only the designer's component container is disposed here. The pages and editors
              // created at run time are owned through the controls they were added to.
              if (disposing && (components != null))
              {
                  components.Dispose();
              }
              base.Dispose(disposing);
          }

          #region Vom Windows Form-Designer generierter Code

          /// <summary>
          /// Container for designer components, released in Dispose when it is not null.
          /// </summary>
          private System.ComponentModel.IContainer components;
          private DevExpress.XtraEditors.SimpleButton btnCancel;
          private DevExpress.XtraEditors.SimpleButton btnOK;
          private DevExpress.XtraEditors.MemoEdit edtFaAdresse;
          private DevExpress.XtraEditors.GroupControl grpFaAdresse;
          private DevExpress.XtraEditors.GroupControl grpFaUST;
          /// <summary>
          /// Hidden in the designer together with its label, but the constructor still fills it and
          /// Save still writes it.
          /// </summary>
          private DevExpress.XtraEditors.TextEdit edtFaUSTKto;
          private DevExpress.XtraEditors.LabelControl lblFaUSTKto;
          private DevExpress.XtraEditors.TextEdit edtFaUSTId;
          private DevExpress.XtraEditors.LabelControl lblFaUSTId;
          /// <summary>
          /// The company name editor, stored as FA_NAME. Enter moves focus to the next control, as
          /// in the other single-line editors.
          /// </summary>
          private DevExpress.XtraEditors.TextEdit edtFaName;
          private DevExpress.XtraEditors.LabelControl lblFaAdresse;
          private DevExpress.XtraEditors.LabelControl lblFaName;
          private DevExpress.XtraEditors.TextEdit edtErwerbKtoHaben;
          private DevExpress.XtraEditors.LabelControl lblErwerbKtoHaben;
          private DevExpress.XtraEditors.TextEdit edtErwerbKtoSoll;
          private DevExpress.XtraEditors.LabelControl lblErwerbKtoSoll;
          private DevExpress.XtraEditors.LabelControl lblErwerbEU;
          /// <summary>
          /// The template for every appended editor: AppendTabPage copies its location, size and
          /// MaxLength.
          /// </summary>
          private DevExpress.XtraEditors.MemoEdit edtWerbung1;
          private DevExpress.XtraEditors.LabelControl lblWerbung;
          /// <summary>
          /// Switches between a calendar-year start and a user-chosen day and month.
          /// </summary>
          private DevExpress.XtraEditors.CheckEdit chkGJahrAbw;
          private DevExpress.XtraEditors.LabelControl lblFaGJahrStart;
          /// <summary>
          /// The day of the fiscal year start, entered with a mask and limited to 1 through 30.
          /// </summary>
          private DevExpress.XtraEditors.SpinEdit edtGJahrStartT;
          private DevExpress.XtraEditors.LabelControl labelControl1;
          /// <summary>
          /// Lists the twelve month names with text editing disabled, so SelectedIndex plus one is
          /// always the month number that Save stores.
          /// </summary>
          private DevExpress.XtraEditors.ComboBoxEdit cboxGJahrStartM;
          /// <summary>
          /// Holds one page per advertising text, with the trailing empty page included.
          /// </summary>
          private DevExpress.XtraTab.XtraTabControl xtraTabWerbung;
          /// <summary>
          /// The designer page whose size AppendTabPage copies. It is also page 0, whose caption is
          /// always marked as the default text.
          /// </summary>
          private DevExpress.XtraTab.XtraTabPage xtraTabWerbungPage1;

          /// <summary>
          /// Erforderliche Methode für die Designerunterstützung.
          /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
          /// </summary>
          private void InitializeComponent()
          {
               DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
               DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
               DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
               System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgFirma));
               this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
               this.btnOK = new DevExpress.XtraEditors.SimpleButton();
               this.edtFaAdresse = new DevExpress.XtraEditors.MemoEdit();
               this.grpFaAdresse = new DevExpress.XtraEditors.GroupControl();
               this.xtraTabWerbung = new DevExpress.XtraTab.XtraTabControl();
               this.xtraTabWerbungPage1 = new DevExpress.XtraTab.XtraTabPage();
               this.edtWerbung1 = new DevExpress.XtraEditors.MemoEdit();
               this.lblWerbung = new DevExpress.XtraEditors.LabelControl();
               this.edtFaName = new DevExpress.XtraEditors.TextEdit();
               this.lblFaAdresse = new DevExpress.XtraEditors.LabelControl();
               this.lblFaName = new DevExpress.XtraEditors.LabelControl();
               this.grpFaUST = new DevExpress.XtraEditors.GroupControl();
               this.edtErwerbKtoHaben = new DevExpress.XtraEditors.TextEdit();
               this.lblErwerbKtoHaben = new DevExpress.XtraEditors.LabelControl();
               this.edtErwerbKtoSoll = new DevExpress.XtraEditors.TextEdit();
               this.lblErwerbKtoSoll = new DevExpress.XtraEditors.LabelControl();
               this.lblErwerbEU = new DevExpress.XtraEditors.LabelControl();
               this.edtFaUSTKto = new DevExpress.XtraEditors.TextEdit();
               this.lblFaUSTKto = new DevExpress.XtraEditors.LabelControl();
               this.edtFaUSTId = new DevExpress.XtraEditors.TextEdit();
               this.lblFaUSTId = new DevExpress.XtraEditors.LabelControl();
               this.chkGJahrAbw = new DevExpress.XtraEditors.CheckEdit();
               this.lblFaGJahrStart = new DevExpress.XtraEditors.LabelControl();
               this.edtGJahrStartT = new DevExpress.XtraEditors.SpinEdit();
               this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
               this.cboxGJahrStartM = new DevExpress.XtraEditors.ComboBoxEdit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaAdresse.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.grpFaAdresse)).BeginInit();
               this.grpFaAdresse.SuspendLayout();
               ((System.ComponentModel.ISupportInitialize)(this.xtraTabWerbung)).BeginInit();
               this.xtraTabWerbung.SuspendLayout();
               this.xtraTabWerbungPage1.SuspendLayout();
               ((System.ComponentModel.ISupportInitialize)(this.edtWerbung1.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaName.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.grpFaUST)).BeginInit();
               this.grpFaUST.SuspendLayout();
               ((System.ComponentModel.ISupportInitialize)(this.edtErwerbKtoHaben.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtErwerbKtoSoll.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaUSTKto.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaUSTId.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.chkGJahrAbw.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtGJahrStartT.Properties)).BeginInit();
               ((System.ComponentModel.ISupportInitialize)(this.cboxGJahrStartM.Properties)).BeginInit();
               this.SuspendLayout();
               // 
               // btnCancel
               // 
               this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
               this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
               this.btnCancel.Location = new System.Drawing.Point(377, 508);
               this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.btnCancel.Name = "btnCancel";
               this.btnCancel.Size = new System.Drawing.Size(126, 28);
               this.btnCancel.TabIndex = 8;
               this.btnCancel.Text = "&Abbrechen";
               this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
               // 
               // btnOK
               // 
               this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
               this.btnOK.Location = new System.Drawing.Point(212, 508);
               this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.btnOK.Name = "btnOK";
               this.btnOK.Size = new System.Drawing.Size(126, 28);
               this.btnOK.TabIndex = 7;
               this.btnOK.Text = "&OK";
               this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
               // 
               // edtFaAdresse
               // 
               this.edtFaAdresse.Location = new System.Drawing.Point(94, 80);
               this.edtFaAdresse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtFaAdresse.Name = "edtFaAdresse";
               this.edtFaAdresse.Properties.MaxLength = 255;
               this.edtFaAdresse.Size = new System.Drawing.Size(583, 107);
               this.edtFaAdresse.TabIndex = 2;
               // 
               // grpFaAdresse
               // 
               this.grpFaAdresse.Controls.Add(this.xtraTabWerbung);
               this.grpFaAdresse.Controls.Add(this.lblWerbung);
               this.grpFaAdresse.Controls.Add(this.edtFaName);
               this.grpFaAdresse.Controls.Add(this.lblFaAdresse);
               this.grpFaAdresse.Controls.Add(this.lblFaName);
               this.grpFaAdresse.Controls.Add(this.edtFaAdresse);
               this.grpFaAdresse.Location = new System.Drawing.Point(9, 15);
               this.grpFaAdresse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.grpFaAdresse.Name = "grpFaAdresse";
               this.grpFaAdresse.Size = new System.Drawing.Size(685, 320);
               this.grpFaAdresse.TabIndex = 0;
               this.grpFaAdresse.Text = "Name und Adresse";
               // 
               // xtraTabWerbung
               // 
               this.xtraTabWerbung.Location = new System.Drawing.Point(94, 194);
               this.xtraTabWerbung.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.xtraTabWerbung.Name = "xtraTabWerbung";
               this.xtraTabWerbung.SelectedTabPage = this.xtraTabWerbungPage1;
               this.xtraTabWerbung.Size = new System.Drawing.Size(583, 119);
               this.xtraTabWerbung.TabIndex = 17;
               this.xtraTabWerbung.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabWerbungPage1});
               // 
               // xtraTabWerbungPage1
               // 
               this.xtraTabWerbungPage1.Controls.Add(this.edtWerbung1);
               this.xtraTabWerbungPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.xtraTabWerbungPage1.Name = "xtraTabWerbungPage1";
               this.xtraTabWerbungPage1.Size = new System.Drawing.Size(574, 85);
               this.xtraTabWerbungPage1.Text = "Text - 1 (Standart)";
               // 
               // edtWerbung1
               // 
               this.edtWerbung1.Location = new System.Drawing.Point(3, 4);
               this.edtWerbung1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtWerbung1.Name = "edtWerbung1";
               this.edtWerbung1.Properties.MaxLength = 255;
               this.edtWerbung1.Size = new System.Drawing.Size(566, 74);
               toolTipTitleItem2.Text = "Werbetext für Formulardruck";
               toolTipItem3.LeftIndent = 6;
               toolTipItem3.Text = "Diesen Werbetext können Sie für den Ausdruck Ihrer Abrechnungen verwenden.";
               superToolTip1.Items.Add(toolTipTitleItem2);
               superToolTip1.Items.Add(toolTipItem3);
               this.edtWerbung1.SuperTip = superToolTip1;
               this.edtWerbung1.TabIndex = 16;
               this.edtWerbung1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edtWerbung_EditValueChanging);
               this.edtWerbung1.Validated += new System.EventHandler(this.edtWerbung_Validated);
               // 
               // lblWerbung
               // 
               this.lblWerbung.Location = new System.Drawing.Point(5, 197);
               this.lblWerbung.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblWerbung.Name = "lblWerbung";
               this.lblWerbung.Size = new System.Drawing.Size(64, 16);
               this.lblWerbung.TabIndex = 15;
               this.lblWerbung.Text = "Werbetext:";
               // 
               // edtFaName
               // 
               this.edtFaName.EnterMoveNextControl = true;
               this.edtFaName.Location = new System.Drawing.Point(94, 41);
               this.edtFaName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtFaName.Name = "edtFaName";
               this.edtFaName.Properties.MaxLength = 255;
               this.edtFaName.Size = new System.Drawing.Size(583, 22);
               this.edtFaName.TabIndex = 1;
               // 
               // lblFaAdresse
               // 
               this.lblFaAdresse.Location = new System.Drawing.Point(6, 82);
               this.lblFaAdresse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblFaAdresse.Name = "lblFaAdresse";
               this.lblFaAdresse.Size = new System.Drawing.Size(51, 16);
               this.lblFaAdresse.TabIndex = 14;
               this.lblFaAdresse.Text = "Adresse:";
               // 
               // lblFaName
               // 
               this.lblFaName.Location = new System.Drawing.Point(6, 44);
               this.lblFaName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblFaName.Name = "lblFaName";
               this.lblFaName.Size = new System.Drawing.Size(77, 16);
               this.lblFaName.TabIndex = 0;
               this.lblFaName.Text = "Firmenname:";
               // 
               // grpFaUST
               // 
               this.grpFaUST.Controls.Add(this.edtErwerbKtoHaben);
               this.grpFaUST.Controls.Add(this.lblErwerbKtoHaben);
               this.grpFaUST.Controls.Add(this.edtErwerbKtoSoll);
               this.grpFaUST.Controls.Add(this.lblErwerbKtoSoll);
               this.grpFaUST.Controls.Add(this.lblErwerbEU);
               this.grpFaUST.Controls.Add(this.edtFaUSTKto);
               this.grpFaUST.Controls.Add(this.lblFaUSTKto);
               this.grpFaUST.Controls.Add(this.edtFaUSTId);
               this.grpFaUST.Controls.Add(this.lblFaUSTId);
               this.grpFaUST.Location = new System.Drawing.Point(10, 374);
               this.grpFaUST.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.grpFaUST.Name = "grpFaUST";
               this.grpFaUST.Size = new System.Drawing.Size(685, 117);
               this.grpFaUST.TabIndex = 6;
               this.grpFaUST.Text = "Umsatzsteuer";
               // 
               // edtErwerbKtoHaben
               // 
               this.edtErwerbKtoHaben.EnterMoveNextControl = true;
               this.edtErwerbKtoHaben.Location = new System.Drawing.Point(538, 78);
               this.edtErwerbKtoHaben.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtErwerbKtoHaben.Name = "edtErwerbKtoHaben";
               this.edtErwerbKtoHaben.Properties.MaxLength = 255;
               this.edtErwerbKtoHaben.Size = new System.Drawing.Size(117, 22);
               this.edtErwerbKtoHaben.TabIndex = 7;
               // 
               // lblErwerbKtoHaben
               // 
               this.lblErwerbKtoHaben.Location = new System.Drawing.Point(490, 81);
               this.lblErwerbKtoHaben.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblErwerbKtoHaben.Name = "lblErwerbKtoHaben";
               this.lblErwerbKtoHaben.Size = new System.Drawing.Size(41, 16);
               this.lblErwerbKtoHaben.TabIndex = 6;
               this.lblErwerbKtoHaben.Text = "Haben:";
               // 
               // edtErwerbKtoSoll
               // 
               this.edtErwerbKtoSoll.EnterMoveNextControl = true;
               this.edtErwerbKtoSoll.Location = new System.Drawing.Point(355, 78);
               this.edtErwerbKtoSoll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtErwerbKtoSoll.Name = "edtErwerbKtoSoll";
               this.edtErwerbKtoSoll.Properties.MaxLength = 255;
               this.edtErwerbKtoSoll.Size = new System.Drawing.Size(117, 22);
               this.edtErwerbKtoSoll.TabIndex = 5;
               // 
               // lblErwerbKtoSoll
               // 
               this.lblErwerbKtoSoll.Location = new System.Drawing.Point(324, 81);
               this.lblErwerbKtoSoll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblErwerbKtoSoll.Name = "lblErwerbKtoSoll";
               this.lblErwerbKtoSoll.Size = new System.Drawing.Size(26, 16);
               this.lblErwerbKtoSoll.TabIndex = 4;
               this.lblErwerbKtoSoll.Text = "Soll:";
               // 
               // lblErwerbEU
               // 
               this.lblErwerbEU.Location = new System.Drawing.Point(6, 81);
               this.lblErwerbEU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblErwerbEU.Name = "lblErwerbEU";
               this.lblErwerbEU.Size = new System.Drawing.Size(288, 16);
               this.lblErwerbEU.TabIndex = 3;
               this.lblErwerbEU.Text = "Steuerkonten für innergemeinschaftlichen Erwerb:";
               // 
               // edtFaUSTKto
               // 
               this.edtFaUSTKto.EnterMoveNextControl = true;
               this.edtFaUSTKto.Location = new System.Drawing.Point(412, 37);
               this.edtFaUSTKto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtFaUSTKto.Name = "edtFaUSTKto";
               this.edtFaUSTKto.Properties.MaxLength = 255;
               this.edtFaUSTKto.Size = new System.Drawing.Size(117, 22);
               this.edtFaUSTKto.TabIndex = 2;
               this.edtFaUSTKto.Visible = false;
               // 
               // lblFaUSTKto
               // 
               this.lblFaUSTKto.Location = new System.Drawing.Point(309, 41);
               this.lblFaUSTKto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblFaUSTKto.Name = "lblFaUSTKto";
               this.lblFaUSTKto.Size = new System.Drawing.Size(85, 16);
               this.lblFaUSTKto.TabIndex = 1;
               this.lblFaUSTKto.Text = "Konto für FiBu:";
               this.lblFaUSTKto.Visible = false;
               // 
               // edtFaUSTId
               // 
               this.edtFaUSTId.EnterMoveNextControl = true;
               this.edtFaUSTId.Location = new System.Drawing.Point(94, 37);
               this.edtFaUSTId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtFaUSTId.Name = "edtFaUSTId";
               this.edtFaUSTId.Properties.MaxLength = 255;
               this.edtFaUSTId.Size = new System.Drawing.Size(197, 22);
               this.edtFaUSTId.TabIndex = 0;
               // 
               // lblFaUSTId
               // 
               this.lblFaUSTId.Location = new System.Drawing.Point(6, 41);
               this.lblFaUSTId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblFaUSTId.Name = "lblFaUSTId";
               this.lblFaUSTId.Size = new System.Drawing.Size(58, 16);
               this.lblFaUSTId.TabIndex = 0;
               this.lblFaUSTId.Text = "USt-IdNr.:";
               // 
               // chkGJahrAbw
               // 
               this.chkGJahrAbw.Location = new System.Drawing.Point(12, 344);
               this.chkGJahrAbw.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.chkGJahrAbw.Name = "chkGJahrAbw";
               this.chkGJahrAbw.Properties.Caption = "Geschäftsjahr abweichend vom Kalenderjahr";
               this.chkGJahrAbw.Size = new System.Drawing.Size(287, 21);
               this.chkGJahrAbw.TabIndex = 1;
               this.chkGJahrAbw.CheckedChanged += new System.EventHandler(this.chkGJahrAbw_CheckedChanged);
               // 
               // lblFaGJahrStart
               // 
               this.lblFaGJahrStart.Location = new System.Drawing.Point(306, 346);
               this.lblFaGJahrStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.lblFaGJahrStart.Name = "lblFaGJahrStart";
               this.lblFaGJahrStart.Size = new System.Drawing.Size(238, 16);
               this.lblFaGJahrStart.TabIndex = 2;
               this.lblFaGJahrStart.Text = "Beginn des Geschäftsjahres (Tag/Monat):";
               // 
               // edtGJahrStartT
               // 
               this.edtGJahrStartT.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
               this.edtGJahrStartT.EnterMoveNextControl = true;
               this.edtGJahrStartT.Location = new System.Drawing.Point(546, 342);
               this.edtGJahrStartT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.edtGJahrStartT.Name = "edtGJahrStartT";
               this.edtGJahrStartT.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
               this.edtGJahrStartT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
               this.edtGJahrStartT.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
               this.edtGJahrStartT.Properties.Mask.EditMask = "n0";
               this.edtGJahrStartT.Properties.Mask.UseMaskAsDisplayFormat = true;
               this.edtGJahrStartT.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
               this.edtGJahrStartT.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
               this.edtGJahrStartT.Size = new System.Drawing.Size(42, 22);
               this.edtGJahrStartT.TabIndex = 3;
               // 
               // labelControl1
               // 
               this.labelControl1.Location = new System.Drawing.Point(595, 346);
               this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.labelControl1.Name = "labelControl1";
               this.labelControl1.Size = new System.Drawing.Size(5, 16);
               this.labelControl1.TabIndex = 4;
               this.labelControl1.Text = "/";
               // 
               // cboxGJahrStartM
               // 
               this.cboxGJahrStartM.EditValue = "Januar";
               this.cboxGJahrStartM.EnterMoveNextControl = true;
               this.cboxGJahrStartM.Location = new System.Drawing.Point(607, 342);
               this.cboxGJahrStartM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.cboxGJahrStartM.Name = "cboxGJahrStartM";
               this.cboxGJahrStartM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
               this.cboxGJahrStartM.Properties.Items.AddRange(new object[] {
            "Januar",
            "Februar",
            "März",
            "April",
            "Mai",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "Dezember"});
               this.cboxGJahrStartM.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
               this.cboxGJahrStartM.Size = new System.Drawing.Size(82, 22);
               this.cboxGJahrStartM.TabIndex = 5;
               // 
               // frmCfgFirma
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.CancelButton = this.btnCancel;
               this.ClientSize = new System.Drawing.Size(708, 551);
               this.Controls.Add(this.cboxGJahrStartM);
               this.Controls.Add(this.labelControl1);
               this.Controls.Add(this.edtGJahrStartT);
               this.Controls.Add(this.lblFaGJahrStart);
               this.Controls.Add(this.chkGJahrAbw);
               this.Controls.Add(this.grpFaUST);
               this.Controls.Add(this.grpFaAdresse);
               this.Controls.Add(this.btnCancel);
               this.Controls.Add(this.btnOK);
               this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
               this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
               this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
               this.MaximizeBox = false;
               this.MinimizeBox = false;
               this.Name = "frmCfgFirma";
               this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
               this.Text = "Grundeinstellungen zur Firma";
               ((System.ComponentModel.ISupportInitialize)(this.edtFaAdresse.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.grpFaAdresse)).EndInit();
               this.grpFaAdresse.ResumeLayout(false);
               this.grpFaAdresse.PerformLayout();
               ((System.ComponentModel.ISupportInitialize)(this.xtraTabWerbung)).EndInit();
               this.xtraTabWerbung.ResumeLayout(false);
               this.xtraTabWerbungPage1.ResumeLayout(false);
               ((System.ComponentModel.ISupportInitialize)(this.edtWerbung1.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaName.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.grpFaUST)).EndInit();
               this.grpFaUST.ResumeLayout(false);
               this.grpFaUST.PerformLayout();
               ((System.ComponentModel.ISupportInitialize)(this.edtErwerbKtoHaben.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtErwerbKtoSoll.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaUSTKto.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtFaUSTId.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.chkGJahrAbw.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.edtGJahrStartT.Properties)).EndInit();
               ((System.ComponentModel.ISupportInitialize)(this.cboxGJahrStartM.Properties)).EndInit();
               this.ResumeLayout(false);
               this.PerformLayout();

          }

          #endregion

          #endregion
     }
}
