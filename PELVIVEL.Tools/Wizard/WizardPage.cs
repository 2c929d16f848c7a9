using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELVIVEL.Tools.Wizard
{
    /// <summary>
    /// The buttons a page enables through WizardForm.SetWizardButtons.
    /// </summary>
    [Flags]
    public enum WizardButton
    {
        Back = 0x01,
        Next = 0x02,
        Finish = 0x04,
        DisabledFinish = 0x08,
        Cancel = 0x10
    }

    /// <summary>
    /// One page of a WizardForm. The form calls the hooks when the page is entered or left and
    /// when Next, Back or Finish is clicked.
    /// </summary>
    public class WizardPage : UserControl
    {
        /// <summary>
        /// The wizard the page was added to.
        /// </summary>
        public WizardForm Wizard
        {
            get { return Parent as WizardForm; }
        }

        /// <summary>
        /// The page is about to be shown; false keeps the current page.
        /// </summary>
        protected internal virtual bool OnSetActive()
        {
            return true;
        }

        /// <summary>
        /// The page is about to be left; false keeps it.
        /// </summary>
        protected internal virtual bool OnKillActive()
        {
            return true;
        }

        /// <summary>
        /// Name of the page to show after Next: WizardForm.NextPage for the following one,
        /// WizardForm.NoPageChange to stay.
        /// </summary>
        protected internal virtual string OnWizardNext()
        {
            return WizardForm.NextPage;
        }

        /// <summary>
        /// Name of the page to show after Back: WizardForm.NextPage for the previous one,
        /// WizardForm.NoPageChange to stay.
        /// </summary>
        protected internal virtual string OnWizardBack()
        {
            return WizardForm.NextPage;
        }

        /// <summary>
        /// Finish was clicked; false keeps the wizard open.
        /// </summary>
        protected internal virtual bool OnWizardFinish()
        {
            return true;
        }
    }

    /// <summary>
    /// An exterior page (welcome or finish): a watermark picture on the left and a large title.
    /// </summary>
    public class WizardPageExt : WizardPage
    {
        protected PictureBox m_watermarkPicture;
        protected Label m_titleLabel;

        public WizardPageExt()
        {
            m_watermarkPicture = new PictureBox { Name = "m_watermarkPicture", Dock = DockStyle.Left, Width = 164, BackColor = Color.White, SizeMode = PictureBoxSizeMode.StretchImage };
            m_titleLabel = new Label { Name = "m_titleLabel", Location = new Point(170, 16), Size = new Size(320, 48), Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            Controls.Add(m_titleLabel);
            Controls.Add(m_watermarkPicture);
        }
    }

    /// <summary>
    /// An interior page: a white header with title, subtitle and picture above the page's controls.
    /// </summary>
    public class WizardPageInt : WizardPage
    {
        protected Panel m_headerPanel;
        protected GroupBox m_headerSeparator;
        protected Label m_titleLabel;
        protected Label m_subtitleLabel;
        protected PictureBox m_headerPicture;

        public WizardPageInt()
        {
            m_headerPanel = new Panel { Name = "m_headerPanel", Dock = DockStyle.Top, Height = 58, BackColor = Color.White };
            m_headerSeparator = new GroupBox { Name = "m_headerSeparator", Location = new Point(0, 56), Size = new Size(Width, 2) };
            m_titleLabel = new Label { Name = "m_titleLabel", Location = new Point(16, 6), Size = new Size(400, 18), BackColor = Color.White, Font = new Font(Font, FontStyle.Bold) };
            m_subtitleLabel = new Label { Name = "m_subtitleLabel", Location = new Point(32, 26), Size = new Size(400, 28), BackColor = Color.White };
            m_headerPicture = new PictureBox { Name = "m_headerPicture", Location = new Point(Width - 60, 4), Size = new Size(48, 48), BackColor = Color.White };
            Controls.Add(m_titleLabel);
            Controls.Add(m_subtitleLabel);
            Controls.Add(m_headerPicture);
            Controls.Add(m_headerSeparator);
            Controls.Add(m_headerPanel);
        }

        /// <summary>
        /// Keeps the picture at the right end of the header and the separator across the page.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_headerPicture.Left = Width - 60;
            m_headerSeparator.Width = Width;
        }
    }
}
