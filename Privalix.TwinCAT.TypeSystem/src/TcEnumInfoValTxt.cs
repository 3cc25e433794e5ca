/*
 * The values 0, 1 and 2 are not separate bits: 1 | 2 gives 3, which names no member.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcEnumInfoValTxt : uint
	{
		TC_ENUMINFO_VALTXT_CPP = 0x00000000,
		TC_ENUMINFO_VALTXT_IEC = 0x00000001,
		TC_ENUMINFO_VALTXT_TMC = 0x00000002
	}
}
