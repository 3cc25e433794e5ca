/*
 * Single-bit options for ExportTmc and ExportTmcStr; INCL_GLOBALS with INCL_EMPTY_NODES is 0x1 |
 * 0x4 = 0x5.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcTmcExportFlags : uint
	{
		TC_TMCEXPORT_FLAG_NONE = 0x00000000,
		TC_TMCEXPORT_FLAG_INCL_GLOBALS = 0x00000001,
		TC_TMCEXPORT_FLAG_INCL_SCHEMA_ATRB = 0x00000002,
		TC_TMCEXPORT_FLAG_INCL_EMPTY_NODES = 0x00000004
	}
}
