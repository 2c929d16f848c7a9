using System;

namespace PELVIVEL.Tools.Win32
{
    /// <summary>
    /// Field order must stay as shown; cbData is the byte count at lpData.
    /// </summary>
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;    // A value that identifies the type of data being passed, which is useful when your application receives several types of data but needs to identify each different type.  The application sending the message and the receiving application must agree on dwData's meaning.
        public int cbData;  // Size of the data being passed.
        public IntPtr lpData; // A pointer to the data being passed.
    }

    public enum GetWindowFlags : long
    {
        GW_HWNDFIRST = 0,
        GW_HWNDLAST = 1,
        GW_HWNDNEXT = 2,
        GW_HWNDPREV = 3,
        GW_OWNER = 4,
        GW_CHILD = 5,
    };
}
