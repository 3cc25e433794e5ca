/*
 * ALL (0x3) is SYMBOLS | TYPES; PLC is a separate bit, so ALL | PLC gives 0x7.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcSymbolInfoContent : uint
	{
		TC_SYMBOLINFO_CONTENT_SYMBOLS = 0x00000001,
		TC_SYMBOLINFO_CONTENT_TYPES = 0x00000002,
		TC_SYMBOLINFO_CONTENT_ALL = 0x00000003,
		TC_SYMBOLINFO_CONTENT_PLC = 0x00000004
	}
}
