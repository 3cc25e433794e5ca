/*
 * Two single-bit flags that combine by OR; with both set the value is 0x3.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcContextFlags : uint
	{
		TC_CONTEXT_FLAG_UNDEFINED = 0x00000000,
		TC_CONTEXT_FLAG_NEEDCALLEECALL = 0x00000001,
		TC_CONTEXT_FLAG_MANUALADSPORT = 0x00000002
	}
}
