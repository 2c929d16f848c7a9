// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraTab (tab control and pages).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabControl : TabControl, ISupportInitialize
	{
		public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class XtraTabPage : TabPage
	{
		public XtraTabPage() { UseVisualStyleBackColor = true; }
		public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
		public XtraTabControl TabControl { get { return Parent as XtraTabControl; } }
	}
}
