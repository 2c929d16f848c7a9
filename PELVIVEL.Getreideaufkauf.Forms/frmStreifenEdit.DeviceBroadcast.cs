/*
 * Declares managed copies of the Win32 device-broadcast header, volume and device-interface
 * structures, nested in the form so unmanaged message data can be marshalled into them.
 */
using System; 
using System.Windows.Forms; 
using DevExpress.XtraEditors.Repository; 
using System.Data.OleDb; 
using System.Runtime.InteropServices; 

using PELVIVEL.Getreideaufkauf.Database; 

namespace PELVIVEL.Getreideaufkauf.Forms
{
	public partial class frmStreifenEdit : Base.Forms.frmBase
	{
		/// <summary>
		/// Sequential layout keeps the fields in declared order, matching the native header.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DEV_BROADCAST_HEADER
		{
			public int dbcd_size;
			public int dbcd_devicetype;
			public int dbcd_reserved;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DEV_BROADCAST_VOLUME
		{
			public int dbcv_size;
			public int dbcv_devicetype;
			public int dbcv_reserved;
			/// <summary>
			/// Bit mask of logical drives, where bit 0 stands for A and each higher bit for the
			/// next letter.
			/// </summary>
			public int dbcv_unitmask;
			public Int16 dbcv_flags;
		}

		public struct DEV_BROADCAST_DEVICEINTERFACE
		{
			public int dbcc_size;
			public int dbcc_devicetype;
			public int dbcc_reserved;
			public System.Guid dbcc_classguid;
			public char dbcc_name1;
			public char dbcc_name2;
		}
	}
}
