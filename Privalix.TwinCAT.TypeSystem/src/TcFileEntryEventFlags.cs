/*
 * Single-bit event flags; PLCDOWNLOAD with PLCONLINECHANGE is 0x2 | 0x4 = 0x6, and without a Flags
 * attribute ToString shows that mix as 6.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcFileEntryEventFlags : uint
	{
		TC_FILEENTRY_EVENT_FLAG_UNDEFINED = 0x00000000,
		TC_FILEENTRY_EVENT_FLAG_ACTIVATECONFIG = 0x00000001,
		TC_FILEENTRY_EVENT_FLAG_PLCDOWNLOAD = 0x00000002,
		TC_FILEENTRY_EVENT_FLAG_PLCONLINECHANGE = 0x00000004,
		TC_FILEENTRY_EVENT_FLAG_PLCAFTERCOMPILE = 0x00000008
	}
}
