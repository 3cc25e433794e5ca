/*
 * Three categories numbered 0 to 2; REQ is 0 and therefore the default value.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcLicenceCategory : uint
	{
		TC_LICENCE_CATEGORY_REQ = 0x00000000,
		TC_LICENCE_CATEGORY_CON = 0x00000001,
		TC_LICENCE_CATEGORY_ALT = 0x00000002
	}
}
