/*
 * Packed to one byte, the uint and the short fill exactly 6 bytes with no padding.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TcCtxManualConfig
	{
		public uint Otcid;
		public short IsParent;
	}
}
