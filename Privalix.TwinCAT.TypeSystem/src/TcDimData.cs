/*
 * Four packed ints in declared order form one 16-byte record; reordering them changes its byte
 * layout.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TcDimData
	{
		public int lBound;
		public int Elements;
		public int Min;
		public int Max;
	}
}
