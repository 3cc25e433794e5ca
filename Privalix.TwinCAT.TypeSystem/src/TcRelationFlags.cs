/*
 * Single-bit flags; SIGN_MISMATCH with 64BIT_CNTPART gives 0x1 | 0x4 = 0x5.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcRelationFlags : uint
	{
		TC_RELATION_FLAG_UNDEFINED = 0x00000000,
		TC_RELATION_FLAG_SIGN_MISMATCH = 0x00000001,
		TC_RELATION_FLAG_32BIT_CNTPART = 0x00000002,
		TC_RELATION_FLAG_64BIT_CNTPART = 0x00000004
	}
}
