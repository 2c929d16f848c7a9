/*
 * Carries a frmExceptionInfo instance, fixed when the object is built, to event handlers, which
 * read it through the read-only FormExceptionInfo property.
 */
using System;
using System.Windows.Forms;

namespace PELVIVEL.Tools.Error
{
    public class ExceptionInfoEventArgs : EventArgs
    {
        frmExceptionInfo formExceptionInfo;

        public ExceptionInfoEventArgs(frmExceptionInfo formExceptionInfo)
        {
            this.formExceptionInfo = formExceptionInfo;
        }

        public frmExceptionInfo FormExceptionInfo
        {
            get { return this.formExceptionInfo; }
        }
    }
}
