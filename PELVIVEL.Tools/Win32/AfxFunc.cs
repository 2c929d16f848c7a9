using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Deployment.Application;

namespace PELVIVEL.Tools.Win32
{
    public class AfxFunc
    {
        /// <summary>
        /// Get the UNC path from a Drive mapping
        /// </summary>
        /// <param name="originalPath">the original path</param>
        /// <returns>string</returns>
        public static string GetUNCPath(string originalPath)
        {
            // WNetGetConnection receives this capacity in characters. A nonzero result, for
            // example an unmapped or local drive, returns the input unchanged.
            StringBuilder sb = new StringBuilder(512);
            int size = sb.Capacity;
            // check if the path looks like a local path
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                // get the drive letter
                char c = originalPath[0];
                // is it a letter?
                if (c >= 'a' && c <= 'z' ||
                    c >= 'A' && c <= 'Z')
                {
                    int error = WindowsAPI.WNetGetConnection(originalPath.Substring(0, 2),
                                                             sb, ref size);
                    if (error == 0)
                    {
                        DirectoryInfo dir = new DirectoryInfo(originalPath);
                        // the path
                        string path = Path.GetFullPath(originalPath).Substring(Path.GetPathRoot(originalPath).Length);
                        return Path.Combine(sb.ToString().TrimEnd(), path);
                    }
                }
            }
            return originalPath;
        }

        /// <summary>
        /// Detect if a form exists
        /// </summary>
        /// <param name="sClassNameFilter">the form class Name</param>
        /// <param name="sWindowCaption">the form caption</param>
        /// <returns>IntPTR (0 if not find)</returns>
        public static IntPtr FindForm(string sClassNameFilter, string sWindowCaption)
        {
            IntPtr hWnd;
            IntPtr hWndLastForm = System.IntPtr.Zero;

            hWnd = System.IntPtr.Zero;  // The first area
            hWndLastForm = System.IntPtr.Zero; // The last area

            do
            {
                // hWndLastForm is always zero here, so only top-level windows are searched.
                // Passing the previous hWnd continues after it, and the loop ends when
                // FindWindowEx returns zero.
                hWnd = WindowsAPI.FindWindowEx(hWndLastForm, hWnd, sClassNameFilter, System.IntPtr.Zero);

                if (!hWnd.Equals(System.IntPtr.Zero))
                {
                    // Get the caption, the user can have change it.
                    // Except in Visual Basic Application
                    StringBuilder sb = new StringBuilder(1024);
                    // Captions longer than 1023 characters are cut off and so cannot match.
                    WindowsAPI.GetWindowText(hWnd, sb, 1024);
                    string sCaption = sb.ToString();

                    // Verify the empty Areas
                    if (sCaption.Length > 0)
                    {
                        if (sCaption == sWindowCaption)
                        {
                            return hWnd;
                        }
                    }
                }
            }
            while (!(hWnd.Equals(System.IntPtr.Zero)));
            return System.IntPtr.Zero;
        }

        /// <summary>
        /// Detect if a form exists
        /// </summary>
        /// <param name="sClassNameFilter">the form class Name</param>
        /// <returns>Array of IntPTR</returns>
        public static IntPtr[] FindForms(string sClassNameFilter)
        {
            System.Collections.ArrayList windows = new System.Collections.ArrayList();

            IntPtr hWnd;
            IntPtr hWndLastForm = System.IntPtr.Zero;

            hWnd = System.IntPtr.Zero;  // The first area
            hWndLastForm = System.IntPtr.Zero; // The last area

            do
            {
                hWnd = WindowsAPI.FindWindowEx(hWndLastForm, hWnd, sClassNameFilter, System.IntPtr.Zero);
                if (!hWnd.Equals(System.IntPtr.Zero))
                {
                    windows.Add(hWnd);
                }
            }
            while (!(hWnd.Equals(System.IntPtr.Zero)));
            // transfert
            IntPtr[] iPtrReturn = new IntPtr[windows.Count];
            for (int c = 0; c < windows.Count; c++)
            {
                iPtrReturn[c] = (IntPtr)windows[c];
            }
            return iPtrReturn;
        }

        /// <summary>
        /// Get the local application data path of the current user for this product
        /// </summary>
        /// <param name="appendProductVersion">true:Version information will be added too</param>
        public static string GetLocalUserAppDataPath(bool appendProductVersion)
        {
            // The path is LocalApplicationData\CompanyName\ProductName, optionally followed by
            // \ProductVersion. All three come from the entry assembly's attributes. The folder is
            // created if missing.
            string tmpPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // add the CompanyName
            tmpPath = Path.Combine(tmpPath, Application.CompanyName);
            // force the product name to be appended
            tmpPath= Path.Combine(tmpPath, Application.ProductName);
            // add the Assembly version
            if (appendProductVersion)
            {
                tmpPath = Path.Combine(tmpPath, Application.ProductVersion);
            }
            // check if it exists
            if (!Directory.Exists(tmpPath))
            {
                // if not make sure it is created
                Directory.CreateDirectory(tmpPath);
            }
            return tmpPath;
        }

        public static string GetStartupOrDeploymentPath()
        {
            string rtnVal = Application.StartupPath;
            // check to see if this is a networked deployment, if so
            // we might need to change the startup path
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                // If the update location's LocalPath contains a backslash, this keeps the part
                // before the last one; otherwise the startup path is kept. For example,
                // \\server\share\App.application gives \\server\share.
                int pos = ApplicationDeployment.CurrentDeployment.UpdateLocation.LocalPath.LastIndexOf(Path.DirectorySeparatorChar);
                if (pos >= 0)
                {
                    rtnVal = ApplicationDeployment.CurrentDeployment.UpdateLocation.LocalPath.Substring(0, pos);
                }
            }
            return rtnVal;
        }

        public static string CombineStartupOrDeploymentPath(string pathToAppend)
        {
            string rtnVal = GetStartupOrDeploymentPath();
            
            // make sure a bare drive gets a directory separator appended
            if (!string.IsNullOrEmpty(rtnVal))
            {
                // check if the last character of the path is a volume separator character
                if (rtnVal.EndsWith(Path.VolumeSeparatorChar.ToString()))
                {
                    // Path.Combine("C:", "file") gives the drive-relative "C:file"; the added
                    // separator makes it "C:\file".
                    rtnVal += Path.DirectorySeparatorChar;
                }
            }

            return Path.Combine(rtnVal, pathToAppend);
        }

        #region Windows Error Description
        /// <summary>
        /// Call exception for windows errors
        /// </summary>
        /// <returns>String</returns>
        private string DescribeLastWin32Error()
        {
            // The value is meaningful only directly after a native call declared with
            // SetLastError.
            return DescribeWin32Error(Marshal.GetLastWin32Error());
        }
        /// <summary>
        /// Call exception for a  specific Windows Error
        /// </summary>
        /// <returns>String</returns>
        private string DescribeWin32Error(int nativeError)
        {
            string ErrorDescribe = "";

            try
            {
                // The exception is built only to read its Message, which is the system text for
                // this code.
                throw new System.ComponentModel.Win32Exception(nativeError);
            }
            catch (System.ComponentModel.Win32Exception specificError)
            {
                ErrorDescribe = specificError.Message;
            }

            return ErrorDescribe;
        }
        #endregion
    }
}
