/*
 * Report designer form with no additions of its own; it behaves as its XRDesignFormEx base.
 */
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner;

namespace PELVIVEL.Base.Reporting
{
    public partial class frmDesigner : XRDesignFormEx
    {
        public frmDesigner()
        {
            InitializeComponent();
        }
    }
}
