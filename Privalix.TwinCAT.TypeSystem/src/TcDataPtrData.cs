/*
 * Four packed uints in declared order form a 16-byte record; reordering fields changes the
 * marshalled bytes.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TcDataPtrData
	{
		public uint Otcid;
		public uint AreaNo;
		public uint ByteOffs;
		public uint ByteSize;
	}
}
