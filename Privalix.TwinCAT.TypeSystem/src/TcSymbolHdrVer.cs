/*
 * Each value equals its version number, and both symbol-info methods of ITcTypeSystemEx take it.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcSymbolHdrVer : uint
	{
		TC_SYMBOLHDR_VER_2 = 0x00000002,
		TC_SYMBOLHDR_VER_3 = 0x00000003
	}
}
