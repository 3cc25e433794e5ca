/*
 * Adds a type, a target and an element count to a plain buffer, with per-element byte access
 * through a long index in GetElementData and SetElementData.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("2d265285-d40c-eb71-b108-14f0ad8cdc41")]
	public interface ITcTypedBuffer : ITcBuffer, IDynamicCastable, System.IDisposable
	{
		ITcType Type
		{
			get;
		}

		TcTarget Target
		{
			get;
		}

		long ElementCount
		{
			get;
		}

		byte[] GetElementData(long Idx);

		void SetElementData(long Idx, byte[] pData);
	}
}
