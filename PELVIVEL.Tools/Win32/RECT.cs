/*
 * Holds a rectangle as edge coordinates; ToString reports width as right minus left, height as
 * bottom minus top.
 */
using System;

namespace PELVIVEL.Tools.Win32
{
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
        public override string ToString() {
            return String.Format("X={0} Y={1} Width={2} Height={3}", left, top, right-left, bottom-top);
        }
    }
}
