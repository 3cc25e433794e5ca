/*
 * Six packed uints in declared order form a 24-byte record, so adding or reordering fields changes
 * its marshalled size and layout.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TcSymbolLinkData
	{
		public uint AreaNo;
		public uint LinkOtcid;
		public uint LinkAreaNo;
		public uint BitOffs;
		public uint LinkBitOffs;
		public uint BitSize;
	}
}
