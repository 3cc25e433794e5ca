/*
 * The values are 0, 1 and 3; PREFERAPPEND (3) contains FINDFIRST's bit, so a mask test for
 * FINDFIRST also matches it.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcPidPlacingMode : uint
	{
		TC_PID_PLACING_APPEND = 0x00000000,
		TC_PID_PLACING_FINDFIRST = 0x00000001,
		TC_PID_PLACING_PREFERAPPEND = 0x00000003
	}
}
