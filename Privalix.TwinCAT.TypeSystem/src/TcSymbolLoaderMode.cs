/*
 * Three loader modes numbered 0 to 2; FLAT is 0 and therefore the default.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcSymbolLoaderMode : uint
	{
		TC_SYMBOLLOADER_MODE_FLAT = 0x00000000,
		TC_SYMBOLLOADER_MODE_VIRTUALTREE = 0x00000001,
		TC_SYMBOLLOADER_MODE_HIERARCHICAL = 0x00000002
	}
}
