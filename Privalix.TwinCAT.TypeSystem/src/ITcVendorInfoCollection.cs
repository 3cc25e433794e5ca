/*
 * Read-only, indexable list of ITcVendorInfo: it offers ranges, an array copy and lookup by name,
 * but no add, remove or clone members.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("9de59b57-f70b-6bc7-3969-75b61289da54")]
	public interface ITcVendorInfoCollection : System.Collections.Generic.IEnumerable<ITcVendorInfo>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
	{
		int Size
		{
			get;
		}

		ITcVendorInfo this[int Index]
		{
			get;
		}

		ITcVendorInfoCollection GetItemRange(int lBound, int uBound);

		object[] ToArray();

		ITcVendorInfo LookupItem(string Name);
	}
}
