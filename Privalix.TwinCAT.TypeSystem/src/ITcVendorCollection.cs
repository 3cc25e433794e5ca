/*
 * Declares a mutable, indexable list of ITcVendor with range, clone and removal members, plus
 * lookup by name.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("cc0afc5f-6644-9946-ddea-9b79685f13d8")]
	public interface ITcVendorCollection : System.Collections.Generic.IEnumerable<ITcVendor>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
	{
		int Size
		{
			get;
		}

		ITcVendor this[int Index]
		{
			get;
		}

		ITcVendorCollection GetItemRange(int lBound, int uBound);

		object[] ToArray();

		void AddItem(ITcVendor pItem);

		void RemoveItemRange(int lBound, int uBound);

		void RemoveAll();

		ITcVendorCollection Clone();

		void RemoveItem(ITcVendor pItem);

		void SetItem(int Index, ITcVendor pType);

		ITcVendor LookupItem(string Name);

		/// <summary>
		/// Unlike AddItem, CreateItem needs only a name and returns the new ITcVendor.
		/// </summary>
		ITcVendor CreateItem(string Name);
	}
}
