/*
 * Two targets; TC_TARGET_32 is 0, so an unset TcTarget holds that value.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcTarget : uint
	{
		TC_TARGET_32 = 0x00000000,
		TC_TARGET_64 = 0x00000001
	}
}
