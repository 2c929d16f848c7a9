/*
 * Simple MAPI constants: bit flags for attachment files and message state, which may be combined,
 * and recipient classes, which are single values from originator to blind copy.
 */
using System;

namespace PELVIVEL.Tools.Mail
{
	#region Enum MapiFileFlags
    [Flags]
	public enum MapiFileFlags : int
	{
		MAPI_OLE        = 0x00000001,
		MAPI_OLE_STATIC = 0x00000002
	}
	#endregion
	#region Enum MapiMessageFlags
    [Flags]
	public enum MapiMessageFlags : int
	{
		MAPI_UNREAD               = 0x00000001,
		MAPI_RECEIPT_REQUESTED    = 0x00000002,
		MAPI_SENT  				  = 0x00000004
	}
	#endregion
	#region Enum MapiRecipClass
	public enum MapiRecipClass : int
	{
		MAPI_ORIG = 0x00000000,
		MAPI_TO   = 0x00000001,
		MAPI_CC   = 0x00000002,
		MAPI_BCC  = 0x00000003
	}
	#endregion
}
