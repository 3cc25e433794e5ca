/*
 * Five value kinds numbered 0 to 4 rather than bits; TYPEDEFAULT is 0 and therefore the default.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcSymbolValueType : uint
	{
		TC_SYMVAL_TYPEDEFAULT = 0x00000000,
		TC_SYMVAL_DEFAULT = 0x00000001,
		TC_SYMVAL_INIT = 0x00000002,
		TC_SYMVAL_ONLINE = 0x00000003,
		TC_SYMVAL_PREPARED = 0x00000004
	}
}
