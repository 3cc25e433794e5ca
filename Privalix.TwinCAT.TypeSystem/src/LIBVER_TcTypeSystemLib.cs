/*
 * Holds the library's major, minor, build and revision numbers as uint enum members; build 0x9f is
 * 159 in decimal.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum LIBVER_TcTypeSystemLib : uint
	{
		LIBVER_TcTypeSystemLib_Major = 0x00000002,
		LIBVER_TcTypeSystemLib_Minor = 0x00000008,
		LIBVER_TcTypeSystemLib_Build = 0x0000009f,
		LIBVER_TcTypeSystemLib_Revision = 0x00000000
	}
}
