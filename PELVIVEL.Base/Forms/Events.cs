/*
 * Event argument types that carry grid rows from a DevExpress GridView to event handlers. The
 * double-click type captures the view and the grid hit under the cursor. The single-row cancel
 * type carries one row handle with its DataRow. The multi-row cancel and print types collect
 * handle/row pairs in parallel lists, and the print type also turns one column of those rows into
 * an array or a comma-joined string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Windows.Forms;
using System.ComponentModel;

namespace PELVIVEL.Base.Forms
{
    #region XGridRowDoubleClickEventArgs
    public class XGridRowDoubleClickEventArgs : EventArgs
    {
        #region >>> Private and Public   >>>
        GridHitInfo hi;
        GridView view;

        public XGridRowDoubleClickEventArgs( GridView sender )
        {
            view = sender;
            // The hit is computed at construction from the current cursor position, converted to
            // grid coordinates. The args must therefore be created while the mouse is still where
            // the double-click happened.
            hi = view.CalcHitInfo( view.GridControl.PointToClient(Cursor.Position) );
        }

        public GridView View
        {
            get
            {
                return view;
            }
        }

        public GridHitInfo HitInfo
        {
            get
            {
                return hi;
            }
        }
        #endregion
    }
    #endregion

    #region XGridRowCancelEventArgs
    public class XGridRowCancelEventArgs : CancelEventArgs
    {
        #region >>> Private and Public   >>>
        DataRow dr;
        int hr = -1;

        public XGridRowCancelEventArgs( int hr, DataRow dr )
        {
            this.dr = dr;
            this.hr = hr;
        }

        public DataRow RowData
        {
            get
            {
                return dr;
            }
        }

        public int RowHandle
        {
            get
            {
                return hr;
            }
        }
        #endregion
    }
    #endregion

    #region XGridRowsCancelEventArgs
    /// <summary>
    /// The handle and row lists are filled together by Add, so the same index addresses a matching
    /// pair.
    /// </summary>
    public class XGridRowsCancelEventArgs : CancelEventArgs
    {
        #region >>> Private and Public   >>>
        int rowCount = 0;
        List<DataRow> drs = new List<DataRow>();
        List<int> hrs = new List<int>();

        /// <summary>
        /// The constructor always adds one pair, so RowCount starts at 1.
        /// </summary>
        public XGridRowsCancelEventArgs(int hr, DataRow dr)
        {
            this.Add(hr, dr);
        }

        public void Add( int hr, DataRow dr)
        {
            drs.Add(dr);
            hrs.Add(hr);
            rowCount += 1;
        }

        public DataRow RowData(int idx)
        {
            // An index outside 0 to RowCount - 1 throws ArgumentOutOfRangeException from the list.
            return drs[idx];
        }

        public int RowHandle( int idx )
        {
            return hrs[idx];
        }

        public int RowCount
        {
            get
            {
                return rowCount;
            }
        }
        #endregion
    }
    #endregion

    #region XGridPrintRowsEventArgs
    public class XGridPrintRowsEventArgs : EventArgs
    {
        #region >>> Private and Public   >>>
        int rowCount = 0;
        List<DataRow> drs = new List<DataRow>();
        List<int> hrs = new List<int>();
        bool preview = true;

        /// <summary>
        /// With this constructor RowCount starts at 0 until Add is called.
        /// </summary>
        public XGridPrintRowsEventArgs(bool preview)
        {
            this.preview = preview;
        }

        public XGridPrintRowsEventArgs(bool preview, int hr, DataRow dr)
        {
            this.preview = preview;
            this.Add(hr, dr);
        }

        public void Add(int hr, DataRow dr)
        {
            drs.Add(dr);
            hrs.Add(hr);
            rowCount += 1;
        }

        public DataRow RowData(int idx)
        {
            return drs[idx];
        }

        public int RowHandle(int idx)
        {
            return hrs[idx];
        }

        /// <summary>
        /// Each entry is the column value converted to a string. A DBNull value becomes an empty
        /// string. Zero rows give an empty array.
        /// </summary>
        public object[] ValueArray(int col)
        {
            object[] res = new object[this.RowCount];
            for (int i = 0; i < this.RowCount; i++)
            {
                res[i] = this.RowData(i)[col].ToString();
            }
            return res;
        }

        /// <summary>
        /// Values are joined without quoting. Example: three rows holding 7, 8 and 9 in column col
        /// give "7,8,9", one row gives "7", and zero rows give an empty string.
        /// </summary>
        public string CSVString(int col)
        {
            string res = String.Empty;
            for (int i = 0; i < this.RowCount; i++)
            {
                if (i > 0)
                {
                    res = res + ",";
                }
                res = res + this.RowData(i)[col].ToString();
            }
            return res;
        }

        public int RowCount
        {
            get
            {
                return rowCount;
            }
        }
        #endregion
    }
    #endregion
}
