/*
 * Bit flags choosing the path form read from a shell link; combinable.
 */
using System;

namespace PELVIVEL.Tools.ShellLink
{
	[Flags()]
	public enum SLGP_FLAGS
	{
		SLGP_SHORTPATH    = 0x1,
		SLGP_UNCPRIORITY  = 0x2,
		SLGP_RAWPATH      = 0x4
	}
}
