/*
 * Single-bit flags that combine by OR; HIDESUBITEMS with HIDEITEM gives 0x1 | 0x4 = 0x5.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcSubItemFlags : uint
	{
		TC_SUBITEM_FLAG_UNDEFINED = 0x00000000,
		TC_SUBITEM_FLAG_HIDESUBITEMS = 0x00000001,
		TC_SUBITEM_FLAG_STATIC = 0x00000002,
		TC_SUBITEM_FLAG_HIDEITEM = 0x00000004
	}
}
