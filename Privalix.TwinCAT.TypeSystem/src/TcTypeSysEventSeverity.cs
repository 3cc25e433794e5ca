/*
 * Levels rise from VERBOSE (0) to CRITICAL (4), so a numeric test of >= ERROR selects ERROR and
 * CRITICAL.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcTypeSysEventSeverity : uint
	{
		TC_EVENT_SEVERITY_VERBOSE = 0x00000000,
		TC_EVENT_SEVERITY_INFO = 0x00000001,
		TC_EVENT_SEVERITY_WARNING = 0x00000002,
		TC_EVENT_SEVERITY_ERROR = 0x00000003,
		TC_EVENT_SEVERITY_CRITICAL = 0x00000004
	}
}
