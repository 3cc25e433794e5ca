/*
 * One kind per entry, numbered 0 to 3; UNDEFINED is 0 and therefore the enum's default value.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcFileEntryType : uint
	{
		TC_FILEENTRY_TYPE_UNDEFINED = 0x00000000,
		TC_FILEENTRY_TYPE_SOURCE = 0x00000001,
		TC_FILEENTRY_TYPE_EXEC = 0x00000002,
		TC_FILEENTRY_TYPE_PROJ = 0x00000003
	}
}
