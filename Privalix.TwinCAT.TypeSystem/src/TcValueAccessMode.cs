/*
 * READ_WRITE (0x3) is READ | WRITE, so a mask test for either bit also matches it.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcValueAccessMode : uint
	{
		TC_VALUE_ACCESS_NONE = 0x00000000,
		TC_VALUE_ACCESS_READ = 0x00000001,
		TC_VALUE_ACCESS_WRITE = 0x00000002,
		TC_VALUE_ACCESS_READ_WRITE = 0x00000003
	}
}
