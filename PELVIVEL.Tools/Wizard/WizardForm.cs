/*
 * A fixed dialog hosts WizardPage controls, shows one at a time, and moves between them with Back,
 * Next, Finish and Cancel buttons. OnControlAdded collects each added page in order into m_pages,
 * and m_selectedIndex tracks the current one. For Next or Back, the string the current page
 * returns picks the target: an empty string means the adjacent page, null means stay, and any
 * other value names a page. ActivatePage lets the old page (OnKillActive) and the new page
 * (OnSetActive) refuse a switch. Finish sets DialogResult to OK only if the current page agrees
 * twice, while Cancel sets DialogResult to Cancel without asking any page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PELVIVEL.Tools.Wizard
{
    public class WizardForm : Form
    {
        /// <summary>
        /// Returned by a page's OnWizardNext or OnWizardBack to step to the adjacent page in add
        /// order.
        /// </summary>
        public const string NextPage = "";
        /// <summary>
        /// Matches the null case in the switch statements, so a page that returns null stays
        /// current.
        /// </summary>
        public const string NoPageChange = null;

        private string helpUrl;
        private string helpKeyword;

        protected Button m_backButton;
        protected Button m_nextButton;
        protected Button m_cancelButton;
        protected Button m_finishButton;
        protected GroupBox m_separator;

        /// <summary>
        /// Pages are held in the order they were added as controls, and m_selectedIndex indexes
        /// into this list.
        /// </summary>
        private ArrayList m_pages = new ArrayList();
        /// <summary>
        /// The value -1 means no page has been added yet. The first added page sets it to 0 before
        /// that page is ever activated.
        /// </summary>
        private int m_selectedIndex = -1;

        public WizardForm()
        {
            InitializeComponent();
            // Make the Finish button be in the same place than the Next one.
            m_finishButton.Location = m_nextButton.Location;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
            this.m_backButton = new System.Windows.Forms.Button();
            this.m_nextButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_finishButton = new System.Windows.Forms.Button();
            this.m_separator = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // m_backButton
            // 
            resources.ApplyResources(this.m_backButton, "m_backButton");
            this.m_backButton.Name = "m_backButton";
            this.m_backButton.Click += new System.EventHandler(this.OnClickBack);
            // 
            // m_nextButton
            // 
            resources.ApplyResources(this.m_nextButton, "m_nextButton");
            this.m_nextButton.Name = "m_nextButton";
            this.m_nextButton.Click += new System.EventHandler(this.OnClickNext);
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Click += new System.EventHandler(this.OnClickCancel);
            // 
            // m_finishButton
            // 
            resources.ApplyResources(this.m_finishButton, "m_finishButton");
            this.m_finishButton.Name = "m_finishButton";
            this.m_finishButton.Click += new System.EventHandler(this.OnClickFinish);
            // 
            // m_separator
            // 
            resources.ApplyResources(this.m_separator, "m_separator");
            this.m_separator.Name = "m_separator";
            this.m_separator.TabStop = false;
            // 
            // WizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_backButton);
            this.Controls.Add(this.m_nextButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_finishButton);
            this.Controls.Add(this.m_separator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.WizardForm_Load);
            this.ResumeLayout(false);

        }

        [Category("FormEdit-Verhalten")]
        [Description("Legt den Name der Hilfedatei fest, die beim HelpRequested-Ereignis angezeigt werden soll, oder ruft diesen ab.")]
        public virtual string HelpUrl
        {
            get
            {
                return this.helpUrl;
            }
            set
            {
                this.helpUrl = value;
            }
        }

        [Category("FormEdit-Verhalten")]
        [Description("Legt das Schlüsselwort fest, für das die Hilfe beim HelpRequested-Ereignis angezeigt werden soll, oder ruft dieses ab.")]
        public virtual string HelpKeyword
        {
            get
            {
                return this.helpKeyword;
            }
            set
            {
                this.helpKeyword = value;
            }
        }

        public void SetFinishText(string text)
        {
            m_finishButton.Text = text;
        }

        /// <summary>
        /// For example, Back|Next enables both buttons and leaves Next visible and Finish hidden.
        /// Back|Finish hides Next and shows an enabled Finish in its place. DisabledFinish shows
        /// Finish greyed out.
        /// </summary>
        public void SetWizardButtons(WizardButton flags)
        {
            m_backButton.Enabled = ((flags & WizardButton.Back) == WizardButton.Back);
            m_nextButton.Enabled = ((flags & WizardButton.Next) == WizardButton.Next);
            m_nextButton.Visible = (((flags & WizardButton.Finish) != WizardButton.Finish) && ((flags & WizardButton.DisabledFinish) != WizardButton.DisabledFinish));
            m_finishButton.Enabled = ((flags & WizardButton.DisabledFinish) != WizardButton.DisabledFinish);
            m_finishButton.Visible = ((flags & WizardButton.Finish) == WizardButton.Finish || (flags & WizardButton.DisabledFinish) == WizardButton.DisabledFinish);
        }

        public void Next()
        {
            // With no pages added, there is no page to ask.
            if (m_selectedIndex == -1)
                return;

            string nextPage = ((WizardPage)m_pages[m_selectedIndex]).OnWizardNext();
            switch (nextPage)
            {
                case NextPage:
                    // stay on the current page if there are no more pages to show
                    if (m_selectedIndex + 1 >= m_pages.Count)
                        return;

                    ActivatePage(m_selectedIndex + 1);
                    break;

                case NoPageChange:
                    // no change in page!
                    break;

                default:
                    // If no page has that Name, nothing changes. If several do, each is activated
                    // in turn, and the last one whose switch succeeds stays current.
                    foreach (WizardPage page in m_pages)
                    {
                        if (((WizardPage)page).Name == nextPage)
                        {
                            ActivatePage(m_pages.IndexOf(page));
                        }
                    }
                    break;
            }
        }

        public void Back()
        {
            if (m_selectedIndex == -1)
                return;

            // This mirrors Next, except that an empty string steps to the previous page.
            string nextPage = ((WizardPage)m_pages[m_selectedIndex]).OnWizardBack();
            switch (nextPage)
            {
                case NextPage:
                    // stay on the current page if there are no previous pages to show
                    if (m_selectedIndex - 1 < 0)
                        return;

                    ActivatePage(m_selectedIndex - 1);
                    break;

                case NoPageChange:
                    // no change in page!
                    break;

                default:
                    foreach (WizardPage page in m_pages)
                    {
                        if (((WizardPage)page).Name == nextPage)
                        {
                            ActivatePage(m_pages.IndexOf(page));
                        }
                    }
                    break;
            }
        }

        public void Finish()
        {
            if (m_selectedIndex == -1)
                return;

            WizardPage page = (WizardPage)m_pages[m_selectedIndex];
            // Both calls must return true. OnKillActive is asked only after OnWizardFinish
            // accepts.
            if (page.OnWizardFinish())
            {
                if (page.OnKillActive())
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            WizardPage page = e.Control as WizardPage;

            // Other controls, such as the buttons added in InitializeComponent, fail the cast and
            // are not tracked.
            if (page != null)
            {
                page.Visible = false;
                page.Location = new Point(0, 0);
                // Each page fills the form's width and the height down to the separator's top.
                page.Size = new Size(this.Width, m_separator.Location.Y);
                m_pages.Add(page);

                if (m_selectedIndex == -1)
                {
                    m_selectedIndex = 0;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_pages.Count > 0)
            {
                // The index is cleared so that ActivatePage(0) does not call OnKillActive on a
                // page that was never activated. If page 0 refuses OnSetActive, the earlier index
                // is put back.
                int selectedIndex = m_selectedIndex;
                m_selectedIndex = -1;
                ActivatePage(0);
                if (m_selectedIndex == -1)
                    m_selectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Help is shown only when HelpUrl is non-empty, and the keyword is passed only when it is
        /// non-empty too. The base handler is still called afterwards, with Handled set.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            if (this.HelpUrl != null && this.HelpUrl.Length > 0)
            {
                // The wait cursor covers only the ShowHelp call.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (this.HelpKeyword != null && this.HelpKeyword.Length > 0)
                {
                    Help.ShowHelp(this, this.HelpUrl, this.HelpKeyword);
                }
                else
                {
                    Help.ShowHelp(this, this.HelpUrl);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;

                hevent.Handled = true;
            }

            base.OnHelpRequested(hevent);
        }

        protected void ActivatePage(int newIndex)
        {
            // Throws for an index outside m_pages, including any index when no pages exist.
            if (newIndex < 0 || newIndex >= m_pages.Count)
                throw new ArgumentOutOfRangeException();

            WizardPage oldPage = null;
            if (m_selectedIndex != -1)
            {
                oldPage = (WizardPage)m_pages[m_selectedIndex];
                // A page can refuse to be left. In that case neither the index nor visibility
                // changes.
                if (oldPage.OnKillActive() == false)
                    return;
            }

            WizardPage newPage = (WizardPage)m_pages[newIndex];
            // The new page can also refuse. The old page has then already run OnKillActive but
            // stays visible and current.
            if (newPage.OnSetActive() == false)
                return;

            // The index is updated only after both pages agree, and only then do the visibility
            // changes follow.
            m_selectedIndex = newIndex;

            if (oldPage != null)
                oldPage.Visible = false;

            newPage.Visible = true;
            newPage.Focus();
        }

        private void OnClickBack(object sender, EventArgs e)
        {
            Back();
        }

        private void OnClickCancel(object sender, EventArgs e)
        {
            // Closes a modally shown wizard without consulting the current page.
            DialogResult = DialogResult.Cancel;
        }

        private void OnClickFinish(object sender, EventArgs e)
        {
            Finish();
        }

        private void OnClickNext(object sender, EventArgs e)
        {
            Next();
        }

        /// <summary>
        /// Subscribed to Load, which base.OnLoad raises, so this runs before OnLoad activates the
        /// first page.
        /// </summary>
        private void WizardForm_Load(object sender, EventArgs e)
        {

        }
    }
}
