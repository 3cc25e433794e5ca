/*
 * Single-bit parameter flags that combine by OR; a value with IN and OUT set is 0x1 | 0x2 = 0x3,
 * and UNDEFINED is 0.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcMethodParamFlags : uint
	{
		TC_METHODPARAM_FLAG_UNDEFINED = 0x00000000,
		TC_METHODPARAM_FLAG_IN = 0x00000001,
		TC_METHODPARAM_FLAG_OUT = 0x00000002,
		TC_METHODPARAM_FLAG_RPC_IN = 0x00000004,
		TC_METHODPARAM_FLAG_RPC_OUT = 0x00000008,
		TC_METHODPARAM_FLAG_OPTIONAL = 0x00000010,
		TC_METHODPARAM_FLAG_VA_LIST = 0x00000020
	}
}
