/*
 * Mixed encoding: POINTER3 (0x3) equals POINTER | POINTER2, so a mask test for POINTER also
 * matches POINTER3, while the values from 0x4 up are single bits.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public enum TcPropertyItemFlags : uint
	{
		TC_PROPITEM_FLAG_NONE = 0x00000000,
		TC_PROPITEM_FLAG_POINTER = 0x00000001,
		TC_PROPITEM_FLAG_POINTER2 = 0x00000002,
		TC_PROPITEM_FLAG_POINTER3 = 0x00000003,
		TC_PROPITEM_FLAG_REFERENCETO = 0x00000004,
		TC_PROPITEM_FLAG_RECURSIVE = 0x00000008,
		TC_PROPITEM_FLAG_NOGETTER = 0x00000010,
		TC_PROPITEM_FLAG_NOSETTER = 0x00000020,
		TC_PROPITEM_FLAG_HIDESUBITEMS = 0x00000080
	}
}
