// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraEditors.DXErrorProvider
// (an error provider bound to a form).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public class DXErrorProvider : ErrorProvider, ISupportInitialize
	{
		public DXErrorProvider() { }
		public DXErrorProvider(IContainer container) : base(container) { }
		public void BeginInit() { }
		public void EndInit() { }
	}
}
