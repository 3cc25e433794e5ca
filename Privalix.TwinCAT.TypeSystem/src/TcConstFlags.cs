/*
 * Single-bit flags that combine by OR; TYP with PTR1 gives 0x1 | 0x4 = 0x5, and UNDEFINED (0)
 * means no flag set.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcConstFlags : uint
	{
		TC_CONST_FLAG_UNDEFINED = 0x00000000,
		TC_CONST_FLAG_TYP = 0x00000001,
		TC_CONST_FLAG_REF = 0x00000002,
		TC_CONST_FLAG_PTR1 = 0x00000004,
		TC_CONST_FLAG_PTR2 = 0x00000008,
		TC_CONST_FLAG_PTR3 = 0x00000010
	}
}
